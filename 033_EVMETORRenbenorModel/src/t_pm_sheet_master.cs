/*
 * Holds the header of a purchase sheet: numbers, stores, supplier, currency, dates, amounts and
 * status flags. It also has a Details list for its lines, a BranchName for display, an IsNew flag
 * and a shallow Clone. Each value sits in a private field behind a get/set property, except
 * Details and BranchName, which are auto-properties. Nothing here keeps sheet_amt or order_amt in
 * step with the Details lines; whoever fills the header must do that.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 采购单表头
    /// </summary>
    [Serializable]
    public class t_pm_sheet_master : BaseEntity, ICloneable
    {
        #region Model

        /// <summary>
        /// String fields without an initializer start null. The decimals start at 0, and the dates
        /// and print count are nullable and start null.
        /// </summary>
        private string _supcust_name;
        private string _sheet_no;
        private string _trans_no;
        private string _db_no;
        private string _branch_no;
        private string _d_branch_no;
        private string _voucher_no;
        private string _supcust_no;
        /// <summary>
        /// Starts "RMB", so a new sheet already has a currency; assigning null clears it.
        /// </summary>
        private string _coin_no = "RMB";
        private string _pay_way;
        private DateTime? _pay_date;
        private string _approve_flag;
        private DateTime? _oper_date;
        /// <summary>
        /// Nullable like every date here, so each of pay_date, oper_date, work_date and valid_date
        /// may be null independently.
        /// </summary>
        private DateTime? _work_date;
        private DateTime? _valid_date;
        /// <summary>
        /// Non-nullable, so an unset order amount reads 0 and cannot be told apart from a real
        /// zero.
        /// </summary>
        private decimal _order_amt;
        private string _order_status;
        private string _order_man;
        private string _oper_id;
        private string _confirm_man;
        private string _trans_flag;
        private string _acct_flag;
        private decimal _sheet_amt;
        private string _branch_flag;
        /// <summary>
        /// The only flag with an initial value: com_flag reads "0" until set.
        /// </summary>
        private string _com_flag = "0";
        private string _in_flag;
        private string _memo;
        /// <summary>
        /// A nullable int, so an unset print count reads null, not 0. A caller that increments it
        /// must treat null as 0 first to get 1.
        /// </summary>
        private int? _print_num;
        private string _modified_id;
        private DateTime? _modified_date;
        private string _end_flag;

        /// <summary>
        /// Starts false; nothing in this class sets it, and Clone copies its value.
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// Not initialized, so it is null until assigned, and adding a line to a new instance
        /// before assigning a list throws NullReferenceException. Because it is virtual, a derived
        /// class can override it.
        /// </summary>
        public virtual IList<t_pm_sheet_detail> Details { get; set; }
        //门店名称
        public string BranchName { get; set; }

        /// <summary>
        /// Holds the supplier name as its own string; nothing here updates it when supcust_no
        /// changes.
        /// </summary>
        public string supcust_name
        {
            set { _supcust_name = value; }
            get { return _supcust_name; }
        }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 受让方转让基金的交易编号
        /// </summary>
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }
        /// <summary>
        /// 实际配送中心
        /// </summary>
        public string db_no
        {
            set { _db_no = value; }
            get { return _db_no; }
        }
        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 配送门店号
        /// </summary>
        public string d_branch_no
        {
            set { _d_branch_no = value; }
            get { return _d_branch_no; }
        }
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 供应商编号，供应商管理配送关系
        /// </summary>
        public string supcust_no
        {
            set { _supcust_no = value; }
            get { return _supcust_no; }
        }
        /// <summary>
        /// 币种
        /// </summary>
        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }
        /// <summary>
        /// 结算方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }
        /// <summary>
        /// 审批标志
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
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
        /// 确认日期
        /// </summary>
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        /// <summary>
        /// 订货额
        /// </summary>
        public decimal order_amt
        {
            set { _order_amt = value; }
            get { return _order_amt; }
        }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string order_status
        {
            set { _order_status = value; }
            get { return _order_status; }
        }
        /// <summary>
        /// 订立人
        /// </summary>
        public string order_man
        {
            set { _order_man = value; }
            get { return _order_man; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 确认人
        /// </summary>
        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }
        /// <summary>
        /// 操作标记
        /// </summary>
        public string trans_flag
        {
            set { _trans_flag = value; }
            get { return _trans_flag; }
        }
        /// <summary>
        /// 供应商结款标志
        /// </summary>
        public string acct_flag
        {
            set { _acct_flag = value; }
            get { return _acct_flag; }
        }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        /// <summary>
        /// 是否配送中心调拨出库到门店
        /// </summary>
        public string branch_flag
        {
            set { _branch_flag = value; }
            get { return _branch_flag; }
        }
        /// <summary>
        /// 综合柜台标志
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        /// <summary>
        /// 是否直供统配
        /// </summary>
        public string in_flag
        {
            set { _in_flag = value; }
            get { return _in_flag; }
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
        /// 修改人编号
        /// </summary>
        public string modified_id
        {
            set { _modified_id = value; }
            get { return _modified_id; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? modified_date
        {
            // Nullable and not set automatically; nothing in this class updates modified_date or
            // modified_id when another property changes.
            set { _modified_date = value; }
            get { return _modified_date; }
        }
        /// <summary>
        /// 单据是否封存
        /// </summary>
        public string end_flag
        {
            set { _end_flag = value; }
            get { return _end_flag; }
        }

        /// <summary>
        /// 是否为新
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }

        #endregion Model

        /// <summary>
        /// MemberwiseClone is shallow: the copy gets the same Details list object, so adding or
        /// removing a line through the clone also changes the original's list. The
        /// t_pm_sheet_detail objects inside are shared too. Only the value-type and string fields
        /// are effectively independent.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
