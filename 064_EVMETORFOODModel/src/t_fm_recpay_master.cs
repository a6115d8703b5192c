/*
 * Holds one sheet header record as get/set properties over private fields, with no validation or
 * derived values. sheet_amt is a non-nullable decimal starting at 0, and other_amt is nullable but
 * also starts at 0. approve_flag, com_flag and the other strings start as null, and print_num,
 * settle_date, oper_date and work_date start empty. Clone makes a shallow MemberwiseClone copy
 * that keeps IsNew.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_fm_recpay_master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_fm_recpay_master : BaseEntity, ICloneable
    {
        #region Model

        public t_fm_recpay_master()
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

        private string _supcust_no;

        public string supcust_no
        {
            set { _supcust_no = value; }
            get { return _supcust_no; }
        }

        private string _ralvibex_type;

        public string ralvibex_type
        {
            set { _ralvibex_type = value; }
            get { return _ralvibex_type; }
        }

        private DateTime? _settle_date;

        public DateTime? settle_date
        {
            set { _settle_date = value; }
            get { return _settle_date; }
        }

        /// <summary>
        /// Non-nullable, so an unloaded header reports 0; nothing here sums detail rows into this
        /// value, so it holds only what a caller assigned.
        /// </summary>
        private decimal _sheet_amt;

        public decimal sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }

        private string _is_bysheet;

        public string is_bysheet
        {
            set { _is_bysheet = value; }
            get { return _is_bysheet; }
        }

        private string _pay_way;

        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }

        /// <summary>
        /// Has no initializer, so it starts as null, whereas the cash sheet header starts its
        /// approve_flag at "0"; code that checks approve_flag == "0" will not match a fresh
        /// instance of this class.
        /// </summary>
        private string _approve_flag;

        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }

        private string _oper_id;

        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        private DateTime? _oper_date;

        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }

        private string _confirm_man;

        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }

        private DateTime? _work_date;

        public DateTime? work_date
        {
            set { _work_date = value; }
            get { return _work_date; }
        }

        private string _flag_post;

        public string flag_post
        {
            set { _flag_post = value; }
            get { return _flag_post; }
        }

        /// <summary>
        /// Also starts as null, with no "0" default.
        /// </summary>
        private string _com_flag;

        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        private string _branch_no;

        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        private string _memo;

        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        /// <summary>
        /// Nullable with no initializer, so a new header has HasValue false; code that increments
        /// it must treat null as a starting point, because null plus 1 stays null in C#.
        /// </summary>
        private int? _print_num;

        public int? print_num
        {
            set { _print_num = value; }
            get { return _print_num; }
        }

        /// <summary>
        /// Starts at 0 rather than null, unlike print_num and the dates; an explicit null
        /// assignment still leaves it empty.
        /// </summary>
        private decimal? _other_amt = 0;//默认为0

        public decimal? other_amt
        {
            get { return _other_amt; }
            set { _other_amt = value; }
        }

        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False on construction; only callers set it.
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
            // The copy shares no mutable state declared in this class: strings are immutable and
            // the remaining fields are value types.
            return this.MemberwiseClone();
        }
    }
}
