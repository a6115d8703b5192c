/*
 * Lists, saves and deletes settings backups on the remote web API. Each public method builds a
 * JSON body and adds session and client fields through RequestService.SetApiRequst. It then posts
 * the body to its endpoint under SysConfig.WebApiHost and turns the reply into an SQLResult.
 * Failures come back in ErrMessage rather than as exceptions: transport errors come from the post
 * result, and parse errors are caught in each method. Insert and Delete read success from the
 * reply's Code field, while Selete maps the reply's data array into BackupSysParmsData records.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.DataBackup
{
    using Microsoft.Common;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BackupSysParms;
    using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Evmetor.Client.WinApps.POS.Common;

    public  class BackupDataService
    {
        public BackupDataService()
        {
        }

        /// <summary>
        /// When the post reports an error, Data is returned as null. Once the reply is being read,
        /// Data is a list. If parsing then throws, the catch sets ErrMessage and Data keeps only
        /// the records added before the failure.
        /// </summary>
        public SQLResult<List<BackupSysParmsData>> Selete(BackupSysParmsData _backupSysParmsData)
        {
            SQLResult<List<BackupSysParmsData>> dataResult = new SQLResult<List<BackupSysParmsData>>(); 
            try
            {
                string API = GetListBackupServiceUrl();
                var reqJson = ReqGetListQuery(_backupSysParmsData);
                var req = SysHttpHelper.Post(API, reqJson.ToString(), true, false);
                // A non-empty ErrorMessage means the post failed, so the reply body is not read.
                if (!string.IsNullOrEmpty(req.ErrorMessage))
                { 
                    dataResult.ErrMessage = req.ErrorMessage;
                    return dataResult;
                }
                dataResult.Data = new List<BackupSysParmsData>();
                ToBackupSysParmsData(dataResult.Data, req.Data);  
            }
            catch (Exception ex)
            {
                dataResult.ErrMessage = "error from BillDataService.Selete():" + ex.Message;
            }
            return dataResult;
        }

        public SQLResult<bool> Insert(BackupSysParmsData _data)
        {
            var dataResult = new SQLResult<bool>();
            try
            {
                string API = SaveDataBackupServiceUrl();
                var reqJson = ReqSaveDataSerivce(_data); // 请求参数
                var req = SysHttpHelper.Post(API, reqJson.ToString(), true, false);
                if (!string.IsNullOrEmpty(req.ErrorMessage))
                { 
                    dataResult.ErrMessage = req.ErrorMessage;
                    return dataResult;
                }
                // The result from ToResponseCode replaces dataResult entirely, so success depends
                // only on the reply's Code field.
                dataResult = ToResponseCode(req);
            }
            catch (Exception ex)
            {
                dataResult.ErrMessage = "error from BackupDataSerivce.Insert():" + ex.Message;
            }
            return dataResult;
        }

        public SQLResult<bool> Delete(BackupSysParmsData _data)
        {
            SQLResult<bool> dataResult = new SQLResult<bool> { };
            try
            {
                string API = DeleteBackupServiceUrl();
                var reqJson = ReqDeleteDataSerivce(_data);
                var req = SysHttpHelper.Post(API, reqJson.ToString(), true, false);
                if (!string.IsNullOrEmpty(req.ErrorMessage))
                { 
                    dataResult.ErrMessage = req.ErrorMessage;
                    return dataResult;
                }
                // As in Insert, the outcome depends on the reply's Code; a failed delete comes
                // back as Data false with the server's Message.
                dataResult = ToResponseCode(req); 
            }
            catch (Exception ex)
            {
                dataResult.ErrMessage = "error from BackupDataSerivce.Delete():" + ex.Message;
            }
            return dataResult;
        }

        private string SaveDataBackupServiceUrl()
        {
            var url = SysConfig.WebApiHost + "api/clientdatabackup/NewSave";
            return url;
        }

        private string GetListBackupServiceUrl()
        {
            var url = SysConfig.WebApiHost + "api/clientdatabackup/GerBackupData";
            return url;
        }

        private string DeleteBackupServiceUrl()
        {
            var url = SysConfig.WebApiHost + "api/clientdatabackup/Delete";
            return url;
        }

        private JObject ReqGetListQuery(BackupSysParmsData backupSysParmsData)
        {
            JObject jModel = new JObject();
            // This asks for page 1 with page size 100 and nests the paging under "model".
            // SetApiRequst then adds the session fields at the top level, beside "model".
            jModel["PageIndex"] = 1;
            jModel["PageSize"] = 100;
            JObject reqJson = new JObject
            {
                ["model"] = jModel
            };
            RequestService.SetApiRequst(reqJson);
            return reqJson;
        }

        private JObject ReqSaveDataSerivce(BackupSysParmsData _data)
        {
             JObject  reqJson = new JObject
            {
                ["Remark"] = _data.Remark,
                ["DeviceNo"] =  _data.DeviceNo,
                ["data"] =  _data.DataOfSetting,
                ["OperId"] = _data.OperId,
                ["Id"]= _data.Id
             };
            // The body fields are built first because SetApiRequst adds its fields to this same
            // object before it is posted.
            RequestService.SetApiRequst(reqJson);
            return reqJson;
        }

        private JObject ReqDeleteDataSerivce(BackupSysParmsData _data)
        {
            JObject reqJson = new JObject
            {
                ["Id"] = _data.Id
            };
            // Only Id goes into the body, so the record to delete is chosen by Id alone.
            RequestService.SetApiRequst(reqJson);
            return reqJson;
        }

        private SQLResult<bool> ToResponseCode(HttpResult _result)
        {
            SQLResult<bool> dataResult = new SQLResult<bool>();
            try
            {
                // An error object on the post result is reported before the body is parsed.
                if (_result.Error != null)
                {
                    dataResult.ErrMessage = _result.Error.Message;
                    return dataResult;
                }
                JObject dataJson = (JObject)JsonConvert.DeserializeObject(_result.Data);
                // Code "0" gives Data true, and any other code gives false with the reply's
                // Message. A missing Code or Message, or a reply that is not a JSON object, throws
                // inside the try. That ends with Data false and the exception text as ErrMessage.
                if (dataJson["Code"].ToString().Equals("0"))
                {
                    dataResult.Data = true;
                }
                else
                {
                    dataResult.Data = false;
                    dataResult.ErrMessage =  dataJson["Message"].ToString();
                }
                return dataResult;
            }
            catch (Exception ex)
            {
                dataResult.ErrMessage = ex.Message;
            }
            return dataResult;
        }

        private void ToBackupSysParmsData(List<BackupSysParmsData> _data,string _Json)
        {
            JObject dataJson = (JObject)JsonConvert.DeserializeObject(_Json);
            // Each record in the reply's "data" array must have all six fields read below. A
            // missing field, or a value that DateTime.Parse or long.Parse rejects, throws; this
            // stops the loop, and Selete catches it.
            foreach (var data in dataJson["data"])
            {
                BackupSysParmsData model = new BackupSysParmsData();
                // The reply carries no backup type, so every record is set to 0.
                model.BackupType = 0; 
                model.DataOfSetting = data["DataOfSetting"].ToString();
                model.DeviceNo = data["DeviceNo"].ToString();
                model.OperDate = DateTime.Parse(data["CreatedTime"].ToString());
                model.OperId = long.Parse(data["CreatedId"].ToString());
                model.Remark =  data["Remark"].ToString();
                model.Id = long.Parse(data["Id"].ToString());
                _data.Add(model); 
            }
        }

    }
}
