/*
 * Shows the model's subscriptions in a read-only grid bound straight to model.Subscriptions.
 * Because of that binding, a grid row index is also the position in the model's list, and Remove
 * and Copy Feed Address pass the current row index to the model. The model loads once, on the
 * first moment the page has a model and is visible. When the load finishes, the status label shows
 * whether the load failed because no one is signed in.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Config.Subscriptions;
using Dorsaren.Properties;

namespace Dorsaren.Forms.TeamFeedConfig.Subscriptions
{
    /// <summary>
    /// The "Alerts" page of the TeamFeed window: my saved TeamFeed searches, loaded from the server
    /// when the page is first shown. An alert can be removed (when the window is saved) and its
    /// feed address copied.
    /// </summary>
    public partial class SubscriptionsPage : XtraUserControl
    {
        /// <summary>
        /// Used as the IFormatProvider in string.Format to turn a NotifyTypeFlag value into display
        /// text.
        /// </summary>
        private readonly SubscriptionTypeFormatter typeFormatter = new SubscriptionTypeFormatter();
        private SubscriptionsModel model;

        public SubscriptionsPage()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SubscriptionsModel Model
        {
            get { return model; }
            // The handler is assigned rather than added, so it replaces any earlier LoadCompleted
            // handler. A null value throws here. The closing LoadIfShown call makes a page that is
            // already visible load at once instead of waiting for VisibleChanged.
            set
            {
                model = value;
                model.LoadCompleted = model_LoadCompleted;
                gridSubscriptions.DataSource = model.Subscriptions;
                LoadIfShown();
            }
        }

        private void SubscriptionsPage_VisibleChanged(object sender, EventArgs e)
        {
            LoadIfShown();
        }

        private void LoadIfShown()
        {
            // The Initialized check keeps the load to one run, even though both the setter and
            // VisibleChanged call this method.
            if (Visible && model != null && !model.Initialized)
            {
                model.Initialize();
            }
        }

        private void model_LoadCompleted(object sender, LoadFromServerCompletedEventArgs e)
        {
            // This tests one flag: errors that include NotSignedIn show the message even alongside
            // other flags, and any other mix of errors clears the label.
            labelControlStatus.Text = (e.Errors & LoadDataError.NotSignedIn) != 0 ? Resources.Login_NotSignedIn : string.Empty;
        }

        /// <summary>
        /// The delivery type shows by its name, the group by its address.
        /// </summary>
        private void gridSubscriptions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Cells are matched by the runtime type of their value. Any other cell keeps
            // FormattingApplied false and gets the grid's default formatting.
            if (e.Value is Subscription.NotifyTypeFlag)
            {
                e.Value = string.Format(typeFormatter, "{0}", e.Value);
                e.FormattingApplied = true;
            }
            else if (e.Value is MailLink)
            {
                e.Value = ((MailLink)e.Value).Address;
                e.FormattingApplied = true;
            }
        }

        private void simpleButtonRemove_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, and then the click does nothing.
            if (gridSubscriptions.CurrentRow != null)
            {
                model.RemoveSubscription(gridSubscriptions.CurrentRow.Index);
            }
        }

        private void simpleButtonCopyFeedUri_Click(object sender, EventArgs e)
        {
            if (gridSubscriptions.CurrentRow != null)
            {
                Clipboard.SetText(model.GetFeedUri(gridSubscriptions.CurrentRow.Index));
            }
        }
    }
}
