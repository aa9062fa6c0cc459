using Dorsaren.Inf;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Forms
{
    /// <summary>
    /// The Outlook folders the tag tools start from: one the user picks, or the one the explorer
    /// shows. Only ids and name are kept, so the COM objects are released at once.
    /// </summary>
    internal static class OutlookFolderPicker
    {
        /// <summary>
        /// Outlook's folder dialog; null when the user cancels.
        /// </summary>
        public static OutlookFolderInfo Pick()
        {
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Outlook.NameSpace nameSpace = null;
            Outlook.MAPIFolder folder = null;
            try
            {
                nameSpace = addin.OutlookApp.GetNamespace("MAPI");
                folder = nameSpace.PickFolder();
                return folder == null ? null : new OutlookFolderInfo(folder.StoreID, folder.EntryID, folder.Name);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(folder);
                Utils.ReleaseCOMIfNotNull(nameSpace);
            }
        }

        /// <summary>
        /// The folder shown in the active explorer.
        /// </summary>
        public static OutlookFolderInfo CurrentFolder()
        {
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Outlook.Explorer explorer = null;
            Outlook.MAPIFolder folder = null;
            try
            {
                explorer = addin.OutlookApp.ActiveExplorer();
                folder = explorer.CurrentFolder;
                return new OutlookFolderInfo(folder.StoreID, folder.EntryID, folder.Name);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(folder);
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }
    }
}
