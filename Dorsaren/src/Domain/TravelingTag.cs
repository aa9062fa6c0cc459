using System;
using System.Text;
using System.Text.RegularExpressions;

using AddinExpress.MSO;
using Dorsaren.Inf;
using Dorsaren.Domain;
using Dorsaren.Domain.TransportHeader;
using HtmlAgilityPack;


namespace Dorsaren.Domain
{
    public class TravelingTag
    {
        #region Changeable Constants
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        //must update regex expressions below as well.
        public const string LegacyInternetHeaderTagline = "Comments";
        public const string LegacyInternetHeaderTagline2 = "x-dorsaren-tags";
        public const string SemanticHeaderTagline = "x-dorsaren-semantictags";

        public const int Prop_PR_Internet_Headers = 8192030;
        private const string TagToken = " Tags: ";
        private const string TagTokenAlt = "\xA0Tags: ";
        public const string DefaultPlainTextTagline = "http://www.tagmail.example";
        public const string DefaultHTMLTagline = "<a href='http://www.tagmail.example'>Dorsaren</a>";
        private const char CR = '\r';
        private const char LF = '\n';
        private const char TAB = '\t';
        private const char SPACE = ' ';
        private const byte maxTagLengthFoundInBody = 35;

        /// <summary>
        /// RightToLeft makes Match return the last occurrence in the header block, so the
        /// bottom-most copy of the header wins when there are several.
        /// </summary>
        public static readonly Regex internetHeaderTaglineExpression = new Regex("^" + TransportHeader.TransportHeader.InternetHeaderTagline + ".+\n",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.RightToLeft);
        public static readonly Regex legacyInternetHeaderTaglineExpression = new Regex("^Comments.+\n",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.RightToLeft);
        private static readonly Regex legacyInternetHeaderTaglineExpression2 = new Regex("^x-dorsaren-tags.+\n",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.RightToLeft);
        private static readonly Regex semanticTagHeaderExpression = new Regex("^x-dorsaren-semantictags.+\n",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.RightToLeft);
		#endregion

        #region Public Methods

        /// <summary>Adds the traveling tags of the item being sent as an Internet header and MAPI property
        /// and as a text tagline in the body, unless the configuration turns these off.
        /// <returns> true if header or body tag string is inserted for the Item; false otherwise.</returns>
        /// </summary>
        public static bool AddTravelingTag(ADXOlItemSendEventArgs e, string cats)
        {

            bool addedTaglineBody = false;
            string tagsToSend = GetPublicTagsToSend(cats, e.Item);

            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;

            bool internetHeaderAdded = false;
            // The header and MAPI property are written independently of the body tagline, so
            // either one can be turned off in the configuration.
            if (!module.Configuration.RemoveTaglineHeaders)
            {
                //need this to set the outgoing headers
                internetHeaderAdded = AddTravelingTagInternetHeaderAndMAPI(e, tagsToSend);
            }


            if (!module.Configuration.TextTaglineRemoved)
            {
                addedTaglineBody = AddTravelingTagTextTagline(e.Item, tagsToSend);
            }
            if (internetHeaderAdded || addedTaglineBody)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region Parsing

        /// <summary>Parse the internet header or MAPI field for the item to see if Dorsaren Tags format is found.
        /// </summary>
        /// 
        //The Header and MAPI properties are read and then the Body string is parsed.  
        public static void ParseItemObjectForTagline(object item)
        {
            bool internetHeaderParsed = ParseHeaderAndMAPIForTagline(item);
            bool bodyParsed = false;

            // The body tagline is only a fallback; when the header or MAPI property yielded tags,
            // the body is not scanned.
            if (!internetHeaderParsed)
            {
                bodyParsed = ParseBodyForTagline(item);
            }

            if (internetHeaderParsed || bodyParsed)
            {
                log.Info("Saving Item changes");
                // Saved only when something was parsed, so items without tags are not rewritten.
                Utils.SaveItem(item, true);
            }
        }

        /// <summary>Parse the plainbody of the item to see if Dorsaren Tags format is found.
        /// </summary>
        /// 
        public static bool ParseBodyForTagline(object item)
        {
            string plainBody = OutlookSecurity.GetSafeBody(item);

            if (string.IsNullOrEmpty(plainBody))
            {
                log.Info("No plainBody to scan");
                return false;
            }

            // Always start searching from the end of the body, since the last tag is what we are looking for
            int lastIndex = plainBody.LastIndexOf(TagToken);
            if (lastIndex == -1)
            {
                //sometimes the white space between Tags: is the blendSpace character that is set via 
                //TaglineTextSupressionBase.blendHTMLText
                lastIndex = plainBody.LastIndexOf(TagTokenAlt);
                if (lastIndex == -1)
                {
                    return false; //obviously no tags where to be found
                }
            }
            // See the IsThereNewLinePreceding For explanation
            if (!IsThereNewLinePreceding(plainBody, lastIndex))
            {
                log.Info("IsThereNewLinePreceding() == false. Ignore Tags token");
                return false;
            }


            log.Info("Found Tags: token");
            int newLineIndex = plainBody.IndexOf(LF, lastIndex);
            if (newLineIndex == -1)
            {
                newLineIndex = plainBody.Length;
            }



            //HTML-specific logic
            int possibleHtmlStart = findPossbleHtmlElements(plainBody, lastIndex);
            // The tag text stops at whichever comes first, the end of the line or the first thing
            // that looks like an HTML element after the token.
            if (possibleHtmlStart != -1)
            {//found possible HTML
                if (possibleHtmlStart < newLineIndex)
                {
                    //broke out the emaclips HTML
                    newLineIndex = possibleHtmlStart;
                }
            }

            // The token was found as either " Tags: " or the no-break-space form; both are seven
            // characters long, so skipping TagToken.Length works for either match.
            string tagString = plainBody.Substring(lastIndex, newLineIndex - lastIndex);
            tagString = tagString.Substring(TagToken.Length);


            System.Array charsToTrim = new char[] { SPACE, CR, TAB, LF, ':', '.', '!', '\"' };
            string[] tagsArray = tagString.Split(',');

            //rebuild trimmed and controlled tags.
            string strTags = string.Empty;
            string trimmedTag;
            foreach (string tag in tagsArray)
            {
                trimmedTag = tag.Trim((char[])charsToTrim);
                if (trimmedTag != "")
                {

                    // Tags read from the body are cut to 35 characters, so a long line of body
                    // text after the token cannot become one huge tag.
                    if (trimmedTag.Length > maxTagLengthFoundInBody)
                    {
                        trimmedTag = trimmedTag.Substring(0, maxTagLengthFoundInBody);
                    }
                    strTags += trimmedTag + ",";
                }
            }
            // ok if it is blank tag ""
            if (!string.IsNullOrEmpty(strTags))
            {
                strTags = strTags.TrimEnd(',');
                AssignTravelingTags(item, strTags, true);
            }
            // Returns true once a valid token is found, even when every tag trimmed to nothing and
            // no tags were assigned; the caller then still saves the item.
            return true;
        }

        /// <summary>
        /// there must be a new line precending it. when a new Dorsaren tag token is introduced
        /// into the body at the end it does not have a new line preceding it, so blow it off
        /// </summary>
        /// <param name="plainBody"></param>
        /// <returns></returns>
        private static bool IsThereNewLinePreceding(string plainBody, int taglineIndex)
        {
		   AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
            //need to call to this directly from the Configuration instead of module.Configuration.CustomTaglinePlainText 
            //(This will only save config if there is an existing save outstanding)
            string customTaglineHTML = module.MasterConfiguration.UserConfiguration.CustomTaglineHTML;
            string customTaglinePlainText = module.MasterConfiguration.UserConfiguration.CustomTaglinePlainText;

            // The window before the token is the longer custom tagline plus 20 characters. A
            // 60-character HTML tagline and a 40-character plain one give a window of 80
            // characters.
            int yardStick = customTaglinePlainText.Length > customTaglineHTML.Length ?
                customTaglinePlainText.Length : customTaglineHTML.Length;
            yardStick = yardStick + 20; //scope is grabbing few more characters just to be safe

            int startIndex = taglineIndex - yardStick;
            if (startIndex < 0)
            {
                startIndex = 0;
                yardStick = taglineIndex;
            }
            // When the token sits near the start, the window shrinks to the text before it: a
            // token at index 10 with a yardstick of 90 scans characters 0 to 9 only.
            string subTagStringPlus = plainBody.Substring(startIndex, yardStick);
            // Only a CRLF pair counts here; a body that uses bare LF line breaks before the token
            // is treated as having no preceding new line and is ignored.
            if (!subTagStringPlus.Contains("\r\n"))
            {
                return false;
            }
            return true;
        }

        private static int findPossbleHtmlElements(string body, int tagLineStartIndex)
        {
            //yes this regex it not the greatest but will pull back the first HTML tag found
            //which usually denotes the beggining of the emaclips throwof
            Regex htmlReg = new Regex("<[^,<>]+>");

            MatchCollection matches = htmlReg.Matches(body, tagLineStartIndex);
            if (matches.Count > 0)
            {
                return matches[0].Index;
            }

            return -1;
        }


        public static bool ParseHeaderAndMAPIForTagline(object item)
        {
            return ParseHeaderAndMAPIForTagline(item, false);
        }
        /// <summary>
        /// Pull the Tag from the transport and/or MAPI properties.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool ParseHeaderAndMAPIForTagline(object item, bool searchResult)
        {
            Redemption.SafeMailItem safeMailItem = null;

            try
            {
                safeMailItem = (Redemption.SafeMailItem)MAPIFactory.CreateNewObject(typeof(Redemption.SafeMailItem));
                safeMailItem.Item = item;

                object fields = safeMailItem.get_Fields(Prop_PR_Internet_Headers);

                string header = "";
                if (fields != null)
                {
                    header = fields.ToString();
                }

                TagsTransportHeader transportHeader = new TagsTransportHeader();
                bool tagsInHeader = false;
                bool semanticTagInHeader = false;

                if (!string.IsNullOrEmpty(header))
                {

                    //New Dorsaren Header
                    string headerValue1 = GetInternetHeaderValue(header, internetHeaderTaglineExpression,
                        TransportHeader.TransportHeader.InternetHeaderTagline);

                    headerValue1 = TransportHeader.TransportHeader.GetDecodedInternetHeaderValue(headerValue1);

                    string cvTags1 = transportHeader.ParseValueFromHeader(headerValue1);
                    if (!string.IsNullOrEmpty(cvTags1))
                    {
                        AssignTravelingTags(item, cvTags1, true);
                        tagsInHeader = true;
                    }

                    //Old Way
                    if (!tagsInHeader)
                    {
                        string headerValue2 = GetInternetHeaderValue(header, legacyInternetHeaderTaglineExpression, LegacyInternetHeaderTagline);
                        headerValue2 = TransportHeader.TransportHeader.GetDecodedInternetHeaderValue(headerValue2);
                        string cvTags2 = transportHeader.ParseValueFromHeader(headerValue2);
                        if (!string.IsNullOrEmpty(cvTags2))
                        {
                            AssignTravelingTags(item, cvTags2, true);
                            tagsInHeader = true;
                        }
                    }

                    //Older Way for 2.3
                    if (!tagsInHeader)
                    {
                        string headerValue2 = GetInternetHeaderValue(header, legacyInternetHeaderTaglineExpression2, LegacyInternetHeaderTagline2);
                        headerValue2 = TransportHeader.TransportHeader.GetDecodedInternetHeaderValue(headerValue2);
                        // This oldest format is applied as-is, without ParseValueFromHeader,
                        // unlike the two newer ones.
                        if (!string.IsNullOrEmpty(headerValue2))
                        {
                            AssignTravelingTags(item, headerValue2, true);
                            tagsInHeader = true;
                        }
                    }

                    //Semantic Tags--This is a true search result.
                    if(searchResult)
                    {
                        string headerValue3 = GetInternetHeaderValue(header, semanticTagHeaderExpression, SemanticHeaderTagline);
                        headerValue3 = TransportHeader.TransportHeader.GetDecodedInternetHeaderValue(headerValue3);

                        if (!string.IsNullOrEmpty(headerValue3))
                        {
                            AssignTravelingTags(item, headerValue3, false);
                            semanticTagInHeader = true;
                        }
                    }
                }

                //MAPI fallback - purely for the sake of non SMTP Appts whose X-Dorsaren-Tags header will be destroyed
                if (!tagsInHeader)
                {
                    string cvTags2 = MAPIProperty.GetPublicTagsProperty(item);
                    if (!string.IsNullOrEmpty(cvTags2))
                    {
                        string keys = transportHeader.ParseValueFromHeader(cvTags2);
                        AssignTravelingTags(item, keys, true);
                        tagsInHeader = true;
                    }
                }

                // Semantic tags alone also count as parsed, so the caller saves the item and skips
                // the body scan.
                return(tagsInHeader) ? true : semanticTagInHeader;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }

        /// <summary>Given string that contains headers, retrieves the value for just Internet header that matches exp.
        /// The value runs to the end of the line and continues over folded lines (CRLF followed by a space or tab).
        /// </summary>
        public static string GetInternetHeaderValue(string header, Regex headerExpression, string headerName)
        {
            Match match = headerExpression.Match(header);
            StringBuilder headerValue = new StringBuilder();
            if ((match != null) && match.Success)
            {
                // Skips the header name plus two characters for the colon and the following space,
                // so the value starts right after "Name: ". A header written without the space
                // loses its first character.
                int position = match.Index + headerName.Length + 2; //skip "HeaderName:"
                for (int i = position; i < header.Length; i++)
                {
                    char c = header[i];
                    if (c == CR)
                    {
                        // make sure that we escaped EOL
                        if (IsCharAt(header, i + 1, LF) && (IsCharAt(header, i + 2, SPACE) || IsCharAt(header, i + 2, TAB)))
                        {
                            i++;
                        }
                        else
                        {
                            // No more dorsaren tags
                            break;
                        }
                    }
                    else
                    {
                        headerValue.Append(c);
                    }
                }
            }
            return headerValue.ToString();
        }

        public static string GetEncodedInternetHeaderValue(string headerValue)
        {
            Rebex.Mime.MimeHeader mh = new Rebex.Mime.MimeHeader(LegacyInternetHeaderTagline, headerValue);
            return mh.Raw;
        }

        private static bool IsCharAt(string str, int index, char c)
        {
            return ((str.Length > index) && (str[index] == c));
        }

        /// <summary>Parse the tagnames string and affect any non-private Tag tagnames to MAPI on item.
        /// <para>Assigns Dorsaren tags and non-Dorsaren tags.</para>
        /// </summary> 
        /// <param name="item">a outlook mail item definition. e.g.  Microsoft.Office.Interop.Outlook._MailItem.</param>
        /// <param name="tagnames">comma-delineated collection of textual properties.</param>
        private static void AssignTravelingTags(object item, string tagnames, bool storeInConfig)
        {
            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
            //Remove whitespace from beginning and end to absolutely avoid blank tags
            tagnames = tagnames.Trim();
            // Existing tags on the item are cleared before the new set is added, so that reparsing
            // the same item does not pile up tags. This happens even when tagnames turns out to be
            // empty, which leaves the item with no tags.
            if (storeInConfig)
            {
                //Clear Tags so we donn't create duplicates.
                Tags.SetTagsToItem(item, string.Empty);
            }
            if (string.IsNullOrEmpty(tagnames))
            {
                return;
            }

            string[] tags = tagnames.Split(',');
            string trimmedTagName;
            TagSettings tagSettings;
            foreach (string tagname in tags)
            {
                trimmedTagName = tagname.Trim();
                if (!string.IsNullOrEmpty(trimmedTagName))
                {
                    if (module.AllTags.TagExists(trimmedTagName))
                    {
                        tagSettings = module.AllBundles.TagsSettings.SettingsForTag(trimmedTagName);
                        // Known tags marked private on this side are never applied from an
                        // incoming message.
                        if (!tagSettings.IsPrivate)
                        {
                            Tags.AddTagsToItem(item, trimmedTagName);
                        }
                    }
                    else

                        //OPTs not ignored in this version
                        if(!module.Configuration.IgnoreOPTs)
                            {
                                //Only apply the tags, don't add to config.
                                if (module.Configuration.OtherPeoplesTags[trimmedTagName] != null)
                                {
                                    Tags.AddTagsToItem(item, trimmedTagName);
                                }
                                else
                                {
                                    // Unknown tags are added to OtherPeoplesTags and applied only
                                    // in storeInConfig mode; otherwise only tags already in that
                                    // list are applied.
                                    if (storeInConfig)
                                    {
                                        Tag newTag = new Tag(trimmedTagName);
                                        module.Configuration.OtherPeoplesTags.Add(newTag);
                                        Tags.AddTagsToItem(item, trimmedTagName);
                                    }
                                }
                            }
                        }
                    }
                }
        #endregion


        #region Tag Generation
        /// <summary>Adds properly formatted tag to item.MessageHeaders and the public tags MAPI property.
        /// <returns> true if the header is set for the Item; false otherwise.</returns>
        /// </summary>
        private static bool AddTravelingTagInternetHeaderAndMAPI(ADXOlItemSendEventArgs e, string tagsToSend)
        {
            bool ret = false;
            log.Info("AddTravelingTagInternetHeaderAndMAPI entered");
            if (!string.IsNullOrEmpty(tagsToSend))
            {
                //set the internet header
                TagsTransportHeader transportHeader = new TagsTransportHeader();
                transportHeader.AddRfc822Header(e.Item, tagsToSend);

                //set the mapi property
                string taglineHeaderValue = transportHeader.FormatTagsForHeaderValue(tagsToSend);
                MAPIProperty.AddPublicTagsProperty(e.Item, taglineHeaderValue);
                ret = true;
            }

            return ret;
        }

        /// <summary>scan the supplied delimited purported tag string and remove all tags that arent authorized.
        /// </summary>
        /// <param name="theCategories"></param>
        /// <returns></returns>
        public static string GetPublicTagsToSend(string theCategories, object item)
        {
            if (string.IsNullOrEmpty(theCategories))
            {
                return string.Empty;
            }

            string validatedTagNames = string.Empty;
            string privateTagNames = string.Empty;
            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
            if (module == null)
            {
                return string.Empty;
            }

            //Has the tagline been suppressed for this item
            object suppressTagline = MAPIProperty.OLGetDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.SuppressTagline,
                MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
            // Any value in the suppress-tagline property, even an empty one, marks every tag on
            // the item as private, so nothing is sent.
            bool explicitPrivate = suppressTagline != null;

            string[] tagnames = theCategories.Split(Dorsaren.Forms.Tagger.TagSeparators.ToCharArray());
            foreach (string tagname in tagnames)
            {
                string trimmedTagname = tagname.Trim();
                bool isTag = IsTag(module, trimmedTagname);
                bool tagIsPrivate = (isTag) ? TagIsPrivate(module, trimmedTagname) : false;
                
                if (explicitPrivate || !isTag || tagIsPrivate)
                {
                    //store and remove the private tags.
                    if (explicitPrivate || tagIsPrivate)
                    {
                        privateTagNames = privateTagNames + trimmedTagname + ",";
                    }
                    // Only whole entries matching the tag name are removed; longer tag names that
                    // contain it are kept as they are.
                    theCategories = RemoveCategory(theCategories, trimmedTagname);
                    // The item's categories are rewritten to the reduced list right away. The
                    // private ones are restored later from the deferred cache.
                    Tags.SetTagsToItem(item, theCategories);
                }
                else
                {
                    validatedTagNames = validatedTagNames + trimmedTagname + ", ";
                }
            }

            validatedTagNames = validatedTagNames.TrimEnd(' ');
            validatedTagNames = validatedTagNames.TrimEnd(',');
            privateTagNames = privateTagNames.TrimEnd(',');

            //Cache away the private tags to reapply after the send in EventsAddins.OnSend.
            if (!string.IsNullOrEmpty(privateTagNames))
            {
                Dorsaren.Domain.Tagging.DeferredTaggedMessages pendingPrivates = module.Configuration.PrivateTaggedMessages;
                string cacheKey = Dorsaren.Domain.Tagging.DeferredTaggedMessages.GenerateCacheKey(item);
                // The private tags are cached under a key built from the item, so they can be
                // reapplied after the send.
                pendingPrivates.Add(new Tagging.DeferredTaggedMessage(cacheKey, privateTagNames, DateTime.Now));
                module.Configuration.LocallyModified = true;
                log.Info("Private tags added as property to reapply after Send: " + privateTagNames);
            }
            return validatedTagNames;
        }

        private static string RemoveCategory(string categories, string tagname)
        {
            StringBuilder kept = new StringBuilder();
            foreach (string entry in categories.Split(Dorsaren.Forms.Tagger.TagSeparators.ToCharArray()))
            {
                string trimmedEntry = entry.Trim();
                if (trimmedEntry.Length > 0 && trimmedEntry != tagname)
                {
                    if (kept.Length > 0)
                    {
                        kept.Append(Dorsaren.Forms.Tagger.TagSeparators[0]).Append(' ');
                    }
                    kept.Append(trimmedEntry);
                }
            }
            return kept.ToString();
        }

        private static bool IsTag(AddinModule addin, string tagname)
        {
            ConsolidatedTags allTags = addin.AllTags;
            // no checks for versions here
            return allTags.TagExists(tagname);
        }

        private static bool TagIsPrivate(AddinModule addin, string tagname)
        {
            // Assumes AllTagsSettings has an entry for every tag that IsTag accepted; a missing
            // entry would throw here.
            TagSettings tagSetting = addin.Configuration.AllTagsSettings[tagname];

            return tagSetting.IsPrivate;
        }
        #endregion

        #region Tagline Rendering


        private static bool AddTravelingTagTextTagline(object item, string tagline)
        {
            AddinModule CurAddin = ADXAddinModule.CurrentInstance as AddinModule;

            string plainTagline, htmlTagline;
            if (CurAddin.Configuration.CustomTagline)
            {
                plainTagline = CurAddin.Configuration.CustomTaglinePlainText;
                htmlTagline = CurAddin.Configuration.CustomTaglineHTML;
                if (String.IsNullOrEmpty(htmlTagline))
                {
                    // An empty custom HTML tagline is replaced by a no-break space, so the HTML
                    // block still has content before the token.
                    htmlTagline = "&nbsp;"; // prevent error
                }

            }
            else
            {
                plainTagline = DefaultPlainTextTagline;
                htmlTagline = DefaultHTMLTagline;
            }

            int Format_Unspecified = 0;
            int Format_RTF = 3;
            int Format_HTML = 2;
            int Format_PlainText = 1;
            int format = Format_Unspecified;
            try
            {
                format = (int)Utils.OLLateBoundPropertyGetHelper(item, "BodyFormat");
            }
            catch
            {
            }

            if (string.IsNullOrEmpty(tagline))
            {
                return false;
            }

            // RTF and unknown formats are handled like plain text, by appending to Body. A failed
            // BodyFormat read leaves the format as unspecified, so it falls into this branch.
            if (format == Format_PlainText || format == Format_RTF || format == Format_Unspecified)
            {
                tagline += "\n";	//put the separator in here
                string body = OutlookSecurity.GetSafeBody(item);
                string dorsarentext = plainTagline + TagToken + tagline;

                // The duplicate check drops the added "\n", so a tagline already in the body is
                // found whether or not a line break follows it.
                string taglocitty = TagToken + tagline.Substring(0, tagline.Length - 1);
                if (body.LastIndexOf(taglocitty) == -1)
                {
                    // don't want to repeat it if it is there
                    body = body + "\n\n" + dorsarentext;
                    OutlookSecurity.SetSafeBody(item, body);

                    return true;
                }
                return false;
            }
            else if (format == Format_HTML)
            {
                string bodyHTML = OutlookSecurity.GetSafeHTMLBody(item);
                string bodyPlain = OutlookSecurity.GetSafeBody(item);
                //== 2007 Formatting
                string dorsaren = "<HTML><BODY><BR><BR>" + "<DIV><span style='font-size:8.0pt;font-family:Arial;color:#8c8c8c;'>"
                    + htmlTagline + TagToken + tagline + "</span></DIV>" + "</BODY></HTML>\r\n";
                string plainDorsaren = TagToken + tagline;
                // The duplicate check looks at the plain text of the body, not the HTML, because
                // the HTML markup can split the text.
                if (bodyPlain.LastIndexOf(plainDorsaren) == -1)
                {
                    // A whole extra HTML document is appended after the existing one, and the
                    // client is left to merge the two.
                    bodyHTML += dorsaren;
                    OutlookSecurity.SetSafeHTMLBody(item, bodyHTML);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #endregion
    }
}
