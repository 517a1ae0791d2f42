/*
 * Window that shows a camera's feature snapshot text, read-only and scrollable.
 */
using System.Windows.Forms;

namespace Cognex.GigE
{
	public class CogCameraFeatureDisplay : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtFeatures;

		public CogCameraFeatureDisplay()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the whole text; the box is read-only and does not wrap, so long feature lines
		/// scroll sideways instead of folding.
		/// </summary>
		public void setText( string text )
		{
			this.txtFeatures.Text = text;
		}

		private void InitializeComponent()
		{
			this.txtFeatures = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtFeatures
			// 
			this.txtFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtFeatures.Multiline = true;
			this.txtFeatures.Name = "txtFeatures";
			this.txtFeatures.ReadOnly = true;
			this.txtFeatures.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtFeatures.WordWrap = false;
			// 
			// CogCameraFeatureDisplay
			// 
			this.ClientSize = new System.Drawing.Size(520, 400);
			this.Controls.Add(this.txtFeatures);
			this.Name = "CogCameraFeatureDisplay";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
