// Stand-in for Outlook's View (Microsoft.Office.Interop.Outlook): a folder's view as XML. A <filter> element in it
// holds a DASL condition that limits what the explorer shows.
using System.Xml;

namespace Microsoft.Office.Interop.Outlook
{
    public class View
    {
        const string DefaultXml = "<?xml version=\"1.0\"?><view type=\"table\"><viewname>Messages</viewname>" +
            "<viewstyle>table-layout:fixed;width:100%</viewstyle><column><heading>From</heading><prop>urn:schemas:httpmail:fromname</prop></column>" +
            "<column><heading>Subject</heading><prop>urn:schemas:httpmail:subject</prop></column><column><heading>Received</heading>" +
            "<prop>urn:schemas:httpmail:datereceived</prop></column><column><heading>Categories</heading>" +
            "<prop>urn:schemas-microsoft-com:office:office#Keywords</prop></column></view>";

        readonly MAPIFolder folder;

        internal View(MAPIFolder folder)
        {
            this.folder = folder;
        }

        public string XML
        {
            get { return folder.ViewXml ?? DefaultXml; }
            set
            {
                folder.ViewXml = value;
                Apply();
            }
        }

        public void Apply()
        {
            foreach (Explorer explorer in folder.Mailbox.Application.Explorers)
                if (explorer.CurrentFolder == folder)
                    explorer.ViewChanged();
        }

        /// <summary>
        /// The DASL condition of the view's filter element, or "" when there is none.
        /// </summary>
        internal string Filter
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(XML);
                XmlNode node = doc.SelectSingleNode("//filter");
                string filter = node == null ? "" : node.InnerText.Trim();
                return filter == "<filter />" ? "" : filter;
            }
        }
    }
}
