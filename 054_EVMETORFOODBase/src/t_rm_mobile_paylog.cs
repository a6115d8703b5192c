/*
 * Serializable record for one mobile-payment log entry; each public property reads and writes its
 * own private field directly, with no checks or conversions.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// t_rm_mobile_paylog:移动支付日志实体类
    /// </summary> 
    [Serializable]
    public class t_rm_mobile_paylog
    {
        private string _branch_no;
        private string _pay_way;
        private string _flow_no;
        /// <summary>
        /// Nullable, so an entry may have no operation time, while pay_amount is a plain decimal
        /// that starts at 0 and cannot be absent.
        /// </summary>
        private DateTime? _oper_date;
        private string _m_flow_no;
        /// <summary>
        /// success is held as text rather than a bool, so whatever string the writer stores is kept
        /// as is.
        /// </summary>
        private string _success;
        private string _description;
        private string _memo;
        private string _com_flag;
        private decimal _pay_amount;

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
        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string m_flow_no
        {
            set { _m_flow_no = value; }
            get { return _m_flow_no; }
        }
        public string success
        {
            set { _success = value; }
            get { return _success; }
        }
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        public decimal pay_amount
        {
            set { _pay_amount = value; }
            get { return _pay_amount; }
        }
    }
}
