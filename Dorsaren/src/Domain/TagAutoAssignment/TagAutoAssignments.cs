/*
 * Holds the user's tag auto-assignment rules in a BindingList for UI binding and XML persistence,
 * and applies them to an Outlook item. Run and GetMatches are static and read the rule set from
 * the add-in module's user configuration. Run applies every rule to the item but holds back rules
 * with a move-to action until all others have run. GetMatches only evaluates conditions,
 * optionally swapping To and From, and returns the collected tags sorted. ReadXml and WriteXml
 * handle the rules element by element. Tag removal and rename events rewrite each rule's tag list,
 * then reset the bindings.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using log4net;
using System.Collections.Generic;
using System.Diagnostics;

namespace Dorsaren.Domain.TagAutoAssignment
{
    [Serializable]
    [XmlRootAttribute(Namespace = "http://www.zaltefen.net/dorsaren")]
    public class TagAutoAssignments : IXmlSerializable
    {
        /// <summary>
        /// A BindingList notifies bound controls of adds and removes. Edits inside a rule's
        /// AssignTags raise no list event, which is why the tag event handlers call ResetBindings.
        /// </summary>
        private BindingList<TagAutoAssignment> tagAutoAssignmentList = new BindingList<TagAutoAssignment>();
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public TagAutoAssignments() { }

        #region Public Properties

        public TagAutoAssignment this[int index]
        {
            get { return tagAutoAssignmentList[index]; }
        }

        public int Count
        {
            get{return tagAutoAssignmentList.Count;}
        }

        public BindingList<TagAutoAssignment> Datasource
        {
            get { return tagAutoAssignmentList; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// One properties cache is shared by every rule evaluated for this item.
        /// </summary>
        public static void Run(Object item, TagActions.Actions actions)
        {
            log.Info("Run TagAutoAssignments entered");
            // Restarted after each rule, so each log line shows only that rule's time.
            Stopwatch watch = new Stopwatch();

            TagAutoAssignments tagAssignments = GetTagAssignments();

            List<TagAutoAssignment> moveToActionAssignments = new List<TagAutoAssignment>();
            using (OutlookItemPropertiesCache propertiesCache = new OutlookItemPropertiesCache(item, true, false))
            {
                watch.Start();
                for (int i = 0; i < tagAssignments.Count; i++)
                {
                    // Move-to rules are collected here and applied in the second loop, after every
                    // other rule has been applied to the item.
                    if (tagAssignments[i].HasMoveToAction)
                    {
                        moveToActionAssignments.Add(tagAssignments[i]);
                        continue;
                    }

                    tagAssignments[i].CheckConditionAndAssignTags(item, propertiesCache, actions);
                    log.InfoFormat("AutoAssign rule '{0}:{1}' took: {2}ms", tagAssignments[i].FieldName, tagAssignments[i].FieldValue, watch.ElapsedMilliseconds);
                    watch.Reset();
                    watch.Start();
                }

                foreach (TagAutoAssignment assignment in moveToActionAssignments)
                {
                    assignment.CheckConditionAndAssignTags(item, propertiesCache, actions);
                    log.InfoFormat("AutoAssign rule '{0}:{1}' took: {2}ms", assignment.FieldName, assignment.FieldValue, watch.ElapsedMilliseconds);
                    watch.Reset();
                    watch.Start();
                }
            }
        }

        private static TagAutoAssignments GetTagAssignments()
        {
            // The rule set comes from the current add-in instance's configuration, not from any
            // TagAutoAssignments instance.
            AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            return addinModule.MasterConfiguration.UserConfiguration.TagAutoAssignments;
        }

        public static List<Tag> GetMatches(Object item, bool reverseToFromFields)
        {
            List<Tag> suggestedTags = new List<Tag>();

            TagAutoAssignments tagAssignments = GetTagAssignments();

            using (OutlookItemPropertiesCache propertiesCache = new OutlookItemPropertiesCache(item, true, false))
            {
                for (int i = 0; i < tagAssignments.Count; i++)
                {
                    OutlookItemFieldName fieldName = tagAssignments[i].FieldName;
                    // Example: with reverseToFromFields true, a rule on From is checked against
                    // the To field and vice versa. Rules on other fields are unaffected.
                    if (reverseToFromFields)
                    {
                        if (tagAssignments[i].FieldName == OutlookItemFieldName.To || tagAssignments[i].FieldName == OutlookItemFieldName.From)
                        {
                            fieldName = tagAssignments[i].FieldName == OutlookItemFieldName.To ? OutlookItemFieldName.From : OutlookItemFieldName.To;
                        }
                    }
                    if (propertiesCache.CheckCondition(fieldName, tagAssignments[i].Comparison, tagAssignments[i].FieldValue))
                    {
                        // Tags are appended without deduplication, so a tag given by two matching
                        // rules appears twice.
                        suggestedTags.AddRange(tagAssignments[i].AssignTags);
                    }
                }
                // The list is ordered by Tag.CompareTo.
                suggestedTags.Sort(delegate(Tag x, Tag y)
                {
                    return x.CompareTo(y);
                });

                return suggestedTags;
            }
        }
        
        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            // Returning null is allowed by IXmlSerializable and means no schema is provided.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // An empty element such as <TagAutoAssignments/> is skipped and leaves the list
            // unchanged.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            // Inside the configuration the element is written in the configuration's namespace, not this one.
            reader.ReadStartElement(typeof(TagAutoAssignments).Name);
            // Each child is read by TagAutoAssignment.ReadXml and appended to the existing list.
            // MoveToContent skips whitespace and comments so the loop test sees the next element
            // or the closing tag.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                TagAutoAssignment tagAssignment = new TagAutoAssignment();
                tagAssignment.ReadXml(reader);
                tagAutoAssignmentList.Add(tagAssignment);
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the child rules. The enclosing element is written by the serializer that
        /// calls this method.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            for (int i = 0; i < tagAutoAssignmentList.Count; i++)
            {
                tagAutoAssignmentList[i].WriteXml(writer);
            }
        }

        #endregion

        #region DB Events

        public void OnTagRemoved(Tag removedTag)
        {
            RemoveTag(removedTag);
        }

        public void OnTagChanged(Tag oldTag, Tag newTag)
        {
            ReplaceTag(oldTag, newTag);
        }

        private void RemoveTag(Tag removeTag)
        {
            for (int i = 0; i < tagAutoAssignmentList.Count; i++)
            {
                List<Tag> tagList = tagAutoAssignmentList[i].AssignTags;
                // Removes every copy of the tag from every rule.
                tagList.RemoveAll(delegate(Tag x) { return x.Equals(removeTag); });
            }
            Datasource.ResetBindings();
        }

        private void ReplaceTag(Tag oldTag, Tag newTag)
        {
            for (int i = 0; i < tagAutoAssignmentList.Count; i++)
            {
                List<Tag> tagList = tagAutoAssignmentList[i].AssignTags;
                // Example: tags [A, B, A], renamed from A to C, become [B, C]: both A entries are
                // removed and one C is appended at the end. If C was already present, it appears
                // twice.
                int oldTagRemovedCount = tagList.RemoveAll(delegate(Tag x) { return x.Equals(oldTag); });
                if (oldTagRemovedCount > 0)
                    tagAutoAssignmentList[i].AssignTags.Add(newTag);
            }
            Datasource.ResetBindings();
        }

        #endregion


        /// <summary>
        /// Walks backwards so that RemoveAt does not shift indices still to be visited. Rules whose
        /// AssignTagsString is null or empty are removed.
        /// </summary>
        public void ClearEmptyAssignments()
        {
            int n = tagAutoAssignmentList.Count;
            for (int i = n - 1; i >= 0; i--)
            {
                if (String.IsNullOrEmpty(tagAutoAssignmentList[i].AssignTagsString))
                {
                    tagAutoAssignmentList.RemoveAt(i);
                }
            }
        }
    }
}
