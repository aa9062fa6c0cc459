/*
 * Identifies an Outlook folder by its display name and folder path, with a flag marking search
 * folders.
 */
using System;

namespace Dorsaren.Model.Filter {
    public class FolderNameDetails : IEquatable<FolderNameDetails> {

        public string Path { get; set; }
        public string Name { get; set; }

        public bool IsSearchFolder { get; set; }

        public FolderNameDetails(string name, string path) : this(name, path, false) { }
        public FolderNameDetails(string name, string path, bool isSearchFolder) {
            Name = name;
            Path = path;
            IsSearchFolder = isSearchFolder;
        }

        /// <summary>
        /// Compares Name and Path only, case-sensitively, and ignores IsSearchFolder, so ("Inbox",
        /// p, true) equals ("Inbox", p). A null argument is never equal.
        /// </summary>
        public bool Equals(FolderNameDetails other) {
            if (other == null) {
                return false;
            }

            if (Name.Equals(other.Name) && Path.Equals(other.Path)) {
                return true;
            }
            return false;
        }
    }
}
