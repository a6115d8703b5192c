/*
 * Mirrors pushed queue records into the local t_qu_queue table and deletes item rows by id.
 * AddItems turns the list into a JArray, builds rows with CreateQueueDataTable, where SetItemRow
 * maps each JSON field to a column, and saves them in one transaction. UpdateItems builds the same
 * rows and hands each one to UpdateItem, which updates the row matching its queueid and tenant
 * inside the caller's transaction. DeleteItems works on Items and ItemDetail rather than the queue
 * table, removing an item and its detail rows for every id.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DataExchange;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push
{
    public class PushQueuebuffDao : PushBasebuffDao
    {
        private DownDataDao m_downDataDao = new DownDataDao();

        public void AddItems(List<JObject> queues)
        {
            // The connection and transaction span one batch, so either the save and commit cover
            // every record or the log entry, rollback and rethrow cover them all.
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction _trans = _conn.BeginTransaction())
            {
                try
                {
                    // JArray.FromObject serialises the list into a JArray, which
                    // CreateQueueDataTable then indexes by position.
                    JArray jarr = JArray.FromObject(queues);
                    ComEntityBase.SaveTable(CreateQueueDataTable(jarr, _trans), _trans);
                    _trans.Commit();
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog("推送写入品项数据异常:" + ex.Message, GLogEnum.DataExchange);
                    if (_trans != null)
                        _trans.Rollback();
                    throw ex;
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

        /// <summary>
        /// Returns the t_qu_queue structure with one row per element, or with no rows for an empty
        /// array. Each element is cast to JObject, so an element that is not an object throws.
        /// </summary>
        private DataTable CreateQueueDataTable(JArray jarr, NpgsqlTransaction trans)
        {
            DataTable tableQueues = ComEntityBase.GetTableStruct("t_qu_queue", trans);
            if (jarr.Count() <= 0)
            {
                return tableQueues;
            }
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                DataRow _row = tableQueues.NewRow();
                SetItemRow(_row, _obj);
                tableQueues.Rows.Add(_row);
            }

            return tableQueues;
        }

        /// <summary>
        /// Copies one queue record into a row, with queueid taken from int_flowid and tenantid and
        /// branchid from the logged-in operator, not from the record. Counts and dates pass through
        /// the base class converters, while dt_call and ch_pushmsg_flag are stored as the raw
        /// JToken. Every other field uses ToString, so a missing key among those throws on null.
        /// </summary>
        private void SetItemRow(DataRow _row, JObject _obj)
        {
            Table.SetValue(_row, "queueid", ConvertJTokenToLong(_obj["int_flowid"]));
            Table.SetValue(_row, "tenantid", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "branchid", SysEnvironment.LoginData.OperatorData.BranchId);
            Table.SetValue(_row, "ch_type", _obj["ch_type"].ToString());
            Table.SetValue(_row, "ch_queue", _obj["ch_queue"].ToString());
            Table.SetValue(_row, "vch_queuename", _obj["vch_queuename"].ToString());
            Table.SetValue(_row, "dt_send", ConvertJTokenToDateTime(_obj["dt_send"]));
            Table.SetValue(_row, "vch_operid", _obj["vch_operid"].ToString());
            Table.SetValue(_row, "dt_operdate", ConvertJTokenToDateTime(_obj["dt_operdate"]));
            Table.SetValue(_row, "ch_state", _obj["ch_state"].ToString());
            Table.SetValue(_row, "vch_tel", _obj["vch_tel"].ToString());
            Table.SetValue(_row, "int_person", ConvertJTokenToLong(_obj["int_person"]));
            Table.SetValue(_row, "ch_change", _obj["ch_change"].ToString());
            Table.SetValue(_row, "dt_call", _obj["dt_call"]);
            Table.SetValue(_row, "int_number", _obj["int_number"].ToString());
            Table.SetValue(_row, "ch_pushmsg_flag", _obj["ch_pushmsg_flag"]);
            Table.SetValue(_row, "ch_bookno", _obj["ch_bookno"].ToString());
            Table.SetValue(_row, "ch_memberflag", _obj["ch_memberflag"].ToString());
            Table.SetValue(_row, "ch_hqflag", _obj["ch_hqflag"].ToString());
            Table.SetValue(_row, "memberid", _obj["memberid"].ToString());
            Table.SetValue(_row, "vch_memberno", _obj["vch_memberno"].ToString());
            Table.SetValue(_row, "vch_membernname", _obj["vch_membernname"].ToString());
            Table.SetValue(_row, "vch_cardno", _obj["vch_cardno"].ToString());
            Table.SetValue(_row, "vch_openid", _obj["vch_openid"].ToString());
            Table.SetValue(_row, "int_call", ConvertJTokenToLong(_obj["int_call"]));
            Table.SetValue(_row, "vch_line_openid", _obj["vch_line_openid"].ToString());
        }

        /// <summary>
        /// Rows are built with the same mapping as inserts, so every column of a matched row is
        /// overwritten with the pushed values. An empty list performs no updates and just commits.
        /// </summary>
        public void UpdateItems(List<JObject> list)
        {
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction _trans = _conn.BeginTransaction())
            {
                try
                {
                    JArray jarr = JArray.FromObject(list);
                    DataTable dataTable = CreateQueueDataTable(jarr, _trans);
                    foreach (DataRow its in dataTable.Rows)
                    {
                        // The shared transaction is passed in, so a failing update rethrows and
                        // the catch below rolls back the whole list.
                        this.UpdateItem(its, _trans);
                    }

                    _trans.Commit();

                }
                catch (Exception _ex)
                {
                    errorLog(_ex);
                    if (_trans != null)
                        _trans.Rollback();
                    throw _ex;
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

        /// <summary>
        /// Updates one prepared row matched by its queueid and the tenant, joining _trans when one
        /// is given and otherwise owning a new transaction whose failure is reported through
        /// ErrMessage with a fixed prefix.
        /// </summary>
        private SQLResult<JObject> UpdateItem(DataRow _item, NpgsqlTransaction _trans = null)
        {
            SQLResult<JObject> _result = new SQLResult<JObject>();

            bool _isNewTrans = false;
            NpgsqlConnection _conn = null;
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                _isNewTrans = true;
            }

            try
            {
                // The tenant here comes from SysEnvironment.TenantData.TenantId and is written
                // without quotes, while SetItemRow fills tenantid from
                // LoginData.OperatorData.TenantId; queueid is quoted.
                string _str = $"queueid='{_item["queueid"].ToString()}' and tenantid= {SysEnvironment.TenantData.TenantId}";

                ComEntityBase.Update(_item, _str, _trans);

                if (_isNewTrans)
                {
                    _trans.Commit();
                }
            }
            catch (Exception _ex)
            {
                // With a caller's transaction the failure is rethrown so the caller rolls back;
                // otherwise the own transaction is rolled back and the error returned in ErrMessage.
                if (!_isNewTrans)
                {
                    throw;
                }
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                _result.ErrMessage = "error from PushQueuebuffDao.UpdateItem()" + _ex.Message;
            }
            finally
            {
                if (_trans != null && _isNewTrans)
                {
                    _trans.Dispose();
                    _conn.Dispose();
                }
            }

            return _result;
        }

        /// <summary>
        /// Each record's Id removes its Items row through DeleteDataById and then its ItemDetail
        /// rows, all within one transaction.
        /// </summary>
        public void DeleteItems(List<JObject> list)
        {
            try
            {
                WithSqliteTrans(_trans =>
                {
                    foreach (JObject _obj in list)
                    {
                        // 删除本地项目
                        DeleteDataById("Items", _obj["Id"].ToString(), _trans);

                        // 删除本地项目行
                        string _where = string.Format("(tenantId={0} or tenantId=0) and itemid='{1}'", SysEnvironment.LoginData.OperatorData.TenantId, _obj["Id"].ToString().Replace("'", "''"));
                        // Detail rows match when their tenant is the logged-in operator's tenant
                        // or 0; for example, tenant 12 and Id A1 give (tenantId=12 or tenantId=0)
                        // and itemid='A1'.
                        ComEntityBase.Delete("ItemDetail", _where, _trans);
                    }
                });
            }
            catch (Exception _ex)
            {
                // Failures are logged through errorLog and rethrown to the caller.
                errorLog(_ex);
                throw _ex;
            }
        }
    }
}
