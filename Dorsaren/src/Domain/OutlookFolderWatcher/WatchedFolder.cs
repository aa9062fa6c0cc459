using System;

namespace Dorsaren.Domain.OutlookFolderWatcher
{
    [Serializable]
    public class WatchedFolder
    {
        #region Private members

        private string name;
        private string fullPath;
        private string entryId;
        private string storeId;

        #endregion Private members

        #region Properties

        /// <summary>
        /// the Display Name of this Outlook folder
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// the fully qualified name of this Outlook folder
        /// </summary>
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }

        /// <summary>
        /// the Outlook entry id of this folder
        /// </summary>
        public string EntryId
        {
            get { return entryId; }
            set { entryId = value; }
        }

        /// <summary>
        /// the Outlook store id of the folder's message store
        /// </summary>
        public string StoreId
        {
            get { return storeId; }
            set { storeId = value; }
        }


        #endregion Properties

        #region Constructors

        /// <summary>
        /// blank constructor for xml serialization
        /// </summary>
        public WatchedFolder()
        {
        }
        #endregion Constructors
    }
}
