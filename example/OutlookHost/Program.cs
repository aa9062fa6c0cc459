// The host's part in loading the add-in, as Outlook and Add-in Express do it: Outlook's application over a mailbox
// file, the add-in's module created and connected, the explorer window run; on close the shutdown and the mailbox
// saved back to its file.
//
//     mono OutlookHost.exe [mailbox file] [--version 12.0] [--server <url>] [--open-link <url>]
//
// The mailbox file defaults to Sample.mailbox.xml beside this program; version 14.0 (the add-in's ribbon) by default,
// 12.0 for Outlook 2007's command bars. --server names the Dorsaren server the add-in's settings point at (see
// LocalServer). --open-link does the part of Windows' handler of TeamFeed message links: once Outlook's window is
// shown, it hands the link to the add-in's public call for it.
using System;
using System.IO;
using Dorsaren;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string mailbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.mailbox.xml");
            string version = "14.0";
            string link = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version" && i + 1 < args.Length)
                    version = args[++i];
                else if (args[i] == "--server" && i + 1 < args.Length)
                    LocalServer.PointAddinAt(args[++i]);
                else if (args[i] == "--open-link" && i + 1 < args.Length)
                    link = args[++i];
                else
                    mailbox = args[i];
            }

            // The add-in takes its folder from its assembly's code base as Windows writes it, "file:///C:/..." less the
            // "file:///"; here that leaves the path without its leading "/", so it is read from the root folder.
            mailbox = Path.GetFullPath(mailbox);
            Environment.CurrentDirectory = "/";

            Application outlook = new Application(mailbox) { Version = version + ".0.0" };
            AddinModule addin = new AddinModule();
            addin.RaiseAddinInitialize();
            if (int.Parse(version.Split('.')[0]) > 12)
                addin.RaiseOnRibbonBeforeCreate("Microsoft.Outlook.Explorer");
            addin.RaiseAddinStartupComplete();
            if (link != null)
                ExplorerWindow.Opened += window => window.Shown += (s, e) => window.BeginInvoke((Action)(() => addin.OpenGroupMessage(link)));
            ExplorerWindow.Run(outlook);
            addin.RaiseAddinBeginShutdown();
            addin.RaiseAddinFinalize();
            outlook.SaveMailbox();
        }
    }
}
