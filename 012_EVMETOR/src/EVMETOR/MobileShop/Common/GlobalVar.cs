namespace EVMETOR.MobileShop.Common
{
    /// <summary>
    /// 移动点菜服务的全局值
    /// </summary>
    public static class GlobalVar
    {
        /// <summary>
        /// 菜谱(点菜台卡模式)的名称, 序号即 t_ipad_down_detail 中存的菜谱号; 由宿主程序给出, 源码中没有
        /// </summary>
        public static string[] BookNames { get; set; } = new string[0];
    }
}
