/*
 * Builds one ConsolidatedTagBundles over a personal collection, a group collection loaded as
 * "Team" and an other-people's Tags collection, then checks how changes in those collections reach
 * categories, tag settings, suggestions, bundle trees and auto-assignment rules. The constructor
 * loads everything between BeginLoad and EndLoad and hands EndLoad the flag that BeginLoad
 * returned. It also wires a Recorder, so each category add or remove appears as a "+name" or
 * "-name" entry in the categories list. The tests compare that list, in call order, together with
 * the shared settings object.
 */
using System.Collections.Generic;
using System.Linq;
using Dorsaren.Domain;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The consolidated personal, group and other people's tags, loaded as the configuration loads them: a tag's
    /// Outlook category and settings live while any collection holds it and follow a rename; suggestions come from
    /// personal and group tags, not semantic or other people's; tags outside the bundle tree are bundled on load.
    /// </summary>
    [Collection("Addin")]
    public class TagBundlesTests
    {
        /// <summary>
        /// Gets the Recorder's entries in call order. The first test shows that neither the load
        /// nor re-adding a tag another collection already holds writes anything here.
        /// </summary>
        private readonly List<string> categories = new List<string>();
        private readonly TagsSettings settings = new TagsSettings { Configuration = new Domain.User.Configuration() };
        /// <summary>
        /// "Project X" is also held by the group, spelled "PROJECT X", and "Prolog" is placed under
        /// the "Semantic Tags" bundle by the tree the constructor builds.
        /// </summary>
        private readonly Tags personal = Make("Mine,Semantic Tags,Prolog,Project X,proposal");
        private readonly Tags team = Make("Shared,PROJECT X,Procurement");
        /// <summary>
        /// "Prowess" also starts with "Pro", so the suggestion test can show that other people's
        /// tags are never offered.
        /// </summary>
        private readonly Tags others = Make("Prowess");
        private readonly ConsolidatedTagBundles bundles = new ConsolidatedTagBundles(new ConsolidatedTags());

        public TagBundlesTests()
        {
            // The tree bundles only Prolog (under Semantic Tags) and Mine. Project X and proposal
            // are left out so the load has tags to bundle.
            TagBundleTreeItem root = new TagBundleTreeItem(null, "/");
            new TagBundleTreeItem(new TagBundleTreeItem(root, "Semantic Tags"), "Prolog");
            new TagBundleTreeItem(root, "Mine");
            personal.TagBundleTree = new TagBundleTree(root);

            // The collaborators (settings, toolbar tags, rules and the category recorder) are all
            // set before EndLoad receives BeginLoad's flag.
            bool raise = bundles.BeginLoad();
            bundles.LoadGroupTags("Team", team);
            bundles.LoadPersonalTags(personal);
            bundles.LoadOtherPeoplesTags(others);
            bundles.TagsSettings = settings;
            bundles.ToolBarTags = new ToolBarTags();
            bundles.TagAutoAssignments = new Domain.TagAutoAssignment.TagAutoAssignments();
            bundles.Categories = new Recorder(categories);
            bundles.EndLoad(raise);
        }

        /// <summary>
        /// Splits a comma-separated list into Tag objects and adds them in one call. For example,
        /// "Prowess" yields a collection holding one tag.
        /// </summary>
        private static Tags Make(string names)
        {
            Tags tags = new Tags();
            tags.Add(Tags.Split(names, ","), false);
            return tags;
        }

        [Fact]
        public void CategoryAndSettingsLiveWhileAnyCollectionHoldsTheTagAndFollowARename()
        {
            settings.Add("Shared", new TagSettings { IsPrivate = true });
            // "shared" matches the group's "Shared" ignoring case, so it adds no category. "Fresh"
            // is new to every collection, so it gets a category and a settings entry.
            personal.Add(new Tag("shared"));
            personal.Add(new Tag("Fresh"));
            Assert.Equal(new[] { "+Fresh" }, categories);
            Assert.NotNull(settings.SettingsForTag("Fresh"));

            // Taking Shared out of the personal tags alone keeps its private setting because the
            // group still holds it. Removing it from the group, the last holder, drops both the
            // settings and the category.
            personal.Remove(new Tag("Shared"));
            Assert.True(settings.SettingsForTag("Shared").IsPrivate);
            team.Remove(new Tag("Shared"));
            Assert.Null(settings.SettingsForTag("Shared"));
            Assert.Equal(new[] { "+Fresh", "-Shared" }, categories);

            // A rename carries the settings to the new name and shows up as removing the old
            // category and then adding the new one.
            settings["Fresh"].IsPrivate = true;
            personal.Rename(new Tag("Fresh"), new Tag("Renamed"));
            Assert.Null(settings.SettingsForTag("Fresh"));
            Assert.True(settings.SettingsForTag("Renamed").IsPrivate);
            Assert.Equal(new[] { "+Fresh", "-Shared", "-Fresh", "+Renamed" }, categories);
            Assert.True(bundles.AllTags.TagExists("Renamed"));
            Assert.False(bundles.AllTags.TagExists("Fresh"));
        }

        [Fact]
        public void SuggestionsComeFromPersonalAndGroupTagsOnly()
        {
            // Of the tags starting with "pro" in any case, only personal and group ones come back.
            // Prolog is semantic and Prowess is other people's. Project X, held by both
            // collections in different spellings, appears once, which is why the names are
            // compared ignoring case.
            Assert.Equal(new[] { "Procurement", "Project X", "proposal" }, bundles.GetSuggestions("pRo").Select(t => t.Name),
                System.StringComparer.OrdinalIgnoreCase);
            Assert.True(bundles.IsSemanticTag("Prolog"));
            Assert.False(bundles.IsPersonalOrGroupTag(new Tag("Prolog")));
            Assert.True(bundles.IsOtherPeoplesTag(new Tag("prowess")));
            Assert.False(bundles.IsPersonalOrGroupTag(new Tag("Prowess")));
        }

        [Fact]
        public void TagsOutsideTheBundleTreeAreBundledOnLoad()
        {
            // After syncing, each root lists its bundles plus every tag of its collection that was
            // in no bundle. Personal gains Project X and proposal while Prolog stays nested. The
            // group tree gets all three group tags, keeping the group's own spelling.
            bundles.SyncTagBundleTrees();
            Assert.Equal(new[] { "Semantic Tags", "Mine", "Project X", "proposal" }.OrderBy(n => n),
                personal.TagBundleTree.Root.Children.Select(c => c.TagName).OrderBy(n => n));
            Assert.Equal(new[] { "Procurement", "PROJECT X", "Shared" }, team.TagBundleTree.Root.Children.Select(c => c.TagName).OrderBy(n => n));
        }

        [Fact]
        public void SortedTagsMoveAmongTheirSiblingsAsShown()
        {
            // Single fails the test unless exactly one personal root row exists.
            TagBundleListItem root = bundles.DataSource.Single(i => i.IsPersonalRoot);
            // Sorting changes only the list rows. The sync writes their order back to the tree,
            // giving Mine, Project X, proposal, Semantic Tags.
            bundles.SortChildren(root);
            bundles.SyncTagBundleTrees();
            Assert.Equal(new[] { "Mine", "Project X", "proposal", "Semantic Tags" }, personal.TagBundleTree.Root.Children.Select(c => c.TagName));

            // The first tag follows the new-tag row; the second moves up above it.
            Assert.False(bundles.CanMoveUp(Row(root, "Mine")));
            // MoveUp returns true when it moved the row. After the next sync, Project X and Mine
            // have swapped places in the tree.
            Assert.True(bundles.MoveUp(Row(root, "Project X")));
            bundles.SyncTagBundleTrees();
            Assert.Equal(new[] { "Project X", "Mine", "proposal", "Semantic Tags" }, personal.TagBundleTree.Root.Children.Select(c => c.TagName));
        }

        [Fact]
        public void RulesLoseARemovedTagButKeepOneMovedToAGroup()
        {
            // The rule gives items whose subject has "plan" the tags Mine and proposal.
            Domain.TagAutoAssignment.TagAutoAssignment rule = new Domain.TagAutoAssignment.TagAutoAssignment(
                Domain.TagAutoAssignment.OutlookItemFieldName.Subject, Domain.TagAutoAssignment.ComparisonType.Has, "plan", Tags.Split("Mine, proposal", ","));
            bundles.TagAutoAssignments.Datasource.Add(rule);

            // Deleting a tag everywhere strips it from the rule's tag list, leaving "Mine".
            personal.Remove(new Tag("proposal"));
            Assert.Equal("Mine", rule.AssignTagsString);

            TagBundleListItem root = bundles.DataSource.Single(i => i.IsPersonalRoot);
            // Moving the Mine row to index 1 under the group root transfers the tag from the
            // personal to the group collection. Because the tag still exists, the rule keeps it.
            Assert.True(bundles.MoveBundle(Row(root, "Mine"), bundles.DataSource.Single(i => i.IsGroupRoot), 1));
            Assert.NotNull(team["Mine"]);
            Assert.Null(personal["Mine"]);
            Assert.Equal("Mine", rule.AssignTagsString);
        }

        /// <summary>
        /// Matching on BundleRoot by reference tells apart rows of the same name under different
        /// roots. Single fails if the name is missing or repeated under that root.
        /// </summary>
        private TagBundleListItem Row(TagBundleListItem root, string name)
        {
            return bundles.DataSource.Single(i => i.Name == name && ReferenceEquals(i.BundleRoot, root));
        }

        /// <summary>
        /// Implements ICategories by logging adds and removes as strings. ChangeColor logs nothing,
        /// so colour changes never show in the list.
        /// </summary>
        private sealed class Recorder : ICategories
        {
            private readonly List<string> calls;

            public Recorder(List<string> calls)
            {
                this.calls = calls;
            }

            public void AddCategory(string categoryName, TagColor categoryColor, bool skipDuplicateCheck)
            {
                calls.Add("+" + categoryName);
            }

            public void RemoveCategory(string categoryName)
            {
                calls.Add("-" + categoryName);
            }

            public void ChangeColor(string categoryName, TagColor newColor)
            {
            }
        }
    }
}
