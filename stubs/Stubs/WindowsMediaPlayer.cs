// Stand-in for the Windows Media Player ActiveX control (namespaces WMPLib and AxWMPLib), which
// Mono cannot host. AxWindowsMediaPlayer is a plain managed control that keeps playlists and a
// simulated clock: playing advances the position with real time, with no sound.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace WMPLib
{
    /// <summary>
    /// AxWindowsMediaPlayer is itself its controls, playlist collection and media collection. A
    /// Stopwatch added to startPosition gives the position, and a 250 ms timer shows the file name
    /// and position.
    /// </summary>
    public enum WMPPlayState { wmppsUndefined, wmppsStopped, wmppsPaused, wmppsPlaying }

    public interface IWMPMedia
    {
        string sourceURL { get; }
    }

    public interface IWMPPlaylist
    {
        int count { get; }
        IWMPMedia this[int index] { get; }
        void clear();
        void insertItem(int index, IWMPMedia item);
    }

    public interface IWMPPlaylistArray
    {
        int count { get; }
        IWMPPlaylist Item(int index);
    }

    public interface IWMPPlaylistCollection
    {
        IWMPPlaylistArray getByName(string name);
    }

    public interface IWMPMediaCollection
    {
        IWMPMedia add(string url);
    }

    public interface IWMPControls
    {
        double currentPosition { get; set; }
        void play();
        void pause();
        void stop();
        void playItem(IWMPMedia item);
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_PositionChangeEvent
    {
        public double oldPosition;
        public double newPosition;

        public _WMPOCXEvents_PositionChangeEvent(double oldPosition, double newPosition)
        {
            this.oldPosition = oldPosition;
            this.newPosition = newPosition;
        }
    }

    public delegate void _WMPOCXEvents_PositionChangeEventHandler(object sender, _WMPOCXEvents_PositionChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize, IWMPControls, IWMPPlaylistCollection, IWMPMediaCollection
    {
        private class Media : IWMPMedia
        {
            public string sourceURL { get; set; }
        }

        private class Playlist : List<IWMPMedia>, IWMPPlaylist
        {
            public string Name;
            public int count { get { return Count; } }
            public void clear() { Clear(); }
            public void insertItem(int index, IWMPMedia item) { Insert(index, item); }
        }

        private class PlaylistArray : List<IWMPPlaylist>, IWMPPlaylistArray
        {
            public int count { get { return Count; } }
            public IWMPPlaylist Item(int index) { return this[index]; }
        }

        private readonly List<Playlist> playlists = new List<Playlist>();
        private readonly Stopwatch clock = new Stopwatch();
        private readonly Label display = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Timer refresh = new Timer { Interval = 250 };
        private double startPosition;

        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            display.ForeColor = Color.White;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30, BackColor = SystemColors.Control };
            AddButton(buttons, ">", delegate { play(); });
            AddButton(buttons, "||", delegate { pause(); });
            AddButton(buttons, "[]", delegate { stop(); });
            Controls.Add(display);
            Controls.Add(buttons);
            refresh.Tick += delegate { ShowState(); };
            refresh.Start();
        }

        public event _WMPOCXEvents_PositionChangeEventHandler PositionChange;

        public AxHost.State OcxState { get; set; }
        public IWMPPlaylist currentPlaylist { get; set; }
        public IWMPMedia currentMedia { get; private set; }
        public WMPPlayState playState { get; private set; }

        public IWMPControls Ctlcontrols { get { return this; } }
        public IWMPPlaylistCollection playlistCollection { get { return this; } }
        public IWMPMediaCollection mediaCollection { get { return this; } }

        /// <summary>
        /// items is ignored, so the playlist always starts empty.
        /// </summary>
        public IWMPPlaylist newPlaylist(string name, object items)
        {
            Playlist playlist = new Playlist { Name = name };
            playlists.Add(playlist);
            return playlist;
        }

        IWMPPlaylistArray IWMPPlaylistCollection.getByName(string name)
        {
            PlaylistArray found = new PlaylistArray();
            found.AddRange(playlists.FindAll(p => p.Name == name));
            return found;
        }

        /// <summary>
        /// The new item is not kept anywhere, unlike the real media library, which stores it.
        /// </summary>
        IWMPMedia IWMPMediaCollection.add(string url)
        {
            return new Media { sourceURL = url };
        }

        double IWMPControls.currentPosition
        {
            // The position grows with the clock without end, and playState changes only through
            // play, pause and stop, whereas the real player stops when the media ends.
            get { return startPosition + clock.Elapsed.TotalSeconds; }
            set
            {
                double old = Ctlcontrols.currentPosition;
                startPosition = value;
                if (clock.IsRunning) clock.Restart(); else clock.Reset();
                if (PositionChange != null) PositionChange(this, new _WMPOCXEvents_PositionChangeEvent(old, value));
            }
        }

        public void play()
        {
            if (currentMedia == null && currentPlaylist != null && currentPlaylist.count > 0)
                currentMedia = currentPlaylist[0];
            if (currentMedia == null) return;
            clock.Start();
            playState = WMPPlayState.wmppsPlaying;
        }

        public void pause()
        {
            clock.Stop();
            playState = WMPPlayState.wmppsPaused;
        }

        public void stop()
        {
            clock.Reset();
            startPosition = 0;
            playState = WMPPlayState.wmppsStopped;
        }

        public void playItem(IWMPMedia item)
        {
            stop();
            currentMedia = item;
            play();
        }

        /// <summary>
        /// This pair is empty here and OcxState is never read, whereas the real ActiveX host uses
        /// them to set up the control.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private static void AddButton(Control parent, string text, EventHandler click)
        {
            Button button = new Button { Text = text, Width = 36 };
            button.Click += click;
            parent.Controls.Add(button);
        }

        private void ShowState()
        {
            display.Text = (currentMedia == null ? string.Empty : Path.GetFileName(currentMedia.sourceURL) + "\n") + Ctlcontrols.currentPosition.ToString("0.0");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) refresh.Dispose();
            base.Dispose(disposing);
        }
    }
}
