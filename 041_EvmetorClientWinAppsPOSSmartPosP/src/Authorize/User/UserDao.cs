/*
 * Reads and updates cashier rows in the Operators table of a PostgreSQL database through Npgsql.
 * The three read methods share one path. GetSQL appends the WHERE text and parameters that
 * GetFilter builds from a UserQuery. The shared helpers then run that SQL on a connection opened
 * for the call, and m_userMapping renames the columns into UserData members. Update goes the other
 * way: CreateSystemParmeRow fills a DataRow from UserData, and the row is written inside a
 * transaction. Exceptions raised while querying or writing become ErrMessage text rather than
 * being rethrown, so callers must check that field.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Authorize.User
{
    /// <summary>
    /// Created Comments: 收银员数据访问类
    /// </summary>
    public class UserDao
    {
        /// <summary>
        /// Pairs each Operators column with the UserData member it is read into, in "column as
        /// Member" form, and every read method hands it to the Table conversion helpers. Status is
        /// read as Locked and the limit columns gain an Amount suffix. CreateSystemParmeRow
        /// reverses this same renaming on write.
        /// </summary>
        private string m_userMapping = @"Id as UserId,
        TenantId as TenantId,
        TenantCode as TenantCode,
        BranchId as BranchId,
        BranchCode as BranchCode,
        Code as UserCode,
        Name as UserName,
        Password as Password,
        WinPcPassword as WinPcPassword,
        EmployeeId as EmployeeId,
        Status as Locked,
        IsCashier as IsCashier,
        PosGrant as PosGrant,
        DiscountLimit as DiscountLimitAmount,
        DiscountAmount as DiscountAmount,
        bindaccount as bindaccount,
        OddLimit as OddLimitAmount,
        IsWaiter as IsWaiter,
        IsMarketer as IsMarketer,
        IsSaleter as IsSaleter,
        ExemptLimit as ExemptLimitAmount,
        Revision as Revision,
        IsUseDiscountScheme as IsUseDiscountScheme";
        /// <summary>
        /// Base statement with no WHERE. GetSQL appends one only when the filter has conditions, so
        /// a null query or one with every field unset selects all operator rows.
        /// </summary>
        private string m_userSQL = "select * from Operators";

        public UserDao()
        {
        }

        /// <summary>
        /// Created Comments: 根据收银员查询条件获取一条数据
        /// </summary>
        /// <param name="_userQuery">收银员参数.</param>
        /// <returns>返回收银员一条数据</returns>
        public SQLResult<UserData> Select(UserQuery _userQuery)
        {
            // The result starts empty; on failure Data is left unset and only ErrMessage is
            // filled.
            SQLResult<UserData> _result = new SQLResult<UserData>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = this.GetSQL(_userQuery, _conn);
                // Only the Row of the helper's result is converted, so a filter that matches
                // several operators (for example TenantId alone) still yields a single UserData.
                DataRow _dr = ComEntitySQL.Select(sqlData.SQL, sqlData.Parameters, _conn).Row;
                _result.Data = Table.ConvertRowToData<UserData>(_dr, this.m_userMapping);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from UserDao.SelectById():" + ex.Message;
            }
            finally
            {
                // Runs whether the query succeeded or threw, so no call leaves its connection
                // open.
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Created Comments: 获取收银员列表
        /// </summary>
        /// <param name="_userQuery">收银员查询条件</param>
        /// <returns>返回收银员列表</returns>
        public SQLResult<List<UserData>> SelectList(UserQuery _userQuery)
        {
            SQLResult<List<UserData>> _result = new SQLResult<List<UserData>>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = this.GetSQL(_userQuery, _conn);
                // Same SQL as Select, but the whole table is converted, giving one UserData per
                // matching row.
                _result.Data = Table.ConvertTableToList<UserData>(ComEntityBase.Select(sqlData.SQL, sqlData.Parameters, _conn, false).Table, this.m_userMapping);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from UserDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Created Comments: 分页获取收银员列表
        /// </summary>
        /// <param name="_userQuery">收银员请求数据</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">一页记录条数</param>
        /// <param name="_isGetRecCount">是否获取总记录数</param>
        /// <returns>返回收银员分页数据</returns>
        public PaginationResult<List<UserData>> SelectPage(UserQuery _userQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<UserData>> _result = new PaginationResult<List<UserData>>();
            NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = this.GetSQL(_userQuery, _conn);
                // On success the whole result object is replaced by the converted page, so the
                // instance created above only survives to carry ErrMessage when something throws.
                // The page index, page size and record-count flag pass through unchanged.
                _result = Entity.ConvertToPaginationResult<UserData>(ComEntityNpgsql.SelectPage(sqlData.SQL, sqlData.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn), this.m_userMapping);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from UserDao.SelectPage():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Created Comments: 根据用户参数获取返回sql
        /// </summary>
        /// <param name="_userQuery">用户参数</param>
        /// <returns>返回sql字符串</returns>
        private SQLStatementData GetSQL(UserQuery _userQuery, DbConnection _conn)
        {
            // Example: TenantId 3 and UserCode "A01" give "select * from Operators WHERE  TenantId
            // = @TenantId and Code = @UserCode" with two matching parameters.
            string _sql = this.m_userSQL;
            SQLFilterData sqlFilterData = this.GetFilter(_userQuery);
            if (sqlFilterData != null && !string.IsNullOrEmpty(sqlFilterData.Where))
            {
                _sql = _sql + " WHERE " + sqlFilterData.Where;
            }
            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = _sql;
            // For a null query the Parameters are left as SQLStatementData created them, which
            // matches the SQL, since it then has no placeholders.
            if (sqlFilterData != null)
            {
                sqlData.Parameters = sqlFilterData.Parameters;
            }
            return sqlData;
        }

        /// <summary>
        /// Created Comments: 根据用户参数获查询条件
        /// </summary>
        /// <param name="_userQuery">用户参数.</param>
        /// <returns>返回sql字符串</returns>
        private SQLFilterData GetFilter(UserQuery _userQuery)
        {
            // A null query means no filter at all, and GetSQL treats the null result as a query
            // for every row.
            if (_userQuery == null)
            {
                return null;
            }
            SQLFilterData result = new SQLFilterData();
            StringBuilder _where = new StringBuilder();
            // A condition is added only for a positive id or a non-empty string, so 0 or "" means
            // the field is not filtered. Each value goes in as an Npgsql parameter beside its
            // placeholder.
            if (_userQuery.TenantId > 0)
            {
                result.Parameters.Add(new NpgsqlParameter("@TenantId", _userQuery.TenantId));
                _where.Append(" and TenantId = @TenantId");
            }
            if (_userQuery.BranchId > 0)
            {
                result.Parameters.Add(new NpgsqlParameter("@BranchId", _userQuery.BranchId));
                _where.Append(" and BranchId = @BranchId");
            }
            if (!string.IsNullOrEmpty(_userQuery.TenantCode))
            {
                result.Parameters.Add(new NpgsqlParameter("@TenantCode", _userQuery.TenantCode));
                _where.Append(" and TenantCode = @TenantCode");
            }
            if (_userQuery.UserId > 0)
            {
                result.Parameters.Add(new NpgsqlParameter("@userId", _userQuery.UserId));
                _where.Append(" and Id = @userId");
            }
            if (!string.IsNullOrEmpty(_userQuery.UserCode))
            {
                result.Parameters.Add(new NpgsqlParameter("@UserCode", _userQuery.UserCode));
                _where.Append(" and Code = @UserCode");
            }
            string _where2 = _where.ToString();
            if (_where2 != "")
            {
                // Every fragment begins with " and", which is four characters. Dropping them turns
                // " and TenantId = @TenantId and Id = @userId" into " TenantId = @TenantId and Id
                // = @userId". With no conditions the string stays empty and GetSQL adds no WHERE.
                _where2 = _where2.Substring(4);
            }
            result.Where = _where2;
            return result;
        }

        /// <summary>
        /// Created Comments: 修改收银员数据
        /// </summary>
        /// <param name="userData">收银员数据</param>
        /// <returns>SQLResult</returns>
        public SQLResult<UserData> Update(UserData userData)
        {
            SQLResult<UserData> _result = new SQLResult<UserData>();
            // BeginTransaction below requires an open connection, so this relies on the helper
            // returning one that is already opened.
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The target row is chosen by Id alone: UserId 15 gives the filter " Id =
                        // 15 ".
                        string _updateFilter = $" Id = {userData.UserId} ";
                        // The row is filled from every listed field of userData, so fields the
                        // caller left at their defaults go into it too. Commit runs only if Update
                        // did not throw.
                        ComEntityBase.Update(this.CreateSystemParmeRow(userData, _trans), _updateFilter, _trans);
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // Rollback discards anything written before the failure, and the
                            // message is then recorded in ErrMessage.
                            _trans.Rollback();
                        }
                        _result.ErrMessage = "error from UserDao.Update()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            ((DbTransaction)_trans).Dispose();
                        }
                        _conn.Dispose();
                    }
                }
            }
            // Update never sets Data, so success is signalled only by ErrMessage staying empty.
            return _result;
        }

        /// <summary>
        /// Created Comments: 创建收银员ROW
        /// </summary>
        /// <param name="userData">收银员数据</param>
        /// <param name="_trans">操作事务</param>
        /// <returns>DataRow</returns>
        private DataRow CreateSystemParmeRow(UserData userData, NpgsqlTransaction _trans)
        {
            // Starts from a row the helper creates for Operators under this transaction and copies
            // each UserData field into its column, mirroring m_userMapping. The exceptions are
            // PosGrant, which comes from GrantOption.Grant, and DiscountAmount, which comes from
            // DiscountSumAmount.
            DataRow _row = ComEntityBase.CreateRow("Operators", _trans);
            Microsoft.Common.Table.SetValue(_row, "Id", userData.UserId);
            Microsoft.Common.Table.SetValue(_row, "TenantId", userData.TenantId);
            Microsoft.Common.Table.SetValue(_row, "TenantCode", userData.TenantCode);
            Microsoft.Common.Table.SetValue(_row, "BranchId", userData.BranchId);
            Microsoft.Common.Table.SetValue(_row, "BranchCode", userData.BranchCode);
            Microsoft.Common.Table.SetValue(_row, "Code", userData.UserCode);
            Microsoft.Common.Table.SetValue(_row, "Name", userData.UserName);
            Microsoft.Common.Table.SetValue(_row, "Password", userData.Password);
            Microsoft.Common.Table.SetValue(_row, "WinPcPassword", userData.WinPcPassword);
            Microsoft.Common.Table.SetValue(_row, "EmployeeId", userData.EmployeeId);
            Microsoft.Common.Table.SetValue(_row, "Status", userData.Locked);
            Microsoft.Common.Table.SetValue(_row, "IsCashier", userData.IsCashier);
            Microsoft.Common.Table.SetValue(_row, "PosGrant", userData.GrantOption.Grant);
            Microsoft.Common.Table.SetValue(_row, "DiscountLimit", userData.DiscountLimitAmount);
            Microsoft.Common.Table.SetValue(_row, "ExemptLimit", userData.ExemptLimitAmount);
            Microsoft.Common.Table.SetValue(_row, "OddLimit", userData.OddLimitAmount);
            Microsoft.Common.Table.SetValue(_row, "DiscountAmount", userData.DiscountSumAmount);
            Microsoft.Common.Table.SetValue(_row, "BindAccount", userData.BindAccount);
            Microsoft.Common.Table.SetValue(_row, "revision", userData.Revision);
            Microsoft.Common.Table.SetValue(_row, "IsWaiter", userData.IsWaiter);
            Microsoft.Common.Table.SetValue(_row, "IsMarketer", userData.IsMarketer);
            Microsoft.Common.Table.SetValue(_row, "IsSaleter", userData.IsSaleter);
            Microsoft.Common.Table.SetValue(_row, "IsUseDiscountScheme", userData.IsUseDiscountScheme);
            return _row;
        }
    }
}
