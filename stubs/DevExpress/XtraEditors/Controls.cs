// Stand-in for DevExpress.XtraEditors.Controls: editor settings enums, editor event arguments,
// editor buttons and the item collections of combo boxes, radio groups and look-up editors.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// NotifyingCollection raises its internal Changed once per single change, or once at the end
    /// of AddRange or of the outermost BeginUpdate and EndUpdate pair. EditorButtonCollection also
    /// relays each button's Changed, so a new Image, Visible or SuperTip reaches whatever shows the
    /// buttons.
    /// </summary>
    public enum BorderStyles { Default, NoBorder, Simple, HotFlat, UltraFlat }

    public enum ButtonPredefines { Glyph, Combo, DropDown, Close }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum SearchMode { AutoComplete }

    public enum ShowDropDown { DoubleClick, SingleClick }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        internal object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    /// <summary>A value on its way between the data and the editor; handlers may replace it.</summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        internal object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        internal object Value { get; private set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    /// <summary>A button of a button editor; a change to it is shown at once.</summary>
    public class EditorButton
    {
        private Image image;
        private bool visible = true;
        private SuperToolTip superTip;

        internal event EventHandler Changed;

        public EditorButton() : this(ButtonPredefines.Glyph)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Enabled = true;
            Width = -1;
        }

        /// <summary>
        /// The isLeft, imageLocation, shortcut, appearance and enableImageTransparency arguments
        /// are dropped, so no button goes on the left the way an IsLeft button does in DevExpress.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            this.visible = visible;
            this.image = image;
            ToolTip = toolTip;
            Tag = tag;
            this.superTip = superTip;
        }

        /// <summary>
        /// Kind, Caption, Width, Enabled and ToolTip are internal and fixed once built, whereas
        /// DevExpress makes them public and settable.
        /// </summary>
        internal ButtonPredefines Kind { get; private set; }
        internal string Caption { get; private set; }
        internal int Width { get; private set; }
        internal bool Enabled { get; private set; }
        internal string ToolTip { get; private set; }
        internal EditorButtonCollection Collection { get; set; }

        public Image Image { get { return image; } set { image = value; Raise(); } }
        public bool Visible { get { return visible; } set { visible = value; Raise(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; Raise(); } }
        public object Tag { get; set; }

        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        private void Raise()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A list that takes ranges and reports every change (a range once), so whatever shows it can follow.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        private int updates;

        internal event EventHandler Changed;

        public void AddRange(IEnumerable<T> items)
        {
            BeginUpdate();
            foreach (T item in items)
            {
                Add(item);
            }
            EndUpdate();
        }

        public void BeginUpdate()
        {
            updates++;
        }

        public void EndUpdate()
        {
            if (--updates <= 0)
            {
                updates = 0;
                Raise();
            }
        }

        protected void Raise()
        {
            if (updates == 0 && Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Raise();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Raise();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Raise();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Raise();
        }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
        protected override void InsertItem(int index, EditorButton item)
        {
            item.Collection = this;
            item.Changed += (s, e) => Raise();
            base.InsertItem(index, item);
        }
    }

    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; private set; }
        internal string Description { get; private set; }
    }

    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem>
    {
    }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// Only the field name and caption are kept; width, format, visibility, alignment and sort
        /// order are ignored, whereas DevExpress applies them to the drop-down columns.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        internal string FieldName { get; private set; }
        internal string Caption { get; private set; }
    }

    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
    {
    }
}
