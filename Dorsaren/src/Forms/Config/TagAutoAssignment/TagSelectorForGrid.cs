/*
 * A DevExpress TextEdit whose editing is done by a hosted TagTextBoxSelector, placed in a docked
 * panel next to a lightning icon. The static constructor registers the matching repository item
 * before the type is first used. Recognized tag changes refresh a cached actions preview, which
 * controls the icon's visibility and its hover hint. Losing focus turns unrecognized tags into
 * personal tags and hands a copy of the recognized ones to Properties.OnLostFocus. Enter runs the
 * same personal tag step with the lost focus handler detached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using log4net;

using Dorsaren.Domain;
using Dorsaren.Domain.Tagging;
using DevExpress.Utils;
using Dorsaren.Properties;

namespace Dorsaren.Forms.Config.TagAutoAssignment
{
    public class TagSelectorForGrid : TextEdit
    {
        private static readonly ILog log;
        private TagTextBoxSelector tagSelector = new TagTextBoxSelector();
        private PictureBox actionsIcon;
        /// <summary>
        /// Text of the last actions preview, shown after a prefix in the hover hint. It stays empty
        /// until a recognized tag change occurs.
        /// </summary>
        private string actionsPreviewCache = string.Empty;
        private ToolTipController toolTipController = new ToolTipController();

        public override string EditorTypeName { get { return "TagSelectorForGrid"; } }

        /// <summary>
        /// Overridden empty so the base editor's mask box is never created; tagSelector takes all
        /// text entry instead.
        /// </summary>
        protected override void CreateMaskBox() { }
        static TagSelectorForGrid()
        {
            log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            // Runs once for the type, before any instance exists, so the custom repository item is
            // registered before the editor is first used.
            RepositoryItemTagSelectorForGrid.RegisterCustomEdit();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTagSelectorForGrid Properties
        {
            // Returns null if the base properties are not a RepositoryItemTagSelectorForGrid.
            get { return base.Properties as RepositoryItemTagSelectorForGrid; }

        }
        
        public TagSelectorForGrid()
        {
            Panel panel = new Panel();
            panel.Padding = new Padding(2, 2, 0, 0); ;
            Controls.Add(panel);
            panel.Dock = DockStyle.Fill;
            actionsIcon = GetActionsIcon();
            actionsIcon.Size = new Size(20, 20);
            // Positions are computed from the panel's size at construction. The anchors keep the
            // icon at the bottom right and stretch the selector as the panel resizes.
            actionsIcon.Location = new Point(panel.Width - actionsIcon.Size.Width, 1);
            actionsIcon.MouseHover += new EventHandler(actionsIcon_MouseHover);
            tagSelector.Click += new EventHandler(tagSelector_Click);
            tagSelector.BorderStyle = BorderStyle.None;
            tagSelector.Location = new Point(2, 1);
            tagSelector.Size = new Size(panel.Size.Width - actionsIcon.Width - 2, panel.Height);
            tagSelector.Font = Properties.Font;
            tagSelector.LostFocusEx += new EventHandler(tagSelector_LostFocusEx);
            tagSelector.TagsChanged += new TagsChangedEventHandler(tagSelector_TagsChanged);
            tagSelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            // Caps the suggestion list at 50 entries.
            tagSelector.MaxShownSuggestions = 50;
            tagSelector.EnterKeyPressed += new EventHandler(tagSelector_EnterKeyPressed);
            tagSelector.Font = new Font("Tahoma", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            
            panel.Controls.Add(tagSelector);
            panel.Controls.Add(actionsIcon);
            panel.BringToFront();
            actionsIcon.BringToFront();
            tagSelector.BringToFront();
        }

        /// <summary>
        /// The lost focus handler is detached while personal tags are created, so a focus change
        /// during that step does not run tagSelector_LostFocusEx and push tags mid-way. It is
        /// reattached afterwards.
        /// </summary>
        private void tagSelector_EnterKeyPressed(object sender, EventArgs e)
        {
            DisableLostFocus();
            PersonalTagsCreator personalTagsCreator = new PersonalTagsCreator(tagSelector, Properties.PersonalTags);
            personalTagsCreator.AddAllUnrecognizedTagsToPersonalTags();
            EnableLostFocus();
            
        }

        private void tagSelector_Click(object sender, EventArgs e)
        {
            Properties.OnClick();
        }

        private PictureBox GetActionsIcon()
        {
            return new PictureBox()
                    {
                        Image = Resources.lightning,
                        Margin = new Padding(0),
                        Name = "actionsIcon",
                        SizeMode = PictureBoxSizeMode.CenterImage,
                        TabIndex = 9,
                        TabStop = false,
                        Visible = false,
                        Anchor = AnchorStyles.Bottom | AnchorStyles.Right
                    };


        }

        void actionsIcon_MouseHover(object sender, EventArgs e)
        {
            toolTipController.ShowHint(Resources.TagSelectorForGrid_TagActionsPrefix + actionsPreviewCache);
        }

        void tagSelector_TagsChanged(object sender, TagsChangedEventArgs e)
        {
            // Changes that touch no recognized tag keep the current preview and icon as they are.
            if (!e.HasRecognizedTagChanges)
            {
                return;
            }

            // The icon is shown only when the preview for the recognized tags is non-empty.
            this.actionsPreviewCache = TagActions.ActionsPreview(e.RecognizedTags);

            if (string.IsNullOrEmpty(actionsPreviewCache))
            {
                actionsIcon.Visible = false;
            }
            else
            {
                actionsIcon.Visible = true;
            }
        }

        private void tagSelector_LostFocusEx(object sender, EventArgs e)
        {
            PersonalTagsCreator personalTagsCreator = new PersonalTagsCreator(tagSelector, Properties.PersonalTags);
            personalTagsCreator.AddAllUnrecognizedTagsToPersonalTags();

            // Copied into a new list before it is passed on to Properties.OnLostFocus.
            List<Tag> selectedTags = new List<Tag>(tagSelector.RecognizedTags);
            Properties.OnLostFocus(selectedTags);
        }

        /// <summary>
        /// Each name is followed by the first entry of Tagger.TagSeparators and a space. For tags a
        /// and b this gives a, separator, space, b, separator, space. Suggestions are loaded before
        /// the text is set, and an empty list hides the icon. A null list skips all of this, but
        /// focus is still moved.
        /// </summary>
        public void LoadTags(List<Tag> tags)
        {
            if (tags != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (Tag tag in tags)
                {
                    sb.Append(tag.Name);
                    sb.Append(Tagger.TagSeparators[0]);
                    sb.Append(" ");
                }

                tagSelector.LoadSuggestions(Properties.AllBundles);
                var text = sb.ToString();
                tagSelector.Text = text;
                if (string.IsNullOrEmpty(text))
                {
                    actionsIcon.Visible = false;
                }
            }


            tagSelector.Focus();
            tagSelector.BringToFront();
        }

        /// <summary>
        /// Focus given to the editor is passed straight to the hosted selector, and the base
        /// handler is not called.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            tagSelector.Focus();
        }

        

        private void DisableLostFocus()
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            tagSelector.LostFocusEx -= new EventHandler(tagSelector_LostFocusEx);
        }

        private void EnableLostFocus()
        {
            tagSelector.LostFocusEx += new EventHandler(tagSelector_LostFocusEx);
        }

        

    }
}
