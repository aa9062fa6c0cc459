/*
 * Turns the colour scheme name in ApplicationConfiguration into DevExpress panel appearances and
 * plain Color values. Every public static method reads the setting again on each call and switches
 * on "Silver" and "Green". Any other value, including null, falls through to the blue palette; the
 * 26-pixel image method uses an orange image instead. The colours live in private static fields
 * grouped by scheme, plus a few shared gray and fore colours. Nothing is cached, so a scheme
 * change affects only later calls. Panels that are already styled keep their colours until one of
 * these methods runs on them again.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace Dorsaren.Domain
{
	public class ColorScheme
	{												
		/// <summary>
		/// Besides serving as the Green border, this is the border for the shared gray variants in
		/// ApplyColorToGradientPanel and ApplyColorToFlatPanel, whatever the scheme.
		/// </summary>
		private static Color greenBorderColor = Color.DarkGray;

		/// <summary>
		/// Each "...Color"/"...Color2" pair becomes Appearance.BackColor and BackColor2, the two
		/// ends of the panel gradient.
		/// </summary>
		private static Color greenGradientBackColor = Color.FromArgb(245,245,150);
        private static Color greenGradientBackColor2 = Color.FromArgb( 210, 220, 50 );
        private static Color greenGradientHeaderBackColor = Color.WhiteSmoke;
        private static Color greenGradientHeaderBackColor2 = Color.White;

        private static Color greenBackColor = Color.FromArgb( 245, 247, 249 );
        private static Color greenLightControlBackColor = Color.FromArgb( 250, 250, 250 );
        private static Color greenFlatPanelBackColor = Color.FromArgb(235,235,235);
        private static Color greenHeaderBackColor = Color.WhiteSmoke;
		private static Color greenTitleForeColor =  Color.Black;
		private static Color greenFormBackgroundColor = Color.White;
		private static Color greenFormBackgroundColor2 = Color.GhostWhite;

        /// <summary>
        /// This is the default border, used whenever the scheme is neither "Silver" nor "Green".
        /// </summary>
        private static Color blueBorderColor = Color.FromArgb( 101, 147, 207 );
        private static Color blueFlatPanelBackColor = Color.FromArgb( 235, 242, 255 );
        
        private static Color blueGradientBackColor = Color.FromArgb(235,242,255);
        /// <summary>
        /// This colour is reused as the border of blue flat panels in ApplyColorToFlatPanel, in
        /// place of blueBorderColor.
        /// </summary>
        private static Color blueGradientBackColor2 = Color.FromArgb( 177, 211, 255 );
        private static Color blueGradientHeaderBackColor = Color.FromArgb( 245, 250, 255 );
        private static Color blueGradientHeaderBackColor2 = Color.White;

        private static Color blueBackColor = Color.FromArgb( 235, 242, 255 );
        private static Color blueLightControlBackColor = Color.FromArgb( 248, 250, 252 );
        private static Color blueHeaderBackColor = Color.FromArgb( 245, 250, 255 );
        private static Color blueTitleForeColor = Color.FromArgb( 21, 66, 139 );
        private static Color blueFormBackgroundColor = Color.White;
        private static Color blueFormBackgroundColor2 = Color.FromArgb( 245, 250, 255 );

        private static Color silverBorderColor = Color.FromArgb( 165, 172, 181 );
        private static Color silverFlatPanelBackColor = Color.FromArgb( 233, 237, 241 );

        private static Color silverGradientBackColor = Color.FromArgb( 238, 242, 246 );
        private static Color silverGradientBackColor2 = Color.FromArgb( 220, 225, 232 );
        private static Color silverGradientHeaderBackColor = Color.FromArgb( 244, 245, 246 );
        private static Color silverGradientHeaderBackColor2 = Color.FromArgb( 242, 244, 246 );

        private static Color silverLightControlBackColor = Color.FromArgb( 249, 250, 251 );
        private static Color silverBackColor = Color.FromArgb( 244, 245, 246 );

        private static Color silverHeaderBackColor = Color.FromArgb( 249, 251, 253 );
        private static Color silverTitleForeColor = Color.FromArgb( 32, 40, 48 );
        /// <summary>
        /// Both silver form colours are equal, (242, 244, 246), so a Silver background panel shows
        /// no visible gradient.
        /// </summary>
        private static Color silverFormBackgroundColor = Color.FromArgb( 242, 244, 246 );
        private static Color silverFormBackgroundColor2 = Color.FromArgb( 242, 244, 246 );
        /// <summary>
        /// Only Silver has its own non-title fore colour; Green and the default share
        /// controlForeColor.
        /// </summary>
        private static Color silverControlForeColor = Color.FromArgb( 44, 48, 52 );


		/// <summary>
		/// These are used only when a caller passes useGreyInsteadOfColor.
		/// </summary>
		private static Color commonGrayGradientBackColor = Color.FromArgb(245,245,245);
		private static Color commonGrayGradientBackColor2 = Color.Gainsboro;
        private static Color commonGrayFlatPanelBackColor = Color.FromArgb(235,235,235);

		private static Color controlForeColor = Color.FromArgb(32,32,32);

        /// <summary>
        /// Set image, border color and appearance, for a panel that has a height of 26 (which is the standard panel
        /// height for gradient panels)
        /// </summary>
        public static void ApplyBackgroundImageForPanelHeight26(PanelControl panel)
        {
            // A null or unknown scheme name matches no case and lands in default.
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            String colorAndStyleScheme = config.ColorScheme;
            switch (colorAndStyleScheme)
            {
                case "Silver":
                    panel.Appearance.Image = Properties.Resources.SilverGradientBackground2x26;
                    // Only panels that already have a border are switched to HotFlat and
                    // recoloured. A NoBorder panel keeps no border and gets only the image. The
                    // other panel methods follow the same rule.
                    if (panel.BorderStyle != BorderStyles.NoBorder)
                    {
                        panel.BorderStyle = BorderStyles.HotFlat;
                        panel.Appearance.BorderColor = silverBorderColor;
                    }
                    break;
                case "Green":
                    panel.Appearance.Image = Properties.Resources.GreenPlasticBackground2x26;
                    if (panel.BorderStyle != BorderStyles.NoBorder)
                    {
                        panel.BorderStyle = BorderStyles.HotFlat;
                        panel.Appearance.BorderColor = greenBorderColor;
                    }
                    break;
                default:
                    // The default scheme pairs an orange image with the blue border colour.
                    panel.Appearance.Image = Properties.Resources.OrangeGlareBg1x26;
                    if (panel.BorderStyle != BorderStyles.NoBorder)
                    {
                        panel.BorderStyle = BorderStyles.HotFlat;
                        panel.Appearance.BorderColor = blueBorderColor;
                    }
                    break;
            }
        }

        

        /// <summary>
        /// Apply color to the background panel, which is the parent panel control for all other panel controls
        /// </summary>
        public static void ApplyColorToFormBackgroundPanel(PanelControl panel)
        {
            // Unlike the other panel methods, this one sets the border colour without checking or
            // changing BorderStyle.
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            String colorAndStyleScheme = config.ColorScheme;
            switch (colorAndStyleScheme)
            {
                case "Silver":
                    panel.Appearance.BackColor = silverFormBackgroundColor;
                    panel.Appearance.BackColor2 = silverFormBackgroundColor2;
                    panel.Appearance.BorderColor = silverBorderColor;
                    break;
                case "Green":
                    panel.Appearance.BackColor = greenFormBackgroundColor;
                    panel.Appearance.BackColor2 = greenFormBackgroundColor2;
                    panel.Appearance.BorderColor = greenBorderColor;
                    break;
                default:
                    panel.Appearance.BackColor = blueFormBackgroundColor;
                    panel.Appearance.BackColor2 = blueFormBackgroundColor2;
                    panel.Appearance.BorderColor = blueBorderColor;
                    break;
            }
        }

        


        /// <summary>
        /// Apply color to the gradient panel controls that are NOT of type header.
        /// </summary>
		public static void ApplyColorToGradientPanel( PanelControl panel, bool useGreyInsteadOfColor )
		{
			ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
			// BorderStyle is adjusted before the colour choice, so it applies to both the gray and
			// the scheme branches.
			if ( panel.BorderStyle != BorderStyles.NoBorder )
			{
				panel.BorderStyle = BorderStyles.HotFlat;
			}
			// The gray branch ignores the scheme entirely, even Silver, unlike
			// ApplyColorToFlatPanel.
			if ( useGreyInsteadOfColor )
			{
				panel.Appearance.BackColor = commonGrayGradientBackColor;
				panel.Appearance.BackColor2 = commonGrayGradientBackColor2;
				panel.Appearance.BorderColor = greenBorderColor;
			}
			else
			{
				String colorAndStyleScheme = config.ColorScheme;
				switch ( colorAndStyleScheme )
				{
                    case "Silver":
                        panel.Appearance.BackColor = silverGradientBackColor;
                        panel.Appearance.BackColor2 = silverGradientBackColor2;
                        panel.Appearance.BorderColor = silverBorderColor;
                        break;
					case "Green":
						panel.Appearance.BackColor = greenGradientBackColor;
						panel.Appearance.BackColor2 = greenGradientBackColor2;
						panel.Appearance.BorderColor = greenBorderColor;
						break;
					default:
						panel.Appearance.BackColor = blueGradientBackColor;
						panel.Appearance.BackColor2 = blueGradientBackColor2;
						panel.Appearance.BorderColor = blueBorderColor;
						break;
				}
			}
		}

        /// <summary>
        /// Apply color to the gradient header panels that have non gradient backcolor and backcolor2 scheme.
        /// </summary>
        public static void ApplyColorToNonGradientHeaderPanel(PanelControl panel)
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            if (panel.BorderStyle != BorderStyles.NoBorder)
            {
                panel.BorderStyle = BorderStyles.HotFlat;
            }

                // BackColor and BackColor2 are set to the same value, so the header shows one flat
                // colour even if its gradient mode is on.
                String colorAndStyleScheme = config.ColorScheme;
                switch (colorAndStyleScheme)
                {
                    case "Silver":
                        panel.Appearance.BackColor = silverHeaderBackColor;
                        panel.Appearance.BackColor2 = silverHeaderBackColor;
                        panel.Appearance.BorderColor = silverBorderColor;
                        break;
                    case "Green":
                        panel.Appearance.BackColor = greenHeaderBackColor;
                        panel.Appearance.BackColor2 = greenHeaderBackColor;
                        panel.Appearance.BorderColor = greenBorderColor;
                        break;
                    default:
                        panel.Appearance.BackColor = blueHeaderBackColor;
                        panel.Appearance.BackColor2 = blueHeaderBackColor;
                        panel.Appearance.BorderColor = blueBorderColor;
                        break;
                }
        }

        /// <summary>
        /// Apply color to the gradient header panels that have gradient backcolor and backcolor2 scheme.
        /// </summary>
		public static void ApplyColorToGradientHeaderPanel(PanelControl panel)
		{
			ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
			if (panel.BorderStyle != BorderStyles.NoBorder )
			{
				panel.BorderStyle = BorderStyles.HotFlat;
			}
			
			// Here the two colours differ; for example, Silver goes from (244, 245, 246) to (242,
			// 244, 246).
			String colorAndStyleScheme = config.ColorScheme;
			switch ( colorAndStyleScheme )
			{
                case "Silver":
                    panel.Appearance.BackColor = silverGradientHeaderBackColor;
                    panel.Appearance.BackColor2 = silverGradientHeaderBackColor2;
                    panel.Appearance.BorderColor = silverBorderColor;
                    break;
				case "Green":
					panel.Appearance.BackColor = greenGradientHeaderBackColor;
					panel.Appearance.BackColor2 = greenGradientHeaderBackColor2;
					panel.Appearance.BorderColor = greenBorderColor;
					break;
				default:
					panel.Appearance.BackColor = blueGradientHeaderBackColor;
					panel.Appearance.BackColor2 = blueGradientHeaderBackColor2;
					panel.Appearance.BorderColor = blueBorderColor;
					break;
			}
		}

        /// <summary>
        /// Apply color to the flat panel controls that are NOT of type header.
        /// </summary>
        public static void ApplyColorToFlatPanel(PanelControl panel, bool useGreyInsteadOfColor)
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            if (panel.BorderStyle != BorderStyles.NoBorder)
            {
                panel.BorderStyle = BorderStyles.HotFlat;
            }
            // Silver is excluded from the gray option. With Silver and useGreyInsteadOfColor true,
            // the switch below gives silverFlatPanelBackColor (233, 237, 241) instead of the
            // common gray (235, 235, 235).
            if (useGreyInsteadOfColor && config.ColorScheme != "Silver")
            {
                panel.Appearance.BackColor = commonGrayFlatPanelBackColor;
                panel.Appearance.BackColor2 = commonGrayFlatPanelBackColor;
                panel.Appearance.BorderColor = greenBorderColor;
            }
            else
            {
                String colorAndStyleScheme = config.ColorScheme;
                switch (colorAndStyleScheme)
                {
                    case "Silver":
                        panel.Appearance.BackColor = silverFlatPanelBackColor;
                        panel.Appearance.BackColor2 = silverFlatPanelBackColor;
                        panel.Appearance.BorderColor = silverBorderColor;
                        break;
                    case "Green":
                        panel.Appearance.BackColor = greenFlatPanelBackColor;
                        panel.Appearance.BackColor2 = greenFlatPanelBackColor;
                        panel.Appearance.BorderColor = greenBorderColor;
                        break;
                    default:
                        panel.Appearance.BackColor = blueFlatPanelBackColor;
                        panel.Appearance.BackColor2 = blueFlatPanelBackColor;
                        // Blue flat panels take their border from blueGradientBackColor2, (177,
                        // 211, 255), rather than blueBorderColor, (101, 147, 207).
                        panel.Appearance.BorderColor = blueGradientBackColor2;
                        break;
                }
            }
        }


        /// <summary>
        /// Get the light backcolor for the label or text field based on the color scheme.
        /// </summary>
        public static Color GetBackColor()
        {
			// These getters return a Color value and never touch a control, so callers apply the
			// result themselves.
			ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
			String colorAndStyleScheme = config.ColorScheme;
			switch ( colorAndStyleScheme )
			{
                case "Silver":
                    return silverBackColor;
				case "Green":
					return greenBackColor;
				default:
					return blueBackColor;
			}

		}

        /// <summary>
        /// Get the flat panel's backcolor for the label or text field based on the color scheme.
        /// </summary>
        public static Color GetFlatPanelBackColor()
        {
            // This returns the same colour the flat panel methods set as BackColor, so a label or
            // text field can blend into a coloured flat panel.
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            String colorAndStyleScheme = config.ColorScheme;
            switch (colorAndStyleScheme)
            {
                case "Silver":
                    return silverFlatPanelBackColor;
                case "Green":
                    return greenFlatPanelBackColor;
                default:
                    return blueFlatPanelBackColor;
            }

        }

        /// <summary>
        /// Get the super light backcolor for the label or text field based on the color scheme.
        /// </summary>
        public static Color GetLightBackColor()
        {
			// For example, Silver returns (249, 250, 251), slightly lighter than GetBackColor's
			// (244, 245, 246).
			ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
			
			String colorAndStyleScheme = config.ColorScheme;
			switch ( colorAndStyleScheme )
			{
                case "Silver":
                    return silverLightControlBackColor;
				case "Green":
					return greenLightControlBackColor;
				default:
					return blueLightControlBackColor;
			}
		}


        public static Color GetBorderColor()
        {
			// This matches the border colour the panel methods set, except for blue flat panels,
			// which use blueGradientBackColor2.
			ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
			String colorAndStyleScheme = config.ColorScheme;
			switch ( colorAndStyleScheme )
			{
                case "Silver":
                    return silverBorderColor;
				case "Green":
					return greenBorderColor;
				default:
					return blueBorderColor;
			}
		}


        /// <summary>
        /// Get the foreground color for title labels or other controls based on the color scheme.
        /// </summary>
        public static Color GetForeColor(bool title)
        {
			ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
			// When title is true, each of the three schemes has its own title colour. When it is
			// false, only Silver differs from the shared controlForeColor, (32, 32, 32).
			if ( title ) 
			{
				String colorAndStyleScheme = config.ColorScheme;
				switch ( colorAndStyleScheme )
				{
                    case "Silver":
                        return silverTitleForeColor;
					case "Green":
						return greenTitleForeColor;
					default:
						return blueTitleForeColor;
				}
			}
			else
			{
                // Green falls into default here, because there is no green-specific control fore
                // colour.
                switch (config.ColorScheme)
                {
                    case "Silver":
                        return silverControlForeColor;
                    default:
                        return controlForeColor;
                }
			}
		}
	}
}
