/*
 * Handles the mobile-shop system requests: operator login, device registration and the version and
 * download-list check. Login and Regist turn exceptions into a failed APIResult that carries the
 * exception message. Registration reads the device access list and trial settings from
 * MobileCofingContext. It then counts and inserts rows in t_ipad_register_info through the shared
 * _dbHelper, and reloads MobileShopContext's cached RegistedDevices after each insert. The private
 * helpers build SQL by string formatting and pass caller-supplied text through EscapeSql first.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.ClientService.Services;
using JalviNo.Dinner.MobileShop.ClientService.Util;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Hardware;
using EVMETOR.MobileShop.Common;
using EVMETOR.MobileShop.Model;
using EVMETOR.Middleware;
using System;
using JalviNo.Dinner.MobileShop.ClientService;
using MobileShop.Model;
using MobileShop.Model.Buness;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 系统服务
    /// </summary>
    [ProductFlagAttribute(ProductCodes.SystemOper)]
    public class SystemOperServices : ISystemOperServices
    {
        /// <summary>
        /// Database access shared by every query in this class; the constructor gives each instance
        /// its own provider.
        /// </summary>
        protected IDatabaseHelper _dbHelper;
        public SystemOperServices()
        {
            this._dbHelper = DataProviderFactory.CreateDataProvider();
        }
        #region 登录
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public APIResult Login<T>(T param) where T : JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Request<DefaultRequest>
        {
            // Default success result; the successful path returns it unchanged, with no Data, so
            // the client only sees State true.
            APIResult result = new APIResult()
            {
                State = true,
                Msg = "操作成功",
            };
            try
            {
                Logger.WriteMobileShopLog("登录请求参数:" + param.DeviceId, null);
                // The request body is JSON text in param.Data.Content; a JSON null yields a null
                // model, handled below, while malformed JSON throws and is reported through the
                // catch.
                var loginModel = JsonConvert.DeserializeObject<UserLoginModel>(param.Data.Content);
                if (loginModel == null)
                {
                    return new APIResult { State = false, Msg = "登录用户不能为空" };
                }
                // Loads every operator row and matches in memory on trimmed IDs on both sides, so
                // padding in the stored vch_operID does not block a match; if IDs repeat, the
                // first match wins.
                var users = _dbHelper.ExecuteQueryAsDataTable("SELECT vch_operID,vch_operator,vch_password FROM selrofen_sys_operator").ToList<Selrofen_sys_operator>();
                var user = users.FirstOrDefault(u => u.vch_operID.Trim() == loginModel.LoginId.Trim());
                if (user == null)
                {
                    return new APIResult { State = false, Msg = "用户不存在" };
                }
                var encryptPwd = user.vch_password.Trim();
                // The stored password is decrypted by ServerApi and compared with the Pwd sent by
                // the client using ordinal, case-sensitive string equality.
                var encryptPwdServer = ServerApi.PriradexDecrypt(encryptPwd);
                if (encryptPwdServer != loginModel.Pwd)
                {
                    return new APIResult { State = false, Msg = "账户或密码错误" };
                }
              
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("登录", ex);
                result = new APIResult { State = false, Msg = ex.Message };
            }
            return result;
        }
        #endregion

        #region 设备注册
        /// <summary>
        /// 设备注册
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public APIResult Regist<T>(T param) where T : JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Request<DefaultRequest>
        {

            // Most failures below return new results, so this initial Data reaches the client only
            // with a success or with the access-control rejection, which changes State and Msg on
            // this same object.
            var result = new APIResult()
            {
                State = true,
                Msg = "操作成功",
                Data = new
                {
                    IsAutoLogin = MobileCofingContext.Current.MobileConfig.DownloadSetting.IsAutoLogin,
                    PriradexKey = "YOUR_PRIRADEX_KEY"
                }
            };

            try
            {
                #region 是否允许访问
                if (!string.IsNullOrWhiteSpace(param.DeviceId))
                {
                    // The stored ID is trimmed but the request ID is not; a device missing from
                    // the configured list is not blocked here.
                    var device = MobileCofingContext.Current.MobileConfig.DriveInfoList.FirstOrDefault(o => o.DeviceId.Trim() == param.DeviceId);
                    // Access is refused only when access control is enabled, the device is listed
                    // and its IsAccess flag is not Y in either letter case: "y" passes and "N"
                    // fails.
                    if (MobileCofingContext.Current.MobileConfig.DownloadSetting.EnableAccessControl && device != null && device.IsAccess.ToUpper() != "Y")
                    {
                        result.State = false;
                        result.Msg = "没有勾选允许访问权限，请去门店服务端勾选！";
                        return result;
                    }
                }
                #endregion

                Logger.WriteMobileShopLog("设备注册请求参数:" + JsonConvert.SerializeObject(param), null); 
                #region 先文件服务端是否注册，注册的话，授权点数是否足够
                // There are three licence paths. Non-demo and unregistered uses the trial date and
                // a five-device cap. Non-demo and registered uses the quota from
                // CheckMobileConnectionCount. Demo checks the trial only when
                // GlobalSettings.IsRegist is false, then applies the same five-device cap.
                if (!ServerApi.IsDemoForNORVANIX())
                {
                    if (!ServerApi.IsRegistedForNORVANIX())
                    {
                        // A TryLast earlier than now means the trial has ended, so no device may
                        // register on this path.
                        if(GlobalSettings.TryLast< DateTime.Now)
                        {
                            return new APIResult() { State = false, Msg = "您没有注册移动POS3.0，且已过试用期，请注册！" };
                        }
                        //只有驱动中注册的机器才需要审核，否则可任意连接
                        if (CheckMobileDevice(param.DeviceId))
                        {
                            // Counts all registered rows, not only this device's. A null scalar
                            // gives 0 and an empty string is parsed as "0"; with 5 rows present, a
                            // sixth device is rejected.
                            int count = 0;
                            string sql = string.Format(@"select count(1) From t_ipad_register_info");
                            var result1 = _dbHelper.ExecuteQueryAsSingle(sql);
                            if (result1 != null)
                            {
                                count = Convert.ToInt32(string.IsNullOrEmpty(result1.ToString()) ? "0" : result1.ToString());
                            }
                            if (count >= 5)
                            {
                                return new APIResult() { State = false, Msg = "试用版本最多只能添加5台设备！" };
                            }
                            // CheckMobileDevice returned true, meaning no row with this ID exists
                            // yet. The row is inserted and the cache is reloaded so that later
                            // duplicate checks see it.
                            AddMobileDevice(param.DeviceId, param.DeviceType, param.DeviceName);
                            //设备信息添加成功，刷新页面的注册设备数据
                            MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();
                        }
                    }
                    else
                    {

                        int connectCount1 = 0;
                        if (MobileShopContext.Current.RegistedDevices != null)
                        {
                            // Uses the in-memory RegistedDevices cache, not the database. A device
                            // already present there skips the quota check and is accepted without
                            // inserting anything.
                            connectCount1 = MobileShopContext.Current.RegistedDevices.Where(o => o.iPadUid == param.DeviceId).ToList().Count;
                        }
                        if (connectCount1 == 0)
                        {
                            // The quota compares the total row count with the licensed count
                            // stored for this lock number.
                            if (CheckMobileConnectionCount(MobileShopContext.Current.LockNo))
                            {
                                //只有驱动中注册的机器才需要审核，否则可任意连接
                                if (CheckMobileDevice(param.DeviceId))
                                {
                                    // On the registered path the device is recorded locally and
                                    // also sent to ServerApi.AddDevice, with "1.0" as the last
                                    // argument.
                                    AddMobileDevice(param.DeviceId, param.DeviceType, param.DeviceName);
                                    //向文件服务以注册设备
                                    ServerApi.AddDevice(param.DeviceId, param.DeviceType, param.DeviceName, "1.0");

                                    //设备信息添加成功，刷新页面的注册设备数据
                                    MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();
                                }

                            }
                            else
                            {
                                return new APIResult() { State = false, Msg = "您的设备连接数已超过能连接的设备数, 请联系系统管理员!" };
                            }
                        }
                    }

                }
                else
                {

                    // In demo mode the trial date is enforced only when GlobalSettings.IsRegist is
                    // false.
                    if (GlobalSettings.IsRegist == false)
                    {
                        if (GlobalSettings.TryLast < DateTime.Now)
                        {
                            return new APIResult() { State = false, Msg = "您的试用期已到，无法添加设备！" };
                        }
                    }

                    //只有驱动中注册的机器才需要审核，否则可任意连接
                    if (CheckMobileDevice(param.DeviceId))
                    {
                        int count = 0;
                        string sql = string.Format(@"select count(1) From t_ipad_register_info");
                        var result1 = _dbHelper.ExecuteQueryAsSingle(sql);
                        if (result1 != null)
                        {
                            count = Convert.ToInt32(string.IsNullOrEmpty(result1.ToString()) ? "0" : result1.ToString());
                        }
                        if (count >= 5)
                        {
                            return new APIResult() { State = false, Msg = "试用版本最多只能添加5台设备！" };
                        }
                        AddMobileDevice(param.DeviceId, param.DeviceType, param.DeviceName);
                        //设备信息添加成功，刷新页面的注册设备数据
                        MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();
                    }
                }
                #endregion
                // RefashGrid runs on every successful path, including when the device was already
                // known and nothing was inserted.
                MobileShopContext.Current.RefashGrid();
                // A successful registration replaces Data with a trial ID of "0" and a TryLast ten
                // days after the moment of the request; a request at noon reports noon ten days
                // later.
                result.Data = new
                {
                    TryId = "0",
                    TryLast = DateTime.Now.AddDays(10),
                    IsAutoLogin = MobileCofingContext.Current.MobileConfig.DownloadSetting.IsAutoLogin,
                    PriradexKey = "YOUR_PRIRADEX_KEY"
                };

            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("设备注册", ex);
                // Exceptions become a failed result that carries the message, including the
                // ArgumentException the helpers raise for a blank DeviceId.
                result = new APIResult { State = false, Msg = ex.Message };
            }
            return result;
        }
        #endregion

        #region 检查下载列表
        /// <summary>
        /// 检查下载列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public APIResult CheckDownloadList<T>(T param) where T : JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Request<DefaultRequest>
        {
            var result = new APIResult()
            {
                State = true,
                Msg = "操作成功",

            };
            try
            {
                Logger.WriteMobileShopLog("版本检查请求参数:" + JsonConvert.SerializeObject(param), null);
                string versionStr = "";
                versionStr += ("V3_" + EVMETOR.Core.AppVersion.CurrentVersion);
                versionStr += "@";
                versionStr += EVMETOR.Core.AppVersion.CurrentVersion;
                // Replaces the default result, so Msg is left unset. Data is a fixed list of
                // data-set names, the same whatever the request content.
                result = new APIResult() { State = true, Code = versionStr, Data = new List<string> { "Tables", "Dishinfos", "Suits", "PayConfig", "TeaFee", "publicBehaviors", "TableType","ShiBie", "MaterialSeries", "PaihaoTypes" } };
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("版本检查", ex);
            }
            return result;
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 检查连接的设备数是否能满足配置
        /// </summary>
        /// <returns></returns>
        private bool CheckMobileConnectionCount(string lockNo)
        {
            // Returns true while the number of rows in t_ipad_register_info is below the licensed
            // count read from t_sys_system for this lock number under MobilePostConnection.
            int count = 0;
            int totalCount = 0;
            string sql = string.Format(@"select count(1) From t_ipad_register_info");
            var result1 = _dbHelper.ExecuteQueryAsSingle(sql);
            if (result1 != null)
            {
                count = Convert.ToInt32(string.IsNullOrEmpty(result1.ToString()) ? "0" : result1.ToString());
            }
            // Both key columns are trimmed in SQL so that padded stored keys still match; lockNo
            // is escaped before it is placed in the literal.
            sql = string.Format("select sys_var_value From t_sys_system where trim(sys_var_id)='{0}' and trim(sys_var_name)='MobilePostConnection'", EscapeSql(lockNo));
            var result2 = _dbHelper.ExecuteQueryAsSingle(sql);
            string controlValue = "";
            if (result2 != null && !string.IsNullOrEmpty(result2.ToString()))
            {
                controlValue = result2.ToString();
            }
            // The stored value is Base64 of the count written as UTF-8 text. A value that decodes
            // to "10" allows registration while fewer than 10 rows exist: 9 rows return true and
            // 10 return false. With no value, empty text is decoded and Convert.ToInt32 throws,
            // which Regist reports as a failure.
            var resByte = Convert.FromBase64String(controlValue);
            var desKey = System.Text.Encoding.UTF8.GetString(resByte);
            totalCount = Convert.ToInt32(desKey);

            if (count < totalCount)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 添加移动设备
        /// </summary>
        /// <param name="deviceId">设备唯一id</param>
        /// <param name="deviceType">设备类型</param>
        /// <param name="deviceName">设备名称</param>
        /// <remarks>如果是已经添加过，则不重复添加</remarks>
        private void AddMobileDevice(string deviceId, string deviceType, string deviceName)
        {
            // A blank ID throws ArgumentException before any database or cache access.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                throw new ArgumentException("参数:deviceId不正确");
            }
            deviceType = deviceType ?? string.Empty;
            deviceName = deviceName ?? string.Empty;
            //如果移动设备已经添加则不重复添加
            if (MobileShopContext.Current.RegistedDevices.Any(x => { return x.iPadUid.Trim().Equals(deviceId); }))
            {
                return;
            }
            // The duplicate check above relies on the cached RegistedDevices, comparing trimmed
            // stored IDs with the raw deviceId. In the format arguments, {5}, the current
            // timestamp, fills lastDate, {4}, "N", fills hasRight, and operId gets an empty
            // string.
            var sql = string.Format("INSERT INTO t_ipad_register_info(iPadUid, iPadName, devType, operId, lastDate, hasRight) VALUES('{0}', '{1}', '{2}', '{3}','{5}', '{4}')", EscapeSql(deviceId), EscapeSql(deviceName), EscapeSql(deviceType), string.Empty, "N", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            _dbHelper.ExecuteNonQuery(sql);

        }
        /// <summary>
        /// 检查设备是否已经注册
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        private bool CheckMobileDevice(string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                throw new ArgumentException("参数:deviceId不正确");
            }
            // Returns true when no row has this ID, that is, when the device still needs
            // registering, and false when it already exists. The stored ID is trimmed in SQL
            // before the comparison.
            var sql = string.Format("select *from t_ipad_register_info where trim(iPadUid)='{0}'", EscapeSql(deviceId));
            var deviceTable = _dbHelper.ExecuteQueryAsDataTable(sql);
            if (deviceTable.Rows.Count > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so that a value cannot end the SQL literal early; a'b
            // becomes a''b, and null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
