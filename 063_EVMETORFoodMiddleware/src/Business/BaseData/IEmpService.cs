using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;
using EVMETOR.Food.Middleware.Models.MobileShop;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IEmpService
    {
        /// <summary>
        /// 批量增加ERP员工(经营)
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        APIResult SaveOAEmpInfo(List<Models.EmpOADataParamModel> list);
        /// <summary>
        /// 获取全部员工
        /// </summary>
        /// <param name="key"></param>
        /// <param name="empno"></param>
        /// <returns></returns>
        IList<EmpModel> GetEmpList(string key,string empno = "");
        /// <summary>
        /// 获取员工名称
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        string GetEmpData(string empno);

        /// <summary>
        /// 根据员工编号返回员工对象
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        EmpModel GetEmpInfoByEmpno(string empno);
        /// <summary>
        /// 验证员工手机号是否存在
        /// </summary>
        /// <param name="handtel">手机号</param>
        /// <returns></returns>
        string ValiEmpHandtel(string handtel, string empNo);
        /// <summary>
        /// 验证员工放卡号是否存在
        /// </summary>
        /// <param name="cardNo">放卡号</param>
        /// <returns></returns>
        string ValiEmpCard(string cardNo, string empNo);
        /// <summary>
        /// 获取操作员列表
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        IList<EmpModel> GetOperEmp(string key);
        /// <summary>
        /// 获取授权门店
        /// </summary>
        /// <returns></returns>
        IList<EmpAffiliateBranchModel> GetAffiliatedBranch();
        /// <summary>
        /// 增加员工
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddEmployee(EmpModel model);
        /// <summary>
        /// 修改员工
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyEmployee(EmpModel model);
        /// <summary>
        /// 删除员工
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteEmployee(EmpModel model);
        /// <summary>
        /// 离职
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DimissionEmployee(EmpModel model);

        /// <summary>
        /// 获取打印员工信息
        /// </summary>
        /// <returns></returns>
        IList<EmpModel> GetPrintData();
        /// <summary>
        /// 获取员工列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<EmpModel> GetEmpForBranch(WebRequestModel request);
        /// <summary>
        /// 获取所有员工用于Combobox
        /// </summary>
        /// <returns></returns>
        IList<object> GetEmployeesForCombobox();

        /// <summary>
        /// 获取所有结算员工
        /// </summary>
        /// <returns></returns>
        IList<EmpModel> GetAllSettlerEmps(string state = "");

        /// <summary>
        /// 获取所有结算员工(打印)
        /// </summary>
        /// <returns></returns>
        IList<CommonDataModel> GetAllSettlerEmpsForPrint(string state = "");

        /// <summary>
        /// 获取所有营业员
        /// </summary>
        /// <returns></returns>
        IList<object> GetSalerListForCombobox(string branchNos = "");

        /// <summary>
        /// 获取所有市场人员
        /// </summary>
        /// <returns></returns>
        IList<object> GetMarketingPersonnelForCombobox();

        /// <summary>
        /// 获取所有市场人员
        /// </summary>
        /// <returns></returns>
        IList<object> GetMarketingPersonnelForComboboxAll();

        /// <summary>
        /// 获取所有服务员
        /// </summary>
        /// <returns></returns>
        IList<object> GetWaiterListForCombobox(string branchNos = "");

        /// <summary>
        /// 获取员工门店设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string GetEmpBranchSetting(WebRequestModel request);

        /// <summary>
        /// 获取操作员门店设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string GetOperBranchSetting(WebRequestModel request);

        /// <summary>
        /// 获取门店支付方式设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string GetPayModeBranchSetting(WebRequestModel request);

        /// <summary>
        /// 保存员工选择门店信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string SaveEmpBranchSetting(WebRequestModel request);

        /// <summary>
        /// 保存门店支付方式
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string SavePayModeBranchSetting(WebRequestModel request);

        /// <summary>
        /// 获取营业员用门店信息
        /// </summary>
        /// <returns></returns>
        IList<EmpAffiliateBranchModel> GetAffiliatedBranchForOper();

        /// <summary>
        /// 绑定操作员与微信账号
        /// </summary>
        /// <param name="openid"></param>
        /// <param name="operator_no"></param>
        /// <returns></returns>
        WebResponseModel OperatorWxBindAction(string openid, string operator_no);

        /// <summary>
        /// 获取操作员绑定的微信信息列表
        /// </summary>
        /// <returns></returns>
        List<OperatorWxBindModel> GetOperatorBindDetails(string operator_no);

        /// <summary>
        /// 修改操作员绑定微信信息列表
        /// </summary>
        /// <returns></returns>
        WebResponseModel UpdateOperatorBindInfo(string operator_no, string openid, string is_receive_msg, string nick_name);

        /// <summary>
        /// 操作员取消绑定
        /// </summary>
        /// <param name="operator_no"></param>
        /// <param name="openid"></param>
        /// <returns></returns>
        WebResponseModel OperatorCancelBindAction(string operator_no, string openid);

        /// <summary>
        /// 根据OPENID查询操作员号
        /// </summary>
        /// <param name="openid"></param>
        /// <returns></returns>
        string GetOperatorByOpenid(string openid);

        /// <summary>
        /// 保存员工与操作员数据(编辑和新建)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel SaveEmpAndOperDataAll(WebRequestModel request);

        /// <summary>
        /// 获取员工详细列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<EmpModel> GetEmpDataForList(WebRequestModel request);
    }
}
