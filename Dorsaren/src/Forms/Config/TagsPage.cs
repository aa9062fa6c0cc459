using Dorsaren.Model.Config.Tags;

namespace Dorsaren.Forms.Config
{
    /// <summary>
    /// The "Tags" page of the configuration window: the tag tree with its properties pane
    /// (TagsConfigContent), fed from the page model.
    /// </summary>
    public class TagsPage : TagsConfigContent
    {
        public TagsConfigModel Model
        {
            set
            {
                MasterConfiguration = value.MasterConfiguration;
                UserSettingsMemento = value.UserSettingsMemento;
            }
        }
    }
}
