// Stand-in for Add-in Express's ADXLeaveEventHandler delegate (AddinExpress.OL): ADXOlForm.ADXLeave.
namespace AddinExpress.OL
{
    public delegate void ADXLeaveEventHandler(object sender, ADXLeaveEventArgs e);
}
