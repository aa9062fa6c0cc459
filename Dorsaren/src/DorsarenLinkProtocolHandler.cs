/*
 * Opens the server item that a link URL points to. If needed, the user is asked to sign in first.
 * A SearchHandler configured from the add-in module then loads the item, and Outlook's Display
 * method is called on it late-bound. Failures show the generic item error and are logged, and the
 * loaded COM object is released in every case.
 */
using System;
using System.Reflection;
using log4net;
using System.Windows.Forms;
using Dorsaren.Domain.Search;
using Dorsaren.Forms;
using Dorsaren.Properties;

namespace Dorsaren
{
    public static class DorsarenLinkProtocolHandler
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void OpenGroupMessage(string url)
        {
            // Declared outside the try so the finally block can release the COM object even when
            // displaying it throws.
            object oItem = null;
            try
            {
                if(string.IsNullOrEmpty(url))
                {
                    return;
                }

                AddinModule ado = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                if (!ado.SignedIn)
                {
                    // Answering No ends the method with nothing shown. Answering Yes opens the
                    // login dialog and then carries on to load the item without checking SignedIn
                    // again.
                    if (MessageAndProgressForm.Show(
                        Resources.EM_TeamFeed_SignInToViewMessages,
                        Resources.EM_TeamFeed_SignIn_Caption,
                        MessageBoxButtonsEx.YesNo,
                        MessageBoxIcon.Question) == DialogResultEx.Yes)
                    {
                        using (ServerLoginForm login = new ServerLoginForm())
                        {
                            login.ShowDialog();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // The handler takes the web service proxy, configuration, default store name and
                // folder names from the add-in module.
                SearchHandler handler = new SearchHandler()
                {
                    WebServiceProxy = ado.WebServices,
                    MasterConfiguration = ado.MasterConfiguration,
                    DefaultLocationStoreName = ado.DefaultLocationStorename,
                    FolderNames = ado.OutlookFolderNames
                };
                oItem = handler.LoadServerItemFromUrl(url);
                if (oItem != null)
                {
                    Utils.OLLateBoundMethodHelper(oItem, "Display", null);
                }
                else
                {
                    MessageAndProgressForm.Show(Resources.Search_ItemError, Resources.Search_ItemErrorTitle, MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageAndProgressForm.Show(Resources.Search_ItemError, Resources.Search_ItemErrorTitle, MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
                log.Error("DorsarenLink Item Outlook open fail", ex);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(oItem);
            }
        }
    }
}
