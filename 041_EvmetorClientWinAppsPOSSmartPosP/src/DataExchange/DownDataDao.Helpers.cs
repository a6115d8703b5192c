/*
 * Writes data downloaded as JSON arrays into the local PostgreSQL database and reads back a few
 * sync-related values. Each Update… method opens its own connection and transaction and turns
 * every JSON object into a DataRow through a Create…Row/Set…Row pair. It then asks IsExist whether
 * a matching row is already stored and updates or inserts it. The batch is committed only after
 * the whole array succeeds, and any exception rolls it back. Failures come back in
 * SQLResult.ErrMessage rather than being thrown. The ConvertJTokenTo… helpers turn missing or
 * empty JSON values into defaults, and the public methods read version numbers, clear the POS
 * sales tables and end idle database sessions.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    public partial class DownDataDao
    {
        /// <summary>
        /// 更新打印参数数据
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateCustomPrintParamRow(JArray jarr)
        {
            // Data stays false unless every object in jarr is written. With an empty array the
            // loop is skipped, and an empty transaction is committed with Data set to true.
            var rd = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // All rows share one transaction, so the print parameters of a download are stored
                // all-or-nothing.
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        #region  添加或更新配置
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject obj = (JObject)jarr[i];
                            // The same JSON object is passed both as the field source and as the
                            // object that supplies TenantId, BranchId and MasterId, so MasterId
                            // receives the row's own Id.
                            DataRow row = this.CreateCustomPrintParamRow(obj, _trans, obj);
                            // Id is set here because SetCustomPrintParamRow does not fill the Id
                            // column.
                            Table.SetValue(row, "Id", obj["Id"].ToString());
                            // Id is parsed as a long before it goes into the filter, so "12" gives
                            // "id = 12". A non-numeric or missing Id throws, which rolls back the
                            // whole batch.
                            var where = string.Format("id = {0}", long.Parse(obj["Id"].ToString()));
                            // A row already stored with this id is overwritten in place; otherwise
                            // a new one is inserted, so downloading the same parameters again
                            // updates them instead of adding them twice.
                            if (IsExist("CustomPrintParams", where, _conn))
                            {
                                ComEntityBase.Update(row, where, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, _trans);
                            }
                        }
                        #endregion
                        rd.Data = true;
                        // Commit happens only after the loop, so a failure part-way through leaves
                        // none of the batch stored.
                        _trans.Commit();
                    }
                    catch (Exception error)
                    {
                        // Any exception from parsing, building or saving a row lands here. The
                        // batch is rolled back, the message is returned in ErrMessage, and Data
                        // stays false.
                        if (_trans != null)
                        {
                            _trans.Rollback();
                        }
                        rd.ErrMessage = "error from DownDataDao.UpdateCustomPrintParamRow()" + error.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return rd;
        }

        /// <summary>
        /// 更新打印格式数据
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateCustomPrintRow(JArray jarr)
        {
            // Uses the same add-or-update flow as UpdateCustomPrintParamRow, but print formats are
            // matched by their ticket type instead of by Id. A stored row with the same Type is
            // overwritten rather than a second one inserted.
            var rd = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        #region  添加或更新配置
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject obj = (JObject)jarr[i];
                            DataRow row = this.CreateCustomPrintRow(obj, _trans);
                            // TicketSetType "2", for example, gives the filter "Type = 2".
                            // SetCustomPrintRow writes the same value to the Type column, so the
                            // next download finds the row again.
                            var where = string.Format("Type = {0}", long.Parse(obj["TicketSetType"].ToString()));
                            if (IsExist("CustomPrints", where, _conn))
                            {
                                ComEntityBase.Update(row, where, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, _trans);
                            }
                        }
                        #endregion
                        rd.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception error)
                    {
                        if (_trans != null)
                        {
                            _trans.Rollback();
                        }
                        // A failure rolls back every print format in this batch, and the text is
                        // returned in ErrMessage with Data left false.
                        rd.ErrMessage = "error from DownDataDao.UpdateCustomPrintParamRow()" + error.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return rd;
        }

        /// <summary>
        /// 根据json对象新建打印参数行
        /// </summary>
        /// <param name="_trans"></param>
        /// <param name="_obj"></param>
        /// <returns></returns>
        private DataRow CreateCustomPrintParamRow(JObject _obj, NpgsqlTransaction _trans, JObject obj)
        {
            // Creates an empty row with the CustomPrintParams layout through the given
            // transaction, then fills it from the JSON object. The caller sets Id afterwards.
            DataRow newrow = ComEntityBase.CreateRow("CustomPrintParams", _trans);
            SetCustomPrintParamRow(newrow, _obj, obj);
            return newrow;
        }

        /// <summary>
        /// 根据json对象新建打印行
        /// </summary>
        /// <param name="_trans"></param>
        /// <param name="_obj"></param>
        /// <returns></returns>
        private DataRow CreateCustomPrintRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // Creates a row with the CustomPrints layout and fills it from JSON. No Id is set
            // here; these rows are matched by Type instead.
            DataRow newrow = ComEntityBase.CreateRow("CustomPrints", _trans);
            SetCustomPrintRow(newrow, _obj);
            return newrow;
        }

        /// <summary>
        /// 根据json对象设置打印数据行
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetCustomPrintRow(DataRow _row, JObject _obj)
        {
            // Every column except PrinterSize is copied as the string form of its JSON value. A
            // key missing from the object makes ToString throw on null, and that failure rolls
            // back the caller's batch.
            Table.SetValue(_row, "TenantId", _obj["TenantId"].ToString());
            Table.SetValue(_row, "BranchId", _obj["BranchId"].ToString());
            // PaperWidth is a code mapped to a size label: "0" gives 58mm, "1" gives 76mm and "3"
            // gives 80mm(小). Anything else, including "2" or an unexpected value, falls to 80mm.
            var paperWidth = _obj["PaperWidth"].ToString();
            var printerSize = "80mm";
            switch (paperWidth)
            {
                case "0":
                    printerSize = "58mm";
                    break;
                case "1":
                    printerSize = "76mm";
                    break;
                case "3":
                    printerSize = "80mm(小)";
                    break;
                default:
                    printerSize = "80mm";
                    break;
            }
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "PrinterSize", printerSize);
            // The ticket type is stored as Type, and UpdateCustomPrintRow uses that column to find
            // this row on later downloads.
            Table.SetValue(_row, "Type", _obj["TicketSetType"].ToString());
            Table.SetValue(_row, "CreateTime", _obj["CreateTime"].ToString());
            Table.SetValue(_row, "UpdateTime", _obj["UpdateTime"].ToString());
        }

        /// <summary>
        /// 根据json对象设置打印参数数据行
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetCustomPrintParamRow(DataRow _row, JObject _obj, JObject obj)
        {
            // TenantId, BranchId and MasterId are read from obj and the other columns from _obj.
            // The caller passes the same object for both.
            Table.SetValue(_row, "TenantId", obj["TenantId"].ToString());
            Table.SetValue(_row, "BranchId", obj["BranchId"].ToString());
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "Text", _obj["Text"].ToString());
            Table.SetValue(_row, "Type", _obj["Type"].ToString());
            // Enabled is parsed into a real bool. A JSON true/false, whose string form is
            // "True"/"False", parses, but any other text throws.
            Table.SetValue(_row, "Enabled", bool.Parse(_obj["Enabled"].ToString()));
            Table.SetValue(_row, "FontSize", _obj["FontSize"].ToString());
            Table.SetValue(_row, "FontBold", _obj["FontBold"].ToString());
            Table.SetValue(_row, "DisplayText", _obj["DisplayText"].ToString());
            Table.SetValue(_row, "ImageWidth", _obj["ImageWidth"].ToString());
            Table.SetValue(_row, "ImageHeight", _obj["ImageHeight"].ToString());
            Table.SetValue(_row, "SortNo", _obj["SortNo"].ToString());
            // ParentName is the only optional field here; a missing key is stored as an empty
            // string instead of throwing.
            Table.SetValue(_row, "ParentName", _obj["ParentName"]?.ToString() ?? "");
            Table.SetValue(_row, "MasterId", obj["Id"].ToString());
        }

        private SQLResult<DataTable> SaveOrderChannels(JArray jarr)
        {
            // Builds one table holding every order channel in jarr and passes it to
            // ComEntityBase.SaveTable inside a single transaction. Unlike UpdateOrderChannels,
            // this method does no per-id existence check. On success the filled table is returned
            // in Data; on failure the transaction is rolled back and Data stays null.
            var rd = new SQLResult<DataTable>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        DataTable table = CreateOrderChannelTable(jarr, _trans);
                        ComEntityBase.SaveTable(table, _trans, "");
                        rd.Data = table;
                        _trans.Commit();
                    }
                    catch (Exception error)
                    {
                        if (_trans != null)
                        {
                            _trans.Rollback();
                        }
                        rd.ErrMessage = "error from DownDataDao.SaveOrderChannels()" + error.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return rd;
        }

        private DataTable CreateOrderChannelTable(JArray jarr, DbTransaction trans)
        {
            // The table takes the OrderChannels schema, so an empty array still returns a table
            // with the right columns and no rows.
            DataTable rd = ComEntityBase.GetTableStruct("OrderChannels", trans);
            if (jarr.Count() <= 0)
            {
                return rd;
            }
            for (var i = 0; i < jarr.Count(); i++)
            {
                JObject obj = (JObject)jarr[i];
                // Each row gets the table's columns from NewRow, is filled by the same
                // SetOrderChannelRow used for single updates, and is then appended.
                DataRow row = rd.NewRow();
                SetOrderChannelRow(row, obj);
                rd.Rows.Add(row);
            }
            return rd;
        }

        private SQLResult<bool> UpdateOrderChannels(JArray jarr)
        {
            // Adds or updates order channels one object at a time, keyed by Id. It follows the
            // same transaction, rollback and ErrMessage pattern as UpdateCustomPrintParamRow.
            var rd = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        #region  添加或更新配置
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject obj = (JObject)jarr[i];
                            DataRow row = this.CreateOrderChannelRow(obj, _trans);
                            // Id 7, for example, gives "id = 7". SetOrderChannelRow also writes Id
                            // into the row, so an inserted channel keeps the key from the JSON.
                            var where = string.Format("id = {0}", long.Parse(obj["Id"].ToString()));
                            if (IsExist("OrderChannels", where, _conn))
                            {
                                ComEntityBase.Update(row, where, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, _trans);
                            }
                        }
                        #endregion
                        rd.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception error)
                    {
                        if (_trans != null)
                        {
                            _trans.Rollback();
                        }
                        rd.ErrMessage = "error from DownDataDao.UpdateOrderChannels()" + error.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return rd;
        }

        private DataRow CreateOrderChannelRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // Creates an empty row with the OrderChannels layout through the given transaction and
            // fills it from the JSON object.
            DataRow newrow = ComEntityBase.CreateRow("OrderChannels", _trans);
            SetOrderChannelRow(newrow, _obj);
            return newrow;
        }

        private void SetOrderChannelRow(DataRow _row, JObject _obj)
        {
            /*
            "Id":7,
            "TenantId" :1,
            "Name" :"平台自动出单"
            "Type" :0
            "Instroduce" : "自动出单订单"
            "IsShowOnFront" : false,
            "IsDelete": "N",
            "SortNo" : 0,
            "OperId": 1001,
            "OperDate": "0001-01-01 00:00:00",
            "LastOperId": 1001,
            "LastOperDate":"0001-01-01 00:00:00"
             * */
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            // Id is the only required field. Every other key falls back to a default when it is
            // missing or empty: "0" for ids, type and SortNo, "" for text and dates, "false" for
            // IsShowOnFront and "N" for IsDelete. An object without SortNo, for example, stores
            // "0".
            Table.SetValue(_row, "TenantId", string.IsNullOrEmpty(_obj["TenantId"]?.ToString()) ? "0" : _obj["TenantId"]?.ToString());
            Table.SetValue(_row, "Name", string.IsNullOrEmpty(_obj["Name"]?.ToString()) ? "" : _obj["Name"]?.ToString());
            Table.SetValue(_row, "Type", string.IsNullOrEmpty(_obj["Type"]?.ToString()) ? "0" : _obj["Type"]?.ToString());
            Table.SetValue(_row, "Instroduce", string.IsNullOrEmpty(_obj["Instroduce"]?.ToString()) ? "" : _obj["Instroduce"]?.ToString());
            Table.SetValue(_row, "IsShowOnFront", string.IsNullOrEmpty(_obj["IsShowOnFront"]?.ToString()) ? "false" : _obj["IsShowOnFront"]?.ToString());
            Table.SetValue(_row, "IsDelete", string.IsNullOrEmpty(_obj["IsDelete"]?.ToString()) ? "N" : _obj["IsDelete"]?.ToString());
            Table.SetValue(_row, "SortNo", string.IsNullOrEmpty(_obj["SortNo"]?.ToString()) ? "0" : _obj["SortNo"]?.ToString());
            Table.SetValue(_row, "OperId", string.IsNullOrEmpty(_obj["OperId"]?.ToString()) ? "0" : _obj["OperId"]?.ToString());
            Table.SetValue(_row, "OperDate", string.IsNullOrEmpty(_obj["OperDate"]?.ToString()) ? "" : _obj["OperDate"]?.ToString());
            Table.SetValue(_row, "LastOperId", string.IsNullOrEmpty(_obj["LastOperId"]?.ToString()) ? "0" : _obj["LastOperId"]?.ToString());
            Table.SetValue(_row, "LastOperDate", string.IsNullOrEmpty(_obj["LastOperDate"]?.ToString()) ? "" : _obj["LastOperDate"]?.ToString());
            // Revision goes through ConvertJTokenToLong, so a missing or non-numeric value is
            // stored as 0. GetTableTimestamp takes the maximum of the revision column.
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }

        /// <summary>
        /// 获取表数据最后修改的时间戳
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private long GetTableTimestamp(string name)
        {
            // Returns the highest revision in the named table. It falls back to 0 when the table
            // is empty (max yields NULL, whose string form does not parse), when the query throws,
            // or when the value is not a long. The table name is placed into the SQL text as
            // given.
            long result = 0;
            using (NpgsqlConnection con = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    long.TryParse(ComEntityBase.Select(string.Format("select max(revision) from {0}", name), null, con, false).Table.Rows[0][0].ToString(), out result);
                }
                catch (Exception)
                { result = 0; }
                finally
                { if (con != null) con.Dispose(); }
            }
            return result;
        }

        private bool IsExist(string name, string where, NpgsqlConnection _conn)
        {
            // Returns true when the query yields a row for the filter. The filter is inserted into
            // the SQL unchanged, so callers pass it already formatted, such as "id = 12". limit 1
            // stops at the first match.
            Object _obj = ComEntitySQL.Select(string.Format("select id from {0} where {1} limit 1", name, where), _conn).Row;

            if (_obj != null)
                return true;
            else
                return false;
        }

        private string ConvertJTokenToStr(JToken jToken)
        {
            // A null token gives "", otherwise its string form. Unlike the numeric helpers, an
            // empty string passes through unchanged.
            var result = "";
            if (jToken != null)
            {
                result = jToken.ToString();
            }
            return result;
        }

        private short ConvertJTokenToShort(JToken jToken)
        {
            // "true" and "false" in any letter case map to 1 and 0, and other text is parsed as a
            // short. Null, empty, non-numeric or out-of-range text such as "40000" leaves 0,
            // because TryParse sets result to 0 on failure.
            short result = 0;

            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                if (jToken.ToString().ToLower() == "true")
                {
                    result = 1;
                }
                else if (jToken.ToString().ToLower() == "false")
                {
                    result = 0;
                }
                else
                {
                    short.TryParse(jToken.ToString(), out result);
                }
            }

            return result;
        }

        private decimal ConvertJTokenToDecimal(JToken jToken)
        {
            // Null or empty tokens keep 0.00. Otherwise TryParse overwrites result, which leaves 0
            // when the text does not parse.
            decimal result = 0.00m;

            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                decimal.TryParse(jToken.ToString(), out result);
            }

            return result;
        }

        private long ConvertJTokenToLong(JToken jToken)
        {
            // Null, empty, non-numeric or out-of-range text gives 0. This is the helper behind the
            // Revision column of order channels.
            long result = 0;

            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                long.TryParse(jToken.ToString(), out result);
            }

            return result;
        }

        private int ConvertJTokenToInt(JToken jToken, int defaultResult = 0)
        {
            // defaultResult is used only when the token is null or empty. Text that fails to parse
            // still gives 0, so ConvertJTokenToInt(null, 5) returns 5 but "abc" returns 0.
            int result = 0;

            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                int.TryParse(jToken.ToString(), out result);
            }else
            {
                result = defaultResult;
            }

            return result;
        }

        private string ConvertJTokenToDateTime(JToken jToken)
        {
            // Null or empty gives "". Any other token is converted with ToObject<DateTime> and
            // formatted as yyyy-MM-dd HH:mm:ss, so a value that is not a date throws instead of
            // falling back.
            var result = "";

            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                result = jToken.ToObject<DateTime>().ToString("yyyy-MM-dd HH:mm:ss");
            }

            return result;
        }

        /// <summary>
        /// 获取登录页面的图片版本
        /// </summary>
        /// <returns></returns>
        public long GetLoginImagesVersion()
        {
            // Reads the LoginImagesVersion key from sysparms. It returns 0 when the key is missing
            // (Rows[0] throws and is caught), when the stored value is not a long, or when the
            // query fails.
            long result = 0;
            using (NpgsqlConnection con = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    long.TryParse(ComEntityBase.Select("select keyvalue from sysparms where keyid='LoginImagesVersion'", null, con, false).Table.Rows[0][0].ToString(), out result);
                }
                catch (Exception)
                { result = 0; }
                finally
                { if (con != null) con.Dispose(); }
            }
            return result;
        }
        
        /// <summary>
        /// 关闭闲置连接
        /// </summary>
        /// <returns></returns>
        public SQLResult<int> CloseConnection()
        {
            // Ends PostgreSQL sessions that are idle and started at least five minutes ago, and
            // returns how many were counted. Any exception is caught, which leaves Data at 0 and
            // ErrMessage unset.
            var rd = new SQLResult<int>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // The cutoff is local time minus five minutes, so at 10:30:00 sessions that
                    // began by 10:25:00 qualify. The test is on backend_start, when the session
                    // began, not on how long it has been idle.
                    var result = ComEntityBase.Select("select count(pg_terminate_backend(pid)) from pg_stat_activity where state='idle' and backend_start <= '" + DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss") + "'", _conn, false).Value;
                    // A null or empty result counts as 0; otherwise the count text is parsed as an
                    // int.
                    rd.Data = result == null || string.IsNullOrEmpty(result.ToString()) ? 0 : int.Parse(result.ToString());
                }
                catch
                {

                }
            }
            return rd;
        }
        /// <summary>
        /// 获取删除销售流水功能版本
        /// </summary>
        /// <returns></returns>
        public long GetDeleteSaleItemsVersion() {
            // The version is kept in sysparms under a key built from the branch id plus
            // "-DeleteSaleItems", so branch 3 reads "3-DeleteSaleItems" for the current tenant. A
            // missing row, a non-numeric value or a failed query gives 0.
            long result = 0;
            using (NpgsqlConnection con = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // The key must match the one DeleteSaleItems writes, so both methods build it
                    // from the logged-in operator's BranchId.
                    var key = $@"{SysEnvironment.LoginData.OperatorData.BranchId}-DeleteSaleItems";
                    long.TryParse(ComEntityBase.Select($@"select keyvalue from sysparms where tenantid={SysEnvironment.LoginData.OperatorData.TenantId} and keyid='{key}'", null, con, false).Table.Rows[0][0].ToString(), out result);
                }
                catch (Exception)
                { result = 0; }
                finally
                { if (con != null) con.Dispose(); }
            }
            return result;
        }
        /// <summary>
        /// 删除pos销售流水
        /// </summary>
        /// <param name="deleteVersion">记录到系统参数中的删除版本</param>
        /// <returns></returns>
        public SQLResult<bool> DeleteSaleItems(long deleteVersion)
        {
            // Empties offbillinfo, offpayflows and offsaleflows, then records deleteVersion under
            // the key that GetDeleteSaleItemsVersion reads. Both steps run in one transaction, so
            // a failure keeps the rows and the old version together.
            SQLResult<bool> result = new SQLResult<bool>();
            using (var con = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = con.BeginTransaction())
                {
                    try
                    {
                        // The three deletes pass an empty filter and run inside the transaction,
                        // so they take effect only at Commit.
                        ComEntityBase.Delete("offbillinfo", "", trans);
                        ComEntityBase.Delete("offpayflows", "", trans);
                        ComEntityBase.Delete("offsaleflows", "", trans);

                        #region 存放删除信息
                        var sysParm = new SystemParmQuery { TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
                        var sysParmData = new SystemParmDao().Select(sysParm);
                        // If the parameter lookup returns no data, the version is not stored but
                        // the deletes are still committed.
                        if (sysParmData.Data != null)
                        {
                            var key = $@"{SysEnvironment.LoginData.OperatorData.BranchId}-DeleteSaleItems";
                            var sql = "";
                            // An existing key for this branch is updated; otherwise a new sysparms
                            // row is inserted, so one version row is kept per tenant and branch.
                            if (sysParmData.Data.ContainsKey(key))
                            {
                                sql = $@"update sysparms set keyvalue='{deleteVersion.ToString()}' where tenantid={SysEnvironment.LoginData.OperatorData.TenantId} and keyid='{key}'";
                            }
                            else
                            {
                                // The insert gives four values by position: tenant id, key,
                                // version text and an empty string for the fourth column.
                                sql = $@"insert into sysparms values({SysEnvironment.LoginData.OperatorData.TenantId},'{key}','{deleteVersion.ToString()}','')";
                            }
                            ComEntityBase.Execute(sql, trans);
                        }
                        #endregion

                        trans.Commit();
                    }
                    catch (Exception error)
                    {
                        // Any failure, including in the version write, rolls back the deletes as
                        // well, and the message is returned in ErrMessage.
                        trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.DeleteDataById()" + error.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            con.Dispose();
                        }
                    }
                }
            }
            return result;
        }
    }
}
