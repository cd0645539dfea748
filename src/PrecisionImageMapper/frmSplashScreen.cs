/*
 * A borderless splash form whose timer starts at construction, fires after 2000 ms and closes it.
 * Callers can set UnRegistered to reveal a red notice label.
 */
using System;
using System.Windows.Forms;

namespace PolyMapper
{
	/// <summary>
	/// Splash screen shown before the main window; it closes itself after a short time.
	/// </summary>
	public class frmSplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblUnRegistered;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		public bool UnRegistered
		{
			get
			{
				return mblnUnRegistered;
			}
			set
			{
				// The setter also drives the label's visibility. The label starts hidden, so the
				// notice appears only when this is set true.
				mblnUnRegistered = value;
				lblUnRegistered.Visible = value;
			}
		}
		private bool mblnUnRegistered = false;

		public frmSplashScreen()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblUnRegistered = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(10, 40);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(380, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Precision Image Mapper";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblUnRegistered
			// 
			this.lblUnRegistered.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnRegistered.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblUnRegistered.Location = new System.Drawing.Point(10, 100);
			this.lblUnRegistered.Name = "lblUnRegistered";
			this.lblUnRegistered.Size = new System.Drawing.Size(380, 30);
			this.lblUnRegistered.TabIndex = 1;
			this.lblUnRegistered.Text = "UN-REGISTERED VERSION";
			this.lblUnRegistered.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblUnRegistered.Visible = false;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 2000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// frmSplashScreen
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(202)), ((System.Byte)(208)), ((System.Byte)(238)));
			this.ClientSize = new System.Drawing.Size(400, 170);
			this.Controls.Add(this.lblUnRegistered);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmSplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Precision Image Mapper";
			this.ResumeLayout(false);

		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped first so it cannot tick again while the form closes.
			timer1.Enabled = false;
			this.Close();
		}
	}
}
