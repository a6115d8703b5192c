/*
 * Stores per-tenant named settings in t_sys_mobile_shop_config, where each row is a Sys_var_name
 * with its value, description and date. Reads go through GetSQL and GetFilter, which append a
 * condition built from the query to the base SELECT. Select folds the rows into a name-to-value
 * dictionary, SelectAll returns them as objects, and SelectById keeps one row. Each write opens
 * its own connection and transaction: Insert replaces a setting by deleting and re-inserting it,
 * Update rewrites a whole row, and UpdateAll changes only the value column.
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
    public class MobileShopDao
    {
        /// <summary>
        /// Passed as the mapping argument to every row and table conversion in this class.
        /// </summary>
        private readonly string m_mobileShopMapping = "";

        private readonly string m_sysParamsSQL = @"SELECT * FROM t_sys_mobile_shop_config";

        public MobileShopDao()
        {
        }


        /// <summary>
        /// Converts only the result's Row of the filtered query; on failure ErrMessage carries the
        /// exception text and Data is left unassigned.
        /// </summary>
        public SQLResult<MobileShopData> SelectById(MobileShopQuery _mobileShopQuery)
        {
            SQLResult<MobileShopData> result = new SQLResult<MobileShopData>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var sqlStatement = this.GetSQL(_mobileShopQuery, conn);

                    var _mobileShopData = ComEntityBase.Select(sqlStatement.SQL, sqlStatement.Parameters, conn).Row.ConvertRowToData<MobileShopData>(m_mobileShopMapping);

                    result.Data = _mobileShopData;
                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from MobileShopDao.SelectById():" + _ex.Message;
                }

            }

            return result;
        }

        public SQLResult<Dictionary<string, string>> Select(MobileShopQuery _mobileShopQuery)
        {
            SQLResult<Dictionary<string, string>> result = new SQLResult<Dictionary<string, string>>();
            // Data is created before the query runs, so callers always get a dictionary, empty
            // when nothing matches or the query fails early.
            result.Data = new Dictionary<string, string>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var sqlStatement = this.GetSQL(_mobileShopQuery, conn);
                    DataTable _table = ComEntitySQL.Select(sqlStatement.SQL, sqlStatement.Parameters, conn).Table;
                    foreach (var item in _table.ConvertTableToList<MobileShopData>(m_mobileShopMapping))
                    {
                        // Dictionary.Add throws on a repeated name, for example the same
                        // Sys_var_name under two tenants when no TenantId filter is given. The
                        // catch then records the error and Data keeps only the entries added
                        // before it.
                        result.Data.Add(item.Sys_var_name, item.Sys_var_value);
                    }
                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from MobileShopDao.Select():" + _ex.Message;
                }


            }

            return result;
        }

        public SQLResult<MobileShopData> Insert(MobileShopData _mobileShopData)
        {
            SQLResult<MobileShopData> result = new SQLResult<MobileShopData>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {

                        // The delete and the insert share one transaction, so a setting with the
                        // same TenantId and name is replaced as a whole or not at all.
                        var where = string.Format("TenantId = {0} and Sys_var_name = '{1}'", _mobileShopData.TenantId, EscapeSqlValue(_mobileShopData.Sys_var_name));
                        ComEntityBase.Delete("t_sys_mobile_shop_config", where, trans);
                        ComEntityNpgsql.Insert(this.CreateSystemParmeRow(_mobileShopData, trans), trans);

                        trans.Commit();

                        result.Data = _mobileShopData;
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            // The rollback restores the deleted row when the insert fails.
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from MobileShopData.Insert()" + ex.Message;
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
        /// Data is never set here, so success shows only as an empty ErrMessage.
        /// </summary>
        public SQLResult<string> Update(MobileShopData _mobileShopData)
        {
            SQLResult<string> result = new SQLResult<string>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        var _where = string.Format(" TenantId = {0} and sys_var_name = '{1}' ", _mobileShopData.TenantId, EscapeSqlValue(_mobileShopData.Sys_var_name));


                        // The full row is written, including sys_var_desc and dt_date taken from
                        // the data object.
                        ComEntityBase.Update(this.CreateSystemParmeRow(_mobileShopData, trans), _where, trans);

                        trans.Commit();

                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from MobileShopData.Update()" + ex.Message;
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
        /// Unlike Update, this writes only sys_var_value and leaves the description and date of the
        /// matching row unchanged.
        /// </summary>
        public SQLResult<string> UpdateAll(MobileShopData _mobilShopData)
        {
            SQLResult<string> result = new SQLResult<string>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        var _where = string.Format(" TenantId = {0} and sys_var_name = '{1}' ", _mobilShopData.TenantId, EscapeSqlValue(_mobilShopData.Sys_var_name));

                        // The new value is escaped like the key, so a quote in the value is stored
                        // as a single quote.
                        ComEntityBase.Execute(string.Format(@"update t_sys_mobile_shop_config set Sys_var_value='{0}' where {1}", EscapeSqlValue(_mobilShopData.Sys_var_value), _where), trans);

                        trans.Commit();

                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from MobileShopData.Update()" + ex.Message;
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
        /// Returns every matching row as an object, so duplicate names are kept, unlike in Select.
        /// </summary>
        public SQLResult<List<MobileShopData>> SelectAll(MobileShopQuery _mobileShopQuery)
        {
            SQLResult<List<MobileShopData>> result = new SQLResult<List<MobileShopData>>();

            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var sqlStatement = this.GetSQL(_mobileShopQuery, conn);
                    var list = ComEntitySQL.Select(sqlStatement.SQL, sqlStatement.Parameters, conn).Table.ConvertTableToList<MobileShopData>(m_mobileShopMapping);
                    result.Data = list;
                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from MobileShopDao.SelectAll():" + _ex.Message;
                }


            }

            return result;
        }


        /// <summary>
        /// 组成SQL
        /// </summary>
        /// <param name="_mobileShopQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL(MobileShopQuery _mobileShopQuery, System.Data.Common.DbConnection _conn)
        {
            string sql = string.Format(this.m_sysParamsSQL);

            SQLFilterData _filter = this.GetFilter(_mobileShopQuery, _conn);

            // With no query or no condition the bare SELECT returns every setting of every tenant.
            if (_filter != null && !string.IsNullOrEmpty(_filter.Where))
            {
                sql = sql + " WHERE " + _filter.Where;
            }

            var result = new SQLStatementData();
            result.SQL = sql;
            if (_filter != null)
            {
                result.Parameters = _filter.Parameters;
            }

            return result;

        }

        /// <summary>
        /// 根据查询条件创建SQL参数
        /// </summary>
        /// <param name="_mobileShopQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(MobileShopQuery _mobileShopQuery, System.Data.Common.DbConnection _conn)
        {
            if (_mobileShopQuery == null)
            {
                return null;
            }

            SQLFilterData _result = new SQLFilterData();

            var sb = new System.Text.StringBuilder();
            // A caller-supplied fragment comes first and is later cut by four characters, so it
            // must start with a connector such as " and".
            if (!string.IsNullOrEmpty(_mobileShopQuery.Where))
            {
                sb.Append(_mobileShopQuery.Where);
            }

            // Zero or a negative TenantId adds no tenant condition.
            if (_mobileShopQuery.TenantId > 0)
            {
                sb.Append(" and TenantId = " + _mobileShopQuery.TenantId.ToString());
            }

            if (!string.IsNullOrEmpty(_mobileShopQuery.Sys_var_name))
            {
                var _sysVarName = EscapeSqlValue(_mobileShopQuery.Sys_var_name);

                // Same matching rules as the iPad register filter: "like" adds the AUTHPAY_ prefix
                // before the text, "Pay" and "all" do a plain prefix match, and anything else
                // requires an exact name.
                if (_mobileShopQuery.Action == "like")
                {
                    sb.AppendFormat(" and sys_var_name like 'AUTHPAY_{0}%'", _sysVarName);
                }
                else if (_mobileShopQuery.Action == "Pay")
                {
                    sb.AppendFormat(" and sys_var_name like '{0}%'", _sysVarName);
                }
                else if (_mobileShopQuery.Action == "all")
                {
                    sb.AppendFormat(" and sys_var_name like '{0}%'", _sysVarName);
                }
                else
                {
                    sb.Append(" and sys_var_name = '" + _sysVarName + "'");
                }


            }

            if (!string.IsNullOrEmpty(_mobileShopQuery.Sys_var_names))
            {
                // A comma list such as a,b becomes in('a','b') after escaping.
                sb.AppendFormat(" and sys_var_name in({0})", "'" + EscapeSqlValue(_mobileShopQuery.Sys_var_names).Replace(",", "','") + "'");
            }

            var where = sb.ToString();
            // Drops the leading " and" of the first clause, e.g. " and TenantId = 2" becomes "
            // TenantId = 2".
            if (where != "")
            {
                where = where.Substring(4);
            }

            _result.Where = where;

            return _result;

        }


        /// <summary>
        /// Always creates a fresh t_sys_mobile_shop_config row. The transaction must be an Npgsql
        /// one, which the transactions opened in this class are.
        /// </summary>
        private DataRow CreateSystemParmeRow(MobileShopData _systemParmeData, Npgsql.NpgsqlTransaction _conn)
        {
            var _row = ComEntityBase.CreateRow("t_sys_mobile_shop_config", _conn);


            _row.SetValue("TenantId", _systemParmeData.TenantId);
            _row.SetValue("sys_var_name", _systemParmeData.Sys_var_name);
            _row.SetValue("sys_var_value", _systemParmeData.Sys_var_value);
            // A null description is stored as an empty string.
            _row.SetValue("sys_var_desc", _systemParmeData.Sys_var_desc ?? "");
            _row.SetValue("dt_date", _systemParmeData.Dt_date);

            return _row;



        }

        /// <summary>
        /// Doubles single quotes so values stay inside SQL string literals; null passes through as
        /// null.
        /// </summary>
        private static string EscapeSqlValue(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

    }
}
