/*
 * One entry in a hang customer's log: flow id, member number, the matter and memo recorded,
 * operator, time and branch. MemberHangModel keeps these in MemberHangLogList.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    [Serializable]
    public class MemberHangLogModel : BaseViewModel
    {
        #region 属性描述
        
        public virtual int FlowId { get; set; }

        public virtual string MemberNo { get; set; }

        public virtual string Matter { get; set; }

        public virtual string Memo { get; set; }

        public virtual string OperId { get; set; }

        public virtual DateTime? OperDate { get; set; }

        public virtual string BranchNo { get; set; }

        #endregion
    }
}
