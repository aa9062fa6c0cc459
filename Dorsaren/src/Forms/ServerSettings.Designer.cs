using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Dorsaren.Forms
{
    partial class ServerSettings
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraEditors.PanelControl panelMain;
		private System.Windows.Forms.LinkLabel linkLabelTestConnection;
		private DevExpress.XtraEditors.LabelControl labelServerAddress;
		private DevExpress.XtraEditors.TextEdit textServerAddress;
		private Dorsaren.Forms.ProxyServerSettings proxyServerSettings1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.PanelControl panelControlProxyBorder;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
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
			panelMain = new DevExpress.XtraEditors.PanelControl();
			proxyServerSettings1 = new Dorsaren.Forms.ProxyServerSettings();
			linkLabelTestConnection = new System.Windows.Forms.LinkLabel();
			labelServerAddress = new DevExpress.XtraEditors.LabelControl();
			textServerAddress = new DevExpress.XtraEditors.TextEdit();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			panelControlProxyBorder = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(panelMain)).BeginInit();
			panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(textServerAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControlProxyBorder)).BeginInit();
			panelControlProxyBorder.SuspendLayout();
			SuspendLayout();
			// 
			// panelMain
			// 
			panelMain.Appearance.BackColor = System.Drawing.Color.Transparent;
			panelMain.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			panelMain.Appearance.Options.UseBackColor = true;
			panelMain.Appearance.Options.UseFont = true;
			panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelMain.Controls.Add( panelControlProxyBorder );
			panelMain.Controls.Add( labelControl1 );
			panelMain.Controls.Add( linkLabelTestConnection );
			panelMain.Controls.Add( labelServerAddress );
			panelMain.Controls.Add( textServerAddress );
			panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			panelMain.Location = new System.Drawing.Point( 0, 0 );
			panelMain.LookAndFeel.SkinName = "Office 2007 Black";
			panelMain.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			panelMain.LookAndFeel.UseDefaultLookAndFeel = false;
			panelMain.Name = "panelMain";
			panelMain.Size = new System.Drawing.Size( 344, 209 );
			panelMain.TabIndex = 72;
			// 
			// proxyServerSettings1
			// 
			proxyServerSettings1.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			proxyServerSettings1.Appearance.BackColor = System.Drawing.Color.Transparent;
			proxyServerSettings1.Appearance.Options.UseBackColor = true;
			proxyServerSettings1.BackPanelColor = System.Drawing.Color.White;
			proxyServerSettings1.Location = new System.Drawing.Point( 3, 1 );
			proxyServerSettings1.Margin = new System.Windows.Forms.Padding( 2 );
			proxyServerSettings1.Name = "proxyServerSettings1";
			proxyServerSettings1.Size = new System.Drawing.Size( 322, 132 );
			proxyServerSettings1.TabIndex = 16;
			// 
			// linkLabelTestConnection
			// 
			linkLabelTestConnection.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			linkLabelTestConnection.AutoSize = true;
			linkLabelTestConnection.BackColor = System.Drawing.Color.Transparent;
			linkLabelTestConnection.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			linkLabelTestConnection.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			linkLabelTestConnection.LinkColor = System.Drawing.Color.DodgerBlue;
			linkLabelTestConnection.Location = new System.Drawing.Point( 256, 5 );
			linkLabelTestConnection.Name = "linkLabelTestConnection";
			linkLabelTestConnection.Size = new System.Drawing.Size( 85, 13 );
			linkLabelTestConnection.TabIndex = 15;
			linkLabelTestConnection.TabStop = true;
			linkLabelTestConnection.Text = "Test Connection";
			linkLabelTestConnection.Visible = false;
			// 
			// labelServerAddress
			// 
			labelServerAddress.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			labelServerAddress.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			labelServerAddress.Appearance.Options.UseFont = true;
			labelServerAddress.Appearance.Options.UseForeColor = true;
			labelServerAddress.AutoEllipsis = true;
			labelServerAddress.Location = new System.Drawing.Point( 7, 5 );
			labelServerAddress.Name = "labelServerAddress";
			labelServerAddress.Size = new System.Drawing.Size( 127, 13 );
			labelServerAddress.TabIndex = 0;
			labelServerAddress.Text = "TeamFeed Server Address";
			// 
			// textServerAddress
			// 
			textServerAddress.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right;
			textServerAddress.EditValue = "https://sync-server.example";
			textServerAddress.Location = new System.Drawing.Point( 6, 21 );
			textServerAddress.Name = "textServerAddress";
			textServerAddress.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			textServerAddress.Properties.Appearance.Options.UseFont = true;
			textServerAddress.Size = new System.Drawing.Size( 332, 20 );
			textServerAddress.TabIndex = 14;
			// 
			// labelControl1
			// 
			labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			labelControl1.Appearance.Options.UseFont = true;
			labelControl1.Appearance.Options.UseForeColor = true;
			labelControl1.AutoEllipsis = true;
			labelControl1.Location = new System.Drawing.Point( 7, 47 );
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size( 131, 13 );
			labelControl1.TabIndex = 17;
			labelControl1.Text = "Proxy Server Configuration";
			// 
			// panelControlProxyBorder
			// 
			panelControlProxyBorder.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right;
			panelControlProxyBorder.Appearance.BackColor = System.Drawing.Color.White;
			panelControlProxyBorder.Appearance.Options.UseBackColor = true;
			panelControlProxyBorder.Controls.Add( proxyServerSettings1 );
			panelControlProxyBorder.Location = new System.Drawing.Point( 6, 63 );
			panelControlProxyBorder.LookAndFeel.SkinName = "Office 2007 Black";
			panelControlProxyBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			panelControlProxyBorder.LookAndFeel.UseDefaultLookAndFeel = false;
			panelControlProxyBorder.Name = "panelControlProxyBorder";
			panelControlProxyBorder.Size = new System.Drawing.Size( 332, 141 );
			panelControlProxyBorder.TabIndex = 18;
			// 
			// ServerSettings
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			BackColor = System.Drawing.Color.Transparent;
			Controls.Add( panelMain );
			Name = "ServerSettings";
			Size = new System.Drawing.Size( 344, 209 );
			((System.ComponentModel.ISupportInitialize)(panelMain)).EndInit();
			panelMain.ResumeLayout( false );
			panelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(textServerAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(panelControlProxyBorder)).EndInit();
			panelControlProxyBorder.ResumeLayout( false );
			ResumeLayout( false );
		}
		#endregion


	}
}
