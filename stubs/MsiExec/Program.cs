// Stand-in for Windows Installer (MsiExec.exe), for trying Toolbox4Remover under Mono:
// "/x{product code}" removes that product's entry from the registry's Uninstall list (Mono's
// registry), prints what it did and exits 0. Other options, such as /passive, are ignored.
using System;
using Microsoft.Win32;

namespace MsiExec
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            foreach (string sArg in args)
            {
                if (!sArg.StartsWith("/x", StringComparison.OrdinalIgnoreCase)) continue;
                string sCode = sArg.Substring(2);
                using (RegistryKey tmpKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall", true))
                {
                    if ((tmpKey != null) && (tmpKey.OpenSubKey(sCode) != null))
                    {
                        tmpKey.DeleteSubKeyTree(sCode);
                        Console.WriteLine("Removed product " + sCode);
                    }
                    else
                    {
                        Console.WriteLine("Product " + sCode + " is not installed");
                    }
                }
            }
            return 0;
        }
    }
}
