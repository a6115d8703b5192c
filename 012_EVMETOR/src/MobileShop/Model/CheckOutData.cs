using System;

namespace MobileShop.Model
{
    /// <summary>
    /// 扫码支付错误记录Model
    /// </summary>
    public class CheckOutSumFailModel
    {
        /// <summary>
        /// Key must have at least 15 characters. The first 15 hold the operation time, with '_'
        /// between date and time; a shorter or null Key makes OperDate throw.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperDate { get { return Key.Substring(0, 15).Replace('_', ' '); } }
        /// <summary>
        /// 单据单号
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string payno { get; set; }
        /// <summary>
        /// 餐台账号
        /// </summary>
        public string tableno { get; set; }
        /// <summary>
        /// 后结账
        /// </summary>
        public string afterPay { get; set; }
        /// <summary>
        /// 账单金额
        /// </summary>
        public decimal total_amount { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal present { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal discount { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string memberNo { get; set; }
        /// <summary>
        /// 第三方单号
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string memberCard { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 本次支付金额
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 本次支付积分
        /// </summary>
        public decimal point { get; set; }
        /// <summary>
        /// 用餐人数
        /// </summary>
        public int personnum { get; set; }
        /// <summary>
        /// 满减金额
        /// </summary>
        public decimal mjje { get; set; }
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string ticketno { get; set; }
        /// <summary>
        /// 优惠券金额
        /// </summary>
        public decimal ticketamt { get; set; }
        /// <summary>
        /// 平账金额
        /// </summary>
        public decimal num_payrealamount { get; set; }
    }

    /// <summary>
    /// 扫码支付错误记录Model,带Key
    /// </summary>
    public class CheckOutSumFailModelWithKey : CheckOutSumFailModel
    {
        /// <summary>
        /// Copies every payment field and the Key from the source model.
        /// </summary>
        public CheckOutSumFailModelWithKey(CheckOutSumFailModel model)
        {
            this.afterPay = model.afterPay;
            this.billno = model.billno;
            this.payno = model.payno;
            this.tableno = model.tableno;
            this.afterPay = model.afterPay;
            this.total_amount = model.total_amount;
            this.present = model.present;
            this.discount = model.discount;
            this.memberNo = model.memberNo;
            this.out_trade_no = model.out_trade_no;
            this.vip_name = model.vip_name;
            this.memberCard = model.memberCard;
            this.pay_way = model.pay_way;
            this.amount = model.amount;
            this.point = model.point;
            this.personnum = model.personnum;
            this.mjje = model.mjje;
            this.ticketno = model.ticketno;
            this.ticketamt = model.ticketamt;
            this.num_payrealamount = model.num_payrealamount;
            this.Key = model.Key;
        }

        /// <summary>
        /// This Key reads and writes the inherited Key, which OperDate reads.
        /// </summary>
        public new string Key { get { return base.Key; } set { base.Key = value; } }
    }
}
