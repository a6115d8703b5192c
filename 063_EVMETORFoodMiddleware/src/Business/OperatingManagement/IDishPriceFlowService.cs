/*
 * Declares price change documents. A document is listed, fetched by sheetNo, added, modified,
 * checked singly or in batch, cancelled and copied. GetOriginalPrice and GetDishPriceFlowDetail
 * support filling in details, and GetHistoricalPriceData returns an untyped history. All writes
 * except MobileAddDishPriceFlow carry LogAttribute.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IDishPriceFlowService
    {
        /// <summary>
        /// Returns a list of master models built from a WebRequestModel.
        /// </summary>
        IList<DishPriceFlowMasterModel> FindDishPriceFlow(WebRequestModel requestParameter);

        /// <summary>
        /// 查看单张改价会签明细
        /// 为了提高单据加载速度，将此方法中已经有的列表的数据查询服务层移入客户端完成
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchesList">可以为null，不为null时表示已获取的门店列表，若有此列表则减少数据库查询</param>
        /// <returns></returns>
        DishPriceFlowMasterModel GetDishPriceFlowSheet(string sheetNo, List<BranchInfoModel> branchesList = null);

        /// <summary>
        /// Carries LogAttribute, while MobileAddDishPriceFlow, with the same signature, does not.
        /// </summary>
        [LogAttribute]
        WebResponseModel AddDishPriceFlow(DishPriceFlowMasterModel model);
        /// <summary>
        /// 手机改价（不进行BMS单据生成）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel MobileAddDishPriceFlow(DishPriceFlowMasterModel model);

        [LogAttribute]
        WebResponseModel ModifyDishPriceFlow(DishPriceFlowMasterModel model);

        /// <summary>
        /// CheckDishPriceFlow handles one master, and BatchAuditDishPriceFlowSheet takes a list of
        /// them.
        /// </summary>
        [LogAttribute]
        WebResponseModel CheckDishPriceFlow(DishPriceFlowMasterModel model);

        [LogAttribute]
        WebResponseModel BatchAuditDishPriceFlowSheet(List<DishPriceFlowMasterModel> model);

        /// <summary>
        /// Takes the whole master model rather than only its sheet number.
        /// </summary>
        [LogAttribute]
        WebResponseModel CancelDishPriceFlow(DishPriceFlowMasterModel model);

        /// <summary>
        /// CopyDishPriceFlow, CopyDishPriceFlow1 and CopyDishPriceFlow2 share one signature: a
        /// master model plus a list of strings.
        /// </summary>
        [LogAttribute]
        WebResponseModel CopyDishPriceFlow(DishPriceFlowMasterModel model, List<string> list);

        [LogAttribute]
        WebResponseModel CopyDishPriceFlow1(DishPriceFlowMasterModel model, List<string> list);

        [LogAttribute]
        WebResponseModel CopyDishPriceFlow2(DishPriceFlowMasterModel model, List<string> list);

        /// <summary>
        /// 获取调价单里的菜品门店列表下拉时的旧价格
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <param name="isVip"></param>
        /// <param name="branchNos"></param>
        /// <returns></returns>
        WebResponseModel GetOriginalPrice(string dishNo, bool isVip, string branchNos, string spec = "");


        /// <summary>
        /// Takes dishno, spec and branchnos in that order, with all three required.
        /// GetOriginalPrice instead puts an optional spec last.
        /// </summary>
        DishPriceFlowDetailModel GetDishPriceFlowDetail(string dishno, string spec, string branchnos);


        /// <summary>
        ///调价历史查询
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        object GetHistoricalPriceData(WebRequestModel requestParameter);
    }
}
