// Part of the stand-in for Redemption (the Outlook/MAPI library): reads an internet message file (EML: RFC 5322
// headers and a MIME body) into an item: its headers, subject, sender, recipients, date and plain and HTML body.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Rebex.Mime;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    internal class EmlMessage
    {
        private const int PR_TRANSPORT_MESSAGE_HEADERS = 0x007D001F;

        // Each byte of the file as one character, so the bytes can be taken back for decoding.
        private static readonly Encoding Bytes = Encoding.GetEncoding(28591);

        private readonly string headerText;
        private readonly string body;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private EmlMessage(string text)
        {
            Match blank = Regex.Match(text, @"\r?\n\r?\n");
            int end = blank.Success ? blank.Index : text.Length;
            headerText = text.Substring(0, end) + "\r\n";
            body = blank.Success ? text.Substring(blank.Index + blank.Length) : string.Empty;
            foreach (string line in Regex.Replace(headerText, @"\r?\n[ \t]+", " ").Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && !headers.ContainsKey(line.Substring(0, colon).Trim()))
                {
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
        }

        internal static void Read(string path, Outlook.OutlookItem item)
        {
            EmlMessage message = new EmlMessage(Bytes.GetString(File.ReadAllBytes(path)));
            MapiProperties.Set(item, PR_TRANSPORT_MESSAGE_HEADERS, Encoding.UTF8.GetString(Bytes.GetBytes(message.headerText)));
            item.Subject = message.Header("Subject") ?? string.Empty;
            Match from = Regex.Match(message.Header("From") ?? string.Empty, "^\\s*\"?(.*?)\"?\\s*<([^>]*)>\\s*$");
            item.SenderName = from.Success ? from.Groups[1].Value : message.Header("From");
            item.SenderEmailAddress = from.Success ? from.Groups[2].Value : message.Header("From");
            item.To = message.Header("To");
            item.CC = message.Header("Cc");
            DateTimeOffset date;
            if (DateTimeOffset.TryParse(Regex.Replace(message.Header("Date") ?? string.Empty, @"^\s*\w+,|\([^)]*\)", string.Empty),
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                item.SentOn = date.LocalDateTime;
                item.ReceivedTime = date.LocalDateTime;
            }
            message.ReadBody(item);
        }

        /// <summary>A header's value, decoded; null when the message has no such header.</summary>
        private string Header(string name)
        {
            string value;
            return headers.TryGetValue(name, out value) ? new MimeHeader(name, Encoding.UTF8.GetString(Bytes.GetBytes(value))).Value.ToString() : null;
        }

        private string Parameter(string headerName, string parameter)
        {
            Match match = Regex.Match(Header(headerName) ?? string.Empty, ";\\s*" + parameter + "\\s*=\\s*(?:\"([^\"]*)\"|([^;\\s]*))", RegexOptions.IgnoreCase);
            return match.Success ? match.Groups[1].Value + match.Groups[2].Value : null;
        }

        // The first text/plain part is the body, the first text/html part the HTML body; attached parts are skipped.
        private void ReadBody(Outlook.OutlookItem item)
        {
            // Parts that are neither multipart nor text, such as inline images, are dropped as
            // well; a Redemption import keeps a message's parts as attachments.
            string type = (Header("Content-Type") ?? "text/plain").ToLowerInvariant();
            if (type.StartsWith("multipart/"))
            {
                foreach (string part in Parts(Parameter("Content-Type", "boundary")))
                {
                    new EmlMessage(part).ReadBody(item);
                }
            }
            else if ((Header("Content-Disposition") ?? string.Empty).ToLowerInvariant().StartsWith("attachment"))
            {
                return;
            }
            else if (type.StartsWith("text/plain") && !item.Values.ContainsKey("Body"))
            {
                item.Values["Body"] = DecodedBody();
            }
            else if (type.StartsWith("text/html") && !item.Values.ContainsKey("HTMLBody"))
            {
                item.Values["HTMLBody"] = DecodedBody();
            }
        }

        private IEnumerable<string> Parts(string boundary)
        {
            StringBuilder part = null;
            foreach (string line in body.Split('\n'))
            {
                string trimmed = line.TrimEnd('\r', ' ', '\t');
                if (trimmed == "--" + boundary || trimmed == "--" + boundary + "--")
                {
                    if (part != null)
                    {
                        yield return part.ToString();
                    }
                    if (trimmed.EndsWith("--"))
                    {
                        yield break;
                    }
                    part = new StringBuilder();
                }
                else if (part != null)
                {
                    part.Append(line).Append('\n');
                }
            }
        }

        private string DecodedBody()
        {
            string encoding = (Header("Content-Transfer-Encoding") ?? string.Empty).Trim().ToLowerInvariant();
            byte[] bytes = encoding == "base64" ? Convert.FromBase64String(Regex.Replace(body, @"\s", string.Empty))
                : encoding == "quoted-printable" ? MimeHeader.QuotedPrintable(Regex.Replace(body, "=\r?\n", string.Empty), false) : Bytes.GetBytes(body);
            Encoding charset;
            try
            {
                charset = Encoding.GetEncoding(Parameter("Content-Type", "charset") ?? "utf-8");
            }
            catch (ArgumentException)
            {
                charset = Encoding.UTF8;
            }
            return charset.GetString(bytes).TrimEnd('\r', '\n');
        }
    }
}
