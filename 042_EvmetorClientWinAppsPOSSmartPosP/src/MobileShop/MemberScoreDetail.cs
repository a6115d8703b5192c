using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// 会员积分明细表
    /// </summary>
    [Serializable]
    public class MemberScoreDetail
    {
        /// <summary>
        /// 会员号
        /// </summary>
        public string MemberCode { set; get; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { set; get; }
        /// <summary>
        /// Nullable, so a row may carry no operation date.
        /// </summary>
        public DateTime? OperDate { set; get; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { set; get; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { set; get; }
        /// <summary>
        /// 积分类型
        /// </summary>
        public string ScoreType { set; get; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string SaleWay { set; get; }
        /// <summary>
        /// 积分金额
        /// </summary>
        public decimal? Amount { set; get; }
        /// <summary>
        /// 可用积分
        /// </summary>
        public int? ScoreFlowScore { set; get; }
        /// <summary>
        /// 剩余积分
        /// </summary>
        public int? ScoreFlowRemainScore { set; get; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperName { set; get; }
    }
}
