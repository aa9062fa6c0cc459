// Stand-in for Add-in Express's ADXOlExplorerItemTypes enumeration (AddinExpress.MSO): the kinds of folder (by the items they hold) a command bar or form region is shown for (one type serves both AddinExpress.MSO and AddinExpress.OL callers).
namespace AddinExpress.MSO
{
    [System.Flags]
    public enum ADXOlExplorerItemTypes
    {
        olMailItem = 1,
        olitMailOnly = 1,
        olAppointmentItem = 2,
        olitCalendarOnly = 2,
        olContactItem = 4,
        olitContactOnly = 4,
        olTaskItem = 8,
        olitTaskOnly = 8,
        olJournalItem = 16,
        olNoteItem = 32,
        olPostItem = 64,
        olDistributionListItem = 128,
        olAllItems = 255,
        olitAll = 255
    }
}
