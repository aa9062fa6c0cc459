/*
 * Lets the user limit a search by date, either by typing or picking dates in two date editors or
 * by dragging a two-handled slider whose positions stand for preset periods back from today, and
 * writes the chosen bounds into a DateTimeSearchModel. Moving the slider fills the date editors,
 * and changes in the editors push StartDate and EndDate into the model, with DateTime.MinValue
 * written for an empty editor. A radio group switches between Any, which clears every input, and
 * In Range, which any date change selects. Pressing Return in any input sets the model's
 * RefreshSearch flag, and the model's ClearSearch event resets the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using Dorsaren.Model.Search;

namespace Dorsaren.Forms.Search
{
    public partial class SearchByDateTime : UserControl
    {
        /// <summary>
        /// Set through Model. The edit and key handlers use it without a null check, so it must be
        /// assigned before the user interacts with the control.
        /// </summary>
        private DateTimeSearchModel model;
        public SearchByDateTime()
        {
            InitializeComponent();
            labelControlDateRange.ForeColor = Domain.ColorScheme.GetForeColor(false);
            labelControlTo.ForeColor = labelControlDateRange.ForeColor;
            radioGroupTime.ForeColor = labelControlDateRange.ForeColor;
            // The Silver scheme uses the flat panel background, and any other scheme name falls
            // back to the light background.
            if (ApplicationConfiguration.GetInstance().ColorScheme == "Silver")
            {
                BackColor = Domain.ColorScheme.GetFlatPanelBackColor();
            }
            else
            {
                BackColor = Domain.ColorScheme.GetLightBackColor();
            }
        }

        /// <summary>
        /// Gets and sets the model associated with user interaction. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTimeSearchModel Model
        {
            get { return model; }
            set { 
                model = value; 
                if (model != null)
                {
                    // Subscribing here lets a clear raised on the model reset this control's
                    // inputs. Assigning null only stores null and subscribes nothing.
                    model.ClearSearch+=new SearchCriteriaModelClearSearchHandler(model_ClearSearch);
                }
            }
        }

        private void model_ClearSearch(EventArgs e)
        {
            // Resetting the slider may fill both editors with today's date through its
            // ValueChanged handler. Blanking the editors after that leaves them empty, and index 0
            // puts the radio group back on Any.
            resetRangeControl(); 
            dateEditTo.EditValue = string.Empty;
            dateEditFrom.EditValue = string.Empty;
            radioGroupTime.SelectedIndex = 0;
        }

        private void dateEditTo_EditValueChanged(object sender, EventArgs e)
        {
            // A null or blank editor writes DateTime.MinValue to the model. Otherwise the shown
            // value is turned into text and parsed back into a DateTime.
            if (dateEditTo.EditValue != null && !String.IsNullOrEmpty(dateEditTo.EditValue.ToString()))
            {
                DateTime newDate = DateTime.Parse(dateEditTo.EditValue.ToString());
                model.EndDate = newDate;
            }
            else
            {
                model.EndDate = DateTime.MinValue;
            }
        }

        private void dateEditFrom_EditValueChanged(object sender, EventArgs e)
        {
            // Same mapping as the To editor, but it fills StartDate.
            if (dateEditFrom.EditValue != null && !String.IsNullOrEmpty(dateEditFrom.EditValue.ToString()))
            {
                DateTime newDate = DateTime.Parse(dateEditFrom.EditValue.ToString());
                model.StartDate = newDate;
            }
            else
            {
                model.StartDate = DateTime.MinValue;
            }
        }

        private void dateEditTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Return asks the model to run the search again through its RefreshSearch flag. Other
            // keys are ignored here.
            if (e.KeyCode.Equals(Keys.Return))
            {
                model.RefreshSearch = true;
            }
        }

        private void dateEditFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                model.RefreshSearch = true;
            }
        }

        private void rangeTrackBarControlDate_ValueChanged(object sender, EventArgs e)
        {
            RangeTrackBarControlDateSetup();
        }

        private void RangeTrackBarControlDateSetup()
        {
            // The lower handle chooses the start and the upper handle chooses the end, each
            // counted back from today. Position 8 is today and 7 is a week ago; 6 to 3 are 1, 3, 6
            // and 9 months back; 2 and 1 are one and two years back; any other value, such as 0,
            // means no limit.
            int maxValue = rangeTrackBarControlDate.Value.Maximum;
            int minValue = rangeTrackBarControlDate.Value.Minimum;
            string lblRangeDatesFromText;
            string lblRangeDatesToText;
            DateTime startDate;
            DateTime endDate;
            // Hidden because the range label shows the whole span as one phrase. The button-click
            // and Any handlers show it again.
            labelControlTo.Visible = false;

            // For example, handles at 5 and 8 give a start three months before today and an end of
            // today, and the label reads "Last 3 months to Today".
            switch (minValue)
            {
                //Today
                case 8:
                    lblRangeDatesFromText = "Today";
                    startDate = DateTime.Today;
                    break;
                //Last Week
                case 7:
                    lblRangeDatesFromText = "Last week";
                    startDate = DateTime.Today.AddDays(-7);
                    break;
                //Last Month
                case 6:
                    lblRangeDatesFromText = "Last month";
                    startDate = DateTime.Today.AddMonths(-1);
                    break;
                //Last 3 Months
                case 5:
                    lblRangeDatesFromText = "Last 3 months";
                    startDate = DateTime.Today.AddMonths(-3);
                    break;
                //Last 6 Months
                case 4:
                    lblRangeDatesFromText = "Last 6 months";
                    startDate = DateTime.Today.AddMonths(-6);
                    break;
                //Last 9 Months
                case 3:
                    lblRangeDatesFromText = "Last 9 months";
                    startDate = DateTime.Today.AddMonths(-9);
                    break;
                //Last Year
                case 2:
                    lblRangeDatesFromText = "Last year";
                    startDate = DateTime.Today.AddYears(-1);
                    break;
                //Last 2 years
                case 1:
                    lblRangeDatesFromText = "Last 2 years";
                    startDate = DateTime.Today.AddYears(-2);
                    break;
                default:
                    lblRangeDatesFromText = "No limit";
                    // This date is never written to the editor when the handle is at 0, because
                    // that case blanks the editor further down.
                    startDate = Convert.ToDateTime("1/1/1000");
                    break;
            }

            switch (maxValue)
            {
                //Today
                case 8:
                    lblRangeDatesToText = "Today";
                    endDate = DateTime.Today;
                    break;
                //Last Week
                case 7:
                    lblRangeDatesToText = "last week";
                    endDate = DateTime.Today.AddDays(-7);
                    break;
                //Last Month
                case 6:
                    lblRangeDatesToText = "last month";
                    endDate = DateTime.Today.AddMonths(-1);
                    break;
                //Last 3 Months
                case 5:
                    lblRangeDatesToText = "last 3 months";
                    endDate = DateTime.Today.AddMonths(-3);
                    break;
                //Last 6 Months
                case 4:
                    lblRangeDatesToText = "last 6 months";
                    endDate = DateTime.Today.AddMonths(-6);
                    break;
                //Last 9 Months
                case 3:
                    lblRangeDatesToText = "last 9 months";
                    endDate = DateTime.Today.AddMonths(-9);
                    break;
                //Last Year
                case 2:
                    lblRangeDatesToText = "last year";
                    endDate = DateTime.Today.AddYears(-1);
                    break;
                //Last 2 years
                case 1:
                    lblRangeDatesToText = "last 2 years";
                    endDate = DateTime.Today.AddYears(-2);
 
                    break;
                default:
                    lblRangeDatesToText = "no limit";
                    endDate = Convert.ToDateTime("1/1/1000");
                    break;
            }

            // Two handles at today collapse to a single "Today" rather than "Today to Today".
            if (minValue == 8 && maxValue == 8)
            {
                labelControlDateRange.Text = "Today";
            }
            else
            {
                labelControlDateRange.Text = lblRangeDatesFromText + " to " + lblRangeDatesToText;
            }
            // Position 0 blanks the editor, which makes its EditValueChanged handler write
            // DateTime.MinValue to the model. Any other position sets a real date, and its change
            // events store that date in the model and select In Range.
            if (minValue == 0)
            {
                dateEditFrom.EditValue = "";
            }
            else
            {
                dateEditFrom.DateTime = startDate;
            }

            if (maxValue == 0)
            {
                dateEditTo.EditValue = "";
            }
            else
            {
                dateEditTo.DateTime = endDate;
            }
            
        }

        private void dateEditFrom_DateTimeChanged(object sender, EventArgs e)
        {
            // Any change of date moves the radio group from Any to In Range, so the selection
            // matches the range being used.
            if(radioGroupTime.SelectedIndex == 0) 
            {
                radioGroupTime.SelectedIndex = 1;
            }
        }

        private void dateEditTo_DateTimeChanged(object sender, EventArgs e)
        {
            if (radioGroupTime.SelectedIndex == 0)
            {
                radioGroupTime.SelectedIndex = 1;
            }
        }

        private void dateEditFrom_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Resetting the slider can run RangeTrackBarControlDateSetup, which hides the To label
            // and writes a range phrase. The two lines after it must come after the reset to bring
            // back the manual From and To labels.
            resetRangeControl();
            labelControlDateRange.Text = "From:";
            labelControlTo.Visible = true;
        }

        private void resetRangeControl()
        {
            // Both handles at 8 mean today to today, which is also the slider's starting position.
            rangeTrackBarControlDate.Value = new TrackBarRange(8, 8);
        }
        private void dateEditTo_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            resetRangeControl();
            labelControlDateRange.Text = "From:";
            labelControlTo.Visible = true;
        }

        private void radioGroupTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a switch to Any does any work: it restores the manual labels and clears the
            // inputs through model_ClearSearch. That method ignores its argument, so null is
            // passed.
            if (radioGroupTime.SelectedIndex == 0)
            {
                labelControlDateRange.Text = "From:";
                labelControlTo.Visible = true;
                this.model_ClearSearch(null);
            }
        }

        private void rangeTrackBarControlDate_KeyDown(object sender, KeyEventArgs e)
        {
            // Return on the slider starts the search again, the same as in the date editors.
            if (e.KeyCode.Equals(Keys.Return))
            {
                model.RefreshSearch = true;
            }
        }

        private void radioGroupTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                model.RefreshSearch = true;
            }
        }

        private void dateEditFrom_Enter(object sender, EventArgs e)
        {
            // Entering an empty editor fills in today's date as a starting point. That raises
            // DateTimeChanged, which selects In Range.
            if( Convert.ToString(dateEditFrom.EditValue) == string.Empty )
            {
                dateEditFrom.DateTime = DateTime.Today;
            }
        }

        private void dateEditTo_Enter(object sender, EventArgs e)
        {
            // Fills in today's date the same way as the From editor.
            if (Convert.ToString(dateEditTo.EditValue) == string.Empty)
            {
                dateEditTo.DateTime = DateTime.Today;
            }
        }
    }
}
