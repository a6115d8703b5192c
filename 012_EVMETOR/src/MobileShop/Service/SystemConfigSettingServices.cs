/*
 * Backs the mobile-shop settings screen. It reads and saves configuration values through remote
 * proxies, manages registered mobile devices and the dish series each one downloads, and stores
 * connection counts and registration codes in the local t_sys_system table. Remote work goes
 * through the two proxy fields, and local SQL goes through the database helper built in the
 * constructor. After a successful proxy call, the device-changing methods reload
 * MobileShopContext.Current.RegistedDevices so later lookups see the change. Counts are stored as
 * Base64 of their decimal text and decoded on read, and most public operations run inside
 * ExecuteCommand and report through APIResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MobileShop.Common;
using System.Collections;
using System.Data;
using System.Data.Common;
using MobileShop.DAL;
using MobileShop.Model;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Microsoft.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.MobileShop;
using WebService.Common;

namespace MobileShop.Service
{
    /// <summary>
    /// 系统配置设置服务
    /// </summary>
    /// <remarks>
    /// 包括注册码的读取和保存服务、载入移动设备服务和服务连接数的读取和保存服务；
    /// </remarks>
    [ProductFlagAttribute(ProductCodes.iPad)]
    public class SystemConfigSettingServices : BaseMobileShopService, ISystemConfigSetting
    {
        #region 属性

        /// <summary>
        /// Runs direct SQL against the local t_sys_system and t_ipad_down_detail tables; every
        /// other read or write in this class goes through the proxies instead.
        /// </summary>
        protected IDatabaseHelper _dbHelper;

        /// <summary>
        /// 代理
        /// </summary>
        private WebDownloadBaseDataProxy m_dinnerTableProxy = new WebDownloadBaseDataProxy();

        /// <summary>
        /// 系统配置代理
        /// </summary>
        private WebSystemConfigSettingProxy m_webSystemConfigSettingProxy = new WebSystemConfigSettingProxy();

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public SystemConfigSettingServices()
        {
            // The helper is created once per service instance, and every SQL-based method below
            // depends on it.
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// Test
        /// </summary>
        /// <param name="value">value</param>
        public void Test(string value)
        {
            // The value argument is ignored; only a fixed line is written to the local operation
            // log.
            GLog.WriteLocalOperLog("我是来测试的");
        }

        /// <summary>
        /// Returns the JSON text stored under the key "mobileShopConfig", or a serialized default
        /// when nothing usable is stored.
        /// </summary>
        public string GetConfigInfo()
        {
            // A proxy error is only logged, not thrown, so the lookup below still runs on whatever
            // Data came back.
            var result = m_dinnerTableProxy.GetMobileShop("mobileShopConfig");

            var value = string.Empty;
            MobileConfig config;

            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.WriteLocalOperLog("GetConfigInfo:" + result.ErrMessage);
            }

            if (result.Data != null)
            {
                // The first entry whose key matches exactly wins; later duplicates are ignored.
                foreach (var item in result.Data)
                {
                    if (item.Key == "mobileShopConfig")
                    {
                        value = item.Value;
                        break;
                    }
                }
            }

            // A stored empty or null value counts as absent, so the default below is returned
            // instead.
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
            else
            {
                // Default configuration: empty socket IP, port "54824", member-card input and
                // behave display enabled, and normal business mode.
                config = new MobileConfig
                {
                    SocketIp = "",
                    Port = "54824",
                    DownloadSetting = new DownloadSettingModel
                    {
                        IsAllowInputMemberCard = true,
                        IsShowBehave = true,
                        BunessMode = BunessMode.Normal
                    }
                };
                return JsonConvert.SerializeObject(config);
            }
        }


        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public APIResult SaveConfig(string config)
        {
            // The success message is prepared before the save, and the proxy's return value is
            // never inspected, so State is true whenever the save call returns.
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                result.State = true;
                result.Msg = "保存成功,重启系统后生效！";
                // Uses the same key that GetConfigInfo reads, so a saved string becomes that
                // method's result, and the message says it takes effect after a restart.
                m_webSystemConfigSettingProxy.SaveMobileShopconfig("mobileShopConfig", config, "美食家3移动POS配置");
                return result;
            });
        }

        /// <summary>
        /// Same proxy save as SaveConfig but for any name, with no ExecuteCommand wrapper and no
        /// result; GetParam reads the value back.
        /// </summary>
        public void SaveParam(string name, string values)
        {
            m_webSystemConfigSettingProxy.SaveMobileShopconfig(name, values, "美食家3移动POS配置");
        }

        /// <summary>
        /// Same lookup as GetConfigInfo for an arbitrary key, except that a missing value gives ""
        /// instead of a default.
        /// </summary>
        public string GetParam(string name)
        {
            var result = m_dinnerTableProxy.GetMobileShop(name);

            var value = "";
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.WriteLocalOperLog("GetParam:" + result.ErrMessage);
            }
            if (result.Data != null)
            {
                foreach (var item in result.Data)
                {
                    if (item.Key == name)
                    {
                        value = item.Value;
                        break;
                    }
                }
            }
            // A null stored value also fails this test, so the method returns a string and never
            // null.
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 删除设备
        /// </summary>
        /// <param name="info">设备信息</param>
        /// <returns></returns>
        public APIResult DeleteIpadInfo(string info)
        {
            // The info argument is DriveInfo JSON, and only its DeviceId is used for the delete.
            return ExecuteCommand(() =>
            {
                var driveInfo = JsonConvert.DeserializeObject<DriveInfo>(info);
                var result = new APIResult
                {
                    State = true,
                    Msg = "删除成功"
                };

                var deleteResult = m_webSystemConfigSettingProxy.DeleteIpadRegister(driveInfo.DeviceId);

                // A non-empty ErrMessage sets State to false with the proxy's message and returns
                // early, skipping the device-list refresh.
                if (!string.IsNullOrEmpty(deleteResult.ErrMessage))
                {
                    result.State = false;
                    result.Msg = deleteResult.ErrMessage;
                    return result;
                }

                //删除后，刷新调用
                MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();

                return result;
            });
        }

        /// <summary>
        /// 设置设备是否使用
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="enableValue">操作</param>
        /// <returns></returns>
        public APIResult EnableDevice(string deviceId, string enableValue)
        {
            // enableValue is passed to the proxy unchanged; failure is handled the same way as in
            // DeleteIpadInfo.
            return ExecuteCommand(() =>
            {
                var result = new APIResult
                {
                    State = true,
                    Msg = "操作成功"
                };
                var enableResult = m_webSystemConfigSettingProxy.UpdateIpadRegister(deviceId, enableValue);

                if (!string.IsNullOrEmpty(enableResult.ErrMessage))
                {
                    result.State = false;
                    result.Msg = enableResult.ErrMessage;
                    return result;
                }

                //设置能否使用后，刷新调用
                MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();

                return result;
            });
        }

        /// <summary>
        /// 更新备注
        /// </summary>
        /// <param name="info">设备信息</param>
        /// <returns></returns>
        public APIResult UpdateIpadInfo(string info)
        {
            // Only DeviceId and Remark are taken from the DriveInfo JSON; any other fields are
            // ignored.
            return ExecuteCommand(() =>
            {
                var driveInfo = JsonConvert.DeserializeObject<DriveInfo>(info);

                var result = new APIResult
                {
                    State = true,
                    Msg = "操作成功"
                };
                var upResult = m_webSystemConfigSettingProxy.UpdateIpadRegisterMark(driveInfo.DeviceId, driveInfo.Remark);
                if (!string.IsNullOrEmpty(upResult.ErrMessage))
                {
                    result.State = false;
                    result.Msg = upResult.ErrMessage;
                    return result;
                }

                //更改备注后，刷新调用
                MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();

                return result;
            });
        }

        /// <summary>
        /// Builds the series list for a device's download settings. Series mode queries the proxy
        /// with "1" and Restaurant mode with "2", while Single mode reads the local table and other
        /// modes return an empty list.
        /// </summary>
        public List<DishSeriesModel> GetDownloadDishSeries(DishSeriesDisplayMode displayMode, string deviceId)
        {
            // A null, empty or whitespace deviceId throws ArgumentException before any query runs.
            if (string.IsNullOrWhiteSpace(deviceId)) { throw new ArgumentException("参数:deviceId不正确"); }

            string strSql = string.Empty;
            var dataList = new List<DishSeriesModel>();

            if (displayMode == DishSeriesDisplayMode.Series)
            {
                // Entries numbered "-1" are dropped, and the integer Choosed becomes a bool: 1
                // gives true and any other value gives false.
                m_webSystemConfigSettingProxy.SelectSeries(deviceId, "1").Data.ForEach(x =>
                {
                    if (x.No != "-1")
                        dataList.Add(new DishSeriesModel
                        {
                            No = x.No,
                            Name = x.Name,
                            Choosed = x.Choosed == 1 ? true : false
                        });
                });
            }
            else if (displayMode == DishSeriesDisplayMode.Restaurant)
            {
                m_webSystemConfigSettingProxy.SelectSeries(deviceId, "2").Data.ForEach(x =>
                {
                    if (x.No != "-1")
                        dataList.Add(new DishSeriesModel
                        {
                            No = x.No,
                            Name = x.Name,
                            Choosed = x.Choosed == 1 ? true : false
                        });
                });
            }
            else if (displayMode == DishSeriesDisplayMode.Single)
            {
                //查询已保存的设备的display方式为单店，和对应单店
                strSql = "select ch_seriesno from t_ipad_down_detail where iPadUId = '{0}' and intType = 2";
                // Single quotes in deviceId are doubled before it is formatted into the quoted SQL
                // literal.
                strSql = string.Format(strSql, EscapeSql(deviceId));

                // Only one value is read, so at most one saved single-store number reaches the
                // result.
                var data1 = _dbHelper.ExecuteQueryAsSingle(strSql, CommandType.Text);
                var seriesno = string.Empty;

                // Both null and DBNull mean no saved choice, which leaves seriesno empty and the
                // list empty.
                if (!object.Equals(data1, null) && !object.Equals(data1, DBNull.Value))
                {
                    // Trimmed so that surrounding spaces in the stored value do not end up in No.
                    seriesno = data1.ToString().Trim();
                }
                // The saved single-store choice, when present, is returned as the chosen entry.
                if (!string.IsNullOrEmpty(seriesno))
                {
                    dataList.Add(new DishSeriesModel
                    {
                        No = seriesno,
                        Choosed = true
                    });
                }
                // The Single branch returns here, and the returned entry has only No and Choosed
                // set, with no Name.
                return dataList.ToList();
            }

            return dataList.ToList();
        }
        /// <summary>
        /// 设置模板下载
        /// </summary>
        /// <param name="displayMode">集团模式，系列模式，单店模式</param>
        /// <param name="deviceId">设备序列号</param>
        /// <param name="list">系列或餐厅模式下已选择的明细</param>
        /// <returns>设置成功</returns>
        public bool SetDeviceDownloadDishSeries(IList<DishSeriesModel> list, DishSeriesDisplayMode displayMode, string deviceId)
        {
            // Replaces a device's saved download selection: existing detail rows are deleted
            // through the proxy, then one row is inserted per chosen item.
            if (string.IsNullOrWhiteSpace(deviceId)) { throw new ArgumentException("参数:deviceId不正确"); }
            // A null list throws ArgumentException; an empty list is allowed.
            if (list == null) { throw new ArgumentException("参数:list不正确"); }
            // Only chosen items are kept from here on, so the Choosed check inside the loop passes
            // for every remaining item.
            list = list.Where(x => x.Choosed).ToList();

            var dict = new Dictionary<string, DbParameter[]>();
            // The delete runs before any insert, so a list with nothing chosen clears the device's
            // selection.
            m_webSystemConfigSettingProxy.DeleteIpadDownDetailData(deviceId);

            foreach (var item in list)
            {
                if (item.Choosed) //只有选择的才进行保存
                {
                    // The display mode's integer value is stored as each row's type, and that type
                    // is what LoadDeviceDisplayedDishSeries later reads back.
                    m_webSystemConfigSettingProxy.InsertIpadDownDetailData(deviceId, item.No, Convert.ToInt32(displayMode));

                    // In Single mode only the first chosen item is saved; for example, three
                    // chosen items give one inserted row.
                    if (displayMode == DishSeriesDisplayMode.Single) //单店只有一条
                        break;
                }
            }
            // Returns true whatever the proxy calls report.
            return true;
        }
        /// <summary>
        /// 获取ipad已经存在的默认下载
        /// </summary>
        /// <param name="deviceId"></param>
        public IList<DishSeriesModel> LoadDeviceDisplayedDishSeries(string deviceId)
        {
            // The saved type code decides the branch: 2 is handled as a single-store selection,
            // and any other value fetches a list.
            var intType = m_webSystemConfigSettingProxy.GetIntType(deviceId).Data;

            if (intType == 2)
            {
                // A null result means no saved store, and an empty list is returned.
                var data = m_webSystemConfigSettingProxy.GetSingseriesno(deviceId).Data;
                if (data == null)
                    return new List<DishSeriesModel>();

                var seriesno = data.ToString().Trim();
                // The trimmed number is used as an index into GlobalVar.BookNames to find the
                // display name; for example, " 3 " becomes 3 and picks BookNames[3].
                int tableId = Convert.ToInt32(seriesno);
                List<DishSeriesModel> dishSeriesList = new List<DishSeriesModel>();
                DishSeriesModel dishSeriesModel = new DishSeriesModel();
                dishSeriesModel.No = seriesno;
                dishSeriesModel.Name = EVMETOR.MobileShop.Common.GlobalVar.BookNames[tableId];
                dishSeriesList.Add(dishSeriesModel);
                return dishSeriesList;
            }

            // For other type codes the saved entries come from the proxy filtered by that code,
            // and a null result gives an empty list.
            var result = m_webSystemConfigSettingProxy.Getseriesno(deviceId, intType).Data;

            var list = new List<DishSeriesModel>();

            if (result != null)
            {
                result.ForEach(x =>
                {
                    // Only No and Name are copied; Choosed keeps its default value.
                    list.Add(new DishSeriesModel
                    {
                        No = x.No,
                        Name = x.Name
                    });
                });
            }

            return list;
        }



        #region 移动Pos



        /// <summary>
        /// 保存移动设备连接数
        /// </summary>
        /// <param name="regIPadQty">注册设备数量</param>
        /// <param name="strRegPad">IPad设备码</param>
        /// <param name="lockNo">加密串</param>
        public APIResult SaveIPadConnectionCount(int regIPadQty, string strRegPad, string lockNo)
        {
            // Writes the iPad count and registration code under the keys lockNo+"IPad" and
            // lockNo+"IPadcode". Deleting both keys first means a second save replaces the rows
            // instead of adding duplicates.
            return ExecuteCommand(() =>
            {
                // The count is stored as Base64 of its UTF-8 decimal text; for example, 5 becomes
                // "5" and then "NQ==".
                byte[] encode = Encoding.UTF8.GetBytes(regIPadQty.ToString());
                var strSql = string.Format("delete from t_sys_system where trim(sys_var_id)='{0}' ; delete from t_sys_system where trim(sys_var_id)='{1}'; ", EscapeSql(lockNo + "IPad"), EscapeSql(lockNo + "IPadcode"));
                strSql += string.Format("INSERT  INTO t_sys_system(sys_var_id, sys_var_name, sys_var_value, sys_var_desc) VALUES('{0}', '{1}', '{2}', '{3}'); ", EscapeSql(lockNo + "IPad"), "IPadPostConnection", Convert.ToBase64String(encode), "IPad连接数");
                strSql += string.Format("INSERT  INTO t_sys_system(sys_var_id, sys_var_name, sys_var_value, sys_var_desc) VALUES('{0}', '{1}', '{2}', '{3}');", EscapeSql(lockNo + "IPadcode"), "IPadPostRegistCode", EscapeSql(strRegPad), "IPad注册码");

                // The two deletes and two inserts are sent as a single command text.
                _dbHelper.ExecuteNonQuery(strSql, CommandType.Text);

                return new APIResult
                {
                    State = true,
                    Msg = "操作成功"
                };
            });
        }



        /// <summary>
        /// 获取系统已注册的IPAD数量
        /// </summary>
        public int GetConnectionCount()
        {
            // Reads the mobile POS count saved by SaveSystemConnectionCount, using the current
            // context's LockNo as the key and MobilePostConnection as the name.
            var lockNo = MobileShopContext.Current.LockNo;
            var strSql = string.Format("select sys_var_value From t_sys_system where trim(sys_var_id)='{0}' and trim(sys_var_name)='MobilePostConnection'", EscapeSql(lockNo));
            var result = _dbHelper.ExecuteQueryAsSingle(strSql, CommandType.Text);
            string strAccount = "";

            if (result != null && !string.IsNullOrEmpty(result.ToString()))
            {
                strAccount = result.ToString();
            }
            // Reverses the storage encoding: Base64 to bytes, bytes to UTF-8 text, then text to an
            // integer; for example, "NQ==" gives "5" and then 5.
            byte[] decode = Convert.FromBase64String(strAccount);
            var qty = Convert.ToInt32(Encoding.UTF8.GetString(decode));
            return qty;
        }

        /// <summary>
        /// 保存系统注册数量
        /// </summary>
        /// <param name="regQty">注册数量</param>
        /// <param name="strRegPhone">注册码</param>
        /// <param name="lockNo">加密串</param>
        public APIResult SaveSystemConnectionCount(int regQty, string strRegPhone, string lockNo)
        {
            // Mobile POS counterpart of SaveIPadConnectionCount. It uses the key lockNo for the
            // Base64 count and lockNo+"code" for the registration code, deleting both before
            // inserting.
            return ExecuteCommand(() =>
            {
                byte[] encode = Encoding.UTF8.GetBytes(regQty.ToString());
                var strSql = string.Format("delete from t_sys_system where trim(sys_var_id)='{0}' ; delete from t_sys_system where trim(sys_var_id)='{1}'; ", EscapeSql(lockNo), EscapeSql(lockNo + "code"));
                strSql += string.Format("INSERT  INTO t_sys_system(sys_var_id, sys_var_name, sys_var_value, sys_var_desc) VALUES('{0}', '{1}', '{2}', '{3}'); ", EscapeSql(lockNo), "MobilePostConnection", Convert.ToBase64String(encode), "移动Pos连接数");
                strSql += string.Format("INSERT  INTO t_sys_system(sys_var_id, sys_var_name, sys_var_value, sys_var_desc) VALUES('{0}', '{1}', '{2}', '{3}');", EscapeSql(lockNo + "code"), "MobilePostRegistCode", EscapeSql(strRegPhone), "移动Pos注册码");

                _dbHelper.ExecuteNonQuery(strSql, CommandType.Text);

                return new APIResult
                {
                    State = true,
                    Msg = "操作成功"
                };

            });
        }

        /// <summary>
        /// 删除POS机注册
        /// </summary>
        /// <param name="lockNo">原加密串</param>
        public APIResult DeletePosRegist(string lockNo)
        {
            // Removes both rows written by SaveSystemConnectionCount for this lock number.
            return ExecuteCommand(() =>
            {
                var strSql = string.Format("delete from t_sys_system where trim(sys_var_id)='{0}' ; delete from t_sys_system where trim(sys_var_id)='{1}'; ", EscapeSql(lockNo), EscapeSql(lockNo + "code"));

                _dbHelper.ExecuteNonQuery(strSql, CommandType.Text);

                return new APIResult
                {
                    State = true,
                    Msg = "删除成功"
                };
            });
        }

        /// <summary>
        /// 删除IPAD注册
        /// </summary>
        /// <param name="lockNo">原加密串</param>
        public APIResult DeleteIPadRegist(string lockNo)
        {
            // Removes both rows written by SaveIPadConnectionCount, using the same "IPad" and
            // "IPadcode" suffixes.
            return ExecuteCommand(() =>
            {
                var strSql = string.Format("delete from t_sys_system where trim(sys_var_id)='{0}' ; delete from t_sys_system where trim(sys_var_id)='{1}'; ", EscapeSql(lockNo + "IPad"), EscapeSql(lockNo + "IPadcode"));

                _dbHelper.ExecuteNonQuery(strSql, CommandType.Text);

                return new APIResult
                {
                    State = true,
                    Msg = "删除成功"
                };
            });
        }

        /// <summary>
        /// 获取授权验证码
        /// </summary>
        /// <returns></returns>
        public List<string> DoGetLockInfo()
        {
            var lockNo = "";
            var strLockInfo = "";
            var listInfo = new List<string> { lockNo, strLockInfo };
            return listInfo;
        }

        /// <summary>
        /// 获取移动Pos机注册结果
        /// </summary>
        public APIResult GetMobilePosRegistCode(string lockNo)
        {
            // Reads the code stored under lockNo+"code". A missing row still returns State true,
            // with Data set to "", so State alone cannot tell a missing code from an empty one.
            return ExecuteCommand(() =>
            {
                var strSql = string.Format("select sys_var_value From t_sys_system where trim(sys_var_id)='{0}' and trim(sys_var_name)='MobilePostRegistCode'", EscapeSql(lockNo + "code"));
                var result = _dbHelper.ExecuteQueryAsSingle(strSql, CommandType.Text);
                if (result != null)
                {
                    return new APIResult { State = true, Data = result.ToString() };
                }
                else
                {
                    return new APIResult { State = true, Data = "" };
                }
            });
        }

        /// <summary>
        /// 获取IPAD注册结果
        /// </summary>
        public APIResult GetIPadRegistCode(string lockNo)
        {
            // iPad counterpart of GetMobilePosRegistCode, reading the key lockNo+"IPadcode" with
            // the same empty-Data behavior.
            return ExecuteCommand(() =>
            {
                var strSql = string.Format("select sys_var_value From t_sys_system where trim(sys_var_id)='{0}' and trim(sys_var_name)='IPadPostRegistCode'", EscapeSql(lockNo + "IPadcode"));
                var result = _dbHelper.ExecuteQueryAsSingle(strSql, CommandType.Text);
                if (result != null)
                {
                    return new APIResult { State = true, Data = result.ToString() };
                }
                else
                {
                    return new APIResult { State = true, Data = "" };
                }
            });
        }
        #endregion

        /// <summary>
        /// 获取iPad设备列表
        /// </summary>
        /// <returns>iPad设备列表</returns>
        public IList<MobileShop.Model.t_ipad_register_info> GetMobileDevices()
        {
            // Maps the proxy's device rows into local register models, and a null result gives an
            // empty list.
            var result = m_webSystemConfigSettingProxy.Select().Data;

            var list = new List<MobileShop.Model.t_ipad_register_info>();

            if (result != null)
            {
                result.ForEach(x =>
                {
                    DateTime dt;
                    // A lastDate that cannot be parsed leaves dt at DateTime.MinValue instead of
                    // failing the whole list.
                    DateTime.TryParse(x.lastDate, out dt);

                    list.Add(new MobileShop.Model.t_ipad_register_info
                    {
                        iPadUid = x.iPadUid,
                        iPadName = x.iPadName,
                        devType = x.devType,
                        operId = x.operId,
                        lastDate = dt,
                        hasRight = x.hasRight,
                        Remark = x.Remark
                    });
                });
            }
            return list;
        }

        /// <summary>
        /// 获取移动设备支付方式表
        /// </summary>
        public DataTable GetPayModelTable()
        {
            // Runs the proxy's pay-mode transfer first, then fetches all pay modes. Each row's
            // ch_validflag_pos is then overwritten from the cached configuration's PayModelTable
            // wherever the trimmed ch_paymodeno matches.
            try
            {
                TranfserPayModeData();
                var dt = m_webSystemConfigSettingProxy.Getallpaymode().Data;

                foreach (DataRow dr in dt.Rows)
                {
                    // Without a cached pay-mode table, the rows come back exactly as the proxy
                    // returned them.
                    if (MobileCofingContext.Current.MobileConfig.PayModelTable != null)
                    {
                        for (int i = 0; i < MobileCofingContext.Current.MobileConfig.PayModelTable.Rows.Count; i++)
                        {
                            // Every cached row is compared, so if several rows share a pay-mode
                            // number, the last match sets the flag.
                            if (dr["ch_paymodeno"].ToString().Trim() == MobileCofingContext.Current.MobileConfig.PayModelTable.Rows[i]["ch_paymodeno"].ToString().Trim())
                            {
                                dr["ch_validflag_pos"] = MobileCofingContext.Current.MobileConfig.PayModelTable.Rows[i]["ch_validflag_pos"];
                            }
                        }
                    }
                }
                return dt;
            }
            catch (Exception)
            {
                // Any exception in the transfer, the fetch or the merge gives an empty table
                // instead of an error.
                return new DataTable();
            }
        }


        /// <summary>
        /// 改变移动Pos支付方式状态，前提条件注册成功才能更改支付方式状态
        /// </summary>
        public bool UpdateMobilePosPayModeSate(string payNo, string isDo)
        {
            return true;
        }

        private void TranfserPayModeData()
        {
            // Called by GetPayModelTable before it reads the pay modes.
            m_webSystemConfigSettingProxy.TranfserPayModeData();
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal, for
            // example O'Neil becomes O''Neil. Null passes through, and string.Format then inserts
            // it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
