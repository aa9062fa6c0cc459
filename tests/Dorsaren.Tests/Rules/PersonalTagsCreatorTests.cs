/*
 * Checks how PersonalTagsCreator turns names typed into a tag box, but matching no known tag, into
 * personal tags. Each test builds a TagTextBoxSelector loaded with the add-in's bundles and types
 * some text. It then calls one of the creator's two methods while an Answers scope replies to
 * every message box with a given button and records the message texts. The outcome is read from
 * the add-in's PersonalTags.
 */
using System.Linq;
using Dorsaren.Domain;
using Dorsaren.Domain.Tagging;
using Dorsaren.Forms;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>PersonalTagsCreator: which typed names become personal tags, after the user's answer.</summary>
    [Collection("Addin")]
    public class PersonalTagsCreatorTests
    {
        private readonly AddinHost host;

        public PersonalTagsCreatorTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Suggestions are loaded before Text is set, so the typed names are checked against the
        /// tags that already exist.
        /// </summary>
        private TagTextBoxSelector Box(string text)
        {
            return host.Ui(() =>
            {
                TagTextBoxSelector box = new TagTextBoxSelector();
                box.LoadSuggestions(host.Addin.AllBundles);
                box.Text = text;
                return box;
            });
        }

        private bool IsPersonalTag(string name)
        {
            return host.Ui(() => host.Addin.PersonalTags.Contains(new Tag(name)));
        }

        /// <summary>On closing a tagger: one question for all new names; names with / or \ are never made.</summary>
        [Theory]
        [InlineData("R4a-One, R4a/Two", "buttonYes", true, 1, "R4a-One", "R4a/Two")]
        [InlineData("R4b-One; R4b-Two", "buttonNo", false, 1, "", "R4b-One")]
        [InlineData(" , ; R4c\\Three", "buttonYes", true, 0, "", "R4c\\Three")]
        public void NewNamesAreAddedOnceTheUserAgrees(string typed, string answer, bool applyTags, int questions, string added, string notAdded)
        {
            TagTextBoxSelector box = Box(typed);
            using (Answers answers = new Answers(host, answer))
            {
                Assert.Equal(applyTags, host.Ui(() => new PersonalTagsCreator(box, host.Addin.PersonalTags).AddUnrecognizedTagsToPersonalTags()));
                Assert.Equal(questions, answers.Messages.Count);
            }
            // An empty expected name means that no tag is expected to be added.
            Assert.True(added == "" || IsPersonalTag(added));
            Assert.False(IsPersonalTag(notAdded));
        }

        /// <summary>On Enter: each new name is asked about; the forbidden ones are reported together.</summary>
        [Fact]
        public void EnterAsksForEachNameAndReportsForbiddenOnes()
        {
            // Three new names, the middle one with a forbidden slash.
            TagTextBoxSelector box = Box("R4d-One; R4d/Bad; R4d-Two");
            UnrecognizedTagsResult result;
            using (Answers answers = new Answers(host, "buttonYes"))
            {
                result = host.Ui(() => new PersonalTagsCreator(box, host.Addin.PersonalTags).AddAllUnrecognizedTagsToPersonalTags());
                // Three messages: one question for each allowed name, then a single report naming
                // the forbidden one as the last message.
                Assert.Equal(3, answers.Messages.Count);
                Assert.Equal(string.Format(UiSteps.Text("EM_Tagger_AttemptToCreateTagWithForbiddenChars"), "R4d/Bad"), answers.Messages.Last());
            }
            Assert.True(result.applyTags);
            // Added tags keep the typed order and leave out the forbidden name.
            Assert.Equal(new[] { "R4d-One", "R4d-Two" }, result.addedTags.Select(t => t.Name));
            Assert.True(IsPersonalTag("R4d-One") && IsPersonalTag("R4d-Two") && !IsPersonalTag("R4d/Bad"));
        }
    }
}
