// Stand-in for TX Text Control (namespace TXTextControl), which can't be had here. TextControl is a
// RichTextBox that holds and shows the document. It loads and saves RTF and plain text for real;
// the formats it cannot parse (DOC, DOCX, PDF, HTML, its own binary formats) are read as RTF when
// the file is RTF and as text otherwise, and written as RTF. Bookmarks ({\*\bkmkstart name}) are
// the document targets. Positions of targets and lines are one-based, selections zero-based.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>
    /// TextControl keeps its own list of document targets and of per-character back colours beside
    /// the RichTextBox text. SetContent and GetContent turn RTF bookmarks into targets and back
    /// through numbered markers. Each read of Lines, Selection or InputPosition builds a new object
    /// from the current text and selection.
    /// </summary>
    [Flags]
    public enum StreamType
    {
        PlainAnsiText = 1, InternalFormat = 2, HTMLFormat = 4, RichTextFormat = 8, PlainText = 16, XMLFormat = 32,
        InternalUnicodeFormat = 64, MSWord = 128, WordprocessingML = 256, AdobePDF = 512, CascadingStyleSheet = 1024
    }

    public enum BinaryStreamType { InternalFormat, InternalUnicodeFormat, MSWord, WordprocessingML, AdobePDF }
    public enum CssSaveMode { None, CreateFile, OverwriteFile }
    public enum DocumentAccessPermissions { AllowAll }
    public enum PDFImportSettings { GenerateLines, GenerateTextFrames }
    public enum AppendSettings { None, StartWithNewSection }
    public enum ViewMode { Draft, PrintLayout, WebLayout }
    public enum EditMode { Edit, ReadOnly }

    public class LoadSettings
    {
        /// <summary>
        /// No Load here reads this field, whereas TX Text Control uses it to choose how an imported
        /// PDF is laid out.
        /// </summary>
        public PDFImportSettings PDFImportSettings;
        public string LoadedFile = string.Empty;
        public StreamType LoadedStreamType;
        public string CssFileName = string.Empty;
    }

    public class SaveSettings
    {
        public string CssFileName = string.Empty;
        public CssSaveMode CssSaveMode;
        /// <summary>
        /// Save here applies neither password nor the permissions, whereas TX Text Control uses
        /// them to protect a saved PDF.
        /// </summary>
        public string UserPassword = string.Empty;
        public string MasterPassword = string.Empty;
        public DocumentAccessPermissions DocumentAccessPermissions;
        public string SavedFile = string.Empty;
        public StreamType SavedStreamType;
    }

    public class FontSettings
    {
        public bool EmbeddableFontsOnly { get; set; }
    }

    public class PageMargins
    {
        public int Bottom { get; set; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
    }

    public class Image
    {
        public int ExportFilterIndex { get; set; }
        public int ExportCompressionQuality { get; set; }
    }

    public class InputPosition
    {
        public int TextPosition { get; internal set; }
        public int Page { get; internal set; }
    }

    public class DocumentTarget
    {
        internal TextControl Owner;

        public DocumentTarget(string targetName)
        {
            TargetName = targetName;
        }

        public string TargetName { get; set; }
        public int Start { get; internal set; }

        /// <summary>Where the target stands in the document, in twips.</summary>
        public Rectangle Bounds
        {
            // Bounds comes from a fixed line height (the font height times 15) per paragraph
            // rather than from the laid-out text, so a wrapped paragraph still counts as one line
            // here.
            get { return Owner == null ? Rectangle.Empty : Owner.LineBounds(Owner.Lines.GetItem(Start).Number); }
        }
    }

    public class DocumentTargetCollection : IEnumerable
    {
        private readonly TextControl owner;
        internal readonly List<DocumentTarget> Items = new List<DocumentTarget>();

        internal DocumentTargetCollection(TextControl owner)
        {
            this.owner = owner;
        }

        /// <summary>Inserts the target at the current input position.</summary>
        public void Add(DocumentTarget target)
        {
            target.Owner = owner;
            target.Start = owner.SelectionStart + 1;
            Items.Add(target);
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class Line
    {
        public int Start { get; internal set; }
        public int Length { get; internal set; }
        public int Number { get; internal set; }
        public Rectangle TextBounds { get; internal set; }
    }

    /// <summary>The lines of the document, one per paragraph, numbered from 1.</summary>
    public class LineCollection
    {
        private readonly TextControl owner;

        internal LineCollection(TextControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.Text.Split('\n').Length; }
        }

        public Line this[int number]
        {
            get
            {
                string[] lines = owner.Text.Split('\n');
                int start = 1;
                for (int i = 0; i < number - 1; i++) start += lines[i].Length + 1;
                return new Line { Start = start, Length = lines[number - 1].Length, Number = number, TextBounds = owner.LineBounds(number) };
            }
        }

        /// <summary>The line that holds the given one-based text position.</summary>
        public Line GetItem(int textPosition)
        {
            string text = owner.Text;
            int index = Math.Max(0, Math.Min(textPosition - 1, text.Length));
            int number = 1;
            for (int i = 0; i < index; i++)
                if (text[i] == '\n') number++;
            return this[number];
        }
    }

    public class Page
    {
        public Rectangle TextBounds { get; internal set; }
    }

    /// <summary>The document shows as one page, whatever page number is asked for.</summary>
    public class PageCollection
    {
        private readonly Page page;

        internal PageCollection(Page page)
        {
            this.page = page;
        }

        public Page this[int number]
        {
            get { return page; }
        }
    }

    public class Selection
    {
        private TextControl owner;
        private readonly int start;
        private readonly int length;

        public Selection(int start, int length)
        {
            this.start = start;
            this.length = length;
        }

        internal Selection(TextControl owner) : this(owner.SelectionStart, owner.SelectionLength)
        {
            this.owner = owner;
        }

        public int Start { get { return start; } }
        public int Length { get { return length; } }

        public Color TextBackColor
        {
            get { return owner == null ? Color.Empty : owner.BackColorAt(start); }
            set { if (owner != null) owner.SetBackColor(start, length, value); }
        }

        /// <summary>Puts the document in the bytes in place of the selection.</summary>
        public void Load(byte[] data, BinaryStreamType type)
        {
            string content = Encoding.UTF8.GetString(data);
            if (TextControl.IsRtf(content))
                owner.SelectedRtf = content;
            else
                owner.SelectedText = content;
        }
    }

    public class StatusBar : Label
    {
    }

    public class RulerBar : Control
    {
        public RulerBar()
        {
            BackColor = Color.White;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int x = 0; x < Width; x += 10)
                e.Graphics.DrawLine(Pens.Gray, x, Height - (x % 50 == 0 ? 8 : 4), x, Height);
        }
    }

    public class TextControl : RichTextBox
    {
        private const string Marker = "@@TXBK{0}@@";
        private static readonly Regex BookmarkStart = new Regex(@"\{\\\*\\bkmkstart ((?:\\.|[^}])*)\}");
        private static readonly Regex BookmarkEnd = new Regex(@"\{\\\*\\bkmkend (?:\\.|[^}])*\}");
        private static readonly Regex MarkerText = new Regex("@@TXBK([0-9]+)@@");

        private readonly DocumentTargetCollection documentTargets;
        private readonly List<Color> backColors = new List<Color>();
        private StatusBar statusBar;
        private int zoomFactor = 100;
        private ViewMode viewMode;
        private Point scrollLocation;

        public TextControl()
        {
            documentTargets = new DocumentTargetCollection(this);
            FontSettings = new FontSettings();
            PageMargins = new PageMargins();
            Images = new List<Image>();
            HideSelection = false;
            SelectionChanged += delegate { ShowPosition(); };
        }

        public FontSettings FontSettings { get; private set; }
        public PageMargins PageMargins { get; private set; }
        public IList<Image> Images { get; private set; }
        /// <summary>
        /// This is only stored, and nothing here draws markers at the targets as TX Text Control
        /// does when this is true.
        /// </summary>
        public bool DocumentTargetMarkers { get; set; }

        public DocumentTargetCollection DocumentTargets
        {
            get { return documentTargets; }
        }

        public new LineCollection Lines
        {
            get { return new LineCollection(this); }
        }

        public InputPosition InputPosition
        {
            // Page is always 1 here, whereas TX Text Control gives the page that holds the input
            // position.
            get { return new InputPosition { TextPosition = SelectionStart, Page = 1 }; }
        }

        public Selection Selection
        {
            get { return new Selection(this); }
            set
            {
                if (value.Start < 0)
                    SelectionLength = 0;
                else
                    Select(value.Start, value.Length);
            }
        }

        public StatusBar StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; ShowPosition(); }
        }

        /// <summary>Zoom in percent, from 10 to 400.</summary>
        public new int ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                if (value < 10 || value > 400) throw new ArgumentOutOfRangeException("value");
                zoomFactor = value;
                base.ZoomFactor = value / 100f;
            }
        }

        /// <summary>Print layout wraps the text at the page width (A4 less the margins); draft at the window.</summary>
        public ViewMode ViewMode
        {
            get { return viewMode; }
            set
            {
                viewMode = value;
                RightMargin = value == ViewMode.PrintLayout ? (827 - PageMargins.Left - PageMargins.Right) * 96 / 100 : 0;
            }
        }

        public EditMode EditMode
        {
            get { return ReadOnly ? EditMode.ReadOnly : EditMode.Edit; }
            set { ReadOnly = value == EditMode.ReadOnly; }
        }

        /// <summary>The twips position of the top of the view; setting it brings that line into view.</summary>
        public Point ScrollLocation
        {
            get { return scrollLocation; }
            set
            {
                scrollLocation = value;
                int line = Math.Max(0, Math.Min(value.Y / LineHeight, Lines.Count - 1));
                int start = SelectionStart, length = SelectionLength;
                Select(GetFirstCharIndexFromLine(Math.Max(0, line)), 0);
                ScrollToCaret();
                Select(start, length);
            }
        }

        internal int LineHeight
        {
            get { return Math.Max(1, Font.Height * 15); }
        }

        internal Rectangle LineBounds(int number)
        {
            return new Rectangle(0, (number - 1) * LineHeight, Width * 15, LineHeight);
        }

        public PageCollection GetPages()
        {
            return new PageCollection(new Page { TextBounds = new Rectangle(PageMargins.Left * 144 / 10, PageMargins.Top * 144 / 10, Width * 15, Lines.Count * LineHeight) });
        }

        /// <summary>The back colour of each character is kept here too, since the box only shows it.</summary>
        internal Color BackColorAt(int index)
        {
            return index < backColors.Count ? backColors[index] : Color.Empty;
        }

        internal void SetBackColor(int start, int length, Color color)
        {
            while (backColors.Count < start + length) backColors.Add(Color.Empty);
            for (int i = start; i < start + length; i++) backColors[i] = color;
            SelectionBackColor = color;
        }

        internal static bool IsRtf(string content)
        {
            return content.TrimStart().StartsWith(@"{\rtf");
        }

        public void ResetContents()
        {
            Clear();
            documentTargets.Items.Clear();
            backColors.Clear();
        }

        public void Load(string path, StreamType streamType)
        {
            Load(path, streamType, new LoadSettings());
        }

        public void Load(string path, StreamType streamType, LoadSettings settings)
        {
            SetContent(File.ReadAllText(path));
            settings.LoadedFile = path;
            settings.LoadedStreamType = streamType;
        }

        /// <summary>Shows an open dialog and loads the chosen file.</summary>
        public void Load(StreamType streamType, LoadSettings settings)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // The dialog has no filter, and the chosen file's type comes only from its
                // extension, whatever streamType asks: .txt gives plain text and every other file
                // RTF. The save dialog below works the same way.
                if (dialog.ShowDialog() == DialogResult.OK)
                    Load(dialog.FileName, TypeOfFile(dialog.FileName), settings);
            }
        }

        public void Load(byte[] data, BinaryStreamType type)
        {
            SetContent(Encoding.UTF8.GetString(data));
        }

        public void Save(string path, StreamType streamType)
        {
            Save(path, streamType, new SaveSettings());
        }

        public void Save(string path, StreamType streamType, SaveSettings settings)
        {
            File.WriteAllText(path, GetContent(streamType));
            settings.SavedFile = path;
            settings.SavedStreamType = streamType;
        }

        /// <summary>Shows a save dialog and saves to the chosen file.</summary>
        public void Save(StreamType streamType, SaveSettings settings)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    Save(dialog.FileName, TypeOfFile(dialog.FileName), settings);
            }
        }

        /// <summary>
        /// The type is ignored, so the bytes are always the RTF as UTF-8, whereas TX Text Control
        /// writes the asked format, such as PDF or DOCX.
        /// </summary>
        public void Save(out byte[] data, BinaryStreamType type)
        {
            data = Encoding.UTF8.GetBytes(GetContent(StreamType.RichTextFormat));
        }

        /// <summary>Shows an open dialog and adds the chosen file after the document.</summary>
        public void Append(StreamType streamType, LoadSettings settings, AppendSettings appendSettings)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                // appendSettings and streamType are ignored, so StartWithNewSection adds no
                // section break as it would in TX Text Control; the file goes in at the end
                // through Selection.Load.
                Select(TextLength, 0);
                Selection.Load(File.ReadAllBytes(dialog.FileName), BinaryStreamType.InternalFormat);
                settings.LoadedFile = dialog.FileName;
                settings.LoadedStreamType = TypeOfFile(dialog.FileName);
            }
        }

        /// <summary>A small find box: each search selects the next match after the selection.</summary>
        public void Find()
        {
            Form box = new Form { Text = "Find", FormBorderStyle = FormBorderStyle.FixedToolWindow, ClientSize = new Size(260, 34), StartPosition = FormStartPosition.CenterParent };
            TextBox what = new TextBox { Location = new Point(6, 6), Width = 170 };
            Button next = new Button { Text = "Find next", Location = new Point(182, 5), Width = 72 };
            next.Click += delegate { FindNext(what.Text); };
            box.AcceptButton = next;
            box.Controls.Add(what);
            box.Controls.Add(next);
            box.Show(FindForm());
        }

        public bool FindNext(string what)
        {
            if (what.Length == 0) return false;
            int from = SelectionStart + SelectionLength;
            int found = Text.IndexOf(what, Math.Min(from, TextLength), StringComparison.CurrentCultureIgnoreCase);
            if (found < 0) found = Text.IndexOf(what, StringComparison.CurrentCultureIgnoreCase);
            if (found < 0) return false;
            Select(found, what.Length);
            ScrollToCaret();
            return true;
        }

        private static StreamType TypeOfFile(string path)
        {
            return path.ToLower().EndsWith(".txt") ? StreamType.PlainText : StreamType.RichTextFormat;
        }

        /// <summary>Shows the content; the bookmarks of an RTF become the document targets.</summary>
        private void SetContent(string content)
        {
            documentTargets.Items.Clear();
            backColors.Clear();
            if (!IsRtf(content))
            {
                Text = content;
                return;
            }
            List<string> names = new List<string>();
            content = BookmarkEnd.Replace(content, string.Empty);
            content = BookmarkStart.Replace(content, delegate (Match m)
            {
                names.Add(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1"));
                return string.Format(Marker, names.Count - 1);
            });
            Rtf = content;
            // The markers are taken out from the last, so the positions found before stay right.
            List<Match> markers = new List<Match>();
            foreach (Match m in MarkerText.Matches(Text)) markers.Add(m);
            for (int i = markers.Count - 1; i >= 0; i--)
            {
                Select(markers[i].Index, markers[i].Length);
                SelectedText = string.Empty;
            }
            int removed = 0;
            foreach (Match m in markers)
            {
                DocumentTarget target = new DocumentTarget(names[int.Parse(m.Groups[1].Value)]) { Owner = this, Start = m.Index - removed + 1 };
                documentTargets.Items.Add(target);
                removed += m.Length;
            }
            Select(0, 0);
        }

        /// <summary>The document as plain text, or as RTF with the document targets as bookmarks.</summary>
        private string GetContent(StreamType streamType)
        {
            if (streamType == StreamType.PlainText || streamType == StreamType.PlainAnsiText)
                return Text;
            using (RichTextBox copy = new RichTextBox())
            {
                copy.Rtf = Rtf;
                List<DocumentTarget> targets = new List<DocumentTarget>(documentTargets.Items);
                targets.Sort((a, b) => b.Start.CompareTo(a.Start));
                foreach (DocumentTarget target in targets)
                {
                    copy.Select(Math.Min(target.Start - 1, copy.TextLength), 0);
                    copy.SelectedText = string.Format(Marker, documentTargets.Items.IndexOf(target));
                }
                return MarkerText.Replace(copy.Rtf, delegate (Match m)
                {
                    string name = documentTargets.Items[int.Parse(m.Groups[1].Value)].TargetName;
                    name = Regex.Replace(name, @"([\\{}])", @"\$1");
                    return @"{\*\bkmkstart " + name + @"}{\*\bkmkend " + name + "}";
                });
            }
        }

        private void ShowPosition()
        {
            if (statusBar == null) return;
            int line = GetLineFromCharIndex(SelectionStart);
            statusBar.Text = string.Format("{0} : {1}", line + 1, SelectionStart - GetFirstCharIndexFromLine(line) + 1);
            statusBar.Invalidate();
        }
    }
}
