// Stand-in for Add-in Express's ADXOlFolderNamesCollection (AddinExpress.OL): the folder paths ("Store\Folder", "*"
// for all) a form region is shown in; a string collection does the work.
using System.Collections.Specialized;

namespace AddinExpress.OL
{
    public class ADXOlFolderNamesCollection : StringCollection
    {
    }
}
