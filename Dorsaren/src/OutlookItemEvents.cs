using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AddinExpress.MSO;
using Dorsaren.Domain;
using Dorsaren.Model.Tagger;
using log4net;

namespace Dorsaren
{
    /// <summary>
    /// Watches the one item that is selected in the explorer or open in an inspector. When its
    /// categories (its tags) change outside the tagger, by the user in Outlook or by a rule, the
    /// explorer's tagger and tag bar are loaded again to show the new tags.
    /// </summary>
    public class OutlookItemEvents : ADXOutlookItemEvents
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // The tagger's own tagging changes the categories too; the check waits until that has
        // finished, and then finds the tagger already showing the item's tags.
        private readonly Timer refreshTimer = new Timer();

        public OutlookItemEvents(ADXAddinModule module) : base(module)
        {
            refreshTimer.Interval = 200;
            refreshTimer.Tick += OnTimedRefreshTagger;
        }

        public override void ProcessPropertyChange(string name)
        {
            if (name == "Categories")
            {
                refreshTimer.Stop();
                refreshTimer.Start();
            }
        }

        private void OnTimedRefreshTagger(object sender, EventArgs e)
        {
            refreshTimer.Stop();

            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
            TaggerModel model = addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();
            if (model == null || model.ItemProvider == null || model.ItemProvider.Count != 1 || model.RunningActions)
            {
                return;
            }

            object item = model.GetTopItem();
            try
            {
                if (item == null || SameTags(Tags.GetTagsFromItem(item), model.InitialTags))
                {
                    return;
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(item);
            }

            log.Info("Tags of the selected item changed outside the tagger");
            // Loading the same selection again drops the tags read before; Refresh has the
            // tagger read them anew.
            model.Load(model.ItemProvider);
            model.Refresh();
        }

        private static bool SameTags(string tags, string otherTags)
        {
            return new HashSet<Tag>(Tags.Split(tags, Forms.Tagger.TagSeparators)).SetEquals(Tags.Split(otherTags, Forms.Tagger.TagSeparators));
        }
    }
}
