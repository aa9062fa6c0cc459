/*
 * Builds a page address inside the help CHM from a topic name and opens it in the Windows HTML
 * Help viewer, logging each request.
 */
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Diagnostics;
using log4net;
using System.Reflection;

namespace Dorsaren
{
    public static class HelpSystem
    {
        public static void HelpTopicView(string content)
        {
            // Null and empty topics both open the welcome page instead.
            if (string.IsNullOrEmpty(content))
            {
                content = "Welcome_to_Dorsaren";
            }
            ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            if (log.IsInfoEnabled)
            {
                log.Info("HelpViewer entered: " + content);
            }
            string chmLocation = "Dorsaren_3.chm::/";
            string htmlExtension = ".html";
            // Topic names are lowercased to form the page name inside the CHM, for example
            // "Tagging" becomes Dorsaren_3.chm::/tagging.html.
            string path = chmLocation + content.ToLower() + htmlExtension;
            // The Help folder path is appended directly to what Utils.GetAssemblyPath returns, and
            // hh.exe runs as a separate process.
            Process.Start("hh.exe", Utils.GetAssemblyPath() + "Help/" + path);
        }
    }
}
