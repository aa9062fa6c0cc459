/*
 * Plain bag of display values (caption, tooltip, visibility, width and an image index starting at
 * 0) with no behavior.
 */
using AddinExpress.MSO;
using Dorsaren.Domain;
using Dorsaren.Forms;
using AddinExpress.OL;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace Dorsaren
{
    public class SyncStatusInfo
    {
        public string TooltipText;
        public bool Visible;
        public int Image = 0;
        public string Caption;
        public int Width;
    }
}
