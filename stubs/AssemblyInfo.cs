[assembly: System.Reflection.AssemblyTitle("Stubs")]
// The tests drive the host stand-ins (selection, delivery, windows) the way the host program does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Dorsaren.Tests")]
