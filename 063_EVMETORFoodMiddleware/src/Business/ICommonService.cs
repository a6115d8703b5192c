/*
 * Declares shared services used across modules. These include sheet number generation, generic
 * lookup lists keyed by type, and material, department, provider and reason tables. They also
 * cover business-day and business-state checks, operator permission checks, click and login
 * recording, and print-count increments. A sheet number is built from an expression that selects a
 * string member of a BaseEntity type, combined with a SheetType or a prefix. Many reads return
 * DataTable, dynamic or object, so their columns and shape come from the implementation.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.DistributionCenter;
using EVMETOR.Food.Middleware.Models.Pur;
using EVMETOR.Food.Middleware.Models.SelectModel;
using EVMETOR.Food.Middleware.Models.Sys;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;

namespace EVMETOR.Food.Middleware.Business
{
    public interface ICommonService
    {
        /// <summary>
        /// Both GetNewSheetNo overloads are marked Obsolete with a message pointing to
        /// GenerateNewSheetNo, so calls to them are flagged at build time; the replacement takes a
        /// SheetType in place of a prefix string.
        /// </summary>
        [Obsolete("请使用GenerateNewSheetNo方法代替")]
        string GetNewSheetNo<TEntity>(Expression<Func<TEntity, string>> memberExpression) where TEntity : BaseEntity;

        [Obsolete("请使用GenerateNewSheetNo方法代替")]
        string GetNewSheetNo<TEntity>(Expression<Func<TEntity, string>> memberExpression, string prefixedStr) where TEntity : BaseEntity;

        /// <summary>
        /// 生成单据号
        /// </summary>
        /// <param name="memberExpression"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        string GenerateNewSheetNo<TEntity>(Expression<Func<TEntity, string>> memberExpression, SheetType type) where TEntity : BaseEntity;


        /// <summary>
        /// 通用数据接口
        /// </summary>
        /// <param name="type"></param>
        /// <param name="all">行业上线添加</param>
        /// <param name="parentId">子部门需要</param>
        /// <returns></returns>
        IList<CommonDataModel> GetDataByType(string type, string all = "", string parentId = "");

        IList<CommonDataModel> GetDcByDataPermission();

        IList<CommonDataModel> GetOper();

        /// <summary>
        /// GetMemberType takes no input while GetMemberTypeNew takes a WebRequestModel, and both
        /// return untyped DataTables.
        /// </summary>
        DataTable GetMemberType();

        DataTable GetMemberTypeNew(WebRequestModel r);

        /// <summary>
        /// Same parameters and defaults as GetDataByType: all and parentId are empty strings when
        /// omitted.
        /// </summary>
        IList<CommonDataModel> GetDataByTypeOther(string type, string all = "", string parentId = "");

        IList<CommonDataModel> GetCommonData(WebRequestModel request);

        /// <summary>
        /// 获取门店没有半成品生产恢复的单据或者没有成本核对的单据
        /// </summary>
        /// <returns></returns>
        IList<CommonDataModel> GetPFBranch();

        IList<StockMasterModel> GetPendingList(WebRequestModel request);

        IList<MaterialModel> GetLim(WebRequestModel request);

        WebResponseModel SetFE(WebRequestModel request);

        /// <summary>
        /// 如果原材料被
        /// </summary>
        /// <param name="type"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        WebResponseModel CheckDataInvalid(string type, string no);

        IList<ExportImportCommonDataModel> GetDataImportoOrExportData();

        /// <summary>
        /// Takes the same SheetType enum that GenerateNewSheetNo takes and returns its prefix as a
        /// string.
        /// </summary>
        string GetSheetNoPrefix(SheetType type);

        /// <summary>
        /// 录入 菜品配色
        /// </summary>
        /// <returns></returns>
        IList<CommonDataModel> GetDishSpec();

        /// <summary>
        /// 获取各门店在生产厂未处理菜谱数量
        /// </summary>
        /// <returns></returns>
        object GetUnDealMenus(IList<CommonDataModel> list);

        #region 业务规则检查服务程序
        /// <summary>
        /// Returns object, so callers must cast the business-day result themselves.
        /// </summary>
        object GetBusinessDay();

        /// <summary>
        /// 删除业务数据
        /// </summary>
        /// <param name="req">{data:{business:商品|库存|会员,userCode:删除人}}</param>
        /// <returns></returns>
        [Log]
        WebResponseModel DelBusinessData(WebRequestModel req);

        #endregion

        //单据提交时传入
        BaseSelectViewModel GetSelectViewModel(string type);

        /// <summary>
        /// 获取登陆人所在物配中心数据
        /// </summary>
        /// <param name="dcNo"></param>
        /// <returns></returns>
        BranchesMixStorageOfDCModel GetDataOfUserDcenter(string dcNo = "");

        /// <summary>
        /// 获取门店所在物配中心数据
        /// </summary>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        BranchesMixStorageOfDCModel GetDataOfBranchNODcenter(string branchNO);

        /// <summary>
        /// 平台获取数据，包含物配中心和门店
        /// </summary>
        /// <param name="dcNo">物配中心编号</param>
        /// <returns></returns>
        BranchesMixStorageOfDCModel GetDataForPlatform(string dcNo = "");

        /// <summary>
        /// half and branchSelf default to "N" when omitted; GetMaterialByBranch2 has the same shape
        /// without branchSelf.
        /// </summary>
        DataTable GetMaterialByBranch(string BranchNo, string isDirect, string half = "N", string branchSelf = "N");

        DataTable GetMaterialByBranch2(string BranchNo, string isDirect, string half = "N");

        DataTable GetMaterialListAll();

        SomethingModel GetSomething();

        DataTable GetDeptByBranch(string BranchNo);

        DataTable GetDcByBranch(string BranchNO);

        DataTable GetProvider();

        DataTable GetReasonListLL();

        DataTable GetReasonListTL();

        /// <summary>
        /// 获取物配中心营业月份[物配中心]
        /// </summary>
        /// <param name="dcNo"></param>
        /// <returns></returns>
        DcenterMonthConfig GetBusinessMonthConfig(string dcNo = "");

        /// <summary>
        /// The branch and storage business-state checks each take one number and answer with a
        /// bool.
        /// </summary>
        bool CheckBranchBusinessState(string branchNo);

        bool CheckStorageBusinessState(string storageNo);

        /// <summary>
        /// giftqty and qty are nullable decimals, so either may be null. The result is a
        /// non-nullable decimal, so a value is always returned even when a quantity is missing.
        /// </summary>
        decimal GetTransferQtyOfMaterialNo(string materialNo, string giftUnitNo, decimal? giftqty, decimal? qty);

        /// <summary>
        /// storageNo defaults to an empty string; items are dynamic, so their members are known
        /// only at run time.
        /// </summary>
        IList<dynamic> GetMaterialLastPrice(string dcNo, string storageNo = "");

        dynamic GetExportData();

        string GetToDoData();

        /// <summary>
        /// FormatParameter and FormatParameterNew both take dynamic input and return a string.
        /// </summary>
        string FormatParameter(dynamic obj);

        /// <summary>
        /// memo defaults to an empty string when omitted, and the bool reports the outcome of
        /// recording the click.
        /// </summary>
        bool ClickUtil(string operid, string funcid, string funcname, string memo = "");

        bool RecordLoginUtil(CustLoginModel login);

        bool ClearHistoryCustInfo();

        List<CustInfoModel> GetCustInfo();

        string FormatParameterNew(dynamic para);

        /// <summary>
        /// yg_type and jg_typ both default to 1 when omitted.
        /// </summary>
        IList<CommonDataModel> GetEmpsForComboBox(string branchNo, int yg_type = 1, int jg_typ = 1);

        DataTable GetBranchProvider(string branchNo);

        /// <summary>
        /// 验证操作员所有权限
        /// </summary>
        /// <param name="operid"></param>
        /// <returns></returns>
        bool CheckOperAllMenu(string operid);

        /// <summary>
        /// 验证操作员门店权限
        /// </summary>
        /// <param name="operid"></param>
        /// <returns></returns>
        bool CheckOperBranchMenu(string operid);

        /// <summary>
        /// 验证操作员门店参数设置权限
        /// </summary>
        /// <param name="operid"></param>
        /// <returns></returns>
        bool CheckOperBranchSetting(string operid);

        /// <summary>
        /// Takes a type key, a prefix and a length; index defaults to 0 when omitted.
        /// </summary>
        string AutoItemNo(string autoType, string prefix, int len, int index = 0);
        /// <summary>
        /// franchiseesNo defaults to an empty string when omitted.
        /// </summary>
        DataTable GetBranchListBySystemType(string franchiseesNo = "");

        /// <summary>
        /// 增加打印次数
        /// </summary>
        /// <param name="sheetno"></param>
        /// <param name="sheettype"></param>
        /// <param name="isbranch"></param>
        /// <returns></returns>
        WebResponseModel IncPrintNum(string sheetno, string sheettype, string isbranch);
    }
}
