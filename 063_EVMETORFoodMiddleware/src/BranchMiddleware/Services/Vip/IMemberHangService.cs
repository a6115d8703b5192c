/*
 * Contract for credit-account members: query them by filter and brand, read a member's used and
 * remaining amounts, and save a batch of PayHangModel records.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.MemberHang;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IMemberHangService
    {
        /// <summary>
        /// 查询挂账会员
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="brandno"></param>
        /// <returns></returns>
        List<V_MemberHangModel> GetMemberHang(string filter,string brandno);
        /// <summary>
        /// Besides the decimal amount, a name comes back through ref.
        /// </summary>
        decimal GetMemberHangAlready(string memberNo, string no, ref string name);
        decimal GetMemberHangRemaining(string memberNo, string no);

        bool SavePayHang(List<PayHangModel> listPayHang);
    }
}
