// Stand-in for DevExpress.LookAndFeel, DevExpress.Skins and DevExpress.UserSkins: look-and-feel and
// skin settings are kept and change nothing; the controls draw as WinForms draws them.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003 }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>Forms keep the window frame of the system; there are no skins to enable.</summary>
        public static void EnableFormSkins()
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class OfficeSkins
    {
        /// <summary>The skins are not drawn, so there is nothing to register.</summary>
        public static void Register()
        {
        }
    }
}
