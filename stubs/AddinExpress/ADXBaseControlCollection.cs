// Stand-in for Add-in Express's ADXBaseControlCollection (AddinExpress.MSO): the controls of a command bar, popup or
// context menu.
using System;
using System.Collections;
using System.Collections.Generic;

namespace AddinExpress.MSO
{
    public class ADXBaseControlCollection : IEnumerable
    {
        readonly Action changed;
        internal readonly List<ADXCommandBarControl> List = new List<ADXCommandBarControl>();

        internal ADXBaseControlCollection(Action changed)
        {
            this.changed = changed;
        }

        public int Count { get { return List.Count; } }

        public object this[int index] { get { return List[index]; } }

        public ADXCommandBarControl Add(ADXCommandBarControl control)
        {
            List.Add(control);
            changed();
            return control;
        }

        /// <summary>
        /// Makes a control of that type (a button, popup or advanced control) at the end of the bar.
        /// </summary>
        public ADXCommandBarControl Add(Type controlType, string controlTag = null, int before = 0, int id = 0, bool temporary = false)
        {
            ADXCommandBarControl control = (ADXCommandBarControl)Activator.CreateInstance(controlType);
            control.ControlTag = controlTag ?? control.ControlTag;
            control.Temporary = temporary;
            return Add(control);
        }

        public void Remove(object control)
        {
            List.Remove((ADXCommandBarControl)control);
            changed();
        }

        public IEnumerator GetEnumerator()
        {
            return new List<ADXCommandBarControl>(List).GetEnumerator();
        }
    }
}
