using EVMETOR.Mobile.Common.ServiceModel;
using System.Collections.Generic;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 餐饮参数服务
    /// </summary>
    public interface IDCBParameterService
    {
        /// <summary>
        /// 取得菜谱编号
        /// </summary>
        /// <returns></returns>
        IList<DCBDishSeries> GetDishSeries();

        /// <summary>
        /// 取得菜品分类
        /// </summary>
        /// <returns></returns>
        IList<DCBDishType> GetDishTypes();

        /// <summary>
        /// 取得菜品单位
        /// </summary>
        /// <returns></returns>
        IList<DCBDishUnit> GetDishUnits();

        /// <summary>
        /// 取得烹饪工序
        /// </summary>
        /// <returns></returns>
        IList<DCBCPProject> GetProjects();

        /// <summary>
        /// 取得所有餐厅参数
        /// </summary>
        /// <returns></returns>
        IList<DCBParameter> GetAllDCBParameters();

        /// <summary>
        /// 保存餐饮参数
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        bool SaveParameter(IList<DCBParameter> parameters);
    }
}
