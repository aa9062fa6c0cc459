/*
 * Holds the set of places a search should cover, as a list of SearchLocation entries plus a
 * bit-flag summary of which location kinds are present. A set is built from a
 * SavedSearchLocations, added to one entry at a time, or taken from a shared local-only instance.
 * SavedLocations turns the set back into a SavedSearchLocations. Add is the single path that
 * updates both the list and the flags, and the Has methods read only the flags.
 * GetLocationsSummary renders the set as a semicolon-separated display string.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Microsoft.Search.Interop;

using Dorsaren.Forms.Search;
using AddinExpress.MSO;
using System.Reflection;
using System.IO;
using log4net;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Search
{
    public class SearchLocations
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// the sum of all of the current search locations
        /// </summary>
        private CombinedSearchLocations combinedSearchLocations;

        /// <summary>
        /// Member names must match LocationCode names exactly, because the conversion maps by name
        /// through Enum.Parse. A LocationCode with no member of the same name makes Add throw
        /// ArgumentException. Each value is a separate bit, so kinds combine: AllLocal plus Group
        /// gives 0x02 | 0x40 = 0x42.
        /// </summary>
        [Flags]
        private enum CombinedSearchLocations
        { 
            NotSet = 0,
            Everywhere = 0x01,
            AllLocal = 0x02,
            LocalFolder = 0x04,
            Group = 0x040,
            AllGroups = 0x080
        }

        /// <summary>
        /// Kept in insertion order. Nothing here removes entries, so the flags only ever
        /// accumulate.
        /// </summary>
        private List<SearchLocation> currentLocations = new List<SearchLocation>();

        /// <summary>
        /// create a blank list of locations to search
        /// Usage: Only when its going to be used for internet searching only
        /// Reason: It executes much faster because it does no file IO
        /// </summary>
        public SearchLocations()
        {
        }

        /// <summary>
        /// create a list of locations to search based on a saved set of locations
        /// </summary>
        /// <param name="locations">list of saved locations</param>
        public SearchLocations(SavedSearchLocations locations)
        {
            // The order of the adds sets the order of entries: Everywhere, AllLocal and AllGroups,
            // then groups, then folders.
            if (locations.Everywhere)
            {
                Add(new SearchLocation { Code = LocationCode.Everywhere, Name = Properties.Resources.SearchLocationsTree_NodeName_AllLocations });
            }
            if (locations.AllLocal)
            {
                Add(new SearchLocation { Code = LocationCode.AllLocal, Name = Properties.Resources.SearchLocationsTree_NodeName_AllLocal });
            }
            if (locations.AllGroups)
            {
                Add(new SearchLocation { Code = LocationCode.AllGroups, Name = Properties.Resources.SearchLocationsTree_NodeName_AllGroups });
            }
            LoadGroups(locations);
            // A folder whose leaf name comes out empty is skipped, so SavedLocations will not
            // return it either.
            foreach (string folder in locations.Folders)
            {
                string name = ExtractLeafFolder(folder);
                if (!string.IsNullOrEmpty(name))
                    Add(new SearchLocation() { Argument = folder, Code = LocationCode.LocalFolder, Name = name });
            }
        }

        private static string ExtractLeafFolder(string fullPath)                        
        {
            try
            {
                // Trailing slashes are trimmed first so that the last segment is returned. For
                // example, "C:\Mail\Projects\" becomes "C:\Mail\Projects", which yields
                // "Projects". A null or unparsable path lands in the catch and gives an empty
                // string.
                return Path.GetFileName(fullPath.TrimEnd(new char[] { '\\', '/' }));
            }
            catch (Exception ex)
            {
                log.Error("Error extracting leaf folder: "+fullPath, ex);
                return string.Empty;
            }
        }

        private void LoadGroups(SavedSearchLocations locations)
        {
            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
            // Without an add-in instance, an empty UserGroups is used to look up each group's
            // display name.
            UserGroups userGroups = addin==null ? new UserGroups() : addin.MasterConfiguration.UserGroups;
            foreach (string email in locations.Groups)
            {
                Add(new SearchLocation { Argument = email, Code = LocationCode.Group, Name = userGroups.FindGroupNameForEmailAddress(new MailLink(email)) });
            }
        }

        private static SearchLocations searchLocationLocalOnly = null;

        /// <summary>
        /// Built lazily on the first call and then shared. Every caller gets the same instance, so
        /// an Add on it changes it for all later callers.
        /// </summary>
        public static SearchLocations GetLocalOnly()
        {
            if (searchLocationLocalOnly == null)
            {
                searchLocationLocalOnly = new SearchLocations();
                searchLocationLocalOnly.Add(new SearchLocation { Code = LocationCode.AllLocal, Name = Properties.Resources.SearchLocationsTree_NodeName_AllLocal });
            }
            return searchLocationLocalOnly;
        }

        /// <summary>
        /// add a new search location
        /// </summary>
        /// <param name="location"></param>
        public void Add(SearchLocation location)
        {
            currentLocations.Add(location);
            CombinedSearchLocations convertedCode = ConvertToCombinedSearchLocations(location.Code);
            // OR-ing keeps earlier kinds. Adding a Group to a set that holds AllLocal moves the
            // flags from 0x02 to 0x42.
            combinedSearchLocations |= convertedCode;
        }

        private CombinedSearchLocations ConvertToCombinedSearchLocations(LocationCode locationCode)
        {
            return (CombinedSearchLocations)Enum.Parse(typeof(CombinedSearchLocations), locationCode.ToString());
        }

        /// <summary>
        /// Returns a new list on each call, in insertion order; it is empty when no entry has that
        /// code.
        /// </summary>
        public List<SearchLocation> GetLocationsByCode(LocationCode locationCode)
        {
            List<SearchLocation> locations = new List<SearchLocation>();
            foreach (SearchLocation item in currentLocations)
            {
                if (item.Code == locationCode)
                    locations.Add(item);
            }
            return locations;
        }

        public bool HasAllGroups()
        {
            return (combinedSearchLocations & CombinedSearchLocations.AllGroups) == CombinedSearchLocations.AllGroups;
        }

        public bool HasGroups()
        {
            return (combinedSearchLocations & CombinedSearchLocations.Group) == CombinedSearchLocations.Group;
        }

        public bool HasEverywhere()
        {
            return (combinedSearchLocations & CombinedSearchLocations.Everywhere) == CombinedSearchLocations.Everywhere;
        }

        public bool HasAllLocal()
        {
            return (combinedSearchLocations & CombinedSearchLocations.AllLocal) == CombinedSearchLocations.AllLocal;
        }

        public bool HasLocalFolder()
        {
            return (combinedSearchLocations & CombinedSearchLocations.LocalFolder) == CombinedSearchLocations.LocalFolder;
        }

        /// <summary>
        /// True when all local stores or at least one specific local folder is selected.
        /// </summary>
        public bool HasLocal()
        {
            return HasAllLocal() || HasLocalFolder();
        }

        /// <summary>
        /// Everywhere, AllLocal and AllGroups come from the flags. Groups and folders are rebuilt
        /// from each matching entry's Argument, in insertion order.
        /// </summary>
        public SavedSearchLocations SavedLocations()
        {
            SavedSearchLocations locations = new SavedSearchLocations();
            if (HasEverywhere())
            {
                locations.Everywhere = true;
            }
            if (HasAllLocal())
            {
                locations.AllLocal = true;
            }
            if (HasAllGroups())
            {
                locations.AllGroups = true;
            }
            List<SearchLocation> groups = GetLocationsByCode(LocationCode.Group);
            foreach (SearchLocation item in groups)
            {
                locations.AddGroup(item.Argument);
            }
            List<SearchLocation> folders = GetLocationsByCode(LocationCode.LocalFolder);
            foreach (SearchLocation item in folders)
            {
                locations.AddFolder(item.Argument);
            }
            return locations;
        }

        public string GetLocationsSummary()
        {
            string result = string.Empty;

            if (currentLocations == null || currentLocations.Count == 0)
                return string.Empty;

            List<SearchLocation> locations = new List<SearchLocation>();

            // Everywhere overrides every other kind, and the summary is then that single name.
            if (HasEverywhere())
            {
                result = Properties.Resources.SearchLocationsTree_NodeName_AllLocations;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                // AllLocal hides individual folders. When it is set, only the AllLocal entry's
                // name is shown; otherwise each LocalFolder name is listed.
                if (HasAllLocal())
                {
                    locations.AddRange(GetLocationsByCode(LocationCode.AllLocal));
                }
                else
                {
                    locations.AddRange(GetLocationsByCode(LocationCode.LocalFolder));
                }
                // The AllGroups text goes into the builder straight away, so it comes before the
                // local names. Specific groups are listed only when AllGroups is absent. For
                // example, AllLocal plus groups Sales and Ops renders as the AllLocal name
                // followed by "; Sales; Ops".
                if (HasAllGroups())
                {
                    sb.Append(Properties.Resources.SearchLocationsTree_NodeName_AllGroups);
                    sb.Append("; ");
                }
                else if (HasGroups())
                {
                    List<SearchLocation> groups = GetLocationsByCode(LocationCode.Group);
                    locations.AddRange(groups);
                }

                // Build the summary
                foreach (SearchLocation item in locations)
                {
                    sb.Append(item.Name);
                    sb.Append("; ");
                }
                // TrimEnd treats "; " as a set of characters. It strips every trailing ';' and
                // space, including any at the end of the last name itself.
                result = sb.ToString().TrimEnd("; ".ToCharArray());
            }

            return result;
        }
    }
}
