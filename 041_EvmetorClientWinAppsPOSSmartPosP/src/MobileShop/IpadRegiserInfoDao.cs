/*
 * Reads and writes rows of t_ipad_register_info, where each row is identified by TenantId and
 * iPadUid. The two reads pass a query object to GetSQL, which asks GetFilter for a condition and
 * appends it to the base SELECT. Each write opens its own connection and transaction. Insert and
 * Update build one DataRow through CreateSystemParmeRow, while InsertBatch fills a whole table of
 * such rows through CreateRegisterInfoTable. Exceptions raised inside each method's try block are
 * reported in the result's ErrMessage rather than thrown, and filter and key values go into the
 * SQL text as literals with single quotes doubled by EscapeSqlValue.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop
{
    public class IpadRegiserInfoDao
    {
        /// <summary>
        /// Passed as the mapping argument to every row-to-object and table-to-list conversion in
        /// this class.
        /// </summary>
        private readonly string m_IpadRegiserInfo = "";

        /// <summary>
        /// Base query for both reads; GetSQL appends " WHERE " and the built condition when there
        /// is one.
        /// </summary>
        private readonly string m_padRegiserSQL = @"SELECT * FROM t_ipad_register_info";

        public IpadRegiserInfoDao()
        {
        }


        /// <summary>
        /// Runs the same filtered SELECT as Select but converts only the result's Row into one
        /// IpadRegisterInfoData. On failure Data is left unassigned and the exception text goes to
        /// ErrMessage, so callers should check ErrMessage and not rely on Data alone.
        /// </summary>
        public SQLResult<IpadRegisterInfoData> SelectById(IpadRegisterInfoQuery _ipadRegisterInfoQuery)
        {
            SQLResult<IpadRegisterInfoData> result = new SQLResult<IpadRegisterInfoData>();

            // The using block closes the connection whether the query succeeds or the catch runs.
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var sqlStatement = this.GetSQL(_ipadRegisterInfoQuery, conn);

                    var _ipadRegisterInfoData = ComEntityBase.Select(sqlStatement.SQL, sqlStatement.Parameters, conn).Row.ConvertRowToData<IpadRegisterInfoData>(m_IpadRegiserInfo);

                    result.Data = _ipadRegisterInfoData;
                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from MobileShopDao.SelectById():" + _ex.Message;
                }

            }

            return result;
        }

        public SQLResult<List<IpadRegisterInfoData>> Select(IpadRegisterInfoQuery _ipadRegisterInfoQuery)
        {
            SQLResult<List<IpadRegisterInfoData>> result = new SQLResult<List<IpadRegisterInfoData>>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var sqlStatement = this.GetSQL(_ipadRegisterInfoQuery, conn);
                    // The whole result table is converted, so every row matching the filter
                    // becomes one list entry.
                    DataTable _table = ComEntityNpgsql.Select(sqlStatement.SQL, sqlStatement.Parameters, conn).Table;
                    result.Data = _table.ConvertTableToList<IpadRegisterInfoData>(m_IpadRegiserInfo);
                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from IpadRegisterInfo.Select():" + _ex.Message;
                }


            }

            return result;
        }

        /// <summary>
        ///批量新增数据
        /// </summary>
        /// <param name="_IpadRegisterInfoDataList"></param>
        /// <returns></returns>
        public SQLResult<List<IpadRegisterInfoData>> InsertBatch(List<IpadRegisterInfoData> _IpadRegisterInfoDataList)
        {
            SQLResult<List<IpadRegisterInfoData>> result = new SQLResult<List<IpadRegisterInfoData>>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // All rows go into one table shaped like t_ipad_register_info and are
                        // saved in a single call under the transaction, so the batch commits
                        // together. Unlike Insert, no existing row with the same TenantId and
                        // iPadUid is removed first.
                        var table = CreateRegisterInfoTable(_IpadRegisterInfoDataList, "", trans);
                        ComEntityBase.SaveTable(table, trans);
                        trans.Commit();
                        // Data is the caller's own list, returned only after the commit succeeds.
                        result.Data = _IpadRegisterInfoDataList;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from IpadRegisterInfo.InsertBatch()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }
            }


            return result;

        }

        public SQLResult<IpadRegisterInfoData> Insert(IpadRegisterInfoData _ipadRegisterInfoData)
        {
            SQLResult<IpadRegisterInfoData> result = new SQLResult<IpadRegisterInfoData>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {

                        // Insert works as a replace: any row with the same TenantId and iPadUid is
                        // deleted, then the new row is inserted in the same transaction. For
                        // example, TenantId 3 and iPadUid AB'C give TenantId = 3 and iPadUid =
                        // 'AB''C'.
                        var where = string.Format("TenantId = {0} and iPadUid = '{1}'", _ipadRegisterInfoData.TenantId, EscapeSqlValue(_ipadRegisterInfoData.iPadUid));
                        ComEntityBase.Delete("t_ipad_register_info", where, trans);
                        ComEntityNpgsql.Insert(this.CreateSystemParmeRow(_ipadRegisterInfoData, trans), trans);

                        trans.Commit();

                        result.Data = _ipadRegisterInfoData;
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            // Rolling back here undoes the delete too, so a failed insert leaves
                            // the earlier registration in place.
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from IpadRegisterInfo.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }

            }

            return result;

        }

        public SQLResult<IpadRegisterInfoData> Update(IpadRegisterInfoData _ipadRegisterInfoData)
        {
            SQLResult<IpadRegisterInfoData> result = new SQLResult<IpadRegisterInfoData>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        var where = string.Format("TenantId = {0} and iPadUid = '{1}'", _ipadRegisterInfoData.TenantId, EscapeSqlValue(_ipadRegisterInfoData.iPadUid));

                        // Every column from CreateSystemParmeRow is written to the matching row,
                        // so fields left unset in the data object are written as well, and
                        // lastDate is refreshed to the current time.
                        ComEntityBase.Update(this.CreateSystemParmeRow(_ipadRegisterInfoData, trans), where, trans);

                        trans.Commit();

                        result.Data = _ipadRegisterInfoData;
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from IpadRegisterInfo.Update()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// The argument is optional; Data in the result echoes it back, so it is null when no
        /// argument was given.
        /// </summary>
        public SQLResult<IpadRegisterInfoData> Delete(IpadRegisterInfoData _ipadRegisterInfoData = null)
        {
            SQLResult<IpadRegisterInfoData> result = new SQLResult<IpadRegisterInfoData>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        string _where = "";

                        // With no argument the condition handed to ComEntityBase.Delete is empty;
                        // otherwise it targets the one iPadUid under that TenantId.
                        if (_ipadRegisterInfoData == null)
                        {
                            _where = string.Format("");
                        }
                        else
                        {
                            _where = string.Format(" iPadUid = '{0}' and TenantId = {1}", EscapeSqlValue(_ipadRegisterInfoData.iPadUid), _ipadRegisterInfoData.TenantId);
                        }

                        Microsoft.Common.ComEntityBase.Delete("t_ipad_register_info", _where, trans);

                        trans.Commit();

                        result.Data = _ipadRegisterInfoData;
                    }
                    catch (Exception ex)
                    {

                        result.ErrMessage = "error from _ipadRegisterInfo.Delete()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }

            }

            return result;

        }

        /// <summary>
        /// 组成SQL
        /// </summary>
        /// <param name="_ipadRegisterInfoQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL(IpadRegisterInfoQuery _ipadRegisterInfoQuery, System.Data.Common.DbConnection _conn)
        {
            string sql = string.Format(this.m_padRegiserSQL);

            SQLFilterData _filter = this.GetFilter(_ipadRegisterInfoQuery, _conn);

            // A null filter (null query) or an empty condition leaves the bare SELECT, which
            // returns every row in the table.
            if (_filter != null && !string.IsNullOrEmpty(_filter.Where))
            {
                sql = sql + " WHERE " + _filter.Where;
            }

            var result = new SQLStatementData();
            result.SQL = sql;
            if (_filter != null)
            {
                // GetFilter never assigns Parameters, so this carries over whatever SQLFilterData
                // starts with; all filter values are already in the SQL text.
                result.Parameters = _filter.Parameters;
            }

            return result;

        }

        /// <summary>
        /// 根据查询条件创建SQL参数
        /// </summary>
        /// <param name="_ipadRegisterInfoQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(IpadRegisterInfoQuery _ipadRegisterInfoQuery, System.Data.Common.DbConnection _conn)
        {
            // Returning null makes GetSQL add no WHERE at all.
            if (_ipadRegisterInfoQuery == null)
            {
                return null;
            }

            SQLFilterData _result = new SQLFilterData();

            var sb = new System.Text.StringBuilder();
            // A caller-supplied Where fragment is placed first, ahead of the generated clauses.
            if (!string.IsNullOrEmpty(_ipadRegisterInfoQuery.Where))
            {
                sb.Append(_ipadRegisterInfoQuery.Where);
            }

            // TenantId is only filtered when positive, so zero or negative means all tenants.
            if (_ipadRegisterInfoQuery.TenantId > 0)
            {
                sb.Append(" and TenantId = " + _ipadRegisterInfoQuery.TenantId.ToString());
            }

            if (!string.IsNullOrEmpty(_ipadRegisterInfoQuery.iPadUid))
            {
                var _iPadUid = EscapeSqlValue(_ipadRegisterInfoQuery.iPadUid);

                // "like" matches uids starting with AUTHPAY_ plus the given text, "Pay" and "all"
                // match uids starting with the text itself, and any other Action requires an exact
                // match. For example, Action "like" with A1 gives iPadUid like 'AUTHPAY_A1%'.
                if (_ipadRegisterInfoQuery.Action == "like")
                {
                    sb.AppendFormat(" and iPadUid like 'AUTHPAY_{0}%'", _iPadUid);
                }
                else if (_ipadRegisterInfoQuery.Action == "Pay")
                {
                    sb.AppendFormat(" and iPadUid like '{0}%'", _iPadUid);
                }
                else if (_ipadRegisterInfoQuery.Action == "all")
                {
                    sb.AppendFormat(" and iPadUid like '{0}%'", _iPadUid);
                }
                else
                {
                    sb.Append(" and iPadUid = '" + _iPadUid + "'");
                }


            }

            if (!string.IsNullOrEmpty(_ipadRegisterInfoQuery.iPadUids))
            {
                // A comma-separated list becomes a quoted IN list: a,b gives in('a','b'). Escaping
                // runs before the split, so a quote inside a uid is doubled rather than ending the
                // literal.
                sb.AppendFormat(" and iPadUid in({0})", "'" + EscapeSqlValue(_ipadRegisterInfoQuery.iPadUids).Replace(",", "','") + "'");
            }

            var where = sb.ToString();
            // Each generated clause starts with " and", and Substring(4) drops the first four
            // characters of whatever comes first. For example, " and TenantId = 5 and iPadUid =
            // 'A1'" becomes " TenantId = 5 and iPadUid = 'A1'". A non-empty caller Where is cut
            // the same way, so it must start with a four-character connector such as " and".
            if (where != "")
            {
                where = where.Substring(4);
            }

            _result.Where = where;

            return _result;

        }

        /// <summary>
        /// Fills the given row, or a new row created for t_ipad_register_info under the transaction
        /// when none is given, from the data object.
        /// </summary>
        private DataRow CreateSystemParmeRow(IpadRegisterInfoData _ipadRegisterInfoData, System.Data.Common.DbTransaction _trans, DataRow _row = null)
        {
            if (_row == null)
            {
                _row = ComEntityBase.CreateRow("t_ipad_register_info", _trans);
            }

            _row.SetValue("TenantId", _ipadRegisterInfoData.TenantId);
            _row.SetValue("iPadUid", _ipadRegisterInfoData.iPadUid);
            _row.SetValue("iPadName", _ipadRegisterInfoData.iPadName);
            _row.SetValue("devType", _ipadRegisterInfoData.devType);
            _row.SetValue("operId", _ipadRegisterInfoData.operId);
            _row.SetValue("hasRight", _ipadRegisterInfoData.hasRight);
            // lastDate comes from the local clock at write time, not from the data object.
            _row.SetValue("lastDate", DateTime.Now);
            _row.SetValue("Remark", _ipadRegisterInfoData.Remark);

            return _row;

        }

        /// <summary>
        /// 创建用于保存的表,并从数据行集
        /// </summary>
        /// <param name="_IpadRegisterInfoDataList"></param>
        /// <param name="_exFields"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataTable CreateRegisterInfoTable(List<IpadRegisterInfoData> _IpadRegisterInfoDataList, string _exFields, System.Data.Common.DbTransaction _trans)
        {

            // The table structure is read under the same transaction that will later save the
            // rows.
            DataTable table = ComEntityBase.GetTableStruct("t_ipad_register_info", _trans);


            // A null list yields an empty table, returned before any columns are removed, so
            // saving it writes nothing.
            if (_IpadRegisterInfoDataList == null)
            {
                return table;
            }

            //从数据表结构中移除不需要使用的列
            SysTool.RemoveColumns(table, _exFields);


            foreach (var _mobileShopData in _IpadRegisterInfoDataList)
            {
                DataRow _row = table.NewRow();

                // NewRow makes the row carry this table's columns after the removal, and
                // CreateSystemParmeRow then fills that row instead of creating its own.
                _row = CreateSystemParmeRow(_mobileShopData, _trans, _row);


                //主键
                _row.SetValue("TenantId", _mobileShopData.TenantId);
                _row.SetValue("iPadUid", _mobileShopData.iPadUid);
                _row.SetValue("iPadName", _mobileShopData.iPadName);


                table.Rows.Add(_row);
            }

            return table;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL string literal: O'Neil becomes
        /// O''Neil. Null stays null.
        /// </summary>
        private static string EscapeSqlValue(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

    }


}
