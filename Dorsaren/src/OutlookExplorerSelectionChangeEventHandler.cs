namespace Dorsaren
{
    /// <summary>
    /// Handles a change of the selection in an explorer; e is null when nothing usable is selected.
    /// </summary>
    public delegate void OutlookExplorerSelectionChangeEventHandler(object sender, OutlookExplorerSelectionChangeEventArgs e);
}
