using System.Windows;

namespace EVMETOR.Toolkit
{
    /// <summary>
    /// 以窗口为所有者显示提示框，标题取 UISetting.Default.AppCaption
    /// </summary>
    public static class WindowMessageExtensions
    {
        public static void Information(this Window owner, string msg)
        {
            MessageBox.Show(owner, msg, UISetting.Default.AppCaption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void Error(this Window owner, string msg)
        {
            MessageBox.Show(owner, msg, UISetting.Default.AppCaption, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
