/*
 * Contract for a readable and writable window icon and title string.
 */
using System.Drawing;

namespace EVMETOR.Win
{
    /// <summary>
    /// UI界面设置接口
    /// </summary>
    public interface IViewSetting
    {
        Icon Icon { get; set; }
        string Title { get; set; }

    }
}
