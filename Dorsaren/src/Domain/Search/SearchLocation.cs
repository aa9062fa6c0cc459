/*
 * Plain data holder for one search location: its code, name, argument and Outlook folder details.
 */
using Dorsaren.Inf;

namespace Dorsaren.Domain.Search
{
    public class SearchLocation
    {
        public LocationCode Code { get; set; }
        public string Name { get; set; }
        public string Argument { get; set; }
        public OutlookFolderInfo FolderInfo { get; set; }
    }
}
