using System.ComponentModel;
using System.Windows.Forms;
using Dorsaren.Model.Config;

namespace Dorsaren.Forms
{
	public partial class ServerSettings : UserControl
	{
		private ServerSettingsModel model;

		public ServerSettings()
		{
		    InitializeComponent();
		}

	    #region Public Properties

		/// <summary>
		/// Hidden keeps the designer from writing the model into InitializeComponent.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ServerSettingsModel Model
		{
			// Reading Model is not side-effect free, because each read first pushes the current
			// proxy settings into the model.
			get
			{
				// if using proxy server (and configuration) determined via DHCP or WPAD,
				// we want to update the model right here so model is up-to-date
				proxyServerSettings1.UpdateProxyConfigurationOpt();

				return model;
			}

			set
			{
				model = value;

				// server address settings
				textServerAddress.DataBindings.Clear();
				textServerAddress.DataBindings.Add( "Text", model, "ServerAddress" );

				// set up the proxy server model
				proxyServerSettings1.Model = value;
			}
		}

		#endregion
	}
}
