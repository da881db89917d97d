using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;

namespace Toolbox4Remover
{
	partial class ToolBox4RemoverFrm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TextBox txtMsg;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wird verwendet, um die Windows Forms-Designerunterstützung zu installieren.
		/// </summary>
		private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolBox4RemoverFrm));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // txtMsg
            // 
            this.txtMsg.Location = new System.Drawing.Point(7, 7);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMsg.Size = new System.Drawing.Size(252, 146);
            this.txtMsg.TabIndex = 0;
            // 
            // ToolBox4RemoverFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(267, 158);
            this.Controls.Add(this.txtMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolBox4RemoverFrm";
            this.Text = "Remove";
            this.Activated += new System.EventHandler(this.ToolBox4RemoverFrm_Activated);
            this.Load += new System.EventHandler(this.ToolBox4RemoverFrm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolBox4RemoverFrm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

      }
	}
}
