/*
 * Holds one line of an agent refund application: a stock document number, its branch, its amount
 * and confirm date, tied to the application by the refund number and agent code. Each stored value
 * sits in a private backing field behind a plain virtual get/set pair with no checks, so null
 * strings and zero amounts pass through unchanged. The members in the extra-data region are
 * auto-properties with no link to the backing fields.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Distribution
{
    public class AgentRefundDetailModel : BaseViewModel
    {
        /// <summary>
        /// Amount and RefundAmount are separate stores: setting one never updates the other, and
        /// nothing here works out RefundAmount from Amount and BuckleRatio.
        /// </summary>
        private decimal _amount;
        private string _stockno;
        private string _branchno;
        private string _refundno;
        private string _agentid;
        private DateTime _comfirmdate;
        private int _intflowid;
        /// <summary>
        /// 代理商编码
        /// </summary>
        public virtual string AgentID {
            set { _agentid = value; }
            get { return _agentid; }
         }
        /// <summary>
        /// 标识列
        /// </summary>
        public virtual int IntFlowId {
            set { _intflowid = value; }
            get { return _intflowid; }
         }
        /// <summary>
        /// 申请单编号
        /// </summary>
        public virtual string Refundno {
            set { _refundno = value; }
            get { return _refundno; }
         }
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string StockNo {
            set { _stockno = value; }
            get { return _stockno; }
         }
        /// <summary>
        /// ComfirmDate is a non-nullable DateTime, so a record whose date was never set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        public virtual DateTime ComfirmDate {
            set { _comfirmdate = value; }
            get { return _comfirmdate; }
         }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount {
            set { _amount = value; }
            get { return _amount; }
         }
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo {
            set { _branchno = value; }
            get { return _branchno; }
         }
        #region 附加数据项
        /// <summary>
        /// 是否选中
        /// </summary>
        public virtual bool Selected { set; get; }
        /// <summary>
        /// 扣补率
        /// </summary>
        public virtual decimal BuckleRatio { set; get; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public virtual decimal RefundAmount { set; get; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string BranchName { set; get; }
        #endregion       
    }
}
