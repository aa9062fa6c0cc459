/*
 * Runs TagImporter on the add-in host's UI thread. One test imports Outlook session categories
 * into a cloned master configuration; the other reads the first version's tags from a
 * tagsconfig.xml file in the user's application data folder. host.Ui runs each step on that thread
 * and returns its value. The asynchronous import is awaited by waiting until its completion
 * handler sets a flag. Categories and files created for a test are removed in finally blocks, so a
 * failing assertion leaves no leftovers for other tests sharing the host.
 */
using System;
using System.IO;
using System.Linq;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// TagImporter: Outlook's categories become personal tags, trimmed, blank ones and tags already there
    /// left out; the tags of the first version are read from its tags file (none when it is missing or broken).
    /// </summary>
    [Collection("Addin")]
    public class TagImporterTests
    {
        /// <summary>
        /// Supplied by xUnit through the "Addin" collection, so every test class in that collection
        /// shares one host.
        /// </summary>
        private readonly AddinHost host;

        public TagImporterTests(AddinHost host)
        {
            this.host = host;
        }

        [Fact]
        public void CategoriesBecomeTrimmedNewTags()
        {
            // The import works on a clone with an empty category cache. "finance" is already a
            // tag, so the test can show it is not added a second time.
            MasterConfiguration copy = host.Ui(() =>
            {
                // The leading and trailing spaces and the NUL character must all be gone from the
                // imported name, and the blank category must be skipped.
                host.Outlook.Session.Categories.Add("  R9 Padded\0 ");
                host.Outlook.Session.Categories.Add(" ");
                MasterConfiguration c = host.Addin.MasterConfiguration.Clone();
                c.Categories = new ConfigCategoriesCache();
                c.UserConfiguration.Tags.Add(new Tag("finance"));
                return c;
            });
            try
            {
                // Set only by the completion handler, and host.WaitFor must report that it became
                // true.
                bool done = false;
                host.Ui(() =>
                {
                    TagImporter importer = new TagImporter(copy);
                    importer.ImportUserCategoriesAsTagsAsyncCompleted += delegate { done = true; };
                    importer.ImportUserCategoriesAsTagsAsync();
                });
                Assert.True(host.WaitFor(() => done));

                string[] tags = host.Ui(() => copy.UserConfiguration.Tags.Select(t => t.Name).ToArray());
                Assert.Contains("R9 Padded", tags);
                Assert.Contains("Planning", tags);
                // Exactly one tag may equal "finance" in any case, so an existing tag is never
                // duplicated by a category.
                Assert.Single(tags, t => t.Equals("finance", StringComparison.OrdinalIgnoreCase));
                Assert.DoesNotContain(tags, t => t.Trim().Length == 0);
            }
            finally
            {
                // The categories are removed by the exact strings they were added with.
                host.Ui(() =>
                {
                    host.Outlook.Session.Categories.Remove("  R9 Padded\0 ");
                    host.Outlook.Session.Categories.Remove(" ");
                });
            }
        }

        /// <summary>
        /// Rows cover a well-formed file (names in file order), a Tag with no Name (null result, no
        /// message) and a missing file (null result and one message).
        /// </summary>
        [Theory]
        [InlineData("<Tags><Tag><Name>Old One</Name></Tag><Tag><Name>Two</Name><Color>1</Color></Tag></Tags>", "Old One|Two", 0)]
        [InlineData("<Tags><Tag><Name>Old One</Name></Tag><Tag><Color>1</Color></Tag></Tags>", null, 0)]
        [InlineData(null, null, 1)]
        public void FirstVersionTagsAreReadFromItsTagsFile(string file, string expected, int messages)
        {
            // The folder is created if absent so the file can be written. The missing-file row
            // writes nothing there.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalbeNo Software", "Dorsaren");
            Directory.CreateDirectory(folder);
            if (file != null)
                File.WriteAllText(Path.Combine(folder, "tagsconfig.xml"), file);
            try
            {
                using (Answers answers = new Answers(host, "buttonOK"))
                {
                    System.Collections.Generic.List<string> tags = host.Ui(() => new TagImporter(host.Addin.MasterConfiguration).ReadDorsarenV1Tags());
                    Assert.Equal(expected, tags == null ? null : string.Join("|", tags));
                    // Counts the messages answered with buttonOK while reading. Only the
                    // missing-file row expects one.
                    Assert.Equal(messages, answers.Messages.Count);
                }
            }
            finally
            {
                // File.Delete does not throw when the file is absent, so the missing-file row
                // needs no guard.
                File.Delete(Path.Combine(folder, "tagsconfig.xml"));
            }
        }
    }
}
