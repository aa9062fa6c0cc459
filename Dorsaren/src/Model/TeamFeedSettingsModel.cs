/*
 * Presents a server connection's sign-in flag and address, and the shared configuration's default
 * group address suffix, as flat bool and string properties beside a proxy settings model. Each
 * getter and setter reads or writes the connection or configuration directly, so both must be
 * non-null before any of them is used.
 */
using System;
using Dorsaren.Model.Config;
using Dorsaren.Domain.Config;

namespace Dorsaren.Model
{
    public class TeamFeedSettingsModel
    {
        public ServerConnection ServerConnection { get; set; }
        public bool AutoSignIn
        {
            get { return ServerConnection.AutomaticSignIn; }
            set { ServerConnection.AutomaticSignIn = value; }
        }
        public string ServerAddress
        {
            get { return ServerConnection.ServerAddr.AbsoluteUri; }
            // The Uri constructor throws on a relative or malformed string, and the stored address
            // then stays unchanged.
            set { ServerConnection.ServerAddr = new Uri(value); }
        }
        public string DefaultGroupAddressSuffix
        {
            get { return masterConfiguration.UserConfiguration.DefaultGroupAddressSuffix; }
            set { masterConfiguration.UserConfiguration.DefaultGroupAddressSuffix = value; }
        }
        public ServerSettingsModel ProxyServerModel { get; set; }

        MasterConfiguration masterConfiguration;
        public TeamFeedSettingsModel( MasterConfiguration masterConfiguration, ServerConnection connection,
            ServerSettingsModel proxyServerModel )
        {
            this.masterConfiguration = masterConfiguration;
            ServerConnection = connection;
            ProxyServerModel = proxyServerModel;
        }
    }
}
