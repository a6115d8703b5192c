using Dapper;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq.Expressions;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    /// <summary>
    /// Service for storage areas (departments) and their shelves. Add, Update, Delete and
    /// SgelvesSave carry the Log attribute, but SgelvesDel does not.
    /// </summary>
    public interface IStockSetService
	{
        /// <summary>
        /// Returns the storage-area list for the filters in the request. This call is not marked
        /// with the Log attribute.
        /// </summary>
        IList<SysDeptModel> FindList(WebRequestModel requestParameter);

        /// <summary>
        /// 根据Id查实体
        /// </summary>
        /// <param name="deptNo"></param>
        /// <returns></returns>
        SysDeptModel GetModelById(string deptNo);

        /// <summary>
        /// 新增货区
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(SysDeptModel model);

        /// <summary>
        /// 修改货区
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(SysDeptModel model);

        /// <summary>
        /// 删除货区
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(SysDeptModel model);

        /// <summary>
        /// 判断一个仓库是否已经被使用。
        /// </summary>
        /// <param name="StockNo">仓库编号</param>
        /// <returns></returns>
        bool CheckStockIsUse(string stockNo);

        /// <summary>
        /// 获取货架
        /// </summary>
        IList<SysDeptModel> GetSgelves(string stockNo);

        /// <summary>
        /// 保存货架（新增，修改，删除）
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel SgelvesSave(IList<SysDeptModel> models);

        /// <summary>
        /// 删除货架
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        WebResponseModel SgelvesDel(string DcNo, string Deptno, string SgelvesNo);

        /// <summary>
        /// 获取货架栏-是否显示开关（Y显示，其他不显示）
        /// </summary>
        /// <returns></returns>
        string GetSgelvesShowFlag();
    }
}
