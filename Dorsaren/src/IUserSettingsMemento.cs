namespace Dorsaren
{
    /// <summary>
    /// The user's toolbar and tagger display settings, read and written as one set.
    /// </summary>
    public interface IUserSettingsMemento
    {
        byte TaggerPosition { get; set; }
        bool ShowQuickSearchInToolbar { get; set; }
        bool ShowStatusInToolbar { get; set; }
        bool ShowMuteInToolbar { get; set; }
        bool ShowFilterInToolbar { get; set; }
        bool ShowReaderInToolbar { get; set; }
        bool ShowTaggerButtonInToolbar { get; set; }
        bool ShowSearchInToolbar { get; set; }
        bool ShowIconsOnlyInToolbar { get; set; }
        bool ShowTagBar { get; set; }
    }
}
