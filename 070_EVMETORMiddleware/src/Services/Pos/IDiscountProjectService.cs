using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// Contract for discount projects: listing, nearest marketing discount, and member discount
    /// lookup.
    /// </summary>
    public interface IDiscountProjectService
    {
        /// <summary>
        /// 返回所有有资格的的优惠项目
        /// </summary>
        /// <param name="avaliableOnly">if true,just return all useful(包括会员优惠)discane project</param>
        /// <returns>折扣方案列表</returns>
        IList<DiscountProjectModel> GetAllDiscountProject(bool avaliableOnly);

        /// <summary>
        /// 本店折扣优先，若无折扣返回离会员等级最近的营销折扣，若本店营销折扣也无，
        /// 则返回离会员等级最近的折扣方案
        /// </summary>
        /// <returns></returns>
        DiscountProjectModel GetNearestMarketingDisProject();

        /// <summary>
        /// 获取会员优惠
        /// </summary>
        /// <param name="member">会员模型</param>
        /// <returns>会员优惠</returns>
        DisprojectMasterModel GetMemberDiscount(VipMemberModel member);
        /// <summary>
        /// 根据会员优惠编号获取项目
        /// </summary>
        /// <param name="projectNo">会员折扣编号</param>
        /// <returns></returns>
        DisprojectMasterModel GetMemberDiscountByNo(string projectNo);

        /// <summary>
        /// 获取指定优惠项目
        /// </summary>
        /// <param name="projectNo">项目编号</param>
        /// <returns>优惠项目</returns>
        DiscountProjectModel GetDiscountProjectByNo(string projectNo);

    }
}
