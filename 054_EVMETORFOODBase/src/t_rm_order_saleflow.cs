/*
 * Holds one line of a pre-order sale flow: the item, its prices, quantity and money, the operator
 * and shift, and the ordering customer's details, order amount and out date. It is a plain data
 * class with fields behind get/set properties and no validation, so keeping price, quantity and
 * money consistent is up to callers. Three fields break from the zero or null defaults: sell_way
 * starts as "A", com_flag as "0" and cv_status as 0. Clone returns a shallow copy.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// t_rm_order_saleflow
    /// </summary>
    public class t_rm_order_saleflow : ICloneable
    {
        #region Model

        decimal _com_no;
        decimal _flow_id;
        string _flow_no;
        string _branch_no;
        string _item_no;
        /// <summary>
        /// The price, quantity and money fields are stored independently. No property recomputes
        /// sale_money, so 2 × 3.50 only becomes 7.00 if a caller writes it.
        /// </summary>
        decimal _source_price;
        decimal _sale_price;
        decimal _sale_qnty;
        decimal _sale_money;
        /// <summary>
        /// Every new instance starts with sell_way "A", so lines built without setting it carry
        /// that value rather than null.
        /// </summary>
        string _sell_way = "A";

        string _oper_id;
        string _sale_man;
        string _counter_no;
        /// <summary>
        /// oper_date and out_date are non-nullable DateTime values, so an unset date is
        /// DateTime.MinValue, never null.
        /// </summary>
        DateTime _oper_date;
        /// <summary>
        /// remote_flag, spec_flag and the other string fields without an initialiser stay null
        /// until set.
        /// </summary>
        string _remote_flag;
        /// <summary>
        /// shift_no is a string here, whereas t_rm_saleflow declares it as decimal, so copying
        /// between the two types needs a conversion.
        /// </summary>
        string _shift_no;
        /// <summary>
        /// com_flag starts as "0" here, unlike t_rm_saleflow, where it starts empty.
        /// </summary>
        string _com_flag = "0";
        string _spec_flag;
        decimal _pref_amt;
        decimal _in_price;
        decimal _n_stan;
        string _chr_stan;
        /// <summary>
        /// The customer fields start null, and nothing here checks that they are filled or ties
        /// them to branch_no.
        /// </summary>
        string _cust_no;
        string _cust_name;
        string _cust_addr;
        string _cust_tel;
        /// <summary>
        /// order_amt is kept apart from sale_money, and nothing here relates one to the other.
        /// </summary>
        decimal _order_amt;
        DateTime _out_date;
        string _memo;
        string _other1;
        string _other2;
        /// <summary>
        /// Initialised to 0, which is the same as the int default.
        /// </summary>
        int _cv_status = 0;

        #endregion Model

        #region 属性

        /// <summary>
        /// com_no
        /// </summary>		
        public decimal com_no
        {
            get { return _com_no; }
            set { _com_no = value; }
        }
        /// <summary>
        /// flow_id
        /// </summary>		
        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        /// <summary>
        /// flow_no
        /// </summary>		
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        /// <summary>
        /// branch_no
        /// </summary>		
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// item_no
        /// </summary>		
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// source_price
        /// </summary>		
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }
        /// <summary>
        /// sale_price
        /// </summary>		
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        /// <summary>
        /// sale_qnty
        /// </summary>		
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }
        /// <summary>
        /// sale_money
        /// </summary>		
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }
        /// <summary>
        /// sell_way
        /// </summary>		
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }

        /// <summary>
        /// oper_id
        /// </summary>		
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        /// <summary>
        /// sale_man
        /// </summary>		
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        /// <summary>
        /// counter_no
        /// </summary>		
        public string counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }
        /// <summary>
        /// oper_date
        /// </summary>		
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        /// <summary>
        /// remote_flag
        /// </summary>		
        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }
        /// <summary>
        /// shift_no
        /// </summary>		
        public string shift_no
        {
            get { return _shift_no; }
            set { _shift_no = value; }
        }
        /// <summary>
        /// com_flag
        /// </summary>		
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }
        /// <summary>
        /// spec_flag
        /// </summary>		
        public string spec_flag
        {
            get { return _spec_flag; }
            set { _spec_flag = value; }
        }
        /// <summary>
        /// pref_amt
        /// </summary>		
        public decimal pref_amt
        {
            get { return _pref_amt; }
            set { _pref_amt = value; }
        }
        /// <summary>
        /// in_price
        /// </summary>		
        public decimal in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
        /// <summary>
        /// n_stan
        /// </summary>		
        public decimal n_stan
        {
            get { return _n_stan; }
            set { _n_stan = value; }
        }
        /// <summary>
        /// chr_stan
        /// </summary>		
        public string chr_stan
        {
            get { return _chr_stan; }
            set { _chr_stan = value; }
        }
        /// <summary>
        /// cust_no
        /// </summary>		
        public string cust_no
        {
            get { return _cust_no; }
            set { _cust_no = value; }
        }
        /// <summary>
        /// cust_name
        /// </summary>		
        public string cust_name
        {
            get { return _cust_name; }
            set { _cust_name = value; }
        }
        /// <summary>
        /// cust_addr
        /// </summary>		
        public string cust_addr
        {
            get { return _cust_addr; }
            set { _cust_addr = value; }
        }
        /// <summary>
        /// cust_tel
        /// </summary>		
        public string cust_tel
        {
            get { return _cust_tel; }
            set { _cust_tel = value; }
        }
        /// <summary>
        /// order_amt
        /// </summary>		
        public decimal order_amt
        {
            get { return _order_amt; }
            set { _order_amt = value; }
        }
        /// <summary>
        /// out_date
        /// </summary>		
        public DateTime out_date
        {
            get { return _out_date; }
            set { _out_date = value; }
        }
        /// <summary>
        /// memo
        /// </summary>		
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// other1
        /// </summary>		
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        /// <summary>
        /// other2
        /// </summary>		
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        /// <summary>
        /// cv_status
        /// </summary>		
        public int cv_status
        {
            get { return _cv_status; }
            set { _cv_status = value; }
        }
        #endregion

        #region ICloneable 成员

        /// <summary>
        /// Every field is a string, decimal, int or DateTime, so the shallow MemberwiseClone copy
        /// shares no mutable state. Editing the copy leaves the original line unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();

        }

        #endregion
    }
}
