namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.ConsumeInfo
{
    /// <summary>
    /// 查询条件
    /// </summary>
    public enum ConsumeInfoEnum
    {
        /// <summary>
        /// 按餐桌
        /// </summary>
        ByDesk = 1,
        /// <summary>
        /// 按订单
        /// </summary>
        ByOrder = 2,
        /// <summary>
        /// 按分类
        /// </summary>
        Categories = 4,
        /// <summary>
        /// 按子项
        /// </summary>
        Sub = 8,
        /// <summary>
        /// 按子项
        /// </summary>
        ByItem = 22
    }
}
