using System;
using EVMETOR.Food.Middleware.Models.BaseData;


namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 基本方案明细适配模型
    /// </summary>
    [Serializable]
    public class BasicPlanDetailModel
    {
        /// <summary>
        /// 名 BasicPlanNo
        /// </summary>
        public string BasicPlanNo { get; set; }

        /// <summary>
        /// 名 RechargeAmount
        /// </summary>
        public decimal RechargeAmount { get; set; }
        /// <summary>
        /// 名 PresentAmount
        /// </summary>
        public decimal? PresentAmount { get; set; }
        /// <summary>
        /// 名 PresentScore
        /// </summary>
        public int? PresentScore { get; set; }

        /// <summary>
        /// 名 OtherPresentID
        /// </summary>
        public int OtherPresentID { get; set; }
        /// <summary>
        /// 名 other
        /// </summary>
        public string other { get; set; }

        /// <summary>
        /// 电子券描述
        /// </summary>
        public String TicketNotes { get; set; }
    }
}
