using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using EVMETOR.Core;

using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Services.Sys
{
    /// <summary>
    /// Service contract for system settings, staff, branches, notices, expenses, payment keys and
    /// upgrade version reporting, keyed mostly by branch number.
    /// </summary>
    public interface ISystemInfoService
    {
        /// <summary>
        /// 获取操作员
        /// </summary>
        /// <returns></returns>
        IList<SysEmpModel> GetOperators();
        /// <summary>
        /// 获取门店
        /// </summary>
        /// <returns></returns>
        IList<SysCompanyModel> GetBranches(); 
        /// <summary>
        /// Returns the staff list as SysEmpModel, the same model GetOperators returns.
        /// </summary>
        IList<SysEmpModel> GetEmps();
        /// <summary>
        /// Returns a count of notices that this operator at this branch has not yet read.
        /// </summary>
        int GetNotReadAffiche(string branchNo, string strOperID);
        /// <summary>
        /// Returns the notices visible to this operator at this branch.
        /// </summary>
        List<Sys_Affiche> GetAllAffiche(string branchNo, string strOperID);
        /// <summary>
        /// Returns the notice records tied to one operator as an untyped table.
        /// </summary>
        DataTable GetAfficheOper(string strOperID);
        /// <summary>
        /// Saves one notice record for an operator; the result reports whether the save succeeded.
        /// </summary>
        bool SaveAfficheOper(Sys_Affiche vAffiche);
        /// <summary>
        /// The raw filter string is passed alongside the report query parameters, so callers own
        /// its contents.
        /// </summary>
        DataTable GetSystemLog(ReportQueryParameterModel rptQueryParamsModel, string strfilter);
        /// <summary>
        /// Returns the log types available as filters for GetSystemLog.
        /// </summary>
        DataTable GetLogType();
        /// <summary>
        /// Returns every expense item; SaveExpens, CheckNoSame and DeleteExpens work on the same
        /// model.
        /// </summary>
        List<BtExpensModel> GetAllExpens();

        /// <summary>
        /// 保存费用
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        Boolean SaveExpens(BtExpensModel bt);

        /// <summary>
        /// 判断是否重复
        /// </summary>
        /// <param name="bt"></param>
        /// <param name="IsNameSame"></param>
        /// <returns></returns>
        bool CheckNoSame(BtExpensModel bt, ref bool IsNameSame);

        /// <summary>
        /// 删除费用
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        bool DeleteExpens(BtExpensModel bt);

        /// <summary>
        /// 保存支付宝密钥设置
        /// </summary>
        /// <param name="mobileSetting"></param>
        /// <returns></returns>
        bool UpdateZFBKey(EVMETOR.Middleware.Models.Sys.SysSettingModel.MobilePaySettingModel mobileSetting);

        ///<summary>
        ///获取支付宝密钥设置
        ///</summary>
        ///<param name="branchno"></param>
        ///<returns></returns>
        EVMETOR.Middleware.Models.Sys.SysSettingModel.MobilePaySettingModel GetZFBKey(string branchno);

        /// <summary>
        /// Returns suppliers as ProviderModel entries.
        /// </summary>
        IList<ProviderModel> GetProvider();
        /// <summary>
        /// Looks up one parameter value by its parameter ID and returns it as a string.
        /// </summary>
        string GetWXParameter(string paraID);
        /// <summary>
        /// Returns the server-side parameter list; SaveBranchPara takes back a list of the same
        /// model.
        /// </summary>
        List<SysParameterModel> GetServerParaList();
        /// <summary>
        /// Saves the whole list in one call and returns a single success flag for it.
        /// </summary>
        bool SaveBranchPara(List<SysParameterModel> list);
        /// <summary>
        /// 保存门店经营类型与到店模式
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posMode"></param>
        /// <returns></returns>
        bool UpdateClientDBusinessTypes(string branchNo, string posMode);

        /// <summary>
        /// 获取客户端扫码下单模式
        /// 0=未开通，
        /// 1=扫码点单，
        ///2=可扫码菜单，
        ///3=可扫桌码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        int GetClientSMType(string branchNo);
        /// <summary>
        /// 获取扫码点单类型
        /// </summary>
        /// <returns></returns>
        string GetSaoMaoModelType();

        /// <summary>
        /// 更新支付宝二级特约商户ID
        /// </summary>
        /// <param name="mobileSetting"></param>
        /// <returns></returns>
        bool UpdateZalreNoId(EVMETOR.Middleware.Models.Sys.SysSettingModel.MobilePaySettingModel mobileSetting);

        /// <summary>
        /// Returns the branch configuration as one string rather than a typed model, so callers
        /// parse it themselves.
        /// </summary>
        string GetBranchConfig(string branchno);

        #region 微餐厅相关接口
        /// <summary>
        /// 获取微信餐厅开通情况字符串
        /// </summary>
        /// <returns></returns>
        string GetMicroRegistInfo();
        /// <summary>
        /// 检查微餐厅是否开通
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        bool CheckMicroIsOpen(string branchno);
        /// <summary>
        /// 上传微信客户端posno, 以方便手机小票与得到其他操作.
        /// </summary>
        /// <param name="branchno">当前门店</param>
        /// <param name="posno">当前posno</param>
        /// <param name="value">上传的门店号,外卖,预定订单时用到,value=0000[门店号]|不同微信端手机号</param>
        /// <returns></returns>
        bool UpLoadMicroUserPosNo(string branchno, string posno, string value);
        /// <summary>
        /// 检查手机是否得到开台微信验证. -- 门店可能修改过手机
        /// </summary>
        /// <param name="branchno">门店号</param>
        /// <returns></returns>
        bool CheckMicroIsUser(string branchno);

        /// <summary>
        /// POS登陆获取密码
        /// </summary>
        /// <param name="postNo"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        string GetPosPwd(string postNo, ref string strError);

        /// <summary>
        /// POS更新密码，只能是待营业的POS
        /// </summary>
        /// <param name="postNo"></param>
        /// <param name="oldPwd"></param>
        /// <param name="newdPwd"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        bool UpdatePosPwd(string postNo, string oldPwd, string newdPwd, ref string strError);

        /// <summary>
        /// Returns a bool for whether the refresh succeeded.
        /// </summary>
        bool SaoMaoCashRefresh();
        #endregion

        /// <summary>
        /// 门店获取微信小程序初始化密码
        /// </summary>
        /// <returns></returns>
        string GetMicroShopWxPwd();

        /// <summary>
        /// Takes no branch argument, so the answer holds for the whole middleware instance.
        /// </summary>
        bool Is_OnlineSerchReport();

        #region 升级相关接口
        /// <summary>
        /// 检查门店是否开启扫码点单权限
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool GetIsOpenSaoMa(string branchNo);
        /// <summary>
        /// 更新门店版本号
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="shopVersion"></param>
        /// <param name="shopServiceVersion"></param>
        /// <param name="downLoadLatestZipVersion"></param>
        /// <param name="preupgradeShopVersion"></param>
        /// <returns></returns>
        bool UpdateShopInfo(string branchno, string shopVersion, string shopServiceVersion, string downLoadLatestZipVersion, string preupgradeShopVersion);
        #endregion

        #region 考中相关接口
        /// <summary>
        /// The open flag is passed as a string, not a bool.
        /// </summary>
        bool UpdateShopKzInfo(string branchno, string isOpenKZY);
        #endregion

        #region WCT3相关接口

        /// <summary>
        /// 获取ShopID
        /// </summary>
        /// <returns></returns>
        string GetWCT3ShopID(string branchNo, out string franchiseesNo);
        #endregion

        #region 众邦接口
        /// <summary>
        /// Takes no arguments, so one key serves the whole instance.
        /// </summary>
        string GetZB_SoftKey();
        #endregion
    }
}
