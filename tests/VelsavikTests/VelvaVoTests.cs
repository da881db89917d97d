using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelvaVo;
using Xunit;
using static VelsavikTests.TestHelpers;

namespace VelsavikTests
{
    public class VelvaVoTests
    {
        private static readonly string sDriverFolder = Path.Combine(OutputFolder, "USB_Driver_Version");

        /// <summary>
        /// xUnit creates a new instance per test, so StartAsProgram runs before every test.
        /// </summary>
        public VelvaVoTests()
        {
            StartAsProgram();
        }

        [Fact]
        public void ScanFindsDevicesByVendorWithTheirPortRevisionAndDriver()
        {
            // Vendors 16C0 and 3273 are known, 1234 is not, so a plain scan finds two ports.
            using (new DeviceStandIn(51, "16C0"))
            using (new DeviceStandIn(52, "3273", "2.4.1"))
            using (new DeviceStandIn(53, "1234"))
            {
                VelvaVoLib tmpLib = new VelvaVoLib();
                Assert.True(tmpLib.ScanComPorts());
                Assert.Equal(2, tmpLib.ScanResultCount);
                // The scan order is not fixed, so items are picked by port name.
                VelvaVoScanResultItem tmpItem = Enumerable.Range(0, 2).Select(tmpLib.GetScanResultItem).Single(i => i.CommPortName == "COM52");
                Assert.Equal(4, tmpItem.GS_TypeNr);
                Assert.Equal("rev_1.00", tmpItem.GS_HardwareVersion);
                Assert.Equal("USB Serial Device (COM52)", tmpItem.DeviceCaption);
                Assert.StartsWith("USB\\VID_3273&", tmpItem.DeviceID);
                Assert.Equal("2.4.1", tmpItem.UsbDriverVersion);
                Assert.Equal(1, Enumerable.Range(0, 2).Select(tmpLib.GetScanResultItem).Single(i => i.CommPortName == "COM51").GS_TypeNr);
                // An index past the end gives null rather than an exception.
                Assert.Null(tmpLib.GetScanResultItem(2));
                // Unchanged ports: no rescan, the result stays.
                Assert.False(tmpLib.ScanComPorts(true));
                Assert.Equal(2, tmpLib.ScanResultCount);
                // An unknown vendor counts as type 4 only when asked for.
                VelvaVoLib tmpLib2 = new VelvaVoLib();
                Assert.True(tmpLib2.ScanComPorts(true));
                Assert.Equal(3, tmpLib2.ScanResultCount);
            }
        }

        [Fact]
        public void ComboBoxListsThePortsWithOptionalTypeAndMinimum()
        {
            using (new DeviceStandIn(54, "1008"))
            using (new DeviceStandIn(55, "1523"))
            {
                VelvaVoLib tmpLib = new VelvaVoLib();
                tmpLib.ScanComPorts();
                ComboBox cbo = new ComboBox();
                Assert.True(tmpLib.FillComportCombobox(cbo, true));
                // Sorted because the scan order is not fixed; passing true appends the type as
                // "(GSn)".
                Assert.Equal(new[] { "COM54 (GS2)", "COM55 (GS3)" }, cbo.Items.Cast<string>().OrderBy(s => s));
                // The third argument is the lowest type listed: the GS2 port from vendor 1008
                // drops out and only GS3 stays.
                Assert.True(tmpLib.FillComportCombobox(cbo, false, 3));
                Assert.Equal(new[] { "COM55" }, cbo.Items.Cast<string>());
            }
            VelvaVoLib tmpEmpty = new VelvaVoLib();
            tmpEmpty.ScanComPorts();
            ComboBox cboEmpty = new ComboBox();
            // The old item shows the box is cleared even when no port is found and false is
            // returned.
            cboEmpty.Items.Add("old");
            Assert.False(tmpEmpty.FillComportCombobox(cboEmpty, false));
            Assert.Empty(cboEmpty.Items);
        }

        [Fact]
        public void ChannelSendsCommandsAndReceivesLinesIntoTheComLog()
        {
            using (DeviceStandIn dev = new DeviceStandIn(56))
            {
                VelvaVoLib tmpLib = new VelvaVoLib();
                tmpLib.ScanComPorts();
                // With one device, index 1 is out of range, and an unknown port name also gives
                // null.
                Assert.Null(tmpLib.CreateCommunicatorChannel(1));
                Assert.Null(tmpLib.CreateCommunicatorChannel("COM99"));
                Assert.NotNull(tmpLib.CreateCommunicatorChannel("COM56"));
                VelvaVoChannel tmpChannel = tmpLib.CreateCommunicatorChannel(0);
                Assert.True(tmpChannel.OpenPort());
                tmpLib.ComLogEnable = true;
                Assert.True(tmpChannel.SendCommand("SYS", false, false));
                Assert.True(PumpUntil(() => tmpChannel.IsOnlineResult, 3000));
                Assert.StartsWith("VelsaVik dosimeter stand-in", tmpChannel.GetResultOnlineText());
                // Reading the result clears the flag.
                Assert.False(tmpChannel.IsOnlineResult);
                Assert.Contains("Send: SYS|", tmpLib.ComLog);
                // The line end of each received or sent line is logged as "||".
                Assert.Contains("Receive: VelsaVik dosimeter stand-in VID_3273 COM56||", tmpLib.ComLog);
                tmpChannel.ClosePort();
                Assert.False(tmpChannel.IsOpen);
                // Sending on a closed port fails instead of reopening it.
                Assert.False(tmpChannel.SendCommand("DO1", false, false));
                tmpChannel.Dispose();
                Assert.Equal(new[] { "received SYS" }, dev.Commands());
            }
        }

        [Fact]
        public void SystemInfoDescribesThePcAndTheFirstDevice()
        {
            VelvaVoLib tmpLib = new VelvaVoLib();
            Assert.Equal(Environment.OSVersion.VersionString, tmpLib.GetWindowsInfo());
            Assert.False(tmpLib.IsWin7OrOlder());
            string sUserData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VelsaVik");
            // The folder must exist for the lookup; the result ends in a backslash even on this
            // platform.
            Directory.CreateDirectory(sUserData);
            Assert.EndsWith("VelsaVik\\", tmpLib.GetUserDataDirectory());
            using (new DeviceStandIn(57))
            {
                tmpLib.ScanComPorts();
                VelsaVikSystemInfoItem tmpInfo = tmpLib.GetSystemInfo();
                // The version string is followed by " x" and the bitness.
                Assert.StartsWith(Environment.OSVersion.VersionString + " x", tmpInfo.WindowsVersion);
                Assert.Equal(tmpLib.StartupDirectory, tmpInfo.InstallationPath);
                Assert.Equal("COM57", tmpInfo.CommPortName);
                Assert.Equal("rev_1.00", tmpInfo.GS_HardwareVersion);
                Assert.Equal("2.1.0", tmpInfo.UsedUsbDriverVersion);
            }
        }

        [Fact]
        public void ComLogRecordsOnlyWhileEnabledAndIsSavedAndShown()
        {
            VelvaVoLib tmpLib = new VelvaVoLib();
            tmpLib.AddComLog("ignored");
            Assert.Equal("", tmpLib.ComLog);
            tmpLib.ComLogEnable = true;
            tmpLib.AddComLog("Send: SYS<0D><0A>");
            // An entry gets a two-space prefix, its CR LF logged as "||", and ends with a real CR
            // LF.
            Assert.EndsWith("  Send: SYS||\r\n", tmpLib.ComLog);
            string sFile = Path.Combine(Path.GetTempPath(), "velvavo-comlog.txt");
            tmpLib.SaveComLog(sFile);
            Assert.Equal(tmpLib.ComLog, File.ReadAllText(sFile));
            string sShown = null;
            WithDialogs(tmpLib.ShowComLog, tmpForm =>
            {
                if (!(tmpForm is VelsavikComLogFrm)) return false;
                sShown = ((TextBox)Get(tmpForm, "txtComLog")).Text;
                tmpForm.Close();
                return true;
            });
            Assert.Equal(tmpLib.ComLog, sShown);
            // Clearing also switches logging off, so the next entry is dropped.
            tmpLib.ClearComLog();
            tmpLib.AddComLog("after clear");
            Assert.Equal("", tmpLib.ComLog);
        }

        private static VelvaVoLib LibWithSelectedDriver(string sLine)
        {
            Directory.CreateDirectory(sDriverFolder);
            // The first line names another driver, so the entry has to be found by name, not by
            // position.
            File.WriteAllText(Path.Combine(sDriverFolder, "selected_version.txt"), "Other driver,9.9\r\n" + sLine + "\r\n");
            VelvaVoLib tmpLib = new VelvaVoLib();
            // The file is read in the constructor, so the folder can go at once and no later test
            // sees it.
            Directory.Delete(sDriverFolder, true);
            tmpLib.ScanComPorts();
            return tmpLib;
        }

        [Fact]
        public void DriverVersionIsComparedPartByPart()
        {
            using (new DeviceStandIn(58, "3273", "2.1.5"))
            {
                Assert.True(LibWithSelectedDriver("Fabrikam USB Device Driver,2.1").CheckUsbDriverVersion());
                Assert.False(LibWithSelectedDriver("Fabrikam USB Device Driver,2.0.5").CheckUsbDriverVersion());
                Assert.False(LibWithSelectedDriver("Fabrikam USB Device Driver,02.1.5").CheckUsbDriverVersion());
                VelvaVoLib tmpLib = LibWithSelectedDriver("Fabrikam USB Device Driver,2.1.5.1");
                Assert.Equal("Fabrikam Instruments", tmpLib.USBDriver_Manufact);
                Assert.True(tmpLib.CheckUsbDriverVersion(true));
                // Without a selected version nothing is compared.
                Assert.True(LibWithSelectedDriver("Another USB Driver,1.0").CheckUsbDriverVersion());
                Assert.False(tmpLib.RefreshDriverVersionInfo(null));
            }
        }

        [Fact]
        public void RepairDialogCancelKeepsTheDriver()
        {
            using (new DeviceStandIn(59, "3273", "2.1.0"))
            {
                VelvaVoLib tmpLib = LibWithSelectedDriver("Fabrikam USB Device Driver,3.0.0");
                // Starts as true so the assert proves the call set it false.
                bool bResult = true;
                var tmpMessages = WithDialogs(() => bResult = tmpLib.CheckUsbDriverVersion(true), tmpForm =>
                {
                    if (!(tmpForm is VelsavikDriverRepairFrm)) return false;
                    // Clicked after this tick, since the click opens a message box of its own.
                    tmpForm.BeginInvoke(new Action(((Button)Get(tmpForm, "btnCancel")).PerformClick));
                    return true;
                });
                Assert.False(bResult);
                Assert.Equal(new[] { VelvaVoLib.DriverRepairMsg4 }, tmpMessages);
            }
        }

        [Fact]
        public void RepairDialogWaitsForTheUnplugThenRunsPnpUtil()
        {
            string sPath = Environment.GetEnvironmentVariable("PATH");
            // The stub folder comes first on PATH, so its pnputil runs; ':' is the Unix separator.
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(RepoFile("stubs/pnputil")) + ":" + sPath);
            // Not in a using block, since the dialog callback unplugs it partway through.
            DeviceStandIn dev = new DeviceStandIn(60, "3273", "2.1.0");
            VelvaVoLib tmpLib = LibWithSelectedDriver("Fabrikam USB Device Driver,3.0.0");
            bool bResult = false;
            var tmpMessages = WithDialogs(() => bResult = tmpLib.CheckUsbDriverVersion(true), tmpForm =>
            {
                if (!(tmpForm is VelsavikDriverRepairFrm)) return false;
                ((Button)Get(tmpForm, "btnOK")).PerformClick();
                // Unplugged after OK, which is what the dialog waits for before going on.
                dev.Dispose();
                return true;
            });
            // Restored before the asserts so a failing assert still leaves PATH as it was.
            Environment.SetEnvironmentVariable("PATH", sPath);
            Assert.True(bResult);
            Assert.Equal(new[] { VelvaVoLib.DriverRepairMsg3 }, tmpMessages);
        }
    }
}
