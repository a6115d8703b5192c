/*
 * Holds one cash sheet record as a plain property bag. Each public property reads and writes its
 * own private backing field with no validation, conversion or change tracking, so a caller gets
 * back exactly what it assigned. A new instance starts with approve_flag and com_flag set to "0",
 * sheet_amount at 0, and every other property declared here null, or false for IsNew. Clone makes
 * a shallow copy through MemberwiseClone, which also carries over IsNew and branch_name.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model 
{
    /// <summary>
    /// t_fm_cash_master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_fm_cash_master : BaseEntity, ICloneable
    {
        #region Model

        public t_fm_cash_master()
        { }

        private string _sheet_no;

        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        private string _account_no;

        public string account_no
        {
            set { _account_no = value; }
            get { return _account_no; }
        }

        private string _d_account_no;

        public string d_account_no
        {
            set { _d_account_no = value; }
            get { return _d_account_no; }
        }

        private string _trans_no;

        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }

        private string _branch_no;

        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        private string _voucher_no;

        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }

        private string _order_man;

        public string order_man
        {
            set { _order_man = value; }
            get { return _order_man; }
        }

        private string _pay_way;

        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }

        private string _coin_no;

        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }

        /// <summary>
        /// Starting at "0" rather than null means a comparison such as approve_flag == "0" already
        /// succeeds on a fresh instance before any value is loaded into it.
        /// </summary>
        private string _approve_flag = "0"; //默认为0

        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }

        /// <summary>
        /// sheet_amount is nullable yet starts at 0, so a caller that never assigns it reads 0 and
        /// HasValue is true; only an explicit null assignment makes it empty.
        /// </summary>
        private decimal? _sheet_amount = 0; //默认为0

        public decimal? sheet_amount
        {
            set { _sheet_amount = value; }
            get { return _sheet_amount; }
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

        private string _memo;

        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        private string _memo2;

        public string memo2
        {
            set { _memo2 = value; }
            get { return _memo2; }
        }

        private string _com_flag = "0"; //默认为0

        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        private string _oper_branch;

        public string oper_branch
        {
            set { _oper_branch = value; }
            get { return _oper_branch; }
        }


        /// <summary>
        /// An auto-property with no initializer, so it stays null until set; it has no named
        /// backing field like its neighbours, but it reads and writes the same way and is copied by
        /// Clone.
        /// </summary>
        public string branch_name
        {
            set;
            get;
        }
        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False on construction, and nothing in this class changes it, so code creating a record
        /// for insertion must set it to true itself.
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
            // MemberwiseClone copies every field, including those of BaseEntity, one level deep.
            // The fields declared here are strings and nullable structs, so reassigning a property
            // on the copy leaves the original unchanged; any reference-typed field in BaseEntity
            // would be shared by both. The result is typed object and must be cast back.
            return this.MemberwiseClone();
        }
    }
}
