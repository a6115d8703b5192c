using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 会员类型关联服务
    /// </summary>
    public interface IMemberTypeRelationService
    {
        /// <summary>
        /// 获取所有优惠券相关
        /// </summary>
        /// <returns></returns>
        IList<MemberTypeRelationModel> GetAllRelations();

        /// <summary>
        /// 保存优惠券相关
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        WebResponseModel SaveRelations(List<MemberTypeRelationModel> list);
    }
}
