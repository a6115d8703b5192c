using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 促销政策的服务接口
    /// </summary>
    public interface IPromotionService
    {
        /// <summary>
        /// 获取当前适用的促销
        /// </summary>
        /// <returns>适用的促销</returns>
        PromotionModel GetCurrentPromotions(string branchNo, string type, VipMemberModel member = null);
    }
}
