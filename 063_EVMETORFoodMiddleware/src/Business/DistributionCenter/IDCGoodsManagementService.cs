using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.DistributionCenter;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.DistributionCenter
{
    /// <summary>
    /// Distribution-centre document service for requests to draw goods from, or return goods to,
    /// head office. The save, update, audit, unaudit and abandon calls all take a pair of
    /// DcenterMasterModel values, model and tempModel, of the same type. All five carry
    /// LogAttribute, as does PurOrderCancel. CreateDcOutStockOrder builds an outbound order from
    /// detail rows and a string order type, and carries no LogAttribute. GetDcMaterialDetial can be
    /// called with only a sheet number, because dcNo defaults to an empty string.
    /// </summary>
    public interface IDCGoodsManagementService
    {
        /// <summary>
        /// 此单据是采购员申请要从总部要或者退回货物
        /// </summary>
        /// <param name="rules"></param>
        /// <returns></returns>
        [LogAttribute]
        object GetApplyGetGoodsData(IList<CondictionRule> rules);
        /// <summary>
        /// 新增申请:此单据是采购员申请要从总部要或者退回货物
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tempModel"></param>
        /// <returns></returns>
        [LogAttribute]
        WebResponseModel SaveApplyGetOrReturnGoods(DcenterMasterModel model, DcenterMasterModel tempModel);
        /// <summary>
        /// 审核申请要领货的单据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tempModel"></param>
        [LogAttribute]
        WebResponseModel AduitData(DcenterMasterModel model, DcenterMasterModel tempModel);
        /// <summary>
        /// 反审核申请要领货的单据
        /// </summary>
        [LogAttribute]
        WebResponseModel UnAduitData(DcenterMasterModel model, DcenterMasterModel tempModel);
        /// <summary>
        /// 作废申请要领货的单据
        /// </summary>
        [LogAttribute]
        WebResponseModel AbandonData(DcenterMasterModel model, DcenterMasterModel tempModel);
        /// <summary>
        /// 修改申请要领货的单据
        /// </summary>
        [LogAttribute]
        WebResponseModel UpdateApplyGetOrReturnGoods(DcenterMasterModel model, DcenterMasterModel tempModel);

        /// <summary>
        /// 主配通知单取消
        /// </summary>
        /// <returns></returns>
        [LogAttribute]
        WebResponseModel PurOrderCancel(string sheetNo);

        /// <summary>
        ///  取得通知单的商品名、规格名、计量单位名称
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        object GetDcMaterialDetial(string sheetNo, string dcNo = "");

        /// <summary>
        /// 生成配送出库单
        /// </summary>
        /// <returns></returns>
        WebResponseModel CreateDcOutStockOrder(List<DcenterDetailModel> listData, string orderType);

        /// <summary>
        /// 获取领退货明细
        /// </summary>
        /// <returns></returns>
        object GetApplyMasterOrder(string sheetNo);
    }
}
