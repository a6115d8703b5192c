/*
 * Carries one payment line of a sale: flow and ticket numbers, payment way, card and member
 * identifiers, currency and rate, sale and paid amounts, and the operator, counter, salesman,
 * cashier and shift. It also carries extra print fields such as member name, remaining amounts,
 * payment name, converted amount and change. Every string field starts as string.Empty and every
 * decimal as zero, so a new instance can be read or formatted without null checks. All properties
 * are unchecked pass-throughs to their backing fields. Because the class implements IPrintPay and
 * ICloneable, changing the signature of a member those interfaces declare breaks compilation.
 */
using System;
using System.Data.Common;
using EVMETOR.Renbenor.Model.Pos.Device;

namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 实体类t_rm_payflow 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_payflow : IPrintPay, ICloneable
    {
        /// <summary>
        /// Field initializers run before this empty body. A new instance therefore already has
        /// flow_id 1, sell_way "A", empty strings and zero amounts.
        /// </summary>
        public t_rm_payflow()
        {
        }

        #region Model

        /// <summary>
        /// flow_id starts at 1 rather than 0, so a line that is never numbered still reports 1.
        /// </summary>
        private decimal _flow_id = 1;
        private string _flow_no = string.Empty;

        /// <summary>
        /// remark
        /// </summary>
        private string _remark = string.Empty;

        private decimal _com_no = 0;
        private string _branch_no = string.Empty;
        private string _pay_way = string.Empty;
        /// <summary>
        /// sell_way is the only string field with a non-empty default. It keeps that value unless a
        /// caller sets another one.
        /// </summary>
        private string _sell_way = "A";
        private string _card_no = string.Empty;
        private string _card_id = string.Empty;
        private string _vip_no = string.Empty;
        private string _coin_no = string.Empty;
        private decimal _sale_amount = 0.00M;
        /// <summary>
        /// sale_amount, coin_rate and pay_amount are each stored as set. Nothing in this class
        /// computes one of them from the others, and a new instance has all three at 0.
        /// </summary>
        private decimal _coin_rate = 0;
        private decimal _pay_amount = 0.00M;
        /// <summary>
        /// _oper_date has no initializer, so until assigned it holds default(DateTime), which is
        /// 0001-01-01 00:00:00, not null. Callers cannot detect an unset date with a null check.
        /// </summary>
        private DateTime _oper_date;
        private string _oper_id = string.Empty;
        private string _counter_no = string.Empty;
        private string _sale_man = string.Empty;
        private string _cashier_no = string.Empty;
        private string _memo = string.Empty;
        private string _voucher_no = string.Empty;
        private string _shift_no = string.Empty;
        private string _com_flag = string.Empty;
        /// <summary>
        /// 增加牌价版打印需要的字段
        /// </summary>
        private decimal _remain_amt = 0M;

        /// <summary>
        /// 随机码
        /// </summary>
        private string _randomNo = string.Empty;

        public string remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        /// <summary>
        /// 公司代码
        /// </summary>
        public decimal com_no
        {
            set { _com_no = value; }
            get { return _com_no; }
        }
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 小票号
        /// </summary>
        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal sale_amount
        {
            set { _sale_amount = value; }
            get { return _sale_amount; }
        }
        /// <summary>
        /// 门店代码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 销售类型
        /// </summary>
        public string sell_way
        {
            set { _sell_way = value; }
            get { return _sell_way; }
        }
        /// <summary>
        /// 购物卡号
        /// </summary>
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        /// <summary>
        /// 会员号
        /// </summary>
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        /// <summary>
        /// 货币代码
        /// </summary>
        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }
        /// <summary>
        /// 汇率
        /// </summary>
        public decimal coin_rate
        {
            set { _coin_rate = value; }
            get { return _coin_rate; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal pay_amount
        {
            set { _pay_amount = value; }
            get { return _pay_amount; }
        }
        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 经办人代码
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 柜台代码
        /// </summary>
        public string counter_no
        {
            set { _counter_no = value; }
            get { return _counter_no; }
        }
        /// <summary>
        /// 营业员代码
        /// </summary>
        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }
        /// <summary>
        /// 收银员代码
        /// </summary>
        public string cashier_no
        {
            set { _cashier_no = value; }
            get { return _cashier_no; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 凭证代码
        /// </summary>
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 交班批次
        /// </summary>
        public string shift_no
        {
            set { _shift_no = value; }
            get { return _shift_no; }
        }
        /// <summary>
        /// 总部是否确认
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        /// <summary>
        /// 随机码
        /// </summary>
        public string RandomNo
        {
            set { _randomNo = value; }
            get { return _randomNo; }
        }
        /// <summary>
        /// 实现克隆对象
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Every field is either a value type or an immutable string, so the shallow copy from
            // MemberwiseClone behaves independently. Assigning any property on the copy replaces
            // only the copy's field.
            return this.MemberwiseClone();
        }

        #region 打印增加字段
        /// <summary>
        /// 会员姓名
        /// </summary>
        private string _vip_name = string.Empty;
        /// <summary>
        /// 剩余金额
        /// </summary>
        private string _residual_amt = string.Empty;
        /// <summary>
        /// remain_amt
        /// </summary>
        public decimal remain_amt
        {
            // remain_amt is a decimal, while residual_amt below is a string. Both are stored as
            // given, and nothing converts one into the other.
            set { _remain_amt = value; }
            get { return _remain_amt; }
        }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name
        {
            set { _vip_name = value; }
            get { return _vip_name; }
        }
        /// <summary>
        /// 剩余金额
        /// </summary>
        public string residual_amt
        {
            set { _residual_amt = value; }
            get { return _residual_amt; }
        }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        private string _pay_name = string.Empty;
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        private string _chang_name = string.Empty;

        public string Change_name
        {
            get { return _chang_name; }
            set { _chang_name = value; }
        }

        /// <summary>
        /// 兑换金额
        /// </summary>
        private decimal _convert_amt = 0M;
        /// <summary>
        /// 兑换金额
        /// </summary>
        public decimal convert_amt
        {
            set { _convert_amt = value; }
            get { return _convert_amt; }
        }
        /// <summary>
        /// 找零金额
        /// </summary>
        private decimal _chg_amt = 0M;
        /// <summary>
        /// chg_amt, like convert_amt, starts at 0M and is stored exactly as set. No member here
        /// derives it from pay_amount or sale_amount.
        /// </summary>
        public decimal chg_amt
        {
            set { _chg_amt = value; }
            get { return _chg_amt; }
        }

        /// <summary>
        /// 兑积分小票标志（N-否，Y-是）
        /// </summary>
        private string _jf_flag = string.Empty;
        /// <summary>
        /// jf_flag starts as string.Empty, which is neither of the two documented values. Code that
        /// compares it against them must also handle an empty flag.
        /// </summary>
        public string jf_flag
        {
            set { _jf_flag = value; }
            get { return _jf_flag; }
        }
        #endregion 打印增加字段

        #endregion Model
    }
}
