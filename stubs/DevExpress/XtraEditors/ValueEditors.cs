// Stand-in for the DevExpress value editors (DevExpress.XtraEditors CheckEdit, SpinEdit, PictureEdit,
// RadioGroup, TrackBarControl, RangeTrackBarControl, ProgressBarControl, MarqueeProgressBarControl):
// each a WinForms control of the same kind inside, its value kept in EditValue.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor puts a starting editValue in place and sends its inner control's change event to
    /// SetEditValue unless ShowingValue is set. The spin, track and progress editors clamp
    /// EditValue into the control's range only when they show it: with a track Maximum of 10, a
    /// Value of 15 stays 15 in EditValue while the thumb sits at 10.
    /// </summary>
    public class CheckEdit : EditorControl
    {
        private readonly CheckBox check = new CheckBox();
        private bool pressed;

        public CheckEdit() : base(new RepositoryItemCheckEdit())
        {
            editValue = false;
            check.CheckedChanged += (s, e) =>
            {
                if (!ShowingValue)
                {
                    SetEditValue(check.Checked, true);
                }
            };
            check.MouseDown += (s, e) => pressed = true;
            check.MouseUp += (s, e) => pressed = false;
            SetBox(check);
            ApplyProperties();
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public CheckEditViewInfo GetViewInfo()
        {
            return new CheckEditViewInfo(this, pressed);
        }

        internal override void OnValueChanged()
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
        }

        internal override void ShowValueInBox()
        {
            check.Checked = Checked;
        }

        internal override void ApplyProperties()
        {
            if (Properties.Caption != null)
            {
                check.Text = Properties.Caption;
            }
            base.ApplyProperties();
        }
    }

    public class SpinEdit : EditorControl
    {
        private readonly NumericUpDown spin = new NumericUpDown();

        public SpinEdit() : base(new RepositoryItemSpinEdit())
        {
            editValue = 0m;
            spin.ValueChanged += (s, e) =>
            {
                if (!ShowingValue)
                {
                    SetEditValue(spin.Value, true);
                }
            };
            SetBox(spin);
            ApplyProperties();
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        internal override void ShowValueInBox()
        {
            decimal value = EditValue == null ? 0m : Convert.ToDecimal(EditValue);
            spin.Value = Math.Max(spin.Minimum, Math.Min(spin.Maximum, value));
        }

        internal override void ApplyProperties()
        {
            // Both limits 0 means no limits.
            bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
            spin.Minimum = limited ? Properties.MinValue : decimal.MinValue;
            spin.Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
            spin.Increment = Properties.Increment;
            spin.DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            base.ApplyProperties();
        }
    }

    public class PictureEdit : EditorControl
    {
        private readonly PictureBox picture = new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage };

        public PictureEdit() : base(new RepositoryItemPictureEdit())
        {
            SetBox(picture);
            ApplyProperties();
        }

        public new RepositoryItemPictureEdit Properties
        {
            get { return (RepositoryItemPictureEdit)base.Properties; }
        }

        public Image Image
        {
            get { return EditValue as Image; }
            set { EditValue = value; }
        }

        internal override void ShowValueInBox()
        {
            picture.Image = Image;
        }
    }

    /// <summary>One radio button per item, stacked where the height has room, else side by side.</summary>
    public class RadioGroup : EditorControl
    {
        private readonly Panel panel = new Panel();
        private int selectedIndex = -1;
        private bool choosing;

        public RadioGroup() : base(new RepositoryItemRadioGroup())
        {
            panel.Resize += (s, e) => LayoutButtons();
            SetBox(panel);
            ApplyProperties();
        }

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        /// <summary>
        /// The chosen item; -1 clears the choice. Kept apart from EditValue, since items may share a value (e.g. none).
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value >= -1 && value < Properties.Items.Count)
                {
                    choosing = true;
                    try
                    {
                        EditValue = value < 0 ? null : Properties.Items[value].Value;
                    }
                    finally
                    {
                        choosing = false;
                    }
                    Choose(value);
                }
            }
        }

        private void Choose(int index)
        {
            if (selectedIndex != index)
            {
                selectedIndex = index;
                ShowValue();
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        private int IndexOfValue(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(Properties.Items[i].Value, value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Chooses the item of the new value, unless the chosen item already has that value.</summary>
        internal override void OnValueChanged()
        {
            if (!choosing && (selectedIndex < 0 || selectedIndex >= Properties.Items.Count || !Equals(Properties.Items[selectedIndex].Value, EditValue)))
            {
                Choose(IndexOfValue(EditValue));
            }
        }

        internal override void ShowValueInBox()
        {
            int index = SelectedIndex;
            foreach (RadioButton button in panel.Controls)
            {
                button.Checked = (int)button.Tag == index;
            }
        }

        internal override void ApplyProperties()
        {
            if (panel.Controls.Count != Properties.Items.Count
                || !panel.Controls.Cast<Control>().Select(c => c.Text).SequenceEqual(Properties.Items.Select(i => i.Description)))
            {
                while (panel.Controls.Count > 0)
                {
                    panel.Controls[0].Dispose();
                }
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    var button = new RadioButton { Text = Properties.Items[i].Description, Tag = i, AutoSize = false };
                    int index = i;
                    button.CheckedChanged += (s, e) =>
                    {
                        if (!ShowingValue && button.Checked)
                        {
                            SelectedIndex = index;
                        }
                    };
                    button.Click += (s, e) => OnClick(e);
                    panel.Controls.Add(button);
                }
                LayoutButtons();
                // New items: the value's item is chosen, as the designer's value was set before them (no change event).
                selectedIndex = IndexOfValue(EditValue);
            }
            base.ApplyProperties();
        }

        /// <summary>
        /// Placement here depends only on the height: stacked when every line fits, otherwise all
        /// on one line. DevExpress instead lays the items out in the number of columns its
        /// properties give.
        /// </summary>
        private void LayoutButtons()
        {
            int count = panel.Controls.Count;
            if (count == 0)
            {
                return;
            }
            int lineHeight = Math.Max(Font.Height + 4, 17);
            bool stacked = panel.ClientSize.Height >= count * lineHeight;
            for (int i = 0; i < count; i++)
            {
                panel.Controls[i].Bounds = stacked
                    ? new Rectangle(2, i * panel.ClientSize.Height / count, panel.ClientSize.Width - 4, lineHeight)
                    : new Rectangle(i * panel.ClientSize.Width / count, 0, panel.ClientSize.Width / count, panel.ClientSize.Height);
            }
        }
    }

    public class TrackBarControl : EditorControl
    {
        private readonly TrackBar track = new TrackBar { TickStyle = TickStyle.BottomRight };

        public TrackBarControl() : base(new RepositoryItemTrackBar())
        {
            editValue = 0;
            track.ValueChanged += (s, e) =>
            {
                if (!ShowingValue)
                {
                    SetEditValue(track.Value, true);
                }
            };
            SetBox(track);
            ApplyProperties();
        }

        public event EventHandler ValueChanged;

        public new RepositoryItemTrackBar Properties
        {
            get { return (RepositoryItemTrackBar)base.Properties; }
        }

        public int Value
        {
            get { return Convert.ToInt32(EditValue ?? 0); }
            set { EditValue = value; }
        }

        internal override void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        internal override void ShowValueInBox()
        {
            track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, Value));
        }

        internal override void ApplyProperties()
        {
            // Only the maximum is taken from the properties, so the track's minimum stays at the
            // WinForms default of 0, unlike DevExpress, which also applies the properties'
            // Minimum.
            track.Maximum = Properties.Maximum;
            base.ApplyProperties();
        }
    }

    /// <summary>Two track bars, one for each end of the range.</summary>
    public class RangeTrackBarControl : EditorControl
    {
        private readonly TrackBar lower = new TrackBar { TickStyle = TickStyle.None, Dock = DockStyle.Top, AutoSize = false };
        private readonly TrackBar upper = new TrackBar { TickStyle = TickStyle.None, Dock = DockStyle.Fill, AutoSize = false };

        public RangeTrackBarControl() : base(new RepositoryItemRangeTrackBar())
        {
            var panel = new Panel();
            panel.Controls.Add(upper);
            panel.Controls.Add(lower);
            panel.Resize += (s, e) => lower.Height = panel.Height / 2;
            EventHandler moved = (s, e) =>
            {
                if (!ShowingValue)
                {
                    // The two bars are separate, and either thumb may pass the other, so the range
                    // is built from the smaller and the larger value. In DevExpress both thumbs
                    // share one track.
                    SetEditValue(new TrackBarRange(Math.Min(lower.Value, upper.Value), Math.Max(lower.Value, upper.Value)), true);
                }
            };
            lower.ValueChanged += moved;
            upper.ValueChanged += moved;
            foreach (var track in new[] { lower, upper })
            {
                track.KeyDown += (s, e) => OnKeyDown(e);
            }
            SetBox(panel);
            ApplyProperties();
        }

        public event EventHandler ValueChanged;

        public new RepositoryItemRangeTrackBar Properties
        {
            get { return (RepositoryItemRangeTrackBar)base.Properties; }
        }

        public TrackBarRange Value
        {
            get { return EditValue as TrackBarRange ?? new TrackBarRange(0, 0); }
            set { EditValue = value; }
        }

        internal override void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        internal override void ShowValueInBox()
        {
            lower.Value = Math.Max(0, Math.Min(lower.Maximum, Value.Minimum));
            upper.Value = Math.Max(0, Math.Min(upper.Maximum, Value.Maximum));
        }

        internal override void ApplyProperties()
        {
            lower.Maximum = Properties.Maximum;
            upper.Maximum = Properties.Maximum;
            base.ApplyProperties();
        }
    }

    public class ProgressBarControl : EditorControl
    {
        private readonly ProgressBar bar = new ProgressBar();

        public ProgressBarControl() : this(new RepositoryItemProgressBar())
        {
        }

        internal ProgressBarControl(RepositoryItemProgressBar properties) : base(properties)
        {
            editValue = 0;
            SetBox(bar);
            ApplyProperties();
        }

        public new RepositoryItemProgressBar Properties
        {
            get { return (RepositoryItemProgressBar)base.Properties; }
        }

        internal ProgressBar Bar { get { return bar; } }

        public int Position
        {
            get { return Convert.ToInt32(EditValue ?? 0); }
            // The lower bound is fixed at 0 here, whereas the DevExpress progress bar clamps to
            // its properties' Minimum.
            set { EditValue = Math.Max(0, Math.Min(Properties.Maximum, value)); }
        }

        public void PerformStep()
        {
            Position += Properties.Step;
        }

        internal override void ShowValueInBox()
        {
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
        }

        internal override void ApplyProperties()
        {
            bar.Maximum = Properties.Maximum;
            bar.Step = Properties.Step;
            base.ApplyProperties();
        }
    }

    public class MarqueeProgressBarControl : ProgressBarControl
    {
        public MarqueeProgressBarControl() : base(new RepositoryItemMarqueeProgressBar())
        {
            Bar.Style = ProgressBarStyle.Marquee;
        }

        public new RepositoryItemMarqueeProgressBar Properties
        {
            get { return (RepositoryItemMarqueeProgressBar)base.Properties; }
        }
    }
}
