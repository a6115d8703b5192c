using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.Common.Skin
{
    /// <summary>
    /// 换肤通知扩展
    /// </summary>
    public static class NotifyChangeSkinExtend
    {
        /// <summary>
        /// 通知容器内的全部子控件换肤：实现了INotifyChangeSkin的子控件自行换肤，其余的继续通知其子控件
        /// </summary>
        /// <param name="_parent">容器</param>
        public static void ChangeChildSkin(Control _parent)
        {
            foreach (Control child in _parent.Controls)
            {
                INotifyChangeSkin notify = child as INotifyChangeSkin;
                if (notify != null)
                {
                    notify.ChangeSkin();
                }
                else
                {
                    ChangeChildSkin(child);
                }
            }
        }
    }
}
