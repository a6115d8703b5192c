/*
 * Holds a branch statement header: the statement number and date, the branch and the target branch
 * it reconciles with, the net payment, the payment mode, the reconciling staff member, audit data
 * and state. The Model region is private fields behind plain virtual properties. The extra region
 * carries display names, the distribution centre, the Details list of BranchBalanceDetailModel
 * lines, and lookup lists of payment modes and staff. None of these lists is created here, so
 * Details, PayModeList and BalanceManList stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Distribution
{
    [Serializable]
    public class BranchBalanceMasterModel:BaseViewModel
    {
        /// <summary>
        /// The property does not check the value, so anything other than Y or N is stored as given.
        /// </summary>
        private string _upflag;
        private string _auditing;
        /// <summary>
        /// PayAmount here is a non-nullable decimal, unlike the nullable PayAmount on the detail
        /// lines, so an unset header reads 0 and a null line total cannot be stored directly.
        /// </summary>
        private decimal _payamount;
        private string _balanceno;
        /// <summary>
        /// BalanceDate is non-nullable and reads DateTime.MinValue when never set, while OperDate
        /// and AuditDate are nullable and stay null until assigned.
        /// </summary>
        private DateTime _balancedate;
        private string _target;
        private string _branchno;
        private DateTime? _operdate;
        private DateTime? _auditdate;
        private string _operid;
        private string _state;
        private string _memo;
        private string _paymodeno;
        private string _balanceman;
        #region Model
        /// <summary>
        /// 自动上传标志，Y开启，N禁止
        /// </summary>
        public virtual string UpFlag
        {
            set { _upflag = value; }
            get { return _upflag; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing
        {
            set { _auditing = value; }
            get { return _auditing; }
        }
        /// <summary>
        /// 净付款
        /// </summary>
        public virtual decimal PayAmount
        {
            set { _payamount = value; }
            get { return _payamount; }
        }
        /// <summary>
        /// 对账单编号
        /// </summary>
        public virtual string BalanceNo
        {
            set { _balanceno = value; }
            get { return _balanceno; }
        }
        /// <summary>
        /// 对账日期
        /// </summary>
        public virtual DateTime BalanceDate
        {
            set { _balancedate = value; }
            get { return _balancedate; }
        }
        /// <summary>
        /// 对账门店编码
        /// </summary>
        public virtual string Target
        {
            set { _target = value; }
            get { return _target; }
        }
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo
        {
            set { _branchno = value; }
            get { return _branchno; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate
        {
            set { _operdate = value; }
            get { return _operdate; }
        }
        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate
        {
            set { _auditdate = value; }
            get { return _auditdate; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public virtual string OperId
        {
            set { _operid = value; }
            get { return _operid; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 付款模式编码
        /// </summary>
        public virtual string PayModeNo
        {
            set { _paymodeno = value; }
            get { return _paymodeno; }
        }

        /// <summary>
        /// 对账员
        /// </summary>
        public virtual string BalanceMan
        {
            set { _balanceman = value; }
            get { return _balanceman; }
        }
        #endregion Model

        #region 附加数据项
        /// <summary>
        /// 对账员
        /// </summary>
        public virtual string BalanceManName { get; set; }
        public virtual string OperName { get; set; }
        public virtual string AuditName { get; set; }
        public virtual string PayModeNoName { get; set; }
        public virtual string TargetBranchName { get; set; }

        public virtual string DcenterNo { get; set; }
        public virtual string DcenterName { get; set; }

        public virtual IList<BranchBalanceDetailModel> Details { get; set; }

        #region 基础数据
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.PayModeModel> PayModeList { get; set; }
        public virtual IList<EVMETOR.Food.Middleware.Models.BaseData.CommonDataModel> BalanceManList { get; set; }
        /// <summary>
        /// DcenterData is typed object and is not virtual, so any shape can be assigned to it and a
        /// subclass cannot override it as it can the other members.
        /// </summary>
        public object DcenterData { get; set; }
        #endregion
        #endregion      
    }
}
