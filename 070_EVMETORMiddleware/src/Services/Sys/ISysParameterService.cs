/*
 * Declares access to system parameters, per-client settings, mobile-shop device registration and
 * custom ticket templates. Settings come in Get/Save pairs keyed by clientNo, each using its own
 * nested SysSettingModel type, and a second family of UC-prefixed models follows the same pattern.
 * Named parameters are read and written as strings through GetSysParmsValue, SaveSysParms,
 * UpdateSysParms, IfExistSysParms and DeleteSysParms. Device calls key on deviceId, and ticket
 * templates on Ft_no.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Sys;
using System.Windows.Forms;
using System.Data;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;
namespace EVMETOR.Middleware.Services.Sys
{
    public interface ISysParameterService
    {
        /// <summary>
        /// The database the settings are kept in (the in-process service's), for a print that
        /// reads the bill itself.
        /// </summary>
        EVMETOR.Core.Data.IDatabaseHelper DatabaseHelper { get; }
        /// <summary>
        /// Takes no filter; GetSysParametersByParaNames returns a subset chosen by name.
        /// </summary>
        IList<SysParameterModel> GetParameters();
        /// <summary>
        /// Each Get takes clientNo, so settings can differ per client; the matching Save must be
        /// given the same clientNo to write back to that client.
        /// </summary>
        SysSettingModel.GeneralSettingModel GetGeneralSetting(string clientNo);
        SysSettingModel.CashierSettingModel GetCashierSetting(string clientNo);
        SysSettingModel.BillSettingModel GetBillSetting(string clientNo);      
        SysSettingModel.OrderDishSettingModel GetOrderdishesSetting(string clientNo);
        SysSettingModel.KitchenPrintSettingModel GetKitchenPrintSetting(string clientNo);
        SysSettingModel.ScancodeSaleSettingModel GetScancodeSaleSetting(string clientNo);
        SysSettingModel.MobilePaySettingModel GetMobilePaySettingModel(string clientNo);

        /// <summary>
        /// Saves return bool only, with no error text passed back, unlike the sheet services.
        /// </summary>
        bool SaveGeneralSetting(string clientNo, SysSettingModel.GeneralSettingModel generalSetting);
        bool SaveCashierSetting(string clientNo, SysSettingModel.CashierSettingModel generalSetting);
        bool SaveBillSetting(string clientNo, SysSettingModel.BillSettingModel billSetting);
        bool SaveOrderdishesSetting(string clientNo, SysSettingModel.OrderDishSettingModel orderSetting);
        bool SaveKitchenPrintSetting(string clientNo, SysSettingModel.KitchenPrintSettingModel kitchenSetting);
        bool SaveScancodeSaleSetting(string clientNo, SysSettingModel.ScancodeSaleSettingModel scancodeSaleSetting);
        bool SaveMobilePaySetting(string clientNo, SysSettingModel.MobilePaySettingModel mobileSetting);

        /// <summary>
        /// 获取隐藏参数值
        /// </summary>
        /// <param name="parmsName"></param>
        /// <returns></returns>
        bool GetSysHideParmsValue(string parmsName);

        /// <summary>
        /// Values come back as plain strings, and callers convert them themselves.
        /// </summary>
        string GetSysParmsValue(string parmsName);

        /// <summary>
        /// Insert and update are separate calls; IfExistSysParms tells a caller which one applies
        /// to a given name.
        /// </summary>
        bool SaveSysParms(string parmsName, string value);

        bool UpdateSysParms(string parmsName, string value);

        bool IfExistSysParms(string parmsName);

        bool DeleteSysParms(string parmsName);

        /// <summary>
        /// 删除所有支付宝参数
        /// </summary>
        /// <returns></returns>
        bool DeleteAliParms();

        /// <summary>
        /// ZBill settings form their own Get/Save pair in the same clientNo-keyed form.
        /// </summary>
        bool SaveZBillSetting(string clientNo, SysSettingModel.ZBillSettingModel billSetting);

        SysSettingModel.ZBillSettingModel GetZBillSetting(string clientNo);

        string GetMarkFlagByBranchNo(string branchNo);

        /// <summary>
        /// Returns an untyped DataTable keyed by branch.
        /// </summary>
        DataTable GetWctLoginUserInfo(string branchNo);

        /// <summary>
        /// paraNames is a single string, not a list.
        /// </summary>
        IList<SysParameterModel> GetSysParametersByParaNames(string paraNames);

        /// <summary>
        /// 启动运行检查是否存在参数，如果不存在自动初始化参数
        /// </summary>
        void InitPosNoSetting();

        /// <summary>
        /// 获取外卖到店Id
        /// </summary>
        /// <param name="ch_branchno"></param>
        /// <returns></returns>
        string GetCanDaoDeliverOnlineShopId(string ch_branchno);

        /// <summary>
        /// UC-prefixed models form a second family of Get/Save pairs beside the ones above, keyed
        /// the same way by clientNo.
        /// </summary>
        SysSettingModel.UCCurrentPosSettingModel GetCurrentPosSetting(string clientNo);

        bool SavCurrentPosSetting(string clientNo, SysSettingModel.UCCurrentPosSettingModel generalSetting);


        SysSettingModel.UCOrderDishSettingModel GetUCOrderdishesSetting(string clientNo);

        bool SaveUCOrderdishesSetting(string clientNo, SysSettingModel.UCOrderDishSettingModel orderSetting);

        SysSettingModel.UCCashierSettingModel GetUCCashierSetting(string clientNo);

        bool SaveUCCashierSetting(string clientNo, SysSettingModel.UCCashierSettingModel generalSetting);

        /// <summary>
        /// 获取外卖打印设置参数
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        SysSettingModel.UCWaiMaiSettingModel GetUCWaiMaiSetting(string clientNo);

        /// <summary>
        /// Pairs with GetUCWaiMaiSetting above, using the same model type.
        /// </summary>
        bool SaveUCWaiMaiSetting(string clientNo, SysSettingModel.UCWaiMaiSettingModel generalSetting);

        SysSettingModel.UCDaySumupSettingModel GetUCDaySumUpSetting(string clientNo);

        bool SaveUCDaySumUpSetting(string clientNo, SysSettingModel.UCDaySumupSettingModel generalSetting);

        /// <summary>
        /// Get and save for the other-product settings share UCOtherProductSettingModel.
        /// </summary>
        SysSettingModel.UCOtherProductSettingModel GetOtherProductSetting(string clientNo);
        bool SaveOtherProductSetting(string clientNo, SysSettingModel.UCOtherProductSettingModel generalSetting);

        /// <summary>
        /// 获取加盟商资料
        /// </summary>
        /// <param name="ch_branchno"></param>
        /// <returns></returns>
        string GetBranchFranchiseesInfo(string ch_branchno);

        /// <summary>
        /// 已经注册过设备
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        bool HasDeviceRegisted(string deviceId);

        /// <summary>
        /// 添加连接设备信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="deviceType"></param>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        bool AddMobileDevice(string branchNo,string deviceId, string deviceType, string deviceName);

        /// <summary>
        /// 已连接设备数
        /// </summary>
        /// <returns></returns>
        int GetConnectedDevicesCnt();

        /// <summary>
        /// 获取所有连接设备和绑定设备信息
        /// </summary>
        /// <returns></returns>
        List<Models.MobileShop.DeviceInfo> GetMobileDevicesAndBindInfo();

        /// <summary>
        /// Returns a string for one parameter name, like GetSysParmsValue, but through a method of
        /// its own.
        /// </summary>
        string GetTSysSystemParmsValue(string paramName);

        Models.MobileShop.ZBMobileShopRegistInfo GetZBMobileShopRegistInfo();

        /// <summary>
        /// Device calls key on deviceId alone; only AddMobileDevice also takes a branchNo.
        /// </summary>
        bool DeleteMobileShopDevice(string deviceId);

        /// <summary>
        /// 更改设备连接状态
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="hasRight"></param>
        /// <returns></returns>
        bool UpdateDeviceAccessStatus(string deviceId, string hasRight);

        /// <summary>
        /// Remark and name are updated by separate calls, each taking the deviceId and one string.
        /// </summary>
        bool UpdateDeviceRemarkInfo(string deviceId, string remark);

        bool UpdateDeviceNameInfo(string deviceId, string deviceName);
        /// <summary>
        /// Takes key/value pairs as CommonKeyValueModel, so many parameters are saved in one call.
        /// </summary>
        bool SaveHqSysParamters(List<CommonKeyValueModel> list);

        /// <summary>
        /// Custom bill settings have their own Get/Save pair keyed by clientNo.
        /// </summary>
        SysSettingModel.CustomBillSettingModel GetCustomBillSetting(string clientNo);

        bool SaveCustBillSetting(string clientNo, SysSettingModel.CustomBillSettingModel billSetting);

        /// <summary>
        /// Both master lookups take the same Ft_no and typeno pair and return
        /// BranchCustomTicketMasterModel lists.
        /// </summary>
        IList<Models.BranchCustomTicketMasterModel> GetBranchCustomTikectMaster(string Ft_no, string typeno);
        IList<Models.BranchCustomTicketMasterModel> GetBaseBranchTikectMaster(string Ft_no, string typeno);



        /// <summary>
        /// The detail lookup takes only Ft_no, without typeno.
        /// </summary>
        IList<Models.BranchCustomTicketDetailModel> GetBranchCustomTikectDetail(string Ft_no);

    }
}
