// Stand-in for the DevExpress text editors (DevExpress.XtraEditors TextEdit, MemoEdit, ButtonEdit,
// PopupContainerEdit, DateEdit, ComboBoxEdit, LookUpEdit): a TextBox or ComboBox inside, EditValue
// and Text are what it shows, buttons raise ButtonClick, pop-ups show in a drop-down.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor gives SetBox one WinForms control as its box and feeds what the user types or
    /// picks there to SetEditValue, but only while ShowingValue is false; ShowValueInBox writes
    /// EditValue back into that control. Text editors turn text into a value with ParseText and
    /// turn a value into text with FormatValue. The combo-based editors map EditValue to a list
    /// position. Constructors end with ApplyProperties, which carries the repository item's
    /// settings over to the box.
    /// </summary>
    public class TextEdit : EditorControl
    {
        public TextEdit() : this(new RepositoryItemTextEdit())
        {
        }

        internal TextEdit(RepositoryItemTextEdit properties) : base(properties)
        {
            CreateMaskBox();
            ApplyProperties();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        /// <summary>Typed text becomes the value at once; a date editor takes it when it is left.</summary>
        internal virtual bool CommitsWhileTyping
        {
            get { return true; }
        }

        /// <summary>Makes the text box the editor types into.</summary>
        protected virtual void CreateMaskBox()
        {
            var textBox = new TextBox();
            textBox.TextChanged += (s, e) =>
            {
                if (!ShowingValue && CommitsWhileTyping)
                {
                    SetEditValue(ParseText(textBox.Text), true);
                }
                OnTextChanged(e);
            };
            textBox.Leave += (s, e) => CommitText();
            textBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    CommitText();
                }
            };
            SetBox(textBox);
        }

        private void CommitText()
        {
            if (!CommitsWhileTyping && Box != null)
            {
                SetEditValue(ParseText(Box.Text), true);
            }
        }

        internal virtual object ParseText(string text)
        {
            return text;
        }

        internal virtual string FormatValue(object value)
        {
            return Convert.ToString(Properties.Format(this, value));
        }

        internal override void ShowValueInBox()
        {
            Box.Text = FormatValue(EditValue);
        }

        internal override void ApplyProperties()
        {
            var textBox = Box as TextBox;
            if (textBox != null)
            {
                textBox.PasswordChar = Properties.PasswordChar;
                textBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            }
            base.ApplyProperties();
            if (textBox != null && Properties.TextEditStyle == TextEditStyles.DisableTextEditor)
            {
                textBox.ReadOnly = true;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            var textBox = (TextBox)Box;
            textBox.Multiline = true;
            textBox.AcceptsReturn = true;
            textBox.WordWrap = true;
            textBox.ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : this(new RepositoryItemButtonEdit())
        {
        }

        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
        }

        public event ButtonPressedEventHandler ButtonClick;

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        internal override void OnButtonPressed(ButtonPressedEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, e);
            }
            base.OnButtonPressed(e);
        }
    }

    /// <summary>Shows its PopupControl below itself when its drop-down button is pressed.</summary>
    public class PopupContainerEdit : ButtonEdit
    {
        public PopupContainerEdit() : base(new RepositoryItemPopupContainerEdit())
        {
            Box.Click += (s, e) => ShowPopupOn(ShowDropDown.SingleClick);
            Box.DoubleClick += (s, e) => ShowPopupOn(ShowDropDown.DoubleClick);
        }

        public event CancelEventHandler QueryPopUp;
        public event ClosedEventHandler Closed;

        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        private void ShowPopupOn(ShowDropDown click)
        {
            if (Properties.ShowDropDown == click)
            {
                ShowPopup();
            }
        }

        internal override void OnButtonPressed(ButtonPressedEventArgs e)
        {
            base.OnButtonPressed(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown)
            {
                ShowPopup();
            }
        }

        private void ShowPopup()
        {
            PopupContainerControl popupControl = Properties.PopupControl;
            if (popupControl == null)
            {
                return;
            }
            var e = new CancelEventArgs();
            if (QueryPopUp != null)
            {
                QueryPopUp(this, e);
            }
            if (!e.Cancel)
            {
                PopupHost.Show(this, popupControl, () =>
                {
                    if (Closed != null)
                    {
                        Closed(this, new ClosedEventArgs());
                    }
                });
            }
        }
    }

    /// <summary>A date typed as text or picked from a calendar that its drop-down button shows.</summary>
    public class DateEdit : ButtonEdit
    {
        private readonly MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1 };

        public DateEdit() : base(new RepositoryItemDateEdit())
        {
            calendar.DateSelected += (s, e) =>
            {
                PopupHost.Close(calendar);
                DateTime = e.Start;
            };
        }

        public event EventHandler DateTimeChanged;

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        internal override bool CommitsWhileTyping
        {
            get { return false; }
        }

        internal override object ParseText(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, out date) ? (object)date : text;
        }

        internal override string FormatValue(object value)
        {
            // A date always shows as a short date here, whatever display format the properties
            // hold, while the DevExpress DateEdit formats it through its DisplayFormat.
            return value is DateTime ? ((DateTime)value).ToShortDateString() : base.FormatValue(value);
        }

        internal override void OnValueChanged()
        {
            if (DateTimeChanged != null)
            {
                DateTimeChanged(this, EventArgs.Empty);
            }
        }

        internal override void OnButtonPressed(ButtonPressedEventArgs e)
        {
            base.OnButtonPressed(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown)
            {
                calendar.SetDate(EditValue is DateTime ? DateTime : DateTime.Today);
                calendar.Size = calendar.PreferredSize;
                PopupHost.Show(this, calendar, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                calendar.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The common part of the editors that are a WinForms ComboBox inside.</summary>
    public abstract class ComboEditorControl : EditorControl
    {
        internal readonly ComboBox Combo = new ComboBox();

        internal ComboEditorControl(RepositoryItemButtonEdit properties) : base(properties)
        {
            Combo.TextChanged += (s, e) => OnTextChanged(e);
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (!ShowingValue)
                {
                    SetEditValue(SelectedValue, true);
                    OnSelectionChanged();
                }
            };
            SetBox(Combo);
        }

        internal abstract object SelectedValue { get; }

        internal virtual void OnSelectionChanged()
        {
        }
    }

    public class ComboBoxEdit : ComboEditorControl
    {
        public ComboBoxEdit() : base(new RepositoryItemComboBox())
        {
            Combo.FormattingEnabled = true;
            Combo.Format += (s, e) => e.Value = Properties.DisplayFormat.GetDisplayText(e.ListItem);
            Combo.TextChanged += (s, e) =>
            {
                if (!ShowingValue && Combo.DropDownStyle != ComboBoxStyle.DropDownList && Combo.SelectedIndex < 0)
                {
                    SetEditValue(Combo.Text, true);
                }
            };
            Combo.DropDownClosed += (s, e) =>
            {
                if (Closed != null)
                {
                    Closed(this, new ClosedEventArgs());
                }
            };
            ApplyProperties();
        }

        public event EventHandler SelectedIndexChanged;
        public event ClosedEventHandler Closed;

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        public int SelectedIndex
        {
            get { return Combo.SelectedIndex; }
            set { Combo.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return Combo.SelectedItem; }
            set { Combo.SelectedItem = value; }
        }

        internal override object SelectedValue
        {
            get { return Combo.SelectedItem; }
        }

        internal override void OnSelectionChanged()
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
            Properties.RaiseSelectedValueChanged(this, EventArgs.Empty);
        }

        internal override void ShowValueInBox()
        {
            int index = EditValue == null ? -1 : Combo.Items.IndexOf(EditValue);
            if (index < 0 && EditValue != null)
            {
                // DevExpress shows an edit value that is no item through the display format: the item that shows the
                // same text stands for it in the box.
                string text = Properties.DisplayFormat.GetDisplayText(EditValue);
                index = Combo.Items.Cast<object>().ToList().FindIndex(item => Properties.DisplayFormat.GetDisplayText(item) == text);
            }
            Combo.SelectedIndex = index;
            if (index < 0 && Combo.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                Combo.Text = Convert.ToString(EditValue);
            }
        }

        internal override void ApplyProperties()
        {
            if (Properties.Items.Count != Combo.Items.Count || !Properties.Items.SequenceEqual(Combo.Items.Cast<object>()))
            {
                WhileShowing(() =>
                {
                    Combo.Items.Clear();
                    Combo.Items.AddRange(Properties.Items.ToArray());
                });
            }
            Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            base.ApplyProperties();
        }
    }

    /// <summary>Picks a record of its DataSource by its DisplayMember; EditValue is its ValueMember.</summary>
    public class LookUpEdit : ComboEditorControl
    {
        /// <summary>
        /// The drop-down is a plain WinForms list of DisplayMember texts that completes typed text,
        /// unlike the DevExpress LookUpEdit, whose drop-down is a table of the lookup's columns
        /// with headers.
        /// </summary>
        public LookUpEdit() : base(new RepositoryItemLookUpEdit())
        {
            Combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            Combo.AutoCompleteSource = AutoCompleteSource.ListItems;
            Combo.DropDownClosed += (s, e) =>
            {
                if (CloseUp != null)
                {
                    CloseUp(this, new CloseUpEventArgs(SelectedValue));
                }
            };
            ApplyProperties();
        }

        public event CloseUpEventHandler CloseUp;

        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        internal override object SelectedValue
        {
            get { return string.IsNullOrEmpty(Combo.ValueMember) ? Combo.SelectedItem : Combo.SelectedValue; }
        }

        internal override void ShowValueInBox()
        {
            if (Combo.DataSource != null && EditValue != null && !string.IsNullOrEmpty(Combo.ValueMember))
            {
                Combo.SelectedValue = EditValue;
            }
            if (Combo.SelectedIndex < 0)
            {
                Combo.Text = Convert.ToString(EditValue);
            }
        }

        internal override void ApplyProperties()
        {
            if (Combo.DataSource != Properties.DataSource || Combo.DisplayMember != (Properties.DisplayMember ?? string.Empty) ||
                Combo.ValueMember != (Properties.ValueMember ?? string.Empty))
            {
                WhileShowing(() =>
                {
                    Combo.DataSource = null;
                    Combo.DisplayMember = Properties.DisplayMember ?? string.Empty;
                    Combo.ValueMember = Properties.ValueMember ?? string.Empty;
                    Combo.DataSource = Properties.DataSource;
                });
            }
            base.ApplyProperties();
        }
    }
}
