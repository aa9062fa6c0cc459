using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dorsaren.Domain;

namespace Dorsaren.Forms.ColorCombobox
{
	public partial class ColorCombobox : DevExpress.XtraEditors.XtraUserControl
	{
		#region Instance Vars
		/// <summary>
		/// Starts as Red to match the designer's image and text. Setting Red again leaves the
		/// button untouched.
		/// </summary>
		TagColor selectedColor = TagColor.Red;
		#endregion

		#region Events
		/// <summary>
		/// Thrown when the selected color changes.
		/// </summary>
		public event EventHandler ColorChanged;

		/// <summary>
		/// Raised when the color selection form opens. Use this event to hide any forms that were created using ShowDialog(),
		/// otherwise the color selection form will be hidden behind before losing focus.
		/// </summary>
		public event EventHandler DependantFormOpening;

		/// <summary>
		/// Reaised once a form which was hidden while the color selection form was open has been shown again.
		/// </summary>
		public event EventHandler DependantFormClosed;

		/// <summary>
		/// Raised when the color selection form is closed. Use this event to show any forms that were hidden when the
		/// color selction form was opened (usually this will be the same form that had to be hidden initially, see
		/// DependantFormOpening).
		/// </summary>
		public event EventHandler ColorSelectorClosed;
		#endregion

		#region Constructor
		public ColorCombobox()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the color TagColor that is currently selected.
		/// </summary>
		public TagColor SelectedColor
		{
			get
			{
				return this.selectedColor;
			}
			set
			{
				// Equal values return early, so picking the current color again raises no
				// ColorChanged.
				if (!value.Equals(this.selectedColor))
				{
					this.selectedColor = value;

					dropDownButton1.Image = TagColorConverter.ToIcon(this.selectedColor);
					dropDownButton1.Text = this.selectedColor.ToString();

					// The event args are always null, so handlers must not read them.
					if (ColorChanged != null)
						ColorChanged(this, null);
				}
			}
		}
		#endregion

		#region Event Handlers
		private void dropDownButton1_Click(object sender, EventArgs e)
		{
			// Bring up the popup so that the user can select a color.
			this.ShowPopup();			
		}

		private void dropDownButton1_ArrowButtonClick(object sender, EventArgs e)
		{
			this.ShowPopup();
		}

		private void popup_Closed(object sender, EventArgs e)
		{
			// DependantFormClosed always fires before ColorSelectorClosed.
			this.OnDependantFormClosed();
			this.OnColorSelectorClosed();
		}
		#endregion

		#region Helper Methods
		private void ShowPopup()
		{
			ColorComboboxPopup popup = new ColorComboboxPopup();
			// In screen coordinates, one pixel below the control's bottom edge.
			popup.Location = this.PointToScreen(new Point(0, this.Height + 1));
			popup.SelectedColor = this.SelectedColor;

			// Fire an event which indicates that our dependant form is now opening.
			this.OnDependantFormOpening();

			// Subscribe to specific events from teh popup.
			popup.ColorSelected += new EventHandler(popup_ColorSelected);
			popup.Closed += new EventHandler(popup_Closed);

			// DependantFormOpening has already fired, so listeners can hide dialog forms before
			// the popup appears.
			popup.Show();

			// Ater the click is over, the button will remain in a "depressed" state. We need to do a manual reset on this.
			ResetButton(this.dropDownButton1);
		}

		private void OnDependantFormOpening()
		{
			if (DependantFormOpening != null)
				DependantFormOpening(this, null);
		}

		private void OnDependantFormClosed()
		{
			if (DependantFormClosed != null)
				DependantFormClosed(this, null);
		}

		private void OnColorSelectorClosed()
		{
			if (ColorSelectorClosed != null)
				ColorSelectorClosed(this, null);
		}

		private void popup_ColorSelected(object sender, EventArgs e)
		{
			// Assumes only a ColorComboboxPopup raises this event.
			TagColor selectedColor = (sender as ColorComboboxPopup).SelectedColor;
			// Goes through the property so the icon, the text and ColorChanged follow the choice.
			this.SelectedColor = selectedColor;
		}

		private void ResetButton(DevExpress.XtraEditors.SimpleButton button)
		{
			// Casting to object forces a reference comparison.
			if ((object)button == null) return;

			button.Refresh();
		}
		#endregion
	}
}
