using System;
using System.IO.Ports;

namespace VelvaVo
{
    /// <summary>
    /// The serial connection to one device found by VelvaVoLib.ScanComPorts. Commands are ended by
    /// CR; answers are lines ended by CR or LF, read when IsOnlineResult is polled.
    /// </summary>
    public class VelvaVoChannel
    {
        private VelvaVoScanResultItem ScanItem;
        private SerialPort myPort = null;
        private string sReceived = "";
        private string sResultOnlineText = "";
        private bool bOnlineResult = false;

        /// <summary>
        /// Set by a caller that polls IsOnlineResult itself instead of reading in the background.
        /// </summary>
        public bool IsOnlineMode = false;

        public VelvaVoChannel(VelvaVoScanResultItem tmpScanItem)
        {
            ScanItem = tmpScanItem;
        }

        public int GS_TypeNr
        {
            get { return ScanItem.GS_TypeNr; }
        }

        public bool IsOpen
        {
            get { return (myPort != null) && myPort.IsOpen; }
        }

        public bool OpenPort()
        {
            try
            {
                if (IsOpen) return true;
                myPort = new SerialPort(ScanItem.CommPortName);
                myPort.Open();
                sReceived = "";
                bOnlineResult = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void ClosePort()
        {
            try
            {
                if (IsOpen) myPort.Close();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            ClosePort();
            if (myPort != null) myPort.Dispose();
            myPort = null;
        }

        /// <summary>
        /// Writes the command ended by CR and returns without waiting for an answer; every caller
        /// passes false for both flags.
        /// </summary>
        public bool SendCommand(string sCommand, bool bWaitForAnswer, bool bBinaryAnswer)
        {
            try
            {
                if (!IsOpen) return false;
                myPort.Write(sCommand + "\r");
                AddComLog("Send: " + sCommand + "\r");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads what the port holds now. True once a complete line has come; when several have
        /// come, the newest one is kept.
        /// </summary>
        public bool IsOnlineResult
        {
            get
            {
                try
                {
                    if (IsOpen && (myPort.BytesToRead > 0)) sReceived += myPort.ReadExisting();
                    int nPos = sReceived.LastIndexOfAny(new char[] { '\r', '\n' });
                    if (nPos >= 0)
                    {
                        string sLines = sReceived.Substring(0, nPos + 1);
                        sReceived = sReceived.Substring(nPos + 1);
                        AddComLog("Receive: " + sLines);
                        foreach (string sTmp in clsProtocolParser.SplitBySeparator(sLines.Replace('\r', '\n'), '\n'))
                        {
                            if (sTmp.Trim().Length == 0) continue;
                            sResultOnlineText = sTmp;
                            bOnlineResult = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
                return bOnlineResult;
            }
        }

        public string GetResultOnlineText()
        {
            bOnlineResult = false;
            return sResultOnlineText;
        }

        private void AddComLog(string sTmp)
        {
            if (VelvaVoLib.UsedCommunicatorLib == null) return;
            VelvaVoLib.UsedCommunicatorLib.AddComLog(sTmp.Replace("\r", "<0D>").Replace("\n", "<0A>"));
        }
    }
}
