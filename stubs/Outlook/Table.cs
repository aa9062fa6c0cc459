// Stand-in for Outlook's Table (Microsoft.Office.Interop.Outlook): the rows of a search's results, read in order.
namespace Microsoft.Office.Interop.Outlook
{
    public class Table
    {
        readonly Results results;
        int position;

        internal Table(Results results)
        {
            this.results = results;
        }

        public bool EndOfTable { get { return position >= results.Count; } }

        public int GetRowCount()
        {
            return results.Count;
        }

        public Row GetNextRow()
        {
            return EndOfTable ? null : new Row((OutlookItem)results.List[position++]);
        }
    }
}
