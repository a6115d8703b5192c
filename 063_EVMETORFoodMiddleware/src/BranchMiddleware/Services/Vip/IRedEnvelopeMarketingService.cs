using System.Collections.Generic;
using System.Data;
using System.Web;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    /// <summary>
    /// Red-envelope marketing: head-office and store data, operator and table bindings, and
    /// spend-triggered envelopes.
    /// </summary>
    public interface IRedEnvelopeMarketingService
    {
        /// <summary>
        /// 储值营销查询总部数据
        /// </summary>
        /// <param name="franchiseesNo">总部编码</param>
        /// <returns></returns>
        object RedRechargeMarketingQueryMastData(string franchiseesNo);

        /// <summary>
        /// 储值营销查询门店数据
        /// </summary>
        /// <returns></returns>
        System.Data.DataTable RedRechargeMarketingQueryMastDataSelect();
        /// <summary>
        /// Returns the detail rows of one sheet from the master data query, keyed by sheetNo.
        /// </summary>
        object RedRechargeMarketingQueryMastDataDetial(string sheetNo);

        /// <summary>
        /// 根据门店查询操作人员
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        object GetBranchRedBindEmpList(string branchNo);

        /// <summary>
        /// 根据门店查询红包开台操作人员
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        object GetBranchRedBindTableEmpList(string branchNo);

        /// <summary>
        /// No parameters; returns a single string for the current store.
        /// </summary>
        string GetRedWay();

        /// <summary>
        /// 更改操作人员
        /// </summary>
        /// <param name="redProductNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        bool SetOperRedProduct(string redProductNo, string branchNo, string operId);
        /// <summary>
        /// 绑定餐台
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        bool SetOperBindTable(List<string> tableNoList, string branchNo, string operId,string bustype);

        /// <summary>
        /// Reads back what SetOperBindTable saved for the same store and business type.
        /// </summary>
        List<string> GetBindTable(string branchNo, string bustype);

        /// <summary>
        /// Returns typed operator models, while GetBranchRedBindEmpList returns an untyped object.
        /// </summary>
        List<OperatorModel> GetBranchOper(string branchNo);


        /// <summary>
        /// 消费赠送红包
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <param name="payNo"></param>
        /// <param name="num_pay"></param>
        /// <param name="int_person"></param>
        /// <param name="memberNo"></param>
        /// <param name="franchiseesNo"></param>
        /// <param name="redEmpon"></param>
        void CostRedSend(string branchNo, string orderNo, string operId, string payNo, decimal num_pay, int int_person, string memberNo, string franchiseesNo,string redEmpon="");
        /// <summary>
        /// Checks whether envelope data already exists for this payment, member and bill.
        /// </summary>
        bool CheckIsCostRedData(string branchNo, string payNo, string memberNo, string billno);
        /// <summary>
        /// No parameters; returns one string.
        /// </summary>
        string GetStartRechargeRed();

        /// <summary>
        /// Lists the business types used as bustype by the binding calls.
        /// </summary>
        DataTable GetBustypeList();

        /// <summary>
        /// Single-business-type variant of GetBranchRedBindTableEmpList.
        /// </summary>
        object GetBranchRedBindTableEmpListOne(string branchNo, string busType);
    }
}
