// Stand-in for Add-in Express's ADXBeforeFormShowEventHandler delegate (AddinExpress.OL): ADXOlForm.ADXBeforeFormShow.
namespace AddinExpress.OL
{
    public delegate void ADXBeforeFormShowEventHandler();
}
