using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace VelvaVo
{
    /// <summary>
    /// Repairs the USB driver: the user unplugs the device, then the old driver entries are
    /// removed and the driver from the program folder is added with Windows' pnputil.
    /// </summary>
    public partial class VelsavikDriverRepairFrm : Form
    {
        public bool bReturnVal = false;
        private string sDriverDirectory = "";
        private string sDeviceID = "";

        public VelsavikDriverRepairFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The device ID is taken now, while the device is still plugged in.
        /// </summary>
        public void Init(string sStartupDirectory)
        {
            sDriverDirectory = sStartupDirectory;
            VelvaVoScanResultItem ScanItem = VelvaVoLib.UsedCommunicatorLib.GetScanResultItem(0);
            if (ScanItem != null) sDeviceID = ScanItem.DeviceID;
            lblInfo.Text = VelvaVoLib.DriverRepairMsg6;
            lblSteps.Text = VelvaVoLib.DriverRepairMsg5 + "\r\n" + VelvaVoLib.DriverRepairMsg12 + "\r\n" + VelvaVoLib.DriverRepairMsg13 + "\r\n\r\n" + VelvaVoLib.DriverRepairMsg11;
            btnOK.Text = VelvaVoLib.DriverRepairMsgOK;
            btnCancel.Text = VelvaVoLib.DriverRepairMsgCancel;
            btnRemoved.Text = VelvaVoLib.DriverRepairMsg10;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            timCheckDevice.Enabled = false;
            MessageBox.Show(VelvaVoLib.DriverRepairMsg4);
            bReturnVal = false;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            lblInfo.Text = VelvaVoLib.DriverRepairMsg1;
            btnOK.Visible = false;
            btnRemoved.Visible = true;
            timCheckDevice.Enabled = true;
        }

        private void timCheckDevice_Tick(object sender, EventArgs e)
        {
            // ScanComPorts rescans only when the list of ports changes, as it does on the unplug.
            VelvaVoLib.UsedCommunicatorLib.ScanComPorts(false);
            if (VelvaVoLib.UsedCommunicatorLib.ScanResultCount == 0) RepairDriver();
        }

        private void btnRemoved_Click(object sender, EventArgs e)
        {
            RepairDriver();
        }

        private void RepairDriver()
        {
            timCheckDevice.Enabled = false;
            btnRemoved.Visible = false;
            btnCancel.Visible = false;
            lblInfo.Text = VelvaVoLib.DriverRepairMsg2;
            lblInfo.Refresh();
            bReturnVal = RunPnpUtil("/remove-device " + sDeviceID)
                && RunPnpUtil("/add-driver \"" + sDriverDirectory + "USB_Driver_Version\\*.inf\" /install");
            MessageBox.Show(bReturnVal ? VelvaVoLib.DriverRepairMsg3 : VelvaVoLib.DriverRepairMsgManual);
            Close();
        }

        private bool RunPnpUtil(string sArguments)
        {
            try
            {
                ProcessStartInfo tmpInfo = new ProcessStartInfo("pnputil", sArguments);
                tmpInfo.UseShellExecute = false;
                tmpInfo.CreateNoWindow = true;
                using (Process tmpProcess = Process.Start(tmpInfo))
                {
                    tmpProcess.WaitForExit();
                    return tmpProcess.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
