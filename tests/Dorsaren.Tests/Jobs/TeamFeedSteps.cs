using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    /// <summary>What Alice does in the add-in's TeamFeed windows, and her requests to the server, for several tests.</summary>
    internal static class TeamFeedSteps
    {
        public const string Alice = "alice@example.com";

        /// <summary>Windows of the add-in left open by a failed step go without their prompts.</summary>
        public static void DisposeWindows<T>(this AddinHost host) where T : Form
        {
            host.Ui(() =>
            {
                foreach (Form form in host.Windows<T>())
                    form.Dispose();
                if (host.Addin.TeamFeedConfigForm != null && host.Addin.TeamFeedConfigForm.IsDisposed)
                    host.Addin.TeamFeedConfigForm = null;
            });
        }

        /// <summary>TeamFeed Settings in the ribbon: the settings page filled by the step given, then OK.</summary>
        public static void TeamFeedSettings(this AddinHost host, Action<Form> fill)
        {
            host.Press("TeamFeed Settings...");
            Form form = host.Windows<Forms.TeamFeedConfig.TeamFeedConfigForm>().Single();
            host.Ui(() =>
            {
                fill(form);
                AddinHost.Find<Button>(form, "simpleButtonOK").PerformClick();
            });
            Assert.True(host.WaitFor(() => form.IsDisposed));
        }

        /// <summary>The TeamFeed settings page given a server address, without a proxy.</summary>
        public static void PointAt(this AddinHost host, string address)
        {
            host.TeamFeedSettings(form =>
            {
                AddinHost.Find<Control>(form, "textEditServerAddress").Text = address;
                AddinHost.Find<DevExpress.XtraEditors.RadioGroup>(form, "radioGroup_ProxyOptions").SelectedIndex = 1;
            });
        }

        /// <summary>
        /// Signs in as Alice through the sign-in form (ribbon Sign In, Advanced: the server's address, no proxy) and waits
        /// for the sync of her groups that follows.
        /// </summary>
        public static void SignIn(this AddinHost host, ServerProcess server)
        {
            bool synced = false;
            Model.Config.Sync.SyncConfigModel.SyncConfigCompleteHandler completed = (s, e) => synced |= e.types != null && e.types.SyncGroups;
            host.Ui(() => host.Addin.SyncConfigModel.SyncConfigComplete += completed);
            try
            {
                host.Press("Sign In", SignInForm(server));
                Assert.True(host.WaitFor(() => synced), "The groups are synchronized after signing in");
            }
            finally
            {
                host.Ui(() => host.Addin.SyncConfigModel.SyncConfigComplete -= completed);
            }
        }

        /// <summary>Answers the sign-in form as Alice does; other windows are cancelled.</summary>
        public static Func<Form, DialogResult?> SignInForm(ServerProcess server)
        {
            bool filled = false;
            int waited = 0;
            return form =>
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
        }

        public static void SignOut(this AddinHost host)
        {
            host.Press("Sign In", form =>
            {
                if (form is Forms.ServerLoginForm)
                    AddinHost.Find<Button>(form, "buttonSignOut").PerformClick();
                return DialogResult.Cancel;
            });
        }

        /// <summary>A request to the server as Alice (Basic sign-in): its status, body and ETag.</summary>
        public static (HttpStatusCode Status, string Body, string ETag) Send(this ServerProcess server, string method, string path, string body = null, params string[] headers)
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
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                return (response.StatusCode, reader.ReadToEnd(), response.Headers[HttpResponseHeader.ETag]);
        }
    }
}
