/*
 * Stores POS log messages in a local SQLite database with one table per log category, and uploads
 * selected categories to an HTTP endpoint. Every single-category writer funnels into WriteLog,
 * which picks a table through GetTableName and inserts a row with Status '0'. Special operation
 * records go instead to the SpecialOperLog table, keyed by tenant and branch, and are read and
 * marked in pages by GetSpecLogs and UpdateSpecLogStatus. UploadLogs runs a claim, read, post and
 * confirm cycle over a time window: rows move from status 0 or null to 1, are posted, and move
 * from 1 to 2 only on an accepted reply. The bulk claim and read helpers both go through
 * AllGLogEnumActionInvoke, which visits a fixed list of nine categories, and the host and IP
 * string is looked up once and cached in m_localip for later rows.
 */
namespace Evmetor.Client.WinApps.POS.SmartLog
{
    using Microsoft.Common;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.Sockets;

    /// <summary>
    /// sqlite存储
    /// </summary>
    internal class GLogSQLite : IGlog
    {
        /// <summary>
        /// 日志文件夹
        /// </summary>
        private string m_LogFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log";

        /// <summary>
        /// 本地IP。
        /// </summary>
        private string m_localip = string.Empty;

        /// <summary>
        /// 初始化类<see cref="GLogSQLite"/>类的新实例
        /// </summary>
        public GLogSQLite()
        {
            // All reads and writes in this class go through SQLiteHelper.Instance rather than a
            // connection owned by this object, and the store is prepared here with m_LogFilePath,
            // the Log folder under the application base directory.
            SQLiteHelper.Instance.InitFace(m_LogFilePath);
        }

        /// <summary>
        /// 初始化类<see cref="GLogSQLite"/>类的新实例
        /// </summary>
        /// <param name="days">保存的日志天数</param>
        public GLogSQLite(double days)
        {
            // Does the same preparation as the parameterless constructor but also hands the days
            // value to InitFace; how older rows are removed is left to SQLiteHelper.
            SQLiteHelper.Instance.InitFace(m_LogFilePath, days);
        }

        /// <summary>
        /// 写调试信息
        /// </summary>
        /// <param name="_strLog">日志内容</param>

        public bool WriteDebugLog(string _strLog)
        {
            // Each single-category writer forwards to WriteLog with a fixed GLogEnum value; the
            // result is false only when WriteLog caught an exception, for example when the message
            // is null and Replace throws.
            return WriteLog(_strLog, GLogEnum.Debug);
        }

        /// <summary>
        /// 设备信息记录
        /// </summary>
        /// <param name="_strLog">日志内容</param>

        public bool WriteDeviceLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.Device);
        }

        /// <summary>
        /// 错误信息记录
        /// </summary>
        /// <param name="_strLog">日志内容</param>

        public bool WriteErrorLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.Error);
        }

        /// <summary>
        /// 写信息
        /// </summary>
        /// <param name="_strLog">日志内容</param>

        public bool WriteInfoLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.Info);
        }

        /// <summary>
        /// 写信息
        /// </summary>
        /// <param name="_strLog">日志内容</param>

        public bool WriteLocalOperLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.LocalOper);
        }

        /// <summary>
        /// 写信息
        /// </summary>
        /// <param name="_strLog">日志内容</param>
        /// <param name="_gLogEnum">日志类型</param>

        public bool WriteOtherLog(string _strLog, GLogEnum _gLogEnum)
        {
            // The caller chooses the category here; a value with no case in GetTableName is stored
            // in OtherLog, while the row's GLogEnum column still records the enum name.
            return WriteLog(_strLog, _gLogEnum);
        }

        /// <summary>
        /// 外联支付信息记录
        /// </summary>
        /// <param name="_strLog">日志内容</param>

        public bool WritePayLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.Pay);
        }

        /// <summary>
        /// 打印信息记录
        /// </summary>
        /// <param name="_strLog">日志内容</param>

        public bool WritePrintLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.Print);
        }

        /// <summary>
        /// 外卖信息记录
        /// </summary>
        /// <param name="_strLog">日志内容</param>

        public bool WriteTakeawayLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.Takeaway);
        }

        /// <summary>
        /// 外联瘦客户机记录远程服务调用日志
        /// </summary>
        /// <param name="_strLog">日志内容</param>
        /// <returns>是否成功</returns>
        public bool WriteWctLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.Wct);
        }

        /// <summary>
        /// 外联云计费记录远程服务调用日志
        /// </summary>
        /// <param name="_strLog">日志内容</param>
        /// <returns>是否成功</returns>
        public bool WriteDcbLog(string _strLog)
        {
            // GetTableName has no case for Dcb, so these rows go to OtherLog with "Dcb" in the
            // GLogEnum column.
            return WriteLog(_strLog, GLogEnum.Dcb);
        }

        /// <summary>
        /// 外联WebService记录远程服务调用日志
        /// </summary>
        /// <param name="_strLog">日志内容</param>
        /// <returns>是否成功</returns>
        public bool WriteWebServiceLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.WebService);
        }

        /// <summary>
        /// 外联打印内容记录
        /// </summary>
        /// <param name="_strLog">日志内容</param>
        /// <param name="wrapLine">是否换行</param>
        /// <returns>是否成功</returns>
        public bool WritePrintContentLog(string _strLog,bool wrapLine=true)
        {
            // Rows land in PrintContentLog, which is not among the nine categories
            // AllGLogEnumActionInvoke visits, so UploadLogs neither claims nor posts them;
            // GetAllLogs(GLogQuery) still reads them.
            return WriteLog(_strLog, GLogEnum.PrintContent);
        }

        /// <summary>
        /// 外联WebApi记录
        /// </summary>
        /// <param name="_strLog">日志内容</param>
        /// <returns>是否成功</returns>
        public bool WriteWebApiLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.WebApi);
        }

        /// <summary>
        /// 外联推送记录
        /// </summary>
        /// <param name="_strLog">日志内容</param>
        /// <returns>是否成功</returns>
        public bool WritePushLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.Push);
        }

        /// <summary>
        /// POS收银机通用操作日志
        /// </summary>
        /// <param name="_strLog">日志内容</param>
        /// <returns>是否成功</returns>
        public bool WritePosOperLog(string _strLog)
        {
            return WriteLog(_strLog, GLogEnum.PosOper);
        }


        /// <summary>
        /// 特殊操作日志
        /// </summary>
        /// <param name="TenantId">租户</param>
        /// <param name="BranchId">门店</param>
        /// <param name="OperId">操作人ID,没有则传0</param>
        /// <param name="OperName">操作人姓名</param>
        /// <param name="message">日志内容</param>
        /// <param name="BillNo">单据编号</param>
        /// <param name="logAction">操作类型</param>
        /// <param name="VerityName">审批人姓名</param>
        /// <param name="billLogType">单据类型</param>
        /// <param name="logType">日志类型</param>
        /// <param name="Version">版本</param>
        /// <returns>是否成功</returns>
        public bool WriteSpecialOperLog(long TenantId, long BranchId,
            long OperId, string OperName, string message, string BillNo,
            LogAction logAction, string VerityName = "", BillLogType billLogType = BillLogType.Sale,
            LogType logType = LogType.PC,string Version="")
        {
            // Declared outside the try so the text exists for the whole method; its value is not
            // returned or logged.
            string execsql = "";
            try
            {
                // Numbers and enum casts are formatted straight into the statement, while every
                // text field goes through EscapeSql, so an apostrophe in a name or message is
                // doubled rather than ending the literal. A null text argument comes back null
                // from EscapeSql and string.Format writes it as an empty string, giving ''.
                // OperDate carries four fractional digits, MachineName receives the cached host
                // and IP string, and Status starts at 0, the only value GetSpecLogs and
                // UpdateSpecLogStatus select.
                execsql = string.Format(@"INSERT INTO  SpecialOperLog(TenantId,BranchId,LogType,LogAction,OperDate,OperId,OperCode,VerityCode,MachineName,BillType,BillNo,Message,Version,Status) 
                                      values({0},{1},{2},{3},'{4}',{5},'{6}','{7}','{8}',{9},'{10}','{11}','{12}',0)",
                                      TenantId,
                                      BranchId,
                                      (int)logType,
                                      (int)logAction,
                                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff"),
                                      OperId,
                                      EscapeSql(OperName),
                                      EscapeSql(VerityName),
                                      EscapeSql(GetLocalIp()),
                                      (int)billLogType,
                                      EscapeSql(BillNo),
                                      EscapeSql(message),
                                      EscapeSql(Version)
                                      );
                // Any failure in formatting or execution is caught below and reported only as
                // false, with the exception itself discarded.
                SQLiteHelper.Instance.ExecuteSql(execsql);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uploads every row in the nine uploadable categories logged between _timefrom and
        /// _timeto. The result has Data true and an empty ErrMessage on success, including the case
        /// where there is nothing to send; otherwise ErrMessage explains the failure and Data stays
        /// at its default.
        /// </summary>
        public SQLResult<bool> UploadLogs(DateTime _timefrom, DateTime _timeto, string _url, JObject _httpQuery)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                //1、更新状态
                SQLResult<List<JObject>> _getdata = UpdateAllStatus(_timefrom, _timeto, 1);//先认领

                if (!string.IsNullOrEmpty(_getdata.ErrMessage))
                {
                    _result.ErrMessage = _getdata.ErrMessage;
                    return _result;
                }

                //2、获取数据
                _getdata = GetAllLogs(_timefrom, _timeto, 1);

                if (!string.IsNullOrEmpty(_getdata.ErrMessage))
                {
                    _result.ErrMessage = _getdata.ErrMessage;
                    return _result;
                }

                // With nothing claimed there is no HTTP call, and the call still counts as
                // success.
                if (_getdata.Data == null || _getdata.Data.Count <= 0)
                {
                    _result.Data = true;
                    return _result;
                }

                //3、上传数据
                MyHttpHelper _httphelper = new MyHttpHelper();
                // The rows are placed in the caller's JObject under "Datas", replacing any value
                // already there, so the caller's object is changed by this call.
                _httpQuery["Datas"] = JArray.FromObject(_getdata.Data);
                SQLResult<JObject> _posthttpResult = _httphelper.Post(_url, _httpQuery, RequestParameterMode.Post);

                if (!string.IsNullOrEmpty(_posthttpResult.ErrMessage))
                {
                    _result.ErrMessage = _posthttpResult.ErrMessage;
                    return _result;
                }

                // A reply with no error text but no body is treated as a failure, and the rows
                // stay at status 1.
                if (_posthttpResult.Data == null)
                {
                    _result.ErrMessage = "error from GLogSQLite.UploadLogs(),原因:上传返回为空";
                    return _result;
                }

                JObject _posthttpResultData = _posthttpResult.Data;
                // Only a Code whose text is exactly "0" counts as accepted. A missing Code, or a
                // Code of 1, leaves the rows at status 1 and puts the whole reply JSON into
                // ErrMessage.
                if (_posthttpResultData["Code"] != null && _posthttpResultData["Code"].ToString() == "0")
                {
                    // Uses the same window as the claim, so every status 1 row in it becomes 2,
                    // including rows left at 1 by earlier failed calls that were posted again in
                    // this batch. The result of this update is not checked.
                    UpdateAllStatus(_timefrom, _timeto, 2);//上传成功 
                    _result.Data = true;
                }
                else
                {
                    _result.ErrMessage = "error from GLogSQLite.UploadLogs(),原因:" + _posthttpResultData.ToString();
                }
            }
            catch (Exception _ex)
            {
                // Exceptions raised here, for example by the HTTP helper or by JArray.FromObject,
                // become the error text and no status is moved to 2.
                _result.ErrMessage = "error from GLogSQLite.UploadLogs(),原因:" + _ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 获取所有日志
        /// </summary>
        /// <param name="gLogQuery">查询信息</param>
        /// <returns>日志</returns>
        public SQLResult<List<JObject>> GetAllLogs(GLogQuery gLogQuery)
        {
            // A null FromDate becomes the start of the current day and a null ToDate its last
            // second, and these values are written back into the caller's gLogQuery. An empty
            // string is not null and is used as is.
            if (gLogQuery.FromDate == null)
            {
                gLogQuery.FromDate = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            }

            if (gLogQuery.ToDate == null)
            {
                gLogQuery.ToDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            }

            SQLResult<List<JObject>> _result = new SQLResult<List<JObject>>();
            string _sqlall = "";
            string _sqlsubfater = string.Empty;
            string _tablename = "";
            try
            {
                // Walks every GLogEnum value, not only the nine upload categories. Several values
                // share OtherLog, so the Contains check against the SQL text built so far adds
                // each table once; for Dcb and another value without a case, the first adds
                // OtherLog and the second is skipped.
                foreach (GLogEnum _item in Enum.GetValues(typeof(GLogEnum)))
                {
                    _tablename = GetTableName(_item);
                    if (string.IsNullOrEmpty(_tablename) || _sqlsubfater.Contains(_tablename))
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(_sqlsubfater))
                    {
                        _sqlsubfater += " union all ";
                    }

                    // Both bounds are inclusive. Table names come from the fixed strings in
                    // GetTableName, while the date strings go through EscapeSql.
                    _sqlsubfater += string.Format("select * from {0} where OperDate>='{1}' and  OperDate<='{2}'", _tablename, EscapeSql(gLogQuery.FromDate), EscapeSql(gLogQuery.ToDate));
                }

                // The union all of select * needs every log table to have the same column count,
                // and the outer select then takes the four columns by name and sorts the combined
                // rows by OperDate across tables.
                _sqlall = string.Format(@"select a.OperDate,a.GLogEnum,a.Message,a.StackTrace from ({0})a order by a.OperDate ", _sqlsubfater);
                DataTable _data = SQLiteHelper.Instance.GetData(_sqlall);
                // With no matching rows Data stays null rather than becoming an empty list, and
                // the same holds in GetSpecLogs.
                if (_data.Rows != null && _data.Rows.Count > 0)
                {
                    _result.Data = DataRowToList(_data);
                }
            }
            catch (Exception _ex)
            {
                // The error text carries both the inner union and the outer query so that a table
                // whose columns do not line up can be found from the message.
                _result.ErrMessage = "获取所有日志异常,原因:" + _ex.Message + "\n_subsql:" + _sqlsubfater + "\n_allsql:" + _sqlall;
            }

            return _result;
        }

        /// <summary>
        /// 获取特殊操作日志
        /// </summary>
        /// <param name="gLogQuery">查询信息</param>
        /// <returns>特殊操作日志</returns>
        public SQLResult<List<JObject>> GetSpecLogs(GLogQuery gLogQuery)
        {
            SQLResult<List<JObject>> _result = new SQLResult<List<JObject>>();
            string _sqlall = "";
            try
            {
                // Without a FromDate only the upper bound applies, so every unsent row of the
                // tenant and branch up to ToDate is returned. With one, the lower bound is
                // exclusive (>) and the upper inclusive (<=). Only Status 0 rows are read, in
                // OperDate order.
                if (string.IsNullOrEmpty(gLogQuery.FromDate))
                {
                    _sqlall = "SELECT* FROM SpecialOperLog where TenantId=" + gLogQuery.TenantId.ToString() + " and BranchId=" + gLogQuery.BranchId.ToString() + "  and OperDate<= '" + EscapeSql(gLogQuery.ToDate) + "'  and Status = 0 order by OperDate";
                }
                else{
                    // The filter and ordering here must match those in UpdateSpecLogStatus,
                    // because that method marks rows by their position in this same ordered list.
                    _sqlall = "SELECT* FROM SpecialOperLog where  TenantId=" + gLogQuery.TenantId.ToString() + " and BranchId=" + gLogQuery.BranchId.ToString() + " and OperDate<= '" + EscapeSql(gLogQuery.ToDate) + "' and OperDate > '" + EscapeSql(gLogQuery.FromDate) + "'  and Status = 0  order by OperDate";
                }
                

                DataTable _data = SQLiteHelper.Instance.GetData(_sqlall);
                if (_data.Rows != null && _data.Rows.Count > 0)
                {
                    _result.Data = SpecDataRowToList(_data);
                }
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "获取特殊操作日志异常,原因:" + _ex.Message + "\n_allsql:" + _sqlall;
            }

            return _result;
        }

        /// <summary>
        /// 更新特殊日志上传状态
        /// </summary>
        /// <param name="gLogQuery">查询信息</param>
        /// <param name="start">起始位置</param>
        /// <param name="num">条数</param>
        /// <returns>更新结果</returns>
        public SQLResult<bool> UpdateSpecLogStatus(GLogQuery gLogQuery,int start,int num)
        {
            // Marks one page of the rows GetSpecLogs would return, using the same filter and
            // OperDate order, by skipping start rows, taking num rows, and setting Status to 1 and
            // UpLoadDate to the current time. For example, start 0 and num 100 marks the 100
            // oldest unsent rows. Marked rows then leave the Status = 0 set, so a repeat call with
            // start 0 reaches the next oldest batch. Success shows only as an empty ErrMessage,
            // because Data is not set here.
            SQLResult<bool> _result = new SQLResult<bool>();
            string _sqlall = "";
            try
            {
                if (string.IsNullOrEmpty(gLogQuery.FromDate))
                {
                    _sqlall = "update SpecialOperLog  set status = 1 ,UpLoadDate = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id in (select id from SpecialOperLog where TenantId = " + gLogQuery.TenantId.ToString() + " and BranchId = " + gLogQuery.BranchId.ToString() + "  and OperDate<= '" + EscapeSql(gLogQuery.ToDate) + "'  and Status = 0 order by OperDate limit "+num.ToString()+" offset "+start.ToString()+")";
                }
                else
                {
                    _sqlall = "update SpecialOperLog  set status = 1 ,UpLoadDate = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id in (select id from SpecialOperLog where TenantId = " + gLogQuery.TenantId.ToString() + " and BranchId = " + gLogQuery.BranchId.ToString() + "  and OperDate<= '" + EscapeSql(gLogQuery.ToDate) + "' and OperDate > '" + EscapeSql(gLogQuery.FromDate) + "' and Status = 0 order by OperDate limit " + num.ToString() + " offset " + start.ToString() + ")";
                }

                SQLiteHelper.Instance.ExecuteSql(_sqlall);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "获取特殊操作日志异常,原因:" + _ex.Message + "\n_allsql:" + _sqlall;
            }

            return _result;
        }



        /// <summary>
        /// 通过枚举获取表名
        /// </summary>
        /// <param name="_gLogEnum">枚举</param>
        /// <returns>表名</returns>
        private string GetTableName(GLogEnum _gLogEnum)
        {
            // Maps a category to its table and falls back to OtherLog for any value without a
            // case, such as Dcb. Because the result is always one of these fixed names, callers
            // format it directly into SQL.
            string _table = "OtherLog";
            switch (_gLogEnum)
            {
                case GLogEnum.LocalOper:
                    _table = "LocalOperLog";
                    break;
                case GLogEnum.Error:
                    _table = "ErrorLog";
                    break;
                case GLogEnum.Device:
                    _table = "DeviceLog";
                    break;
                case GLogEnum.Pay:
                    _table = "PayLog";
                    break;
                case GLogEnum.Print:
                    _table = "PrintLog";
                    break;
                case GLogEnum.Takeaway:
                    _table = "TakeawayLog";
                    break;
                case GLogEnum.Info:
                    _table = "InfoLog";
                    break;
                case GLogEnum.Debug:
                    _table = "DebugLog";
                    break;
                case GLogEnum.Wct:
                    _table = "WctLog";
                    break;
                case GLogEnum.WebService:
                    _table = "WebServiceLog";
                    break;
                case GLogEnum.PrintContent:
                    _table = "PrintContentLog";
                    break;
                case GLogEnum.WebApi:
                    _table = "WebApiLog";
                    break;
                case GLogEnum.Push:
                    _table = "PushLog";
                    break;
                case GLogEnum.PosOper:
                    _table = "PosOperLog";
                    break;
                default:
                    _table = "OtherLog";
                    break;
            }
            return _table;
        }

        /// <summary>
        /// DataTable转List
        /// </summary>
        /// <param name="_table">DataTable</param>
        /// <returns>日志</returns>
        private List<JObject> DataRowToList(DataTable _table)
        {
            // Reads columns by position, so the query must yield OperDate, GLogEnum, Message and
            // StackTrace first, as the explicit select in GetAllLogs(GLogQuery) does. Rows with
            // fewer than four columns are skipped. A DBNull value becomes an empty string through
            // ToString, and each entry gains ClientCode from GetLocalIp. An exception ends the
            // loop and the rows converted before it are still returned.
            List<JObject> _list = new List<JObject>();
            try
            {
                foreach (DataRow rowdata in _table.Rows)
                {
                    JObject _jdata = new JObject();
                    object[] _array = rowdata.ItemArray;
                    if (_array != null && _array.Length >= 4)
                    {
                        _jdata["OperDate"] = _array[0].ToString();
                        _jdata["GLogEnum"] = _array[1].ToString();
                        _jdata["Message"] = _array[2].ToString();
                        _jdata["StackTrace"] = _array[3].ToString();
                        _jdata["ClientCode"] = GetLocalIp();
                        _list.Add(_jdata);
                    }
                }
            }
            catch (Exception)
            {
            }
            return _list;
        }

        /// <summary>
        /// 特殊日志DataTable转List
        /// </summary>
        /// <param name="_table">DataTable</param>
        /// <returns>特殊日志</returns>
        private List<JObject> SpecDataRowToList(DataTable _table)
        {
            // Columns are read by position, following the insert order in WriteSpecialOperLog from
            // TenantId at index 1 to Version at index 13, with index 0 not copied. OperDate is
            // cast to DateTime, so the data provider must return that type for the column. An
            // exception on any row ends the loop and the rows converted so far are returned.
            List<JObject> _list = new List<JObject>();
            try
            {
                foreach (DataRow rowdata in _table.Rows)
                {
                    JObject _jdata = new JObject();
                    object[] _array = rowdata.ItemArray;
                    if (_array != null && _array.Length >= 4)
                    {
                        _jdata["TenantId"] = _array[1].ToString();
                        _jdata["BranchId"] = _array[2].ToString();
                        _jdata["LogType"] = _array[3].ToString();
                        _jdata["LogAction"] = _array[4].ToString();
                        _jdata["OperDate"] = (DateTime)_array[5];
                        _jdata["OperId"] = _array[6].ToString();
                        _jdata["OperCode"] = _array[7].ToString();
                        _jdata["VerityCode"] = _array[8].ToString();
                        _jdata["MachineName"] = _array[9].ToString();
                        _jdata["BillType"] = _array[10].ToString();
                        _jdata["BillNo"] = _array[11].ToString();
                        _jdata["Message"] = _array[12].ToString();
                        _jdata["Version"] = _array[13].ToString();
                        _list.Add(_jdata);
                    }
                }
            }
            catch (Exception)
            {
            }
            return _list;
        }

        /// <summary>
        /// 获取日志
        /// </summary>
        /// <param name="_timefrom">开始时间</param>
        /// <param name="_timeto">结束时间</param>
        /// <param name="_gLogEnum">日志类型</param>
        /// <param name="_status">日志上传状态</param>
        /// <returns>SpecMachine.SQLResult<List<JObject>></returns>
        private SQLResult<List<JObject>> GetLogs(DateTime _timefrom, DateTime _timeto, GLogEnum _gLogEnum, int _status)
        {
            SQLResult<List<JObject>> _result = new SQLResult<List<JObject>>();
            // _sql only describes the parameters for the error text; the query actually run is
            // built separately below.
            string _sql = string.Format("_timefrom[{0}],_timeto[{1}],_gLogEnum[{2}]",
                                              _timefrom.ToString("yyyy-MM-dd HH:mm:ss.ffff"),
                                              _timeto.ToString("yyyy-MM-dd HH:mm:ss.ffff"),
                                              _gLogEnum.ToString());
            try
            {
                // The window bounds use the same fixed-width format that WriteLog uses for
                // OperDate, a format in which text order follows time order, and Status is
                // compared as the text value written by WriteLog and UpdateStatus.
                string _querysql = string.Format(@"select * from {0} where OperDate>='{1}' and  OperDate<='{2}' and Status='{3}' order by OperDate ",
                                              GetTableName(_gLogEnum),
                                              _timefrom.ToString("yyyy-MM-dd HH:mm:ss.ffff"),
                                              _timeto.ToString("yyyy-MM-dd HH:mm:ss.ffff"),
                                              _status.ToString());
                DataTable _data = SQLiteHelper.Instance.GetData(_querysql);
                if (_data.Rows != null && _data.Rows.Count > 0)
                {
                    _result.Data = DataRowToList(_data);
                }
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from GLogSQLite.GetLogs(),原因:" + _ex.Message + "\nsql:" + _sql;
            }
            return _result;
        }

        /// <summary>
        /// 获取所有日志
        /// </summary>
        /// <param name="_timefrom">开始时间</param>
        /// <param name="_timeto">结束时间</param>
        /// <param name="_status">日志上传状态</param>
        /// <returns>Json数组</returns>
        private SQLResult<List<JObject>> GetAllLogs(DateTime _timefrom, DateTime _timeto, int _status)
        {
            SQLResult<List<JObject>> _result = new SQLResult<List<JObject>>();
            try
            {
                // Runs GetLogs once for each of the nine categories and concatenates their rows in
                // that fixed order.
                _result = AllGLogEnumActionInvoke(_timefrom, _timeto, _status, GetLogs);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from GLogSQLite.GetAllLogs(),原因:" + _ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="_strLog">消息体</param>
        /// <param name="_gLogEnum">日志类型</param>
        /// <returns>是否成功</returns>
        private bool WriteLog(string _strLog, GLogEnum _gLogEnum)
        {
            string _sql = _strLog;
            try
            {
                // Apostrophes are replaced with '|' rather than doubled, so the stored message
                // differs from the input, for example "it's" is stored as "it|s". A null message
                // throws here and the method returns false.
                _strLog = _strLog.Replace("'", "|");
                // The GLogEnum column stores the enum name, such as "Pay". StackTrace is always
                // written empty, and Status starts as the text '0', which the claim step selects.
                _sql = string.Format(@"INSERT INTO {4} (OperDate,GLogEnum,Message,StackTrace,Status) values('{0}','{1}','{2}','{3}','0')"
                                                                   , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff")
                                                                   , _gLogEnum.ToString()
                                                                   , _strLog
                                                                   , ""//暂时不考虑日志堆栈
                                                                   , GetTableName(_gLogEnum));
                SQLiteHelper.Instance.ExecuteSql(_sql);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="_timefrom">开始时间</param>
        /// <param name="_timeto">结束时间</param>
        /// <param name="_gLogEnum">日志枚举</param>
        /// <param name="_status">日志上传状态</param>
        /// <returns>更新结果</returns>
        private SQLResult<List<JObject>> UpdateStatus(DateTime _timefrom, DateTime _timeto, GLogEnum _gLogEnum, int _status)
        {
            SQLResult<List<JObject>> _result = new SQLResult<List<JObject>>();
            string _sql = string.Format("_timefrom[{0}],_timeto[{1}],_gLogEnum[{2}],_status[{3}]"
                                                                       , _timefrom.ToString("yyyy-MM-dd HH:mm:ss:ffff")
                                                                       , _timeto.ToString("yyyy-MM-dd HH:mm:ss:ffff")
                                                                       , _gLogEnum.ToString()
                                                                       , _status.ToString());

            try
            {
                switch (_status)
                {
                    // The claim step also takes rows whose Status is null, and only rows inside
                    // the OperDate window are changed.
                    case 1://认领
                        _sql = string.Format(@"UPDATE {0} set Status ='1' where OperDate>='{1}' and  OperDate<='{2}' and  (Status='0' or Status is null)"
                                                                            , GetTableName(_gLogEnum)
                                                                            , _timefrom.ToString("yyyy-MM-dd HH:mm:ss.ffff")
                                                                            , _timeto.ToString("yyyy-MM-dd HH:mm:ss.ffff"));
                        break;
                    case 2://上传完成
                        // Only rows already claimed move to 2, so rows written after the claim
                        // keep status 0 even when their OperDate falls inside the window.
                        _sql = string.Format(@"UPDATE {0} set Status ='2' where OperDate>='{1}' and  OperDate<='{2}' and  Status='1'"
                                                                           , GetTableName(_gLogEnum)
                                                                           , _timefrom.ToString("yyyy-MM-dd HH:mm:ss.ffff")
                                                                           , _timeto.ToString("yyyy-MM-dd HH:mm:ss.ffff"));
                        break;
                    default:
                        break;
                }
                SQLiteHelper.Instance.ExecuteSql(_sql);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from GLogSQLite.GetLogs(),原因:" + _ex.Message + "\nsql:" + _sql;
            }
            return _result;
        }

        /// <summary>
        /// 更新所有状态
        /// </summary>
        /// <param name="_timefrom">日志开始时间</param>
        /// <param name="_timeto">日志结束时间</param>
        /// <param name="_status">日志状态</param>
        /// <returns>更新所有状态</returns>
        private SQLResult<List<JObject>> UpdateAllStatus(DateTime _timefrom, DateTime _timeto, int _status)
        {
            // Applies UpdateStatus to each of the nine categories. UpdateStatus never fills Data,
            // so the returned Data is an empty list.
            SQLResult<List<JObject>> _result = new SQLResult<List<JObject>>();
            try
            {
                _result = AllGLogEnumActionInvoke(_timefrom, _timeto, _status, UpdateStatus);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from GLogSQLite.UpdateAllStatus(),原因:" + _ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 所有枚举激活方法调用
        /// </summary>
        /// <param name="_timefrom">开始时间</param>
        /// <param name="_timeto">结束时间</param>
        /// <param name="_status">日志上传状态</param>
        /// <param name="_func">方法体</param>
        /// <returns>SpecMachine.SQLResult<List<JObject>></returns>
        private SQLResult<List<JObject>> AllGLogEnumActionInvoke(DateTime _timefrom, DateTime _timeto, int _status, Func<DateTime, DateTime, GLogEnum, int, SQLResult<List<JObject>>> _func)
        {
            // Calls _func once for each of nine categories in a fixed order and appends each
            // non-empty Data list. A category whose result has an ErrMessage is left out silently,
            // its message is not copied, and the remaining categories still run. An exception
            // stops the sequence and returns the rows gathered before it, and a null _func leaves
            // Data null.
            SQLResult<List<JObject>> _result = new SQLResult<List<JObject>>();
            try
            {
                if (_func != null)
                {
                    _result.Data = new List<JObject>();
                    SQLResult<List<JObject>> _r0 = _func(_timefrom, _timeto, GLogEnum.Debug, _status);
                    if (string.IsNullOrEmpty(_r0.ErrMessage) && _r0.Data != null && _r0.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r0.Data);
                    }
                    SQLResult<List<JObject>> _r1 = _func(_timefrom, _timeto, GLogEnum.Device, _status);
                    if (string.IsNullOrEmpty(_r1.ErrMessage) && _r1.Data != null && _r1.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r1.Data);
                    }
                    SQLResult<List<JObject>> _r2 = _func(_timefrom, _timeto, GLogEnum.Error, _status);
                    if (string.IsNullOrEmpty(_r2.ErrMessage) && _r2.Data != null && _r2.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r2.Data);
                    }
                    SQLResult<List<JObject>> _r3 = _func(_timefrom, _timeto, GLogEnum.Info, _status);
                    if (string.IsNullOrEmpty(_r3.ErrMessage) && _r3.Data != null && _r3.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r3.Data);
                    }
                    SQLResult<List<JObject>> _r4 = _func(_timefrom, _timeto, GLogEnum.LocalOper, _status);
                    if (string.IsNullOrEmpty(_r4.ErrMessage) && _r4.Data != null && _r4.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r4.Data);
                    }
                    SQLResult<List<JObject>> _r5 = _func(_timefrom, _timeto, GLogEnum.PosOper, _status);
                    if (string.IsNullOrEmpty(_r5.ErrMessage) && _r5.Data != null && _r5.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r5.Data);
                    }
                    SQLResult<List<JObject>> _r6 = _func(_timefrom, _timeto, GLogEnum.Pay, _status);
                    if (string.IsNullOrEmpty(_r6.ErrMessage) && _r6.Data != null && _r6.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r6.Data);
                    }
                    SQLResult<List<JObject>> _r7 = _func(_timefrom, _timeto, GLogEnum.Print, _status);
                    if (string.IsNullOrEmpty(_r7.ErrMessage) && _r7.Data != null && _r7.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r7.Data);
                    }
                    SQLResult<List<JObject>> _r8 = _func(_timefrom, _timeto, GLogEnum.Takeaway, _status);
                    if (string.IsNullOrEmpty(_r8.ErrMessage) && _r8.Data != null && _r8.Data.Count > 0)
                    {
                        _result.Data.AddRange(_r8.Data);
                    }
                }
            }
            catch (Exception)
            {
            }
            return _result;
        }

        /// <summary>
        /// 获取本机IP
        /// </summary>
        /// <returns>本机IP</returns>
        private string GetLocalIp()
        {
            // The cached value is reused only when it is non-empty, so a lookup that produced
            // nothing is tried again on the next call.
            if (!string.IsNullOrEmpty(m_localip))
            {
                return m_localip;
            }

            string _ip = string.Empty;
            try
            {
                // The result starts with the host name, followed by a colon and each IPv4 address
                // in turn. IPv6 addresses are left out. If GetHostEntry throws, only the host name
                // is kept.
                _ip = Dns.GetHostName();
                IPAddress[] ipadrlist = Dns.GetHostEntry(_ip).AddressList;
                foreach (IPAddress ipa in ipadrlist)
                {
                    if (ipa.AddressFamily == AddressFamily.InterNetwork)
                    {
                        _ip = _ip + ":" + ipa.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            // Caps the string at 500 characters before caching it, so a machine with many
            // addresses still yields a bounded MachineName and ClientCode.
            if (_ip.Length > 500)
            {
                _ip = _ip.Substring(0, 500);
            }
            m_localip = _ip;
            return _ip;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSql(string value)
        {
            // Doubling a single quote is how SQL writes an apostrophe inside a quoted literal, so
            // "O'Neil" becomes "O''Neil" and is stored as the original text. A null value passes
            // through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
