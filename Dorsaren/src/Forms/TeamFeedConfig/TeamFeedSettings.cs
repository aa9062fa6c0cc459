using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dorsaren.Model;
using Dorsaren.Model.Config;
using Dorsaren.Properties;

namespace Dorsaren.Forms.TeamFeedConfig
{
    /// <summary>
    /// The "Settings" page of the TeamFeed window: sign in automatically, the server address, the
    /// suffix of new group addresses and the proxy. OnOk writes them to the server connection and
    /// caches it in the user's settings.
    /// </summary>
    public partial class TeamFeedSettings : UserControl
    {
        private TeamFeedSettingsModel model;

        public TeamFeedSettings()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TeamFeedSettingsModel Model
        {
            get { return model; }
            set
            {
                model = value;
                if (model != null)
                {
                    checkEditAutoSignIn.Checked = model.AutoSignIn;
                    textEditServerAddress.Text = model.ServerAddress;
                    textEditGroupSuffix.Text = model.DefaultGroupAddressSuffix;
                    proxyServerSettings.Model = model.ProxyServerModel;
                }
            }
        }

        public void OnOk()
        {
            if (model == null)
            {
                return;
            }
            model.AutoSignIn = checkEditAutoSignIn.Checked;
            model.ServerAddress = textEditServerAddress.Text;
            model.DefaultGroupAddressSuffix = textEditGroupSuffix.Text;

            ServerSettingsModel proxy = proxyServerSettings.Model;
            int proxyPort;
            int.TryParse(proxy.ProxyPort, out proxyPort);
            model.ServerConnection.LoadProxyConfiguration(proxy.ProxyConfigOption, proxy.ProxyAddress, proxyPort, proxy.ProxyUserName, proxy.ProxyPassword);
            ApplicationConfiguration.GetInstance().CacheUserConfig(model.ServerConnection);
        }

        /// <summary>
        /// The page cannot be left, nor saved, with an address that is not an absolute URI.
        /// </summary>
        private void textEditServerAddress_Validating(object sender, CancelEventArgs e)
        {
            Uri uri;
            if (!Uri.TryCreate(textEditServerAddress.Text, UriKind.Absolute, out uri))
            {
                textEditServerAddress.ErrorText = Resources.EM_Login_InvalidUri;
                e.Cancel = true;
            }
            else
            {
                textEditServerAddress.ErrorText = string.Empty;
            }
        }
    }
}
