namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 产品类型
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// The values start at 1, so default(ProductType) is not a named member.
        /// </summary>
        Standard = 1,
        XYT = 2,
        KLD = 3,
        /// <summary>
        /// 通用版 (registry Flag 1)
        /// </summary>
        EvmetorCommon = Standard,
        /// <summary>
        /// 专卖店版
        /// </summary>
        EvmetorZM = 4,
        /// <summary>
        /// 专卖店版（ZM）
        /// </summary>
        PRODUCFLAG_GOOD = EvmetorZM,
        // 其他版本的产品（烘焙不是其中之一）
        AIMS = 5,
        HEJ = 6,
        Restaurant = 7,
        UMP_SIM = 8,
        XMB = 9,
        硕思百货企业版 = 10,
        /// <summary>
        /// 加盟版：审核销售单时取促销优惠
        /// </summary>
        Franchisor = 11
    }
}
