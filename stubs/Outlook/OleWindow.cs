// Stand-in for the IOleWindow interface that Outlook's explorer and inspector objects answer (GetWindow: the handle of
// their window). Mono's own COM objects are proxies that answer casts to the COM interfaces they have; the stand-in's
// Explorer and Inspector are handed out as such a proxy (their Self): it answers a cast to any interface with
// IOleWindow's id, GetWindow from its object's window handle, and passes every other call to its object.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Office.Interop.Outlook
{
    internal class OleWindow : RealProxy, IRemotingTypeInfo
    {
        static readonly Guid IOleWindow = new Guid("00000114-0000-0000-C000-000000000046");
        readonly MarshalByRefObject target;
        readonly Func<IntPtr> handle;

        OleWindow(MarshalByRefObject target, Func<IntPtr> handle) : base(target.GetType())
        {
            this.target = target;
            this.handle = handle;
        }

        /// <summary>
        /// The object as Outlook hands it out, answering IOleWindow with the handle.
        /// </summary>
        internal static T Of<T>(T target, Func<IntPtr> handle) where T : MarshalByRefObject
        {
            return (T)new OleWindow(target, handle).GetTransparentProxy();
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type type, object proxy)
        {
            return type.IsInstanceOfType(target) || type.GUID == IOleWindow;
        }

        /// <summary>
        /// IOleWindow's GetWindow(out handle) answers the handle; Equals takes the proxy and its object for one.
        /// </summary>
        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            if (call.MethodBase.DeclaringType.GUID == IOleWindow)
                return new ReturnMessage(null, new object[] { handle() }, 1, call.LogicalCallContext, call);
            if (call.MethodName == "Equals" && call.ArgCount == 1)
                return new ReturnMessage(call.Args[0] == GetTransparentProxy() || call.Args[0] == target, null, 0, call.LogicalCallContext, call);
            return RemotingServices.ExecuteMessage(target, call);
        }
    }
}
