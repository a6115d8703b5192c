namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader
{
    /// <summary>
    /// 卡类型编号不能随便修改，数据库保存着编号，而且这里与数据库基础设置里面的卡类型定义一一对应
    /// </summary>
    public enum CardSource
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 数据库
        /// </summary>
        SXMST = 1,
        /// <summary>
        /// 无（None 的另一名称）；美食通+（SXMST 的另一名称）
        /// </summary>
        Default = None,
        PicMall = SXMST
    }
}
