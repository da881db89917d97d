/*
 * Holds what a COM port scan learned about one device, in public fields that start as 0 or empty
 * strings rather than null.
 */
namespace VelvaVo
{
    /// <summary>
    /// One device found by VelvaVoLib.ScanComPorts.
    /// </summary>
    public class VelvaVoScanResultItem
    {
        public int GS_TypeNr = 0;
        public string GS_HardwareVersion = "";
        public string CommPortName = "";
        public string DeviceID = "";
        public string DeviceCaption = "";
        public string PnPInfo = "";
        public string UsbDriverVersion = "";
        public string UsbDriverManufacturer = "";
    }
}
