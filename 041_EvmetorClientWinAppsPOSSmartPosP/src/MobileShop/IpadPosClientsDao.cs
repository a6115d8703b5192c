/*
 * Reads and writes rows of the PosClients table in PostgreSQL for terminals keyed by tenant id and
 * guid. Every public method returns an SQLResult, catching exceptions and putting the message in
 * ErrMessage instead of throwing. Reads build a SELECT from a filter derived from an
 * IpadPosClientsQuery. Writes open their own connection and transaction, build a posclients row
 * from the entity and commit. Save joins the two paths: it looks the terminal up, copies
 * descriptive fields onto the stored record and updates it, or inserts the new one when nothing is
 * found. Each call opens and disposes its own connection, so the readonly fields are the only
 * state calls share.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop
{
    public class IpadPosClientsDao
    {
        /// <summary>
        /// Passed as the second argument to the Table conversion helpers in both select methods.
        /// </summary>
        private readonly string m_IpadPosClients = "";
        /// <summary>
        /// Base query with no WHERE clause; GetSQL appends the clause built by GetFilter.
        /// </summary>
        private readonly string m_padRegiserSQL = "SELECT * FROM PosClients";
        public IpadPosClientsDao()
        {
        }
        #region 查询

        /// <summary>
        /// 查询一条数据
        /// </summary>
        public SQLResult<IpadPosClients> SelectById(IpadPosClientsQuery _ipadPosClientsQuery)
        {
            SQLResult<IpadPosClients> result = new SQLResult<IpadPosClients>();
            DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Uses the same SQL as Select, but only the Row of the result is converted, so one
                // terminal comes back.
                SQLStatementData data = GetSQL(_ipadPosClientsQuery,conn);
                IpadPosClients value = Table.ConvertRowToData<IpadPosClients>(ComEntityBase.Select(data.SQL, data.Parameters, conn).Row, m_IpadPosClients);
                // Save reads a null Data here as "no such terminal" and inserts instead of
                // updating.
                result.Data = value;
            }
            catch (Exception ex)
            {
                // Data keeps its default on failure, so a failed lookup looks the same to Save as
                // a missing record.
                result.ErrMessage = "error from PosClientsDao.SelectById():" + ex.Message;
            }
            finally
            {
                // Disposed in finally so the connection is released whether the query succeeds or
                // throws.
                conn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 根据条件查询多条终端
        /// </summary>
        public SQLResult<List<IpadPosClients>> Select(IpadPosClientsQuery _ipadPosClientsQuery)
        {
            SQLResult<List<IpadPosClients>> result = new SQLResult<List<IpadPosClients>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData data = GetSQL(_ipadPosClientsQuery, conn);
                // Unlike SelectById, the whole result table is converted into a list of entities.
                DataTable dt = ComEntityNpgsql.Select(data.SQL, data.Parameters, conn).Table;
                result.Data = Table.ConvertTableToList<IpadPosClients>(dt, m_IpadPosClients);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from IpadPosClients.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Counts matching rows for the tenant of the logged-in operator, taken from SysEnvironment
        /// rather than from the caller.
        /// </summary>
        public SQLResult<bool> Exist(string guid)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            result.Data = false;
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string sql = string.Format("select count(1) from PosClients where TenantId={0} and guid= @guid", SysEnvironment.LoginData.OperatorData.TenantId);
                List<DbParameter> parameters = new List<DbParameter>();
                // A null guid is sent as an empty string parameter rather than as a database null.
                parameters.Add(new NpgsqlParameter("@guid", guid ?? ""));
                // The count comes from the first cell of the first row, read as text and parsed.
                // For example, "2" gives 2, so Data becomes true.
                int countNumber = int.Parse(ComEntityBase.Select(sql, parameters, conn).Table.Rows[0][0].ToString());
                if (countNumber > 0)
                {
                    result.Data = true;
                }
            }
            catch (Exception ex)
            {
                // On failure Data is false, the same as "not found", so callers must check
                // ErrMessage to tell the two apart.
                result.Data = false;
                result.ErrMessage = "error from ipadPosClients.Exist()" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return result;
        }
        #endregion

        #region 新增数据
        /// <summary>
        /// 新增终端
        /// </summary>
        public SQLResult<IpadPosClients> Insert(IpadPosClients _ipadPosClients)
        {
            // Replaces any stored terminal with the same tenant and guid instead of adding a
            // duplicate. The delete and the insert share one transaction.
            SQLResult<IpadPosClients> result = new SQLResult<IpadPosClients>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Tenant id is written as a number and guid as a quoted literal. For
                        // example, tenant 5 and guid a'b give "TenantId = 5 and guid = 'a''b'".
                        string where = string.Format("TenantId = {0} and guid = '{1}'", _ipadPosClients.TenantId, EscapeSql(_ipadPosClients.Guid));
                        //先删除相同GUID的记录
                        ComEntityBase.Delete("PosClients", where, trans);
                        //插入数据
                        ComEntityNpgsql.Insert(CreateSystemParmeRow(_ipadPosClients, trans), trans);
                        //提交
                        trans.Commit();
                        // Data is the same object that was passed in; database-generated values
                        // are not read back.
                        result.Data = _ipadPosClients;
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            // Rolling back undoes the delete as well, so a failed insert leaves
                            // the previous row in place.
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from ipadPosClients.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        conn.Dispose();
                    }
                }
            }
            return result;
        }
        #endregion

        #region 更新数据
        /// <summary>
        /// 修改终端
        /// </summary>
        public SQLResult<IpadPosClients> Update(IpadPosClients _ipadPosClients)
        {
            // Overwrites the stored row matched by tenant and guid with every column
            // CreateSystemParmeRow sets. That includes status, LastOperDate and FirstLoginTime,
            // not only the fields the caller changed.
            SQLResult<IpadPosClients> result = new SQLResult<IpadPosClients>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string where = string.Format("TenantId = {0} and guid = '{1}'", _ipadPosClients.TenantId, EscapeSql(_ipadPosClients.Guid));
                        //修改数据
                        ComEntityBase.Update(CreateSystemParmeRow(_ipadPosClients, trans), where, trans);
                        trans.Commit();
                        result.Data = _ipadPosClients;
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from ipadPosClients.Update()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        conn.Dispose();
                    }
                }
            }
            return result;
        }
        #endregion 
        #region 终端未生成code情况下，用于回复id

        /// <summary>
        /// Sets Code and subtracts the entity's LoginCount from the stored Logincount, treating a
        /// null count as 0. For example, stored 5 and LoginCount 2 give 3. A stored null and 2 give
        /// -2.
        /// </summary>
        public SQLResult<IpadPosClients> UpdateUploadNum(IpadPosClients _ipadPosClients)
        {
            SQLResult<IpadPosClients> result = new SQLResult<IpadPosClients>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Code and guid go through EscapeSql. LoginCount and TenantId are
                        // formatted as numbers.
                        string cmdText = string.Format("update PosClients set Code='{0}', Logincount = COALESCE(Logincount,0) - {1} where  tenantId={2} and Guid='{3}'",
                            EscapeSql(_ipadPosClients.Code), _ipadPosClients.LoginCount, _ipadPosClients.TenantId, EscapeSql(_ipadPosClients.Guid)
                            );
                        ComEntityBase.Execute(cmdText, trans);
                        trans.Commit();
                        result.Data = _ipadPosClients;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from PosClients.UpdateUploadNum()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        #endregion
        #region 删除数据
        /// <summary>
        /// 删除终端
        /// </summary>
        public SQLResult<IpadPosClients> Delete(IpadPosClients _ipadPosClients = null)
        {
            // Deletes the terminal matching the given guid and tenant. With no argument, the where
            // text passed to ComEntityBase.Delete stays empty.
            SQLResult<IpadPosClients> result = new SQLResult<IpadPosClients>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string where = "";
                        if (_ipadPosClients == null)
                        {
                            where = string.Format("");
                        }
                        else
                        {
                            where = string.Format(" guid = '{0}' and TenantId = {1}", EscapeSql(_ipadPosClients.Guid), _ipadPosClients.TenantId);
                        }
                        ComEntityBase.Delete("PosClients", where, trans);
                        trans.Commit();
                        // Echoes the argument, so Data is null when Delete is called without one.
                        result.Data = _ipadPosClients;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from ipadPosClients.Delete()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        conn.Dispose();
                    }
                }
            }
            return result;
        }
        #endregion

        #region 同步数据
        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="posClient"></param>
        /// <returns></returns>
        public SQLResult<IpadPosClients> Save(IpadPosClients posClient)
        {
            var sqlRet = new SQLResult<IpadPosClients>();
            // BranchId is set on the query, but GetFilter never reads it, so the lookup matches on
            // tenant and guid only.
            var query = new IpadPosClientsQuery
            {
                TenantId = posClient.TenantId,
                BranchId = posClient.BranchId,
                Guid = posClient.Guid
            };
            var ret = SelectById(query);
            if (ret.Data != null)
            {
                // Only these descriptive fields are copied. TenantId, BranchId, Guid and
                // LoginCount keep their stored values when the record is updated.
                ret.Data.Name = posClient.Name;
                ret.Data.Code = posClient.Code;
                ret.Data.ClientIP = posClient.ClientIP;
                ret.Data.ClientTypeName = posClient.ClientTypeName;
                ret.Data.CurrVerSion = posClient.CurrVerSion;
                ret.Data.MaxVerSion = posClient.MaxVerSion;
                ret.Data.BusinessType = posClient.BusinessType;
                ret.Data.OperatingSystem = posClient.OperatingSystem;
                ret.Data.CPU = posClient.CPU;
                ret.Data.MemoryCapacity = posClient.MemoryCapacity;
                ret.Data.ScreenResolution = posClient.ScreenResolution;
                ret.Data.MasterPos = posClient.MasterPos;
                // Update then rewrites the whole row, including status "0" and fresh LastOperDate
                // and FirstLoginTime values.
                sqlRet= Update(ret.Data);
            }
            else
            {
                // Insert also deletes any row with the same tenant and guid first, so this path
                // cannot leave a duplicate either.
                sqlRet = Insert(posClient);
            }
            return sqlRet;
        }
        #endregion
        #region private

        /// <summary>
        /// 获取SQL语句
        /// </summary>
        private SQLStatementData GetSQL(IpadPosClientsQuery _ipadPosClientsQuery, DbConnection _conn)
        {
            string cls = string.Format(m_padRegiserSQL);
            SQLFilterData filter = GetFilter(_ipadPosClientsQuery, _conn);
            // WHERE is added only when the filter produced text. A null query therefore selects
            // the whole table with null Parameters.
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                cls = cls + " WHERE " + filter.Where;
            }
            SQLStatementData data = new SQLStatementData();
            data.SQL = cls;
            if( filter!= null)
            {
                // Parameters are copied only when a filter exists; otherwise data.Parameters keeps
                // its default.
                data.Parameters = filter.Parameters;
            }
           
            return data;
        }

        /// <summary>
        /// 获取Filter
        /// </summary>
        private SQLFilterData GetFilter(IpadPosClientsQuery _ipadPosClientsQuery, DbConnection _conn)
        {
            // A null query means no filtering at all; GetSQL handles the null result.
            if (_ipadPosClientsQuery == null)
            {
                return null;
            }
            SQLFilterData data = new SQLFilterData();
            StringBuilder builder = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();


            if (!string.IsNullOrEmpty(_ipadPosClientsQuery.Where))
            {
                builder.Append(_ipadPosClientsQuery.Where);
            }
            // Tenant is added only when positive, so a TenantId of 0 leaves tenants unrestricted.
            // The value is written into the text, not passed as a parameter.
            if (_ipadPosClientsQuery.TenantId > 0)
            {
                builder.Append(" and TenantId = " + _ipadPosClientsQuery.TenantId.ToString());
            }
            // Guid and client type are bound as parameters, so their values are not placed in the
            // SQL text.
            if (!string.IsNullOrEmpty(_ipadPosClientsQuery.Guid))
            {
                builder.Append(" and guid = @guid");
                parameters.Add(new NpgsqlParameter("@guid", _ipadPosClientsQuery.Guid));
            }

            if (!string.IsNullOrEmpty(_ipadPosClientsQuery.ClientTypeName))
            {
                builder.Append(" and ClientTypeName = @clientTypeName");
                parameters.Add(new NpgsqlParameter("@clientTypeName", _ipadPosClientsQuery.ClientTypeName));
            }
            string where = builder.ToString();
            // Each built clause starts with " and ". For example, tenant 5 plus a guid give " and
            // TenantId = 5 and guid = @guid". Dropping the first four characters leaves " TenantId
            // = 5 and guid = @guid".
            if (where != "")
            {
                where = where.Substring(4);
            }
            data.Where = where;
            data.Parameters = parameters;
            return data;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal. For
            // example, O'Neil becomes O''Neil. Null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 创建Row
        /// </summary>
        private DataRow CreateSystemParmeRow(IpadPosClients _ipadPosClients, DbTransaction _trans, DataRow _row = null)
        {
            // Every caller here passes no row, so a fresh row is always created from the
            // posclients schema within the given transaction.
            if (_row == null)
            {
                _row = ComEntityBase.CreateRow("posclients", _trans);
            }
            Table.SetValue(_row, "TenantId", _ipadPosClients.TenantId);
            Table.SetValue(_row, "branchid", _ipadPosClients.BranchId);
            Table.SetValue(_row, "guid", _ipadPosClients.Guid);           
            Table.SetValue(_row, "name", _ipadPosClients.Name);
            // Status is always written as "0", whatever the entity holds.
            Table.SetValue(_row, "status", "0");
            Table.SetValue(_row, "ClientIP", _ipadPosClients.ClientIP);
            Table.SetValue(_row, "ClientTypeName", _ipadPosClients.ClientTypeName);
            Table.SetValue(_row, "CurrVerSion", _ipadPosClients.CurrVerSion);
            Table.SetValue(_row, "MaxVerSion", _ipadPosClients.MaxVerSion);
            Table.SetValue(_row, "BusinessType", _ipadPosClients.BusinessType);
            Table.SetValue(_row, "OperatingSystem", _ipadPosClients.OperatingSystem);
            Table.SetValue(_row, "CPU", _ipadPosClients.CPU);
            Table.SetValue(_row, "MemoryCapacity", _ipadPosClients.MemoryCapacity);
            Table.SetValue(_row, "ScreenResolution", _ipadPosClients.ScreenResolution);
            Table.SetValue(_row, "MasterPos", _ipadPosClients.MasterPos);
            Table.SetValue(_row, "LoginCount", _ipadPosClients.LoginCount);
            // The last operator is the logged-in user, not a value from the entity.
            Table.SetValue(_row, "LastOperId", SysEnvironment.LoginData.OperatorData.UserId);
            Table.SetValue(_row, "LastOperDate", DateTime.Now);
            // FirstLoginTime is set to now on every write, so Update and Save reset it as well as
            // Insert.
            Table.SetValue(_row, "FirstLoginTime", DateTime.Now);
            // Falls back to the operator's ClientCode when the entity has no Code, and to an empty
            // string when that is null too.
            Table.SetValue(_row, "Code", _ipadPosClients.Code ?? SysEnvironment.LoginData.OperatorData.ClientCode ?? "");
            return _row;
        }
        #endregion
    }
}
