/*
 * Declares the contract for production requisition sheets carried as VoucherMasterModel: query by
 * SheetQueryModel, save by ref, fetch by sheet and branch number, then approve, unapprove or
 * cancel, each returning bool with failures described through ref errMsg. QueryPFPriceDetail takes
 * a list of material numbers and a branch and returns MaterialModel entries.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Stm
{
    /// <summary>
    /// 生产领料单
    /// </summary>
    public interface IProcessStockInService
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> QueryProcessStockInSheet(SheetQueryModel queryModel);

        /// <summary>
        /// 保存生产领用单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveProcessStockInSheet(ref VoucherMasterModel model);

        /// <summary>
        /// Sheet number comes before the branch number here, the reverse of IChainMasterService.
        /// </summary>
        VoucherMasterModel GetProcessStockInSheetByNo(string sheetNo, string brno);

        /// <summary>
        /// Approval also takes a ServerAddress string, and unapprove takes no operator id.
        /// </summary>
        bool ApproveProcessStockInSheet(string sheetNo, string operId, string ServerAddress, string brno, ref string errMsg);

        bool UnApproveProcessStockInSheet(string sheetNo, string brno,  ref string errMsg);

        bool CancelProcessStockInSheet(string sheetNo, string operId, string brno, ref string errMsg);

        //不能领用的原料
        List<MaterialModel> QueryPFPriceDetail(List<string> detail,string branchno);
    }
}
