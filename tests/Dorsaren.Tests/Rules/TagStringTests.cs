/*
 * Exercises the static tag-string helpers of Tags: split, join, merge, format, conversation
 * filtering, item category reads and writes, and search patterns. It also covers TagActions,
 * TagTextBoxSelector.SplitString, renaming inside a Tags collection and its XML round trip. Tests
 * that need per-tag settings change the add-in's live AllTagsSettings on the UI thread and remove
 * the entry in a finally block, so later tests on the shared host see no leftover settings. Item
 * tests build unsaved mail items and compare their Categories strings exactly, which also checks
 * order and spelling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Dorsaren.Domain;
using Dorsaren.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// Tag strings (an item's categories) split, joined and merged; the tags a whole conversation may get; reading
    /// and writing an item's categories; set/unset tag actions; the tag patterns the tagger and the selection use; a tag list's merge on
    /// rename and its XML as the server keeps group tags.
    /// </summary>
    [Collection("Addin")]
    public class TagStringTests
    {
        /// <summary>
        /// Gets conversation-exempt settings only while WithExemptTag runs.
        /// </summary>
        private const string Exempt = "Zz Exempt";
        private readonly AddinHost host;

        public TagStringTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Keeps null as null, so FormatTagsString rows can leave a list out entirely.
        /// </summary>
        private static List<Tag> List(string names)
        {
            return names == null ? null : Tags.Split(names, ",");
        }

        [Theory]
        [InlineData("Work; home ,, Travel ;", "Work, home, Travel")]
        [InlineData(" ; , ", "")]
        [InlineData(null, "")]
        public void SplitDropsBlanksAndJoinWritesAsOutlookDoes(string categories, string expected)
        {
            // Split accepts any of the tagger's separators, trims each piece and drops blank ones.
            // Join writes pieces with ", ". For example, "Work; home ,, Travel ;" becomes "Work,
            // home, Travel", while all-blank or null input gives an empty string rather than null.
            Assert.Equal(expected, Tags.Join(Tags.Split(categories, Tagger.TagSeparators), Tagger.TagSeparators));
        }

        [Fact]
        public void MergeKeepsTheFirstSpellingOfATag()
        {
            // "home" and "WORK" match existing tags ignoring case, so only Travel is appended, and
            // the first string's spelling survives.
            Assert.Equal("Work, Home, Travel", Tags.Merge("Work, Home", "home; Travel; WORK"));
        }

        [Theory]
        [InlineData("A, B", "b,C", "a", null, false, "B, C")]
        [InlineData("A, B", null, null, null, false, "A, B")]
        [InlineData("A, " + Exempt, null, null, "X,Y", false, "X, Y")]
        [InlineData("A, " + Exempt, null, null, "X,Y", true, Exempt + ", X, Y")]
        public void FormatTagsStringAppliesChangesOrTheWholeList(string existing, string added, string removed, string all,
            bool keepExempt, string expected)
        {
            // The fifth argument is true only when a whole list is given. Row one removes A and
            // adds C while keeping B's existing spelling. Row two changes nothing. In rows three
            // and four the whole list replaces everything, and the exempt tag survives, placed
            // first, only when keepExempt is set.
            WithExemptTag(() => Assert.Equal(expected,
                Tags.FormatTagsString(existing, List(added), List(removed), List(all), all != null, keepExempt)));
        }

        [Fact]
        public void ConversationTagsLeaveOutExemptOnes()
        {
            WithExemptTag(() =>
            {
                bool hasExempt = false;
                // The exempt tag is dropped even in lower case, and hasExempt reports it. The flag
                // is reset before the next call so each result is checked on its own.
                Assert.Equal("A, B", Tags.Join(Tags.FilterConversationTags(List("A," + Exempt.ToLower() + ",B"), ref hasExempt), ","));
                Assert.True(hasExempt);
                hasExempt = false;
                Assert.Equal("A", Tags.Join(Tags.FilterConversationTags(List("A"), ref hasExempt), ","));
                Assert.False(hasExempt);
                // Null input comes back as null, not as an empty list.
                Assert.Null(Tags.FilterConversationTags(null, ref hasExempt));
                // Returns just the exempt entries of a categories string.
                Assert.Equal(Exempt, Tags.ExtractConversationExemptTags("A; " + Exempt));
            });
        }

        private void WithExemptTag(System.Action test)
        {
            host.Ui(() =>
            {
                TagsSettings settings = host.Addin.MasterConfiguration.UserConfiguration.AllTagsSettings;
                settings.Add(Exempt, new TagSettings { ConversationExemptTagging = true });
                try
                {
                    test();
                }
                finally
                {
                    settings.Remove(Exempt);
                }
            });
        }

        [Fact]
        public void ItemCategoriesChangeWithoutDuplicatesAndKeepTheirPlace()
        {
            host.Ui(() =>
            {
                // The item is never saved, so its categories change only in memory.
                MailItem mail = (MailItem)host.Outlook.CreateItem(OlItemType.olMailItem);
                Tags.SetTagsToItem(mail, "work");
                // "Work" matches the existing "work" ignoring case, so only Home and Travel are
                // appended, and the item keeps its own spelling.
                Tags.AddTagsToItem(mail, "Work; Home,Travel");
                Assert.Equal("work, Home, Travel", Tags.GetTagsFromItem(mail));
                // The replacement takes the old tag's position in the string.
                Tags.ReplaceTagOnItem(mail, new Tag("HOME"), new Tag("Family"));
                Assert.Equal("work, Family, Travel", mail.Categories);
                // Replacing onto a tag the item already has removes the old entry instead of
                // duplicating. The surviving "Travel" keeps its spelling and place.
                Tags.ReplaceTagOnItem(mail, new Tag("work"), new Tag("travel"));
                Assert.Equal("Family, Travel", mail.Categories);
                // A name the item does not carry ("nothing") is ignored.
                Tags.RemoveTagsFromItem(mail, "family; nothing");
                Assert.Equal("Travel", mail.Categories);
                // Setting null clears the categories. Reading from a null item returns an empty
                // string.
                Tags.SetTagsToItem(mail, null);
                Assert.Equal(string.Empty, Tags.GetTagsFromItem(mail));
                Assert.Equal(string.Empty, Tags.GetTagsFromItem(null));
            });
        }

        [Fact]
        public void SetAndUnsetActionsGiveTheSameTagsInThePreviewAndOnTheSentMail()
        {
            host.Ui(() =>
            {
                TagsSettings settings = host.Addin.MasterConfiguration.UserConfiguration.AllTagsSettings;
                TagSettings trigger = new TagSettings();
                trigger.TagActions.SetTagAction = true;
                // The trailing ", " leaves a blank entry that must not become a tag. Zz Set2 is
                // both set and unset, and the expected result leaves it off.
                trigger.TagActions.SetTagTags = "Zz Set1, Zz Set2, ";
                trigger.TagActions.UnsetTagAction = true;
                trigger.TagActions.UnsetTagTags = "Zz Old, Zz Set2";
                settings.Add("Zz Trigger", trigger);
                // The reply's cache key is registered with the trigger tag, so the deferred path
                // finds the same action as the preview.
                MailItem reply = (MailItem)host.Mails(host.Folder(OlDefaultFolders.olFolderInbox), "Q3 planning")[0].Reply();
                string key = Domain.Tagging.DeferredTaggedMessages.GenerateCacheKey(reply);
                host.Addin.Configuration.TaggedSentMessages.Add(new Domain.Tagging.DeferredTaggedMessage(key, "Zz Trigger", DateTime.Now));
                try
                {
                    // Worked through: from "Zz Old, Zz Trigger", unset removes Zz Old, and set
                    // adds Zz Set1 after the remaining tag, giving "Zz Trigger, Zz Set1".
                    Assert.Equal("Zz Trigger, Zz Set1", TagActions.GetSetUnsetTagsResult("Zz Old, Zz Trigger", List("Zz Trigger")));
                    // The deferred path must return the same string and also write it to the
                    // reply's categories.
                    Assert.Equal("Zz Trigger, Zz Set1", TagActions.ExecuteDeferredSetUnsetActions(reply, "Zz Old, Zz Trigger"));
                    Assert.Equal("Zz Trigger, Zz Set1", reply.Categories);
                }
                finally
                {
                    // Both registrations are undone so the live configuration carries no test
                    // entries.
                    host.Addin.Configuration.TaggedSentMessages.Remove(key);
                    settings.Remove("Zz Trigger");
                }
            });
        }

        [Theory]
        [InlineData("c++", "java, C++ ;go", true)]
        [InlineData("Q3 plan", "x;Q3 planning", false)]
        public void TagIsFoundAsAWholeEntryOfATagsString(string tag, string categories, bool found)
        {
            // The pattern matches only a whole entry between separators, ignoring case. Regex
            // characters in "c++" are taken literally, and "Q3 plan" does not match inside "Q3
            // planning".
            Assert.Equal(found, Regex.IsMatch(categories, Tags.GetTagNameSearchPattern(tag, Tagger.TagSeparators), RegexOptions.IgnoreCase));
        }

        [Theory]
        [InlineData("work", "Back at work.", true)]
        [InlineData("work", "Homework due", false)]
        [InlineData("c#", "We use c#, mostly", true)]
        public void TagIsFoundAsAWholeWordInText(string tag, string text, bool found)
        {
            // Whole-word matching rejects "work" inside "Homework". "c#" still matches when a
            // comma follows it.
            Assert.Equal(found, Regex.IsMatch(text, Tags.GetSearchTagNameInTextPattern(tag), RegexOptions.IgnoreCase));
        }

        [Fact]
        public void TaggerTextSplitsAtItsDividers()
        {
            // Pieces are trimmed and empty ones dropped, but a space inside a piece ("a b") is
            // kept.
            Assert.Equal(new[] { "a b", "c", "d" }, TagTextBoxSelector.SplitString(" a b ,c;; d ;", new[] { ',', ';' }));
        }

        [Fact]
        public void RenameOntoAnExistingTagMergesTheTwo()
        {
            Tags tags = new Tags();
            tags.Add(List("Work,Home"), false);
            // "WORK" is a case-insensitive duplicate of Work and is not added. The handler is
            // attached afterwards, so only the renames are recorded.
            tags.Add(new Tag("WORK"));
            List<TagReplacedFlag> kinds = new List<TagReplacedFlag>();
            tags.TagChanged += (sender, e) => kinds.Add(e.ReplaceType);
            // Renaming to a new name raises NEW_ITEM. Renaming Family onto "work" merges it into
            // the existing Work, raising EXISTING_ITEM and keeping the "Work" spelling.
            tags.Rename(new Tag("home"), new Tag("Family"));
            tags.Rename(new Tag("Family"), new Tag("work"));
            Assert.Equal(new[] { "Work" }, tags.Select(t => t.Name));
            Assert.Equal(new[] { TagReplacedFlag.NEW_ITEM, TagReplacedFlag.EXISTING_ITEM }, kinds.ToArray());
        }

        [Fact]
        public void GroupTagsKeepTheirBundlesThroughXml()
        {
            Tags tags = new Tags();
            // The ampersand and non-ASCII name check that the XML escaping survives the round
            // trip.
            tags.Add(List("Clients,Acme,Öl & Gas"), false);
            TagBundleTreeItem root = new TagBundleTreeItem(null, "/");
            new TagBundleTreeItem(new TagBundleTreeItem(root, "Clients"), "Acme");
            new TagBundleTreeItem(root, "Öl & Gas");
            tags.TagBundleTree = new TagBundleTree(root);

            XmlSerializer serializer = new XmlSerializer(typeof(Tags));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, tags);
            Tags back = (Tags)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(tags.Select(t => t.Name), back.Select(t => t.Name));
            // A freshly deserialized list is not marked as locally modified.
            Assert.False(back.LocallyModified);
            TagBundleTreeItem backRoot = back.TagBundleTree.Root;
            Assert.Equal(new[] { "Clients", "Öl & Gas" }, backRoot.Children.Select(c => c.TagName));
            Assert.Equal("Acme", backRoot.Children[0].Children.Single().TagName);
            // Parent links are rebuilt on load, so the nested item's Parent is the very same
            // object as its bundle.
            Assert.Same(backRoot.Children[0], backRoot.Children[0].Children[0].Parent);
        }
    }
}
