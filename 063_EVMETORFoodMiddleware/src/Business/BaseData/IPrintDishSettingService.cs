using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 打印相关服务
    /// </summary>
    public interface IPrintDishSettingService
    {
        /// <summary>
        /// 查询菜品打印设置
        /// </summary>
        /// <returns></returns>
        IList<PrintOrderDishModel> FindPrintDish(WebRequestModel requestParameter);

        /// <summary>
        /// 保存菜品设置
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Save(List<Entities.BaseData.PrintOrderDish> list);

        /// <summary>
        /// 获取菜品打印信息（接口使用）
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<PrintOrderDishModel> GetAllPrintDish(WebRequestModel requestParameter);
    }
}
