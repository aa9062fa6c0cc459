using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace Dorsaren.Forms.TeamFeedConfig.Subscriptions
{
	/// <summary>
	/// This panel has no behaviour of its own; it only sets a transparent, fixed-size DevExpress
	/// appearance.
	/// </summary>
	public class SubscriptionsStatusPanel : XtraUserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SubscriptionsStatusPanel
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ForeColor = Color.Transparent;
			this.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.Name = "SubscriptionsStatusPanel";
			this.Size = new System.Drawing.Size(462, 21);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The designer setup must run before the panel is used, because it sets size and look.
		/// </summary>
		public SubscriptionsStatusPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	}
}
