/*
 * Reads operator rows from the operators table over a PostgreSQL connection and returns them as
 * OperatorData or UserData objects, wrapped in SQLResult or PaginationResult. Each public method
 * opens its own connection from SysConnection, builds SQL text with or without Npgsql parameters,
 * runs it through ComEntityBase or ComEntityNpgsql, converts the table or row with the Table
 * helpers, and disposes the connection in a finally block. Exceptions are caught and reported in
 * ErrMessage rather than thrown, so callers have to check ErrMessage as well as Data. The two
 * OperatorQuery readers share GetSQL and GetFilter, which assemble a WHERE clause from the query's
 * fields.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login
{
    /// <summary>
    /// Instances hold only read-only SQL text, and every method opens and disposes its own
    /// connection, so no call depends on another having run first.
    /// </summary>
    public class OperatorDao
    {
        /// <summary>
        /// 操作员映射OperatorData
        /// </summary>
        private readonly string m_operatorMapping = @" Id ,
	       TenantId ,
           TenantCode ,
	       BranchId ,
	       BranchCode ,
	       Code  ,
	       Name ,
           Password  ,
	       EmployeeId  ,
	       Status  ,
	       IsCashier  ,
	       PosGrant ,
	       DiscountLimit  ,
	       DiscountAmount  , 
           BindAccount  ,
           OddLimit  ,
           IsWaiter  ,
           IsMarketer  ,
           IsSaleter  as IsSaleter ";

        /// <summary>
        /// 操作员映射UserData
        /// </summary>
        private readonly string m_userDataMapping = @" Id as UserId,
	       TenantId as TenantId,
           TenantCode as TenantCode,
	       BranchId as BranchId,
	       BranchCode as BranchCode,
	       Code as UserCode,
	       Name as UserName,
           Password  as Password,
	       EmployeeId as EmployeeId,
	       Status as Status,
	       IsCashier as IsCashier,
	       PosGrant as PosGrant,
	       DiscountLimit as DiscountLimit,
	       DiscountAmount as DiscountAmount, 
           BindAccount as BindAccount,
           OddLimit as OddLimit,
           IsWaiter as IsWaiter,
           IsMarketer as IsMarketer,
           IsSaleter  as IsSaleter ";

        // 操作员查询SQL
        private readonly string m_operatorSQL = @"SELECT * FROM  operators a";

        public OperatorDao()
        {
        }

        /// <summary>
        /// 带条件查询操作员列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<OperatorData>> Select(OperatorQuery operatorQuery)
        {
            // The result starts with no Data and no ErrMessage; only one of them is set below.
            SQLResult<List<OperatorData>> sqlResult = new SQLResult<List<OperatorData>>();

            //生成NpgsqlConnection
            var conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                //获取折叠字段
                var collapseConfig = GetCollapseConfig();

                //根据查询条件取得SQL语句
                SQLStatementData sqlStatementData = GetSQL(operatorQuery,conn);

                //操作员列表取得
                DataTable dt = ComEntityBase.Select(sqlStatementData.SQL, sqlStatementData.Parameters, conn).Table;
                // An empty mapping string is passed here, while the UserData readers pass
                // m_userDataMapping to rename columns to UserData members.
                sqlResult.Data = Table.ConvertTableToList<OperatorData>(dt, "", null, collapseConfig);
            }
            catch (Exception e)
            {
                // The exception is not rethrown; Data keeps its default and the message text
                // carries the cause to the caller.
                sqlResult.ErrMessage = "error from OperatorDao.Select():" + e.Message;
            }
            finally
            {
                // Runs on success, failure and early return alike, so the connection opened above
                // is released in every case.
                conn.Dispose();
            }

            return sqlResult;
        }

        /// <summary>
        /// 带条件查询一条操作员资料
        /// </summary>
        /// <returns></returns>
        public SQLResult<OperatorData> Select(long operId, string operCode, string tenantCode)
        {
            SQLResult<OperatorData> sqlResult = new SQLResult<OperatorData>();

            //生成NpgsqlConnection
            var conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                string strSQL = string.Empty;
                SQLFilterData filter = new SQLFilterData();

                // A positive operId picks the lookup by primary key; zero or a negative value
                // falls back to tenant code plus operator code.
                if (operId > 0)
                {
                    // No parameters are added on this branch, so the empty filter.Parameters
                    // collection is what gets passed to the select.
                    strSQL = $"select * from Operators where Id = {operId}";
                }
                else
                {
                    strSQL = "select * from Operators where TenantCode = @TenantCode and Code = @Code";
                    // Null codes become empty strings so every parameter has a value; for example
                    // operId 0, tenantCode null and operCode "001" searches TenantCode = '' and
                    // Code = '001'.
                    filter.Parameters.Add(new Npgsql.NpgsqlParameter("@TenantCode", tenantCode ?? string.Empty));
                    filter.Parameters.Add(new Npgsql.NpgsqlParameter("@Code", operCode ?? string.Empty));
                }

                // Only the Row of the select result is converted into a single OperatorData.
                OperatorData operatorData = Table.ConvertRowToData<OperatorData>(ComEntityBase.Select(strSQL, filter.Parameters, conn).Row);
                sqlResult.Data = operatorData;
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = "error from OperatorDao.Select():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return sqlResult;
        }

        /// <summary>
        /// 带条件查询一条操作员资料
        /// </summary>
        /// <returns></returns>
        public SQLResult<OperatorData> SelectById(string operId)
        {
            SQLResult<OperatorData> sqlResult = new SQLResult<OperatorData>();

            //生成NpgsqlConnection
            var conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                // With a null or empty operId the method returns an empty result with neither Data
                // nor ErrMessage set; finally still disposes the connection.
                if (string.IsNullOrEmpty(operId)) return sqlResult;
                string strSQL = string.Empty;

                    // long.Parse throws FormatException for text such as "abc" and
                    // OverflowException beyond the long range; both land in the catch below and
                    // are reported through ErrMessage.
                    strSQL = $"select * from Operators where Id = {long.Parse(operId)}";

                OperatorData operatorData = Table.ConvertRowToData<OperatorData>(ComEntityBase.Select(strSQL, conn).Row);
                sqlResult.Data = operatorData;
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = "error from OperatorDao.SelectById():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return sqlResult;
        }

        /// <summary>
        /// 带条件查询操作员全部列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<OperatorData>> SelectByAll(long tenantId)
        {
            SQLResult<List<OperatorData>> sqlResult = new SQLResult<List<OperatorData>>();

            //生成NpgsqlConnection
            var conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                //获取折叠字段
                var collapseConfig = GetCollapseConfig();

                    string strSQL = string.Empty;

                    // Only operators of this tenant whose status is 'Y' are listed.
                    strSQL = $"select * from Operators where tenantId = {tenantId} and status='Y' ";

                //操作员列表取得
                DataTable dt = ComEntityBase.Select(strSQL, conn).Table;
                sqlResult.Data = Table.ConvertTableToList<OperatorData>(dt, "", null, collapseConfig);
                }
            catch (Exception e)
            {
                sqlResult.ErrMessage = "error from OperatorDao.SelectById():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return sqlResult;
        }

        /// <summary>
        /// 带条件查询一条用户资料
        /// </summary>
        /// <returns></returns>
        public SQLResult<UserData> SelectUser(string operId, string operCode, string tenantCode)
        {
            SQLResult<UserData> sqlResult = new SQLResult<UserData>();

            //生成NpgsqlConnection
            var conn = SysConnection.GetNpgsqlConnectionSql();


            try
            {
                // Both identifiers empty means nothing to look up, so an empty result is returned;
                // a tenantCode alone is not enough.
                if (string.IsNullOrEmpty(operId) && string.IsNullOrEmpty(operCode)) return sqlResult;
                    string strSQL = string.Empty;
                    SQLFilterData filter = new SQLFilterData();

                    // This check uses IsNullOrWhiteSpace while the one above uses IsNullOrEmpty,
                    // so an operId of "  " with operCode "001" goes to the code lookup.
                    if (!string.IsNullOrWhiteSpace(operId))
                    {
                        strSQL = $"select * from Operators where Id = {long.Parse(operId)}";
                    }
                    else
                    {
                        strSQL = "select * from Operators where TenantCode = @TenantCode and Code = @Code";
                        filter.Parameters.Add(new Npgsql.NpgsqlParameter("@TenantCode", tenantCode ?? string.Empty));
                        filter.Parameters.Add(new Npgsql.NpgsqlParameter("@Code", operCode ?? string.Empty));
                    }
                // m_userDataMapping aliases the columns, for example Id to UserId, Code to
                // UserCode and Name to UserName, so the row fills UserData's own member names.
                UserData userData = Table.ConvertRowToData<UserData>(ComEntityBase.Select(strSQL, filter.Parameters, conn).Row, m_userDataMapping);
                sqlResult.Data = userData;
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = "error from OperatorDao.SelectUserById():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return sqlResult;
        }

        /// <summary>
        /// 根据营业员类型带条件分页查询操作员列表
        /// </summary>
        /// <returns></returns>
        public PaginationResult<List<OperatorData>> SelectPageByWaiterType(long tenantId, OperType type, int _pageIndex, int _pageSize)
        {
            PaginationResult<List<OperatorData>> pageResult = new PaginationResult<List<OperatorData>>();

            //生成NpgsqlConnection
            var conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                string strSQL = string.Empty;

                // Each type filters on its own flag column and counts a null flag as included,
                // besides requiring status 'Y'; for Waiter and tenantId 5 the text reads TenantId
                // = 5 and (iswaiter = 'Y' or iswaiter is null) and status='Y' order by Code.
                switch (type)
                {
                    case OperType.Waiter:
                        strSQL = string.Format("select * from Operators where TenantId = {0} and (iswaiter = 'Y' or iswaiter is null) and status='Y' order by Code", tenantId);
                        break;
                    case OperType.Marker:
                        strSQL = string.Format("select * from Operators where TenantId = {0} and (ismarketer = 'Y' or ismarketer is null) and status='Y' order by Code", tenantId);
                        break;
                    case OperType.Saleter:
                        strSQL = string.Format("select * from Operators where TenantId = {0} and (IsSaleter = 'Y' or IsSaleter is null) and status='Y' order by Code", tenantId);
                        break;
                }

                // Created only to supply its Parameters collection to SelectPage, as the SQL text
                // above carries no parameters.
                SQLStatementData sqlStatementData = new SQLStatementData();


                // Page index and size are passed through unchanged, and the paged result is
                // converted into a list of OperatorData.
                pageResult = ComEntityNpgsql.SelectPage(strSQL, sqlStatementData.Parameters, _pageIndex, _pageSize, true, conn).ConvertToPaginationResult<OperatorData>();
            }
            catch (Exception e)
            {
                pageResult.ErrMessage = "error from OperatorDao.SelectByWaiterType():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return pageResult;
        }

        /// <summary>
        /// Finds the operator whose comma-separated BindAccount list contains the given code.
        /// </summary>
        public SQLResult<OperatorData> Select(string operCode)
        {
            SQLResult<OperatorData> sqlResult = new SQLResult<OperatorData>();

            //生成NpgsqlConnection
            var conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                string strSQL = string.Empty;
                // A null code is turned into an empty string so every parameter below has a value.
                string code = operCode ?? string.Empty;
                SQLFilterData filter = new SQLFilterData();

                // The four patterns cover the code at the start, end, middle or as the whole list;
                // with BindAccount "a1,b2,c3", code "a1" matches "a1,%", "b2" matches "%,b2,%" and
                // "c3" matches "%,c3".
                strSQL = "select * from Operators where BindAccount like @BindStart or  BindAccount like @BindEnd or  BindAccount like @BindMiddle or  BindAccount = @BindAccount";
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@BindStart", code + ",%"));
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@BindEnd", "%," + code));
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@BindMiddle", "%," + code + ",%"));
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@BindAccount", code));

                OperatorData operatorData = Table.ConvertRowToData<OperatorData>(ComEntityBase.Select(strSQL, filter.Parameters, conn).Row);
                sqlResult.Data = operatorData;
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = "error from OperatorDao.Select():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sqlResult;
        }

        /// <summary>
        /// Uses the same query building as the OperatorQuery overload of Select, but converts the
        /// rows into UserData.
        /// </summary>
        public SQLResult<List<UserData>> SelectUserDataList(OperatorQuery operatorQuery)
        {
            SQLResult<List<UserData>> sqlResult = new SQLResult<List<UserData>>();

            //生成NpgsqlConnection
            var conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                //获取折叠字段
                var collapseConfig = GetCollapseConfig();

                //根据查询条件取得SQL语句
                SQLStatementData sqlStatementData = GetSQL(operatorQuery, conn);

                //操作员列表取得
                DataTable dt = ComEntityBase.Select(sqlStatementData.SQL, sqlStatementData.Parameters, conn).Table;
                // m_userDataMapping renames the operator columns to UserData members, as in
                // SelectUser.
                sqlResult.Data = Table.ConvertTableToList<UserData>(dt, m_userDataMapping,"");
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = "error from OperatorDao.Select():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return sqlResult;
        }
        /// <summary>
        /// 根据操作员查询条件取得SQL语句
        /// </summary>
        /// <returns></returns>
        private SQLStatementData GetSQL(OperatorQuery operatorQuery, DbConnection _conn)
        {
            // operatorQuery is read for TenantId before any null check, so this method needs a
            // non-null query; m_operatorSQL gives the table the alias a that GetFilter's
            // conditions refer to.
            string strSql = m_operatorSQL;

            strSql = string.Format(strSql, operatorQuery.TenantId);

            //取得过滤条件
            SQLFilterData objFilter = GetFilter(operatorQuery);

            //where句
            if (objFilter != null && !string.IsNullOrEmpty(objFilter.Where))
            {
                // GetFilter has already removed the leading "and", so its text can follow WHERE
                // directly.
                strSql = strSql + " WHERE " + objFilter.Where;
            }

            //orderBy句
            if (operatorQuery != null && !string.IsNullOrEmpty(operatorQuery.OrderBy))
            {
                // OrderBy is appended exactly as given in the query.
                strSql = strSql + " Order By " + operatorQuery.OrderBy;
            }

            //组装查询语句
            SQLStatementData sqlStatementData = new SQLStatementData
            {
                SQL = strSql
            };


            // objFilter is null only for a null query; the statement then keeps its own default
            // Parameters.
            if (objFilter != null)
            {
                sqlStatementData.Parameters = objFilter.Parameters;
            }

            return sqlStatementData;
        }



        /// <summary>
        /// 根据查询条件取得过滤条件
        /// </summary>
        /// <returns></returns>
        private SQLFilterData GetFilter(OperatorQuery operatorQuery)
        {
            // A null query yields no filter, which GetSQL treats as no WHERE clause and no
            // parameters.
            if (operatorQuery == null) return null;
            //查询条件
            SQLFilterData objFilter = new SQLFilterData();
            //where字符串
            StringBuilder sbFilter = new StringBuilder();

            //自由输入条件
            if (!string.IsNullOrEmpty(operatorQuery.Where))
            {
                // Every condition is appended with a leading " and " so the list can be joined
                // without tracking which one comes first; the free-text Where goes in as written.
                sbFilter.Append(" and " + operatorQuery.Where);
            }

            //租户ID
            if (operatorQuery.TenantId > 0)
            {
                objFilter.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", operatorQuery.TenantId));
                sbFilter.Append(" and a.tenantId = @tenantId");
            }

            // 操作员Id
            if (!string.IsNullOrEmpty(operatorQuery.OperId))
            {
                // OperId is parsed to long, so non-numeric text throws here and reaches the
                // calling method's catch.
                objFilter.Parameters.Add(new Npgsql.NpgsqlParameter("@OperId", long.Parse(operatorQuery.OperId)));
                sbFilter.Append(" and a.id = @OperId");
            }

            // 操作员代号
            if (!string.IsNullOrEmpty(operatorQuery.Code))
            {
                objFilter.Parameters.Add(new Npgsql.NpgsqlParameter("@Code", operatorQuery.Code));
                sbFilter.Append(" and a.Code = @Code");
            }

            if (!string.IsNullOrEmpty(operatorQuery.Codes))
            {
                // Codes and OperIds are inserted inside IN (...) as given, so they must already be
                // SQL list text; for example OperIds "1,2,3" becomes " and a.id in (1,2,3)".
                sbFilter.AppendFormat(" and a.Code in ({0})", operatorQuery.Codes);
            }

            if (!string.IsNullOrEmpty(operatorQuery.OperIds))
            {
                sbFilter.AppendFormat(" and a.id in ({0})", operatorQuery.OperIds);
            }

            string whereFormat = sbFilter.ToString();

            if (whereFormat != "")
            {
                // Substring(4) drops the first " and" of four characters; TenantId 7 with Code
                // "001" turns " and a.tenantId = @tenantId and a.Code = @Code" into " a.tenantId =
                // @tenantId and a.Code = @Code".
                whereFormat = whereFormat.Substring(4);
            }

            // An empty string here means no conditions, which GetSQL takes as no WHERE clause.
            objFilter.Where = whereFormat;

            return objFilter;
        }
        /// <summary>
        /// 获取折叠字段
        /// </summary>
        /// <returns></returns>
        private List<CollapseData> GetCollapseConfig()
        {
            // A new empty list is returned on every call and handed to ConvertTableToList as its
            // collapse setting.
            List<CollapseData> collapseConfig = new List<CollapseData>();

            return collapseConfig;
        }
    }
}
