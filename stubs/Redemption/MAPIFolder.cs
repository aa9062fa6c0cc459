// Stands in for Redemption's MAPIFolder (the Outlook/MAPI library): an Outlook folder seen through MAPI.
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MyMAPIFolder")]
    public class MAPIFolder
    {
        private Outlook.MAPIFolder folder;

        /// <summary>The Outlook folder.</summary>
        public object Item
        {
            set { folder = (Outlook.MAPIFolder)value; }
        }

        public SafeItems Items
        {
            get { return new SafeItems(folder); }
        }
    }
}
