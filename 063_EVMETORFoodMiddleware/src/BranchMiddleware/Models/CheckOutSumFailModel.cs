using Newtonsoft.Json;
using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// Failed checkout record. The time is encoded in the first 15 characters of Key, and totalamt
    /// can add the member price cut back into the bill total.
    /// </summary>
    public class CheckOutSumFailModel
    {
        public string Key { get; set; }
        /// <summary>
        /// 账单编号
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 财务编号
        /// </summary>
        public string payno { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public string tableno { get; set; }
        /// <summary>
        /// 1前结，2后结 
        /// </summary>
        public string afterPay { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal total_amount { get; set; }
        /// <summary>
        /// 赠送
        /// </summary>
        public decimal present { get; set; }
        /// <summary>
        ///折让
        /// </summary>
        public decimal discount { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberNo { get; set; }
        /// <summary>
        /// 支付方式编码
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string memberCard { get; set; }
        /// <summary>
        /// 结算方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 原金额
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal point { get; set; }
        /// <summary>
        /// 就餐人数
        /// </summary>
        public int personnum { get; set; }
        /// <summary>
        /// 满减金额
        /// </summary>
        public decimal mjje { get; set; }
        /// <summary>
        /// 券编码
        /// </summary>
        public string ticketno { get; set; }
        /// <summary>
        /// 券金额
        /// </summary>
        public decimal ticketamt { get; set; }
        /// <summary>
        /// 实际收回金额
        /// </summary>
        public decimal num_payrealamount { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public string OperDate
        {
            get 
            {
                // Key must have at least 15 characters. A shorter key throws
                // ArgumentOutOfRangeException, and a null key throws NullReferenceException.
                // Underscores in those 15 characters become spaces, so "ab_cd..." reads "ab
                // cd...".
                var date = this.Key.Substring(0, 15);
                date = date.Replace('_', ' ');
                return date;
            }
        }

        /// <summary>
        /// 会员折扣降价金额
        /// </summary>
        public decimal memamt { set; get; }

        /// <summary>
        /// 是否使用后台会员折扣降价
        /// </summary>
        public bool memamtuse { set; get; }
        /// <summary>
        /// 与会员降价金额相关
        /// 判断是否需要把会员折扣降价金额计算到账单总价格中
        /// 在此字段为true 的情况下返回账单总额会员金额 
        /// 避免生成的账单只是折后金额，造成相关统计金额错误
        /// </summary>
        public decimal totalamt
        {
            get
            {
                // The member price cut is added back only when memamtuse is true and memamt is
                // above zero. With total_amount 90 and memamt 10, the result is 100 when memamtuse
                // is set and 90 otherwise.
                if (memamtuse && memamt>0M)
                {
                    return total_amount + memamt;
                }
                
                return total_amount;
            }
            // Assignments are discarded, so a deserialized totalamt never overrides the computed
            // value.
            set { }
        }
    }
}
