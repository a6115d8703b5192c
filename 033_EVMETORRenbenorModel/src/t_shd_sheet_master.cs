/*
 * Holds a sheet header: sheet, trans, db and voucher numbers, branch and supcust numbers, payment
 * way and discount, status and approval flags, operators, five dates, paid and sheet amounts, a
 * print count and modification data. Most fields start null, but six take values from initializers
 * declared at the bottom: is_sheet_khhd, approve_flag and com_flag start as "0", coin_no as "RMB",
 * and paid_amt and sheet_amt as 0. Every numeric field is nullable, so a caller can set any of
 * them back to null, including those with defaults. Clone gives a shallow copy with no shared
 * mutable state, since every field is a string or a value type.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class t_shd_sheet_master : BaseEntity, ICloneable
    {
        private string _sheet_no;
        private string _trans_no;
        private string _db_no;
        private string _voucher_no;
        private string _branch_no;
        private string _supcust_no;
        private string _pay_way;
        /// <summary>
        /// Starts null, not 0 or 1, so a fresh sheet holds no discount value at all.
        /// </summary>
        private decimal? _discount;
        private string _order_status;
        private string _oper_id;
        private string _order_man;
        private string _confirm_man;
        private DateTime? _oper_date;
        private DateTime? _work_date;
        private DateTime? _valid_date;
        private DateTime? _pay_date;
        private string _trans_flag;
        private string _acct_flag;
        private string _branch_flag;
        private string _memo;
        private int? _print_num;
        private string _modified_id;
        private DateTime? _modified_date;
        private string _delivery_man;

         /// <summary>
         /// Declared first but backed by a field initialized to "0" at the bottom of the class.
         /// </summary>
         public string is_sheet_khhd
        {
            get { return _is_sheet_khhd; }
            set { _is_sheet_khhd = value; }
        }
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public string trans_no
        {
            get { return _trans_no; }
            set { _trans_no = value; }
        }
        public string db_no
        {
            get { return _db_no; }
            set { _db_no = value; }
        }
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public string supcust_no
        {
            get { return _supcust_no; }
            set { _supcust_no = value; }
        }
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        public decimal? discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        /// <summary>
        /// Reads "RMB" until set, from the initializer on _coin_no.
        /// </summary>
        public string coin_no
        {
            get { return _coin_no; }
            set { _coin_no = value; }
        }
        /// <summary>
        /// Starts at 0 rather than null, but assigning null still stores null, since the property
        /// passes values straight through.
        /// </summary>
        public decimal? paid_amt
        {
            get { return _paid_amt; }
            set { _paid_amt = value; }
        }
        public string order_status
        {
            get { return _order_status; }
            set { _order_status = value; }
        }
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public string order_man
        {
            get { return _order_man; }
            set { _order_man = value; }
        }
        public string confirm_man
        {
            get { return _confirm_man; }
            set { _confirm_man = value; }
        }
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        public DateTime? work_date
        {
            get { return _work_date; }
            set { _work_date = value; }
        }
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        public DateTime? pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }
        public string trans_flag
        {
            get { return _trans_flag; }
            set { _trans_flag = value; }
        }
        public string acct_flag
        {
            get { return _acct_flag; }
            set { _acct_flag = value; }
        }
        /// <summary>
        /// Follows the same pattern as paid_amt: 0 at first, nullable afterwards. Nothing here ties
        /// it to paid_amt or to the detail lines.
        /// </summary>
        public decimal? sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }
        public string branch_flag
        {
            get { return _branch_flag; }
            set { _branch_flag = value; }
        }
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public int? print_num
        {
            get { return _print_num; }
            set { _print_num = value; }
        }
        public string modified_id
        {
            get { return _modified_id; }
            set { _modified_id = value; }
        }
        public DateTime? modified_date
        {
            get { return _modified_date; }
            set { _modified_date = value; }
        }
         /// <summary>
         /// Its backing field has no initializer, so it starts null like the other operator fields.
         /// </summary>
         public string delivery_man
        {
            get { return _delivery_man; }
            set { _delivery_man = value; }
        }
        #region Interface IDataEntity

        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// Initializers run on construction whatever their position, so every new instance starts
        /// with these six values.
        /// </summary>
        private string _is_sheet_khhd = "0";
        private string _coin_no = "RMB";
        private decimal? _paid_amt = 0; 
        private string _approve_flag ="0";
        private decimal? _sheet_amt = 0;
        private string _com_flag = "0";
                    
        #endregion Interface IDataEntity
            
        /// <summary>
        /// MemberwiseClone also copies _isNew, so a clone of a new sheet is marked new too.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
    }
}
