using AddinExpress.MSO;

namespace Dorsaren
{
    /// <summary>
    /// What the running Outlook offers.
    /// </summary>
    public static class OutlookFeatures
    {
        /// <summary>
        /// True from Outlook 2010 (version 14) on, where the explorer has a ribbon instead of
        /// command bars.
        /// </summary>
        public static bool HasExplorerRibbon
        {
            get
            {
                AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
                return addin != null && addin.OutlookVersion > 12;
            }
        }
    }
}
