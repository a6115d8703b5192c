using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// Contract for purchase receipt vouchers: reads, create, modify, audit, batch audit, print
    /// preparation and branch receipt reports.
    /// </summary>
    public interface IPurInStockService
    {
        /// <summary>
        /// 根据入库单id，获取入库单数据。默认为非退货单。
        /// </summary>
        ///<param name="voucherNo">入库单编号</param>
        /// <returns></returns>
        VoucherMasterModel GetVoucherMasterData(string voucherNo, string priceFlag1 = null);
        /// <summary>
        /// The branch reads are separate methods from GetVoucherMasterData and take no priceFlag1.
        /// </summary>
        VoucherMasterModel GetBranchVoucherMasterData(string voucherNo);
        /// <summary>
        /// Variant of GetBranchVoucherMasterData with the same signature. Callers choose between
        /// them by name.
        /// </summary>
        VoucherMasterModel GetBranchVoucherMasterData002(string voucherNo);


        /// <summary>
        /// 根据入库单id，获取入库单数据。默认为非退货单。
        /// </summary>
        ///<param name="voucherNo">入库单编号</param>
        ///<param name="conditionFunc">扩展条件</param>
        /// <returns></returns>
        VoucherMasterModel GetData(string voucherNo, Func<string> conditionFunc = null, string priceFlag1 = "");
        /// <summary>
        /// 根据订货单获取信息
        /// </summary> 
        /// <param name="stockNo"></param>
        /// <returns></returns>
        VoucherMasterModel GetVoucherMasterDataFromPurOrder(string stockNo, string priceFlag1 = "");

        /// <summary>
        /// 获取多条入库单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 获取采购直配单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetInOutData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 获取多条报损单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetMulitiDataForChoose(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// Takes no filter-rule list, unlike the other multi-record queries here.
        /// </summary>
        object GetMulitiProcessData(WebRequestModel parameters);

        /// <summary>
        /// 新增入库单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddDataPresent(VoucherMasterModel model);

        /// <summary>
        /// 更新入库单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyDataPresent(VoucherMasterModel model); 

        /// <summary>
        /// 入库单单据审核
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitDataPresent(VoucherMasterModel model);

        /// <summary>
        /// Batch audit of receipt vouchers, logged like the single audit.
        /// </summary>
        [Log]
        WebResponseModel BatchAuditPurInStockSheet(List<VoucherMasterModel> list);

        /// <summary>
        /// 获取上次采购物料信息
        /// </summary>
        /// <param name="materialStr"></param>
        /// <param name="stockNo"></param>
        /// <returns></returns>
        DataTable GetDataFromLastMaterialData(string materialStr, string stockNo);
        /// <summary>
        /// Returns nothing and fills print data on the passed model.
        /// </summary>
        void SetPrintData(VoucherMasterModel data);
        /// <summary>
        /// Branch report methods return errors through the out errorMsg parameter.
        /// </summary>
        object GetBranchPurInReprt(WebRequestModel requestParameter, out string errorMsg);
        object GetBranchPurInReprtDetial(WebRequestModel requestParameter, out string errorMsg);
    }
}
