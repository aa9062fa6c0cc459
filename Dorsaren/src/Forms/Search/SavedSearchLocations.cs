/*
 * Records where a saved search should look: flags for everywhere, all local folders and all
 * groups, plus lists of folder paths and group email addresses, serialised as repeated Folder and
 * Group elements. DefaultLocations returns an instance with only AllLocal set. IsEmpty is true
 * only when all three flags are off and both lists are empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using C5;

namespace Dorsaren.Forms.Search
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.zaltefen.net/dorsaren")]
    public class SavedSearchLocations
    {
        private bool allLocal;
        private bool allGroups;
        private bool everywhere;
        /// <summary>
        /// Both lists start empty rather than null, so Add, Contains and IsEmpty work on a new
        /// instance. Setting either list to null through its property would make those members
        /// throw.
        /// </summary>
        private List<string> groups = new List<string>();
        private List<string> folders = new List<string>();

        public SavedSearchLocations()
        {
        }

        public static SavedSearchLocations DefaultLocations()
        {
            return new SavedSearchLocations()
            {
                AllLocal = true
            };
        }

        public bool Everywhere
        {
            get { return everywhere; }
            set { everywhere = value; }
        }

        public bool AllLocal
        {
            get { return allLocal; }
            set { allLocal = value; }
        }

        public bool AllGroups
        {
            get { return allGroups; }
            set { allGroups = value; }
        }

        [XmlElement(ElementName = "Folder")]
        public List<string> Folders
        {
            get { return folders; }
            set { folders = value; }
        }

        [XmlElement(ElementName = "Group")]
        public List<string> Groups
        {
            get { return groups; }
            set { groups = value; }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get { return !Everywhere && !AllLocal && !AllGroups
                    && groups.Count == 0 && folders.Count == 0; }
        }

        /// <summary>
        /// Duplicates are not checked, so adding the same address twice stores it twice.
        /// </summary>
        public void AddGroup(string groupEmail)
        {
            groups.Add(groupEmail);
        }

        public void AddFolder(string folder)
        {
            folders.Add(folder);
        }
        
        /// <summary>
        /// Uses the list's default string equality, which is ordinal and case-sensitive, so "A@x"
        /// and "a@x" count as different.
        /// </summary>
        public bool ContainsGroup(string groupEmail)
        {
            return groups.Contains(groupEmail);
        }
        
        public bool ContainsFolder(string folderPath)
        {
            return folders.Contains(folderPath);
        }
    }

}
