/*
 * Represents the header of a gift issue sheet. It holds the sheet and transaction numbers, the
 * receiving branch and customer, who ordered it, the operator and approver with their dates, and
 * the payment way, currency and voucher. It also holds several status flags, an amount and a print
 * count. All members are pass-through properties with no validation, so the status strings hold
 * whatever the caller stores. Reference fields, the nullable dates and the print count start as
 * null. IsNew is a flag kept by the caller, and Clone returns a shallow copy.
 */
using System;
using System.Data.Common;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// 实体类t_rm_gift_sheet_master 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class t_rm_gift_sheet_master : BaseEntity, ICloneable
    {
        public t_rm_gift_sheet_master()
        { }

        #region Model
        private string _sheet_no;
        /// <summary>
        /// sheet_no and trans_no are separate strings, and no link between them is enforced here.
        /// </summary>
        private string _trans_no;
        private string _branch_no;
        private string _cust_no;
        private string _order_man;
        private string _oper_id;
        /// <summary>
        /// The dates are DateTime?, so an unset date reads as null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// status, approve_flag, order_status and disapprove are independent strings. No member
        /// here keeps them consistent with one another.
        /// </summary>
        private string _status;
        private string _confirm_man;
        private string _approve_flag;
        private DateTime? _work_date;
        private string _memo;
        /// <summary>
        /// ralvibex_amt is a non-nullable decimal starting at 0. The dates and print_num, by contrast,
        /// are nullable.
        /// </summary>
        private decimal _ralvibex_amt;
        private string _pay_way;
        private string _coin_no;
        private string _voucher_no;
        private string _order_status;
        private string _disapprove;
        /// <summary>
        /// print_num is nullable, so a sheet may report null rather than 0. In C#, null + 1
        /// evaluates to null, so incrementing it without a HasValue check leaves it null.
        /// </summary>
        private int? _print_num;
        /// <summary>
        /// 订购人
        /// </summary>
        public string order_man
        {
            set { _order_man = value; }
            get { return _order_man; }
        }
        /// <summary>
        /// 是否出库
        /// </summary>
        public string status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// The value is stored and returned as set, with no rounding or range check.
        /// </summary>
        public decimal ralvibex_amt
        {
            set { _ralvibex_amt = value; }
            get { return _ralvibex_amt; }
        }
        /// <summary>
        /// 货币
        /// </summary>
        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }
        /// <summary>
        /// 证件号
        /// </summary>
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 是否订制
        /// </summary>
        public string order_status
        {
            set { _order_status = value; }
            get { return _order_status; }
        }
        /// <summary>
        /// 是否拒绝
        /// </summary>
        public string disapprove
        {
            set { _disapprove = value; }
            get { return _disapprove; }
        }
        /// <summary>
        /// 礼品领用单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string cust_no
        {
            set { _cust_no = value; }
            get { return _cust_no; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 审批状态
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 经办人
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 审批人
        /// </summary>
        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }
        /// <summary>
        /// 审批日期
        /// </summary>
        public DateTime? work_date
        {
            set { _work_date = value; }
            get { return _work_date; }
        }
        /// <summary>
        /// 领用单位
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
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
        /// 打印次数
        /// </summary>
        public int? print_num
        {
            set { _print_num = value; }
            get { return _print_num; }
        }

        /// <summary>
        /// _isNew defaults to false and is never changed inside this class.
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// 实现Clone
        /// </summary>
        /// <returns>返回Object对象</returns>
        public object Clone()
        {
            // MemberwiseClone also copies _isNew, so cloning a sheet whose IsNew is true yields a
            // copy that reports true. Every field is a value type or a string, so the copy shares
            // no mutable state with the original.
            return this.MemberwiseClone();
        }

        #endregion Model
    }
}
