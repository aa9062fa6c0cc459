using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using AddinExpress.MSO;
using log4net;
using log4net.Appender;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren
{
    /// <summary>
    /// The support request: a new mail to Dorsaren support, shown to the user to send, holding the
    /// environment report and, when asked, the add-in's log files.
    /// </summary>
    public class DiagnosticsReport
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const string SupportAddress = "support@dorsaren.example";
        private const string SupportSubject = "Dorsaren support request";

        /// <summary>
        /// True when the add-in writes a log file (log4net has a file appender and logs Info).
        /// </summary>
        public bool IsLoggingOn()
        {
            return LoggingOn();
        }

        /// <summary>
        /// When logging is on at startup, forms logging is turned on with it, so that a support log
        /// also tells what the add-in's panes did.
        /// </summary>
        public static void AutoTurnOnFormsLoggingOnAtStartup()
        {
            if (LoggingOn())
            {
                AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
                addin.ADXFormsLogger = new ADXFormsLogger();
            }
        }

        public void PrepareSupportEmail(bool includeLogs)
        {
            log.InfoFormat("PrepareSupportEmail entered: {0}", includeLogs);
            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;

            string summary = new DiagnosticsEnvironment(new TraceSource("Dorsaren")).CompileSummary();

            Outlook.MailItem mailItem = null;
            try
            {
                mailItem = (Outlook.MailItem)addin.OutlookApp.CreateItem(Outlook.OlItemType.olMailItem);
                mailItem.To = SupportAddress;
                mailItem.Subject = SupportSubject;
                // Room at the top for the user to describe the problem.
                OutlookSecurity.SetSafeBody(mailItem, Environment.NewLine + Environment.NewLine + summary);
                if (includeLogs)
                {
                    foreach (string logFile in CopyLogFiles())
                    {
                        mailItem.Attachments.Add(logFile, Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                    }
                }
                mailItem.Display(false);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(mailItem);
            }
        }

        private static bool LoggingOn()
        {
            return log.IsInfoEnabled && LogFiles().Count > 0;
        }

        /// <summary>
        /// The files of every file appender, with the rolled-over copies beside them.
        /// </summary>
        private static List<string> LogFiles()
        {
            List<string> files = new List<string>();
            foreach (IAppender appender in LogManager.GetRepository().GetAppenders())
            {
                FileAppender fileAppender = appender as FileAppender;
                if (fileAppender == null || string.IsNullOrEmpty(fileAppender.File))
                {
                    continue;
                }
                string folder = Path.GetDirectoryName(fileAppender.File);
                if (Directory.Exists(folder))
                {
                    files.AddRange(Directory.GetFiles(folder, Path.GetFileName(fileAppender.File) + "*"));
                }
            }
            return files;
        }

        /// <summary>
        /// Copies of the log files in the temporary folder: the logs stay open for writing, so they
        /// are read shared and attached from the copies.
        /// </summary>
        private static List<string> CopyLogFiles()
        {
            List<string> copies = new List<string>();
            string tempFolder = Utils.GetTempUserDataPath();
            foreach (string logFile in LogFiles())
            {
                string copy = Path.Combine(tempFolder, Path.GetFileName(logFile));
                using (FileStream source = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (FileStream target = File.Create(copy))
                {
                    source.CopyTo(target);
                }
                copies.Add(copy);
            }
            return copies;
        }
    }
}
