/*
 * Runs auto-assignment rule checks against a mail built inside the Outlook host, on the host's UI
 * thread. WithMail builds one mail with fixed sender, recipients, subject, body and importance,
 * saves it, runs a test on it and deletes it afterwards. The cache tests read values through
 * OutlookItemPropertiesCache. The suggestion test adds rules to the live user configuration and
 * removes them in a finally block, so later tests in the "Addin" collection do not see them. The
 * storage test round-trips rules through the configuration's XML serializer, then applies a tag
 * rename and a removal to the copy that was read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Dorsaren.Domain;
using Dorsaren.Domain.TagAutoAssignment;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// Auto-assignment rules matched against a real mail of the Outlook stand-in: each field with each comparison,
    /// one field cache serving several rules, the tagger's suggestions from the rules (To and From swapped for mail
    /// being written), and the rules as the configuration stores them and follows tag renames.
    /// </summary>
    [Collection("Addin")]
    public class AutoAssignmentTests
    {
        private readonly AddinHost host;

        public AutoAssignmentTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Every step, including creating and deleting the mail, runs inside one host.Ui call, so
        /// the test body gets a mail object made on the same thread. To holds two recipients with
        /// display names and CC holds one, which the To and CC cases below depend on.
        /// </summary>
        private void WithMail(Action<MailItem> test)
        {
            host.Ui(() =>
            {
                MailItem mail = (MailItem)host.Outlook.CreateItem(OlItemType.olMailItem);
                mail.Subject = "RE: Budget Q3";
                mail.Body = "Numbers attached for review.";
                mail.SenderName = "Bob Builder";
                mail.SenderEmailAddress = "bob@example.com";
                mail.To = "Alice Example <alice@example.com>; Team <team@groups.example>";
                mail.CC = "Carol Jones <carol@example.com>";
                // Importance 2 is the value the Importance case expects to read back as "High".
                mail.Importance = 2;
                mail.Save();
                try
                {
                    test(mail);
                }
                finally
                {
                    mail.Delete();
                    mail.Delete();
                }
            });
        }

        [Theory]
        [InlineData(OutlookItemFieldName.From, ComparisonType.Is, "BOB@example.com", true)]
        [InlineData(OutlookItemFieldName.From, ComparisonType.StartsWith, "bob@", true)]
        [InlineData(OutlookItemFieldName.From, ComparisonType.Has, "EXAMPLE", true)]
        [InlineData(OutlookItemFieldName.From, ComparisonType.DoesNotHave, "acme", true)]
        [InlineData(OutlookItemFieldName.FromDisplayName, ComparisonType.Has, "builder", true)]
        [InlineData(OutlookItemFieldName.To, ComparisonType.Is, "alice@example.com; team@groups.example", true)]
        [InlineData(OutlookItemFieldName.To, ComparisonType.StartsWith, "alice@", true)]
        [InlineData(OutlookItemFieldName.To, ComparisonType.Has, "team@groups", true)]
        [InlineData(OutlookItemFieldName.To, ComparisonType.Has, "carol", false)]
        [InlineData(OutlookItemFieldName.To, ComparisonType.DoesNotHave, "carol", true)]
        [InlineData(OutlookItemFieldName.To, ComparisonType.DoesNotHave, "team", false)]
        [InlineData(OutlookItemFieldName.CC, ComparisonType.Is, "carol@example.com", true)]
        [InlineData(OutlookItemFieldName.Subject, ComparisonType.StartsWith, "budget", true)]
        [InlineData(OutlookItemFieldName.Importance, ComparisonType.Is, "High", true)]
        [InlineData(OutlookItemFieldName.Body, ComparisonType.Has, "ATTACHED", true)]
        public void EachFieldIsComparedInEachWay(OutlookItemFieldName field, ComparisonType comparison, string value, bool matches)
        {
            WithMail(mail =>
            {
                using (OutlookItemPropertiesCache cache = new OutlookItemPropertiesCache(mail, true, false))
                {
                    Assert.Equal(matches, cache.CheckCondition(field, comparison, value));
                }
            });
        }

        [Fact]
        public void OneCacheServesSeveralRulesOnAField()
        {
            Tuple<ComparisonType, string>[] rules =
            {
                Tuple.Create(ComparisonType.Has, "alice"),
                Tuple.Create(ComparisonType.Is, "alice@example.com; team@groups.example"),
                Tuple.Create(ComparisonType.StartsWith, "alice@example.com; t"),
                Tuple.Create(ComparisonType.Has, "comteam"),
                Tuple.Create(ComparisonType.DoesNotHave, "carol")
            };
            WithMail(mail =>
            {
                using (OutlookItemPropertiesCache shared = new OutlookItemPropertiesCache(mail, true, false))
                {
                    foreach (Tuple<ComparisonType, string> rule in rules)
                    {
                        // A new cache for each rule gives the answer with no earlier lookups
                        // behind it. The shared cache must agree with it on every rule, and the
                        // rule's text is reported when an assertion fails.
                        using (OutlookItemPropertiesCache fresh = new OutlookItemPropertiesCache(mail, true, false))
                        {
                            bool expected = fresh.CheckCondition(OutlookItemFieldName.To, rule.Item1, rule.Item2);
                            Assert.True(expected == shared.CheckCondition(OutlookItemFieldName.To, rule.Item1, rule.Item2), rule.ToString());
                        }
                    }
                    // After all the rules have run, the shared cache still returns the value in
                    // its joined-address form.
                    Assert.Equal("alice@example.com; team@groups.example", shared.GetFieldValue(OutlookItemFieldName.To));
                }
                // The rule editor shows a field's value first; a rule checked on the same item then finds it as shown.
                foreach (OutlookItemFieldName field in new[] { OutlookItemFieldName.To, OutlookItemFieldName.CC })
                {
                    // Each field gets its own new cache: the value it returns, checked with Is on
                    // that same cache, must match.
                    using (OutlookItemPropertiesCache shown = new OutlookItemPropertiesCache(mail, true, false))
                    {
                        string value = shown.GetFieldValue(field);
                        Assert.True(shown.CheckCondition(field, ComparisonType.Is, value), value);
                    }
                }
            });
        }

        [Fact]
        public void SuggestionsComeFromMatchingRulesWithToAndFromSwappedWhenAsked()
        {
            WithMail(mail =>
            {
                // These are the rules of the running add-in's user configuration, so the rules
                // added here must be removed again in the finally block below.
                TagAutoAssignments rules = host.Addin.MasterConfiguration.UserConfiguration.TagAutoAssignments;
                TagAutoAssignment[] added =
                {
                    new TagAutoAssignment(OutlookItemFieldName.From, ComparisonType.Has, "bob@", Tags.Split("Zz Bob", ",")),
                    new TagAutoAssignment(OutlookItemFieldName.To, ComparisonType.Has, "bob@", Tags.Split("Zz To Bob", ",")),
                    new TagAutoAssignment(OutlookItemFieldName.Subject, ComparisonType.Has, "budget", Tags.Split("Zz Money,Zz Alpha", ","))
                };
                foreach (TagAutoAssignment rule in added)
                {
                    rules.Datasource.Add(rule);
                }
                try
                {
                    // From contains "bob@", so "Zz Bob" is suggested, and the subject contains
                    // "budget", so "Zz Money" and "Zz Alpha" are suggested. The To rule fails
                    // against alice and team. The expected list is ordered by tag name, not by
                    // rule order.
                    Assert.Equal(new[] { "Zz Alpha", "Zz Bob", "Zz Money" }, TagAutoAssignments.GetMatches(mail, false).Select(t => t.Name));
                    mail.SenderEmailAddress = "alice@example.com";
                    mail.To = "Bob <bob@example.com>";
                    // With sender alice and recipient bob, only the To rule and the subject rule
                    // match.
                    Assert.Equal(new[] { "Zz Alpha", "Zz Money", "Zz To Bob" }, TagAutoAssignments.GetMatches(mail, false).Select(t => t.Name));
                    // Passing true swaps To and From: the From rule now reads bob in To and
                    // matches, while the To rule reads alice in From and does not.
                    Assert.Equal(new[] { "Zz Alpha", "Zz Bob", "Zz Money" }, TagAutoAssignments.GetMatches(mail, true).Select(t => t.Name));
                }
                finally
                {
                    foreach (TagAutoAssignment rule in added)
                    {
                        rules.Datasource.Remove(rule);
                    }
                }
            });
        }

        [Fact]
        public void RulesAreStoredAndFollowTagRenamesAndRemovals()
        {
            TagAutoAssignments rules = new TagAutoAssignments();
            // The first rule is built with an explicit id and an order of 3, and its value holds
            // XML-special characters (<, &, quotes). The second rule has no tags, so
            // ClearEmptyAssignments later removes it.
            rules.Datasource.Add(new TagAutoAssignment(Guid.NewGuid(), OutlookItemFieldName.CC, ComparisonType.DoesNotHave, "a<b & \"c\"",
                Tags.Split("Work, Öl", ","), 3));
            rules.Datasource.Add(new TagAutoAssignment(OutlookItemFieldName.Body, ComparisonType.StartsWith, "Dear", new List<Tag>()));

            // Stored inside the configuration, as its local cache and the server keep it (a saved rule once broke the
            // next start: the rules were read in their own namespace, not the configuration's).
            XmlSerializer serializer = new XmlSerializer(typeof(Dorsaren.Domain.User.Configuration));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, new Dorsaren.Domain.User.Configuration { TagAutoAssignments = rules });
            TagAutoAssignments back = ((Dorsaren.Domain.User.Configuration)serializer.Deserialize(new StringReader(writer.ToString()))).TagAutoAssignments;

            // Besides Equals, each stored property is compared on its own, so a property lost in
            // the round trip fails a specific assertion.
            Assert.Equal(2, back.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.True(rules[i].Equals(back[i]));
                Assert.Equal(rules[i].FieldName, back[i].FieldName);
                Assert.Equal(rules[i].Comparison, back[i].Comparison);
                Assert.Equal(rules[i].FieldValue, back[i].FieldValue);
                Assert.Equal(rules[i].AssignTagsString, back[i].AssignTagsString);
                Assert.Equal(rules[i].Order, back[i].Order);
            }

            // The old name "work" matches the stored "Work" despite the difference in case, and
            // the renamed tag appears last in the string: "Öl, Job".
            back.OnTagChanged(new Tag("work"), new Tag("Job"));
            Assert.Equal("Öl, Job", back[0].AssignTagsString);
            // Removal also ignores case: "öl" removes "Öl" and leaves only "Job".
            back.OnTagRemoved(new Tag("öl"));
            Assert.Equal("Job", back[0].AssignTagsString);
            // Only the second rule is left without tags, so one rule remains.
            back.ClearEmptyAssignments();
            Assert.Equal(1, back.Count);
        }
    }
}
