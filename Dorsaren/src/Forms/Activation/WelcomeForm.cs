using System;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;
using log4net;

namespace Dorsaren.Forms.Activation
{
    /// <summary>
    /// Greets a user once their TeamFeed account is verified and points to the getting-started
    /// help.
    /// </summary>
    public partial class WelcomeForm : XtraForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// No setting records the welcome, so it is kept the way the add-in keeps its other
        /// first-run steps: a marker file in the user data folder, written when the form is shown.
        /// </summary>
        private const string ShownMarker = "WelcomeFormShown";

        public WelcomeForm()
        {
            InitializeComponent();
        }

        private static string MarkerPath
        {
            get { return Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, ShownMarker); }
        }

        public static bool ShouldShow()
        {
            return !File.Exists(MarkerPath);
        }

        /// <summary>
        /// Shows the form without blocking, owned by Outlook's active window.
        /// </summary>
        public static void ShowModeless()
        {
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            WelcomeForm form = new WelcomeForm();
            new OutlookWin32Window().SetParent(addin.OutlookApp.ActiveWindow(), form.Handle);
            form.Show();
            try
            {
                File.WriteAllText(MarkerPath, DateTime.Now.ToString("s"));
            }
            catch (IOException ex)
            {
                log.Error("Could not record that the welcome was shown", ex);
            }
        }

        private void simpleButtonGettingStarted_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Welcome_to_Dorsaren");
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
