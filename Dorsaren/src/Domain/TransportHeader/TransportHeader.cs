using System;
using System.Text;
using log4net;
using Redemption;
using Rebex.Mime;

namespace Dorsaren.Domain.TransportHeader
{
    /// <summary>
    /// Subclasses supply the prefix and suffix that mark the add-in's value inside the Comments
    /// header.
    /// </summary>
    public abstract class TransportHeader
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static string PR_TRANSPORT_MESSAGE_HEADERS = "{00020386-0000-0000-C000-000000000046}";

        #region Properties
        public static readonly string InternetHeaderTagline = "Comment";
        #endregion

        #region Methods

        //Parsing property functions
        protected abstract string GetInternetHeaderPrefix();
        protected abstract string GetInternetHeaderSuffix();

        /// <summary>
        /// Adds to the global transport header entry on any given MailItem
        /// </summary>
        /// <param name="item"> a MailItem </param>
        /// <param name="rawValue"> important characters may have been stripped out </param>
        public void AddRfc822Header(object item, string rawValue)
        { 
            //We need to create a new object with every invocation since the item may have changed between invocations
            Redemption.SafeMailItem safeMailItem = (SafeMailItem)Inf.MAPIFactory.CreateNewObject(typeof(SafeMailItem));

            try
            {
                //We can not replace field values on the Item itself
                safeMailItem.Item = item;

                string joinedString = FormatTagsForHeaderValue(rawValue);            
                log.Info("Setting header value: " + joinedString);

                string fieldValue = string.Empty;

                //All outlook MailItems (not redemption) have PR_TRANSPORT_MESSAGE_HEADERS attribute that contains one long string of every email header
                //Try setting that attribute to our new value
                int pspropTagTransportMessageHeaders = safeMailItem.GetIDsFromNames(PR_TRANSPORT_MESSAGE_HEADERS, InternetHeaderTagline);                
                // OR-ing in the PT_UNICODE type turns the named-property id into a full property
                // tag that can be read and written as a string.
                pspropTagTransportMessageHeaders = pspropTagTransportMessageHeaders | Convert.ToInt32(MAPITypes.PropTypes.PT_UNICODE);

                // The cast gives null when the field is missing or not a string, and that takes
                // the else branch.
                var existingtransportHeader = safeMailItem.get_Fields(pspropTagTransportMessageHeaders) as string;
                if (!String.IsNullOrEmpty(existingtransportHeader))
                {
                    //Decode header value
                    existingtransportHeader = GetDecodedInternetHeaderValue(existingtransportHeader);
                    //Remove comment= header 
                    existingtransportHeader = StripValueFromHeader(existingtransportHeader);
                    //Update joinedString with comments value
                    StringBuilder sb = new StringBuilder(joinedString);
                    // The new value goes first, then the remaining comment text; Trim drops the
                    // space if nothing is left.
                    sb.Append(" ").Append(existingtransportHeader);
                    fieldValue = sb.ToString().Trim();
                }
                else
                {
                    fieldValue = joinedString;
                }

                //Set encoded header value
                fieldValue = GetEncodedInternetHeaderValue(fieldValue);
                // Written back MIME encoded, the reverse of the decoding done on read.
                safeMailItem.set_Fields(pspropTagTransportMessageHeaders, fieldValue);
            }
            finally
            {
                // Released in finally so the COM wrapper is freed even when reading or writing the
                // field throws.
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }

        public string FormatTagsForHeaderValue(string tagsToSend)
        {
            StringBuilder sb = new StringBuilder(GetInternetHeaderPrefix());          

            sb.Append(tagsToSend);

            sb.Append(GetInternetHeaderSuffix());

            return sb.ToString();
        }

        /// <summary>
        /// Decodes internet headers for Base64-encoded (UTF8, etc.) and quoted-printable-encoded (WINDOWS1252, etc.) values
        /// </summary>
        public static string GetDecodedInternetHeaderValue(string headerValue)
        {
            //Take in encoded rfc822 header value, output decoded rfc822 value
            MimeHeader mHeader = new MimeHeader("Comments", headerValue);
            return mHeader.Value.ToString();
        }

        /// <summary>
        /// Returns the header with everything from the first prefix to the last suffix cut out,
        /// plus one more character after the suffix.
        /// </summary>
        public string StripValueFromHeader(string header)
        {
            int startindex = header.IndexOf(GetInternetHeaderPrefix());
            // LastIndexOf together with IndexOf spans every marked section when more than one is
            // present.
            int endindex = header.LastIndexOf(GetInternetHeaderSuffix());
            StringBuilder sb = new StringBuilder();
            if (startindex > 0)
            {                
                sb.Append(header.Substring(0, startindex));
            }
            if (startindex > -1 && endindex > 0)
            {
                int nEndSkipIndex = endindex + GetInternetHeaderSuffix().Length;
                // Text after the suffix is kept only when at least two characters remain past it.
                if (nEndSkipIndex < (header.Length - 1))
                {
                    sb.Append(header.Substring(nEndSkipIndex + 1, header.Length - (nEndSkipIndex + 1)));
                }
            }
            else
            {
                // With no prefix or no suffix found the header comes back unchanged.
                return header;
            }
            return sb.ToString().Trim();
        }

        // parses subset of header value used by iTag
        public string ParseValueFromHeader(string header)
        {
            // find the itag value			
            int startindex = header.IndexOf(GetInternetHeaderPrefix());
            int endindex = header.LastIndexOf(GetInternetHeaderSuffix());

            // Returns the text between the first prefix and the last suffix, or empty when either
            // is missing.
            if ((startindex > -1) && (endindex > -1))
            {
                int nstart = startindex + GetInternetHeaderPrefix().Length;
                // Example: a 1-character prefix at 0 and the suffix at 5 give start 1 and length
                // 4.
                int nlength = endindex - nstart;

                //Get the value between < delimiters
                return header.Substring(nstart, nlength);
            }
            return string.Empty;
        }

        /// <summary>
        /// Raw gives the encoded header form, so non-ASCII tag text is stored in the encoded header
        /// format.
        /// </summary>
        public static string GetEncodedInternetHeaderValue(string headerValue)
        {
            MimeHeader embeddableHeader = new MimeHeader("Comments", headerValue);
            return embeddableHeader.Raw;
        }

        #endregion      
    }
}
