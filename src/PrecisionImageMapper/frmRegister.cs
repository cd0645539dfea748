/*
 * Collects a licence key and writes it to a value under the current user's registry hive, and the
 * confirmation tells the user the key is checked at the next start. An empty box is refused with a
 * message, and Cancel or Escape closes the dialog without writing anything.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PolyMapper
{
	/// <summary>
	/// Takes the licence key and stores it where Utility.Main reads it at the next start.
	/// </summary>
	public class frmRegister : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtLicenseKey;
		private System.Windows.Forms.Button cmdRegister;
		private System.Windows.Forms.Button cmdCancel;

		public frmRegister()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtLicenseKey = new System.Windows.Forms.TextBox();
			this.cmdRegister = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter your license key:";
			// 
			// txtLicenseKey
			// 
			this.txtLicenseKey.Location = new System.Drawing.Point(9, 32);
			this.txtLicenseKey.Name = "txtLicenseKey";
			this.txtLicenseKey.Size = new System.Drawing.Size(300, 20);
			this.txtLicenseKey.TabIndex = 1;
			// 
			// cmdRegister
			// 
			this.cmdRegister.Location = new System.Drawing.Point(153, 62);
			this.cmdRegister.Name = "cmdRegister";
			this.cmdRegister.Size = new System.Drawing.Size(75, 23);
			this.cmdRegister.TabIndex = 2;
			this.cmdRegister.Text = "Register";
			this.cmdRegister.Click += new System.EventHandler(this.cmdRegister_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(234, 62);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			// 
			// frmRegister
			// 
			this.AcceptButton = this.cmdRegister;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(318, 94);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdRegister);
			this.Controls.Add(this.txtLicenseKey);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRegister";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register Precision Image Mapper";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdRegister_Click(object sender, System.EventArgs e)
		{
			if (txtLicenseKey.Text.Length == 0)
			{
				MessageBox.Show("You must enter your license key.","Validation",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				// CreateSubKey opens the key or creates it if absent, so a first registration
				// works. The text is stored exactly as typed, with no trimming or format check.
				RegistryKey objKey = Registry.CurrentUser.CreateSubKey("Software\\Valvito Solutions\\PrecisionHTMLImageMapper");
				objKey.SetValue("License", txtLicenseKey.Text);
				objKey.Close();

				MessageBox.Show("Your license key has been saved. It will be checked the next time the software starts.","Register",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// cmdRegister has no DialogResult set, so the form must be closed explicitly after
				// saving.
				this.Close();
			}
		}
	}
}
