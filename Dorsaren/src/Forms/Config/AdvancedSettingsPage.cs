/*
 * Settings page that hosts a ServerSettings editor for a ServerConnection. Setting Model copies
 * the connection's server address and proxy fields into a new ServerSettingsModel for the editor.
 * OnOK reads the edited values back and reloads the connection with them, keeping its credentials
 * and sign-in flags. It then caches the connection in the user config. Model must be set before
 * OnOK runs, because OnOK dereferences it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System;
using System.ComponentModel;
using Dorsaren.Model.Config;

namespace Dorsaren.Forms.Config
{
	/// <summary>
	/// Summary description for AdvancedSettingsPage.
	/// </summary>
	public class AdvancedSettingsPage : DevExpress.XtraEditors.XtraUserControl
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

        private DevExpress.XtraEditors.PanelControl panelPrefsMain;
        private DevExpress.XtraEditors.PanelControl panelPrefsBorder;
        private DevExpress.XtraEditors.PanelControl panelSettingsHeader;
        private DevExpress.XtraEditors.LabelControl labelSettings;
        private PanelControl keyboardShortcutsHeader;
        private LabelControl labelTravellingTagsPropHeader;
        private PanelControl panelTitleBackground;
        private PictureEdit pictureEdit1;
        private LabelControl labelInstructions;
        private LabelControl labelTitle;
        private XtraScrollableControl xtraScrollableControl1;
        private ServerSettings serverSettings1;
        /// <summary>
        /// Connection being edited; it is null until the Model setter runs.
        /// </summary>
        private ServerConnection model;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelPrefsMain = new DevExpress.XtraEditors.PanelControl();
            this.panelTitleBackground = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelInstructions = new DevExpress.XtraEditors.LabelControl();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.panelPrefsBorder = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.serverSettings1 = new ServerSettings();
            this.keyboardShortcutsHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelTravellingTagsPropHeader = new DevExpress.XtraEditors.LabelControl();
            this.panelSettingsHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelSettings = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrefsMain)).BeginInit();
            this.panelPrefsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).BeginInit();
            this.panelTitleBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrefsBorder)).BeginInit();
            this.panelPrefsBorder.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keyboardShortcutsHeader)).BeginInit();
            this.keyboardShortcutsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSettingsHeader)).BeginInit();
            this.panelSettingsHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPrefsMain
            // 
            this.panelPrefsMain.Appearance.BackColor = System.Drawing.Color.White;
            this.panelPrefsMain.Appearance.Options.UseBackColor = true;
            this.panelPrefsMain.Controls.Add(this.panelTitleBackground);
            this.panelPrefsMain.Controls.Add(this.panelPrefsBorder);
            this.panelPrefsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPrefsMain.Location = new System.Drawing.Point(0, 0);
            this.panelPrefsMain.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPrefsMain.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPrefsMain.Name = "panelPrefsMain";
            this.panelPrefsMain.Size = new System.Drawing.Size(429, 360);
            this.panelPrefsMain.TabIndex = 76;
            // 
            // panelTitleBackground
            // 
            this.panelTitleBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelTitleBackground.Appearance.BackColor = System.Drawing.Color.White;
            this.panelTitleBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelTitleBackground.Appearance.Options.UseBackColor = true;
            this.panelTitleBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTitleBackground.Controls.Add(this.pictureEdit1);
            this.panelTitleBackground.Controls.Add(this.labelInstructions);
            this.panelTitleBackground.Controls.Add(this.labelTitle);
            this.panelTitleBackground.Location = new System.Drawing.Point(1, 1);
            this.panelTitleBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelTitleBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelTitleBackground.Name = "panelTitleBackground";
            this.panelTitleBackground.Size = new System.Drawing.Size(426, 48);
            this.panelTitleBackground.TabIndex = 82;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::Dorsaren.Properties.Resources.DorsarenLogoNoTextTransBgnd54x27;
            this.pictureEdit1.Location = new System.Drawing.Point(8, 10);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pictureEdit1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(57, 29);
            this.pictureEdit1.TabIndex = 62;
            // 
            // labelInstructions
            // 
            this.labelInstructions.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelInstructions.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelInstructions.Appearance.Options.UseFont = true;
            this.labelInstructions.Appearance.Options.UseForeColor = true;
            this.labelInstructions.Location = new System.Drawing.Point(71, 28);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(161, 13);
            this.labelInstructions.TabIndex = 61;
            this.labelInstructions.Text = "Set advanced application options ";
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Appearance.Options.UseForeColor = true;
            this.labelTitle.Location = new System.Drawing.Point(70, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(239, 18);
            this.labelTitle.TabIndex = 60;
            this.labelTitle.Text = "Your Dorsaren Advanced Settings";
            // 
            // panelPrefsBorder
            // 
            this.panelPrefsBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelPrefsBorder.Appearance.BackColor = System.Drawing.Color.White;
            this.panelPrefsBorder.Appearance.BorderColor = System.Drawing.Color.Silver;
            this.panelPrefsBorder.Appearance.Options.UseBackColor = true;
            this.panelPrefsBorder.Appearance.Options.UseBorderColor = true;
            this.panelPrefsBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPrefsBorder.Controls.Add(this.xtraScrollableControl1);
            this.panelPrefsBorder.Controls.Add(this.panelSettingsHeader);
            this.panelPrefsBorder.Location = new System.Drawing.Point(1, 55);
            this.panelPrefsBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPrefsBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPrefsBorder.Name = "panelPrefsBorder";
            this.panelPrefsBorder.Size = new System.Drawing.Size(426, 303);
            this.panelPrefsBorder.TabIndex = 80;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraScrollableControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl1.Controls.Add(this.serverSettings1);
            this.xtraScrollableControl1.Controls.Add(this.keyboardShortcutsHeader);
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 22);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new Padding(0, 0, 0, 5);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(425, 280);
            this.xtraScrollableControl1.TabIndex = 95;
            // 
            // serverSettings1
            // 
            this.serverSettings1.AutoValidate = AutoValidate.Disable;
            this.serverSettings1.BackColor = Color.Transparent;
            this.serverSettings1.Location = new System.Drawing.Point(8, 39);
            this.serverSettings1.Name = "serverSettings1";
            this.serverSettings1.Size = new System.Drawing.Size(349, 226);
            this.serverSettings1.TabIndex = 78;
            // 
            // keyboardShortcutsHeader
            // 
            this.keyboardShortcutsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyboardShortcutsHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.keyboardShortcutsHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.keyboardShortcutsHeader.Appearance.Options.UseBackColor = true;
            this.keyboardShortcutsHeader.Appearance.Options.UseBorderColor = true;
            this.keyboardShortcutsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.keyboardShortcutsHeader.Controls.Add(this.labelTravellingTagsPropHeader);
            this.keyboardShortcutsHeader.Location = new System.Drawing.Point(8, 12);
            this.keyboardShortcutsHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.keyboardShortcutsHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.keyboardShortcutsHeader.Name = "keyboardShortcutsHeader";
            this.keyboardShortcutsHeader.Size = new System.Drawing.Size(411, 20);
            this.keyboardShortcutsHeader.TabIndex = 77;
            // 
            // labelTravellingTagsPropHeader
            // 
            this.labelTravellingTagsPropHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTravellingTagsPropHeader.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelTravellingTagsPropHeader.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelTravellingTagsPropHeader.Appearance.Options.UseFont = true;
            this.labelTravellingTagsPropHeader.Appearance.Options.UseForeColor = true;
            this.labelTravellingTagsPropHeader.Location = new System.Drawing.Point(7, 3);
            this.labelTravellingTagsPropHeader.Name = "labelTravellingTagsPropHeader";
            this.labelTravellingTagsPropHeader.Size = new System.Drawing.Size(133, 14);
            this.labelTravellingTagsPropHeader.TabIndex = 2;
            this.labelTravellingTagsPropHeader.Text = "TeamFeed Server";
            // 
            // panelSettingsHeader
            // 
            this.panelSettingsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSettingsHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(150)))));
            this.panelSettingsHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(218)))), ((int)(((byte)(42)))));
            this.panelSettingsHeader.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelSettingsHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelSettingsHeader.Appearance.Options.UseBackColor = true;
            this.panelSettingsHeader.Appearance.Options.UseBorderColor = true;
            this.panelSettingsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelSettingsHeader.Controls.Add(this.labelSettings);
            this.panelSettingsHeader.Location = new System.Drawing.Point(-1, 0);
            this.panelSettingsHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSettingsHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSettingsHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelSettingsHeader.Name = "panelSettingsHeader";
            this.panelSettingsHeader.Size = new System.Drawing.Size(429, 21);
            this.panelSettingsHeader.TabIndex = 75;
            // 
            // labelSettings
            // 
            this.labelSettings.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelSettings.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelSettings.Appearance.Options.UseFont = true;
            this.labelSettings.Appearance.Options.UseForeColor = true;
            this.labelSettings.Location = new System.Drawing.Point(7, 3);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size(106, 15);
            this.labelSettings.TabIndex = 1;
            this.labelSettings.Text = "Advanced Settings";
            // 
            // AdvancedSettingsPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelPrefsMain);
            this.Name = "AdvancedSettingsPage";
            this.Size = new System.Drawing.Size(429, 360);
            ((System.ComponentModel.ISupportInitialize)(this.panelPrefsMain)).EndInit();
            this.panelPrefsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).EndInit();
            this.panelTitleBackground.ResumeLayout(false);
            this.panelTitleBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrefsBorder)).EndInit();
            this.panelPrefsBorder.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.keyboardShortcutsHeader)).EndInit();
            this.keyboardShortcutsHeader.ResumeLayout(false);
            this.keyboardShortcutsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSettingsHeader)).EndInit();
            this.panelSettingsHeader.ResumeLayout(false);
            this.panelSettingsHeader.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion

	    /// <summary>
	    /// The model for this control.
	    /// </summary>
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ServerConnection Model
        {
            get { return model; }
            set 
            {
                model = value;
                ServerSettingsModel settings = new ServerSettingsModel();
                // AbsoluteUri turns the Uri into text; OnOK parses it back with new Uri, which
                // throws if the edited text is not an absolute URI.
                settings.ServerAddress = model.ServerAddr.AbsoluteUri;
                settings.ProxyAddress = model.ProxyAddr;
                // The port is edited as text and converted back to an int in OnOK.
                settings.ProxyPort = model.ProxyPort.ToString();
                settings.ProxyUserName = model.ProxyUser;
                settings.ProxyPassword = model.ProxyPwd;
                settings.ProxyConfigOption = model.ProxyOpt;
                serverSettings1.Model = settings;
            }
        }

		public AdvancedSettingsPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must come after InitializeComponent, which is what creates panelSettingsHeader.
			Dorsaren.Domain.ColorScheme.ApplyColorToGradientPanel(panelSettingsHeader, false);
		}

        public void OnOK()
        {
            ServerSettingsModel serverSettings = serverSettings1.Model;
            int proxyPort;
            // The return value is ignored, so a blank or non-numeric port such as "abc" becomes 0.
            int.TryParse(serverSettings.ProxyPort, out proxyPort);
            // Uid, Pwd, AutomaticSignIn and UserAccountVerified come from the current model, so
            // only the server and proxy values change.
            model.LoadServerConfiguration(new Uri(serverSettings.ServerAddress), model.Uid, model.Pwd, model.AutomaticSignIn, model.UserAccountVerified, serverSettings.ProxyConfigOption, serverSettings.ProxyAddress, proxyPort, serverSettings.ProxyUserName, serverSettings.ProxyPassword);

            // save to user config
            ApplicationConfiguration applicationConfiguration = ApplicationConfiguration.GetInstance();
            applicationConfiguration.CacheUserConfig(model);
        }
    }
}
