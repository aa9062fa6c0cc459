using System;
using System.Runtime.InteropServices;
using System.Security; // For CodeAccessPermission
using System.Security.Permissions; // For SecurityPermission attribute
using System.Reflection;
using log4net;

namespace Dorsaren
{
    /// <summary>
    /// Activates an activation context built from "Native.&lt;assembly name&gt;.manifest" in the
    /// assembly's directory. Activation applies to the calling thread until Dispose, and
    /// deactivation belongs on that same thread.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, ComVisible(false)]
    public class RegFreeComActivationContext : IDisposable
    {
        /// <summary>
        /// The layout mirrors the Win32 ACTCTX structure. Field order must not change, because
        /// cbSize and marshalling depend on it.
        /// </summary>
        struct ACTCTX
        {
            public Int32 cbSize;
            public UInt32 dwFlags;
            public string lpSource;
            public UInt16 wProcessorArchitecture;
            public UInt16 wLangId;
            public string lpAssemblyDirectory;
            public string lpResourceName;
            public string lpApplicationName;
        }

        const Int32 ACTCTX_FLAG_LANGID_VALID = 0x002;
        const Int32 ACTCTX_FLAG_ASSEMBLY_DIRECTORY_VALID = 0x004;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        UInt32 cookie;
        static bool contextCreationSucceeded = false;

        [DllImport("Kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateActCtx(ref ACTCTX actctx);

        [DllImport("Kernel32.dll")]
        static extern bool ActivateActCtx(IntPtr hActCtx, out UInt32 lpCookie);

        [DllImport("Kernel32.dll")]
        static extern bool DeactivateActCtx(UInt32 dwFlags, UInt32 lpCookie);

        // Internal ctor to prevent a cheesy compile-time "using" statement, which comes with unwanted potential
        // thread aborts
        internal RegFreeComActivationContext()
        {
            cookie = 0;
            if (CreateActivateContext())
            {
                bool success = ActivateActCtx(hActCtx, out cookie);
                if (!success)
                {
                    // A cookie of 0 means there is nothing to deactivate.
                    cookie = 0;        // So Dispose won't call DeactivateActCtx
                }
                else
                {
                    log.Info("Activated REG FREE COM Context");
                }
            }
        }

        // Finalizer to cleanup if the client doesn't use the cheesy "using" statement
        ~RegFreeComActivationContext()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        void Dispose(bool disposing)
        {
            if (cookie != 0)
            {
                try
                {
                    // The cookie is cleared only on success, so a later Dispose call tries again.
                    bool success = DeactivateActCtx(0, cookie);
                    if (success)
                    {
                        cookie = 0;
                    }
                }
                catch
                {
                    // Swallow any exceptions
                }
            }
        }

        // Convenience method, this is recommended in MSDN and elsewhere so
        // that clients don't need to remember to dispose
        public static RegFreeComActivationContext Enable
        {
            get
            {
                // Here we could take the opportunity to lazily create the context,
                // by verifying offset and file exists, and saving off the manifest path
                // They have to pay the price of the allocation anyway though, instead
                // of leaving it to the GC, so it makes more sense to leave that to
                // client-call time for a clearer timing model
                return new RegFreeComActivationContext();
            }
        }

        private bool CreateActivateContext()
        {
            // Creation is serialized process-wide. Once it succeeds, every instance reuses the
            // static handle; after a failure, each new instance retries.
            lock (typeof (RegFreeComActivationContext))
            {
                if (!contextCreationSucceeded)
                {
                    log.Info("Creating Activation Context for REG FREE COM");

                    // First get the file name from the codebase
                    string modulePath = null;
                    // Only path discovery is asserted, just long enough to read CodeBase, and the
                    // finally block reverts it.
                    new FileIOPermission(PermissionState.None) { AllFiles = FileIOPermissionAccess.PathDiscovery }.Assert();
                    try
                    {
                        Uri uri = new Uri(this.GetType().Assembly.CodeBase);
                        modulePath = uri.LocalPath;
                    }
                    finally
                    {
                        CodeAccessPermission.RevertAssert();
                    }

                    // Now compute the manifest file name from the dll name
                    // and directory, which is the source's directory
                    String manifestPath = null;
                    String directory = null;
                    if (modulePath != null)
                    {
                        directory = System.IO.Path.GetDirectoryName(modulePath);
                        // For an assembly named "Dorsaren", this gives
                        // "Native.Dorsaren.manifest". GetFileNameWithoutExtension also drops
                        // anything after the last dot, so "A.B" gives "Native.A.manifest".
                        string manifestName = "Native." + System.IO.Path.GetFileNameWithoutExtension(this.GetType().Assembly.GetName().Name) + ".manifest";
                        manifestPath = System.IO.Path.Combine(directory, manifestName);
                    }

                    // Now that source is built, create the activation context
                    if (manifestPath != null && directory != null)
                    {
                        enableThemingActivationContext = new ACTCTX();
                        enableThemingActivationContext.cbSize = Marshal.SizeOf(typeof(ACTCTX));
                        enableThemingActivationContext.lpSource = manifestPath;
                        enableThemingActivationContext.lpAssemblyDirectory = directory;
                        // Only the assembly-directory flag is set; the zeroed language and
                        // architecture fields and the null names are ignored.
                        enableThemingActivationContext.dwFlags = ACTCTX_FLAG_ASSEMBLY_DIRECTORY_VALID;
                        enableThemingActivationContext.wProcessorArchitecture = 0;
                        enableThemingActivationContext.wLangId = 0;
                        enableThemingActivationContext.lpResourceName = null;
                        enableThemingActivationContext.lpApplicationName = null;

                        hActCtx = CreateActCtx(ref enableThemingActivationContext);
                        // CreateActCtx returns INVALID_HANDLE_VALUE (-1) on failure.
                        contextCreationSucceeded = hActCtx != new IntPtr(-1);
                        try
                        {
                            if (!contextCreationSucceeded)
                            {
                                // Win32Exception picks up the last error preserved by
                                // SetLastError. It is thrown only to be logged, and the caller
                                // just gets false.
                                throw new System.ComponentModel.Win32Exception();
                            }
                        }
                        catch (System.ComponentModel.Win32Exception ex)
                        {
                            log.Error("CreateActivationContext failed", ex);
                        }
                    }
                }
                log.InfoFormat("Created Activation Context for REG FREE COM: {0}", contextCreationSucceeded);
                return contextCreationSucceeded;
            }
        }

        private static ACTCTX enableThemingActivationContext;
        private static IntPtr hActCtx;
    }
}
