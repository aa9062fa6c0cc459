/*
 * Shows the sync state of a SyncConfigModel in a small strip. The Model setter binds the label
 * text and the visibility of each icon and button to model properties, so the model alone decides
 * which indicator shows. The conflict button opens a modal dialog filled from the model and hands
 * the edited items back only on OK. The cancel button asks the model to stop. Hover handlers give
 * each flat button a border while the pointer is over it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dorsaren.Model.Config.Sync;
namespace Dorsaren.Forms.Config.Sync
{
    /// <summary>
    /// The <see cref="Sync"/> module progress control.
    /// </summary>
    public partial class SyncProgress : UserControl
    {
        /// <summary>
        /// Stays null until Model is assigned; the cancel handler checks for this, the conflict
        /// handler relies on it being set.
        /// </summary>
        private SyncConfigModel model;

        public SyncProgress()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The synchronized resolve conflict button click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void resolveConflictButton_Click(object sender, EventArgs e)
        {
            SyncConflictForm syncConflictForm = new SyncConflictForm();
            // The dialog edits this same list, and ResolveConflicts later receives it through
            // ConflictItems.
            BindingList<SyncConflictItem> syncConflictItems = this.model.GetConflictItems();
            syncConflictForm.ConflictItems = syncConflictItems;
            DialogResult dialogResult = syncConflictForm.ShowDialog();
            // Cancelling or closing the dialog leaves the model untouched, so no conflict is
            // resolved.
            if (dialogResult != DialogResult.OK)
            {
                return;
            }
            this.model.ResolveConflicts(syncConflictForm.ConflictItems);
        }

        /// <summary>
        /// When the cancel button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (this.model != null)
            {
                this.model.CancelSync();
            }
        }

        /// <summary>
        /// Hidden keeps the designer from writing the model into InitializeComponent; it is
        /// assigned at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SyncConfigModel Model
        {
            get
            {
                return this.model;
            }
            set
            {
                // The setter only adds bindings and never removes earlier ones, so each control
                // property gets one binding per assignment.
                this.model = value;
                this.syncProgressStateLabel.DataBindings.Add("Text", this.model, "SyncStatusText");
                this.cancelButton.DataBindings.Add("Visible", this.model, "CancelSyncEnabled");
                // The marquee shares CancelSyncEnabled with the cancel button, so the animation
                // shows exactly while a running sync can be stopped.
                this.syncMarquee.DataBindings.Add("Visible", this.model, "CancelSyncEnabled");
                this.resolveConflictButton.DataBindings.Add("Visible", this.model, "ShowConflictEnabled");
                this.synchronizedButton.DataBindings.Add("Visible", this.model, "SynchronizedEnabled");
                this.errorButton.DataBindings.Add("Visible", this.model, "ErrorEnabled");
                this.notSynchronizedButton.DataBindings.Add("Visible", this.model, "NotSynchronizedEnabled");
            }
        }

        private void resolveConflictButton_MouseEnter(object sender, EventArgs e)
        {
            // Each button starts UltraFlat in the designer; hovering switches to Default to show a
            // border, and the matching MouseLeave handler restores UltraFlat.
            this.resolveConflictButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        }

        private void resolveConflictButton_MouseLeave(object sender, EventArgs e)
        {
            this.resolveConflictButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
        }

        private void notSynchronizedButton_MouseLeave(object sender, EventArgs e)
        {
            this.notSynchronizedButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
        }

        private void notSynchronizedButton_MouseEnter(object sender, EventArgs e)
        {
            this.notSynchronizedButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        }

        private void cancelButton_MouseEnter(object sender, EventArgs e)
        {
            this.cancelButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        }

        private void cancelButton_MouseLeave(object sender, EventArgs e)
        {
            this.cancelButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
        }

        private void errorButton_MouseLeave(object sender, EventArgs e)
        {
            this.errorButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
        }

        private void errorButton_MouseEnter(object sender, EventArgs e)
        {
            this.errorButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        }
    }
}
