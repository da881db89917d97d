/*
 * Tests the main window, its settings and info dialogs, and the VelvaVoLib helpers with xUnit,
 * reaching private fields and handlers by name through the Get, Set and Call helpers. xUnit builds
 * a new instance for every test, so the constructor's StartAsProgram runs before each one and
 * Dispose closes all forms and deletes the config file the window wrote. Device tests wrap a
 * DeviceStandIn in a using block, open the window, then wait on the commands it records or pump
 * messages with PumpUntil until the window's timer has acted. Leaving the using block early is how
 * the unplug test takes the device away.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.CSharp;
using VelsavikToolboxOnline;
using VelvaVo;
using Xunit;
using static VelsavikTests.TestHelpers;

namespace VelsavikTests
{
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Path of the config file written by the last main window opened here; it stays empty in
        /// tests that only build dialogs, so Dispose then deletes nothing.
        /// </summary>
        private string sConfigDataFile = "";

        public MainWindowTests()
        {
            StartAsProgram();
        }

        /// <summary>
        /// Each test starts from the default user config, with no window left open.
        /// </summary>
        public void Dispose()
        {
            // The forms are copied into a list first, because closing a form removes it from
            // Application.OpenForms while the loop would still be walking it.
            foreach (Form tmpForm in Application.OpenForms.Cast<Form>().ToList()) tmpForm.Close();
            if (sConfigDataFile.Length > 0) File.Delete(sConfigDataFile);
        }

        /// <summary>
        /// Show rather than ShowDialog, so the test keeps running while the window works; the path
        /// is recorded right away so Dispose can remove the file even if an assert fails later.
        /// </summary>
        private VelsavikToolboxOnlineFrm OpenMainWindow()
        {
            VelsavikToolboxOnlineFrm frm = new VelsavikToolboxOnlineFrm();
            frm.Show();
            sConfigDataFile = frm.ConfigDataFile;
            return frm;
        }

        /// <summary>
        /// Entry 1 of the private m_LText array is the text lblState shows while no device is
        /// connected, as the start and unplug tests compare.
        /// </summary>
        private static string NotDetectedText(VelsavikToolboxOnlineFrm frm)
        {
            return ((string[])Get(frm, "m_LText"))[1];
        }

        [Fact]
        public void StartLoadsLanguageAndConfigAndStartsTheDeviceTimer()
        {
            VelsavikToolboxOnlineFrm frm = OpenMainWindow();
            // Two languages must be loaded and one chosen, the config file must exist and load
            // back, and the device check timer must run every 600 ms.
            Assert.Equal(2, frm.LanguageMaster.LanguageCount);
            Assert.True(((ToolStripMenuItem)Get(frm, "mnuSprache")).Enabled);
            Assert.NotEqual(-1, frm.LanguageMaster.CurrentLanguage);
            Assert.True(File.Exists(frm.ConfigDataFile));
            Assert.NotNull(clsConfigData.LoadDataFile(frm.ConfigDataFile));
            Assert.Equal(NotDetectedText(frm), ((Label)Get(frm, "lblState")).Text);
            Timer tim = (Timer)Get(frm, "timCheckCommunicator");
            Assert.True(tim.Enabled);
            Assert.Equal(600, tim.Interval);
        }

        [Fact]
        public void ConnectsToTheDeviceAndShowsItsLines()
        {
            using (DeviceStandIn dev = new DeviceStandIn(41))
            {
                VelsavikToolboxOnlineFrm frm = OpenMainWindow();
                // The window sends SYS and then DO1, and nothing else before DO1; Commands must
                // list exactly these two, in this order.
                Assert.True(dev.WaitFor("received DO1", 10000));
                Assert.Equal(new[] { "received SYS", "received DO1" }, dev.Commands());
                // DO1 asks for the dose, so the dose limits and unit texts apply.
                Assert.True((bool)Get(frm, "ViewInDosisMode"));
                // PumpUntil keeps the message loop turning so the window's handlers can fill the
                // label; on timeout the label's actual text becomes the failure message.
                Label lbl = (Label)Get(frm, "lblResultValues");
                Assert.True(lbl.Visible);
                // The hidden table's stand-in has no unit texts, so a device line shows as unreadable.
                Assert.True(PumpUntil(() => lbl.Text == "36110", 5000), lbl.Text);
            }
        }

        [Theory]
        [InlineData("16C0")]
        [InlineData("1008")]
        public void OldDeviceTypesAreNotConnected(string sVid)
        {
            using (DeviceStandIn dev = new DeviceStandIn(42, sVid))
            {
                VelsavikToolboxOnlineFrm frm = OpenMainWindow();
                // The scan still counts the device with these vendor IDs, so the refusal happens
                // after the scan and not because it was missed.
                Assert.True(PumpUntil(() => frm.myGSCommLib.ScanResultCount == 1, 5000));
                // Only pumps messages for 2 seconds, about three ticks of the 600 ms timer, giving
                // the window the chance to connect before the asserts check it did not.
                PumpUntil(() => false, 2000);
                Assert.False((bool)Get(frm, "GSOpened"));
                Assert.Empty(dev.Commands());
            }
        }

        [Fact]
        public void GraphKeepsTheNewestValuesOldestFirstInTheirLevelColours()
        {
            VelsavikToolboxOnlineFrm frm = OpenMainWindow();
            // Set to 2 before the reset so the raise to the minimum of 5 columns is exercised.
            frm.ConfigData.CountInGraph = 2;
            Call(frm, "ResetGraphData");
            // Levels run i % 3 + 1: values 1 to 6 get levels 2, 3, 1, 2, 3, 1. Six values into
            // five columns drop value 1, so the first three points are values 2, 3 and 4 with
            // levels 3, 1 and 2.
            for (int i = 1; i <= 6; i++)
            {
                // Each value's level is applied to the result colours before the value is added,
                // the same level for both calls.
                Call(frm, "SetResultColors", i % 3 + 1);
                Call(frm, "AddGraphValue", (double)i, (double)i, i % 3 + 1);
            }
            Call(frm, "OnlineValuesDisplaySetup");
            Series tmpSeries = ((Chart)Get(frm, "chart1")).Series[0];
            // CountInGraph is raised to at least 5 columns.
            Assert.Equal(new double[] { 2, 3, 4, 5, 6 }, tmpSeries.Points.Select(p => p.YValues[0]));
            // Level 3 is expected in its back colour, levels 1 and 2 in their fore colours.
            Assert.Equal(frm.ConfigData.clBackColorL3, tmpSeries.Points[0].Color);
            Assert.Equal(frm.ConfigData.clForeColorL1, tmpSeries.Points[1].Color);
            Assert.Equal(frm.ConfigData.clForeColorL2, tmpSeries.Points[2].Color);
        }

        [Fact]
        public void SwitchingToDoseRateSendsTheModeCommandAgain()
        {
            using (DeviceStandIn dev = new DeviceStandIn(43))
            {
                VelsavikToolboxOnlineFrm frm = OpenMainWindow();
                Assert.True(dev.WaitFor("received DO1", 10000));
                ((RadioButton)Get(frm, "rbtnVorgabeDosisLeistung")).Checked = true;
                Assert.True(dev.WaitFor("received DL1", 5000));
                Assert.False((bool)Get(frm, "ViewInDosisMode"));
            }
        }

        [Fact]
        public void UnplugClosesTheChannelAndStopsLogging()
        {
            VelsavikToolboxOnlineFrm frm;
            using (DeviceStandIn dev = new DeviceStandIn(44))
            {
                frm = OpenMainWindow();
                Assert.True(dev.WaitFor("received DO1", 10000));
                // Logging is switched on before the device goes, so the assert on NewSaveWrite
                // shows the unplug turned it off.
                Set(frm, "NewSaveAllowed", true);
                Set(frm, "NewSaveWrite", true);
            }
            // The using block has ended here, so the device is gone; the window must notice it on
            // its own and drop its channel.
            Assert.True(PumpUntil(() => Get(frm, "GSComm") == null, 5000));
            Assert.Equal(NotDetectedText(frm), ((Label)Get(frm, "lblState")).Text);
            Assert.True(((Label)Get(frm, "lblState")).Visible);
            Assert.False((bool)Get(frm, "NewSaveWrite"));
        }

        [Fact]
        public void CloseSendsAmdAndSavesTheModeChoice()
        {
            using (DeviceStandIn dev = new DeviceStandIn(45))
            {
                VelsavikToolboxOnlineFrm frm = OpenMainWindow();
                ((RadioButton)Get(frm, "rbtnVorgabeDosisLeistung")).Checked = true;
                Assert.True(dev.WaitFor("received DL1", 10000));
                // The channel is taken before Close, because the window may clear its own field
                // while closing.
                VelvaVoChannel tmpChannel = (VelvaVoChannel)Get(frm, "GSComm");
                frm.Close();
                Assert.True(dev.WaitFor("received AMD", 3000));
                Assert.False(tmpChannel.IsOpen);
                // The dose rate choice made above must reach the file written on close as ShowDose
                // 1.
                Assert.Equal(1, clsConfigData.LoadDataFile(frm.ConfigDataFile).ShowDose);
            }
        }

        [Fact]
        public void SettingsDialogAppliesNewLimitsAndChartCount()
        {
            VelsavikToolboxOnlineFrm frm = OpenMainWindow();
            // The handler acts only on the settings dialog and returns false for any other form.
            TestHelpers.WithDialogs(() => Call(frm, "btnConfig_Click", null, EventArgs.Empty), tmpForm =>
            {
                if (!(tmpForm is VelsavikSettingsFrm)) return false;
                ((NumericUpDown)Get(tmpForm, "NumDoserateL1")).Value = 3.5m;
                ((NumericUpDown)Get(tmpForm, "numCountInGraph")).Value = 20;
                ((Button)Get(tmpForm, "btnOK")).PerformClick();
                return true;
            });
            clsConfigData tmpSaved = clsConfigData.LoadDataFile(frm.ConfigDataFile);
            Assert.Equal(3.5, tmpSaved.DoserateL1);
            Assert.Equal(20, tmpSaved.CountInGraph);
            // 20 is above the minimum of 5 columns, so the graph buffer is resized to exactly the
            // saved count.
            Assert.Equal(20, ((double[])Get(frm, "dData")).Length);
        }

        [Fact]
        public void SettingsDialogKeepsLimitOneBelowLimitTwo()
        {
            // Built without the main window, so sConfigDataFile stays empty and this test leaves
            // no file to delete.
            VelsavikSettingsFrm dlg = new VelsavikSettingsFrm();
            clsConfigData tmpConfig = new clsConfigData();
            dlg.UsedConfigData = tmpConfig;
            dlg.CfgData2Dialog();
            ((NumericUpDown)Get(dlg, "NumDoseL1")).Value = 20;
            // Each OK click must show exactly one message; the handler returns false so every
            // dialog is only recorded.
            var tmpMessages = TestHelpers.WithDialogs(() => Call(dlg, "btnOK_Click", null, EventArgs.Empty), f => false);
            Assert.Equal(new[] { (string)Get(dlg, "STR_INFO_NCDR_Smaller_CDR") }, tmpMessages);
            ((NumericUpDown)Get(dlg, "NumDoserateL1")).Value = 11.8m;
            tmpMessages = TestHelpers.WithDialogs(() => Call(dlg, "btnOK_Click", null, EventArgs.Empty), f => false);
            Assert.Equal(new[] { (string)Get(dlg, "STR_INFO_NC_Smaller_C") }, tmpMessages);
            // Both clicks are rejected, and DoseL1 keeps the fresh config's 10, so rejected input
            // is never written back.
            Assert.False(dlg.bFormResult);
            Assert.Equal(10, tmpConfig.DoseL1);
        }

        [Fact]
        public void LanguageMenuSwitchesTheDialogTexts()
        {
            VelsavikToolboxOnlineFrm frm = OpenMainWindow();
            VelsavikInfoFrm info = new VelsavikInfoFrm();
            VelsavikSettingsFrm settings = new VelsavikSettingsFrm();
            ((ToolStripMenuItem)Get(frm, "mnuSpracheEN")).PerformClick();
            // The dialogs do not follow the menu by themselves; each is refreshed with the
            // window's LanguageMaster after the switch.
            info.RefreshLanguageTexts(frm.LanguageMaster);
            settings.RefreshLanguageTexts(frm.LanguageMaster);
            Assert.Equal("Velsavik-Toolbox as online tool", info.Text);
            Assert.Equal("The detection limit must be smaller than the alarm threshold.", Get(settings, "STR_INFO_NC_Smaller_C"));
            ((ToolStripMenuItem)Get(frm, "mnuSpracheDE")).PerformClick();
            info.RefreshLanguageTexts(frm.LanguageMaster);
            settings.RefreshLanguageTexts(frm.LanguageMaster);
            Assert.Equal("Velsavik-Toolbox als Online-Werkzeug", info.Text);
            Assert.Equal("Die Nachweisgrenze muss kleiner als die Alarmschwelle sein.", Get(settings, "STR_INFO_NC_Smaller_C"));
        }

        [Fact]
        public void InfoDialogShowsVersionCopiesSystemInfoAndCopiesTheLibraryForUpdate()
        {
            VelsavikToolboxOnlineFrm frm = OpenMainWindow();
            ((ToolStripMenuItem)Get(frm, "mnuSpracheEN")).PerformClick();
            VelsavikInfoFrm info = new VelsavikInfoFrm();
            info.RefreshLanguageTexts(frm.LanguageMaster);
            // The email label's text ends with the assembly version.
            Assert.EndsWith(VelsavikInfoFrm.AssemblyVersion, ((Label)Get(info, "lblInfoEmail")).Text);
            var tmpMessages = TestHelpers.WithDialogs(() => Call(info, "btnGetVelsavikAppInfo_Click", null, EventArgs.Empty), f => false);
            Assert.Equal(new[] { "The system info has been copied to the clipboard." }, tmpMessages);
            Assert.Contains("Gsprotparse=" + VelsavikToolboxOnlineFrm.UsedGsprotparseVersion, Clipboard.GetText());

            string sCopy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VelsaVik", "VelvaVo.dll");
            // Deleted first so the file can only exist afterwards if the click copied it;
            // File.Delete does nothing for a missing file.
            File.Delete(sCopy);
            Call(info, "btnCheckIfUpdateAvailable_Click", null, EventArgs.Empty);
            Assert.True(File.Exists(sCopy));
        }

        [Fact]
        public void ManualIsOfferedOnlyForAnExistingFile()
        {
            VelsavikToolboxOnlineFrm frm = OpenMainWindow();
            // A relative path to an existing file returns a path ending in that name; missing or
            // empty names return an empty string.
            Assert.EndsWith("Language.txt", (string)Call(frm, "GetExistingFilePath", "bin\\Language.txt"));
            Assert.Equal("", Call(frm, "GetExistingFilePath", "missing.pdf"));
            Assert.Equal("", Call(frm, "GetExistingFilePath", ""));
            // The manual's name comes from the hidden table, so no file is found and the button stays hidden.
            Assert.False(((Button)Get(frm, "btnManual")).Visible);
        }

        [Fact]
        public void CsvLogStartsANewFileOrAppendsAndAddsEachValue()
        {
            VelsavikToolboxOnlineFrm frm = OpenMainWindow();
            string sFile = Path.Combine(Path.GetTempPath(), "velsavik-log.csv");
            // Deleted first, so the first NewSaveCreateFile starts a new file and the second meets
            // an existing one.
            File.Delete(sFile);
            Set(frm, "NewSaveDataFile", sFile);
            Call(frm, "NewSaveCreateFile");
            Call(frm, "NewSaveCreateFile");
            Call(frm, "NewSaveAppendValue", 1.5, "uSv");
            // The exact text pins down both create calls and the appended value with its unit.
            Assert.Equal("35508" + "35513" + "35491" + "35525" + "35542" + "35525" + "35535" + "35525" + "uSv" + "35527", File.ReadAllText(sFile));
        }

        [Fact]
        public void AnotherProgramOfTheFamilyIsDetected()
        {
            string sFake = Path.Combine(Path.GetTempPath(), "GSMaster");
            // The copy runs under the name GSMaster, so it counts as a program of the family; one
            // running copy is not enough, two are.
            File.Copy("/bin/sleep", sFake, true);
            var tmpFirst = System.Diagnostics.Process.Start(sFake, "30");
            Assert.False(VelvaVoLib.CheckMultiLoadProgramms());
            var tmpSecond = System.Diagnostics.Process.Start(sFake, "30");
            try
            {
                Assert.True(VelvaVoLib.CheckMultiLoadProgramms());
            }
            finally
            {
                // Killed in finally, so the sleeping processes do not outlive a failed assert.
                tmpFirst.Kill();
                tmpSecond.Kill();
            }
            // A report program counts itself by name: alone, it is not taken for a second one.
            string sReport = Path.Combine(OutputFolder, "GSReport.exe");
            // The report program is built against the output folder's VelvaVo.dll so it runs the
            // same check under its own name.
            CompilerParameters tmpParams = new CompilerParameters(new[] { Path.Combine(OutputFolder, "VelvaVo.dll") }, sReport);
            tmpParams.GenerateExecutable = true;
            CompilerResults tmpCompiled = new CSharpCodeProvider().CompileAssemblyFromSource(tmpParams, "static class P { static int Main() { return VelvaVo.VelvaVoLib.CheckMultiLoadProgramms() ? 1 : 0; } }");
            Assert.Empty(tmpCompiled.Errors);
            var tmpReport = System.Diagnostics.Process.Start("mono", "\"" + sReport + "\"");
            tmpReport.WaitForExit();
            // Exit code 0 means CheckMultiLoadProgramms returned false inside the report program.
            Assert.Equal(0, tmpReport.ExitCode);
        }
    }
}
