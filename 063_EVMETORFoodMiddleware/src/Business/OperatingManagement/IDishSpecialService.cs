using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    /// <summary>
    /// Service contract for special dish sales. Add, Update, Disable, Enable and Del are logged;
    /// the batch and list methods carry no [Log] attribute.
    /// </summary>
    public interface IDishSpecialService
    {
        /// <summary>
        /// Returns special sale rows that match the filters in the request parameter.
        /// </summary>
        IList<DishSpecialModel> FindList(WebRequestModel requestParameter);

        /// <summary>
        /// Same query as FindList with an extra type string that narrows the result set.
        /// </summary>
        IList<DishSpecialModel> FindList2(WebRequestModel requestParameter, string type);

        /// <summary>
        /// Returns an untyped object, so callers must know the shape that the implementation
        /// builds.
        /// </summary>
        object GetBranch(WebRequestModel requestParameter);
        /// <summary>
        /// 根据Id查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        DishSpecialModel GetDishSpecialById(int id);

        /// <summary>
        /// Saves a list of special sale rows in one call; operid defaults to an empty string when
        /// the caller passes none.
        /// </summary>
        WebResponseModel Batch(IList<DishSpecialModel> list, string operid = "");

        /// <summary>
        /// Batch save that passes a master record together with its detail rows, so the details are
        /// saved against that master.
        /// </summary>
        WebResponseModel BatchNew(DishSpecialModel master, IList<DishSpecialModel> list);

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(DishSpecialModel model);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(DishSpecialModel model);

        /// <summary>
        /// 禁用
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Disable(DishSpecialModel model);

        /// <summary>
        /// 禁用多个
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Disable(string[] ids);

        /// <summary>
        /// 启用一个
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Enable(DishSpecialModel model);

        /// <summary>
        /// 启用多个
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Enable(string[] ids);

        /// <summary>
        /// 根据菜品Id和机构编号删除一个菜品特殊销售信息
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Del(int flowId);
    }
}
