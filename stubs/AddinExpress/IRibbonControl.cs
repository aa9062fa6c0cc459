// Stand-in for Office's IRibbonControl as Add-in Express hands it to ribbon event handlers (AddinExpress.MSO): the
// control that was pressed.
namespace AddinExpress.MSO
{
    public interface IRibbonControl
    {
    }
}
