using Dorsaren;

namespace Dorsaren
{
    public class ExplorerBarHandlerFactory
    {
        /// <summary>
        /// Fixed ribbon tab id; it must match the tab id the ribbon controls were declared with.
        /// </summary>
        public const string DorsarenTabId = "adxRibbonTab_4A5CEC9D725B40fbADD1154A829C06D0";
        
        // Outlook 2010
        private ExplorerRibbonBarHandler _ribbonHandler;
        private RibbonGalleryTagBarHandler _ribbonGalleryTagBarHandler;
        private RibbonButtonGroupTagBarHandler _ribbonButtonGroupTagBarHandler;
        
        // Outlook 2003, 2007
        private IExplorerCommandBarHandler _commandBarHandler;
        private TagBarHandler _tagBarHandler;

        internal void CreateRibbonComponents(AddinModule addin)
        {
            // Custom-buildt Ribbon bar and buttons, with linked components. Used for Outlook 2010 only
            if (addin.OutlookVersion > 12)
            {
                if (_ribbonHandler == null)
                {
                    // Shared with GetExplorerBarHandler, so whichever runs first creates the
                    // single ribbon handler and the other reuses it.
                    _ribbonHandler = new ExplorerRibbonBarHandler(addin); // The ribbon bar hasn't already been created for Receive Explorer
                }
                _ribbonGalleryTagBarHandler = new RibbonGalleryTagBarHandler(addin, _ribbonHandler.DorsarenTab);
                 _ribbonButtonGroupTagBarHandler = new RibbonButtonGroupTagBarHandler(addin, _ribbonHandler.DorsarenTab);
            }
        }

        internal void CreateCommandBarComponents(AddinModule addin)
        {
            // Use Outlook's custom toolbars, editing the embedded CommandBarCollection, for Outlook 2003, 2007
            // Sharing an Explorer Pane with Tag Manager, using linked user controls.
            if (addin.OutlookVersion <= 12)
            {
                _commandBarHandler = new ExplorerCommandBarHandler(addin);
                if (!_commandBarHandler.Created)
                {
                    // Falls back to a dummy when the toolbar could not be built, so callers never
                    // work with a half-made handler.
                    _commandBarHandler = new ExplorerCommandBarHandlerDummy();
                }
                _tagBarHandler = new TagBarHandler();
            }
        }

        // Decide what menu/toolbar components are needed, depending on Outlook version
        internal IExplorerCommandBarHandler GetExplorerBarHandler(AddinModule addinModule)
        {
            IExplorerCommandBarHandler commandBarHandler;

            // Versions above 12 use the ribbon, 12 and below the toolbars, the same split as the
            // two Create methods.
            if (addinModule.OutlookVersion > 12)
            {
                if (_ribbonHandler == null)
                {
                    _ribbonHandler = new ExplorerRibbonBarHandler(addinModule); // The ribbon bar hasn't already been created for Receive Explorer
                }
                
                commandBarHandler = _ribbonHandler;
            }
            else
            {
                commandBarHandler = _commandBarHandler;
            }
            if (commandBarHandler == null)
            {
                // Covers an old client whose CreateCommandBarComponents was never called, so the
                // caller never gets null.
                commandBarHandler = new ExplorerCommandBarHandlerDummy(); // alternative - don't plug a menu into the explorer window
            }

            return commandBarHandler;
        }
    }
}
