using Newtonsoft.Json;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.SupplierPlatform
{
    /// <summary>
    /// Description: 供应商滚动调拨平台业务类
    /// Create Time: 2018-03-29 09:43:13
    /// </summary>
    public interface IPlatformOutStockService
    {
        /// <summary>
        /// 供应商平台查询供应商调拨单列表
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetPuroutStockData(String providerNo, String startDate, String endDate);
        /// <summary>
        /// 供应商平台查询供应商调拨单列表
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetDatas(WebRequestModel queryParameter);

        /// <summary>
        /// 供应商平台查询供应商调拨单列表实体
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns></returns>
        VoucherMasterModel GetStockMasterData(string voucherNo, string priceFlag1 = "");

        /// <summary>
        /// 供应商平台查询供应商调拨单实体（添加条件缺货、下架，供应商平台查询）
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        VoucherMasterModel GetVoucherMasterData(string voucherNo, string priceFlag1 = "");
    }
}
