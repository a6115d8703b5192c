/*
 * Holds a charge sheet header row: sheet, voucher and transaction numbers, supcust_no,
 * ralvibex_type, inout_flag, operator and approval fields, three dates, an amount, com_flag and a
 * print count. Most fields start null, but is_internal starts as "0", branch_no as "ALL" and
 * sheet_amt, a non-nullable decimal, as 0, so a fresh instance already carries those values. Clone
 * gives a shallow copy; since every field is a value type or a string, the copy shares no mutable
 * state with the original.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class t_fm_charge_master : BaseEntity, ICloneable
    {
        private string _sheet_no;
        private string _supcust_no;
        private string _ralvibex_type;
        private string _voucher_no;
        /// <summary>
        /// Nullable, so an unset flag stays null rather than 0, and code reading it has to handle
        /// the missing value.
        /// </summary>
        private int? _inout_flag;
        private string _trans_no;
        private string _memo;
        private string _oper_id;
        private DateTime? _oper_date;
        private string _approve_flag;
        private string _confirm_man;
        private DateTime? _work_date;
        private DateTime? _pay_date;
        /// <summary>
        /// Unlike the dates and counts, this amount is not nullable, so an unset sheet reads 0
        /// rather than null.
        /// </summary>
        private decimal _sheet_amt;
        private string _com_flag;
        private int? _print_num;

         public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public string supcust_no
        {
            get { return _supcust_no; }
            set { _supcust_no = value; }
        }
        public string ralvibex_type
        {
            get { return _ralvibex_type; }
            set { _ralvibex_type = value; }
        }
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        public int? inout_flag
        {
            get { return _inout_flag; }
            set { _inout_flag = value; }
        }
        public string trans_no
        {
            get { return _trans_no; }
            set { _trans_no = value; }
        }
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        public string confirm_man
        {
            get { return _confirm_man; }
            set { _confirm_man = value; }
        }
        public DateTime? work_date
        {
            get { return _work_date; }
            set { _work_date = value; }
        }
        public DateTime? pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }
        /// <summary>
        /// Backed by a field declared further down with an initializer, so this reads "0" until it
        /// is set.
        /// </summary>
        public string is_internal
        {
            get { return _is_internal; }
            set { _is_internal = value; }
        }
        public decimal sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }
        /// <summary>
        /// Reads "ALL" until set, from the initializer on its backing field below; assigning null
        /// replaces that default with null.
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
         public int? print_num
        {
            get { return _print_num; }
            set { _print_num = value; }
        }

        #region Interface IDataEntity
        /// <summary>
        /// These initializers run when an instance is constructed, so every new instance starts
        /// with them even though they sit below the properties.
        /// </summary>
        private string _is_internal = "0";
        private bool _isNew;
        private string _branch_no = "ALL";
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion Interface IDataEntity

        public object Clone() { return MemberwiseClone(); }
    }
}
