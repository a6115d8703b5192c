namespace Evmetor.Client.WinApps.POS.SmartLog
{
    /// <summary>
    /// Member names are used as file name prefixes by WriteOtherLog, so keep the names stable. The
    /// numbers may be stored elsewhere, so keep the values stable as well.
    /// </summary>
    public enum GLogEnum
    {
        PosOper = 1,
        LocalOper = 2,
        Error = 3,
        Device = 4,
        Pay = 5,
        Print = 6,
        Takeaway = 7,
        Info = 8,
        Debug = 9,
        Wct = 10,
        WebService = 11,
        PrintContent = 12,
        WebApi = 13,
        Push = 14,
        Mobile = 15,
        Dcb = 16
    }

    public enum LogAction
    {
        /// <summary>
        /// ReturnItem is 0 and ReturnOrder is 1. DisCount is set to 3, so 2 has no member, and the
        /// members after it continue from 4.
        /// </summary>
        ReturnItem,
        ReturnOrder,
        DisCount = 3,
        RewardItem,
        Odd,
        DeleteOrder,
        AddOrder,
        /// <summary>
        /// 取消整单
        /// </summary>
        DeleteNullOrder,
        /// <summary>
        /// 整单赠送
        /// </summary>
        RewardOrder,
        /// <summary>
        /// 取消赠送菜品
        /// </summary>
        UnRewardItem,
    }

    public enum LogType
    {
        PC
    }

    public enum BillLogType
    {
        Sale
    }
}
