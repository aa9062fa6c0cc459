/*
 * Pulls phone numbers out of the body of the mail item named by the entry id given at
 * construction. FindPhoneNumbers loads the body and splits it at each "From: " marker, keeping
 * only the last segment. If that segment has a From line, the line must name the given person
 * before the segment is scanned; a body with no marker is scanned as a whole. ExtractPhoneNumbers
 * finds number patterns and classifies each one by the word just before it, using a lazily built
 * prefix map. A number whose preceding word is not in the map is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Dorsaren.Domain.Info
{
    public class EmailTextParser
    {
        /// <summary>
        /// Built on first use by GetMaps and kept for the life of the parser; keys compare without
        /// regard to case under the current culture.
        /// </summary>
        private Dictionary<string, PhoneNumberType> phonePrefixMap;
        /// <summary>
        /// Fixed at construction; each FindPhoneNumbers call reads the item body again through this
        /// id.
        /// </summary>
        private string entryID = string.Empty;

        public EmailTextParser(string entryID)
        {
            this.entryID = entryID;
        }

        /// <summary>
        /// Fills the map on the first call only, so later calls return the same dictionary; a
        /// duplicate key in the list below would make Add throw on that first call.
        /// </summary>
        private Dictionary<string, PhoneNumberType> GetMaps()
        {
            if (phonePrefixMap == null)
            {
                phonePrefixMap = new Dictionary<string, PhoneNumberType>(StringComparer.CurrentCultureIgnoreCase);
                phonePrefixMap.Add("m", PhoneNumberType.Mobile);
                phonePrefixMap.Add("mob", PhoneNumberType.Mobile);
                phonePrefixMap.Add("mobile", PhoneNumberType.Mobile);
                phonePrefixMap.Add("c", PhoneNumberType.Mobile);
                phonePrefixMap.Add("cell", PhoneNumberType.Mobile);

                // The empty key catches numbers whose preceding word ended with a line break (see
                // ExtractPhoneNumbers), so they are filed as Office.
                phonePrefixMap.Add("", PhoneNumberType.Office);
                phonePrefixMap.Add("o", PhoneNumberType.Office);
                phonePrefixMap.Add("office", PhoneNumberType.Office);
                phonePrefixMap.Add("w", PhoneNumberType.Office);
                phonePrefixMap.Add("work", PhoneNumberType.Office);
                phonePrefixMap.Add("b", PhoneNumberType.Office);
                phonePrefixMap.Add("bus", PhoneNumberType.Office);
                phonePrefixMap.Add("business", PhoneNumberType.Office);
                phonePrefixMap.Add("t", PhoneNumberType.Office);
                phonePrefixMap.Add("tel", PhoneNumberType.Office);
                phonePrefixMap.Add("telephone", PhoneNumberType.Office);
                phonePrefixMap.Add("ph", PhoneNumberType.Office);
                phonePrefixMap.Add("phone", PhoneNumberType.Office);
                phonePrefixMap.Add("direct", PhoneNumberType.Office);
                phonePrefixMap.Add("line", PhoneNumberType.Office);
                phonePrefixMap.Add("main", PhoneNumberType.Office);
                
                phonePrefixMap.Add("tollfree", PhoneNumberType.TollFree);
                phonePrefixMap.Add("free", PhoneNumberType.TollFree);

                phonePrefixMap.Add("f", PhoneNumberType.Fax);
                phonePrefixMap.Add("fax", PhoneNumberType.Fax);
                phonePrefixMap.Add("facsimile", PhoneNumberType.Fax);

                phonePrefixMap.Add("h", PhoneNumberType.Home);
                phonePrefixMap.Add("home", PhoneNumberType.Home);
            }

            return phonePrefixMap;
        }

        /// <summary>
        /// Only the last "From: " segment of the body is scanned. When the body has a From line,
        /// that line is matched against personName with CheckStringContainsEnoughSubstrings. If the
        /// line does not pass, an empty list comes back.
        /// </summary>
        public List<PhoneNumber> FindPhoneNumbers(string personName)
        {
            string body = GetTextBody(entryID);
            List<string> bodySplits = SplitBodyByFrom(body);

            if (bodySplits.Count > 0)
            {
                // Segments after the first each begin at a "From: " marker, so the last one is the
                // final block that carries such a marker.
                string text = bodySplits[bodySplits.Count - 1];
                string fromText = string.Empty;

                int fromPos = text.IndexOf("From: ");

                if (fromPos != -1)
                {
                    // The From line runs from the marker to the next CR or LF, whichever comes
                    // first.
                    int fromEnd = text.IndexOfAny("\n\r".ToCharArray(), fromPos);
                    fromText = text.Substring(fromPos, (fromEnd - fromPos)).Trim();
                    // For example, the line "From: Jane Doe" passes for personName "Jane Q Doe",
                    // because two of the three parts match.
                    if (CheckStringContainsEnoughSubstrings(fromText, personName))
                    {
                        return ExtractPhoneNumbers(text);
                    }
                }
                else
                {
                    return ExtractPhoneNumbers(text);
                }
            }
            return new List<PhoneNumber>();
        }

        /// <summary>
        /// Looks the item up by entry id and reads its body, then releases the item in the finally
        /// block whether or not the read throws.
        /// </summary>
        private string GetTextBody(string entryID)
        {
            // Starts as null so the release in finally has a defined value even when the lookup
            // itself throws.
            object obj = null;

            try
            {
                obj = Utils.GetItemFromEntryID(entryID);
                return OutlookSecurity.GetSafeBody(obj);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(obj);
            }
        }

        /// <summary>
        /// Cuts the body just before each "From: " (case-sensitive). For example, "A From: B From:
        /// C" gives "A ", "From: B " and "From: C". A body with no marker gives one segment holding
        /// the whole text, and a body that starts with the marker gives an empty first segment.
        /// </summary>
        private List<string> SplitBodyByFrom(string body)
        {
            Regex regex = new Regex("From: ");

            MatchCollection matches = regex.Matches(body);
            List<string> splits = new List<string>();

            int ix = 0;

            foreach (Match m in matches)
            {
                splits.Add(body.Substring(ix, m.Index - ix));
                ix = m.Index;
            }
            splits.Add(body.Substring(ix, body.Length - ix));

            return splits;
        }

        /// <summary>
        /// Passes when all words of subStrings, or all but one, appear in sourceString, and at least
        /// one part matches; empty parts from double separators count as matches.
        /// </summary>
        private bool CheckStringContainsEnoughSubstrings(string sourceString, string subStrings)
        {
            // Splits on comma, semicolon and space, so "Doe, Jane" gives three parts: "Doe", an
            // empty string and "Jane". Against "From: Jane Smith" that counts the empty part and
            // "Jane", which is two of three, so it passes.
            string[] arrSubStrings = subStrings.Split(",; ".ToCharArray());
            int allSubStringsCount = arrSubStrings.Length;
            int matchedSubStringsCount = 0;
            foreach (string s in arrSubStrings)
            {
                string t = s.Trim();
                if (string.IsNullOrEmpty(t))
                {
                    matchedSubStringsCount++;
                }
                else
                {
                    if (sourceString.IndexOf(t, StringComparison.InvariantCultureIgnoreCase) != -1)
                    {
                        matchedSubStringsCount++;
                    }
                }
            }

            // With three parts, two or three matches pass; with one part, that part must match.
            if (matchedSubStringsCount == 0 ||
                (matchedSubStringsCount != allSubStringsCount && matchedSubStringsCount != (allSubStringsCount - 1)))
            {
                return false;
            }

            return true;
        }

        private List<PhoneNumber> ExtractPhoneNumbers(string emailText)
        {
            List<PhoneNumber> result = new List<PhoneNumber>();

            // Right-to-left, so a match started at a number's position finds the nearest word that
            // ends at or before it, with any CR or LF that directly follows the word.
            Regex wordRegex = new Regex(@"\w+[\r]?[\n]?", RegexOptions.RightToLeft);
            // Matches ten digits in groups of 3-3-4 with an optional leading 1, optional
            // parentheses around the area code and optional separators. For example, "Cell: (555)
            // 123-4567" matches " (555) 123-4567", which is trimmed to "(555) 123-4567".
            Regex regex = new Regex(@"(1?[\s-./]?)((\(\d{3}\)?)|(\d{3}))([\s-./]?)(\d{3})([\s-./]?)(\d{4})");
            
            MatchCollection matches = regex.Matches(emailText);

            if (matches.Count > 0)
            {
                foreach (Match m in matches)
                {
                    // Searches leftward from the start of the number match, so in "Cell: (555)
                    // 123-4567" it returns "Cell".
                    Match w = wordRegex.Match(emailText, m.Index);
                    if (w.Success)
                    {
                        string typePrefix = w.Value;
                        // A word that ends with the platform newline is treated as the empty
                        // prefix, which the map files under Office. Any other word is trimmed and
                        // looked up as it stands.
                        if (typePrefix.Length > 2 &&
                            typePrefix.Substring(typePrefix.Length - 2, 2) == Environment.NewLine)
                        {
                            typePrefix = String.Empty;
                        }
                        else
                        {
                            typePrefix = typePrefix.Trim();
                        }

                        PhoneNumberType type;
                        // A preceding word that is not a key (for example "John") drops the number
                        // entirely instead of giving it a default type.
                        if (GetMaps().TryGetValue(typePrefix, out type))
                        {
                            if (type != PhoneNumberType.Invalid)
                            {
                                string val = m.Value.Trim();
                                result.Add(new PhoneNumber {Type = type, Value = val});
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
