// Stand-in for Add-in Express's ADXKeyboardShortcut (AddinExpress.MSO): a key combination ("Ctrl+Shift+T") pressed in
// a host window raises Action.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public class ADXKeyboardShortcut : Component
    {
        public ADXKeyboardShortcut(IContainer container)
        {
            container.Add(this);
        }

        public event ADXAction_EventHandler Action;

        public string ShortcutText { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }

        /// <summary>
        /// The keys ShortcutText names (Keys.None when it names none).
        /// </summary>
        internal Keys Keys
        {
            get
            {
                Keys keys = Keys.None;
                foreach (string part in (ShortcutText ?? "").Split('+'))
                {
                    string name = part.Trim();
                    Keys key;
                    if (name.Length == 0)
                        continue;
                    if (string.Equals(name, "Ctrl", StringComparison.OrdinalIgnoreCase))
                        keys |= Keys.Control;
                    else if (Enum.TryParse(name.Length == 1 && char.IsDigit(name[0]) ? "D" + name : name, true, out key))
                        keys |= key;
                    else
                        return Keys.None;
                }
                return keys;
            }
        }

        /// <summary>
        /// Raises Action when keyData is this shortcut; true when it was.
        /// </summary>
        internal bool Press(Keys keyData)
        {
            if (Keys == Keys.None || Keys != keyData || Action == null)
                return false;
            ADXAddinModule.CurrentInstance.Run(() => Action(this));
            return true;
        }
    }
}
