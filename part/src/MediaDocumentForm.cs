/*
 * Shows a read-only text document beside an embedded media player and keeps the two in step
 * through bookmarks in the text. On load a document is opened and BookmarkFinder collects its
 * bookmarks. Clicking the text finds the nearest bookmark, plays the media file it names from the
 * playlist and seeks to its time. A 250 ms timer reads the player position and highlights the text
 * for the current interval, either as a yellow text background or as a drawn overlay. The click
 * path and the timer path share a static one-slot semaphore. The fields intFindPos, intFindLength
 * and objCurrentDT record the current highlight so that it can be removed later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TXUtility;
using TXTextControl;
using System.Threading;
using System.Reflection;
using WMPLib;
using XInfoNet;

public sealed class MediaDocumentForm : Form
{
    /// <summary>
    /// Name of the player playlist that CreatePlaylist creates or reuses.
    /// </summary>
    private string strPlaylistName = ResourceStringResolver.ResolveString(-750132475);
    public ClassBookmarkFinder BookmarkFinder;
    public DocumentEditor DocumentLoader;
    public IWMPPlaylist CurrentPlaylist;
    private IWMPPlaylistArray objPlaylistArray;
    private IWMPMediaCollection objMediaCollection;
    private IWMPMedia objMedia;
    private IWMPPlaylistCollection playlistCollection;
    /// <summary>
    /// Number of items loaded by the last LoadQueueToPlaylist call. It stays 0 if loading threw.
    /// </summary>
    private int intPlaylistPos;
    private bool blnStatusMarker;
    /// <summary>
    /// Start and length of the range last highlighted. OverlayUnHighLight reads them back to remove
    /// exactly that range.
    /// </summary>
    private int intFindPos = 0;
    private int intFindLength;
    private Graphics gr;
    private bool blnHighLighted;
    private bool blnCtrlPressed;
    private bool blnPlayerPlaced;
    public strucXinfoNet InfoNetState = new strucXinfoNet();
    public Wiretap Monitor = new Wiretap();
    /// <summary>
    /// Static with one slot, so the mouse-down lookup and the timer tick never run their bookmark
    /// and highlight work at the same time, across all instances of the form.
    /// </summary>
    public static Semaphore PlaybackSemaphore = new Semaphore(1, 1);
    /// <summary>
    /// Splits a time bookmark name into its time part and its file path part.
    /// </summary>
    private static char[] separator = new char[] { '!' };
    /// <summary>
    /// The last target highlighted. It starts as a target built from null, so the first target
    /// found always counts as new and gets highlighted.
    /// </summary>
    private DocumentTarget objCurrentDT = new DocumentTarget(null);

    /// <summary>
    /// Highlight mode: 0 spans from the previous bookmark to the next one, 1 covers the bookmark's
    /// line, and 2 also covers neighbouring lines. The default of 2 matches chkNoticeColored being
    /// checked in the designer.
    /// </summary>
    private int intParseMode = 2;
    private string strInitOpenFile = null;

    private IContainer components;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel tslStatus;
    private SplitContainer splitContainer1;
    private TextControl textControl1;
    private TXTextControl.StatusBar statusBar1;
    private ToolStrip toolStrip1;
    private ToolStripSeparator toolStripSeparator1;
    private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
    private RulerBar rulerBar1;
    private System.Windows.Forms.Timer tmrPlayerPosition;
    private ToolStripDropDownButton tsdZoom;
    private ToolStripMenuItem tsmZoomOrg;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem tsmZoom50;
    private ToolStripMenuItem tsmZoom150;
    private ToolStripMenuItem tsmZoom200;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem tsmZoom75;
    private ToolStripSplitButton tssParseMode;
    private ToolStripMenuItem chkLinkEnd;
    private ToolStripMenuItem chkLinkPreEnd;
    private ToolStripMenuItem chkNoticeColored;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton btsSelTextView;
    private ToolStripButton btsSelPrintView;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripStatusLabel tslDivider;
    private ToolStripStatusLabel tslMessage;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem chkHighLightBook;
    private ToolStripButton tsbReparse;
    private ToolStripLabel tslParseInfo;
    private ToolStripButton tsbFind;

    /// <summary>
    /// Only the first argument is used; it is kept as the file to open in Load. The mouse wheel
    /// handler is attached here because the designer code does not wire it.
    /// </summary>
    public MediaDocumentForm(string[] args)
    {
        InitializeComponent();

        this.textControl1.MouseWheel += TSCTOTS_MouseWheel;

        DocumentLoader = new DocumentEditor(this, textControl1);
        BookmarkFinder = new ClassBookmarkFinder();

        textControl1.StatusBar = statusBar1;

        if (args.Length > 0)
        {
            strInitOpenFile = args[0];
        }

    }
    /// <summary>
    /// Zooms only while Ctrl is held. One wheel notch has a Delta of 120, which gives +6 or -6 zoom
    /// percent through integer division. Any exception from setting the zoom is ignored.
    /// </summary>
    private void TSCTOTS_MouseWheel(object sender, MouseEventArgs e)
    {
        if (!blnCtrlPressed) return;

        try
        {
            textControl1.ZoomFactor += e.Delta / 20;
        }
        catch
        {
        }

    }

    /// <summary>
    /// With no file argument, opens the first file in the program's directory that matches the
    /// resource pattern. Nothing is loaded if none matches. getAllBookmark must follow each load so
    /// that clicks and timer sync see the new document's bookmarks.
    /// </summary>
    private void TSCTOTS_Load(object sender, EventArgs e)
    {
        DocumentLoader.SetTextControl(textControl1);

        if (string.IsNullOrEmpty(strInitOpenFile))
        {
            //  アプリディレクトリのファイル探す
            var strCurrentDir = Assembly.GetExecutingAssembly().Location;
            strCurrentDir = Path.GetDirectoryName(strCurrentDir);

            var di = new DirectoryInfo(strCurrentDir);
            var txtFile = di.GetFiles(ResourceStringResolver.ResolveString(-750132434));

            if (txtFile.Length > 0)
            {
                DocumentLoader.LoadDocument(strCurrentDir + ResourceStringResolver.ResolveString(-750132483) + txtFile[0].Name);
                BookmarkFinder.getAllBookmark(textControl1);
            }
        }
        else
        {
            DocumentLoader.LoadDocument(strInitOpenFile);
            BookmarkFinder.getAllBookmark(textControl1);
        }
    }

    /// <summary>
    /// Reuses the first playlist with the stored name and empties it, or creates that playlist if
    /// none exists. Either way it becomes the player's current playlist.
    /// </summary>
    internal void CreatePlaylist()
    {
        objPlaylistArray = axWindowsMediaPlayer1.playlistCollection.getByName(strPlaylistName);
        playlistCollection = axWindowsMediaPlayer1.playlistCollection;
        objMediaCollection = axWindowsMediaPlayer1.mediaCollection;

        if (objPlaylistArray.count == 0)
        {
            CurrentPlaylist = axWindowsMediaPlayer1.newPlaylist(strPlaylistName, null);
        }
        else
        {
            CurrentPlaylist = axWindowsMediaPlayer1.playlistCollection.getByName(strPlaylistName).Item(0);
            CurrentPlaylist.clear();
        }

        axWindowsMediaPlayer1.currentPlaylist = CurrentPlaylist;
    }

    /// <summary>
    /// Each queue item's string form is added to the media collection and inserted at the next
    /// index, which keeps the queue order. intPlaylistPos is copied from the counter only after the
    /// loop. If any insert throws, it stays 0, and the player is neither switched nor stopped, even
    /// though earlier items were added. An empty queue likewise leaves the player alone.
    /// </summary>
    internal void LoadQueueToPlaylist(Queue q)
    {
        try
        {
            CreatePlaylist();

            try
            {
                int Num = 0;
                objMedia = null;
                intPlaylistPos = 0;
                foreach (var item in q)
                {
                    objMedia = objMediaCollection.add(item.ToString());
                    CurrentPlaylist.insertItem(Num, objMedia);
                    Num++;
                }
                intPlaylistPos = Num;
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ResourceStringResolver.ResolveString(-750132422) + ex1.Message);
            }

            if (intPlaylistPos > 0)
            {
                axWindowsMediaPlayer1.currentPlaylist = CurrentPlaylist;
                axWindowsMediaPlayer1.Ctlcontrols.stop();
            }
        }
        catch(Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    /// <summary>
    /// The inverse of LoadQueueToPlaylist: returns the source URL of each playlist entry in order.
    /// It returns an empty queue if no playlist has been created yet.
    /// </summary>
    internal Queue BuildQueueFromPlaylist()
    {
        Queue q = new Queue();
        if (CurrentPlaylist == null) return q;
        
        int intCount = CurrentPlaylist.count;

        for (int i = 0; i < intCount; i++)
        {
            q.Enqueue(CurrentPlaylist[i].sourceURL);
        }

        return q;
    }

    /// <summary>
    /// Returns only the file name part, since bookmarks name media by file name. It returns an
    /// empty string when nothing is loaded.
    /// </summary>
    internal string GetCurrentFileName()
    {
        if (axWindowsMediaPlayer1.currentMedia == null) return string.Empty;
        if (string.IsNullOrEmpty(axWindowsMediaPlayer1.currentMedia.sourceURL)) return string.Empty;

        return Path.GetFileName(axWindowsMediaPlayer1.currentMedia.sourceURL);
    }

    internal void SeekTo(double dblPos)
    {
        if (axWindowsMediaPlayer1.Ctlcontrols != null)
            axWindowsMediaPlayer1.Ctlcontrols.currentPosition = dblPos;
    }

    internal double GetPlaybackPosition()
    {
        if (axWindowsMediaPlayer1.Ctlcontrols != null)
            return axWindowsMediaPlayer1.Ctlcontrols.currentPosition;
        else
            return 0;
    }

    /// <summary>
    /// Seeks only if the bookmark's media was found or is already playing. A file name can be
    /// returned with a null target, in which case the item plays without seeking.
    /// </summary>
    private void FindBookmarkFromTextPosition()
    {
        string strClickedMedia;

        DocumentTarget objDT = BookmarkFinder.findBookmarkFromPosition(textControl1.InputPosition.TextPosition, out strClickedMedia);

        if (PlayNamedItem(strClickedMedia))
            if (objDT != null)
            {
                string strFileName;
                double dblPosition = ParseBookmarkTime(objDT, out strFileName);
                SeekTo(dblPosition);
            }
    }

    /// <summary>
    /// Matching is by file name alone, so two playlist entries with the same name in different
    /// folders resolve to the first one. If the file is already current, it returns true without
    /// restarting playback.
    /// </summary>
    internal bool PlayNamedItem(string strClickedMedia)
    {

        if (strClickedMedia == null) return false;  // チェック

        // プレイリストのファイルの中にあるか？
        if (CurrentPlaylist != null)
        {
            // 現在開いているファイルかどうか

            if (strClickedMedia == GetCurrentFileName()) return true;

            // もしくはプレイリストにあるファイルかどうか探す

            int intPlayCount = CurrentPlaylist.count;
            for (int i = 0; i < intPlayCount; i++)
            {
                if (strClickedMedia == Path.GetFileName(CurrentPlaylist[i].sourceURL))
                {
                    axWindowsMediaPlayer1.Ctlcontrols.playItem(CurrentPlaylist[i]);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Splits at the first separator into at most two parts. The first part loses its one prefix
    /// character and is parsed as seconds. For example, a first part of a prefix character plus
    /// 12.5, with a path ending in a.mp3, gives 12.5 and a.mp3. A name with no separator has no
    /// second part, so reading it throws.
    /// </summary>
    internal static double ParseBookmarkTime(DocumentTarget objDT, out string strFileName)
    {
        string[] strPos = objDT.TargetName.Split(separator, 2);

        strFileName = Path.GetFileName(strPos[1]);

        return Double.Parse(strPos[0].Substring(1));  // 開始位置だけ返す

    }

    internal static bool IsTimeBookmark(DocumentTarget objDT)
    {
        return (objDT.TargetName.StartsWith(ResourceStringResolver.ResolveString(-750132377)));
    }

    internal static bool IsFileBookmark(DocumentTarget objDT)
    {
        return (objDT.TargetName.StartsWith(ResourceStringResolver.ResolveString(-750132356)));
    }

    internal static bool IsMarkerBookmark(DocumentTarget objDT)
    {
        return (objDT.TargetName.StartsWith(ResourceStringResolver.ResolveString(-750132364)));
    }


    /// <summary>
    /// Asks BookmarkFinder for the next target after the position in the playing file, and for the
    /// one before it. It redraws only when the next target differs from objCurrentDT, so the 250 ms
    /// ticks within one interval cost nothing.
    /// </summary>
    internal void SyncHighlightToPosition(double dblPos)
    {
        DocumentTarget objLastDT;

        // 現在再生中のmp3ファイル
        string strPlayingName = GetCurrentFileName();

        //  次のDocumentTargetと、手前のDocumentTarget 見つける
        DocumentTarget objNextDocumentTarget = BookmarkFinder.findCurrentInterval(dblPos, strPlayingName, out objLastDT);

        if (objNextDocumentTarget == null) return;

        if (objNextDocumentTarget != objCurrentDT)
        {
            switch (intParseMode)
            {
                // 見つかったリンクの行をハイライト
                case 1:
                case 2:
                    TXTextControl.Line objLine = textControl1.Lines.GetItem(objNextDocumentTarget.Start);
                    // The same line is already highlighted, so it is left as it is; objCurrentDT
                    // is still updated below.
                    if (objLine.Start == intFindPos) break;

                    if (blnHighLighted) RefreshHighlight();

                    intFindPos = objLine.Start;
                    intFindLength = objLine.Length;

                    // 前後の行も含める
                    if (intParseMode == 2)
                    {
                        if (objLine.Number > 1)
                            intFindPos = textControl1.Lines[objLine.Number - 1].Start;
                        if (objLine.Number < textControl1.Lines.Count - 2)
                            intFindLength = textControl1.Lines[objLine.Number + 2].Start + textControl1.Lines[objLine.Number + 2].Length - intFindPos;
                        else
                            intFindLength = objLine.Start + objLine.Length - intFindPos;
                    }

                    HighLight(intFindPos, intFindLength, objNextDocumentTarget);
                    break;
                // 手前のリンクから、見つかったリンクまで
                default:
                    if (blnHighLighted) RefreshHighlight();

                    // With no earlier bookmark, the range starts from position 1, the first
                    // character, since selections below subtract one.
                    if (objLastDT != null) intFindPos = objLastDT.Start; else intFindPos = 1;
                    // Ends just before the next bookmark, so the range covers the text between the
                    // two bookmarks.
                    intFindLength = objNextDocumentTarget.Start - intFindPos;

                    HighLight(intFindPos, intFindLength, objNextDocumentTarget);
                    break;
            }

            objCurrentDT = objNextDocumentTarget;
        }
    }

    /// <summary>
    /// Without the overlay option, it colours the range yellow by selecting it, then clears the
    /// selection. It then scrolls so the bookmark sits mid-screen. With the overlay option, it
    /// draws instead and leaves the text formatting unchanged.
    /// </summary>
    private void HighLight(int intPos, int intLength, DocumentTarget objDT)
    {
        if (!chkHighLightBook.Checked)
        {
            Selection objSel = new Selection(intPos - 1, intLength);
            textControl1.Selection = objSel;
            textControl1.Selection.TextBackColor = Color.Yellow;
            textControl1.Selection = new Selection(-1, 0);

            blnHighLighted = true;

            if (objDT != null)
            {
                int intX = textControl1.ScrollLocation.X;
                int intScreenHeight = textControl1.Height;
                gr = textControl1.CreateGraphics();
                // Converts pixels to the control's twips at the current zoom. At 96 DPI and 100%
                // this is 15, and at 150% it is 10, truncated to an int. Half the control's height
                // in pixels times this scale is subtracted from the bookmark's Y.
                int intScale = (int)((1440f / gr.DpiX) / textControl1.ZoomFactor * 100);
                gr.Dispose();

                textControl1.ScrollLocation =
                    new Point(intX, objDT.Bounds.Y - intScreenHeight / 2 * intScale);
            }
        }
        else
        {
            OutlineEffectForFindResult(objDT);
        }

    }
    /// <summary>
    /// Scrolls the bookmark to mid-screen, then refreshes to wipe any earlier overlay before
    /// drawing. It fills a translucent yellow rectangle as wide as the page text at the bookmark's
    /// line. Twips are converted back to pixels with the same scale. Because this is drawn straight
    /// onto the control, the next Refresh erases it.
    /// </summary>
    private void OutlineEffectForFindResult(DocumentTarget objDT)
    {
        gr = textControl1.CreateGraphics();

        float fZoom = textControl1.ZoomFactor / 100f;
        int intScale = (int)((1440f / gr.DpiX) / textControl1.ZoomFactor * 100);

        var p = textControl1.ScrollLocation;
        textControl1.ScrollLocation =
            new Point(p.X, objDT.Bounds.Y - textControl1.Height / 2 * intScale);
        textControl1.Refresh();

        // 描く対象のタグの始点
        TXTextControl.Page _page = textControl1.GetPages()[textControl1.InputPosition.Page];
        TXTextControl.Line _line = textControl1.Lines.GetItem(objDT.Start);

        Pen shadow = new Pen(Color.Yellow, 2F);

        SolidBrush brush = new SolidBrush(Color.FromArgb(80, Color.Yellow));

        System.Drawing.RectangleF re = new RectangleF();

        // Mode 2 grows the rectangle by two zoomed line heights above and below to match the wider
        // text range. A mode outside 0 to 2 would leave the rectangle empty.
        if (intParseMode >= 0 && intParseMode <= 2)
        {
            int nX = (_page.TextBounds.X - textControl1.ScrollLocation.X) / intScale;
            int nY = (_line.TextBounds.Y - textControl1.ScrollLocation.Y) / intScale;

            float fWidth = _page.TextBounds.Width / intScale;
            re = new RectangleF(nX, nY, fWidth, (_line.TextBounds.Height / intScale));

            float nHeight = _line.TextBounds.Height / intScale * fZoom;

            if (intParseMode == 2)
                re.Inflate(4, 2 * nHeight);
        }

        // 色を付けて塗りつぶし
        gr.FillRectangle(brush, re);

        shadow.Dispose();
        brush.Dispose();
        gr.Dispose();
    }

    /// <summary>
    /// Reapplies the yellow background to the stored range and scrolls the bookmark to mid-screen.
    /// The scroll offset here is half the height in pixels with no twip scaling.
    /// </summary>
    private void RelivedLight(DocumentTarget objDT)
    {
        Selection objSel = new Selection(intFindPos - 1, intFindLength);
        textControl1.Selection = objSel;
        textControl1.Selection.TextBackColor = Color.Yellow;
        textControl1.Selection = new Selection(-1, 0);

        blnHighLighted = true;

        if (objDT != null)
        {
            int intX = textControl1.ScrollLocation.X;

            int intScreenHeight = textControl1.Height;

            textControl1.ScrollLocation =
                new Point(intX, objDT.Bounds.Y - intScreenHeight / 2);
        }
    }

    /// <summary>
    /// Resetting objCurrentDT makes the next sync highlight again, even if the same target is
    /// found.
    /// </summary>
    internal void ClearHighlight()
    {
        if (blnHighLighted)
            RefreshHighlight();

        objCurrentDT = null;
    }

    /// <summary>
    /// Mode 0 always removes the highlight. Modes 1 and 2 remove it only while blnPlayerPlaced is
    /// false.
    /// </summary>
    internal void RefreshHighlight()
    {
        if (intParseMode == 0)
        {
            OverlayUnHighLight();
            return;
        }

        if (intParseMode > 0 && !blnPlayerPlaced)
        {
            OverlayUnHighLight();                
        }
    }

    /// <summary>
    /// Text mode paints the stored range white, which assumes the text's background was white
    /// before. Overlay mode only refreshes, because the drawing is not part of the text.
    /// </summary>
    private void OverlayUnHighLight()
    {
        if (!chkHighLightBook.Checked)
        {
            if (textControl1.Selection != null)
            {
                Selection objSel = new Selection(intFindPos - 1, intFindLength);
                textControl1.Selection = objSel;
                textControl1.Selection.TextBackColor = Color.White;
                textControl1.Selection = new Selection(-1, 0);
                blnHighLighted = false;
            }
        }
        else
        {
            textControl1.Refresh();
        }
    }
    private void TSCTOTS_RelativeSizeChanged(object sender, EventArgs e)
    {            
    }

    private void tsbMarkers_Click(object sender, EventArgs e)
    {
        ToggleDocumentMarkers();
    }

    /// <summary>
    /// Flips the stored flag and shows or hides the document's target markers to match it.
    /// </summary>
    internal void ToggleDocumentMarkers()
    {
        blnStatusMarker = !blnStatusMarker;
        textControl1.DocumentTargetMarkers = blnStatusMarker;
    }

    /// <summary>
    /// Looks up the bookmark under the caret inside the semaphore, so it cannot interleave with a
    /// timer sync.
    /// </summary>
    private void textControl1_MouseDown(object sender, MouseEventArgs e)
    {            
        try
        {
            PlaybackSemaphore.WaitOne();

            FindBookmarkFromTextPosition();
        }
        finally
        {
            PlaybackSemaphore.Release();
        }
    }

    /// <summary>
    /// Runs every 250 ms. The return inside try still reaches finally, so the semaphore is always
    /// released.
    /// </summary>
    private void tmrPlayerPosition_Tick(object sender, EventArgs e)
    {
        try
        {
            PlaybackSemaphore.WaitOne();

            if (!IsPlaying()) return;

            double dblPosition = GetPlaybackPosition();

            SyncHighlightToPosition(dblPosition);
        }
        finally
        {
            PlaybackSemaphore.Release();
        }
    }

    /// <summary>
    /// Counts every state except paused as playing, including stopped.
    /// </summary>
    internal bool IsPlaying()
    {
        if (axWindowsMediaPlayer1.playState != WMPPlayState.wmppsPaused)
            return true;
        else
            return false;
    }

    /// <summary>
    /// A seek or jump makes the old highlight stale, so it is removed and the next tick highlights
    /// afresh.
    /// </summary>
    private void axWindowsMediaPlayer1_PositionChange(object sender, AxWMPLib._WMPOCXEvents_PositionChangeEvent e)
    {
        ClearHighlight();
    }

    private void tsbZoom50_Click(object sender, EventArgs e)
    {
        textControl1.ZoomFactor = 50;
    }

    private void tsbZoom75_Click(object sender, EventArgs e)
    {
        textControl1.ZoomFactor = 75;
    }

    private void tsbZoom150_Click(object sender, EventArgs e)
    {
        textControl1.ZoomFactor = 150;
    }

    private void tsbZoom200_Click(object sender, EventArgs e)
    {
        textControl1.ZoomFactor = 200;
    }

    private void tsbZommOrg_Click(object sender, EventArgs e)
    {
        textControl1.ZoomFactor = 100;
    }

    /// <summary>
    /// Only the Ctrl key sets the flag, but releasing any key clears it.
    /// </summary>
    private void textControl1_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.ControlKey)
            blnCtrlPressed = true;
    }

    private void textControl1_KeyUp(object sender, KeyEventArgs e)
    {
        blnCtrlPressed = false;
    }

    /// <summary>
    /// The three parse mode handlers keep the menu checks exclusive. chkHighLightBook toggles on
    /// its own through CheckOnClick.
    /// </summary>
    private void chkLinkEnd_Click(object sender, EventArgs e)
    {
        intParseMode = 0;
        chkLinkEnd.Checked = true;
        chkLinkPreEnd.Checked = false;
        chkNoticeColored.Checked = false;
    }

    private void chkPreLinkEnd_Click(object sender, EventArgs e)
    {
        intParseMode = 1;
        chkLinkEnd.Checked = false;
        chkLinkPreEnd.Checked = true;
        chkNoticeColored.Checked = false;
    }

    private void chkNoticeColored_Click(object sender, EventArgs e)
    {
        intParseMode = 2;
        chkLinkEnd.Checked = false;
        chkLinkPreEnd.Checked = false;
        chkNoticeColored.Checked = true;
    }

    private void btsSelTextView_Click(object sender, EventArgs e)
    {
        textControl1.ViewMode = ViewMode.Draft;
    }

    private void btsSelPrintView_Click(object sender, EventArgs e)
    {
        textControl1.ViewMode = ViewMode.PrintLayout;
    }

    /// <summary>
    /// Reopens the document, then rebuilds the bookmarks in that order, so lookups match the
    /// reloaded text.
    /// </summary>
    private void tsbReparse_Click(object sender, EventArgs e)
    {
        DocumentLoader.OpenDocument();
        BookmarkFinder.getAllBookmark(textControl1);
    }

    private void tsbFind_Click(object sender, EventArgs e)
    {
        textControl1.Find();
    }

    /// <summary>
    /// Disposes the designer-created components along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The read-only text control, ruler and status bar fill the left panel and
    /// the player fills the right. The timer is enabled at 250 ms, so syncing starts as soon as the
    /// form runs.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MediaDocumentForm));
        this.statusStrip1 = new StatusStrip();
        this.tslStatus = new ToolStripStatusLabel();
        this.tslDivider = new ToolStripStatusLabel();
        this.tslMessage = new ToolStripStatusLabel();
        this.splitContainer1 = new SplitContainer();
        this.textControl1 = new TextControl();
        this.statusBar1 = new TXTextControl.StatusBar();
        this.rulerBar1 = new RulerBar();
        this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
        this.toolStrip1 = new ToolStrip();
        this.tsbReparse = new ToolStripButton();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.btsSelTextView = new ToolStripButton();
        this.btsSelPrintView = new ToolStripButton();
        this.toolStripSeparator5 = new ToolStripSeparator();
        this.tsbFind = new ToolStripButton();
        this.tsdZoom = new ToolStripDropDownButton();
        this.tsmZoomOrg = new ToolStripMenuItem();
        this.toolStripSeparator2 = new ToolStripSeparator();
        this.tsmZoom50 = new ToolStripMenuItem();
        this.tsmZoom75 = new ToolStripMenuItem();
        this.tsmZoom150 = new ToolStripMenuItem();
        this.tsmZoom200 = new ToolStripMenuItem();
        this.toolStripSeparator3 = new ToolStripSeparator();
        this.tssParseMode = new ToolStripSplitButton();
        this.chkLinkEnd = new ToolStripMenuItem();
        this.chkLinkPreEnd = new ToolStripMenuItem();
        this.chkNoticeColored = new ToolStripMenuItem();
        this.toolStripSeparator6 = new ToolStripSeparator();
        this.chkHighLightBook = new ToolStripMenuItem();
        this.toolStripSeparator4 = new ToolStripSeparator();
        this.tslParseInfo = new ToolStripLabel();
        this.tmrPlayerPosition = new System.Windows.Forms.Timer();
        this.statusStrip1.SuspendLayout();
        ((ISupportInitialize)this.splitContainer1).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        ((ISupportInitialize)this.axWindowsMediaPlayer1).BeginInit();
        this.toolStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.tslStatus, this.tslDivider, this.tslMessage });
        this.statusStrip1.Location = new Point(0, 426);
        this.statusStrip1.Name = ResourceStringResolver.ResolveString(-750132340);
        this.statusStrip1.Size = new Size(682, 22);
        this.statusStrip1.TabIndex = 0;
        this.statusStrip1.Text = ResourceStringResolver.ResolveString(-750132340);
        // 
        // tslStatus
        // 
        this.tslStatus.Name = ResourceStringResolver.ResolveString(-750132334);
        this.tslStatus.Size = new Size(85, 17);
        this.tslStatus.Text = ResourceStringResolver.ResolveString(-750132290);
        // 
        // tslDivider
        // 
        this.tslDivider.Name = ResourceStringResolver.ResolveString(-750132282);
        this.tslDivider.Size = new Size(12, 17);
        this.tslDivider.Text = ResourceStringResolver.ResolveString(-750132254);
        // 
        // tslMessage
        // 
        this.tslMessage.ForeColor = Color.RoyalBlue;
        this.tslMessage.Name = ResourceStringResolver.ResolveString(-750132230);
        this.tslMessage.Size = new Size(255, 17);
        this.tslMessage.Text = ResourceStringResolver.ResolveString(-750132218);
        // 
        // splitContainer1
        // 
        this.splitContainer1.Dock = DockStyle.Fill;
        this.splitContainer1.Location = new Point(0, 39);
        this.splitContainer1.Name = ResourceStringResolver.ResolveString(-750132149);
        this.splitContainer1.Panel1.Controls.Add(this.textControl1);
        this.splitContainer1.Panel1.Controls.Add(this.statusBar1);
        this.splitContainer1.Panel1.Controls.Add(this.rulerBar1);
        this.splitContainer1.Panel2.Controls.Add(this.axWindowsMediaPlayer1);
        this.splitContainer1.Size = new Size(682, 387);
        this.splitContainer1.SplitterDistance = 466;
        this.splitContainer1.TabIndex = 2;
        // 
        // textControl1
        // 
        this.textControl1.Dock = DockStyle.Fill;
        this.textControl1.EditMode = EditMode.ReadOnly;
        this.textControl1.Font = new Font(ResourceStringResolver.ResolveString(-750132144), 10f);
        this.textControl1.Location = new Point(0, 25);
        this.textControl1.Name = ResourceStringResolver.ResolveString(-750132116);
        this.textControl1.PageMargins.Bottom = 79;
        this.textControl1.PageMargins.Left = 79;
        this.textControl1.PageMargins.Right = 79;
        this.textControl1.PageMargins.Top = 79;
        this.textControl1.Size = new Size(466, 343);
        this.textControl1.TabIndex = 0;
        this.textControl1.Text = ResourceStringResolver.ResolveString(-750132108);
        this.textControl1.ViewMode = ViewMode.Draft;
        this.textControl1.SizeChanged += new EventHandler(this.TSCTOTS_RelativeSizeChanged);
        this.textControl1.KeyDown += new KeyEventHandler(this.textControl1_KeyDown);
        this.textControl1.KeyUp += new KeyEventHandler(this.textControl1_KeyUp);
        this.textControl1.MouseDown += new MouseEventHandler(this.textControl1_MouseDown);
        // 
        // statusBar1
        // 
        this.statusBar1.Dock = DockStyle.Bottom;
        this.statusBar1.Location = new Point(0, 368);
        this.statusBar1.Name = ResourceStringResolver.ResolveString(-750132043);
        this.statusBar1.Size = new Size(466, 19);
        this.statusBar1.TabIndex = 1;
        // 
        // rulerBar1
        // 
        this.rulerBar1.Dock = DockStyle.Top;
        this.rulerBar1.Location = new Point(0, 0);
        this.rulerBar1.Name = ResourceStringResolver.ResolveString(-750132027);
        this.rulerBar1.Size = new Size(466, 25);
        this.rulerBar1.TabIndex = 2;
        this.rulerBar1.Text = ResourceStringResolver.ResolveString(-750132027);
        // 
        // axWindowsMediaPlayer1
        // 
        this.axWindowsMediaPlayer1.Dock = DockStyle.Fill;
        this.axWindowsMediaPlayer1.Enabled = true;
        this.axWindowsMediaPlayer1.Location = new Point(0, 0);
        this.axWindowsMediaPlayer1.Name = ResourceStringResolver.ResolveString(-750132012);
        this.axWindowsMediaPlayer1.OcxState = (AxHost.State)resources.GetObject(ResourceStringResolver.ResolveString(-750131980));
        this.axWindowsMediaPlayer1.Size = new Size(212, 387);
        this.axWindowsMediaPlayer1.TabIndex = 0;
        this.axWindowsMediaPlayer1.PositionChange += new AxWMPLib._WMPOCXEvents_PositionChangeEventHandler(this.axWindowsMediaPlayer1_PositionChange);
        // 
        // toolStrip1
        // 
        this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbReparse, this.toolStripSeparator1, this.btsSelTextView, this.btsSelPrintView, this.toolStripSeparator5, this.tsbFind, this.tsdZoom, this.toolStripSeparator3, this.tssParseMode, this.toolStripSeparator4, this.tslParseInfo });
        this.toolStrip1.Location = new Point(0, 0);
        this.toolStrip1.Name = ResourceStringResolver.ResolveString(-750131923);
        this.toolStrip1.Size = new Size(682, 39);
        this.toolStrip1.TabIndex = 0;
        this.toolStrip1.Text = ResourceStringResolver.ResolveString(-750131923);
        // 
        // tsbReparse
        // 
        this.tsbReparse.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbReparse.Image = ToolbarImages.kh();
        this.tsbReparse.ImageScaling = ToolStripItemImageScaling.None;
        this.tsbReparse.ImageTransparentColor = Color.Magenta;
        this.tsbReparse.Name = ResourceStringResolver.ResolveString(-750131907);
        this.tsbReparse.Size = new Size(36, 36);
        this.tsbReparse.Text = ResourceStringResolver.ResolveString(-750131873);
        this.tsbReparse.TextAlign = ContentAlignment.TopRight;
        this.tsbReparse.TextDirection = ToolStripTextDirection.Horizontal;
        this.tsbReparse.TextImageRelation = TextImageRelation.Overlay;
        this.tsbReparse.Click += new EventHandler(this.tsbReparse_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = ResourceStringResolver.ResolveString(-750131861);
        this.toolStripSeparator1.Size = new Size(6, 39);
        // 
        // btsSelTextView
        // 
        this.btsSelTextView.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btsSelTextView.Image = ToolbarImages.hi();
        this.btsSelTextView.ImageScaling = ToolStripItemImageScaling.None;
        this.btsSelTextView.ImageTransparentColor = Color.Magenta;
        this.btsSelTextView.Name = ResourceStringResolver.ResolveString(-750131855);
        this.btsSelTextView.Size = new Size(36, 36);
        this.btsSelTextView.Text = ResourceStringResolver.ResolveString(-750131816);
        this.btsSelTextView.Click += new EventHandler(this.btsSelTextView_Click);
        // 
        // btsSelPrintView
        // 
        this.btsSelPrintView.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btsSelPrintView.Image = (System.Drawing.Image)resources.GetObject(ResourceStringResolver.ResolveString(-750131805));
        this.btsSelPrintView.ImageScaling = ToolStripItemImageScaling.None;
        this.btsSelPrintView.ImageTransparentColor = Color.Magenta;
        this.btsSelPrintView.Name = ResourceStringResolver.ResolveString(-750131764);
        this.btsSelPrintView.Size = new Size(36, 36);
        this.btsSelPrintView.Text = ResourceStringResolver.ResolveString(-750131753);
        this.btsSelPrintView.Click += new EventHandler(this.btsSelPrintView_Click);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = ResourceStringResolver.ResolveString(-750131714);
        this.toolStripSeparator5.Size = new Size(6, 39);
        // 
        // tsbFind
        // 
        this.tsbFind.Image = ToolbarImages.hj();
        this.tsbFind.ImageScaling = ToolStripItemImageScaling.None;
        this.tsbFind.ImageTransparentColor = Color.Magenta;
        this.tsbFind.Name = ResourceStringResolver.ResolveString(-750131708);
        this.tsbFind.Size = new Size(73, 36);
        this.tsbFind.Text = ResourceStringResolver.ResolveString(-750131677);
        this.tsbFind.Click += new EventHandler(this.tsbFind_Click);
        // 
        // tsdZoom
        // 
        this.tsdZoom.DropDownItems.AddRange(new ToolStripItem[] { this.tsmZoomOrg, this.toolStripSeparator2, this.tsmZoom50, this.tsmZoom75, this.tsmZoom150, this.tsmZoom200 });
        this.tsdZoom.Image = (System.Drawing.Image)resources.GetObject(ResourceStringResolver.ResolveString(-750131652));
        this.tsdZoom.ImageScaling = ToolStripItemImageScaling.None;
        this.tsdZoom.ImageTransparentColor = Color.Magenta;
        this.tsdZoom.Name = ResourceStringResolver.ResolveString(-750131628);
        this.tsdZoom.Size = new Size(84, 36);
        this.tsdZoom.Text = ResourceStringResolver.ResolveString(-750131574);
        // 
        // tsmZoomOrg
        // 
        this.tsmZoomOrg.Name = ResourceStringResolver.ResolveString(-750131578);
        this.tsmZoomOrg.Size = new Size(137, 22);
        this.tsmZoomOrg.Text = ResourceStringResolver.ResolveString(-750131551);
        this.tsmZoomOrg.Click += new EventHandler(this.tsbZommOrg_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = ResourceStringResolver.ResolveString(-750131535);
        this.toolStripSeparator2.Size = new Size(134, 6);
        // 
        // tsmZoom50
        // 
        this.tsmZoom50.Name = ResourceStringResolver.ResolveString(-750131489);
        this.tsmZoom50.Size = new Size(137, 22);
        this.tsmZoom50.Text = ResourceStringResolver.ResolveString(-750131458);
        this.tsmZoom50.Click += new EventHandler(this.tsbZoom50_Click);
        // 
        // tsmZoom75
        // 
        this.tsmZoom75.Name = ResourceStringResolver.ResolveString(-750131447);
        this.tsmZoom75.Size = new Size(137, 22);
        this.tsmZoom75.Text = ResourceStringResolver.ResolveString(-750131413);
        this.tsmZoom75.Click += new EventHandler(this.tsbZoom75_Click);
        // 
        // tsmZoom150
        // 
        this.tsmZoom150.Name = ResourceStringResolver.ResolveString(-750131398);
        this.tsmZoom150.Size = new Size(137, 22);
        this.tsmZoom150.Text = ResourceStringResolver.ResolveString(-750131387);
        this.tsmZoom150.Click += new EventHandler(this.tsbZoom150_Click);
        // 
        // tsmZoom200
        // 
        this.tsmZoom200.Name = ResourceStringResolver.ResolveString(-750131371);
        this.tsmZoom200.Size = new Size(137, 22);
        this.tsmZoom200.Text = ResourceStringResolver.ResolveString(-750131340);
        this.tsmZoom200.Click += new EventHandler(this.tsbZoom200_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = ResourceStringResolver.ResolveString(-750131324);
        this.toolStripSeparator3.Size = new Size(6, 39);
        // 
        // tssParseMode
        // 
        this.tssParseMode.DropDownItems.AddRange(new ToolStripItem[] { this.chkLinkEnd, this.chkLinkPreEnd, this.chkNoticeColored, this.toolStripSeparator6, this.chkHighLightBook });
        this.tssParseMode.Image = ToolbarImages.hk();
        this.tssParseMode.ImageScaling = ToolStripItemImageScaling.None;
        this.tssParseMode.Name = ResourceStringResolver.ResolveString(-750131294);
        this.tssParseMode.Size = new Size(133, 36);
        this.tssParseMode.Text = ResourceStringResolver.ResolveString(-750131250);
        // 
        // chkLinkEnd
        // 
        this.chkLinkEnd.Name = ResourceStringResolver.ResolveString(-750131247);
        this.chkLinkEnd.Size = new Size(180, 22);
        this.chkLinkEnd.Text = ResourceStringResolver.ResolveString(-750131211);
        this.chkLinkEnd.Click += new EventHandler(this.chkLinkEnd_Click);
        // 
        // chkLinkPreEnd
        // 
        this.chkLinkPreEnd.Name = ResourceStringResolver.ResolveString(-750127079);
        this.chkLinkPreEnd.Size = new Size(180, 22);
        this.chkLinkPreEnd.Text = ResourceStringResolver.ResolveString(-750127044);
        this.chkLinkPreEnd.Click += new EventHandler(this.chkPreLinkEnd_Click);
        // 
        // chkNoticeColored
        // 
        this.chkNoticeColored.Checked = true;
        this.chkNoticeColored.CheckState = CheckState.Checked;
        this.chkNoticeColored.Name = ResourceStringResolver.ResolveString(-750127037);
        this.chkNoticeColored.Size = new Size(180, 22);
        this.chkNoticeColored.Text = ResourceStringResolver.ResolveString(-750126983);
        this.chkNoticeColored.Click += new EventHandler(this.chkNoticeColored_Click);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Name = ResourceStringResolver.ResolveString(-750126972);
        this.toolStripSeparator6.Size = new Size(177, 6);
        // 
        // chkHighLightBook
        // 
        this.chkHighLightBook.Checked = true;
        this.chkHighLightBook.CheckOnClick = true;
        this.chkHighLightBook.CheckState = CheckState.Checked;
        this.chkHighLightBook.Name = ResourceStringResolver.ResolveString(-750126942);
        this.chkHighLightBook.Size = new Size(180, 22);
        this.chkHighLightBook.Text = ResourceStringResolver.ResolveString(-750126907);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = ResourceStringResolver.ResolveString(-750126868);
        this.toolStripSeparator4.Size = new Size(6, 39);
        // 
        // tslParseInfo
        // 
        this.tslParseInfo.ForeColor = Color.CadetBlue;
        this.tslParseInfo.Name = ResourceStringResolver.ResolveString(-750126838);
        this.tslParseInfo.Size = new Size(41, 36);
        this.tslParseInfo.Text = ResourceStringResolver.ResolveString(-750126820);
        // 
        // tmrPlayerPosition
        // 
        this.tmrPlayerPosition.Enabled = true;
        this.tmrPlayerPosition.Interval = 250;
        this.tmrPlayerPosition.Tick += new EventHandler(this.tmrPlayerPosition_Tick);
        // 
        // MediaDocumentForm
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(682, 448);
        this.Controls.Add(this.splitContainer1);
        this.Controls.Add(this.toolStrip1);
        this.Controls.Add(this.statusStrip1);
        this.Icon = (Icon)resources.GetObject(ResourceStringResolver.ResolveString(-750126802));
        this.Name = ResourceStringResolver.ResolveString(-750126785);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = ResourceStringResolver.ResolveString(-750126770);
        this.WindowState = FormWindowState.Maximized;
        this.Load += new EventHandler(this.TSCTOTS_Load);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        ((ISupportInitialize)this.splitContainer1).EndInit();
        this.splitContainer1.ResumeLayout(false);
        ((ISupportInitialize)this.axWindowsMediaPlayer1).EndInit();
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
