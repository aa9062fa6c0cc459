/*
 * Keeps Outlook's category list and the add-in's tags in step, using one of two stores chosen by
 * the Outlook version. For version 12 and later it works through the session's late-bound
 * Categories collection. The version-12 paths fetch the session and the Categories object, act on
 * them, and release both in finally blocks. For earlier versions it edits a ';'-separated
 * MasterList value under HKEY_CURRENT_USER. GetMasterCategoryList keeps a case-insensitive cache
 * of names that the duplicate checks and the name-casing lookup read, while the older path caches
 * the raw registry text in a static field. Colour sync runs either way: Outlook colours into tag
 * settings, or tag colours out to Outlook through ChangeColors.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using log4net;
using Microsoft.Win32;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren
{
    /// <summary>
    /// No Outlook object outlives a call. Only the name cache and the last colour set persist on an
    /// instance, and every method fetches CurrentInstance afresh.
    /// </summary>
    [Serializable]
    public class Categories : ICategories
    {
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Raw registry text shared by all instances, filled on first use by IsCategoryOL2003. An
        /// empty value means it has not been read yet. AddCategory and WriteCategoriesKey never
        /// update it, so names written later in the process are not seen through it.
        /// </summary>
        private static string Ol2003CategoryKey = string.Empty;

        /// <summary>
        /// Names cache for version 12 and later, built by GetMasterCategoryList.
        /// ReconcileTagsToCategories adds to it directly. Adds and removes made elsewhere change
        /// Outlook's count, which forces a rebuild on the next lookup.
        /// </summary>
        private C5.HashSet<string> OL2007MasterCategoryListCache;
        /// <summary>
        /// Holds the last result of GetMasterCategoryListWithColors. Each call replaces it, and the
        /// same object is what that method returns.
        /// </summary>
        private C5.HashSet<ColoredCategory> OL2007CategoriesWithColors;

        public Categories()
        {
            log.Info("Constructor entered");
        }

        /// <summary>
        /// Returns the raw category master list from the registry. Versions 10 and 11 store it as
        /// UTF-16 bytes, version 9 returns the stored string ("Unknown" when the value is not a
        /// string), and any missing value or other version gives
        /// an empty string. The key is created when it is absent.
        /// </summary>
        private static string ReadCategoriesRegKey()
        {
            log.Info("ReadCategoriesRegKey entered");
            RegistryKey rootKey = null;
            RegistryKey categoriesKey = null;
            try
            {
                // The version read here decides both the key path and the value format used below.
                AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                int outlookVersion = currentInstance.OutlookVersion;
                // For example, version 11 gives
                // "Software\\Microsoft\\Office\\11.0\\Outlook\\Categories\\".
                string keyPath = "Software\\Microsoft\\Office\\" + outlookVersion + ".0\\Outlook\\Categories\\";
                rootKey = Registry.CurrentUser;
                // Opened read-only when it exists. Only the missing-key branch reopens it with
                // write access.
                categoriesKey = rootKey.OpenSubKey(keyPath);
                if (categoriesKey == null)
                {
                    rootKey.CreateSubKey(keyPath);
                    // The key is reopened because CreateSubKey's returned handle is thrown away.
                    categoriesKey = rootKey.OpenSubKey(keyPath, true);
                }
                string unknown = "Unknown";
                // GetValue gives null when the value is absent, which also covers a key that was
                // just created.
                object masterList = categoriesKey.GetValue("MasterList");
                if (masterList == null)
                {
                    return "";
                }
                if (outlookVersion == 11 || outlookVersion == 10)
                {
                    Encoding encoding = Encoding.Unicode;
                    // On versions 10 and 11 the value must be a byte array, or this cast throws.
                    // The finally block still closes both keys.
                    byte[] bytes = (byte[])masterList;
                    return encoding.GetString(bytes);
                }
                if (outlookVersion == 9)
                {
                    return (masterList as string) ?? unknown;
                }
            }
            finally
            {
                // Runs on the early returns inside the try as well, so every exit path closes the
                // opened key.
                if (categoriesKey != null)
                {
                    categoriesKey.Close();
                }
                if (rootKey != null)
                {
                    rootKey.Close();
                }
            }
            // Reached for versions outside 9 to 11, for example 12, and for version 9 or 10/11
            // paths that returned nothing above.
            return "";
        }

        /// <summary>
        /// Writes the category master list in the format that version uses: UTF-16 bytes for
        /// versions 10 and 11, a plain string for 9. Other versions write nothing.
        /// </summary>
        private static void WriteCategoriesKey(string cats)
        {
            log.Info("WriteCategoriesKey entered");
            RegistryKey rootKey = null;
            RegistryKey categoriesKey = null;
            try
            {
                AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                int outlookVersion = currentInstance.OutlookVersion;
                string keyPath = "Software\\Microsoft\\Office\\" + outlookVersion + ".0\\Outlook\\Categories\\";
                rootKey = Registry.CurrentUser;
                // Unlike the read path, the key is opened writable straight away, because SetValue
                // needs write access.
                categoriesKey = rootKey.OpenSubKey(keyPath, true);
                if (categoriesKey == null)
                {
                    rootKey.CreateSubKey(keyPath);
                    categoriesKey = rootKey.OpenSubKey(keyPath, true);
                }
                if (outlookVersion == 11 || outlookVersion == 10)
                {
                    Encoding encoding = Encoding.Unicode;
                    // Encoding.Unicode.GetBytes adds no byte-order mark and no trailing NUL. For
                    // example, "Home;" becomes ten bytes.
                    byte[] bytes = encoding.GetBytes(cats);
                    // A byte array is stored as a binary value, which matches the cast in
                    // ReadCategoriesRegKey.
                    categoriesKey.SetValue("MasterList", bytes);
                }
                else if (outlookVersion == 9)
                {
                    // A string is stored as a string value, which matches the "as string" read for
                    // version 9.
                    categoriesKey.SetValue("MasterList", cats);
                }
            }
            finally
            {
                if (categoriesKey != null)
                {
                    categoriesKey.Close();
                }
                if (rootKey != null)
                {
                    rootKey.Close();
                }
            }
        }

        public void RemoveCategory(string CategoryName)
        {
            log.Info("RemoveCategory entered");
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            // Version 12 and later goes through the session Categories collection; version 11
            // edits the registry list directly. Other versions do nothing.
            if (currentInstance.OutlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                try
                {
                    session = currentInstance.OutlookApp.Session;
                    categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                    object[] args = new object[] { CategoryName };
                    // The check is case-insensitive through the cached set, so Remove is attempted
                    // only for a name Outlook holds in some casing.
                    if (OL2007IsInMasterCategoriesList(CategoryName))
                    {
                        try
                        {
                            // A failed Remove is logged and not rethrown. The cache is not edited
                            // here; the lower count makes the next GetMasterCategoryList rebuild
                            // it.
                            Utils.OLLateBoundMethodHelper(categories, "Remove", args);
                        }
                        catch (Exception ex)
                        {
                            log.Error(string.Format("Error deleting Outlook category: {0}", CategoryName), ex);
                        }
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
            }
            else if (currentInstance.OutlookVersion == 11)
            {
                string allCategories = ReadCategoriesRegKey();
                // Removes every whole "Name;" entry, at the start or after a ';', and an entry
                // not followed by ';' stays.
                allCategories = Regex.Replace(allCategories, "(?<=^|;)" + Regex.Escape(CategoryName) + ";", "");
                // The list is written back even when nothing matched. For example, removing "Work"
                // turns "Home;Work;Play;" into "Home;Play;". The match is case-sensitive, unlike
                // the duplicate check in AddCategory.
                WriteCategoriesKey(allCategories);
            }
        }

        /// <summary>
        /// Issues one Remove call per category, and each call re-reads the master list through
        /// OL2007IsInMasterCategoriesList.
        /// </summary>
        public void RemoveAllCategoriesSlow()
        {
            // The loop keeps the set returned here. After the first removal the count differs, so
            // the next lookup inside RemoveCategory assigns a new set to the field. This set is
            // therefore not modified while it is iterated.
            C5.HashSet<string> masterList = GetMasterCategoryList();
            foreach (string category in masterList)
            {
                RemoveCategory(category);
            }
        }

        /// <summary>
        /// Removes every category on one Categories object. A failure on one name is logged and the
        /// loop goes on.
        /// </summary>
        public void RemoveAllCategoriesOL2007()
        {
            object categories = null;
            Outlook.NameSpace session = null;
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            // The list is read once before any Remove call, and nothing inside the loop re-reads
            // it, so removals do not disturb the iteration. The next lookup afterwards sees a
            // lower count and rebuilds.
            C5.HashSet<string> masterList = GetMasterCategoryList();
            try
            {
                session = currentInstance.OutlookApp.Session;
                categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                foreach (string category in masterList)
                {
                    object[] args = new object[] { category };
                    try
                    {
                        Utils.OLLateBoundMethodHelper(categories, "Remove", args);
                    }
                    catch (Exception ex)
                    {
                        log.Error(string.Format("Error deleting Outlook category: {0}", category), ex);
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(categories);
                Utils.ReleaseCOMIfNotNull(session);
            }
        }

        public void AddCategory(string CategoryName, TagColor CategoryColor, bool skipDuplicateCheck)
        {
            if (string.IsNullOrEmpty(CategoryName))
            {
                log.Info("AddCategory entered but exiting due to no category name");
                return;
            }
            log.Info("AddCategory entered - " + CategoryName);
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (currentInstance.OutlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                try
                {
                    // The null-coalesce never takes effect here, because null and empty names
                    // already returned above.
                    string name = CategoryName ?? "";
                    // With the check on, a name already present in any casing is skipped. For
                    // example, "work" is not added when Outlook holds "Work".
                    if (skipDuplicateCheck || !OL2007IsInMasterCategoriesList(name))
                    {
                        session = currentInstance.OutlookApp.Session;
                        categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                        object missing = Missing.Value;
                        // The arguments are name, converted colour, and Missing.Value, which
                        // leaves the third optional argument at its default.
                        object[] args = new object[] { name, TagColorConverter.ToOutlook2007Color(CategoryColor), missing };
                        try
                        {
                            // The cache is not updated here. The new name shows up once the next
                            // lookup sees the count go up by one and rebuilds.
                            Utils.OLLateBoundMethodHelper(categories, "Add", args);
                        }
                        catch (Exception ex)
                        {
                            // The same conversion is repeated here so the log shows the input
                            // colour next to the value that was sent.
                            string message = string.Format(
                                "Failed to add category. Name: {0} CategoryColor: {1}; ConvertedColor: {2}",
                                name, CategoryColor, TagColorConverter.ToOutlook2007Color(CategoryColor));
                            log.Error(message, ex);
                        }
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
            }
            else
            {
                // Every version below 12 lands here, but the registry helpers act only on 9, 10
                // and 11. Other versions read "" and write nothing. The colour argument plays no
                // part in this branch.
                string allCategories = ReadCategoriesRegKey();
                string name = CategoryName ?? "";
                string safeName = Utils.ConvertToSafeRegExString(name);
                // Matches the name as a whole ';'-terminated entry, at the start or after a ';',
                // ignoring surrounding spaces and case. For example "Work" matches "home; work ;"
                // but not "Homework;".
                string pattern = "^[\\s]*" + safeName + "[\\s]*;|;[\\s]*" + safeName + "[\\s]*;";
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                // The registry is read afresh on each call, so a name added earlier in the same
                // run is found here even though IsCategoryOL2003's cache misses it.
                if (!regex.Match(allCategories).Success)
                {
                    // New names are put at the front, and each entry is ended with ';', which is
                    // what the pattern above expects.
                    allCategories = name + ";" + allCategories;
                    WriteCategoriesKey(allCategories);
                    return;
                }
                log.Info("Attempt to add Outlook category that already exists: " + name);
            }
        }

        public void ChangeColor(string categoryName, TagColor newColor)
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            // Only version 12 and later have category colours here. On older versions the call
            // does nothing.
            if (currentInstance.OutlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                object category = null;
                try
                {
                    session = currentInstance.OutlookApp.Session;
                    categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                    // Falls back to the master-list casing, so a tag name that differs only in
                    // case still finds its category.
                    category = GetCategoryObject(categories, categoryName);
                    if (category != null)
                    {
                        int outlookColor = TagColorConverter.ToOutlook2007Color(newColor);
                        Utils.OLLateBoundPropertySetHelper(category, "Color", outlookColor);
                        log.Info("Changed color on category '" + categoryName + "' to " + Convert.ToString(outlookColor));
                    }
                }
                finally
                {
                    // The single category is released before the collection and the session, the
                    // reverse of the order in which they were obtained.
                    Utils.ReleaseCOMIfNotNull(category);
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
            }
        }

        private void ChangeColors(List<ColoredCategory> categoriesToChange)
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (currentInstance.OutlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                // The empty-list check sits inside the version branch. It returns before any
                // session is fetched, so an empty change costs no COM calls.
                if (categoriesToChange.Count == 0)
                {
                    return;
                }
                try
                {
                    session = currentInstance.OutlookApp.Session;
                    categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                    ChangeCategoriesColors(categories, categoriesToChange);
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
            }
        }

        /// <summary>
        /// Works on a Categories object owned by the caller, so it releases only the per-item
        /// objects it obtains.
        /// </summary>
        private void ChangeCategoriesColors(object categoriesObject, List<ColoredCategory> categoriesToChange)
        {
            object category = null;
            foreach (ColoredCategory coloredCategory in categoriesToChange)
            {
                // There is a finally but no catch. An exception from one entry ends the loop and
                // goes to ChangeColors, whose finally still releases the collection.
                try
                {
                    category = GetCategoryObject(categoriesObject, coloredCategory.Name);
                    if (category != null)
                    {
                        int outlookColor = TagColorConverter.ToOutlook2007Color(coloredCategory.Color);
                        Utils.OLLateBoundPropertySetHelper(category, "Color", outlookColor);
                        log.Info("Changed color on category '" + coloredCategory.Name + "' to " + Convert.ToString(outlookColor));
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(category);
                }
            }
        }

        /// <summary>
        /// Tries the exact name first, then the casing held in the master list, because the tag
        /// name may differ in case from the Outlook category.
        /// </summary>
        private object GetCategoryObject(object categoriesObject, string categoryName)
        {
            // One argument array is used for both lookups. Its single slot is overwritten for the
            // second try.
            object[] args = new object[] { categoryName };
            object category = Utils.OLLateBoundMethodHelper(categoriesObject, "Item", args);
            if (category == null)
            {
                // getCasedCategoryName returns its argument unchanged when the master list has no
                // case-insensitive match.
                string casedName = getCasedCategoryName(categoryName ?? "");
                // For example, tag "work" with master entry "Work" turns the second call into
                // Item("Work"). When there is no match in any casing, the same name is tried
                // again.
                args[0] = casedName;
                category = Utils.OLLateBoundMethodHelper(categoriesObject, "Item", args);
            }
            return category;
        }

        /// <summary>
        /// Calls the handler once per name: in collection order for version 12 and later, and in
        /// registry order otherwise. The newer path opens and releases its own session, so callers
        /// may already hold one.
        /// </summary>
        public void ReadAllCategories(CategoryHandler handler)
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (currentInstance.OutlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                try
                {
                    session = currentInstance.OutlookApp.Session;
                    categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                    int count = (int)Utils.OLLateBoundPropertyGetHelper(categories, "Count");
                    // Outlook collections are 1-based, so the loop runs from 1 to Count inclusive.
                    for (int index = 1; index <= count; index++)
                    {
                        // Each item is released after the handler returns, one at a time, rather
                        // than being held for the whole loop.
                        object category = Utils.OLLateBoundPropertyIndexGetHelper(categories, "Item", index);
                        string name = (string)Utils.OLLateBoundPropertyGetHelper(category, "Name");
                        handler(name);
                        Utils.ReleaseCOMIfNotNull(category);
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
            }
            else
            {
                string allCategories = ReadCategoriesRegKey();
                string separator = ";";
                // Entries are not trimmed. For example, "Home; Work;" gives "Home", " Work" and a
                // final empty piece, which the check below skips.
                string[] names = allCategories.Split(separator.ToCharArray());
                foreach (string name in names)
                {
                    // The registry text may end with a NUL character, so a lone "\0" piece is not
                    // a category.
                    if (!string.IsNullOrEmpty(name) && !name.Equals("\0"))
                    {
                        handler(name);
                    }
                }
            }
        }

        public void ReconcileTagsToCategories(ICollection<Tag> allTags)
        {
            log.Info("ReconcileTagsToCategories entered");
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (currentInstance.OutlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                try
                {
                    session = currentInstance.OutlookApp.Session;
                    categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                    // One snapshot serves the whole loop. Adding to it below keeps later checks in
                    // this loop current without a rebuild.
                    C5.HashSet<string> masterList = GetMasterCategoryList();
                    foreach (Tag tag in allTags)
                    {
                        // Semantic tags never become categories. A newly added name goes into the
                        // cached list, so a duplicate tag name in allTags is not added twice.
                        if (!currentInstance.AllBundles.IsSemanticTag(tag.Name) && !masterList.Contains(tag.Name))
                        {
                            object missing = Missing.Value;
                            int outlookColor = TagColorConverter.ToOutlook2007Color(
                                currentInstance.MasterConfiguration.UserConfiguration.AllTagsSettings[tag.Name].TagColor);
                            object[] args = new object[] { tag.Name, outlookColor, missing };
                            try
                            {
                                Utils.OLLateBoundMethodHelper(categories, "Add", args);
                                // A name is recorded only after Add succeeds, so a failed name is
                                // tried again if it appears later in allTags.
                                masterList.Add(tag.Name);
                            }
                            catch (Exception ex)
                            {
                                log.Error("Failed to add category", ex);
                            }
                        }
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
            }
            else
            {
                foreach (Tag tag in allTags)
                {
                    // IsCategoryOL2003 uses a cache that is not refreshed, so a repeated tag
                    // passes this test twice. AddCategory re-reads the registry, and its check
                    // rejects the second add.
                    if (!currentInstance.AllBundles.IsSemanticTag(tag.Name) && !IsCategoryOL2003(tag.Name))
                    {
                        // The default colour is passed only to satisfy the signature. The registry
                        // branch of AddCategory does not use it.
                        AddCategory(tag.Name, Tags.TAG_OL2007_DEFAULT_COLOR, false);
                    }
                }
            }
            log.Info("ReconcileTagsToCategories finished");
        }

        private static bool IsCategoryOL2003(string cat)
        {
            // The registry list is read once and cached for the process. Contains is a substring
            // test, so "Work" counts as present if "Homework" is there.
            if (string.IsNullOrEmpty(Ol2003CategoryKey))
            {
                Ol2003CategoryKey = ReadCategoriesRegKey();
            }
            // The test is also case-sensitive. For example, "work" is not found in "Home;Work;".
            return Ol2003CategoryKey.Contains(cat);
        }

        private C5.HashSet<string> GetMasterCategoryList()
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (currentInstance.OutlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                try
                {
                    session = currentInstance.OutlookApp.Session;
                    categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                    // A count of zero with an empty cache matches, so the cache is left as it is.
                    int count = (int)Utils.OLLateBoundPropertyGetHelper(categories, "Count");
                    // The cache is rebuilt only when the category count changes. A rename or a
                    // remove-then-add that keeps the count the same leaves stale names.
                    if (OL2007MasterCategoryListCache == null || OL2007MasterCategoryListCache.Count != count)
                    {
                        // Case-insensitive, so names that differ only in case count as one
                        // category.
                        OL2007MasterCategoryListCache = new C5.HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                        // ReadAllCategories opens its own session and Categories object. The
                        // lambda reads the field when it is called, so it adds to the set created
                        // just above. If two names differ only in case, the set ends up smaller
                        // than Count and is rebuilt on every call.
                        ReadAllCategories(cat => OL2007MasterCategoryListCache.Add(cat));
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
                // Returns the live cached set rather than a copy. Changes made by callers, as in
                // ReconcileTagsToCategories, stay in the cache.
                return OL2007MasterCategoryListCache;
            }
            // Returns null before version 12, and OL2007IsInMasterCategoriesList would then throw
            // on it.
            return null;
        }

        private bool OL2007IsInMasterCategoriesList(string categoryName)
        {
            C5.HashSet<string> masterList = GetMasterCategoryList();
            // Matching is case-insensitive through the set's comparer.
            return masterList.Contains(categoryName);
        }

        /// <summary>
        /// Copies Outlook category colours into the matching tag settings. Only the count of
        /// changed entries is logged.
        /// </summary>
        public void SyncTagColorsToOutlookIfNeeded()
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (currentInstance.OutlookVersion < 12)
            {
                return;
            }
            int changedCount = 0;
            // A fresh read, so colours changed in Outlook since the last call are picked up.
            C5.HashSet<ColoredCategory> coloredCategories = GetMasterCategoryListWithColors();
            foreach (ColoredCategory coloredCategory in coloredCategories)
            {
                // Categories with no matching tag are skipped. Only names known as tags have
                // settings to compare.
                if (currentInstance.MasterConfiguration.AllTags.TagExists(coloredCategory.Name))
                {
                    TagSettings settings = currentInstance.MasterConfiguration.UserConfiguration.AllTagsSettings[coloredCategory.Name];
                    if (!coloredCategory.Color.Equals(settings.TagColor))
                    {
                        changedCount++;
                        // The settings object is changed in place. Nothing in this method saves
                        // the configuration.
                        settings.TagColor = coloredCategory.Color;
                    }
                }
            }
            log.InfoFormat("{0} categories are out of sync with tag colors - synchronized to Outlook colors", changedCount);
        }

        public void SyncTagColorsToDorsarenIfNeeded()
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            // Uses the add-in's own configuration. The overload accepts any MasterConfiguration,
            // so a configuration not yet installed can be pushed to Outlook.
            SyncTagColorsToDorsarenIfNeeded(currentInstance.MasterConfiguration);
        }

        /// <summary>
        /// The opposite direction: tag colours overwrite the Outlook category colours for any names
        /// that differ.
        /// </summary>
        public void SyncTagColorsToDorsarenIfNeeded(MasterConfiguration configuration)
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (currentInstance.OutlookVersion < 12)
            {
                return;
            }
            List<ColoredCategory> categoriesToChange = new List<ColoredCategory>();
            C5.HashSet<ColoredCategory> coloredCategories = GetMasterCategoryListWithColors();
            foreach (ColoredCategory coloredCategory in coloredCategories)
            {
                if (configuration.AllTags.TagExists(coloredCategory.Name))
                {
                    TagSettings settings = configuration.UserConfiguration.AllTagsSettings[coloredCategory.Name];
                    if (!coloredCategory.Color.Equals(settings.TagColor))
                    {
                        // A new entry carries the tag's colour, so the set read from Outlook is
                        // not altered.
                        categoriesToChange.Add(new ColoredCategory { Name = coloredCategory.Name, Color = settings.TagColor });
                    }
                }
            }
            // The count is logged before any change is applied, and it is logged even when it is
            // zero.
            log.InfoFormat("{0} categories are out of sync with tag colors - synchronizing to Dorsaren colors", categoriesToChange.Count);
            // Returns at once for an empty list, so the common in-sync case makes no further COM
            // calls.
            ChangeColors(categoriesToChange);
        }

        public C5.HashSet<ColoredCategory> GetMasterCategoryListWithColors()
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            int outlookVersion = currentInstance.OutlookVersion;
            if (outlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                try
                {
                    session = currentInstance.OutlookApp.Session;
                    categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                    int count = (int)Utils.OLLateBoundPropertyGetHelper(categories, "Count");
                    // The colours are read afresh each time, because a colour change keeps the
                    // count the same.
                    OL2007CategoriesWithColors = ReadAllCategoriesWithColors();
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
                // The session fetched in this method is not passed on. ReadAllCategoriesWithColors
                // opens and releases its own.
                return OL2007CategoriesWithColors;
            }
            // Returns null before version 12. Both sync methods return early on those versions, so
            // they never reach this.
            return null;
        }

        private C5.HashSet<ColoredCategory> ReadAllCategoriesWithColors()
        {
            // Created before the version check, so versions below 12 get an empty set rather than
            // null.
            C5.HashSet<ColoredCategory> result = new C5.HashSet<ColoredCategory>();
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (currentInstance.OutlookVersion >= 12)
            {
                object categories = null;
                Outlook.NameSpace session = null;
                try
                {
                    session = currentInstance.OutlookApp.Session;
                    categories = Utils.OLLateBoundPropertyGetHelper(session, "Categories");
                    int count = (int)Utils.OLLateBoundPropertyGetHelper(categories, "Count");
                    // The collection is 1-based, so the loop runs from 1 to Count inclusive, as in
                    // ReadAllCategories.
                    for (int index = 1; index <= count; index++)
                    {
                        object category = Utils.OLLateBoundPropertyIndexGetHelper(categories, "Item", index);
                        string name = (string)Utils.OLLateBoundPropertyGetHelper(category, "Name");
                        // Casts the Outlook colour straight to TagColor, with no TagColorConverter
                        // step like the one used when writing colours.
                        TagColor color = (TagColor)Utils.OLLateBoundPropertyGetHelper(category, "Color");
                        result.Add(new ColoredCategory { Color = color, Name = name });
                        // Released before the next index is fetched, which keeps at most one item
                        // alive at a time.
                        Utils.ReleaseCOMIfNotNull(category);
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(categories);
                    Utils.ReleaseCOMIfNotNull(session);
                }
            }
            return result;
        }

        private string getCasedCategoryName(string searchCategry)
        {
            C5.HashSet<string> masterList = GetMasterCategoryList();
            string casedName = searchCategry;
            // C5's Find with a ref argument replaces the argument with the equal item stored in
            // the set. With the case-insensitive comparer, "work" becomes "Work" when "Work" is
            // listed.
            masterList.Find(ref casedName);
            return casedName;
        }
    }
}
