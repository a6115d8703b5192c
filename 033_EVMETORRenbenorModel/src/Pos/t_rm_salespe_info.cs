/*
 * Holds one record of the special-price order and return table named in its summary: flow id and
 * number, branch, payment way, customer contact fields, operator and date, sale amount, and
 * payment number, amount, operator, date and flags. Every property is a plain pass-through to its
 * field with no validation. Clone returns a shallow MemberwiseClone, but the class does not
 * declare ICloneable, so the method can only be called through the concrete type.
 */
using System;

namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    ///特价订货表+特价退货
    /// </summary>
    public class t_rm_salespe_info
    {
        private decimal _flow_id;
        private string _flow_no;
        private string _branch_no;
        private string _pay_way;
        private string _cust_name;
        private string _cust_man;
        private string _cust_addr;
        private string _cust_tel;
        private string _cust_other1;
        private string _cust_other2;
        private string _oper_id;
        /// <summary>
        /// oper_date and sale_amt are not nullable, so an unset record reads DateTime.MinValue and
        /// 0 rather than null.
        /// </summary>
        private DateTime _oper_date;
        private decimal _sale_amt;
        /// <summary>
        /// pay_flag and com_flag both start as "0", and any other value must be set explicitly.
        /// </summary>
        private string _pay_flag = "0";
        private string _pay_no;
        /// <summary>
        /// pay_amt starts null while payed_amt starts at 0, so a new record reads 0 already paid
        /// but has no payment amount recorded.
        /// </summary>
        private decimal? _pay_amt;
        private string _pay_oper;
        /// <summary>
        /// pay_date stays null until a payment date is assigned.
        /// </summary>
        private DateTime? _pay_date;
        private string _com_flag = "0";
        private string _temp_cust_no;
        private decimal? _payed_amt = 0;

        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        public string cust_name
        {
            set { _cust_name = value; }
            get { return _cust_name; }
        }
        public string cust_man
        {
            set { _cust_man = value; }
            get { return _cust_man; }
        }
        public string cust_addr
        {
            set { _cust_addr = value; }
            get { return _cust_addr; }
        }
        public string cust_tel
        {
            set { _cust_tel = value; }
            get { return _cust_tel; }
        }
        public string cust_other1
        {
            set { _cust_other1 = value; }
            get { return _cust_other1; }
        }
        public string cust_other2
        {
            set { _cust_other2 = value; }
            get { return _cust_other2; }
        }
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public decimal sale_amt
        {
            set { _sale_amt = value; }
            get { return _sale_amt; }
        }
        public string pay_flag
        {
            set { _pay_flag = value; }
            get { return _pay_flag; }
        }
        public string pay_no
        {
            set { _pay_no = value; }
            get { return _pay_no; }
        }
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        public string pay_oper
        {
            set { _pay_oper = value; }
            get { return _pay_oper; }
        }
        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        public string temp_cust_no
        {
            set { _temp_cust_no = value; }
            get { return _temp_cust_no; }
        }
        /// <summary>
        /// 已付款金额
        /// </summary>
        public decimal? payed_amt
        {
            set { _payed_amt = value; }
            get { return _payed_amt; }
        }
        /// <summary>
        /// 复制对象方法
        /// </summary>
        /// <returns>对象副本</returns>
        public object Clone()
        {
            // This is a shallow copy, and because all fields are value types or immutable strings,
            // editing the copy leaves the original unchanged.
            return this.MemberwiseClone();
        }

    }
}
