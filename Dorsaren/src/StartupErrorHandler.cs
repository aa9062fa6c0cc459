using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AddinExpress.MSO;
using Dorsaren.Forms;
using log4net;

namespace Dorsaren
{
    /// <summary>
    /// Runs each startup step on its own, so that one failing step does not stop the others, and
    /// tells the user once startup is complete if any step failed.
    /// </summary>
    public class StartupErrorHandler
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly List<string> failedSteps = new List<string>();

        /// <summary>
        /// Set once the cached tags and settings have been loaded.
        /// </summary>
        public bool TagsLoaded { get; set; }

        public void Execute(StartupCodeBlock block)
        {
            try
            {
                block();
            }
            catch (Exception ex)
            {
                log.Error("Startup step failed: " + block.Method.Name, ex);
                failedSteps.Add(ex.Message);
            }
        }

        /// <summary>
        /// Marks the add-in as started, lets the toolbar finish, and reports the failed steps.
        /// </summary>
        public void StartupComplete()
        {
            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
            addin.StartupComplete = true;
            Execute(() => addin.ExplorerCommandBarHandler.StartupFinished());

            if (failedSteps.Count == 0 && TagsLoaded)
            {
                return;
            }

            StringBuilder message = new StringBuilder("Dorsaren did not start completely.");
            message.AppendLine();
            if (!TagsLoaded)
            {
                message.AppendLine("Your tags and settings could not be loaded.");
            }
            foreach (string failure in failedSteps)
            {
                message.AppendLine("- " + failure);
            }
            message.AppendLine();
            message.Append("Please restart Outlook. If this happens again, use Request Support to send us the details.");
            log.Warn(message.ToString());
            MessageAndProgressForm.ShowModeless(message.ToString(), Properties.Resources.EM_MessageBox_DefaultCaption, MessageBoxIcon.Warning);
        }
    }
}
