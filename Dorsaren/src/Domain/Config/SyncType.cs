using System;

namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// Direction of a configuration or group-tags synchronization. The repositories test the
    /// uploadOnly and downloadOnly bits; sync (neither bit) downloads a clean copy and uploads a
    /// modified one, useLocal and useRemote settle a conflict for the local or the server copy.
    /// notset (the default) and none mean no synchronization.
    /// </summary>
    [Flags]
    public enum SyncType
    {
        notset = 0,
        none = 1,
        uploadOnly = 2,
        downloadOnly = 4,
        sync = 8,
        useLocal = 16,
        useRemote = 32
    }
}
