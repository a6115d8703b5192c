using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// Contract for dish custom attributes. Every method except the getter carries [Log].
    /// </summary>
    public interface IDishMemoService
    {
        /// <summary>
        /// 获取菜品自定义属性通过菜品编码
        /// </summary>
        /// <param name="parameter">请求参数(菜品编码)</param>
        /// <returns></returns>
        IList<DishMemoModel> GetDishMemoByDishNo(WebRequestModel parameter);
        /// <summary>
        /// 添加菜品自定义属性
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(List<DishMemoModel> model);
        /// <summary>
        /// 修改自定义属性
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(List<DishMemoModel> model);
        /// <summary>
        /// 批量修改自定义属性
        /// </summary>
        /// <param name="key">分隔符</param>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Bat(string key, List<DishMemoModel> model,string ActionType="");
        /// <summary>
        /// 删除菜品自定义属性
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(DishMemoModel model);

        /// <summary>
        /// 更新菜品自定义属性
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel UpdateAll(List<DishMemoModel> model,string dishNo);
    }
}
