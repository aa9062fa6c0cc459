/*
 * Holds the user's display choices as plain settable properties: which buttons the toolbar shows,
 * whether the tag bar appears, and the tagger's position stored as a byte.
 */
namespace Dorsaren
{
    public class UserSettingsMemento : IUserSettingsMemento
    {
        public byte TaggerPosition { get; set; }
        public bool ShowQuickSearchInToolbar { get; set; }
        public bool ShowStatusInToolbar { get; set; }
        public bool ShowMuteInToolbar { get; set; }
        public bool ShowFilterInToolbar { get; set; }
        public bool ShowReaderInToolbar { get; set; }
        public bool ShowTaggerButtonInToolbar { get; set; }
        public bool ShowSearchInToolbar { get; set; }
        public bool ShowIconsOnlyInToolbar { get; set; }
        public bool ShowTagBar { get; set; }
    }
}
