/*
 * Hosts a tag tree control and a tag properties panel side by side, with a button bar whose clicks
 * are each forwarded to one method on the tree control. The constructor wires the tree's selection
 * events to the properties panel and the panel's property-change events back to a tree refresh, so
 * edits in either pane keep the other current. A configuration assigned to this control is passed
 * on to both children, and colors from the shared color scheme are applied when the control loads.
 */
using DevExpress.XtraEditors;

using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Forms.Config.Tags;
using Dorsaren.Forms.Controls;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;

namespace Dorsaren.Forms.Config
{
    public partial class TagsConfigContent : XtraUserControl
    {   
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds the last non-null configuration assigned; the same object is handed to both child
        /// controls.
        /// </summary>
        private MasterConfiguration masterConfiguration;

        public TagsConfigContent()
        {
            InitializeComponent();
            // On Load, colors from ColorScheme replace the fixed header and border colors set by
            // the designer.
            Load += TagsConfigContent_Load;
            tagBundler.TagSelected += tagBundler31_TagSelected;
            tagBundler.SelectionChanged += tagBundler31_SelectionChanged;
            tagProperties.PropertyChanged += tagProperties_PropertyChanged;
        }

        void TagsConfigContent_Load(object sender, System.EventArgs e)
        {
            ColorScheme.ApplyColorToGradientPanel(panelTagsHeader,false);
            ColorScheme.ApplyBackgroundImageForPanelHeight26(panelControlButtonBar);
            panelControlButtonBorder.Appearance.BorderColor = ColorScheme.GetBorderColor();
            // The tags panel takes the border color just assigned to the button border panel, so
            // both outlines match.
            panelTags.Appearance.BorderColor = panelControlButtonBorder.Appearance.BorderColor;
        }


        public MasterConfiguration MasterConfiguration
        {
            get { return masterConfiguration; }
            // A null value is ignored, so the previous configuration and the children's references
            // stay in place.
            set {
                if (value != null)
                {
                    masterConfiguration = value;
                    tagProperties.MasterConfiguration = masterConfiguration;
                    tagBundler.MasterConfiguration = masterConfiguration;
                }
            }
        }

        /// <summary>
        /// Write-only; a null memento is ignored and a non-null one goes only to the properties
        /// panel.
        /// </summary>
        public IUserSettingsMemento UserSettingsMemento
        {
            set
            {
                if (value != null)
                {
                    tagProperties.UserSettingsMemento = value;
                }
            }
        }


        public ICancellable Cancellable
        {
            // Passed straight to the tree control, null included, unlike the other setters which
            // skip null.
            set { tagBundler.Cancellable = value; }
        }

        #region treelist event handlers

        /// <summary>
        /// Refreshes the whole tree on any property change, whatever property name the event
        /// carries.
        /// </summary>
        void tagProperties_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //pick up the new tagname if it has been changed and refresh the treelist
            tagBundler.Refresh();

        }

        /// <summary>
        /// Runs on each selection change: rename is enabled only when a single tag is selected, and
        /// then the properties panel is either cleared and disabled or enabled and filled with
        /// every selected tag.
        /// </summary>
        void tagBundler31_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // toggle rename button if only one tag has been selected
            dorsarenSimpleButtonRenameTag.Enabled = !tagBundler.MultipleSelection;

            // always load tags if more than one tag has been selected,
            // or clear and toggle off if new tag template or top-level category has been selected
            if (tagBundler.AnyBundleRootOrNewTagTempleateSelected())
            {
                // An empty tag name clears the panel before it is disabled.
                tagProperties.LoadTagProperties("");
                tagProperties.ToggleTagPropertiesEnabled(false);
            }
            else
            {
                // The panel is enabled first and then loaded with all tags carried in the event
                // args.
                tagProperties.ToggleTagPropertiesEnabled(true);
                tagProperties.LoadTagsProperties(args.SelectedTags);
            }
        }

        void tagBundler31_TagSelected(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Looks up settings by tag name through the MasterConfiguration property, so a
        /// configuration must have been assigned before this is called.
        /// </summary>
        private TagSettings GetTagSettingsObj(string selectedTag)
        {
            return MasterConfiguration.UserConfiguration.AllTagsSettings[selectedTag];
        }
        #endregion

        #region Button Events
        /// <summary>
        /// This and the following button handlers delegate entirely to the tree control, which acts
        /// on its own current selection.
        /// </summary>
        private void dorsarenSimpleButtonDeleteTag_Click(object sender, System.EventArgs e)
        {
            tagBundler.RemoveSelectedTags();           
        }

        private void dorsarenSimpleButtonAddTag_Click(object sender, System.EventArgs e)
        {
            tagBundler.AddTag();
        }

        private void dorsarenSimpleButtonAddChildTag_Click(object sender, System.EventArgs e)
        {
            tagBundler.AddChildTag();
        }

        private void dorsarenSimpleButtonRenameTag_Click(object sender, System.EventArgs e)
        {
            tagBundler.RenameSelectedTag();
        }

        private void dorsarenSimpleButtonUp_Click(object sender, System.EventArgs e)
        {
            tagBundler.MoveSelectedTagUp();
        }

        private void dorsarenSimpleButtonDown_Click(object sender, System.EventArgs e)
        {
            tagBundler.MoveSelectedTagDown();
        }

        private void dorsarenSimpleButtonDeleteTagAndAllChildTags_Click(object sender, System.EventArgs e)
        {
            tagBundler.RemoveSelectedTagsAndAllChildTags();
        }

        private void dorsarenSimpleButtonSearchTag_Click(object sender, System.EventArgs e)
        {
            // No search runs when nothing is selected or when the selected tag equals the literal
            // "*P*"; otherwise the tree control performs the search.
            if(tagBundler.SelectedTag==null || tagBundler.SelectedTag == "*P*")
            {
                return;
            }
            
            tagBundler.SearchForTags();
        }

        private void dorsarenSimpleButtonExpandAll_Click(object sender, System.EventArgs e)
        {
            tagBundler.ExpandAll();
        }

        private void dorsarenSimpleButtonCollapseAll_Click(object sender, System.EventArgs e)
        {
            tagBundler.CollapseAll();
        }       
        
        #endregion

    }
}
