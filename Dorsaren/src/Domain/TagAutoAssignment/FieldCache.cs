/*
 * Evaluates tag auto-assignment conditions against one field of an Outlook item, keeping the field
 * text in fieldValue so it is only fetched once. FieldCache holds the four comparisons.
 * AddressFieldCache builds a '; '-separated address list one recipient at a time and stops as soon
 * as the answer is settled, remembering where it stopped for the next condition. FromFieldCache
 * reads the sender's SMTP address instead. Recipient addresses come from GetRecipientEmail, which
 * is empty in AddressFieldCache, so a subclass has to supply it.
 */
using System;
using System.Reflection;
using System.Text;
using log4net;
using Redemption;
using Dorsaren.Inf;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Domain.TagAutoAssignment
{
    public class FieldCache
    {
        protected object item;
        protected string fieldValue = string.Empty;

        public virtual bool CheckCondition(ComparisonType comparisonType, string value)
        {
            return CheckFieldValue(comparisonType, value);
        }

        public virtual string GetValue()
        {
            return string.Empty;
        }

        /// <summary>
        /// Is and StartsWith ignore case under the current culture, Has and DoesNotHave rely on
        /// Utils.Contains, and any other comparison type throws NotImplementedException.
        /// </summary>
        protected bool CheckFieldValue(ComparisonType comparisonType, string seekValue)
        {
            switch (comparisonType)
            {
                case ComparisonType.Has:
                    return Utils.Contains(fieldValue, seekValue);
                case ComparisonType.DoesNotHave:
                    return !Utils.Contains(fieldValue, seekValue);
                case ComparisonType.Is:
                    return fieldValue.Equals(seekValue, StringComparison.CurrentCultureIgnoreCase);
                case ComparisonType.StartsWith:
                    return fieldValue.StartsWith(seekValue, StringComparison.CurrentCultureIgnoreCase);
                default:
                    throw new NotImplementedException("Checking of the condition was not implemented: " + comparisonType);
            }
        }
    }

    public class AddressFieldCache : FieldCache
    {
        /// <summary>
        /// Recipients are indexed from 1. This is the first recipient not yet appended to
        /// fieldValue, kept across calls so that later conditions resume here instead of reading
        /// again.
        /// </summary>
        private int nextInspectedRecipient = 1;
        protected bool readCompleted;

        public bool AllowExchangeConnection
        {
            get; set;
        }

        public override bool CheckCondition(ComparisonType comparisonType, string seekValue)
        {
            if (readCompleted)
            {
                return CheckFieldValue(comparisonType, seekValue);
            }
            // Appending more addresses cannot undo a Has or StartsWith match, so a match on the
            // partial text is already final. Is and DoesNotHave have to read further before they
            // can answer.
            if (comparisonType == ComparisonType.Has || comparisonType == ComparisonType.StartsWith)
            {
                if(CheckFieldValue(comparisonType, seekValue))
                {
                    return true;
                }
            }

            SafeMailItem safeMailItem = null;
            try
            {
                // Anything other than a mail item fails every condition, DoesNotHave included.
                if(!(item is Outlook.MailItem))
                {
                    return false;
                }

                safeMailItem = (SafeMailItem) MAPIFactory.CreateNewObject(typeof(SafeMailItem));
                safeMailItem.Item = item;
                var sb = new StringBuilder(fieldValue);
                if (sb.Length > 0)
                {
                    // An earlier call returned before the separator after its last address.
                    sb.Append("; ");
                }
                // For example, with three recipients and an earlier call that stopped after the
                // first, this resumes at 2; reaching 3 marks the read as complete, and later calls
                // then only compare the cached text.
                for (int i = nextInspectedRecipient; i <= safeMailItem.Recipients.Count; i++)
                {
                    nextInspectedRecipient = i + 1;
                    if (i == safeMailItem.Recipients.Count)
                    {
                        readCompleted = true;
                    }
                    string recipientEmail = GetRecipientEmail(safeMailItem.Recipients[i]);
                    // Recipients with no address are skipped without adding a separator.
                    if (!string.IsNullOrEmpty(recipientEmail))
                    {
                        sb.Append(recipientEmail);
                        if (comparisonType == ComparisonType.StartsWith)
                        {
                            if (sb.Length >= seekValue.Length)
                            {
                                fieldValue = sb.ToString();
                                return CheckFieldValue(comparisonType, seekValue);
                            }
                        }
                        else if (comparisonType == ComparisonType.Has)
                        {
                            fieldValue = sb.ToString();
                            if (CheckFieldValue(comparisonType, seekValue))
                            {
                                fieldValue = sb.ToString();
                                return true;
                            }
                        }
                        else if (comparisonType == ComparisonType.DoesNotHave &&
                                 Utils.Contains(sb.ToString(), seekValue))
                        {
                            // Finding the value settles DoesNotHave as false. The partial text is
                            // cached without a trailing separator.
                            fieldValue = sb.ToString();
                            return false;
                        }
                        sb.Append("; ");
                    }
                }
                // With no early answer, every remaining recipient has been read. TrimEnd strips
                // trailing ';' and space characters, then the full list is compared.
                fieldValue = sb.ToString().TrimEnd("; ".ToCharArray());
                return CheckFieldValue(comparisonType, seekValue);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                log.Info("Couldn't get item info: ", ex);
                return false;
            }
            finally
            {
                // Runs on every way out, including the early returns inside the loop, so the
                // wrapper's COM reference is released each time.
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }

        protected virtual string GetRecipientEmail(SafeRecipient recipient)
        {
            return string.Empty;
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }


    public class FromFieldCache : AddressFieldCache
    {
        public FromFieldCache(object item)
        {
            this.item = item;
        }

        /// <summary>
        /// Replaces the recipient walk entirely. A missing item fails every condition; otherwise
        /// the sender's SMTP address is looked up and cached. A null address is stored as empty, so
        /// the lookup runs again on the next call.
        /// </summary>
        public override bool CheckCondition(ComparisonType comparisonType, string value)
        {
            if(item == null)
            {
                return false;
            }
            if(string.IsNullOrEmpty(fieldValue))
            {
                var senderEmailAddress = OutlookItemGetPropertiesHelper.GetSenderOrRecipientEmailAddress(item, AllowExchangeConnection);
                fieldValue = senderEmailAddress.SmtpAddress ?? string.Empty;
            }
            return CheckFieldValue(comparisonType, value);
        }


        public override string GetValue()
        {
            if (item == null)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(fieldValue))
            {
                var senderEmailAddress = OutlookItemGetPropertiesHelper.GetSenderOrRecipientEmailAddress(item, AllowExchangeConnection);
                fieldValue = senderEmailAddress.SmtpAddress ?? string.Empty;
            }
            return fieldValue;
        }
    }
}
