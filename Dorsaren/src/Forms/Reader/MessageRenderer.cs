/*
 * Renders one search result as a complete HTML page in a WinForms WebBrowser, and manages
 * Outlook-style blocking of external images for that message. RenderFullItem resolves the search
 * item to an Outlook item and takes its HTML body. It then opens the same message through a
 * Redemption session, saves inline attachments to files and rewrites the body's links.
 * GetHtmlContent and the header and footer builders wrap the result in a styled page. Image
 * blocking depends on the PR_BLOCK_STATUS property: ShouldBlockImages compares it with a value
 * derived from the delivery time, and SetImageBlockStatus writes that value so later renders show
 * images.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using HtmlAgilityPack;
using Dorsaren.Domain.Search;
using System.Text;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Search.Interop;
using Redemption;
using Dorsaren.Inf;
using log4net;
using log4net.Config;
using System.Windows.Forms;

namespace Dorsaren.Forms.Reader
{
    public class MessageRenderer
    {
        /// <summary>
        /// Shared logger for the class; it records render failures as errors and block-status write
        /// failures as info.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// MAPI property tags; the low four hex digits give the type (001E string, 0040 time, 0003
        /// integer). This one is public because LinkHandler reads it from each attachment.
        /// </summary>
        public const int PR_ATTACH_CONTENT_ID = 0x3712001E;
        private const int PR_MESSAGE_DELIVERY_TIME = 0xE060040;
        private const int PR_BLOCK_STATUS = 0x10960003;
        private const int PR_RECEIVED_BY_ADDRTYPE = 0x75001E;

        /// <summary>
        /// Returns true when LinkHandler blocked at least one image or link, so the caller can
        /// offer an unblock action. The browser always gets a page: a failure anywhere in the
        /// lookup falls back to the encoded preview, and the page is still built after the finally
        /// block.
        /// </summary>
        public static bool RenderFullItem(SearchItem searchItem, int browserWidth, SearchHandler searchHandler, WebBrowser webBrowser)
        {
            bool hasBlockedImages = false;
            object item = null;
            string itemHTML = string.Empty;
            AddinModule instance = AddinModule.CurrentInstance as AddinModule;
            RDOSession rdoSession = null;
            RDOMail rdoMail = null;
            Outlook.NameSpace session = null;
            object folder = null;
            try
            {
                // A null item skips all processing, leaving the body empty while the header table
                // still renders.
                item = searchHandler.OutlookItemFromSearchItem(searchItem);
                if (item != null)
                {
                    itemHTML = MessageRenderer.GetItemHTML(searchItem, item, searchHandler);
                    if (string.IsNullOrEmpty(itemHTML))
                    {
                        // A null or empty body gets no link processing; the Redemption session is
                        // only opened when there is HTML to rewrite.
                        itemHTML = string.Empty;
                    }
                    else
                    {
                        session = instance.OutlookApp.Session;
                        // The Redemption session borrows Outlook's own MAPI session through
                        // MAPIOBJECT, so the message is opened by EntryID and StoreID without a
                        // second logon.
                        rdoSession = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
                        string itemEntryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");
                        folder = Utils.OLLateBoundPropertyGetHelper(item, "Parent");
                        string folderStoreID = (string)Utils.OLLateBoundPropertyGetHelper(folder, "StoreID");
                        rdoSession.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(session, "MAPIOBJECT");
                        rdoMail = rdoSession.GetMessageFromID(itemEntryId, folderStoreID, null);
                        if (rdoMail != null)
                        {
                            // Only local items are checked against the block rules; for other
                            // items blockImages is false, so only cid links are rewritten.
                            bool blockImages = searchItem.IsLocal ? MessageRenderer.ShouldBlockImages(rdoMail) : false;
                            LinkHandler linkHandler = new LinkHandler();
                            linkHandler.BlockInternetImages = blockImages;
                            // Must run before UpdateLinks: it fills the cid-to-file map that
                            // ProcessLink uses to point cid: images at the saved files.
                            linkHandler.SaveAttachments(rdoMail);
                            itemHTML = UpdateLinks(itemHTML, linkHandler);
                            hasBlockedImages = linkHandler.HasBlockedImages;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                log.Error("Error processing item html", exception);
                // The unfiltered body could load blocked external content, so only the text preview is shown.
                itemHTML = System.Net.WebUtility.HtmlEncode(searchItem.Preview);
            }
            finally
            {
                // COM objects are released in reverse order of acquisition, whether or not the
                // lookup succeeded; each may still be null if an earlier step failed.
                Utils.ReleaseCOMIfNotNull(rdoMail);
                Utils.ReleaseCOMIfNotNull(rdoSession);
                Utils.ReleaseCOMIfNotNull(folder);
                Utils.ReleaseCOMIfNotNull(session);
                Utils.ReleaseCOMIfNotNull(item);
            }
            StringBuilder htmlContent = GetHtmlContent(searchItem, itemHTML, browserWidth);
            webBrowser.DocumentText = htmlContent.ToString();
            return hasBlockedImages;
        }

        /// <summary>
        /// Decides whether external content in this message must be hidden. Blocking applies only
        /// when the registry option allows it and PR_RECEIVED_BY_ADDRTYPE is present. Without
        /// PR_BLOCK_STATUS the images stay blocked. When it is present they are shown only if it
        /// matches the value derived from the delivery time.
        /// </summary>
        private static bool ShouldBlockImages(RDOMail rdoMail)
        {
            if (!OutlookBlockExternalContent())
            {
                return false;
            }
            object fields = rdoMail.get_Fields(PR_RECEIVED_BY_ADDRTYPE);
            if (fields == null)
            {
                // Messages without PR_RECEIVED_BY_ADDRTYPE are never blocked, whatever the
                // registry option says.
                return false;
            }
            object blockStatus = rdoMail.get_Fields(PR_BLOCK_STATUS);
            if (blockStatus == null)
            {
                return true;
            }
            int imgDisplayFlag = (int)blockStatus; // PR_BLOCK_STATUS

            int imgDisplayKey = ComputeImageUnblockStatusValue(rdoMail);
            // A stored value within one of the computed value counts as a match. For example,
            // stored 75000003 against computed 75000004 gives a difference of 1, so images are
            // shown. SetImageBlockStatus writes the exact computed value, so it always passes this
            // check.
            if (System.Math.Abs(imgDisplayFlag - imgDisplayKey) <= 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the BlockExtContent option for the running Outlook version under
        /// HKEY_CURRENT_USER. For version 16 the path is
        /// Software\Microsoft\Office\16.0\Outlook\Options\Mail\. Any nonzero value means block and
        /// zero means allow. A missing key or value falls through to true, so blocking is the
        /// default.
        /// </summary>
        private static bool OutlookBlockExternalContent()
        {
            log.Info("OutlookBlockExternalContent entered");
            RegistryKey SOFTWARE = null;
            RegistryKey officeKeys = null;
            try
            {
                AddinModule instance = AddinModule.CurrentInstance as AddinModule;
                int outlookVersion = instance.OutlookVersion;
                string keyPath = @"Software\Microsoft\Office\" + outlookVersion + @".0\Outlook\Options\Mail\";
                SOFTWARE = Microsoft.Win32.Registry.CurrentUser;
                officeKeys = SOFTWARE.OpenSubKey(keyPath);
                if (officeKeys != null)
                {
                    System.Object BlockExtContent = officeKeys.GetValue("BlockExtContent");
                    if (BlockExtContent != null)
                    {
                        // The value is cast straight to int, so a value of another registry type
                        // throws; the finally block still closes the keys and the exception
                        // reaches RenderFullItem's catch.
                        int value = (int)BlockExtContent;
                        return value != 0;
                    }
                }
            }
            finally
            {
                if (officeKeys != null)
                {
                    officeKeys.Close();
                }
                if (SOFTWARE != null)
                {
                    SOFTWARE.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Derives the block-status value from PR_MESSAGE_DELIVERY_TIME. ShouldBlockImages uses it
        /// for comparison and SetImageBlockStatus uses it for writing. If the delivery time is
        /// missing, the cast throws instead of returning.
        /// </summary>
        public static int ComputeImageUnblockStatusValue(RDOMail si)
        {
            DateTime deliveryTime = (DateTime)si.get_Fields(PR_MESSAGE_DELIVERY_TIME);
            // The OLE Automation date origin; days are counted from here so the fractional part of
            // the count is the time of day.
            DateTime origin = new DateTime(1899, 12, 30, 0, 0, 0);
            TimeSpan sinceOrigin = deliveryTime - origin;
            // Only the time of day survives the floor. For a delivery at 18:00, TotalDays ends in
            // .75, so the result is 0.75 × 100000000 + 3 = 75000003, truncated to int by the
            // return. A delivery at midnight gives 3.
            double displayKey = ((sinceOrigin.TotalDays - Math.Floor(sinceOrigin.TotalDays)) * 100000000.0) + 3.0;
            return (int)displayKey;
        }

        /// <summary>
        /// Builds the whole page: the header from BuildHTMLHeader, one active item block with an
        /// Open button, sender, relative time, a summary table, the processed body, then the
        /// footer. Header fields are HTML-encoded. itemHTML is inserted as is, because it is
        /// already markup after link processing.
        /// </summary>
        private static StringBuilder GetHtmlContent(SearchItem searchItem, string itemHTML, int browserWidth)
        {
            StringBuilder htmlContent = new StringBuilder();
            // A semicolon-separated command string, for example ";openitem-{…};True;<ItemURL>".
            // The Open button and attachment icon navigate to it so the hosting browser can catch
            // the navigation; it carries the item's locality and URL.
            string commandLink = string.Format(";{0};{1};{2}", "openitem-{6322705B-360E-45a4-B7F2-F85362FE6E20}", searchItem.IsLocal, searchItem.ItemURL);
            BuildHTMLHeader(htmlContent, "#FFF", browserWidth);
            htmlContent.Append("<div id='holder_-1' class='active_bg'>");
            htmlContent.Append("<div id='content_-1' class='content active_bg'>");
            htmlContent.Append("<div style='float:right;'><input class='open' onclick=\"window.location='" + commandLink + "';\" type='button' name='openTop' value=\"Open\" /></div>");
            if (searchItem.HasAttachments)
            {
                // The attachment icon runs the same open command, since attachments are not listed
                // in this view.
                htmlContent.Append("<p class='large_attachment'><span style='cursor:pointer;'><img onclick=\"window.location='" + commandLink + "';\" alt='Click to see attachments'");
                htmlContent.Append(" align='absbottom' src='" + Utils.GetAssemblyPath() + @"ReaderImages/AttachmentFlag.gif'>&nbsp;</span></p>");
            }
            htmlContent.Append("<p class='no_margins'>");
            htmlContent.Append("<span class='dorsaren_from_expanded'>" + System.Net.WebUtility.HtmlEncode(searchItem.From) + "</span>");
            // Relative age such as the output of Utils.TimeAgo goes in the header line; the
            // absolute date appears again in the Sent row.
            string timeString = Utils.TimeAgo(searchItem.ItemDate, false);
            htmlContent.Append("<span class='dorsaren_time'>");
            htmlContent.Append("&nbsp;&nbsp;" + timeString + "</span>");
            htmlContent.Append("</p>");
            htmlContent.Append("<table class='dorsaren_header_table dorsaren_email_summary' cellspacing='0.5px' cellpadding='0px'>");
            htmlContent.Append("<tr><td class='dorsaren_table_fields'>To:</td><td class='dorsaren_table_font'>" + System.Net.WebUtility.HtmlEncode(searchItem.To) + "</td></tr>");
            if (!string.IsNullOrEmpty(searchItem.Cc))
            {
                htmlContent.Append("<tr><td class='dorsaren_table_fields'>Cc:</td><td class='dorsaren_table_font'>" + System.Net.WebUtility.HtmlEncode(searchItem.Cc) + "</td></tr>");
            }
            htmlContent.Append("<tr><td class='dorsaren_table_fields'>Subject:</td><td class='dorsaren_table_font'>" + System.Net.WebUtility.HtmlEncode(searchItem.Subject) + "</td></tr>");
            // The Sent row shows the long date followed by the UTC offset, for example "Monday, 3
            // March 2014  9:05 (GMT +01)"; the G, M and T are escaped or literal characters, and
            // zz is the signed hour offset.
            htmlContent.Append("<tr><td class='dorsaren_table_fields'>Sent:</td><td class='dorsaren_table_font'>"
                + searchItem.ItemDate.ToString("dddd, d MMMM yyyy  H:mm") + " " + "(" + searchItem.ItemDate.ToString(@"G\MT zz") + ")" + "</td></tr>");
            htmlContent.Append("<tr><td class='dorsaren_table_fields'>Location:</td><td class='dorsaren_table_font'>" + System.Net.WebUtility.HtmlEncode(searchItem.Location) + "</td></tr>");
            // The Cc and Tags rows appear only when they have text; To, Subject and Location rows
            // are always written, even when empty.
            string tags = searchItem.Tags;
            if (!string.IsNullOrEmpty(tags))
            {
                htmlContent.Append("<tr><td class='dorsaren_table_fields'>Tags:</td><td class='dorsaren_table_font'>" + System.Net.WebUtility.HtmlEncode(tags) + "</td></tr>");
            }
            htmlContent.Append("</table>");
            htmlContent.Append("<hr style='height:1px'>");
            htmlContent.Append("<div class='html_message_content'>" + itemHTML + "</div>");
            htmlContent.Append("</div></div>");
            BuildHTMLFooter(htmlContent);
            return htmlContent;
        }

        /// <summary>
        /// Writes the doctype, the stylesheet and the opening body and container div. A matching
        /// BuildHTMLFooter call must follow to close them. Colours come from the configured colour
        /// scheme, and any unknown scheme uses the grey default. bgColor is replaced by the
        /// scheme's colour only when it is null or empty, so GetHtmlContent's "#FFF" always wins.
        /// </summary>
        public static void BuildHTMLHeader(StringBuilder htmlContent, string bgColor, int browserWidth)
        {
            string highlightBorderColor, fromLineColor;

            string fromLineFontWeight = "bold";

            switch (ApplicationConfiguration.GetInstance().ColorScheme)
            {
                case "Blue":
                    highlightBorderColor = "#99B6DD";
                    fromLineColor = "#3B5998";
                    if (string.IsNullOrEmpty(bgColor))
                        bgColor = "#EBF2FF";
                    break;

                case "Silver":
                    highlightBorderColor = "#C0C0C0";
                    fromLineColor = "#000000";
                    fromLineFontWeight = "normal";
                    if (string.IsNullOrEmpty(bgColor))
                        bgColor = "#F5F6F7";
                    break;

                default:
                    highlightBorderColor = "#AAA";
                    fromLineColor = "#5D5D5D";
                    if (string.IsNullOrEmpty(bgColor))
                        bgColor = "#FFF";
                    break;
            }

            string assembly = Utils.GetAssemblyPath();

            // Narrow browsers get tighter spacing; at width 150 the body padding is 5px, the top
            // padding 6px and the content margin 3px, and from 200 upward they are 7px, 8px and
            // 5px.
            string paddingLeft = browserWidth < 200 ? "5" : "7";
            string paddingTop = browserWidth < 200 ? "6" : "8";
            string marginRight = browserWidth < 200 ? "3" : "5";

            htmlContent.Append(@"<!DOCTYPE html PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"" ""http://www.w3.org/TR/html4/loose.dtd"">");
            htmlContent.Append("<html>");
            htmlContent.Append("<head>");
            htmlContent.Append("<style type=\"text/css\">");
            htmlContent.Append(".container {position:relative;zoom:1;display:block;color:#000;margin:0px;background-color:inherit;}");
            htmlContent.Append(".holder {border-right:1px solid " + highlightBorderColor + ";border-left:1px solid " + highlightBorderColor + ";position:relative;overflow:hidden;display:block;margin:0;z-index:99;}");
            htmlContent.Append(".content {margin:0;padding:0 0 3px " + marginRight + "px;display:block;z-index:101;}");
            htmlContent.Append(".no_margins {margin:0;}");
            htmlContent.Append(".normal_font, .content, table, p {color:#000000;font-family:arial,helvetica,sans-serif;font-size:12.0px;font-weight:normal;font-style:normal;}");
            htmlContent.Append(".large_attachment, .small_attachment {display:block;float:left;margin:0;}");
            htmlContent.Append(".small_attachment {display:block;float:left;}");
            htmlContent.Append(".dorsaren_email_summary {padding-left:6px;}");
            htmlContent.Append(".dorsaren_from_preview {color:" + fromLineColor + ";font-family:arial,helvetica,sans-serif;font-size:11.0px;font-weight:" + fromLineFontWeight + ";font-style:normal;display:inline-block;word-wrap:break-word;}");
            htmlContent.Append(".dorsaren_time {color:#646464;font-family:arial,helvetica,sans-serif;font-size:10.0px;font-weight:normal;font-style:normal;display:inline-block;word-wrap:break-word;}");
            htmlContent.Append(".dorsaren_preview {font-family:arial,helvetica,sans-serif;font-size:10px;line-height:11px;color:#303030;display:block;word-wrap:break-word;}");
            htmlContent.Append(".dorsaren_preview_current {font-family:arial,helvetica,sans-serif;font-size:10px;line-height:11px;color:#4169E1;display:block;word-wrap:break-word;}");
            htmlContent.Append(".dorsaren_from_expanded {color:#303030;font-family:\"trebuchet ms\",arial,helvetica,sans-serif;font-size:17.0px;font-weight:bold;font-style:normal;display:inline-block;}");
            htmlContent.Append(".dorsaren_header_table {display:block;margin-top:8px;padding-left:6px;}");
            htmlContent.Append(".dorsaren_table_fields {width:50px;vertical-align:top;color:#5991d3;font-family:arial,helvetica,sans-serif;font-size:11.0px;font-weight:normal;font-style:normal;}");
            htmlContent.Append(".dorsaren_table_font {color:#333333;font-family:arial,helvetica,sans-serif;font-size:11.0px;font-weight:normal;font-style:normal;}");
            htmlContent.Append(".html_message_content {padding-left:6px;padding-right:1px;padding-bottom:8px;display:block;word-wrap:break-word;}");
            htmlContent.Append(".hider_line {width:100%;background-color:inherit;}");
            // The b and d classes are one-pixel strips with stepped margins, stacked to draw
            // rounded top and bottom edges; b1 and d1 take the scheme's border colour.
            htmlContent.Append(".b1 {background:" + highlightBorderColor + ";margin:0 5px;}");
            htmlContent.Append(".b2 {border-right-width:2px;border-left-width:2px;margin:0 3px;}");
            htmlContent.Append(".b3 {border-right:2px;border-left:2px;margin:0 2px;}");
            htmlContent.Append(".b4 {border-right:2px;border-left:2px;margin:0 1px;}");
            htmlContent.Append(".b5 {border-right:1px;border-left:1px;margin:0 1px;}");
            htmlContent.Append(".b6 {border-right:1px;border-left:1px;margin:0;}");
            htmlContent.Append(".d1 {background:" + highlightBorderColor + ";margin:0 4px;}");
            htmlContent.Append(".d2 {border-right:2px;border-left:2px;margin:0 2px;}");
            htmlContent.Append(".d3 {border-right:2px;border-left:2px;margin:0 1px;background-color:inherit;}");
            htmlContent.Append(".d4 {border-right:1px;border-left:1px;margin:0 1px;}");
            htmlContent.Append(".d5 {border-right:2px solid #bdbdbd;border-left:2px solid #bdbdbd;margin:0;}");
            htmlContent.Append(".d6 {border-right:1px;border-left:1px;margin:0;}");
            htmlContent.Append(".fl {float:left;}");
            htmlContent.Append(".fr {float:right;}");
            htmlContent.Append(".gp {height:1px;font-size:1px;overflow:hidden;display:block;border-right:1px solid #dcdcdc;margin:0;}");
            htmlContent.Append(".b1, .b2, .b3, .b4, .b5, .b6, .d1, .d2, .d3, .d4, .d5, .d6 {height:1px;font-size:1px;overflow:hidden;display:block;}");
            htmlContent.Append(".aborder {background-color:#FFF;border-right-color:" + highlightBorderColor + ";border-left-color:" + highlightBorderColor + ";border-left-style:solid;border-right-style:solid;z-index:100;}");
            htmlContent.Append(".iborder {background-color:#ECEFF5;border-right-color:" + highlightBorderColor + ";border-left-color:" + highlightBorderColor + ";border-left-style:solid;border-right-style:solid;z-index:100;}");
            htmlContent.Append(".above_is_inactive_bg, .inactive_bg {background-color:#ECEFF5;}");
            htmlContent.Append(".above_is_active_bg, .active_bg {background-color:#FFF;}");
            htmlContent.Append("input.open {color:#212121;font:84% 'trebuchet ms',helvetica,sans-serif;}");
            htmlContent.Append("</style>");
            htmlContent.Append("</head>");
            htmlContent.Append("<body scroll='auto' style=\"background-color:" + bgColor + ";overflow:auto;padding:" + paddingLeft + "px;padding-top:" + paddingTop + "px;margin:0px;background-image:none;\">");
            htmlContent.Append("<div class='container'>");
        }

        /// <summary>
        /// Closes the container div, body and html opened by BuildHTMLHeader; the item markup must
        /// sit between the two calls.
        /// </summary>
        public static void BuildHTMLFooter(StringBuilder htmlContent)
        {
            htmlContent.Append("</div>");
            htmlContent.Append("</body>");
            htmlContent.Append("</html>");
        }

        /// <summary>
        /// Returns the message body from OutlookSecurity.GetSafeHTMLBody. If that throws, it
        /// returns the search preview text instead. It returns an empty string when the item is
        /// null, or when the call fails and there is no preview.
        /// </summary>
        public static string GetItemHTML(SearchItem searchItem, object item, SearchHandler searchHandler)
        {
            string itemHTML = "";
            if (item != null)
            {
                try
                {
                    itemHTML = OutlookSecurity.GetSafeHTMLBody(item);
                }
                catch (Exception)
                {
                    if (!string.IsNullOrEmpty(searchItem.Preview))
                    {
                        itemHTML = searchItem.Preview;
                    }
                }
            }
            return itemHTML;
        }

        /// <summary>
        /// Parses the body with HtmlAgilityPack and lets LinkUpdater pass each link attribute to
        /// handler.ProcessLink. The document is serialised again only when some link was changed;
        /// otherwise the original string comes back unchanged, keeping its exact formatting.
        /// </summary>
        private static string UpdateLinks(string itemHtml, LinkHandler handler)
        {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(itemHtml);
            LinkUpdater linkUpdater = new LinkUpdater(document);
            linkUpdater.LinkProcessor = new ProcessLink(handler.ProcessLink);
            linkUpdater.UpdateLinks();
            if (linkUpdater.Updated)
            {
                System.IO.StringWriter writer = new System.IO.StringWriter();
                document.Save(writer);
                return writer.ToString();
            }
            return itemHtml;
        }

        /// <summary>
        /// Resolves the search item to its Outlook item, marks it unblocked, and releases it even
        /// if marking fails. SetImageBlockStatus itself does not release the item it is given.
        /// </summary>
        public static void UnblockImages(SearchItem searchItem, SearchHandler searchHandler)
        {
            object item = searchHandler.OutlookItemFromSearchItem(searchItem);
            try
            {
                SetImageBlockStatus(item);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(item);
            }
        }

        /// <summary>
        /// Writes the computed unblock value into PR_BLOCK_STATUS and saves the message, so the
        /// next ShouldBlockImages call returns false for it. Failures are only logged, so a caller
        /// cannot tell whether the write succeeded.
        /// </summary>
        public static void SetImageBlockStatus(object item)
        {
            AddinModule instance = AddinModule.CurrentInstance as AddinModule;

            RDOSession rdoSession = null;
            RDOMail rdoMail = null;
            Outlook.NameSpace session = null;
            object folder = null;
            try
            {
                session = instance.OutlookApp.Session;
                rdoSession = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
                string itemEntryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");
                folder = Utils.OLLateBoundPropertyGetHelper(item, "Parent");
                string folderStoreID = (string)Utils.OLLateBoundPropertyGetHelper(folder, "StoreID");
                rdoSession.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(session, "MAPIOBJECT");
                rdoMail = rdoSession.GetMessageFromID(itemEntryId, folderStoreID, null);
                if (rdoMail != null)
                {
                    int value = ComputeImageUnblockStatusValue(rdoMail);
                    rdoMail.set_Fields(PR_BLOCK_STATUS, value);
                    rdoMail.Save();
                }
            }
            catch (Exception exception)
            {
                log.Info("Error setting block status", exception);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(rdoMail);
                Utils.ReleaseCOMIfNotNull(rdoSession);
                Utils.ReleaseCOMIfNotNull(folder);
                Utils.ReleaseCOMIfNotNull(session);
            }
        }
    }

    /// <summary>
    /// Per-render link state: it maps content IDs to saved attachment files and records whether any
    /// external content was removed. A new instance is created for each RenderFullItem call.
    /// </summary>
    internal class LinkHandler
    {
        /// <summary>
        /// Filled by SaveAttachments and read by ProcessLink; a repeated content ID keeps the file
        /// from the last attachment that had it.
        /// </summary>
        private Dictionary<string, string> cidFileMapping = new Dictionary<string, string>();

        public bool BlockInternetImages
        {
            get;
            set;
        }

        public bool HasBlockedImages
        {
            get;
            set;
        }

        /// <summary>
        /// Saves every attachment that has a content ID to the user temp folder as
        /// "&lt;cid&gt;-&lt;FileName&gt;", so inline images can be loaded from disk. An existing
        /// file with that name is reused rather than written again. Attachments without a content
        /// ID are ignored.
        /// </summary>
        public void SaveAttachments(RDOMail item)
        {
            string tempPath = Utils.GetTempUserDataPath();
            RDOAttachments attachments = item.Attachments;
            foreach (RDOAttachment attachment in attachments)
            {
                string cid = attachment.get_Fields(MessageRenderer.PR_ATTACH_CONTENT_ID) as string;
                if (!string.IsNullOrEmpty(cid))
                {
                    string filename = string.Format("{0}-{1}", cid, attachment.FileName);
                    string file = System.IO.Path.Combine(tempPath, filename);
                    // The cid and file name come from the message, so a name containing ".." could
                    // resolve outside tempPath; such attachments are skipped and get no mapping.
                    if (!IsInsideFolder(tempPath, file))
                    {
                        continue;
                    }
                    if (!System.IO.File.Exists(file))
                    {
                        attachment.SaveAsFile(file);
                    }
                    cidFileMapping[cid] = file;
                }
            }
        }

        /// <summary>
        /// True when the full path of file lies under folder. The trailing separator is added so
        /// that a folder C:\Temp does not also match C:\Temp2\x; the comparison ignores case, as
        /// Windows paths do. An empty folder means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string file)
        {
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                root += System.IO.Path.DirectorySeparatorChar;
            }
            return System.IO.Path.GetFullPath(file).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Called once for each link attribute. It returns true when it handled or changed the
        /// link, which marks the document for saving again. cid: links are always checked against
        /// the saved attachments. Other links are changed only when BlockInternetImages is set;
        /// then href, background and script sources are removed, and any other non-empty source is
        /// swapped for a local placeholder image.
        /// </summary>
        public bool ProcessLink(string linkAttributeName, HtmlNode node, HtmlAttribute attribute)
        {
            string linkValue = attribute.Value;
            if (!string.IsNullOrEmpty(linkValue) && linkValue.StartsWith("cid:", StringComparison.InvariantCultureIgnoreCase))
            {
                // embedded attachment image - replace url with file path
                string cidValue = linkValue.Substring("cid:".Length);
                // A cid with no saved attachment returns false and the link is left alone; a
                // mapped cid returns true even when the path is empty and nothing was rewritten.
                if (cidFileMapping.ContainsKey(cidValue))
                {
                    string file = cidFileMapping[cidValue];
                    if (!string.IsNullOrEmpty(file))
                    {
                        attribute.Value = string.Format("file://{0}", file);
                    }
                    return true;
                }
                return false;
            }

            // With blocking off, every non-cid link is left as the message had it.
            if (!BlockInternetImages)
            {
                return false;
            }

            // remove any links that could download content that we don't want
            if (linkAttributeName.Equals("background", StringComparison.InvariantCultureIgnoreCase)
                || linkAttributeName.Equals("href", StringComparison.InvariantCultureIgnoreCase)
                || node.Name.Equals("script", StringComparison.InvariantCultureIgnoreCase))
            {
                // These attributes are removed rather than replaced, so links and backgrounds
                // disappear entirely; HasBlockedImages is still set so the caller offers
                // unblocking.
                node.Attributes.Remove(linkAttributeName);
                HasBlockedImages = true;
                return true;
            }

            // replace the source with our own blocked image and drop the width and height
            if (!string.IsNullOrEmpty(linkValue))
            {
                attribute.Value = "res://Dorsaren.Win32Resources.dll/#2/ImageBlocked.bmp";
                // Width and height are dropped so the placeholder shows at its own size rather
                // than stretched to the original image's box.
                node.Attributes.Remove("width");
                node.Attributes.Remove("height");
                HasBlockedImages = true;
                return true;
            }

            return false;
        }
    }
}
