using System;
using System.Runtime.Serialization;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip

{
    /// <summary>
    /// 会员优惠券
    /// </summary>
    #region 会员优惠券  Model
    [DataContract]
    [Serializable]
    public class TicketInfo
    {
        /// <summary> 优惠券编号 </summary>
        [DataMember]
        public string ch_ticketno { get; set; }
        /// <summary> 会员号 </summary>
        [DataMember]
        public string vch_memberno { get; set; }
        /// <summary> 优惠级别 </summary>
        [DataMember]
        public decimal num_ticket { get; set; }
        /// <summary> 最低消费 </summary>
        [DataMember]
        public decimal num_amt { get; set; }
        /// <summary> 优惠生效开始时间 </summary>
        [DataMember]
        public DateTime dt_begin { get; set; }
        /// <summary> 优惠过期时间 </summary>
        [DataMember]
        public DateTime dt_end { get; set; }
        /// <summary> 支付单号 </summary>
        [DataMember]
        public string ch_payno { get; set; }
        /// <summary>获优惠券成本 </summary>
        [DataMember]
        public string num_cost { get; set; }
        /// <summary> 优惠生效门店 </summary>
        [DataMember]
        public string ch_branchno { get; set; }
        /// <summary> 优惠是否有效 </summary>
        [DataMember]
        public string ch_flag { get; set; }
        /// <summary> 操作员ID </summary>
        [DataMember]
        public string vch_operid { get; set; }
        /// <summary> 操作日期 </summary>
        [DataMember]
        public DateTime dt_operdate { get; set; }

        /// <summary> 优惠类型 </summary>
        [DataMember]
        public string vch_member { get; set; }

        /// <summary> 是否可以用默认为0 0表示没选中 1选中 </summary>
        [DataMember]
        public string is_sel { get; set; }

        /// <summary>会员卡号</summary>
        [DataMember]
        public string vch_cardno { get; set; }

    }
    #endregion

}
