// Stand-in for DevExpress.XtraEditors.ViewInfo, .Drawing, .Registrator and .Mask: view infos and
// painters the add-in derives from (drawing stays WinForms' own), the table of editors by name
// that lets an editor be made for a repository item, and mask settings.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseStyleControlViewInfo
    {
        internal BaseStyleControlViewInfo(Control owner)
        {
            Owner = owner;
        }

        internal Control Owner { get; private set; }
    }

    public class SimpleButtonViewInfo : BaseStyleControlViewInfo
    {
        public SimpleButtonViewInfo(SimpleButton owner) : base(owner)
        {
        }

        public virtual bool AllowAnimation
        {
            get { return true; }
        }

        /// <summary>
        /// This stub always returns an ultra-flat button painter and never consults the owner's
        /// look and feel, whereas DevExpress chooses the button painter from the look-and-feel
        /// style or the active skin.
        /// </summary>
        protected virtual Drawing.EditorButtonPainter GetButtonPainter()
        {
            return new Drawing.EditorButtonPainter(new UltraFlatButtonObjectPainter());
        }
    }

    public class CheckButtonViewInfo : SimpleButtonViewInfo
    {
        public CheckButtonViewInfo(CheckButton owner) : base(owner)
        {
        }
    }

    public class CheckEditViewInfo : BaseStyleControlViewInfo
    {
        internal CheckEditViewInfo(CheckEdit owner, bool checkPressed) : base(owner)
        {
            CheckPressed = checkPressed;
        }

        public bool CheckPressed { get; private set; }
    }

    public class TextEditViewInfo
    {
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class EditorButtonPainter
    {
        public EditorButtonPainter(ObjectPainter painter)
        {
            Painter = painter;
        }

        internal ObjectPainter Painter { get; private set; }
    }

    public class TextEditPainter
    {
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        internal string RegisterMethodName { get; private set; }
    }

    /// <summary>An editor registered by name: the editor's type and its repository item's type.</summary>
    public class EditorClassInfo
    {
        /// <summary>
        /// The viewInfoType, painter and designTimeVisible arguments are dropped here, while
        /// DevExpress keeps them on the registered editor info for building and painting the
        /// editor.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, Drawing.TextEditPainter painter, bool designTimeVisible)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
        }

        internal string Name { get; private set; }
        internal Type EditorType { get; private set; }
        internal Type PropertiesType { get; private set; }
    }

    /// <summary>Editors by name; adding a name again replaces the earlier entry.</summary>
    public class EditorClassInfoCollection : KeyedCollection<string, EditorClassInfo>
    {
        protected override string GetKeyForItem(EditorClassInfo item)
        {
            return item.Name;
        }

        protected override void InsertItem(int index, EditorClassInfo item)
        {
            if (Contains(item.Name))
            {
                Remove(item.Name);
                index = Math.Min(index, Count);
            }
            base.InsertItem(index, item);
        }

        internal EditorClassInfo Find(string name)
        {
            return name != null && Contains(name) ? this[name] : null;
        }
    }

    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();
        private readonly EditorClassInfoCollection editors = new EditorClassInfoCollection();

        public static EditorRegistrationInfo Default { get { return defaultInfo; } }

        public EditorClassInfoCollection Editors { get { return editors; } }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Only two mask types exist in this stub; DevExpress's MaskType also has Numeric, DateTime,
    /// RegEx and other kinds.
    /// </summary>
    public enum MaskType { None, DateTimeAdvancingCaret }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public MaskType MaskType { get; set; }
    }
}
