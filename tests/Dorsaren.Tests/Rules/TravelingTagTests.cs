/*
 * Checks which tags a received mail takes from its internet headers, from the property 0x3004001F
 * or from a body tagline, and which tags an outgoing mail may carry. WithTags adds Zz Public and a
 * private Zz Private to the live personal tags and runs the test on a new mail tagged "Old". It
 * then removes those tags, any other people's tags the parsing added, and the mail. Headers and
 * properties are written through Redemption's SafeMailItem.set_Fields. Marked and Encoded build
 * the expected header forms from the production formatter, so the tests do not hard-code its
 * syntax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dorsaren.Domain;
using Dorsaren.Domain.Tagging;
using Dorsaren.Domain.TransportHeader;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// Traveling tags: what a received mail's x-dorsaren header, MAPI property or body tagline gives it, what an
    /// outgoing mail may carry (private tags held back), and the header value's encoding round trip.
    /// </summary>
    [Collection("Addin")]
    public class TravelingTagTests
    {
        /// <summary>
        /// Zz Stranger is never added to any collection, so it plays a tag unknown to this user.
        /// </summary>
        private const string Public = "Zz Public", Private = "Zz Private", Stranger = "Zz Stranger";
        /// <summary>
        /// Property tag that the raw received header block is written to.
        /// </summary>
        private const int TransportHeaders = 0x007D001E;
        private readonly AddinHost host;

        public TravelingTagTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Wraps a tag list exactly as TagsTransportHeader formats it for a header value.
        /// </summary>
        private static string Marked(string tags)
        {
            return new TagsTransportHeader().FormatTagsForHeaderValue(tags);
        }

        /// <summary>
        /// Builds an RFC 2047 encoded-word: UTF-8 bytes in Base64 between "=?utf-8?B?" and "?=".
        /// </summary>
        private static string Encoded(string text)
        {
            return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
        }

        /// <summary>Runs the test with Zz Public and Zz Private (private) as personal tags, on a new mail tagged "Old".</summary>
        private void WithTags(Action<MailItem> test, bool ignoreOpts = false)
        {
            host.Ui(() =>
            {
                AddinModule addin = host.Addin;
                addin.Configuration.Tags.Add(new Tag(Public));
                addin.Configuration.Tags.Add(new Tag(Private));
                addin.Configuration.AllTagsSettings[Private].IsPrivate = true;
                addin.Configuration.IgnoreOPTs = ignoreOpts;
                // Snapshot taken before the test, so cleanup removes only the other people's tags
                // that parsing added.
                List<Tag> others = addin.Configuration.OtherPeoplesTags.ToList();
                MailItem mail = (MailItem)host.Outlook.CreateItem(OlItemType.olMailItem);
                // "Old" shows whether parsing replaced the categories. It remains when no tagline
                // is found.
                mail.Categories = "Old";
                try
                {
                    test(mail);
                }
                finally
                {
                    addin.Configuration.IgnoreOPTs = false;
                    addin.Configuration.Tags.Remove(new Tag(Public));
                    addin.Configuration.Tags.Remove(new Tag(Private));
                    addin.Configuration.OtherPeoplesTags.Remove(addin.Configuration.OtherPeoplesTags.Except(others).ToList());
                    if (mail.Parent != null)
                    {
                        mail.Delete();
                    }
                    mail.Delete();
                }
            });
        }

        /// <summary>
        /// Rows: the private tag is dropped while the unknown one is kept; with IgnoreOPTs set, the
        /// unknown one is dropped too; a header folded over two lines is unfolded; of two marked
        /// Comment lines only the second gives tags; the X-Dorsaren-Tags form also works; an
        /// encoded-word value is decoded with its non-ASCII name intact.
        /// </summary>
        [Theory]
        [InlineData("Comment: " + "x-dorsaren-tags-start(Zz Public, Zz Private, Zz Stranger)x-dorsaren-tags-end\r\n", false, "Zz Public, Zz Stranger")]
        [InlineData("Comment: " + "x-dorsaren-tags-start(Zz Public, Zz Stranger)x-dorsaren-tags-end\r\n", true, "Zz Public")]
        [InlineData("Comment: x-dorsaren-tags-start(Zz Public,\r\n\tZz Stranger)x-dorsaren-tags-end\r\nSubject: hi\r\n", false, "Zz Public, Zz Stranger")]
        [InlineData("Comment: x-dorsaren-tags-start(Zz Stranger)x-dorsaren-tags-end\r\nComment: x-dorsaren-tags-start(Zz Public)x-dorsaren-tags-end\r\n", false, "Zz Public")]
        [InlineData("Received: from a\r\nX-Dorsaren-Tags: Zz Public, Zz Private\r\nTo: b\r\n", false, "Zz Public")]
        [InlineData("ENCODED", false, "Zz Public, Zz Öl")]
        public void ReceivedHeaderGivesTheSendersPublicTags(string headers, bool ignoreOpts, string expected)
        {
            if (headers == "ENCODED")
            {
                headers = "Comment: " + Encoded(Marked("Zz Public, Zz Öl")) + "\r\n";
            }
            WithTags(mail =>
            {
                // The block opens with a Received line and ends with a blank line, so the tested
                // line sits amid other headers.
                new SafeMailItem { Item = mail }.set_Fields(TransportHeaders, "Received: by mx\r\n" + headers + "\r\n");
                Assert.True(TravelingTag.ParseHeaderAndMAPIForTagline(mail));
                Assert.Equal(expected, mail.Categories);
            }, ignoreOpts);
        }

        [Fact]
        public void MapiPropertyStandsInForAMissingHeader()
        {
            WithTags(mail =>
            {
                // With neither header nor property, parsing reports false and "Old" stays.
                Assert.False(TravelingTag.ParseHeaderAndMAPIForTagline(mail));
                new SafeMailItem { Item = mail }.set_Fields(0x3004001F, Marked(Public));
                Assert.True(TravelingTag.ParseHeaderAndMAPIForTagline(mail));
                Assert.Equal(Public, mail.Categories);

                // Once a header is present, its tags win over the property's, so Stranger replaces
                // Public.
                new SafeMailItem { Item = mail }.set_Fields(TransportHeaders, "Comment: " + Marked(Stranger) + "\r\n");
                Assert.True(TravelingTag.ParseHeaderAndMAPIForTagline(mail));
                Assert.Equal(Stranger, mail.Categories);
            });
        }

        /// <summary>
        /// Rows: quotes and the trailing full stop are stripped from the names; of two taglines
        /// only the later one counts, and the link in angle brackets is cut; a non-breaking space
        /// before "Tags:" is accepted, and the private tag is dropped; a 40-character name is cut
        /// to its first 35; the last row yields no tags, so "Old" stays.
        /// </summary>
        [Theory]
        [InlineData("Hi\r\n\r\nhttp://www.tagmail.example Tags: Zz Public, \"Zz Stranger\".\r\n", "Zz Public, Zz Stranger")]
        [InlineData("Hi\r\n\r\nsig Tags: Zz Stranger\r\nmore\r\n\r\nsig Tags: Zz Public<http://x>\r\n", "Zz Public")]
        [InlineData("Hi\r\nsig\u00A0Tags: Zz Private, Zz Public\r\n", "Zz Public")]
        [InlineData("Hi\r\nsig Tags: Zz Public, 0123456789012345678901234567890123456789", "Zz Public, 01234567890123456789012345678901234")]
        [InlineData("Meet me, see Tags: Zz Public", "Old")]
        public void BodyTaglineIsReadWhenNoHeaderCarriesTags(string body, string expected)
        {
            WithTags(mail =>
            {
                mail.Body = body;
                TravelingTag.ParseItemObjectForTagline(mail);
                Assert.Equal(expected, mail.Categories);
            });
        }

        [Fact]
        public void OutgoingMailCarriesOnlyItsPublicTagsAndKeepsThePrivateOnesForLater()
        {
            WithTags(mail =>
            {
                // The reply supplies the cache key under which held-back private tags are stored.
                MailItem reply = (MailItem)mail.Reply();
                string key = DeferredTaggedMessages.GenerateCacheKey(reply);
                DeferredTaggedMessages privates = host.Addin.Configuration.PrivateTaggedMessages;
                try
                {
                    Assert.NotEqual(string.Empty, key);
                    // Only the public personal tag is sent. Zz Stranger, not a personal tag here,
                    // is not sent either. Zz Private is stored under the reply's key, and Remove
                    // returns that entry.
                    Assert.Equal(Public, TravelingTag.GetPublicTagsToSend(Public + ", " + Private + ", " + Stranger, reply));
                    Assert.Equal(Private, privates.Remove(key).Tags);

                    // Held-back names are taken out of the item's categories whole: a name inside a longer one, or an
                    // empty entry, leaves the others as they are.
                    Assert.Equal(Public, TravelingTag.GetPublicTagsToSend("Zz, " + Public + ", , " + Stranger + ",", reply));
                    Assert.Equal(Public, reply.Categories);

                    SafeMailItem safe = new SafeMailItem { Item = reply };
                    // Once this named property reads "true", nothing is sent and every given tag
                    // is held back, joined by a bare comma.
                    safe.set_Fields(safe.GetIDsFromNames("{b462a46f-32b3-4402-ae42-5cb7d5848e23}", 0) | 0x001E, "true");
                    Assert.Equal(string.Empty, TravelingTag.GetPublicTagsToSend(Public + ", " + Stranger, reply));
                    Assert.Equal(Public + "," + Stranger, privates.Remove(key).Tags);
                }
                finally
                {
                    privates.Remove(key);
                }
            });
        }

        /// <summary>
        /// Rows: plain text, HTML, and both switches on. Even with TextTaglineRemoved set, the body
        /// must still hold exactly one tagline, while RemoveTaglineHeaders leaves both header and
        /// property empty.
        /// </summary>
        [Theory]
        [InlineData(false, false, false)]
        [InlineData(true, false, false)]
        [InlineData(false, true, true)]
        public void SentMailGetsHeaderAndOneTaglineUnlessTurnedOffAndTheUnpaidEditionKeepsTheTagline(bool html, bool removeHeaders, bool removeText)
        {
            WithTags(mail =>
            {
                AddinModule addin = host.Addin;
                if (html)
                {
                    mail.HTMLBody = "<html><body>Hello</body></html>";
                }
                else
                {
                    mail.Body = "Hello";
                }
                addin.Configuration.RemoveTaglineHeaders = removeHeaders;
                addin.Configuration.TextTaglineRemoved = removeText;
                DeferredTaggedMessages privates = addin.Configuration.PrivateTaggedMessages;
                try
                {
                    AddinExpress.MSO.ADXOlItemSendEventArgs send = new AddinExpress.MSO.ADXOlItemSendEventArgs(mail);
                    // The first call must report true. The second call on the same send arguments
                    // must not add a second tagline, as the count below checks.
                    Assert.True(TravelingTag.AddTravelingTag(send, Public + ", " + Private));
                    TravelingTag.AddTravelingTag(send, Public + ", " + Private);

                    SafeMailItem safe = new SafeMailItem { Item = mail };
                    string header = (string)safe.get_Fields(safe.GetIDsFromNames(TransportHeader.PR_TRANSPORT_MESSAGE_HEADERS, TransportHeader.InternetHeaderTagline) | 0x001F);
                    Assert.Equal(removeHeaders ? null : Marked(Public), header);
                    // The property 0x3004001F gets the same marked value as the named header
                    // property.
                    Assert.Equal(removeHeaders ? null : Marked(Public), safe.get_Fields(0x3004001F));
                    string body = html ? mail.HTMLBody : mail.Body;
                    Assert.Equal(1, body.Split(new[] { " Tags: " + Public }, StringSplitOptions.None).Length - 1);
                    // The tagline is appended after the original body, which stays at the start.
                    Assert.StartsWith(html ? "<html><body>Hello</body></html>" : "Hello", body);
                }
                finally
                {
                    addin.Configuration.RemoveTaglineHeaders = false;
                    addin.Configuration.TextTaglineRemoved = false;
                    // Drops whatever private tags the sends stored under the mail's key.
                    privates.Remove(DeferredTaggedMessages.GenerateCacheKey(mail));
                }
            });
        }

        [Fact]
        public void HeaderValueRoundTripsNonAsciiTagsAndKeepsOtherComments()
        {
            // Several scripts, an ampersand and an emoji check that every character survives
            // encoding.
            string tags = "Zz Öl & Gas, 東京 Büro, Ünïcödé Ζήτα, Привет мир, 😀 smile";
            WithTags(mail =>
            {
                SafeMailItem safe = new SafeMailItem { Item = mail };
                int tag = safe.GetIDsFromNames(TransportHeader.PR_TRANSPORT_MESSAGE_HEADERS, TransportHeader.InternetHeaderTagline) | 0x001F;
                // A value already in the header must be kept after the tags are added.
                safe.set_Fields(tag, "see attached");
                TagsTransportHeader header = new TagsTransportHeader();
                header.AddRfc822Header(mail, "Old tag");
                // Adding tags twice replaces the earlier "Old tag" marker rather than keeping
                // both.
                header.AddRfc822Header(mail, tags);

                string raw = (string)safe.get_Fields(tag);
                // ASCII encoding replaces any non-ASCII character, so equality proves the raw
                // value is pure ASCII.
                Assert.Equal(raw, Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(raw)));
                string value = TransportHeader.GetDecodedInternetHeaderValue(raw);
                // Decoded, the value is the new tags' marker followed by a space and the kept "see
                // attached".
                Assert.Equal(Marked(tags) + " see attached", value);
                Assert.Equal(tags, header.ParseValueFromHeader(value));
            });
        }
    }
}
