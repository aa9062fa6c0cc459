/*
 * Declares two private item classes for SettingsPage, each pairing a value with display text, so a
 * control that lists items by ToString shows the text while the value stays attached.
 */
using System.Management.Instrumentation;
using System.Security.Authentication;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Dorsaren.Domain;
using Dorsaren.Domain.Tagging;
using Dorsaren.Services;

namespace Dorsaren.Forms.Config
{
	public partial class SettingsPage : DevExpress.XtraEditors.XtraUserControl
	{
		#region Embedded Class: EmbeddedTaggerPositionOption
		private class EmbeddedTaggerPositionOption
		{
			public TaggerPosition Value;
			public string DisplayString = string.Empty;

			/// <summary>
			/// DisplayString starts empty, so an item whose text is never set shows as blank.
			/// </summary>
			public override string ToString()
			{
				return this.DisplayString;
			}
		}
		#endregion

		#region Embedded Class: ColorSchemes
		private class ColorSchemes
		{
			public ColorSchemeColors Value;
			public string DisplayString = string.Empty;

			public override string ToString()
			{
				return this.DisplayString;
			}
		}
		#endregion
	}
}
