using System.Data;
using System.Collections.Generic;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Sys;
using System.Data.Common;
using System.Transactions;

namespace EVMETOR.Middleware.Services.Vip
{
    /// <summary>
    /// Red-envelope campaign contract. Several lookups return object, so callers must know the
    /// concrete type to cast to.
    /// </summary>
    public interface IRedEnvelopeMarketingService
    {
        /// <summary>
        /// 获取品牌红包营销活动
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        object RedRechargeMarketingQueryMastData(string franchiseesNo);
        /// <summary>
        /// 获取充值红包营销活动
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        DataTable RedRechargeMarketingQueryMastDataSelect();

        /// <summary>
        /// 获取品牌红包营销活动详细
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        object RedRechargeMarketingQueryMastDataDetial(string sheetNo);
        /// <summary>
        /// 获取门店红包绑定员工
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        object GetBranchRedBindEmpList(string branchNo);
        /// <summary>
        /// 获取门店红包绑定员工,这个表是专门记录下单红包的绑定
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        object GetBranchRedBindTableEmpList(string branchNo);
        /// <summary>
        /// 获取发送方式
        /// </summary>
        /// <returns></returns>
        string GetRedWay();
        /// <summary>
        /// 设置门店指定提示音菜品
        /// </summary>
        /// <param name="redProductNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        bool SetOperRedProduct(string redProductNo, string branchNo, string operId);
        /// <summary>
        /// 设置门店指定提示音菜品
        /// </summary>
        /// <param name="redProductNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        bool SetOperBindTable(List<string> tableNoList, string branchNo, string operId, string bustype);
        /// <summary>
        /// 提供一个指定提示音菜
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        List<string> GetBindTable(string branchNo, string bustype);
        /// <summary>
        /// 获取品牌门店的员工
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        List<OperatorModel> GetBranchOper(string branchNo);
        /// <summary>
        /// 会员消费红包发送
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <param name="payNo"></param>
        /// <param name="num_pay"></param>
        /// <param name="int_person"></param>
        /// <param name="memberNo"></param>
        void CostRedSend(string branchNo, string orderNo, string operId, string payNo, decimal num_pay, int int_person, string memberNo, string franchiseesNo, string redEmpon = "");

        /// <summary>
        /// 是否已经发放过红包检查
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="orderNo"></param>
        /// <param name="payNo"></param>
        /// <param name="memberNo"></param>
        /// <param name="bustype"></param>
        /// <returns></returns>
        bool CheckIsCostRedData(string branchNo, string payNo, string memberNo, string billno);
        /// <summary>
        /// 获取初始化充值发红包营销方式
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <param name="payNo"></param>
        /// <param name="num_pay"></param>
        /// <param name="int_person"></param>
        /// <param name="memberNo"></param>
        /// <param name="bustype"></param>
        /// <returns></returns>
        string GetStartRechargeRed();
        /// <summary>
        /// 获取订单所有分类
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetBustypeList();
        /// <summary>
        /// 通过门店和分类查询绑定用户
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="busType"></param>
        /// <returns></returns>
        object GetBranchRedBindTableEmpListOne(string branchNo, string busType);
    }
}
