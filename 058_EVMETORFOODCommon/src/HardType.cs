namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 产品类型
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// 标准版
        /// </summary>
        Standard = 1,
        /// <summary>
        /// Numbering starts at 1; GetAppInfo uses "1" as the default Flag, which is Standard.
        /// </summary>
        XYT = 2,
        KLD = 3,
        // 其他版本（注册表 Flag）：登录与前台界面按版本换图
        AreaED = 4,
        Supermarket = 5,
        XMB = 6
    }

    /// <summary>
    /// 硬件设备类型枚举类
    /// </summary>
    public enum HardType
    {
        /// <summary>
        /// 标准
        /// </summary>
        Standard=0,
        /// <summary>
        /// 托利多
        /// </summary>
        MT=1,
        /// <summary>
        /// 寺冈
        /// </summary>
        DIGI=2,
        /// <summary>
        /// 太航
        /// </summary>
        ACSL=3,
        /// <summary>
        /// 迪宝
        /// </summary>
        DIBAL=4,
        // 设备设置的写法：通用（标准）硬件列出所有秤
        L = Standard,
    }
}
