/*
 * Holds a stock-count header: its stock and check numbers, branch, checker, memo, state, audit and
 * replace data, upload flag, month, distribution centre and print count, plus the Details list of
 * PdDetailModel lines. Model members are virtual pass-throughs to private fields. The extra region
 * adds display names, lookup data typed as object and a string switch for showing count
 * quantities. Details is not created here and stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
namespace EVMETOR.Food.Middleware.Models.Stock
{
    [Serializable]
    public class PdMasterModel : BaseViewModel
    {
        #region Model
        private string _stockno;
        private string _branchno;
        private string _checkno;
        private string _checkman;
        private string _memo;
        private string _state;
        private string _auditing;
        /// <summary>
        /// Audit, ReplaceDate and Month are nullable, so a sheet not yet audited or replaced can
        /// carry no date, while OperDate reads DateTime.MinValue when never set.
        /// </summary>
        private DateTime? _audit;
        private string _replace;
        private string _operid;
        private DateTime _operdate;
        private string _replaceman;
        private DateTime? _replacedate;
        private string _upflag;
        private DateTime? _month;
        private string _dcenterno;
        private string _dcentername;
        /// <summary>
        /// PrintNum is a nullable int, so a sheet may read null rather than 0, and code that
        /// increments it has to start from zero itself.
        /// </summary>
        private int? _printnum;
        public virtual string BranchNo
        {
            set { _branchno = value; }
            get { return _branchno; }
        }

        public virtual string CheckNo
        {
            set { _checkno = value; }
            get { return _checkno; }
        }
        public virtual string StockNo
        {
            set { _stockno = value; }
            get { return _stockno; }
        }

        public virtual string CheckMan
        {
            set { _checkman = value; }
            get { return _checkman; }
        }
        public virtual string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        
        public virtual string State
        {
            set { _state = value; }
            get { return _state; }
        }
        public virtual string Auditing
        {
            set { _auditing = value; }
            get { return _auditing; }
        }
        public virtual DateTime? Audit
        {
            set { _audit = value; }
            get { return _audit; }
        }
        public virtual string Replace
        {
            set { _replace = value; }
            get { return _replace; }
        }
        public virtual string OperId
        {
            set { _operid = value; }
            get { return _operid; }
        }
        public virtual DateTime OperDate
        {
            set { _operdate = value; }
            get { return _operdate; }
        }
        public virtual string ReplaceMan
        {
            set { _replaceman = value; }
            get { return _replaceman; }
        }
        public virtual DateTime? ReplaceDate
        {
            set { _replacedate = value; }
            get { return _replacedate; }
        }
        public virtual string UpFlag
        {
            set { _upflag = value; }
            get { return _upflag; }
        }
        public virtual DateTime? Month
        {
            set { _month = value; }
            get { return _month; }
        }
      
        public virtual string DcenterNo
        {
            set { _dcenterno = value; }
            get { return _dcenterno; }
        }
        public virtual string DcenterName
        {
            set { _dcentername = value; }
            get { return _dcentername; }
        }     
        public virtual int? PrintNum
        {
            set { _printnum = value; }
            get { return _printnum; }
        }
        #endregion Model
        public IList<PdDetailModel> Details { get; set; }
        #region 附加数据项

        #region 信息下拉框
        public virtual string StockName { get; set; }
        public virtual string CheckerName { get; set; }
        public virtual string OperName { get; set; }
        public virtual string AuditorName { get; set; }
        #endregion

        #region 基础数据
        /// <summary>
        /// EmpData, StockData and DcenterList are typed object, so any shape can be assigned and
        /// nothing here checks it.
        /// </summary>
        public object EmpData { get; set; }
        public object StockData { get; set; }
        public object DcenterList { get; set; }
        #endregion

        #region 是否显示盘点数量
        /// <summary>
        /// IsShowPDNum is a string rather than a bool, so its value is passed on as given with no
        /// check.
        /// </summary>
        public string IsShowPDNum { get; set; }
        #endregion
        #endregion        
    }
}
