/*
 * Wraps database access for Npgsql connections and transactions behind many static overloads. Each
 * overload fills in null, a default count or a fixed appended command, then forwards to one
 * worker: the inherited Select, SelectTables and Insert methods, or the private SelectPage,
 * GetSequence and InsertBatch in this class. The workers share one connection rule: a connection
 * passed in closed is opened for the call and closed again afterwards, while an already open
 * connection is left open. Without a connection, the transaction supplies the context. The
 * administrative helpers instead build their own connection to the "master" catalog and close it
 * in a finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Npgsql;
using System.Data.Common;
using System.Collections.Generic;
using System.Transactions;
using System.Text;

namespace Microsoft.Common
{
    /// <summary>
    /// Groups three DataTables by the operation their rows are meant for: insertion, update or
    /// deletion. Nothing in this file fills or reads these properties.
    /// </summary>
    public class SplitData
    {
        /// <summary>
        /// 需要新增的数据集
        /// </summary>
        public DataTable InsertTable { get; set; }
        /// <summary>
        /// 需要修改的数据集
        /// </summary>
        public DataTable UpdateTable { get; set; }
        /// <summary>
        /// 需要删除的数据集
        /// </summary>
        public DataTable DeleteTable { get; set; }
    }

    /// <summary>
    /// All members are static. The `new` modifier hides ComEntityBase members of the same
    /// signature, so calls written as ComEntityNpgsql.Select bind to these overloads rather than
    /// the base ones.
    /// </summary>
    public class ComEntityNpgsql : ComEntityBase
    {
        public new static SQLData Select(string _sqlStr, DbConnection _conn)
        {
            // The base arguments are, in order: SQL text, parameter list, connection, transaction,
            // fill table name and a trailing flag. Every public Select and SelectTables overload
            // here passes true for the flag; only the private SelectPage passes false.
            return ComEntityBase.Select(_sqlStr, null, _conn, null, null, true);
        }


        ///<summary>
        /// SQL语句查询，返回结果集
        /// ///</summary>
        public new static SQLData Select(string _sqlStr, DbConnection _conn, string _fillTableName)
        {
            // Same as the connection-only form, except that the result table name is forwarded so
            // the filled DataTable can carry a caller-chosen name.
            return ComEntityBase.Select(_sqlStr, null, _conn, null, _fillTableName, true);
        }
        public new static SQLData Select(string _sqlStr, DbTransaction _trans)
        {
            // The transaction-only forms pass a null connection, so the transaction is the only
            // link to the database for this call.
            return ComEntityBase.Select(_sqlStr, null, null, _trans, null, true);
        }


        ///<summary>
        /// SQL语句查询，返回结果集
        /// ///</summary>
        public new static SQLData Select(string _sqlStr, DbTransaction _trans, string _fillTableName)
        {
            return ComEntityBase.Select(_sqlStr, null, null, _trans, _fillTableName, true);
        }

        /// <summary>
        /// SQL语句查询，返回结果集
        /// </summary>
        /// <param name="_sqlStr"></param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public new static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans)
        {
            // Both a connection and a transaction are forwarded; the caller must make sure the
            // transaction belongs to that connection.
            return ComEntityBase.Select(_sqlStr, null, _conn, _trans, null, true);
        }

        public new static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            return ComEntityBase.Select(_sqlStr, null, _conn, _trans, _fillTableName, true);
        }
        ///<summary>
        /// SQL语句查询，返回结果集
        /// ///</summary>
        public new static SQLData SelectTables(string _sqlStr, DbConnection _conn, string _tableNames)
        {
            // The table names arrive as one string and are forwarded unchanged, together with a
            // null parameter list.
            return ComEntityBase.SelectTables(_sqlStr, null, _conn, _tableNames, true);
        }




        /// <summary>
        /// 带参数的SQL语句查询，返回结果集
        /// </summary>
        /// <param name="_sqlStr"></param>
        /// <param name="_parameters"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public new static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn)
        {
            // Parameterised variant. The list is forwarded as is, so a null list is treated the
            // same as the unparameterised overloads above.
            return ComEntityBase.Select(_sqlStr, _parameters, _conn, null, null, true);
        }

        public new static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _fillTableName)
        {
            return ComEntityBase.Select(_sqlStr, _parameters, _conn, null, _fillTableName, true);
        }

        public new static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans)
        {
            return ComEntityBase.Select(_sqlStr, _parameters, null, _trans, null, true);
        }
        public new static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans, string _fillTableName)
        {
            return ComEntityBase.Select(_sqlStr, _parameters, null, _trans, _fillTableName, true);
        }
        /// <summary>
        /// 带参数的SQL语句查询，返回结果集
        /// </summary>
        /// <param name="_sqlStr"></param>
        /// <param name="_parameters"></param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public new static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            return ComEntityBase.Select(_sqlStr, _parameters, _conn, _trans, null, true);
        }
        public new static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            return ComEntityBase.Select(_sqlStr, _parameters, _conn, _trans, _fillTableName, true);
        }
        ///<summary>
        /// 带参数的SQL语句查询，返回结果集
        /// ///</summary>
        public new static SQLData SelectTables(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _tableNames)
        {
            // Parameterised multi-table variant; apart from the list, the argument order matches
            // the unparameterised SelectTables.
            return ComEntityBase.SelectTables(_sqlStr, _parameters, _conn, _tableNames, true);
        }

        /// <summary>
        /// 查询指定页的记录集合
        /// </summary>
        /// <param name="_sqlStr"></param>
        /// <param name="_parameters"></param>
        /// <param name="_startPageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRows"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, DbConnection _conn)
        {
            // The private worker takes its arguments in a different order, with parameters last.
            // _sqlStr and _fillTableName are both strings, so swapping them would still compile.
            // Check positions carefully when editing these forwards.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _parameters);
        }
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, DbTransaction _trans)
        {
            // Transaction form of paging: the connection slot is null, so the worker neither opens
            // nor closes anything.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _parameters);
        }
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbConnection _conn)
        {
            // Adds the fill table name. The argument is placed fifth, before the connection, to
            // match the worker's order.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _parameters);
        }
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbTransaction _trans)
        {
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _parameters);
        }

        #region 插入数据DataRow

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static SQLData Insert(DataRow _row, NpgsqlConnection _conn)
        {
            // Plain row insert: the five-argument Insert receives a null field list, no
            // transaction and no command to append.
            return Insert(_row, null, _conn, null, null);
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static SQLData InsertWithIdentity(DataRow _row, NpgsqlConnection _conn)
        {
            // The WithIdentity variants differ only in passing the literal "SELECT @@IDENTITY" as
            // a command appended after the insert. The returned SQLData then reflects what that
            // statement yields.
            return Insert(_row, null, _conn, null, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static SQLData Insert(DataRow _row, string _asFieldsList, NpgsqlConnection _conn)
        {
            // _asFieldsList is forwarded untouched. Its format is interpreted by the receiving
            // Insert, not here.
            return Insert(_row, _asFieldsList, _conn, null, null);
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, NpgsqlConnection _conn)
        {
            return Insert(_row, _asFieldsList, _conn, null, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static SQLData Insert(DataRow _row, NpgsqlTransaction _trans)
        {
            // Transaction forms pass a null connection and rely on _trans for the database
            // context.
            return Insert(_row, null, null, _trans, null);
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static SQLData InsertWithIdentity(DataRow _row, NpgsqlTransaction _trans)
        {
            return Insert(_row, null, null, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static SQLData Insert(DataRow _row, string _asFieldsList, NpgsqlTransaction _trans)
        {
            return Insert(_row, _asFieldsList, null, _trans, null);
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, NpgsqlTransaction _trans)
        {
            return Insert(_row, _asFieldsList, null, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入树型根结点
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_primaryCN"></param>
        /// <param name="_textCN"></param>
        /// <param name="_sortCN"></param>
        /// <param name="_tipCN"></param>
        /// <param name="_typeCN"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class, new()
        {
            // The short tree-row form passes null for the folder, check, expanded-icon,
            // collapsed-icon and status column names. It adds the same fixed identity command as
            // the row inserts, and the type argument S is passed straight through.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入树型根结点
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_primaryCN"></param>
        /// <param name="_textCN"></param>
        /// <param name="_sortCN"></param>
        /// <param name="_tipCN"></param>
        /// <param name="_typeCN"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class, new()
        {
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入树型根结点
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_primaryCN"></param>
        /// <param name="_textCN"></param>
        /// <param name="_sortCN"></param>
        /// <param name="_tipCN"></param>
        /// <param name="_typeCN"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class, new()
        {
            // The long form forwards every column name supplied, with a null field list. It is
            // otherwise the same as the short form.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入树型根结点
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_primaryCN"></param>
        /// <param name="_textCN"></param>
        /// <param name="_sortCN"></param>
        /// <param name="_tipCN"></param>
        /// <param name="_typeCN"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class, new()
        {
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 插入树型根结点
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_primaryCN"></param>
        /// <param name="_textCN"></param>
        /// <param name="_sortCN"></param>
        /// <param name="_tipCN"></param>
        /// <param name="_typeCN"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class, new()
        {
            // The NoParent variants drop the parent column argument and call
            // InsertTreeRowNoParent. Apart from that they mirror the InsertTreeRowWithIdentity
            // overloads one for one.
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入树型根结点
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_primaryCN"></param>
        /// <param name="_textCN"></param>
        /// <param name="_sortCN"></param>
        /// <param name="_tipCN"></param>
        /// <param name="_typeCN"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class, new()
        {

            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入树型根结点
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_primaryCN"></param>
        /// <param name="_textCN"></param>
        /// <param name="_sortCN"></param>
        /// <param name="_tipCN"></param>
        /// <param name="_typeCN"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class, new()
        {
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入树型根结点
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_primaryCN"></param>
        /// <param name="_textCN"></param>
        /// <param name="_sortCN"></param>
        /// <param name="_tipCN"></param>
        /// <param name="_typeCN"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class, new()
        {
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        #endregion
        #region 插入数据DataTable
        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static SQLData InsertBatch(DataTable _dt, NpgsqlConnection _conn, bool _isGetResult)
        {
            // _isGetResult reaches the InsertBatch worker unchanged. There it chooses Select over
            // Execute, and, when no command is appended, it also adds a select of the inserted
            // table parameter.
            return InsertBatch(_dt, null, _conn, null, null, _isGetResult);
        }
        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, NpgsqlConnection _conn,bool _isGetResult)
        {
            // With the identity command appended, the worker skips its own result select even if
            // _isGetResult is true, because the appended command takes precedence.
            return InsertBatch(_dt, null, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }

        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, NpgsqlConnection _conn, bool _isGetResult)
        {
            return InsertBatch(_dt, _asFieldsList, _conn, null, null, _isGetResult);
        }
        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, NpgsqlConnection _conn, bool _isGetResult)
        {
            return InsertBatch(_dt, _asFieldsList, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }
        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static SQLData InsertBatch(DataTable _dt, NpgsqlTransaction _trans, bool _isGetResult)
        {
            return InsertBatch(_dt, null, null, _trans, null, _isGetResult);
        }
        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, NpgsqlTransaction _trans, bool _isGetResult)
        {
            return InsertBatch(_dt, null, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }
        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, NpgsqlTransaction _trans,bool _isGetResult)
        {
            return InsertBatch(_dt, _asFieldsList, null, _trans, null, _isGetResult);
        }
        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, NpgsqlTransaction _trans, bool _isGetResult)
        {
            return InsertBatch(_dt, _asFieldsList, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }
        #endregion
        #region 获取序号
        /// <summary>
        /// 获取某信息表序号
        /// </summary>
        /// <param name="_tbName"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static long GetSequence(string _tbName, NpgsqlConnection _conn)
        {
            // Single-number request: the count defaults to 1 and the transaction slot is null.
            return GetSequence(_tbName, 1, _conn, null);
        }
        /// <summary>
        /// 获取某信息表序号
        /// </summary>
        /// <param name="_tbName"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public static long GetSequence(string _tbName, NpgsqlTransaction _trans)
        {
            // The connection slot is null here, so the worker takes the connection from
            // _trans.Connection.
            return GetSequence(_tbName, 1, null, _trans);
        }
        /// <summary>
        /// 获取某信息表序号
        /// </summary>
        /// <param name="_tbName"></param>
        /// <param name="_conn"></param>
        /// <param name="_count">要获取的数量</param>
        /// <returns></returns>
        public static long GetSequence(string _tbName, int _count, NpgsqlConnection _conn)
        {
            return GetSequence(_tbName, _count, _conn, null);
        }
        /// <summary>
        /// 获取某信息表序号
        /// </summary>
        /// <param name="_tbName"></param>
        /// <param name="_trans"></param>
        /// <param name="_count">要获取的数量</param>
        /// <returns></returns>
        public static long GetSequence(string _tbName, int _count, NpgsqlTransaction _trans)
        {
            return GetSequence(_tbName, _count, null, _trans);
        }
        #endregion
        #region 其他
        /// <summary>
        /// 停止所有用户
        /// </summary>
        /// <param name="_serverName"></param>
        /// <param name="_loginName"></param>
        /// <param name="_password"></param>
        /// <param name="_databaseName">数据库名称</param>
        public static void KillConnections(string _serverName, string _loginName, string _password, string _databaseName)
        {
            // The catalog in the connection string is always "master", whatever _databaseName is.
            // The target database name is used only as the argument of the procedure call below.
            NpgsqlConnection conn = new NpgsqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", _serverName, "master", _loginName, _password));
            try
            {
                conn.Open();
                // Counts procedure objects named customer_stopConnections. A result of null,
                // DBNull or a number of zero or less is treated as "not present".
                object objCount = ComEntityBase.Select("SELECT count(*) FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[customer_stopConnections]') and OBJECTPROPERTY(id, N'IsProcedure') = 1", conn, true).Value;
                if (objCount == System.DBNull.Value || objCount == null || int.Parse(objCount.ToString()) <= 0)
                {
                    // Creates the procedure from m_killConnSQL only when it is missing, so
                    // repeated calls reuse the procedure created by the first one.
                    ComEntityBase.Execute(m_killConnSQL, conn);
                }
                // Single quotes in the database name are doubled so they cannot end the N'...'
                // literal; for example, O'Brien becomes N'O''Brien'. A null name becomes an empty
                // string.
                ComEntityBase.Execute(string.Format("exec customer_stopConnections N'{0}'", (_databaseName ?? "").Replace("'", "''")), conn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Close runs only when the state is Open. If Open itself failed, the connection
                // was never opened and nothing is closed.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 获取数据库当前的连接数
        /// </summary>
        /// <param name="_serverName"></param>
        /// <param name="_loginName"></param>
        /// <param name="_password"></param>
        /// <param name="_databaseName">数据库名称</param>
        /// <returns></returns>
        public static int GetCountForConnectioned(string _serverName, string _loginName, string _password, string _databaseName)
        {
            // Uses the same fixed "master" connection as KillConnections; the database to inspect
            // is passed only into the query text.
            NpgsqlConnection conn = new NpgsqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", _serverName, "master", _loginName, _password));
            try
            {
                conn.Open();
                // The escaped name fills the {0} placeholder of m_connectionedProcessSQL, which
                // counts sysprocesses rows with spid greater than 50 for that database. The scalar
                // Value is turned into text and parsed as int, so a missing or non-numeric value
                // throws.
                return int.Parse(ComEntityBase.Select(string.Format(m_connectionedProcessSQL, (_databaseName ?? "").Replace("'", "''")), conn, true).Value.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Any exception from opening, querying or parsing passes through catch and is
                // rethrown, after this block has closed a connection that reached the Open state.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// SQL语句,删除制定连接名的对外连接
        /// 数据库名称
        /// </summary>
        private static string m_killConnSQL =
@"create proc customer_stopConnections   
@dbname varchar(200) --要关闭进程的数据库名   
as 
declare @programName nvarchar(200),   
@spid nvarchar(20)   
declare cDblogin cursor for   
select cast(spid as varchar(20)) AS spid from master..sysprocesses where dbid=db_id(@dbname)   
open cDblogin  
fetch next from cDblogin into  @spid   
while @@fetch_status=0   
begin      
--防止自己终止自己的进程    
--否则会报错不能用KILL 来终止您自己的进程。     
IF @spid <> @@SPID  
   exec( 'kill   '+@spid)   
fetch next from cDblogin into @spid   
end       
close cDblogin   
deallocate cDblogin";
        /// <summary>
        /// 当前数据库存在的连接数
        /// </summary>
        private static string m_connectionedProcessSQL = @"select  COUNT(*) from  master..sysprocesses where spid>50 and db_name(dbid)='{0}'";

        /// <summary>
        /// 测试数据库连接是否可用
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public new static string TestConnection(string _str)
        {
            // Forwards the connection string to the base test together with the fixed type name
            // "sqlServer". The base method's result string is returned unchanged.
            return ComEntityBase.TestConnection(_str, "sqlServer");
        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="_tableName"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static bool IsExistTable(string _tableName, NpgsqlConnection _conn)
        {
            // Matches on table name only, across every schema, through INFORMATION_SCHEMA.TABLES.
            // The name has its quotes doubled, and a null name becomes an empty string.
            object obj= Select(string.Format(
                @"SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'{0}'"
                , (_tableName ?? "").Replace("'", "''")), _conn).Value;
            // The first value of the result decides the answer: null or an empty string means the
            // table is not there, and any other value means it exists.
            if (obj == null || obj.ToString() == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 注册数据库用户定义类型(表格类型)
        /// </summary>
        /// <param name="_trans"></param>
        public static void RegisterTableTypes(NpgsqlTransaction _trans)
        {

            // Runs in three stages on one transaction: read all tables, drop every existing table
            // type, then create one table type per table. Because the drops come first, a type
            // whose name would clash with a new one is already gone when CREATE TYPE runs.
            try
            {
                // Each row carries the schema-qualified name, the schema, and the bare table name;
                // rows are ordered by schema, then table.
                DataTable dt = ComEntitySQL.Select("select [TABLE_SCHEMA]+'.' + [TABLE_Name] as tableName,[TABLE_SCHEMA] as [schema], [TABLE_Name] as tableShortName from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _trans).Table;
                // Per table, this reads each column's name, type name, length, precision and scale
                // from syscolumns joined to systypes.
                string sqlColumn = @"select a.name, b.name as type, a.length, a.prec, a.scale from syscolumns a
left join systypes b on a.xusertype=b.xusertype 
where id=object_id('{0}')";
                // Only placeholders {2} and {3} appear. With the arguments passed below, {2} is
                // the schema-qualified table name and {3} is the column list, so table dbo.Orders
                // yields CREATE TYPE dbo.Orders AS TABLE(...). The short name and schema arguments
                // are not used.
                string declareTable = @"CREATE TYPE {2} AS TABLE({3})";

                DataTable dtTableType = ComEntityBase.Select(@"SELECT b.name as schemaName,a.name FROM sys.table_types a left join sys.schemas b on a.schema_id=b.schema_id",
                    _trans).Table;

                foreach (DataRow dr in dtTableType.Rows)
                {
                    // Drops each existing type as schemaName.name, using the schema from the left
                    // join.
                    ComEntityBase.Execute(string.Format(@"DROP TYPE {0}.{1}", dr["schemaName"].ToString(), dr["name"].ToString()),
                            _trans);
                }

                foreach (DataRow dr in dt.Rows)
                {
                    // Uses this class's transaction Select overload, so the column query runs
                    // inside the same transaction as the drops and creates.
                    DataTable dtCol = Select(string.Format(sqlColumn, dr["tableName"].ToString()), _trans).Table;
                    StringBuilder stbColumn = new StringBuilder();
                    foreach (DataRow drCol in dtCol.Rows)
                    {
                        string colname = drCol["name"].ToString();
                        string type = drCol["type"].ToString();
                        // Only types whose name contains "char" or "binary" get a length; all
                        // other types get an empty length.
                        string len = (type.IndexOf("char") >= 0 || type.IndexOf("binary") >= 0) ? drCol["length"].ToString() : "";

                        string prec = drCol["prec"].ToString();
                        string scale = drCol["scale"].ToString();

                        // For types starting with "n" that have a length, the stored byte length
                        // is halved to a character count. For example, nvarchar with length 100
                        // becomes nvarchar (50).
                        if (type.Substring(0, 1) == "n" && len != "-1" && len != "")
                        {
                            len = Convert.ToString(int.Parse(len) / 2);
                        }
                        // A stored length of -1 is written as max, giving for example varchar
                        // (max). The "n" rule above skips -1, so nvarchar(-1) also ends as (max).
                        if (len == "-1")
                        {
                            len = "max";
                        }
                        if (len != "")
                        {
                            len = "(" + len + ")";
                        }
                        // decimal columns always get (prec,scale) from precision and scale. Their
                        // length stays empty, because "decimal" contains neither "char" nor
                        // "binary".
                        if (type == "decimal")
                        {
                            stbColumn.AppendFormat(",[{0}] {1} {2} ({3},{4})\r\n", colname, type, len, prec, scale);
                        }
                        else
                        {
                            stbColumn.AppendFormat(",[{0}] {1} {2}\r\n", colname, type, len);
                        }

                    }
                    // Removes the leading comma of the first column entry. A table with no columns
                    // leaves an empty string, and Substring(1) would then throw.
                    string columns = stbColumn.ToString().Substring(1);

                    string schema = dr["schema"].ToString();
                    string tableSN = dr["tableShortName"].ToString();
                    string tableN = dr["tableName"].ToString();

                    // One CREATE TYPE statement runs per table inside _trans, so a failure in any
                    // table aborts the loop and the exception is rethrown.
                    ComEntityBase.Execute(string.Format(declareTable, tableSN, schema, tableN, columns)
                                          , _trans);

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取所有表名列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTables(NpgsqlConnection _conn)
        {
            // isLocalCon is true when the caller's connection was already open. It becomes false
            // only when this method opened it, and only then does the method close it again.
            bool isLocalCon = true;
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isLocalCon = false;
            }
            // Returns each table's schema and its schema-qualified name, ordered by schema and
            // then table.
            DataTable dt = ComEntitySQL.Select(@"select [TABLE_SCHEMA] as [Schema], [TABLE_SCHEMA]+'.' + [TABLE_Name] as TableName
from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _conn).Table;
            if (!isLocalCon)
            {
                _conn.Close();
            }

            return dt;
        }

        #endregion
        #region 其他方法

        #region 分页
        /// <summary>
        /// 查询指定页的数据
        /// </summary>
        /// <param name="_sqlStr"></param>
        /// <param name="_startPageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRows"></param>
        /// <param name="_fillTableName"></param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <param name="_parameters"></param>
        /// <returns></returns>
        private static PaginationData SelectPage(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbConnection _conn, DbTransaction _trans, List<DbParameter> _parameters)
        {
            //记录原来的数据库连接状态
            bool isLocalCon = true;
            // Same ownership flag as elsewhere: only a connection that is passed in closed is
            // opened here and later closed. A null connection means the transaction carries the
            // call.
            if (_conn != null && _conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isLocalCon = false;
            }
            PaginationData pgData = new PaginationData();
            try
            {
                pgData.PageIndex = _startPageIndex;
                pgData.PageSize = _pageSize;
                // RecNum starts at 0 and stays 0 unless a total count is requested.
                pgData.RecNum = 0;
                // The page index is zero-based. For example, page 2 with size 20 appends " limit
                // 20 offset 40". The text is appended directly, so _sqlStr must end where a limit
                // clause is valid: no trailing semicolon and no limit of its own. The offset is an
                // int product, which wraps without error in the default unchecked context for very
                // large inputs.
                SQLData data = Select(_sqlStr + string.Format(
                    @" limit {0} offset {1}",
                    _pageSize,
                    _startPageIndex * _pageSize), _parameters, _conn, _trans, _fillTableName, false);

                pgData.Table = data.Table;
                if (_isGetRows)
                {
                    // The total is counted from the original SQL without limit or offset, using
                    // the same parameters, connection and transaction.
                    pgData.RecNum = GetRecNum(_sqlStr, _parameters, _conn, _trans);
                }
            }
            finally
            {
                // The connection is closed in finally, so a connection this method opened is
                // released even if Select or GetRecNum throws.
                if (_conn != null && !isLocalCon)
                {
                    _conn.Close();
                }
            }
            return pgData;
        }
        #endregion

        #region 数据集
        /// <summary>
        /// 获取某信息表序号
        /// </summary>
        /// <param name="_tbName"></param>
        /// <param name="_count">要获取的数量</param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private static long GetSequence(string _tbName, int _count, DbConnection _conn, DbTransaction _trans)
        {
            // Without a connection, the transaction's connection is used. If both are null, the
            // following State check fails.
            if (_conn == null)
            {
                _conn = _trans.Connection;
            }

            // A table name without a dot is placed in the dbo schema, so "Orders" becomes
            // "dbo.Orders". Names that already contain a dot are kept as given.
            if (_tbName.IndexOf(".") < 0)
            {
                _tbName = "dbo." + _tbName;
            }
            // Produces text such as GetSequence 'dbo.Orders',1. The name has its quotes doubled,
            // and the count is written as an integer literal.
            string sqlStr = string.Format("GetSequence '{0}',{1}", _tbName.Replace("'", "''"), _count);
            // The command is created before the connection is checked. Opening happens afterwards
            // inside try, so the finally can undo it.
            DbCommand com = ComEntityBase.CreateCommand(sqlStr, _conn, _trans);
            bool isLocalCon = true;
            long result = 0;
            try
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isLocalCon = false;
                }
                // The scalar result is parsed as long. A null scalar or a non-numeric value lands
                // in the catch below.
                result = long.Parse(com.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                // The original exception is replaced by a new one. Its text is built from
                // m_errMessage with the method name, the SQL text and the original message; the
                // original exception is not attached as the inner exception.
                throw new Exception(string.Format(m_errMessage, "GetSequence()", sqlStr, ex.Message));
            }
            finally
            {
                if (!isLocalCon)
                {
                    _conn.Close();
                }
            }
            return result;
        }
        #endregion

        #region 插入数据集
        /// <summary>
        /// 插入数据集
        /// </summary>
        /// <param name="_dtSrc"></param>
        /// <param name="_asFieldList"></param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <param name="_appendCommand"></param>
        /// <param name="_isGetResult"></param>
        /// <returns></returns>
        protected static SQLData InsertBatch(DataTable _dtSrc, string _asFieldList, DbConnection _conn, DbTransaction _trans, string _appendCommand, bool _isGetResult)
        {
            // ConvertTableToAsList yields a comma-separated list. Each entry is either one name or
            // "first last" separated by a space, and the entries are parsed below.
            string[] fieldList = ConvertTableToAsList(_dtSrc, _asFieldList).Split(',');
            DataTable dtDest;
            if (_trans == null)
            {
                // The destination structure is read by the source table's name, through the
                // connection or the transaction, whichever is in use.
                dtDest = GetTableStruct(_dtSrc.TableName, _conn);
            }
            else
            {
                dtDest = GetTableStruct(_dtSrc.TableName, _trans);
            }
            // Renames matching source columns to the destination spelling. DataColumnCollection
            // lookups fall back to a case-insensitive match, so for example "code" becomes "Code".
            foreach (DataColumn dc in dtDest.Columns)
            {
                if (_dtSrc.Columns.Contains(dc.ColumnName))
                {
                    _dtSrc.Columns[dc.ColumnName].ColumnName = dc.ColumnName;
                }
            }
            // Merging the destination structure into _dtSrc adds schema the source lacks, so the
            // caller's DataTable is modified by this call.
            _dtSrc.Merge(dtDest);
            StringBuilder sbField = new StringBuilder("");

            for (int i = 0; i < fieldList.Length; i++)
            {
                // The first token becomes the name used in SQL, and the last token is looked up in
                // the destination. For example, "A B" gives asName A and fName B, while "Code"
                // gives Code for both.
                string[] nameList = fieldList[i].Trim().Split(' ');
                string asName = nameList[0].Trim();
                string fName = nameList[nameList.Length - 1];
                // Auto-increment destination columns are left out of both the insert list and the
                // select list. fName must exist in dtDest, otherwise the indexer returns null and
                // this check throws.
                if (!dtDest.Columns[fName].AutoIncrement)
                {
                    sbField = sbField.Append(",[" + asName + "]");
                }
            }
            // Takes the text after the first dot, so "dbo.Orders" gives "Orders". A name without a
            // dot gives IndexOf -1 plus 1, which is 0, so the whole name is used.
            string shortName = dtDest.TableName.Substring(dtDest.TableName.IndexOf(".") + 1);
            // Strips the leading comma. If every listed field is auto-increment, the string is
            // empty and Substring(1) throws.
            string selectColstr = sbField.ToString().Substring(1);
            string sqlSelect = string.Format(@"SELECT {0} FROM @{1}", selectColstr, shortName);
            // Builds for example INSERT INTO dbo.Orders ([A],[B]) SELECT [A],[B] FROM @Orders,
            // reading the rows from the table-valued parameter.
            string sqlStr = string.Format(@"INSERT INTO {0} ({1}) {2}",
                dtDest.TableName
                , selectColstr
                , sqlSelect);
            // An appended command wins over _isGetResult. Only when no command is given does a
            // result request add a select of every row of the table parameter.
            if (!String.IsNullOrEmpty(_appendCommand))
            {
                sqlStr = sqlStr + ";" + _appendCommand;
            
            }
            else if (_isGetResult)
            {
                sqlStr = sqlStr + ";select * from @" + shortName;
            }
            List<DbParameter> parameters = new List<DbParameter>();

            // Passes the whole source table as one structured parameter named after the short
            // table name. Its TypeName is the schema-qualified table name, the same name
            // RegisterTableTypes gives each table type it creates.
            SqlParameter tableParameter = new SqlParameter(String.Format("@{0}", shortName), _dtSrc);
            tableParameter.SqlDbType = SqlDbType.Structured;
            tableParameter.TypeName = dtDest.TableName;
            parameters.Add(tableParameter);

            SQLData data = new SQLData();
            bool isLocalCon = true;
            try
            {
                // A connection passed in closed is opened here and flagged so the finally block
                // closes it. An open connection, or a null one in the transaction case, is not
                // touched.
                if (_conn != null && _conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isLocalCon = false;
                }
                // The transaction decides which overloads run. Without a transaction the
                // connection forms are used; with one, the transaction forms are used and the
                // connection is not passed.
                if (_trans == null)
                {
                    if (_isGetResult)
                    {
                        data = Select(sqlStr, parameters, _conn);
                    }
                    else
                    {
                        data = Execute(sqlStr, parameters, _conn);
                    }
                }
                else
                {
                    if (_isGetResult)
                    {
                        data = Select(sqlStr, parameters, _trans);
                    }
                    else
                    {
                        data = Execute(sqlStr, parameters, _trans);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new exception whose message is built from
                // m_errMessage with "Insert()", the generated SQL and the original message.
                throw new Exception(string.Format(m_errMessage, "Insert()", sqlStr, ex.Message));
            }
            finally
            {
                if (_conn != null && !isLocalCon)
                {
                    _conn.Close();
                }
                // The destination structure table is disposed after every call, whether the insert
                // succeeded or failed.
                dtDest.Dispose();
            }
            return data;
        }
        #endregion

        #region 插入数据

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_asFieldsList"></param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, NpgsqlConnection _conn, NpgsqlTransaction _trans)
        {
            // Passes both connection and transaction along with the fixed identity command. It
            // differs from the public WithIdentity overloads in forwarding both at once.
            return Insert(_row, _asFieldsList, _conn, _trans, "SELECT @@IDENTITY");
        }
        #endregion

        #endregion
    }
}
