using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Stm
{
    /// <summary>
    /// Contract for production stock-in sheets: query, save, approve, unapprove, cancel and price
    /// lookup.
    /// </summary>
    public interface IProcessStockInService
    {
        /// <summary>
        /// 生产入库单查询
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> QueryProcessStockInSheet(SheetQueryModel queryModel);

        /// <summary>
        /// 生产入库单保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveProcessStockInSheet(ref VoucherMasterModel model);

        /// <summary>
        /// 生产入库单查询
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="brno"></param>
        /// <returns></returns>
        VoucherMasterModel GetProcessStockInSheetByNo(string sheetNo, string brno);

        /// <summary>
        /// 生产入库单审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="ServerAddress"></param>
        /// <param name="brno"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ApproveProcessStockInSheet(string sheetNo, string operId, string ServerAddress, string brno, ref string errMsg);

        /// <summary>
        /// 生产入库单反审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="brno"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UnApproveProcessStockInSheet(string sheetNo, string brno, ref string errMsg);

        /// <summary>
        /// 生产入库单取消
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="brno"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool CancelProcessStockInSheet(string sheetNo, string operId, string brno, ref string errMsg);

        /// <summary>
        /// 生产入库录入查询售价和经营模式
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        List<MaterialModel> QueryPFPriceDetail(List<string> detail, string branchno);

    }
}
