using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using log4net;

namespace Dorsaren.Domain
{
    /// <summary>
    /// Contains key, value pairs of X400 and SMTP pairs.
    /// As we cultivate more of our X500, X400, and SMTP addresss,
    /// we'll update this value, and save it as configuration data.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = XmlNamespace)]
    public class SmtpAddressLookup : IXmlSerializable
    {
        #region Logging helper
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        private const string XmlNamespace = "http://www.tagging.example/dorsaren";

        /// <summary>
        /// Once full, each new entry evicts the oldest one, first in, first out, by the order of
        /// insertion.
        /// </summary>
        public int MaxCapacity { get; set; }

        private Queue<string> removeOrder = new Queue<string>();

        // We'll need a custom XML serializer for the Dictionary class
        private Dictionary<string, string> addressLookup = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);

        public SmtpAddressLookup()
        {
            MaxCapacity = 500;
        }

        /// <summary>
        /// How many items are in the dictionary.
        /// </summary>
        /// <returns></returns>
        private int CurrentCapacity
        {
            get
            {
                return this.addressLookup.Count;
            }
        }

        /// <summary>
        /// Add arguments to the dictionary.
        /// </summary>
        /// <param name="x400Address"></param>
        /// <param name="smtpAddress"></param>
        public void Add(string x400Address, string smtpAddress)
        {
            log.Info("Add entered");

            if (this.InternalAdd(x400Address, smtpAddress))
            {
                // we can only get this far if we have set something new in the dictionary
                // so go ahead and save it to disk
                SmtpAddressCache.Save(this);
            }
        }

        private bool InternalAdd(string x400Address, string smtpAddress)
        {
            // A duplicate key is ignored and keeps its first value; nothing is saved and it does
            // not count as new for the eviction order.
            if (this.addressLookup.ContainsKey(x400Address))
            {
                return false;
            }

            // removeOrder holds the same keys as the dictionary, so Dequeue always finds an item
            // here when MaxCapacity is at least 1.
            if (this.CurrentCapacity >= this.MaxCapacity)
            {
                // get rid of the oldest one in the dictionary
                string removeKey = this.removeOrder.Dequeue();
                this.addressLookup.Remove(removeKey);
            }

            // now add the new one we got
            this.addressLookup.Add(x400Address, smtpAddress);
            this.removeOrder.Enqueue(x400Address);
            return true;
        }

        /// <summary>
        /// Get from the dictionary, the SMTP value
        /// associated with <paramref name="x400Address"/> as the key.
        /// </summary>
        /// <param name="x400Address"></param>
        public string GetSmtpAddress(string x400Address)
        {
            log.Info("Get entered");

            if (string.IsNullOrEmpty(x400Address))
            {
                return string.Empty;
            }

            string result;
            if (this.addressLookup.TryGetValue(x400Address, out result))
            {
                return result;
            }
            
            return string.Empty;
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }
        /// <summary>
        /// Entries are added again through InternalAdd, so the capacity limit and eviction apply
        /// while loading, and the write order sets the new eviction order.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement("SmtpAddressLookup", XmlNamespace);
            // iterate through
            while (!reader.EOF && reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("Item", XmlNamespace);
                string name = reader.ReadElementString("Key", XmlNamespace);
                string value = reader.ReadElementString("Value", XmlNamespace);
                reader.ReadEndElement(); // Item
                InternalAdd(name, value);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Write out Name,value pairs
            foreach (KeyValuePair<string, string> item in this.addressLookup)
            {
                writer.WriteStartElement("Item", XmlNamespace);
                writer.WriteElementString("Key", XmlNamespace, item.Key);
                writer.WriteElementString("Value", XmlNamespace, item.Value);
                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
