using System;

namespace Dorsaren.Inf
{
    /// <summary>
    /// An HTTP entity tag (ETag) of a resource on the server, kept with the cached copy so that
    /// uploads and downloads can be made conditional (If-Match / If-None-Match).
    /// Empty means "no version known"; All is the wildcard "*".
    /// </summary>
    [Serializable]
    public class EntityTag
    {
        private const string Wildcard = "*";

        public static readonly EntityTag Empty = new EntityTag(string.Empty);
        public static readonly EntityTag All = new EntityTag(Wildcard);

        private readonly string data;

        public EntityTag(string data)
        {
            this.data = data ?? string.Empty;
        }

        /// <summary>
        /// The raw value, without quotes (also used in cache file names).
        /// </summary>
        public string Data
        {
            get { return data; }
        }

        public bool IsEmpty
        {
            get { return data.Length == 0; }
        }

        /// <summary>
        /// Reads the value of an ETag header: a weak prefix "W/" and the quotes are dropped.
        /// </summary>
        public static EntityTag HttpParse(string etagHeader)
        {
            if (string.IsNullOrEmpty(etagHeader))
            {
                return Empty;
            }
            string value = etagHeader.Trim();
            if (value.StartsWith("W/", StringComparison.Ordinal))
            {
                value = value.Substring(2);
            }
            return new EntityTag(value.Trim('"'));
        }

        /// <summary>
        /// The value as sent in If-Match / If-None-Match: quoted, except the wildcard.
        /// </summary>
        public string HttpFormat()
        {
            return data == Wildcard ? Wildcard : "\"" + data + "\"";
        }

        public EntityTag Clone()
        {
            return new EntityTag(data);
        }

        public override bool Equals(object obj)
        {
            EntityTag other = obj as EntityTag;
            return other != null && other.data == data;
        }

        public override int GetHashCode()
        {
            return data.GetHashCode();
        }

        public override string ToString()
        {
            return data;
        }
    }
}
