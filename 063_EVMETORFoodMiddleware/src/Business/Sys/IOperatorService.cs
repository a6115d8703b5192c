using EVMETOR.Core.Data;
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Sys;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// 操作员接口.
    /// </summary>
    public interface IOperatorService
    {
        /// <summary>
        /// 验证操作员登陆.
        /// </summary>
        /// <param name="userName">用户名.</param>
        WebResponseModel ValidateOperatorLogin(string userName, string password, string systemType,string dCenter,string franchiseesNo);
        /// <summary>
        /// 授权登录.
        /// </summary>
        /// <param name="sxid">授权ID.</param>
        /// <returns>返回表信息.</returns>
        object LogonAuthrizeWeb(string sxid,string PriradexMsCode,string systemType,string shopcode);
        /// <summary>
        /// 获取授权登录的账号及密码.
        /// </summary>
        /// <param name="sxid">授权ID.</param>
        /// <returns>返回账号及密码.</returns>
        Models.Sys.OperatorModel GetAuthrizeWebBySxid(string sxid);
        /// <summary>
        /// 获取授权登录表.
        /// </summary>
        /// <param name="vch_operID">操作员ID.</param>
        /// <returns>返回表信息.</returns>
        object GetAuthrizeWeb(string vch_operID);
        /// <summary>
        /// 取授权登录表By sxid.
        /// </summary>
        /// <param name="vch_operID">操作员ID.</param>
        /// <param name="sxid">授权ID.</param>
        /// <returns>返回表信息.</returns>
        DataTable GetAuthrizeWeb(string vch_operID, string sxid);
        /// <summary>
        /// 授权登录成功更新状态.
        /// </summary>
        /// <param name="vch_operID">操作员ID.</param>
        /// <param name="sxid">授权ID.</param>
        /// <returns>返回是否成功.</returns>
        bool UpdateAuthrizeWeb(string vch_operID, string sxid);
        /// <summary>
        /// 用户注销成功更新状态.
        /// </summary>
        /// <param name="vch_operID">操作员ID.</param>
        /// <param name="sxid">授权ID.</param>
        /// <returns>返回是否成功.</returns>
        bool CancelAuthrizeWebByAdmin(string vch_operID, string sxid);
        /// <summary>
        /// 操作员员工工号验证
        /// </summary>
        /// <param name="empNo">员工工号</param>
        WebResponseModel OperEmpValid(string empNo);

        /// <summary>
        /// 找到操作员列表
        /// </summary>
        /// <param name="requestParameter">请求参数</param>
        IList<OperatorModel> FindOperators(WebRequestModel requestParameter,IList<EmpAffiliateBranchModel> affiliatedBranchList=null);
        /// <summary>
        /// 获取分公司权限
        /// </summary>
        /// <param name="operId">操作员ID</param>
        BranchPurviewModel GetBranchPurviewModel(string operId);

        /// <summary>
        /// 更新操作员分公司权限
        /// </summary>
        /// <param name="model">模型</param>
        [Log]
        WebResponseModel UpdateOperatorPurview(BranchPurviewModel model);


        /// <summary>
        /// 修改操作员权限,body需要与modle匹配.
        /// </summary>
        /// <param name="request">请求模型,主要包含一个PermissionModel模型,尽管Table中有其他多余数据,但是必须与PermissionModel匹配.</param>
        [CacheRemoveable]
        [Log]
        WebResponseModel UpdateOperatorPermission(PermissionModel request);

        /// <summary>
        /// 获取操作员的权限
        /// </summary>
        /// <param name="operId">操作员ID</param>
        IList<MenuModel> GetOperatorMenus(string operId);
        /// <summary>
        /// Overload of GetOperatorMenus that also filters by system type; callers serving more than
        /// one system should pass the type so menus from another system are not mixed in.
        /// </summary>
        IList<MenuModel> GetOperatorMenus(string operId, string systemType);
        /// <summary>
        /// Takes only an operator id and returns nothing, so a caller gets no result to check; call
        /// it after the operator record exists.
        /// </summary>
        void InsertZBNewMenus(string operId);


        /// <summary>
        /// 验证操作员菜单权限
        /// </summary>
        /// <param name="operId">操作员Id</param>
        /// <param name="systemType">系统类型</param>
        /// <param name="systemNo">单号</param>
        bool CheckUserRight(string operId, string systemType, string systemNo);

        /// <summary>
        /// Returns branches and fills two out lists, distribution centers and independent
        /// franchisees; all three are scoped by operator, system type and the number passed as no.
        /// </summary>
        IList<BranchInfoModel> GetDcBr(out IList<DistributionCenterModel> dc, out IList<MemberIndependentFranchiseesModel> franList, string operId, string systemType, string no);

        /// <summary>
        /// Same inputs as the two-argument GetOperatorMenus; keep the two consistent if either
        /// one's filtering changes.
        /// </summary>
        IList<MenuModel> GetOperatorMenusByType(string operId, string SystemType);

        /// <summary>
        /// 获取所有操作员
        /// </summary>
        IList<OperatorModel> GetAllOperator();

        /// <summary>
        /// 根据操作员ID获取操作员
        /// </summary>
        /// <param name="operId">操作员Id</param>
        OperatorModel GetOperatorById(string operId);
        /// <summary>
        /// Looks an operator up by an external open id instead of the operator id; callers should
        /// expect no match for an id that was never bound.
        /// </summary>
        OperatorModel GetOperatorByOpenId(string openId);

        /// <summary>
        /// Returns an untyped object, so callers must know the shape the implementation builds;
        /// changing that shape breaks callers with no compile error.
        /// </summary>
        object GetRightOfOperById(string operId);

        /// <summary>
        /// 保存商家权限设置
        /// </summary>
        /// <param name="model">操作员角色设置</param>
        bool auditRoleSave(OperatorModel model);
        /// <summary>
        /// 删除商家权限设置
        /// </summary>
        /// <param name="type">审批角色 采购员/主管/经理</param>
        /// <param name="role">管理权限角色</param>
        bool auditRoleDel(string type, string role);
        /// <summary>
        /// 单据审核
        /// </summary>
        /// <param name="sheetNO">单据号</param>
        /// <param name="role">管理权限角色</param>
        /// <param name="type">审批角色 采购员/主管/经理</param>
        bool auditSingle(string sheetNO, string role, string type);

        /// <summary>
        /// 批量审批角色列表
        /// </summary>
        /// <param name="type">审批角色 采购员/主管/经理</param>
        IList<OperatorModel> GetAPList(string type);

        /// <summary>
        /// 审核列表
        /// </summary>
        /// <param name="sheetNO">单据类型 采购单/入仓单</param>
        /// <param name="type">审批角色 采购员/主管/经理</param>
        IList<OperatorModel> GetACList(string sheetNO, string type);

        /// <summary>
        /// 审核状态列表
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="bd">开始日期</param>
        /// <param name="ed">结束日期</param>
        /// <param name="status">状态</param>
        DataTable GetAPStatusList(string type, string bd, string ed, string status);
        /// <summary>
        /// 审核批量
        /// </summary>
        /// <param name="sheetNO">单据号</param>
        /// <param name="role">管理权限角色</param>
        /// <param name="type">审批角色 采购员/主管/经理</param>
        bool auditBatch(string sheetNO, string role, string type);

        /// <summary>
        /// 批量审核列表列表
        /// </summary>
        /// <param name="sheetNO">单据类型 采购单/物流单</param>
        /// <param name="type">审批角色 采购员/主管/经理</param>
        /// <param name="bd">开始日期</param>
        /// <param name="ed">结束日期</param>
        IList<OperatorModel> GetACListBatch(string sheetNO, string type, string bd, string ed);

        /// <summary>
        /// 添加操作员
        /// </summary>
        /// <param name="model">模型</param>
        /// <param name="callback">回调函数.</param>
        [Log]
        [CacheRemoveable]
        WebResponseModel AddOperator(OperatorModel model, Func<string, string> callback);

        /// <summary>
        /// 修改操作员
        /// </summary>
        /// <param name="model">模型</param>
        [Log]
        [CacheRemoveable]
        WebResponseModel ModifyOperator(OperatorModel model);

        /// <summary>
        /// 更新操作员密码
        /// </summary>
        /// <param name="operModel">模型</param>
        /// <param name="checkOriginalPwd">作废</param>
        /// <returns></returns>
        [CacheRemoveable]
        [Log]
        WebResponseModel UpdatePassword(OperatorModel operModel,bool checkOriginalPwd);

        /// <summary>
        /// 删除操作员
        /// </summary>
        /// <param name="model">模型</param>
        [Log]
        [CacheRemoveable]
        WebResponseModel DeleteOperator(OperatorModel model);

        /// <summary>
        /// 获取分公司人员
        /// </summary>
        /// <param name="branchNo">分公司编号</param>
        IList<OperatorModel> GetBranchOperator(string branchNo);

        /// <summary>
        /// 设置权限
        /// </summary>
        /// <param name="scope">0:全公司,1:指定分公司,2:自己分公司</param>
        [CacheRemoveable]
        [Log]
        WebResponseModel SaveOperatorBranchScope(string operId, string scope);

        /// <summary>
        /// The optional branchNo defaults to an empty string, not null; callers wanting every
        /// branch should omit it rather than pass null.
        /// </summary>
        object GetBranchesOfOperator(string operId, string branchNo = "");

        /// <summary>
        /// Adds several branches to one operator in one call and is logged by the Log attribute;
        /// passing the same branch numbers again is not shown to be handled here.
        /// </summary>
        [Log]
        WebResponseModel AddBranchesOfOperateor(List<string> branchNos, string operId);

        /// <summary>
        /// Removes a single branch from an operator; the singular branchNo is unlike the list taken
        /// by the add method.
        /// </summary>
        [Log]
        WebResponseModel DeleteBranchesOfOperateor(string branchNo, string operId);

        /// <summary>
        /// Filters by branch, brand and branch area together; the overload with operId and branchNo
        /// returns object, this one also returns object, and the one-argument form returns a
        /// DataTable.
        /// </summary>
        object GetBranchesOfOperateor(string Branch, string operId, string BrandNo, string BranchArea);
        /// <summary>
        /// 校验操作员对菜单是否有权限
        /// </summary>
        bool CheckUserRightByMenuId(string operId, int menuId);

        /// <summary>
        /// Overloads GetBranchesOfOperator but returns a DataTable, not object; picking the
        /// overload by argument count changes the return type.
        /// </summary>
        DataTable GetBranchesOfOperator(string operId);

        /// <summary>
        /// Protocol record lookup per operator; pairs with SaveProtocal, which stores the record
        /// this returns.
        /// </summary>
        protocolrecord GetProtocal(string operid);
        void SaveProtocal(protocolrecord record);
        /// <summary>
        /// Returns a bool, not a WebResponseModel, so a failed write shows up only as false.
        /// </summary>
        bool SaveForceLogoutLog(ForceLogoutLogModel logoutModel);

        /// <summary>
        /// 获取操作员有权限的菜单
        /// </summary>
        /// <param name="operId"></param>
        IList<MenuModel> GetUserPermissions(string operId);

        /// <summary>
        /// B端根据操作员Id获取Pwd
        /// </summary>
        /// <param name="operId"></param>
        WebResponseModel GetPwdByOperId(string operId);


        /// <summary>
        /// 获取总部升级日志
        /// </summary>
        /// <returns></returns>
        WebResponseModel GetUpgradeLog();

        /// <summary>
        /// 是否显示升级日志
        /// </summary>
        /// <returns></returns>
        bool IsShowUpgradeLog();

        /// <summary>
        /// 是否 显示新上线的功能 Img
        /// </summary>
        /// <returns></returns>
        bool IsShowNewVerisonImg();

        /// <summary>
        ///     更新点击新上线菜单的次数
        /// </summary>
        /// <param name="menuId">The menu identifier.</param>
        /// <returns></returns>
        bool UpdateNewMenuRedFlagCount(string menuId);

        /// <summary>
        /// 保存我的桌面
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        bool SaveMyDesktop(List<int> list);



        /// <summary>
        /// 获取我的桌面
        /// </summary>
        List<MyDesktopModel> GetDesktops();

        /// <summary>
        /// 获取操作员登录门店编码
        /// </summary>
        /// <param name="operid"></param>
        /// <returns></returns>
        string GetOperBranchYG(string operid);

        #region 员工主页 --用于记录员工登陆B短时，主页
        /// <summary>
        /// 员工主页常规权限--获取 
        /// </summary>
        /// <param name="empno"></param>
        /// <returns></returns>
        WebResponseModel GetEmpHomePageValue(string empno);
        /// <summary>
        /// 员工主页常规权限--保存
        /// </summary>
        /// <param name="empno"></param>
        /// <param name="typeValue"></param>
        /// <returns></returns>
        WebResponseModel SaveEmpHomePageValue(string empno, int typeValue);
        #endregion

        /// <summary>
        /// 验证功能权限
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="oper_id"></param>
        /// <param name="func_id"></param>
        /// <returns></returns>
        bool CheckPermissionByFuncId(string branch_no, string oper_id, string func_id, out string msg);

        /// <summary>
        /// 获取权限标识
        /// </summary>
        /// <param name="operFlag">权限标识类型</param>
        /// <param name="operId">操作员Id</param>
        /// <returns></returns>
        WebResponseModel GetOperFlag(OperLocationFlag operFlag, string operId);

        /// <summary>
        /// 设置权限标志
        /// </summary>
        /// <param name="operFlag">权限标识类型</param>
        /// <param name="flag">Y/N</param>
        /// <param name="operId">操作员Id</param>
        WebResponseModel SetOperFlag(OperLocationFlag operFlag, char flag, string operId);
    }
}
