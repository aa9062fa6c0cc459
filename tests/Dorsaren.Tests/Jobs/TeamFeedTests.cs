using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    /// <summary>The TeamFeed jobs (F1-F7): the add-in against the server stand-in on a free local port.</summary>
    [Collection("Addin")]
    public class TeamFeedTests
    {
        private const string Alice = "alice@example.com";
        private readonly AddinHost host;

        public TeamFeedTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// F1 + F3: Sign In in the ribbon, the sign-in form's advanced panel pointed at the server, no proxy; the add-in
        /// is signed in and its sync puts the tag configuration on the server. Sign Out in the same form signs out.
        /// </summary>
        [Fact]
        public void SignInSyncsTheGroupsAndSignOutEndsTheSession()
        {
            using (ServerProcess server = new ServerProcess())
            {
                Assert.Equal(HttpStatusCode.Created, Send(server, "PUT", "dorsaren.aspx/groups/f1@groups.example",
                    "<Group xmlns=\"http://www.zaltefen.net/dorsaren\"><Name>Sign-in check</Name></Group>", "If-None-Match", "*"));
                SignIn(server);
                Assert.True(host.Ui(() => host.Addin.ServerConnection.SignedIn));
                Assert.Equal(Alice, host.Ui(() => host.Addin.ServerConnection.Uid));
                Assert.True(host.WaitFor(() => host.Addin.MasterConfiguration.UserGroups.Children.Any(g => g.Group.Name == "Sign-in check")));

                SignOut();
                Assert.Equal(ServerConnection.SignedInFlag.SignedOut, host.Ui(() => host.Addin.ServerConnection.SignInStatus));
                Assert.Equal("", host.Ui(() => host.Addin.ServerConnection.Uid));
            }
        }

        /// <summary>Signs in as Alice through the sign-in form (ribbon Sign In, Advanced: the server's address, no proxy).</summary>
        private void SignIn(ServerProcess server)
        {
            Func<Form, DialogResult?> answer = host.Answer;
            bool filled = false;
            int waited = 0;
            host.Answer = form =>
            {
                if (!(form is Forms.ServerLoginForm))
                    return DialogResult.Cancel;
                if (filled)
                    return ++waited > 300 ? DialogResult.Cancel : (DialogResult?)null;
                filled = true;
                AddinHost.Find<Button>(form, "simpleExpando").PerformClick();
                AddinHost.Find<Control>(form, "textServerAddress").Text = server.Root;
                AddinHost.Find<DevExpress.XtraEditors.RadioGroup>(form, "radioGroup_ProxyOptions").SelectedIndex = 1;
                AddinHost.Find<Control>(form, "textUserName").Text = Alice;
                AddinHost.Find<Control>(form, "textPassword").Text = "secret";
                AddinHost.Find<Button>(form, "buttonSignIn").PerformClick();
                return null;
            };
            try
            {
                host.Press("Sign In");
            }
            finally
            {
                host.Answer = answer;
            }
        }

        private void SignOut()
        {
            Func<Form, DialogResult?> answer = host.Answer;
            host.Answer = form =>
            {
                if (form is Forms.ServerLoginForm)
                    AddinHost.Find<Button>(form, "buttonSignOut").PerformClick();
                return DialogResult.Cancel;
            };
            try
            {
                host.Press("Sign In");
            }
            finally
            {
                host.Answer = answer;
            }
        }

        /// <summary>A request to the server as Alice (Basic sign-in); its status code.</summary>
        private static HttpStatusCode Send(ServerProcess server, string method, string path, string body = null, params string[] headers)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(server.Root + path);
            request.Method = method;
            request.Proxy = null;
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Alice + ":secret"));
            for (int i = 0; i < headers.Length; i += 2)
                request.Headers[headers[i]] = headers[i + 1];
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/xml";
                using (System.IO.Stream stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    return response.StatusCode;
            }
            catch (WebException e) when (e.Response != null)
            {
                return ((HttpWebResponse)e.Response).StatusCode;
            }
        }
    }
}
