/*
 * A WinForms control for the second screen that shows either a looping video or an image
 * slideshow. Reload chooses the mode. For video, the proxy's MediaType picks the player:
 * "headSystem" uses the ActiveX-based MyMeidaPlayer, and anything else uses the WPF MediaPlayer
 * inside an ElementHost. Each player is created lazily once and then shown or hidden. For images,
 * DisPlayPic gathers the files in a folder, sizes the indicator row and starts a background task.
 * That task swaps the image through Invoke every _secSpan seconds. The task rereads _picPathList
 * and _secSpan on each pass, so a later Reload changes what it shows, and an empty or null list
 * ends it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen.Meida;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Threading;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen
{
    /// <summary>
    /// 此窗体是图片轮播
    /// </summary>
    public partial class UCPicPlay : UserControl
    {
        /// <summary>
        /// MediaType is read from here on each call, so the chosen player can differ between calls.
        /// </summary>
        private DoubleScreenProxy m_doubleScreenProxy = new DoubleScreenProxy();
        /// <summary>
        /// At most one slideshow loop runs; a new one starts only when this is null or completed.
        /// </summary>
        private Task _timeTask;
        /// <summary>
        /// Seconds between images, read by the loop before each sleep.
        /// </summary>
        private int _secSpan;
        /// <summary>
        /// DisPlayPic replaces this list rather than changing it; the loop takes a local copy on
        /// each pass.
        /// </summary>
        private List<string> _picPathList;
        private System.Windows.Forms.Integration.ElementHost mp_elementHost;
        private MediaPlayer mp_mediaPlayer;
        private MyMeidaPlayer m_myMeidaPlayer;

        public UCPicPlay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化播放器
        /// </summary>
        /// <returns></returns>
        private bool InitMediaPlayer()
        {
            string MediaType = m_doubleScreenProxy.MediaType;
            if (MediaType == "headSystem")
            {
                return InitSystemPlayer();
            }
            else
            {
                return InitWpfPlayer();
            }
        }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        /// <param name="ismedia">是否为视频格式</param>
        /// <param name="parms">媒体播放格式： 媒体路径;媒体路径</param>
        ///                   图片播放格式： 图片文件路径，可以文件列表; 轮播时间间隔单位秒
        public void Reload(bool ismedia, params object[] parms)
        {
            // With no parameters, nothing changes, not even which view is visible.
            if (parms == null || parms.Length == 0)
            {
                return;
            }
            // A null first element throws NullReferenceException here.
            string path = parms[0].ToString();
            if (ismedia)
            {
                if (InitMediaPlayer())
                {
                    DisPlayMedia(path);
                    // The picture views are hidden only when a player could be created; on failure
                    // the previous view stays visible.
                    picBoxAutoPlay.Visible = false;
                    ucPicNum.Visible = false;
                }
            }
            else
            {
                HideMedia();
                picBoxAutoPlay.Visible = true;
                ucPicNum.Visible = true;
                if (parms.Length > 1)
                {
                    // The cast unboxes, so the second parameter must be a boxed int; passing 5L or
                    // "5" throws InvalidCastException.
                    DisPlayPic(path, (int)parms[1]);
                }
                else
                {
                    // Without an interval, images change every 3 seconds.
                    DisPlayPic(path, 3);
                }
            }
        }

        /// <summary>
        /// 实例化系统播放器，加入windows.form 
        /// </summary>
        /// <returns></returns>
        private bool InitSystemPlayer()
        {
            try
            {
                // An existing instance is reused, so the player and its settings are created only
                // once.
                if (m_myMeidaPlayer != null)
                {
                    return true;
                }
                // Any exception while creating or adding the player is caught. The catch shows a
                // message, logs, disposes any partial instance and returns false, so callers skip
                // playback.
                m_myMeidaPlayer = new MyMeidaPlayer();
                m_myMeidaPlayer.Dock = DockStyle.Fill;
                m_myMeidaPlayer.IfLoop = true;
                m_myMeidaPlayer.Location = new System.Drawing.Point(0, 0);
                m_myMeidaPlayer.Name = "myMeidaPlayer";
                m_myMeidaPlayer.Size = new System.Drawing.Size(150, 150);
                m_myMeidaPlayer.TabIndex = 0;
                this.Controls.Add(m_myMeidaPlayer);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("系统没安装自带播放器,请在[控制面板-程序和功能]点击[打开或关闭Windows功能]，选择[媒体功能-Windows Media Player]并确定,进行安装。");
                GLog.Instance.WriteLog(string.Format("初始化双屏系统播放器异常:{0}", ex.Message), GLogEnum.Error);
                if (m_myMeidaPlayer != null)
                {
                    m_myMeidaPlayer.Dispose();
                    m_myMeidaPlayer = null;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 实例化WPF窗体，加入windows.form 
        /// </summary>
        /// <returns></returns>
        private bool InitWpfPlayer()
        {
            try
            {
                // The host's presence is the marker that the WPF player already exists.
                if (mp_elementHost != null)
                {
                    return true;
                }
                this.mp_elementHost = new System.Windows.Forms.Integration.ElementHost();
                this.mp_mediaPlayer = new MediaPlayer();
                this.mp_elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
                this.mp_elementHost.Location = new System.Drawing.Point(0, 0);
                this.mp_elementHost.Name = "elementHost1";
                this.mp_elementHost.Size = new System.Drawing.Size(493, 474);
                this.mp_elementHost.TabIndex = 3;
                this.mp_elementHost.Text = "elementHost1";
                // The WPF control becomes the host's child, which is how it appears inside this
                // WinForms control.
                this.mp_elementHost.Child = this.mp_mediaPlayer;
                // The first WPF setup also resets this control's scaling, background, name and
                // size.
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.BackColor = System.Drawing.Color.Transparent;
                this.Controls.Add(this.mp_elementHost);
                this.Name = "UCPicPlay";
                this.Size = new System.Drawing.Size(493, 474);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("系统不支持WPF播放器,请选择另一种播放器。");

                GLog.Instance.WriteLog(string.Format("初始化双屏WPF播放器异常:{0}", ex.Message), GLogEnum.Error);
                if (mp_elementHost != null)
                {
                    mp_elementHost.Dispose();
                    mp_elementHost = null;
                }
                return false;
            }
            return true;
        }

        private void TimeTaskFuction()
        {
            int i = 0;
            while (true)
            {
                // A local copy keeps one pass on one list even if DisPlayPic swaps in a new list
                // during the pass.
                List<string> picPathList = _picPathList;
                if (picPathList == null || picPathList.Count < 1)
                {
                    break;
                }
                // This wraps the index, and also handles a shorter new list: index 5 against a
                // 3-item list restarts at 0.
                if (i >= picPathList.Count)
                {
                    i = 0;
                }
                try
                {
                    // Invoke runs the lambda on the UI thread and waits for it, so the lambda
                    // reads i before the i++ below.
                    this.Invoke(new Action(() =>
                    {
                        Image oldImage = picBoxAutoPlay.Image;
                        // Image.FromFile keeps the file open until the image is disposed, so the
                        // previous image is disposed once it is replaced.
                        picBoxAutoPlay.Image = Image.FromFile(picPathList[i]);
                        if (oldImage != null)
                        {
                            oldImage.Dispose();
                        }
                        ucPicNum.Focus(i);
                    }));
                }
                catch (Exception)
                {
                    // Any failure ends the loop, such as an unreadable file or an Invoke on a
                    // disposed control. The next DisPlayPic sees the completed task and starts a
                    // new one.
                    break;
                }
                i++;
                // An interval of 3 sleeps 3000 ms; 0 gives no delay. A changed interval takes
                // effect after the current sleep ends.
                Thread.Sleep(_secSpan * 1000);
            }
        }

        private void DisPlayMedia(string path)
        {
            // Both players are hidden first, so only the one chosen below becomes visible.
            HideMedia();
            string MediaType = m_doubleScreenProxy.MediaType;
            if (MediaType == "headSystem")
            {
                if (m_myMeidaPlayer == null)
                {
                    if (!InitSystemPlayer())
                    {
                        return;
                    }
                }
                m_myMeidaPlayer.Visible = true;
                m_myMeidaPlayer.Open(path);
            }
            else
            {
                if (mp_elementHost == null)
                {
                    if (!InitWpfPlayer())
                    {
                        return;
                    }
                }
                mp_elementHost.Visible = true;
                // The WPF child's Visibility is restored as well, because HideMedia sets it to
                // Hidden.
                mp_mediaPlayer.Visibility = System.Windows.Visibility.Visible;
                mp_mediaPlayer.Open(path);
            }
        }

        private void HideMedia()
        {
            // Both branches hide whichever players exist, so a change of MediaType between calls
            // still hides the player created earlier.
            string MediaType = m_doubleScreenProxy.MediaType;
            if (MediaType == "headSystem")
            {
                if (m_myMeidaPlayer != null)
                {
                    m_myMeidaPlayer.Visible = false;
                }
                if (mp_elementHost != null)
                {
                    mp_elementHost.Visible = false;
                    mp_mediaPlayer.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else
            {
                if (m_myMeidaPlayer != null)
                {
                    m_myMeidaPlayer.Visible = false;
                }
                if (mp_elementHost != null)
                {
                    mp_elementHost.Visible = false;
                    mp_mediaPlayer.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// 加载图片，实现图片轮播
        /// </summary>
        /// <param name="ImgPath">图片目录</param>
        /// <param name="secSpan">轮播时间间隔单位秒</param>
        private void DisPlayPic(string ImgPath, int secSpan)
        {
            // The interval is stored before the checks, so a running loop picks it up even when
            // the path is rejected.
            _secSpan = secSpan;
            //获取图片文件夹下所有图片名称 
            if (string.IsNullOrEmpty(ImgPath))
            {
                ucPicNum.Reload(0);
                // A null list makes the running loop exit on its next pass.
                _picPathList = null;
                return;
            }
            List<string> picPathList = new List<string>();
            // Files are appended one pattern at a time, so all JPG files come first, then PNG, BMP
            // and JPEG.
            string[] PIC_EXT = new string[] { "*.JPG", "*.PNG", "*.BMP", "*.JPEG" };
            if (Directory.Exists(ImgPath))
            {
                foreach (string ext in PIC_EXT)
                {
                    picPathList.AddRange(Directory.GetFiles(ImgPath, ext));
                }
            }
            // A missing folder leaves this list empty, which clears the indicators and stops the
            // loop on its next pass.
            _picPathList = picPathList;
            if (_picPathList.Count < 1)
            {
                ucPicNum.Reload(0);
                return;
            }
            ucPicNum.Reload(_picPathList.Count);

            // This centres the indicator row: with a picture box 493 px wide and a row 87 px wide,
            // x = 0.5 × 406 = 203.
            int width = (int)(0.5 * (picBoxAutoPlay.Width - ucPicNum.Width));
            ucPicNum.Location = new Point(width, ucPicNum.Location.Y);
            // Parenting the row to the picture box makes its location relative to that box, and
            // lets its transparent background show the image behind it.
            ucPicNum.Parent = picBoxAutoPlay;
            // A loop that is already running is reused; it reads the new list and interval on its
            // next pass.
            if (_timeTask == null || _timeTask.IsCompleted)
            {
                _timeTask = Task.Factory.StartNew(TimeTaskFuction);
            }
        }
    }
}
