using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Core.Data;
using Dapper.Contrib.Extensions;
using Dapper;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    /// <summary>
    /// Service for opening-stock vouchers, covering the blank template, add, update, check, cancel
    /// and lookup. The Add, Update, Check and Cancel members carry the Log attribute, and
    /// GetStockList defaults dcNo to an empty string when no value is passed.
    /// </summary>
    public interface IStockInitialService
    {
        /// <summary>
        /// 获取单据新增空白对象
        /// </summary>
        /// <returns></returns>
        VoucherMasterModel GetFirstModel();

        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(VoucherMasterModel model);

        /// <summary>
        /// 修改单据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(VoucherMasterModel model);

        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Check(VoucherMasterModel model);

        /// <summary>
        /// 作废单据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Cancel(VoucherMasterModel model);

        /// <summary>
        /// 获取仓库列表
        /// </summary>
        /// <returns></returns>
        IList<CommonDataModel> GetStockList(string dcNo = "");

        /// <summary>
        /// 根据id获取单据
        /// </summary>
        /// <returns></returns>
        VoucherMasterModel GetModelById(string voucherNo);
    }
}
