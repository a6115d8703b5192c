/*
 * Holds one refund application for a paid order. It records the payment number, cost, checkout
 * time, applicant, approver, branch, status, note and a check flag, with a time for each of apply,
 * agree, reject and cancel.
 */
using System;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class PlazaOrderRefundApplyModel
    {
        public string IntFlowid { get; set; }
        public string Payno { get; set; }
        public decimal CostAmt { get; set; }
        public DateTime DtCheckout { get; set; }
        public string ApproveOperid { get; set; }
        public string Approver { get; set; }
        public string ApplyOperid {get; set; }
        public string ApplyOper {get; set; }
        public string Branchno {get; set; }
        public string BranchName {get; set; }
        public string Applytype {get; set; }
        /// <summary>
        /// These times are non-nullable, so any step that has not been set reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DtApply {get; set; }
        public DateTime DtAgree {get; set; }
        public DateTime DtReject {get; set; }
        public DateTime DtCancelApply {get; set; }
        public string RefundStatus {get; set; }
        public string Note {get; set; }
        public bool CheckFlag { get; set; }
    }
}
