/*
 * Holds the header values for a receipt as settable properties: branch, store, cashier and sales
 * staff, each as a code and a name, plus flow number, business date, a receipt-type string and
 * RdmNo. Each string starts as an empty string rather than null, so reads return an empty string
 * unless a caller assigns null. Setters store values without checks.
 */
using System;

namespace EVMETOR.FOOD.Device
{
    /// <summary>
    /// 小票头部
    /// </summary>
    public class t_sys_printer_head
    {
        //分部
        string _branch_no = string.Empty;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        //分部
        string _branch_name = string.Empty;
        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }
        //门店
        string _store_no = string.Empty;
        public string store_no
        {
            get { return _store_no; }
            set { _store_no = value; }
        }
        //门店
        string _store_name = string.Empty;
        public string store_name
        {
            get { return _store_name; }
            set { _store_name = value; }
        }
        //收银机
        string _cashier_no = string.Empty;
        public string cashier_no
        {
            get { return _cashier_no; }
            set { _cashier_no = value; }
        }
        //收银机
        string _cashier_name = string.Empty;
        public string cashier_name
        {
            get { return _cashier_name; }
            set { _cashier_name = value; }
        }
        //店员
        string _sale_man = string.Empty;
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        //店员
        string _sale_name = string.Empty;
        public string sale_name
        {
            get { return _sale_name; }
            set { _sale_name = value; }
        }
        //流水
        string _flow_no = string.Empty;
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        //营业日期
        DateTime _oper_date = DateTime.Now;
        /// <summary>
        /// The default date is taken from the local clock when the object is built, not when it is
        /// read. A header kept for a long time therefore shows its creation time until oper_date is
        /// set.
        /// </summary>
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        //小票类型
        string _headFlagStr = string.Empty;
        public string HeadFlagStr
        {
            get { return _headFlagStr; }
            set { _headFlagStr = value; }
        }

        /// <summary>
        /// RdmNo follows the same empty-string default as the fields above.
        /// </summary>
        private string _rdmNo = string.Empty;

        public string RdmNo
        {
            get { return _rdmNo; }
            set { _rdmNo = value; }
        }
    }
}
