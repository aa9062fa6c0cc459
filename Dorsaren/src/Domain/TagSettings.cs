/*
 * Holds one tag's settings (privacy, status, toolbar visibility, actions, color and conversation
 * exemption) and raises PropertyChanged from most setters. CloneUsingSerializer produces a deep
 * copy by writing the object to memory with BinaryFormatter and reading it back.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Dorsaren.Domain
{
    [Serializable]
    public class TagSettings
    {
        public TagSettings()
        {
        }

        /// <summary>
        /// One shared default instance, so a change made through its setters is seen by every
        /// holder of this reference.
        /// </summary>
        public static TagSettings EMPTY = new TagSettings();
        private bool _isPrivate;
        private TagStatus _status;
        private bool showOnToolBar;
        private string tag = string.Empty;
        private TagActions tagActions;
        private TagColor tagColor = Tags.TAG_OL2007_DEFAULT_COLOR;
        private bool conversationExemptTagging;

        public bool IsPrivate
        {
            get { return _isPrivate; }
            set
            {
                _isPrivate = value;
                NotifyPropertyChanged("IsPrivate");
            }
        }

        public TagStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyPropertyChanged("Status");
            }
        }

        public bool ShowOnToolBar
        {
            get { return showOnToolBar; }
            set
            {
                showOnToolBar = value;
                NotifyPropertyChanged("ShowOnToolBar");
            }
        }

        public TagActions TagActions
        {
            get
            {
                // Lazily creates an empty TagActions, so the getter never returns null, even after
                // null was assigned or a null field was deserialized.
                if (tagActions == null)
                {
                    tagActions = new TagActions();
                }
                return tagActions;
            }
            set
            {
                tagActions = value;
                NotifyPropertyChanged("TagActions");
            }
        }

        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public TagColor TagColor
        {
            get { return tagColor; }
            set
            {
                tagColor = value;
                NotifyPropertyChanged("TagColor");
            }
        }

        public bool ConversationExemptTagging
        {
            get { return conversationExemptTagging; }
            set
            {
                conversationExemptTagging = value;
                NotifyPropertyChanged("ConversationExemptTagging");
            }
        }

        /// <summary>
        /// The field target marks the compiler-generated delegate field as non-serialized, so
        /// subscribers are not written out and a clone starts with no handlers.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            // Skips raising the event when no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        public TagSettings CloneUsingSerializer()
        {
            // BinaryFormatter throws if any object reachable from this instance is of a
            // non-serializable type.
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, this);
            // Rewinds to the start so Deserialize reads the bytes just written.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            
            return (TagSettings)bf.Deserialize(ms);
        }
    }
}
