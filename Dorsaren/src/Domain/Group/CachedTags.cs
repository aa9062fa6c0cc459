namespace Dorsaren.Domain.Group
{
    using System;

    using Dorsaren.Inf;

    /// <summary>The cached tags.</summary>
    /// <remarks>This class contains the data that we're going to cache from the TA.</remarks>
    [Serializable]
    public class CachedTags
    {

        /// <summary>Resource entityTag from HTTP entity.</summary>
        /// <remarks>Entity tag of the cached resource.</remarks>
        EntityTag eTag;

        /// <summary>list of tags associated to current resource</summary>
        /// <remarks>List of strings which contains all the cached tags.</remarks>
        readonly Tags tags;

        /// <summary>Conflict flags.</summary>
        /// <remarks>Conflict exists if the eTag of resource cached does not match the eTag defined
        /// on teh server.</remarks>
        bool conflict = false;

        /// <summary>Remote exception flags.</summary>
        /// <remarks>Remote exception exists if we are not connected to the Internet. </remarks>
        bool remoteException;

        #region Constructors and destructor

        /// <summary>Initializes a new instance of the <see cref="CachedTags"/> class.</summary>
        public CachedTags()
            : this(EntityTag.Empty, new Tags(), false)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="CachedTags"/> class.</summary>
        /// <param name="eTag">HttpResponse entity.</param>
        /// <param name="tags">List of tags contained in cachedtags.</param>
        public CachedTags(EntityTag eTag, Tags tags)
            : this(eTag, tags, false)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="CachedTags"/> class.</summary>
        /// <param name="eTag">HttpResponse entity.</param>
        public CachedTags(EntityTag eTag)
            : this(eTag, null, false)
        {
        }


        /// <summary>Initializes a new instance of the <see cref="CachedTags"/> class.</summary>
        /// <param name="eTag">HttpResponse entity.</param>
        /// <param name="locallyModified">bool locallyModified.</param>
        public CachedTags(EntityTag eTag, bool locallyModified)
            : this(eTag, new Tags(), locallyModified)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="CachedTags"/> class.</summary>
        /// <param name="eTag">HttpResponse entity.</param>
        /// <param name="tags">List of tags contained in cachedtags.</param>
        /// <param name="locallyModified">bool locallyModified.</param>
        public CachedTags(EntityTag eTag, Tags tags, bool locallyModified)
        {
            // Tags is assigned before LocallyModified because that flag is stored on the Tags
            // object. When tags is null the flag is dropped.
            this.eTag = eTag;
            this.tags = tags;
            LocallyModified = locallyModified;
            // RemoteException is not set here, so every new instance starts with it false.
            conflict = false;
        }

        #endregion // Constructors and destructor

        #region Public Properties

        /// <summary>Gets or sets ETag.</summary>
        public EntityTag ETag
        {
            get
            {
                return eTag;
            }
            set
            {
                eTag = value;
            }
        }
        /// <summary>Gets Tags.</summary>
        public Tags Tags
        {
            get
            {
                // This returns the held Tags object itself, so changes made through it change this
                // cache. It is null when built with the eTag-only constructor.
                return tags;
            }
        }

        /// <summary>Gets or sets a value indicating whether LocallyModified.</summary>
        public bool LocallyModified
        {
            get
            {
                // With no tag list, the resource always reads as not locally modified.
                return tags == null ? false : tags.LocallyModified;
            }

            set
            {
                // With a null tag list there is nowhere to store the flag, so setting it has no
                // effect.
                if (tags != null)
                {
                    tags.LocallyModified = value;
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether Conflict.</summary>
        public bool Conflict
        {
            get
            {
                return conflict;
            }

            set
            {
                conflict = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether WS Touches RemoteException.</summary>
        public bool RemoteException
        {
            get
            {
                return remoteException;
            }

            set
            {
                remoteException = value;
            }
        }

        #endregion // Public Properties

        #region Public methods

        /// <summary>Returns a new <see cref="CachedTags"/> that is a copy of this instance.</summary>
        public CachedTags Clone()
        {
            // Only the tags, the eTag and LocallyModified are copied. The copy starts with
            // Conflict and RemoteException false.
            EntityTag cloneEtag = eTag.Clone();
            Tags cloneList = tags == null ? null : tags.Clone();
            return new CachedTags(cloneEtag, cloneList, LocallyModified);
        }

        #endregion // Public methods

    } // CachedTags
}
