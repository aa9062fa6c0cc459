using System;
using System.ComponentModel;

namespace Dorsaren.Domain
{
    /// <summary>
    /// The binding list the domain's bindable collections are built on.
    /// </summary>
    [Serializable]
    public class BindingListView<T> : BindingList<T>
    {
    }
}
