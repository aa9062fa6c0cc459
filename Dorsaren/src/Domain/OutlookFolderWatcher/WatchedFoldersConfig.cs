/*
 * Serializable root whose ArrayList XmlSerializer writes as repeated WatchedFolder elements.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Dorsaren.Domain.OutlookFolderWatcher
{
    [Serializable]
    public class WatchedFoldersConfig
    {
        [XmlElement(typeof(WatchedFolder))]
        public ArrayList WatchedFolder = new ArrayList();

    }
}
