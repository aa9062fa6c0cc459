/*
 * Answers the auto-assignment rules' questions about one Outlook item by handing each one to a
 * per-field FieldCache. GetField builds the cache for a field on its first request through
 * CreateField, gives address fields the Exchange setting, and keeps the cache in a dictionary so
 * later calls for that field reuse it. Dispose drops these caches and releases the item only when
 * the constructor was told to.
 */
using System;
using System.Collections.Generic;

namespace Dorsaren.Domain.TagAutoAssignment
{
    /// <summary>
    /// The fields of one Outlook item as the auto-assignment rules read them. Each field is read
    /// once, on first use, through its FieldCache, so several rules on the same field cost one
    /// read.
    /// </summary>
    public class OutlookItemPropertiesCache : IDisposable
    {
        private readonly object item;
        private readonly bool allowExchangeConnection;
        /// <summary>
        /// When true, this object owns the item's COM reference and Dispose releases it; when
        /// false, the caller keeps that reference.
        /// </summary>
        private readonly bool releaseItem;
        private readonly Dictionary<OutlookItemFieldName, FieldCache> fields = new Dictionary<OutlookItemFieldName, FieldCache>();

        /// <param name="item">The Outlook item.</param>
        /// <param name="allowExchangeConnection">Whether sender and recipient addresses may be
        /// resolved through the Exchange server.</param>
        /// <param name="releaseItem">Whether Dispose releases the item.</param>
        public OutlookItemPropertiesCache(object item, bool allowExchangeConnection, bool releaseItem)
        {
            this.item = item;
            this.allowExchangeConnection = allowExchangeConnection;
            this.releaseItem = releaseItem;
        }

        public bool CheckCondition(OutlookItemFieldName fieldName, ComparisonType comparisonType, string value)
        {
            return GetField(fieldName).CheckCondition(comparisonType, value);
        }

        public string GetFieldValue(OutlookItemFieldName fieldName)
        {
            return GetField(fieldName).GetValue();
        }

        private FieldCache GetField(OutlookItemFieldName fieldName)
        {
            FieldCache field;
            if (!fields.TryGetValue(fieldName, out field))
            {
                field = CreateField(fieldName);
                // Only caches that are AddressFieldCache take the Exchange setting, and it is set
                // before the cache is stored, so it is in place before its first read.
                AddressFieldCache addressField = field as AddressFieldCache;
                if (addressField != null)
                {
                    addressField.AllowExchangeConnection = allowExchangeConnection;
                }
                fields.Add(fieldName, field);
            }
            return field;
        }

        private FieldCache CreateField(OutlookItemFieldName fieldName)
        {
            switch (fieldName)
            {
                case OutlookItemFieldName.From:
                    return new FromFieldCache(item);
                case OutlookItemFieldName.FromDisplayName:
                    return new FromDisplayNameFieldCache(item);
                case OutlookItemFieldName.To:
                    return new ToFieldCache(item);
                case OutlookItemFieldName.CC:
                    return new CCFieldCache(item);
                case OutlookItemFieldName.Subject:
                    // The Subject field is read through ConversationTopicFieldCache.
                    return new ConversationTopicFieldCache(item);
                case OutlookItemFieldName.Importance:
                    return new ImportanceFieldCache(item);
                case OutlookItemFieldName.Body:
                    return new BodyFieldCache(item);
                default:
                    // Nothing is added to the dictionary before this throws, so an unsupported
                    // field throws again on every request.
                    throw new NotImplementedException("No field cache for " + fieldName);
            }
        }

        public void Dispose()
        {
            fields.Clear();
            if (releaseItem)
            {
                Utils.ReleaseCOMIfNotNull(item);
            }
        }
    }
}
