/*
 * Pairs a cache file on disk with the information parsed from its file name, holding both as
 * read-only values set once in the constructor.
 */
using System.IO;

namespace Dorsaren.Domain.Cache
{
    public class LocalCachedFile
    {
        private readonly FileInfo fileInfo;
        private readonly LocalCacheFileNameParseInfo cacheInfo;

        public LocalCachedFile(FileInfo fileInfo, LocalCacheFileNameParseInfo cacheInfo)
        {
            this.fileInfo = fileInfo;
            this.cacheInfo = cacheInfo;
        }

        public FileInfo FileInfo
        {
            get { return fileInfo; }
        }

        public LocalCacheFileNameParseInfo CacheInfo
        {
            get { return cacheInfo; }
        }
    }
}
