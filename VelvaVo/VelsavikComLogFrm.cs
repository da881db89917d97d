using System;
using System.Windows.Forms;

namespace VelvaVo
{
    public partial class VelsavikComLogFrm : Form
    {
        public VelsavikComLogFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the log text read-only in a modal dialog.
        /// </summary>
        public static void ShowComLog(string sComLog)
        {
            VelsavikComLogFrm frm = new VelsavikComLogFrm();
            frm.txtComLog.Text = sComLog;
            frm.txtComLog.Select(0, 0);
            frm.ShowDialog();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
