using System;
using System.Threading;
using System.Windows.Forms;
using VelvaVo;

namespace VelvaVoExample
{
    /// <summary>
    /// Example for VelvaVo's callers: finds the device, asks it for its SYS line with the com log
    /// on, saves the log to the file named on the command line and shows it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: VelvaVoExample.exe <com log file>");
                return 1;
            }
            VelvaVoLib tmpLib = new VelvaVoLib();
            tmpLib.ScanComPorts();
            ComboBox cboPorts = new ComboBox();
            tmpLib.FillComportCombobox(cboPorts, true);
            foreach (object oItem in cboPorts.Items)
            {
                Console.WriteLine("Port: " + oItem);
            }
            VelvaVoChannel tmpChannel = tmpLib.CreateCommunicatorChannel(0);
            if ((tmpChannel == null) || !tmpChannel.OpenPort())
            {
                Console.WriteLine("No device found");
                return 1;
            }
            tmpLib.ComLogEnable = true;
            tmpChannel.SendCommand("SYS", false, false);
            for (int i = 0; (i < 50) && !tmpChannel.IsOnlineResult; i++)
            {
                Thread.Sleep(100);
            }
            Console.WriteLine("Answer: " + tmpChannel.GetResultOnlineText());
            tmpChannel.ClosePort();
            tmpChannel.Dispose();
            tmpLib.SaveComLog(args[0]);
            tmpLib.ShowComLog();
            return 0;
        }
    }
}
