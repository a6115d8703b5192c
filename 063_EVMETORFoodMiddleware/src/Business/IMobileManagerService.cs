using Newtonsoft.Json.Linq;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Mobile;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using EVMETOR.Food.Middleware.Models.Vip;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business
{
    /// <summary>
    /// Services behind the mobile manager app: reports, dishes, pricing, marketing and permissions.
    /// </summary>
    public interface IMobileManagerService
    {
        /// <summary>
        /// 获取经营情况汇总
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        dynamic GetBranchSumRpt(RptQueryParam query);

        /// <summary>
        /// 查看门店经营数据详情
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        dynamic GetBranchSumDetailsRpt(string branchno, string date);

        /// <summary>
        /// 门店某天的营业统计数据
        /// </summary>
        /// <param name="branchno">门店编码</param>
        /// <param name="date">日期</param>
        /// <returns></returns>
        dynamic GetBranchDayDetailsRpt(string branchno, string date);

        /// <summary>
        /// The result is dynamic, so the returned shape is checked only at runtime.
        /// </summary>
        dynamic GetDishMainData(WebRequestModel request);

        /// <summary>
        /// 获取菜品限制系列
        /// </summary>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        string GetLimitSeries(string branchNO);

        #region 获取菜品限制系列


        /// <summary>
        /// 获取菜品限制系列
        /// </summary>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        Models.BaseData.DishSeriesModel GetLimitSeriesModel(string branchNO);
        #endregion

        /// <summary>
        /// The result is dynamic and selected by the request.
        /// </summary>
        dynamic GetDishOtherSpecData(WebRequestModel request);

        /// <summary>
        /// Approves dishes submitted from the mobile app.
        /// </summary>
        WebResponseModel MobileDishAduit(WebRequestModel request);

        /// <summary>
        /// Cancels dishes submitted from the mobile app.
        /// </summary>
        WebResponseModel MobileDishCancel(WebRequestModel request);

        /// <summary>
        /// Returns the registration parameters as a DataTable.
        /// </summary>
        DataTable GetMobileManagerRegeistParam();

        /// <summary>
        /// Stores the shop registration details for the app.
        /// </summary>
        void SaveRegistShopId(string shopId, string validityDate, string appDownUrl, string dogNo);

        /// <summary>
        /// Outcome is reported in WebResponseModel rather than thrown.
        /// </summary>
        WebResponseModel ValidateOperatorLogin(string userName, string password);

        /// <summary>
        /// Stores a token that CheckOperToken later verifies for the same operator.
        /// </summary>
        void AddOperToken(string operId, string token);

        /// <summary>
        /// Verifies a token previously stored by AddOperToken.
        /// </summary>
        bool CheckOperToken(string operId, string token);

        #region 店铺信息

        /// <summary>
        /// 门店信息保存
        /// </summary>
        /// <param name="settingUrl"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        WebResponseModel SaveRegeistData(string settingUrl, string port);

        //获取店铺信息
        dynamic GetRegistData();

        #endregion

        #region 门店实时动态

        /// <summary>
        /// 获取门店实时动态
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        dynamic BusinessMonitor(string branchNo);

        #endregion

        #region 菜品功能
        /// <summary>
        /// 获取菜品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        dynamic GetBranchDishList(string branchNo);

        /// <summary>
        /// 获取菜系
        /// </summary>
        /// <returns></returns>
        dynamic GetSeriesList();

        //保存菜品
        dynamic SaveDish(List<DishDownloadModel> dishModelList, string operId);

        //保存会员
        bool SaveMember(VipMemberModel memberModel);

        /// <summary>
        /// 生成菜品编号
        /// </summary>
        /// <param name="seriesno"></param>
        /// <param name="typeno"></param>
        /// <returns></returns>
        string CreateDishNo(string seriesno, string typeno);

        /// <summary>
        /// 判断菜品编号是不是自动生成
        /// </summary>
        /// <returns></returns>
        bool DishNoIsAutomatic();

        /// <summary>
        /// 获取菜品详细信息
        /// </summary>
        /// <param name="additemcode"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        dynamic GetDishState(string additemcode, string branchno);

        /// <summary>
        /// 获取新菜谱获取菜品列表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        dynamic GetMobileAddDishList(string branchNo);
        #endregion
        #region 菜品定价
        /// <summary>
        /// 定价方案
        /// </summary>
        /// <param name="operators"></param>
        /// <param name="status"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="branchno"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        dynamic GetItemPricingPlanList(string operators, string status, string begin, string end, string branchno, string shopid);
        /// <summary>
        /// 菜谱方案获取菜品
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        dynamic GetPricingPlanDishList(string branchno);
        /// <summary>
        /// 保存菜谱方案
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel AddItemPricingPlan(DishPriceFlowMasterModel model);
        /// <summary>
        /// 方案状态更新
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="operators"></param>
        /// <param name="billnoStr"></param>
        /// <returns></returns>
        dynamic UpdateItemPricingPlanState(string branchNo, string operators, List<DishPriceFlowMasterModel> billnoStr);
        #endregion
        #region 菜品特价
        /// <summary>
        /// 特价菜品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="created"></param>
        /// <returns></returns>
        dynamic GetItemSpecialOfferData(string branchNo, string created);
        /// <summary>
        /// 新增特价菜品
        /// </summary>
        /// <param name="specialList"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        WebResponseModel AddItemSpecialOffer(List<DishSpecialModel> specialList, string operid);
        /// <summary>
        /// 开启或关闭特价
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="Id"></param>
        /// <param name="validaty"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        WebResponseModel StartOrStopSpecialOffer(string branchNo, string Id, string validaty, string operid);
        #endregion
        #region 菜品营销
        /// <summary>
        /// 获取整单营销活动
        /// </summary>
        /// <param name="search"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        dynamic GetWholeMarketingData(string search, string branchno);

        /// <summary>
        /// 新增整单营销活动
        /// </summary>
        /// <param name="model"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel AddWholeMarketingData(MarketingDisProjectModel model, string branchno);

        /// <summary>
        /// 使失效
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="productNo"></param>
        /// <returns></returns>
        WebResponseModel InvalidWholeMarketingData(string branchNo, string productNo);
        #endregion
        #region 权限
        //员工 假登陆，实现添加，修改，重置密码
        dynamic GetEmployeeList(string branchno);
        /// <summary>
        /// 获取角色权限列表
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        dynamic GetRolePermissionsList(string roleId);
        /// <summary>
        /// 获取门店列表、权限
        /// </summary>
        /// <param name="purviewno"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        dynamic GetRoleOrOperBranchPermissionsList(string purviewno, string type);

        /// <summary>
        /// Sets a new password for the given user code.
        /// </summary>
        WebResponseModel UpdateEmployeePwd(string usercode, string pwd);

        /// <summary>
        /// The branch is needed together with the user code to identify the employee.
        /// </summary>
        WebResponseModel DeleteEmployee(string branchno, string usercode);

        /// <summary>
        /// actionType separates adding from editing. The callback maps a string to a string for the
        /// implementation's own use.
        /// </summary>
        WebResponseModel AddEmployee(EmpModel model, string branchno, string userrolId, string actionType, Func<string, string> callback);

        /// <summary>
        /// Both permission sets are passed as dictionaries keyed by string.
        /// </summary>
        WebResponseModel SavePermissions(string usercode, string roleid, Dictionary<string, string> permissionList, Dictionary<string, string> branchPermissionList);

        /// <summary>
        /// Returns the permission list of one operator.
        /// </summary>
        dynamic GetOperPermissionsList(string usercode);
        #endregion
        /// <summary>
        /// dataCount limits how many notices are returned.
        /// </summary>
        dynamic GetAfficheList(string branchno, string operid, string beginDate, string endDate, int dataCount);

        /// <summary>
        /// 操作员权限门店
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        DataTable GetOperBranchList(string operId);

        /// <summary>
        /// 系统使用时间记录
        /// </summary>
        /// <param name="dogNo"></param>
        /// <param name="funcId"></param>
        /// <param name="funcName"></param>
        void Record(string dogNo, string funcId, string funcName);

        /// <summary>
        /// 处理授权请求
        /// </summary>
        /// <param name="openid"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        WebResponseModel MobileMgrAuth(string openid, string operid);
    }
}
