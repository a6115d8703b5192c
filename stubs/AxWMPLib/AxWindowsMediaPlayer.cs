// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer and the
// WMPLib interfaces it hands out), which cannot be had here. There is no media engine: the
// control is a black pane that keeps the media, play list, settings and play state the caller
// sets; play/pause/stop/next/previous move that state and raise StatusChange.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace WMPLib
{
    public enum WMPPlayState { wmppsUndefined = 0, wmppsStopped = 1, wmppsPaused = 2, wmppsPlaying = 3 }

    public interface IWMPMedia { string name { get; } string sourceURL { get; } }

    public interface IWMPPlaylist
    {
        int count { get; }
        IWMPMedia this[int index] { get; }
        void appendItem(IWMPMedia item);
    }

    public interface IWMPPlaylistCollection { IWMPPlaylist newPlaylist(string name); }

    public interface IWMPSettings
    {
        int volume { get; set; }
        bool autoStart { get; set; }
        bool mute { get; set; }
        void setMode(string mode, bool value);
    }

    public interface IWMPControls
    {
        double currentPosition { get; set; }
        string currentPositionString { get; }
        void play(); void pause(); void stop(); void next(); void previous();
        void fastForward(); void fastReverse();
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private class Media : IWMPMedia
        {
            public string name { get; set; }
            public string sourceURL { get; set; }
        }

        private class Playlist : IWMPPlaylist, IWMPPlaylistCollection
        {
            public readonly List<IWMPMedia> Items = new List<IWMPMedia>();
            public int count { get { return Items.Count; } }
            public IWMPMedia this[int index] { get { return Items[index]; } }
            public void appendItem(IWMPMedia item) { Items.Add(item); }
            public IWMPPlaylist newPlaylist(string name) { return new Playlist(); }
        }

        private class Settings : IWMPSettings
        {
            public readonly Dictionary<string, bool> Modes = new Dictionary<string, bool>();
            public int volume { get; set; }
            public bool autoStart { get; set; }
            public bool mute { get; set; }
            public void setMode(string mode, bool value) { Modes[mode] = value; }
        }

        private class Controls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer owner;
            public Controls(AxWindowsMediaPlayer owner) { this.owner = owner; }
            public double currentPosition { get; set; }
            public string currentPositionString { get { return TimeSpan.FromSeconds(currentPosition).ToString(@"mm\:ss"); } }
            public void play() { owner.SetState(WMPPlayState.wmppsPlaying); }
            public void pause() { owner.SetState(WMPPlayState.wmppsPaused); }
            public void stop() { currentPosition = 0; owner.SetState(WMPPlayState.wmppsStopped); }
            public void next() { owner.Move(1); }
            public void previous() { owner.Move(-1); }
            public void fastForward() { currentPosition += 5; }
            public void fastReverse() { currentPosition = Math.Max(0, currentPosition - 5); }
        }

        private IWMPMedia media;
        private IWMPPlaylist playlist = new Playlist();

        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            settings = new Settings();
            Ctlcontrols = new Controls(this);
            playlistCollection = new Playlist();
        }

        public event EventHandler StatusChange;

        public AxHost.State OcxState { get; set; }
        public string uiMode { get; set; }
        public bool stretchToFit { get; set; }
        public bool enableContextMenu { get; set; }
        public IWMPSettings settings { get; private set; }
        public IWMPControls Ctlcontrols { get; private set; }
        public IWMPPlaylistCollection playlistCollection { get; private set; }
        public WMPPlayState playState { get; private set; }

        public IWMPMedia currentMedia
        {
            get { return media; }
            set { media = value; if (settings.autoStart) Ctlcontrols.play(); }
        }

        public IWMPPlaylist currentPlaylist
        {
            get { return playlist; }
            set
            {
                playlist = value;
                if (value != null && value.count > 0) currentMedia = value[0];
            }
        }

        public IWMPMedia newMedia(string url)
        {
            return new Media { name = Path.GetFileNameWithoutExtension(url), sourceURL = url };
        }

        private void Move(int step)
        {
            var list = ((Playlist)playlist).Items;
            int i = list.IndexOf(media) + step;
            if (i >= 0 && i < list.Count) currentMedia = list[i];
        }

        private void SetState(WMPPlayState state)
        {
            playState = state;
            StatusChange?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
