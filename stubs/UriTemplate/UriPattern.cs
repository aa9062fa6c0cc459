// Stands in for UriTemplate.UriPattern (a URI template library): a path template with {name} variables that
// matches a path and gives each variable's value. (The served package UriTemplate.Core has another API.)
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UriTemplate
{
    public class UriPattern
    {
        private static readonly Regex Variable = new Regex(@"\{(\w+)\}");

        private readonly Regex pattern;
        private readonly List<string> names = new List<string>();

        private UriPattern(string template)
        {
            string[] parts = Variable.Split(template);
            string regex = "^";
            for (int i = 0; i < parts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    regex += Regex.Escape(parts[i]);
                }
                else
                {
                    names.Add(parts[i]);
                    regex += "([^/?#]*)";
                }
            }
            pattern = new Regex(regex + @"(?:[?#].*)?$");
        }

        public static UriPattern Create(string template)
        {
            return new UriPattern(template);
        }

        /// <summary>The unescaped value of each variable; empty when the path does not match.</summary>
        public IDictionary<string, string> Parse(string path)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            Match match = pattern.Match(path);
            if (match.Success)
            {
                for (int i = 0; i < names.Count; i++)
                {
                    values[names[i]] = Uri.UnescapeDataString(match.Groups[i + 1].Value);
                }
            }
            return values;
        }
    }
}
