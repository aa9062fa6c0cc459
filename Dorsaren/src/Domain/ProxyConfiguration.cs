/*
 * Sets the process-wide WebRequest.DefaultWebProxy, which later requests use unless they set their
 * own proxy. The options are the system proxy with the current user's credentials, no proxy, or an
 * explicit host and port with or without credentials. Each call replaces the previous setting.
 */
using System.Net;

namespace Dorsaren.Domain
{
    public class ProxyConfiguration
    {
        public static void SetAuto()
        {
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;
            WebRequest.DefaultWebProxy = proxy;
        }

        public static void SetNone()
        {
            // With a null default proxy, requests that rely on the default connect directly.
            WebRequest.DefaultWebProxy = null;
        }

        public static void Set(string serverAddr, int port)
        {
            WebProxy proxy = new WebProxy(serverAddr, port);
            WebRequest.DefaultWebProxy = proxy;
        }

        public static void Set(string serverAddr, int port, string username, string pwd)
        {
            WebProxy proxy = new WebProxy(serverAddr, port);
            // Credentials are attached only when both the user name and the password are
            // non-empty. Otherwise the proxy is used without credentials.
            if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(pwd))
            {
                proxy.Credentials = new NetworkCredential(username, pwd);
            }
            WebRequest.DefaultWebProxy = proxy;
        }
    }
}
