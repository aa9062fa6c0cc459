/*
 * Builds and runs an Outlook explorer command bar with one button per bar tag plus a fixed "Tag
 * Bar" configuration button. The overrides called through TagBarHandlerBase show, hide, clear,
 * fill and refresh the bar. buttonLookup maps each tag name to its button so that refreshes and
 * cleanup can find it. A tag button click assigns or removes that tag, between two calls to the
 * active explorer's tagger model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Dorsaren;
using Dorsaren.Domain;
using Dorsaren.Forms;
using Dorsaren.Model.Tagger;
using Dorsaren.Properties;
using ADXMsoButtonStyle=AddinExpress.MSO.ADXMsoButtonStyle;
using Button = System.Windows.Forms.Button;
using log4net;

namespace Dorsaren {
    public class TagBarHandler : TagBarHandlerBase, ITagBarHandler {
        public TagBarHandler() : base(AddinModule.CurrentInstance as AddinModule)
        {
            addin = AddinModule.CurrentInstance as AddinModule;
            // The bar must exist before PutStaticButtons adds the configuration button to it.
            InitializeComponents();
            PutStaticButtons();
        }

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private AddinExpress.MSO.ADXOlExplorerCommandBar commandBar;
        /// <summary>
        /// ControlTag of the configuration button; CleanupToolbar keeps the button that carries it.
        /// </summary>
        private const string tagBarConfigButtonTag = "0FC11870-1214-4b8b-BC7F-65DBB8CEE9DC";
        private readonly AddinModule addin;
        /// <summary>
        /// Maps tag name to button. Each name must be unique because AddButton uses Add, and
        /// CleanupToolbar removes entries by the button's Tag.
        /// </summary>
        private Dictionary<string, AddinExpress.MSO.ADXCommandBarButton> buttonLookup = new Dictionary<string,ADXCommandBarButton>();

        private void InitializeComponents()
        {
            commandBar = new ADXOlExplorerCommandBar(addin.GetContainer());
            this.commandBar.CommandBarName = Dorsaren.Properties.Resources.TagBar_Name;
            this.commandBar.Position = AddinExpress.MSO.ADXMsoBarPosition.adxMsoBarTop;
            this.commandBar.CommandBarName = Dorsaren.Properties.Resources.Ribbon_Group_TagBar;
            this.commandBar.CommandBarTag = "7AB733DD-4AF3-4308-80BB-5287F563E700";
            // The bar starts disabled and hidden; ShowTagBar and HideTagBar switch it through
            // Enabled, Visible and FolderName.
            this.commandBar.Enabled = false;
            this.commandBar.FolderName = "7AB733DD-4AF3-4308-80BB-5287F563E700";
            this.commandBar.Temporary = true;
            this.commandBar.UpdateCounter = 7;
            this.commandBar.Visible = false;
            this.commandBar.ItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olJournalItem
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olNoteItem
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olPostItem
            | AddinExpress.MSO.ADXOlExplorerItemTypes.olDistributionListItem;
        }

        private void PutStaticButtons()
        {
            Log.Info("PutStaticButtons entered");
            var config = new ADXCommandBarButton();
            config.ImageList = this.addin.imageListForADXCommandBarIcons;
            config.ImageTransparentColor = System.Drawing.Color.White;
            config.Image = 12;
            config.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            config.Caption = "Tag Bar";
            config.Temporary = true;
            config.TooltipText = Dorsaren.Properties.Resources.TagBar_ConfigureButtonToolTip;
            config.ControlTag = tagBarConfigButtonTag;
            config.BeginGroup = true;
            config.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxTagBarConfig_Click);
            this.commandBar.Controls.Add(config);
        }

        private void adxTagBarConfig_Click(object sender) {
            Log.Info("adxTagBarConfig_Click entered");

            //messagebox should be shown only one time
            String text = Resources.EM_TagBarConfiguraionTip_Text;
            String title = Resources.EM_TagBarConfiguraionTip_Title;
            MessageAndProgressForm.ShowIfPropertySet("ShowTagBarConfigurationTip", DialogResultEx.OK, text, title, MessageBoxButtonsEx.OK, MessageBoxIcon.Information);
           
            // The configuration form opens whether or not the tip was shown.
            addin.ExplorerCommandBarHandler.ShowConfigForm();
        }

        public override bool CanReset() {
            return commandBar != null && commandBar.IsConnected;
        }

        protected override void RefreshColoursAndTooltips()
        {
            foreach (var pair in buttonLookup)
            {
                var button = pair.Value;

                //set the button image (tag color)
                RefreshButtonTagColor(button, pair.Key);
                RefreshButtonToolTip(button, pair.Key);
            }
        }

        protected override void HideTagBar()
        {
            commandBar.Visible = false;
            // Besides hiding, FolderName is moved from "*" to a different fixed GUID string;
            // ShowTagBar sets it back to "*".
            commandBar.FolderName = "26E075C5-D0AA-441d-A7FC-36AF4CE97E72";
        }

        protected override void ShowTagBar() {
            commandBar.Enabled = true;
            commandBar.FolderName = "*";
            commandBar.Visible = true;
        }

        protected override void CleanupToolbar()
        {
            Log.Info("RemoveAllTagsFromToolBar");

            // The loop runs once per control present at the start and always reads the control at
            // configTagPosition. Removing a button shifts the next one into that slot, and meeting
            // the configuration button moves the slot past it. Example: [config, A, B] skips
            // config (slot becomes 1), then removes A and B, leaving [config].
            var buttonCount = commandBar.Controls.Count;
            int configTagPosition = 0;
            for (; buttonCount > 0; buttonCount--)
            {
                object button = commandBar.Controls[configTagPosition];

                var controlButton = button as ADXCommandBarButton;
                if (controlButton != null)
                {
                    //do not remove "configure tag bar" button
                    if (!controlButton.ControlTag.Equals(tagBarConfigButtonTag))
                    {
                        commandBar.Controls.Remove(controlButton);
                        buttonLookup.Remove(controlButton.Tag);
                    }
                    else
                    {
                        configTagPosition++;
                    }                    
                }
            }
        }

        protected override void AddButton(BarTag tag)
        {
            var tagButton = AddNewButtonToCommandBar();
            if (tagButton != null)
            {
                tagButton.Tag = tag.Item.Name;
                // Orders 0 to 9 get an & before the digit, making it the access key: order 3 with
                // tag "Urgent" gives "&3. Urgent", while order 12 gives "12. Urgent". The tag name
                // stored in Tag is what button_Click and cleanup use to find the tag.
                var fmt = (tag.Order >= 0) && (tag.Order <= 9) ? "&{0}. {1}" : "{0}. {1}";
                tagButton.Caption = string.Format(fmt, tag.Order, tag.Item.Name);
                tagButton.TooltipText = ToolTipTextForOneTag(tag.Item.Name);
                RefreshButtonTagColor(tagButton, tag.Item.Name);
                tagButton.Click += button_Click;
                buttonLookup.Add(tag.Item.Name, tagButton);
            }
        }

        private AddinExpress.MSO.ADXCommandBarButton AddNewButtonToCommandBar()
        {
            var buttons = commandBar.Controls;
            // Returns null when the collection does not hand back an ADXCommandBarButton, in which
            // case AddButton adds nothing.
            var button = buttons.Add(typeof(AddinExpress.MSO.ADXCommandBarButton)) as AddinExpress.MSO.ADXCommandBarButton;
            if (button != null)
            {
                button.Enabled = true;
                button.BeginGroup = true;
                button.Temporary = true;
                return button;
            }
            return null;
        }

        private void button_Click(object sender)
        {
            var button = sender as ADXCommandBarButton;
            if (button == null) return;

            // The two tagger-model notifications wrap the assign-or-remove step for the tag named
            // in the button's Tag.
            var taggerModel = addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();
            taggerModel.OnTagBarAboutToApplyTags();

            var tagName = button.Tag;

            // ShouldAssignTags chooses between assigning the tag with its actions and removing it.
            if (ShouldAssignTags(tagName))
                AssignTagAndRunActions(tagName);
            else
                RemoveTag(tagName);

            taggerModel.OnTagBarAppliedTags();
        }

        private void RefreshButtonToolTip(ADXCommandBarButton button, string tagName)
        {
            var tooltipText = ToolTipTextForOneTag(tagName);

            if (button.TooltipText != tooltipText)
                button.TooltipText = tooltipText;
        }

        private void RefreshButtonTagColor(AddinExpress.MSO.ADXCommandBarButton button, string tagName)
        {
            if (button == null) return;

            // An index of -1 means no color image, so the image list is dropped and the button
            // shows its caption only. Otherwise the style, image list and image are set only when
            // the index differs from the current image.
            int imageIndex = GetButtonImageIndex(tagName, false);

            if (imageIndex != -1)
            {
                if (imageIndex != button.Image)
                {
                    button.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
                    button.ImageTransparentColor = System.Drawing.Color.White;
                    button.ImageList = this.addin.imageListTagColors;
                    button.Image = imageIndex;
                }
            }
            else
            {
                button.ImageList = null;
                button.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonCaption;
            }
        }
    }
}
