/*
 * Holds one payment line of a cashier sale as private fields behind plain get/set properties, with
 * no validation or logic. Unlike the BaseEntity-derived entities in this model, it has no base
 * class, no IsNew flag and no Clone method. Because it is marked Serializable, field-based runtime
 * serializers store the private field names, so renaming a field breaks reading data stored under
 * the old names.
 */
using System;
namespace EVMETOR.Renbenor.Model.Pos
{
	/// <summary>
    /// t_rm_cashier_payflow:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class t_rm_cashier_payflow
	{
        #region Model

        /// <summary>
        /// Decimal fields start at 0 and string fields start at null, except _sell_way.
        /// </summary>
        private decimal _com_no;
        /// <summary>
        /// A decimal, so values beyond the Int64 range still fit; it starts at 0 until set.
        /// </summary>
        private decimal _flow_id;
        private string _flow_no;
        private decimal _sale_amount;
        private string _branch_no;
        private string _pay_way;
        /// <summary>
        /// The only field with an initial value: a new instance reports sell_way "A" until a caller
        /// overwrites it.
        /// </summary>
        private string _sell_way = "A";
        private string _card_no;
        private string _card_id;
        private string _vip_no;
        private string _coin_no;
        /// <summary>
        /// Starts at 0 like the other decimals, so a caller that never sets it passes on a rate of
        /// 0.
        /// </summary>
        private decimal _coin_rate;
        private decimal _pay_amount;
        /// <summary>
        /// A non-nullable DateTime, so an unset operation time is DateTime.MinValue rather than
        /// null; code that checks for a missing time has to compare against that value.
        /// </summary>
        private DateTime _oper_date;
        private string _oper_id;
        private string _counter_no;
        private string _sale_man;
        private string _cashier_no;
        private string _memo;
        private string _voucher_no;
        private string _shift_no;
        /// <summary>
        /// Starts null, which is neither of the two values the com_flag summary lists; callers have
        /// to set "0" or "1" explicitly.
        /// </summary>
        private string _com_flag;
        /// <summary>
        ///  
        /// </summary>
        public decimal com_no
        {
            // Stored as a decimal, so an identifier such as 1001 is kept exactly, with no
            // floating-point rounding.
            set { _com_no = value; }
            get { return _com_no; }
        }
        /// <summary>
        /// 收款流水号
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 销售单据号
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
        /// 门店编号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 结算方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }

        public string sell_way
        {
            set { _sell_way = value; }
            get { return _sell_way; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        /// <summary>
        /// 卡序号
        /// </summary>
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        /// <summary>
        /// 币种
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
        /// 支付金额
        /// </summary>
        public decimal pay_amount
        {
            set { _pay_amount = value; }
            get { return _pay_amount; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 柜组编号
        /// </summary>
        public string counter_no
        {
            set { _counter_no = value; }
            get { return _counter_no; }
        }
        /// <summary>
        /// 导购员
        /// </summary>
        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }
        /// <summary>
        /// 收银员编号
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
            get { return _memo; }
            set { _memo = value; }
        }
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        /// <summary>
        /// 收银班次
        /// </summary>
        public string shift_no
        {
            // A string, so shift codes such as "01" keep their leading zero.
            set { _shift_no = value; }
            get { return _shift_no; }
        }
        /// <summary>
        /// 综合柜台结款标志：0-跟店结，1-综合柜台结款
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        #endregion Model

    }
}
