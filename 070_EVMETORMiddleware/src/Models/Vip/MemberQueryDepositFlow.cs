/*
 * Describes one deposit flow entry: member, amounts, mode, operator, time, memo and card numbers.
 * These are followed by two groups of payment-account id strings and a pay shop id.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class MemberQueryDepositFlow
    {
        public string branch_no { get; set; }
        public string vch_memberno { get; set; }//   vch_memberno '会员手机号码',
        public decimal num_deposit { get; set; }//   num_deposit '充值金额',
        public decimal num_realamount { get; set; }//   num_realamount '实收金额',
        public string ch_deposit_mode { get; set; }//    ch_deposit_mode '充值类型',
        public string vch_operID { get; set; }//   vch_operID '操作员',
        public string vch_opername { get; set; }//   vch_opername '操作员姓名',
        public DateTime dt_operdate { get; set; }//   dt_operdate '充值时间',
        public string vch_memo { get; set; }//   vch_memo '充值备注',
        public string cardnumber { get; set; }//   cardnumber '充值卡号',
        public string vch_cardno { get; set; }//   vch_cardno '会员卡号',
        public string vch_computer { get; set; }//   vch_computer '机号',

        /// <summary>
        /// The pay mode and shop-level payment ids, including two wct_-prefixed variants.
        /// </summary>
        public string ch_pay_mode { get; set; }
        public string cloud_unionpay_shopid { get; set; }
        public string zalreno_id { get; set; }
        public string ali_pay_id { get; set; }
        public string wx_pay_id { get; set; }
        public string wct_zalreno_id { get; set; }
        public string wct_wx_pay_id { get; set; }

        /// <summary>
        /// The same four use_ fields as CommonDataModel, kept separate from the ids above.
        /// </summary>
        public string use_cloud_unionpay_shopid { get; set; }
        public string use_zalreno_id { get; set; }
        public string use_ali_pay_id { get; set; }
        public string use_wx_pay_id { get; set; }

 // 微信门店号
        /// <summary>
        /// 支付门店ID
        /// </summary>
        public virtual string vch_payshopid { get; set; }
    }
}
