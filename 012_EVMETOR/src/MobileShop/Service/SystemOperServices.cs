/*
 * Serves mobile-shop client requests for login, device registration and the list of data sets to
 * download, each run inside the base service's ExecuteCommand. Login reads credentials from the
 * request content, checks them through the system-operation proxy and, on success, records the
 * client through the POS-clients proxy. Regist keeps the registered-device cache in
 * MobileShopContext in step with the database. It adds a new device or deletes and re-adds a known
 * one, reloads the cache and refreshes the grid, then applies the access-control setting. The
 * proxy fields are created with each instance and shared by the methods.
 */
using Microsoft.Common;
using MobileShop.Common;
using MobileShop.Model;
using MobileShop.Model.Buness;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.MobileShop.Context;
using EVMETOR.MobileShop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MobileShop.Service
{
    [ProductFlag(ProductCodes.SisMobileShop)]
    public class SystemOperServices : JalviNo.Dinner.MobileShop.ClientService.BaseMobileShopService, ISystemOperServices
    {
        /// <summary>
        /// Assigned once in the constructor from DataProviderFactory.
        /// </summary>
        protected IDatabaseHelper _dbHelper = null;

        public SystemOperServices()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        public APIResult Login<T>(T param) where T : Request<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.DefaultRequest>
        {
            return this.ExecuteCommand(() =>
            {
                APIResult result = new APIResult()
                {
                    State = true,
                    Msg = "操作成功",
                };

                // The model is null when Content deserializes to nothing, for example the JSON
                // literal null, and the request is then rejected before any proxy call.
                UserLoginModel model = JsonConvert.DeserializeObject<UserLoginModel>(param.Data.Content);
                if (model == null)
                {
                    return new APIResult() { State = false, Msg = "登录用户不能为空" };
                }

                SQLResult<bool> sqlResult = m_webSystemOperProxy.Login(model.LoginId, model.Pwd, "", "");
                // Only a Data value of true counts as success; otherwise the proxy's ErrMessage
                // becomes the returned Msg.
                if (sqlResult.Data == true)
                {
                    // The client is recorded with its UUID and version only after the credentials
                    // pass.
                    m_webPosClientsProxy.Insert(model.LoginId, model.UUID, model.Version, "0");

                    return result;
                }

                return new APIResult() { State = false, Msg = sqlResult.ErrMessage };
            });
        }

        public APIResult Regist<T>(T param) where T : Request<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.DefaultRequest>
        {
            return this.ExecuteCommand(() =>
            {
                APIResult result = new APIResult()
                {
                    State = true,
                    Msg = "操作成功",
                    Data = new { IsAutoLogin = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAutoLogin }
                };
                WebSystemOperProxy proxy = new WebSystemOperProxy();
                //返回门店
                string branch = proxy.GetBranchName()?.Data ?? "";

                //获取版本服务端版本号
                string serverVersion = proxy.GetVersion();

                //是否允许访问
                int registCount = 0;
                // Before the cache is first loaded it can be null; registCount then stays 0 and
                // the device takes the new-device path.
                if (MobileShopContext.Current.RegistedDevices != null)
                {
                    registCount = MobileShopContext.Current.RegistedDevices
                        .Where(o => o.iPadUid == param.DeviceId)
                        .ToList()
                        .Count();
                }

                if (registCount == 0)
                {
                    // The database, not the cache, decides whether to add: a device missing from
                    // the cache but already stored is not added a second time.
                    if (CheckMobileDevice(param.DeviceId))
                    {
                        AddMobileDevice(param.DeviceId, param.DeviceType, param.DeviceName);
                    }
                    // The cache is reloaded whether or not a device was added, so the access-control
                    // check below sees the device as the database holds it.
                    MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();
                }
                else
                {
                    // The cached entry is read before deletion so its hasRight flag can be carried
                    // onto the re-added row.
                    var iPadRegisterInfoData = MobileShopContext.Current.RegistedDevices.FirstOrDefault(o => o.iPadUid == param.DeviceId);
                    //删除设备
                    SQLResult<IpadRegisterInfoData> deleteResult = m_webSystemConfigSettingProxy.DeleteIpadRegister(param.DeviceId);
                    // Deletion failure is detected by a non-empty ErrMessage, and the early return
                    // leaves the device cache unchanged.
                    if (!string.IsNullOrEmpty(deleteResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog("注册时删除设备(" + param.DeviceId + ")失败" + deleteResult.ErrMessage, GLogEnum.MobileShopServices);
                        result.State = false;
                        result.Msg = "删除设备失败" + deleteResult.ErrMessage;
                        result.Data = new { IsAutoLogin = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAutoLogin, serverVersion = serverVersion };
                        return result;
                    }

                    // A device that had "Y" keeps "Y" after re-registering; if no cached entry is
                    // found the flag falls back to "N".
                    AddMobileDevice(param.DeviceId, param.DeviceType, param.DeviceName, iPadRegisterInfoData?.hasRight ?? "N");

                    MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();
                }

                MobileShopContext.Current.RefashGrid();

                // With access control on, the device must appear in the reloaded cache with
                // hasRight "Y". A first-time device is added with the default "N", so its first
                // registration stops here until the right is granted on the store server.
                if (MobileCofingContext.Current.MobileConfig.DownloadSetting.EnableAccessControl)
                {
                    if (MobileShopContext.Current.RegistedDevices
                        .Where(o => o.iPadUid == param.DeviceId && o.hasRight == "Y")
                        .ToList()
                        .Count() <= 0)
                    {
                        return new APIResult { State = false, Msg = "没有勾选允许访问权限，请去门店服务端勾选！", Data = new { IsAutoLogin = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAutoLogin, serverVersion = serverVersion } };
                    }
                }

                string TerminalNo = "0";
                // Clique takes precedence: with IsBaked and IsClique both true the code ends up as
                // "msjclique".
                string softProductCode = SysEnvironment.IsBaked ? "msjbake" : "issmsj3";
                if (SysEnvironment.IsClique)
                {
                    softProductCode = "msjclique";
                }

                // Data is replaced as a whole, and RegistExpirationDate is ten days after the
                // local time of each call.
                result.Data = new
                {
                    TerminalNo = TerminalNo,
                    SoftProductCode = softProductCode,
                    Branch = branch,
                    RegistExpirationDate = DateTime.Now.AddDays(10),
                    IsAutoLogin = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAutoLogin,
                    ServerVersion = serverVersion
                };

                // The full result, serialized as JSON, goes to the local operation log on the
                // success path only.
                global::WebService.Common.GLog.WriteLocalOperLog("设备注册Regist:" + JsonConvert.SerializeObject(result));

                return result;
            });
        }

        /// <summary>
        /// Returns the same twelve data-set names whatever the request holds.
        /// </summary>
        public APIResult CheckDownloadList<T>(T param) where T : Request<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.DefaultRequest>
        {
            return this.ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                result.State = true;
                result.Msg = "操作成功";

                string linkUrl = "";

                return new APIResult() { State = true, Code = linkUrl, Data = new List<string> { "Tables", "Dishinfos", "Suits", "PayConfig", "TeaFee", "publicBehaviors", "TableType", "ShiBie", "MaterialSeries", "PaihaoTypes", "PrintProject", "Marketers" } };
            });
        }

        /// <summary>
        /// 检查当前连接数是否可用
        /// </summary>
        /// <returns></returns>
        private bool CheckMobileConnectionCount(string lockNo)
        {
            return true;
        }

        /// <summary>
        /// A blank id throws ArgumentException out of the ExecuteCommand lambda; null type and name
        /// are sent as empty strings, and new devices get "N" unless a flag is passed.
        /// </summary>
        private void AddMobileDevice(string deviceId, string deviceType, string deviceName, string hasRight = "N")
        {
            if (string.IsNullOrWhiteSpace(deviceId)) throw new ArgumentException("参数:deviceId不正确");
            deviceType = deviceType ?? string.Empty;
            deviceName = deviceName ?? string.Empty;

            m_webSystemOperProxy.AddMobileDevice(deviceId, deviceType, deviceName, hasRight);
        }

        /// <summary>
        /// Returns true only when the database has no record for the id, meaning the device may be
        /// added; blank ids throw as in AddMobileDevice.
        /// </summary>
        private bool CheckMobileDevice(string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId)) throw new ArgumentException("参数:deviceId不正确");

            var result = m_webSystemOperProxy.SelectById(deviceId);
            if (result.Data != null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Regist also builds its own WebSystemOperProxy for the branch name and server version,
        /// separate from this field.
        /// </summary>
        WebSystemOperProxy m_webSystemOperProxy = new WebSystemOperProxy();
        WebPosClientsProxy m_webPosClientsProxy = new WebPosClientsProxy();
        private WebSystemConfigSettingProxy m_webSystemConfigSettingProxy = new WebSystemConfigSettingProxy();
    }
}
