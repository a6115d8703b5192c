/*
 * Holds the header of a head-office collection document: its sheet number, operator and time,
 * state, auditor and audit time, memo and a return-handling value, plus the operator's display
 * name. Each Model member is a virtual pass-through to a private field, while OperName is a plain
 * non-virtual auto-property. MergeBranchSheetModel derives from this class and adds the merged
 * branch, sheets and lines.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.Distribution
{
    [Serializable]
    public class ChainCollectMasterModel : BaseViewModel
    {
        private DateTime _operdate;
        private string _state;
        /// <summary>
        /// _type, _operid, _auditorid and _memo share one declaration, and each backs exactly one
        /// property below.
        /// </summary>
        private string _type,_operid,_auditorid,_memo;
        /// <summary>
        /// AuditDate is nullable, so an unaudited sheet has no date, while OperDate reads
        /// DateTime.MinValue if never set.
        /// </summary>
        private DateTime? _auditdate;
        private string _retdeal;
        private string _sheetno;
        #region Model
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string SheetNo
        {
            set { _sheetno = value; }
            get { return _sheetno; }
        }
        /// <summary>
        /// 类别(失效，废弃)
        /// </summary>
        public virtual string Type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId
        {
            set { _operid = value; }
            get { return _operid; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime OperDate
        {
            set { _operdate = value; }
            get { return _operdate; }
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
        /// 审核人
        /// </summary>
        public virtual string AuditorId
        {
            set { _auditorid = value; }
            get { return _auditorid; }
        }
        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime? AuditDate
        {
            set { _auditdate = value; }
            get { return _auditdate; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        public virtual string RetDeal
        {
            set { _retdeal = value; }
            get { return _retdeal; }
        }
        #endregion Model

        #region 附加数据项
        public string OperName { set; get; }
        #endregion 
    }
}
