/*
 * Holds the header of one stock-count batch: sheet number, count date, range, branch, count type,
 * operators, working date, approval and branch flags, start and end times, amount, print count and
 * memo. It derives from BaseEntity and redeclares oper_id and oper_date with its own fields. It
 * also adds a spare text field and a status code. trans_no always returns "PD" and has no setter.
 * IsNew and a shallow Clone complete it.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
   public class t_im_check_init : BaseEntity ,ICloneable
    {
    
    #region Non-PrimaryKey
    
        /// <summary>
        /// 盘点期初单号
        ///</summary>
        private string _sheet_no;
        public  string sheet_no
        {
            get { return this._sheet_no; }
            set { this._sheet_no = value; }
        }
          
    
        /// <summary>
        /// 盘点日期
        ///</summary>
        private System.Nullable<System.DateTime> _oper_date;
        /// <summary>
        /// Hides BaseEntity.oper_date: code that holds the object as a BaseEntity sees a separate
        /// value from this one.
        /// </summary>
        public  System.Nullable<System.DateTime> oper_date
        {
            get { return this._oper_date; }
            set { this._oper_date = value; }
        }
          
    
        /// <summary>
        /// 范围
        ///</summary>
        private string _oper_range;
        public  string oper_range
        {
            get { return this._oper_range; }
            set { this._oper_range = value; }
        }
          
    
        /// <summary>
        /// 商店编码
        ///</summary>
        private string _branch_no;
        public  string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }
          
    
        /// <summary>
        /// 盘点类型
        ///</summary>
        private string _check_cls;
        public  string check_cls
        {
            get { return this._check_cls; }
            set { this._check_cls = value; }
        }
          
    
        /// <summary>
        /// 操作员编码
        ///</summary>
        private string _oper_id;
        /// <summary>
        /// Hides BaseEntity.oper_id in the same way as oper_date, so the two values can differ.
        /// </summary>
        public  string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
        }
          
    
        /// <summary>
        /// 复盘人
        ///</summary>
        private string _confirm_man;
        public  string confirm_man
        {
            get { return this._confirm_man; }
            set { this._confirm_man = value; }
        }
    
        /// <summary>
        /// 商店营业日期
        ///</summary>
        private System.Nullable<System.DateTime> _work_date;
        public  System.Nullable<System.DateTime> work_date
        {
            get { return this._work_date; }
            set { this._work_date = value; }
        }
          
    
        /// <summary>
        /// 是否审核
        ///</summary>
        private string _approve_flag;
        public  string approve_flag
        {
            get { return this._approve_flag; }
            set { this._approve_flag = value; }
        }
    
        /// <summary>
        /// 盘点开始时间
        ///</summary>
        private System.Nullable<System.DateTime> _start_time;
        /// <summary>
        /// start_time and end_time are nullable, so a batch with no recorded time holds null rather
        /// than DateTime.MinValue.
        /// </summary>
        public  System.Nullable<System.DateTime> start_time
        {
            get { return this._start_time; }
            set { this._start_time = value; }
        }
    
        /// <summary>
        /// 盘点截至时间
        ///</summary>
        private System.Nullable<System.DateTime> _end_time;
        public  System.Nullable<System.DateTime> end_time
        {
            get { return this._end_time; }
            set { this._end_time = value; }
        }
          
    
        /// <summary>
        /// 备注
        ///</summary>
        private string _memo;
        public  string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }
    
        /// <summary>
        /// 本单初始化后金额
        ///</summary>
        private decimal _sheet_amt ;
        /// <summary>
        /// Starts at 0 and is not nullable.
        /// </summary>
        public  decimal sheet_amt
        {
            get { return this._sheet_amt; }
            set { this._sheet_amt = value; }
        }
          
    
        /// <summary>
        /// 商店标志(是否下发该单)
        ///</summary>
        private string _branch_flag;
        public  string branch_flag
        {
            get { return this._branch_flag; }
            set { this._branch_flag = value; }
        }
          
    
        /// <summary>
        /// 分公司标志
        ///</summary>
        private string _com_flag = "0";
        public  string com_flag
        {
            get { return this._com_flag; }
            set { this._com_flag = value; }
        }
    
        /// <summary>
        /// 打印次数
        ///</summary>
        private System.Nullable<int> _print_num;
        /// <summary>
        /// Nullable int: null means no print count was recorded, which is distinct from 0 prints.
        /// </summary>
        public  System.Nullable<int> print_num
        {
            get { return this._print_num; }
            set { this._print_num = value; }
        }

        /// <summary>
        /// Backs IsNew further down, even though other properties sit between the two; it starts
        /// false.
        /// </summary>
        private bool _isNew = false;
        /// <summary>
        /// 备用字段
        /// </summary>
        public string other1 { get; set; }
        /// <summary>
        /// 0 while the stock snapshot of the batch is being taken (line B's batches are listed by isnull(successFlag, 2) &lt;&gt; 0)
        /// </summary>
        public System.Nullable<int> successFlag { get; set; }
        /// <summary>
        /// 单据类型：盘点批次是 PD（表中无此列；单据的保存按它找主表的数据访问）
        /// </summary>
        public string trans_no { get { return "PD"; } }

        /// <summary>
        /// Starts false; callers set it for batches they create.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return _isNew;
            }
            set
            {
                _isNew = value;
            }
        }
        #region ICloneable 成员

        /// <summary>
        /// Shallow copy of all fields, including the hidden base fields. trans_no is computed
        /// rather than stored, so the copy also returns "PD".
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        #endregion
    }
}
