[assembly: System.Reflection.AssemblyTitle("Stubs")]
// The tests drive the host stand-ins (selection, delivery, windows) the way the host program does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Dorsaren.Tests")]
// The host program hears the explorer window open, as Windows' link handler waits for Outlook's window.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("OutlookHost")]
