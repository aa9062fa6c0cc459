/*
 * Lets the user pick which of the add-in's user groups an Outlook item is published to, kept as
 * semicolon-terminated addresses in the editor's text. Each time the drop-down opens, the popup is
 * refilled with one check box per group address, ticked when the text already holds that address.
 * On close, the text is rebuilt from the ticked boxes and stored on the inspector's current item,
 * or removed from it when empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain;
using Dorsaren.Domain.Group;


namespace Dorsaren.Forms
{
    ///<summary>
    ///  user control used to choose the groups an item is published to
    ///</summary>
    public partial class PublishToGroupComboBox : XtraUserControl
    {
        /// <summary>
        /// Ends every address in the text; parseGroups only finds entries that end with it, and the
        /// closed handler appends it after each address.
        /// </summary>
        private const char _dividerChar = ';';
        /// <summary>
        /// Check boxes form one column starting at (6, 6), each 20 pixels below the last.
        /// </summary>
        private const int _xPos = 6;
        private const int _yPos = 6;
        private const int _yShift = 20;

        private const string groupsAddressesVariableName = "GroupsAddresses";
        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private AddinModule _addinObj;

        public Inspector Inspector
        {
            set { myInspector = value; }
            get { return myInspector; }
        }
        private Inspector myInspector;

        public AddinModule addinObj
        {
            get { return _addinObj; }
            set { _addinObj = value; }
        }


        /// <summary>
        /// Forwards to the editor, so parseGroups and both popup handlers work on the same value.
        /// </summary>
        public override string Text
        {
            get { return publishToGroupEdit.Text; }
            set { publishToGroupEdit.Text = value; }
        }

        public PublishToGroupComboBox()
        {
            InitializeComponent();
        }

        private void publishToGroupEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            log.Info("PopulateGroupsSuggestions entered");

            // No groups can be listed without the add-in; the popup still opens with whatever
            // boxes it held before.
            if (addinObj == null)
            {
                log.Error("addin==null; don't try to pull Groups for publish to group control");
                return;
            }
            int this_yPos = _yPos;
            List<string> groupsToPublish = new List<string>();
            List<string> selectedGroups = parseGroups(this.Text);
            // With no groups the popup is not cleared, so earlier check boxes stay in it.
            if (addinObj.UserGroups != null && addinObj.UserGroups.Children.Count > 0)
            {
                foreach (UserGroup userGroupLevel in addinObj.UserGroups.Children)
                {
                    string groupAddress = userGroupLevel.Group.EmailLink.Address;
                    groupsToPublish.Add(groupAddress);
                }

                publishToGroupPopup.Controls.Clear();
                publishToGroupPopup.SuspendLayout();

                foreach (string s in groupsToPublish)
                {
                    CheckEdit tempCheckBox = new CheckEdit();
                    tempCheckBox.Text = s;
                    tempCheckBox.Checked = selectedGroups.Contains(s);

                    System.Drawing.Size textSize = TextRenderer.MeasureText(tempCheckBox.Text, tempCheckBox.Font);

                    // The measured address width plus 15 pixels; boxes land at y = 6, 26, 46 and
                    // so on.
                    tempCheckBox.Width = textSize.Width + 15;
                    tempCheckBox.Location = new System.Drawing.Point(_xPos, this_yPos);
                    this_yPos += _yShift;
                    publishToGroupPopup.Controls.Add(tempCheckBox);
                }
                // Keeps the popup at least the control's width minus 4, e.g. at least 335 for a
                // control 339 wide.
                if (publishToGroupPopup.Width < Width - 4)
                {
                    publishToGroupPopup.Width = Width - 4;
                }

                publishToGroupPopup.ResumeLayout();
            }
        }

        private System.Collections.Generic.List<string> parseGroups(string unparsedString)
        {
            List<string> returnList = new List<string>();
            string regexPattern = @"[\w@._-]+" + _dividerChar;
            Regex myRegex = new Regex(regexPattern);
            MatchCollection myMatches = myRegex.Matches(unparsedString);

            foreach (Match myMatch in myMatches)
            {
                string parsedString = myMatch.Value.Substring(0, myMatch.Value.Length - 1); //pull out the divider character

                returnList.Add(parsedString);
            }

            return returnList;
        }

        private void PersistGroupsAddresses()
        {
            log.Info("PersistGroupsAddresses entered");

            if (Inspector != null)
            {
                object item = null;
                try
                {
                    item = Inspector.CurrentItem;

                    // Trim keeps whitespace-only text from being stored; otherwise the text,
                    // trailing "; " included, is written as a PT_STRING8 property.
                    if (!string.IsNullOrEmpty(publishToGroupEdit.Text.Trim()))
                    {
                        MAPIProperty.OLAddDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.GroupAddresses,
                                                            MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8,
                                                            publishToGroupEdit.Text);
                        log.Info("Groups persisted to the item: " + publishToGroupEdit.Text);
                    }
                    else
                    {
                        // An empty choice removes the property rather than storing an empty
                        // string.
                        MAPIProperty.OLRemoveDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.GroupAddresses,
                                                               MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
                    }
                }
                finally
                {
                    // Released even when writing the property throws.
                    Utils.ReleaseCOMIfNotNull(item);
                }
            }
        }

        private void publishToGroupEdit_Closed(object sender, ClosedEventArgs e)
        {
            PopupContainerEdit editObject = sender as PopupContainerEdit;
            // Rebuilt only from ticked boxes, in popup order, so addresses typed without a
            // matching box are dropped.
            editObject.Text = "";
            System.Windows.Forms.Control.ControlCollection myControlCollection = publishToGroupPopup.Controls;
            List<Dorsaren.Domain.Group.Group> temporaryGroupsList = new List<Dorsaren.Domain.Group.Group>();
            foreach (System.Windows.Forms.Control c in myControlCollection)
            {
                if (c is CheckEdit)
                {
                    CheckEdit checkBoxControl = c as CheckEdit;
                    if (checkBoxControl.Checked)
                    {
                        editObject.Text += string.Format("{0}{1} ", checkBoxControl.Text, _dividerChar);
                        Dorsaren.Domain.Group.Group tempGroup = new Dorsaren.Domain.Group.Group();
                        tempGroup.EmailLink = new MailLink(checkBoxControl.Text);
                        temporaryGroupsList.Add(tempGroup);
                    }
                }
            }

            // Runs on every close, whether or not the selection changed.
            PersistGroupsAddresses();
        }
    }
}
