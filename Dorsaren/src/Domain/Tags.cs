using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using AddinExpress.MSO;
using log4net;
using Dorsaren.Domain.OutlookSearch;
using Dorsaren.Domain.Tagging;
using Dorsaren.Forms;
using Dorsaren.Properties;

namespace Dorsaren.Domain
{
    /// <summary>
    /// One owner's tags (the personal tags, other people's tags, or a group's tags), in the order
    /// they were added, with the bundle tree they are shown in and change tracking like
    /// TagsSettings. The static members read and write the tags of an Outlook item, which are its
    /// categories: one string of names joined by the list separator, e.g. "Work, Home".
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://www.vendor.example/dorsaren")]
    public class Tags : IEnumerable<Tag>, IXmlSerializable, INotifyPropertyChanged
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Colour of the Outlook category made for a new tag.
        /// </summary>
        public const TagColor TAG_OL2007_DEFAULT_COLOR = TagColor.Green;

        private readonly List<Tag> tags = new List<Tag>();
        private TagBundleTree tagBundleTree;
        private int localVersion;

        [field: NonSerialized]
        public event Action<Tags, TagEventArgs> TagAdded;
        [field: NonSerialized]
        public event Action<Tags, TagsEventArgs> TagsAdded;
        [field: NonSerialized]
        public event Action<Tags, TagChangeEventArgs> TagChanged;
        [field: NonSerialized]
        public event Action<Tags, TagEventArgs> TagRemoved;
        [field: NonSerialized]
        public event Action<Tags, TagsEventArgs> TagsRemoved;
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #region Collection

        public int Count
        {
            get { return tags.Count; }
        }

        /// <summary>
        /// The bundle tree the tags were last arranged in; null means a flat list.
        /// </summary>
        public TagBundleTree TagBundleTree
        {
            get { return tagBundleTree; }
            set { tagBundleTree = value; }
        }

        /// <summary>
        /// Each change raises the count by one; setting false resets it to 0.
        /// </summary>
        public bool LocallyModified
        {
            get { return localVersion > 0; }
            set
            {
                if (value)
                {
                    localVersion++;
                }
                else
                {
                    localVersion = 0;
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("LocallyModified"));
                }
            }
        }

        public int LocalVersion
        {
            get { return localVersion; }
        }

        public bool Contains(Tag tag)
        {
            return tags.Contains(tag);
        }

        /// <summary>
        /// The tag with the name (case ignored), or null.
        /// </summary>
        public Tag this[string tagName]
        {
            get { return tags.Find(new Tag(tagName).Equals); }
        }

        /// <summary>
        /// A tag already in the collection (names compare ignoring case) is not added twice.
        /// </summary>
        public void Add(Tag tag)
        {
            if (tags.Contains(tag))
            {
                return;
            }
            tags.Add(tag);
            LocallyModified = true;
            if (TagAdded != null)
            {
                TagAdded(this, new TagEventArgs(tag));
            }
        }

        /// <summary>
        /// Adds the tags not in the collection yet, with one TagsAdded event for them all;
        /// updateCategories tells the listeners whether Outlook categories are to be made too.
        /// </summary>
        public void Add(List<Tag> newTags, bool updateCategories)
        {
            List<Tag> added = new List<Tag>();
            foreach (Tag tag in newTags)
            {
                if (!tags.Contains(tag))
                {
                    tags.Add(tag);
                    added.Add(tag);
                }
            }
            if (added.Count == 0)
            {
                return;
            }
            LocallyModified = true;
            if (TagsAdded != null)
            {
                TagsAdded(this, new TagsEventArgs(added, updateCategories));
            }
        }

        public bool Remove(Tag tag)
        {
            if (!tags.Remove(tag))
            {
                return false;
            }
            LocallyModified = true;
            if (TagRemoved != null)
            {
                TagRemoved(this, new TagEventArgs(tag));
            }
            return true;
        }

        /// <summary>
        /// Removes the tags that are in the collection, with one TagsRemoved event for them all.
        /// </summary>
        public void Remove(List<Tag> oldTags)
        {
            List<Tag> removed = new List<Tag>();
            foreach (Tag tag in oldTags)
            {
                if (tags.Remove(tag))
                {
                    removed.Add(tag);
                }
            }
            if (removed.Count == 0)
            {
                return;
            }
            LocallyModified = true;
            if (TagsRemoved != null)
            {
                TagsRemoved(this, new TagsEventArgs(removed, true));
            }
        }

        /// <summary>
        /// Renames oldTag to newTag in place. When newTag is already another tag of the
        /// collection the two are merged: oldTag is dropped (EXISTING_ITEM).
        /// </summary>
        public void Rename(Tag oldTag, Tag newTag)
        {
            int index = tags.IndexOf(oldTag);
            if (index == -1)
            {
                return;
            }
            int existing = tags.IndexOf(newTag);
            TagReplacedFlag replaceType = TagReplacedFlag.NEW_ITEM;
            if (existing == -1 || existing == index)
            {
                tags[index] = newTag;
            }
            else
            {
                tags.RemoveAt(index);
                replaceType = TagReplacedFlag.EXISTING_ITEM;
            }
            LocallyModified = true;
            if (TagChanged != null)
            {
                TagChanged(this, new TagChangeEventArgs(oldTag, newTag, replaceType));
            }
        }

        /// <summary>
        /// Adds to found every tag whose name starts with prefix's name (ignoring case) and that
        /// exclude does not reject.
        /// </summary>
        public void FindTagsBeginningWith(Tag prefix, C5.TreeSet<Tag> found, FindExclusionHandler exclude)
        {
            foreach (Tag tag in tags)
            {
                if (tag.Name.StartsWith(prefix.Name, StringComparison.CurrentCultureIgnoreCase)
                    && (exclude == null || !exclude(tag)))
                {
                    found.Add(tag);
                }
            }
        }

        /// <summary>
        /// Copies the tags, the bundle tree and the local version; handlers are not copied.
        /// </summary>
        public Tags Clone()
        {
            Tags clone = new Tags();
            foreach (Tag tag in tags)
            {
                clone.tags.Add(new Tag(tag.Name));
            }
            if (tagBundleTree != null && tagBundleTree.Root != null)
            {
                clone.tagBundleTree = new TagBundleTree(CopyTreeItem(tagBundleTree.Root, null));
            }
            clone.localVersion = localVersion;
            return clone;
        }

        private static TagBundleTreeItem CopyTreeItem(TagBundleTreeItem item, TagBundleTreeItem parent)
        {
            TagBundleTreeItem copy = new TagBundleTreeItem(parent, item.TagName);
            foreach (TagBundleTreeItem child in item.Children)
            {
                CopyTreeItem(child, copy);
            }
            return copy;
        }

        public IEnumerator<Tag> GetEnumerator()
        {
            return tags.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the Tag elements and the TagBundles element that WriteXml writes. Loading is not a
        /// local change.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            ReadTagElements(reader, delegate(Tag tag)
            {
                if (!tags.Contains(tag))
                {
                    tags.Add(tag);
                }
            }, delegate(XmlReader bundlesReader)
            {
                tagBundleTree = new TagBundleTree();
                tagBundleTree.ReadXml(bundlesReader);
            });
        }

        /// <summary>
        /// Reads the children of the element the reader is on: each Tag element is handed to
        /// addTag, a TagBundles element to readBundles (skipped when that is null), anything else
        /// is skipped.
        /// </summary>
        internal static void ReadTagElements(XmlReader reader, Action<Tag> addTag, Action<XmlReader> readBundles)
        {
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (isEmpty)
            {
                return;
            }
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.LocalName == "Tag")
                {
                    Tag tag = new Tag();
                    tag.ReadXml(reader);
                    addTag(tag);
                }
                else if (reader.LocalName == "TagBundles" && readBundles != null)
                {
                    readBundles(reader);
                }
                else
                {
                    reader.Skip();
                }
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (Tag tag in tags)
            {
                tag.WriteXml(writer);
            }
            if (tagBundleTree != null)
            {
                tagBundleTree.WriteXml(writer);
            }
        }

        #endregion

        #region Tags of an Outlook item

        /// <summary>
        /// The item's categories string, or an empty string when it has none.
        /// </summary>
        public static string GetTagsFromItem(object item)
        {
            if (item == null)
            {
                return string.Empty;
            }
            return Utils.OLLateBoundPropertyGetHelper(item, "Categories") as string ?? string.Empty;
        }

        public static void SetTagsToItem(object item, string tags)
        {
            Utils.OLLateBoundPropertySetHelper(item, "Categories", tags ?? string.Empty);
        }

        public static void AddTagsToItem(object item, string tags)
        {
            AddTagsToItem(item, Split(tags, Tagger.TagSeparators));
        }

        /// <summary>
        /// Appends the tags the item does not have yet; the item is left untouched when it has
        /// them all.
        /// </summary>
        public static void AddTagsToItem(object item, List<Tag> tags)
        {
            List<Tag> itemTags = Split(GetTagsFromItem(item), Tagger.TagSeparators);
            int count = itemTags.Count;
            AddMissing(itemTags, tags);
            if (itemTags.Count != count)
            {
                SetTagsToItem(item, Join(itemTags, Tagger.TagSeparators));
            }
        }

        public static void RemoveTagsFromItem(object item, string tags)
        {
            RemoveTagsFromItem(item, Split(tags, Tagger.TagSeparators));
        }

        public static void RemoveTagsFromItem(object item, List<Tag> tags)
        {
            List<Tag> itemTags = Split(GetTagsFromItem(item), Tagger.TagSeparators);
            if (tags != null && itemTags.RemoveAll(tags.Contains) > 0)
            {
                SetTagsToItem(item, Join(itemTags, Tagger.TagSeparators));
            }
        }

        /// <summary>
        /// Puts newTag where oldTag stands in the item's tags; when the item has newTag already,
        /// oldTag is only removed.
        /// </summary>
        public static void ReplaceTagOnItem(object item, Tag oldTag, Tag newTag)
        {
            List<Tag> itemTags = Split(GetTagsFromItem(item), Tagger.TagSeparators);
            int index = itemTags.IndexOf(oldTag);
            if (index == -1)
            {
                return;
            }
            itemTags.RemoveAt(index);
            if (!itemTags.Contains(newTag))
            {
                itemTags.Insert(index, newTag);
            }
            SetTagsToItem(item, Join(itemTags, Tagger.TagSeparators));
        }

        #endregion

        #region Tag strings

        /// <summary>
        /// Splits a tags string at any of the separator characters; names are trimmed and empty
        /// names dropped.
        /// </summary>
        public static List<Tag> Split(string tags, string separators)
        {
            List<Tag> result = new List<Tag>();
            if (string.IsNullOrEmpty(tags))
            {
                return result;
            }
            foreach (string name in tags.Split(separators.ToCharArray()))
            {
                string trimmed = name.Trim();
                if (trimmed.Length > 0)
                {
                    result.Add(new Tag(trimmed));
                }
            }
            return result;
        }

        /// <summary>
        /// Joins the names with the first separator and a space, as Outlook writes categories.
        /// </summary>
        public static string Join(IEnumerable<Tag> tags, string separators)
        {
            if (tags == null)
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            foreach (Tag tag in tags)
            {
                if (builder.Length > 0)
                {
                    builder.Append(separators[0]).Append(' ');
                }
                builder.Append(tag.Name);
            }
            return builder.ToString();
        }

        /// <summary>
        /// The tags of both strings, first's first, each once.
        /// </summary>
        public static string Merge(string first, string second)
        {
            List<Tag> merged = Split(first, Tagger.TagSeparators);
            AddMissing(merged, Split(second, Tagger.TagSeparators));
            return Join(merged, Tagger.TagSeparators);
        }

        private static void AddMissing(List<Tag> target, IEnumerable<Tag> tags)
        {
            if (tags == null)
            {
                return;
            }
            foreach (Tag tag in tags)
            {
                if (!target.Contains(tag))
                {
                    target.Add(tag);
                }
            }
        }

        /// <summary>
        /// The tags that may be given to a whole conversation: all but those whose settings exempt
        /// them from conversation tagging. hasExemptTags is set when any was left out; a null
        /// list gives null.
        /// </summary>
        public static List<Tag> FilterConversationTags(List<Tag> tags, ref bool hasExemptTags)
        {
            if (tags == null)
            {
                return null;
            }
            List<Tag> result = new List<Tag>();
            foreach (Tag tag in tags)
            {
                if (IsConversationExempt(tag))
                {
                    hasExemptTags = true;
                }
                else
                {
                    result.Add(tag);
                }
            }
            return result;
        }

        /// <summary>
        /// The tags of the string that are exempt from conversation tagging.
        /// </summary>
        public static string ExtractConversationExemptTags(string tags)
        {
            List<Tag> exempt = Split(tags, Tagger.TagSeparators).FindAll(IsConversationExempt);
            return Join(exempt, Tagger.TagSeparators);
        }

        private static bool IsConversationExempt(Tag tag)
        {
            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
            TagSettings settings = module.MasterConfiguration.UserConfiguration.AllTagsSettings.SettingsForTag(tag.Name);
            return settings != null && settings.ConversationExemptTagging;
        }

        /// <summary>
        /// The tags string an item has after tagging: with applyAllTags the given full list
        /// (keeping the existing exempt tags when asked), otherwise the existing tags plus added
        /// minus removed.
        /// </summary>
        public static string FormatTagsString(string existingTags, List<Tag> addedTags, List<Tag> removedTags,
            List<Tag> allTags, bool applyAllTags, bool keepExistingConversationExemptTags)
        {
            if (applyAllTags)
            {
                string all = Join(allTags, Tagger.TagSeparators);
                return keepExistingConversationExemptTags ? Merge(ExtractConversationExemptTags(existingTags), all) : all;
            }
            List<Tag> result = Split(existingTags, Tagger.TagSeparators);
            AddMissing(result, addedTags);
            if (removedTags != null)
            {
                result.RemoveAll(removedTags.Contains);
            }
            return Join(result, Tagger.TagSeparators);
        }

        #endregion

        #region Patterns

        /// <summary>
        /// Finds the tag name in free text as a whole word, e.g. "work" in "at work." but not in
        /// "homework".
        /// </summary>
        public static string GetSearchTagNameInTextPattern(string tagName)
        {
            return @"(?<!\w)" + Regex.Escape(tagName) + @"(?!\w)";
        }

        /// <summary>
        /// Finds the tag name as a whole entry of a tags string separated by the given characters.
        /// </summary>
        public static string GetTagNameSearchPattern(string tagName, string separators)
        {
            string separatorClass = CharacterClass(separators.ToCharArray());
            return "(^|[" + separatorClass + @"])\s*" + Regex.Escape(tagName) + @"\s*([" + separatorClass + "]|$)";
        }

        /// <summary>
        /// Matches each entry of a tags string from its first non-blank character up to and
        /// including the divider after it.
        /// </summary>
        public static string GetTagNameSplitPattern(char[] dividers)
        {
            string dividerClass = CharacterClass(dividers);
            return @"[^\s" + dividerClass + "][^" + dividerClass + "]*[" + dividerClass + "]?";
        }

        private static string CharacterClass(char[] chars)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in chars)
            {
                if (!char.IsLetterOrDigit(c))
                {
                    builder.Append('\\');
                }
                builder.Append(c);
            }
            return builder.ToString();
        }

        #endregion

        #region Deleting and renaming a tag on the mail

        public static DialogResultEx ShowDeleteTagPrompt(string tagName, bool deleteChildTags)
        {
            return ShowDeletePrompt(string.Format(Resources.EM_TagConfig_DeleteTag, tagName), deleteChildTags);
        }

        public static DialogResultEx ShowDeleteTagsPrompt(int count, bool deleteChildTags)
        {
            return ShowDeletePrompt(string.Format(Resources.EM_TagConfig_DeleteTags, count), deleteChildTags);
        }

        private static DialogResultEx ShowDeletePrompt(string text, bool deleteChildTags)
        {
            if (deleteChildTags)
            {
                text += Environment.NewLine + Resources.EM_TagConfig_DeleteChildTags;
            }
            return MessageAndProgressForm.ShowIfPropertySet("ShowDeleteTagPrompt", DialogResultEx.Yes, text,
                Resources.EM_TagConfig_DeleteTags_Caption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Asks whether to remove the tag from the mail that has it. showToAll adds Yes/No to all,
        /// for a run of several tags. When the user has turned the prompt off the mail is left
        /// alone.
        /// </summary>
        public static DialogResultEx ShowDeleteTagOnContentPrompt(string tagName, bool showToAll)
        {
            return MessageAndProgressForm.ShowIfPropertySet("ShowDeleteTagOnContentPrompt", DialogResultEx.No,
                string.Format(Resources.EM_TagConfig_DeleteTagOnContent, tagName), Resources.EM_TagConfig_DeleteTags_Caption,
                showToAll ? MessageBoxButtonsEx.YesYesToAllNoNoToAll : MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Asks whether to rename the tag on the mail that has it. A tag shared with others (a
        /// group's, or not one's own) is always asked about; for one's own tags the user can turn
        /// the prompt off, and the mail is then left alone.
        /// </summary>
        public static DialogResultEx ShowRenameTagOnContentPrompt(string tagName, bool sharedTag)
        {
            string text = string.Format(Resources.EM_TagConfig_RenameTagOnContent, tagName);
            if (sharedTag)
            {
                return MessageAndProgressForm.Show(text, Resources.EM_MessageBox_DefaultCaption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question);
            }
            return MessageAndProgressForm.ShowIfPropertySet("ShowRenameTagPrompt", DialogResultEx.No, text,
                Resources.EM_MessageBox_DefaultCaption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Removes the tag from every item of every store that has it, behind a progress dialog.
        /// </summary>
        public static void DeleteTagOnContent(Tag tag)
        {
            RunOnContent(new DeleteTagSearchCommand(tag), Resources.EM_TagConfig_DeleteTags_Caption);
        }

        /// <summary>
        /// Renames the tag on every item of every store that has it, behind a progress dialog.
        /// </summary>
        public static void RenameTagOnContent(Tag oldTag, Tag newTag)
        {
            RunOnContent(new RenameTagSearchCommand(oldTag, newTag), Resources.EM_MessageBox_DefaultCaption);
        }

        /// <summary>
        /// Outlook reports each store's search to the events handler, which hands it to the
        /// runner while the runner is set; the dialog closes when the last store is done.
        /// </summary>
        private static void RunOnContent(IAdvancedSearchCommand command, string caption)
        {
            log.Info("RunOnContent: " + command.SearchCriteria);
            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
            AdvancedSearchRunner runner = new AdvancedSearchRunner(command);
            module.OutlookEventsHandler.AdvancedSearch = runner;
            try
            {
                MessageAndProgressForm.ShowProgressDialog(caption, caption, false, runner.StartSearch, null);
            }
            finally
            {
                module.OutlookEventsHandler.AdvancedSearch = null;
            }
        }

        #endregion
    }
}
