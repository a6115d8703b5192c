/*
 * Declares the contract for FuncItem records: their definitions and rules, and the per-table time
 * records that are opened, started, stopped, closed and changed against a bill. Most write methods
 * return bool and pass a message through a ref string. Callers must read that string when the
 * result is false.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Services.BaseData
{
    public interface IFuncItemService
    {
        List<FuncItemTimeModel> GetTableFuncItemByBillno(string billno, string filter, int status);
        List<FuncItemTimeDetailModel> GetTableFuncItemDetail(string billno, string tableno, string funcno, int id);
        List<FuncItemRuleModel> GetFuncItemRule(string filter);
        List<FuncItemModel> GetAllFuncItem(string filter);
        FuncItemModel GetFuncItemByNo(string func_no);
        bool SaveFuncItem(FuncItemModel model, bool isNew, ref string strError);

        /// <summary>
        /// 批量修改功能项目
        /// </summary>
        /// <param name="models">要修改的项目</param>
        /// <param name="model">修改后的值（酒席费和茶位费固定为0不修改）</param>
        /// <param name="strError"></param>
        /// <returns></returns>
        bool UpdateMultFuncItem(List<FuncItemModel> models, FuncItemMultUpdate model, ref string strError);
        bool DeleteFuncItem(FuncItemModel model, ref string strError);
        bool SaveMultAdd(FuncItemMultAddModel model, ref string strError);

        IList<FuncItemRuleDetailModel> GetFuncItemRuleDetail(string rule_no);
        bool SaveItemRule(FuncItemRuleModel model, bool isNew, ref string strError);
        bool DeleteItemRule(FuncItemRuleModel model, ref string strError);
        /// <summary>
        /// Opening takes a table number and item number, while start and stop also need a bill
        /// number and an integer id. GetTableBillno maps a table number to a bill number string.
        /// </summary>
        bool SaveTableFuncItemOpen(string tableno, string funcno, string funway, ref string error);
        string GetTableBillno(string tableno);
        /// <summary>
        /// Returns an int rather than a bool, so the result can carry more than two outcomes.
        /// </summary>
        int CheckExsitFuncItemOpen(string tableno, string funcno, string billno);
        bool SaveTableFuncItemStart(string billno, string tableno, string funcno, int id, ref string error);
        bool SaveTableFuncItemStop(string billno, string tableno, string funcno, int id, ref string error);
        bool SaveTableFuncItemClose(FuncItemTimeModel _dataModel, string funway, decimal bdAmt, ref string error);
        bool SaveTableFuncItemChange(string funcway, string zxtype, decimal bdAmt, string funcno, FuncItemTimeModel curModel, ref string error);
    }
}
