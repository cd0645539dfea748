/*
 * Shows a modal one-line text prompt and returns both the button the user chose and whatever was
 * in the text box.
 */
using System;
using System.Windows.Forms;

namespace Utilities
{
	/// <summary>
	/// What the user answered in an InputBox.
	/// </summary>
	public class InputBoxResult
	{
		public DialogResult ReturnCode;
		public string Text;
	}

	/// <summary>
	/// Modal prompt that asks the user for one line of text.
	/// </summary>
	public class InputBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.TextBox txtInput;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		public InputBox()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblPrompt = new System.Windows.Forms.Label();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Location = new System.Drawing.Point(9, 9);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(300, 20);
			this.lblPrompt.TabIndex = 0;
			// 
			// txtInput
			// 
			this.txtInput.Location = new System.Drawing.Point(9, 32);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new System.Drawing.Size(300, 20);
			this.txtInput.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(153, 62);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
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
			// InputBox
			// 
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(318, 94);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtInput);
			this.Controls.Add(this.lblPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		public static InputBoxResult Show(string Prompt, string Title, string DefaultText)
		{
			InputBoxResult result = new InputBoxResult();
			InputBox frm = new InputBox();

			frm.Text = Title;
			frm.lblPrompt.Text = Prompt;
			frm.txtInput.Text = DefaultText;

			// ShowDialog blocks until OK, Cancel, Enter or Escape closes the form. Text is read
			// afterwards, so a cancelled prompt still returns the typed text and callers must
			// check ReturnCode.
			result.ReturnCode = frm.ShowDialog();
			result.Text = frm.txtInput.Text;

			// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
			// disposed here once the text has been copied out.
			frm.Dispose();

			return result;
		}
	}
}
