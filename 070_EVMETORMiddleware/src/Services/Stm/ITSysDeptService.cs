/*
 * Declares department and stock-location upkeep in two forms: local calls that return bool or
 * lists, and HQ variants that add a branch number and return WebResponseModel.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Models.WebApiModel;
namespace EVMETOR.Middleware.Services.Stm
{
    public interface ITSysDeptService
    {
        IList<TSysDeptModel> GetAllSysDept();

        IList<TSysDeptModel> GetStocks();

        IList<TSysDeptModel> GetDepts();

        bool Save(TSysDeptModel model);
        /// <summary>
        /// Takes only the list, with no branch or user, unlike
        /// IChainMasterService.DefaultWarehouseSave.
        /// </summary>
        bool DefaultWarehouseSave(List<SubWarehouseModel> list);

        List<SubWarehouseModel> DefaultWarehouseGet();

        bool Update(TSysDeptModel model);

        bool Delete(string deptNo);

        bool IfExise(string deptNo);

        bool IfBusiness(string deptNo);

        //总部数据同步
        IList<TSysDeptModel> GetAllSysDeptHQ(string branchNo);

        /// <summary>
        /// HQ calls return WebResponseModel instead of bool, so success has to be read from that
        /// object.
        /// </summary>
        WebResponseModel SaveHQ(TSysDeptModel model,string branchNo);

        WebResponseModel DefaultWarehouseSaveHQ(List<SubWarehouseModel> list, string branchNo);

        WebResponseModel UpdateHQ(TSysDeptModel model, string branchNo);
        
        WebResponseModel DeleteHQ(string deptNo, string branchNo);

        WebResponseModel IfExiseHQ(string deptNo, string branchNo);

        WebResponseModel IfBusinessHQ(string deptNo, string branchNo);

    }
}
