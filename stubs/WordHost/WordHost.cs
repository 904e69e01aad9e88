// Stand-in for Microsoft Word as the host of a COM add-in, which can't be had here. A window with one
// document: a read-only text box holds the document's text and selection, and the text changes only
// through what the add-in calls. At start it loads the add-in from its DLL (default CWordTAddin.dll
// beside the exe), calls OnConnection with its Application object and CTPFactoryAvailable with its
// task-pane factory; the factory makes the control named by the ProgId and shows it in a pane docked
// where the add-in says. On close it calls OnBeginShutdown and OnDisconnection. Positions count as in
// Word: the document ends with a paragraph mark, so Content.End is the text's length plus one.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Extensibility;
using NetOffice.OfficeApi;

namespace WordHost
{
    public class HostForm : Form
    {
        public readonly TextBox Documento = new TextBox
        {
            Multiline = true, ReadOnly = true, HideSelection = false, Dock = DockStyle.Fill,
            ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window
        };
        private readonly string _dll;
        public IDTExtensibility2 AddIn { get; private set; }

        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new HostForm(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CWordTAddin.dll")));
        }

        public HostForm(string dll)
        {
            _dll = Path.GetFullPath(dll);
            Text = "Documento1 - WordHost";
            Size = new Size(900, 560);
            Controls.Add(Documento);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Type tipo = Assembly.LoadFrom(_dll).GetTypes().First(t => typeof(IDTExtensibility2).IsAssignableFrom(t));
            AddIn = (IDTExtensibility2)Activator.CreateInstance(tipo);
            Array custom = new object[0];
            AddIn.OnConnection(new HostApplication(this), ext_ConnectMode.ext_cm_Startup, AddIn, ref custom);
            if (AddIn is ICustomTaskPaneConsumer)
                ((ICustomTaskPaneConsumer)AddIn).CTPFactoryAvailable(new HostCTPFactory(this));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            Array custom = new object[0];
            AddIn.OnBeginShutdown(ref custom);
            AddIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }
    }

    public class HostApplication
    {
        private readonly HostForm _form;
        public HostApplication(HostForm form) { _form = form; }

        public HostDocument ActiveDocument { get { return new HostDocument(_form.Documento); } }
        public HostSelection Selection { get { return new HostSelection(_form.Documento); } }

        public void Activate()
        {
            _form.Activate();
            _form.Documento.Focus();
        }
    }

    public class HostDocument
    {
        private readonly TextBox _testo;
        public HostDocument(TextBox testo) { _testo = testo; }

        public HostRange Content { get { return new HostRange(_testo, 0, _testo.TextLength + 1); } }

        public HostRange Range(int start, int end)
        {
            if (start < 0 || end < start || end > _testo.TextLength + 1)
                throw new ArgumentOutOfRangeException("start", "Valore non compreso nell'intervallo previsto.");
            return new HostRange(_testo, start, end);
        }
    }

    public class HostRange
    {
        private readonly TextBox _testo;
        public int Start { get; private set; }
        public int End { get; private set; }

        public HostRange(TextBox testo, int start, int end) { _testo = testo; Start = start; End = end; }

        // As in Word, the range grows over the text; after the final paragraph mark nothing can
        // stand, so text put there goes before it. The selection keeps to the text it covered.
        public void InsertAfter(string text)
        {
            int pos = Math.Min(End, _testo.TextLength);
            int selStart = _testo.SelectionStart, selLen = _testo.SelectionLength;
            _testo.Text = _testo.Text.Insert(pos, text);
            if (pos <= selStart) selStart += text.Length;
            else if (pos < selStart + selLen) selLen += text.Length;
            _testo.Select(selStart, selLen);
            End += text.Length;
        }
    }

    public class HostSelection
    {
        private readonly TextBox _testo;
        public HostSelection(TextBox testo) { _testo = testo; }

        public HostRange Range { get { return new HostRange(_testo, _testo.SelectionStart, _testo.SelectionStart + _testo.SelectionLength); } }
    }

    public class HostCTPFactory
    {
        private readonly HostForm _form;
        public HostCTPFactory(HostForm form) { _form = form; }

        // Office creates the ActiveX control registered under the ProgId; here it is the public
        // COM-visible class of a loaded assembly whose ProgId matches.
        public HostTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow = null)
        {
            Type tipo = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetExportedTypes())
                .FirstOrDefault(t => typeof(Control).IsAssignableFrom(t) && ComVisibile(t) && Marshal.GenerateProgIdForType(t) == CTPAxID);
            if (tipo == null)
                throw new COMException("Impossibile creare il controllo ActiveX " + CTPAxID + ".");
            return new HostTaskPane(_form, CTPTitle, (Control)Activator.CreateInstance(tipo));
        }

        private static bool ComVisibile(Type t)
        {
            var attr = (ComVisibleAttribute)(Attribute.GetCustomAttribute(t, typeof(ComVisibleAttribute), false)
                ?? Attribute.GetCustomAttribute(t.Assembly, typeof(ComVisibleAttribute)));
            return attr != null && attr.Value;
        }
    }

    public class HostTaskPane
    {
        private static readonly DockStyle[] Posizioni = { DockStyle.Left, DockStyle.Top, DockStyle.Right, DockStyle.Bottom, DockStyle.None };
        private readonly Panel _riquadro = new Panel { Visible = false, BorderStyle = BorderStyle.FixedSingle };

        public HostTaskPane(HostForm form, string titolo, Control contenuto)
        {
            ContentControl = contenuto;
            contenuto.Dock = DockStyle.Fill;
            _riquadro.Controls.Add(contenuto);
            _riquadro.Controls.Add(new Label { Text = titolo, Dock = DockStyle.Top, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) });
            form.Controls.Add(_riquadro);
        }

        public object ContentControl { get; private set; }
        public int DockPosition { set { _riquadro.Dock = Posizioni[value]; } }
        public int Width { set { _riquadro.Width = value; } }
        public bool Visible { set { _riquadro.Visible = value; } }
    }
}
