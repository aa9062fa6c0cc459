/*
 * Edits a subscription model in a dialog: the Model setter copies name, description, delivery type
 * and group list into the editors, the handlers write edits back to the model and refresh the feed
 * address, and OK checks name and group before calling Save and closing the parent form with OK.
 * Model must be set before any editor event fires, because every handler reads it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Search;
using Dorsaren.Properties;

namespace Dorsaren.Forms.Search
{
    /// <summary>
    /// "New TeamFeed Alert": names the current search, picks the group it runs over and how new
    /// results are delivered; OK saves it on the server.
    /// </summary>
    public partial class CreateSubscription : XtraUserControl
    {
        /// <summary>
        /// The delivery choices, in the order of the combo box items.
        /// </summary>
        private static readonly Subscription.NotifyTypeFlag[] notifyTypes =
        {
            Subscription.NotifyTypeFlag.RSS,
            Subscription.NotifyTypeFlag.Mail,
            Subscription.NotifyTypeFlag.Digest,
            Subscription.NotifyTypeFlag.Web
        };

        private CreateSubscriptionModel model;

        public CreateSubscription()
        {
            InitializeComponent();
            // Items are added in the same order as notifyTypes, since a combo position is used as
            // an index into that array.
            comboBoxEditDelivery.Properties.Items.Add(Resources.Subscription_Type_RSS);
            comboBoxEditDelivery.Properties.Items.Add(Resources.Subscription_Type_Mail);
            comboBoxEditDelivery.Properties.Items.Add(Resources.Subscription_Type_Digest);
            comboBoxEditDelivery.Properties.Items.Add(Resources.Subscription_Type_Web);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CreateSubscriptionModel Model
        {
            set
            {
                // Assigned first because setting the editors below raises their change handlers,
                // which read model.
                model = value;
                textEditName.Text = model.SubscriptionName;
                textEditDescription.Text = model.SearchDescription;
                // A type missing from notifyTypes gives -1, which leaves no delivery selected.
                comboBoxEditDelivery.SelectedIndex = Array.IndexOf(notifyTypes, model.NotifyType);
                foreach (UserGroup userGroup in model.UserGroups.Children)
                {
                    comboBoxEditGroup.Properties.Items.Add(userGroup.Group);
                    if (userGroup.Group.Equals(model.Group))
                    {
                        // The group was just added, so Count - 1 is its index; if no group
                        // matches, none is selected and OK later asks for one.
                        comboBoxEditGroup.SelectedIndex = comboBoxEditGroup.Properties.Items.Count - 1;
                    }
                }
                UpdateFeedUri();
            }
        }

        private void textEditName_EditValueChanged(object sender, EventArgs e)
        {
            model.SubscriptionName = textEditName.Text;
            UpdateFeedUri();
        }

        private void comboBoxEditDelivery_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the -1 index a cleared selection produces, which would be out of range for
            // notifyTypes.
            if (comboBoxEditDelivery.SelectedIndex >= 0)
            {
                model.NotifyTypeCode = (int)notifyTypes[comboBoxEditDelivery.SelectedIndex];
            }
            UpdateFeedUri();
        }

        /// <summary>
        /// Only an RSS alert has a feed address to copy.
        /// </summary>
        private void UpdateFeedUri()
        {
            labelControlFeedUriValue.Text = model.CopyFeedUriEnabled ? model.FeedUri : string.Empty;
            simpleButtonCopyFeedUri.Enabled = model.CopyFeedUriEnabled;
        }

        private void simpleButtonCopyFeedUri_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(model.FeedUri);
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // A name of only spaces counts as empty, so nothing is saved and focus returns to the
            // name.
            if (string.IsNullOrEmpty(textEditName.Text.Trim()))
            {
                textEditName.Focus();
                return;
            }
            Group group = comboBoxEditGroup.SelectedItem as Group;
            if (group == null)
            {
                comboBoxEditGroup.ErrorText = Resources.EM_TeamFeed_GroupRequired;
                return;
            }
            model.Group = group;
            model.SearchDescription = textEditDescription.Text;
            model.Save();
            // DialogResult is set before Close so the caller sees OK; Cancel closes without
            // setting it.
            ParentForm.DialogResult = DialogResult.OK;
            ParentForm.Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            ParentForm.Close();
        }
    }
}
