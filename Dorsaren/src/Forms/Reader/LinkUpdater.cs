/*
 * Walks the HTML elements that carry background, lowsrc, src or href attributes and hands each
 * attribute to a caller-supplied ProcessLink delegate. Updated records whether any of those calls
 * reported a change.
 */
using System;
using HtmlAgilityPack;

namespace Dorsaren.Forms.Reader
{
    public class LinkUpdater
    {
        private HtmlDocument _doc;

        public LinkUpdater(HtmlDocument doc)
        {
            if (doc == null) throw new ArgumentNullException("doc");

            _doc = doc;
        }

        public ProcessLink LinkProcessor { get; set; }

        public bool Updated { get; set; }

        public void UpdateLinks()
        {
            GetLinks();
        }

        private void GetLinks()
        {
            HtmlNodeCollection nodeCollection = _doc.DocumentNode.SelectNodes("//*[@background or @lowsrc or @src or @href]");

            // SelectNodes returns null, not an empty collection, when nothing matches.
            if (nodeCollection == null) return;

            foreach (HtmlNode node in nodeCollection)
            {
                ParseLink(node, "background");
                ParseLink(node, "href");
                ParseLink(node, "src");
                ParseLink(node, "lowsrc");
            }
        }

        private void ParseLink(HtmlNode node, string name) 
        {
            HtmlAttribute attr = node.Attributes[name];
            if (attr == null) return;

            // href is passed on only for link elements, so anchor hrefs are left untouched.
            if (name == "href" && node.Name != "link") return;

            if (LinkProcessor != null)
            {
                bool updatedLink = LinkProcessor(name, node, attr);
                // This is a sticky flag: once true it stays true, and UpdateLinks never resets it
                // between calls.
                Updated = Updated ? true : updatedLink;
            }
        }
    }
}
