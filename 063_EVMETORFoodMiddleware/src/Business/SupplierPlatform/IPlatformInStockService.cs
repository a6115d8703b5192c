using Newtonsoft.Json;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.SupplierPlatform
{
    /// <summary>
    /// 供应商平台进货单查询接口
    /// </summary>
    public interface IPlatformInStockService
    {
        /// <summary>
        /// 获取供应商平台入库单列表
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetDatas(WebRequestModel queryParameter);

        /// <summary>
        /// 获取供应商平台入库单主体（明细全部展开）
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns></returns>
        VoucherMasterModel GetVoucherMasterDataNew(String priceFlag1, string voucherNo, string type);

        /// <summary>
        /// 获取供应商平台入库单主体（明细全部展开）
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        VoucherMasterModel GetVoucherMasterData(WebRequestModel queryParameter);

        /// <summary>
        /// 获取供应商平台入库单主体（明细全部展开）
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <param name="conditionFunc">查看权限过滤/(消费者+已审核=>供应商所属+门店)</param>
        /// <returns></returns>
        VoucherMasterModel GetData(String voucherNo, Func<String> conditionFunc, string priceFlag1 = "");
        /// <summary>
        /// 获取门店进货实体
        /// </summary>
        VoucherMasterModel GetBranchVoucherMasterData(String voucherNo);
        
    }
}
