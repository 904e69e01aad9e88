/*
 * Registers itself as a COM add-in for Word and, once loaded, hosts a WinForms task pane that
 * receives text over a named pipe. Registration writes the assembly code base under the class
 * CLSID and a per-user Word AddIns key named after _progId. At load, OnConnection wraps Word's
 * Application object in a static NetOffice wrapper. CTPFactoryAvailable then uses that wrapper to
 * build the task pane factory, create the pane, publish its control through SampleControl and
 * start the pipe server with the control's callbacks. The control reaches Word only through the
 * static WordApplication, so OnConnection must have run first, and OnDisconnection stops the pipe
 * server and disposes the wrappers.
 */
namespace CWordTAddin
{
    #region Using Directives

    using System;
    using System.IO.Pipes;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Windows.Forms;

    using Microsoft.Win32;

    using Extensibility;

    using CWordTAddinDTOs;

    using NetOffice.OfficeApi;
    using NetOffice.OfficeApi.Enums;
    using Ext = Extensibility;

    using NetWordApi = NetOffice.WordApi;

    #endregion

    /// <summary>
    /// The ProgId must stay equal to _progId. The Word add-in registry key written at registration
    /// is named after _progId, and Office loads the add-in through that name.
    /// </summary>
    [GuidAttribute("B3B4CC02-D5CF-4A77-8534-95EBFF7B9F31"), ProgId("CWordTaskPaneAddin.TaskPaneAddin"), ComVisible(true)]
    public class Addin : Ext.IDTExtensibility2, ICustomTaskPaneConsumer
    {
        #region Constants

        /// <summary>
        /// Relative to HKEY_CURRENT_USER; the add-in's own key is this path plus _progId, and both
        /// registration and unregistration build it the same way.
        /// </summary>
        private static readonly string _addinOfficeRegistryKey = "Software\\Microsoft\\Office\\Word\\AddIns\\";
        /// <summary>
        /// Also serves as the caption of the error message boxes shown from the add-in entry
        /// points.
        /// </summary>
        private static readonly string _progId = "CWordTaskPaneAddin.TaskPaneAddin";

        // Friendly name of add-in. This is the display name of the add-in in the COM Add-ins dialog.
        private static readonly string _addinFriendlyName = "CWord Addin for Microsoft Word";
        /// <summary>
        /// Written as the Description value beside FriendlyName when the add-in key is registered.
        /// </summary>
        private static readonly string _addinDescription = "CWord Addin Task Pane for Microsoft Word";

        #endregion

        #region Static Fields

        /// <summary>
        /// Set in OnConnection and read by TaskPaneControl through WordApplication; it stays null
        /// if wrapping the Application object failed.
        /// </summary>
        private static NetOffice.WordApi.Application _wordApplication;
        /// <summary>
        /// Instance field, unlike the others: StartServer receives the control's three callbacks,
        /// and StopServer is called on this same helper at disconnection.
        /// </summary>
        private CWordTAddinDTOs.NamedPipesHelper _npHlpr = new CWordTAddinDTOs.NamedPipesHelper();

        /// <summary>
        /// Created in CTPFactoryAvailable, then disposed and reset to null in OnDisconnection.
        /// </summary>
        private static ICTPFactory ctpFactory = null;
        /// <summary>
        /// The pane's content control, assigned after the pane is created; pipe callbacks are
        /// routed to it.
        /// </summary>
        private static TaskPaneControl _sampleControl = null;
        #endregion

        #region Static Properties

        /// <summary>
        /// Static so that TaskPaneControl can reach Word without holding a reference to the Addin
        /// instance.
        /// </summary>
        public static NetOffice.WordApi.Application WordApplication
        {
            get { return Addin._wordApplication; }

            set { Addin._wordApplication = value; }
        }

        public static ICTPFactory CtpFactory
        {
            get { return Addin.ctpFactory; }

            set { Addin.ctpFactory = value; }
        }

        public static TaskPaneControl SampleControl
        {
            get { return Addin._sampleControl; }

            set { Addin._sampleControl = value; }
        }

        #endregion

        /// <summary>
        /// Wires the helper to the control: each received line goes to PipeReceiver, and the
        /// start-up outcome goes to OnPipeServerError or OnPipeServerSuccess.
        /// </summary>
        private void StartPipeListening(TaskPaneControl tp)
        {
            _npHlpr.StartServer(tp.PipeReceiver, tp.OnPipeServerError, tp.OnPipeServerSuccess);
        }

        private void OnPipeServerStopped()
        {
            ;
        }

        private void StopPipeListening(TaskPaneControl tp)
        {
            _npHlpr.StopServer(OnPipeServerStopped);
        }

        #region ICustomTaskPaneConsumer Members


        /// <summary>
        /// Office hands over its task pane factory here. The ICTPFactory wrapper is built with
        /// _wordApplication as its parent, so this relies on OnConnection having already set it.
        /// </summary>
        public void CTPFactoryAvailable(object CTPFactoryInst)
        {
            try
            {
                ctpFactory = new ICTPFactory(_wordApplication, CTPFactoryInst);
                // The first argument is the ProgID of the control to host, made from the assembly
                // name plus ".TaskPaneControl" (an assembly named X gives "X.TaskPaneControl");
                // "CWORD" is the pane title.
                _CustomTaskPane ctp = ctpFactory.CreateCTP(
                    typeof(Addin).Assembly.GetName().Name + ".TaskPaneControl", "CWORD", Type.Missing);
                ctp.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
                ctp.Width = 300;
                ctp.Visible = true;
                // The as-cast gives null if the hosted content is not a TaskPaneControl;
                // StartPipeListening then throws on tp.PipeReceiver, and that error is shown by
                // the catch below.
                SampleControl = ctp.ContentControl as TaskPaneControl;

                // Listening starts only after SampleControl is set, so the callbacks handed to the
                // pipe helper belong to the created control.
                StartPipeListening(SampleControl);
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format("An error occured.{0}{0}{1}", Environment.NewLine, exception.Message),
                    _progId, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region IDTExtensibility2

        #region OnConnection

        void Ext.IDTExtensibility2.OnConnection(object Application, Ext.ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            try
            {
                // Wraps the raw Application COM object that Office passes in. A failure leaves
                // _wordApplication null and is only reported in a message box.
                _wordApplication = new NetOffice.WordApi.Application(null, Application);
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format("An error occured.{0}{0}{1}", Environment.NewLine, exception.Message),
                    _progId, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region OnDisconnection
        void Ext.IDTExtensibility2.OnDisconnection(Ext.ext_DisconnectMode RemoveMode, ref Array custom)
        {
            try
            {
                // The pipe is stopped first, so no further line is inserted through Word after the
                // wrapper below is disposed.
                StopPipeListening(SampleControl);

                if (null != _wordApplication)
                {
                    _wordApplication.Dispose();

                    if (null != ctpFactory)
                    {
                        ctpFactory.Dispose();
                        ctpFactory = null;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format("An error occured.{0}{0}{1}", Environment.NewLine, exception.Message),
                    _progId, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region OnStartupComplete
        void Ext.IDTExtensibility2.OnStartupComplete(ref Array custom)
        {
            ;
        }

        #endregion

        #region OnAddInsUpdate

        void Ext.IDTExtensibility2.OnAddInsUpdate(ref Array custom)
        {
            ;
        }

        #endregion

        #region OnBeginShutdown
        void Ext.IDTExtensibility2.OnBeginShutdown(ref Array custom)
        {
            ;
        }

        #endregion

        #endregion


        #region COM Registration Functions

        [ComRegisterFunction()]
        public static void RegisterFunction(Type type)
        {
            try
            {
                // Get the assembly of the Addin to have the code base so Office can load it.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(typeof(Addin));

                // Write code base inside the registry for 32-bit.
                RegistryKey localKey;
                localKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(
                    "CLSID\\{" + type.GUID.ToString().ToUpper() + "}\\" + "InprocServer32\\1.0.0.0");
                localKey.SetValue("CodeBase", assembly.CodeBase);
                localKey.Close();

                // Write code base inside the registry for 32-bit.
                localKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(
                    "CLSID\\{" + type.GUID.ToString().ToUpper() + "}\\" + "InprocServer32");
                localKey.SetValue("CodeBase", assembly.CodeBase);
                localKey.Close();

                // Office 2013 - Lockback Bypass Key

                localKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Interface\\{000C0601-0000-0000-C000-000000000046}");
                // The default value is written only when it is absent, so any value already stored
                // there is left unchanged.
                var lockBackKeyValue = localKey.GetValue("") as string;
                if (lockBackKeyValue == null)
                {
                    localKey.SetValue("", "Office .NET Framework Lockback Bypass Key");
                }
                localKey.Close();

                // Add the server registration.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_addinOfficeRegistryKey + _progId);
                // LoadBehavior 3 tells Office to load the add-in at startup and keep it connected.
                // FriendlyName and Description show in the COM Add-ins dialog, and registering
                // again overwrites all three values.
                RegistryKey addinKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(_addinOfficeRegistryKey + _progId, true);
                addinKey.SetValue("LoadBehavior", 3);
                addinKey.SetValue("FriendlyName", _addinFriendlyName);
                addinKey.SetValue("Description", _addinDescription);
                addinKey.Close();
            }
            catch (Exception ex)
            {
                // Produces two line breaks, "Details:", two more line breaks and then the
                // exception message. The exception is not rethrown after the box is shown.
                string message = String.Format("{1}{1}Details:{1}{1}{0}", ex.Message, Environment.NewLine);
                MessageBox.Show("An error occured." + message, "Register " + _progId, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type type)
        {
            try
            {
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey(
                    "CLSID\\{" + type.GUID.ToString().ToUpper() + "}" + "\\Programmable", false);
                // Passing false means a missing key raises no exception, so unregistering when the
                // add-in key is already gone does not reach the catch.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(_addinOfficeRegistryKey + _progId, false);
            }
            catch (Exception ex)
            {
                string message = String.Format("{1}{1}Details:{1}{1}{0}", ex.Message, Environment.NewLine);
                MessageBox.Show("An error occured." + message, "Unregister " + _progId, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
