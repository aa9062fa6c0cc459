/*
 * Represents a rule that compares one field of an Outlook item against a value and, when the
 * comparison holds, adds a list of tags to the item and runs those tags' actions.
 * CheckConditionAndAssignTags asks an OutlookItemPropertiesCache to evaluate the field, comparison
 * and value. On a match it adds the tags, runs the actions for the item's entry id and saves the
 * item. Instances are persisted through custom ReadXml and WriteXml methods that share a fixed
 * element order, and equality rests on Id alone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using log4net;
using Dorsaren.Forms;

namespace Dorsaren.Domain.TagAutoAssignment
{
    [Serializable()]
    [XmlRootAttribute(Namespace = "http://www.zaltefen.net/dorsaren")]
    public class TagAutoAssignment : IXmlSerializable
    {
        [XmlElement]
        public Guid Id { get; set; }

        [XmlElement]
        public OutlookItemFieldName FieldName { get; set; }

        [XmlElement]
        public ComparisonType Comparison { get; set; }

        [XmlElement]
        public string FieldValue { get; set; }

        [XmlElement]
        public List<Tag> AssignTags
        {
            get { return assignTags; }
            set { assignTags = value; }
        }

        /// <summary>
        /// True when the settings of any assigned tag have MoveToAction set. It is false when no
        /// add-in module is running or there are no tags. Each tag's settings are looked up by its
        /// name in the user configuration.
        /// </summary>
        [XmlIgnore]
        public bool HasMoveToAction
        {
            get
            {
                AddinModule module = AddinModule.CurrentInstance as AddinModule;
                if (module == null)
                {
                    return false;
                }

                foreach (Tag t in AssignTags)
                {
                    TagSettings ts = module.MasterConfiguration.UserConfiguration.AllTagsSettings[t.Name];
                    if (ts.TagActions.MoveToAction)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Holds the last string built by the getter below; the getter rebuilds it on every read.
        /// </summary>
        String assignTagsString = string.Empty;
        public string AssignTagsString
        {
            get
            {
                // For tags a and b, the builder holds a, separator, space, b, separator, space.
                // TrimEnd removes the last space and TrimEnd with the separator removes the last
                // separator, leaving a, separator, space, b. No tags give an empty string.
                StringBuilder sb = new StringBuilder();
                foreach (Tag tag in AssignTags)
                {
                    sb.Append(tag);
                    sb.Append(Tagger.TagSeparators[0]);
                    sb.Append(" ");
                }
                assignTagsString = sb.ToString().TrimEnd().TrimEnd(Tagger.TagSeparators[0]);
                return assignTagsString;
            }
        }

        [XmlElement]
        public int Order { get; set; }

        /// <summary>
        /// Starts as an empty list, so ReadXml can add tags to a new instance straight away; the
        /// constructors and the AssignTags setter replace it.
        /// </summary>
        List<Tag> assignTags = new List<Tag>();

        public TagAutoAssignment()
        {
        }

        /// <summary>
        /// Gets a fresh Guid and an Order of 0.
        /// </summary>
        public TagAutoAssignment(OutlookItemFieldName fieldName, ComparisonType comparisonType, string fieldValue, List<Tag> assignTags)
            : this(Guid.NewGuid(), fieldName, comparisonType, fieldValue, assignTags, 0)
        {

        }

        public TagAutoAssignment(Guid id, OutlookItemFieldName fieldName, ComparisonType comparisonType, string fieldValue, List<Tag> assignTags, int order)
        {
            Id = id;
            FieldName = fieldName;
            Comparison = comparisonType;
            FieldValue = fieldValue;
            AssignTags = assignTags;

            Order = order;
        }

        //This is primarily used for auto tagging from inbound search folder that is monitoring for inbound items.
        public bool CheckConditionAndAssignTags(object item, OutlookItemPropertiesCache itemPropertiesCache, TagActions.Actions actions)
        {
            // A null item returns false at once, without evaluating the condition. Otherwise true
            // means the condition held and the tags were added, the actions run and the item
            // saved, in that order.
            if (item == null)
            {
                return false;
            }

            if (itemPropertiesCache.CheckCondition(FieldName, Comparison, FieldValue))
            {
                log.InfoFormat("Condition is true: {0} {1} {2}", FieldName, Comparison, FieldValue);
                AssignTagsAndRunActions(item, AssignTags, actions);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Adds the tags, then runs the actions for this item alone by passing a one-element list
        /// holding its EntryId, and saves the item last.
        /// </summary>
        private void AssignTagsAndRunActions(object item, List<Tag> assignTags, TagActions.Actions actions)
        {
            log.Info("Assigning tags and running actions");
            Tags.AddTagsToItem(item, assignTags);
            string entryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryId");
            TagActions.ExecuteActions(assignTags, new List<string>() { entryId }, actions);
            Utils.SaveItem(item, false);
        }

        /// <summary>
        /// Two instances are equal when their Ids match, whatever their other fields; a null
        /// argument gives false.
        /// </summary>
        public bool Equals(TagAutoAssignment other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Id.Equals(other.Id);
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Returns null, as IXmlSerializable implementations are expected to.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Expects the reader to be on the TagAutoAssignment element. It reads the children
        /// strictly in the order WriteXml writes them: Id, FieldName, Comparison, FieldValue,
        /// AssignTags, Order. A malformed Guid or an undefined enum name throws, and Order falls
        /// back to 0 when it does not parse.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement("TagAutoAssignment","http://www.zaltefen.net/dorsaren");

            string xmlGuid = reader.ReadElementString("Id","http://www.zaltefen.net/dorsaren");
            Id = new Guid(xmlGuid);

            string xmlfieldName = reader.ReadElementString("FieldName","http://www.zaltefen.net/dorsaren");
            FieldName = (OutlookItemFieldName)Enum.Parse(typeof(OutlookItemFieldName), xmlfieldName);

            string xmlComparison = reader.ReadElementString("Comparison","http://www.zaltefen.net/dorsaren");
            Comparison = (ComparisonType)Enum.Parse(typeof(ComparisonType), xmlComparison);

            FieldValue = reader.ReadElementString("FieldValue","http://www.zaltefen.net/dorsaren");

            // An empty AssignTags element, which WriteXml produces when there are no tags, is
            // skipped as a whole. Otherwise each child is read by Tag.ReadXml until the end tag.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
            }
            else
            {
                reader.ReadStartElement("AssignTags");
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    Tag t = new Tag();
                    t.ReadXml(reader);
                    // Tags are appended to the current list, which starts empty for an instance
                    // made by the parameterless constructor.
                    AssignTags.Add(t);
                }
                reader.ReadEndElement();
            }

            string xmlOrder = reader.ReadElementString("Order","http://www.zaltefen.net/dorsaren");
            int order;
            if (Int32.TryParse(xmlOrder, out order))
            {
                Order = order;
            }
            else
            {
                Order = 0;
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes the same wrapper element and child order that ReadXml expects, so a change to one
        /// must be made in the other.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("TagAutoAssignment", "http://www.zaltefen.net/dorsaren");

            writer.WriteElementString("Id", "http://www.zaltefen.net/dorsaren", Id.ToString());

            writer.WriteElementString("FieldName", "http://www.zaltefen.net/dorsaren", FieldName.ToString());

            writer.WriteElementString("Comparison", "http://www.zaltefen.net/dorsaren", Comparison.ToString());

            writer.WriteElementString("FieldValue", "http://www.zaltefen.net/dorsaren", FieldValue);

            writer.WriteStartElement("AssignTags");
            foreach (Tag t in AssignTags)
            {
                t.WriteXml(writer);
            }
            writer.WriteEndElement();

            writer.WriteElementString("Order", "http://www.zaltefen.net/dorsaren", Order.ToString());

            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Fills the folder caption resource with the tags joined by GetTagsString, the field, the
        /// comparison wrapped for display, and the value.
        /// </summary>
        public override string ToString()
        {
            return string.Format(Properties.Resources.AutoAssignedTags_FolderCaption,
                                    new object[] { GetTagsString(), FieldName, new ComparisonTypeWrapper(Comparison), FieldValue });
        }

        /// <summary>
        /// Joins with Tagger.TagSeparatorAPI, not the first TagSeparators entry that
        /// AssignTagsString uses.
        /// </summary>
        private string GetTagsString()
        {
            return Tags.Join(this.AssignTags, Tagger.TagSeparatorAPI);
        }
    }
}
