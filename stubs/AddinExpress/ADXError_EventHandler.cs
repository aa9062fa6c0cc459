// Stand-in for Add-in Express's ADXError_EventHandler delegate (AddinExpress.MSO): the module's OnError.
namespace AddinExpress.MSO
{
    public delegate void ADXError_EventHandler(ADXErrorEventArgs e);
}
