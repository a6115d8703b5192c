/*
 * Holds the header of an agent refund application: who created and audited it and when, its state
 * and memo, plus the Details list of AgentRefundDetailModel lines that carry the same Refundno and
 * AgentID. Properties are plain pass-throughs to private fields, and nothing here fills Details or
 * keeps the line keys in step with the header.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Distribution
{
    public class AgentRefundMasterModel : BaseViewModel
    {
        private string _state;
        private string _operid;
        private string _memo;
        private string _agentid;
        private DateTime _operdate;
        private DateTime? _auditdate;
        private string _auditing;
        private string _refundno;
        public virtual string AgentID {
            set { _agentid = value; }
            get { return _agentid; }
         }
        public virtual string Refundno {
            set { _refundno = value; }
            get { return _refundno; }
         }
        public virtual string OperId {
            set { _operid = value; }
            get { return _operid; }
         }
        public virtual DateTime OperDate {
            set { _operdate = value; }
            get { return _operdate; }
         }
        public virtual string Auditing {
            set { _auditing = value; }
            get { return _auditing; }
         }
        /// <summary>
        /// AuditDate is nullable, so an unaudited application can carry no date, while OperDate is
        /// a plain DateTime that reads DateTime.MinValue when never set.
        /// </summary>
        public virtual DateTime? AuditDate {
            set { _auditdate = value; }
            get { return _auditdate; }
         }
        public virtual string State {
            set { _state = value; }
            get { return _state; }
         }
        public virtual string Memo {
            set { _memo = value; }
            get { return _memo; }
        }
        public virtual IList<AgentRefundDetailModel> Details { get; set; }

        # region 附加数据
        public virtual string OperName { get; set; }
        public virtual string AuditingName { get; set; } 
        public virtual string AgentName { get; set; } 
        #endregion
    }
}
