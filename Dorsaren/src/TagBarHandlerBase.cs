/*
 * Keeps a tag bar in step with the user's configured toolbar tags and handles tag actions from it;
 * subclasses supply the actual toolbar through the abstract show, hide, clean-up, add-button and
 * refresh members. Each ConfigurationChanged event from the master configuration runs Reset. Reset
 * shows or hides the bar, then either rebuilds all the buttons or only refreshes colours and
 * tooltips, depending on whether the tag list changed. Tags are assigned and removed through the
 * active explorer's tagger model, and tooltips and icons come from each tag's settings.
 */
using System.Collections.Generic;
using System.Reflection;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Model.Tagger;

namespace Dorsaren
{
    public abstract class TagBarHandlerBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The tags the buttons were last built from. Reset compares against this list to choose
        /// between a rebuild and a refresh.
        /// </summary>
        List<BarTag> currentTags = new List<BarTag>();

        AddinModule _addin;

        public abstract bool CanReset();
        protected abstract void RefreshColoursAndTooltips();
        protected abstract void HideTagBar();
        protected abstract void ShowTagBar();
        protected abstract void CleanupToolbar();
        protected abstract void AddButton(BarTag tag);

        protected TagBarHandlerBase(AddinModule addin)
        {
            _addin = addin;
            // Because of this subscription, any configuration change, whatever its source, runs
            // Reset again.
            _addin.MasterConfiguration.ConfigurationChanged += MasterConfigurationTagBarSync;
        }

        private void MasterConfigurationTagBarSync(object sender, System.EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Compares element by element, so order matters: [A, B] against [B, A] counts as different
        /// and forces a rebuild, as does any change in length.
        /// </summary>
        protected bool ContentsDiffer(List<BarTag> currentCollection, List<BarTag> newCollection)
        {
            if (currentCollection.Count != newCollection.Count)
            {
                return true;
            }

            for (int i = 0; i < currentCollection.Count; i++)
            {
                if (!currentCollection[i].Equals(newCollection[i]))
                {
                    return true;
                }
            }

            return false;
        }
        protected bool IsOl2007OrLaterVersion()
        {
            if (_addin == null)
            {
                return false;
            }
            // Outlook 2007 reports major version 12, so 12 and above passes; without an add-in the
            // answer is false.
            return (_addin.OutlookVersion >= 12);
        }

        protected bool ShouldAssignTags(string tagName)
        {
            bool assignTag = true;
            TaggerModel model = _addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();

            if (model != null && model.SelectionTagsLookup != null)
            {
                // Assignment is wanted unless every selected item already has the tag. When no
                // model or lookup is available, the answer is true.
                assignTag = !model.SelectionTagsLookup.IsTagOnAllItems(tagName);
            }
            return assignTag;
        }

        protected void AssignTagAndRunActions(string tag)
        {
            var tags = new List<Tag>
                       {
                           new Tag(tag)
                       };
            // An empty list first and the one-tag list second is the reverse of the order
            // RemoveTag passes them to UpdateItems. Pending actions for the tag are then queued
            // and executed.
            var currentTags = new List<Tag>();
            TaggerModel model = _addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();

            // First update items with the new tag 
            // and call the model to ensure the tags are persisted
            model.UpdateItems(currentTags, tags, null, false);
            model.UpdatePendingTagActions(tags, currentTags);
            model.ExecutePendingTagsActions(true);
        }

        protected void RemoveTag(string tag )
        {
            var tags = new List<Tag>
                       {
                           new Tag(tag)
                       };
            var currentTags = new List<Tag>();
            TaggerModel model = _addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();

            // Only the items are updated here; unlike AssignTagAndRunActions, no tag actions are
            // queued or run.
            model.UpdateItems(tags, currentTags, null, false);
        }

        protected string ToolTipTextForOneTag(string tagName)
        {
            // A tag with no settings gets just its name as its tooltip.
            var tagSettings = _addin.MasterConfiguration.UserConfiguration.AllTagsSettings[tagName];
            if (tagSettings != null)
            {
                // Lines are added in a fixed order: privacy, conversation exemption, semantic
                // marker, pending-action preview, and finally the usage instructions.
                var returnVal = string.Format("{0}", (tagSettings.IsPrivate
                                                          ? Properties.Resources.Tagger_TooltipPrivateWillNotTravel
                                                          : Properties.Resources.Tagger_TooltipPublicWillTravel));
                if (tagSettings.ConversationExemptTagging)
                {
                    returnVal += System.Environment.NewLine + Properties.Resources.Tagger_TooltipExcludedFromConversations;
                }
                if(_addin.MasterConfiguration.AllBundles.IsSemanticTag(tagName))
                {
                    returnVal += System.Environment.NewLine + "(Semantic Tag)";
                }
                var thisTag = new Tag(tagName);
                if (TagActions.HasPendingActions(thisTag))
                {
                    returnVal += System.Environment.NewLine + Properties.Resources.Tagger_TagActionsTagBarPrefix + System.Environment.NewLine + TagActions.ActionsPreview(thisTag);
                }
                return returnVal + System.Environment.NewLine + Properties.Resources.EM_TagToolTipInstructions;
            }
            return tagName;
        }
        
        protected int GetButtonImageIndex(string tagName, bool showNoColourIcon)
        {
            // Stays -1 unless all of these hold: the tag has settings, it has a colour or
            // showNoColourIcon is set, Outlook is version 12 or later, and tag bar colours are on.
            // For example, an uncoloured tag with showNoColourIcon false gets -1.
            int imageIndex = -1;
            var tagSettings = _addin.MasterConfiguration.UserConfiguration.AllTagsSettings[tagName];
            if (tagSettings != null)
            {
                var showColourIcons = _addin.MasterConfiguration.UserConfiguration.ShowTagBarColors;

                if (showNoColourIcon || tagSettings.TagColor != TagColor.None)
                {
                    if (IsOl2007OrLaterVersion())
                    {
                        if (showColourIcons)
                        {
                            imageIndex = TagColorConverter.ColorToImageIndex(tagSettings.TagColor);
                        }
                    }
                }
            }
            return imageIndex;
        }

        protected void Reset()
        {
            Log.Info("Reset entered");
            // When the subclass reports that it cannot reset, neither the bar's visibility nor its
            // buttons change.
            if (!CanReset())
            {
                Log.Debug("TagBar cannot reset");
                return;
            }

            var newTags = _addin.MasterConfiguration.UserConfiguration.ToolBarTags.Datasource;

            // Hide or show the tag bar?
            if (newTags.Count == 0 || !ApplicationConfiguration.GetInstance().ShowTagBar)
            {
                // The bar is hidden when no tags are configured or the application-wide ShowTagBar
                // setting is off, but the buttons are still brought in step below.
                HideTagBar();
            }
            else
            {
                ShowTagBar();
            }

            // Buttons are always rebuilt while colours are off. Otherwise only a changed tag list
            // forces a rebuild, and an unchanged one just refreshes images and tooltips.
            if (!_addin.Configuration.ShowTagBarColors || ContentsDiffer(currentTags, newTags))
            {
                // uh-oh, the contents are different, we must recreate everything
                currentTags.Clear();
                CleanupToolbar();
                foreach (var newTag in newTags)
                {
                    AddButton(newTag);
                }
                // Copies the items into this handler's own list, so a later change to the
                // configuration's list still shows up as a difference on the next Reset.
                currentTags.AddRange(newTags);
            }
            else
            {
                // The contents are the same, we just need to redo the images.
                RefreshColoursAndTooltips();
            }
            return;
        }
    }
}
