// Stand-in for Outlook's Search (Microsoft.Office.Interop.Outlook): the result of Application.AdvancedSearch, run
// over the in-memory mailbox with the DASL filter evaluated by DaslFilter.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public class Search : SearchCore
    {
        readonly Application application;

        internal Search(Application application, string scope, string filter, bool searchSubFolders, string tag)
        {
            this.application = application;
            Scope = scope;
            Filter = filter;
            SearchSubFolders = searchSubFolders;
            Tag = tag;
            Found = new Results(Run(application.Mailbox, scope, filter, searchSubFolders));
        }

        public string Scope { get; private set; }

        public string Filter { get; private set; }

        public bool SearchSubFolders { get; private set; }

        public string Tag { get; private set; }

        public new Results Results()
        {
            return Found;
        }

        public Table GetTable()
        {
            return new Table(Found);
        }

        /// <summary>
        /// Keeps the search as a search folder of that name in the default store; its items are searched again
        /// whenever they are read.
        /// </summary>
        public MAPIFolder Save(string name)
        {
            MailStore store = application.Mailbox.DefaultStore;
            if (store.SearchFolders.Any(f => f.Name == name))
                throw new System.Runtime.InteropServices.COMException("A search folder named '" + name + "' already exists.");
            return store.AddSearchFolder(name, Scope, Filter, SearchSubFolders, null);
        }

        /// <summary>
        /// The items under the scope's folders that match the filter. The scope lists quoted folder paths
        /// ("'\\Store\Inbox'") or names of a store's top folders ("'Inbox', 'Sent Items'").
        /// </summary>
        internal static IEnumerable<OutlookItem> Run(Mailbox mailbox, string scope, string filter, bool subFolders)
        {
            List<MAPIFolder> roots = new List<MAPIFolder>();
            foreach (Match m in Regex.Matches(scope ?? "", "'((?:[^']|'')*)'|([^,]+)"))
            {
                string name = (m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'") : m.Groups[2].Value).Trim();
                MAPIFolder folder = name.StartsWith("\\") ? MAPIFolder.FindByPath(mailbox, name)
                    : mailbox.DefaultStore.Root.Folders.Cast<MAPIFolder>().FirstOrDefault(f => string.Equals(f.Name, name, System.StringComparison.OrdinalIgnoreCase))
                      ?? mailbox.AllFolders().FirstOrDefault(f => string.Equals(f.Name, name, System.StringComparison.OrdinalIgnoreCase));
                if (folder != null && !folder.IsSearchFolder)
                    roots.Add(folder);
            }
            return mailbox.AllFolders()
                .Where(f => !f.IsSearchFolder && roots.Any(r => r == f || (subFolders && r.Contains(f))))
                .SelectMany(f => f.Items.Stored)
                .Where(i => DaslFilter.Matches(filter, i))
                .ToList();
        }
    }
}
