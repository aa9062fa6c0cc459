/*
 * Shows the about dialog. The constructor builds the designer layout, and on Load the version
 * label is replaced with the running assembly's version. The edition label and the upgrade button
 * text are then picked from the add-in's mail manager licence state. The upgrade button closes
 * this form and opens the activation dialog modally, the logo opens the product web site, and OK
 * or Escape close the form.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;

namespace Dorsaren.Forms
{
  public class AboutForm : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.PanelControl panelControlMain;
    private Label lblCopyright;
    private Label lblHumanVersion;
    private Label lblVersion;
    private PictureBox DorsarenLogo;
    private DevExpress.XtraEditors.SimpleButton cmdOK;
    private Label labelLicenseVersion;
    private DevExpress.XtraEditors.SimpleButton cmdUpgrade;
    /// <summary>
    /// Created with the components container, so the Dispose override releases it together with
    /// that container.
    /// </summary>
    private DevExpress.Utils.ToolTipController toolTipController;
    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // Null only when InitializeComponent has not run, since that method is the one place that
        // creates the container.
        if( components != null )
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
      DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
      this.labelLicenseVersion = new System.Windows.Forms.Label();
      this.DorsarenLogo = new System.Windows.Forms.PictureBox();
      this.lblCopyright = new System.Windows.Forms.Label();
      this.lblHumanVersion = new System.Windows.Forms.Label();
      this.lblVersion = new System.Windows.Forms.Label();
      this.cmdOK = new DevExpress.XtraEditors.SimpleButton();
      this.cmdUpgrade = new DevExpress.XtraEditors.SimpleButton();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
      this.panelControlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControlMain
      // 
      this.panelControlMain.Appearance.BackColor = System.Drawing.Color.White;
      this.panelControlMain.Appearance.BorderColor = System.Drawing.Color.DarkGray;
      this.panelControlMain.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      this.panelControlMain.Appearance.Options.UseBackColor = true;
      this.panelControlMain.Appearance.Options.UseBorderColor = true;
      this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
      this.panelControlMain.Controls.Add(this.labelLicenseVersion);
      this.panelControlMain.Controls.Add(this.DorsarenLogo);
      this.panelControlMain.Controls.Add(this.lblCopyright);
      this.panelControlMain.Controls.Add(this.lblHumanVersion);
      this.panelControlMain.Controls.Add(this.lblVersion);
      this.panelControlMain.Location = new System.Drawing.Point(8, 8);
      this.panelControlMain.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.panelControlMain.LookAndFeel.UseDefaultLookAndFeel = false;
      this.panelControlMain.Name = "panelControlMain";
      this.panelControlMain.Size = new System.Drawing.Size(264, 222);
      this.panelControlMain.TabIndex = 5;
      // 
      // labelLicenseVersion
      // 
      this.labelLicenseVersion.BackColor = System.Drawing.Color.Transparent;
      this.labelLicenseVersion.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.labelLicenseVersion.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.labelLicenseVersion.Location = new System.Drawing.Point(8, 127);
      this.labelLicenseVersion.Name = "labelLicenseVersion";
      this.labelLicenseVersion.Size = new System.Drawing.Size(248, 23);
      this.labelLicenseVersion.TabIndex = 39;
      this.labelLicenseVersion.Text = "Standard Edition";
      this.labelLicenseVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // DorsarenLogo
      // 
      this.DorsarenLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.DorsarenLogo.BackColor = System.Drawing.Color.Transparent;
      this.DorsarenLogo.Cursor = System.Windows.Forms.Cursors.Hand;
      this.DorsarenLogo.Image = global::Dorsaren.Properties.Resources.DorsarenTransBg214x44;
      this.DorsarenLogo.Location = new System.Drawing.Point(23, 34);
      this.DorsarenLogo.Name = "DorsarenLogo";
      this.DorsarenLogo.Size = new System.Drawing.Size(214, 44);
      this.DorsarenLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      toolTipTitleItem1.Text = "Dorsaren™ 3.0 for Microsoft Office Outlook";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
      toolTipTitleItem2.Appearance.Image = global::Dorsaren.Properties.Resources.DorsarenLogoToolbar16x16;
      toolTipTitleItem2.Appearance.Options.UseImage = true;
      toolTipTitleItem2.Image = global::Dorsaren.Properties.Resources.DorsarenLogoToolbar16x16;
      toolTipTitleItem2.LeftIndent = 6;
      toolTipTitleItem2.Text = "Click to visit www.dorsaren.example";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      superToolTip1.Items.Add(toolTipSeparatorItem1);
      superToolTip1.Items.Add(toolTipTitleItem2);
      this.toolTipController.SetSuperTip(this.DorsarenLogo, superToolTip1);
      this.DorsarenLogo.TabIndex = 38;
      this.DorsarenLogo.TabStop = false;
      this.DorsarenLogo.Click += new System.EventHandler(this.DorsarenLogo_Click);
      // 
      // lblCopyright
      // 
      this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
      this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.lblCopyright.ForeColor = System.Drawing.Color.Gray;
      this.lblCopyright.Location = new System.Drawing.Point(11, 183);
      this.lblCopyright.Name = "lblCopyright";
      this.lblCopyright.Size = new System.Drawing.Size(244, 33);
      this.lblCopyright.TabIndex = 7;
      this.lblCopyright.Text = "Copyright 2006 - 2010 Zaltefen Technology Inc. All Rights Reserved.";
      this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblHumanVersion
      // 
      this.lblHumanVersion.BackColor = System.Drawing.Color.Transparent;
      this.lblHumanVersion.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.lblHumanVersion.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
      this.lblHumanVersion.Location = new System.Drawing.Point(8, 106);
      this.lblHumanVersion.Name = "lblHumanVersion";
      this.lblHumanVersion.Size = new System.Drawing.Size(247, 25);
      this.lblHumanVersion.TabIndex = 4;
      this.lblHumanVersion.Text = "Dorsaren 3 for Outlook";
      this.lblHumanVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblVersion
      // 
      this.lblVersion.BackColor = System.Drawing.Color.Transparent;
      this.lblVersion.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.lblVersion.Location = new System.Drawing.Point(8, 144);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(248, 23);
      this.lblVersion.TabIndex = 5;
      this.lblVersion.Text = "Version 3.0.2444.12113";
      this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // cmdOK
      // 
      this.cmdOK.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.cmdOK.Appearance.Options.UseFont = true;
      this.cmdOK.Location = new System.Drawing.Point(214, 236);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(58, 21);
      this.cmdOK.TabIndex = 6;
      this.cmdOK.Text = "OK";
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      // 
      // cmdUpgrade
      // 
      this.cmdUpgrade.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.cmdUpgrade.Appearance.Options.UseFont = true;
      this.cmdUpgrade.Location = new System.Drawing.Point(123, 236);
      this.cmdUpgrade.Name = "cmdUpgrade";
      this.cmdUpgrade.Size = new System.Drawing.Size(85, 21);
      this.cmdUpgrade.TabIndex = 8;
      this.cmdUpgrade.Text = "License Key...";
      this.cmdUpgrade.ToolTip = "Upgrade to Dorsaren 3.0 Professional for Outlook";
      this.cmdUpgrade.Click += new System.EventHandler(this.cmdActivate_Click);
      // 
      // toolTipController
      // 
      this.toolTipController.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
      this.toolTipController.Appearance.BackColor2 = System.Drawing.Color.LightGray;
      this.toolTipController.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      this.toolTipController.Appearance.Options.UseBackColor = true;
      this.toolTipController.Appearance.Options.UseTextOptions = true;
      this.toolTipController.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.toolTipController.AppearanceTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.toolTipController.AppearanceTitle.Options.UseFont = true;
      this.toolTipController.AutoPopDelay = 30000;
      this.toolTipController.InitialDelay = 100;
      this.toolTipController.ReshowDelay = 10;
      // 
      // AboutForm
      // 
      this.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(281, 263);
      this.Controls.Add(this.cmdUpgrade);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.panelControlMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AboutForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "About Dorsaren";
      this.TopMost = true;
      this.TransparencyKey = System.Drawing.Color.Red;
      this.Load += new System.EventHandler(this.AboutForm_Load);
      this.KeyDown += new KeyEventHandler(AboutForm_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
      this.panelControlMain.ResumeLayout(false);
      this.panelControlMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    public AboutForm()
    {
      InitializeComponent();
    }

    private void cmdOK_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void AboutForm_Load(object sender, System.EventArgs e)
    {
      // Runs on Load rather than in the constructor, so the header colours are applied once the
      // designer layout exists.
      Domain.ColorScheme.ApplyColorToGradientHeaderPanel(panelControlMain);

      System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
      System.Version version = asm.GetName().Version;
      // Uses all four parts of the assembly version, e.g. Major 3, Minor 0, Build 2444 and
      // Revision 12113 give "3.0.2444.12113", which replaces the designer's placeholder text.
      string s = version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString() + "." + version.Revision.ToString();
      lblVersion.Text = "Version " + s;

      // Overwrites the designer's "Standard Edition" and "License Key..." texts, so once loaded
      // both labels always come from resource strings.
      SetEdition();
    }

    private void SetEdition()
    {
      // Assumes the add-in module is loaded; the cast result is not checked for null.
      AddinModule module = AddinModule.CurrentInstance as AddinModule;

      // Order matters: a free edition whose demo is still running shows the trial text with the
      // days left, and only then is the pro edition checked; anything else falls back to the
      // standard text.
      if(module.MailManager.FreeEdition && !module.MailManager.DemoIsOver)
      {
        // The remaining demo days are passed as the format argument of the trial resource string.
        labelLicenseVersion.Text = string.Format(Dorsaren.Properties.Resources.About_Version_ProfessionalTrial, module.MailManager.DemoDaysLeft);
        cmdUpgrade.Text = Dorsaren.Properties.Resources.DorsarenToolbar_UpgradeToPro;
      }
      else if(module.MailManager.ProEdition)
      {
        labelLicenseVersion.Text = Dorsaren.Properties.Resources.About_Version_Professional;
        // Pro users see an activation caption instead of the upgrade caption, but the button still
        // opens the same activation dialog.
        cmdUpgrade.Text = Dorsaren.Properties.Resources.About_Activation;
      }
      else
      {
        labelLicenseVersion.Text = Dorsaren.Properties.Resources.About_Version_Standard;
        cmdUpgrade.Text = Dorsaren.Properties.Resources.DorsarenToolbar_UpgradeToPro;
      }
    }

    private void cmdActivate_Click(object sender, System.EventArgs e)
    {
      ActivationForm activateDlg = new ActivationForm();
      // The about form closes before the activation dialog opens, so only the activation dialog
      // stays modal on screen.
      this.Close();
      activateDlg.ShowDialog();
    }

    private void AboutForm_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview is on, so Escape reaches the form even when a child control has focus.
      if(e.KeyData == Keys.Escape)
      {
        this.Close();
      }
    }

    private void DorsarenLogo_Click(object sender, System.EventArgs e)
    {
      // Process.Start with a URL hands it to the shell, which opens it in the default browser.
      System.Diagnostics.Process.Start("http://www.dorsaren.example");
    }
  }
}
