/*
 * Header of a pay-in sheet, holding identifiers, the branch, dates, operator and cashier fields, a
 * sheet total and a set of amounts for each kind of tender, each behind a plain get/set property.
 * Every money property is a nullable decimal that starts at 0, so an amount that was never filled
 * in reads 0 rather than null unless a caller assigns null. The class computes nothing: sheet_amt,
 * num1 and num2 are stored separately from the tender amounts, so any totals must be set by the
 * caller. Clone returns a shallow MemberwiseClone copy.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_rm_payin_master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_payin_master : BaseEntity,ICloneable
    {
        public t_rm_payin_master()
        { }
        #region Model
        private string _sheet_no;
        private string _trans_no;
        private string _branch_no;
        /// <summary>
        /// selldate, oper_date, payin_date and work_date (declared below) are all nullable and
        /// start as null.
        /// </summary>
        private DateTime? _selldate;
        private string _approve_flag;
        private DateTime? _oper_date;
        private DateTime? _payin_date;

        /// <summary>
        /// Holds whatever total the caller assigns, since nothing here adds cheque, ccard, fcard,
        /// gcert, oncd or opay into it.
        /// </summary>
        private decimal? _sheet_amt = 0;
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }

        private string _oper_id;
        /// <summary>
        /// casher_id and cashier_name are separate fields with different spellings, each with its
        /// own property, and nothing keeps the two in step.
        /// </summary>
        private string _casher_id;
        private string _cashier_name;
        private string _confirm_man;
        private DateTime? _work_date;
        private string _posid;

        /// <summary>
        /// Every tender field from here through opay follows the same pattern: a decimal?
        /// initialized to 0. Adding them up gives a number on a new object, but one null assigned
        /// later turns the lifted sum to null; for example, 100 + null + 0 evaluates to null in C#.
        /// </summary>
        private decimal? _cheque = 0;
        /// <summary>
        /// 充值券
        /// </summary>
        public decimal? cheque
        {
            set { _cheque = value; }
            get { return _cheque; }
        }

        private decimal? _ccard = 0;
        /// <summary>
        /// 人民币现金
        /// </summary>
        public decimal? ccard
        {
            set { _ccard = value; }
            get { return _ccard; }
        }

        private decimal? _fcard = 0;
        /// <summary>
        /// 点钞手续费
        /// </summary>
        public decimal? fcard
        {
            set { _fcard = value; }
            get { return _fcard; }
        }

        private decimal? _gcert = 0;
        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal? gcert
        {
            set { _gcert = value; }
            get { return _gcert; }
        }

        private decimal? _oncd = 0;
        /// <summary>
        /// 购物券
        /// </summary>
        public decimal? oncd
        {
            set { _oncd = value; }
            get { return _oncd; }
        }

        private decimal? _opay = 0;
        /// <summary>
        /// 活动结算
        /// </summary>
        public decimal? opay
        {
            set { _opay = value; }
            get { return _opay; }
        }

        /// <summary>
        /// other1 to other3 and memo are free strings, and the class enforces no format on them.
        /// </summary>
        private string _other1;
        private string _other2;
        private string _other3;
        private string _memo;

        /// <summary>
        /// num1 and num2 also default to 0 and are set separately from sheet_amt. For example, a
        /// sheet with sheet_amt 100 keeps whatever num1 and num2 the caller writes.
        /// </summary>
        private decimal? _num1 = 0;
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }

        private decimal? _num2 = 0;
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        private string _branch_flag;

        /// <summary>
        /// This is the only string field with a non-null default ("0"); branch_flag just above
        /// starts as null.
        /// </summary>
        private string _com_flag = "0";
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        /// <summary>
        /// Defaults to false, and no member of this class changes it.
        /// </summary>
        private bool _isNew = false;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public DateTime? selldate
        {
            set { _selldate = value; }
            get { return _selldate; }
        }
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public DateTime? payin_date
        {
            set { _payin_date = value; }
            get { return _payin_date; }
        }
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        public string casher_id
        {
            set { _casher_id = value; }
            get { return _casher_id; }
        }
        public string cashier_name
        {
            set { _cashier_name = value; }
            get { return _cashier_name; }
        }
        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }
        public DateTime? work_date
        {
            set { _work_date = value; }
            get { return _work_date; }
        }
        public string posid
        {
            set { _posid = value; }
            get { return _posid; }
        }
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        public string branch_flag
        {
            set { _branch_flag = value; }
            get { return _branch_flag; }
        }
        #endregion Model

        /// <summary>
        /// 克隆方法
        /// </summary>
        public object Clone()
        {
            // The fields declared here are strings, nullable decimals, nullable dates and a bool,
            // so the shallow copy holds no mutable object in common with the original.
            return this.MemberwiseClone();
        }

    }
}
