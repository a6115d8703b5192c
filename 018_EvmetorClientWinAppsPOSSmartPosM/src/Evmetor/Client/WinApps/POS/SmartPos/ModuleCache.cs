using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPos
{
    /// <summary>
    /// 模块间共享的界面状态：称重信息显示、点菜区的显示方式与图片大小
    /// </summary>
    public static partial class ModuleCache
    {
        /// <summary>
        /// 称重信息是否显示（称重窗体、设置计价秤、购物车表头共用）
        /// </summary>
        public static WeightInfoMode WeightInfoMode { get; set; }

        /// <summary>
        /// 点菜区显示方式：文字或图片
        /// </summary>
        public static ChooseViewMode ChooseViewMode { get; set; }

        /// <summary>
        /// 点菜区图片大小
        /// </summary>
        public static ChooseViewSizeMode ChooseViewSizeMode { get; set; }
    }

    /// <summary>
    /// 点菜区显示方式
    /// </summary>
    public enum ChooseViewMode
    {
        text = 0,
        picture = 1
    }

    /// <summary>
    /// 点菜区图片大小
    /// </summary>
    public enum ChooseViewSizeMode
    {
        picture_small = 0,
        picture_large = 1
    }
}
