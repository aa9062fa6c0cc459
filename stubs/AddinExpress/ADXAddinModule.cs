// Stand-in for Add-in Express's ADXAddinModule (AddinExpress.MSO): the add-in's module, the component the host loads.
// It is connected to the Outlook stand-in's Application made before it (Application.Current). A host program raises
// the module's events with RaiseAddinInitialize, RaiseOnRibbonBeforeCreate, RaiseAddinStartupComplete,
// RaiseAddinBeginShutdown and RaiseAddinFinalize.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public class ADXAddinModule : Component
    {
        static ADXAddinModule currentInstance;
        readonly Application host;

        public ADXAddinModule()
        {
            currentInstance = this;
            host = Application.Current;
            HostUi.Attach(this);
        }

        public static ADXAddinModule CurrentInstance { get { return currentInstance; } }

        public event EventHandler AddinInitialize;
        public event EventHandler AddinStartupComplete;
        public event EventHandler AddinBeginShutdown;
        public event EventHandler AddinFinalize;
        public event ADXRibbonBeforeCreate_EventHandler OnRibbonBeforeCreate;
        public event ADXError_EventHandler OnError;

        public string AddinName { get; set; }

        public string Description { get; set; }

        public bool DisplayAlerts { get; set; }

        public bool HandleShortcuts { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }

        public object HostApplication { get { return host; } }

        public string HostVersion { get { return host == null ? "14.0.0.0" : host.Version; } }

        public OfficeColorScheme OfficeColorScheme { get { return OfficeColorScheme.Blue; } }

        /// <summary>
        /// The module's key under HKEY_CURRENT_USER, named after its ProgId.
        /// </summary>
        public string RegistryKey
        {
            get
            {
                ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ProgIdAttribute));
                return @"Software\" + (progId == null ? GetType().FullName : progId.Value);
            }
        }

        public virtual IContainer GetContainer()
        {
            return null;
        }

        /// <summary>
        /// COM registration of an add-in: the stand-in host loads the module directly, so there is nothing to write.
        /// </summary>
        public static void ADXRegister(Type t)
        {
        }

        public static void ADXUnregister(Type t)
        {
        }

        /// <summary>
        /// Makes a command bar of that kind in the module's container.
        /// </summary>
        public object CommandBarAdd(Type commandBarType, string name, ADXMsoBarPosition position, bool temporary)
        {
            ADXCommandBar bar = (ADXCommandBar)Activator.CreateInstance(commandBarType, GetContainer());
            bar.CommandBarName = name;
            bar.Position = position;
            bar.Temporary = temporary;
            return bar;
        }

        /// <summary>
        /// The window handle of an explorer or inspector (IntPtr.Zero for anything else).
        /// </summary>
        public IntPtr GetOutlookWindowHandle(object window)
        {
            Explorer explorer = window as Explorer;
            Inspector inspector = window as Inspector;
            return explorer != null ? explorer.Handle : inspector != null ? inspector.Handle : IntPtr.Zero;
        }

        public void RaiseAddinInitialize()
        {
            Run(AddinInitialize);
        }

        public void RaiseOnRibbonBeforeCreate(string ribbonId)
        {
            Run(() => { if (OnRibbonBeforeCreate != null) OnRibbonBeforeCreate(this, ribbonId); });
        }

        public void RaiseAddinStartupComplete()
        {
            Run(AddinStartupComplete);
        }

        public void RaiseAddinBeginShutdown()
        {
            Run(AddinBeginShutdown);
        }

        public void RaiseAddinFinalize()
        {
            Run(AddinFinalize);
        }

        void Run(EventHandler handler)
        {
            Run(() => { if (handler != null) handler(this, EventArgs.Empty); });
        }

        /// <summary>
        /// Runs an add-in handler; an exception it throws goes to OnError, and to the console when not handled there.
        /// </summary>
        internal void Run(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception ex)
            {
                ADXErrorEventArgs e = new ADXErrorEventArgs(ex);
                if (OnError != null)
                    OnError(e);
                if (!e.Handled)
                    Console.Error.WriteLine("Add-in error: " + ex);
            }
        }

        /// <summary>
        /// The components of a kind in the module's container.
        /// </summary>
        internal T[] Components<T>()
        {
            IContainer container = GetContainer();
            return container == null ? new T[0] : container.Components.OfType<T>().ToArray();
        }
    }
}
