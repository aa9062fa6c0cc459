// Stands in for Redemption's SafeItems (the Outlook/MAPI library): the items of a folder, as a table.
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class SafeItems
    {
        private readonly Outlook.MAPIFolder folder;

        internal SafeItems(Outlook.MAPIFolder folder)
        {
            this.folder = folder;
        }

        public MAPITable MAPITable
        {
            get { return new MAPITable(folder); }
        }
    }
}
