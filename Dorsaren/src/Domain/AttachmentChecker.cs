/*
 * Warns before a message is sent when its text mentions an attachment but it carries none.
 * CheckForAttachment takes the body up to the first "From:", falls back to the subject, and
 * matches both against a case-insensitive regex that GetAttachmentPattern builds from the user's
 * comma-separated keywords. The prompt appears only when there is a match and a zero attachment
 * count. The result is true only when the user answers No.
 */
using System;
using System.Text.RegularExpressions;
using log4net;
using AddinExpress.MSO;

namespace Dorsaren.Domain
{
    public static class AttachmentChecker
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static bool CheckForAttachment(object item)
        {
            // Declared before the try so the finally can release the Attachments COM object on
            // every return path, including the early ones where it is still null.
            object attachments = null;

            if (item == null) return false;

            try
            {
                log.Info("CheckForAttachment entered");

                string safeBody = OutlookSecurity.GetSafeBody(item);
                int found = safeBody.IndexOf("From:");
                string bodySubSection = string.Empty;
                // found is -1 when no "From:" exists and 0 when the body starts with it, and both
                // cases keep the whole body, so only a later "From:" cuts the text off. E.g. "see
                // attached\r\nFrom: ..." keeps "see attached\r\n".
                if (found > 0)
                {
                    bodySubSection = safeBody.Substring(0, found);
                }
                else
                {
                    bodySubSection = safeBody;
                }
                // use subject as a backup.
                string subject = (string)Utils.OLLateBoundPropertyGetHelper(item, "Subject");

                // get patterns
                string patternMatch = GetAttachmentPattern();
                // With no usable keywords nothing can match, so the check ends and the send goes
                // ahead.
                if (string.IsNullOrEmpty(patternMatch)) return false;
                // Keywords enter the pattern as written, so characters such as '.' act as regex
                // syntax, and a keyword also matches inside a longer word.
                Regex regex = new Regex(patternMatch, RegexOptions.IgnoreCase);

                Match match = regex.Match(bodySubSection);
                // check email body content, not forwarded parts
                if (!match.Success)
                {
                    // The subject is tried only when the body part has no match, so match.Value in
                    // the prompt comes from the body whenever the body matched.
                    match = regex.Match(subject);
                }

                if (match.Success)
                {
                    log.Info("Found an attachments text match");

                    attachments = Utils.OLLateBoundMethodHelper(item, "Attachments", null);
                    if (attachments != null)
                    {
                        int numAttachments = (int)Utils.OLLateBoundPropertyGetHelper(attachments, "Count");
                        // A message with at least one attachment falls through to return false
                        // without a prompt.
                        if (numAttachments == 0)
                        {
                            log.Info("Found no attachment");

                            AddinModule thisAddIn = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

                            Forms.DialogResultEx rs = Forms.MessageAndProgressForm.ShowIfPropertySet(thisAddIn.MasterConfiguration.UserConfiguration, "ShowCheckAttachmentsPrompt", Forms.DialogResultEx.Yes,
                                                                               "Do you want to send this message without an attachment?" + Environment.NewLine + Environment.NewLine +
                                                                               "Found matching keyword: '" + match.Value + "'" + Environment.NewLine + Environment.NewLine +
                                                                               "Note: You can configure the keywords used to determine if an attachment may be missing (see the Settings page in Configuration).",
                                                                               "Attachments Reminder", Forms.MessageBoxButtonsEx.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                            // The prompt asks whether to send without an attachment, so No means
                            // stop and returns true, while Yes or any other result returns false.
                            if (rs == Forms.DialogResultEx.No)
                            {
                                log.Info("Said yes to forgot, so cancelling");
                                return true;
                            }
                            else
                            {
                                log.Info("Said no to forgot, so not cancelling");
                                return false;
                            }
                        }
                    }
                }

                return false;
            }
            finally
            {
                // Only the collection obtained here is released, and the item itself stays with
                // the caller.
                Utils.ReleaseCOMIfNotNull(attachments);
            }
        }

        /// <summary>
        /// Compiles the user configuration of keywords into a regex for matching
        /// </summary>
        private static string GetAttachmentPattern()
        {
            AddinModule thisAddIn = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            string keywords = thisAddIn.MasterConfiguration.UserConfiguration.AttachmentKeywords;
            
            // split user's string of keywords into array
            string[] keywordArray = keywords.Split(new char[]{','});
            
            // compile into an "or" statement of words
            System.Text.StringBuilder patternBuilder = new System.Text.StringBuilder();
            foreach ( string keyword in keywordArray ) {
                if (!string.IsNullOrEmpty(keyword)) {
                    // Each non-empty keyword gets a trailing '|', e.g. "attach,,enclosed" gives
                    // "attach|enclosed|", which the return trims to "attach|enclosed". Spaces
                    // around commas are kept, so " enclosed" must match with its leading space.
                    patternBuilder.AppendFormat("{0}{1}", keyword, '|');
                }
            }
            // drop the last '|' on the pattern
            return patternBuilder.ToString().TrimEnd(new char[] {'|'});
        }
    }
}
