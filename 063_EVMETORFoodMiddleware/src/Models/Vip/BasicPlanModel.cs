using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;


namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 基本方案适配模型
    /// </summary>
    public class BasicPlanModel : BaseViewModel
    {
        
        /// <summary>
        /// 名 BasicPlanNo
        /// </summary>
        public string BasicPlanNo { get; set; }

        /// <summary>
        /// 名 BasicPlanName
        /// </summary>
        public string BasicPlanName { get; set; }
        /// <summary>
        /// 名 Remarks
        /// </summary>
        public string Remarks { get; set; }
        /// <summary>
        /// 名 status
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 名 OperID
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 名 Udt
        /// </summary>
        public string Udt { get; set; }
        /// <summary>
        /// 名 AuditOperID
        /// </summary>
        public string AuditOperID { get; set; }
        /// <summary>
        /// 名 AduitDate
        /// </summary>
        public string AduitDate { get; set; }

        /// <summary>
        /// 会员基本方案明细表
        /// </summary>
        public IList<BasicPlanDetailModel> ListBPDetail { get; set; }
    }
}
