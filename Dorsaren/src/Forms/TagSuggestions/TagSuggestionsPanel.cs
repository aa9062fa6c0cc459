using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Domain.Suggestions;

namespace Dorsaren.Forms.TagSuggestions
{
    /// <summary>
    /// The suggested tags as links: clicking one raises TagsClicked with its tags. Links below
    /// refresh the suggestions, show more of them or close the panel; notices say when suggestions
    /// need the Professional edition or Windows Desktop Search.
    /// </summary>
    public partial class TagSuggestionsPanel : XtraUserControl
    {
        private bool enableProEditionRestriction;
        private bool addedSecondarySuggestions;
        private WdsInstallState wdsState;

        public event EventHandler RefreshClicked;
        public event EventHandler ShowMoreClicked;
        public event EventHandler CloseClicked;
        public event TagsInteractedEventHandler TagsClicked;

        public TagSuggestionsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True shows the Professional-edition notice instead of suggestions.
        /// </summary>
        public bool EnableProEditionRestriction
        {
            get { return enableProEditionRestriction; }
            set
            {
                enableProEditionRestriction = value;
                labelControlProOnly.Visible = value;
                flowLayoutSuggestions.Visible = !value;
            }
        }

        public bool ShowCloseButton
        {
            get { return linkLabelClose.Visible; }
            set { linkLabelClose.Visible = value; }
        }

        /// <summary>
        /// Set once the most used tags were added.
        /// </summary>
        public bool AddedPrimarySuggestions { get; set; }

        /// <summary>
        /// Set once the rule and content suggestions were added; "show more" has nothing left then.
        /// </summary>
        public bool AddedSecondarySuggestions
        {
            get { return addedSecondarySuggestions; }
            set
            {
                addedSecondarySuggestions = value;
                linkLabelShowMore.Enabled = !value;
            }
        }

        /// <summary>
        /// Shows a notice, linked to the help page, while desktop search cannot be used.
        /// </summary>
        public WdsInstallState WdsState
        {
            set
            {
                wdsState = value;
                linkLabelWds.Visible = value != null && !value.Available;
            }
        }

        public void ClearAllSuggestions()
        {
            flowLayoutSuggestions.SuspendLayout();
            for (int index = flowLayoutSuggestions.Controls.Count - 1; index >= 0; index--)
            {
                flowLayoutSuggestions.Controls[index].Dispose();
            }
            flowLayoutSuggestions.ResumeLayout(true);
            AddedPrimarySuggestions = false;
            AddedSecondarySuggestions = false;
        }

        public void BeginUpdateWithoutClearingControls()
        {
            flowLayoutSuggestions.SuspendLayout();
        }

        public void EndUpdateWithoutClearingControls()
        {
            flowLayoutSuggestions.ResumeLayout(true);
        }

        /// <summary>
        /// The most used tags, heaviest first as the set is ordered; a null set adds nothing.
        /// </summary>
        public void Add(C5.TreeSet<WeightedTag> weightedTags)
        {
            if (weightedTags == null)
            {
                return;
            }
            foreach (WeightedTag weightedTag in weightedTags)
            {
                AddLink(weightedTag.Tag.Name, new List<Tag> { weightedTag.Tag });
            }
        }

        /// <summary>
        /// Tags whose auto-assignment rules match the item.
        /// </summary>
        public void Add(List<Tag> tags)
        {
            foreach (Tag tag in tags)
            {
                AddLink(tag.Name, new List<Tag> { tag });
            }
        }

        /// <summary>
        /// Suggestions drawn from the item's content.
        /// </summary>
        public void Add(List<TagSuggestion> suggestions)
        {
            foreach (TagSuggestion suggestion in suggestions)
            {
                AddLink(suggestion.DisplayName, suggestion.Tags);
            }
        }

        /// <summary>
        /// A suggestion already shown is not added twice.
        /// </summary>
        private void AddLink(string text, List<Tag> tags)
        {
            if (flowLayoutSuggestions.Controls.ContainsKey(text))
            {
                return;
            }
            LinkLabel link = new LinkLabel
            {
                AutoSize = true,
                Name = text,
                Text = text,
                Tag = tags,
                Margin = new Padding(2, 1, 2, 1)
            };
            link.LinkClicked += suggestion_LinkClicked;
            flowLayoutSuggestions.Controls.Add(link);
        }

        private void suggestion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (TagsClicked != null)
            {
                TagsClicked(this, new TagsInteractedEventArgs((List<Tag>)((LinkLabel)sender).Tag));
            }
        }

        private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Raise(RefreshClicked);
        }

        private void linkLabelShowMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Raise(ShowMoreClicked);
        }

        private void linkLabelClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Raise(CloseClicked);
        }

        private void linkLabelWds_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (wdsState != null)
            {
                wdsState.ShowWarningPage();
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
