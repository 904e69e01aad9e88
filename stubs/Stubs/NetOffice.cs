// Stand-in for NetOffice (the Office and Word wrappers, namespaces NetOffice.OfficeApi and
// NetOffice.WordApi) and for the Office add-in interfaces (namespace Extensibility), which can't be
// had here. As in NetOffice, each wrapper holds an object of the host (here stubs/WordHost, which
// plays Word) and reaches its members late-bound by name; Dispose releases it. Only the members
// the Word add-in (CWordTAddin) calls are here.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Extensibility
{
    public enum ext_ConnectMode { ext_cm_AfterStartup, ext_cm_Startup, ext_cm_External, ext_cm_CommandLine }
    public enum ext_DisconnectMode { ext_dm_HostShutdown, ext_dm_UserClosed }

    public interface IDTExtensibility2
    {
        void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}

namespace NetOffice
{
    public class COMObject : IDisposable
    {
        private object _proxy;

        /// <summary>
        /// The parent is ignored in this stub, whereas NetOffice records each wrapper as a child of
        /// its parent, so that disposing the parent also disposes the children.
        /// </summary>
        public COMObject(COMObject parentObject, object comProxy)
        {
            if (comProxy == null) throw new ArgumentNullException("comProxy");
            _proxy = comProxy;
        }

        protected object Invoke(string name, BindingFlags kind, params object[] args)
        {
            if (_proxy == null) throw new ObjectDisposedException(GetType().Name);
            try
            {
                return _proxy.GetType().InvokeMember(name, kind | BindingFlags.Public | BindingFlags.Instance, null, _proxy, args);
            }
            catch (TargetInvocationException ex)
            {
                // The host's own error, as a COM call would report it.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        protected object Get(string name) { return Invoke(name, BindingFlags.GetProperty); }
        protected void Set(string name, object value) { Invoke(name, BindingFlags.SetProperty, value); }
        protected object Call(string name, params object[] args) { return Invoke(name, BindingFlags.InvokeMethod, args); }

        /// <summary>
        /// Here the call only drops the reference, whereas NetOffice also releases the COM proxy
        /// and disposes the child wrappers.
        /// </summary>
        public void Dispose()
        {
            _proxy = null;
        }
    }
}

namespace NetOffice.OfficeApi.Enums
{
    public enum MsoCTPDockPosition
    {
        msoCTPDockPositionLeft = 0, msoCTPDockPositionTop = 1, msoCTPDockPositionRight = 2,
        msoCTPDockPositionBottom = 3, msoCTPDockPositionFloating = 4
    }
}

namespace NetOffice.OfficeApi
{
    using NetOffice.OfficeApi.Enums;

    public interface ICustomTaskPaneConsumer
    {
        void CTPFactoryAvailable(object CTPFactoryInst);
    }

    public class ICTPFactory : COMObject
    {
        public ICTPFactory(COMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public _CustomTaskPane CreateCTP(string cTPAxID, string cTPTitle, object cTPParentWindow)
        {
            return new _CustomTaskPane(this, Call("CreateCTP", cTPAxID, cTPTitle, cTPParentWindow));
        }
    }

    public class _CustomTaskPane : COMObject
    {
        public _CustomTaskPane(COMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public MsoCTPDockPosition DockPosition { set { Set("DockPosition", (int)value); } }
        public int Width { set { Set("Width", value); } }
        public bool Visible { set { Set("Visible", value); } }
        public object ContentControl { get { return Get("ContentControl"); } }
    }
}

namespace NetOffice.WordApi.Enums
{
    // TaskPaneControl imports this namespace; the wrappers here use none of Word's enums.
    internal static class Nessuno { }
}

namespace NetOffice.WordApi
{
    public class Application : COMObject
    {
        public Application(COMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public Document ActiveDocument
        {
            get { object d = Get("ActiveDocument"); return d == null ? null : new Document(this, d); }
        }

        public Selection Selection { get { return new Selection(this, Get("Selection")); } }

        public void Activate() { Call("Activate"); }
    }

    public class Document : COMObject
    {
        public Document(COMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public Range Content { get { return new Range(this, Get("Content")); } }

        public Range Range(object start, object end) { return new Range(this, Call("Range", start, end)); }
    }

    public class Range : COMObject
    {
        public Range(COMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public int Start { get { return (int)Get("Start"); } }
        public int End { get { return (int)Get("End"); } }

        public void InsertAfter(string text) { Call("InsertAfter", text); }
    }

    public class Selection : COMObject
    {
        public Selection(COMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public Range Range { get { return new Range(this, Get("Range")); } }
    }
}
