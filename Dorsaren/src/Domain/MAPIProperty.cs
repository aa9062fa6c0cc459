/*
 * Reads and writes MAPI properties on Outlook items through Redemption's SafeMailItem, wrapped
 * around the item passed in. Custom properties live in a private named-property set:
 * GetIDsFromNames resolves a property id in that set to a property tag, and the type code is ORed
 * into its low bits. Standard Outlook properties are addressed by a full tag directly. Each call
 * creates its own SafeMailItem and releases it in finally, and COM errors are rethrown as
 * DorsarenCOMException carrying the property id or tag. Public tags are carried in PR_COMMENT so
 * that receivers without this add-in still see them.
 */
using System;
using Redemption;
using Dorsaren.Inf;
using Dorsaren.Domain.TransportHeader;

namespace Dorsaren.Domain
{
    internal static class MAPIProperty
    {
        public static readonly string DorsarenPropertiesMapiGuid = "{b462a46f-32b3-4402-ae42-5cb7d5848e23}";

        public static readonly string outlookUserPropertiesGuid = "{00020329-0000-0000-C000-000000000046}";

        /// <summary>
        /// The enum value is what GetIDsFromNames receives, so a member's position decides which
        /// named property it maps to. Reordering or removing members, including the Unused ones,
        /// would address different properties.
        /// </summary>
        public enum DorsarenMapiPropertiesId
        {
            SuppressTagline,
            GroupAddresses,
            Unused1,
            GroupMessageId,
            GroupEmail,
            Unused2,
            Unused3,
            TagConversationFlag,
            TravellingTagsProcessed,
            ReplyConversationId, //v2.3
        }

        /// <summary>
        /// These are the standard MAPI property type codes, which occupy the low 16 bits of a
        /// property tag.
        /// </summary>
        public enum DorsarenMapiPropertiesType
        {
            PT_BOOLEAN = 0xB,
            PT_STRING8 = 0x1E,
            PT_UNICODE = 0x1F,
        }

        /// <summary>
        /// The MAPI not-found error code in its signed decimal string form, matched as text by
        /// ConvertMapiNotFound.
        /// </summary>
        private const string MAPI_E_NOT_FOUND = "-2147221233";

        /// <summary>
        /// Full property tag: the MAPI comment property 0x3004 with the PT_UNICODE type 0x001F in
        /// the low word.
        /// </summary>
        private const int PR_COMMENT = 0x3004001F;

        public static void OLAddDorsarenProperty(object item, DorsarenMapiPropertiesId propertiesId, DorsarenMapiPropertiesType propertiesType, object value)
        {
            SafeMailItem safeMailItem = null;
            try
            {
                safeMailItem = (SafeMailItem)MAPIFactory.CreateNewObject(typeof(SafeMailItem));

                safeMailItem.Item = item;
                int propertyTag = safeMailItem.GetIDsFromNames(DorsarenPropertiesMapiGuid, propertiesId);

                // For example, a resolved tag of 0x80AB0000 ORed with PT_UNICODE gives 0x80AB001F.
                propertyTag = propertyTag | (int)propertiesType;
                safeMailItem.set_Fields(propertyTag, value);

                // updating the categories will trigger the update of the Item.
                string categories = Utils.OLLateBoundPropertyGetHelper(item, "Categories") as string;
                Utils.OLLateBoundPropertySetHelper(item, "Categories", categories);                
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new DorsarenCOMException(propertiesId.ToString(), e);
            }
            finally 
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }

        public static void OLRemoveDorsarenProperty(object item, DorsarenMapiPropertiesId propertiesId, DorsarenMapiPropertiesType propertiesType)
        {
            SafeMailItem safeMailItem = null;
            try
            {
                safeMailItem = (SafeMailItem)MAPIFactory.CreateNewObject(typeof(SafeMailItem));

                safeMailItem.Item = item;
                int propertyTag = safeMailItem.GetIDsFromNames(DorsarenPropertiesMapiGuid, propertiesId);

                propertyTag = propertyTag | (int)propertiesType;
                // Writes null to the same resolved tag that OLAddDorsarenProperty uses.
                safeMailItem.set_Fields(propertyTag, null);

                // Don't update the categories here. 
                // Updating the categories will trigger reading of Dorsaren properties 
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new DorsarenCOMException(propertiesId.ToString(), e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }

        public static object OLGetDorsarenProperty(object item, DorsarenMapiPropertiesId propertiesId, DorsarenMapiPropertiesType propertiesType)
        {
            SafeMailItem safeMailItem = null;
            try
            {
                safeMailItem = (SafeMailItem)MAPIFactory.CreateNewObject(typeof(SafeMailItem));

                safeMailItem.Item = item;
                int propertyTag = safeMailItem.GetIDsFromNames(DorsarenPropertiesMapiGuid, propertiesId);

                propertyTag = propertyTag | (int)propertiesType;
                // The raw value is returned without interpretation. A string caller can map the
                // not-found code to empty through ConvertMapiNotFound.
                return safeMailItem.get_Fields(propertyTag);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new DorsarenCOMException(propertiesId.ToString(), e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }

        /// <summary>
        /// No name resolution happens here, so the caller supplies a complete tag that already
        /// includes its type code.
        /// </summary>
        public static void OLAddOutlookProperty(object item, int propertyTag, object value)
        {
            SafeMailItem safeMailItem = null;
            try
            {
                safeMailItem = (SafeMailItem)MAPIFactory.CreateNewObject(typeof(SafeMailItem));

                safeMailItem.Item = item;                

                safeMailItem.set_Fields(propertyTag, value);                
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new DorsarenCOMException(propertyTag.ToString(), e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }

        public static object OLGetOutlookProperty(object item, int propertyTag)
        {
            SafeMailItem safeMailItem = null;
            try
            {
                safeMailItem = (SafeMailItem)MAPIFactory.CreateNewObject(typeof(SafeMailItem));

                safeMailItem.Item = item;
                return safeMailItem.get_Fields(propertyTag);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new DorsarenCOMException(propertyTag.ToString(), e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }

        /// <summary>
        /// Only the exact not-found string becomes empty, and every other value, including null, is
        /// returned unchanged.
        /// </summary>
        public static string ConvertMapiNotFound(string value)
        {
            if (MAPI_E_NOT_FOUND.Equals(value))
            {
                return string.Empty;
            }
            return value;
        }

        public static void AddPublicTagsProperty(object item, string tagsToSend)
        {
            // client (non dorsaren receving mails) will neglect headers, they will process 
            // properties, so this is a hack to get tags across to the client

            string commentVal = string.Empty;

            // The tags header value is stripped from an existing comment before the new tags are
            // prepended, so repeated sends do not stack old tags. For example, tags "a b" with a
            // remaining comment "note" give "a b note". If nothing remains, the trim leaves just
            // "a b".
            string existingPropVal = OLGetOutlookProperty(item, PR_COMMENT) as string;
            if (!string.IsNullOrEmpty(existingPropVal))
            {
                TagsTransportHeader header = new TagsTransportHeader();
                existingPropVal = header.StripValueFromHeader(existingPropVal);

                // add dorsaren header tags
                System.Text.StringBuilder sb = new System.Text.StringBuilder(tagsToSend);
                
                // add user comments
                sb.Append(" ").Append(existingPropVal);

                commentVal = sb.ToString().Trim();
            }
            else
            {
                commentVal = tagsToSend;
            }

            OLAddOutlookProperty(item, PR_COMMENT, commentVal);
        }

        public static string GetPublicTagsProperty(object item)
        {
            // A direct cast is used, so a non-string value throws an InvalidCastException instead
            // of giving null.
            return (string)OLGetOutlookProperty(item, PR_COMMENT);
        }
    }
}
