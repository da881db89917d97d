/*
 * Edits the alarm settings held in a clsConfigData: two threshold levels each for dose rate and
 * dose, three foreground/background colour pairs, and how many readings the chart shows. The
 * caller sets UsedConfigData, calls CfgData2Dialog to fill the controls, may call
 * RefreshLanguageTexts, then shows the form. OK checks that each level-1 threshold lies below its
 * level-2 threshold, writes the values back into the same object through Dialog2CfgData and sets
 * bFormResult. The colour labels act as swatches: their BackColor holds the chosen colour, and
 * clicking one opens the shared colorDialog1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace VelsavikToolboxOnline
{
    public partial class VelsavikSettingsFrm : Form
    {
        /// <summary>
        /// Both CfgData2Dialog and Dialog2CfgData return at once while this is null. Accepted
        /// values are written into this same instance.
        /// </summary>
        public clsConfigData UsedConfigData = null;

        /// <summary>
        /// Becomes true only after OK passes both checks and the values are written back. Cancel or
        /// any other way of closing leaves it false, so the caller reads it after the form closes.
        /// </summary>
        public bool bFormResult = false;
        /// <summary>
        /// German defaults. RefreshLanguageTexts replaces both with the selected language.
        /// </summary>
        private string STR_INFO_NC_Smaller_C = "Die Nachweisgrenze muss kleiner als die Alarmschwelle sein.";
        private string STR_INFO_NCDR_Smaller_CDR = "Die Nachweisgrenze der Messortdosis muss kleiner als die Alarmschwelle der Messortdosis sein.";

        public VelsavikSettingsFrm()
        {
            this.InitializeComponent();
        }

        private void VelsavikSettingsFrm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Dialog2CfgData is not called, so edited numbers and colours picked during this session
        /// never reach UsedConfigData.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.bFormResult = false;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both checks require strictly rising levels. With NumDoserateL1 = 20.0 and
            // NumDoserateL2 = 20.0, the >= test fails, a message appears and the form stays open.
            // The dose-rate pair is checked first, so only the first failing rule is reported.
            if (this.NumDoserateL1.Value >= this.NumDoserateL2.Value)
            {
                MessageBox.Show(this.STR_INFO_NC_Smaller_C);
            }
            else if (this.NumDoseL1.Value >= this.NumDoseL2.Value)
            {
                MessageBox.Show(this.STR_INFO_NCDR_Smaller_CDR);
            }
            else
            {
                // Values are stored before bFormResult is set and the form closes, so a caller
                // that sees true finds UsedConfigData already updated.
                this.Dialog2CfgData();
                this.bFormResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Sets only captions and the two validation messages and touches no values, so it can run
        /// before or after CfgData2Dialog.
        /// </summary>
        public void RefreshLanguageTexts(clsLanguageMaster LM)
        {
            this.Text = LM.GetText(20, "INF_INTERFACE_SETTINGS");
            this.btnOK.Text = LM.GetText(0, "BTN_OK");
            this.btnCancel.Text = LM.GetText(0, "BTN_CANCEL");
            this.label1.Text = LM.GetText(20, "INF_SITE");
            this.label2.Text = LM.GetText(20, "INF_GENERAL");
            this.label3.Text = LM.GetText(20, "INF_DOSE");
            this.label8.Text = LM.GetText(20, "INF_ALARM_LIMIT");
            this.label16.Text = LM.GetText(20, StringResources.LookupString(34119));
            this.label10.Text = LM.GetText(20, "INF_FIELD_COLOR");
            this.label9.Text = LM.GetText(20, "INF_TEXTCOLOR");
            // The validation messages are replaced here too, so btnOK_Click shows them in the
            // selected language and not the German defaults.
            this.STR_INFO_NC_Smaller_C = LM.GetText(20, "INF_NC_SMALLER_C");
            this.STR_INFO_NCDR_Smaller_CDR = LM.GetText(20, "INF_NCDR_SMALLER_CDR");
            this.label25.Text = LM.GetText(20, "INF_COUNT_VALUES_IN_CHART");
        }

        public void CfgData2Dialog()
        {
            if (this.UsedConfigData == null)
                return;
            // lblDoserateL1 mirrors NumDoserateL1 and is also refreshed by its ValueChanged
            // handler. It is set here as well because no event fires when the assigned value
            // equals the current one, for example a stored 20.0.
            this.lblDoserateL1.Text = this.UsedConfigData.DoserateL1.ToString("0.0");
            // Assigning Value throws ArgumentOutOfRangeException when the number lies outside the
            // control's Minimum..Maximum. The dose controls keep the NumericUpDown defaults of
            // 0..100.
            this.NumDoserateL1.Value = (Decimal) this.UsedConfigData.DoserateL1;
            this.NumDoserateL2.Value = (Decimal) this.UsedConfigData.DoserateL2;
            // numCountInGraph accepts only 5 to 200, so a stored count outside that range throws
            // here.
            this.numCountInGraph.Value = (Decimal) this.UsedConfigData.CountInGraph;
            // Same as lblDoserateL1: lblDoseL1 mirrors NumDoseL1 and needs a direct update when
            // the value does not change.
            this.lblDoseL1.Text = this.UsedConfigData.DoseL1.ToString("0.0");
            this.NumDoseL1.Value = (Decimal) this.UsedConfigData.DoseL1;
            this.NumDoseL2.Value = (Decimal) this.UsedConfigData.DoseL2;
            // The colours are kept in the swatches' BackColor, which Dialog2CfgData reads back
            // unchanged.
            this.lblForeColorL1.BackColor = this.UsedConfigData.clForeColorL1;
            this.lblBackColorL1.BackColor = this.UsedConfigData.clBackColorL1;
            this.lblForeColorL2.BackColor = this.UsedConfigData.clForeColorL2;
            this.lblBackColorL2.BackColor = this.UsedConfigData.clBackColorL2;
            this.lblForeColorL3.BackColor = this.UsedConfigData.clForeColorL3;
            this.lblBackColorL3.BackColor = this.UsedConfigData.clBackColorL3;
        }

        public void Dialog2CfgData()
        {
            if (this.UsedConfigData == null)
                return;
            // Each decimal value is converted to the double used by the config. The assignments
            // mirror CfgData2Dialog field for field.
            this.UsedConfigData.DoserateL1 = (double) this.NumDoserateL1.Value;
            this.UsedConfigData.DoserateL2 = (double) this.NumDoserateL2.Value;
            // The integer cast drops any fractional part of the decimal.
            this.UsedConfigData.CountInGraph = (int) this.numCountInGraph.Value;
            this.UsedConfigData.DoseL1 = (double) this.NumDoseL1.Value;
            this.UsedConfigData.DoseL2 = (double) this.NumDoseL2.Value;
            this.UsedConfigData.clForeColorL1 = this.lblForeColorL1.BackColor;
            this.UsedConfigData.clBackColorL1 = this.lblBackColorL1.BackColor;
            this.UsedConfigData.clForeColorL2 = this.lblForeColorL2.BackColor;
            this.UsedConfigData.clBackColorL2 = this.lblBackColorL2.BackColor;
            this.UsedConfigData.clForeColorL3 = this.lblForeColorL3.BackColor;
            this.UsedConfigData.clBackColorL3 = this.lblBackColorL3.BackColor;
        }

        /// <summary>
        /// Shows the level-1 rate threshold next to the level-1 row, formatted with one decimal
        /// place, so 12.5 gives "12.5" and 3 gives "3.0".
        /// </summary>
        private void NumDoserateL1_ValueChanged(object sender, EventArgs e)
        {
            this.lblDoserateL1.Text = this.NumDoserateL1.Value.ToString("0.0");
        }

        /// <summary>
        /// Same mirroring for the dose threshold into lblDoseL1.
        /// </summary>
        private void NumDoseL1_ValueChanged(object sender, EventArgs e)
        {
            this.lblDoseL1.Text = this.NumDoseL1.Value.ToString("0.0");
        }

        /// <summary>
        /// All six colour handlers follow this pattern. The options are set again on every click
        /// because colorDialog1 is shared. The options limit the choice to solid colours and remove
        /// the custom-colour option. The dialog opens on the swatch's current colour, and any
        /// result other than OK leaves the swatch as it was.
        /// </summary>
        private void lblForeColorL1_Click(object sender, EventArgs e)
        {
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblForeColorL1.BackColor;
            if (this.colorDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.lblForeColorL1.BackColor = this.colorDialog1.Color;
        }

        private void lblBackColorL1_Click(object sender, EventArgs e)
        {
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblBackColorL1.BackColor;
            if (this.colorDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.lblBackColorL1.BackColor = this.colorDialog1.Color;
        }

        private void lblForeColorL2_Click(object sender, EventArgs e)
        {
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblForeColorL2.BackColor;
            if (this.colorDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.lblForeColorL2.BackColor = this.colorDialog1.Color;
        }

        private void lblBackColorL2_Click(object sender, EventArgs e)
        {
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblBackColorL2.BackColor;
            if (this.colorDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.lblBackColorL2.BackColor = this.colorDialog1.Color;
        }

        private void lblForeColorL3_Click(object sender, EventArgs e)
        {
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblForeColorL3.BackColor;
            if (this.colorDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.lblForeColorL3.BackColor = this.colorDialog1.Color;
        }

        /// <summary>
        /// The last swatch, the level-3 background, defaults to red in the designer. Its colour is
        /// stored as clBackColorL3.
        /// </summary>
        private void lblBackColorL3_Click(object sender, EventArgs e)
        {
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblBackColorL3.BackColor;
            if (this.colorDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.lblBackColorL3.BackColor = this.colorDialog1.Color;
        }
    }
}
