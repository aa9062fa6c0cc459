/*
 * Runs a keyword search through SearchModel against the shared add-in and a ServerProcess fixture.
 * The cases vary which places are searched, whether the user is signed in and whether the model is
 * silent. A dialog handler on host.Answer records whether the Windows Search prompt appeared and
 * declines it. The model is built with an owner control, a SearchHandler wired to the add-in's web
 * services and configuration, and the saved locations. The test waits for the search to end and
 * compares the sorted result subjects.
 */
using System.Linq;
using System.Windows.Forms;
using Dorsaren.Domain.Search;
using Dorsaren.Forms.Search;
using Dorsaren.Model.Search;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// A search runs locally (Windows Search, absent here: the add-in asks for it unless silent) and on the TeamFeed groups
    /// the places name, when signed in, and gathers both into one result list.
    /// </summary>
    [Collection("Addin")]
    public class SearchModelTests : IClassFixture<ServerProcess>
    {
        private readonly AddinHost host;
        private readonly ServerProcess server;

        public SearchModelTests(AddinHost host, ServerProcess server)
        {
            this.host = host;
            this.server = server;
        }

        /// <summary>
        /// Local only finds nothing and prompts unless silent; everywhere finds the group items and
        /// prompts; all groups finds them without prompting; one named group finds only its item;
        /// signed out, a group search finds nothing.
        /// </summary>
        [Theory]
        [InlineData("local", true, false, "", true)]
        [InlineData("local", true, true, "", false)]
        [InlineData("everywhere", true, false, "Budget notes|Re: Release plan for March|Release plan for March|Website redesign kick-off", true)]
        [InlineData("allGroups", true, false, "Budget notes|Re: Release plan for March|Release plan for March|Website redesign kick-off", false)]
        [InlineData("projects@groups.example", true, false, "Website redesign kick-off", false)]
        [InlineData("allGroups", false, false, "", false)]
        public void SearchCoversThePlacesChosen(string places, bool signedIn, bool silent, string subjects, bool asksForWindowsSearch)
        {
            SavedSearchLocations saved = new SavedSearchLocations
            {
                AllLocal = places == "local",
                Everywhere = places == "everywhere",
                AllGroups = places == "allGroups"
            };
            // A place containing @ is added as a single group name, with none of the three flags
            // set.
            if (places.Contains("@"))
                saved.AddGroup(places);
            bool asked = false;
            // Each dialog overwrites asked, so it reflects the last dialog shown; it is true only
            // for the exact Windows Search message formatted with SearchHandler.PreferredVersion.
            host.Answer = form => { asked = form.Controls.Find("labelMessage", true).Single().Text == string.Format(UiSteps.Text("EM_SearchWDSRequired"), SearchHandler.PreferredVersion); return DialogResult.No; };
            // Signing in first and then out gives the signed-out case a known session state.
            host.SignIn(server);
            if (!signedIn)
                host.SignOut();
            try
            {
                SearchModel model = host.Ui(() =>
                {
                    Control owner = new Control();
                    // CreateControl creates the owner's handle now, on the UI thread.
                    owner.CreateControl();
                    SearchModel m = new SearchModel(owner, silent, false)
                    {
                        SearchHandler = new SearchHandler { WebServiceProxy = host.Addin.WebServices, MasterConfiguration = host.Addin.MasterConfiguration },
                        UserConfiguration = host.Addin.MasterConfiguration.UserConfiguration,
                        UserGroups = host.Addin.MasterConfiguration.UserGroups,
                        SearchLocations = new SearchLocations(saved)
                    };
                    m.AddCriteriaModel(new KeywordSearchModel("the"));
                    m.RunSearch();
                    return m;
                });
                // Results are read only after SearchInProgress falls back to false.
                Assert.True(host.WaitFor(() => !model.SearchInProgress));
                // Subjects are sorted before joining, so the comparison does not depend on which
                // source answered first.
                Assert.Equal(subjects, string.Join("|", host.Ui(() => model.ResultsList.Select(i => i.Subject).OrderBy(s => s).ToArray())));
                Assert.Equal(asksForWindowsSearch, asked);
            }
            finally
            {
                // Resets the dialog answer and signs out, whatever the case did.
                host.Answer = form => DialogResult.Cancel;
                host.SignOut();
            }
        }
    }
}
