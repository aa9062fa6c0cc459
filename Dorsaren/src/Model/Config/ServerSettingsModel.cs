/*
 * Holds the server and proxy fields that a settings pane binds to, raising PropertyChanged on each
 * assignment so bound editors refresh. Every property setter goes through the one Set helper,
 * passing its own name.
 */
using System.ComponentModel;
using Dorsaren.Domain;

namespace Dorsaren.Model.Config
{
    /// <summary>
    /// Server address and proxy settings as the settings panes edit them through data binding;
    /// the port is text, parsed when the settings are applied.
    /// </summary>
    public class ServerSettingsModel : INotifyPropertyChanged
    {
        private string serverAddress;
        private string proxyAddress;
        private string proxyPort;
        private string proxyUserName;
        private string proxyPassword;
        private ProxyConfigurationOption proxyConfigOption;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ServerAddress
        {
            get { return serverAddress; }
            set { Set(ref serverAddress, value, "ServerAddress"); }
        }

        public string ProxyAddress
        {
            get { return proxyAddress; }
            set { Set(ref proxyAddress, value, "ProxyAddress"); }
        }

        public string ProxyPort
        {
            get { return proxyPort; }
            set { Set(ref proxyPort, value, "ProxyPort"); }
        }

        public string ProxyUserName
        {
            get { return proxyUserName; }
            set { Set(ref proxyUserName, value, "ProxyUserName"); }
        }

        public string ProxyPassword
        {
            get { return proxyPassword; }
            set { Set(ref proxyPassword, value, "ProxyPassword"); }
        }

        public ProxyConfigurationOption ProxyConfigOption
        {
            get { return proxyConfigOption; }
            set { Set(ref proxyConfigOption, value, "ProxyConfigOption"); }
        }

        /// <summary>
        /// Writes the field first and then notifies; nothing compares old and new, so assigning an
        /// equal value still raises PropertyChanged.
        /// </summary>
        private void Set<T>(ref T field, T value, string propertyName)
        {
            field = value;
            // With no subscribers the event is null, so it is checked before the call; the name
            // passed must match the property exactly for bindings to pick up the change.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
