using System;

namespace EVMETOR.SelviRio.Models
{
    public class VipManageModel
    {
        /// <summary>
        /// 充值、储蓄、密码修改
        /// </summary>
        public String as_type { get; set; }

        /// <summary>
        /// 充值、储蓄、密码修改-卡号
        /// </summary>
        public String as_vipNo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public String oper_id { get; set; }

        /// <summary>
        /// 储蓄、充值
        /// </summary>
        public String branch_no { get; set; }

        /// <summary>
        /// 储蓄、充值
        /// </summary>
        public String as_flow_no { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public Decimal adec_consume_num { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public Decimal adec_consume_amt { get; set; }

        /// <summary>
        /// 储值金额、充值赠送金额
        /// </summary>
        public Decimal adec_sav_amt { get; set; }

        /// <summary>
        /// 密码修改
        /// </summary>
        public String as_card_pass { get; set; }

        /// <summary>
        /// 返回密码错误提示
        /// </summary>
        public String memo { get; set; }

    }
}
