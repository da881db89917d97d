/*
 * Runs the main window that finds a USB-connected device, opens a channel to it and shows its live
 * readings as a colored value label and a column chart. A 600 ms WinForms timer drives everything:
 * each tick rescans the ports, opens a channel when a device with a supported type number appears,
 * and then advances a small state machine that sends setup commands and afterwards polls online
 * results. Each result is split into value and unit, scaled to a common figure and compared with
 * two configured limits to pick a color level. It may be appended to a recording file and is
 * pushed into a fixed-length chart buffer. Language texts, per-user config and the chart length
 * are loaded in Load and saved again when the form closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using VelvaVo;
using System.Globalization;

namespace VelsavikToolboxOnline
{
    public partial class VelsavikToolboxOnlineFrm : Form
    {
        /// <summary>
        /// Set by the constructor to the most recently created form, giving static access to this
        /// window.
        /// </summary>
        public static VelsavikToolboxOnlineFrm MyDialog = null;
        public static string UsedGsprotparseVersion = "5.0.33";

        /// <summary>
        /// Library object used for port scanning, driver checks and creating channels; the open
        /// channel itself is kept in GSComm.
        /// </summary>
        public VelvaVoLib myGSCommLib = new VelvaVoLib();
        public clsLanguageMaster LanguageMaster = new clsLanguageMaster();

        private string strExePath = "";
        /// <summary>
        /// State and message texts indexed by number. They start as placeholder keys and are then
        /// filled either with fallback English texts or with texts from the language file. Index 1
        /// is the text shown whenever no device is found.
        /// </summary>
        private string[] m_LText = new string[28];

        public string UserDataDirectory = "";
        public string ConfigDataFile = "";

        private bool TimCheckCommunicatorStart = false;
        /// <summary>
        /// Re-entry guard for the timer handler: a tick that fires while the previous one has not
        /// returned is skipped.
        /// </summary>
        private bool TickRunning = false;
        /// <summary>
        /// Set after a failed driver check so the check runs only once per device connection;
        /// cleared when no device is found.
        /// </summary>
        private bool InstallRepairRun = false;
        /// <summary>
        /// True once GSComm is open; selects between the connect branch and the command state
        /// machine in CreateCommunicatorIfNeeded.
        /// </summary>
        private bool GSOpened = false;
        private VelvaVoChannel GSComm;

        /// <summary>
        /// Current state of the command state machine: 0 right after opening, 100 to restart mode
        /// selection, 200 while polling.
        /// </summary>
        private int CommandStep = 0;

        private bool UsesDecimalComma = false;
        /// <summary>
        /// True after the dose command was sent and false after the dose-rate command; picks the
        /// limits and unit suffix in UpdateOnlineValuesDisplay.
        /// </summary>
        private bool ViewInDosisMode = false;
        private bool ChartInitialized = false;
        /// <summary>
        /// Set while ResetGraphData rebuilds the arrays; UpdateOnlineValuesDisplay does not add to
        /// the chart while it is set.
        /// </summary>
        private bool GraphResetting = false;
        /// <summary>
        /// Next free slot in the chart buffers. It stays at GraphValueCount once the buffers are
        /// full, and older values then shift left.
        /// </summary>
        private int GraphCurrentPos = 0;
        /// <summary>
        /// Number of chart slots, taken from ConfigData.CountInGraph clamped to 5..200, or 10 when
        /// there is no config.
        /// </summary>
        private int GraphValueCount = 10;
        /// <summary>
        /// Raw values, scaled values and bar colors are kept as parallel arrays of GraphValueCount
        /// entries and are all replaced together by ResetGraphData.
        /// </summary>
        private double[] dData = new double[0];
        private double[] dDataNormalized = new double[0];
        private Color[] dColor = new Color[0];

        /// <summary>
        /// Full paths from GetExistingFilePath, empty when the file named by the language file is
        /// missing; the manual path decides whether btnManual is shown.
        /// </summary>
        private string LangDataFileNameManual = "";
        private string LangDataFileNameDriver = "";

        /// <summary>
        /// Enabled only by a "/dbg" first command-line argument; gates the record and stop buttons.
        /// </summary>
        private bool NewSaveAllowed = false;
        /// <summary>
        /// While true, every parsed online value is appended to NewSaveDataFile.
        /// </summary>
        private bool NewSaveWrite = false;
        private string NewSaveDataFile = "";

        /// <summary>
        /// Per-user settings loaded by LoadUserConfig and written by SaveUserConfig; holds the
        /// limits, colors, chart length and the dose/dose-rate choice.
        /// </summary>
        public clsConfigData ConfigData;

        public VelsavikToolboxOnlineFrm()
        {
            // Assigned before InitializeComponent, so the static reference already exists while
            // the controls are being built.
            MyDialog = this;
            InitializeComponent();
        }

        /// <summary>
        /// load form
        /// </summary>
        private void VelsavikToolboxOnlineFrm_Load(object sender, EventArgs e)
        {
            // The record buttons stay hidden until the command-line check below decides whether
            // recording is allowed.
            this.btnNewSave.Visible = false;
            this.btnNewStop.Visible = false;
            // Ensure only one instance of this program gets opened
            if (VelvaVoLib.CheckMultiLoadProgramms())
            {
                // Only one instance may run: after the message the form closes and the rest of the
                // setup is skipped.
                MessageBox.Show(
                    ("Another instance of the " + StringResources.LookupString(32797)) +
                    StringResources.LookupString(32792), StringResources.LookupString(32818), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            // Is it win7 or older?
            if (myGSCommLib.IsWin7OrOlder())
            {
                // The Windows version check only warns; startup continues.
                MessageBox.Show(("You are using an old version of " +
                StringResources.LookupString(32797) + ",\r\nwhich is not for win8." + "\r\nPlease use the correct one."), StringResources.LookupString(32818), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Stays hidden unless RefreshLanguageTexts finds the manual file.
            this.btnManual.Visible = false;

            this.strExePath = Application.StartupPath;
            // A trailing backslash is needed because file paths are later built by plain string
            // concatenation with strExePath.
            if (!strExePath.EndsWith("\\")) { strExePath += "\\"; }
            LanguageMaster.LanguageDirectory = this.strExePath;
            LanguageMaster.LanguageFile = this.strExePath + "bin\\Language.txt";
            //
            for (int i = 0; i < m_LText.Length; i++)
            {
                // Placeholder keys "LState00" to "LState27", so that every entry is non-null
                // before any text is loaded.
                m_LText[i] = "LState" + i.ToString("00");
            }
            
            // If loading fails, the language menu is disabled and built-in English texts fill
            // indexes 0 to 23. SelectLanguageFromCulture and RefreshLanguageTexts both return
            // early when no languages are loaded, so these texts stay in use.
            if (!LanguageMaster.LoadLanguageFile())
            {
                mnuSprache.Enabled = false;
                MessageBox.Show("Error in Languagefile");
                //
                m_LText[0] = "";
                m_LText[1] = "Readout device not detected";
                m_LText[2] = "Please use usb port of device";
                m_LText[3] = "Installing usb driver, please wait ...";
                m_LText[4] = "Reset radiation ...";
                m_LText[5] = "Please update Firmware (Toolbox) on device";
                m_LText[6] = "Terminal (Toolbox) of device is not running";
                m_LText[7] = "Device is moved to terminal, please wait";
                m_LText[8] = "Device Olduser Mode detected";
                m_LText[9] = "Warmup BAT ...";
                m_LText[10] = "Device not ready";
                m_LText[11] = "Device is busy";
                m_LText[12] = "Check Sensor ...";
                m_LText[13] = "Reset Detector ...";
                m_LText[14] = "Detector Warmup ...";
                m_LText[15] = "Measurement";
                m_LText[16] = "Device Settings";
                m_LText[17] = "Bootloader mode of device detected";
                m_LText[18] = "Update device firmware immediately";
                m_LText[19] = "No configuration valid";
                m_LText[20] = "No configuration no old userdata";
                m_LText[21] = "Waiting for communication port";
                m_LText[22] = "No device";
                m_LText[23] = "Can not create data container";
            }
            //
            LanguageMaster.CurrentLanguage = 0;
            // Culture selection has to run before RefreshLanguageTexts, which reads
            // CurrentLanguage.
            this.SelectLanguageFromCulture();
            this.RefreshLanguageTexts();
            //
            this.UsesDecimalComma = false;
            // Formats 0.1 with the current culture; a result such as "0,1" means the user's
            // culture writes a decimal comma.
            double v = 0.1;
            if (v.ToString("F1").Contains(","))
            {
                this.UsesDecimalComma = true;
            }
            //
            this.LoadUserConfig();
            // LoadUserConfig, called just above, fills ConfigData. ShowDose above 0 restores
            // dose-rate mode and 0 restores dose mode, mirroring how FormClosing writes the value.
            // Setting Checked here also fires rbtnVorgabe_CheckedChanged, which has no effect yet
            // because CommandStep is reset to 0 when the channel opens.
            if (this.ConfigData.ShowDose > 0)
            {
                this.rbtnVorgabeDosis.Checked = false;
                this.rbtnVorgabeDosisLeistung.Checked = true;
            }
            else
            {
                this.rbtnVorgabeDosisLeistung.Checked = false;
                this.rbtnVorgabeDosis.Checked = true;
            }

            // Until a device is open, only the state label is shown; the result label and the
            // chart are always toggled together.
            this.lblResultValues.Visible = false;
            this.chart1.Visible = this.lblResultValues.Visible;
            this.lblState.Visible = true;
            // The buffers are sized from the CountInGraph value just loaded.
            this.ResetGraphData();
            // Check if command line contains /dbg
            String[] strParam = Environment.GetCommandLineArgs();
            // Only the first argument is checked, and any argument that contains "/dbg" counts,
            // for example "x/dbgy".
            if (strParam.Length > 1)
            {
                if (strParam[1].Contains("/dbg"))
                {
                    this.NewSaveAllowed = true;
                }
            }
            if (this.NewSaveAllowed)
            {
                this.btnNewSave.Visible = true;
            }
            //
            timCheckCommunicator.Enabled = false;
            TickRunning = false;
            // The timer is stopped while its interval is set and then restarted, so the first tick
            // comes 600 ms after load and scanning repeats at that rate.
            timCheckCommunicator.Interval = 600;
            timCheckCommunicator.Enabled = true;
        }

        private void VelsavikToolboxOnlineFrm_Activated(object sender, EventArgs e)
        {
        }

        private void VelsavikToolboxOnlineFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first so that no tick can reopen or use the channel while it is
            // being closed.
            timCheckCommunicator.Enabled = false;
            this.GSOpened = false;
            if (ConfigData != null)
            {
                // The radio choice is stored as ShowDose 0 for dose and 1 for dose rate, and Load
                // reads it back.
                if (rbtnVorgabeDosis.Checked) { ConfigData.ShowDose = 0; }
                else { ConfigData.ShowDose = 1; }
                this.SaveUserConfig();
            }

            if (GSComm != null)
            {
                if (GSComm.IsOpen)
                {
                    // "AMD" is sent only while the port is still open; the 500 ms pause gives the
                    // device time to react before the port is closed and disposed.
                    GSComm.SendCommand("AMD", false, false);
                }
                System.Threading.Thread.Sleep(500);
                GSComm.ClosePort();

                GSComm.Dispose();
                System.Threading.Thread.Sleep(100);
                GSComm = null;
            }
        }

        private void VelsavikToolboxOnlineFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnInfoGS_Click(object sender, EventArgs e)
        {
            // The dialog takes its texts from the current LanguageMaster language and is then
            // shown modally.
            VelsavikInfoFrm InfoDlg = new VelsavikInfoFrm();
            //
            InfoDlg.RefreshLanguageTexts(LanguageMaster);
            InfoDlg.ShowDialog();
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path means RefreshLanguageTexts did not find the manual. Process.Start
                // opens an existing file with its associated program, and any error is swallowed.
                if (String.IsNullOrEmpty(LangDataFileNameManual)) { return; }
                if (System.IO.File.Exists(LangDataFileNameManual))
                {
                    System.Diagnostics.Process.Start(LangDataFileNameManual);
                }
            }
            catch (Exception ex) { }
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Without a config, the settings dialog is not opened at all.
            if (this.ConfigData == null) { return; }
            //
            this.timCheckCommunicator.Enabled = false;
            //
            int len = this.ConfigData.CountInGraph;
            // Polling is paused during the modal dialog; len keeps the old chart length so it can
            // be compared afterwards.
            VelsavikSettingsFrm dlg = new VelsavikSettingsFrm();
            //
            dlg.RefreshLanguageTexts(LanguageMaster);
            // The dialog gets the same ConfigData object, not a copy, and CfgData2Dialog loads it
            // into the dialog's controls.
            dlg.UsedConfigData = this.ConfigData;
            dlg.CfgData2Dialog();
            //
            dlg.ShowDialog();
            //
            if (dlg.bFormResult)
            {
                // After a confirmed dialog the config is saved. The chart buffers are rebuilt only
                // when the length changed: going from 10 to 20 clears the history, while a
                // color-only change keeps it.
                this.SaveUserConfig();
                if (this.ConfigData.CountInGraph != len) { this.ResetGraphData(); }
            }

            // The timer restarts whether or not the dialog was confirmed.
            this.timCheckCommunicator.Enabled = true;
        }
        
        private void rbtnVorgabe_CheckedChanged(object sender, EventArgs e)
        {
            // Moving CommandStep back to 100 makes the next tick resend the mode command for the
            // newly selected radio button. The graph history is kept.
            this.CommandStep = 100;
        }

        private void timCheckCommunicator_Tick(object sender, EventArgs e)
        {
            if (this.TickRunning) { return; }
            try
            {
                // TickRunning is cleared on both normal exit and exception, so one failure does
                // not block later ticks.
                this.TickRunning = true;
                this.CreateCommunicatorIfNeeded();
                this.TickRunning = false;
            }
            catch (Exception ex)
            {
                this.TickRunning = false;
            }
        }

        private void CreateCommunicatorIfNeeded()
        {
            try
            {
                // Ports are rescanned on every tick, even with an open channel, so unplugging is
                // noticed within one interval.
                myGSCommLib.ScanComPorts(false);
                if (myGSCommLib.ScanResultCount <= 0)
                {
                    // No device: the form returns to the not-detected view and drops all
                    // connection state, including the driver-check flag. The next device plugged
                    // in therefore goes through the whole connect path again, and any active
                    // recording is stopped.
                    this.lblResultValues.Visible = false;
                    this.chart1.Visible = this.lblResultValues.Visible;
                    //
                    lblState.Visible = true;
                    lblState.Text = m_LText[1];
                    this.GSOpened = false;
                    this.InstallRepairRun = false;
                    if (GSComm != null)
                    {
                        GSComm.ClosePort();
                        GSComm.Dispose();
                        GSComm = null;
                    }
                    this.CommandStep = 0;
                    if (this.NewSaveWrite) { btnNewStop_Click(null, null); }
                    return;
                }
                if (this.GSOpened == false)
                {
                    VelvaVoScanResultItem ScanRes = null;
                    //
                    ScanRes = myGSCommLib.GetScanResultItem(0);
                    if (ScanRes == null) { return; }
                    if (ScanRes.GS_TypeNr == 1)
                    {
                        // Type number 1 shows state text 27 and types below 3 show a firmware
                        // message, so only type 3 and higher are ever opened.
                        lblState.Text = m_LText[27];
                        return;
                    }
                    if (ScanRes.GS_TypeNr < 3)
                    {
                        lblState.Text = m_LText[5]; // "Please update Firmware (Toolbox) on device";
                        return;
                    }
                    // check USB driver version, warning if driver install/update needed
                    if (!this.InstallRepairRun)
                    {
                        // If the driver check fails, InstallRepairRun is set; later ticks then
                        // skip the check and go on to open the port.
                        if (!myGSCommLib.CheckUsbDriverVersion(true))
                        {
                            this.InstallRepairRun = true;
                            this.TimCheckCommunicatorStart = true;
                            return;
                        }
                    }
                    //
                    GSComm = myGSCommLib.CreateCommunicatorChannel(ScanRes.CommPortName);
                    if (GSComm == null) { return; }
                    // do not read in background using timer event function
                    GSComm.IsOnlineMode = true;
                    //
                    GSComm.OpenPort();
                    // On success, the chart buffers restart empty and are drawn, and CommandStep 0
                    // starts the state machine on the next tick. On failure, the channel is
                    // discarded and the next tick tries again.
                    if (GSComm.IsOpen)
                    {
                        this.ResetGraphData();
                        this.OnlineValuesDisplaySetup();
                        this.GSOpened = true;
                        this.CommandStep = 0;
                        //
                        this.lblResultValues.Visible = true;
                        this.chart1.Visible = this.lblResultValues.Visible;
                        lblState.Visible = false;
                        //
                        this.lblResultValues.Text = "V2"; // sending
                        this.SetResultColors(0);
                    }
                    else
                    {
                        GSOpened = false;
                        GSComm.Dispose();
                        GSComm = null;
                    }
                    return;
                }

                // Each timer tick advances this state machine by one step, so a command is sent at
                // most once per tick. States 0 and 1 run once after opening. States 100 to 126
                // switch the device into dose or dose-rate output. State 200 then reads online
                // results on every tick until something resets CommandStep.
                switch (CommandStep)
                {
                    // "SYS" is sent once after opening; state 1 then waits one tick and hands over
                    // to mode selection.
                    case 0:
                        lblResultValues.Text = "V2"; // sending
                        this.SetResultColors(0);
                        GSComm.SendCommand("SYS", false, false);
                        CommandStep++;
                        return;
                    case 1:
                        CommandStep = 100;
                        return;

                    // Entry point for mode selection, also reached from
                    // rbtnVorgabe_CheckedChanged; the radio button picks the dose branch at 110 or
                    // the dose-rate branch at 120.
                    case 100:
                        lblResultValues.Text = "V2"; // sending
                        this.SetResultColors(0);
                        if (rbtnVorgabeDosis.Checked)
                        {
                            CommandStep = 110;
                        }
                        else
                        {
                            CommandStep = 120;
                        }
                        return;
                    case 110:
                        // Devices with a type number below 4 get "SYS" first and then four idle
                        // ticks, so "DO1" follows 5 ticks (3 s at 600 ms) later. Type 4 and above
                        // jump straight to sending "DO1".
                        if (this.GSComm.GS_TypeNr < 4)
                        {
                            GSComm.SendCommand("SYS", false, false);
                            CommandStep++;
                        }
                        else
                        {
                            CommandStep = 115;
                        }
                        return;
                    case 111:
                        CommandStep++;
                        return;
                    case 112:
                        CommandStep++;
                        return;
                    case 113:
                        CommandStep++;
                        return;
                    case 114:
                        CommandStep++;
                        return;
                    case 115:
                        // ViewInDosisMode is set together with the command, so values read in
                        // state 200 are labeled and limited as dose.
                        GSComm.SendCommand("DO1", false, false);
                        this.ViewInDosisMode = true;
                        CommandStep++;
                        return;
                    case 116:
                        // One idle tick after the mode command before polling starts.
                        CommandStep = 200;
                        return;

                    case 120:
                        // Same timing as the dose branch, ending in "DL1" and dose-rate
                        // interpretation of the results.
                        if (this.GSComm.GS_TypeNr < 4)
                        {
                            GSComm.SendCommand("SYS", false, false);
                            CommandStep++;
                        }
                        else
                        {
                            CommandStep = 125;
                        }
                        return;
                    case 121:
                        CommandStep++;
                        return;
                    case 122:
                        CommandStep++;
                        return;
                    case 123:
                        CommandStep++;
                        return;
                    case 124:
                        CommandStep++;
                        return;
                    case 125:
                        GSComm.SendCommand("DL1", false, false);
                        this.ViewInDosisMode = false;
                        CommandStep++;
                        return;
                    case 126:
                        CommandStep = 200;
                        return;

                    case 200:
                        // The display changes only when the channel reports an online result;
                        // otherwise the label keeps the last value.
                        if (GSComm.IsOnlineResult)
                        {
                            this.UpdateOnlineValuesDisplay(GSComm.GetResultOnlineText());
                        }
                        return;

                    // Any unknown state does nothing until CommandStep is set again.
                    default:
                        return;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void mnuSpracheEN_Click(object sender, EventArgs e)
        {
            // The menu image follows the chosen language: 0 is English and 1 is German, the same
            // values SelectLanguageFromCulture uses.
            mnuSprache.Image = mnuSpracheEN.Image;
            LanguageMaster.CurrentLanguage = 0;
            //
            this.RefreshLanguageTexts();
        }

        private void mnuSpracheDE_Click(object sender, EventArgs e)
        {
            mnuSprache.Image = mnuSpracheDE.Image;
            LanguageMaster.CurrentLanguage = 1;
            //
            this.RefreshLanguageTexts();
        }

        private void btnNewSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Without the /dbg permission, a click only hides both buttons and clears the
                // recording flag.
                if (this.NewSaveAllowed == false)
                {
                    this.btnNewSave.Visible = false;
                    this.btnNewStop.Visible = false;
                    this.NewSaveWrite = false;
                    return;
                }
                //
                this.saveFileDialog1.DefaultExt = "csv";
                this.saveFileDialog1.AddExtension = true;
                // The initial folder is the previous file's folder if that file still exists,
                // otherwise the per-user data directory.
                if (String.IsNullOrEmpty(this.NewSaveDataFile))
                {
                    this.saveFileDialog1.InitialDirectory = this.UserDataDirectory;
                }
                else if (System.IO.File.Exists(this.NewSaveDataFile))
                {
                    this.saveFileDialog1.InitialDirectory = Path.GetDirectoryName(this.NewSaveDataFile);
                    this.saveFileDialog1.FileName = this.NewSaveDataFile;

                }
                else
                {
                    this.saveFileDialog1.InitialDirectory = this.UserDataDirectory;
                }
                // The filter text follows the current language.
                if (this.LanguageMaster.CurrentLanguage == 0)
                {
                    this.saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                }
                else
                {
                    this.saveFileDialog1.Filter = "CSV Datei (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
                }
                saveFileDialog1.FilterIndex = 1;
                if (this.saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The buttons swap before the file is created. If creation fails, btnNewStop_Click
                // swaps them back and NewSaveWrite stays false.
                this.NewSaveDataFile = this.saveFileDialog1.FileName;
                this.btnNewSave.Visible = false;
                this.btnNewStop.Visible = true;
                //
                if (!this.NewSaveCreateFile()) { this.btnNewStop_Click(null, null); return; }
                //
                this.NewSaveWrite = true;
            }
            catch
            {
            }
        }

        private void btnNewStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.NewSaveAllowed == false)
                {
                    this.btnNewSave.Visible = false;
                    this.btnNewStop.Visible = false;
                    this.NewSaveWrite = false;
                    return;
                }
                // Stopping only clears the flag; no file is held open, because each line is
                // appended with its own open and close. CreateCommunicatorIfNeeded also calls this
                // with null arguments when the device goes away.
                this.btnNewSave.Visible = true;
                this.btnNewStop.Visible = false;
                //
                this.NewSaveWrite = false;

            }
            catch
            {
            }
        }

        public void RefreshLanguageTexts()
        {
            // Nothing changes when no language was loaded, which keeps the fallback texts from
            // Load.
            if (LanguageMaster.Languages.Count == 0) { return; }
            // The three-argument GetText overload is called here with 0 and 1, the same numbers
            // the menu handlers use for English and German.
            mnuSpracheEN.Text = LanguageMaster.GetText(0, 0, StringResources.LookupString(35865));
            mnuSpracheDE.Text = LanguageMaster.GetText(1, 0, StringResources.LookupString(35865));
            this.Text = LanguageMaster.GetText(0, StringResources.LookupString(35858));
            btnOK.Text = LanguageMaster.GetText(0, StringResources.LookupString(35842));
            rbtnVorgabeDosis.Text = LanguageMaster.GetText(0, StringResources.LookupString(35898));
            rbtnVorgabeDosisLeistung.Text = LanguageMaster.GetText(0, StringResources.LookupString(35885));
            for (int i = 0; i < m_LText.Length; i++)
            {
                // Every m_LText entry is reloaded from the language file with a key built from a
                // resource prefix and the index formatted by a resource format string.
                m_LText[i] = LanguageMaster.GetText(100, StringResources.LookupString(35876) + i.ToString(StringResources.LookupString(35872)));
            }
            // Resets the state label to the not-detected text even while connected, when the label
            // is hidden.
            lblState.Text = m_LText[1];
            //
            LangDataFileNameManual = LanguageMaster.GetText(0, StringResources.LookupString(35932));
            // The manual and driver names are resolved to full paths below the program directory;
            // the manual button is shown only if its file exists.
            LangDataFileNameManual = this.GetExistingFilePath(LangDataFileNameManual);
            LangDataFileNameDriver = LanguageMaster.GetText(0, StringResources.LookupString(35922));
            LangDataFileNameDriver = this.GetExistingFilePath(LangDataFileNameDriver);
            if (String.IsNullOrEmpty(LangDataFileNameManual))
            {
                btnManual.Visible = false;
            }
            else
            {
                btnManual.Visible = true;
            }
            //
            VelvaVoLib.DriverRepairMsg1 = LanguageMaster.GetText(40, StringResources.LookupString(35904));
            // These DriverRepairMsg texts are static fields of VelvaVoLib, so they are shared by
            // the whole process and hold the language current at the last refresh.
            VelvaVoLib.DriverRepairMsg2 = LanguageMaster.GetText(40, StringResources.LookupString(35960));
            VelvaVoLib.DriverRepairMsg3 = LanguageMaster.GetText(40, StringResources.LookupString(35952));
            VelvaVoLib.DriverRepairMsg4 = LanguageMaster.GetText(40, StringResources.LookupString(35944));
            VelvaVoLib.DriverRepairMsg5 = LanguageMaster.GetText(40, StringResources.LookupString(35936));
            VelvaVoLib.DriverRepairMsg6 = LanguageMaster.GetText(40, StringResources.LookupString(36248));
            VelvaVoLib.DriverRepairMsg10 = LanguageMaster.GetText(40, StringResources.LookupString(36240));
            VelvaVoLib.DriverRepairMsg11 = LanguageMaster.GetText(40, StringResources.LookupString(36233));
            VelvaVoLib.DriverRepairMsg12 = LanguageMaster.GetText(40, StringResources.LookupString(36226));
            VelvaVoLib.DriverRepairMsg13 = LanguageMaster.GetText(40, StringResources.LookupString(36283));
            VelvaVoLib.DriverRepairMsgOK = LanguageMaster.GetText(0, StringResources.LookupString(36268));
            VelvaVoLib.DriverRepairMsgCancel = LanguageMaster.GetText(0, StringResources.LookupString(36271));
            VelvaVoLib.DriverRepairMsgManual = LanguageMaster.GetText(0, StringResources.LookupString(35922));
        }

        /// <summary>
        /// full path of a file below the program directory, empty if it does not exist
        /// </summary>
        private string GetExistingFilePath(string fileName)
        {
            try
            {
                // Paths are built by concatenation with strExePath, which ends with a backslash;
                // any error also yields "".
                if (String.IsNullOrEmpty(fileName)) { return ""; }
                string path = this.strExePath + fileName;
                if (!System.IO.File.Exists(path)) { return ""; }
                return path;
            }
            catch
            {
                return "";
            }
        }

        private void SelectLanguageFromCulture()
        {
            try
            {
                if (LanguageMaster.Languages.Count == 0) { return; }
                // The lower-cased UI culture name is compared with six resource strings; a match
                // selects English, and anything else selects German.
                string culture = CultureInfo.CurrentUICulture.Name.ToLower();
                if (culture == StringResources.LookupString(36262)
                    || culture == StringResources.LookupString(36257)
                    || culture == StringResources.LookupString(36319)
                    || culture == StringResources.LookupString(36309)
                    || culture == StringResources.LookupString(36307)
                    || culture == StringResources.LookupString(36297))
                {
                    mnuSprache.Image = mnuSpracheEN.Image;
                    LanguageMaster.CurrentLanguage = 0;
                }
                else
                {
                    mnuSprache.Image = mnuSpracheDE.Image;
                    LanguageMaster.CurrentLanguage = 1;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private bool LoadUserConfig()
        {
            try
            {
                // Per-user folder: ApplicationData, plus a separator if it is missing, plus a
                // subfolder, which is created on first run.
                this.UserDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (!this.UserDataDirectory.EndsWith(StringResources.LookupString(36295)))
                {
                    this.UserDataDirectory = this.UserDataDirectory + StringResources.LookupString(36295);
                }
                this.UserDataDirectory += StringResources.LookupString(36289);
                if (!Directory.Exists(this.UserDataDirectory))
                {
                    Directory.CreateDirectory(this.UserDataDirectory);
                }
                this.ConfigDataFile = this.UserDataDirectory + StringResources.LookupString(36334);
                // Missing file: defaults are created and saved, and the method returns true.
                // Unreadable file: defaults replace it and the method returns false. On an
                // exception it returns false and ConfigData keeps its previous value.
                if (!File.Exists(this.ConfigDataFile))
                {
                    this.ConfigData = new clsConfigData();
                    this.SaveUserConfig();
                    return true;
                }
                this.ConfigData = clsConfigData.LoadDataFile(this.ConfigDataFile);
                if (this.ConfigData == null)
                {
                    this.ConfigData = new clsConfigData();
                    this.SaveUserConfig();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private bool SaveUserConfig()
        {
            try
            {
                // With no config, nothing is written but true is still returned; write errors give
                // false.
                if (this.ConfigData != null)
                {
                    this.ConfigData.SaveDataFile(this.ConfigDataFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// colors of the result label for alarm level 1..3, anything else like level 1
        /// </summary>
        private void SetResultColors(int level)
        {
            // With a config the colors come from its L1, L2 and L3 fields; without one, fixed
            // fallbacks are used, for example white on red for level 3. Level 0 shares the level 1
            // colors.
            if (level == 2)
            {
                if (this.ConfigData != null)
                {
                    this.lblResultValues.ForeColor = this.ConfigData.clForeColorL2;
                    this.lblResultValues.BackColor = this.ConfigData.clBackColorL2;
                }
                else
                {
                    this.lblResultValues.ForeColor = Color.Orange;
                    this.lblResultValues.BackColor = Color.Transparent;
                }
                return;
            }
            if (level == 3)
            {
                if (this.ConfigData == null)
                {
                    this.lblResultValues.ForeColor = Color.White;
                    this.lblResultValues.BackColor = Color.Red;
                    return;
                }
                this.lblResultValues.ForeColor = this.ConfigData.clForeColorL3;
                this.lblResultValues.BackColor = this.ConfigData.clBackColorL3;
                return;
            }
            if (this.ConfigData == null)
            {
                this.lblResultValues.ForeColor = Color.Green;
                this.lblResultValues.BackColor = Color.Transparent;
                return;
            }
            this.lblResultValues.ForeColor = this.ConfigData.clForeColorL1;
            this.lblResultValues.BackColor = this.ConfigData.clBackColorL1;
        }

        private void UpdateOnlineValuesDisplay(string text)
        {
            // Text that is empty after trimming shows one resource text with level-0 colors; text
            // that cannot be parsed shows another.
            text = text.Trim();
            if (text.Length == 0)
            {
                this.SetResultColors(0);
                this.lblResultValues.Text = StringResources.LookupString(36114);
                return;
            }
            string unit = "";
            double value = 0;
            string valueText = "";
            int unitType = this.ParseOnlineValue(text, out value, out unit);
            if (unitType == 0)
            {
                this.SetResultColors(0);
                this.lblResultValues.Text = StringResources.LookupString(36110);
                return;
            }
            // Recording uses the raw value and unit as parsed, before scaling.
            if (this.NewSaveWrite)
            {
                this.NewSaveAppendValue(value, unit);
            }
            valueText = value.ToString(StringResources.LookupString(36106));
            int level = 0;
            double valueNormalized = 0;
            double limit1 = 0;
            double limit2 = 0;
            // Dose limits are multiplied by 1000 so they compare against the same scaled numbers
            // as the dose-rate limits; for example, DoseL1 = 0.5 gives limit1 = 500.
            if (!this.ViewInDosisMode)
            {
                limit1 = this.ConfigData.DoserateL1;
                limit2 = this.ConfigData.DoserateL2;
            }
            else
            {
                limit1 = this.ConfigData.DoseL1 * 1000;
                limit2 = this.ConfigData.DoseL2 * 1000;
            }
            // Each unit type scales the value to a common base: type 1 ×1, type 2 ×1000, type 3
            // ×1000000, type 4 ÷100, type 5 ×10 and type 6 ×10000. For example, 2.5 of type 2
            // gives 2500. The suffix depends on both the type and the mode.
            switch (unitType)
            {
                case 1:
                    valueNormalized = value;
                    if (!this.ViewInDosisMode) { valueText += StringResources.LookupString(36096); }
                    else { valueText += StringResources.LookupString(36152); }
                    break;
                case 2:
                    valueNormalized = value * 1000;
                    if (!this.ViewInDosisMode) { valueText += StringResources.LookupString(36150); }
                    else { valueText += StringResources.LookupString(36141); }
                    break;
                case 3:
                    valueNormalized = value * 1000000;
                    if (!this.ViewInDosisMode) { valueText += StringResources.LookupString(36138); }
                    else { valueText += StringResources.LookupString(36128); }
                    break;
                case 4:
                    valueNormalized = value / 100;
                    if (!this.ViewInDosisMode) { valueText += StringResources.LookupString(36188); }
                    else { valueText += StringResources.LookupString(36181); }
                    break;
                case 5:
                    valueNormalized = value * 10;
                    if (!this.ViewInDosisMode) { valueText += StringResources.LookupString(36172); }
                    else { valueText += StringResources.LookupString(36164); }
                    break;
                case 6:
                    valueNormalized = value * 10000;
                    if (!this.ViewInDosisMode) { valueText += StringResources.LookupString(36162); }
                    else { valueText += StringResources.LookupString(36217); }
                    break;
            }
            // Below limit1 is level 1, below limit2 is level 2, and everything else is level 3.
            // With limits 1000 and 5000, a value of 2500 is level 2; a value equal to a limit
            // falls into the higher level.
            if (valueNormalized < limit1)
            {
                level = 1;
            }
            else if (valueNormalized < limit2)
            {
                level = 2;
            }
            else
            {
                level = 3;
            }
            this.lblResultValues.Text = valueText;
            // Colors must be set before AddGraphValue, which copies the label colors for the new
            // bar.
            this.SetResultColors(level);
            if (!this.GraphResetting)
            {
                this.AddGraphValue(value, valueNormalized, level);
                this.OnlineValuesDisplaySetup();
            }
        }

        private void ResetGraphData()
        {
            this.GraphResetting = true;
            if (this.ConfigData != null)
            {
                this.GraphValueCount = this.ConfigData.CountInGraph;
                // Clamped to 5..200; for example, 3 becomes 5 and 500 becomes 200.
                if (this.GraphValueCount < 5) { this.GraphValueCount = 5; }
                if (this.GraphValueCount > 200) { this.GraphValueCount = 200; }
            }
            else
            {
                this.GraphValueCount = 10;
            }
            this.dData = new double[this.GraphValueCount];
            this.dDataNormalized = new double[this.GraphValueCount];
            this.dColor = new Color[this.GraphValueCount];
            for (int i = 0; i < this.GraphValueCount; i++)
            {
                this.dData[i] = 0;
                this.dDataNormalized[i] = 0;
                // Unfilled slots hold zero and white.
                this.dColor[i] = Color.White;
            }
            this.GraphCurrentPos = 0;
            this.GraphResetting = false;
        }

        private bool AddGraphValue(double value, double valueNormalized, int level)
        {
            try
            {
                Color color = Color.White;
                // Level 3 bars take the label background and all other levels take its foreground,
                // so the label colors must already match this level.
                if (level == 3)
                {
                    color = this.lblResultValues.BackColor;
                }
                else
                {
                    color = this.lblResultValues.ForeColor;
                }
                if (this.GraphCurrentPos < 0) { return false; }
                // While filling, the value is written at GraphCurrentPos. Once the buffers are
                // full, every older entry moves one slot left and the new value goes last: with 5
                // slots, the 6th value drops slot 0 and lands in slot 4.
                if (this.GraphCurrentPos < this.GraphValueCount)
                {
                    this.dData[this.GraphCurrentPos] = value;
                    this.dDataNormalized[this.GraphCurrentPos] = valueNormalized;
                    this.dColor[this.GraphCurrentPos] = color;
                    this.GraphCurrentPos++;
                    return true;
                }
                for (int i = 1; i < this.GraphValueCount; i++)
                {
                    this.dData[i - 1] = this.dData[i];
                    this.dDataNormalized[i - 1] = this.dDataNormalized[i];
                    this.dColor[i - 1] = this.dColor[i];
                }
                this.dData[this.GraphValueCount - 1] = value;
                this.dDataNormalized[this.GraphValueCount - 1] = valueNormalized;
                this.dColor[this.GraphValueCount - 1] = color;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private bool OnlineValuesDisplaySetup()
        {
            try
            {
                // On the first call only, the axis titles are cleared, the x labels are made white
                // and the designer series is replaced by one column series.
                if (!this.ChartInitialized)
                {
                    this.ChartInitialized = true;
                    this.chart1.ChartAreas[0].Axes[0].Title = "";
                    this.chart1.ChartAreas[0].Axes[0].LabelStyle.ForeColor = Color.White;
                    this.chart1.ChartAreas[0].Axes[1].Title = "";
                    this.chart1.Series.Clear();
                    this.chart1.Series.Add(new Series());
                    this.chart1.Series[0].ChartType = SeriesChartType.Column;
                }
                // The points are rebuilt from scratch on each call from dData and dColor, so bar
                // heights are the raw values.
                this.chart1.Series[0].Points.Clear();
                this.chart1.Series[0].LegendText = StringResources.LookupString(36214);
                this.chart1.Series[0].IsVisibleInLegend = false;
                this.chart1.Series[0].Color = Color.GreenYellow;
                // Sets a custom series property whose name and value come from resource strings.
                this.chart1.Series[0][StringResources.LookupString(36200)] = StringResources.LookupString(35480);
                // All GraphValueCount slots are drawn. Slots not filled yet show as zero-height
                // white bars, so the x axis width stays the same from the first value on.
                for (int i = 0; i < this.GraphValueCount; i++)
                {
                    DataPoint point = new DataPoint(i, this.dData[i]);
                    point.Color = this.dColor[i];
                    this.chart1.Series[0].Points.Add(point);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// split an online result into value and unit, returns the unit type or 0
        /// </summary>
        private int ParseOnlineValue(string text, out double value, out string unit)
        {
            value = 0;
            unit = "";
            int unitType = 0;
            try
            {
                int pos = 0;
                unitType = 1;
                // Six unit strings are tried in order, ignoring case, and the first one found
                // decides the type. The order therefore matters when one unit string appears
                // inside another.
                pos = text.IndexOf(StringResources.LookupString(35482), StringComparison.CurrentCultureIgnoreCase);
                if (pos < 0)
                {
                    unitType = 2;
                    pos = text.IndexOf(StringResources.LookupString(35478), StringComparison.CurrentCultureIgnoreCase);
                }
                if (pos < 0)
                {
                    unitType = 3;
                    pos = text.IndexOf(StringResources.LookupString(35474), StringComparison.CurrentCultureIgnoreCase);
                }
                if (pos < 0)
                {
                    unitType = 4;
                    pos = text.IndexOf(StringResources.LookupString(35469), StringComparison.CurrentCultureIgnoreCase);
                }
                if (pos < 0)
                {
                    unitType = 5;
                    pos = text.IndexOf(StringResources.LookupString(35466), StringComparison.CurrentCultureIgnoreCase);
                }
                if (pos < 0)
                {
                    unitType = 6;
                    pos = text.IndexOf(StringResources.LookupString(35463), StringComparison.CurrentCultureIgnoreCase);
                }
                if (pos < 0) { return 0; }
                // Everything before the unit is the number, and the unit text runs to the end of
                // the string.
                string number = text.Substring(0, pos).Trim();
                unit = text.Substring(pos);
                unit = unit.Trim();
                // The number is parsed with a fixed culture named by a resource string rather than
                // the user's culture, so parsing does not depend on local settings; a parse
                // failure gives 0.
                if (double.TryParse(number, NumberStyles.Number, CultureInfo.CreateSpecificCulture(StringResources.LookupString(35459)), out value))
                {
                    return unitType;
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        private bool NewSaveCreateFile()
        {
            try
            {
                // An existing file gets one resource text appended, and a new file starts with
                // another. Any IO error returns false, which makes the caller stop recording.
                if (File.Exists(this.NewSaveDataFile))
                {
                    File.AppendAllText(this.NewSaveDataFile, StringResources.LookupString(35513));
                }
                else
                {
                    File.WriteAllText(this.NewSaveDataFile, StringResources.LookupString(35508));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool NewSaveAppendValue(double value, string unit)
        {
            try
            {
                DateTime now = DateTime.Now;
                string separator = StringResources.LookupString(35525);
                // One line per value: the date and time from two resource formats, then the value
                // in a resource format, then the unit. The fields are joined by a resource
                // separator and the line ends with a resource terminator.
                string line = now.ToString(StringResources.LookupString(35491)) + separator
                    + now.ToString(StringResources.LookupString(35542)) + separator
                    + value.ToString(StringResources.LookupString(35535)) + separator
                    + unit + StringResources.LookupString(35527);
                // The file is opened and closed for each line. UpdateOnlineValuesDisplay ignores
                // the return value, so a failed write loses only that line and recording
                // continues.
                File.AppendAllText(this.NewSaveDataFile, line);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
