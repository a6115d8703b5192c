using System.Drawing;

namespace EVMETOR.Win
{
    /// <summary>
    /// SISS配置辅助类
    /// </summary>
    public class ApplicationViewSetting: IViewSetting
    {
        /// <summary>
        /// 默认的设置
        /// </summary>
        public static IViewSetting DefaultSetting { get; set; }
        /// <summary>
        /// 图标
        /// </summary>
        public Icon Icon { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
    }
}
