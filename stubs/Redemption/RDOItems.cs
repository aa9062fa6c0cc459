// Stands in for Redemption's RDOItems (the Outlook/MAPI library): the items of a folder, with new items, a lookup by
// a "[Property] = 'value'" restriction and a table view.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOItems
    {
        private static readonly Regex Restriction = new Regex(@"^\s*\[([^\]]+)\]\s*=\s*'((?:[^']|'')*)'\s*$");

        private readonly Outlook.MAPIFolder folder;

        internal RDOItems(Outlook.MAPIFolder folder)
        {
            this.folder = folder;
        }

        public MAPITable MAPITable
        {
            get { return new MAPITable(folder); }
        }

        /// <summary>A new item of the given message class (else the folder's own kind); it joins the folder when saved.</summary>
        public RDOMail Add(object Type = null)
        {
            Outlook.OutlookItem item = Outlook.OutlookItem.Create(Type as string ?? folder.DefaultMessageClass);
            item.Application = folder.Mailbox.Application;
            return RDOMail.Of(item, folder);
        }

        /// <summary>The first item whose property equals the value (case-insensitive, '' for a quote); null if none.</summary>
        public RDOMail Find(string Filter)
        {
            Match restriction = Restriction.Match(Filter);
            if (!restriction.Success)
            {
                throw new ArgumentException("Only a \"[Property] = 'value'\" restriction is understood: " + Filter);
            }
            string value = restriction.Groups[2].Value.Replace("''", "'");
            return folder.Items.Cast<Outlook.OutlookItem>().Select(item => RDOMail.Of(item))
                .FirstOrDefault(mail => string.Equals(Convert.ToString(mail.PropertyValue(restriction.Groups[1].Value)), value, StringComparison.OrdinalIgnoreCase));
        }
    }
}
