namespace VelsavikToolboxOnline
{
	partial class VelsavikSettingsFrm
	{
		private global::System.ComponentModel.IContainer components = null;
		private global::System.Windows.Forms.Button btnCancel;
		private global::System.Windows.Forms.Button btnOK;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.Label lblDoserateL1;
		private global::System.Windows.Forms.Label lblDoseL1;
		private global::System.Windows.Forms.Label label8;
		private global::System.Windows.Forms.Label label9;
		private global::System.Windows.Forms.Label label10;
		private global::System.Windows.Forms.NumericUpDown NumDoserateL1;
		private global::System.Windows.Forms.NumericUpDown NumDoseL1;
		private global::System.Windows.Forms.NumericUpDown NumDoserateL2;
		private global::System.Windows.Forms.NumericUpDown NumDoseL2;
		private global::System.Windows.Forms.Label lblForeColorL1;
		private global::System.Windows.Forms.Label lblBackColorL1;
		private global::System.Windows.Forms.Label lblForeColorL2;
		private global::System.Windows.Forms.Label label16;
		private global::System.Windows.Forms.Label lblBackColorL2;
		private global::System.Windows.Forms.Label lblForeColorL3;
		private global::System.Windows.Forms.Label lblBackColorL3;
		private global::System.Windows.Forms.Label label20;
		private global::System.Windows.Forms.Label label21;
		private global::System.Windows.Forms.Label label22;
		private global::System.Windows.Forms.Label label23;
		private global::System.Windows.Forms.Label label24;
		private global::System.Windows.Forms.Label label26;
		private global::System.Windows.Forms.Label label27;
		private global::System.Windows.Forms.Label label28;
		private global::System.Windows.Forms.Label label29;
		private global::System.Windows.Forms.Label label30;
		private global::System.Windows.Forms.Label label31;
		private global::System.Windows.Forms.Label label32;
		private global::System.Windows.Forms.ColorDialog colorDialog1;
		private global::System.Windows.Forms.NumericUpDown numCountInGraph;
		private global::System.Windows.Forms.Label label25;

		protected override void Dispose(bool disposing)
		{
		  if (disposing && this.components != null)
			this.components.Dispose();
		  base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
		  global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof (VelsavikSettingsFrm));
		  this.btnCancel = new global::System.Windows.Forms.Button();
		  this.btnOK = new global::System.Windows.Forms.Button();
		  this.label1 = new global::System.Windows.Forms.Label();
		  this.label2 = new global::System.Windows.Forms.Label();
		  this.label3 = new global::System.Windows.Forms.Label();
		  this.label8 = new global::System.Windows.Forms.Label();
		  this.label16 = new global::System.Windows.Forms.Label();
		  this.label9 = new global::System.Windows.Forms.Label();
		  this.label10 = new global::System.Windows.Forms.Label();
		  this.NumDoserateL1 = new global::System.Windows.Forms.NumericUpDown();
		  this.NumDoseL1 = new global::System.Windows.Forms.NumericUpDown();
		  this.NumDoserateL2 = new global::System.Windows.Forms.NumericUpDown();
		  this.NumDoseL2 = new global::System.Windows.Forms.NumericUpDown();
		  this.lblForeColorL1 = new global::System.Windows.Forms.Label();
		  this.lblBackColorL1 = new global::System.Windows.Forms.Label();
		  this.lblForeColorL2 = new global::System.Windows.Forms.Label();
		  this.lblBackColorL2 = new global::System.Windows.Forms.Label();
		  this.lblForeColorL3 = new global::System.Windows.Forms.Label();
		  this.lblBackColorL3 = new global::System.Windows.Forms.Label();
		  this.lblDoserateL1 = new global::System.Windows.Forms.Label();
		  this.lblDoseL1 = new global::System.Windows.Forms.Label();
		  this.label20 = new global::System.Windows.Forms.Label();
		  this.label21 = new global::System.Windows.Forms.Label();
		  this.label22 = new global::System.Windows.Forms.Label();
		  this.label23 = new global::System.Windows.Forms.Label();
		  this.label24 = new global::System.Windows.Forms.Label();
		  this.label26 = new global::System.Windows.Forms.Label();
		  this.label27 = new global::System.Windows.Forms.Label();
		  this.label28 = new global::System.Windows.Forms.Label();
		  this.label29 = new global::System.Windows.Forms.Label();
		  this.label30 = new global::System.Windows.Forms.Label();
		  this.label31 = new global::System.Windows.Forms.Label();
		  this.label32 = new global::System.Windows.Forms.Label();
		  this.colorDialog1 = new global::System.Windows.Forms.ColorDialog();
		  this.numCountInGraph = new global::System.Windows.Forms.NumericUpDown();
		  this.label25 = new global::System.Windows.Forms.Label();
		  ((global::System.ComponentModel.ISupportInitialize) this.NumDoserateL1).BeginInit();
		  ((global::System.ComponentModel.ISupportInitialize) this.NumDoseL1).BeginInit();
		  ((global::System.ComponentModel.ISupportInitialize) this.NumDoserateL2).BeginInit();
		  ((global::System.ComponentModel.ISupportInitialize) this.NumDoseL2).BeginInit();
		  ((global::System.ComponentModel.ISupportInitialize) this.numCountInGraph).BeginInit();
		  this.SuspendLayout();
		  this.btnCancel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		  this.btnCancel.Location = new global::System.Drawing.Point(443, 270);
		  this.btnCancel.Name = "btnCancel";
		  this.btnCancel.Size = new global::System.Drawing.Size(119, 40);
		  this.btnCancel.TabIndex = 7;
		  this.btnCancel.Text = "Abbrechen";
		  this.btnCancel.UseVisualStyleBackColor = true;
		  this.btnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
		  this.btnOK.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		  this.btnOK.Location = new global::System.Drawing.Point(300, 270);
		  this.btnOK.Name = "btnOK";
		  this.btnOK.Size = new global::System.Drawing.Size(119, 40);
		  this.btnOK.TabIndex = 8;
		  this.btnOK.Text = "Übernehmen";
		  this.btnOK.UseVisualStyleBackColor = true;
		  this.btnOK.Click += new global::System.EventHandler(this.btnOK_Click);
		  this.label1.AutoSize = true;
		  this.label1.Location = new global::System.Drawing.Point(12, 63);
		  this.label1.Name = "label1";
		  this.label1.Size = new global::System.Drawing.Size(40, 13);
		  this.label1.TabIndex = 9;
		  this.label1.Text = "Messort";
		  this.label2.AutoSize = true;
		  this.label2.Location = new global::System.Drawing.Point(12, 118);
		  this.label2.Name = "label2";
		  this.label2.Size = new global::System.Drawing.Size(51, 13);
		  this.label2.TabIndex = 10;
		  this.label2.Text = "Messung";
		  this.label3.AutoSize = true;
		  this.label3.Location = new global::System.Drawing.Point(12, 174);
		  this.label3.Name = "label3";
		  this.label3.Size = new global::System.Drawing.Size(39, 13);
		  this.label3.TabIndex = 11;
		  this.label3.Text = "Dosis";
		  this.label8.Location = new global::System.Drawing.Point(104, 19);
		  this.label8.Name = "label8";
		  this.label8.Size = new global::System.Drawing.Size(110, 13);
		  this.label8.TabIndex = 12;
		  this.label8.Text = "Alarmschwelle";
		  this.label8.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
		  this.label16.Location = new global::System.Drawing.Point(235, 19);
		  this.label16.Name = "label16";
		  this.label16.Size = new global::System.Drawing.Size(110, 13);
		  this.label16.TabIndex = 13;
		  this.label16.Text = "Hintergrundfarbe";
		  this.label16.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
		  this.label9.Location = new global::System.Drawing.Point(346, 19);
		  this.label9.Name = "label9";
		  this.label9.Size = new global::System.Drawing.Size(105, 13);
		  this.label9.TabIndex = 14;
		  this.label9.Text = "Textfarbe";
		  this.label9.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
		  this.label10.Location = new global::System.Drawing.Point(457, 19);
		  this.label10.Name = "label10";
		  this.label10.Size = new global::System.Drawing.Size(105, 13);
		  this.label10.TabIndex = 15;
		  this.label10.Text = "Hintergrundfarbe";
		  this.label10.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
		  this.NumDoserateL1.DecimalPlaces = 1;
		  this.NumDoserateL1.Location = new global::System.Drawing.Point(133, 116);
		  this.NumDoserateL1.Name = "numericUpDown1";
		  this.NumDoserateL1.Size = new global::System.Drawing.Size(50, 20);
		  this.NumDoserateL1.TabIndex = 18;
		  this.NumDoserateL1.Value = new decimal(new int[4]
		  {
			20,
			0,
			0,
			0
		  });
		  this.NumDoserateL1.ValueChanged += new global::System.EventHandler(this.NumDoserateL1_ValueChanged);
		  this.NumDoseL1.DecimalPlaces = 1;
		  this.NumDoseL1.Location = new global::System.Drawing.Point(265, 116);
		  this.NumDoseL1.Name = "numericUpDown2";
		  this.NumDoseL1.Size = new global::System.Drawing.Size(50, 20);
		  this.NumDoseL1.TabIndex = 19;
		  this.NumDoseL1.Value = new decimal(new int[4]
		  {
			20,
			0,
			0,
			0
		  });
		  this.NumDoseL1.ValueChanged += new global::System.EventHandler(this.NumDoseL1_ValueChanged);
		  this.NumDoserateL2.DecimalPlaces = 1;
		  this.NumDoserateL2.Location = new global::System.Drawing.Point(133, 170);
		  this.NumDoserateL2.Name = "numericUpDown3";
		  this.NumDoserateL2.Size = new global::System.Drawing.Size(50, 20);
		  this.NumDoserateL2.TabIndex = 20;
		  this.NumDoserateL2.Value = new decimal(new int[4]
		  {
			20,
			0,
			0,
			0
		  });
		  this.NumDoseL2.DecimalPlaces = 1;
		  this.NumDoseL2.Location = new global::System.Drawing.Point(265, 171);
		  this.NumDoseL2.Name = "numericUpDown4";
		  this.NumDoseL2.Size = new global::System.Drawing.Size(50, 20);
		  this.NumDoseL2.TabIndex = 21;
		  this.NumDoseL2.Value = new decimal(new int[4]
		  {
			20,
			0,
			0,
			0
		  });
		  this.lblForeColorL1.BackColor = global::System.Drawing.Color.LimeGreen;
		  this.lblForeColorL1.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
		  this.lblForeColorL1.Location = new global::System.Drawing.Point(378, 66);
		  this.lblForeColorL1.Name = "lblForeColorL1";
		  this.lblForeColorL1.Size = new global::System.Drawing.Size(41, 18);
		  this.lblForeColorL1.TabIndex = 22;
		  this.lblForeColorL1.Click += new global::System.EventHandler(this.lblForeColorL1_Click);
		  this.lblBackColorL1.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
		  this.lblBackColorL1.Location = new global::System.Drawing.Point(486, 66);
		  this.lblBackColorL1.Name = "lblBackColorL1";
		  this.lblBackColorL1.Size = new global::System.Drawing.Size(41, 18);
		  this.lblBackColorL1.TabIndex = 23;
		  this.lblBackColorL1.Click += new global::System.EventHandler(this.lblBackColorL1_Click);
		  this.lblForeColorL2.BackColor = global::System.Drawing.Color.Orange;
		  this.lblForeColorL2.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
		  this.lblForeColorL2.Location = new global::System.Drawing.Point(378, 117);
		  this.lblForeColorL2.Name = "lblForeColorL2";
		  this.lblForeColorL2.Size = new global::System.Drawing.Size(41, 18);
		  this.lblForeColorL2.TabIndex = 24;
		  this.lblForeColorL2.Click += new global::System.EventHandler(this.lblForeColorL2_Click);
		  this.lblBackColorL2.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
		  this.lblBackColorL2.Location = new global::System.Drawing.Point(486, 117);
		  this.lblBackColorL2.Name = "lblBackColorL2";
		  this.lblBackColorL2.Size = new global::System.Drawing.Size(41, 18);
		  this.lblBackColorL2.TabIndex = 25;
		  this.lblBackColorL2.Click += new global::System.EventHandler(this.lblBackColorL2_Click);
		  this.lblForeColorL3.BackColor = global::System.Drawing.Color.White;
		  this.lblForeColorL3.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
		  this.lblForeColorL3.Location = new global::System.Drawing.Point(378, 172);
		  this.lblForeColorL3.Name = "lblForeColorL3";
		  this.lblForeColorL3.Size = new global::System.Drawing.Size(41, 18);
		  this.lblForeColorL3.TabIndex = 26;
		  this.lblForeColorL3.Click += new global::System.EventHandler(this.lblForeColorL3_Click);
		  this.lblBackColorL3.BackColor = global::System.Drawing.Color.Red;
		  this.lblBackColorL3.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
		  this.lblBackColorL3.Location = new global::System.Drawing.Point(486, 173);
		  this.lblBackColorL3.Name = "lblBackColorL3";
		  this.lblBackColorL3.Size = new global::System.Drawing.Size(41, 18);
		  this.lblBackColorL3.TabIndex = 27;
		  this.lblBackColorL3.Click += new global::System.EventHandler(this.lblBackColorL3_Click);
		  this.lblDoserateL1.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
		  this.lblDoserateL1.Location = new global::System.Drawing.Point(133, 62);
		  this.lblDoserateL1.Name = "lblDoserateL1";
		  this.lblDoserateL1.Size = new global::System.Drawing.Size(50, 20);
		  this.lblDoserateL1.TabIndex = 28;
		  this.lblDoserateL1.Text = "0";
		  this.lblDoseL1.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
		  this.lblDoseL1.Location = new global::System.Drawing.Point(265, 64);
		  this.lblDoseL1.Name = "lblDoseL1";
		  this.lblDoseL1.Size = new global::System.Drawing.Size(50, 20);
		  this.lblDoseL1.TabIndex = 29;
		  this.lblDoseL1.Text = "0";
		  this.label20.AutoSize = true;
		  this.label20.Location = new global::System.Drawing.Point(114, 63);
		  this.label20.Name = "label20";
		  this.label20.Size = new global::System.Drawing.Size(13, 13);
		  this.label20.TabIndex = 30;
		  this.label20.Text = "<";
		  this.label21.AutoSize = true;
		  this.label21.Location = new global::System.Drawing.Point(246, 65);
		  this.label21.Name = "label21";
		  this.label21.Size = new global::System.Drawing.Size(13, 13);
		  this.label21.TabIndex = 31;
		  this.label21.Text = "<";
		  this.label22.AutoSize = true;
		  this.label22.Location = new global::System.Drawing.Point(114, 118);
		  this.label22.Name = "label22";
		  this.label22.Size = new global::System.Drawing.Size(13, 13);
		  this.label22.TabIndex = 32;
		  this.label22.Text = "<";
		  this.label23.AutoSize = true;
		  this.label23.Location = new global::System.Drawing.Point(246, 118);
		  this.label23.Name = "label23";
		  this.label23.Size = new global::System.Drawing.Size(13, 13);
		  this.label23.TabIndex = 33;
		  this.label23.Text = "<";
		  this.label24.AutoSize = true;
		  this.label24.Location = new global::System.Drawing.Point(114, 173);
		  this.label24.Name = "label24";
		  this.label24.Size = new global::System.Drawing.Size(13, 13);
		  this.label24.TabIndex = 34;
		  this.label24.Text = "<";
		  this.label26.AutoSize = true;
		  this.label26.Location = new global::System.Drawing.Point(246, 174);
		  this.label26.Name = "label26";
		  this.label26.Size = new global::System.Drawing.Size(13, 13);
		  this.label26.TabIndex = 35;
		  this.label26.Text = "<";
		  this.label27.AutoSize = true;
		  this.label27.Location = new global::System.Drawing.Point(189, 65);
		  this.label27.Name = "label27";
		  this.label27.Size = new global::System.Drawing.Size(37, 13);
		  this.label27.TabIndex = 36;
		  this.label27.Text = "Dosis";
		  this.label28.AutoSize = true;
		  this.label28.Location = new global::System.Drawing.Point(189, 118);
		  this.label28.Name = "label28";
		  this.label28.Size = new global::System.Drawing.Size(37, 13);
		  this.label28.TabIndex = 37;
		  this.label28.Text = "Dosis";
		  this.label29.AutoSize = true;
		  this.label29.Location = new global::System.Drawing.Point(189, 173);
		  this.label29.Name = "label29";
		  this.label29.Size = new global::System.Drawing.Size(37, 13);
		  this.label29.TabIndex = 38;
		  this.label29.Text = "Dosis";
		  this.label30.AutoSize = true;
		  this.label30.Location = new global::System.Drawing.Point(321, 65);
		  this.label30.Name = "label30";
		  this.label30.Size = new global::System.Drawing.Size(28, 13);
		  this.label30.TabIndex = 39;
		  this.label30.Text = "μSv/h";
		  this.label31.AutoSize = true;
		  this.label31.Location = new global::System.Drawing.Point(321, 118);
		  this.label31.Name = "label31";
		  this.label31.Size = new global::System.Drawing.Size(28, 13);
		  this.label31.TabIndex = 40;
		  this.label31.Text = "μSv/h";
		  this.label32.AutoSize = true;
		  this.label32.Location = new global::System.Drawing.Point(321, 174);
		  this.label32.Name = "label32";
		  this.label32.Size = new global::System.Drawing.Size(28, 13);
		  this.label32.TabIndex = 41;
		  this.label32.Text = "μSv/h";
		  this.numCountInGraph.Location = new global::System.Drawing.Point(265, 223);
		  this.numCountInGraph.Maximum = new decimal(new int[4]
		  {
			200,
			0,
			0,
			0
		  });
		  this.numCountInGraph.Minimum = new decimal(new int[4]
		  {
			5,
			0,
			0,
			0
		  });
		  this.numCountInGraph.Name = "numCountInGraph";
		  this.numCountInGraph.Size = new global::System.Drawing.Size(50, 20);
		  this.numCountInGraph.TabIndex = 42;
		  this.numCountInGraph.Value = new decimal(new int[4]
		  {
			200,
			0,
			0,
			0
		  });
		  this.label25.AutoSize = true;
		  this.label25.Location = new global::System.Drawing.Point(12, 225);
		  this.label25.Name = "label25";
		  this.label25.Size = new global::System.Drawing.Size(146, 13);
		  this.label25.TabIndex = 43;
		  this.label25.Text = "Anzahl Messwerte im Diagramm";
		  this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
		  this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		  this.ClientSize = new global::System.Drawing.Size(574, 322);
		  this.Controls.Add(this.label25);
		  this.Controls.Add(this.numCountInGraph);
		  this.Controls.Add(this.label32);
		  this.Controls.Add(this.label31);
		  this.Controls.Add(this.label30);
		  this.Controls.Add(this.label29);
		  this.Controls.Add(this.label28);
		  this.Controls.Add(this.label27);
		  this.Controls.Add(this.label26);
		  this.Controls.Add(this.label24);
		  this.Controls.Add(this.label23);
		  this.Controls.Add(this.label22);
		  this.Controls.Add(this.label21);
		  this.Controls.Add(this.label20);
		  this.Controls.Add(this.lblDoseL1);
		  this.Controls.Add(this.lblDoserateL1);
		  this.Controls.Add(this.lblBackColorL3);
		  this.Controls.Add(this.lblForeColorL3);
		  this.Controls.Add(this.lblBackColorL2);
		  this.Controls.Add(this.lblForeColorL2);
		  this.Controls.Add(this.lblBackColorL1);
		  this.Controls.Add(this.lblForeColorL1);
		  this.Controls.Add(this.NumDoseL2);
		  this.Controls.Add(this.NumDoserateL2);
		  this.Controls.Add(this.NumDoseL1);
		  this.Controls.Add(this.NumDoserateL1);
		  this.Controls.Add(this.label10);
		  this.Controls.Add(this.label9);
		  this.Controls.Add(this.label16);
		  this.Controls.Add(this.label8);
		  this.Controls.Add(this.label3);
		  this.Controls.Add(this.label2);
		  this.Controls.Add(this.label1);
		  this.Controls.Add(this.btnOK);
		  this.Controls.Add(this.btnCancel);
		  this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
		  this.Icon = (global::System.Drawing.Icon) resources.GetObject("$this.Icon");
		  this.MaximizeBox = false;
		  this.MinimizeBox = false;
		  this.Name = "VelsaVikSettingsFrm";
		  this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
		  this.Text = "Velsavik-Einstellungen";
		  this.Load += new global::System.EventHandler(this.VelsavikSettingsFrm_Load);
		  ((global::System.ComponentModel.ISupportInitialize) this.NumDoserateL1).EndInit();
		  ((global::System.ComponentModel.ISupportInitialize) this.NumDoseL1).EndInit();
		  ((global::System.ComponentModel.ISupportInitialize) this.NumDoserateL2).EndInit();
		  ((global::System.ComponentModel.ISupportInitialize) this.NumDoseL2).EndInit();
		  ((global::System.ComponentModel.ISupportInitialize) this.numCountInGraph).EndInit();
		  this.ResumeLayout(false);
		  this.PerformLayout();
		}
	}
}
