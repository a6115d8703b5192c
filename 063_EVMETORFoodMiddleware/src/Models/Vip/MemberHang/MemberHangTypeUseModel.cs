using System;
namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    /// <summary>
    /// This links a branch to a customer type, along with an auto-add flag.
    /// </summary>
    [Serializable]
    public class MemberHangTypeUseModel : BaseViewModel
    {
        #region 属性描述
        /// <summary>
        /// 营业机构
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 客户类别
        /// </summary>
        public virtual string ChType { get; set; }
        /// <summary>
        /// 0　自动营业增加挂账客户, 1　不允许自动营业增加账户挂账
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// 营业机构名称
        /// </summary>
        public virtual string BranchName { get; set; }
        #endregion
    }
}
