[assembly: System.Reflection.AssemblyTitle("Stubs")]
