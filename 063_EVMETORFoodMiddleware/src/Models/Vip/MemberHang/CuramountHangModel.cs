/*
 * Holds a member's current on-account figures: member number, amount, hang amount, refundable
 * points, operator, operation time and branch.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    [Serializable]
    public class CuramountHangModel : BaseViewModel
    {
        #region 属性描述
        
        public virtual string MemberNo { get; set; }

        /// <summary>
        /// Amount is a string, not a decimal. MemberHangModel.RestLimit passes it to
        /// SIEncrypt.DecryptAmount and rounds the result, so it is kept in the form that method
        /// accepts.
        /// </summary>
        public virtual string Amount { get; set; }

        public virtual string HangAmount { get; set; }

        /// <summary>
        /// 可退积分
        /// </summary>
        public virtual decimal? Point { get; set; }

        /// <summary>
        /// 新增时收单门店(修改其值)
        /// </summary>
        public virtual string OperId { get; set; }

        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 新增时交易门店(不可修改)
        /// </summary>
        public virtual string BranchNo { get; set; }

        #endregion
    }
}
