using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Dorsaren.Domain;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace Dorsaren.Forms
{
    public partial class TagTextBoxSelectorPopupForm : Form
    {
        #region Initialization

        public TagTextBoxSelector carrierControl;
        private int _width;
        private int _heigth;

        public TagTextBoxSelectorPopupForm(TagTextBoxSelector CarrierControl)
        {
            InitializeComponent();
            carrierControl = CarrierControl;
            // Undocked at the origin so the sizes set in code are the ones used.
            suggestionsBox.Dock = DockStyle.None;
            suggestionsBox.Location = new Point(0, 0);
            suggestionsBox.Click += new EventHandler(suggestionsBox_Click);
            Closing += new CancelEventHandler(TagTextBoxSelectorPopupForm_Closing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }





        #endregion Initialization

        #region Properties
        /// <summary>
        /// Свойство метод раотает для того чтобы форма не становилась активной.  в результате каретка остается в актуальном месте. 
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            // The popup never takes activation, so the caret stays in the text box.
            get { return true; }
        }

        /// <summary>
        /// При наведении на список подсказок курсора мыши, происходит распознование курсора мыши это позволяет выделить пункт подсказки который был указан курсором
        /// </summary>
        public event EventHandler SuggestionsMouseEnter
        {
            add
            {
                suggestionsBox.MouseEnter += value;
            }
            remove
            {
                suggestionsBox.MouseEnter -= value;
            }
        }

        /// <summary>
        /// При выводе курсора мыши за границы списка подсказок, происходит распознование курсора мыши это позволяет убрать выделение с пункта подсказки
        /// </summary>
        public event EventHandler SuggestionsMouseLeave
        {
            add
            {
                suggestionsBox.MouseLeave += value;
            }
            remove
            {
                suggestionsBox.MouseLeave -= value;
            }
        }
        #endregion Properties

        #region Event handling

        /// <summary>
        /// Перед закрытием формы необходимо передать фокус контролу TagTextBoxSelector
        ///  это позволяет отделить пользователю сделал он вывод формы с помощью закрытия окна или путем выбора подсказки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TagTextBoxSelectorPopupForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Focus goes back to the text box before the popup closes, so typing continues there.
            carrierControl.Focus();
        }

        private void suggestionsBox_Click(object sender, EventArgs e)
        {
            // A mouse click acts exactly like Enter: insert and close.
            SuggestionsNavigate(Keys.Enter);
        }
        #endregion Event handling

        #region Methods
        /// <summary>
        /// Метод выполняет инициализацию формы контейнера подсказок
        /// </summary>
        public void Init()
        {
            // Manual start position so the Left/Top set from the caret are not overridden.
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Метод отображает форму подсказок 
        /// </summary>
        /// <param name="xCharPosition">Отображает индекс символа текста, контрол TagTextBox указываемый слева от котоорого и отображается форма подсказок</param>
        public void Show(int xCharPosition)
        {
            ResizeFormToContents();
            SetShowingCoordinates(xCharPosition);
            if (!Visible)
            {
                if (carrierControl.Parent != null)
                {
                    // First show only: the list is owned by the text box, and the first item is
                    // selected. Without a parent, nothing is preselected.
                    // Mono's Form gives the keyboard focus to a form as it shows it, ShowWithoutActivation or not
                    // (Windows leaves it where it is): shown disabled, the list has nothing that takes the focus.
                    Enabled = false;
                    Show(carrierControl); // Для того чтобы курсор не терял фокус необходимо использовать Show(Control)
                    Enabled = true;
                    selectFirstElement();
                }
                else
                {
                    Show();
                } 
            }
            else
            {
                // Already visible: an existing selection is kept, and the first item is selected
                // only when none is.
                ensureItemSelected(); //Выделяет первый элемент в списке подсказок
            }
        }

        /// <summary>
        /// Метод выполняет навигацию в контроле подсказок
        /// </summary>
        /// <param name="keyPressed">Тип (с помощью перечисления keys) клавиши которая была нажата</param>
        /// <returns></returns>
        public bool SuggestionsNavigate(Keys keyPressed)
        {
            switch (keyPressed)
            {
                case Keys.Tab:
                case Keys.Enter:
                        // Tab and Enter both insert the selection; with an empty list SelectedItem
                        // can be null. Hidden, not closed: Mono's Form.Close gives the focus to the active
                        // window's active control again, which takes it out of a box nested in panes (Windows
                        // leaves the focus alone as a window that does not have it closes).
                        carrierControl.InsertSuggestion(suggestionsBox.SelectedItem);
                        Hide();
                    return true;
                case Keys.Up:
                    selectPrev(); return true;
                case Keys.Down:
                    selectNext(); return true;
                // False lets the caller handle every other key itself.
                default: return false;
            }
        }

        private void ensureItemSelected()
        {
            if (suggestionsBox != null && suggestionsBox.Items.Count > 0 && suggestionsBox.SelectedIndex == -1)
                suggestionsBox.SelectedIndex = 0;
        }

        private void selectFirstElement()
        {
            if (suggestionsBox.Items.Count > 0)
                suggestionsBox.SelectedIndex = 0;
        }


        private void selectPrev()
        {
            // Up from the first item wraps to the last.
            if (suggestionsBox.SelectedIndex <= 0)
                suggestionsBox.SelectedIndex = suggestionsBox.Items.Count - 1;
            else
                suggestionsBox.SelectedIndex = suggestionsBox.SelectedIndex - 1;
        }

        private void selectNext()
        {
            // Down from the last item wraps to the first.
            if (suggestionsBox.Items.Count == 0)
                return;
            if (suggestionsBox.SelectedIndex == suggestionsBox.Items.Count - 1)
                suggestionsBox.SelectedIndex = 0;
            else
                suggestionsBox.SelectedIndex = suggestionsBox.SelectedIndex + 1;
        }

        /// <summary>
        /// Метод расчитывает координаты отображения контрола подсказок
        /// </summary>
        /// <param name="xCharPosition">Индекс символа текста, контрол TagTextBox указываемый слева от котоорого и отображается форма подсказок</param>
        private void SetShowingCoordinates(int xCharPosition)
        {
            var posUnderCaret = carrierControl.GetPositionFromCharIndex(xCharPosition);
            // A 1 px gap separates the popup from the text box. Left/Bottom are parent-relative,
            // so they are converted to screen coordinates only when a parent exists.
            Point bottomLeft = new Point(carrierControl.Left, carrierControl.Bottom + 1); 
            Point topLeft = new Point(carrierControl.Left, carrierControl.Top - 1); 
            Control parent = carrierControl.Parent;
            if (parent != null)
            {
                bottomLeft = parent.PointToScreen(bottomLeft);
                topLeft = parent.PointToScreen(topLeft);
            }
            //определяем размер рабочей области экрана
            Rectangle ScreenArea = Screen.PrimaryScreen.WorkingArea; 
            // Below the box if the popup's bottom stays within the primary working-area height.
            // Otherwise above if it fits. Otherwise pinned to the top. With the box bottom at
            // screen Y 900, Height 150 and area 1040: 1050 > 1040, so it goes above.
            if (Height + bottomLeft.Y <= ScreenArea.Height)
            {
                // Shifted right by the caret's x offset so the list starts under the typed
                // character.
                Left = bottomLeft.X + posUnderCaret.X;
                Top = bottomLeft.Y;
            }
            else
            {
                if (topLeft.Y - Height > 0)
                {
                    Left = topLeft.X + posUnderCaret.X;
                    Top = topLeft.Y - Height;
                }
                else
                {
                    Left = topLeft.X + posUnderCaret.X;
                    Top = 0;
                }
            }
        }

        /// <summary>
        /// Метод изменяет размер контрола формы подсказок под контент
        /// </summary>
        private void ResizeFormToContents()
        {
            if (suggestionsBox.Items.Count > 0)
            {
                // The longest item is chosen by character count, not measured pixels. With a
                // proportional font, a shorter string may actually render wider.
                int i = FindLongestItem();
                int widthTemp = 0;
                // Only a TagSuggestion is measured. Any other item type leaves the size unchanged.
                if (suggestionsBox.Items[i] is TagSuggestion)
                {
                    TagSuggestion item = suggestionsBox.Items[i] as TagSuggestion;
                    var dimentions = TextRenderer.MeasureText(item.DisplayName, suggestionsBox.Font);
                    // Text width gets 4 px and text height 1 px of slack. The list height is item
                    // height × count + 2; a 60×13 px name with 5 items gives items of 14 px and a
                    // list of 72 px.
                    widthTemp = dimentions.Width + 4;
                    int heigthTemp = dimentions.Height + 1;
                    int heightCalculated = heigthTemp * suggestionsBox.Items.Count + 2;
                    suggestionsBox.ItemHeight = heigthTemp;
                    int heigthTempUser = GetUserHeightFromConfiguration();
                    int a = heightCalculated;
                    int b = 0;
                    // Height is capped at the configured height, and only then is the width
                    // increased by 20 px. With a cap of 100 and a computed 142, the form is 100 px
                    // high and 20 px wider than the text.
                    if (heightCalculated > heigthTempUser)
                    {
                        a = heigthTempUser; 
                        b = 20;
                    } 
                    // Size is also stored in _width/_heigth because OnLoad applies it again on
                    // first show, which would otherwise keep the designer size of 106×50.
                    Height = a;
                    _heigth = a;
                    suggestionsBox.Height = a;
                    Width = widthTemp + b;
                    _width = widthTemp + b;
                    suggestionsBox.Width = widthTemp + b;
                }
            }
        }

        /// <summary>
        /// Метод распознует строку списка подсказок, которая имеет наибольшую длинну
        /// </summary>
        /// <returns>индекс строки списка подсказок, которая имеет наибольшую длинну</returns>
        private int FindLongestItem()
        {
            int i = 0;
            // With zero or one item this returns 0. On equal lengths the earliest index is kept.
            if (suggestionsBox.Items != null && suggestionsBox.Items.Count  > 1)
            {
                // Each item is cast to TagSuggestion. A non-TagSuggestion item makes the cast null
                // and throws on DisplayName.
                int maxString = (suggestionsBox.Items[0] as TagSuggestion).DisplayName.Length;
                for (int j = 1; j < suggestionsBox.Items.Count; j++)
                {
                    int maxTemp = (suggestionsBox.Items[j] as TagSuggestion).DisplayName.Length;
                    if (maxTemp > maxString)
                    {
                        maxString = maxTemp;
                        i = j;
                    }
                }
            }
            return i;
        }

        private int GetUserHeightFromConfiguration()
        {
            ApplicationConfiguration ConfigInstance = ApplicationConfiguration.GetInstance();
            return ConfigInstance.TaggerSuggestionsHeight;
        }
 
        protected override void OnLoad(EventArgs e)
        {
            this.Size = new Size(_width, _heigth);
            suggestionsBox.Size = new Size(_width, _heigth);
            base.OnLoad(e);
        }



        #endregion

        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);





    }
}
