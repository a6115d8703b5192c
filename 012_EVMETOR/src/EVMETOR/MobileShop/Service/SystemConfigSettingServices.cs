/*
 * Stores and reads mobile point-of-sale settings in the database: a JSON configuration value,
 * registered tablet devices, each device's dish-series download choices, registration codes and
 * connection counts keyed by a lock number, and the payment modes offered to mobile terminals.
 * Queries are built as SQL text with string.Format, string values go through EscapeSql, and all
 * database work runs through the one _dbHelper created for each instance. Device edits reload
 * MobileShopContext.Current.RegistedDevices after the write so the in-memory list follows the
 * table. Connection counts are saved Base64-encoded and read back by GetConnectionCount, and
 * registration rows are replaced by deleting them before inserting. GetPayModelTable rebuilds the
 * mobile payment-mode table through TranfserPayModeData before reading it, then overlays flags
 * from the loaded mobile configuration.
 */
using System;
using MobileShop.Model;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.Core.Data;
using System.Data;
using System.Data.Common;
using Newtonsoft.Json;
using EVMETOR.MobileShop.Model;
using EVMETOR.MobileShop.Common;
using EVMETOR.Core;
using System.Web;
using EVMETOR.SelviRio;
using EVMETOR.Middleware;
using EVMETOR.MobileShop;
using Logger = EVMETOR.Middleware.Logger;
using MobileConfig = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileDeviceConfig;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// Service behind ISystemConfigSetting for the mobile shop product; it keeps no state beyond
    /// the database helper, so each call reads or writes the tables directly.
    /// </summary>
    [ProductFlag(ProductCodes.Mobile_Shop)]
    public class SystemConfigSettingServices : ISystemConfigSetting
    {
        /// <summary>
        /// Created by the factory when the instance is built; every query and statement in this
        /// class goes through this one helper.
        /// </summary>
        protected IDatabaseHelper _dbHelper = DataProviderFactory.CreateDataProvider();

        public SystemConfigSettingServices()
        {
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null, and string.Format then renders it as an empty
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes a fixed entry to the mobile shop log; the value argument is not used.
        /// </summary>
        public void Test(string value)
        {
            EVMETOR.Middleware.Logger.WriteMobileShopLog("我是来测试的", null);
        }

        /// <summary>
        /// 获取移动POS系统的配置信息
        /// </summary>
        public string GetConfigInfo()
        {
            // Only the row named mobileShopConfig holds the configuration; SaveConfig writes the
            // same name.
            string sql = "select sys_var_value From t_sys_mobile_shop_config where sys_var_name='mobileShopConfig'";

            object obj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, null);
            string config = string.Empty;

            // A null result, or one that renders as an empty string, leaves config empty, which
            // selects the default below.
            if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
            {
                config = obj.ToString();
            }

            if (!string.IsNullOrEmpty(config))
            {
                return config;
            }
            else
            {
                // With no stored value, callers still get valid JSON: the serialized defaults of a
                // new MobileDeviceConfig.
                return JsonConvert.SerializeObject(new MobileConfig());
            }
        }

        /// <summary>
        /// 保存移动POS系统的配置信息
        /// </summary>
        public APIResult SaveConfig(string config)
        {
            // The result starts as success and is replaced only if a statement throws.
            APIResult result = new APIResult() { State = true, Msg = "保存成功,重启系统后生效！" };

            string sql;

            try
            {
                // The old row is deleted first so the table never holds two configuration rows;
                // this delete runs even when the new config is empty.
                sql = string.Format(@"delete From t_sys_mobile_shop_config where sys_var_name='mobileShopConfig'");
                _dbHelper.ExecuteNonQuery(sql, CommandType.Text, null);

                // An empty config leaves no row behind, so GetConfigInfo will then return the
                // default configuration.
                if (!string.IsNullOrEmpty(config))
                {
                    // The JSON is escaped before it is embedded, and dt_date records the save time
                    // in yyyy-MM-dd HH:mm:ss form.
                    sql = string.Format(@"insert into t_sys_mobile_shop_config(sys_var_name,sys_var_value,sys_var_desc,dt_date)values('mobileShopConfig','{0}','美食家移动POS配置','{1}')", EscapeSql(config), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    _dbHelper.ExecuteNonQuery(sql, CommandType.Text, null);
                }
            }
            catch (Exception ex)
            {
                // The message appends the whole exception text, stack trace included, because ex
                // is concatenated rather than ex.Message.
                result = new APIResult() { State = false, Msg = "保存失败," + ex };

                EVMETOR.Middleware.Logger.WriteMobileShopLog("保存参数设置", ex);
            }

            return result;
        }

        /// <summary>
        /// 删除IPad注册信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public APIResult DeleteIpadInfo(string info)
        {
            // The JSON is expected to carry at least DeviceId; only that field is used to pick the
            // row to delete.
            DriveInfo driveInfo = JsonConvert.DeserializeObject<DriveInfo>(info);

            APIResult result = new APIResult() { State = true, Msg = "删除成功" };
 

            // Every row with this ipaduid is removed.
            _dbHelper.ExecuteNonQuery(string.Format("delete from  t_ipad_register_info where ipaduid='{0}'", EscapeSql(driveInfo.DeviceId)));
            //刷新 MobileShopContext.Current.RegistedDevices 数据集;
            MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();

            // Always reports success; only an exception from the delete or the reload stops this
            // return.
            return result;
        }
        /// <summary>
        /// 是否启用IPad
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="enableValue"></param>
        /// <returns></returns>
        public APIResult EnableDevice(string deviceId, string enableValue)
        {
            APIResult result = new APIResult() { State = true, Msg = "操作成功" };

            // hasright is written exactly as given in enableValue, with no check of the value, and
            // the cached device list is reloaded afterwards.
            _dbHelper.ExecuteNonQuery(string.Format("update  t_ipad_register_info  set hasright='{1}'   where ipaduid='{0}'", EscapeSql(deviceId), EscapeSql(enableValue)));
            //刷新 MobileShopContext.Current.RegistedDevices 数据集;
            MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();

            return result;
        }
        /// <summary>
        /// 修改设备的备注
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public APIResult UpdateIpadInfo(string info)
        {
            // DeviceId selects the row and Remark supplies the new text; a missing Remark renders
            // as an empty string.
            DriveInfo driveInfo = JsonConvert.DeserializeObject<DriveInfo>(info);

            APIResult result = new APIResult() { State = true, Msg = "操作成功" };


            // Only the remark column changes; the device list is then reloaded so the cached copy
            // shows the new text.
            _dbHelper.ExecuteNonQuery(string.Format("update  t_ipad_register_info  set remark='{1}'   where ipaduid='{0}'", EscapeSql(driveInfo.DeviceId), EscapeSql(driveInfo.Remark)));
            //刷新 MobileShopContext.Current.RegistedDevices 数据集;
            MobileShopContext.Current.RegistedDevices = MobileShopContext.Current.GetMobileDevices();

            return result;
        }

        /// <summary>
        /// 检查注册
        /// </summary>
        /// <param name="type"></param>
        /// <param name="strRegPad"></param>
        /// <param name="lockSerialNo"></param>
        /// <returns></returns>
        public APIResult CheckRegCode(int type, string strRegPad, string lockSerialNo)
        {
            try
            {
                int regNum = 0;
                // The registration check is delegated to ServerApi, which fills regNum through the
                // out parameter; regNum is returned in Data alongside the pass or fail state.
                bool checkState =ServerApi.checkRegCode(type, strRegPad, lockSerialNo, out regNum);

                return new APIResult { State = checkState, Data = regNum };

            }
            catch(Exception ex)
            {
                // Any exception from the check becomes a failed result carrying only the exception
                // message.
                APIResult result = new APIResult() { State = false, Msg = ex.Message};

                return result;
            }
        }
        /// <summary>
        /// 获得下载菜品系数据
        /// </summary>
        /// <param name="displayMode"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public List<DishSeriesModel> GetDownloadDishSeries(DishSeriesDisplayMode displayMode, string deviceId)
        {
            // A blank or whitespace deviceId is rejected before any SQL is built.
            if (string.IsNullOrWhiteSpace(deviceId)) throw new ArgumentException("参数:deviceId不正确");

            string strSql = string.Empty;

            if (displayMode == DishSeriesDisplayMode.Custom)
            {
                // Custom mode lists every row of t_ipad_dish_series; the left join on this
                // device's intType 1 rows sets Choosed to 1 where the device has a download row
                // and 0 otherwise.
                strSql = string.Format(@"select a.ch_seriesno as No,a.vch_seriesname as Name, (case when b.ipadUId is null or ltrim(b.ipadUId) = '' then 0 else 1 end) as Choosed 
                    from t_ipad_dish_series a left join t_ipad_down_detail b on b.ch_seriesno = a.ch_seriesno and b.ipadUId = '{0}' and b.intType = 1 ", EscapeSql(deviceId));
            }
            else if (displayMode == DishSeriesDisplayMode.Original)
            {
                // Original mode does the same over selrofen_bt_dish_series against intType 0 rows,
                // trimming both series numbers so padded values still match.
                strSql = string.Format(@"select selrofen_bt_dish_series.ch_seriesno as No,selrofen_bt_dish_series.vch_seriesname as Name
                    , case when t_ipad_down_detail.ipadUId is null or ltrim(t_ipad_down_detail.ipadUId) = '' then 0 else 1 end as Choosed 
                    from selrofen_bt_dish_series left join t_ipad_down_detail on trim(t_ipad_down_detail.ch_seriesno) = trim(selrofen_bt_dish_series.ch_seriesno)
                    and t_ipad_down_detail.ipadUId = '{0}' and t_ipad_down_detail.intType = 0", EscapeSql(deviceId));
            }
            else if (displayMode == DishSeriesDisplayMode.Cookbook)
            {
                // Cookbook mode keeps at most one series number for the device in an intType 2
                // row, and that number is an index into GlobalVar.BookNames.
                strSql = string.Format(@"select ch_seriesno from t_ipad_down_detail where iPadUId = '{0}' and intType = 2", EscapeSql(deviceId));
                object obj = _dbHelper.ExecuteQueryAsSingle(strSql, CommandType.Text, new DbParameter[]{ });

                string chSeriesNo = string.Empty;
                // Both null and DBNull leave chSeriesNo empty, so no book is marked as chosen.
                if (!object.Equals(obj, null) && !object.Equals(obj, DBNull.Value))
                {
                    chSeriesNo = obj.ToString().Trim();
                }

                List<DishSeriesModel> list = new List<DishSeriesModel>();
                // Builds one entry per book name, with its index as No; e.g. a stored value of 2
                // marks the entry with No "2", the third book, as chosen.
                for (int i = 0; i < GlobalVar.BookNames.Length; i++)
                {
                    DishSeriesModel model = new DishSeriesModel();
                    model.No = i.ToString();
                    model.Name = GlobalVar.BookNames[i];
                    model.Choosed = chSeriesNo.Equals(model.No);
                    list.Add(model);
                }
                return list;
            }

            // The column aliases No, Name and Choosed are what the ToList mapping uses to fill
            // DishSeriesModel properties.
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, new DbParameter[] { });
            IList<DishSeriesModel> modelList = dt.ToList<DishSeriesModel>();

            return modelList.ToList();
        }
        /// <summary>
        /// 设置设备下载的菜品系信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="displayMode"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool SetDeviceDownloadDishSeries(IList<DishSeriesModel> list, DishSeriesDisplayMode displayMode, string deviceId)
        {
            // Both arguments are checked before any statement is queued.
            if (string.IsNullOrWhiteSpace(deviceId)) throw new ArgumentException("参数:deviceId不正确");
            if (list == null) throw new ArgumentException("参数:list不正确");
            // Only chosen entries are kept, so an empty or all-unchosen list leaves just the
            // delete to run.
            list = list.Where(x => x.Choosed).ToList();

            Dictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            // All of the device's download rows are deleted, whatever their intType, so a device
            // keeps only the mode being saved now; LoadDeviceDisplayedDishSeries depends on this.
            sqls.Add(string.Format(@"delete from t_ipad_down_detail where iPadUid = '{0}'", EscapeSql(deviceId)), null);

            foreach (DishSeriesModel model in list)
            {
                if (model.Choosed)
                {
                    // Statements are dictionary keys, so two chosen entries with the same No would
                    // build the same key and Add would throw ArgumentException; intType holds the
                    // integer value of displayMode.
                    sqls.Add(string.Format(@"insert into t_ipad_down_detail(iPadUid, ch_seriesno, intType) values('{0}', '{1}', {2})", EscapeSql(deviceId), EscapeSql(model.No), Convert.ToInt32(displayMode).ToString()), null);
                    // Cookbook mode keeps one book, so only the first chosen entry is inserted.
                    if (displayMode == DishSeriesDisplayMode.Cookbook) break;
                }
            }

            // The queued statements are handed to the helper together, and its boolean result is
            // returned as is.
            return _dbHelper.ExecuteNonQuery(sqls);
        }

        /// <summary>
        /// 加载设备显示的菜品系信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public IList<DishSeriesModel> LoadDeviceDisplayedDishSeries(string deviceId)
        {
            string strSql = string.Empty;

            // Reads the intType of any one of the device's rows; since saving clears the device's
            // rows first, all of them share the same mode.
            strSql = string.Format(@"select  intType from t_ipad_down_detail where iPadUid = '{0}' limit 1", EscapeSql(deviceId));
            int displayMode = _dbHelper.ExecuteQueryAsSingle(strSql, CommandType.Text, new DbParameter[]{ }).TryInt();

            if (displayMode == (int)DishSeriesDisplayMode.Custom)
            {
                // Custom mode returns only the series this device chose, matched on trimmed series
                // numbers; no order is requested.
                strSql = string.Format(@"select trim(a.ch_seriesno) as No,a.vch_seriesname as Name from t_ipad_dish_series a join t_ipad_down_detail b on trim(b.ch_seriesno) = trim(a.ch_seriesno) and b.ipadUId = '{0}' and b.intType = 1 ", EscapeSql(deviceId));
            }
            else if (displayMode == (int)DishSeriesDisplayMode.Original)
            {
                // Original mode returns the chosen series from the base series table, ordered by
                // series number.
                strSql = string.Format(@"select trim(a.ch_seriesno) as No,a.vch_seriesname as Name from  t_ipad_down_detail b join selrofen_bt_dish_series a on trim(a.ch_seriesno) = trim(b.ch_seriesno) 
                    where b.iPadUid = '{0}' and b.intType = 0 order by a.ch_seriesno ", EscapeSql(deviceId));
            }
            else if (displayMode == (int)DishSeriesDisplayMode.Cookbook)
            {
                // In cookbook mode the stored series number is a book index.
                strSql = string.Format(@"select ch_seriesno from t_ipad_down_detail where iPadUId = '{0}' and intType ={1} ", EscapeSql(deviceId), displayMode.ToString());
                object obj = _dbHelper.ExecuteQueryAsSingle(strSql, CommandType.Text, new DbParameter[]{ });
                // No row gives an empty list rather than an error.
                if (obj == null) return new List<DishSeriesModel>();

                string chSeriesNo = obj.ToString().Trim();
                // The trimmed value is parsed and used as an index into GlobalVar.BookNames; e.g.
                // "1" yields the name at BookNames[1], and No keeps the text as stored.
                int bookId = Convert.ToInt32(chSeriesNo);
                List<DishSeriesModel> list = new List<DishSeriesModel>();

                DishSeriesModel model = new DishSeriesModel();
                model.No = chSeriesNo;
                model.Name = GlobalVar.BookNames[bookId];

                list.Add(model);
                return list;

            }
            // Mapping follows the No and Name aliases; Choosed keeps its default because these
            // queries do not select it.
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, new DbParameter[] { });
            IList<DishSeriesModel> modelList = dt.ToList<DishSeriesModel>();

            return modelList;
        }

        /// <summary>
        /// 保存IPad的连接数
        /// </summary>
        /// <param name="regIPadQty"></param>
        /// <param name="strRegPad"></param>
        /// <param name="lockNo"></param>
        /// <returns></returns>
        public APIResult SaveIPadConnectionCount(int regIPadQty, string strRegPad, string lockNo)
        {
            try
            {
                // The count is stored as the Base64 of its decimal text in UTF-8, e.g. 12 becomes
                // "12" and then "MTI="; GetConnectionCount reverses this for the POS count.
                byte[] bytesConnection = System.Text.Encoding.UTF8.GetBytes(regIPadQty.ToString());
                // Tablet rows are keyed by the lock number plus a suffix, e.g. lock L1 gives the
                // ids L1IPad and L1IPadcode; both are deleted first so a save replaces them rather
                // than adding duplicates.
                string sql = string.Format(@"delete from t_sys_system where trim(sys_var_id)='{0}' ; delete from t_sys_system where trim(sys_var_id)='{1}'; ",
                    EscapeSql(lockNo + "IPad"), EscapeSql(lockNo + "IPadcode"));
                sql += string.Format(@"INSERT  INTO t_sys_system(sys_var_id, sys_var_name, sys_var_value, sys_var_desc) VALUES('{0}', '{1}', '{2}', '{3}'); ",
                     EscapeSql(lockNo + "IPad"), "IPadPostConnection", Convert.ToBase64String(bytesConnection), "IPad连接数");
                sql += string.Format(@"INSERT  INTO t_sys_system(sys_var_id, sys_var_name, sys_var_value, sys_var_desc) VALUES('{0}', '{1}', '{2}', '{3}');",
                      EscapeSql(lockNo + "IPadcode"), "IPadPostRegistCode", EscapeSql(strRegPad), "IPad注册码");

                // The deletes and both inserts go to the database as one multi-statement command.
                _dbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, null);
                return new APIResult() { State = true, Msg = "操作成功" };
            }
            catch (Exception ex)
            {
                // Any failure is reported as a failed result carrying the exception message.
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 获取明加连接数
        /// </summary>
        /// <returns></returns>
        public int GetConnectionCount()
        {
            // The lock number comes from the current context, not from a parameter, and the query
            // reads only the MobilePostConnection row written by SaveSystemConnectionCount.
            string lockNo = MobileShopContext.Current.LockNo;
            string sql = string.Format("select sys_var_value From t_sys_system where trim(sys_var_id)='{0}' and trim(sys_var_name)='MobilePostConnection'", EscapeSql(lockNo));
            object regCount = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, null);
            string count = "";
            if (regCount != null && !string.IsNullOrEmpty(regCount.ToString()))
            {
                count = regCount.ToString();
            }
            // A missing or empty value counts as zero connections.
            if (count == "")
            {
                return 0;
            }

            // Reverses the saved encoding, e.g. "MTI=" decodes to the text "12", which becomes 12.
            byte[] retStr = Convert.FromBase64String(count);
            string returnVal1 = System.Text.Encoding.UTF8.GetString(retStr);

            return Convert.ToInt32(returnVal1);
        }

        /// <summary>
        /// 保存系统的连接数
        /// </summary>
        /// <param name="regQty"></param>
        /// <param name="strRegPhone"></param>
        /// <param name="lockNo"></param>
        /// <returns></returns>
        public APIResult SaveSystemConnectionCount(int regQty, string strRegPhone, string lockNo)
        {
            try
            {
                byte[] bytesConnection = System.Text.Encoding.UTF8.GetBytes(regQty.ToString());
                // POS rows use the bare lock number for the count and the lock number plus "code"
                // for the registration code, e.g. L1 and L1code; both are deleted before the new
                // pair is inserted.
                string sql = string.Format(@"delete from t_sys_system where trim(sys_var_id)='{0}' ; delete from t_sys_system where trim(sys_var_id)='{1}'; ", 
                    EscapeSql(lockNo), EscapeSql(lockNo + "code"));
                // The count is Base64-encoded the same way as in SaveIPadConnectionCount.
                sql += string.Format(@"INSERT  INTO t_sys_system(sys_var_id, sys_var_name, sys_var_value, sys_var_desc) VALUES('{0}', '{1}', '{2}', '{3}'); ", 
                    EscapeSql(lockNo), "MobilePostConnection", Convert.ToBase64String(bytesConnection), "移动Pos连接数");
                sql += string.Format(@"INSERT  INTO t_sys_system(sys_var_id, sys_var_name, sys_var_value, sys_var_desc) VALUES('{0}', '{1}', '{2}', '{3}');", 
                    EscapeSql(lockNo + "code"), "MobilePostRegistCode", EscapeSql(strRegPhone), "移动Pos注册码");

                // Runs the deletes and both inserts as one command text.
                _dbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, null);
                return new APIResult() { State = true, Msg = "操作成功" };

            }
            catch (Exception ex)
            {
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }
        /// <summary>
        /// 删除PosPos端的注册信息
        /// </summary>
        /// <param name="lockNo"></param>
        /// <returns></returns>
        public APIResult DeletePosRegist(string lockNo)
        {
            // Removes the same two ids that SaveSystemConnectionCount writes, so the POS count and
            // code go together.
            string sql = string.Format(@"delete from t_sys_system where trim(sys_var_id)='{0}' ; delete from t_sys_system where trim(sys_var_id)='{1}'; ", 
                EscapeSql(lockNo), EscapeSql(lockNo + "code"));
            _dbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, null);
            // Reports success after the command returns, whether or not any rows existed.
            return new APIResult() { State = true, Msg = "删除成功" };
        }
        /// <summary>
        /// 删除IPad端的注册信息
        /// </summary>
        /// <param name="lockNo"></param>
        /// <returns></returns>
        public APIResult DeleteIPadRegist(string lockNo)
        {
            // Removes the two tablet ids that SaveIPadConnectionCount writes.
            string sql = string.Format(@"delete from t_sys_system where trim(sys_var_id)='{0}' ; delete from t_sys_system where trim(sys_var_id)='{1}'; ",
                EscapeSql(lockNo + "IPad"), EscapeSql(lockNo + "IPadcode"));
            _dbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, null);
            return new APIResult() { State = true, Msg = "删除成功" };
        }
        /// <summary>
        /// 获取加密锁的注册信息（0：加密Id  1：授权码）
        /// </summary>
        /// <returns></returns>
        public List<string> DoGetLockInfo()
        {
            string lockSerialNum = "";
            string softChipList = "";
            Logger.LockInfo("移动POS 3.0 调用加密锁接口");
            // ServerApi fills both values through out parameters, and the lock number is logged
            // before the list is built.
            ServerApi.doGetLockInfo(out lockSerialNum, out softChipList);

            Logger.LockInfo("移动POS 3.0 调用加密锁接口返回的锁号信息：" + lockSerialNum);
            return new List<string>() { lockSerialNum, softChipList };
        }
        /// <summary>
        /// 获取Pos端已有的注册码
        /// </summary>
        /// <param name="lockNo"></param>
        /// <returns></returns>
        public APIResult GetMobilePosRegistCode(string lockNo)
        {
            // Looks up the id lockNo + "code" written by SaveSystemConnectionCount.
            string sql = string.Format("select sys_var_value From t_sys_system where trim(sys_var_id)='{0}' and trim(sys_var_name)='MobilePostRegistCode'", EscapeSql(lockNo + "code"));
            object obj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, null);
            if (obj != null)
            {
                return new APIResult() { State = true, Data = obj.ToString() };
            }
            else
            {
                // A missing row still reports success with an empty string, so callers cannot tell
                // a missing code from a blank one.
                return new APIResult() { State = true, Data = "" };
            }
        }
        /// <summary>
        /// 获取Pos端已有的IPad端注册码
        /// </summary>
        /// <param name="lockNo"></param>
        /// <returns></returns>
        public APIResult GetIPadRegistCode(string lockNo)
        {
            // Looks up the id lockNo + "IPadcode" written by SaveIPadConnectionCount, and returns
            // an empty string when there is no row.
            string sql = string.Format("select sys_var_value From t_sys_system where trim(sys_var_id)='{0}' and trim(sys_var_name)='IPadPostRegistCode'", EscapeSql(lockNo + "IPadcode"));
            object obj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, null);
            if (obj != null)
            {
                return new APIResult() { State = true, Data = obj.ToString() };
            }
            else
            {
                return new APIResult() { State = true, Data = "" };
            }
        }

        /// <summary>
        /// Loads every registered device row, mapped by column name onto t_ipad_register_info.
        /// </summary>
        public IList<t_ipad_register_info> GetMobileDevices()
        {
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable("SELECT * FROM t_ipad_register_info ", CommandType.Text, new DbParameter[]{ });
            IList<t_ipad_register_info> modelList = dt.ToList<t_ipad_register_info>();

            return modelList;
        }

        /// <summary>
        /// 获取支付方式数据模型
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayModelTable()
        {
            try
            {
                // The mobile payment-mode table is rebuilt from the main payment-mode table before
                // every read, so this read also writes.
                TranfserPayModeData();
                // The POS flag is turned into 1 or 0, with a null flag counted as 0, and the
                // listed payment-mode codes are left out of the result.
                string sql = string.Format(@"
                            select  ch_paymodeno,
                                    vch_paymode,
                                    ch_member,
                                    case when coalesce(ch_validflag_pos,'N') = 'Y' then 1
                                        else 0 
                                    end as ch_validflag_pos 
                            From selrofen_bt_mobilePos_paymode 
                            where ch_paymodeno not in('01','Z1','89','90','91','ZZ','YY','UF','Z4','XX','FA','WW','Z3','02','WD','ZN','Z7','DZ','DQ', 'ZA','ZW')");
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);

                // For each row, a matching code in the configuration's PayModelTable overrides the
                // flag; codes are compared after trimming, and rows without a match keep the
                // database value.
                foreach (DataRow row in dt.Rows)
                {
                    if (MobileCofingContext.Current.MobileConfig.PayModelTable != null)
                    {
                        for (int i = 0; i < MobileCofingContext.Current.MobileConfig.PayModelTable.Rows.Count; i++)
                        {
                            if (row["ch_paymodeno"].ToString().Trim() == MobileCofingContext.Current.MobileConfig.PayModelTable.Rows[i]["ch_paymodeno"].ToString().Trim())
                            {
                                row["ch_validflag_pos"] = MobileCofingContext.Current.MobileConfig.PayModelTable.Rows[i]["ch_validflag_pos"];
                            }
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Any failure is logged and yields an empty table rather than an exception.
                EVMETOR.Middleware.Logger.WriteMobileShopLog("获取支付方式", ex);
                return new DataTable();
            }
        }

        /// <summary>
        /// 更改移动POS的支付方式
        /// </summary>
        /// <param name="payNo"></param>
        /// <param name="isDo"></param>
        /// <returns></returns>
        public bool UpdateMobilePosPayModeSate(string payNo, string isDo)
        {
            // Both the POS flag and the general valid flag get the same value, matched on the
            // trimmed code.
            int count = _dbHelper.ExecuteNonQuery(string.Format("update selrofen_bt_mobilePos_paymode set ch_validflag_pos='{1}',ch_validflag='{1}' where trim(ch_paymodeno)='{0}'", EscapeSql(payNo), EscapeSql(isDo)));
            // True only when at least one row was updated.
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 旧的支付方式表转移到新表
        /// </summary>
        private void TranfserPayModeData()
        {
            // Snapshots rows enabled for both flags, or disabled for POS, before the table is
            // cleared, so their state can be restored afterwards.
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable("select *from selrofen_bt_mobilePos_paymode where (trim(ch_validflag_pos)='Y' and trim(ch_validflag)='Y') or trim(ch_validflag_pos)='N'", CommandType.Text, null);
            // Empties the mobile table so the insert below rebuilds it in full.
            _dbHelper.ExecuteNonQuery("delete from selrofen_bt_mobilePos_paymode", CommandType.Text, null);
            // AND binds tighter than OR, so this copies valid rows not already present, plus every
            // row whose code is in the listed set whatever its valid flag.
            string sql = string.Format(@"insert into selrofen_bt_mobilePos_paymode(ch_paymodeno,vch_paymode, ch_type, num_rate,ch_shortcut,num_maxface,ch_pointflag,ch_check,ch_ticketno,ch_validflag,
                                       ch_hang,ch_member,ch_bus,ch_incomeflag ,ch_ctrl,ch_free , ch_receivedflag ,ch_validflag_pos)
                                       select ch_paymodeno,vch_paymode, ch_type, num_rate, ch_shortcut,num_maxface,ch_pointflag,ch_check,ch_ticketno,ch_validflag,
                                       ch_hang,ch_member,ch_bus,ch_incomeflag ,ch_ctrl,ch_free ,ch_receivedflag ,ch_validflag_pos From selrofen_bt_paymode as a 
                                       where not exists(select ch_paymodeno From selrofen_bt_mobilePos_paymode where trim(ch_paymodeno)=trim(a.ch_paymodeno)) and trim(a.ch_validflag)='Y' or trim(ch_paymodeno) in('WP','DZ','UU','WW','Z3')");
            _dbHelper.ExecuteNonQuery(sql, CommandType.Text, null);
            // Reapplies each snapshot flag; because the update sets both flags, a row saved with
            // POS flag N ends up with ch_validflag N as well.
            foreach (DataRow row in dt.Rows)
            {
                UpdateMobilePosPayModeSate(row["ch_paymodeno"].ToString().Trim(), row["ch_validflag_pos"].ToString().Trim());
            }
           
        }
    }
}
