using System;
using System.Net;
using Dorsaren.Domain;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The server connection's proxy options as they reach every web request, and its sign-in state for automatic
    /// sign-in.
    /// </summary>
    [Collection("Addin")]
    public class ServerConnectionTests
    {
        /// <summary>
        /// Each option applied after a manual proxy with its own sign-in: that sign-in never outlives its settings.
        /// </summary>
        [Theory]
        [InlineData(ProxyConfigurationOption.NoProxy, "", "", "none", "")]
        [InlineData(ProxyConfigurationOption.AutoDetect, "", "", "system", "")]
        [InlineData(ProxyConfigurationOption.Manual, "sam", "pw2", "manual", "sam")]
        [InlineData(ProxyConfigurationOption.Manual, "sam", "", "manual", "")]
        public void ProxyOptionSetsTheProxyOfEveryRequest(ProxyConfigurationOption option, string user, string password, string proxy, string proxyUser)
        {
            IWebProxy before = WebRequest.DefaultWebProxy;
            try
            {
                ServerConnection connection = new ServerConnection();
                connection.LoadProxyConfiguration(ProxyConfigurationOption.Manual, "proxy.example", 3128, "pat", "pw");
                connection.LoadProxyConfiguration(option, "proxy.example", 3128, user, password);

                IWebProxy set = WebRequest.DefaultWebProxy;
                Assert.Equal(proxy == "none", set == null);
                Assert.Equal(proxy == "system", set != null && set.Credentials == CredentialCache.DefaultCredentials);
                if (proxy == "manual")
                {
                    Assert.Equal(new Uri("http://proxy.example:3128/"), ((WebProxy)set).Address);
                    NetworkCredential credential = set.Credentials as NetworkCredential;
                    Assert.Equal(proxyUser, credential == null ? "" : credential.UserName);
                }
                Assert.Equal(option, connection.ProxyOpt);
                Assert.Equal(proxyUser, connection.ProxyUser);
            }
            finally
            {
                WebRequest.DefaultWebProxy = before;
            }
        }

        /// <summary>
        /// Automatic sign-in is tried only from a fresh state: a new sign-in attempt clears a session but keeps a
        /// failure or a sign-out, and signing out forgets the password.
        /// </summary>
        [Theory]
        [InlineData(ServerConnection.SignedInFlag.SignedIn, true)]
        [InlineData(ServerConnection.SignedInFlag.Failed, false)]
        [InlineData(ServerConnection.SignedInFlag.SignedOut, false)]
        public void AutomaticSignInOnlyFromAFreshState(ServerConnection.SignedInFlag before, bool autoSignIn)
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            try
            {
                ServerConnection connection = new ServerConnection();
                connection.LoadServerConfiguration(new Uri("http://127.0.0.1:1/"), "alice@example.com", "secret", true, true,
                    ProxyConfigurationOption.NoProxy, null, 0, null, null);
                connection.SignInStatus = before;
                connection.ClearLoginState();
                Assert.Equal(autoSignIn, connection.ShouldAutoSignIn);

                connection.SignOut();
                Assert.Equal("", connection.Pwd);
                Assert.False(connection.ShouldAutoSignIn);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    }
}
