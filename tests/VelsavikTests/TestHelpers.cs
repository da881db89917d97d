using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the display, the device links and VelvaVoLib.UsedCommunicatorLib.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelsavikTests
{
    internal static class TestHelpers
    {
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public static readonly string OutputFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>
        /// Under Mono, Application.StartupPath is the folder of the process's first argument, the
        /// test host's. Pointing it at the program in the test output makes the code find its
        /// files (bin\Language.txt, USB_Driver_Version, VelvaVo.dll) as the program does.
        /// </summary>
        public static void StartAsProgram()
        {
            mono_runtime_set_main_args(1, new string[] { Path.Combine(OutputFolder, "VelsavikToolboxOnline.exe") });
        }

        public static string RepoFile(string sRelative)
        {
            string sDir = OutputFolder;
            while (!File.Exists(Path.Combine(sDir, sRelative))) sDir = Path.GetDirectoryName(sDir);
            return Path.Combine(sDir, sRelative);
        }

        public static object Get(object oTarget, string sName)
        {
            return oTarget.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(oTarget);
        }

        public static void Set(object oTarget, string sName, object oValue)
        {
            oTarget.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(oTarget, oValue);
        }

        public static object Call(object oTarget, string sName, params object[] oArgs)
        {
            return oTarget.GetType().GetMethod(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(oTarget, oArgs);
        }

        /// <summary>
        /// Runs the message loop until the condition holds; false when the time runs out.
        /// </summary>
        public static bool PumpUntil(Func<bool> fCondition, int nMilliseconds)
        {
            Stopwatch tmpWatch = Stopwatch.StartNew();
            while (!fCondition())
            {
                if (tmpWatch.ElapsedMilliseconds > nMilliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Runs an action that opens modal dialogs. While it runs, every open form that the
        /// handler has not yet taken is offered to it; message boxes are closed and their texts
        /// collected.
        /// </summary>
        public static List<string> WithDialogs(Action aAction, Func<Form, bool> fHandler)
        {
            List<string> tmpMessages = new List<string>();
            List<Form> tmpHandled = new List<Form>();
            System.Windows.Forms.Timer tmpTimer = new System.Windows.Forms.Timer();
            tmpTimer.Interval = 200;
            tmpTimer.Tick += delegate
            {
                foreach (Form tmpForm in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!tmpForm.Visible || tmpHandled.Contains(tmpForm)) continue;
                    FieldInfo tmpText = tmpForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (tmpText != null)
                    {
                        tmpMessages.Add((string)tmpText.GetValue(tmpForm));
                        tmpHandled.Add(tmpForm);
                        tmpForm.Close();
                    }
                    else if (fHandler(tmpForm))
                    {
                        tmpHandled.Add(tmpForm);
                    }
                }
            };
            tmpTimer.Start();
            try
            {
                aAction();
            }
            finally
            {
                tmpTimer.Stop();
                tmpTimer.Dispose();
            }
            return tmpMessages;
        }
    }

    /// <summary>
    /// The device stand-in stubs/device.py, plugged in on COM&lt;n&gt; in the working folder.
    /// </summary>
    internal sealed class DeviceStandIn : IDisposable
    {
        private Process myProcess;
        private readonly List<string> Lines = new List<string>();

        public DeviceStandIn(int nPort, string sVid = "3273", string sDriver = "2.1.0")
        {
            ProcessStartInfo tmpInfo = new ProcessStartInfo("python3", "\"" + TestHelpers.RepoFile("stubs/device.py") + "\" --port " + nPort + " --vid " + sVid + " --driver " + sDriver);
            tmpInfo.UseShellExecute = false;
            tmpInfo.RedirectStandardOutput = true;
            tmpInfo.WorkingDirectory = Environment.CurrentDirectory;
            myProcess = Process.Start(tmpInfo);
            myProcess.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (Lines) Lines.Add(e.Data); };
            myProcess.BeginOutputReadLine();
            Assert.True(WaitFor("plugged in", 5000), "device stand-in did not start");
        }

        public bool Received(string sLine)
        {
            lock (Lines) return Lines.Exists(l => l.StartsWith(sLine));
        }

        public bool WaitFor(string sLine, int nMilliseconds)
        {
            return TestHelpers.PumpUntil(() => Received(sLine), nMilliseconds);
        }

        public List<string> Commands()
        {
            lock (Lines) return Lines.FindAll(l => l.StartsWith("received "));
        }

        /// <summary>
        /// Unplugs: SIGTERM lets the stand-in remove its links and its WMI lines.
        /// </summary>
        public void Dispose()
        {
            if (myProcess == null) return;
            Process.Start("kill", myProcess.Id.ToString()).WaitForExit();
            myProcess.WaitForExit(5000);
            myProcess = null;
        }
    }
}
