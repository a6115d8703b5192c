/*
 * Declares the contract for stock-count sheets: query, fetch by number, save by ref, cancel and
 * approve, plus a scope check and a pair of to-be-deducted members. Unlike the chain-sheet
 * interface, these members take sheetNo before branchNo.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Stm
{
    public interface IPdMasterService
    {
        IList<PdMasterModel> QueryPdSheet(SheetQueryModel queryModel);

        PdMasterModel GetPdSheetByNo(string sheetNo, string branchNo);


        /// <summary>
        /// The implementation may replace the caller's model through ref, so an assignable variable
        /// must be passed.
        /// </summary>
        bool SavePdMasterSheet(ref PdMasterModel model);

        bool isExistsToBeDeducted(string branchNO);
        /// <summary>
        /// Returns void, so the caller gets no result to check, unlike isExistsToBeDeducted, which
        /// answers with a bool.
        /// </summary>
        void transToBeDeducted(string branchNO);
     

        /// <summary>
        /// The pdno argument is optional, so calls can pass only the scope and the branch.
        /// </summary>
        string CheckPdSheet(string MaterialScope, string branchNo, string pdno="");
      /// <summary>
      /// 取消盘点
      /// </summary>
      /// <param name="sheetNo">盘点单号</param>
      /// <param name="operId">当前操作员</param>
      /// <param name="branchNo">门店编号</param>
      /// <param name="errMsg">错误信息</param>
      /// <returns></returns>
        

        bool CancelPdMasteSheet(string sheetNo, string operId,string branchNo, ref string errMsg);
        /// <summary>
        /// 盘点单审核(插入数据到TFO_STK_PON待处理盘亏中，等门店日结的时候统一生成盘亏出库单)
        /// </summary>
        /// <param name="sheetNo">盘点单号</param>
        /// <param name="operId">当前操作员</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="deptno_sub">子仓库编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>

        bool ApprovePdMasteOutSheet(string sheetNo, string operId, string branchNo,string deptno_sub, ref string errMsg);

        
    }
}
