// The add-in assembly's two callers outside Outlook, doing their part and no more:
//
//     mono DorsarenSetup.exe report                      the stand-alone diagnostics report, as a support tool asks
//                                                        for it when Outlook or the add-in does not start
//     mono DorsarenSetup.exe install <user data folder>  the installer's custom action, run as Windows Installer runs
//                                                        it: PathValue is the new user data folder; the install log's
//                                                        lines are printed afterwards
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using Dorsaren;

namespace DorsarenSetup
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string folder = args.Length == 2 ? Path.GetFullPath(args[1]) : null;
            // The add-in takes its folder from its assembly's code base as Windows writes it, "file:///C:/..." less the
            // "file:///"; here that leaves the path without its leading "/", so it is read from the root folder.
            Environment.CurrentDirectory = "/";
            if (args.Length == 1 && args[0] == "report")
            {
                Console.WriteLine(new DiagnosticsEnvironment(new TraceSource("Dorsaren")).CompileStandAloneSummary());
                return 0;
            }
            if (folder == null || args[0] != "install")
            {
                Console.Error.WriteLine("usage: DorsarenSetup.exe report | install <user data folder>");
                return 2;
            }
            LocalInstaller installer = new LocalInstaller { Context = new InstallContext() };
            installer.Context.Parameters["PathValue"] = folder;
            try
            {
                installer.Install(new Hashtable());
            }
            finally
            {
                string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "y-install-log.txt");
                if (File.Exists(log))
                    Console.Write(File.ReadAllText(log));
            }
            return 0;
        }
    }
}
