// Stands in for Rebex.Mime.MimeHeader (Rebex mail library): one internet header, its decoded value and its
// encoded text, non-ASCII text as RFC 2047 encoded-words.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Rebex.Mime
{
    public class MimeHeader
    {
        // UTF-8 bytes per encoded-word, so that "=?utf-8?B?...?=" stays within 75 characters.
        private const int BytesPerWord = 45;

        private static readonly Regex EncodedWord = new Regex(@"=\?([^?]+)\?([BbQq])\?([^?]*)\?=(?:\s+(?==\?))?");

        private readonly string value;

        public MimeHeader(string name, string value)
        {
            this.value = EncodedWord.Replace(value ?? string.Empty, DecodeWord);
        }

        /// <summary>The decoded header value.</summary>
        public object Value
        {
            get { return value; }
        }

        /// <summary>The value as written in a message header: ASCII as it is, else UTF-8 encoded-words.</summary>
        public string Raw
        {
            get
            {
                if (Encoding.UTF8.GetByteCount(value) == value.Length)
                {
                    return value;
                }
                StringBuilder raw = new StringBuilder();
                int start = 0;
                while (start < value.Length)
                {
                    int end = start;
                    while (end < value.Length && Encoding.UTF8.GetByteCount(value.Substring(start, NextEnd(end) - start)) <= BytesPerWord)
                    {
                        end = NextEnd(end);
                    }
                    raw.Append(raw.Length > 0 ? " " : string.Empty).Append("=?utf-8?B?")
                        .Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(value.Substring(start, end - start)))).Append("?=");
                    start = end;
                }
                return raw.ToString();
            }
        }

        // The end of the character at index, a surrogate pair taken whole.
        private int NextEnd(int index)
        {
            return index + (char.IsHighSurrogate(value[index]) && index + 1 < value.Length ? 2 : 1);
        }

        private static string DecodeWord(Match word)
        {
            Encoding encoding;
            try
            {
                encoding = Encoding.GetEncoding(word.Groups[1].Value.Split('*')[0]);
            }
            catch (ArgumentException)
            {
                return word.Value;
            }
            string text = word.Groups[3].Value;
            if (char.ToUpperInvariant(word.Groups[2].Value[0]) == 'B')
            {
                try
                {
                    return encoding.GetString(Convert.FromBase64String(text));
                }
                catch (FormatException)
                {
                    return word.Value;
                }
            }
            return encoding.GetString(QuotedPrintable(text, true));
        }

        /// <summary>Quoted-printable text as bytes (=XX escapes); in an encoded-word "_" is a space.</summary>
        internal static byte[] QuotedPrintable(string text, bool encodedWord)
        {
            List<byte> bytes = new List<byte>(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                {
                    bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.Add((byte)(encodedWord && text[i] == '_' ? ' ' : text[i]));
                }
            }
            return bytes.ToArray();
        }
    }
}
