/*
 * Caution dialog with OK and Cancel. Show sets the message and caption only; the caller then
 * calls ShowDialog and reads DialogResult.
 */
using System.Windows.Forms;

namespace Cognex.GigE
{
	public class CogGigeMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picCaution;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public CogGigeMessageBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// An overload beside Form.Show(), not a replacement: the parameterless Show() still
		/// displays the form modelessly.
		/// </summary>
		public void Show( string text, string caption )
		{
			this.lblMessage.Text = text;
			this.Text = caption;
		}

		/// <summary>
		/// AcceptButton and CancelButton map Enter to OK and Esc to Cancel; each button's
		/// DialogResult closes the modal dialog with that result.
		/// </summary>
		private void InitializeComponent()
		{
			this.picCaution = new System.Windows.Forms.PictureBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picCaution)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaution
			// 
			this.picCaution.Image = global::Cognex.GigE.Properties.Resources.caution;
			this.picCaution.Location = new System.Drawing.Point(12, 12);
			this.picCaution.Name = "picCaution";
			this.picCaution.Size = new System.Drawing.Size(32, 32);
			this.picCaution.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picCaution.TabStop = false;
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(56, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(316, 90);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(216, 110);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(297, 110);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// CogGigeMessageBox
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 145);
			this.Controls.Add(this.picCaution);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CogGigeMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.picCaution)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
