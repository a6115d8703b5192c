using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.WebApiModel;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Stm
{
    /// <summary>
    /// Department contract; the methods ending in HQ take a branchNo and return WebResponseModel
    /// instead of bool.
    /// </summary>
    public interface ITSysDeptService
    {

        /// <summary>
        /// 查询所有部门
        /// </summary>
        /// <returns></returns>
        IList<TSysDeptModel> GetAllSysDept();

        /// <summary>
        /// 查询库存部门
        /// </summary>
        /// <returns></returns>
        IList<TSysDeptModel> GetStocks();

        /// <summary>
        /// 查询业务部门
        /// </summary>
        /// <returns></returns>
        IList<TSysDeptModel> GetDepts();

        /// <summary>
        /// 添加部门
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Save(TSysDeptModel model);


        /// <summary>
        /// 添加仓库默认
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool DefaultWarehouseSave(List<SubWarehouseModel> list);


        /// <summary>
        /// 获取默认仓库值
        /// </summary>
        /// <returns></returns>
        List<SubWarehouseModel> DefaultWarehouseGet();

        /// <summary>
        /// 修改部门
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(TSysDeptModel model);

        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="deptNo"></param>
        /// <returns></returns>
        bool Delete(string deptNo);

        /// <summary>
        /// 检验是否可删除
        /// </summary>
        /// <param name="deptNo"></param>
        /// <returns></returns>
        bool IfExise(string deptNo);

        /// <summary>
        /// 检验是否可删除业务部门
        /// </summary>
        /// <param name="deptNo"></param>
        /// <returns></returns>
        bool IfBusiness(string deptNo);

        /// <summary>
        /// 添加，总部
        /// </summary>
        /// <param name="model"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        WebResponseModel SaveHQ(TSysDeptModel model, string branchNo);

        /// <summary>
        /// 添加仓库，默认仓库，总部
        /// </summary>
        /// <param name="list"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        WebResponseModel DefaultWarehouseSaveHQ(List<SubWarehouseModel> list, string branchNo);


        /// <summary>
        /// 修改，总部
        /// </summary>
        /// <param name="model"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        WebResponseModel UpdateHQ(TSysDeptModel model, string branchNo);

        /// <summary>
        /// 删除，总部
        /// </summary>
        /// <param name="deptNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        WebResponseModel DeleteHQ(string deptNo, string branchNo);

        /// <summary>
        /// 检验是否可删除，总部
        /// </summary>
        /// <param name="deptNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        WebResponseModel IfExiseHQ(string deptNo, string branchNo);

        /// <summary>
        /// 检验是否可删除业务部门，总部
        /// </summary>
        /// <param name="deptNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        WebResponseModel IfBusinessHQ(string deptNo, string branchNo);


        /// <summary>
        /// 查询所有部门,总部
        /// </summary>
        /// <returns></returns>
        IList<TSysDeptModel> GetAllSysDeptHQ(string branchNo);

        /// <summary>
        /// 查询门店和配送中心所部门,总部
        /// </summary>
        /// <returns></returns>
        IList<TSysDeptModel> GetAllDCAndSysDeptHQ();

    }



}
