/*
 * Keeps two flags, Installed and Running, and opens one of two web pages through the shell
 * depending on which flag is false.
 */
using System.Diagnostics;

namespace Dorsaren.Domain.Search
{
	public class WdsInstallState
	{

		public const string MicrosoftWdsUrl = "http://www.tagvendor.example/support/need-wds.html";
		public const string DorsarenWdsUrl = "http://www.tagvendor.example/support/wds-state.html";

		public bool Installed { get; set; }
		public bool Running { get; set; }

		public bool Available {
			get { return Installed && Running;  }
		}

		/// <summary>
		/// Installed is checked first, so when neither flag is set only the first page opens; when
		/// Available is true nothing opens.
		/// </summary>
		public void ShowWarningPage()
		{
			if (!Installed)
			{
				Process.Start(MicrosoftWdsUrl);
			}
			else if (!Running)
			{
				Process.Start(DorsarenWdsUrl);
			}
		}
	}
}
