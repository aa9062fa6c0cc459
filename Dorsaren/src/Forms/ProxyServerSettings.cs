/*
 * Edits the proxy part of a ServerSettingsModel: a radio group picks auto-detect, no proxy or
 * manual, and four text boxes bind to the manual address, port, user name and password. Assigning
 * Model binds the boxes and selects the matching radio item. Any later selection change, every
 * read of Model and each UpdateProxyConfigurationOpt call write the radio choice back into the
 * model. Model must be assigned before any of these runs, because they use the field without a
 * null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using Dorsaren.Model.Config;
using Dorsaren.Domain;

namespace Dorsaren.Forms
{
    public partial class ProxyServerSettings : DevExpress.XtraEditors.XtraUserControl
    {
        #region Properties

        /// <summary>
        /// Written by the radio handler, by the Model getter and by UpdateProxyConfigurationOpt.
        /// </summary>
        private Dorsaren.Model.Config.ServerSettingsModel model;

        /// <summary>
        /// Only the fill-docked background panel's color changes.
        /// </summary>
        public Color BackPanelColor
        {
            get
            {
                return this.panelControlBackground.BackColor;
            }
            set
            {
                this.panelControlBackground.BackColor = value;
            }
        }

        #endregion
        
        #region Constructor
        public ProxyServerSettings()
        {
            InitializeComponent();

            this.radioGroup_ProxyOptions.SelectedIndexChanged += new EventHandler(radioGroup_ProxyOptions_SelectedIndexChanged);
            this.textProxyAddress.Validating += new CancelEventHandler(textProxyAddress_Validating);
        }
        #endregion

        /// <summary>
        /// Hidden so the form designer writes no assignment of this property into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dorsaren.Model.Config.ServerSettingsModel Model
        {
            get
            {
                // Copies the on-screen choice first, so the returned model always matches the
                // radio group.
                model.ProxyConfigOption = GetCurrentProxyConfigurationOpt();
                return this.model;
            }
            set
            {
                // Each assignment replaces the bindings on the text boxes; the old ones are cleared
                // first, since Add throws for an already bound Text property.
                model = value;
                this.textProxyAddress.DataBindings.Clear();
                this.textProxyPort.DataBindings.Clear();
                this.textProxyUsername.DataBindings.Clear();
                this.textProxyPassword.DataBindings.Clear();
                this.textProxyAddress.DataBindings.Add("Text", model, "ProxyAddress");
                this.textProxyPort.DataBindings.Add("Text", model, "ProxyPort");
                this.textProxyUsername.DataBindings.Add("Text", model, "ProxyUserName");
                this.textProxyPassword.DataBindings.Add("Text", model, "ProxyPassword");
                // A changed SelectedIndex raises SelectedIndexChanged, which writes the option
                // back and enables or disables the manual panel.
                SetProxyOptionRadioGroup(model.ProxyConfigOption);
            }
        }

        /// <summary>
        /// Lets a caller sync the option without reading Model.
        /// </summary>
        public void UpdateProxyConfigurationOpt()
        {
            model.ProxyConfigOption = GetCurrentProxyConfigurationOpt();
        }
        
        //Clumbsy, but out of the radio group by design.
        private ProxyConfigurationOption GetCurrentProxyConfigurationOpt()
        {
            // SelectedIndex is -1 when no item is chosen.
            int selectedIdx = this.radioGroup_ProxyOptions.SelectedIndex;
            if (selectedIdx < 0)
            {
                return ProxyConfigurationOption.Null;
            }

            DevExpress.XtraEditors.Controls.RadioGroupItem radioItem = this.radioGroup_ProxyOptions.Properties.Items[selectedIdx];

            if (radioItem != null)
            {
                // Matches the item values set in InitializeComponent rather than the captions, so
                // an unknown value gives Null.
                if (radioItem.Value.Equals("Manual"))
                {
                    return Domain.ProxyConfigurationOption.Manual;
                }
                else if (radioItem.Value.Equals("AutoDetect"))
                {
                    return Domain.ProxyConfigurationOption.AutoDetect;
                }
                else if (radioItem.Value.Equals("NoProxy"))
                {
                    return Domain.ProxyConfigurationOption.NoProxy;
                }
            }
            return ProxyConfigurationOption.Null;
        }

        //Clumbsy, but out of the radio group by design.
        private void SetProxyOptionRadioGroup(ProxyConfigurationOption opt)
        {
            // Indexes follow the item order in InitializeComponent: AutoDetect 0, NoProxy 1,
            // Manual 2. Null and any other value leave the current selection as it is.
            switch (opt)
            {
                case ProxyConfigurationOption.AutoDetect:
                    this.radioGroup_ProxyOptions.SelectedIndex = 0;
                    break;
                case ProxyConfigurationOption.NoProxy:
                    this.radioGroup_ProxyOptions.SelectedIndex = 1;
                    break;
                case ProxyConfigurationOption.Manual:
                    this.radioGroup_ProxyOptions.SelectedIndex = 2;
                    break;
            }
        }


        #region event handlers
        void radioGroup_ProxyOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProxyConfigurationOption pconf = GetCurrentProxyConfigurationOpt();
            model.ProxyConfigOption = pconf;
            // Only Manual enables the panel holding the address, port, user name and password
            // boxes.
            if (pconf == ProxyConfigurationOption.Manual)
            {
                this.panelProxySettings.Enabled = true;
            }
            else
            {
                this.panelProxySettings.Enabled = false;
            }
        }

        void textProxyAddress_Validating(object sender, CancelEventArgs e)
        {
            ProxyConfigurationOption pconf = GetCurrentProxyConfigurationOpt();

            // With Manual chosen and "   " typed, Trim yields an empty string, so the error text
            // shows and Cancel keeps focus in the box. Under AutoDetect or NoProxy any text
            // passes.
            if (pconf == ProxyConfigurationOption.Manual && String.IsNullOrEmpty(this.textProxyAddress.Text.Trim()))
            {
                this.textProxyAddress.ErrorText = Dorsaren.Properties.Resources.EM_Login_InvalidProxyAddress;
                e.Cancel = true;
            }
        }
        #endregion
    }
}
