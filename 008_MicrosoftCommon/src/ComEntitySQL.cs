/*
 * Static SQL Server data helpers in which many thin overloads fill in nulls and defaults and
 * forward to a few workers that build T-SQL text and run it. Paged reads go one of two ways.
 * SelectPage splits the query into select list, from, where and order by parts and numbers the
 * rows with ROW_NUMBER inside a common table expression. SelectPage_tempTable copies the first
 * rows into a numbered temp table. Both first split off a head and a tail marked by declare
 * @pageStart and declare @pageEnd. InsertBatch and UpdateBatch send a DataTable as a table-valued
 * parameter typed by the table's full name, the kind of type RegisterTableTypes creates. Workers
 * handed a closed connection open it and close it again only if they opened it.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

namespace Microsoft.Common {
    /// <summary>
    /// 提供SQL数据基础操作方法。
    /// </summary>
    public class ComEntitySQL : ComEntityBase {

        #region Select 提供查询方法
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">SQL数据库链接 </param>  
        /// <returns>返回一个数据集。</returns>   
        public static SQLData Select(string _sqlStr, DbConnection _conn) {
            // Only the SQL text and connection are given. The casts fix the static type of each
            // null so overload resolution binds to the six-argument Select, and the trailing true
            // is passed unchanged by every Select overload in this region.
            return Select(_sqlStr, (List<DbParameter>)null, _conn, (DbTransaction)null, (string)null, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">SQL数据库链接 </param>
        /// <param name="_fillTableName">DataTable的名称</param>        
        /// <returns>返回一个数据集。</returns>    
        public static SQLData Select(string _sqlStr, DbConnection _conn, string _fillTableName) {
            // Same as the connection-only form, but the caller's result table name is passed
            // instead of null.
            return Select(_sqlStr, (List<DbParameter>)null, _conn, (DbTransaction)null, _fillTableName, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_trans">SQL数据库操作事务</param>       
        /// <returns>返回一个数据集。</returns>     
        public static SQLData Select(string _sqlStr, DbTransaction _trans) {
            // Transaction-only form. The connection argument is null, so the command relies on the
            // transaction, which in ADO.NET carries its own connection.
            return Select(_sqlStr, (List<DbParameter>)null, (DbConnection)null, _trans, (string)null, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_trans">SQL数据库操作事务</param>
        /// <param name="_fillTableName">DataTable的名称</param>
        /// <returns>返回一个数据集。</returns>     
        public static SQLData Select(string _sqlStr, DbTransaction _trans, string _fillTableName) {
            // Transaction-only form with a result table name and no parameters.
            return Select(_sqlStr, (List<DbParameter>)null, (DbConnection)null, _trans, _fillTableName, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>    
        /// <param name="_conn">SQL数据库链接 </param>
        /// <param name="_trans">SQL数据库操作事务</param>      
        /// <returns>返回一个数据集。</returns>    
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans) {
            // Both connection and transaction are passed as given. ADO.NET requires a command's
            // transaction to belong to that command's connection, so the two must match.
            return Select(_sqlStr, (List<DbParameter>)null, _conn, _trans, (string)null, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>    
        /// <param name="_conn">SQL数据库链接 </param> 
        /// <param name="_trans">SQL数据库操作事务</param>  
        /// <param name="_fillTableName">DataTable的名称</param>        
        /// <returns>返回一个数据集。</returns>    
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans, string _fillTableName) {
            // Full argument set except parameters; the table name labels the filled result.
            return Select(_sqlStr, (List<DbParameter>)null, _conn, _trans, _fillTableName, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_tableNames">待查询SQL中表名，多个表名用逗号分隔</param>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_conn">SQL数据库链接 </param>  
        /// <returns>返回一个数据集。</returns>   
        public static SQLData SelectTables(string _sqlStr, DbConnection _conn, string _tableNames) {
            // Multi-table form without parameters. _tableNames stays one comma-separated string,
            // and the same trailing true as the Select overloads is passed.
            return SelectTables(_sqlStr, (List<DbParameter>)null, _conn, _tableNames, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>       
        /// <param name="_conn">SQL数据库链接 </param>         
        /// <returns>返回一个数据集。</returns> 
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn) {
            // Parameterised form on a connection, with the caller's list passed through and no
            // transaction or result table name.
            return Select(_sqlStr, _parameters, _conn, (DbTransaction)null, (string)null, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>  
        /// <param name="_conn">SQL数据库链接 </param> 
        /// <param name="_fillTableName">DataTable的名称</param>        
        /// <returns>返回一个数据集。</returns>     
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _fillTableName) {
            // Adds a result table name to the parameterised connection form.
            return Select(_sqlStr, _parameters, _conn, (DbTransaction)null, _fillTableName, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>     
        /// <param name="_trans">SQL数据库操作事务</param> 
        /// <returns>返回一个数据集。</returns>   
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans) {
            // Parameterised form inside a transaction; the connection is left null so the
            // transaction supplies it.
            return Select(_sqlStr, _parameters, (DbConnection)null, _trans, (string)null, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>    
        /// <param name="_trans">SQL数据库操作事务</param>    
        /// <param name="_fillTableName">DataTable的名称</param>        
        /// <returns>返回一个数据集。</returns>     
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans, string _fillTableName) {
            // Parameterised transaction form with a named result table.
            return Select(_sqlStr, _parameters, (DbConnection)null, _trans, _fillTableName, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>     
        /// <param name="_conn">SQL数据库链接 </param> 
        /// <param name="_trans">SQL数据库操作事务</param>      
        /// <returns>返回一个数据集。</returns>    
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans) {
            // Parameterised form with both a connection and a transaction; the table name stays
            // null.
            return Select(_sqlStr, _parameters, _conn, _trans, (string)null, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>   
        /// <param name="_conn">SQL数据库链接 </param> 
        /// <param name="_trans">SQL数据库操作事务</param>      
        /// <param name="_fillTableName">DataTable的名称</param>        
        /// <returns>返回一个数据集。</returns>    
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, string _fillTableName) {
            // Widest public Select. Every argument is forwarded and only the trailing true is
            // fixed.
            return Select(_sqlStr, _parameters, _conn, _trans, _fillTableName, true);
        }
        /// <summary>
        /// 获取一个数据集或参数对象
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_conn">SQL数据库链接 </param>
        /// <param name="_tableNames">待查询SQL中表名，多个表名用逗号分隔</param>
        /// <returns>返回一个数据集。</returns>
        public static SQLData SelectTables(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _tableNames) {
            // Parameterised multi-table form; the table names stay one comma-separated string.
            return SelectTables(_sqlStr, _parameters, _conn, _tableNames, true);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlConnection _conn) {
            // Paged read keyed on _primaryKeys over a connection. SelectPage takes its arguments
            // in this order: SQL, keys, page, size, count flag, table name, connection,
            // transaction, parameters, from tag, where tag, order tag. Here the table name,
            // transaction, parameters and all three tags are null, and SelectPage replaces null
            // tags with " from ", " where " and " order by ".
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, null, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlTransaction _trans) {
            // Transaction variant. The connection is null, so the inner SelectPage uses
            // _trans.Connection for the page query; tags and parameters stay null.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, null, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <param name="_whereTag">where的字符，受sqlServer列名影响,可以为“ where ”或" where[Enter]"</param>
        /// <param name="_orderTag">order的字符，受sqlServer列名影响,可以为“ order ”或" order[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlConnection _conn, string _fromTag, string _whereTag, string _orderTag) {
            // Connection variant with custom clause markers, for queries whose from, where or
            // order by keywords are not surrounded by single spaces. SelectPage searches for these
            // strings case-sensitively.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, null, _fromTag, _whereTag, _orderTag);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <param name="_whereTag">where的字符，受sqlServer列名影响,可以为“ where ”或" where[Enter]"</param>
        /// <param name="_orderTag">order的字符，受sqlServer列名影响,可以为“ order ”或" order[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlTransaction _trans, string _fromTag, string _whereTag, string _orderTag) {
            // Transaction variant with custom markers. The from marker must occur in the query;
            // otherwise the searches for where and order by that start from its position throw
            // ArgumentOutOfRangeException.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, null, _fromTag, _whereTag, _orderTag);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlConnection _conn) {
            // Connection variant that names the result DataTable. The adapter maps its first
            // result set, which it calls Table, onto this name.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, null, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlTransaction _trans) {
            // Transaction variant that names the result DataTable, with no parameters or markers.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, null, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <param name="_whereTag">where的字符，受sqlServer列名影响,可以为“ where ”或" where[Enter]"</param>
        /// <param name="_orderTag">order的字符，受sqlServer列名影响,可以为“ order ”或" order[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlConnection _conn, string _fromTag, string _whereTag, string _orderTag) {
            // Connection variant with both a result name and custom markers; only the transaction
            // and parameters are null.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, null, _fromTag, _whereTag, _orderTag);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <param name="_whereTag">where的字符，受sqlServer列名影响,可以为“ where ”或" where[Enter]"</param>
        /// <param name="_orderTag">order的字符，受sqlServer列名影响,可以为“ order ”或" order[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlTransaction _trans, string _fromTag, string _whereTag, string _orderTag) {
            // Transaction variant with a result name and markers. The connection is null and is
            // later taken from the transaction.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, null, _fromTag, _whereTag, _orderTag);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, SqlConnection _conn) {
            // Paged read without keys over a connection. SelectPage_tempTable takes SQL, page,
            // size, count flag, table name, connection, transaction, from marker and parameters. A
            // null table name makes it use the first word after " from ", and a null marker makes
            // it use " from ".
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlTransaction _trans) {
            // Transaction variant with a null connection, result name, marker and parameter list.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, SqlConnection _conn, string _fromTag) {
            // Connection variant with a custom from marker. SelectPage_tempTable lower-cases the
            // marker and matches it against the lower-cased query, so its casing does not matter
            // here, unlike in SelectByPK.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _fromTag, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlTransaction _trans, string _fromTag) {
            // Transaction variant with a custom from marker; the connection is taken from the
            // transaction.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _fromTag, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlConnection _conn) {
            // Connection variant with a result table name, which takes the place of the name
            // derived from the from clause.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlTransaction _trans) {
            // Transaction variant with a result table name.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlConnection _conn, string _fromTag) {
            // Connection variant with a result name and from marker; parameters stay null.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _fromTag, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlTransaction _trans, string _fromTag) {
            // Transaction variant with a result name and from marker.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _fromTag, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlConnection _conn) {
            // Parameterised keyed read on a connection. The parameters reach SelectPage in ninth
            // position, after connection and transaction.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _parameters, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlTransaction _trans) {
            // Parameterised keyed read inside a transaction.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _parameters, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <param name="_whereTag">where的字符，受sqlServer列名影响,可以为“ where ”或" where[Enter]"</param>
        /// <param name="_orderTag">order的字符，受sqlServer列名影响,可以为“ order ”或" order[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlConnection _conn, string _fromTag, string _whereTag, string _orderTag) {
            // Parameterised keyed read on a connection with custom markers. The where clause, and
            // with it any parameter references, is kept inside the rewritten page query.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _parameters, _fromTag, _whereTag, _orderTag);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <param name="_whereTag">where的字符，受sqlServer列名影响,可以为“ where ”或" where[Enter]"</param>
        /// <param name="_orderTag">order的字符，受sqlServer列名影响,可以为“ order ”或" order[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlTransaction _trans, string _fromTag, string _whereTag, string _orderTag) {
            // Parameterised keyed read inside a transaction with custom markers.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _parameters, _fromTag, _whereTag, _orderTag);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlConnection _conn) {
            // Parameterised keyed read on a connection with a named result table.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _parameters, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlTransaction _trans) {
            // Parameterised keyed read inside a transaction with a named result table.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _parameters, null, null, null);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <param name="_whereTag">where的字符，受sqlServer列名影响,可以为“ where ”或" where[Enter]"</param>
        /// <param name="_orderTag">order的字符，受sqlServer列名影响,可以为“ order ”或" order[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlConnection _conn, string _fromTag, string _whereTag, string _orderTag) {
            // Parameterised keyed read on a connection with a result name and markers; only the
            // transaction is null.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _parameters, _fromTag, _whereTag, _orderTag);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <param name="_whereTag">where的字符，受sqlServer列名影响,可以为“ where ”或" where[Enter]"</param>
        /// <param name="_orderTag">order的字符，受sqlServer列名影响,可以为“ order ”或" order[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectByPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlTransaction _trans, string _fromTag, string _whereTag, string _orderTag) {
            // Parameterised keyed read inside a transaction with a result name and markers; only
            // the connection is null.
            return SelectPage(_sqlStr, _primaryKeys, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _parameters, _fromTag, _whereTag, _orderTag);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, SqlConnection _conn) {
            // Parameterised unkeyed read on a connection. The parameters are the last argument of
            // SelectPage_tempTable, which hands them to both the count query and the page query.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, null, _parameters);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlTransaction _trans) {
            // Parameterised unkeyed read inside a transaction.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, null, _parameters);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, SqlConnection _conn, string _fromTag) {
            // Parameterised unkeyed read on a connection with a custom from marker.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _fromTag, _parameters);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, SqlTransaction _trans, string _fromTag) {
            // Parameterised unkeyed read inside a transaction with a custom from marker.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _fromTag, _parameters);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlConnection _conn) {
            // Parameterised unkeyed read on a connection with a named result table.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, null, _parameters);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlTransaction _trans) {
            // Parameterised unkeyed read inside a transaction with a named result table.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, null, _parameters);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlConnection _conn, string _fromTag) {
            // Parameterised unkeyed read on a connection with a result name and from marker.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _fromTag, _parameters);
        }
        /// <summary>
        /// 对SQL Server数据库表查询，特殊的自动索引
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符，受sqlServer列名影响,可以为“ from ”或" from[Enter]"</param>
        /// <returns></returns>
        public static PaginationData SelectNoPK(string _sqlStr, List<DbParameter> _parameters, string _primaryKeys, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, SqlTransaction _trans, string _fromTag) {
            // Parameterised unkeyed read inside a transaction with a result name and from marker;
            // the connection is null and comes from the transaction.
            return SelectPage_tempTable(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _fromTag, _parameters);
        }
        #endregion

        #region Insert 提供插入数据的方法
        /// <summary>
        /// <para>插入一行数据。没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_conn">SQL数据库链接 </param>         
        /// <returns>当前行</returns>
        public static SQLData Insert(DataRow _row, SqlConnection _conn) {
            // Plain single-row insert with no alias list and no transaction. The trailing command
            // is null, so no identity query is appended.
            return Insert(_row, null, _conn, null, null);
        }
        /// <summary>
        /// <para>插入一行数据。没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_conn">SQL数据库链接 </param>   
        /// <returns>当前行</returns>
        public static SQLData InsertWithIdentity(DataRow _row, SqlConnection _conn) {
            // Same insert with "SELECT @@IDENTITY" appended. This returns the last identity value
            // SQL Server generated in the session, which is the new row's key when its table has
            // an identity column.
            return Insert(_row, null, _conn, null, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_asFieldsList">别名字段列表</param>  
        /// <param name="_conn">SQL数据库链接 </param>   
        /// <returns>当前行</returns>
        public static SQLData Insert(DataRow _row, string _asFieldsList, SqlConnection _conn) {
            // Single-row insert on a connection, with an alias list mapping row columns to table
            // columns.
            return Insert(_row, _asFieldsList, _conn, null, null);
        }
        /// <summary>
        /// <para>插入一行数据。没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_asFieldsList">别名字段列表</param>  
        /// <param name="_conn">SQL数据库链接 </param>   
        /// <returns>当前行</returns>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SqlConnection _conn) {
            // Alias-list insert on a connection that also returns the identity value.
            return Insert(_row, _asFieldsList, _conn, null, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_trans">SQL数据库操作事务</param>
        /// <returns>当前行</returns>
        public static SQLData Insert(DataRow _row, SqlTransaction _trans) {
            // Single-row insert inside a transaction, with a null connection and no trailing
            // command.
            return Insert(_row, null, null, _trans, null);
        }
        /// <summary>
        /// <para>插入一行数据。没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_trans">SQL数据库操作事务</param>       
        /// <returns>当前行</returns>
        public static SQLData InsertWithIdentity(DataRow _row, SqlTransaction _trans) {
            // Transaction insert that returns the identity value. It runs inside the same
            // transaction, so a rollback also undoes the row whose key was returned.
            return Insert(_row, null, null, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_asFieldsList">别名字段列表</param> 
        /// <param name="_trans">SQL数据库操作事务</param>     
        /// <returns>当前行</returns>
        public static SQLData Insert(DataRow _row, string _asFieldsList, SqlTransaction _trans) {
            // Transaction insert with an alias list.
            return Insert(_row, _asFieldsList, null, _trans, null);
        }
        /// <summary>
        /// <para>插入一行数据。没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_asFieldsList">别名字段列表</param> 
        /// <param name="_trans">SQL数据库操作事务</param>     
        /// <returns>当前行</returns>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SqlTransaction _trans) {
            // Transaction insert with an alias list that returns the identity value.
            return Insert(_row, _asFieldsList, null, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。</para>
        /// <para>没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <typeparam name="S">实体类的类型，类中需要添加Tree控件绑定、定位方法SetPosition</typeparam>
        /// <param name="_row">待插入行值</param>  
        /// <param name="_primaryCN">主键的字段名</param>
        /// <param name="_textCN">树节点的字段名</param>
        /// <param name="_parentCN">父节点的字段名</param>
        /// <param name="_sortCN">排序字段值</param>
        /// <param name="_tipCN">树节点提示的字段名</param>
        /// <param name="_typeCN">类型的字段名</param>               
        /// <param name="_trans">事务</param>
        /// <returns>返回TreeRows数据表中当前树节点对象的所有属性</returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class, new() {
            // Tree-row insert with identity. It forwards to InsertTreeRow<S> with no alias list
            // and with null for the folder, check, both icon and status column names; the refresh
            // condition, transaction and identity query are passed through. S must be a reference
            // type with a public parameterless constructor.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, (string)null, (string)null, (string)null, (string)null, (string)null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。</para>
        /// <para>没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <typeparam name="S">实体类的类型，类中需要添加Tree控件绑定、定位方法SetPosition</typeparam>
        /// <param name="_row">待插入行值</param>  
        /// <param name="_asFieldList">别名</param>
        /// <param name="_primaryCN">主键的字段名</param>
        /// <param name="_textCN">树节点的字段名</param>
        /// <param name="_parentCN">父节点的字段名</param>
        /// <param name="_sortCN">排序字段值</param>
        /// <param name="_tipCN">树节点提示的字段名</param>
        /// <param name="_typeCN">类型的字段名</param>               
        /// <param name="_trans">事务</param>
        /// <returns>返回TreeRows数据表中当前树节点对象的所有属性</returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class, new() {
            // Same as the previous overload, plus an alias list placed between the row and the key
            // column name.
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, (string)null, (string)null, (string)null, (string)null, (string)null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。</para>
        /// <para>没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <typeparam name="S">实体类的类型，类中需要添加Tree控件绑定、定位方法SetPosition</typeparam>
        /// <param name="_row">待插入行值</param>  
        /// <param name="_primaryCN">主键的字段名</param>
        /// <param name="_textCN">树节点的字段名</param>
        /// <param name="_parentCN">父节点的字段名</param>
        /// <param name="_sortCN">排序字段值</param>
        /// <param name="_tipCN">树节点提示的字段名</param>
        /// <param name="_typeCN">类型的字段名</param>
        /// <param name="_folderCN">是否文件夹的字段名</param>  
        /// <param name="_checkCN">是否能选择的字段名</param>  
        /// <param name="_iconExpandedCN">展开图标的字段名</param>  
        /// <param name="_iconCollapsedCN">压缩图标的字段名</param> 
        /// <param name="_statusCN">状态的字段名</param>              
        /// <param name="_trans">事务</param>
        /// <returns>返回TreeRows数据表中当前树节点对象的所有属性</returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class, new() {
            // Tree-row insert that names every optional column role; only the alias list is null.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。</para>
        /// <para>没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <typeparam name="S">实体类的类型，类中需要添加Tree控件绑定、定位方法SetPosition</typeparam>
        /// <param name="_row">待插入行值</param>  
        /// <param name="_asFieldList">别名</param>
        /// <param name="_primaryCN">主键的字段名</param>
        /// <param name="_textCN">树节点的字段名</param>
        /// <param name="_parentCN">父节点的字段名</param>
        /// <param name="_sortCN">排序字段值</param>
        /// <param name="_tipCN">树节点提示的字段名</param>
        /// <param name="_typeCN">类型的字段名</param>
        /// <param name="_folderCN">是否文件夹的字段名</param>  
        /// <param name="_checkCN">是否能选择的字段名</param>  
        /// <param name="_iconExpandedCN">展开图标的字段名</param>  
        /// <param name="_iconCollapsedCN">压缩图标的字段名</param> 
        /// <param name="_statusCN">状态的字段名</param>              
        /// <param name="_trans">事务</param>
        /// <returns>返回TreeRows数据表中当前树节点对象的所有属性</returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class, new() {
            // Widest tree-row insert: every argument is forwarded and only the identity query is
            // fixed.
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。</para>
        /// <para>没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <typeparam name="S">实体类的类型，类中需要添加Tree控件绑定、定位方法SetPosition</typeparam>
        /// <param name="_row">待插入行值</param>  
        /// <param name="_primaryCN">主键的字段名</param>
        /// <param name="_textCN">树节点的字段名</param> 
        /// <param name="_sortCN">排序字段值</param>
        /// <param name="_tipCN">树节点提示的字段名</param>
        /// <param name="_typeCN">类型的字段名</param>               
        /// <param name="_trans">事务</param>
        /// <returns>返回TreeRows数据表中当前树节点对象的所有属性</returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class, new() {
            // Tree-row insert for rows without a parent column. It forwards to
            // InsertTreeRowNoParent<S>, which takes no parent column name, with the alias list and
            // the five optional column names set to null.
            return InsertTreeRowNoParent<S>(_row, (string)null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, (string)null, (string)null, (string)null, (string)null, (string)null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。</para>
        /// <para>没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <typeparam name="S">实体类的类型，类中需要添加Tree控件绑定、定位方法SetPosition</typeparam>
        /// <param name="_row">待插入行值</param>  
        /// <param name="_asFieldList">别名</param>
        /// <param name="_primaryCN">主键的字段名</param>
        /// <param name="_textCN">树节点的字段名</param> 
        /// <param name="_sortCN">排序字段值</param>
        /// <param name="_tipCN">树节点提示的字段名</param>
        /// <param name="_typeCN">类型的字段名</param>               
        /// <param name="_trans">事务</param>
        /// <returns>返回TreeRows数据表中当前树节点对象的所有属性</returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class, new() {
            // No-parent tree insert with an alias list.
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, (string)null, (string)null, (string)null, (string)null, (string)null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。</para>
        /// <para>没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <typeparam name="S">实体类的类型，类中需要添加Tree控件绑定、定位方法SetPosition</typeparam>
        /// <param name="_row">待插入行值</param>  
        /// <param name="_primaryCN">主键的字段名</param>
        /// <param name="_textCN">树节点的字段名</param> 
        /// <param name="_sortCN">排序字段值</param>
        /// <param name="_tipCN">树节点提示的字段名</param>
        /// <param name="_typeCN">类型的字段名</param>
        /// <param name="_folderCN">是否文件夹的字段名</param>  
        /// <param name="_checkCN">是否能选择的字段名</param>  
        /// <param name="_iconExpandedCN">展开图标的字段名</param>  
        /// <param name="_iconCollapsedCN">压缩图标的字段名</param> 
        /// <param name="_statusCN">状态的字段名</param>              
        /// <param name="_trans">事务</param>
        /// <returns>返回TreeRows数据表中当前树节点对象的所有属性</returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class, new() {
            // No-parent tree insert that names the optional columns; the alias list is null.
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入一行数据。</para>
        /// <para>没有AutoIncrement的直接使用DataRow插入一行数据，返回该项目；</para>
        /// <para>有AutoIncrement的使用DataRow插入一行数据，并返回id；</para>
        /// <para>返回的返回值： Value = 0 表示插入不成功，其他数字表示为主键；</para>
        /// </summary>
        /// <typeparam name="S">实体类的类型，类中需要添加Tree控件绑定、定位方法SetPosition</typeparam>
        /// <param name="_row">待插入行值</param>  
        /// <param name="_asFieldList">别名</param>
        /// <param name="_primaryCN">主键的字段名</param>
        /// <param name="_textCN">树节点的字段名</param> 
        /// <param name="_sortCN">排序字段值</param>
        /// <param name="_tipCN">树节点提示的字段名</param>
        /// <param name="_typeCN">类型的字段名</param>
        /// <param name="_folderCN">是否文件夹的字段名</param>  
        /// <param name="_checkCN">是否能选择的字段名</param>  
        /// <param name="_iconExpandedCN">展开图标的字段名</param>  
        /// <param name="_iconCollapsedCN">压缩图标的字段名</param> 
        /// <param name="_statusCN">状态的字段名</param>              
        /// <param name="_trans">事务</param>
        /// <returns>返回TreeRows数据表中当前树节点对象的所有属性</returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class, new() {
            // Widest no-parent tree insert: all arguments are forwarded, plus the identity query.
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// <para>插入数据表，表结构要一致(列名和数据类型)。把一个datatable插入数据库中。前置条件：dt中的列名要与表中的列名一致。</para>
        /// <para>返回的返回值： Value = 0 表示该主键行插入不成功，其他数字表示插入的要主键；或返回最大主键值；</para>
        /// <para>ByPass = true 后面的行全部插入不成全；</para>
        /// </summary>
        /// <param name="_dt">dt最后使用dt.DataSet.RemotingFormat = System.Data.SerializationFormat.Binary</param>
        /// <param name="_isGetResult">是否返回_dt</param>
        /// <param name="_conn">SQL数据库链接 </param>  
        /// <returns>返回表的所有主键</returns>
        public static SQLData InsertBatch(DataTable _dt, SqlConnection _conn, bool _isGetResult) {
            // Batch insert of a DataTable on a connection, with no alias list, no transaction and
            // no trailing command. _isGetResult decides whether the rows sent come back.
            return InsertBatch(_dt, null, _conn, null, null, _isGetResult);
        }
        /// <summary>
        /// <para>插入数据表，表结构要一致(列名和数据类型)。把一个datatable插入数据库中。前置条件：dt中的列名要与表中的列名一致。</para>
        /// <para>返回的返回值： Value = 0 表示该主键行插入不成功，其他数字表示插入的要主键；或返回最大主键值；</para>
        /// <para>ByPass = true 后面的行全部插入不成全；</para>
        /// </summary>
        /// <param name="_dt">dt最后使用dt.DataSet.RemotingFormat = System.Data.SerializationFormat.Binary</param>
        /// <param name="_conn">SQL数据库链接 </param>    
        /// <returns>返回表的所有主键</returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, SqlConnection _conn, bool _isGetResult) {
            // Batch insert that appends SELECT @@IDENTITY. InsertBatch checks the trailing command
            // first, so the extra select of the table parameter is not added, and _isGetResult
            // only chooses between Select and Execute. For a multi-row insert, @@IDENTITY returns
            // the last identity value generated.
            return InsertBatch(_dt, null, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }
        /// <summary>
        /// <para>插入数据表，表结构要一致(列名和数据类型)。把一个datatable插入数据库中。前置条件：dt中的列名要与表中的列名一致。</para>
        /// <para>返回的返回值： Value = 0 表示该主键行插入不成功，其他数字表示插入的要主键；或返回最大主键值；</para>
        /// <para>ByPass = true 后面的行全部插入不成全；</para>
        /// </summary>
        /// <param name="_dt">dt最后使用dt.DataSet.RemotingFormat = System.Data.SerializationFormat.Binary</param>
        /// <param name="_asFieldsList">别名列表</param>
        /// <param name="_conn">SQL数据库链接 </param>  
        /// <returns>返回表的所有主键</returns>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, SqlConnection _conn, bool _isGetResult) {
            // Batch insert on a connection with an alias list.
            return InsertBatch(_dt, _asFieldsList, _conn, null, null, _isGetResult);
        }
        /// <summary>
        /// <para>插入数据表，表结构要一致(列名和数据类型)。把一个datatable插入数据库中。前置条件：dt中的列名要与表中的列名一致。</para>
        /// <para>返回的返回值： Value = 0 表示该主键行插入不成功，其他数字表示插入的要主键；或返回最大主键值；</para>
        /// <para>ByPass = true 后面的行全部插入不成全；</para>
        /// </summary>
        /// <param name="_dt">dt最后使用dt.DataSet.RemotingFormat = System.Data.SerializationFormat.Binary</param>
        /// <param name="_asFieldsList">别名列表</param>
        /// <param name="_conn">SQL数据库链接 </param>  
        /// <returns>返回表的所有主键</returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, SqlConnection _conn, bool _isGetResult) {
            // Batch insert on a connection with an alias list and the identity query.
            return InsertBatch(_dt, _asFieldsList, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }
        /// <summary>
        /// <para>插入数据表，表结构要一致(列名和数据类型)。把一个datatable插入数据库中。前置条件：dt中的列名要与表中的列名一致。</para>
        /// <para>返回的返回值： Value = 0 表示该主键行插入不成功，其他数字表示插入的要主键；或返回最大主键值；</para>
        /// <para>ByPass = true 后面的行全部插入不成全；</para>
        /// </summary>
        /// <param name="_dt">dt最后使用dt.DataSet.RemotingFormat = System.Data.SerializationFormat.Binary</param>
        /// <param name="_trans">SQL数据库操作事务</param>  
        /// <returns>返回表的所有主键</returns>
        public static SQLData InsertBatch(DataTable _dt, SqlTransaction _trans, bool _isGetResult) {
            // Batch insert inside a transaction; the table structure is also read through the
            // transaction.
            return InsertBatch(_dt, null, null, _trans, null, _isGetResult);
        }
        /// <summary>
        /// <para>插入数据表，表结构要一致(列名和数据类型)。把一个datatable插入数据库中。前置条件：dt中的列名要与表中的列名一致。</para>
        /// <para>返回的返回值： Value = 0 表示该主键行插入不成功，其他数字表示插入的要主键；或返回最大主键值；</para>
        /// <para>ByPass = true 后面的行全部插入不成全；</para>
        /// </summary>
        /// <param name="_dt">dt最后使用dt.DataSet.RemotingFormat = System.Data.SerializationFormat.Binary</param>
        /// <param name="_trans">SQL数据库操作事务</param>    
        /// <returns>返回表的所有主键</returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, SqlTransaction _trans, bool _isGetResult) {
            // Transaction batch insert with the identity query.
            return InsertBatch(_dt, null, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }
        /// <summary>
        /// <para>插入数据表，表结构要一致(列名和数据类型)。把一个datatable插入数据库中。前置条件：dt中的列名要与表中的列名一致。</para>
        /// <para>返回的返回值： Value = 0 表示该主键行插入不成功，其他数字表示插入的要主键；或返回最大主键值；</para>
        /// <para>ByPass = true 后面的行全部插入不成全；</para>
        /// </summary>
        /// <param name="_dt">dt最后使用dt.DataSet.RemotingFormat = System.Data.SerializationFormat.Binary</param>
        /// <param name="_asFieldsList">别名列表</param>
        /// <param name="_trans">SQL数据库操作事务</param>    
        /// <returns>返回表的所有主键</returns>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, SqlTransaction _trans, bool _isGetResult) {
            // Transaction batch insert with an alias list.
            return InsertBatch(_dt, _asFieldsList, null, _trans, null, _isGetResult);
        }
        /// <summary>
        /// <para>插入数据表，表结构要一致(列名和数据类型)。把一个datatable插入数据库中。前置条件：dt中的列名要与表中的列名一致。</para>
        /// <para>返回的返回值： Value = 0 表示该主键行插入不成功，其他数字表示插入的要主键；或返回最大主键值；</para>
        /// <para>ByPass = true 后面的行全部插入不成全；</para>
        /// </summary>
        /// <param name="_dt">dt最后使用dt.DataSet.RemotingFormat = System.Data.SerializationFormat.Binary</param>
        /// <param name="_asFieldsList">别名列表</param>
        /// <param name="_trans">SQL数据库操作事务</param>    
        /// <returns>返回表的所有主键</returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, SqlTransaction _trans, bool _isGetResult) {
            // Transaction batch insert with an alias list and the identity query.
            return InsertBatch(_dt, _asFieldsList, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }
        #endregion

        /// <summary>
        /// <para>更新一个DataTable，特殊的自动索引。_dt的结构中的字段名，对应数据中的列名；其他的为变量名</para>
        /// </summary>     
        /// <param name="_dt">数据表对象</param>       
        /// <param name="_where">更新的条件 Where Cls,使用db.字段名，如：where db.id=10 </param>   
        /// <param name="_conn">SQL数据库链接 </param>  
        /// <returns>返回数据对象</returns>
        public static SQLData UpdateBatch(DataTable _dt, string _where, DbConnection _conn , bool _isGetResult) {
            // Batch update on a connection with no alias list. In the where text, db. stands for
            // the target table, and the worker rewrites it to the table's full name.
            return UpdateBatch(_dt, null, _where, _conn, null, _isGetResult);
        }
        /// <summary>
        /// <para>更新一个DataTable，特殊的自动索引。_dt的结构中的字段名，对应数据中的列名；其他的为变量名</para>
        /// </summary>     
        /// <param name="_dt">数据表对象</param>       
        /// <param name="_where">更新的条件 Where Cls,使用db.字段名，如：where db.id=10 </param>      
        /// <param name="_asFieldList">别名，与字段对应</param>
        /// <param name="_conn">SQL数据库链接 </param>  
        /// <returns>返回数据对象</returns>
        public static SQLData UpdateBatch(DataTable _dt, string _asFieldList, string _where, DbConnection _conn, bool _isGetResult) {
            // Batch update on a connection with an alias list.
            return UpdateBatch(_dt, _asFieldList, _where, _conn, null, _isGetResult);
        }
        /// <summary>
        /// <para>更新一个DataTable，特殊的自动索引。_dt的结构中的字段名，对应数据中的列名；其他的为变量名</para>
        /// </summary>     
        /// <param name="_dt">数据表对象</param>       
        /// <param name="_where">更新的条件 Where Cls,使用db.字段名，如：where db.id=10 </param> 
        /// <param name="_trans">SQL数据库操作事务</param>   
        /// <returns>返回数据对象</returns>
        public static SQLData UpdateBatch(DataTable _dt, string _where, DbTransaction _trans, bool _isGetResult) {
            // Batch update inside a transaction. The connection is null, and the worker reads the
            // table structure through the transaction.
            return UpdateBatch(_dt, null, _where, null, _trans, _isGetResult);
        }
        /// <summary>
        /// <para>更新一个DataTable，特殊的自动索引。_dt的结构中的字段名，对应数据中的列名；其他的为变量名</para>
        /// </summary>     
        /// <param name="_dt">数据表对象</param>       
        /// <param name="_where">更新的条件 Where Cls,使用db.字段名，如：where db.id=10 </param>      
        /// <param name="_asFieldList">别名，与字段对应</param>
        /// <param name="_trans">SQL数据库操作事务</param>   
        /// <returns>返回数据对象</returns>
        public static SQLData UpdateBatch(DataTable _dt, string _asFieldList, string _where, DbTransaction _trans, bool _isGetResult) {
            // Transaction batch update with an alias list.
            return UpdateBatch(_dt, _asFieldList, _where, null, _trans, _isGetResult);
        }
        /// <summary>
        /// <para>更新一个DataTable，特殊的自动索引。_dt的结构中的字段名，对应数据中的列名；其他的为变量名</para>
        /// </summary>     
        /// <param name="_dt">数据表对象</param>       
        /// <param name="_where">更新的条件 Where Cls,使用db.字段名，如：where db.id=10 </param> 
        /// <param name="_conn">SQL数据库链接 </param>
        /// <param name="_trans">SQL数据库操作事务</param>   
        /// <returns>返回数据对象</returns>
        public static SQLData UpdateBatch(DataTable _dt, string _where, DbConnection _conn, DbTransaction _trans, bool _isGetResult) {
            // Batch update with both a connection and a transaction. When a transaction is given,
            // the worker reads the structure through it, but still opens the connection if it is
            // closed.
            return UpdateBatch(_dt, null, _where, _conn, _trans, _isGetResult);
        }
        /// <summary>
        /// <para>更新一个DataTable，特殊的自动索引。_dt的结构中的字段名，对应数据中的列名；其他的为变量名</para>
        /// </summary>     
        /// <param name="_dtSrc">数据表对象</param>    
        /// <param name="_asFieldList">别名</param> 
        /// <param name="_where">更新的条件 Where Cls,使用db.字段名，如：where db.id=10 </param>
        /// <param name="_conn">SQL数据库链接 </param>
        /// <param name="_trans">SQL数据库操作事务</param>   
        /// <returns>返回数据对象</returns>
        public static SQLData UpdateBatch(DataTable _dtSrc, string _asFieldList, string _where, DbConnection _conn, DbTransaction _trans, bool _isGetResult) {
            // An empty condition is rejected before any work is done, so this method never issues
            // an UPDATE without a WHERE, which would change every row of the table.
            if (string.IsNullOrEmpty(_where)) { throw new Exception("where must be provide!"); }
            // Each comma item becomes a pair: the first space-separated word is the database
            // column, and the last word is the name looked up in the table structure. For example,
            // "Name AS Title" gives Name and Title, and a bare "Name" gives Name twice.
            string[] rowFieldList = ConvertTableToAsList(_dtSrc, _asFieldList).Split(',');
            DataTable dtTable;
            // The structure read here supplies the column order, types and identity flags used
            // below. Its TableName, schema-qualified such as dbo.Users, is used both as the UPDATE
            // target and as the table type name.
            if (_trans == null) {
                dtTable = GetTableStruct(_dtSrc.TableName, _conn);//从数据库读取表结构并修改                
            } else {
                dtTable = GetTableStruct(_dtSrc.TableName, _trans);//从数据库读取表结构并修改
            }
            // DataColumnCollection lookups ignore case when there is no exact match, so this loop
            // renames source columns to the database spelling. The renames change the caller's
            // DataTable itself.
            foreach (DataColumn dt in dtTable.Columns) {
                if (_dtSrc.Columns.Contains(dt.ColumnName)) {
                    _dtSrc.Columns[dt.ColumnName].ColumnName = dt.ColumnName;
                }
            }
            // Clone copies only the structure, and ImportRow matches values by column name. The
            // rows are therefore rebuilt with exactly the database table's columns in its order:
            // missing columns get their default or null, and extra source columns are dropped.
            // This matters because SQL Server matches table-valued parameter columns to the type
            // by position.
            DataTable dtNew = dtTable.Clone();
            foreach (DataRow dr in _dtSrc.Rows) {
                dtNew.ImportRow(dr);
            }
            // From here on the rebuilt copy is sent, not the caller's table.
            _dtSrc = dtNew;
            // Drops the schema prefix to name the table parameter, so dbo.Users gives Users. A
            // name without a dot is kept whole, because IndexOf returns -1 and adding 1 gives 0.
            string tbName = dtTable.TableName.Substring(dtTable.TableName.IndexOf(".") + 1);
            StringBuilder insertList = new StringBuilder("");
            StringBuilder insertList2 = new StringBuilder("");
            // insertList2 collects every column for the SELECT over the parameter. insertList gets
            // a SET assignment only for non-identity columns, because SQL Server does not allow
            // identity columns to be updated.
            for (int i = 0; i < rowFieldList.Length; i++) {
                string[] rowField1 = rowFieldList[i].Trim().Split(' ');
                string strName = rowField1[0].Trim();
                string parName = rowField1[rowField1.Length - 1];
                // parName must be a column of the database table; otherwise the indexer returns
                // null and reading AutoIncrement throws before any SQL is built.
                DataColumn dc = dtTable.Columns[parName];
                insertList2.Append(",[" + strName + "]");
                if (!dc.AutoIncrement) {
                    insertList.Append("," + dtTable.TableName + ".[" + strName + "]=tb.[" + parName + "]");
                }
            }
            // Substring(1) strips the leading comma. It throws on an empty list, so at least one
            // non-identity column is required.
            string insert = insertList.ToString().Substring(1);
            string insert2 = insertList2.ToString().Substring(1);
            // For dbo.Users with columns Id and Name this gives SELECT [Id],[Name] FROM @Users.
            string sql1 = string.Format("SELECT {0} FROM @{1}", insert2, tbName);
            // With _where "db.Id=tb.Id" the statement becomes Update dbo.Users SET
            // dbo.Users.[Name]=tb.[Name] FROM (SELECT [Id],[Name] FROM @Users) tb WHERE
            // dbo.Users.Id=tb.Id. The replace is plain text, so every occurrence of db. in the
            // condition is rewritten.
            string sql = string.Format("Update {0} SET {1} FROM ({2}) tb WHERE {3}"
                          , dtTable.TableName, insert, sql1, _where.Replace("db.", dtTable.TableName + "."));
            // When results are requested, a second statement returns the rows of the table
            // parameter as sent, not the rows re-read from the updated table.
            if (_isGetResult) {
                sql = sql + ";select * from @" + tbName;
            }
            List<DbParameter> _parameters = new List<DbParameter>();
            // The parameter is named after the short table name to match the @ name used in the
            // SQL. Its TypeName is the full table name, so a user-defined table type with exactly
            // that name must exist, such as RegisterTableTypes creates.
            SqlParameter tableParameter = new SqlParameter("@" + tbName, _dtSrc); //初始化自定义表变量参数
            tableParameter.SqlDbType = SqlDbType.Structured;
            tableParameter.TypeName = dtTable.TableName; //告诉服务器该参数的表类型名称
            _parameters.Add(tableParameter);
            SQLData data = new SQLData();
            // isOpend stays true when the connection was already open or was not given. It turns
            // false only when this method opens the connection, and only then is the connection
            // closed again.
            bool isOpend = true;
            try {
                if (_conn != null) {
                    if (_conn.State == ConnectionState.Closed) {
                        _conn.Open();
                        isOpend = false;
                    }
                }
                // Select returns the result rows and Execute runs without them. The transaction
                // overloads are used whenever a transaction was passed, even if a connection was
                // also given.
                if (_trans == null) {
                    if (_isGetResult) {
                        data = Select(sql, _parameters, _conn);
                    } else {
                        data = Execute(sql, _parameters, _conn);
                    }
                } else {
                    if (_isGetResult) {
                        data = Select(sql, _parameters, _trans);
                    } else {
                        data = Execute(sql, _parameters, _trans);
                    }
                }
            } catch (Exception e) {
                // Only the message of the original error is carried into the new exception,
                // formatted together with the method name and the SQL text.
                throw new Exception(string.Format(m_errMessage, "UpdateBatch()", sql, e.Message));
            } finally {
                if (_conn != null) {
                    if (!isOpend) {
                        _conn.Close();
                    }
                }
                // The structure table is disposed on every path out of the try. The rebuilt copy
                // passed in the parameter is not disposed here.
                dtTable.Dispose();
            }
            return data;
        }

        #region GetSequence 获取当前序号的方法
        /// <summary>
        /// 此方法生成序列值
        /// </summary>       
        /// <param name="_tbName">_tbName:数据表的名称</param> 
        /// <param name="_conn">SQL数据库链接 </param>      
        /// <returns>返回序列长整型值</returns>                                                         
        public static long GetSequence(string _tbName, SqlConnection _conn) {
            // Gets one value on the connection; the private worker runs the GetSequence procedure
            // with a count of 1.
            return GetSequence(_tbName, 1, _conn, (SqlTransaction)null);
        }
        /// <summary>
        /// 此方法生成序列值
        /// </summary>       
        /// <param name="_tbName">_tbName:数据表的名称</param> 
        /// <param name="_trans">SQL数据库操作事务 </param>    
        /// <returns>返回序列长整型值</returns>                                                         
        public static long GetSequence(string _tbName, SqlTransaction _trans) {
            // Gets one value inside a transaction; the worker takes the transaction's connection
            // because the connection argument is null.
            return GetSequence(_tbName, 1, null, _trans);
        }
        /// <summary>
        /// 此方法生成序列值
        /// </summary>       
        /// <param name="_tbName">_tbName:数据表的名称</param> 
        /// <param name="_conn">SQL数据库链接 </param>      
        /// <returns>返回序列长整型值</returns>                    
        public static long GetSequence(string _tbName, int _count, SqlConnection _conn) {
            // Requests _count values on a connection. The return value is the single number the
            // procedure yields for that request.
            return GetSequence(_tbName, _count, _conn, (SqlTransaction)null);
        }
        /// <summary>
        /// 此方法生成序列值
        /// </summary>       
        /// <param name="_tbName">_tbName:数据表的名称</param> 
        /// <param name="_trans">SQL数据库操作事务 </param>    
        /// <returns>返回序列长整型值</returns>                    
        public static long GetSequence(string _tbName, int _count, SqlTransaction _trans) {
            // Transaction form with an explicit count.
            return GetSequence(_tbName, _count, null, _trans);
        }
        #endregion

        #region 创建表变量参数的方法
        /// <summary>
        /// 创建表变量参数，便于执行存储过程
        /// </summary>
        /// <param name="_dt">数据表，用于转换成表变量的数据</param>
        /// <param name="_tableTypeName">类型名称</param>
        /// <param name="_paraList">参数集合，为空则创建新集合</param>
        /// <returns></returns>
        public static List<DbParameter> CreateTableParameters(DataTable _dt, string _tableTypeName, List<DbParameter> _paraList=null) {
            // The parameter name is fixed to @tb, so the SQL or procedure receiving it must use
            // that name. Adding to a list that already holds a @tb parameter gives two parameters
            // with the same name.
            SqlParameter tableParameter = new SqlParameter("@tb", _dt); //初始化自定义表变量参数
            // Structured marks a table-valued parameter, and TypeName must name an existing
            // user-defined table type.
            tableParameter.SqlDbType = SqlDbType.Structured;
            tableParameter.TypeName = _tableTypeName; //告诉服务器该参数的表类型名称
            // A null list is replaced by a new one, so the caller must use the return value rather
            // than the argument.
            if (_paraList == null) {
                _paraList = new List<DbParameter>();
            }
            _paraList.Add(tableParameter);
            return _paraList;
        }
        /// <summary>
        /// 创建表变量参数，便于执行存储过程
        /// </summary>
        /// <param name="_dt">数据表，用于转换成表变量的数据</param>
        /// <param name="_tableTypeName">类型名称</param>
        /// <returns></returns>
        public static DbParameter CreateTableParameter(DataTable _dt, string _tableTypeName) {
            // Same @tb table-valued parameter as CreateTableParameters, but returned on its own
            // without a list.
            return new SqlParameter("@tb", _dt) {
                SqlDbType = SqlDbType.Structured,
                TypeName = _tableTypeName
            }; 
        }
        #endregion

        #region 中断已连接进程
        /// <summary>
        /// 中断已连接进程
        /// </summary>
        /// <param name="_serverName">Sql服务名</param>
        /// <param name="_loginName">登录名</param>
        /// <param name="_password">密码</param>
        /// <param name="_databaseName">数据库名（已存在）</param>
        public static void KillConnections(string _serverName, string _loginName, string _password, string _databaseName) {
            // Connects to the master database with SQL login credentials. The stopping procedure
            // is created and run there, so it can end the target database's sessions from outside
            // that database.
            SqlConnection conn = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", _serverName, "master", _loginName, _password));
            try {
                conn.Open();
                // Counts procedure objects named customer_stopConnections in master; the last
                // argument, true, is passed to the base Select.
                object value = ComEntityBase.Select("SELECT count(*) FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[customer_stopConnections]') and OBJECTPROPERTY(id, N'IsProcedure') = 1", conn, true).Value;
                // A null, DBNull or zero count means the procedure does not exist yet, so it is
                // created first from m_killConnSQL. Later calls find it and reuse it.
                if (value == DBNull.Value || value == null || int.Parse(value.ToString( )) <= 0) {
                    Execute(m_killConnSQL, conn);
                }
                List<DbParameter> parameters = new List<DbParameter>();
                // A null database name is sent as DBNull rather than left out.
                parameters.Add(new SqlParameter("@dbname", (object)_databaseName ?? DBNull.Value));
                // The procedure walks the sessions of the named database and kills each one except
                // the calling session.
                Execute("exec customer_stopConnections @dbname", parameters, conn);
            } catch (Exception x) {
                // The error goes on to the caller; the finally block still runs first.
                throw x;
            } finally {
                // Closes the connection only if it is open, so a failed Open leaves nothing to
                // close.
                if (conn.State == ConnectionState.Open) {
                    conn.Close();
                }
            }
        }
        #endregion
                       
        #region GetCountForConnectioned 获取已连接的进程数
        /// <summary>
        /// 获取已连接的进程数
        /// </summary>
        /// <param name="_serverName">Sql服务名</param>
        /// <param name="_loginName">登录名</param>
        /// <param name="_password">密码</param>
        /// <param name="_databaseName">数据库名（已存在）</param>
        public static int GetCountForConnectioned(string _serverName, string _loginName, string _password, string _databaseName) {
            // Also connects to master, since the server-wide process list is read from there.
            SqlConnection conn = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", _serverName, "master", _loginName, _password));
            try {
                conn.Open();                
                List<DbParameter> parameters = new List<DbParameter>();
                // A null database name is sent as DBNull.
                parameters.Add(new SqlParameter("@dbname", (object)_databaseName ?? DBNull.Value));
                // m_connectionedProcessSQL returns one count. Its text is parsed as int, so a null
                // Value throws.
                return int.Parse(Select(m_connectionedProcessSQL, parameters, conn).Value.ToString());
            } catch (Exception x) {
                throw x;
            } finally {
                if (conn.State == ConnectionState.Open) {
                    conn.Close();
                }
            }
        }
        #endregion

        #region 测试数据库连接
        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <param name="_str">数据库连接参数</param>
        /// <returns></returns>
        public static string TestConnection(string _str) {
            // Delegates to the base connection test with the provider tag sqlServer.
            return ComEntityBase.TestConnection(_str, "sqlServer");
        }
        #endregion

        #region 是否存在表
        /// <summary>
        /// 是否存在表
        /// </summary>
        /// <param name="_tableName">表名（全名）</param>
        /// <param name="_conn">SQL数据库链接 </param>          
        /// <returns>布尔类型的值</returns>
        public static bool IsExistTable(string _tableName, SqlConnection _conn) {
            // The table name is passed as a parameter rather than spliced into the SQL text.
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(new SqlParameter("@tableName", (object)_tableName ?? DBNull.Value));
            // TABLE_NAME in INFORMATION_SCHEMA.TABLES holds the name without its schema. The view
            // also lists views, so a view with that name counts as well.
            object _result = Select(@"SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tableName", parameters, _conn).Value;
            // A Value that is null, or whose text is empty as DBNull's is, gives false. A null
            // name is sent as DBNull, which equals no row.
            if (_result == null || _result.ToString() == "") {
                return false;
            } else {
                return true;
            }
        }
        #endregion

        #region RegisterTableTypes  登记所有表为表结构类型
        /// <summary>
        /// 登记所有表为表结构类型
        /// </summary>
        /// <param name="_trans">SQL数据库操作事务</param>       
        public static void RegisterTableTypes(SqlTransaction _trans) {
            try {
                // Lists every entry of INFORMATION_SCHEMA.TABLES, views included, as schema.name
                // together with its schema and short name.
                DataTable tables = Select("select [TABLE_SCHEMA]+'.' + [TABLE_Name] as tableName,[TABLE_SCHEMA] as [schema], [TABLE_Name] as tableShortName from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _trans).Table;
                // Per-object column query returning name, type name, stored length, precision and
                // scale from syscolumns and systypes. The object name is formatted into
                // object_id('...').
                string sql = @"select a.name, b.name as type, a.length, a.prec, a.scale from syscolumns a
left join systypes b on a.xusertype=b.xusertype 
where id=object_id('{0}')";

                // Create a table type.         
                string cteateTmpl = @"CREATE TYPE {2} AS TABLE({3})";
                // Drops every user-defined table type in the database, not only those built here,
                // so the types are rebuilt from scratch. All of this runs on the caller's
                // transaction.
                DataTable dtOldTypes = Select(@"SELECT b.name as schemaName,a.name FROM sys.table_types a left join sys.schemas b on a.schema_id=b.schema_id", _trans).Table;
                foreach (DataRow dr in dtOldTypes.Rows) {
                    Execute(string.Format("DROP TYPE {0}.{1}", dr["schemaName"].ToString(), dr["name"].ToString()), _trans);
                }
                foreach (DataRow dr in tables.Rows) {
                    // Fetches the columns of one object in the order the catalog query returns
                    // them.
                    DataTable dtCols = Select(string.Format(sql, dr["tableName"].ToString()), _trans).Table;
                    StringBuilder sbProperities = new StringBuilder();
                    foreach (DataRow dc in dtCols.Rows) {
                        string columnName = dc["name"].ToString();
                        string columnType = dc["type"].ToString();
                        // Only character and binary types carry a length; types such as int or
                        // datetime get none.
                        string columnLength = columnType.IndexOf("char") >= 0 || columnType.IndexOf("binary") >= 0 ? dc["length"].ToString() : "";
                        string columnPrec = dc["prec"].ToString();
                        string columnScale = dc["scale"].ToString();
                        // Types starting with n, such as nvarchar and nchar, store their length in
                        // bytes at two per character, so 100 becomes 50. numeric also starts with
                        // n, but it has no length here and is skipped. A length of -1 is handled
                        // next.
                        if (columnType.Substring(0, 1) == "n" && columnLength != "-1" && columnLength != "") {

                            columnLength = Convert.ToString(int.Parse(columnLength) / 2);
                        }
                        // -1 is the catalog's length for (max) types, so varbinary with -1 becomes
                        // varbinary (max).
                        if (columnLength == "-1") {
                            columnLength = "max";
                        }
                        if (columnLength != "") {
                            columnLength = "(" + columnLength + ")";
                        }
                        // decimal and numeric take precision and scale instead, giving for example
                        // [Amount] decimal  (18,2).
                        if (columnType == "decimal" || columnType == "numeric") {
                            sbProperities.AppendFormat(",[{0}] {1} {2} ({3},{4})\r\n", columnName, columnType, columnLength, columnPrec, columnScale);
                        } else {
                            sbProperities.AppendFormat(",[{0}] {1} {2}\r\n", columnName, columnType, columnLength);
                        }
                    }
                    // Substring(1) removes the leading comma; each column definition ends with
                    // CRLF.
                    string properties = sbProperities.ToString().Substring(1);
                    string schema = dr["schema"].ToString();
                    string tableShortName = dr["tableShortName"].ToString();
                    string tableName = dr["tableName"].ToString();
                    // The template uses only the full name and the column list, giving for example
                    // CREATE TYPE dbo.Users AS TABLE([Id] int ,[Name] nvarchar (50)). This is the
                    // TypeName that InsertBatch and UpdateBatch send.
                    Execute(string.Format(cteateTmpl, tableShortName, schema, tableName, properties), _trans);

                }
            } catch (Exception x) {
                throw x;
            }
        }
        #endregion

        #region GetTables   获取所有表名
        /// <summary>
        /// 获取所有表名
        /// </summary>
        /// <param name="_conn">SQL数据库链接 </param> 
        /// <returns>返回所有表名（包含Schema）</returns>
        public static DataTable GetTables(SqlConnection _conn) {
            // Same open-if-closed and close-only-if-opened pattern as the batch methods, but here
            // _conn must not be null.
            bool isOpend = true;
            if (_conn.State == ConnectionState.Closed) {
                _conn.Open();
                isOpend = false;
            }
            DataTable dt;
            try {
                // Returns the schema and the schema.name of every table and view, ordered by
                // schema and then by name.
                dt = Select(@"select [TABLE_SCHEMA] as [Schema], [TABLE_SCHEMA]+'.' + [TABLE_Name] as TableName
from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _conn).Table;
            } finally {
                if (!isOpend) {
                    _conn.Close();
                }
            }
            return dt;
        }
        #endregion
        #region 提供内部方法

        /// <summary>
        /// 直接取存储结果表，带索引的分页存储的过程  
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_fromTag">from的字符</param>
        /// <param name="_whereTag">where的字符</param>
        /// <param name="_orderTag">order的字符</param>
        /// <returns></returns>
        private static PaginationData SelectPage(string _sqlStr,
                   string _primaryKeys,
                   int _startPageIndex,
                   int _pageSize,
                   bool _isGetRows,
                   string _fillTableName,
                   SqlConnection _conn,
                   SqlTransaction _trans,
                   List<DbParameter> _parameters,
                   string _fromTag,
                   string _whereTag,
                   string _orderTag) {
            // Opens a closed connection for the whole operation, so the head, count, page and tail
            // statements share one session. Temp tables created in the head depend on this.
            bool isOpend = true;
            if (_conn!=null) {
                if (_conn.State == ConnectionState.Closed) {
                    _conn.Open();
                    isOpend = false;
                }
            }
            try {
            // Runs any text before the declare @pageStart marker now. It returns the remaining
            // query and the text after declare @pageEnd, which runs once the page has been read.
            string[] sqlNofiltering = ProcessPaginagtionSQL(_sqlStr, _conn, _trans);
            _sqlStr = sqlNofiltering[0];
            string sqlEnd = sqlNofiltering[1];//存储过程最后要执行的Execute方法
            // Page numbers start at 1; 0 is treated as the first page.
            if (_startPageIndex == 0) {
                _startPageIndex = 1;
            }
            string sql = ConvertSQL(_sqlStr);//去掉一些特殊标记
            // Null or empty markers fall back to the space-delimited lower-case keywords. The
            // searches below are case-sensitive.
            _fromTag = string.IsNullOrEmpty(_fromTag) ? " from " : _fromTag;
            _whereTag = string.IsNullOrEmpty(_whereTag) ? " where " : _whereTag;
            _orderTag = string.IsNullOrEmpty(_orderTag) ? " order by " : _orderTag;
            // The from marker must be present: if this returns -1, the next two searches throw
            // ArgumentOutOfRangeException. where and order by are looked for only after it, and
            // the first match wins, so one inside a derived table in the from clause counts.
            int iFrom = sql.IndexOf(_fromTag);
            int iWhere = sql.IndexOf(_whereTag, iFrom);
            int iOrder = sql.IndexOf(_orderTag, iFrom);
            // Takes the text between select and from. For select a.Id, a.Name from Users a where
            // a.Id>0 order by a.Name this is " a.Id, a.Name", with the leading space kept.
            string sqlFields = sql.Substring(0, iFrom).Substring(6); //去掉select
            string sqlSumFields;
            // sqlSumFields is the query cut before where, or else before order by, or else the
            // whole query. In the example it is select a.Id, a.Name from Users a.
            if (iWhere >= 0) {
                sqlSumFields = sql.Substring(0, iWhere);
            } else {
                if (iOrder >= 0) {
                    sqlSumFields = sql.Substring(0, iOrder);
                } else {
                    sqlSumFields = sql;
                }
            }
            // A group by or union anywhere after the from position forces the nested path, because
            // such rows cannot be paged by the keys of one table.
            bool isGroup = _sqlStr.IndexOf("group by", iFrom) >= 0;
            bool isUnion = _sqlStr.IndexOf("union", iFrom) >= 0;
            bool isNest = false;
            string primaryTable = null;
            if (isGroup || isUnion) {
                isNest = true;
            } else {
                // Skips six characters, the length of " from ", then splits the rest of the from
                // clause on spaces, so Users a gives [Users, a].
                string[] ss = sqlSumFields.Substring(iFrom + 6).Trim().Split(' ');
                // A from clause that starts with ( is a derived table, so there is no base table
                // to key on.
                if (ss[0].Substring(0, 1) != "(") {
                    primaryTable = ss[0];
                    // One word is the table itself. With two words, the second is the alias and is
                    // used, so Users a gives a.
                    if (ss.Length == 1) {
                        primaryTable = ss[0];
                    } else if (ss.Length == 2) {
                        primaryTable = ss[1];
                    } else { //3个以上才有可能为主表判断
                        // With three or more words, a second word that is not a join or clause
                        // keyword is taken as the alias. Users left join Orders o on ... gives
                        // Users.
                        if (ss[1] != "left" && ss[1] != "inner" && ss[1] != "right" && ss[1] != "where" && ss[1] != "order" && ss[1] != "group") {
                            primaryTable = ss[1];//没有as，表名后是别名
                        } else {
                            primaryTable = ss[0];//有primaryTable
                        }
                    }
                } else {
                    isNest = true;
                }
            }
            // Skips ten characters, the length of " order by ", to get the ordering, for example
            // a.Name. Without an order by, the key list is used for ROW_NUMBER.
            string sqlOrder = iOrder >= 0 ? sql.Substring(iOrder + 10) : _primaryKeys;
            // The inner overload builds and runs the page query from these parts.
            PaginationData package = SelectPage(sql, sqlSumFields, primaryTable, _primaryKeys, sqlFields, sqlOrder, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, _trans, _parameters, _fromTag, isNest, isGroup, isUnion);
            // The tail runs after the page has been read, on the same connection or transaction.
            if (!string.IsNullOrEmpty(sqlEnd)) {
                ComEntityBase.Execute(sqlEnd, _conn, _trans);//执行尾
            }
            return package;
            } finally {
            // Closes only a connection this method opened at its start.
            if (_conn != null) {
                if (!isOpend)
                    _conn.Close();
            }
            }
        }
        /// <summary>
        /// 取主表带索引的分页对象
        /// </summary>
        /// <param name="_srcSQL">SQL命令</param>
        /// <param name="_primaryTable">_primaryTable</param>
        /// <param name="_primaryKeys">主键</param>
        /// <param name="_fields">SQL字段列表</param>
        /// <param name="_orderBy">SQL的ORDER BY方法</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_parameters">SQL参数</param>
        /// <param name="_fromTag">from的字符</param>
        /// <param name="_isNest">嵌套查询</param>
        /// <param name="_isGroup">是否分组查询</param>
        /// <param name="_isUnion">是否联合查询</param>
        /// <returns></returns>
        private static PaginationData SelectPage(string _srcSQL,
            string _sumSQL,
            string _primaryTable,
            string _primaryKeys,
            string _fields,
            string _orderBy,
            int _startPageIndex,
            int _pageSize,
            bool _isGetRows,
            string _fillTableName,
            SqlConnection _conn,
            SqlTransaction _trans,
            List<DbParameter> _parameters,
            string _fromTag,
            bool _isNest,
            bool _isGroup,
            bool _isUnion) {
            //判断可否读取recNum            
            int recNum = -999;
            // -999 marks a total that was not requested; PaginationData.RecNum keeps that value.
            if (_isGetRows) {
                // The count query gets copies because a SqlParameter can belong to only one
                // command's collection at a time, and the originals are needed for the page query.
                System.Collections.Generic.List<DbParameter> _copyParameters = ComEntityBase.CopyParameters(_parameters);
                recNum = GetRecNum(_srcSQL, _copyParameters, _conn, _trans, _fromTag); //获取记录总数
            }
            // First and last row numbers of the page: page 3 with 20 rows per page gives 41 and
            // 60.
            int rec1 = (_startPageIndex - 1) * _pageSize + 1;
            int rec2 = _startPageIndex * _pageSize;
            // Position of the from marker in the full query, used to rewrite only the select list
            // before it.
            int fromIndex = _srcSQL.IndexOf(_fromTag);  //判断结果集如果是group by等分组情况，则分页生成的结果是，当前页的记录 
            string[] primaryKeyList = _primaryKeys.Split(',');
            string sql;
            // Nested path, taken for grouped, union or derived-table queries or when the key list
            // is empty: the whole query is numbered with ROW_NUMBER and then filtered by row
            // number.
            if (_isGroup || _isNest || _isUnion||string.IsNullOrEmpty(_primaryKeys)) {
                // TOP rec2 limits the inner read to the rows up to the end of the page. It also
                // lets the query keep its own ORDER BY, which T-SQL allows inside a common table
                // expression only together with TOP.
                string sqlTOP1 = string.Format(" TOP {0} ROW_NUMBER() over(order by {2}) as RecNo, {1} ", rec2, _fields, _orderBy);
                string sqlSrc;
                if (!_isUnion) {
                    sqlSrc = _srcSQL.Substring(0, fromIndex).Replace(_fields, sqlTOP1) + _srcSQL.Substring(fromIndex);
                }
                else {
                    // For a union the replacement runs over the whole text, so each branch that
                    // repeats the same field list gets the numbering column.
                    sqlSrc = _srcSQL.Replace(_fields, sqlTOP1);
                }
                // The outer select keeps rows 41 to 60 in the example, and the RecNo column stays
                // in the result.
                sql = string.Format("WITH dtResult_temp AS({0})", sqlSrc) + "\r\n" + string.Format(" SELECT * from dtResult_temp WHERE RecNo>={0} and RecNo<={1} ", rec1, rec2);
            }
            else { //并且符合可针对主表
                // Key path: the keys of the main table are paged first, and the full rows are then
                // joined to them.
                string tempTableName = "#T";//临时表名
                // A GUID without dashes makes the temp table name unique per call, and the #
                // prefix makes it a local temp table private to this session.
                string tempTableKeyName = System.Guid.NewGuid().ToString().Replace("-", "");
                tempTableName = tempTableName + tempTableKeyName;
                string primaryKeys = "";
                string keyOrderBy = null;
                // Builds the join between the main table and the temp table. With table a and keys
                // a.Id,Code this gives a.Id=#T...Id and a.Code=#T...Code once the leading and is
                // cut off; any prefix before the first dot of a key is dropped.
                foreach (string primaryKey in primaryKeyList) {
                    string fieldName = primaryKey.Trim();
                    if (primaryKey.IndexOf(".") > 0)
                        fieldName = primaryKey.Substring(primaryKey.IndexOf(".") + 1);
                    primaryKeys = primaryKeys + " and " + _primaryTable + "." + fieldName + "=" + tempTableName + "." + fieldName;
                    if (keyOrderBy == null)
                        keyOrderBy = _primaryTable + "." + fieldName;
                }
                // Cuts off the leading " and ", which is five characters.
                primaryKeys = primaryKeys.Substring(5);
                // The summary query becomes SELECT TOP 20 a.Id, a.Name from Users a for a page
                // size of 20, so at most one page of joined rows is returned.
                _sumSQL = "SELECT TOP " + _pageSize + _sumSQL.Substring(6);//只获取Top页的汇总记录
                //从结果生成临时表
                //以主表为准分页
                //获取_primaryKeys的每页的内容
                string sqlTOP2 = string.Format(" TOP {0} ROW_NUMBER() over(order by {2}) as RecNo, {1} ", _startPageIndex * _pageSize, _primaryKeys, _orderBy);

                // Same before-from replacement as on the nested path, this time with the key list.
                string sqlSrc1 = _srcSQL.Substring(0, fromIndex).Replace(_fields, sqlTOP2) + _srcSQL.Substring(fromIndex);
                // The batch stores the keys of rows 41 to 60 in the temp table and right-joins the
                // main query to it, so the page's keys drive the result. It then orders by the
                // key-qualified ordering from ConvertOrderBy and drops the temp table.
                sql = string.Format("WITH dtResult_temp AS({0}) \r\nselect * into {1} from dtResult_temp where dtResult_temp.RecNo>={2} and dtResult_temp.RecNo<={3}", sqlSrc1, tempTableName, rec1, rec2) +
                          string.Format("\r\n{0} \r\nright join {1} on {2} order by {3}\r\n drop table {1}", _sumSQL, tempTableName, primaryKeys, ConvertOrderBy(_primaryTable, _primaryKeys, _orderBy));
            }

            // With a transaction, its connection is used and left as found; otherwise a closed
            // connection is opened here. A null connection without a transaction throws at the
            // State check.
            PaginationData package = new PaginationData();
            bool isOpend = true;
            if (_trans != null) {
                _conn = _trans.Connection;
            } else if (_conn.State == ConnectionState.Closed) {
                _conn.Open();
                isOpend = false;
            }
            // The adapter's first result set, named Table, is mapped to the requested name.
            // AddWithKey also loads key information from the result.
            SqlDataAdapter adapter = new SqlDataAdapter(sql, _conn);
            adapter.TableMappings.Add("Table", _fillTableName);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.SelectCommand.CommandTimeout = 600; //设置命令的超时时间
            // A command on a connection that has an open local transaction must carry that
            // transaction, or SqlClient refuses to run it.
            if (_trans != null) {
                adapter.SelectCommand.Transaction = _trans;
            }
            // The caller's parameters go to the page query; the count query had its own copies.
            ComEntityBase.CopyParameters(adapter.SelectCommand, _parameters, true);    //拷贝参数
            try {
                package.Table = new DataTable(_fillTableName);
                package.PageIndex = _startPageIndex;
                package.PageSize = _pageSize;
                package.RecNum = recNum;
                // Fill creates the table's columns from the result set.
                adapter.Fill(package.Table);
                DataTable table = package.Table;
                // When a result has two columns with the same name, the adapter renames the second
                // one by adding 1, as in Id1. Duplicates of the key columns are removed here.
                foreach (string primaryKey in primaryKeyList) {
                    if (table.Columns.Contains(primaryKey + "1"))
                        table.Columns.Remove(primaryKey + "1");
                }
            } catch (Exception x) {
                // The new error carries the method name, the built SQL and the original message.
                throw new Exception(string.Format(m_errMessage, "SelectPage()", sql, x.Message));
            } finally {
                // Closes only a connection this method opened. When called from the outer
                // SelectPage the connection is already open, so it stays open.
                if(!isOpend) {
                    _conn.Close();
                }
            }
            return package;
        }
        /// <summary>
        /// 提取数据表的分页及分页结束部分  
        /// </summary>
        /// <param name="_sqlStr">SQL命令</param>
        /// <param name="_startPageIndex">起始页</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否返回总记录数</param>
        /// <param name="_fillTableName">数据集中结果表的名称</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <param name="_fromTag">from的字符</param>
        /// <param name="_parameters">SQL参数</param>
        /// <returns></returns>
        private static PaginationData SelectPage_tempTable(string _sqlStr,
                   int _startPageIndex,
                   int _pageSize,
                   bool _isGetRows,
                   string _fillTableName,
                   SqlConnection _conn,
                   SqlTransaction _trans,
                   string _fromTag,
                   List<DbParameter> _parameters) {
            // The head and tail are split off as in SelectPage, and the head runs immediately.
            string[] sqlNofiltering = ProcessPaginagtionSQL(_sqlStr, _conn, _trans);
            _sqlStr = sqlNofiltering[0];
            string sqlEnd = sqlNofiltering[1];
            // Line breaks become spaces, so a from followed by a line break still matches " from
            // ".
            _sqlStr = _sqlStr.Replace("\r\n", " ");
            // A custom marker is lower-cased because the searches below run on the lower-cased
            // query; the default marker is " from ".
            if (string.IsNullOrEmpty(_fromTag)) {
                _fromTag = " from ";
            } else {
                _fromTag = _fromTag.ToLower();
            }
            // -999 marks a total that was not requested.
            int recNum = -999;
            if (_isGetRows) {
                recNum = GetRecNum(_sqlStr, _parameters, _conn, _trans, _fromTag); //获取记录总数
            }
            // The three statements are collected here and then joined with semicolons into one
            // batch.
            ArrayList arrSqlList = new ArrayList();//建立临时表，用于创建它  
            string _srcSQL = _sqlStr.Trim();
            // The brackets enclose the # local temp table name together with its GUID suffix.
            string tempTableName = "[#F" + Guid.NewGuid().ToString().Replace("-", "") + "]";
            // The temp table is filled only up to the end of the requested page, so page 3 of 20
            // needs 60 rows.
            int iPageRecord = _startPageIndex * _pageSize;
            //创建临时_sqlStr
            string insertOption = "IDENTITY(int, 1,1) AS tempID";

            //防止带Top
            string selectFields = _srcSQL.Substring(6, _srcSQL.ToLower().IndexOf(_fromTag) - 6).Trim();
            // -100 marks a query without its own TOP. The select list is the text between select
            // and the from marker.
            int recordNum = -100;
            if (selectFields.Length > 3) {
                // A leading lower-case top is removed and its count kept, so top 100 Name, Age
                // gives 100 and Name, Age. A page ending past row 100, such as page 6 of 20, is
                // capped at 100 rows.
                if (selectFields.Substring(0, 3) == "top") {//去掉原有选项中的top比如：top 100 Name
                    selectFields = selectFields.Substring(4).Trim();//去掉top
                    recordNum = Convert.ToInt32(selectFields.Substring(0, selectFields.IndexOf(" ")));
                    if (iPageRecord > recordNum) {
                        iPageRecord = recordNum;//程序中设置的要获取的值比原来值大时，只取原来值。
                    }
                    selectFields = selectFields.Substring(selectFields.IndexOf(" ")).Trim();
                }
            }
            // Everything from the from marker on is kept unchanged, including where and order by.
            string fromTableDesc = _srcSQL.Substring(_srcSQL.ToLower().IndexOf(_fromTag));
            // Builds SELECT TOP 60 IDENTITY(int, 1,1) AS tempID,Name, Age INTO [#F...] from ....
            // The IDENTITY function numbers the copied rows from 1 in a tempID column placed
            // first.
            arrSqlList.Add(string.Format("SELECT TOP {0} {1},{2} INTO " + tempTableName + " " + "{3}", iPageRecord.ToString(), insertOption, selectFields, fromTableDesc));
            //选择数据：从第1页开始读取记录  
            string _tempSQL = " tempID > " + ((_startPageIndex - 1) * _pageSize);
            // Reads the rows after the previous page, so page 3 of 20 gives tempID > 40; the TOP
            // above stops at 60.
            arrSqlList.Add(string.Format("SELECT * FROM {0} WHERE {1}", tempTableName, _tempSQL)); //添加临时表
            // The temp table is dropped in the same batch after its rows are read.
            arrSqlList.Add(string.Format("DROP TABLE {0}", tempTableName));
            string sql = "";
            for (int i = 0; i < arrSqlList.Count; i++) {
                sql = sql + arrSqlList[i].ToString() + ";";
            }
            // Without a result name, the first word after " from " in the lower-cased query is
            // used, so select * from Users u gives users.
            if (_fillTableName == null || _fillTableName.Trim() == "") {
                if (_sqlStr.ToLower().IndexOf(" from ") >= 0) {
                    _fillTableName = _sqlStr.ToLower().Substring(_sqlStr.ToLower().IndexOf(" from ") + 6).Trim().Split(' ')[0];
                }
            }

            // Same connection choice as SelectPage: the transaction's connection, or the given
            // connection opened if it is closed.
            bool isOpend = true;
            if (_trans != null) {
                _conn = _trans.Connection;
            } else if (_conn.State == ConnectionState.Closed) {
                _conn.Open();
                isOpend = false;
            }

            // Same adapter settings as SelectPage: name mapping, key loading, a 600-second
            // timeout, the transaction and the parameters.
            SqlDataAdapter adapter = new SqlDataAdapter(sql, _conn);
            adapter.TableMappings.Add("Table", _fillTableName);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.SelectCommand.CommandTimeout = 600; //设置命令的超时时间
            if (_trans != null) {
                adapter.SelectCommand.Transaction = _trans;
            }
            ComEntityBase.CopyParameters(adapter.SelectCommand, _parameters, true);    //拷贝参数

            PaginationData package = new PaginationData();
            try {
                // The filled table is disposed at the end of the using block, so the package
                // receives a copy.
                using (DataTable dataTable = new DataTable(_fillTableName)) {
                    adapter.Fill(dataTable);
                    // Column 0 is tempID, because the identity column comes first in the temp
                    // table.
                    dataTable.Columns.RemoveAt(0);//移除临时列
                    package.Table = dataTable.Copy();
                    package.PageIndex = _startPageIndex;
                    package.PageSize = _pageSize;
                    // If the query had its own TOP and the total is larger, the TOP is reported as
                    // the count, so top 100 over 250 matching rows gives 100. An unrequested total
                    // of -999 is never larger and is kept.
                    if (recordNum != -100 && recNum > recordNum) {
                        package.RecNum = recordNum;
                    } else {
                        package.RecNum = recNum;
                    }
                }
                // The tail runs after the read and inside the try, so its errors are wrapped the
                // same way.
                if (!string.IsNullOrEmpty(sqlEnd)) {
                    ComEntityBase.Execute(sqlEnd, _conn, _trans);//执行尾
                }
            } catch (Exception x) {
                throw new Exception(string.Format(m_errMessage, "SelectPage_tempTable()", sql, x.Message));
            } finally {
                // Closes only a connection opened here.
                if (!isOpend) {
                    _conn.Close();
                }
            }
            return package;
        }
        /// <summary>
        /// 处理分页sql，把存储过程首尾的内容过滤
        /// </summary>
        /// <param name="_sqlStr">Sql命令</param>
        /// <param name="_conn">Sql数据库连接</param>
        /// <param name="_trans">Sql数据库连接的事务</param>
        /// <returns>两段代码执行结果</returns>
        private static string[] ProcessPaginagtionSQL(string _sqlStr, SqlConnection _conn, SqlTransaction _trans) {
            // Example: create table #x ... declare @pageStart char(1) select ... from #x declare
            // @pageEnd char(1) drop table #x gives the head create table #x ..., the query select
            // ... from #x and the tail drop table #x.
            string sqlHead = null;
            // The start marker must match exactly, including case and single spaces.
            int var1Index = _sqlStr.IndexOf("declare @pageStart char(1)");
            if (var1Index >= 0) {
                sqlHead = _sqlStr.Substring(0, var1Index).Trim();
                // The head runs at once, before the page query is parsed or counted.
                if (!string.IsNullOrEmpty(sqlHead)) {
                    ComEntityBase.Execute(sqlHead, _conn, _trans);
                }
            }
            // 26 is the length of the start marker; without the marker the query is kept whole.
            _sqlStr = var1Index < 0 ? _sqlStr.Substring(0) : _sqlStr.Substring(var1Index + 26);
            string sqlEnd = null;
            // 24 is the length of the end marker. A marker found at position 0 is not treated as a
            // split.
            int var2Index = _sqlStr.IndexOf("declare @pageEnd char(1)");
            if (var2Index > 0) {
                sqlEnd = _sqlStr.Substring(var2Index + 24).Trim();
                // Line breaks are replaced and the query trimmed only when a tail is split off.
                _sqlStr = _sqlStr.Substring(0, var2Index).Replace("\r\n", " ").Trim();
            }
            // Returns the query and the tail; the tail is null when there is no end marker.
            return new string[] { _sqlStr, sqlEnd };
        }

        /// <summary>
        /// 获取下一序号
        /// </summary>
        /// <param name="_tbName">_tbName:数据表的名称</param>
        /// <param name="_count">序号数量</param>
        /// <param name="_conn">SQL数据库链接 </param>            
        /// <param name="_trans">SQL数据库操作事务</param>
        /// <returns>返回序列长整型值</returns>
        private static long GetSequence(string _tbName, int _count, SqlConnection _conn, SqlTransaction _trans) {
            // With no connection the transaction's connection is used, so at least one of the two
            // must be given.
            if (_conn == null) {
                _conn = _trans.Connection;
            }
            // An unqualified name gets the dbo schema, so Orders becomes dbo.Orders.
            if (_tbName.IndexOf(".") < 0) {
                _tbName = "dbo." + _tbName;
            }
            // The command text calls a stored procedure named GetSequence with the table name and
            // count. T-SQL allows a procedure call without EXEC when it is the first statement of
            // a batch.
            string sql = "GetSequence @tbName,@count";
            DbCommand cmd = ComEntityBase.CreateCommand(sql, _conn, _trans);
            cmd.Parameters.Add(new SqlParameter("@tbName", _tbName));
            cmd.Parameters.Add(new SqlParameter("@count", _count));
            // isOpend is cleared only if this method opens the connection.
            bool isOpend = true;                                                                                                                                                                          
            long result = 0;
            try {
                if (_conn.State == ConnectionState.Closed) {
                    _conn.Open();
                    isOpend = false;
                }
                // The single returned value is parsed as a long. A null result or non-numeric text
                // throws, and the error is wrapped below.
                result = long.Parse(cmd.ExecuteScalar().ToString());
            } catch (Exception x) {
                throw new Exception(string.Format(m_errMessage, "GetSequence()", sql, x.Message));
            } finally {
                // Closes only a connection opened here.
                if (!isOpend) {
                    _conn.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// 生成插入批量语句
        /// </summary>
        /// <param name="_dtSrc">数据表对象</param>  
        /// <param name="_asFieldList">数据表对象的别名列表</param> 
        /// <param name="_conn">SQL数据库链接 </param>   
        /// <param name="_trans">SQL数据库操作事务</param>
        /// <param name="_isGetResult">是否返回结果</param> 
        /// <returns>返回sql</returns>
        protected static SQLData InsertBatch(DataTable _dtSrc, string _asFieldList, DbConnection _conn, DbTransaction _trans, string _appendCommand, bool _isGetResult) {
            // Same alias pairs as in UpdateBatch: the first word is the table column, and the last
            // word is the name looked up in the structure.
            string[] rowFieldList = ConvertTableToAsList(_dtSrc, _asFieldList).Split(',');
            DataTable dtTable;
            // The structure is read through the transaction when one is given, otherwise through
            // the connection.
            if (_trans == null) {
                dtTable = GetTableStruct(_dtSrc.TableName, _conn);//从数据库读取表结构并修改                
            } else {
                dtTable = GetTableStruct(_dtSrc.TableName, _trans);//从数据库读取表结构并修改
            }
            // Renames source columns to the database spelling, which changes the caller's
            // DataTable.
            foreach (DataColumn dt in dtTable.Columns) {
                if (_dtSrc.Columns.Contains(dt.ColumnName)) {
                    _dtSrc.Columns[dt.ColumnName].ColumnName = dt.ColumnName;
                }
            }
            //此会会导至行状态等变成增加,不知原因
            _dtSrc.Merge(dtTable);
            // The Merge just above uses its default schema action, so it adds to the caller's
            // table any structure column it lacks, after the existing columns. SQL Server maps
            // table-valued parameter columns to the table type by position.
            StringBuilder insertList2 = new StringBuilder("");
            // Identity columns are left out of both the column list and the SELECT, so SQL Server
            // generates their values.
            for (int i = 0; i < rowFieldList.Length; i++) {
                string[] rowField1 = rowFieldList[i].Trim().Split(' ');
                string strName = rowField1[0].Trim();
                string parName = rowField1[rowField1.Length - 1];
                // parName must name a column of the structure; otherwise the indexer returns null
                // and this check throws.
                if (!dtTable.Columns[parName].AutoIncrement) {
                    insertList2 = insertList2.Append(",[" + strName + "]");
                }

            }
            // Short name for the parameter, derived as in UpdateBatch.
            string tbName = dtTable.TableName.Substring(dtTable.TableName.IndexOf(".") + 1);
            string insert2 = insertList2.ToString().Substring(1);
            string sql1 = string.Format("SELECT {0} FROM @{1}", insert2, tbName);
            // Gives for example INSERT INTO dbo.Users ([Name],[Age]) SELECT [Name],[Age] FROM
            // @Users.
            string sql = string.Format("INSERT INTO {0} ({1}) {2}"
                          , dtTable.TableName, insert2, sql1);
            // A trailing command such as SELECT @@IDENTITY takes precedence, and then the
            // parameter rows are not selected back even when _isGetResult is set.
            if (!string.IsNullOrEmpty(_appendCommand)) {
                sql = sql + ";" + _appendCommand;
            } else if (_isGetResult) {
                sql = sql + ";select * from @" + tbName;
            }
            List<DbParameter> _parameters = new List<DbParameter>();
            // The parameter is typed by the full table name, so a matching user-defined table type
            // must exist, such as RegisterTableTypes creates.
            SqlParameter tableParameter = new SqlParameter("@" + tbName, _dtSrc); //初始化自定义表变量参数
            tableParameter.SqlDbType = SqlDbType.Structured;
            tableParameter.TypeName = dtTable.TableName; //告诉服务器该参数的表类型名称
            _parameters.Add(tableParameter);
            SQLData data = new SQLData();
            // Open-if-closed and close-only-if-opened, as in UpdateBatch.
            bool isOpend = true;
            try {
                if (_conn != null) {
                    if (_conn.State == ConnectionState.Closed) {
                        _conn.Open();
                        isOpend = false;
                    }
                }
                // Select is used when results are wanted and Execute otherwise, on the transaction
                // whenever one is given.
                if (_trans == null) {
                    if (_isGetResult) {
                        data = Select(sql, _parameters, _conn);
                    } else {
                        data = Execute(sql, _parameters, _conn);
                    }
                } else {
                    if (_isGetResult) {
                        data = Select(sql, _parameters, _trans);
                    } else {
                        data = Execute(sql, _parameters, _trans);
                    }
                }
            } catch (Exception e) {
                // The error is labelled Insert() and includes the built SQL.
                throw new Exception(string.Format(m_errMessage, "Insert()", sql, e.Message));
            } finally {
                if (_conn != null) {
                    if (!isOpend) {
                        _conn.Close();
                    }
                }
                // The structure table is disposed; the caller's merged table is not.
                dtTable.Dispose();
            }
            return data;
        }
        /// <summary>
        /// 生成插入批量语句
        /// </summary>
        /// <param name="_row">数据行对象</param>
        /// <param name="_asFieldsList">字段别名列表对象</param> 
        /// <param name="_conn">SQL数据库链接 </param>   
        /// <param name="_trans">SQL数据库操作事务</param>
        /// <returns>返回sql</returns>
        private static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SqlConnection _conn, SqlTransaction _trans) {
            // Private four-argument form that calls the base Insert directly with the identity
            // query.
            return ComEntityBase.Insert(_row, _asFieldsList, _conn, _trans, "SELECT @@IDENTITY");
        }
        /// <summary>
        /// 把ORDER BY粗转为以主表为基础的排序方法
        /// </summary>       
        /// <param name="_primaryTable">_primaryTable</param> 
        /// <param name="_primaryKeys">主键</param>  
        /// <param name="_orderBy">Sql的OrderBy</param>        
        /// <returns>返回字符串值</returns>
        public static string ConvertOrderBy(string _primaryTable, string _primaryKeys, string _orderBy) {
            // Qualifies key columns in an ORDER BY with the main table. In the final paging query
            // the temp table has columns with the same names, so an unqualified key would be
            // ambiguous. For example, table a, keys Id and ordering Id desc,Name give a.Id
            // desc,Name.
            char[] splitChar = { ','};
            string[] orderByList = _orderBy.Split(splitChar);
            StringBuilder sb = new StringBuilder();
            string[] primaryKeysList = _primaryKeys.Split(splitChar);
            foreach(string orderBy0 in orderByList) {
                string orderBy = orderBy0;
                // The field is the text before the first space. An item that begins with a space
                // gives an empty field, which matches no key.
                string fileldName = orderBy0.Split(' ')[0]; //字段名 
                // Items that already name a table are left as they are.
                if (orderBy0.IndexOf('.') < 0) {//没有表名为主表
                    foreach(string primaryKey in primaryKeysList) {
                        // The comparison ignores case, and every occurrence of the field text in
                        // the item gets the prefix.
                        if (fileldName.ToLower().Equals(primaryKey.ToLower())) {
                            orderBy = orderBy0.Replace(fileldName, _primaryTable + "." + fileldName);
                        }
                    }
                }
                sb.Append(","+ orderBy);
            }
            // Drops the leading comma. An empty _orderBy still gives one empty item, so the result
            // is an empty string.
            return sb.ToString().Substring(1);
        }
        #region Kills the connection for sqlserver
        /// <summary>
        /// T-SQL text that creates the procedure customer_stopConnections. It opens a cursor over
        /// master..sysprocesses for the sessions of the named database and issues kill for each
        /// session other than the caller's. KillConnections runs it only when the procedure does
        /// not exist yet.
        /// </summary>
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
        /// Counts the sessions on the named database whose spid is above 50;
        /// GetCountForConnectioned parses the single value it returns.
        /// </summary>
        private static string m_connectionedProcessSQL = @"select  COUNT(*) from  master..sysprocesses where spid>50 and db_name(dbid)=@dbname";
        #endregion
        #endregion
    }

}
