/*
 * A WinForms control that wraps the Windows Media Player ActiveX control with no visible UI and
 * plays either one file or a playlist built from a folder. Init sets the display and volume
 * defaults and subscribes to StatusChange. Looping of a single file rests on two flags: ifLoop,
 * and stoppedByCaller, which videoStop sets and videoStart and videoListStart clear. When playback
 * reaches the stopped state, the StatusChange handler plays again only if ifLoop is true and
 * stoppedByCaller is false. A stop at the end of the media therefore restarts, and an explicit
 * stop does not.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen.Meida
{
    /// <summary>
    /// 默认播放器
    /// </summary>
    public partial class MyMeidaPlayer : UserControl
    {
        /// <summary>
        /// Built by videoPlayList and reused by videoListReplay without rescanning the folder.
        /// </summary>
        private WMPLib.IWMPPlaylist videoList;//默认的
        /// <summary>
        /// IfLoop is read by videoPlayList, for the playlist loop mode, and by the StatusChange handler.
        /// </summary>
        private bool ifLoop = true;
        /// <summary>
        /// Marks that the current stop came from videoStop and not from the media ending, so the
        /// StatusChange handler does not restart it.
        /// </summary>
        private bool stoppedByCaller;

        public MyMeidaPlayer()
        {
            InitializeComponent();
            this.Init();
        }

        private void Init()
        {
            this.axWindowsMediaPlayer.uiMode = "None";//不显示控制面板
            this.axWindowsMediaPlayer.stretchToFit = true; //自动扩展
            this.axWindowsMediaPlayer.enableContextMenu = false;//屏蔽右键
            this.axWindowsMediaPlayer.settings.volume = 90;//默认音量的大小
            // With autoStart on, assigning currentMedia in Open starts playback.
            this.axWindowsMediaPlayer.settings.autoStart = true;//设置是否自动开始
            // The handler restarts playback when the state becomes stopped, but only while IfLoop
            // is set and the stop did not come from videoStop.
            axWindowsMediaPlayer.StatusChange += new EventHandler(axWindowsMediaPlayer_StatusChange);
        }

        /// <summary>
        /// 打开媒体文件
        /// </summary>
        /// <param name="path"></param>
        public void Open(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                path = @"D:/test.mp4";
            }
            this.axWindowsMediaPlayer.currentMedia = axWindowsMediaPlayer.newMedia(path);
            // videoStart also clears stoppedByCaller, so a file opened after a videoStop loops
            // again.
            this.videoStart();//播放
        }

        /// <summary>
        /// 关闭媒体文件
        /// </summary>
        public void Close()
        {
            GC.Collect();
        }

        public bool IfLoop
        {
            get { return ifLoop; }
            set { ifLoop = value; }
        }

        /// <summary>
        /// 控制开始播放
        /// </summary>
        public void videoStart()
        {
            this.stoppedByCaller = false;
            this.axWindowsMediaPlayer.Ctlcontrols.play();

        }

        /// <summary>
        /// 控制播放列表播放
        /// </summary>
        public void videoListStart()
        {

            this.videoPlayList();//创建播放列表
            // The playlist is built and made current before play, so playback starts on the
            // freshly scanned folder contents.
            this.stoppedByCaller = false;
            this.axWindowsMediaPlayer.Ctlcontrols.play();
        }

        /// <summary>
        /// 控制暂停播放
        /// </summary>
        public void videoPause()
        {
            this.axWindowsMediaPlayer.Ctlcontrols.pause();
        }

        /// <summary>
        /// 控制重新开始
        /// </summary>
        public void videoReplay()
        {
            // videoStop sets stoppedByCaller first, so the stopped state it causes does not
            // trigger the handler's restart; videoStart then clears the flag and plays.
            this.videoStop();
            this.videoStart();
        }

        /// <summary>
        /// 控制播放列表Iwpmplaylist重新开始
        /// </summary>
        public void videoListReplay()
        {
            // This reuses the list from the last videoPlayList call, so files added to the folder
            // since then are not included.
            this.axWindowsMediaPlayer.currentPlaylist = videoList;
            this.videoStart();
        }

        /// <summary>
        /// 控制停止
        /// </summary>
        public void videoStop()
        {
            this.stoppedByCaller = true;
            this.axWindowsMediaPlayer.Ctlcontrols.stop();
        }

        /// <summary>
        /// 控制有无声音
        /// </summary>
        /// <param name="t">true为静音</param>
        public void videoMute(bool t)
        {
            this.axWindowsMediaPlayer.settings.mute = t;
        }

        /// <summary>
        /// 控制声音大小
        /// </summary>
        public void videoMute(int volume)
        {
            // The Windows Media Player volume setting runs from 0 to 100; Init starts it at 90.
            this.axWindowsMediaPlayer.settings.volume = volume;
        }

        /// <summary>
        /// 播放下一个
        /// </summary>
        public void videoNext()
        {
            // The current item is compared with the last playlist item by name, and next is
            // skipped when they match. Any item whose name equals the last item's name also blocks
            // the move.
            if (this.axWindowsMediaPlayer.currentMedia.name != this.axWindowsMediaPlayer.currentPlaylist[this.axWindowsMediaPlayer.currentPlaylist.count - 1].name)
            {
                this.axWindowsMediaPlayer.Ctlcontrols.next();

            }
        }

        /// <summary>
        /// 播放前一个
        /// </summary>
        public void videoPrevious()
        {
            // Same name check against the first item, so previous does nothing on the first entry
            // or on any entry sharing its name.
            if (this.axWindowsMediaPlayer.currentMedia.name != this.axWindowsMediaPlayer.currentPlaylist[0].name)
            {
                this.axWindowsMediaPlayer.Ctlcontrols.previous();
            }
        }

        /// <summary>
        /// 快进
        /// </summary>
        public void videoFastForward(bool t)
        {
            this.axWindowsMediaPlayer.Ctlcontrols.fastForward();
        }

        /// <summary>
        /// 快退
        /// </summary>
        public void videoFastReverse(bool t)
        {
            this.axWindowsMediaPlayer.Ctlcontrols.fastReverse();
        }

        /// <summary>
        /// 定位
        /// </summary>
        public void currentPosition(double current)
        {
            // Windows Media Player takes this position in seconds from the start of the current
            // media.
            this.axWindowsMediaPlayer.Ctlcontrols.currentPosition = current;
        }

        /// <summary>
        /// 当前时间
        /// </summary>
        /// <returns></returns>
        public string currentPositionString()
        {
            // Returns the player's formatted current position.
            return this.axWindowsMediaPlayer.Ctlcontrols.currentPositionString;
        }

        /// <summary>
        /// 创建播放列表
        /// </summary>
        public void videoPlayList()
        {
            // Each call creates a new playlist named "one" and replaces the reference held in
            // videoList.
            this.videoList = axWindowsMediaPlayer.playlistCollection.newPlaylist("one");
            // The relative path resolves against the process's current working directory.
            System.IO.DirectoryInfo VideoFolder = new System.IO.DirectoryInfo(@".\data\video");
            foreach (var item in VideoFolder.GetFileSystemInfos())
            {
                // Only files are appended; subfolders are skipped. No extension filter is applied,
                // so every file in the folder goes into the list.
                if (item is System.IO.FileInfo)
                {
                    System.IO.FileInfo VideoFile = (System.IO.FileInfo)item;
                    videoList.appendItem(this.axWindowsMediaPlayer.newMedia(VideoFile.FullName));
                }
            }
            this.axWindowsMediaPlayer.currentPlaylist = videoList;
            // The loop mode is copied from ifLoop at build time, so a later change to IfLoop
            // affects this mode only after videoPlayList runs again.
            this.axWindowsMediaPlayer.settings.setMode("loop", ifLoop);
        }

        void axWindowsMediaPlayer_StatusChange(object sender, EventArgs e)
        {
            // Example: the media ends with IfLoop true after videoStart, so the state is stopped
            // and stoppedByCaller is false, and play restarts. After videoStop the flag is true,
            // so the player stays stopped.
            if (this.axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsStopped && ifLoop && !stoppedByCaller)
            {
                this.axWindowsMediaPlayer.Ctlcontrols.play();
            }
        }
    }
}
