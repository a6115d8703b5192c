/*
 * Serializable, cloneable record of a delivery attached to a sale. It holds the flow number, the
 * delivering branch, the customer's name, contact, address and phone, three spare text fields, the
 * fee, the sale amount, a payment flag, the operator and two dates. Each property reads and writes
 * its own private field, with no checks. The nullable amounts and dates let a missing value differ
 * from zero or a real date.
 */
using System;

namespace EVMETOR.FOOD.Base
{
	/// <summary>
	/// 实体类t_rm_salecust_send 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public class t_rm_salecust_send : ICloneable
    {
        #region Model

        /// <summary>
        /// flow_no has no default and stays null until assigned.
        /// </summary>
        private string _flow_no;
        private string _branch_no;
        private string _cust_name;
        private string _cust_man;
        private string _cust_addr;
        private string _cust_tel;
        private string _cust_other1;
        private string _cust_other2;
        private string _cust_other3;
        /// <summary>
        /// take_change and sale_amt are nullable decimals that start as null. Under lifted
        /// operators, arithmetic with a null value yields null, not a number.
        /// </summary>
        private decimal? _take_change;
        private string _send_oper;
        private decimal? _sale_amt;
        /// <summary>
        /// pay_flag starts as "0"; every other string field starts as null.
        /// </summary>
        private string _pay_flag = "0";
        private string _oper_id;
        /// <summary>
        /// Both dates are nullable and start as null, whereas a plain DateTime would start at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _oper_date;
        private DateTime? _real_date;
        /// <summary>
        /// _isNew starts false, and nothing in this class sets it; only assignments through IsNew
        /// change it.
        /// </summary>
        private bool _isNew;


        /// <summary>
        /// 
        /// </summary>
        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        /// <summary>
        /// 送货门店号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 收货客户
        /// </summary>
        public string cust_name
        {
            set { _cust_name = value; }
            get { return _cust_name; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string cust_man
        {
            set { _cust_man = value; }
            get { return _cust_man; }
        }
        /// <summary>
        /// 送货地址
        /// </summary>
        public string cust_addr
        {
            set { _cust_addr = value; }
            get { return _cust_addr; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string cust_tel
        {
            set { _cust_tel = value; }
            get { return _cust_tel; }
        }
        /// <summary>
        /// 备用1
        /// </summary>
        public string cust_other1
        {
            set { _cust_other1 = value; }
            get { return _cust_other1; }
        }
        /// <summary>
        /// 备用2
        /// </summary>
        public string cust_other2
        {
            set { _cust_other2 = value; }
            get { return _cust_other2; }
        }
        /// <summary>
        /// 备用3
        /// </summary>
        public string cust_other3
        {
            set { _cust_other3 = value; }
            get { return _cust_other3; }
        }
        /// <summary>
        /// 总送货费
        /// </summary>
        public decimal? take_change
        {
            set { _take_change = value; }
            get { return _take_change; }
        }
        /// <summary>
        /// 送货员
        /// </summary>
        public string send_oper
        {
            set { _send_oper = value; }
            get { return _send_oper; }
        }
        /// <summary>
        /// 商品金额
        /// </summary>
        public decimal? sale_amt
        {
            set { _sale_amt = value; }
            get { return _sale_amt; }
        }
        /// <summary>
        /// 已付标志
        /// </summary>
        public string pay_flag
        {
            set { _pay_flag = value; }
            get { return _pay_flag; }
        }
        /// <summary>
        /// 定单生成人员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 定单生成时间
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 实际送货时间
        /// </summary>
        public DateTime? real_date
        {
            set { _real_date = value; }
            get { return _real_date; }
        }
        /// <summary>
        /// 是否保存操作
        /// </summary>
        public Boolean IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }
        #endregion Model

        #region ICloneable 成员

        /// <summary>
        /// MemberwiseClone copies every field, including the nullable values, and the copy shares
        /// the same string instances with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
