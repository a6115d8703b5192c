/*
 * Holds one item sheet header as get/set properties over private fields, with no validation,
 * cross-field checks or derived values. Only four fields start with a value: com_flag and
 * order_status at "0", and branch_name and d_branch_name at the empty string. Every other string,
 * date and print_num starts null, and sheet_amt starts at 0. Clone returns a shallow
 * MemberwiseClone copy that includes IsNew and the two name strings.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_im_sheet_master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_im_sheet_master : BaseEntity, ICloneable
    {
        #region Model

        public t_im_sheet_master()
        { }

        private string _sheet_no;

        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        private string _trans_no;

        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }

        private string _db_no;

        public string db_no
        {
            set { _db_no = value; }
            get { return _db_no; }
        }

        private string _branch_no;

        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        /// <summary>
        /// Stored alongside branch_no with no check that the two differ or that either is set.
        /// </summary>
        private string _d_branch_no;

        public string d_branch_no
        {
            set { _d_branch_no = value; }
            get { return _d_branch_no; }
        }

        private string _voucher_no;

        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }

        private string _supcust_no;

        public string supcust_no
        {
            set { _supcust_no = value; }
            get { return _supcust_no; }
        }

        private string _coin_no;

        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }

        private string _pay_way;

        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }

        private DateTime? _pay_date;

        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }

        /// <summary>
        /// Starts as null, unlike com_flag and order_status in this class, so a fresh header does
        /// not match approve_flag == "0".
        /// </summary>
        private string _approve_flag;

        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }

        private DateTime? _oper_date;

        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }

        private DateTime? _work_date;

        public DateTime? work_date
        {
            set { _work_date = value; }
            get { return _work_date; }
        }

        private string _order_man;

        public string order_man
        {
            set { _order_man = value; }
            get { return _order_man; }
        }

        private string _oper_id;

        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        private string _confirm_man;

        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }

        private string _trans_flag;

        public string trans_flag
        {
            set { _trans_flag = value; }
            get { return _trans_flag; }
        }

        private string _acct_flag;

        public string acct_flag
        {
            set { _acct_flag = value; }
            get { return _acct_flag; }
        }

        /// <summary>
        /// Non-nullable and not totalled from detail lines here, so it holds 0 until assigned.
        /// </summary>
        private decimal _sheet_amt;

        public decimal sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }

        private string _branch_flag;

        public string branch_flag
        {
            set { _branch_flag = value; }
            get { return _branch_flag; }
        }

        /// <summary>
        /// One of the few fields with an initializer; a fresh header reads "0".
        /// </summary>
        private string _com_flag = "0";

        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        private string _in_flag;

        public string in_flag
        {
            set { _in_flag = value; }
            get { return _in_flag; }
        }

        private string _memo;

        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        /// <summary>
        /// Nullable with no initializer; an increment on a fresh header gives null, because null
        /// plus 1 is null in C#.
        /// </summary>
        private int? _print_num;

        public int? print_num
        {
            set { _print_num = value; }
            get { return _print_num; }
        }

        /// <summary>
        /// other_appr_flag, other_appr_man and other_appr_date are set independently; nothing here
        /// keeps them consistent with each other or with approve_flag.
        /// </summary>
        private string _other_appr_flag;

        public string other_appr_flag
        {
            set { _other_appr_flag = value; }
            get { return _other_appr_flag; }
        }

        private string _other_appr_man;

        public string other_appr_man
        {
            set { _other_appr_man = value; }
            get { return _other_appr_man; }
        }

        private DateTime? _other_appr_date;

        public DateTime? other_appr_date
        {
            set { _other_appr_date = value; }
            get { return _other_appr_date; }
        }

        /// <summary>
        /// Separate from com_flag and starts as null, not "0".
        /// </summary>
        private string _com_flag1;

        public string com_flag1
        {
            set { _com_flag1 = value; }
            get { return _com_flag1; }
        }

        private DateTime? _valid_date;

        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }

        // 新单据的状态从 '0' 开始（isszmbalv3.sql 的列默认值）：实体插入时写出每一列，表的默认值用不上
        private string _order_status = "0";

        /// <summary>
        /// Accepts any string; no check limits it to a known set of states.
        /// </summary>
        public string order_status
        {
            set { _order_status = value; }
            get { return _order_status; }
        }

        /// <summary>
        /// Starts as the empty string, not null, so callers can concatenate or measure its length
        /// on a fresh header without a null check; a caller can still assign null.
        /// </summary>
        private string _branch_name = string.Empty;
        public string branch_name
        {
            set { _branch_name = value; }
            get { return _branch_name; }
        }

        private string _d_branch_name = string.Empty;
        /// <summary>
        /// Starts empty for the same reason as branch_name.
        /// </summary>
        public string d_branch_name
        {
            set { _d_branch_name = value; }
            get { return _d_branch_name; }
        }

        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False on construction; this class never sets it.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion Model
        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // Strings are immutable and the remaining fields are value types, so the copy can be
            // edited without changing the source header.
            return this.MemberwiseClone();
        }
    }
}
