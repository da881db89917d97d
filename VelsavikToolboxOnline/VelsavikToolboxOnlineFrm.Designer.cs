namespace VelsavikToolboxOnline
{
    partial class VelsavikToolboxOnlineFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelsavikToolboxOnlineFrm));
            this.btnOK = new System.Windows.Forms.Button();
            this.timCheckCommunicator = new System.Windows.Forms.Timer(this.components);
            this.mnuTopStrip = new System.Windows.Forms.MenuStrip();
            this.lblResultValues = new System.Windows.Forms.Label();
            this.rbtnVorgabeDosis = new System.Windows.Forms.RadioButton();
            this.rbtnVorgabeDosisLeistung = new System.Windows.Forms.RadioButton();
            this.lblState = new System.Windows.Forms.Label();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnNewStop = new System.Windows.Forms.Button();
            this.btnNewSave = new System.Windows.Forms.Button();
            this.btnManual = new System.Windows.Forms.Button();
            this.mnuSprache = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpracheEN = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpracheDE = new System.Windows.Forms.ToolStripMenuItem();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnInfoGS = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.mnuTopStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(430, 309);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 40);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // timCheckCommunicator
            // 
            this.timCheckCommunicator.Tick += new System.EventHandler(this.timCheckCommunicator_Tick);
            // 
            // mnuTopStrip
            // 
            this.mnuTopStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSprache});
            this.mnuTopStrip.Location = new System.Drawing.Point(0, 0);
            this.mnuTopStrip.Name = "mnuTopStrip";
            this.mnuTopStrip.Size = new System.Drawing.Size(554, 24);
            this.mnuTopStrip.TabIndex = 10;
            this.mnuTopStrip.Text = "mnuTopStrip";
            // 
            // lblResultValues
            // 
            this.lblResultValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResultValues.BackColor = System.Drawing.Color.Red;
            this.lblResultValues.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResultValues.ForeColor = System.Drawing.Color.White;
            this.lblResultValues.Location = new System.Drawing.Point(12, 36);
            this.lblResultValues.Name = "lblResultValues";
            this.lblResultValues.Size = new System.Drawing.Size(529, 105);
            this.lblResultValues.TabIndex = 11;
            this.lblResultValues.Text = "Dosisleistung";
            this.lblResultValues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbtnVorgabeDosis
            // 
            this.rbtnVorgabeDosis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnVorgabeDosis.AutoSize = true;
            this.rbtnVorgabeDosis.Checked = true;
            this.rbtnVorgabeDosis.Location = new System.Drawing.Point(232, 320);
            this.rbtnVorgabeDosis.Name = "rbtnVorgabeDosis";
            this.rbtnVorgabeDosis.Size = new System.Drawing.Size(77, 19);
            this.rbtnVorgabeDosis.TabIndex = 12;
            this.rbtnVorgabeDosis.TabStop = true;
            this.rbtnVorgabeDosis.Text = "Dosis (Hd)";
            this.rbtnVorgabeDosis.UseVisualStyleBackColor = true;
            this.rbtnVorgabeDosis.CheckedChanged += new System.EventHandler(this.rbtnVorgabe_CheckedChanged);
            // 
            // rbtnVorgabeDosisLeistung
            // 
            this.rbtnVorgabeDosisLeistung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnVorgabeDosisLeistung.AutoSize = true;
            this.rbtnVorgabeDosisLeistung.Location = new System.Drawing.Point(341, 320);
            this.rbtnVorgabeDosisLeistung.Name = "rbtnVorgabeDosisLeistung";
            this.rbtnVorgabeDosisLeistung.Size = new System.Drawing.Size(56, 19);
            this.rbtnVorgabeDosisLeistung.TabIndex = 13;
            this.rbtnVorgabeDosisLeistung.Text = "Leistung";
            this.rbtnVorgabeDosisLeistung.UseVisualStyleBackColor = true;
            // 
            // lblState
            // 
            this.lblState.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblState.Location = new System.Drawing.Point(2, 56);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(551, 219);
            this.lblState.TabIndex = 14;
            this.lblState.Text = "Mit USB mit Rechner, bei zweitem Startversuch beachten des Startfensters";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(13, 144);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(527, 152);
            this.chart1.TabIndex = 15;
            this.chart1.Text = "chart1";
            // 
            // btnNewStop
            // 
            this.btnNewStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNewStop.Image = global::VelsavikToolboxOnline.Properties.Resources.Stop;
            this.btnNewStop.Location = new System.Drawing.Point(161, 309);
            this.btnNewStop.Name = "btnNewStop";
            this.btnNewStop.Size = new System.Drawing.Size(40, 40);
            this.btnNewStop.TabIndex = 18;
            this.btnNewStop.UseVisualStyleBackColor = true;
            this.btnNewStop.Click += new System.EventHandler(this.btnNewStop_Click);
            // 
            // btnNewSave
            // 
            this.btnNewSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNewSave.Image = global::VelsavikToolboxOnline.Properties.Resources.Save;
            this.btnNewSave.Location = new System.Drawing.Point(161, 309);
            this.btnNewSave.Name = "btnNewSave";
            this.btnNewSave.Size = new System.Drawing.Size(40, 40);
            this.btnNewSave.TabIndex = 17;
            this.btnNewSave.UseVisualStyleBackColor = true;
            this.btnNewSave.Click += new System.EventHandler(this.btnNewSave_Click);
            // 
            // btnManual
            // 
            this.btnManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnManual.Image = global::VelsavikToolboxOnline.Properties.Resources.Manual;
            this.btnManual.Location = new System.Drawing.Point(57, 309);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(40, 40);
            this.btnManual.TabIndex = 16;
            this.btnManual.UseVisualStyleBackColor = true;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // mnuSprache
            // 
            this.mnuSprache.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuSprache.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuSprache.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSpracheEN,
            this.mnuSpracheDE});
            this.mnuSprache.Image = global::VelsavikToolboxOnline.Properties.Resources.FlagEN;
            this.mnuSprache.Name = "mnuSprache";
            this.mnuSprache.Size = new System.Drawing.Size(28, 20);
            this.mnuSprache.Text = "toolStripDropDownButton1";
            // 
            // mnuSpracheEN
            // 
            this.mnuSpracheEN.Image = global::VelsavikToolboxOnline.Properties.Resources.FlagEN;
            this.mnuSpracheEN.Name = "mnuSpracheEN";
            this.mnuSpracheEN.Size = new System.Drawing.Size(122, 22);
            this.mnuSpracheEN.Text = "English";
            this.mnuSpracheEN.Click += new System.EventHandler(this.mnuSpracheEN_Click);
            // 
            // mnuSpracheDE
            // 
            this.mnuSpracheDE.Image = global::VelsavikToolboxOnline.Properties.Resources.FlagDE;
            this.mnuSpracheDE.Name = "mnuSpracheDE";
            this.mnuSpracheDE.Size = new System.Drawing.Size(122, 22);
            this.mnuSpracheDE.Text = "Deutsch";
            this.mnuSpracheDE.Click += new System.EventHandler(this.mnuSpracheDE_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfig.Image = global::VelsavikToolboxOnline.Properties.Resources.Config;
            this.btnConfig.Location = new System.Drawing.Point(109, 309);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(40, 40);
            this.btnConfig.TabIndex = 8;
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnInfoGS
            // 
            this.btnInfoGS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInfoGS.Image = global::VelsavikToolboxOnline.Properties.Resources.Info;
            this.btnInfoGS.Location = new System.Drawing.Point(8, 309);
            this.btnInfoGS.Name = "btnInfoGS";
            this.btnInfoGS.Size = new System.Drawing.Size(40, 40);
            this.btnInfoGS.TabIndex = 7;
            this.btnInfoGS.UseVisualStyleBackColor = true;
            this.btnInfoGS.Click += new System.EventHandler(this.btnInfoGS_Click);
            // 
            // VelsavikToolboxOnlineFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(554, 361);
            this.Controls.Add(this.btnNewStop);
            this.Controls.Add(this.btnNewSave);
            this.Controls.Add(this.btnManual);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.rbtnVorgabeDosisLeistung);
            this.Controls.Add(this.rbtnVorgabeDosis);
            this.Controls.Add(this.lblResultValues);
            this.Controls.Add(this.mnuTopStrip);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnInfoGS);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblState);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(570, 400);
            this.Name = "VelsavikToolboxOnlineFrm";
            this.Text = "Velsavik Toolbox Online";
            this.Activated += new System.EventHandler(this.VelsavikToolboxOnlineFrm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VelsavikToolboxOnlineFrm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VelsavikToolboxOnlineFrm_FormClosed);
            this.Load += new System.EventHandler(this.VelsavikToolboxOnlineFrm_Load);
            this.mnuTopStrip.ResumeLayout(false);
            this.mnuTopStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnInfoGS;
        private System.Windows.Forms.Timer timCheckCommunicator;
        private System.Windows.Forms.MenuStrip mnuTopStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuSprache;
        private System.Windows.Forms.Label lblResultValues;
        private System.Windows.Forms.ToolStripMenuItem mnuSpracheEN;
        private System.Windows.Forms.ToolStripMenuItem mnuSpracheDE;
        private System.Windows.Forms.RadioButton rbtnVorgabeDosis;
        private System.Windows.Forms.RadioButton rbtnVorgabeDosisLeistung;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.Button btnNewSave;
        private System.Windows.Forms.Button btnNewStop;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
