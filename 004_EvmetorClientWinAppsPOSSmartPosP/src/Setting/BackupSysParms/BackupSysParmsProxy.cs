/*
 * Backs up and restores a fixed set of POS system parameters. SubmitData reads every key from
 * SettingKeyNames through SystemParmProxy, serializes the key/value pairs to JSON and stores the
 * record locally and then through BackupDataService. GetData lists backup records from the
 * service, and ResetSettingData turns one record's JSON back into pairs and applies the groups
 * named in a comma-separated string. DeleteBackupData queries the local store and then deletes
 * through the service. Restoring depends on the key names written by SubmitData.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.SyncSale;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.DataBackup;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.BackupSysParms;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.BackupSysParms
{
	/// <summary>
	/// 系统参数备份的业务逻辑类
	/// </summary>
	public class BackupSysParmsProxy
	{
		/// <summary>
		/// Local data-access object for backup records; SubmitData inserts into it before calling
		/// the service, and DeleteBackupData queries it.
		/// </summary>
		private BackupSysParmsDao	m_backupSysParmsDao		= new BackupSysParmsDao();

		/// <summary>
		/// 构造函数
		/// </summary>
		public BackupSysParmsProxy()
		{
		}

		/// <summary>
		/// 获取数据
		/// </summary>
		public SQLResult<List<BackupSysParmsData>> GetData(BackupSysParmsData backupSysParmsData = null)
		{
			// On success only Data is set and on failure only ErrMessage, so callers tell the two
			// apart by an empty ErrMessage.
			SQLResult<List<BackupSysParmsData>> backupRelust = new SQLResult<List<BackupSysParmsData>>();
          
           // A null filter is replaced by a new, default BackupSysParmsData so the service always
           // receives an object.
           if (backupSysParmsData == null)
           {
               backupSysParmsData = new BackupSysParmsData();
           }
            var r = new BackupDataService().Selete(backupSysParmsData);
            if (string.IsNullOrEmpty(r.ErrMessage))
            {
                backupRelust.Data = r.Data;
                return backupRelust;
            }
            else
            {
                backupRelust.ErrMessage = r.ErrMessage;
                return backupRelust;
            }
       }


		/// <summary>
		/// 还原设置
		/// </summary>
		/// <param name="_data"></param>
		/// <param name="_type"></param>
		public SQLResult<bool> ResetSettingData(BackupSysParmsData _data, string _type)
		{
			// Data starts false, and each group that runs overwrites it, so it ends up holding the
			// outcome of the last group processed.
			var returnMsg = new SQLResult<bool>() { Data = false };

			// DataOfSetting must be a JSON array, as SubmitData writes it; any other JSON fails
			// the cast, and a null _data fails here, both outside any try block.
			var backupData = JsonConvert.DeserializeObject(_data.DataOfSetting);
			JArray jArrayBack = (JArray)backupData;

			List<SystemParmData> settingData = new List<SystemParmData>();

			foreach (var h in jArrayBack)
			{
				SystemParmData Sysparm = new SystemParmData();
				// An element without KeyId or KeyValue yields a null token, and ToString then
				// throws.
				Sysparm.KeyId = h["KeyId"].ToString();
				Sysparm.KeyValue = h["KeyValue"].ToString();

				settingData.Add(Sysparm);
			}

			// Groups run in the order given, for example "双屏设置,快捷键" restores the double screen and
			// then the shortcut keys. Names are not trimmed, so " 快捷键" matches no case and is
			// skipped, as is any unknown name.
			foreach (string str in _type.Split(','))
			{
				switch (str)
				{
					case "双屏设置":
						try
						{
							var doubleScreenProxy = new DoubleScreenProxy();

							// A key missing from the backup makes FirstOrDefault return null, so
							// reading KeyValue throws and is caught below. sp_enable is true only
							// for "1", and sp_model must be a DoubleScreenModel name or number, or
							// Enum.Parse throws.
							doubleScreenProxy.Enable = settingData.FirstOrDefault(f => f.KeyId == "sp_enable").KeyValue.Equals("1");
							doubleScreenProxy.ImgPath = settingData.FirstOrDefault(f => f.KeyId == "sp_imgPath").KeyValue;
							doubleScreenProxy.Model = (DoubleScreenModel)Enum.Parse(typeof(DoubleScreenModel), settingData.FirstOrDefault(f => f.KeyId == "sp_model").KeyValue);
							doubleScreenProxy.PlayTimeSpan = int.Parse(settingData.FirstOrDefault(f => f.KeyId == "sp_playTimeSpan").KeyValue);
							doubleScreenProxy.Remarks = settingData.FirstOrDefault(f => f.KeyId == "sp_remarks").KeyValue;
							doubleScreenProxy.TwoDimeCodePath = settingData.FirstOrDefault(f => f.KeyId == "sp_twoDimeCodePath").KeyValue;

							returnMsg.Data = true;
						}
						catch (Exception ex)
						{
							// Any exception returns at once, so groups later in _type are not
							// processed, while groups already restored keep their changes.
							returnMsg.ErrMessage = "还原双屏设置参数时出现异常";
							return returnMsg;
						}

						break;
					case "下单数据同步":
						try
						{
							var syncSaleProxy = new SyncSaleProxy();

							// Only the value "Y" counts as set, and only IsLocalServer decides
							// between the Server and Client sync types.
							var IsLocalServer = settingData.FirstOrDefault(f => f.KeyId == "IsLocalServer").KeyValue.Equals("Y");
							var IsLocalClient = settingData.FirstOrDefault(f => f.KeyId == "IsLocalClient").KeyValue.Equals("Y");

							if (IsLocalServer)
							{
								syncSaleProxy.SyncSaleType = SyncSaleType.Server;
							}
							else
							{
								syncSaleProxy.SyncSaleType = SyncSaleType.Client; ;
							}
							// An unset port is backed up as empty text and restores as the default 9500.
							string localPort = settingData.FirstOrDefault(f => f.KeyId == "LocalServerPort").KeyValue;
							string remotePort = settingData.FirstOrDefault(f => f.KeyId == "LocalRemoteServerPort").KeyValue;
							// A non-numeric port such as "abc" makes int.Parse throw a
							// FormatException, which ends the restore with the sync-sale message.
							syncSaleProxy.LocalServerPort = int.Parse(string.IsNullOrEmpty(localPort) ? "9500" : localPort);
							syncSaleProxy.RemoteServerIp = settingData.FirstOrDefault(f => f.KeyId == "LocalRemoteServerIP").KeyValue;
							syncSaleProxy.RemoteServerPort = int.Parse(string.IsNullOrEmpty(remotePort) ? "9500" : remotePort);

							returnMsg.Data = true;
						}
						catch (Exception ex)
						{
							returnMsg.ErrMessage = "还原下单数据同步参数时出现异常";
							return returnMsg;
						}
						break;
					case "快捷键":
						try
						{
							ShortcutKeyProxy shortcutKeyProxy = new ShortcutKeyProxy(false);

							// Shortcut keys are stored as a nested JSON string in a single key, so
							// the string is deserialized a second time into a list, and Data takes
							// the result of Save.
							shortcutKeyProxy.ShortcutKeyDatas = JsonConvert.DeserializeObject<List<Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.ShortcutKey.ShortcutKeyData>>(settingData.FirstOrDefault(f => f.KeyId == "ShortcutKeyData").KeyValue);
							returnMsg.Data = shortcutKeyProxy.Save();
						}
						catch (Exception ex)
						{
							returnMsg.ErrMessage = "还原快捷键参数时出现异常";
							return returnMsg;
						}
						break;
					case "计价秤":
						try
						{
							// Nine pricing-scale keys are written in a fixed order, and each write
							// runs only if the previous one returned true. The first false skips
							// the remaining writes and leaves Data false, but the loop still goes
							// on to the next group, because no exception occurs.
							returnMsg.Data = SystemParmProxy.SetValue("PricingscaleName", settingData.FirstOrDefault(f => f.KeyId == "PricingscaleName").KeyValue, -1);
							if (returnMsg.Data)
							{
								returnMsg.Data = SystemParmProxy.SetValue("PricingscaleGetWgt", settingData.FirstOrDefault(f => f.KeyId == "PricingscaleGetWgt").KeyValue, -1);
							}
							if (returnMsg.Data)
							{
								returnMsg.Data = SystemParmProxy.SetValue("PricingscaleContisGetWgt", settingData.FirstOrDefault(f => f.KeyId == "PricingscaleContisGetWgt").KeyValue, -1);
							}
							if (returnMsg.Data)
							{
								returnMsg.Data = SystemParmProxy.SetValue("PricingscalePort", settingData.FirstOrDefault(f => f.KeyId == "PricingscalePort").KeyValue, -1);
							}
							if (returnMsg.Data)
							{
								returnMsg.Data = SystemParmProxy.SetValue("PricingscaleByteSize", settingData.FirstOrDefault(f => f.KeyId == "PricingscaleByteSize").KeyValue, -1);
							}
							if (returnMsg.Data)
							{
								returnMsg.Data = SystemParmProxy.SetValue("PricingscaleBaudRate", settingData.FirstOrDefault(f => f.KeyId == "PricingscaleBaudRate").KeyValue, -1);
							}

							if (returnMsg.Data)
							{
								returnMsg.Data = SystemParmProxy.SetValue("PricingscaleStopBits", settingData.FirstOrDefault(f => f.KeyId == "PricingscaleStopBits").KeyValue, -1);
							}
							if (returnMsg.Data)
							{
								returnMsg.Data = SystemParmProxy.SetValue("PricingscaleBuff", settingData.FirstOrDefault(f => f.KeyId == "PricingscaleBuff").KeyValue, -1);
							}
							if (returnMsg.Data)
							{
								returnMsg.Data = SystemParmProxy.SetValue("PricingscaleCparity", settingData.FirstOrDefault(f => f.KeyId == "PricingscaleCparity").KeyValue, -1);
							}
						}
						catch (Exception ex)
						{
							returnMsg.ErrMessage = "还原计价秤参数时出现异常";
							return returnMsg;
						}

						break;
					case "条码秤":
						try
						{
							// returnMsg is replaced by the result of SaveData, so both Data and
							// ErrMessage now come from BarScaleProxy. The bs_plu value feeds both
							// BxPlu2 and IsWeightCode, each true only for "1".
							returnMsg = new BarScaleProxy
							{
								BarScaleName = settingData.FirstOrDefault(f => f.KeyId == "bs_type").KeyValue,
								BxPlu2 = settingData.FirstOrDefault(f => f.KeyId == "bs_plu").KeyValue.Equals("1"),
								CBxFreshno2 = settingData.FirstOrDefault(f => f.KeyId == "plu_add_freshno").KeyValue.Equals("1"),
								CBxTh2 = settingData.FirstOrDefault(f => f.KeyId == "Th_txtformat").KeyValue.Equals("1"),
								BarCode = settingData.FirstOrDefault(f => f.KeyId == "pos_plu_freshno").KeyValue,
								IsWeightCode = settingData.FirstOrDefault(f => f.KeyId == "bs_plu").KeyValue.Equals("1")

							}.SaveData();
						}
						catch (Exception ex)
						{
							returnMsg.ErrMessage = "还原条码秤参数时出现异常";
							return returnMsg;
						}
						break;
				}
			}
			// Reached only if no group threw; if no name in _type matched a case, Data is still
			// false.
			return returnMsg;
		}


		/// <summary>
		/// 保存数据
		/// </summary>
		public SQLResult<bool> SubmitData(string _backupname, BackupSysParmsData id = null)
		{
			List<SystemParmData> settingData = new List<SystemParmData>();
			SQLResult<bool> result = new SQLResult<bool>();
            
			// The snapshot covers exactly the keys in SettingKeyNames, in that order.
			foreach (var readKey in SettingKeyNames())
			{
				var keyValue = SystemParmProxy.GetValue(readKey, "");

				SystemParmData Sysparm = new SystemParmData();
				Sysparm.KeyId = readKey;
				Sysparm.KeyValue = keyValue;

				settingData.Add(Sysparm);
			}

			// The serialized SystemParmData list carries the KeyId and KeyValue fields that
			// ResetSettingData reads back.
			var datasetting = JsonConvert.SerializeObject(settingData);
			// The record is stamped with the logged-in operator's name, id and client code and
			// with the current time. The backup name goes into Remark, and BackupType is set to 0.
			BackupSysParmsData backupSysParmsData = new BackupSysParmsData()
			{
				OperName = SysEnvironment.LoginData.OperatorData.UserName,
				DataOfSetting = datasetting,
				OperId = SysEnvironment.LoginData.OperatorData.UserId,
				Remark = _backupname,
				BackupType = 0,
				OperDate = DateTime.Now,
				DeviceNo = SysEnvironment.LoginData.OperatorData.ClientCode
			};

			// Passing an existing record copies its Id onto the new one; otherwise Id keeps its
			// default.
			if (id != null)
			{
				backupSysParmsData.Id = id.Id;
			}

			// The local insert runs first, and a failure returns before the service is called, so
			// the service never receives a record the local store rejected.
			var res = m_backupSysParmsDao.Insert(backupSysParmsData);

			if (!string.IsNullOrEmpty(res.ErrMessage))
			{
				result.ErrMessage = res.ErrMessage;
				return result;
			}

			// The result is replaced entirely by the service outcome; if the service fails after
			// the local insert succeeded, the local record stays.
			result = new BackupDataService().Insert(backupSysParmsData);
            
			return result;
			
		}

		/// <summary>
		/// 覆盖
		/// </summary>
		/// <param name="_backupSysParmsData"></param>
		public bool CoverageData(BackupSysParmsData _backupSysParmsData)
		{
			return true;
		}

		/// <summary>
		/// 删除备份数据
		/// </summary>
		/// <param name="_backupSysParmsData"></param>
		/// <returns></returns>
		public SQLResult<bool> DeleteBackupData(BackupSysParmsData _backupSysParmsData)
		{
			SQLResult<bool> result = new SQLResult<bool>();
			var resData = m_backupSysParmsDao.Select(_backupSysParmsData);
			// A failed query records its message, but the service delete still runs.
			if (!string.IsNullOrEmpty(resData.ErrMessage))
			{
				result.ErrMessage = "删除备份时查询数据库异常!" + resData.ErrMessage;
			}

			var res = new BackupDataService().Delete(_backupSysParmsData);
			if (!string.IsNullOrEmpty(res.ErrMessage))
			{
				// A service error replaces any message set by the query above.
				result.ErrMessage = "删除服务器备份数据时出现异常!" + res.ErrMessage;
			}

			// Data is set to true even when ErrMessage was set, so callers must check ErrMessage
			// to detect a failure.
			result.Data = true;

			return result;
		}

		/// <summary>
		/// 获取键名称
		/// </summary>
		private List<string> SettingKeyNames()
		{
			// These keys define what a backup contains, grouped as ResetSettingData restores them.
			// A key added here is only backed up; restoring it also needs a matching lookup in
			// ResetSettingData.
			return new List<string>()
			{
				//双屏设置
                "sp_enable",
				"sp_model",
				"sp_imgPath",
				"sp_playTimeSpan",
				"sp_twoDimeCodePath",
				"sp_remarks",

                //下单数据同步
                "IsLocalServer",
				"IsLocalClient",
				"LocalServerPort",
				"LocalRemoteServerIP",
				"LocalRemoteServerPort",

                //快捷键
                "ShortcutKeyData",

                //计价秤
                "PricingscaleName",
				"PricingscaleGetWgt",
				"PricingscaleContisGetWgt",
				"PricingscalePort",
				"PricingscaleByteSize",
				"PricingscaleBaudRate",
				"PricingscaleStopBits",
				"PricingscaleBuff",
				"PricingscaleCparity",

                //条码秤
                "bs_type",
				"pos_plu_freshno",
				"bs_plu",
				"Th_txtformat",
				"plu_add_freshno"
			};
		}
	}
}
