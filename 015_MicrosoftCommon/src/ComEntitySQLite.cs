/*
 * Static helpers that run queries and inserts through ADO.NET connections or transactions and hand
 * the results back as SQLData, PaginationData or TreeRowData objects. Most public overloads only
 * supply null for the pieces they omit (connection, transaction, parameters, fill table name or
 * appended command) and forward to ReadSelect, SelectTables, Insert, InsertTreeRow or
 * InsertTreeRowNoParent, or to one of the private workers here. The paging, batch insert, sequence
 * and table-listing workers share one rule: a connection that arrives closed is opened for the
 * call and closed again afterwards, while one that arrives open is left open for the caller. The
 * SQL text built here reads server system catalogs such as sysprocesses, information_schema and
 * sys.table_types, while the connections are created with the SQLite connection types.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace Microsoft.Common
{
    /// <summary>
    /// SQLite實體的公共類
    /// </summary>
    public class ComEntitySQLite : ComEntityBase
    {
        private static string m_killConnSQL = @"create proc customer_stopConnections   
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
        /// Format string whose only placeholder {0} takes a database name. It counts sysprocesses
        /// rows with spid above 50 that are attached to that database. The name is inlined inside a
        /// quoted literal, so the caller doubles single quotes before substituting it.
        /// </summary>
        private static string m_connectionedProcessSQL = "select  COUNT(*) from  master..sysprocesses where spid>50 and db_name(dbid)='{0}'";

        #region SelectData

        /// <summary>
        /// Return a SQLD.Table class .
        /// 返回一个SQLData.Table类
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL语句</param>
        /// <param name="_conn">一个DbConnection.</param>
        public static SQLData Select(string _sqlStr, DbConnection _conn)
        {
            // ReadSelect always takes its five arguments in this order: SQL, parameter list,
            // connection, transaction, fill table name. This overload passes null for the
            // parameters, the transaction and the table name.
            return ReadSelect(_sqlStr, null, _conn, null, null);
        }
        /// <summary>
        /// Return a SQLD.Table class .
        /// 返回一个SQLData.Table类
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL语句</param>
        /// <param name="_conn">一个DbConnection.</param>
        /// <param name="_fillTableName">指定填充的DataTable表名称</param>
        public static SQLData Select(string _sqlStr, DbConnection _conn, string _fillTableName)
        {
            // Same as the plain connection overload, except that the result table is given the
            // caller's name.
            return ReadSelect(_sqlStr, null, _conn, null, _fillTableName);
        }
        /// <summary>
        /// Return a SQLD.Table class .
        /// 返回一个SQLData.Table类
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL语句</param>
        /// <param name="_trans">一个DbTransation.</param>
        public static SQLData Select(string _sqlStr, DbTransaction _trans)
        {
            // Only the transaction is passed. The connection argument is null, so ReadSelect has
            // to run the query through the transaction.
            return ReadSelect(_sqlStr, null, null, _trans, null);
        }
        /// <summary>
        /// Return a SQLD.Table class .
        /// 返回一個SQLData.Table类
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL语句</param>
        /// <param name="_trans">一个DbTransation.</param>
        /// <param name="_fillTableName">指定填充的DataTable表名称</param>
        public static SQLData Select(string _sqlStr, DbTransaction _trans, string _fillTableName)
        {
            return ReadSelect(_sqlStr, null, null, _trans, _fillTableName);
        }
        /// <summary>
        /// Return a SQLD.Table class .
        /// 返回一個SQLData.Table類。
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_trans">一個DbTransation</param>
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans)
        {
            // Passes both the connection and the transaction. The overloads that follow add a
            // parameter list in the second slot and otherwise follow the same pattern.
            return ReadSelect(_sqlStr, null, _conn, _trans, null);
        }
        /// <summary>
        /// 返回一個SQLData.Table類。
        /// 返回一個SQLData.Table類。
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <param name="_fillTableName">指定填充的DataTable表名称</param>
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            return ReadSelect(_sqlStr, null, _conn, _trans, _fillTableName);
        }
        /// <summary>
        /// 返回一個SQLData.Table類。
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_tableNames">多個表名之間用逗號分開，比如：Table1,Table2;</param>
        public static SQLData SelectTables(string _sqlStr, DbConnection _conn, string _tableNames)
        {
            // Forwards with the trailing flag set to true. The five-argument SelectTables decides
            // what that flag controls and how the comma-separated _tableNames map onto the result
            // tables.
            return SelectTables(_sqlStr, null, _conn, _tableNames, true);
        }

        /// <summary>
        /// 返回一個SQLData.Table類。
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_parameters">傳入的參數集合</param>
        /// <param name="_conn">一個DbConnection</param>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn)
        {
            // The parameter list is passed on as given. A null list here behaves like the
            // parameterless overloads, which pass null themselves.
            return ReadSelect(_sqlStr, _parameters, _conn, null, null);
        }
        /// <summary>
        /// 返回一個SQLData.Table類。 
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_parameters">傳入的參數集合</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_fillTableName">指定填充的DataTable表名称</param>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _fillTableName)
        {
            return ReadSelect(_sqlStr, _parameters, _conn, null, _fillTableName);
        }
        /// <summary>
        /// 返回一個SQLData.Table類。 
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <param name="_parameters">參數集合</param>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans)
        {
            // Transaction-only form with parameters. The connection slot is null.
            return ReadSelect(_sqlStr, _parameters, null, _trans, null);
        }
        /// <summary>
        /// 返回一個SQLData.Table類。 
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <param name="_parameters">參數集合</param>
        /// <param name="_fillTableName">指定填充的DataTable表名称</param>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans, string _fillTableName)
        {
            return ReadSelect(_sqlStr, _parameters, null, _trans, _fillTableName);
        }
        /// <summary>
        /// 返回一個SQLData.Table類。 
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <param name="_parameters">參數集合</param>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            return ReadSelect(_sqlStr, _parameters, _conn, _trans, null);
        }
        /// <summary>
        /// 返回一個SQLData.Table類。 
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <param name="_parameters">參數集合</param>
        /// <param name="_fillTableName">指定填充的DataTable表名称</param>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            // The most complete form. Each argument is forwarded unchanged.
            return ReadSelect(_sqlStr, _parameters, _conn, _trans, _fillTableName);
        }
        /// <summary>
        /// 返回一個SQLData.Table類。
        /// </summary>
        /// <param name="_sqlStr">輸入的SQL語句</param>
        /// <param name="_parameters">參數集合</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_tableNames">多個表名之間用逗號分開，比如：Table1,Table2;</param>
        public static SQLData SelectTables(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _tableNames)
        {
            // Parameterised counterpart of the earlier SelectTables overload, with the same
            // trailing true.
            return SelectTables(_sqlStr, _parameters, _conn, _tableNames, true);
        }
        #endregion SelectData

        #region SelectPage
        /// <summary>
        /// 分頁查詢，會返回一個PageDataModel數據結構
        /// </summary>
        /// <param name="_sqlStr">查詢的語句</param>
        /// <param name="_parameters">參數集合</param>
        /// <param name="_startPageIndex">起始的頁碼，程序會從0開始計算起始頁碼</param>
        /// <param name="_pageSize">每頁的大小</param>
        /// <param name="_isGetRows">是否返回總行數</param>
        /// <param name="_conn">數據庫連接字串</param>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, DbConnection _conn)
        {
            // Rearranges the arguments into the private worker's order: SQL, page index, page
            // size, row-count flag, table name, connection, transaction, parameters. Here the
            // table name and the transaction are null.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _parameters);
        }
        /// <summary>
        /// 分頁查詢，會返回一個PageDataModel數據結構
        /// </summary>
        /// <param name="_sqlStr">查詢的語句</param>
        /// <param name="_parameters">參數集合</param>
        /// <param name="_startPageIndex">起始的頁碼，程序會從0開始計算起始頁碼</param>
        /// <param name="_pageSize">每頁的大小</param>
        /// <param name="_isGetRows">是否返回總行數</param>
        /// <param name="_trans">DbTransaction</param>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, DbTransaction _trans)

        {
            // Transaction form. Because the connection is null, the worker neither opens nor
            // closes anything, and the transaction's owner keeps control of the connection.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _parameters);
        }
        /// <summary>
        /// 分頁查詢，會返回一個PageDataModel數據結構
        /// </summary>
        /// <param name="_sqlStr">查詢的語句</param>
        /// <param name="_parameters">參數集合</param>
        /// <param name="_startPageIndex">起始的頁碼，程序會從0開始計算起始頁碼</param>
        /// <param name="_pageSize">每頁的大小</param>
        /// <param name="_isGetRows">是否返回總行數</param>
        /// <param name="_fillTableName">指定填充的DataTable表名称</param>
        /// <param name="_conn">數據庫連接字串</param>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbConnection _conn)
        {
            // Same as the first connection overload, but the page's DataTable is given
            // _fillTableName.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _parameters);
        }
        /// <summary>
        /// 分頁查詢，會返回一個PageDataModel數據結構
        /// </summary>
        /// <param name="_sqlStr">查詢的語句</param>
        /// <param name="_parameters">參數集合</param>
        /// <param name="_startPageIndex">起始的頁碼，程序會從0開始計算起始頁碼</param>
        /// <param name="_pageSize">每頁的大小</param>
        /// <param name="_isGetRows">是否返回總行數</param>
        /// <param name="_fillTableName">指定填充的DataTable表名称</param>
        /// <param name="_trans">DbTransaction</param>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbTransaction _trans)
        {
            // Transaction form with a named result table.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _parameters);
        }

        /// <summary>
        /// Builds one page by appending a LIMIT/OFFSET clause to the caller's query text. For
        /// example, page index 2 with size 10 appends " limit 10 offset 20", so rows 21 to 30 come
        /// back, and index 0 starts at the first row. The total row count is fetched separately,
        /// and only when _isGetRows is true; otherwise RecNum stays 0.
        /// </summary>
        private static PaginationData SelectPage(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbConnection _conn, DbTransaction _trans, List<DbParameter> _parameters)
        {
            // _b stays true when the connection was already open or is absent, meaning it must be
            // left as found. It becomes false only when this method opens the connection itself.
            bool _b = true;
            // Opening the connection once here lets ReadSelect and GetRecNum both run on the same
            // open connection.
            if (_conn != null && _conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                _b = false;
            }

            // PageIndex and PageSize echo the inputs without any check. A negative index or size
            // therefore ends up as a negative offset or limit in the SQL text.
            PaginationData _pageData = new PaginationData();
            _pageData.PageIndex = _startPageIndex;
            _pageData.PageSize = _pageSize;
            _pageData.RecNum = 0;
            try
            {
                // The clause is joined as plain text, so _sqlStr must end where a limit clause can
                // follow, with no trailing semicolon or existing limit. Both numbers come from
                // ints, so no quoting is involved. The offset is an int product and wraps around
                // in an unchecked context for very large inputs.
                SQLData _sqlData = ReadSelect(_sqlStr + string.Format(" limit {0} offset {1}", _pageSize, (_startPageIndex * _pageSize)), _parameters, _conn, _trans, _fillTableName);
                _pageData.Table = _sqlData.Table;
                if (_isGetRows)
                {
                    // GetRecNum receives the original _sqlStr without the limit clause, together
                    // with the same parameter list. The count therefore covers every matching row,
                    // not just the page.
                    _pageData.RecNum = GetRecNum(_sqlStr, _parameters, _conn, _trans);
                }
            }
            finally
            {
                // Closes only a connection that was opened above, also when the query throws. With
                // a transaction, _conn is null and nothing is closed.
                if (_conn != null && !_b)
                {
                    _conn.Close();
                }
            }
            // Returned only when both queries succeed. Any exception escapes after the finally
            // block has closed a connection opened here.
            return _pageData;
        }
        #endregion SelectPage

        #region Insert
        /// <summary>
        /// 插入操作，把一行資料插入後臺數據庫.
        /// </summary>
        /// <param name="_row">
        /// 已添加數據的System.Data.DataRow對象.
        /// 根據SQLData.Table類的TableName屬性，插入資料到數據庫的表.
        /// </param>

        /// <param name="_conn">一個DbConnection.</param>
        public static SQLData Insert(DataRow _row, SQLiteConnection _conn)
        {
            // Insert takes its arguments in the order row, field list, connection, transaction,
            // appended command. A null appended command means no extra statement follows the
            // INSERT.
            return Insert(_row,null, _conn, null, null);
        }
        /// <summary>
        /// 插入操作，把一行資料插入後臺數據庫.
        /// </summary>
        /// <param name="_row">
        /// 已添加數據的System.Data.DataRow對象.
        /// 根據SQLData.Table類的TableName屬性，插入資料到數據庫的表.
        /// </param>

        /// <param name="_conn">一個DbConnection.</param>
        public static SQLData InsertWithIdentity(DataRow _row, SQLiteConnection _conn)
        {
            // Passes "SELECT @@IDENTITY" as the appended command, so the SQLData returned by
            // Insert carries whatever that statement yields after the row is inserted.
            return Insert(_row, null, _conn, null, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入操作，把一行數據插入后台数据库.
        /// </summary>
        /// <param name="_row">
        /// 已添加数据的System.Data.DataRow对象.
        /// 根据SQLData.Table类的TableName属性，插入数据到数据库的表.
        /// 如果为空，程序会使用_row的所有的列为基础作为插入的列
        /// </param>
        /// <param name="_asFieldsList">
        /// 指定Table结构的字段列表。
        /// </param>

        /// <param name="_conn">一個DbConnection</param>
        public static SQLData Insert(DataRow _row, string _asFieldsList, SQLiteConnection _conn)
        {
            // A null _asFieldsList means the row's own columns are used as the insert columns, per
            // the summary. Here the list is supplied by the caller.
            return Insert(_row, _asFieldsList, _conn, null, null);
        }
        /// <summary>
        /// 插入操作，把一行數據插入後台數據庫.
        /// </summary>
        /// <param name="_row">
        /// 已添加數據的System.Data.DataRow對象.
        /// 根據SQLData.Table類的TableName屬性，插入資料到數據庫的表.
        /// 如果為空，程序會使用_row的所有的列為基礎作為插入的列
        /// </param>
        /// <param name="_asFieldsList">
        /// 指定Table結構的字段列表。
        /// </param>

        /// <param name="_conn">一個DbConnection</param>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SQLiteConnection _conn)
        {
            // Field-list form that also appends the identity query.
            return Insert(_row, _asFieldsList, _conn, null, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 插入操作，把一行資料插入後台數據庫.
        /// </summary>
        /// <param name="_row">
        /// 已添加數據的System.Data.DataRow對象.
        /// 根據SQLData.Table類的TableName屬性，插入資料到數據庫的表.
        /// </param>

        /// <param name="_trans">一個DbTransation.</param>

        public static SQLData Insert(DataRow _row, SQLiteTransaction _trans)
        {
            // Transaction form. The connection slot is null.
            return Insert(_row, null, null, _trans, null);
        }
        /// <summary>
        /// 插入操作，把一行資料插入後臺數據庫.
        /// </summary>
        /// <param name="_row">
        /// 已添加數據的System.Data.DataRow對象.
        /// 根據SQLData.Table類的TableName屬性，插入資料到數據庫的表.
        /// </param>

        /// <param name="_trans">一個DbTransation.</param>

        public static SQLData InsertWithIdentity(DataRow _row, SQLiteTransaction _trans)
        {
            // Transaction form with the identity query appended.
            return Insert(_row, null, null, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 插入操作，把一行數據插入后台数据库.
        /// </summary>
        /// <param name="_row">
        /// 已添加数据的System.Data.DataRow对象.
        /// 根据SQLData.Table类的TableName属性，插入数据到数据库的表.
        /// 如果为空，程序会使用_row的所有的列为基础作为插入的列
        /// </param>
        /// <param name="_asFieldsList">
        /// 指定Table结构的字段列表。
        /// </param>

        /// <param name="_trans">一個DbTransation</param>
        public static SQLData Insert(DataRow _row, string _asFieldsList, SQLiteTransaction _trans)
        {
            // Transaction form with an explicit field list and no appended command.
            return Insert(_row, _asFieldsList, null, _trans, null);
        }
        /// <summary>
        /// 插入操作，把一行數據插入後台數據庫.
        /// </summary>
        /// <param name="_row">
        /// 已添加數據的System.Data.DataRow對象.
        /// 根據SQLData.Table類的TableName屬性，插入資料到數據庫的表.
        /// 如果為空，程序會使用_row的所有的列為基礎作為插入的列
        /// </param>
        /// <param name="_asFieldsList">
        /// 指定Table結構的字段列表。
        /// </param>

        /// <param name="_trans">一個DbTransation</param>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SQLiteTransaction _trans)
        {
            // Transaction form with a field list and the identity query.
            return Insert(_row, _asFieldsList, null, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// Forwards both the connection and the transaction unchanged, together with the identity
        /// query.
        /// </summary>
        private static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SQLiteConnection _conn, SQLiteTransaction _trans)
        {
            return Insert(_row, _asFieldsList, _conn, _trans, "SELECT @@IDENTITY");
        }
        #endregion Insert

        #region InsertTreeTableRecord

        /// <summary>
        /// 參照返回的數據，插入一筆數據，並返回其JSTreeRow的表示方式
        /// </summary>
        /// <param name="_row">要複製的數據行</param>
        /// <param name="_primaryCN">數據表的主鍵字段</param>
        /// <param name="_textCN">數據表的文本字段</param>
        /// <param name="_parentCN">數據表的積累鍵字段</param>
        /// <param name="_sortCN">數據表的排序字段</param>
        /// <param name="_tipCN">數據表的提示字段</param>
        /// <param name="_typeCN">數據表的類型字段</param>
        /// <param name="_refreshWhere">用於刷新的條件表達式，一般為需要動態刷新的過濾條件，如：xyID = 'aaa' ，用於刷新指定數據表指定關係的數據</param>
        /// <param name="_trans">一個DbTransation.</param>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Forwards to InsertTreeRow<S> with a null field list and null for the five optional
            // column names (folder, check, expanded icon, collapsed icon, status). The identity
            // query is appended, so the new key can be read back for the returned TreeRowData.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 參照返回的數據，插入一筆數據，並返回其JSTreeRow的表示方式
        /// </summary>
        /// <param name="_row">要複製的數據行</param>
        /// <param name="_asFieldList">要插入的列名</param>
        /// <param name="_primaryCN">數據表的主鍵字段</param>
        /// <param name="_textCN">數據表的文本字段</param>
        /// <param name="_parentCN">數據表的積累鍵字段</param>
        /// <param name="_sortCN">數據表的排序字段</param>
        /// <param name="_tipCN">數據表的提示字段</param>
        /// <param name="_typeCN">數據表的類型字段</param>
        /// <param name="_refreshWhere">用於刷新的條件表達式，一般為需要動態刷新的過濾條件，如：xyID = 'aaa' ，用於刷新指定數據表指定關係的數據</param>
        /// <param name="_trans">一個DbTransation.</param>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Same as the previous overload, but only the columns in _asFieldList are inserted.
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 參照返回的數據，插入一筆數據，並返回其JSTreeRow的表示方式
        /// </summary>
        /// <param name="_row">要複製的數據行</param>
        /// <param name="_primaryCN">數據表的主鍵字段</param>
        /// <param name="_textCN">數據表的文本字段</param>
        /// <param name="_parentCN">數據表的積累鍵字段</param>
        /// <param name="_sortCN">數據表的排序字段</param>
        /// <param name="_tipCN">數據表的提示字段</param>
        /// <param name="_typeCN">數據表的類型字段</param>
        /// <param name="_folderCN">數據表示建是否為文件夾的字段</param>
        /// <param name="_checkCN">數據表示建是否顯示勾選框的字段</param>
        /// <param name="_iconExpandedCN">數據表示建是否打開時顯示的文件夾的字段</param>
        /// <param name="_iconCollapsedCN">數據表示建是否關閉時顯示的文件夾的字段</param>
        /// <param name="_statusCN">數據表示建是否處於啟用狀態的字段</param>
        /// <param name="_refreshWhere">用於刷新的條件表达式，一般为需要动态刷新的过滤条件，如：xyID = 'aaa' ，用于刷新指定数据表指定关系的数据</param>
        /// <param name="_trans">一个DbTransation.</param>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Supplies the five optional column names that the shorter overloads leave null.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 參照返回的數據，插入一筆數據，並返回其JSTreeRow的表示方式
        /// </summary>
        /// <param name="_row">要複製的數據行</param>
        /// <param name="_asFieldList">要插入的列名</param>      
        /// <param name="_primaryCN">數據表的主鍵字段</param>
        /// <param name="_textCN">數據表的文本字段</param>
        /// <param name="_parentCN">數據表的積累鍵字段</param>
        /// <param name="_sortCN">數據表的排序字段</param>
        /// <param name="_tipCN">數據表的提示字段</param>
        /// <param name="_typeCN">數據表的類型字段</param>
        /// <param name="_folderCN">數據表示建是否為文件夾的字段</param>
        /// <param name="_checkCN">數據表示建是否顯示勾選框的字段</param>
        /// <param name="_iconExpandedCN">數據表示建是否打開時顯示的文件夾的字段</param>
        /// <param name="_iconCollapsedCN">數據表示建是否關閉時顯示的文件夾的字段</param>
        /// <param name="_statusCN">數據表示建是否處於啟用狀態的字段</param>
        /// <param name="_refreshWhere">用於刷新的條件表达式，一般为需要动态刷新的过滤条件，如：xyID = 'aaa' ，用于刷新指定数据表指定关系的数据</param>
        /// <param name="_trans">一个DbTransation.</param>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Fullest form. Every argument goes through, plus the identity query.
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }


        /// <summary>
        /// 參照返回的數據，插入一筆數據，並返回其JSTreeRow的表示方式
        /// </summary>
        /// <param name="_row">要複製的數據行</param>
        /// <param name="_primaryCN">數據表的主鍵字段</param>
        /// <param name="_textCN">數據表的文本字段</param>
        /// <param name="_sortCN">數據表的排序字段</param>
        /// <param name="_tipCN">數據表的提示字段</param>
        /// <param name="_typeCN">數據表的類型字段</param>
        /// <param name="_refreshWhere">用於刷新的條件表達式，一般為需要動態刷新的過濾條件，如：xyID = 'aaa' ，用於刷新指定數據表指定關係的數據</param>
        /// <param name="_trans">一個DbTransation.</param>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Variant for tables without a parent column. It forwards to InsertTreeRowNoParent<S>,
            // which has no parent-name argument, and leaves the five optional column names null.
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 參照返回的數據，插入一筆數據，並返回其JSTreeRow的表示方式
        /// </summary>
        /// <param name="_row">要複製的數據行</param>
        /// <param name="_asFieldList">要插入的列名</param>
        /// <param name="_primaryCN">數據表的主鍵字段</param>
        /// <param name="_textCN">數據表的文本字段</param>   
        /// <param name="_sortCN">數據表的排序字段</param>
        /// <param name="_tipCN">數據表的提示字段</param>
        /// <param name="_typeCN">數據表的類型字段</param>
        /// <param name="_refreshWhere">用於刷新的條件表達式，一般為需要動態刷新的過濾條件，如：xyID = 'aaa' ，用於刷新指定數據表指定關係的數據</param>
        /// <param name="_trans">一個DbTransation.</param>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // NoParent form limited to the columns named in _asFieldList.
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 參照返回的數據，插入一筆數據，並返回其JSTreeRow的表示方式
        /// </summary>
        /// <param name="_row">要複製的數據行</param>
        /// <param name="_primaryCN">數據表的主鍵字段</param>
        /// <param name="_textCN">數據表的文本字段</param>        
        /// <param name="_sortCN">數據表的排序字段</param>
        /// <param name="_tipCN">數據表的提示字段</param>
        /// <param name="_typeCN">數據表的類型字段</param>
        /// <param name="_folderCN">數據表示建是否為文件夾的字段</param>
        /// <param name="_checkCN">數據表示建是否顯示勾選框的字段</param>
        /// <param name="_iconExpandedCN">數據表示建是否打開時顯示的文件夾的字段</param>
        /// <param name="_iconCollapsedCN">數據表示建是否關閉時顯示的文件夾的字段</param>
        /// <param name="_statusCN">數據表示建是否處於啟用狀態的字段</param>
        /// <param name="_refreshWhere">用於刷新的條件表達式，一般為需要動態刷新的過濾條件，如：xyID = 'aaa' ，用於刷新指定數據表指定關係的數據</param>
        /// <param name="_trans">一個DbTransation.</param>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // NoParent form with the optional folder, check, icon and status column names.
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 參照返回的數據，插入一筆數據，並返回其JSTreeRow的表示方式
        /// </summary>
        /// <param name="_row">要複製的數據行</param>
        /// <param name="_asFieldList">要插入的列名</param>
        /// <param name="_primaryCN">數據表的主鍵字段</param>
        /// <param name="_textCN">數據表的文本字段</param>      
        /// <param name="_sortCN">數據表的排序字段</param>
        /// <param name="_tipCN">數據表的提示字段</param>
        /// <param name="_typeCN">數據表的類型字段</param>
        /// <param name="_folderCN">數據表示建是否為文件夾的字段</param>
        /// <param name="_checkCN">數據表示建是否顯示勾選框的字段</param>
        /// <param name="_iconExpandedCN">數據表示建是否打開時顯示的文件夾的字段</param>
        /// <param name="_iconCollapsedCN">數據表示建是否關閉時顯示的文件夾的字段</param>
        /// <param name="_statusCN">數據表示建是否處於啟用狀態的字段</param>
        /// <param name="_refreshWhere">用於刷新的條件表達式，一般為需要動態刷新的過濾條件，如：xyID = 'aaa' ，用於刷新指定數據表指定關係的數據</param>
        /// <param name="_trans">一個DbTransation.</param>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class,new()
        {
            // Fullest NoParent form, again with the identity query appended.
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        #endregion InsertTreeTableRecord

        #region InsertBatch
        /// <summary>
        /// Return a SQLData.Table 類。 
        /// 回傳一個新增資料后的table, 解析後可以取得新增後的identity值
        /// </summary>
        /// <param name="_dt">要插入的資料資料表</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        public static SQLData InsertBatch(DataTable _dt, SQLiteConnection _conn, bool _isGetResult)
        {
            // The worker takes its arguments in the order table, field list, connection,
            // transaction, appended command, result flag. Here the field list and the appended
            // command are null.
            return InsertBatch(_dt, null, _conn, null, null, _isGetResult);
        }
        ///<summary>
        /// Return a SQLData.Table 類。 
        /// 回傳一個新增資料后的table, 解析後可以取得新增後的identity值
        ///</summary> 
        /// <param name="_dt">要插入的資料資料表</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        public static SQLData InsertBatchWithIdentity(System.Data.DataTable _dt, SQLiteConnection _conn, bool _isGetResult)
        {
            // The identity query becomes the appended command. The worker gives it priority over
            // the select-back that _isGetResult would otherwise add.
            return InsertBatch(_dt, null, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }


        /// <summary>
        /// Insert 插入批量資料，0時成功，若有誤則誤報。
        /// </summary>
        /// <param name="_dt">要插入的資料資料表</param>
        /// <param name="_asFieldsList">要插入的欄位列表，如果為空則為資料表中的所有欄位</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, SQLiteConnection _conn, bool _isGetResult)
        {
            // A null or empty _asFieldsList lets ConvertTableToAsList fall back to the table's
            // columns, per the summary.
            return InsertBatch(_dt, _asFieldsList, _conn, null, null, _isGetResult);
        }
        ///<summary>
        /// Insert 插入批量資料，0時成功，若有誤則誤報。
        ///</summary>
        /// <param name="_dt">要插入的資料資料表</param>
        /// <param name="_asFieldsList">要插入的欄位列表，如果為空則為資料表中的所有欄位</param>        
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, SQLiteConnection _conn, bool _isGetResult)
        {
            // Field-list form with the identity query.
            return InsertBatch(_dt, _asFieldsList, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }

        /// <summary>
        /// Return a SQLData.Table 類。 
        /// 回傳一個新增資料后的table, 解析後可以取得新增後的identity值
        /// </summary>
        /// <param name="_dt">要插入的資料資料表</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        public static SQLData InsertBatch(DataTable _dt, SQLiteTransaction _trans, bool _isGetResult)
        {
            // Transaction form. The connection slot is null, so the worker opens and closes
            // nothing.
            return InsertBatch(_dt, null, null, _trans, null, _isGetResult);
        }
        ///<summary>
        /// Return a SQLData.Table 類。 
        /// 回傳一個新增資料后的table, 解析後可以取得新增後的identity值
        ///</summary> 
        /// <param name="_dt">要插入的資料資料表</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        public static SQLData InsertBatchWithIdentity(System.Data.DataTable _dt, SQLiteTransaction _trans, bool _isGetResult)
        {
            // Transaction form with the identity query.
            return InsertBatch(_dt, null, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }

        /// <summary>
        /// Insert 插入批量資料，0時成功，若有誤則誤報。
        /// </summary>
        /// <param name="_dt">要插入的資料資料表</param>
        /// <param name="_asFieldsList">要插入的欄位列表，如果為空則為資料表中的所有欄位</param>
        /// <param name="_trans">一個DbTransation.</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, SQLiteTransaction _trans, bool _isGetResult)
        {
            // Transaction form with an explicit field list.
            return InsertBatch(_dt, _asFieldsList, null, _trans, null, _isGetResult);
        }
        ///<summary>
        /// Insert 插入批量資料，0時成功，若有誤則誤報。
        ///</summary>
        /// <param name="_dt">要插入的資料資料表</param>
        /// <param name="_asFieldsList">要插入的欄位列表，如果為空則為資料表中的所有欄位</param>
        /// <param name="_trans">一個DbTransation.</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, SQLiteTransaction _trans, bool _isGetResult)
        {
            // Transaction form with a field list and the identity query.
            return InsertBatch(_dt, _asFieldsList, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }

        /// <summary>
        /// Insert 插入批量資料，0時成功，若有誤則誤報。
        /// </summary>
        /// <param name="_dtSrc">要插入的資料資料表</param>
        /// <param name="_asFieldList">要插入的欄位列表，如果為空則為資料表中的所有欄位</param>  
        /// <param name="_conn">一個DbConnection</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <param name="_appendCommand">二外附加的返回SQL状態</param>
        /// <param name="_isGetResult">插入完成后是否返回數據</param>
        protected static SQLData InsertBatch(DataTable _dtSrc, string _asFieldList, DbConnection _conn, DbTransaction _trans, string _appendCommand, bool _isGetResult)
        {
            // Each comma-separated entry from ConvertTableToAsList is either "name" or "name
            // alias". The entry is split into its parts below, after the destination schema is
            // loaded into _dd.
            string[] _fields = ConvertTableToAsList(_dtSrc, _asFieldList).Split(',');
            DataTable _dd = null;
            // With a transaction, the schema lookup goes through the transaction rather than
            // through _conn, which may be null.
            if (_trans == null)
            {
                _dd = GetTableStruct(_dtSrc.TableName, _conn);
            }
            else
            {
                _dd = GetTableStruct(_dtSrc.TableName, _trans);
            }

            // Every destination column that also exists in the source is renamed to the
            // destination's spelling. DataColumnCollection lookups ignore case, so source "userid"
            // becomes "UserID" when the table defines UserID.
            foreach (DataColumn _dc in _dd.Columns)
            {
                if (_dtSrc.Columns.Contains(_dc.ColumnName))
                {
                    _dtSrc.Columns[_dc.ColumnName].ColumnName = _dc.ColumnName;
                }
            }

            // Merge adds any destination columns that _dtSrc lacks, so the table sent as the
            // parameter carries the full destination column set. The caller's _dtSrc is changed in
            // place and is not restored afterwards.
            _dtSrc.Merge(_dd);

            #region field

            StringBuilder _sbFields = new StringBuilder("");

            for (int i = 0; i < _fields.Length; i++)
            {
                // Splitting on single spaces turns "Name as Alias" into ["Name","as","Alias"]. The
                // first piece is the source column and the last is the name looked up in the
                // destination. With a single piece, both are the same name.
                string[] _oneField = _fields[i].Trim().Split(' ');
                string _fileName = _oneField[0].Trim();
                string _asName = _oneField[_oneField.Length - 1];
                // Auto-increment columns are left out so the database assigns their values. An
                // alias that is not a destination column makes the indexer return null, and the
                // AutoIncrement access then throws.
                if (!_dd.Columns[_asName].AutoIncrement)
                {
                    // Each kept column is prefixed with a comma and wrapped in brackets. The
                    // leading comma is stripped when _selectFields is built.
                    _sbFields = _sbFields.Append(",[" + _fileName + "]");
                }
            }

            // Keeps the text after the first dot, so "dbo.Users" becomes "Users". Without a dot,
            // IndexOf returns -1 and Substring(0) keeps the whole name.
            string _tableShortName = _dd.TableName.Substring(_dd.TableName.IndexOf(".") + 1);

            #endregion
            // If every listed column was auto-increment, the builder is empty and Substring(1)
            // throws ArgumentOutOfRangeException before any SQL runs.
            string _selectFields = _sbFields.ToString().Substring(1);

            // "@" plus the short name serves both as the parameter name and as the source table of
            // the SELECT, for example "SELECT [Name],[Age] FROM @Users".
            string _selectSql = string.Format("SELECT {0} FROM @{1}", _selectFields, _tableShortName);

            // For example, dbo.Users with the fields Name and Age gives "INSERT INTO dbo.Users
            // ([Name],[Age]) SELECT [Name],[Age] FROM @Users".
            string _sql = string.Format("INSERT INTO {0} ({1}) {2}", _dd.TableName, _selectFields, _selectSql);
            // An appended command takes priority. When one is given, the select-back of the
            // parameter rows is not added, even if _isGetResult is true.
            if (!string.IsNullOrEmpty(_appendCommand))
            {
                _sql += ";" + _appendCommand;
            }
            else if (_isGetResult)
            {
                // Without an appended command, the result returned is the rows of the parameter
                // table as sent, not rows read back from the destination table.
                _sql += ";select * from @" + _tableShortName;
            }

            List<DbParameter> _params = new List<DbParameter>();

            // The whole _dtSrc goes in as one structured parameter whose TypeName is the full
            // table name. A table type with exactly that name must exist; RegisterTableTypes
            // creates such types, named schema.table.
            SqlParameter _param = new SqlParameter("@" + _tableShortName, _dtSrc);
            _param.SqlDbType = SqlDbType.Structured;
            _param.TypeName = _dd.TableName;
            _params.Add(_param);

            SQLData _readData = new SQLData();
            // _b keeps the same open/close meaning as in SelectPage, but here the connection is
            // opened inside the try block.
            bool _b = true;

            try
            {
                if (_conn != null && _conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    _b = false;
                }
                // _isGetResult picks Select, which returns rows, or Execute. The transaction path
                // uses the transaction overloads.
                if (_trans == null)
                {
                    if (_isGetResult)
                    {
                        _readData = Select(_sql, _params, _conn);
                    }
                    else
                    {
                        _readData = Execute(_sql, _params, _conn);
                    }
                }
                else
                {
                    if (_isGetResult)
                    {
                        _readData = Select(_sql, _params, _trans);
                    }
                    else
                    {
                        _readData = Execute(_sql, _params, _trans);
                    }
                }
            }
            catch (Exception _excp)
            {
                // Any failure is rethrown as a new Exception formatted from m_errMessage with the
                // label "Insert()", the SQL text and the original message. Only the message text
                // is carried over.
                throw new Exception(string.Format(m_errMessage, "Insert()", _sql, _excp.Message));
            }
            finally
            {
                if (_conn != null && !_b)
                {
                    _conn.Close();
                }
                // _dd is disposed on every path, including failures. _dtSrc keeps its renamed and
                // merged columns.
                _dd.Dispose();
            }


            // On the Execute path this is whatever Execute returned; on the Select path it is the
            // selected rows.
            return _readData;
        }
        #endregion InsertBatch

        #region GetSequence
        /// <summary>
        /// 根據序號表，獲取當前表的ID
        /// </summary>
        /// <param name="_tbName">要查詢的表名</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <returns>返回一個數值，為當前TbName的LastID</returns>
        public static long GetSequence(string _tbName, SQLiteConnection _conn)
        {
            // Requests a single sequence value through the connection.
            return GetSequence(_tbName, 1, _conn, null);
        }
        /// <summary>
        /// 根據序號表，獲取當前表的ID
        /// </summary>
        /// <param name="_tbName">要查詢的表名</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <returns>返回一個數值，為當前TbName的LastID</returns>
        public static long GetSequence(string _tbName, SQLiteTransaction _trans)
        {
            // Requests a single sequence value through the transaction.
            return GetSequence(_tbName, 1, null, _trans);
        }
        /// <summary>
        /// 根據序號表，返回當前表的新的Id
        /// </summary>
        /// <param name="_tbName">對應的表名</param>
        /// <param name="_count">要新增序號的數目</param>
        /// <param name="_conn">一個DbConnection</param>
        /// <returns>返回一個數值，為當前TbName的LastID</returns>
        public static long GetSequence(string _tbName, int _count, SQLiteConnection _conn)
        {
            return GetSequence(_tbName, _count, _conn, null);
        }
        /// <summary>
        /// 根據序號表，返回當前表的新的Id
        /// </summary>
        /// <param name="_tbName">對應的表名</param>
        /// <param name="_count">要返回的ID的數目</param>
        /// <param name="_trans">一個DbTransation</param>
        /// <returns>返回一個數值，為當前TbName的LastID</returns>
        public static long GetSequence(string _tbName, int _count, SQLiteTransaction _trans)
        {
            return GetSequence(_tbName, _count, null, _trans);
        }

        /// <summary>
        /// Runs the GetSequence procedure with the qualified table name and the count, then parses
        /// the scalar result as a long. With _count above 1, the result is whatever single value
        /// the procedure returns for that block.
        /// </summary>
        private static long GetSequence(string _tbName, int _count, DbConnection _conn, DbTransaction _trans)
        {
            // With only a transaction, its connection is used. If both the connection and the
            // transaction are null, the _trans.Connection access throws NullReferenceException.
            if (_conn == null)
            {
                _conn = _trans.Connection;
            }
            // Unqualified names get the "dbo." schema, so "Orders" becomes "dbo.Orders", while
            // "sales.Orders" is kept as is.
            if (_tbName.IndexOf(".") < 0)
            {
                _tbName = "dbo." + _tbName;
            }
            // The name goes inside a quoted literal, so single quotes are doubled: "dbo.O'Neil"
            // with count 3 gives "GetSequence 'dbo.O''Neil',3". The count is an int and is
            // inserted directly.
            string _sql = string.Format("GetSequence '{0}',{1}", _tbName.Replace("'", "''"), _count);
            DbCommand _cmd = CreateCommand(_sql, _conn, _trans);
            bool _b = true;
            long _id = 0;
            try
            {
                // The connection is opened only if it is closed. A connection supplied by a
                // transaction is normally open already and is then left untouched.
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    _b = false;
                }
                // A null scalar or non-numeric text makes this line throw. The exception is caught
                // below and wrapped with the SQL text.
                _id = long.Parse(_cmd.ExecuteScalar().ToString());
            }
            catch (Exception _excp)
            {
                throw new Exception(string.Format(m_errMessage, "GetSequence()", _sql, _excp.Message));
            }
            finally
            {
                // Closes the connection only when this method opened it.
                if (!_b)
                {
                    _conn.Close();
                }
            }
            return _id;
        }

        #endregion GetSequence

        /// <summary>
        /// SQL Server強行刷新實例
        /// </summary>
        /// <param name="_serverName">實例名】</param>
        /// <param name="_loginName">登錄用戶名</param>
        /// <param name="_password">登錄密碼</param>
        /// <param name="_databaseName">數據庫名稱</param>
        public static void KillConnections(string _serverName, string _loginName, string _password, string _databaseName)
        {
            // Builds the connection string from the server, the fixed catalog "master", the login
            // and the password, all inserted as given.
            SQLiteConnection _conn = new SQLiteConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", _serverName, "master", _loginName, _password));

            try
            {
                _conn.Open();

                // Counts the entries in dbo.sysobjects that are the procedure
                // customer_stopConnections, reading the count through the Value of the returned
                // SQLData.
                object _v = ComEntityBase.Select(@"SELECT count(*) FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[customer_stopConnections]') and OBJECTPROPERTY(id, N'IsProcedure') = 1", _conn, true).Value;
                // A null, DBNull or non-positive count means the procedure is missing, so the
                // creation script from m_killConnSQL runs first. Later calls find it and skip this
                // step.
                if (_v == null || _v == DBNull.Value || int.Parse(_v.ToString()) <= 0)
                {
                    Execute(m_killConnSQL, _conn);
                }

                // A null database name becomes an empty string, and single quotes are doubled
                // because the name is passed inside a quoted literal to the procedure.
                Execute(string.Format("exec customer_stopConnections '{0}'", (_databaseName ?? "").Replace("'", "''")), _conn);
            }
            catch (Exception _excp)
            {
                throw _excp;
            }
            finally
            {
                // Closes the connection only if it actually reached the Open state, so an Open
                // call that failed leaves nothing to close.
                if (_conn.State == ConnectionState.Open)
                {
                    _conn.Close();
                }
            }
        }




        /// <summary>
        /// 獲取當前數據庫中用戶Connection的個數
        /// </summary>
        /// <param name="_serverName">實例名</param>
        /// <param name="_loginName">登陸用戶名</param>
        /// <param name="_password">登陸密碼</param>
        /// <param name="_databaseName">數據庫名</param>
        public static int GetCountForConnectioned(string _serverName, string _loginName, string _password, string _databaseName)
        {
            // Same connection-string construction as KillConnections, always against the "master"
            // catalog.
            SQLiteConnection _conn = new SQLiteConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", _serverName, "master", _loginName, _password));

            try
            {
                _conn.Open();

                // Substitutes the escaped database name into m_connectionedProcessSQL and parses
                // the single COUNT(*) value as an int. A null Value makes ToString throw.
                return int.Parse(ComEntityBase.Select(string.Format(m_connectionedProcessSQL, (_databaseName ?? "").Replace("'", "''")), _conn, true).Value.ToString());
            }
            catch (Exception _excp)
            {
                throw _excp;
            }
            finally
            {
                // Runs after the return value has been computed, so the count is read before the
                // connection closes.
                if (_conn.State == ConnectionState.Open)
                {
                    _conn.Close();
                }
            }
        }

        /// <summary>
        /// 測試SQLServer資料庫連接是否正常
        /// </summary>
        /// <returns>如果正常返回空字符串，不正常返回錯誤文案</returns>
        public static string TestConnection(string _str)
        {
            // Delegates to the base implementation with the literal "sqlServer" as the second
            // argument. Per the summary, an empty result means the connection works.
            return ComEntityBase.TestConnection(_str, "sqlServer");
        }

        /// <summary>
        /// 判斷表是否存在
        /// </summary>
        public static bool IsExistTable(string _tableName, SQLiteConnection _conn)
        {
            // Looks up information_schema.tables by exact name, with quotes doubled and null
            // treated as an empty string. Only the first value is inspected.
            object _ds1 = Select(string.Format(@"SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'{0}'", (_tableName ?? "").Replace("'", "''")), _conn).Value;
            // A null Value or an empty string counts as "not found". Any non-empty table name
            // counts as found.
            if (_ds1 == null || _ds1.ToString() == "")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 把當前庫中的所有表類型註冊到庫中
        /// </summary>
        public static void RegisterTableTypes(SQLiteTransaction _trans)
        {
            try
            {
                #region tablenamelist

                // Fetches every table through ComEntitySQL.Select, in schema-then-name order. Each
                // row carries the full "schema.name", the schema and the short name.
                DataTable _ddTables = ComEntitySQL.Select(@"select [TABLE_SCHEMA]+'.' + [TABLE_Name] as tableName,[TABLE_SCHEMA] as [schema], [TABLE_Name] as tableShortName from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _trans).Table;

                #endregion tablenamelist

                #region createTableField

                // Column query template whose {0} takes the full table name. It returns each
                // column's name, type name, stored length, precision and scale.
                string _sqlExecute = @"select a.name, b.name as type, a.length, a.prec, a.scale from syscolumns a
left join systypes b on a.xusertype=b.xusertype 
where id=object_id('{0}')";

                // Only {2}, the full table name, and {3}, the column list, appear in the template,
                // so the short name and schema passed in slots 0 and 1 are ignored. Example:
                // "CREATE TYPE dbo.Users AS TABLE([Id] int ...)".
                string _sqlCreateTable = @"CREATE TYPE {2} AS TABLE({3})";

                #endregion createTableField

                #region deleteOldType 刪除以前的類型

                // Every existing table type is dropped before any are created, so each new type
                // can reuse the table's full name. This includes types that match no current
                // table.
                DataTable _ddType = Select("SELECT b.name as schemaName,a.name FROM sys.table_types a left join sys.schemas b on a.schema_id=b.schema_id", _trans).Table;
                foreach (DataRow dr in _ddType.Rows)
                {
                    Execute(string.Format("DROP TYPE {0}.{1}", dr["schemaName"].ToString(), dr["name"].ToString()), _trans);
                }

                #endregion deleteOldType

                #region foreach tableName

                // One CREATE TYPE is issued per table, all within the caller's transaction.
                foreach (DataRow _drRow in _ddTables.Rows)
                {
                    DataTable _ddTemp = Select(string.Format(_sqlExecute, _drRow["tableName"].ToString()), _trans).Table;
                    StringBuilder _sb = new StringBuilder();

                    #region field

                    foreach (DataRow _dr in _ddTemp.Rows)
                    {
                        string _fieldName = _dr["name"].ToString();
                        string _fieldType = _dr["type"].ToString();
                        // A length is kept only when the type name contains "char" or "binary". An
                        // int or datetime column, for example, gets no length at all.
                        string _length = ((_fieldType.IndexOf("char") >= 0) || (_fieldType.IndexOf("binary") >= 0)) ? _dr["length"].ToString() : "";
                        string _prec = _dr["prec"].ToString();
                        string _scale = _dr["scale"].ToString();

                        // For types starting with "n" that carry a length, such as nvarchar, the
                        // stored length is in bytes, two per character, so it is halved: 100
                        // becomes 50. The value -1 is left for the next step.
                        if (_fieldType.Substring(0, 1) == "n" && _length != "-1" && _length != "")
                        {
                            _length = Convert.ToString(int.Parse(_length) / 2);
                        }
                        // A stored length of -1 becomes "max", so the column is written as, for
                        // example, varchar(max).
                        if (_length == "-1") _length = "max";

                        if (_length != "") _length = "(" + _length + ")";
                        // Decimal columns get precision and scale, for example "[Price] decimal
                        // (18,2)". Their length string is empty, since "decimal" matches neither
                        // "char" nor "binary".
                        if (_fieldType == "decimal")
                        {
                            _sb.AppendFormat(",[{0}] {1} {2} ({3},{4})\r\n", _fieldName, _fieldType, _length, _prec, _scale);
                        }
                        else
                        {
                            _sb.AppendFormat(",[{0}] {1} {2}\r\n", _fieldName, _fieldType, _length);
                        }

                    }

                    // Drops the leading comma of the first column. A table with no columns gives
                    // an empty string, and Substring(1) then throws.
                    string _fields = _sb.ToString().Substring(1);
                    string _shema = _drRow["schema"].ToString();
                    string _sName = _drRow["tableShortName"].ToString();
                    string _tblName = _drRow["tableName"].ToString();

                    #endregion field
                    // Creates the type named after the table's full name. This is the name that
                    // InsertBatch uses as the structured parameter's TypeName.
                    Execute(string.Format(_sqlCreateTable, _sName, _shema, _tblName, _fields), _trans);
                }

                #endregion foreach tableName 

            }
            catch (Exception _excp)
            {
                throw _excp;
            }
        }

        /// <summary>
        /// 獲取資料庫中的所有表的名稱列表
        /// </summary>
        /// <param name="_conn">資料庫連接</param>
        public static DataTable GetTables(SQLiteConnection _conn)
        {
            // _b follows the same rule as in the other workers: the connection is closed
            // afterwards only if it was opened here.
            bool _b = true;
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                _b = false;
            }
            DataTable _dt;
            try
            {
                // Returns two columns, Schema and TableName, the latter in "schema.name" form,
                // sorted by schema and then by name.
                _dt = ComEntitySQL.Select(@"select [TABLE_SCHEMA] as [Schema], [TABLE_SCHEMA]+'.' + [TABLE_Name] as TableName
from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _conn).Table;
            }
            finally
            {
                if (!_b)
                {
                    _conn.Close();
                }
            }
            return _dt;
        }
    }
}
