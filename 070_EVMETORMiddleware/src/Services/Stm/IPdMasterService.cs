using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Stm;

namespace EVMETOR.Middleware.Services.Stm
{
    /// <summary>
    /// 盘点单相关
    /// </summary>
    public interface IPdMasterService
    {
        /// <summary>
        /// Lists stocktaking sheets matching the query model.
        /// </summary>
        IList<PdMasterModel> QueryPdSheet(SheetQueryModel queryModel);

        /// <summary>
        /// Unlike most services here, the sheet number comes before the branch number, so watch the
        /// order when calling.
        /// </summary>
        PdMasterModel GetPdSheetByNo( string sheetNo,string branchNo);

        /// <summary>
        /// Passed by ref so the saved state can be written back into the caller's model.
        /// </summary>
        bool SavePdMasterSheet(ref PdMasterModel model);

        /// <summary>
        /// Reports whether the branch has stocktaking sheets waiting to be deducted.
        /// </summary>
        bool isExistsToBeDeducted(string branchNO);

        /// <summary>
        /// 将直接办公的盘点单转为已扣减
        /// </summary>
        /// <param name="branchNO"></param>
        void transToBeDeducted(string branchNO);

      
        /// <summary>
        /// When pdno is left out it defaults to an empty string, so the check runs without naming a
        /// specific sheet.
        /// </summary>
        string CheckPdSheet(string MaterialScope, string branchNo ,string pdno = "");

        /// <summary>
        /// 作废盘点单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="branchNo"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool CancelPdMasteSheet(string sheetNo, string operId, string branchNo, ref string errMsg);

        /// <summary>
        /// 审核盘点盈余单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="branchNo"></param>
        /// <param name="deptno_sub"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ApprovePdMasteOutSheet(string sheetNo, string operId, string branchNo, string deptno_sub, ref string errMsg);


    }
}
