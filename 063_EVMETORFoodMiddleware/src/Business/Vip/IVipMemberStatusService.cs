/*
 * Declares member status operations for status change, card change, member number check, amount
 * update, recharge items and card merging.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IVipMemberStatusService
    {
        WebResponseModel SaveChangedStatus(WebRequestModel parameter);
        WebResponseModel ChangedCards(WebRequestModel parameter);
        /// <summary>
        /// Returns a bool and also writes isSameCardNo through ref, so the caller must pass an
        /// already assigned bool variable.
        /// </summary>
        bool CheckMemberNo(string memberno, string cardno, ref bool isSameCardNo);
        WebResponseModel UpdateMemberAmount(MemberStatusChangedModel model);
        WebResponseModel GetRechargeItems(string memberNo);

        /// <summary>
        /// 合并卡功能
        /// </summary>
        /// <param name="master_memberno">主会员卡编号</param>
        /// <param name="other_memebernos">次会员卡编号</param>
        WebResponseModel MergeCards(string master_memberno, string other_memebernos);
    }
}
