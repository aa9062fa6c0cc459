using System;

namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// Why loading from the server gave nothing; the reasons are combined. None means success,
    /// Null that nothing was set.
    /// </summary>
    [Flags]
    public enum LoadDataError
    {
        Null = 0,
        None = 1,
        NotSignedIn = 2,
        NoData = 4
    }
}
