using AddinExpress.MSO;
using Dorsaren.Model.Tagger;
using log4net;

namespace Dorsaren
{
    /// <summary>
    /// Watches the one item that is selected in the explorer or open in an inspector. When its
    /// categories (its tags) change, by the user or by Outlook, the explorer's tagger and tag bar
    /// show the new tags.
    /// </summary>
    public class OutlookItemEvents : ADXOutlookItemEvents
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public OutlookItemEvents(ADXAddinModule module) : base(module)
        {
        }

        public override void ProcessPropertyChange(string name)
        {
            if (name != "Categories")
            {
                return;
            }
            log.Info("Categories of the watched item changed");

            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
            TaggerModel model = addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();
            if (model != null && model.ItemProvider != null)
            {
                // Loading the same selection again drops the tags read before; Refresh has the
                // tagger read them anew.
                model.Load(model.ItemProvider);
                model.Refresh();
            }
        }
    }
}
