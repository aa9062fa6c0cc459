/*
 * Holds the Advanced Search criteria: sender, recipients, copy recipients, excluded keywords, an
 * attachment suffix and a bit mask of item types, and hands itself to a criteria builder through
 * Accept. All five FilterBy properties read and write one bit each of the shared types field, and
 * SearchAllTypes is derived as "no bit set", so changing one filter can also change SearchAllTypes
 * and raise its PropertyChanged. The SearchAllTypes setter works only by calling those FilterBy
 * setters. Clear resets the text fields directly, routes the type reset through SearchAllTypes,
 * and raises ClearSearch last.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using log4net;
using Dorsaren.Domain.Search;

namespace Dorsaren.Model.Search
{
    /// <summary>
    /// Class representing data necessary for Advanced Search dialog(Dorsaren&gt; Search&gt; More &gt; Advanced Search)
    /// </summary>
    public class MoreSearchModel : ISearchCriteriaModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Logger for this type; the SearchAllTypes and FilterBy setters log every assignment at
        /// info level, including ones that change nothing.
        /// </summary>
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Property Names

        /// <summary>
        /// Names passed in PropertyChangedEventArgs; listeners compare PropertyName against these.
        /// Each FilterBy name begins with the PropertyFilterByPrefix value.
        /// </summary>
        public static readonly string PropertyRefreshSearch       = "RefreshSearch";
        public static readonly string PropertySearchAllTypes      = "SearchAllTypes";
        public static readonly string PropertyFilterByEmail       = "FilterByEmail";
        public static readonly string PropertyFilterByContacts    = "FilterByContacts";
        public static readonly string PropertyFilterByCalendar    = "FilterByCalendar";
        public static readonly string PropertyFilterByTasks       = "FilterByTasks";
        public static readonly string PropertyFilterByAttachments = "FilterByAttachments";
        public static readonly string PropertyHasAttachments      = "HasAttachments";
        public static readonly string PropertyFilterByPrefix      = "FilterBy";

        /// <summary>
        /// Unlike the names above this is an instance field, so it is read through a model object
        /// rather than through the type.
        /// </summary>
        public readonly string PropertyClear = "Clear";

        #endregion

        #region ItemTypes enum
        /// <summary>
        /// Each member is a separate bit so several combine into one value, e.g. Email | Calendar
        /// is 0x5. A value of 0 means no type is selected, which SearchAllTypes reads as searching
        /// all types.
        /// </summary>
        [Flags]
        public enum ItemTypes
        {
            Email       = 0x1,
            Contacts    = 0x2,
            Calendar    = 0x4,
            Tasks       = 0x8,
            Attachments = 0x10
        }
        #endregion

        private string from;
        private string to;
        private string cc;
        private string excludeKeywords;
        /// <summary>
        /// Defaults to 0, so a model built with the no-arg or four-argument constructor starts with
        /// SearchAllTypes true.
        /// </summary>
        private ItemTypes types;
        private bool hasAttachments;

        /// <summary>
        /// Default suffix matches any file name; Clear restores this same value.
        /// </summary>
        private string attachmentSuffix = "*.*";


        /// <summary>
        /// No-arg Constructor
        /// </summary>
        public MoreSearchModel()
        {
        }

        /// <summary>
        /// Constructor allows you to set the search criteria.
        /// </summary>
        /// <param name="to">Recipients to search for.</param>
        /// <param name="from">Sender to search for.</param>
        /// <param name="cc">Copy recipients to search for.</param>
        /// <param name="excludeKeywords">Keywords to exclude.</param>
        public MoreSearchModel(string to, string from, string cc, string excludeKeywords)
        {
            // Parameters arrive in the order to, from, cc, which differs from the order of these
            // assignments; callers must pass recipients before sender.
            this.from = from;
            this.to = to;
            this.cc = cc;
            this.excludeKeywords = excludeKeywords;
        }

        /// <summary>
        /// Similar to constructor, but allows you to specify selected item types
        /// </summary>
        /// <param name="to">Recipients to search for.</param>
        /// <param name="from">Sender to search for.</param>
        /// <param name="cc">Copy recipients to search for.</param>
        /// <param name="excludeKeywords">Keywords to exclude.</param>
        /// <param name="types">Item types to search.</param>
        public MoreSearchModel(string to, string from, string cc, string excludeKeywords, ItemTypes types)
        {
            this.from = from;
            this.to = to;
            this.cc = cc;
            this.excludeKeywords = excludeKeywords;
            // Set straight into the field with no PropertyChanged, since the constructor runs
            // before any listener can subscribe.
            this.types = types;
        }

        /// <summary>
        /// Property ExcludeKeywords.
        /// </summary>
        public string ExcludeKeywords
        {
            get { return excludeKeywords; }
            set { excludeKeywords = value; }
        }

        /// <summary>
        /// Property From.
        /// </summary>
        public string From
        {
            get { return from; }
            set { from = value; }
        }

        /// <summary>
        /// Property To.
        /// </summary>
        public string To
        {
            get { return to; }
            set { to = value; }
        }

        /// <summary>
        /// Property CC.
        /// </summary>
        public string CC
        {
            get { return cc; }
            set { cc = value; }
        }

        /// <summary>
        /// Property AttachmentsSuffix.
        /// </summary>
        public string AttachmentsSuffix
        {
            get { return attachmentSuffix; }
            set { attachmentSuffix = value; }
        }

        #region ISearchCriteriaModel Members

        /// <summary> Clear search. </summary>
        public event SearchCriteriaModelClearSearchHandler ClearSearch;

        /// <summary> Clear search. </summary>
        public void Clear()
        {
            // Fields are written directly, so none of these text values raises PropertyChanged;
            // listeners learn of the reset through ClearSearch instead. They become empty strings,
            // not null.
            from = String.Empty;
            to = String.Empty;
            cc = String.Empty;
            excludeKeywords = String.Empty;
            attachmentSuffix = "*.*";
            // Goes through the FilterBy setters, which clear each set bit and raise their
            // notifications; if types is already 0 nothing is raised. ClearSearch follows so
            // handlers see the fully reset state.
            SearchAllTypes = true;
            OnClearSearch(new EventArgs());
        }

        #endregion

        /// <summary>
        /// Lets the criteria builder visit this model.
        /// </summary>
        /// <param name="criteriaBuilder">The builder to visit this model.</param>
        public void Accept(ISearchCriteriaBuilder criteriaBuilder)
        {
            // Double dispatch: the builder's Visit overload for MoreSearchModel is chosen here,
            // letting the builder read this model's fields.
            criteriaBuilder.Visit(this);
        }

        #region NotifyPropertyChanged Related

        /// <summary>
        /// Write-only; setting true lets NotifyPropertyChanged() do its part
        /// </summary>
        public bool RefreshSearch
        {
            set
            {
                // Nothing is stored, so every assignment of true raises RefreshSearch again, and
                // false is ignored.
                if (value) NotifyPropertyChanged(PropertyRefreshSearch);
            }
        }

        /// <summary>
        /// Property FilterByItemTypes.
        /// </summary>
        public ItemTypes FilterByItemTypes
        {
            get { return types; }
            // Replaces the whole mask with no notifications, so bound SearchAllTypes and FilterBy
            // views are not told of the change.
            set { types = value; }
        }

        /// <summary>
        /// Property SearchAllTypes.
        /// </summary>
        public bool SearchAllTypes
        {
            get { return types == 0; }

            set
            {
                log.InfoFormat("SearchAllTypes {0}", value);

                // Clearing each filter in turn: the setter that empties the mask raises
                // SearchAllTypes. For Email | Tasks, clearing Email leaves Tasks and raises only
                // FilterByEmail; clearing Tasks leaves 0 and raises SearchAllTypes then
                // FilterByTasks.
                if ((value == true) && (types != 0))
                {
                    FilterByEmail = false;
                    FilterByContacts = false;
                    FilterByCalendar = false;
                    FilterByTasks = false;
                    FilterByAttachments = false;
                }
                else if (value == false && types == 0)
                {
                    // Turning off "all types" with an empty mask selects Email as the fallback;
                    // without a bit set SearchAllTypes would read true again at once. True with an
                    // empty mask, and false with bits set, change nothing.
                    FilterByEmail = true;
                }
            }
        }

        /// <summary>
        /// Property FilterByEmail.
        /// </summary>
        public bool FilterByEmail
        {
            get { return (types & ItemTypes.Email) != 0; }

            set
            {
                log.InfoFormat("FilterByEmail {0}", value);

                if (value == true)
                {
                    // Guard on the current bit so repeated assignment of the same value raises no
                    // events.
                    if (FilterByEmail == false)
                    {
                        types |= ItemTypes.Email;
                        // Setting a bit always raises SearchAllTypes, even when other bits were
                        // already set and SearchAllTypes stays false.
                        NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByEmail);
                    }
                }
                else
                {
                    if (FilterByEmail == true)
                    {
                        types &= ~(ItemTypes.Email);
                        // Clearing a bit raises SearchAllTypes only when the mask becomes 0, the
                        // point where SearchAllTypes turns true.
                        if (types == 0) NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByEmail);
                    }
                }
            }
        }

        /// <summary>
        /// Property FilterByContacts.
        /// </summary>
        public bool FilterByContacts
        {
            get { return (types & ItemTypes.Contacts) != 0; }

            // Same pattern as FilterByEmail, applied to the Contacts bit 0x2.
            set
            {
                log.InfoFormat("FilterByContacts {0}", value);

                if (value == true)
                {
                    if (FilterByContacts == false)
                    {
                        types |= ItemTypes.Contacts;
                        NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByContacts);
                    }
                }
                else
                {
                    if (FilterByContacts == true)
                    {
                        types &= ~(ItemTypes.Contacts);
                        if (types == 0) NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByContacts);
                    }
                }
            }
        }

        /// <summary>
        /// Property FilterByCalendar.
        /// </summary>
        public bool FilterByCalendar
        {
            get { return (types & ItemTypes.Calendar) != 0; }

            // Same pattern applied to the Calendar bit 0x4.
            set
            {
                log.InfoFormat("FilterByCalendar {0}", value);

                if (value == true)
                {
                    if (FilterByCalendar == false)
                    {
                        types |= ItemTypes.Calendar;
                        NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByCalendar);
                    }
                }
                else
                {
                    if (FilterByCalendar == true)
                    {
                        types &= ~(ItemTypes.Calendar);
                        if (types == 0) NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByCalendar);
                    }
                }
            }
        }

        /// <summary>
        /// Property FilterByTasks.
        /// </summary>
        public bool FilterByTasks
        {
            get { return (types & ItemTypes.Tasks) != 0; }

            // Same pattern applied to the Tasks bit 0x8.
            set
            {
                log.InfoFormat("FilterByTasks {0}", value);

                if (value == true)
                {
                    if (FilterByTasks == false)
                    {
                        types |= ItemTypes.Tasks;
                        NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByTasks);
                    }
                }
                else
                {
                    if (FilterByTasks == true)
                    {
                        types &= ~(ItemTypes.Tasks);
                        if (types == 0) NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByTasks);
                    }
                }
            }
        }

        /// <summary>
        /// Property FilterByAttachments.
        /// </summary>
        public bool FilterByAttachments
        {
            get { return (types & ItemTypes.Attachments) != 0; }

            set
            {
                log.InfoFormat("FilterByAttachments {0}", value);

                // Same pattern applied to the Attachments bit 0x10; this item-type filter is
                // separate from the HasAttachments flag below.
                if (value == true)
                {
                    if (FilterByAttachments == false)
                    {
                        types |= ItemTypes.Attachments;
                        NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByAttachments);
                    }
                }
                else
                {
                    if (FilterByAttachments == true)
                    {
                        types &= ~(ItemTypes.Attachments);
                        if (types == 0) NotifyPropertyChanged(PropertySearchAllTypes);
                        NotifyPropertyChanged(PropertyFilterByAttachments);
                    }
                }
            }
        }

        /// <summary>
        /// Property HasAttachments.
        /// </summary>
        public bool HasAttachments
        {
            get { return hasAttachments; }

            set
            {
                // A plain bool outside the types mask, so it does not affect SearchAllTypes; it
                // notifies only when the value actually changes.
                if (hasAttachments != value)
                {
                    hasAttachments = value;
                    NotifyPropertyChanged(PropertyHasAttachments);
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary> PropertyChanged event </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            // Handlers run synchronously on the caller's thread; with no subscribers the
            // notification is dropped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion


        /// <summary> Raises the ClearSearch event. </summary>
        /// <param name="e">Event arguments.</param>
        private void OnClearSearch(EventArgs e)
        {
            // Handlers receive only the event arguments, with no sender passed.
            if (ClearSearch != null)
            {
                ClearSearch(e);
            }
        }


    }
}
