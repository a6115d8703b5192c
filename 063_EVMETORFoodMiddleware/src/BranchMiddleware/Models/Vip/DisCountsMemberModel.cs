using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员优惠信息
    /// </summary>
    [Serializable]
    public class DisCountsMemberModel
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string billno { get; set; }

        /// <summary>
        /// 台位编号
        /// </summary>
        public string tableno { get; set; }

        /// <summary>
        /// 会员编码
        /// </summary>
        public string as_memberno { get; set; }

        /// <summary>
        /// 会员总部标志
        /// </summary>
        public string as_hqflag { get; set; }

        /// <summary>
        /// 会员类型编码
        /// </summary>
        public string ch_typeno { get; set; }

        /// <summary>
        /// 会员属性
        /// </summary>
        public string ch_attribute { get; set; }

        /// <summary>
        /// 优惠模式
        /// </summary>
        public string ch_favourable { get; set; }

        /// <summary>
        /// 价目表编码
        /// </summary>
        public string ch_pricekind { get; set; }

        /// <summary>
        /// 整单折扣
        /// </summary>
        public int? int_discount { get; set; }

        /// <summary>
        /// 折扣方案编码
        /// </summary>
        public string ch_projectno { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string operId { get; set; }

        /// <summary>
        /// 配送方式ID
        /// </summary>
        public string device { get; set; }
    }
}
