/*
 * Declares a single lookup that returns one PromotionModel for a branch and a promotion type.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// member defaults to null, so callers with no member can leave it out.
    /// </summary>
    public interface IPromotionService
    {
        /// <summary>
        /// 获取当前生效促销方案
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="type">促销类型</param>
        /// <param name="member">会员级别，可为空</param>
        /// <returns></returns>
        PromotionModel GetCurrentPromotions(string branchNo, string type, VipMemberModel member = null);
    }
}
