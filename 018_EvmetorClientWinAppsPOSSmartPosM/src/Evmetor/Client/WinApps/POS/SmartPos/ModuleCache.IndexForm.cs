namespace Evmetor.Client.WinApps.POS.SmartPos
{
    public static partial class ModuleCache
    {
        /// <summary>
        /// 主界面（FrmIndex 载入时设置），一级页面据它定位、切换键盘
        /// </summary>
        public static FrmIndex IndexForm { get; set; }
    }
}
