// Stand-in for Outlook's evaluation of DASL filters (Microsoft.Office.Interop.Outlook: AdvancedSearch, view filters):
// conditions on item properties ("urn:schemas-microsoft-com:office:office#Keywords" = 'x', ... IS NULL, <>, LIKE,
// ci_startswith, ci_phrasematch, < >) joined with AND, OR, NOT and parentheses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Evaluates a DASL filter against one item by recursive descent over regex tokens: Or calls
    /// And, And calls Unary, and Unary handles NOT and parentheses before Condition compares a
    /// quoted property's values with a literal. The property name is cut to its last part after
    /// ':', '#' or '/' and mapped to an item field, falling back to the item's named values.
    /// Categories match when any one matches, and &lt;&gt; needs every value to differ. Matches
    /// throws when tokens remain unread.
    /// </summary>
    internal class DaslFilter
    {
        static readonly Regex Token = new Regex("\\s*(\"(?<p>[^\"]*)\"|'(?<s>(?:[^']|'')*)'|(?<o><>|<=|>=|[=<>()])|(?<w>[^\\s\"'=<>()]+))");
        readonly List<Match> tokens;
        readonly OutlookItem item;
        int position;

        DaslFilter(string filter, OutlookItem item)
        {
            string text = filter.Trim();
            if (text.StartsWith("@SQL=", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(5);
            tokens = Token.Matches(text).Cast<Match>().ToList();
            this.item = item;
        }

        /// <summary>
        /// True when the item meets the filter; an empty filter passes everything.
        /// </summary>
        internal static bool Matches(string filter, OutlookItem item)
        {
            if (string.IsNullOrWhiteSpace(filter))
                return true;
            DaslFilter parser = new DaslFilter(filter, item);
            bool result = parser.Or();
            if (parser.position < parser.tokens.Count)
                throw new ArgumentException("The DASL filter could not be read: " + filter);
            return result;
        }

        string Peek()
        {
            return position < tokens.Count ? tokens[position].Value.Trim().ToUpperInvariant() : "";
        }

        Match Next()
        {
            if (position >= tokens.Count)
                throw new ArgumentException("The DASL filter ends too early.");
            return tokens[position++];
        }

        bool Or()
        {
            bool result = And();
            while (Peek() == "OR")
            {
                position++;
                result |= And();
            }
            return result;
        }

        bool And()
        {
            bool result = Unary();
            while (Peek() == "AND")
            {
                position++;
                result &= Unary();
            }
            return result;
        }

        bool Unary()
        {
            if (Peek() == "NOT")
            {
                position++;
                return !Unary();
            }
            if (Peek() == "(")
            {
                position++;
                bool result = Or();
                if (Next().Value.Trim() != ")")
                    throw new ArgumentException("A closing parenthesis is missing in the DASL filter.");
                return result;
            }
            return Condition();
        }

        bool Condition()
        {
            Match prop = Next();
            if (!prop.Groups["p"].Success)
                throw new ArgumentException("A property name in double quotes was expected in the DASL filter, not " + prop.Value);
            object[] values = PropertyValues(prop.Groups["p"].Value);
            string op = Next().Value.Trim().ToUpperInvariant();
            if (op == "IS")
            {
                bool not = Peek() == "NOT";
                if (not)
                    position++;
                // The word after IS or IS NOT is consumed but never checked, so any word acts as
                // NULL here, whereas Outlook accepts only NULL in that place.
                Next();
                return (values.Length == 0) != not;
            }
            Match literal = Next();
            string text = literal.Groups["s"].Success ? literal.Groups["s"].Value.Replace("''", "'") : literal.Value.Trim();
            if (op == "<>")
                return !values.Any(v => Compare(v, "=", text));
            return values.Any(v => Compare(v, op, text));
        }

        static bool Compare(object value, string op, string text)
        {
            string s = Convert.ToString(value, CultureInfo.InvariantCulture);
            switch (op)
            {
                case "=":
                    return value is DateTime || value is int ? Order(value, text) == 0 : string.Equals(s, text, StringComparison.OrdinalIgnoreCase);
                case "LIKE":
                    return Regex.IsMatch(s, "^" + Regex.Escape(text).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                case "CI_STARTSWITH":
                    return s.StartsWith(text, StringComparison.OrdinalIgnoreCase);
                case "CI_PHRASEMATCH":
                    return Regex.IsMatch(s, "\\b" + Regex.Escape(text) + "\\b", RegexOptions.IgnoreCase);
                case "<": return Order(value, text) < 0;
                case ">": return Order(value, text) > 0;
                case "<=": return Order(value, text) <= 0;
                case ">=": return Order(value, text) >= 0;
                default: throw new ArgumentException("Unknown DASL operator " + op);
            }
        }

        static int Order(object value, string text)
        {
            if (value is DateTime)
                return ((DateTime)value).CompareTo(DateTime.Parse(text, CultureInfo.InvariantCulture));
            if (value is int || value is bool)
                return Convert.ToInt32(value).CompareTo(int.Parse(text, CultureInfo.InvariantCulture));
            return string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), text, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The item's values of a DASL property (none when it is unset); categories give one value per category.
        /// </summary>
        object[] PropertyValues(string name)
        {
            string key = Regex.Match(name, "[^:#/]+$").Value.ToLowerInvariant();
            object value;
            switch (key)
            {
                case "keywords":
                case "categories":
                    return item.CategoryList;
                case "thread-topic":
                case "conversationtopic":
                case "0x0070001f":
                case "0x0070001e":
                    value = item.ConversationTopic;
                    break;
                case "subject": value = item.Subject; break;
                case "textdescription": value = item.Body; break;
                case "fromname": value = item.SenderName; break;
                case "fromemail": value = item.SenderEmailAddress; break;
                case "displayto": value = item.To; break;
                case "displaycc": value = item.CC; break;
                case "messageclass": value = item.MessageClass; break;
                case "importance": value = item.Importance; break;
                case "read": value = !item.UnRead; break;
                case "datereceived": value = item.ReceivedTime; break;
                default:
                    value = item.Values.Where(v => string.Equals(v.Key, key, StringComparison.OrdinalIgnoreCase)).Select(v => v.Value).FirstOrDefault();
                    break;
            }
            return value == null || (value is string && ((string)value).Length == 0) ? new object[0] : new[] { value };
        }
    }
}
