/*
 * One extra item attached to a hang customer: flow id, member number, item, memo, operator and
 * time. MemberHangModel holds these in MemberHangOtherList.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    [Serializable]
    public class MemberHangOtherModel : BaseViewModel
    {
        #region 属性描述
        
        public virtual int FlowId { get; set; }

        public virtual string MemberNo { get; set; }

        public virtual string Item { get; set; }

        public virtual string Memo { get; set; }

        public virtual string OperId { get; set; }

        public virtual DateTime? OperDate { get; set; }

        #endregion
    }
}
