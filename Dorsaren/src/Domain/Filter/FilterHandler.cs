/*
 * Reads, writes and reuses the filter of the active Outlook explorer's current view. The view's
 * XML holds a filter element containing a DASL query on the Keywords property. HasFilterView and
 * ReadQueryFromView parse that XML, ApplyFilterToFolder inserts or replaces the element, writes
 * the XML back and calls Apply, and SetAnyTags and SetNoTags feed it the two fixed queries.
 * CreateSearchFolder turns a query into a saved search folder through AdvancedSearch, using a
 * scope that BuildFolderScope builds from the folders beside the Inbox. Outlook objects are
 * reached through late-bound helpers, and the COM objects obtained here are released in finally
 * blocks.
 */
using System;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using AddinExpress.MSO;
using Dorsaren.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Domain.Filter
{
    internal class FilterHandler : IFilterHandler
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Both queries test only whether the Keywords property is set: AnyTags matches items that
        /// have some value, NoTags matches items that have none. ReadQueryFromView and
        /// CreateSearchFolder recognise them by exact string equality, so any change of spacing or
        /// case here stops them being handled as special cases.
        /// </summary>
        public const string AnyTagsQuery = "NOT(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)";
        public const string NoTagsQuery = "(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)";

        /// <summary>
        /// Returns true only when the view XML holds a filter element with content, and false when
        /// this explorer's view cannot be read. The explorer belongs to the caller and is not
        /// released here; only the view taken from it is released.
        /// </summary>
        public static bool HasFilterView(object explorer)
        {
            object currentView = null;
            try
            {
                AddinModule module = AddinModule.CurrentInstance as AddinModule; // to ensure Instance is created
                try
                {
                    currentView = Utils.OLLateBoundPropertyGetHelper(explorer, "CurrentView");
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    // apparently CurrentView can throw an exception for searchfolders in Outlook 2007,saying "no currentview on this folder type"
                    log.Debug("No View on this folder type", ex);
                    return false;
                }
                string viewXML = Utils.OLLateBoundPropertyGetHelper(currentView, "XML") as string;

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(viewXML);

                XmlNode filterNode = doc.SelectSingleNode("//filter");
                // A filter counts as absent when the element is missing, when its inner XML is
                // empty, or when its inner XML is an empty filter element.
                if (filterNode == null || filterNode.InnerXml == "<filter />" || filterNode.InnerXml == "")
                {
                    return false;
                }

                log.Info("We have a filter node, and it looks like this:" + filterNode.OuterXml);

                return true;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(currentView);
            }
        }       
        
        /// <summary>
        /// Returns the current view's filter in one of three forms: an empty string when there is
        /// no view or no filter, one of the two fixed queries unchanged, or a flat list of tag
        /// values, each followed by ", ".
        /// </summary>
        public string ReadQueryFromView()
        {
            object activeExplorer = null;
            object currentView = null;
            try
            {
                AddinModule module = AddinModule.CurrentInstance as AddinModule;

                activeExplorer = module.OutlookApp.ActiveExplorer();

                
                try
                {
                    // A TargetInvocationException here is treated as a folder without a view, so
                    // the empty string is returned as if no filter were set. The finally block
                    // still releases the explorer.
                    currentView = Utils.OLLateBoundPropertyGetHelper(activeExplorer, "CurrentView");
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    // to suppress error "no currentview on this folder type "for searchfolders in Outlook 2007
                    return "";
                }

                string viewXML = Utils.OLLateBoundPropertyGetHelper(currentView, "XML") as string;

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(viewXML);

                XmlNode filterNode = doc.SelectSingleNode("//filter");
                if (filterNode == null || filterNode.InnerXml == "<filter />" || filterNode.InnerXml == "")
                {
                    return "";
                }

                log.Info("We have a filter node, and it looks like this:" + filterNode.OuterXml);

                string filterQuery = filterNode.InnerXml;

                filterQuery = filterQuery.Replace("\"", "\"");

                // These are checked before parsing because they contain the Keywords name without
                // " = ", so the split below would not reduce them to tag values.
                if (filterQuery == AnyTagsQuery)
                {
                    return AnyTagsQuery;
                }
                else if (filterQuery == NoTagsQuery)
                {
                    return NoTagsQuery;
                }
                else
                {
                    // parse the filter syntax using Regex, isolating just the tags and wrapping them with our tag sep char
                    StringBuilder sb = new StringBuilder();
                    string query = filterNode.InnerXml;
                    string filterSplitter = "\"urn:schemas-microsoft-com:office:office#Keywords\" = ";
                    // The splitter has no regex metacharacters, so it matches as literal text.
                    // Example: the filter "…#Keywords" = 'a' AND "…#Keywords" = 'b' splits into
                    // "", "'a' AND " and "'b'". The empty part is skipped. The second loses its
                    // leading quote and then "' AND ", which gives a, and the third becomes b, so
                    // the result is "a, b, ".
                    string[] split = Regex.Split(query, filterSplitter);
                    foreach (string s in split)
                    {
                        if (!String.IsNullOrEmpty(s))
                        {
                            // TrimEnd(')') runs before the quote trim, so closing parentheses
                            // after the last value of a group, as in 'c')), are removed before the
                            // quotes around c.
                            string unquoted = s.TrimEnd(')').Trim('\'');
                            // The connector strings and the parentheses of a oneOf group are
                            // removed, so AND, OR and NOT are lost. The result is always a flat
                            // list, and it ends with ", ".
                            string token = unquoted.Replace("\' AND (", "");
                            token = token.Replace("\' AND ", "");
                            token = token.Replace("\' OR ", "");
                            token = token.Replace("\' NOT ", "");
                            sb.Append(token).Append(", ");
                        }
                    }
                    return sb.ToString();
                }
            }
            finally
            {
                // Both releases run on every exit, including the early empty-string returns.
                Utils.ReleaseCOMIfNotNull(activeExplorer);
                Utils.ReleaseCOMIfNotNull(currentView);
            }
        }

        /// <summary>
        /// Makes the current view's filter equal to the HTML-encoded query and applies it. With no
        /// filter element, a new one is inserted unless the query is empty. With an existing
        /// element, an empty query clears it, because its content then differs from the empty new
        /// element. Unlike the readers above, an exception from CurrentView is not caught here and
        /// reaches the caller.
        /// </summary>
        public void ApplyFilterToFolder(string query)
        {
            object activeExplorer = null;
            object currentView = null;
            try
            {
                log.Info("Filtering folder with: " + query);

                AddinModule module = AddinModule.CurrentInstance as AddinModule;
                activeExplorer = module.OutlookApp.ActiveExplorer();
                currentView = Utils.OLLateBoundPropertyGetHelper(activeExplorer, "CurrentView");
                string viewXML = Utils.OLLateBoundPropertyGetHelper(currentView, "XML") as string;

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(viewXML);

                XmlNode filterNode = doc.SelectSingleNode("//filter");

                if (filterNode == null)
                {
                    // With no filter element, an empty query leaves nothing to clear.
                    if (String.IsNullOrEmpty(query))
                    {
                        return;
                    }

                    // The new filter goes before viewstyle. If the view has no viewstyle element,
                    // InsertBefore receives null and appends the filter as the last child of view.
                    XmlNode viewStyleNode = doc.SelectSingleNode("//viewstyle");
                    XmlElement newfilterNode;
                    newfilterNode = doc.CreateElement("filter");
                    
                    // do html encoding, replace quotes, amps, and <> with html codes ( ' --> &#39; etc)
                    newfilterNode.InnerXml = HttpUtility.HtmlEncode(query);

                    doc.SelectSingleNode("//view").InsertBefore(newfilterNode, viewStyleNode);
                    // The whole edited document is written back as the view's XML, and then Apply
                    // makes Outlook use it.
                    Utils.OLLateBoundPropertySetHelper(currentView, "XML", doc.OuterXml.ToString());
                    Utils.OLLateBoundMethodHelper(currentView, "Apply", null);

                }
                else
                {                  
                    log.Info("We have an existing filter node, and it looks like this: " + filterNode.OuterXml + ".");

                    XmlElement newfilterNode;
                    // Setting and reading InnerXml on this scratch element normalises the encoded
                    // query the same way as the stored filter. An unchanged query therefore
                    // compares equal, and the view is not rewritten.
                    newfilterNode = doc.CreateElement("filter");
                    newfilterNode.InnerXml = HttpUtility.HtmlEncode(query);

                    // If filter is different, set it and apply the filter change
                    if (filterNode.InnerXml != newfilterNode.InnerXml)
                    {
                        log.Info("Applying filter: " + newfilterNode.InnerXml);

                        filterNode.InnerXml = newfilterNode.InnerXml;
                        Utils.OLLateBoundPropertySetHelper(currentView, "XML", doc.OuterXml.ToString());
                        // Apply is called after setting the XML so the change is shown.
                        Utils.OLLateBoundMethodHelper(currentView, "Apply", null);
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(activeExplorer);
                Utils.ReleaseCOMIfNotNull(currentView);
            }
        }

        public void CreateSearchFolder(string query)
        {
            CreateSearchFolder(query, false);
        }

        /// <summary>
        /// Creates and saves an Outlook search folder for the query and, unless suppressMessages is
        /// set, reports success or failure in a message box. A null or empty query returns without
        /// doing anything. Any exception is logged and shown rather than thrown, and the search
        /// object is released in every case.
        /// </summary>
        public void CreateSearchFolder(string query, bool suppressMessages)
        {
            object folder = null;            
            try
            {                
                if (String.IsNullOrEmpty(query))
                {
                    log.Info("Empty query, no Search Folder to create");
                    return;
                }

                StringBuilder formattedQuery = new StringBuilder();
                // Encoded quotes are turned back into plain ones because both the split pattern
                // below and the DASL text passed to AdvancedSearch need literal double quotes.
                string filterQuery = query.Replace("&quot;", "\"");

                // The special cases are matched against the query as passed in, before the &quot;
                // replacement.
                if (query == AnyTagsQuery || query == NoTagsQuery)
                {
                    log.Info("Building NoTags/AnyTags special case folder");
                    //Special cases: use the query directly
                    formattedQuery.Append(filterQuery);
                }
                else 
                {
                    //Build an OR clause by examining the query string using regex and splitting out the values
                    string filterSplitter = "\"urn:schemas-microsoft-com:office:office#Keywords\" = ";
                    string[] split = Regex.Split(filterQuery, filterSplitter);

                    foreach (string s in split)
                    {
                        if (!String.IsNullOrEmpty(s))
                        {
                            string unquoted = s.Trim('\'');
                            // Here the connectors are kept in lower case, and so are the
                            // parentheses of a oneOf group. For example, 'a' AND ('b' OR 'c')
                            // becomes "a and (b or c)".
                            string token = unquoted.Replace("\' AND", " and");
                            token = token.Replace("\' OR", " or");
                            token = token.Replace("\' NOT", " not");
                            token = token.Replace("\')", ")");
                            formattedQuery.Append(token);
                        }
                    }
                }

                // This readable form is only logged and used in the folder's display name;
                // AdvancedSearch receives filterQuery itself.
                string filter = formattedQuery.ToString();
                log.Info("Filter: " + filter);

                string folderScope = BuildFolderScope();
                log.Info("Scope: " + folderScope);

                string folderName = "DorsarenSearchFolder";

                AddinModule module = AddinModule.CurrentInstance as AddinModule;
                // The arguments follow Application.AdvancedSearch: the scope string, the DASL
                // filter, true to include subfolders, and a tag naming the search.
                object[] advancedSearchParams = new object[] { folderScope, filterQuery, true, folderName };

                folder = Utils.OLLateBoundMethodHelper(module.OutlookApp, "AdvancedSearch", advancedSearchParams);

                string sfFriendlyFilterName;
                if (query == AnyTagsQuery)
                {
                    sfFriendlyFilterName = Dorsaren.Properties.Resources.Filter_AnyTagsToggle;
                }
                else if (query == NoTagsQuery)
                {
                    sfFriendlyFilterName = Dorsaren.Properties.Resources.Filter_NoTagsToggle;
                }
                else
                {
                    sfFriendlyFilterName = "Tags: " + filter;
                }

                object[] saveParams = new object[] { sfFriendlyFilterName };
                // Search.Save stores the results as a search folder under the friendly name, for
                // example "Tags: a and (b or c)".
                Utils.OLLateBoundMethodHelper(folder, "Save", saveParams);

                if (!suppressMessages)
                {
                    MessageAndProgressForm.Show(
                        String.Format(Properties.Resources.EM_Filter_SearchFolderCreated, sfFriendlyFilterName),
                        Properties.Resources.EM_Filter_SearchFolderCreated_Caption,
                        MessageBoxButtonsEx.OK,
                        MessageBoxIcon.Asterisk);
                }                
            }
            catch (Exception ex)
            {
                // Failures at any step, including scope building, AdvancedSearch and Save, end
                // here, so the caller never sees an exception from this method.
                log.Error("Caught!", ex);
                if (!suppressMessages)
                {
                    MessageAndProgressForm.Show(
                        Properties.Resources.EM_Filter_SearchFolderError,
                        Properties.Resources.EM_Filter_SearchFolderError,
                        MessageBoxButtonsEx.OK,
                        MessageBoxIcon.Asterisk);
                }                
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(folder);
            }


        }

        //Searchfolders can only be done across 1 explorer at a time, so we grab them all and query across the current explorer
        private static string BuildFolderScope()
        {
            // Builds the AdvancedSearch scope from the direct child folders of the Inbox's parent,
            // which is the top of the default store, leaving out folders named like the default
            // Sent Items and Deleted Items folders. Each entry is quoted, with single quotes
            // doubled: folders Inbox and Team's give 'Inbox', 'Team''s'. On Outlook 12 and later,
            // a non-empty folder path replaces the name.
            Outlook.MAPIFolder currentExplorerMapiFolder = null;
            Outlook.NameSpace ns = null;
            Outlook.MAPIFolder callingFolderMapiFolder = null;
            Outlook.Folders currentExplorerFolders = null;
            try
            {
                AddinModule module = AddinModule.CurrentInstance as AddinModule;
                ns = module.OutlookApp.Session;


                callingFolderMapiFolder = ns.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
                currentExplorerMapiFolder = (Outlook.MAPIFolder)callingFolderMapiFolder.Parent;

                string sentItemsFolder = "";
                object sentItemsDefaultFolder = null;
                try
                {
                    //Make sure we exclude "Sent Items" from the search folder scope since it is searched separately.
                    sentItemsDefaultFolder = Utils.GetDefaultFolder(module.OutlookApp, ADXOlDefaultFolders.olFolderSentMail);
                    if (sentItemsDefaultFolder != null)
                    {
                        sentItemsFolder = (string)Utils.OLLateBoundPropertyGetHelper(sentItemsDefaultFolder, "Name");
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(sentItemsDefaultFolder);
                }

                string deletedItemsFolder = "";
                object deletedItemsDefaultFolder = null;
                try
                {    
                    //Make sure we exclude "Deleted Items" from the search folder scope since it may be searched separately.
                    deletedItemsDefaultFolder = Utils.GetDefaultFolder(module.OutlookApp, ADXOlDefaultFolders.olFolderDeletedItems);
                    if (deletedItemsDefaultFolder != null)
                    {
                        deletedItemsFolder = (string)Utils.OLLateBoundPropertyGetHelper(deletedItemsDefaultFolder, "Name");
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(deletedItemsDefaultFolder);
                }

                StringBuilder searchScope = new StringBuilder();
                currentExplorerFolders = currentExplorerMapiFolder.Folders;
                // Outlook collections are indexed from 1 to Count inclusive.
                for (int i = 1; i <= currentExplorerFolders.Count; i++)
                {
                    Outlook.MAPIFolder folder = currentExplorerFolders[i];
                    try
                    {
                        // The name is kept for the exclusion test even when tempName is later
                        // replaced by the full path, so Sent Items and Deleted Items are matched
                        // by display name only.
                        string folderName = folder.Name;
                        string tempName = folderName;
                        // don't include Sent Items, as we'll search it separately to fit the UI well
                        // and don't include deleted items, as smartfolders cant search it reliably in outlook2003
                        if ((folderName != sentItemsFolder) && (folderName != deletedItemsFolder))
                        {
                            if (module.OutlookVersion >= 12)
                            {
                                string fullFolderPath = (string)Utils.OLLateBoundPropertyGetHelper(folder, "FolderPath");
                                if (!String.IsNullOrEmpty(fullFolderPath))
                                {
                                    tempName = fullFolderPath;
                                }
                            }
                            searchScope.Append("'").Append(tempName.Replace("'", "''")).Append("', ");
                        }
                    }
                    finally
                    {
                        // Each child folder is released in its own iteration rather than after the
                        // loop.
                        Utils.ReleaseCOMIfNotNull(folder);
                    }
                    
                }
                // Each included folder adds a trailing ", ", so the last two characters are cut
                // off next.
                string searchFolders = searchScope.ToString();

                // remove last 2 characters, which must be the ", " string
                searchFolders = searchFolders.Substring(0, searchFolders.Length - 2);
                return searchFolders;
            }
            finally
            {
                // The folder collection, the Inbox, its parent and the namespace are released
                // whether or not the scope was built.
                Utils.ReleaseCOMIfNotNull(currentExplorerFolders);
                Utils.ReleaseCOMIfNotNull(callingFolderMapiFolder);
                Utils.ReleaseCOMIfNotNull(currentExplorerMapiFolder);
                Utils.ReleaseCOMIfNotNull(ns);
            }
        }

        /// <summary>
        /// Filters the current view to items that have any tags.
        /// </summary>
        public void SetAnyTags()
        {
            log.Info("SetAnyTags entered");
            ApplyFilterToFolder(AnyTagsQuery);
        }

        /// <summary>
        /// Filters the current view to items that have no tags.
        /// </summary>
        public void SetNoTags()
        {
            log.Info("SetNoTags entered");
            ApplyFilterToFolder(NoTagsQuery);
        }
    }

}
