/*
 * Keeps the SellOff table in step with pushed sell-off records, each a JObject read for ItemId and
 * CurrentQty. AddItems upserts: for every record it builds a full row with CreateSellOffRow, asks
 * IsExist whether a row with that itemId is already there, and then updates or inserts.
 * UpdateItems only updates, and DeleteItems deletes by itemId. All three run their whole list
 * inside BeginSqliteTrans, so one failing record rolls back the batch and the exception reaches
 * the caller.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push
{
    public class PushItemQtybuffDao : PushBasebuffDao
    {
        /// <summary>
        /// Table name shared by the row builder, the existence query and the deletes, so changing
        /// it moves all three at once.
        /// </summary>
        private string m_table = "SellOff";

        /// <summary>
        /// 新增沽清
        /// </summary>
        /// <param name="list"></param>
        public void AddItems(List<JObject> list)
        {
            BeginSqliteTrans((_conn, _trans) =>
            {

                foreach (JObject _obj in list)
                {
                    // The row is built before the existence check because both branches write the
                    // same values, including fresh CreateTime and UpdateTime and a Revision of 0.
                    DataRow _row = CreateSellOffRow(_obj, _trans);

                    if (IsExist(_obj, _conn))
                    {
                        GLog.Instance.WriteLog("PushItemQtyProxy-AddItems更新沽清数据:" + _obj["ItemId"].ToString(), GLogEnum.MakeOrder);
                        // Single quotes are doubled so the id stays one SQL string literal; for
                        // example, ItemId O'Ne gives itemId = 'O''Ne'.
                        string _where = string.Format("itemId = '{0}'", _obj["ItemId"].ToString().Replace("'", "''"));
                        ComEntityBase.Update(_row, _where, _trans);
                    }
                    else
                    {
                        GLog.Instance.WriteLog("PushItemQtyProxy-AddItems新增沽清数据:" + _obj["ItemId"].ToString(), GLogEnum.MakeOrder);
                        ComEntityNpgsql.Insert(_row, _trans);
                    }
                }
            });
        }
        /// <summary>
        /// 更新沽清
        /// </summary>
        /// <param name="list"></param>
        public void UpdateItems(List<JObject> list)
        {
            BeginSqliteTrans((_conn, _trans) =>
            {
                foreach (JObject _obj in list)
                {
                    // Rows are matched only by itemId, and no insert follows, so a record whose
                    // itemId has no row writes nothing.
                    string _where = string.Format("itemId = '{0}'", _obj["ItemId"].ToString().Replace("'", "''"));
                    ComEntityBase.Update(CreateSellOffRow(_obj, _trans), _where, _trans);
                }
            });
        }

        /// <summary>
        /// 删除沽清
        /// </summary>
        public void DeleteItems(List<JObject> list)
        {
            BeginSqliteTrans((_conn, _trans) =>
            {
                string _where = string.Empty;
                // A non-empty list deletes one itemId at a time; an empty list falls through to a
                // single Delete call with an empty where string.
                if (list.Count > 0)
                {
                    foreach (var _obj in list)
                    {
                        _where = string.Format("itemId = '{0}'", _obj["ItemId"].ToString().Replace("'", "''"));
                        ComEntityBase.Delete(this.m_table, _where, _trans);
                    }
                }
                else
                {
                    ComEntityBase.Delete(this.m_table, _where, _trans);
                }
            });
        }

        /// <summary>
        /// Builds one SellOff row from the record, with the tenant taken from the logged-in
        /// operator rather than from the record, and CurrentQty stored as RemainingQty. A missing
        /// ItemId or CurrentQty key makes ToString throw on null, which aborts the surrounding
        /// transaction.
        /// </summary>
        private DataRow CreateSellOffRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow _data = ComEntityBase.CreateRow(m_table, _trans);
            _data.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _data.SetValue("ItemId", _obj["ItemId"].ToString());
            _data.SetValue("RemainingQty", _obj["CurrentQty"].ToString());
            _data.SetValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            _data.SetValue("UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            _data.SetValue("Revision", 0);

            return _data;
        }

        /// <summary>
        /// Returns true when the select for the first matching id yields a row, judged by
        /// result.Row being non-null; the query runs on the connection passed in, not on the
        /// transaction.
        /// </summary>
        private bool IsExist(JObject _obj, NpgsqlConnection _conn)
        {
            bool _rt = false;
            string _sql = string.Format("select id from {0} where itemId = '{1}' limit 1", m_table, _obj["ItemId"].ToString().Replace("'", "''"));
            SQLData result = ComEntitySQL.Select(_sql, _conn);

            if (result.Row != null)
            {
                _rt = true;
            }
            return _rt;
        }

        /// <summary>
        /// 开启事务
        /// </summary>
        /// <param name="action"></param>
        public void BeginSqliteTrans(Action<NpgsqlConnection, NpgsqlTransaction> action)
        {
            // Opens a connection and transaction, runs the action with both, and commits only if
            // the action returns normally.
            NpgsqlConnection _conn = null;
            NpgsqlTransaction _trans = null;
            try
            {
                using (_conn = SysConnection.GetNpgsqlConnectionSql())
                using (_trans = _conn.BeginTransaction())
                {
                    try
                    {
                        action(_conn, _trans);
                        _trans.Commit();
                    }
                    catch
                    {
                        // On failure the transaction is rolled back here and _trans is cleared, so
                        // the outer catch does not roll it back a second time before rethrowing.
                        _trans.Rollback();
                        _trans = null;
                        throw;
                    }
                }
            }
            catch (Exception _ex)
            {
                if (_trans != null)
                    _trans.Rollback();
                throw _ex;
            }
            finally
            {
                // _trans is still set only on the path where the commit succeeded; after a failure
                // it was cleared in the inner catch.
                if (_trans != null)
                {
                    _trans.Dispose();
                    _conn.Dispose();
                }
            }
        }
    }
}
