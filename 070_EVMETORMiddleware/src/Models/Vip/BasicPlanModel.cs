/*
 * Describes a plan, built on BaseViewModel, with its number, name, remarks, status and operator
 * ids. Its list of detail rows gives the recharge amount, optional present amount and score,
 * market number and use limits.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Middleware.Models.Vip
{
    public class BasicPlanDetailModel
    {
        public string BasicPlanNo { get; set; }
        public decimal RechargeAmount { get; set; }
        /// <summary>
        /// Nullable, so a missing present amount or score stays null rather than reading as zero.
        /// </summary>
        public decimal? PresentAmount { get; set; }
        public int? PresentScore { get; set; }
        public int OtherPresentID { get; set; }
        public string other { get; set; }
        public int index { get; set; }
        public string marketno { get; set; }

        public int limit { get; set; }
        public string restrictionType { get; set; }
        public int hasUsed { get; set; }
        public string  dj{ get; set; }
    }
    public class BasicPlanModel : BaseViewModel
    {
        public string BasicPlanNo { get; set; }
        public string BasicPlanName { get; set; }
        public string Remarks { get; set; }
        public string status { get; set; }
        public string OperID { get; set; }
        public string AuditOperID { get; set; }
        public IList<BasicPlanDetailModel> ListBPDetail { get; set; }
    }
}
