// Stand-in for Add-in Express's ADXAction_EventHandler delegate (AddinExpress.MSO): a keyboard shortcut's Action.
namespace AddinExpress.MSO
{
    public delegate void ADXAction_EventHandler(object sender);
}
