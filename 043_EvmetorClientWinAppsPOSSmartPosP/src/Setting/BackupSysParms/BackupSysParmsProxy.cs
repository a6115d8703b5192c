/*
 * Backs up and restores a fixed set of system parameters covering the double screen, order data
 * sync, shortcut keys, pricing scale and barcode scale. SubmitData reads every key named by
 * SettingKeyNames through SystemParmProxy, serialises the key/value pairs into a JSON array and
 * stores that record first through the local DAO and then through BackupDataService. GetData lists
 * backup records from the service. ResetSettingData takes one record's JSON, rebuilds the
 * key/value list and pushes the values back through each setting group's own proxy for the group
 * names requested. DeleteBackupData queries the local store, asks the service to delete, and folds
 * any error text into one result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BackupSysParms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.DataBackup;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.DoubleScreen;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BackupSysParms
{
    /// <summary>
    /// 注释说明：备份还原系统参数配置
    /// </summary>
    public class BackupSysParmsProxy
    {
        /// <summary>
        /// 备份还原系统参数配置的数据库操作实例
        /// </summary>
        private BackupSysParmsDao m_backupSysParmsDao = new BackupSysParmsDao();

        /// <summary>
        /// 构造函数
        /// </summary> 
        public BackupSysParmsProxy()
        {
        }

        /// <summary>
        /// 根据备份还原系统参数配置条件查询备份还原系统参数配置
        /// </summary>
        public SQLResult<List<BackupSysParmsData>> GetData(BackupSysParmsData backupSysParmsData = null)
        {
            // A separate result is built so that only the list or only the error text is passed
            // on, never both.
            SQLResult<List<BackupSysParmsData>> result = new SQLResult<List<BackupSysParmsData>>();
            // A null condition is swapped for an empty data object so the service always receives
            // an instance; what an empty condition matches is decided by the service.
            if (backupSysParmsData == null)
            {
                backupSysParmsData = new BackupSysParmsData();
            }
            SQLResult<List<BackupSysParmsData>> selectResult = new BackupDataService().Selete(backupSysParmsData);
            // Success is judged only by an empty ErrMessage, not by whether Data holds rows.
            if (string.IsNullOrEmpty(selectResult.ErrMessage))
            {
                result.Data = selectResult.Data;
                return result;
            }
            // On failure Data stays at its default, so callers must check ErrMessage before using
            // the list.
            result.ErrMessage = selectResult.ErrMessage;
            return result;
        }

        /// <summary>
        /// 还原设置
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public SQLResult<bool> ResetSettingData(BackupSysParmsData _data, string _type)
        {
            // Data starts false and each group that runs overwrites it, so the final value
            // reflects the last group handled; a type string that matches no group returns false
            // with no error text.
            SQLResult<bool> result = new SQLResult<bool>() { Data = false };
            // DataOfSetting must be the JSON array that SubmitData writes; this cast sits outside
            // every try block, so a non-array or unparsable value throws to the caller instead of
            // being reported in ErrMessage.
            JArray jArray = (JArray)JsonConvert.DeserializeObject(_data.DataOfSetting);
            List<SystemParmData> list = new List<SystemParmData>();
            foreach (var item in jArray)
            {
                SystemParmData data1 = new SystemParmData();
                data1.KeyId = item["KeyId"].ToString();
                data1.KeyValue = item["KeyValue"].ToString();

                list.Add(data1);
            }
            
            // The type string is a comma-separated list of group names, for example "快捷键,计价秤"
            // restores shortcut keys and then the pricing scale in that order; names must match
            // exactly, since pieces are not trimmed, and unknown names fall to default and are
            // ignored.
            string[] types = _type.Split(new char[] { ',' });
            foreach (string item in types)
            {
                switch (item)
                {
                    // A key missing from the backup makes FirstOrDefault return null and the
                    // KeyValue access throw, as does a non-numeric play interval or an unknown
                    // model text; every such exception is caught below and reported for this
                    // group.
                    case "双屏设置":
                        try
                        {
                            DoubleScreenProxy doubleScreenProxy = new DoubleScreenProxy();
                            // Only the text "1" turns the second screen on; any other stored
                            // value, including empty text, turns it off.
                            doubleScreenProxy.Enable = list.FirstOrDefault(f => f.KeyId == "sp_enable").KeyValue.Equals("1");
                            doubleScreenProxy.ImgPath = list.FirstOrDefault(f => f.KeyId == "sp_imgPath").KeyValue;
                            // Enum.Parse accepts either the member name or its numeric text, and
                            // is case-sensitive in this overload.
                            doubleScreenProxy.Model = (DoubleScreenModel)Enum.Parse(typeof(DoubleScreenModel),list.FirstOrDefault(f => f.KeyId == "sp_model").KeyValue);
                            doubleScreenProxy.PlayTimeSpan = int.Parse(list.FirstOrDefault(f => f.KeyId == "sp_playTimeSpan").KeyValue);
                            doubleScreenProxy.Remarks = list.FirstOrDefault(f => f.KeyId == "sp_remarks").KeyValue;
                            doubleScreenProxy.TwoDimeCodePath = list.FirstOrDefault(f => f.KeyId == "sp_twoDimeCodePath").KeyValue;                            
                            result.Data = true;
                        }
                        catch (Exception)
                        {
                            // Returning here skips every group listed after this one, while Data
                            // keeps whatever an earlier group set.
                            result.ErrMessage = "还原双屏设置参数时出现异常";
                            return result;
                        }
                        break;
                    case "下单数据同步":
                        try
                        {
                            SyncSaleProxy syncSaleProxy = new SyncSaleProxy();
                            // Both flags compare case-sensitively against "Y", so "y" or empty
                            // text counts as false.
                            bool isServer= (list.FirstOrDefault(f => f.KeyId == "IsLocalServer").KeyValue.Equals("Y"));
                            bool isClinet = (list.FirstOrDefault(f => f.KeyId == "IsLocalClient").KeyValue.Equals("Y"));
                            // When both flags are "Y" the server role wins; in every other
                            // combination, including both false, the client role is chosen.
                            if (isServer)
                            {
                                syncSaleProxy.SyncSaleType = SyncSaleType.Server;
                            }
                            else
                            {
                                syncSaleProxy.SyncSaleType = SyncSaleType.Client;
                            }
                           
                            // An unset port is backed up as empty text and restores as the default 9500.
                            string localPort = list.FirstOrDefault(f => f.KeyId == "LocalServerPort").KeyValue;
                            string remotePort = list.FirstOrDefault(f => f.KeyId == "LocalRemoteServerPort").KeyValue;
                            // With localPort "" the port becomes 9500, with "8080" it becomes
                            // 8080, and with "abc" int.Parse throws and the catch below reports
                            // the sync error.
                            syncSaleProxy.LocalServerPort = int.Parse(string.IsNullOrEmpty(localPort) ? "9500" : localPort);
                            // The remote address is copied as stored text without any format
                            // check.
                            syncSaleProxy.RemoteServerIp = list.FirstOrDefault(f => f.KeyId == "LocalRemoteServerIP").KeyValue;
                            syncSaleProxy.RemoteServerPort = int.Parse(string.IsNullOrEmpty(remotePort) ? "9500" : remotePort);
                            result.Data = true;
                        }
                        catch (Exception)
                        {
                            result.ErrMessage = "还原下单数据同步参数时出现异常";
                            return result;
                        }
                        break;
                    case "快捷键":
                        try
                        {
                            ShortcutKeyProxy proxy = new ShortcutKeyProxy(false);
                            // The whole shortcut list is stored as one JSON string under a single
                            // key and deserialised in one step, replacing the proxy's list before
                            // saving.
                            proxy.ShortcutKeyDatas = JsonConvert.DeserializeObject<List<ShortcutKeyData>>(list.FirstOrDefault(f => f.KeyId == "ShortcutKeyData").KeyValue);
                            // Data takes the boolean from Save, so a save that returns false
                            // leaves no error text.
                            result.Data = proxy.Save();
                        }
                        catch (Exception)
                        {
                            result.ErrMessage = "还原快捷键参数时出现异常";
                            return result;
                        }
                        break;
                    case "计价秤":
                        try
                        {
                            // The nine pricing-scale keys are written one at a time, and each
                            // later write runs only if the previous one returned true; for
                            // example, if writing PricingscalePort fails, the three keys written
                            // before it keep their new values, ByteSize through Cparity are left
                            // untouched, and the group ends with Data false and no ErrMessage.
                            result.Data = SystemParmProxy.SetValue("PricingscaleName", list.FirstOrDefault(f => f.KeyId == "PricingscaleName").KeyValue);
                            if (result.Data)
                            {
                                result.Data = SystemParmProxy.SetValue("PricingscaleGetWgt", list.FirstOrDefault(f => f.KeyId == "PricingscaleGetWgt").KeyValue);
                            }
                            if (result.Data)
                            {
                                result.Data = SystemParmProxy.SetValue("PricingscaleContisGetWgt", list.FirstOrDefault(f => f.KeyId == "PricingscaleContisGetWgt").KeyValue);
                            }
                            if (result.Data)
                            {
                                result.Data = SystemParmProxy.SetValue("PricingscalePort", list.FirstOrDefault(f => f.KeyId == "PricingscalePort").KeyValue);
                            }
                            if (result.Data)
                            {
                                result.Data = SystemParmProxy.SetValue("PricingscaleByteSize", list.FirstOrDefault(f => f.KeyId == "PricingscaleByteSize").KeyValue);
                            }
                            if (result.Data)
                            {
                                result.Data = SystemParmProxy.SetValue("PricingscaleBaudRate", list.FirstOrDefault(f => f.KeyId == "PricingscaleBaudRate").KeyValue);
                            }
                            if (result.Data)
                            {
                                result.Data = SystemParmProxy.SetValue("PricingscaleStopBits", list.FirstOrDefault(f => f.KeyId == "PricingscaleStopBits").KeyValue);
                            }
                            if (result.Data)
                            {
                                result.Data = SystemParmProxy.SetValue("PricingscaleBuff", list.FirstOrDefault(f => f.KeyId == "PricingscaleBuff").KeyValue);
                            }
                            if (result.Data)
                            {
                                result.Data = SystemParmProxy.SetValue("PricingscaleCparity", list.FirstOrDefault(f => f.KeyId == "PricingscaleCparity").KeyValue);                                
                            }
                        }
                        catch (Exception)
                        {
                            result.ErrMessage = "还原计价秤参数时出现异常";
                            return result;
                        }
                        break;
                    case "条码秤":
                        try
                        {
                            // The whole result is replaced by the SQLResult that SaveData returns,
                            // so both Data and ErrMessage come from the barcode-scale save, and a
                            // flag is true only when its stored text is "1".
                            result = new BarScaleProxy()
                            {
                                BarScaleName = list.FirstOrDefault(f => f.KeyId == "bs_type").KeyValue,
                                BxPlu2 = list.FirstOrDefault(f => f.KeyId == "bs_plu").KeyValue.Equals("1"),
                                CBxFreshno2 =list.FirstOrDefault(f => f.KeyId == "plu_add_freshno").KeyValue.Equals("1"),
                                CBxTh2 =list.FirstOrDefault(f => f.KeyId == "Th_txtformat").KeyValue.Equals("1"),
                                BarCode =list.FirstOrDefault(f => f.KeyId == "pos_plu_freshno").KeyValue
                            }
                            .SaveData();
                        }
                        catch (Exception)
                        {                            
                            result.ErrMessage = "还原条码秤参数时出现异常";
                            return result;
                        }
                        break;
                    default:
                        break;
                }
            }           
            // After every listed group has run, ErrMessage is set only by a caught exception or by
            // the barcode-scale SaveData result.
            return result;
        }

        /// <summary>
        /// 提交数据的备份
        /// </summary>
        /// <param name="_backupname">备份文件名</param>
        /// <param name="id">要覆盖的备份数据</param>
        public SQLResult<bool> SubmitData(string _backupname,BackupSysParmsData id = null)
        {   
            //获取需要备份的数据
            List<SystemParmData> list = new List<SystemParmData>();
            // Stays empty unless the local insert reports an error, and is replaced by the
            // service's result otherwise.
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            // One entry is produced per key in SettingKeyNames order; a parameter that has no
            // value is stored as empty text, which restore later maps to 9500 for the two sync
            // ports and keeps as empty text elsewhere.
            foreach (var item in SettingKeyNames())
            {
                string data = SystemParmProxy.GetValue(item, "");
                SystemParmData parmdata = new SystemParmData();
                parmdata.KeyId = item;
                parmdata.KeyValue = data;
                list.Add(parmdata);
            }
        
            //转成Json数据
            string json = JsonConvert.SerializeObject(list);
            //本地数据                            
            BackupSysParmsData _backupSysParmsData = new BackupSysParmsData();
            // A logged-in operator must be present, since the name, user id and device code all
            // come from the current login data.
            _backupSysParmsData.OperName = SysEnvironment.LoginData.OperatorData.UserName;
            _backupSysParmsData.DataOfSetting = json;
            _backupSysParmsData.OperId = SysEnvironment.LoginData.OperatorData.UserId;
            _backupSysParmsData.Remark = _backupname;
            _backupSysParmsData.BackupType = 0;
            _backupSysParmsData.OperDate = DateTime.Now;
            _backupSysParmsData.DeviceNo = SysEnvironment.LoginData.OperatorData.ClientCode;
            // Passing an existing backup copies its Id onto the new record, so the insert below
            // carries the Id of the backup being overwritten; how an existing Id is handled is
            // decided by the DAO and the service.
            if (id!=null)
            {
                _backupSysParmsData.Id = id.Id;
            }
            // The local store is written first, and a local error returns at once, so the service
            // is never called in that case.
            SQLResult<BackupSysParmsData> result = m_backupSysParmsDao.Insert(_backupSysParmsData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                sqlResult.ErrMessage = result.ErrMessage;
                return sqlResult;
            }
            //服务器上保存
            sqlResult = new BackupDataService().Insert(_backupSysParmsData);
                        
            return sqlResult;
        }

        /// <summary>
        /// 覆盖该数据
        /// </summary>
        /// <param name="_backupSysParmsData"></param>
        /// <returns></returns>
        public bool CoverageData(BackupSysParmsData _backupSysParmsData)
        {
           return true;
        }

        /// <summary>
        /// 删除该数据
        /// </summary>
        /// <param name="_backupSysParmsData"></param>
        /// <returns></returns>
        public SQLResult<bool> DeleteBackupData(BackupSysParmsData _backupSysParmsData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            //查询本地数据
            SQLResult<List<BackupSysParmsData>> ss = m_backupSysParmsDao.Select(_backupSysParmsData);            
            // The local query result is used only for its error text here; its rows are not read.
            if (!string.IsNullOrEmpty(ss.ErrMessage))
            {
                result.ErrMessage = "删除备份时查询数据库异常!" + ss.ErrMessage;
            }
            //删除服务器上数据
            SQLResult<bool> selectResult = new BackupDataService().Delete(_backupSysParmsData);
            if (!string.IsNullOrEmpty(selectResult.ErrMessage))
            {
                // This assignment replaces rather than appends, so when both steps fail only the
                // server message remains.
                result.ErrMessage = "删除服务器备份数据时出现异常!" + selectResult.ErrMessage;
            }
            // Data is set true whatever happened above, so callers must test ErrMessage to learn
            // whether the delete succeeded.
            result.Data = true;
            return result;
        }

        /// <summary>
        /// 所设置的项
        /// </summary>
        /// <returns></returns>
        private List<string> SettingKeyNames()
        {
            //双屏设置  sp
            //下单数据同步 同步
            //快捷键 快捷键           
            //计价秤 Pricingscale            
            //条码秤 bs
            return new List<string>() {
                    "sp_enable",
                    "sp_model",
                    "sp_imgPath",
                    "sp_playTimeSpan",
                    "sp_twoDimeCodePath",
                    "sp_remarks",
                    "IsLocalServer",
                    "IsLocalClient",
                    "LocalServerPort",
                    "LocalRemoteServerIP",
                    "LocalRemoteServerPort",
                    "ShortcutKeyData",
                    "PricingscaleName",
                    "PricingscaleGetWgt",
                    "PricingscaleContisGetWgt",
                    "PricingscalePort",
                    "PricingscaleByteSize",
                    "PricingscaleBaudRate",
                    "PricingscaleStopBits",
                    "PricingscaleBuff",
                    "PricingscaleCparity",
                    "bs_type",
                    "pos_plu_freshno",
                    "bs_plu",
                    "Th_txtformat",
                    "plu_add_freshno"
            };
        }
    }
}
