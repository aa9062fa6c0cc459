using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Dorsaren.Model.Config.Sync;
using Dorsaren.Model.Config.Tags;

namespace Dorsaren.Forms.Config.Tags
{
    /// <summary>
    /// The status panel showing sync progress.
    /// </summary>
    public partial class TagsStatusPanel : XtraUserControl
    {
        private TagsConfigModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="TagsStatusPanel"/> class.
        /// </summary>
        public TagsStatusPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TagsConfigModel Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
                // Requires a non-null model with a non-null SyncConfigModel.
                syncProgress1.Model = model.SyncConfigModel;
                // Sets the current state at once. The binding below then keeps it in step with
                // SyncInProgress.
                syncProgress1.Visible = model.SyncConfigModel.SyncInProgress;
                // Assign Model only once, because a second call adds another binding for
                // "Visible".
                syncProgress1.DataBindings.Add("Visible", model.SyncConfigModel, "SyncInProgress");
            }
        }
    }
}
