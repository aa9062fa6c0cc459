using System;
using System.Windows.Forms;
using Dorsaren.Domain.Config;
using Dorsaren.Model.Config.Sync;

namespace Dorsaren.Model.Config.Tags
{
    /// <summary>
    /// Model behind the configuration pages and the in-place tag editor. The pages edit a copy of
    /// the add-in's configuration and of the toolbar settings; OnOK puts both back, so closing
    /// without OK discards the edits.
    /// </summary>
    public class TagsConfigModel : IDisposable
    {
        private readonly MasterConfiguration liveConfiguration;
        private readonly MasterConfiguration masterConfiguration;
        private readonly IUserSettingsMemento userSettingsMemento;
        private readonly ConfigCategoriesCache categoriesCache = new ConfigCategoriesCache();

        /// <summary>
        /// The owner and the web service are not needed here: the copy is written back on the UI
        /// thread in OnOK, and the server is reached by the add-in's sync afterwards.
        /// </summary>
        public TagsConfigModel(Control owner, IWebServiceProxy webservice, MasterConfiguration configuration)
        {
            liveConfiguration = configuration;
            masterConfiguration = configuration.Clone();
            // Outlook categories follow the copy's tag edits only on OK: they are recorded here.
            masterConfiguration.Categories = categoriesCache;
            userSettingsMemento = ApplicationConfiguration.GetInstance().UserSettingsMemento;
        }

        /// <summary>
        /// The working copy the pages edit.
        /// </summary>
        public MasterConfiguration MasterConfiguration
        {
            get { return masterConfiguration; }
        }

        /// <summary>
        /// A snapshot of the toolbar and tagger settings; the settings page binds to it.
        /// </summary>
        public IUserSettingsMemento UserSettingsMemento
        {
            get { return userSettingsMemento; }
        }

        /// <summary>
        /// The add-in's one sync model, whose state the status panel shows.
        /// </summary>
        public SyncConfigModel SyncConfigModel
        {
            get { return (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule).SyncConfigModel; }
        }

        /// <summary>
        /// Writes the edited copy (less its rules that assign no tags), its category changes and the toolbar settings
        /// back. A locally modified copy asks for a sync, which the add-in runs when the explorer is next activated.
        /// </summary>
        public void OnOK()
        {
            ApplicationConfiguration.GetInstance().UserSettingsMemento = userSettingsMemento;
            masterConfiguration.UserConfiguration.TagAutoAssignments.ClearEmptyAssignments();

            bool modified = masterConfiguration.LocallyModified;
            masterConfiguration.PrepareForSync();
            liveConfiguration.Reset(masterConfiguration.UserConfiguration, masterConfiguration.UserGroups);
            categoriesCache.ApplyChanges(liveConfiguration.Categories);
            if (modified)
            {
                liveConfiguration.SyncRequired = true;
            }
        }

        /// <summary>
        /// Nothing is held beyond the copy, which is simply dropped.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
