/*
 * Holds one business bill header as plain get/set properties, with no logic or validation of its
 * own. Unlike the cash bill, no field has an initializer. Every string and date and print_num
 * start as null, sheet_amt starts at 0 because it is a non-nullable decimal, and IsNew starts
 * false. Clone makes a shallow copy that keeps IsNew, and the Serializable attribute covers the
 * private fields.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_fm_recpay_master:业务账单信息表
    /// </summary>
    [Serializable]
    public class t_fm_recpay_master : BaseEntity, ICloneable
    {
        private string _sheet_no;
        private string _trans_no;
        private string _supcust_no;
        private string _ralvibex_type;
        private DateTime? _settle_date;
        /// <summary>
        /// A non-nullable decimal, so it cannot represent a missing amount. An unset bill reads 0,
        /// which looks the same as a real zero-amount bill.
        /// </summary>
        private decimal _sheet_amt;
        /// <summary>
        /// A string flag with no default, so it is null until assigned rather than holding any set
        /// value.
        /// </summary>
        private string _is_bysheet;
        private string _pay_way;
        /// <summary>
        /// Starts as null, not "0" as on t_fm_cash_master, so a comparison such as approve_flag ==
        /// "0" is false for a new bill here but true for a new cash bill.
        /// </summary>
        private string _approve_flag;
        private string _oper_id;
        private DateTime? _oper_date;
        private string _confirm_man;
        private DateTime? _work_date;
        private string _flag_post;
        /// <summary>
        /// Also null on a new bill, whereas the cash bill's com_flag starts as "0".
        /// </summary>
        private string _com_flag;
        private string _branch_no;
        private string _memo;
        /// <summary>
        /// Nullable, so an unprinted bill may read null rather than 0. Incrementing null gives
        /// null, so print_num++ on a new bill stays null until a number is assigned first.
        /// </summary>
        private int? _print_num;
        /// <summary>
        /// 账单编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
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
        /// 往来单位编号
        /// </summary>
        public string supcust_no
        {
            set { _supcust_no = value; }
            get { return _supcust_no; }
        }

        /// <summary>
        /// 账单类型
        /// </summary>
        public string ralvibex_type
        {
            set { _ralvibex_type = value; }
            get { return _ralvibex_type; }
        }

        /// <summary>
        /// 账单日期
        /// </summary>
        public DateTime? settle_date
        {
            set { _settle_date = value; }
            get { return _settle_date; }
        }

        /// <summary>
        /// 账单金额
        /// </summary>
        public decimal sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }

        /// <summary>
        /// 是否按单据
        /// </summary>
        public string is_bysheet
        {
            set { _is_bysheet = value; }
            get { return _is_bysheet; }
        }

        /// <summary>
        /// 付款方式（现金、支票、汇票）
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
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
        /// 操作员代码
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
        /// 过账标志
        /// </summary>
        public string flag_post
        {
            set { _flag_post = value; }
            get { return _flag_post; }
        }

        /// <summary>
        /// 往来账审核标志
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        /// <summary>
        /// 分店号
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
        /// 单据维护用的是否是新增
        /// </summary>
        public bool IsNew { get { return _isNew; } set { _isNew = value; } }
        /// <summary>
        /// False by default and copied by Clone, so a cloned bill keeps the source's
        /// new-or-existing state unless it is reset.
        /// </summary>
        private bool _isNew;
        #region ICloneable 成员

        /// <summary>
        /// The copy is shallow, but every field here is a string or a value type, so editing the
        /// clone's properties does not touch the original. The result must be cast back to
        /// t_fm_cash_master's sibling type t_fm_recpay_master.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
       
    }
}
