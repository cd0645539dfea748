/*
 * A read-only, scrollable window that shows whatever text is assigned to Code. The Close button or
 * Escape dismisses it.
 */
using System;
using System.Windows.Forms;

namespace PolyMapper
{
	/// <summary>
	/// The generated map code in a large window.
	/// </summary>
	public class frmViewCode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button cmdClose;

		public string Code
		{
			get
			{
				return txtCode.Text;
			}
			set
			{
				txtCode.Text = value;
			}
		}

		public frmViewCode()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtCode = new System.Windows.Forms.TextBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtCode
			// 
			this.txtCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCode.Location = new System.Drawing.Point(6, 6);
			this.txtCode.Multiline = true;
			this.txtCode.Name = "txtCode";
			this.txtCode.ReadOnly = true;
			this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtCode.Size = new System.Drawing.Size(816, 600);
			this.txtCode.TabIndex = 0;
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(722, 614);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(100, 28);
			this.cmdClose.TabIndex = 1;
			this.cmdClose.Text = "Close";
			// 
			// frmViewCode
			// 
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(828, 650);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.txtCode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmViewCode";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Your Generated Map Code";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
