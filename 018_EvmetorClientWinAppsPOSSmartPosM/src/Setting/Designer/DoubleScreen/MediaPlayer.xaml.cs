/*
 * A WPF user control that plays one media file in a loop through its MediaElement. The constructor
 * puts the element under manual control and hooks its Loaded, MediaEnded and Unloaded events. Open
 * sets the Source, and the Loaded handler starts playback. MediaEnded rewinds and plays again,
 * which gives the loop. Unloaded stops playback and calls Close, which releases the media.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen
{
    /// <summary>
    /// MediaPlayer.xaml 的交互逻辑
    /// </summary>
    public partial class MediaPlayer : UserControl
    {
        public MediaPlayer()
        {
            InitializeComponent();
            this.Window_Loaded();
        }
        
        #region WPF的媒体播放器
        /// <summary>
        /// 设置播放方式并注册播放事件
        /// </summary>
        private void Window_Loaded()
        {
            // MediaElement only honours the Play, Pause and Stop calls in this class while
            // LoadedBehavior is Manual; with any other value those calls have no effect.
            m_mediaElement.LoadedBehavior = MediaState.Manual;

            m_mediaElement.Loaded += new RoutedEventHandler(media_Loaded);
            // Looping comes from this handler: Stop rewinds to the start and Play restarts, so the
            // same file repeats until the control unloads.
            m_mediaElement.MediaEnded += new RoutedEventHandler(media_MediaEnded);
            m_mediaElement.Unloaded += new RoutedEventHandler(media_Unloaded);
        }
        /// <summary>
        /// 媒体文件载入完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void media_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as MediaElement).Play();
        }
        /// <summary>
        /// 媒体播放完毕后重新开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void media_MediaEnded(object sender, RoutedEventArgs e)
        {
            (sender as MediaElement).Stop();
            (sender as MediaElement).Play();
        }
        /// <summary>
        /// 窗口关闭时，停止播放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void media_Unloaded(object sender, RoutedEventArgs e)
        {
            (sender as MediaElement).Stop();
            // Close sets UnloadedBehavior to Close before closing the element, so the media is
            // released rather than only stopped.
            this.Close();
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            m_mediaElement.Play();
        }

        private void btnPause_Click(object sender, RoutedEventArgs e)
        {
            m_mediaElement.Pause();
        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            m_mediaElement.Stop();
        }

        /// <summary>
        /// 打开媒体文件
        /// </summary>
        /// <param name="path"></param>
        public void Open(string path)
        {
            if (m_mediaElement == null)
            {
                // If the field is not set yet, the element is looked up by its XAML name so Open
                // can still assign a Source.
                m_mediaElement = FindName("m_mediaElement") as MediaElement;    
            }
            if (string.IsNullOrEmpty(path))
            {
                // A null or empty path is replaced by a fixed local file path.
                path = @"D:/test.mp4";
            }

            // new Uri needs an absolute path or URI; a relative path such as "video.mp4" throws
            // UriFormatException here.
            m_mediaElement.Source = new Uri(path);
        }

        /// <summary>
        /// 关闭媒体文件
        /// </summary>
        public void Close()
        {
            m_mediaElement.UnloadedBehavior = MediaState.Close;
            m_mediaElement.Close();
            GC.Collect();
        }
        #endregion
    }
}
