namespace EVMETOR.Food.Middleware.Models.DistributionCenter
{
    /// <summary>
    /// 门店分类信息组
    /// </summary>
    public enum ConditionGroupType
    {

        #region 公共通用属性
        /// <summary>
        /// 门店
        /// </summary>
        Branch = 0,

        /// <summary>
        /// Branch and BranchFilter are shared by all queries; the members below apply to
        /// distribution centre queries.
        /// </summary>
        BranchFilter = 1,

        #endregion

        #region 配送中心通用

        /// <summary>
        /// 所有配送中心
        /// </summary>
        ALLDistribution = 2,

        /// <summary>
        /// 所有仓库
        /// </summary>
        Storage = 3,

        /// <summary>
        /// 所有部门
        /// </summary>
        Department = 4,
        /// <summary>
        /// 其他配送中心
        /// </summary>
        OtherDistribution = 5,

        /// <summary>
        /// BranchScope and BranchScope2 are separate groups; only BranchScope2 is documented as
        /// drawing on DCInter_Branch2Other_Config.
        /// </summary>
        BranchScope=6,

        /// <summary>
        /// 可滚门店
        /// 取DCInter_Branch2Other_Config对应门店
        /// </summary>
        BranchScope2=7,

        #endregion

    }
}
