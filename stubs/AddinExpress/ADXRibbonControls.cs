// Stand-in for the Controls collection of Add-in Express's ribbon tabs, groups, boxes and menus (AddinExpress.MSO).
using System.Collections;
using System.Collections.Generic;

namespace AddinExpress.MSO
{
    /// <summary>
    /// Add and Clear each raise the owner's Changed, which makes the window redraw it.
    /// </summary>
    public class ADXRibbonControls : IEnumerable
    {
        readonly ADXRibbonComponent owner;
        internal readonly List<ADXRibbonComponent> List = new List<ADXRibbonComponent>();

        internal ADXRibbonControls(ADXRibbonComponent owner)
        {
            this.owner = owner;
        }

        public void Add(ADXRibbonComponent control)
        {
            List.Add(control);
            owner.OnChanged();
        }

        public void Clear()
        {
            List.Clear();
            owner.OnChanged();
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }
}
