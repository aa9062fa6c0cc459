// Stand-in for Add-in Express's ADXClick_EventHandler delegate (AddinExpress.MSO): a command bar button's Click.
namespace AddinExpress.MSO
{
    public delegate void ADXClick_EventHandler(object sender);
}
