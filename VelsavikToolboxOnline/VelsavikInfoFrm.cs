/*
 * Shows an info dialog whose texts come from a language lookup object. Its buttons close the
 * dialog, start an update check in an external library, or copy a sectioned system report to the
 * clipboard. The report is read from the main form's static MyDialog instance, so that instance
 * must exist before the copy button is clicked.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using VelvaVo;

namespace VelsavikToolboxOnline
{
    public partial class VelsavikInfoFrm : Form
    {
        public VelsavikInfoFrm()
        {
            InitializeComponent();
        }
        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        private void VelsavikInfoFrm_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Replaces the designer's placeholder texts. Nothing in this form calls it, so a caller
        /// must pass a loaded lookup object after construction. Texts come from group 10, except
        /// the close button, which uses key "btnOK" from group 0; a missing group or key shows as
        /// "&lt;group.key&gt;".
        /// </summary>
        public void RefreshLanguageTexts(clsLanguageMaster LM)
        {
            this.Text = LM.GetText(10, "Title");
            lblCaption1.Text = LM.GetText(10, "Subtitle");
            lblInfoEmail.Text = LM.GetText(10, "Info") + ":    " + VelsavikInfoFrm.AssemblyVersion;
            btnCheckIfUpdateAvailable.Text = LM.GetText(10, StringResources.LookupString(34321));
            btnGetVelsavikAppInfo.Text = LM.GetText(10, "GSAppInfo");
            btnClose.Text = LM.GetText(0, "btnOK");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCheckIfUpdateAvailable_Click(object sender, EventArgs e)
        {
            VelvaVoLib.CheckIfUpdateAvailable();
        }

        private void btnGetVelsavikAppInfo_Click(object sender, EventArgs e)
        {
            string tmpInfo = "";
            
            VelsaVikSystemInfoItem tmpGS_SysInfo = VelsavikToolboxOnlineFrm.MyDialog.myGSCommLib.GetSystemInfo();

            clsLanguageMaster tmpLM = VelsavikToolboxOnlineFrm.MyDialog.LanguageMaster;

            // A null result stops here with a localized message, before anything is written to the
            // clipboard.
            if (tmpGS_SysInfo == null)
            {
                MessageBox.Show(tmpLM.GetText(200, StringResources.LookupString(34356)));
                return;
            }

            // Overwrites the reported parser version with the main form's value before it goes
            // into the report.
            tmpGS_SysInfo.GSProtparseVersion = VelsavikToolboxOnlineFrm.UsedGsprotparseVersion;

            // Builds INI-like text: a header line, then [PC], [Software], [Device], [Driver] and
            // [Driver_used] sections of key=value lines, each ending in CRLF.
            tmpInfo += ":::VELSAVIK SYSTEM INFO:::\r\n";

            tmpInfo += "[PC]\r\n";
            tmpInfo += "OS=" + tmpGS_SysInfo.WindowsVersion + "\r\n";
            tmpInfo += "Installationpath=" + tmpGS_SysInfo.InstallationPath + "\r\n";
            tmpInfo += "UserDataPath=" + tmpGS_SysInfo.UserDataPath + "\r\n";

            tmpInfo += "[Software]\r\n" + "Application=" + tmpGS_SysInfo.GSApplication + "\r\n";
            tmpInfo += "AppVersion=" + tmpGS_SysInfo.GSApplicationVersion + "\r\n";
            tmpInfo += "Gsprotparse=" + tmpGS_SysInfo.GSProtparseVersion + "\r\n";

            tmpInfo += "[Device]\r\n" + "COM_Port=" + tmpGS_SysInfo.CommPortName + "\r\n";
            tmpInfo += "GS_HW_Version=" + tmpGS_SysInfo.GS_HardwareVersion + "\r\n";
            tmpInfo += "DeviceID=" + tmpGS_SysInfo.DeviceID + "\r\n";
            tmpInfo += "DeviceCaption=" + tmpGS_SysInfo.DeviceCaption + "\r\n";

            tmpInfo += "[Driver]\r\n" + "Driver_Setup=" + tmpGS_SysInfo.SetupUsbDriverManufacturer + "\r\n";
            tmpInfo += "Driver_Version=" + tmpGS_SysInfo.SetupUsbDriverVersion + "\r\n";

            tmpInfo += "[Driver_used]\r\n" + "Driver_Used=" + tmpGS_SysInfo.UsedUsbDriverManufacturer + "\r\n";
            tmpInfo += "Driver_Used_Version=" + tmpGS_SysInfo.UsedUsbDriverVersion + "\r\n";

            tmpInfo += "\r\n";

            // Replaces whatever the clipboard held; the confirmation message appears only after
            // this call returns.
            Clipboard.SetText(tmpInfo);

            MessageBox.Show(tmpLM.GetText(200, "ResultInfoInClipboard"));
        }
    }
}
