/*
 * Groups fourteen system-information values as public string fields; each starts as an empty
 * string rather than null, so a field that was never filled reads as "".
 */
namespace VelvaVo
{
    /// <summary>
    /// What VelvaVoLib.GetSystemInfo reports about the PC, the program, the device and its driver.
    /// </summary>
    public class VelsaVikSystemInfoItem
    {
        /// <summary>
        /// Every value, version numbers included, is kept as plain text, so nothing here parses or
        /// compares them numerically.
        /// </summary>
        public string WindowsVersion = "";
        public string InstallationPath = "";
        public string UserDataPath = "";
        public string GSApplication = "";
        public string GSApplicationVersion = "";
        public string GSProtparseVersion = "";
        public string CommPortName = "";
        public string GS_HardwareVersion = "";
        public string DeviceID = "";
        public string DeviceCaption = "";
        public string UsedUsbDriverManufacturer = "";
        public string UsedUsbDriverVersion = "";
        public string SetupUsbDriverManufacturer = "";
        public string SetupUsbDriverVersion = "";
    }
}
