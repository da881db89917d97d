/*
 * Finds an installed product in the machine-wide Uninstall registry key by display name and
 * version prefix, then removes it with a passive msiexec run while showing progress in German or
 * English. Load picks the language and minimizes the form. The first Activated event looks up the
 * uninstall string, notes whether other msiexec processes are running, and starts a one-second
 * timer. Each tick first waits for those processes to drop below two, then launches the
 * uninstaller once, and closes the form when it exits. Closing the form stops the timer and blocks
 * the startup work.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;

namespace Toolbox4Remover
{
    public partial class ToolBox4RemoverFrm : Form
    {
        public ToolBox4RemoverFrm()
        {
            //
            // Windows Form-Designer-Unterstützung
            //
            InitializeComponent();
        }

        /// <summary>
        /// Makes the startup work in the Activated handler run only on the first activation.
        /// </summary>
        private bool bFormIsActivated = false;
        private bool bFormIsClosing = false;
        /// <summary>
        /// Set while a tick is running so that a tick that starts before the last one ends returns
        /// at once.
        /// </summary>
        private bool bTimerRecurseLock = false;
        private bool bLanguageIsEnglish = true;
        /// <summary>
        /// True while two or more msiexec processes are seen; the timer waits for this to clear
        /// before it starts the uninstaller.
        /// </summary>
        private bool bIsParentInstaller = false;
        /// <summary>
        /// Null until the uninstaller is started; the timer uses null to mean "not launched yet".
        /// </summary>
        private Process myDeinstallerProcess = null;
        private string sInstallerName = "";
        private string sUninstallString = "";
        //----------------------------------------------------
        //----------------------------------------------------
        private void ToolBox4RemoverFrm_Load(object sender, System.EventArgs e)
        {
            // The language must be chosen before any status text is written, because each message
            // below branches on it.
            SelectLanguageBySystemSettings();
            if (!bLanguageIsEnglish)
            {
                txtMsg.Text = "Suche veraltete Toolbox 4\r\n";
            }
            else {
                txtMsg.Text = "Search for obsolete Toolbox 4\r\n";
            }
            // The window stays minimized during the search and is restored only when the
            // uninstaller starts.
            WindowState = FormWindowState.Minimized;
        }
        //----------------------------------------------------
        private void ToolBox4RemoverFrm_Activated(object sender, System.EventArgs e)
        {
            if (!bFormIsActivated)
            {
                bFormIsActivated = true;
                // If the form is already closing, the timer is not started.
                if (bFormIsClosing) return;
                try
                {
                    Refresh();
                    txtMsg.Refresh();
                    //------------------------
                    sUninstallString = "";
                    bIsParentInstaller = false;
                    myDeinstallerProcess = null;
                    sInstallerName = "msiexec";
                    // An empty result means no matching entry or a registry error, and either one
                    // closes the form without doing anything.
                    sUninstallString = GetUninstallString("VelsaVik Toolbox", "4.");
                    if (String.IsNullOrEmpty(sUninstallString))
                    {
                        Close();
                        return;
                    }
                    if (!bLanguageIsEnglish)
                    {
                        txtMsg.AppendText("Toolbox 4 gefunden\r\n");
                    }
                    else
                    {
                        txtMsg.AppendText("Toolbox 4 found\r\n");
                    }
                    txtMsg.Refresh();
                    // A count above one means another msiexec besides the one this form may be
                    // running under, so the uninstall waits until the count falls below two.
                    if (Process.GetProcessesByName(sInstallerName).Length > 1)
                    {
                        bIsParentInstaller = true;
                    }
                    if (bIsParentInstaller)
                    {
                        if (!bLanguageIsEnglish)
                        {
                            txtMsg.AppendText("Warte bis die laufende Installation beendet ist...\r\n");
                        }
                        else
                        {
                            txtMsg.AppendText("Wait til running setup is finished...\r\n");
                        }
                    }
                    txtMsg.Refresh();
                    // Disabling before changing the interval and enabling again restarts the
                    // countdown, so the first tick comes about a second from now.
                    timer1.Enabled = false;
                    bTimerRecurseLock = false;
                    timer1.Interval = 1000;
                    timer1.Enabled = true;
                }
                catch { }
            }
        }
        //----------------------------------------------------
        private void ToolBox4RemoverFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;
            // Stopping the timer here keeps a pending tick from starting the uninstaller after the
            // close has begun.
            bFormIsClosing = true;
        }
        //----------------------------------------------------
        private void SelectLanguageBySystemSettings()
        {
            try
            {
                bLanguageIsEnglish = true;
                // Only the bare "de" and the six listed German cultures switch to German; any
                // other name, such as "de-it", stays English.
                string isoLanguage = CultureInfo.CurrentUICulture.Name.ToLower();
                //----------------
                if ((isoLanguage == "de") ||
                    (isoLanguage == "de-de") ||
                    (isoLanguage == "de-at") ||
                    (isoLanguage == "de-ch") ||
                    (isoLanguage == "de-li") ||
                    (isoLanguage == "de-lu"))
                {
                    bLanguageIsEnglish = false; // German 
                } // German 
            }
            catch (Exception)
            {
            }
        }
        //----------------------------------------------------
        public string GetUninstallString(string tmpName, string tmpStartVersion)
        {
            // Returns the UninstallString of the first subkey, in enumeration order, whose name
            // and version match, or an empty string if none match.
            string result = "";
            try
            {
                string sKeyName = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
                RegistryKey regKeyUninstall = Registry.LocalMachine.OpenSubKey(sKeyName);
                if (regKeyUninstall != null)
                {
                    string[] arrSubkeyNames = regKeyUninstall.GetSubKeyNames();
                    int i = 0;
                    while (i < arrSubkeyNames.Length) {
                        RegistryKey regKeyProg = regKeyUninstall.OpenSubKey(arrSubkeyNames[i]);
                        // Entries without DisplayName fall back to QuitDisplayName, and entries
                        // with neither are skipped.
                        String programName = (String)regKeyProg.GetValue("DisplayName");
                        if (programName == null)
                        {
                            programName = (String)regKeyProg.GetValue("QuitDisplayName");
                        }
                        if (programName != null)
                        {
                            if (programName.Equals(tmpName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                string programVersion = (String)regKeyProg.GetValue("DisplayVersion");
                                if (programVersion != null)
                                {
                                    // A prefix test, so "4." matches "4.0" and "4.12.3" but not
                                    // "14.0".
                                    if (programVersion.StartsWith(tmpStartVersion, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string programDeinstall = (String)regKeyProg.GetValue("UninstallString");
                                        if (programDeinstall != null)
                                        {
                                            // Both keys are closed before the early return,
                                            // because the code after the loop does not run on this
                                            // path.
                                            regKeyProg.Close();
                                            regKeyUninstall.Close();
                                            return programDeinstall;
                                        }
                                    }
                                }
                            }
                        }
                        regKeyProg.Close();
                        i = i + 1;
                    } // while
                    regKeyUninstall.Close();
                }
                else {
                    // The German message is discarded by the catch below, so a missing key just
                    // gives an empty result.
                    throw new Exception("Registry-Schluessel"+Registry.LocalMachine.Name+"\\"+sKeyName+" nicht gefunden");
                }
                return result;
            }
            catch (Exception)
            {
                // Any failure, such as a subkey that cannot be opened, also returns an empty
                // string.
                return "";            
            }
        }
        //----------------------------------------------------
        private void timer1_Tick(object sender, EventArgs e) {
            if (bTimerRecurseLock) return;
            bTimerRecurseLock = true;
            try
            {
                // While waiting for other installers nothing is launched; the launch comes on the
                // first tick after the count falls below two.
                if (bIsParentInstaller)
                {
                    // wait till parent installer disappears
                    if (Process.GetProcessesByName(sInstallerName).Length < 2)
                    {
                        bIsParentInstaller = false;
                    }
                }
                else {
                    if (myDeinstallerProcess == null)
                    {
                        WindowState = FormWindowState.Normal;
                        // Splits the stored string by position: the first 11 characters are the
                        // command, and everything from index 14 on follows "/x". For example,
                        // "MsiExec.exe /I{X}" gives command "MsiExec.exe" and parameters "/x{X}
                        // /passive".
                        string tmpCmd = sUninstallString.Substring(0, 11);
                        string tmpPara = "/x" + sUninstallString.Substring(14) + " /passive";
                        myDeinstallerProcess = Process.Start(tmpCmd, tmpPara);
                        // If no process object is returned, the timer stops and the form closes
                        // without waiting.
                        if (myDeinstallerProcess == null)
                        {
                            timer1.Enabled = false;
                            Close();
                            return;
                        }
                        if (!bLanguageIsEnglish)
                        {
                            txtMsg.AppendText("Entferne Toolbox 4...\r\n");
                        }
                        else
                        {
                            txtMsg.AppendText("Remove Toolbox 4...\r\n");
                        }
                        txtMsg.Refresh();
                    }
                    else if (myDeinstallerProcess.HasExited)
                    {
                        // Once the uninstaller exits, the timer stops and the form closes.
                        myDeinstallerProcess = null;
                        timer1.Enabled = false;
                        Close();
                    }
                }
            }
            catch { }
            // The lock is cleared after the catch as well, so a failed tick, such as a string
            // shorter than 14 characters, is tried again on the next tick.
            bTimerRecurseLock = false;
        }
    }
}
