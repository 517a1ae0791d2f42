/*
 * Borderless window with the GigE logo, shown by the main window while it loads the network.
 */
using System.Windows.Forms;

namespace Cognex.GigE
{
	public class CogGigeSplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picLogo;

		public CogGigeSplashScreen()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stretches the logo over a borderless 400 by 200 window that puts no button on the
		/// taskbar.
		/// </summary>
		private void InitializeComponent()
		{
			this.picLogo = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// picLogo
			// 
			this.picLogo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picLogo.Image = global::Cognex.GigE.Properties.Resources.gigelogo;
			this.picLogo.Name = "picLogo";
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLogo.TabStop = false;
			// 
			// CogGigeSplashScreen
			// 
			this.ClientSize = new System.Drawing.Size(400, 200);
			this.Controls.Add(this.picLogo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "CogGigeSplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
