// Stand-in for Outlook's _Application interface (Microsoft.Office.Interop.Outlook): what the add-in calls on the
// host application typed; Application implements it.
namespace Microsoft.Office.Interop.Outlook
{
    public interface _Application
    {
        Explorer ActiveExplorer();
        Inspector ActiveInspector();
        object ActiveWindow();
        object CreateItem(OlItemType itemType);
        object CreateItemFromTemplate(string templatePath, object inFolder = null);
        Explorers Explorers { get; }
        NameSpace GetNamespace(string type);
        NameSpace Session { get; }
        string Version { get; }
    }
}
