// Stand-in for Add-in Express's ADXOlExplorerLayout enumeration (AddinExpress.OL): where a form region docks in an explorer window (the older olExplorerLayout names are the same places).
namespace AddinExpress.OL
{
    public enum ADXOlExplorerLayout
    {
        // Unknown is no place: the ribbon's Off entries give it and the forms manager takes the pane away on ollNone.
        Unknown = 0,
        ollNone = 0,
        olExplorerLayoutOff = 0,
        ollTop = 1,
        TopSubpane = 1,
        olExplorerLayoutTopSubPane = 1,
        ollBottom = 2,
        BottomSubpane = 2,
        olExplorerLayoutBottomSubPane = 2,
        LeftSubpane = 3,
        olExplorerLayoutLeftSubPane = 3,
        ollRight = 4,
        RightSubpane = 4,
        olExplorerLayoutRightSubPane = 4,
        olExplorerLayoutTopReadingPane = 5,
        olExplorerLayoutBottomReadingPane = 6,
        olExplorerLayoutLeftReadingPane = 7,
        olExplorerLayoutRightReadingPane = 8,
        BottomNavigationPane = 9,
        olExplorerLayoutBottomNavigationBar = 9,
        BottomTodoBar = 10,
        olExplorerLayoutBottomToDoBar = 10,
        ollFolderView = 11,
        ollCustomForm = 12,
        olExplorerLayoutFloating = 12,
        ollFileAssociationsOriginal = 13
    }
}
