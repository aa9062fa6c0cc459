using Dorsaren.Domain.License;
using Dorsaren.Domain;

namespace Dorsaren.Forms
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Dorsaren.Properties;
  using System.Diagnostics;
  using AddinExpress.MSO;
  using DevExpress.XtraEditors;

  public partial class ActivationForm : XtraForm
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ActivationForm"/> class.
    /// </summary>
    public ActivationForm()
    {
      InitializeComponent();

      ColorScheme.ApplyColorToGradientHeaderPanel(panelControlHeader);
      ColorScheme.ApplyColorToGradientPanel(panelControlTitleBar, false);

      labelHello.ForeColor = ColorScheme.GetForeColor(true);
      panelControlFrame.Appearance.BorderColor = ColorScheme.GetBorderColor();
    }

    /// <summary>
    /// Handles the Load event of the ActivationForm control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ActivationForm_Load(object sender, EventArgs e)
    {
      SetEdition();
    }

    /// <summary>
    /// Handles the Click event of the cmdOK control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void cmdOK_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Handles the Click event of the cmdActivate control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void cmdActivate_Click(object sender, System.EventArgs e)
    {
      // ValidateChildren runs activationCode_Validating, so a key that is not a GUID stops here
      // before any request is sent. DialogResult is reset to None so that the dialog stays open.
      if (!ValidateChildren(ValidationConstraints.Selectable))
      {
        DialogResult = DialogResult.None;
        return;
      }

      string acode = activationCode.Text;

      cmdActivate.Enabled = false;
      activationCode.Enabled = false;
      
      labelStatus.ForeColor = System.Drawing.Color.Gray;
      labelStatus.Text = Resources.EM_Activation_Verifying;

      pictureBoxActivateProgress.Visible = true;

      AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;

      service = new ActivateLicenseService();
      service.WebServices = module.WebServices;
      service.AsyncCallback = AsyncActivateLicenseCallback;
      // The result arrives later through AsyncActivateLicenseCallback. The button and the text box
      // stay disabled until then, so only one request is in flight at a time.
      service.ActivateLicense(acode);
    }

    /// <summary>
    /// This holds the pending request for as long as it runs. The callback sets it back to null.
    /// </summary>
    ActivateLicenseService service;

    /// <summary>
    /// Handles the AsyncCallback event of the ActivateLicenseService control.
    /// </summary>
    /// <param name="activated">if set to <c>true</c> [activated].</param>
    private void AsyncActivateLicenseCallback(bool activated)
    {
      // The request is over whatever the outcome, so the reference is released before the result
      // is handled.
      service = null;

      pictureBoxActivateProgress.Visible = false;

      if (!activated)
      {
        AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
        
        ServerConnection serverConn = module.ServerConnection;

        // NotFound means the server was reached but did not accept the key, so it is reported as
        // an invalid key. Any other status is reported as a connection problem. The connection
        // message gets the taller height of 355 rather than 338, presumably to fit a longer text.
        if (serverConn.Status == ServerConnection.ConnectionStatus.NotFound)
        {
          Height = 338;
          labelStatus.Text = Resources.EM_Activation_InvalidCode;
        }
        else
        {
          Height = 355;
          labelStatus.Text = Resources.EM_Activation_ConnectionError;
        }

        labelStatus.ForeColor = System.Drawing.Color.DarkRed;

        // The controls are enabled again only on failure, so the user can correct the key and try
        // again.
        cmdActivate.Enabled = true;
        activationCode.Enabled = true;
        return;
      }

      Height = 338;
      // The key is saved before the upgrade and before SetEdition runs. SetEdition then reads it
      // back through SetCachedActivationCode.
      CacheActivationCode();
      EnableProfessionalEdition();
      SetEdition();
    }

    /// <summary>
    /// Enables the professional edition.
    /// </summary>
    private void EnableProfessionalEdition()
    {
      AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
      module.MailManager.Upgrade();
    }

    /// <summary>
    /// Caches the activation code.
    /// </summary>
    private void CacheActivationCode()
    {
      AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;

      ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
      // This reads the text box instead of the value sent to the service. That is only the same
      // value because the box stays disabled while the request runs.
      appConfig.ActivationCode = activationCode.Text;

      module.ServerConnection.UserAccountVerified = true;
      appConfig.CacheUserConfig(module.ServerConnection);
    }

    /// <summary>
    /// Sets the cached activation code.
    /// </summary>
    private void SetCachedActivationCode()
    {
      ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
      activationCode.Text = appConfig.ActivationCode;
      activationCode.ForeColor = System.Drawing.Color.DimGray;
      activationCode.BackColor = System.Drawing.Color.WhiteSmoke;
    }

    /// <summary>
    /// Verifies the activation code.
    /// </summary>
    /// <param name="activationCodeValue">The activation code value.</param>
    /// <returns></returns>
    private static bool VerifyActivationCode(string activationCodeValue)
    {
      try
      {
        // Any exception thrown here, including the one for an empty or null string, counts as an
        // invalid format.
        new System.Guid(activationCodeValue);   // make sure it's a valid Guid
      }
      catch (System.Exception)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Handles the Validating event of the activationCode control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
    private void activationCode_Validating(object sender, CancelEventArgs e)
    {
      string activationCodeValue = activationCode.Text;

      if (!VerifyActivationCode(activationCodeValue))
      {
        activationCode.ErrorText = Resources.Activation_InvalidCodeFormat;
        // Setting Cancel keeps the focus in the text box and makes ValidateChildren return false.
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Handles the LinkClicked event of the linkLabelBuy control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
    private void linkLabelBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      string onlineStore = "http://www.vendor-site.example/buy.html";
      Process.Start(onlineStore);
    }

    /// <summary>
    /// Sets the edition to show.
    /// </summary>
    private void SetEdition()
    {
      AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;

      // A trial that is still running is shown as a professional trial with the days left. It
      // returns before the ProEdition check, so the upgrade controls stay active.
      if (module.MailManager.FreeEdition && !module.MailManager.DemoIsOver)
      {
        labelLicenseVersion.Text = string.Format(Resources.About_Version_ProfessionalTrial, module.MailManager.DemoDaysLeft);
        return;
      }

      // Once the professional edition is on, the form switches to a read-only state. Upgrade is
      // disabled, Cancel becomes Close, and the saved key is shown greyed out.
      if (module.MailManager.ProEdition)
      {
        labelLicenseVersion.Text = Resources.About_Version_Professional;

        cmdCancel.Text = Resources.Activation_ButtonCaption_Close;
        cmdActivate.Enabled = false;
        labelStatus.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
        labelStatus.Text = Resources.EM_Activation_Succeeded;

        SetCachedActivationCode();

        lblHumanVersion.Text = Resources.EM_Activation_Done;
        labelGettingStarted.Text = Resources.Activation_ActivationCode;
        labelHello.Text = Resources.Activation_UpgradeInfo;

        return;
      }

      // This is reached for the standard edition and for a trial that has ended.
      labelLicenseVersion.Text = Resources.About_Version_Standard;
    }

    /// <summary>
    /// Handles the LinkClicked event of the linkLabelInfo control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
    private void linkLabelInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      const string item = "http://www.vendor-site.example/versions.html";
      Process.Start(item);
    }
  }
}
