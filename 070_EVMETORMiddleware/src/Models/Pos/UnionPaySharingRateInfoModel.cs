using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 云闪付资金分帐信息
    /// </summary>
    [Serializable]
    public class UnionPaySharingRateInfoModel
    {
        /// <summary>
        /// Sets the split rate to zero up front, so a new instance with no rate assigned splits no
        /// funds by default.
        /// </summary>
        public UnionPaySharingRateInfoModel()
        {
            SharingRate = 0;
        }

        /// <summary>
        /// 门市机构号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 门市机构名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 资金分账比例
        /// </summary>
        public decimal SharingRate { get; set; }

        /// <summary>
        /// 主商户号中心ID(THP大商户)
        /// </summary>
        public string BigPayMchId { get; set; }

        /// <summary>
        /// 支付商户号
        /// </summary>
        public string PayMchId { get; set; }
    }
}
