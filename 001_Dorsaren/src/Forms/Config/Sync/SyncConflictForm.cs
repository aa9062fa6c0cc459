using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Dorsaren.Model.Config.Sync;

namespace Dorsaren.Forms.Config.Sync
{
    /// <summary>
    /// Lists the configurations whose local and server copies both changed and lets the user pick,
    /// for each, which copy wins. The choice is written to SyncConflictItem.Resolution: 1 keeps the
    /// local copy, 2 takes the server copy, 0 leaves the item out of this sync.
    /// </summary>
    public partial class SyncConflictForm : XtraForm
    {
        private BindingList<SyncConflictItem> conflictItems;

        public SyncConflictForm()
        {
            InitializeComponent();
            columnResolution.DataSource = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(0, "Skip for now"),
                new KeyValuePair<int, string>(1, "Keep my copy"),
                new KeyValuePair<int, string>(2, "Use the server copy")
            };
            columnResolution.ValueMember = "Key";
            columnResolution.DisplayMember = "Value";
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<SyncConflictItem> ConflictItems
        {
            get { return conflictItems; }
            set
            {
                conflictItems = value;
                gridConflicts.DataSource = conflictItems;
            }
        }

        /// <summary>
        /// A choice still being edited in the grid is committed before the dialog returns OK.
        /// </summary>
        private void simpleButtonOK_Click(object sender, System.EventArgs e)
        {
            gridConflicts.EndEdit();
        }
    }
}
