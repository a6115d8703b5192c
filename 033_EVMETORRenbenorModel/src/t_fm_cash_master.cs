/*
 * Holds one fund-transfer bill record as plain get/set properties, with no logic, validation or
 * cross-field checks, so any rule about accounts, amounts or approval must be kept by the caller.
 * A new instance starts with approve_flag and com_flag at "0" and sheet_amount at 0 rather than
 * null. Every other string and date starts as null, and IsNew starts false. Clone returns a
 * shallow copy that also carries IsNew and branch_name, and the Serializable attribute lets the
 * object, private fields included, be serialized.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_fm_cash_master:资金往来账单表
    /// </summary>
    [Serializable]
    public class t_fm_cash_master : BaseEntity,ICloneable
    {
         /// <summary>
         /// An auto-property with no named backing field, unlike the rest, yet MemberwiseClone and
         /// serialization still copy its hidden field like the others.
         /// </summary>
         public string branch_name { get; set; }
        private string _sheet_no;
        /// <summary>
        /// Nothing here ties this to d_account_no, so the source and target accounts may be equal,
        /// and either may be null.
        /// </summary>
        private string _account_no;
        private string _d_account_no;
        private string _trans_no;
        private string _branch_no;
        private string _voucher_no;
        private string _order_man;
        private string _pay_way;
        private string _coin_no;
        /// <summary>
        /// Starts as "0" so a freshly built bill has a non-null approval flag before anything is
        /// assigned, and nothing stops a caller from setting it back to null.
        /// </summary>
        private string _approve_flag="0";
        /// <summary>
        /// Nullable but initialised to 0, so a new bill reads 0 until set, while an explicit null
        /// assignment still yields null, and readers must handle both cases.
        /// </summary>
        private decimal? _sheet_amount=0;
        private string _oper_id;
        private DateTime? _oper_date;
        private string _confirm_man;
        private DateTime? _work_date;
        private string _memo;
        private string _memo2;
        /// <summary>
        /// Like approve_flag, starts as "0" rather than null.
        /// </summary>
        private string _com_flag="0";
        private string _oper_branch;
       
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 汇出账户编号
        /// </summary>
        public string account_no
        {
            set { _account_no = value; }
            get { return _account_no; }
        }
        /// <summary>
        /// 汇入账户编号
        /// </summary>
        public string d_account_no
        {
            set { _d_account_no = value; }
            get { return _d_account_no; }
        }
        /// <summary>
        /// 业务号
        /// </summary>
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }
        /// <summary>
        /// 分店号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 经手人
        /// </summary>
        public string order_man
        {
            set { _order_man = value; }
            get { return _order_man; }
        }
        /// <summary>
        /// 结算方式编号
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 币别号
        /// </summary>
        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }
        /// <summary>
        /// 审核标志
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 业务金额
        /// </summary>
        public decimal? sheet_amount
        {
            set { _sheet_amount = value; }
            get { return _sheet_amount; }
        }
        /// <summary>
        /// 操作人代码
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }
        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime? work_date
        {
            set { _work_date = value; }
            get { return _work_date; }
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
        /// 备注2
        /// </summary>
        public string memo2
        {
            set { _memo2 = value; }
            get { return _memo2; }
        }

        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        public string oper_branch
        {
            set { _oper_branch = value; }
            get { return _oper_branch; }
        }
        /// <summary>
        /// 单据维护用的是否是新增
        /// </summary>
        public bool IsNew { get { return _isNew; } set { _isNew = value; } }
        /// <summary>
        /// Defaults to false, so a caller must set IsNew explicitly for a bill to be treated as
        /// new, and as an ordinary field it is cloned and serialized with the data.
        /// </summary>
        private bool _isNew;
        #region ICloneable 成员

        /// <summary>
        /// Returns object, so callers cast back to t_fm_cash_master. The copy takes every field of
        /// this class by value. Strings are immutable and the rest are value types, so setting a
        /// property on the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
       
    }
}
