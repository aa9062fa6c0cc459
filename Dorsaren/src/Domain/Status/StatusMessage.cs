/*
 * Plain data holder for one status message: author screen name, text, source, id, creation and
 * cache times, view links, and the email and group fields used to group messages.
 */
using System;

namespace Dorsaren.Domain.Status
{
    public class StatusMessage
    {
        public string Screen_Name { get; set; }

        public string Text { get; set; }

        public string Source { get; set; }

        public string Id { get; set; }

        public DateTime Created_At { get; set; }

        public DateTime Cached_At { get; set; }

        public string ViewAllHref { get; set; }

        public string ViewHref { get; set; }

        //for grouping messages
        public string EmailAddress {get;set;}

        //Group Message
        public string Group { get; set; }

        public string GroupName { get; set; }

    }
}
