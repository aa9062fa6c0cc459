// Stands in for Redemption's MAPITable (the Outlook/MAPI library): the items of a folder as rows of the chosen
// columns, read one row at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MyMAPITable")]
    public class MAPITable
    {
        private readonly List<RDOMail> rows;
        private string[] columns = new string[0];
        private int position;

        public MAPITable()
        {
            rows = new List<RDOMail>();
        }

        internal MAPITable(Outlook.MAPIFolder folder)
        {
            rows = folder.Items.Cast<Outlook.OutlookItem>().Select(item => RDOMail.Of(item)).ToList();
        }

        /// <summary>Comma separated property names, e.g. "EntryID, Categories".</summary>
        public string Columns
        {
            set { columns = value.Split(',').Select(c => c.Trim()).ToArray(); }
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        public void GoToFirst()
        {
            position = 0;
        }

        /// <summary>The values of the current row in column order, moving on to the next row; null past the end.</summary>
        public object GetRow()
        {
            if (position >= rows.Count)
            {
                return null;
            }
            RDOMail row = rows[position++];
            return Array.ConvertAll(columns, row.PropertyValue);
        }
    }
}
