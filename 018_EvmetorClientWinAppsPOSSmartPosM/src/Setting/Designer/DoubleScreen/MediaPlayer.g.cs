using System.Windows.Controls;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen
{
    /// <summary>
    /// MediaPlayer.xaml's element tree, built in code (the XAML markup compiler does not run in
    /// this build): a Grid holding the MediaElement named m_mediaElement.
    /// </summary>
    public partial class MediaPlayer
    {
        internal MediaElement m_mediaElement;

        public void InitializeComponent()
        {
            var grid = new Grid();
            m_mediaElement = new MediaElement();
            grid.Children.Add(m_mediaElement);
            this.Content = grid;
            System.Windows.NameScope.SetNameScope(this, new System.Windows.NameScope());
            this.RegisterName("m_mediaElement", m_mediaElement);
        }
    }
}
