using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 退款申请Model
    /// </summary>
    [Serializable]
    public class PlazaOrderRefundApplyModel
    {
        /// <summary>
        /// 申请流水号
        /// </summary>
        public string IntFlowid { get; set; }

        /// <summary>
        /// 结算单号
        /// </summary>
        public string Payno { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal CostAmt { get; set; }

        /// <summary>
        /// 账务日期
        /// </summary>
        public DateTime DtCheckout { get; set; }

        /// <summary>
        /// 审批人ID
        /// </summary>
        public string ApproveOperid { get; set; }

        /// <summary>
        /// 审批人名称
        /// </summary>
        public string Approver { get; set; }

        /// <summary>
        /// 申请人ID
        /// </summary>
        public string ApplyOperid { get; set; }

        /// <summary>
        /// 申请人名称
        /// </summary>
        public string ApplyOper { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string Branchno { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 申请类型
        /// </summary>
        public string Applytype { get; set; }

        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime DtApply { get; set; }

        /// <summary>
        /// 审批时间
        /// </summary>
        public DateTime DtAgree { get; set; }

        /// <summary>
        /// 退回时间
        /// </summary>
        public DateTime DtReject { get; set; }

        /// <summary>
        /// 取消申请时间
        /// </summary>
        public DateTime DtCancelApply { get; set; }

        /// <summary>
        /// 退款状态
        /// </summary>
        public string RefundStatus { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// 是否确定退款
        /// </summary>
        public bool CheckFlag { get; set; }
    }
}
