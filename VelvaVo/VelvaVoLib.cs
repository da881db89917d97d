using System;
using System.Windows.Forms;
using System.Collections;
using System.IO.Ports;
using System.Management;
using System.Diagnostics;
using System.IO;

namespace VelvaVo
{
    public class VelvaVoLib
    {
        public static VelvaVoLib UsedCommunicatorLib = null;
        public static string DriverRepairMsg1 = "Please install/unplug the device now...";
        public static string DriverRepairMsg2 = "Removing driver entries...";
        public static string DriverRepairMsg3 = "Update completed. Please reconnect device, and wait until driver has been installed.";
        public static string DriverRepairMsg4 = "The update process has been stopped.";
        public static string DriverRepairMsg5 = "Complete device removal:";
        public static string DriverRepairMsg6 = "In order to complete the repair process of the driver, the currently selectedcommunication device has to be completely unplugged.";
        public static string DriverRepairMsg10 = "Already\r\nremoved!";
        public static string DriverRepairMsg11 = "If this does not remove the currently selected COM device, please reconnect it and follow the instructions below...";
        public static string DriverRepairMsg12 = "1. Remove the USB plug of the communication device from your PC";
        public static string DriverRepairMsg13 = "2. Remove the battery compartment trim (1) on the bottom side of the device";
        public static string DriverRepairMsgOK = "Yes";
        public static string DriverRepairMsgCancel = "No";
        public static string DriverRepairMsgManual = "Please download your specific driver repair tool from the Fabrikam Instruments website manually:\r\nhttp://www.fabrikam-instruments.example/en/download-center#Treiber";

        public int ScanResultCount
        {
            get { return ScanResult.Count; }
        }
        /// <summary>
        /// Returns null for any index outside 0..Count-1 instead of throwing.
        /// </summary>
        public VelvaVoScanResultItem GetScanResultItem(int nIndex)
        {
            try
            {
                if (nIndex >= 0)
                {
                    if (nIndex < ScanResult.Count)
                    {
                        return (VelvaVoScanResultItem)ScanResult[nIndex];
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        private string sComPortList = "";
        public string WindowsVersionCaption = "";
        public string StartupDirectory = "";
        public string DriverDirectory = "";
        public string USBDriver_Manufact = "";
        public string USBDriver_Version = "";
        public bool ComLogEnable = false;
        public string ComLog = "";
        private ArrayList ScanResult = new ArrayList();

        public VelvaVoLib()
        {
            // The static always points at the most recently built instance.
            UsedCommunicatorLib = this;
            StartupDirectory = System.Windows.Forms.Application.StartupPath;
            // A trailing backslash is guaranteed here, because file paths below are built by plain
            // concatenation.
            if (StartupDirectory.EndsWith(@"\"))
            {

            }
            else
            {
                StartupDirectory = StartupDirectory + @"\";
            }
            // This must run after StartupDirectory is set, because it reads the driver folder
            // relative to it.
            ReadUsbDriverVersion();
            WindowsVersionCaption = GetWindowsInfo();
        }
        public void Init()
        {

        }
        public void Dispose()
        {

        }

        public bool ScanComPorts(bool bIgnore_GSNJR_if_missing = false)
        {
            try
            {
                string sList = "";
                string[] SerialPorts = SerialPort.GetPortNames();
                if (SerialPorts != null)
                {
                    foreach (string sTmp in SerialPorts)
                    {
                        sList = sList + sTmp;
                    }
                }
                // The joined port names act as a change signature. If the list is unchanged, the
                // method returns false and keeps the previous ScanResult, so a second call without
                // a port change never rescans. On a first call with no ports, the empty list
                // equals the initial empty signature, so ScanResult stays empty.
                if (sList == sComPortList)
                {
                    return false;
                }
                else
                {
                    // The signature is stored before the WMI scan, so if the scan below throws,
                    // the next call with the same ports still returns early.
                    sComPortList = sList;
                }

                ScanResult.Clear();
                VelvaVoScanResultItem ResultItem = null;
                string Caption = "";
                string DeviceID = "";
                int nDeviceType = 0;
                int nPos = -1;
                int nPos2 = -1;
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_SerialPort");
                foreach (ManagementObject container in searcher.Get())
                {
                    if (container != null)
                    {
                        Caption = container["Caption"].ToString();
                        if (!string.IsNullOrEmpty(Caption))
                        {
                            nPos = Caption.IndexOf("(COM", 0);
                            if (nPos >= 0)
                            {
                                DeviceID = container["PNPDeviceID"].ToString().ToUpper();
                                if ((!string.IsNullOrEmpty(DeviceID)) && (DeviceID.Contains(@"USB")) && (DeviceID.Contains("VID")))
                                {
                                    nDeviceType = 0;
                                    // With the flag set, any USB device with a VID defaults to
                                    // type 4. The checks below run in order and the last matching
                                    // one wins, so a known VID still overrides the default.
                                    if (bIgnore_GSNJR_if_missing) nDeviceType = 4;

                                    if (DeviceID.Contains("VID_16C0&")) nDeviceType = 1;
                                    if (DeviceID.Contains("VID_1008&")) nDeviceType = 2;
                                    if (DeviceID.Contains("VID_1523&")) nDeviceType = 3;
                                    if (DeviceID.Contains("VID_3273&")) nDeviceType = 4;
                                    if (nDeviceType > 0)
                                    {
                                        // The port name is the text between "(" and the next ")".
                                        // For example, Caption "USB Serial Device (COM5)" yields
                                        // "COM5". Without a closing bracket the port is skipped.
                                        nPos2 = Caption.IndexOf(")", nPos + 1);
                                        if (nPos2 > 0)
                                        {
                                            ResultItem = new VelvaVoScanResultItem();
                                            ResultItem.GS_TypeNr = nDeviceType;
                                            ResultItem.GS_HardwareVersion = GetDeviceHardwareVersion(DeviceID);
                                            ResultItem.CommPortName = Caption.Substring(nPos + 1, nPos2 - nPos - 1);
                                            ResultItem.DeviceID = DeviceID;
                                            ResultItem.DeviceCaption = Caption;
                                            ResultItem.PnPInfo = "";
                                            ResultItem.UsbDriverVersion = "";
                                            ResultItem.UsbDriverManufacturer = "";

                                            int nRes = 0;
                                            string sTmp1 = "";
                                            string sTmp2 = "";

                                            int nRes2 = 0;
                                            string sTmp12 = "";
                                            string sTmp22 = "";

                                            // Both lookups always run. The older one's version is
                                            // preferred, and the newer one fills in only when the
                                            // older one found nothing.
                                            nRes = GetUsbDriverInfo(container, out sTmp1, out sTmp2);
                                            nRes2 = GetSignedDriverInfo(container, out sTmp12, out sTmp22);

                                            if (nRes > 0)
                                            {
                                                ResultItem.UsbDriverVersion = sTmp1;
                                            }
                                            if (string.IsNullOrEmpty(ResultItem.UsbDriverVersion) && (nRes2>0))
                                            {
                                                ResultItem.UsbDriverVersion = sTmp12;
                                            }

                                            // This field is filled with diagnostic text (call
                                            // counts, versions, raw texts) rather than a bare
                                            // manufacturer name. Consumers that display it get
                                            // this whole string.
                                            ResultItem.UsbDriverManufacturer = "Calls: " + nRes.ToString() + "; Version: " + sTmp1 + "; Text: " + sTmp2;
                                            ResultItem.UsbDriverManufacturer = ResultItem.UsbDriverManufacturer + ", Calls_n: " + nRes2.ToString() + "; Version: " + sTmp12 + "; Text: " + sTmp22;

                                            ScanResult.Add(ResultItem);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Returns true only when at least one matching port was found on this scan.
                if (ScanResult.Count > 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public bool IsWin7OrOlder()
        {
            try
            {
                Version ovVersion = System.Environment.OSVersion.Version;
                // Major 5 and below, or 6.0 and 6.1, count as Windows 7 or older. 6.2 and above,
                // or major above 6, do not.
                if (ovVersion.Major >= 6)
                {
                    if (ovVersion.Major > 6) return false;
                    if (ovVersion.Minor < 2) return true;
                }
                else
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private string GetUsbDriverInfo(ManagementObject container, VelvaVoScanResultItem ResultItem)
        {
            string sResult = "";
            try
            {
                ResultItem.UsbDriverManufacturer = "???";

                string sSelectedDeviceId = GetManagementObjectProperty(container, "DeviceID");
                string sSelectedPnPDeviceId = GetManagementObjectProperty(container, "PNPDeviceID");
                string sDriverManufacturer = "";
                string sDriverVersion = "";

                sResult += "Win32_SerialPort\r\n";
                sResult = sResult + "Device Type: " + GetManagementObjectProperty(container, "DeviceType") + "\r\n";
                sResult = sResult + "DeviceID: " + sSelectedDeviceId + "\r\n";
                sResult = sResult + "Caption: " + GetManagementObjectProperty(container, "Caption") + "\r\n";
                sResult = sResult + "Description: " + GetManagementObjectProperty(container, "Description") + "\r\n";
                sResult = sResult + "PNPDeviceID: " + sSelectedPnPDeviceId + "\r\n";
                sResult = sResult + "PNPClass: " + GetManagementObjectProperty(container, "PNPClass") + "\r\n";
                sResult = sResult + "PowerManagementSupported: " + GetManagementObjectProperty(container, "PowerManagementSupported") + "\r\n";
                sResult = sResult + "Status: " + GetManagementObjectProperty(container, "Status") + "\r\n";

                string sItemName = "";
                int nFound = 0;
                int nCount = 0;
                // Same hub filter as the counted overload. This variant writes its results into
                // ResultItem and returns a readable report instead of a count.
                if ((!string.IsNullOrEmpty(sSelectedPnPDeviceId)) && (sSelectedPnPDeviceId.StartsWith(@"\\", StringComparison.CurrentCultureIgnoreCase)))
                {
                    ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(@"Select * from Win32_USBHub");
                    foreach (ManagementObject container2 in searcher2.Get())
                    {
                        if (container2 != null)
                        {
                            nCount++;
                            sItemName = GetManagementObjectProperty(container2, "DeviceType");
                            string sItemNameUpper = sItemName.ToUpper();
                            if (sItemNameUpper.Contains(@"_VID&16C0_PID&05E1") || sItemNameUpper.Contains(@"(STANDARD USB HOST CONTROLLER)"))
                            {
                                FileVersionInfo VersionInfo = FileVersionInfo.GetVersionInfo(GetManagementObjectProperty(container2, "PathName"));
                                sDriverVersion = VersionInfo.ProductVersion;
                                sDriverManufacturer = VersionInfo.CompanyName;
                                nFound++;
                                sResult += "\r\n\r\nWin32_USBHub\r\n";
                                sResult = sResult + "Device Type: " + sItemName + "\r\n";
                                sResult = sResult + "Version: " + sDriverVersion + "\r\n";
                                sResult = sResult + "Manufacturer: " + GetManagementObjectProperty(container2, "Manufacturer") + "\r\n";
                                sResult = sResult + "Company: " + sDriverManufacturer + "\r\n";
                            }
                        }
                    }
                }
                // These assignments replace the "???" placeholder. On an exception the error is
                // appended to whatever the field held at that point.
                ResultItem.UsbDriverManufacturer = sDriverManufacturer;
                ResultItem.UsbDriverVersion = sDriverVersion;
                ResultItem.UsbDriverManufacturer = ResultItem.UsbDriverManufacturer + "; Items: " + nCount.ToString();
                ResultItem.UsbDriverManufacturer = ResultItem.UsbDriverManufacturer + "; Found: " + nFound.ToString();
                return sResult;
            }
            catch (Exception e)
            {
                ResultItem.UsbDriverManufacturer = ResultItem.UsbDriverManufacturer + "Error:" + e.Message;
                return sResult;
            }
        }
        private int GetSignedDriverInfo(ManagementObject container, out string sVersion, out string sManufact)
        {
            sVersion = "";
            sManufact = "";
            try
            {
                string sDeviceKey = GetManagementObjectProperty(container, "PNPDeviceID");
                string sItemManufact = "";
                string sItemVersion = "";
                int nCount = 0;
                if (!string.IsNullOrEmpty(sDeviceKey))
                {
                    // LIKE narrows the candidates by PNP device ID. The Contains check below then
                    // keeps only entries whose DeviceID includes this port's PNP device ID. When
                    // several match, the last one's values win, and the count reports how many
                    // matched.
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_PnPSignedDriver where DeviceID LIKE '%" + EscapeWqlValue(sDeviceKey) + "%'");
                    foreach (ManagementObject container2 in searcher.Get())
                    {
                        if ((container2 != null) && GetManagementObjectProperty(container2, "DeviceID").Contains(sDeviceKey))
                        {
                            sItemManufact = GetManagementObjectProperty(container2, "Manufacturer");
                            sItemVersion = GetManagementObjectProperty(container2, "DriverVersion");
                            nCount++;
                        }
                    }
                }
                sVersion = sItemVersion;
                sManufact = sItemManufact;
                return nCount;
            }
            catch (Exception)
            {
                // -1 marks a WMI failure, as distinct from 0 (nothing matched).
                return -1;
            }
        }
        private int GetUsbDriverInfo(ManagementObject container, out string sVersion, out string sManufact)
        {
            sVersion = "";
            sManufact = "";
            try
            {
                string sSelectedPnPDeviceId = GetManagementObjectProperty(container, "PNPDeviceID");
                string sManufact1 = "";
                string sVersion1 = "";
                string sManufact2 = "";
                string sVersion2 = "";
                int nDriverType = 0;
                int nCount = 0;
                string sDriverPath = "";

                // Hubs are queried only for PNP IDs starting with two backslashes. Any other ID
                // returns 0 with empty outputs.
                if ((!string.IsNullOrEmpty(sSelectedPnPDeviceId)) && (sSelectedPnPDeviceId.StartsWith(@"\\", StringComparison.CurrentCultureIgnoreCase)))
                {
                    ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(@"Select * from Win32_USBHub");
                    foreach (ManagementObject container2 in searcher2.Get())
                    {
                        if (container2 != null)
                        {
                            string sItemName = GetManagementObjectProperty(container2, "DeviceType").ToUpper();
                            nDriverType = 0;
                            // Type 1 and type 2 hub entries are kept separately. A type 1 version
                            // is preferred below, and type 2 is used only when type 1 left no
                            // version.
                            if (sItemName.Contains(@"_VID&16C0_PID&05E1")) nDriverType = 1;
                            if (sItemName.Contains(@"(STANDARD USB HOST CONTROLLER)")) nDriverType = 2;
                            if (nDriverType > 0)
                            {
                                nCount++;
                                sDriverPath = GetManagementObjectProperty(container2, "PathName");
                                if (File.Exists(sDriverPath))
                                {
                                    FileVersionInfo VersionInfo = FileVersionInfo.GetVersionInfo(sDriverPath);
                                    if (nDriverType == 1)
                                    {
                                        sManufact1 = VersionInfo.CompanyName;
                                        sVersion1 = VersionInfo.ProductVersion;
                                    }
                                    else
                                    {
                                        sManufact2 = VersionInfo.CompanyName;
                                        sVersion2 = VersionInfo.ProductVersion;
                                    }
                                }
                                else
                                {
                                    // A matching hub whose driver file is missing aborts the whole
                                    // scan with -2, even if an earlier hub already supplied a
                                    // version.
                                    return -2;
                                }
                            }
                        }
                    }
                }
                if (string.IsNullOrEmpty(sVersion1))
                {
                    sVersion = sVersion2;
                    sManufact = sManufact2;
                }
                else
                {
                    sVersion = sVersion1;
                    sManufact = sManufact1;
                }
                return nCount;
            }
            catch (Exception)
            {

                // -1 marks an exception, so callers can tell it apart from -2 (missing driver
                // file) and 0 (no match).
                return -1;
            }
        }

        private static string EscapeWqlValue(string sValue)
        {
            if (sValue == null) return "";
            // Backslashes must be doubled before quotes are escaped. Otherwise the backslash added
            // for a quote would be doubled again. For example, a\b'c becomes a\\b\'c.
            return sValue.Replace(@"\", @"\\").Replace("'", @"\'");
        }

        private string GetManagementObjectProperty(ManagementObject container, string sPropertyName)
        {
            try
            {
                return container[sPropertyName].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        private string GetDeviceHardwareVersion(string sItem)
        {
            try
            {
                string sResult = "";
                string sTmpVersion = sItem;
                int nPos = 0;
                int nPos2 = 0;
                // Takes the revision from the device ID. For example, "...&REV_0100&MI_00" gives
                // "rev_" plus the character at nPos+5 ("1"), a dot, and the rest up to "&MI"
                // ("00"), so "rev_1.00". The first digit after "rev_" is skipped. A match at index
                // 0 is ignored.
                nPos = sTmpVersion.IndexOf("rev_", 0, StringComparison.OrdinalIgnoreCase);
                if (nPos > 0)
                {
                    sResult = "rev_";
                    sResult += sTmpVersion.Substring(nPos + 5, 1);
                    sResult += ".";
                    // A string too short after "rev_" throws in Substring, and the catch turns
                    // that into an empty version.
                    string sTmp = sTmpVersion.Substring(nPos + 6);
                    nPos2 = sTmp.IndexOf("&MI", 0);
                    if (nPos2 > 0)
                    {
                        sTmp = sTmp.Substring(0, nPos2);
                    }
                    sResult += sTmp;
                }
                return sResult;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public bool FillComportCombobox(ComboBox cboTmp, bool bShowGSHardwareType)
        {
            return FillComportCombobox(cboTmp, bShowGSHardwareType, 0);
        }
        public bool FillComportCombobox(ComboBox cboTmp, bool bShowGSHardwareType, int nMinimumHardwareType)
        {
            try
            {
                cboTmp.Items.Clear();
                // The list is cleared before the empty check, so an empty scan also leaves an
                // empty combo box.
                if (ScanResult.Count == 0) return false;

                foreach (VelvaVoScanResultItem Tmp1 in ScanResult)
                {
                    // Filtered items are skipped, so a combo box index matches a ScanResult index
                    // only when nothing was filtered out. CreateCommunicatorChannel(int) expects
                    // the ScanResult index.
                    if (Tmp1.GS_TypeNr >= nMinimumHardwareType)
                    {
                        // With the type shown, the item text is longer than the port name. To look
                        // up a channel by name, pass CommPortName and not the combo text.
                        if (bShowGSHardwareType)
                            cboTmp.Items.Add(Tmp1.CommPortName + " (GS" + Tmp1.GS_TypeNr.ToString() + ")");
                        else
                            cboTmp.Items.Add(Tmp1.CommPortName);
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public VelvaVoChannel CreateCommunicatorChannel(int tmpIndex)
        {
            try
            {
                VelvaVoChannel Result = null;
                if (tmpIndex >= 0)
                {
                    if (tmpIndex < ScanResult.Count)
                    {
                        Result = new VelvaVoChannel((VelvaVoScanResultItem)ScanResult[tmpIndex]);
                    }
                }
                return Result;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public VelvaVoChannel CreateCommunicatorChannel(string sComPortName)
        {
            try
            {
                VelvaVoChannel Result = null;
                foreach (VelvaVoScanResultItem Tmp in ScanResult)
                {
                    if (Tmp != null)
                    {
                        // Exact, case-sensitive match on the port name. The first match wins.
                        if (sComPortName.Equals(Tmp.CommPortName))
                        {
                            Result = new VelvaVoChannel(Tmp);
                            break;
                        }
                    }
                }
                return Result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool CheckMultiLoadProgramms()
        {
            int nMyCount = 0;
            int nCommCount = 0;
            try
            {
                Process[] processes;
                // When the current process is one of the report programs, the GSReport lookup
                // below counts it, so "more than one" means another program of the group.
                if (Process.GetCurrentProcess().MainModule.ModuleName.ToLower().Contains("gsreport"))
                {
                    processes = Process.GetProcessesByName("GSLayerDesigner");
                    nCommCount += processes.Length;
                    processes = Process.GetProcessesByName("GSNetComClient");
                    nCommCount += processes.Length;
                    processes = Process.GetProcessesByName("GSNetComServer");
                    nCommCount += processes.Length;
                    processes = Process.GetProcessesByName("GSNetParamEdit");
                    nCommCount += processes.Length;
                    processes = Process.GetProcessesByName("GSProtocolConv");
                    nCommCount += processes.Length;
                    processes = Process.GetProcessesByName("GSSVGConv");
                    nCommCount += processes.Length;
                    processes = Process.GetProcessesByName("GSThicknessToWave");
                    nCommCount += processes.Length;
                }
                processes = Process.GetProcessesByName("GSProtocolReader");
                nMyCount += processes.Length;
                processes = Process.GetProcessesByName("GSEWDLConv");
                nMyCount += processes.Length;
                processes = Process.GetProcessesByName("GSProtocolViewer");
                nMyCount += processes.Length;
                processes = Process.GetProcessesByName("GSLayoutChk");
                nMyCount += processes.Length;
                processes = Process.GetProcessesByName("GSMaster");
                nMyCount += processes.Length;
                processes = Process.GetProcessesByName("HAWK");
                nMyCount += processes.Length;
                processes = Process.GetProcessesByName("GSMeasuredPts");
                nMyCount += processes.Length;
                processes = Process.GetProcessesByName("GSReport");
                nMyCount += processes.Length;
                // True means another program of the same group is already running. More than one
                // communicating program only shows a notice and still returns false.
                if (nMyCount > 1) return true;
                if (nCommCount > 1)
                {
                    MessageBox.Show("Only one other process can support communication at the same time. Please close the other program first.", "Connection lock", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public static void CheckIfUpdateAvailable()
        {
            try
            {
                string sDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (sDirectory.EndsWith(@"\"))
                {
                    sDirectory += @"VelsaVik\";
                }
                else
                {
                    sDirectory += @"\" + @"VelsaVik\";
                }
                if (!Directory.Exists(sDirectory))
                {
                    Directory.CreateDirectory(sDirectory);
                }
                string sStartupDirectory = System.Windows.Forms.Application.StartupPath;
                if (!sStartupDirectory.EndsWith(@"\"))
                {
                    sStartupDirectory += @"\";
                }
                string sPath = "";
                string sDest = "";
                // The second copy runs only if the first source exists, and each step returns
                // silently when its source file is missing. Existing copies are overwritten.
                sPath = sStartupDirectory + @"VelvaVo.dll";
                if (!File.Exists(sPath)) return;
                sDest = sDirectory + @"VelvaVo.dll";
                File.Copy(sPath, sDest, true);
                sPath = sStartupDirectory + @"VelsaVikUsb_re.sys";
                if (!File.Exists(sPath)) return;
                sDest = sDirectory + @"VelsaVikUsb_re.sys";
                File.Copy(sPath, sDest, true);
                string sTestFile = sDirectory + @"VelvaVo.dll";
                if (File.Exists(sTestFile))
                {
                    // The starting program's module name, without extension, is passed as the
                    // argument.
                    string sArgument = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.ModuleName.ToLower());
                    Process.Start(sTestFile, sArgument);
                }
            }
            catch (Exception)
            {
            }
        }

        public VelsaVikSystemInfoItem GetSystemInfo()
        {
            try
            {
                // System info always describes the first scanned port only. Without a scan result,
                // the port fields stay unset.
                VelvaVoScanResultItem ScanItm = GetScanResultItem(0);
                VelsaVikSystemInfoItem ResultItem = new VelsaVikSystemInfoItem();

                ResultItem.WindowsVersion = WindowsVersionCaption;
                // Environment.Is64BitOperatingSystem reports the OS, not this process, so a 32-bit
                // build on 64-bit Windows still shows " x64".
                if (Environment.Is64BitOperatingSystem)
                {
                    ResultItem.WindowsVersion += " x64";
                }
                else
                {
                    ResultItem.WindowsVersion = ResultItem.WindowsVersion + " x32";
                }

                ResultItem.InstallationPath = StartupDirectory;
                ResultItem.UserDataPath = GetUserDataDirectory();
                ResultItem.GSApplication = Application.ProductName;
                ResultItem.GSApplicationVersion = Application.ProductVersion;
                ResultItem.GSProtparseVersion = "";

                if (ScanItm != null)
                {
                    ResultItem.CommPortName = ScanItm.CommPortName;
                    ResultItem.GS_HardwareVersion = ScanItm.GS_HardwareVersion;
                    ResultItem.DeviceID = ScanItm.DeviceID;
                    ResultItem.DeviceCaption = ScanItm.DeviceCaption;
                    ResultItem.UsedUsbDriverManufacturer = ScanItm.UsbDriverManufacturer;
                    ResultItem.UsedUsbDriverVersion = ScanItm.UsbDriverVersion;
                }

                ResultItem.SetupUsbDriverManufacturer = USBDriver_Manufact;
                ResultItem.SetupUsbDriverVersion = USBDriver_Version;

                return ResultItem;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool CheckUsbDriverVersion(bool useRepairDialog)
        {
            // The repair dialog opens only on a mismatch. Afterwards the first scan item's driver
            // info is refreshed before the dialog's own result is returned.
            var bResult = CheckUsbDriverVersion();
            if (useRepairDialog)
            {
                if (!bResult)
                {
                    var frm = new VelsavikDriverRepairFrm();
                    frm.Init(StartupDirectory);
                    frm.ShowDialog();

                    RefreshDriverVersionInfo(GetScanResultItem(0));
                    if (frm.bReturnVal)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return bResult;
            }
        }

        public bool CheckUsbDriverVersion()
        {
            try
            {
                // With no bundled driver info, no scan result, or an exception, the driver counts
                // as matching. The repair dialog is then never offered.
                if (string.IsNullOrEmpty(USBDriver_Manufact)) return true;
                if (string.IsNullOrEmpty(USBDriver_Version)) return true;

                VelvaVoScanResultItem ScanItem = GetScanResultItem(0);
                if (ScanItem == null) return true;

                // Compares up to four dot-separated parts as strings, stopping when either side
                // runs out. So "2.1" against "2.1.5" counts as a match, while "02" and "2" differ.
                string[] sTmpSetup = clsProtocolParser.SplitBySeparator(USBDriver_Version, '.');
                string[] sTmpScanResult = clsProtocolParser.SplitBySeparator(ScanItem.UsbDriverVersion, '.');
                if ((sTmpSetup.Length > 0) && (sTmpScanResult.Length > 0))
                {
                    if (!sTmpSetup[0].Equals(sTmpScanResult[0]))
                    {
                        return false;
                    }
                    else
                    {
                        if ((sTmpSetup.Length > 1) && (sTmpScanResult.Length > 1))
                        {
                            if (!sTmpSetup[1].Equals(sTmpScanResult[1]))
                            {
                                return false;
                            }
                            else
                            {
                                if ((sTmpSetup.Length > 2) && (sTmpScanResult.Length > 2))
                                {
                                    if (!sTmpSetup[2].Equals(sTmpScanResult[2]))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        if ((sTmpSetup.Length > 3) && (sTmpScanResult.Length > 3))
                                        {
                                            if (!sTmpSetup[3].Equals(sTmpScanResult[3]))
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        public bool RefreshDriverVersionInfo(VelvaVoScanResultItem ComItm)
        {
            try
            {
                if (ComItm == null) return false;

                // Win32_SerialPort's DeviceID is the port name here, e.g. 'COM5', so the match
                // uses CommPortName and not the stored PnP device ID.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_SerialPort where DeviceID = '" + EscapeWqlValue(ComItm.CommPortName) + "'");
                foreach (ManagementObject container in searcher.Get())
                {
                    if (container != null)
                    {
                        // Overwrites the item's version and manufacturer fields with the hub-based
                        // lookup and keeps the text report in PnPInfo.
                        ComItm.PnPInfo = GetUsbDriverInfo(container, ComItm);
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // Also returns true when the query throws. Only a null item gives false.
                return true;
            }
        }


        private bool ReadUsbDriverVersion()
        {
            try
            {
                DriverDirectory = "";
                USBDriver_Manufact = "";
                USBDriver_Version = "";

                string sFilePath = StartupDirectory + @"USB_Driver_Version";
                // All three fields are reset first, so a missing folder or file leaves them empty,
                // and CheckUsbDriverVersion then reports a match.
                if (!Directory.Exists(sFilePath)) return false;
                string sFile = sFilePath + @"\selected_version.txt";
                if (!File.Exists(sFile)) return false;

                // The first line that starts with the driver prefix and has a comma after position
                // 0 wins. Everything after that comma becomes the version. For example,
                // "Prefix,2.1.0" gives "2.1.0", and any space after the comma is kept, which the
                // part-by-part comparison then sees.
                string[] sLines = File.ReadAllLines(sFile);
                for (int i = 0; i < sLines.Length; i++)
                {
                    if (sLines[i].StartsWith(@"Fabrikam USB Device Driver"))
                    {
                        int nPos = sLines[i].IndexOf(',');
                        if (nPos > 0)
                        {
                            string sTmp = sLines[i].Substring(nPos + 1);

                            DriverDirectory = sFilePath;
                            USBDriver_Manufact = "Fabrikam Instruments";
                            USBDriver_Version = sTmp;
                            return true;
                        }
                    }

                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public string GetUserDataDirectory()
        {
            try
            {
                string sDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                if (sDirectory.EndsWith(@"\"))
                {
                }
                else
                {
                    sDirectory += @"\";
                }

                sDirectory += @"VelsaVik\";

                // Returns an empty string when the folder does not exist, and "Not found" only on
                // an exception. Callers must handle both.
                if (Directory.Exists(sDirectory))
                {
                    return sDirectory;
                }

                return "";
            }
            catch (Exception)
            {
                return "Not found";
            }
        }
        public string GetWindowsInfo()
        {
            try
            {
                string Result = "";
                string Result2 = "";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_OperatingSystem");
                // When several OS entries exist, the last non-empty caption wins.
                foreach (ManagementObject container in searcher.Get())
                {
                    if (container != null)
                    {
                        Result = container["Caption"].ToString();
                        if (!string.IsNullOrEmpty(Result))
                        {
                            Result2 = Result;
                        }
                    }
                }
                return Result2;
            }
            catch (Exception)
            {
                return "Not determinable";
            }
        }
        public void ClearComLog()
        {
            ComLog = "";
            // Clearing also turns logging off, so ComLogEnable has to be set again before
            // AddComLog records anything.
            ComLogEnable = false;
        }
        public void AddComLog(string sTmp)
        {
            if (ComLogEnable == false) return;
            // The <0D> and <0A> markers are shown as "|" so each entry stays on one log line.
            string sResult = sTmp.Replace("<0D>", "|");
            sResult = sResult.Replace("<0A>", "|");
            ComLog = ComLog + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + "  " + sResult + "\r\n";
        }
        public void SaveComLog(string sFileName)
        {
            try
            {
                // Write failures are swallowed, so the caller gets no sign that the file was not
                // written.
                File.WriteAllText(sFileName, ComLog);
            }
            catch
            {

            }
        }
        public void ShowComLog()
        {
            VelsavikComLogFrm.ShowComLog(ComLog);
        }

    }
}
