/*
 * Declares the material price-flow sheet service. It covers list and single-sheet lookup, history
 * and delivery price queries, and sheet writes (add, update, cancel, audit, batch audit and copy).
 * Each write returns a WebResponseModel and is marked with [LogAttribute]. Further queries return
 * DataTables of delivery prices keyed by material, distribution centre, department and, in one
 * variant, branch type. Others give prices for inventory counts and a list of material prices.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Distribution;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    public interface IMaterialPriceflowMasteService
    {
        /// <summary>
        /// The list query takes its filters from a WebRequestModel and returns typed sheet models.
        /// </summary>
        IList<MaterialPriceflowMasteModel> FindList(WebRequestModel requestParameter);

        /// <summary>
        /// Looks up a sheet by its sheet number alone, with no branch number.
        /// </summary>
        MaterialPriceflowMasteModel GetModelById(string sheetNo);

        /// <summary>
        /// The history and delivery price queries take a WebRequestModel and return untyped
        /// objects, unlike the typed list query above.
        /// </summary>
        object GetHistoryPrice(WebRequestModel parameter);

        object GetDeliveryPrice(WebRequestModel parameter);

        [LogAttribute]
        WebResponseModel Add(MaterialPriceflowMasteModel model);
        [LogAttribute]
        WebResponseModel Update(MaterialPriceflowMasteModel model);
        [LogAttribute]
        WebResponseModel Cancel(MaterialPriceflowMasteModel model);
        [LogAttribute]
        WebResponseModel Audit(MaterialPriceflowMasteModel model);
        /// <summary>
        /// The batch audit takes a list of sheet models, unlike the single-sheet audit above it.
        /// </summary>
        [LogAttribute]
        WebResponseModel BatchAuditPriceFlowSheet(List<MaterialPriceflowMasteModel> model);


        [LogAttribute]
        WebResponseModel Copy(MaterialPriceflowMasteModel model);
        /// <summary>
        /// 查询配送价格清单
        /// </summary>
        /// <param name="materialNo">物料编号</param>
        /// <param name="dcNo">配送中心编号</param>
        /// <param name="deptno">部门编号</param>
        /// <param name="filter">查询条件</param>
        /// <returns></returns>
        DataTable FindMaterialPriceflowList(string materialNo, string dcNo, string deptno, string filter);

        /// <summary>
        /// 查询配送价格清单2
        /// </summary>
        /// <param name="materialNo">物料编号</param>
        /// <param name="dcNo">配送中心编号</param>
        /// <param name="branchtype">门店类型</param>
        /// <param name="deptno">部门编号</param>
        /// <param name="filter">查询条件</param>
        /// <returns></returns>
        DataTable FindMaterialPriceflowList2(string materialNo, string dcNo, string deptno, string branchtype, string filter);
        /// <summary>
        /// 用于盘点时计算配送单价
        /// </summary>
        /// <param name="listNo"></param>
        /// <returns></returns>
        DataTable GetMaterialInventoryDeliveryPrice(IList<string> listNo, string branchNo, string stockNo,string dcNo = "");
        /// <summary>
        /// 获取配送单号
        /// </summary>
        /// <param name="listNo"></param>
        /// <returns></returns>
        DataTable GetMaterialNumPriceEachStock(IList<EVMETOR.Food.Middleware.Models.Distribution.ChainDetailModel> listNo, string branchNo);

        /// <summary>
        /// 获取当前月份的所有
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.MaterialModel> GetMaterialPrice2(string branchNos = "", string flag = "F");
    }
}
