using System.Collections.Generic;
using EVMETOR.Middleware.Entities.Vip.MemberHang;
using EVMETOR.Middleware.Models.Vip.MemberHang;

namespace EVMETOR.Middleware.Services.Vip
{
    /// <summary>
    /// Member credit (on-account) contract: lists balances, shows paid and remaining amounts, and
    /// takes repayments.
    /// </summary>
    public interface IMemberHangService
    {
        /// <summary>
        /// 获取挂账信息
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="brandno"></param>
        /// <returns></returns>
        List<V_MemberHangModel> GetMemberHang(string filter, string brandno);
        /// <summary>
        /// 获取已还金额
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        decimal GetMemberHangAlready(string memberNo, string no, ref string name);
        /// <summary>
        /// 获取剩余金额
        /// </summary>
        /// <param name="memberNo"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        decimal GetMemberHangRemaining(string memberNo, string no);
        /// <summary>
        /// 挂账还款
        /// </summary>
        /// <param name="listPayHang"></param>
        /// <returns></returns>
        bool SavePayHang(List<PayHangModel> listPayHang);
    }
}
