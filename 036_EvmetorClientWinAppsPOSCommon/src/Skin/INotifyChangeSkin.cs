namespace Evmetor.Client.WinApps.POS.Common.Skin
{
    /// <summary>
    /// 换肤通知：窗体或控件按当前皮肤重绘
    /// </summary>
    public interface INotifyChangeSkin
    {
        /// <summary>
        /// 换肤
        /// </summary>
        void ChangeSkin();
    }
}
