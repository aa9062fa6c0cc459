// Stand-in for DevExpress.XtraEditors.Repository: the settings of an editor, kept apart from it so
// that one set can be shared by the cells of a grid or tree column and copied into the editor that
// edits a cell (CreateEditor).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        // Not copied by Assign: they belong to this item alone.
        [NonSerialized] private int updates;
        [NonSerialized] private bool changedWhileUpdating;
        [NonSerialized] internal EventHandler Changed;

        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly AppearanceObject appearanceFocused = new AppearanceObject();
        private readonly AppearanceObject appearanceDisabled = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private BorderStyles borderStyle;
        private bool readOnly;

        public RepositoryItem()
        {
            // Only Appearance is wired to OnChanged in this stub, so changes to AppearanceFocused,
            // AppearanceDisabled or LookAndFeel raise no Changed, unlike DevExpress, where a
            // change to any of them is reported as a property change.
            appearance.Changed += (s, e) => OnChanged();
            AutoHeight = true;
            AllowFocused = true;
        }

        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;

        /// <summary>The registered name of the editor these settings are for.</summary>
        public virtual string EditorTypeName
        {
            get { return DefaultEditorType.Name; }
        }

        internal virtual Type DefaultEditorType
        {
            get { return typeof(TextEdit); }
        }

        public AppearanceObject Appearance { get { return appearance; } }
        public AppearanceObject AppearanceFocused { get { return appearanceFocused; } }
        public AppearanceObject AppearanceDisabled { get { return appearanceDisabled; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        /// <summary>
        /// AutoHeight, AllowFocused, Name and the other auto-properties here, such as
        /// AllowNullInput or PopupSizeable, raise no Changed when set, unlike DevExpress, where
        /// property setters report the change.
        /// </summary>
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get; set; }
        public string Name { get; set; }
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnChanged(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }

        /// <summary>
        /// Takes over the settings and event handlers of another item: every field of the classes
        /// both items share.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                if (!type.IsInstanceOfType(item))
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsNotSerialized && !field.IsInitOnly)
                    {
                        field.SetValue(this, field.GetValue(item));
                    }
                }
            }
            CopyParts(item);
            OnChanged();
        }

        /// <summary>Copies the settings objects an item keeps for its whole life.</summary>
        internal virtual void CopyParts(RepositoryItem item)
        {
            CopyAppearance(item.appearance, appearance);
            CopyAppearance(item.appearanceFocused, appearanceFocused);
            CopyAppearance(item.appearanceDisabled, appearanceDisabled);
        }

        /// <summary>
        /// Only BackColor, ForeColor and Font are carried over here, whereas DevExpress's
        /// appearance copy also takes border color, text options, gradients and the options flags.
        /// </summary>
        internal static void CopyAppearance(AppearanceObject from, AppearanceObject to)
        {
            to.BackColor = from.BackColor;
            to.ForeColor = from.ForeColor;
            to.Font = from.Font;
        }

        /// <summary>An editor for these settings: the registered one, else the one they belong to.</summary>
        internal EditorControl CreateEditor()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors.Find(EditorTypeName);
            var editor = (EditorControl)Activator.CreateInstance(info != null ? info.EditorType : DefaultEditorType);
            editor.Properties.Assign(this);
            return editor;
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
                if (changedWhileUpdating)
                {
                    OnChanged();
                }
            }
        }

        internal void OnChanged()
        {
            changedWhileUpdating = updates > 0;
            if (updates == 0 && Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        internal void RaiseClick(object editor, EventArgs e)
        {
            if (Click != null)
            {
                Click(editor, e);
            }
        }

        internal void RaiseKeyDown(object editor, KeyEventArgs e)
        {
            if (KeyDown != null)
            {
                KeyDown(editor, e);
            }
        }

        internal void RaiseKeyPress(object editor, KeyPressEventArgs e)
        {
            if (KeyPress != null)
            {
                KeyPress(editor, e);
            }
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;
        private TextEditStyles textEditStyle;

        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;

        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnChanged(); } }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnChanged(); } }

        /// <summary>The value as the editor shows it for editing (FormatEditValue handlers may change it).</summary>
        internal object Format(object editor, object value)
        {
            var e = new ConvertEditValueEventArgs(value);
            if (FormatEditValue != null)
            {
                FormatEditValue(editor, e);
            }
            return e.Value;
        }

        /// <summary>The edited value as it goes back to the data (ParseEditValue handlers may change it).</summary>
        internal object Parse(object editor, object value)
        {
            var e = new ConvertEditValueEventArgs(value);
            if (ParseEditValue != null)
            {
                ParseEditValue(editor, e);
            }
            return e.Value;
        }

        /// <summary>The text a value is shown with outside editing (CustomDisplayText handlers may change it).</summary>
        internal string GetDisplayText(object sender, object value, string text)
        {
            var e = new CustomDisplayTextEventArgs(value, text);
            if (CustomDisplayText != null)
            {
                CustomDisplayText(sender, e);
            }
            return e.DisplayText;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        internal override Type DefaultEditorType { get { return typeof(MemoEdit); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();

        public RepositoryItemButtonEdit()
        {
            buttons.Changed += (s, e) => OnChanged();
        }

        public event ButtonPressedEventHandler ButtonClick;

        internal override Type DefaultEditorType { get { return typeof(ButtonEdit); } }

        public EditorButtonCollection Buttons { get { return buttons; } }

        internal override void CopyParts(RepositoryItem item)
        {
            base.CopyParts(item);
            buttons.Clear();
            buttons.AddRange(((RepositoryItemButtonEdit)item).buttons);
        }

        internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(editor, e);
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
        private readonly FormatInfo displayFormat = new FormatInfo();

        public RepositoryItemComboBox()
        {
            items.Changed += (s, e) => OnChanged();
        }

        public event EventHandler SelectedValueChanged;

        internal override Type DefaultEditorType { get { return typeof(ComboBoxEdit); } }

        public ComboBoxItemCollection Items { get { return items; } }
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool PopupSizeable { get; set; }
        public ShowDropDown ShowDropDown { get; set; }

        internal override void CopyParts(RepositoryItem item)
        {
            base.CopyParts(item);
            var source = (RepositoryItemComboBox)item;
            items.Clear();
            items.AddRange(source.items);
            displayFormat.Format = source.displayFormat.Format;
            displayFormat.FormatString = source.displayFormat.FormatString;
            displayFormat.FormatType = source.displayFormat.FormatType;
        }

        internal void RaiseSelectedValueChanged(object editor, EventArgs e)
        {
            if (SelectedValueChanged != null)
            {
                SelectedValueChanged(editor, e);
            }
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        internal override Type DefaultEditorType { get { return typeof(PopupContainerEdit); } }

        public PopupContainerControl PopupControl { get; set; }
        public bool PopupSizeable { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public bool ShowPopupCloseButton { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// The mask and VistaTimeProperties are readonly fields that CopyParts never copies, so
        /// Assign leaves them as they were, whereas DevExpress's Assign copies the mask settings.
        /// </summary>
        private readonly MaskProperties mask = new MaskProperties();
        private readonly RepositoryItemButtonEdit vistaTimeProperties = new RepositoryItemButtonEdit();

        internal override Type DefaultEditorType { get { return typeof(DateEdit); } }

        public MaskProperties Mask { get { return mask; } }
        public RepositoryItemButtonEdit VistaTimeProperties { get { return vistaTimeProperties; } }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
        private object dataSource;
        private string displayMember;
        private string valueMember;

        internal override Type DefaultEditorType { get { return typeof(LookUpEdit); } }

        public LookUpColumnInfoCollection Columns { get { return columns; } }
        public object DataSource { get { return dataSource; } set { dataSource = value; OnChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; OnChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; OnChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public int DropDownRows { get; set; }
        public string NullText { get; set; }
        public SearchMode SearchMode { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private readonly MaskProperties mask = new MaskProperties();
        private decimal increment = 1;
        private bool isFloatValue = true;
        private decimal maxValue;
        private decimal minValue;

        internal override Type DefaultEditorType { get { return typeof(SpinEdit); } }

        public MaskProperties Mask { get { return mask; } }
        public decimal Increment { get { return increment; } set { increment = value; OnChanged(); } }
        public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; OnChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnChanged(); } }
        public decimal MinValue { get { return minValue; } set { minValue = value; OnChanged(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        internal override Type DefaultEditorType { get { return typeof(CheckEdit); } }

        public bool AutoWidth { get; set; }
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        internal override Type DefaultEditorType { get { return typeof(PictureEdit); } }

        public bool ShowMenu { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();

        public RepositoryItemRadioGroup()
        {
            items.Changed += (s, e) => OnChanged();
        }

        internal override Type DefaultEditorType { get { return typeof(RadioGroup); } }

        public RadioGroupItemCollection Items { get { return items; } }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int maximum = 10;

        internal override Type DefaultEditorType { get { return typeof(TrackBarControl); } }

        public int Maximum { get { return maximum; } set { maximum = value; OnChanged(); } }
    }

    public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar
    {
        internal override Type DefaultEditorType { get { return typeof(RangeTrackBarControl); } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int maximum = 100;
        private int step = 10;

        internal override Type DefaultEditorType { get { return typeof(ProgressBarControl); } }

        public int Maximum { get { return maximum; } set { maximum = value; OnChanged(); } }
        public int Step { get { return step; } set { step = value; OnChanged(); } }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar
    {
        internal override Type DefaultEditorType { get { return typeof(MarqueeProgressBarControl); } }
    }

    public class RepositoryItemCollection : NotifyingCollection<RepositoryItem>
    {
    }

    /// <summary>The two ends of a range track bar.</summary>
    public class TrackBarRange
    {
        public TrackBarRange(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; private set; }
        public int Maximum { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as TrackBarRange;
            return other != null && other.Minimum == Minimum && other.Maximum == Maximum;
        }

        public override int GetHashCode()
        {
            return Minimum * 397 ^ Maximum;
        }
    }
}
