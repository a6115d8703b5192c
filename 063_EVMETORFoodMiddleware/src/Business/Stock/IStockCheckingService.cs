/*
 * A stock count sheet contract around PdMasterModel. It covers finding and reading sheets, logged
 * add, modify and audit writes, and system quantity lookups. It also has month settlement checks,
 * count analysis and summary reports, and a duplicate-material check for new sheets.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Stock;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    public interface IStockCheckingService
    {
        IList<PdMasterModel> FindCheckSheets(WebRequestModel request);

        PdMasterModel GetCheckSheetByNo(string sheetNo);

        /// <summary>
        /// 统计盘点制单单个盘点仓库物料系统数量，统计所有无参
        /// </summary>
        /// <returns></returns>
        DataTable countSysNum();

        /// <summary>
        /// Takes no input, so the progress it reports comes from state outside the call.
        /// </summary>
        int queryProgress();

        [Log]
        WebResponseModel AddCheckSheet(PdMasterModel checkSheet);

        [Log]
        WebResponseModel ModifyCheckSheet(PdMasterModel checkSheet);

        [Log]
        WebResponseModel AuditCheckSheet(PdMasterModel checkSheet);
        /// <summary>
        /// Takes the whole sheet rather than a sheet number and returns an untyped object.
        /// </summary>
        object GetDQMaterial(PdMasterModel checkSheet);
        /// <summary>
        /// Looks up system quantities for a list of material numbers in one stock and month. C#
        /// requires ignoreMessage to be assigned before a normal return, and isInnerInovke defaults
        /// to false.
        /// </summary>
        DataTable GetMaterialStockSysNum(IList<string> listNo, string stockNo, DateTime month, out string ignoreMessage, bool isInnerInovke = false);
        /// <summary>
        /// month is nullable, and settings and dcNo are optional, so a caller may pass only a
        /// month, even a null one. The result is a string.
        /// </summary>
        string MonthlySettlementJudge(DateTime? month, Models.Sys.SysStockSettingModel settings = null, string dcNo = "");

        /// <summary>
        /// Unlike MonthlySettlementJudge, this takes a non-nullable month and requires the deptNo
        /// and no strings.
        /// </summary>
        string MonthlySettlementUjudge(DateTime month, string deptNo, string no); 

        //盘点分析
        object FindAnalysisData(WebRequestModel reqeust);

        //盘点汇总表生成
        object FindPDSummaryData(WebRequestModel request);

        //新增盘点单校验重复盘点数据
        bool CheckDistinctMaterialOfSinglePdMaster(string sheetNo, string storeageNo, string month, IList<PdDetailModel> details, out string outMsg, bool waring = true);
    }
}
