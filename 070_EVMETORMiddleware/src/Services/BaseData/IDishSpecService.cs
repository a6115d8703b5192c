using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 菜品规格相关
    /// </summary>
    public interface IDishSpecService
    {
        /// <summary>
        /// 根据菜编号得到菜规格
        /// </summary>
        /// <param name="dishNo">菜品编号</param>
        /// <param name="IsContainsDefault">是否包含默认规格</param>
        /// <returns></returns>
        IList<DishSpecModel> GetDishSpecs(string dishNo,bool IsContainsDefault);
    }
}
