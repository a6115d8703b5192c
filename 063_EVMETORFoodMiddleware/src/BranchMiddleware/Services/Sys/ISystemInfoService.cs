/*
 * Declares system-level operations for a branch: staff and branch lists, notices, system logs,
 * expense categories, payment keys and shop version data. Several members hand back a second
 * result through a ref or out parameter, such as an error message, a name-clash flag or a
 * franchisee number. Many queries return untyped DataTables, so their columns are read by name.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Sys
{
    /// <summary>
    /// 系统信息业务逻辑接口
    /// </summary>
    public interface ISystemInfoService
    {
        /// <summary>
        /// 取得操机人员
        /// </summary>
        IList<SysEmpModel> GetOperators();

        /// <summary>
        /// Returns every branch record as SysCompanyModel.
        /// </summary>
        IList<SysCompanyModel> GetBranches();

        /// <summary>
        /// 取得员工
        /// </summary>
        IList<SysEmpModel> GetEmps();
        #region 公告相关

        /// <summary>
        /// Returns an int count for the given branch and operator.
        /// </summary>
        int GetNotReadAffiche(string branchNo, string strOperID);
        List<Sys_Affiche> GetAllAffiche(string branchNo, string strOperID);
        DataTable GetAfficheOper(string strOperID);
        /// <summary>
        /// Takes a whole Sys_Affiche record.
        /// </summary>
        bool SaveAfficheOper(Sys_Affiche vAffiche);
        #endregion

        #region 系统日志权限

        /// <summary>
        /// 查询系统日志
        /// </summary>        
        DataTable GetSystemLog(ReportQueryParameterModel rptQueryParamsModel,string strfilter);

        /// <summary>
        /// 查询日志类别
        /// </summary>        
        DataTable GetLogType();

        #endregion

        #region 费用类别


        /// <summary>
        /// Expense categories form a list, save and delete set over BtExpensModel.
        /// </summary>
        List<BtExpensModel> GetAllExpens();
        bool SaveExpens(BtExpensModel bt);

        /// <summary>
        /// Returns one bool and also sets IsNameSame through ref, so a caller can tell which field
        /// clashed.
        /// </summary>
        bool CheckNoSame(BtExpensModel bt, ref bool IsNameSame);
        bool DeleteExpens(BtExpensModel bt);
        #endregion

        /// <summary>
        /// Paired with GetZFBKey, which returns the same model type for a branch.
        /// </summary>
        bool UpdateZFBKey(SysSettingModel.MobilePaySettingModel mobileSetting);

        SysSettingModel.MobilePaySettingModel GetZFBKey(string branchno);

        IList<ProviderModel> GetProvider();

        string GetWXParameter(string paraID);

        /// <summary>
        /// Pairs with SaveBranchPara, which takes the same list type back.
        /// </summary>
        List<SysParameterModel> GetServerParaList();

        bool SaveBranchPara(List<SysParameterModel> list);

        bool UpdateClientDBusinessTypes(string branchNo, string posMode);

        int GetClientSMType(string branchNo);
        string GetSaoMaoModelType();

        #region 生成自己的支付密钥
        bool UpdateZalreNoId(SysSettingModel.MobilePaySettingModel mobileSetting);
        string GetBranchConfig(string branchno);
        string GetMicroRegistInfo();
        bool CheckMicroIsOpen(string branchno);
        bool UpLoadMicroUserPosNo(string branchno, string posno, string value);
        bool CheckMicroIsUser(string branchno);
        /// <summary>
        /// On failure, the message is passed back through strError.
        /// </summary>
        string GetPosPwd(string postNo, ref string strError);
        /// <summary>
        /// Takes both the old and the new password; any error text comes back in strError.
        /// </summary>
        bool UpdatePosPwd(string postNo, string oldPwd, string newdPwd, ref string strError);
        /// <summary>
        /// 收银后刷新参数配置
        /// </summary>
        bool SaoMaoCashRefresh();
        #endregion

        #region 本店密钥游客点单使用
        string GetMicroShopWxPwd();
        #endregion

        bool Is_OnlineSerchReport();

        bool GetIsOpenSaoMa(string branchNo);

        #region 总部使用更新餐厅信息

        bool UpdateShopInfo(
            string branchno,
            string shopVersion,
            string shopServiceVersion,
            string downLoadLatestZipVersion,
            string preupgradeShopVersion);

        #endregion

        #region 使用更新餐厅其他信息
        bool UpdateShopKzInfo(
            string branchno,
            string isOpenKZY);
        #endregion

        /// <summary>
        /// Returns one string and also sets franchiseesNo through out.
        /// </summary>
        string GetWCT3ShopID(string branchNo, out string franchiseesNo);
        string GetZB_SoftKey();

        string GetSysParamById(string param_id);

        /// <summary>
        /// All seven log fields are plain strings.
        /// </summary>
        bool WriteBranchSystemLog(string function, string description, string billno, string operid, string powerid,
                        string branchno, string computer);
    }
}
