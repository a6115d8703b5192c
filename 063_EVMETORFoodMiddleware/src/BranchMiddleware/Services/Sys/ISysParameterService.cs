/*
 * Declares the contract for reading and writing a store's parameters. Many members come in
 * get/save pairs keyed by a store number: the get returns a settings model reached through the
 * SysSettingModel alias, and the save takes the same model type back with a bool result, so a
 * fetched model can be edited and passed back. Alongside these pairs sit untyped reads and writes
 * of single parameters by name with string values. There are also members that register, list,
 * update and delete mobile devices by device id.
 */
using System.Collections.Generic;
using Dapper;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Sys
{
    /// <summary>
    /// 参数表业务服务接口
    /// </summary>
    public interface ISysParameterService
    {
        #region 默认参数、系统参数操作相关

        /// <summary>
        /// 取得所有参数表记录
        /// </summary>
        IList<SysParameterModel> GetParameters();

        /// <summary>
        /// 获取一般设置参数。
        /// </summary>
        /// <param name="clientNo">门店编号</param>
        SysSettingModel.GeneralSettingModel GetGeneralSetting(string clientNo);

        /// <summary>
        /// 获取收银设置参数。
        /// </summary>
        /// <param name="clientNo">门店编号</param>
        SysSettingModel.CashierSettingModel GetCashierSetting(string clientNo);

        /// <summary>
        /// 获取账单设置参数
        /// </summary>
        /// <param name="clientNo">门店编号</param>
        SysSettingModel.BillSettingModel GetBillSetting(string clientNo);

        /// <summary>
        /// 获取点菜设置参数
        /// </summary>
        /// <param name="clientNo">门店编号</param>
        SysSettingModel.OrderDishSettingModel GetOrderdishesSetting(string clientNo);

        /// <summary>
        /// Returns the kitchen print settings for the store given by clientNo;
        /// SaveKitchenPrintSetting takes the same model type back.
        /// </summary>
        SysSettingModel.KitchenPrintSettingModel GetKitchenPrintSetting(string clientNo);

        /// <summary>
        /// Read side of the scan-code sale pair; SaveScancodeSaleSetting accepts the model this
        /// returns.
        /// </summary>
        SysSettingModel.ScancodeSaleSettingModel GetScancodeSaleSetting( string clientNo);

        /// <summary>
        /// Unlike its siblings, this name carries a Model suffix; its write counterpart is
        /// SaveMobilePaySetting, not a matching Save...Model name.
        /// </summary>
        SysSettingModel.MobilePaySettingModel GetMobilePaySettingModel(string clientNo);

        /// <summary>
        /// 保存一般设置参数
        /// </summary>
        /// <param name="clientNo">门店编号</param>
        /// <param name="generalSetting">一般设置模型</param>
        bool SaveGeneralSetting(string clientNo, SysSettingModel.GeneralSettingModel generalSetting);

        /// <summary>
        /// 保存收银设置参数
        /// </summary>
        /// <param name="clientNo">门店编号</param>
        /// <param name="generalSetting">收银设置模型</param>
        bool SaveCashierSetting(string clientNo, SysSettingModel.CashierSettingModel generalSetting);

        /// <summary>
        /// 保存账单设置参数
        /// </summary>
        /// <param name="clientNo">门店编号</param>
        /// <param name="billSetting">结帐单设置模型</param>
        bool SaveBillSetting(string clientNo, SysSettingModel.BillSettingModel billSetting);

        /// <summary>
        /// 保存点菜设置参数
        /// </summary>
        /// <param name="clientNo">门店编号</param>
        bool SaveOrderdishesSetting(string clientNo, SysSettingModel.OrderDishSettingModel orderSetting);

        /// <summary>
        /// Write side of GetKitchenPrintSetting, keyed by the same store number, with the outcome
        /// reported as a bool.
        /// </summary>
        bool SaveKitchenPrintSetting(string clientNo, SysSettingModel.KitchenPrintSettingModel kitchenSetting);

        /// <summary>
        /// Counterpart of GetScancodeSaleSetting for the same store number.
        /// </summary>
        bool SaveScancodeSaleSetting(string clientNo, SysSettingModel.ScancodeSaleSettingModel scancodeSaleSetting);

        /// <summary>
        /// Counterpart of GetMobilePaySettingModel.
        /// </summary>
        bool SaveMobilePaySetting(string clientNo, SysSettingModel.MobilePaySettingModel mobileSetting);



        #endregion

        /// <summary>
        /// 
        ///  是否隐藏支付宝条码支付时的授权码输入框
        /// </summary>
        bool GetSysHideParmsValue(string parmsName);
        /// <summary>
        /// 获取当前表数据
        /// </summary>
        string GetSysParmsValue(string parmsName);

        /// <summary>
        /// 保存设置选择选项
        /// </summary>
        bool SaveSysParms(string parmsName, string value);

        /// <summary>
        /// Has exactly the same signature as SaveSysParms: a parameter name, a string value and a
        /// bool result.
        /// </summary>
        bool UpdateSysParms(string parmsName, string value);

        /// <summary>
        /// 检查是否存在配置项
        /// </summary>
        /// <param name="parmsName"></param>
        /// <returns></returns>
        bool IfExistSysParms(string parmsName);

        /// <summary>
        /// 删除配置项
        /// </summary>
        /// <param name="parmsName"></param>
        /// <returns></returns>
        bool DeleteSysParms(string parmsName);

        /// <summary>
        /// Takes no arguments, so the caller does not choose which parameters are removed.
        /// </summary>
        bool DeleteAliParms();

        /// <summary>
        /// ZBill settings follow the same per-store get/save pattern, though they are declared
        /// outside the settings region.
        /// </summary>
        bool SaveZBillSetting(string clientNo, SysSettingModel.ZBillSettingModel billSetting);

        /// <summary>
        /// Read side of SaveZBillSetting.
        /// </summary>
        SysSettingModel.ZBillSettingModel GetZBillSetting(string clientNo);

        /// <summary>
        /// 是否开启摇摇乐配置
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string GetMarkFlagByBranchNo(string branchNo);
        /// <summary>
        /// Returns an untyped DataTable, so callers read the login columns by name.
        /// </summary>
        DataTable GetWctLoginUserInfo(string branchNo);

        /// <summary>
        /// Several parameter names travel in a single string, and the signature does not fix how
        /// they are separated.
        /// </summary>
        IList<SysParameterModel> GetSysParametersByParaNames(string paraNames);

        /// <summary>
        /// 初始化餐厅流水号设置，参数“POSNO”
        /// </summary>
        void InitPosNoSetting();

        /// <summary>
        /// 获取外卖在线店铺编号
        /// </summary>
        /// <param name="ch_branchno">餐厅编码</param>
        /// <returns></returns>
        string GetCanDaoDeliverOnlineShopId(string ch_branchno);

        /// <summary>
        /// Read side of the current-POS pair; note the matching save is spelled
        /// SavCurrentPosSetting.
        /// </summary>
        SysSettingModel.UCCurrentPosSettingModel GetCurrentPosSetting(string clientNo);
        bool SavCurrentPosSetting(string clientNo, SysSettingModel.UCCurrentPosSettingModel generalSetting);
        /// <summary>
        /// UC order-dish settings follow the per-store get/save pattern, paired with
        /// SaveUCOrderdishesSetting.
        /// </summary>
        SysSettingModel.UCOrderDishSettingModel GetUCOrderdishesSetting(string clientNo);
        bool SaveUCOrderdishesSetting(string clientNo, SysSettingModel.UCOrderDishSettingModel orderSetting);
        /// <summary>
        /// Pairs with SaveUCCashierSetting; this is a separate model from CashierSettingModel.
        /// </summary>
        SysSettingModel.UCCashierSettingModel GetUCCashierSetting(string clientNo);
        bool SaveUCCashierSetting(string clientNo, SysSettingModel.UCCashierSettingModel generalSetting);
        /// <summary>
        /// Pairs with SaveUCWaiMaiSetting.
        /// </summary>
        SysSettingModel.UCWaiMaiSettingModel GetUCWaiMaiSetting(string clientNo);
        bool SaveUCWaiMaiSetting(string clientNo, SysSettingModel.UCWaiMaiSettingModel generalSetting);
        /// <summary>
        /// Pairs with SaveUCDaySumUpSetting.
        /// </summary>
        SysSettingModel.UCDaySumupSettingModel GetUCDaySumUpSetting(string clientNo);
        bool SaveUCDaySumUpSetting(string clientNo, SysSettingModel.UCDaySumupSettingModel generalSetting);
        /// <summary>
        /// Pairs with SaveOtherProductSetting.
        /// </summary>
        SysSettingModel.UCOtherProductSettingModel GetOtherProductSetting(string clientNo);
        bool SaveOtherProductSetting(string clientNo, SysSettingModel.UCOtherProductSettingModel generalSetting);
        string GetBranchFranchiseesInfo(string ch_branchno);
        /// <summary>
        /// Takes only the device id, while AddMobileDevice also needs the branch number, so the
        /// registration check is not scoped by branch.
        /// </summary>
        bool HasDeviceRegisted(string deviceId);
        /// <summary>
        /// Device type and name are free strings; the signature does not restrict their values.
        /// </summary>
        bool AddMobileDevice(string branchNo, string deviceId, string deviceType, string deviceName);
        /// <summary>
        /// Takes no filter, so the count covers whatever the implementation considers connected.
        /// </summary>
        int GetConnectedDevicesCnt();
        List<Models.MobileShop.DeviceInfo> GetMobileDevicesAndBindInfo();
        /// <summary>
        /// A separate name-to-string lookup from GetSysParmsValue, with the same shape.
        /// </summary>
        string GetTSysSystemParmsValue(string paramName);
        Models.MobileShop.ZBMobileShopRegistInfo GetZBMobileShopRegistInfo();

        bool DeleteMobileShopDevice(string deviceId);
        /// <summary>
        /// The access flag travels as a string rather than a bool, so caller and implementation
        /// must agree on its encoding.
        /// </summary>
        bool UpdateDeviceAccessStatus(string deviceId, string hasRight);
        bool UpdateDeviceRemarkInfo(string deviceId, string remark);
        bool UpdateDeviceNameInfo(string deviceId, string deviceName);

        /// <summary>
        /// 同步参数到总部
        /// </summary>
        bool SaveHqSysParamters(List<CommonKeyValueModel> list);

        /// <summary>
        /// displayMode is a plain int, and the signature sets no range for it; the list holds the
        /// dish series for the given device and branch.
        /// </summary>
        bool SetDeviceDownloadDishSeries(string branchno, List<string> list, int displayMode, string deviceId);
    }
}
