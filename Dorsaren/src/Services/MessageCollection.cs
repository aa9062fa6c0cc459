/*
 * Maps a search result document from the tag service for XmlSerializer. SearchResults holds paging
 * counts and a collection of Message entries, and each Message holds headers, tags, a body digest
 * and attachment details. The double-underscore public fields carry the XML mapping attributes.
 * Matching public properties are marked XmlIgnore so each value is serialized only once. Optional
 * value-type elements have a companion field named after them plus Specified, which XmlSerializer
 * checks to decide whether to write the element.
 */
using System.Xml.Serialization;

namespace Dorsaren.Services
{
    /// <summary>
    /// An ArrayList with Message-typed overloads. The inherited ArrayList members still accept any
    /// object, and reading such an element through the typed indexer throws InvalidCastException.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.SerializableAttribute()]
    public class MessageCollection : System.Collections.ArrayList
    {
        /// <summary>
        /// Appends through the base ArrayList and returns the same object so the caller can keep
        /// using it; null is stored like any other element.
        /// </summary>
        public Dorsaren.Services.Message Add(Dorsaren.Services.Message obj)
        {
            System.Collections.ArrayList __inner = this;
            __inner.Add(obj);
            return obj;
        }

        /// <summary>
        /// Creates a Message, whose constructor stamps Date with the current local time, appends it
        /// and returns it for the caller to fill in.
        /// </summary>
        public Dorsaren.Services.Message Add()
        {
            System.Collections.ArrayList __inner = this;
            Dorsaren.Services.Message res = new Dorsaren.Services.Message();
            __inner.Add(res);
            return res;
        }

        /// <summary>
        /// Index must lie in 0..Count inclusive, or ArrayList throws ArgumentOutOfRangeException;
        /// inserting at Count appends.
        /// </summary>
        public void Insert(int index, Dorsaren.Services.Message obj)
        {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes only the first matching element and does nothing when none matches. Message does
        /// not override Equals, so matching is by reference.
        /// </summary>
        public void Remove(Dorsaren.Services.Message obj)
        {
            base.Remove(obj);
        }

        /// <summary>
        /// Hides the object-typed indexer; the getter casts, while the setter stores whatever
        /// Message it is given.
        /// </summary>
        public new Dorsaren.Services.Message this[int index]
        {
            get
            {
                return ((Dorsaren.Services.Message)(base[index]));
            }
            set
            {
                base[index] = value;
            }
        }
    }


    /// <summary>
    /// The root element name and namespace are fixed here; IsNullable false means a null root is
    /// not written as a nil element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("SearchResults", Namespace = "http://www.tagservice.example/dorsaren", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute("SearchResults", Namespace = "http://www.tagservice.example/dorsaren")]
    [System.SerializableAttribute()]
    public class SearchResults
    {
        /// <summary>
        /// Written as an anyURI attribute on the root; a null value leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("href", DataType="anyURI")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __href;

        /// <summary>
        /// Written only when __totalResultsSpecified is true. The property setter sets that flag,
        /// but assigning this field directly does not.
        /// </summary>
        [System.Xml.Serialization.XmlElement("totalResults", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="int", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __totalResults;

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __totalResultsSpecified;

        /// <summary>
        /// Example: setting the startIndex property to 0 writes startIndex with 0, while never
        /// setting it leaves the element out entirely.
        /// </summary>
        [System.Xml.Serialization.XmlElement("startIndex", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="int", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __startIndex;

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __startIndexSpecified;

        /// <summary>
        /// Same pattern as totalResults: the element appears only once the property has been
        /// assigned or the element was read.
        /// </summary>
        [System.Xml.Serialization.XmlElement("itemsPerPage", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="int", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int __itemsPerPage;

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __itemsPerPageSpecified;

        /// <summary>
        /// Each item is written as a repeated Message element directly under the root, with no
        /// wrapping element; a null collection writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Message", Type = typeof(Message), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Dorsaren.Services.MessageCollection __MessageCollection;

        [System.Xml.Serialization.XmlIgnore()]
        public string href
        {
            get
            {
                return this.__href;
            }
            set
            {
                this.__href = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public int totalResults
        {
            get
            {
                return this.__totalResults;
            }
            set
            {
                this.__totalResults = value;
                this.__totalResultsSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public int startIndex
        {
            get
            {
                return this.__startIndex;
            }
            set
            {
                this.__startIndex = value;
                this.__startIndexSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public int itemsPerPage
        {
            get
            {
                return this.__itemsPerPage;
            }
            set
            {
                this.__itemsPerPage = value;
                this.__itemsPerPageSpecified = true;
            }
        }

        /// <summary>
        /// The getter creates an empty collection on first use, so callers can add messages without
        /// checking for null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Dorsaren.Services.MessageCollection MessageCollection
        {
            get
            {
                if ((this.__MessageCollection == null))
                {
                    this.__MessageCollection = new Dorsaren.Services.MessageCollection();
                }
                return this.__MessageCollection;
            }
            set
            {
                this.__MessageCollection = value;
            }
        }
    }

    /// <summary>
    /// One search hit. Reference-type elements are plain strings, while Date uses the Specified
    /// pattern.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Message", Namespace = "http://www.tagservice.example/dorsaren")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.SerializableAttribute()]
    public class Message
    {
        /// <summary>
        /// An anyURI attribute on each Message element, left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("href", DataType="anyURI")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __href;

        [System.Xml.Serialization.XmlElement("From", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __From;

        [System.Xml.Serialization.XmlElement("To", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __To;

        /// <summary>
        /// The constructor sets this field to the current time but leaves __DateSpecified false.
        /// Date is therefore left out on serialization until it is set through Date or DateUtc, or
        /// read from XML.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Date", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="dateTime", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.DateTime __Date;

        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __DateSpecified;

        [System.Xml.Serialization.XmlElement("Subject", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Subject;

        [System.Xml.Serialization.XmlElement("BodyDigest", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __BodyDigest;

        [System.Xml.Serialization.XmlElement("Tags", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Tags;

        /// <summary>
        /// IsNullable true on this and the three attachment strings means a null value is written
        /// as an element marked nil, whereas the IsNullable false strings are simply left out when
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ConversationID", IsNullable=true, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __ConversationID;

        /// <summary>
        /// The two booleans have no Specified flag, so they are always written, false by default.
        /// </summary>
        [System.Xml.Serialization.XmlElement("HasAttachments", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __HasAttachments;

        [System.Xml.Serialization.XmlElement("IsAttachment", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __IsAttachment;

        [System.Xml.Serialization.XmlElement("AttachmentMimeType", IsNullable=true, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __AttachmentMimeType;

        [System.Xml.Serialization.XmlElement("AttachmentExtension", IsNullable=true, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __AttachmentExtension;

        [System.Xml.Serialization.XmlElement("AttachmentTypeText", IsNullable=true, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://www.tagservice.example/dorsaren")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __AttachmentTypeText;

        [System.Xml.Serialization.XmlIgnore()]
        public string href
        {
            get
            {
                return this.__href;
            }
            set
            {
                this.__href = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string From
        {
            get
            {
                return this.__From;
            }
            set
            {
                this.__From = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string To
        {
            get
            {
                return this.__To;
            }
            set
            {
                this.__To = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public System.DateTime Date
        {
            get
            {
                return this.__Date;
            }
            set
            {
                this.__Date = value;
                this.__DateSpecified = true;
            }
        }

        /// <summary>
        /// The getter converts the stored value with ToUniversalTime, which treats an Unspecified
        /// kind as local time. The setter stores value.ToLocalTime(), which treats an Unspecified
        /// kind as UTC. Example: at UTC+2, setting 10:00 UTC stores 12:00 local, and reading
        /// returns 10:00.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public System.DateTime DateUtc
        {
            get
            {
                return this.__Date.ToUniversalTime();
            }
            set
            {
                this.__Date = value.ToLocalTime();
                this.__DateSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string Subject
        {
            get
            {
                return this.__Subject;
            }
            set
            {
                this.__Subject = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string BodyDigest
        {
            get
            {
                return this.__BodyDigest;
            }
            set
            {
                this.__BodyDigest = value;
            }
        }

        /// <summary>
        /// Carries the message's tags as a single string, exactly as the service supplies it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string Tags
        {
            get
            {
                return this.__Tags;
            }
            set
            {
                this.__Tags = value;
            }
        }

        /// <summary>
        /// Only Date gets a default; every string stays null and both booleans stay false.
        /// </summary>
        public Message()
        {
            this.__Date = System.DateTime.Now;
        }

        /// <summary>
        /// Stored unchanged; a null value serializes as a nil ConversationID element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string ConversationID
        {
            get
            {
                return this.__ConversationID;
            }
            set
            {
                this.__ConversationID = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool HasAttachments
        {
            get
            {
                return this.__HasAttachments;
            }
            set
            {
                this.__HasAttachments = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsAttachment
        {
            get
            {
                return this.__IsAttachment;
            }
            set
            {
                this.__IsAttachment = value;
            }
        }

        /// <summary>
        /// Like AttachmentExtension and AttachmentTypeText, a plain pass-through whose null value
        /// serializes as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string AttachmentMimeType
        {
            get
            {
                return this.__AttachmentMimeType;
            }
            set
            {
                this.__AttachmentMimeType = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string AttachmentExtension
        {
            get
            {
                return this.__AttachmentExtension;
            }
            set
            {
                this.__AttachmentExtension = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string AttachmentTypeText
        {
            get
            {
                return this.__AttachmentTypeText;
            }
            set
            {
                this.__AttachmentTypeText = value;
            }
        }
    }
}
