/*
 * Tests the remover window that finds an older Toolbox 4 under the Windows uninstall registry key
 * and removes it. StartRemover shows the window and raises its Activated handler by hand, which
 * starts the search. Without a matching entry the window closes itself; with one, it reports its
 * steps in txtMsg and closes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Toolbox4Remover;
using Xunit;
using static VelsavikTests.TestHelpers;

namespace VelsavikTests
{
    public class RemoverTests
    {
        private const string sUninstall = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

        private static ToolBox4RemoverFrm StartRemover()
        {
            ToolBox4RemoverFrm frm = new ToolBox4RemoverFrm();
            frm.Show();
            // Activated needs a window manager; the tests have none.
            Call(frm, "ToolBox4RemoverFrm_Activated", frm, EventArgs.Empty);
            return frm;
        }

        [Fact]
        public void WithoutAnOldToolboxItClosesAtOnce()
        {
            ToolBox4RemoverFrm frm = StartRemover();
            // No matching entry gives an empty string, and the window then disposes itself within
            // 2 seconds.
            Assert.Equal("", frm.GetUninstallString("VelsaVik Toolbox", "4."));
            Assert.True(PumpUntil(() => frm.IsDisposed, 2000));
        }

        [Fact]
        public void FoundToolboxIsUninstalledThroughWindowsInstaller()
        {
            // A fresh GUID names the key, so the entry cannot clash with another one.
            string sCode = "{" + Guid.NewGuid().ToString().ToUpper() + "}";
            using (RegistryKey tmpKey = Registry.LocalMachine.CreateSubKey(sUninstall + "\\" + sCode))
            {
                tmpKey.SetValue("DisplayName", "VelsaVik Toolbox");
                tmpKey.SetValue("DisplayVersion", "4.2.1");
                tmpKey.SetValue("UninstallString", "MsiExec.exe /I" + sCode);
                // Mono writes its registry to disk lazily; the stand-in installer reads it from there.
                tmpKey.Flush();
            }
            ToolBox4RemoverFrm frm = new ToolBox4RemoverFrm();
            // The name matches regardless of case, and the version must start with the prefix:
            // "4." matches 4.2.1 and "40." does not.
            Assert.Equal("MsiExec.exe /I" + sCode, frm.GetUninstallString("velsavik toolbox", "4."));
            Assert.Equal("", frm.GetUninstallString("VelsaVik Toolbox", "40."));
            frm.Dispose();

            frm = StartRemover();
            TextBox txtMsg = (TextBox)Get(frm, "txtMsg");
            string sShown = "";
            // The text is read on every pump while the window lives, because once it has closed
            // itself the box can no longer be read.
            Assert.True(PumpUntil(() => { if (!frm.IsDisposed) sShown = txtMsg.Text; return frm.IsDisposed; }, 15000));
            Assert.Equal("Search for obsolete Toolbox 4\r\nToolbox 4 found\r\nRemove Toolbox 4...\r\n", sShown);
            // This process keeps its own view of the registry; the stand-in removed the key on disk.
            Assert.False(System.IO.Directory.Exists(("/etc/mono/registry/LocalMachine/" + sUninstall + "/" + sCode).Replace('\\', '/').ToLower()));
        }
    }
}
