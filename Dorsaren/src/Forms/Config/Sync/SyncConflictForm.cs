using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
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
        private readonly List<KeyValuePair<int, string>> resolutions;

        public SyncConflictForm()
        {
            InitializeComponent();
            columnResolution.DataSource = resolutions = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(0, "Skip for now"),
                new KeyValuePair<int, string>(1, "Keep my copy"),
                new KeyValuePair<int, string>(2, "Use the server copy")
            };
            columnResolution.ValueMember = "Key";
            columnResolution.DisplayMember = "Value";
            gridConflicts.EditingControlShowing += gridConflicts_EditingControlShowing;
            gridConflicts.CellFormatting += gridConflicts_CellFormatting;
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
        /// A choice made in the drop-down goes into its item at once: the grid's combo cell does
        /// not turn the text it shows back into the resolution when the edit ends.
        /// </summary>
        private void gridConflicts_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox combo = e.Control as ComboBox;
            if (combo != null)
            {
                // The grid keeps one drop-down for all its rows.
                combo.SelectionChangeCommitted -= combo_SelectionChangeCommitted;
                combo.SelectionChangeCommitted += combo_SelectionChangeCommitted;
            }
        }

        private void combo_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            gridConflicts.CurrentCell.Value = ((ComboBox)sender).SelectedValue;
        }

        /// <summary>
        /// The cell shows the resolution's text, not its number.
        /// </summary>
        private void gridConflicts_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == columnResolution.Index && e.Value is int)
            {
                e.Value = resolutions[(int)e.Value].Value;
                e.FormattingApplied = true;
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
