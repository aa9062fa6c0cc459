using Dorsaren.Domain;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// AttachmentChecker (the attachment reminder's check, which the licence keeps from the send here): the keywords from the settings are
    /// looked for in the body before a quoted "From:" and then in the subject; a match with nothing attached asks, and
    /// only "No" (don't send without it) stops the send. An empty keyword setting asks about nothing.
    /// </summary>
    [Collection("Addin")]
    public class AttachmentCheckerTests
    {
        private readonly AddinHost host;

        public AttachmentCheckerTests(AddinHost host)
        {
            this.host = host;
        }

        [Theory]
        [InlineData("Report", "The report is ATTACHED.", false, null, "buttonNo", true, true)]
        [InlineData("Report", "The report is attached.", false, null, "buttonYes", true, false)]
        [InlineData("Report attached", "Here it is.", false, null, "buttonNo", true, true)]
        [InlineData("Report", "The report is attached.", true, null, "buttonNo", false, false)]
        [InlineData("Re: report", "Thanks!\r\n\r\nFrom: Bob\r\nThe report is attached.", false, null, "buttonNo", false, false)]
        [InlineData("Re: report", "From: Bob\r\nThe report is attached.", false, null, "buttonNo", true, true)]
        [InlineData("Minutes", "Minutes enclosed.", false, "enclosed,, see file", "buttonNo", true, true)]
        [InlineData("Minutes", "The attachment follows.", false, "enclosed,, see file", "buttonNo", false, false)]
        [InlineData("Minutes", "The attachment follows.", false, "", "buttonNo", false, false)]
        public void AMentionedAttachmentThatIsMissingIsAskedAbout(string subject, string body, bool attached, string keywords,
            string answer, bool asked, bool cancelled)
        {
            string saved = host.Ui(() => host.Addin.Configuration.AttachmentKeywords);
            try
            {
                if (keywords != null)
                    host.Ui(() => host.Addin.Configuration.AttachmentKeywords = keywords);
                MailItem mail = host.Ui(() =>
                {
                    MailItem m = (MailItem)host.Outlook.CreateItem(OlItemType.olMailItem);
                    m.Subject = subject;
                    m.Body = body;
                    if (attached)
                        m.Attachments.Add(typeof(AttachmentCheckerTests).Assembly.Location);
                    return m;
                });
                using (Answers answers = new Answers(host, answer))
                {
                    Assert.Equal(cancelled, host.Ui(() => AttachmentChecker.CheckForAttachment(mail)));
                    Assert.Equal(asked, answers.Messages.Count == 1);
                }
            }
            finally
            {
                host.Ui(() => host.Addin.Configuration.AttachmentKeywords = saved);
            }
        }
    }
}
