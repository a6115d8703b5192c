namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// POS销售方式
    /// </summary>
    public enum PosSaleWay : byte
    {
        /// <summary>
        /// 销售
        /// </summary>
        SALE = 0,
        /// <summary>
        /// 退货
        /// </summary>
        RETURN = 1,
        /// <summary>
        /// 赠送
        /// </summary>
        GIFT = 2,
        /// <summary>
        /// 储值
        /// </summary>
        SAVING = 3,
        /// <summary>
        /// 储值退款
        /// </summary>
        SAVINGRETURN = 4
    }
}
