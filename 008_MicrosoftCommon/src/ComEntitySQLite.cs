/*
 * Static data-access helpers built on ComEntityBase that take either an open or closed SQLite
 * connection or a transaction. Most public members are overloads that fill in defaults such as a
 * null parameter list, null fill-table name or null appended command, then forward to wider
 * inherited forms or to the private and protected methods near the end. SelectPage appends a
 * LIMIT/OFFSET clause to the caller's query and can also fetch a total record count. InsertBatch
 * reads the target table's structure, aligns the source DataTable with it, and sends all rows as
 * one structured parameter in an INSERT ... SELECT. Whenever a method opens a connection itself,
 * it also closes it in a finally block, so a connection the caller passed in open stays open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace Microsoft.Common
{
   /// <summary>
   /// Has only static members, so it is never instantiated for state; every call carries its own
   /// connection or transaction.
   /// </summary>
   public class ComEntitySQLite : ComEntityBase
    {
        #region Select
        /// <summary>
        /// 返回执行查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn)
        {
            // Passes null for the parameter list, transaction and fill-table name, and true as the
            // last argument of the inherited six-argument Select; the other Select overloads below
            // differ only in which of these slots they fill.
            return Select(_sqlStr, null, _conn, null, null, true);
        }

        /// <summary>
        /// 返回执行查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, string _fillTableName)
        {
            // Same as the overload above, except the caller's fill-table name is passed through.
            return Select(_sqlStr, null, _conn, null, _fillTableName, true);
        }

        /// <summary>
        /// 返回执行查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, DbTransaction _trans)
        {
            // With only a transaction, the connection slot is null, so the inherited Select must
            // take the connection from the transaction.
            return Select(_sqlStr, null, null, _trans, null, true);
        }

        /// <summary>
        /// 返回执行查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, DbTransaction _trans, string _fillTableName)
        {
            // Transaction-only form that also names the filled table.
            return Select(_sqlStr, null, null, _trans, _fillTableName, true);
        }

        /// <summary>
        /// 返回执行查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans)
        {
            // Supplies both a connection and a transaction; the transaction is expected to belong
            // to that connection.
            return Select(_sqlStr, null, _conn, _trans, null, true);
        }

        /// <summary>
        /// 返回执行查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            // Connection, transaction and fill-table name all come from the caller; only the
            // parameter list is null.
            return Select(_sqlStr, null, _conn, _trans, _fillTableName, true);
        }

        /// <summary>
        /// 返回联表查询后执行查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_tableNames">数据库链接中的表名列表</param>
        /// <returns></returns>
        public static SQLData SelectTables(string _sqlStr, DbConnection _conn, string _tableNames)
        {
            // Forwards to the inherited five-argument SelectTables with no parameters; _tableNames
            // is passed as one string and is not split here.
            return SelectTables(_sqlStr, null, _conn, _tableNames, true);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn)
        {
            // Parameterised form; the DbParameter list goes through unchanged, so its names must
            // match the placeholders in _sqlStr.
            return Select(_sqlStr, _parameters, _conn, null, null, true);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _fillTableName)
        {
            // Parameterised connection form with a fill-table name.
            return Select(_sqlStr, _parameters, _conn, null, _fillTableName, true);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_conn">数据库链接中的事务</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans)
        {
            // Parameterised transaction form; the connection slot is null.
            return Select(_sqlStr, _parameters, null, _trans, null, true);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_conn">数据库链接中的事务</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans, string _fillTableName)
        {
            // Parameterised transaction form with a fill-table name.
            return Select(_sqlStr, _parameters, null, _trans, _fillTableName, true);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            // Parameterised form with both a connection and a transaction.
            return Select(_sqlStr, _parameters, _conn, _trans, null, true);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            // Widest public Select: every argument comes from the caller, and only the trailing
            // true is fixed.
            return Select(_sqlStr, _parameters, _conn, _trans, _fillTableName, true);
        }

        /// <summary>
        /// 返回联表查询后执行带条件查找语句所得到的数据集
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_tableNames">数据库链接中的表名列表</param>
        /// <returns></returns>
        public static SQLData SelectTables(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _tableNames)
        {
            // Parameterised SelectTables; like the form above, it passes true as the last
            // argument.
            return SelectTables(_sqlStr, _parameters, _conn, _tableNames, true);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的结果及总页数
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_startPageIndex">当前页数</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>_dt 当页表记录, _count 总页数</returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, DbConnection _conn)
        {
            // The private SelectPage takes its arguments in a different order, with the parameter
            // list last; this overload passes a null fill-table name and no transaction.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _parameters);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的结果及总页数
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_startPageIndex">当前页数</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>_dt 当页表记录, _count 总页数</returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, DbTransaction _trans)
        {
            // Transaction-based paging: the connection slot is null, so the private SelectPage
            // neither opens nor closes any connection.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _parameters);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的结果及总页数
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_startPageIndex">当前页数</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>_dt 当页表记录, _count 总页数</returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbConnection _conn)
        {
            // Connection-based paging that also names the filled table.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _parameters);
        }

        /// <summary>
        /// 返回执行带条件查找语句所得到的结果及总页数
        /// </summary>
        /// <param name="_sqlStr">查找语句</param>
        /// <param name="_parameters">SqlParameter列表</param>
        /// <param name="_startPageIndex">当前页数</param>
        /// <param name="_pageSize">每页记录数</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>_dt 当页表记录, _count 总页数</returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbTransaction _trans)
        {
            // Transaction-based paging that also names the filled table.
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _parameters);
        }

        #endregion

        #region Insert

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>存放主键的DataTable类型</returns>
        public static SQLData Insert(DataRow _row, SQLiteConnection _conn)
        {
            // Forwards to the inherited five-argument Insert with no field-alias list, no
            // transaction and a null appended command.
            return Insert(_row, null, _conn, null, null);
        }

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>存放主键的DataTable类型</returns>
        public static SQLData InsertWithIdentity(DataRow _row, SQLiteConnection _conn)
        {
            // Identical to the Insert overload above, except "SELECT @@IDENTITY" is passed as the
            // last argument.
            return Insert(_row, null, _conn, null, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>存放主键的DataTable类型</returns>
        public static SQLData Insert(DataRow _row, string _asFieldsList, SQLiteConnection _conn)
        {
            // Passes the caller's "column as alias" list; the appended command stays null.
            return Insert(_row, _asFieldsList, _conn, null, null);
        }

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>存放主键的DataTable类型</returns>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SQLiteConnection _conn)
        {
            // Alias-list form that passes "SELECT @@IDENTITY" as the appended command.
            return Insert(_row, _asFieldsList, _conn, null, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>存放主键的DataTable类型</returns>
        public static SQLData Insert(DataRow _row, SQLiteTransaction _trans)
        {
            // Transaction-only form; the connection argument is null.
            return Insert(_row, null, null, _trans, null);
        }

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>存放主键的DataTable类型</returns>
        public static SQLData InsertWithIdentity(DataRow _row, SQLiteTransaction _trans)
        {
            // Transaction-only form with "SELECT @@IDENTITY" appended.
            return Insert(_row, null, null, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>存放主键的DataTable类型</returns>
        public static SQLData Insert(DataRow _row, string _asFieldsList, SQLiteTransaction _trans)
        {
            // Transaction form with an alias list and no appended command.
            return Insert(_row, _asFieldsList, null, _trans, null);
        }

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>存放主键的DataTable类型</returns>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SQLiteTransaction _trans)
        {
            // Transaction form with an alias list and "SELECT @@IDENTITY" appended.
            return Insert(_row, _asFieldsList, null, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加树形记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>  
        /// <typeparam name="S">表实体类型</typeparam>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_primaryCN">关键字字段列名</param>
        /// <param name="_textCN">关键字字段对应的名称型字段列名, 作为XSI.TreeRow中的text使用</param>
        /// <param name="_parentCN">表的树型父字段列名</param>
        /// <param name="_sortCN">用于排序的字段列名</param>
        /// <param name="_tipCN">作为XSI.TreeRow中tip字段接受表的备注信息字段列名</param>
        /// <param name="_typeCN">作为XSI.TreeRow中type字段接受字段值,用于表示树中节点的类型 为1时树中表示目录节点,为2时表示父节点字段为-1的关键字字段不为-1的节点显示时通过Treeview.FormatTreeRow格式化输出显示</param>
        /// <param name="_refreshWhere">删除关系(父节点不为-1)的SQL条件表达式,如 "where rid not in (select tpi_tbManageInterface_pk_rid from tpi_tbManageInterfaceName)"</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>DataRow类型的数据行</returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // Forwards to the inherited InsertTreeRow with null for the alias list and for the
            // folder, check, expanded-icon, collapsed-icon and status column names; the refresh
            // condition and transaction are passed unchanged.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加树形记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>  
        /// <typeparam name="S">表实体类型</typeparam>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldList">字段别名列表, 以逗号分隔, 如: col1 as alias1, col2 as alias2</param>
        /// <param name="_primaryCN">关键字字段列名</param>
        /// <param name="_textCN">关键字字段对应的名称型字段列名, 作为XSI.TreeRow中的text使用</param>
        /// <param name="_parentCN">表的树型父字段列名</param>
        /// <param name="_sortCN">用于排序的字段列名</param>
        /// <param name="_tipCN">作为XSI.TreeRow中tip字段接受表的备注信息字段列名</param>
        /// <param name="_typeCN">作为XSI.TreeRow中type字段接受字段值,用于表示树中节点的类型 为1时树中表示目录节点,为2时表示父节点字段为-1的关键字字段不为-1的节点显示时通过Treeview.FormatTreeRow格式化输出显示</param>
        /// <param name="_refreshWhere">删除关系(父节点不为-1)的SQL条件表达式,如 "where rid not in (select tpi_tbManageInterface_pk_rid from tpi_tbManageInterfaceName)"</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>DataRow类型的数据行</returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // Same as above, but the caller's alias list takes the second slot.
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加树形记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>  
        /// /// <typeparam name="S">表实体类型</typeparam>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_primaryCN">关键字字段列名</param>
        /// <param name="_textCN">关键字字段对应的名称型字段列名, 作为XSI.TreeRow中的text使用</param>
        /// <param name="_parentCN">表的树型父字段列名</param>
        /// <param name="_sortCN">用于排序的字段列名</param>
        /// <param name="_tipCN">作为XSI.TreeRow中tip字段接受表的备注信息字段列名</param>
        /// <param name="_typeCN">作为XSI.TreeRow中type字段接受字段值,用于表示树中节点的类型 为1时树中表示目录节点,为2时表示父节点字段为-1的关键字字段不为-1的节点显示时通过Treeview.FormatTreeRow格式化输出显示</param>
        /// <param name="_folderCN">为父字段为-1时其下子记录的父节点字段值。例如：期次为父字段值为-1为其子记录字段folder从billno经对应表找到名称 xsi.treerow.folder用于访问</param>
        /// <param name="_checkCN">用于标记Tree是否被check的列名，缺省为空则读的是rid，对应XSI.TreeRow.StatusCheck</param>
        /// <param name="_iconExpandedCN">关键字段所代表节点的展开时的图标名称(+与图标之间有、文件类型的图标样式)列名, 作为XSI.TreeRow中的iconExpanded使用</param>
        /// <param name="_iconCollapsedCN">关键字段所代表节点的收缩时的图标名称(+与图标之间有、文件类型的图标样式)列名, 作为XSI.TreeRow中的iconCollapsed使用</param>
        /// <param name="_statusCN">关键字段结点的状态信息(如是否被check)的列名, 作为XSI.TreeRow中的Status使用</param>
        /// <param name="_refreshWhere">删除关系(父节点不为-1)的SQL条件表达式,如 "where rid not in (select tpi_tbManageInterface_pk_rid from tpi_tbManageInterfaceName)"</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>DataRow类型的数据行</returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // Passes every tree column name through, with a null alias list.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加树形记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>  
        /// <typeparam name="S">表实体类型</typeparam>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldList">字段别名列表, 以逗号分隔, 如: col1 as alias1, col2 as alias2</param>
        /// <param name="_primaryCN">关键字字段列名</param>
        /// <param name="_textCN">关键字字段对应的名称型字段列名, 作为XSI.TreeRow中的text使用</param>
        /// <param name="_parentCN">表的树型父字段列名</param>
        /// <param name="_sortCN">用于排序的字段列名</param>
        /// <param name="_tipCN">作为XSI.TreeRow中tip字段接受表的备注信息字段列名</param>
        /// <param name="_typeCN">作为XSI.TreeRow中type字段接受字段值,用于表示树中节点的类型 为1时树中表示目录节点,为2时表示父节点字段为-1的关键字字段不为-1的节点显示时通过Treeview.FormatTreeRow格式化输出显示</param>
        /// <param name="_folderCN">为父字段为-1时其下子记录的父节点字段值。例如：期次为父字段值为-1为其子记录字段folder从billno经对应表找到名称 xsi.treerow.folder用于访问</param>
        /// <param name="_checkCN">用于标记Tree是否被check的列名，缺省为空则读的是rid，对应XSI.TreeRow.StatusCheck</param>
        /// <param name="_iconExpandedCN">关键字段所代表节点的展开时的图标名称(+与图标之间有、文件类型的图标样式)列名, 作为XSI.TreeRow中的iconExpanded使用</param>
        /// <param name="_iconCollapsedCN">关键字段所代表节点的收缩时的图标名称(+与图标之间有、文件类型的图标样式)列名, 作为XSI.TreeRow中的iconCollapsed使用</param>
        /// <param name="_statusCN">关键字段结点的状态信息(如是否被check)的列名, 作为XSI.TreeRow中的Status使用</param>
        /// <param name="_refreshWhere">删除关系(父节点不为-1)的SQL条件表达式,如 "where rid not in (select tpi_tbManageInterface_pk_rid from tpi_tbManageInterfaceName)"</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>DataRow类型的数据行</returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // Widest tree-insert form: every argument comes from the caller, and "SELECT
            // @@IDENTITY" is the fixed last argument.
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加无父结点特征的树形记录(即无parentCN字段)并返回自动递增的主键, 此记录会被添加到表的根节点
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>  
        /// <typeparam name="S">表实体类型</typeparam>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_primaryCN">关键字字段列名</param>
        /// <param name="_textCN">关键字字段对应的名称型字段列名, 作为XSI.TreeRow中的text使用</param>
        /// <param name="_sortCN">用于排序的字段列名</param>
        /// <param name="_tipCN">作为XSI.TreeRow中tip字段接受表的备注信息字段列名</param>
        /// <param name="_typeCN">作为XSI.TreeRow中type字段接受字段值,用于表示树中节点的类型 为1时树中表示目录节点,为2时表示父节点字段为-1的关键字字段不为-1的节点显示时通过Treeview.FormatTreeRow格式化输出显示</param>
        /// <param name="_refreshWhere">删除关系(父节点不为-1)的SQL条件表达式,如 "where rid not in (select tpi_tbManageInterface_pk_rid from tpi_tbManageInterfaceName)"</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>DataRow类型的数据行</returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // Forwards to the inherited InsertTreeRowNoParent, which has no parent-column slot;
            // the five optional tree column names are null.
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加无父结点特征的树形记录(即无parentCN字段)并返回自动递增的主键, 此记录会被添加到表的根节点
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>  
        /// <typeparam name="S">表实体类型</typeparam>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldList">字段别名列表, 以逗号分隔, 如: col1 as alias1, col2 as alias2</param>
        /// <param name="_primaryCN">关键字字段列名</param>
        /// <param name="_textCN">关键字字段对应的名称型字段列名, 作为XSI.TreeRow中的text使用</param>
        /// <param name="_sortCN">用于排序的字段列名</param>
        /// <param name="_tipCN">作为XSI.TreeRow中tip字段接受表的备注信息字段列名</param>
        /// <param name="_typeCN">作为XSI.TreeRow中type字段接受字段值,用于表示树中节点的类型 为1时树中表示目录节点,为2时表示父节点字段为-1的关键字字段不为-1的节点显示时通过Treeview.FormatTreeRow格式化输出显示</param>
        /// <param name="_refreshWhere">删除关系(父节点不为-1)的SQL条件表达式,如 "where rid not in (select tpi_tbManageInterface_pk_rid from tpi_tbManageInterfaceName)"</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>DataRow类型的数据行</returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // No-parent form with the caller's alias list.
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 添加无父结点特征的树形记录(即无parentCN字段)并返回自动递增的主键, 此记录会被添加到表的根节点
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>  
        /// <typeparam name="S">表实体类型</typeparam>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_primaryCN">关键字字段列名</param>
        /// <param name="_textCN">关键字字段对应的名称型字段列名, 作为XSI.TreeRow中的text使用</param>
        /// <param name="_sortCN">用于排序的字段列名</param>
        /// <param name="_tipCN">作为XSI.TreeRow中tip字段接受表的备注信息字段列名</param>
        /// <param name="_typeCN">作为XSI.TreeRow中type字段接受字段值,用于表示树中节点的类型 为1时树中表示目录节点,为2时表示父节点字段为-1的关键字字段不为-1的节点显示时通过Treeview.FormatTreeRow格式化输出显示</param>
        /// <param name="_folderCN">为父字段为-1时其下子记录的父节点字段值。例如：期次为父字段值为-1为其子记录字段folder从billno经对应表找到名称 xsi.treerow.folder用于访问</param>
        /// <param name="_checkCN">用于标记Tree是否被check的列名，缺省为空则读的是rid，对应XSI.TreeRow.StatusCheck</param>
        /// <param name="_iconExpandedCN">关键字段所代表节点的展开时的图标名称(+与图标之间有、文件类型的图标样式)列名, 作为XSI.TreeRow中的iconExpanded使用</param>
        /// <param name="_iconCollapsedCN">关键字段所代表节点的收缩时的图标名称(+与图标之间有、文件类型的图标样式)列名, 作为XSI.TreeRow中的iconCollapsed使用</param>
        /// <param name="_statusCN">关键字段结点的状态信息(如是否被check)的列名, 作为XSI.TreeRow中的Status使用</param>
        /// <param name="_refreshWhere">删除关系(父节点不为-1)的SQL条件表达式,如 "where rid not in (select tpi_tbManageInterface_pk_rid from tpi_tbManageInterfaceName)"</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>DataRow类型的数据行</returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // No-parent form that passes all optional tree column names, with a null alias list.
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }


        /// <summary>
        /// 添加无父结点特征的树形记录(即无parentCN字段)并返回自动递增的主键, 此记录会被添加到表的根节点
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>  
        /// <typeparam name="S">表实体类型</typeparam>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldList">字段别名列表, 以逗号分隔, 如: col1 as alias1, col2 as alias2</param>
        /// <param name="_primaryCN">关键字字段列名</param>
        /// <param name="_textCN">关键字字段对应的名称型字段列名, 作为XSI.TreeRow中的text使用</param>
        /// <param name="_sortCN">用于排序的字段列名</param>
        /// <param name="_tipCN">作为XSI.TreeRow中tip字段接受表的备注信息字段列名</param>
        /// <param name="_typeCN">作为XSI.TreeRow中type字段接受字段值,用于表示树中节点的类型 为1时树中表示目录节点,为2时表示父节点字段为-1的关键字字段不为-1的节点显示时通过Treeview.FormatTreeRow格式化输出显示</param>
        /// <param name="_folderCN">为父字段为-1时其下子记录的父节点字段值。例如：期次为父字段值为-1为其子记录字段folder从billno经对应表找到名称 xsi.treerow.folder用于访问</param>
        /// <param name="_checkCN">用于标记Tree是否被check的列名，缺省为空则读的是rid，对应XSI.TreeRow.StatusCheck</param>
        /// <param name="_iconExpandedCN">关键字段所代表节点的展开时的图标名称(+与图标之间有、文件类型的图标样式)列名, 作为XSI.TreeRow中的iconExpanded使用</param>
        /// <param name="_iconCollapsedCN">关键字段所代表节点的收缩时的图标名称(+与图标之间有、文件类型的图标样式)列名, 作为XSI.TreeRow中的iconCollapsed使用</param>
        /// <param name="_statusCN">关键字段结点的状态信息(如是否被check)的列名, 作为XSI.TreeRow中的Status使用</param>
        /// <param name="_refreshWhere">删除关系(父节点不为-1)的SQL条件表达式,如 "where rid not in (select tpi_tbManageInterface_pk_rid from tpi_tbManageInterfaceName)"</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns>DataRow类型的数据行</returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // Widest no-parent form; only the appended "SELECT @@IDENTITY" is fixed.
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        public static SQLData InsertBatch(DataTable _dt, SQLiteConnection _conn, bool _isGetResult)
        {
            // Connection-based batch insert with no alias list and no appended command; whether
            // the protected InsertBatch returns rows depends only on _isGetResult.
            return InsertBatch(_dt, null, _conn, null, null, _isGetResult);
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, SQLiteConnection _conn, bool _isGetResult)
        {
            // Passing "SELECT @@IDENTITY" means InsertBatch appends that statement instead of its
            // "select * from @table" follow-up, even when _isGetResult is true.
            return InsertBatch(_dt, null, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, SQLiteConnection _conn, bool _isGetResult)
        {
            // Batch insert with an alias list; each entry's last word must name a column in the
            // table structure.
            return InsertBatch(_dt, _asFieldsList, _conn, null, null, _isGetResult);
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, SQLiteConnection _conn, bool _isGetResult)
        {
            // Alias-list batch insert that appends "SELECT @@IDENTITY".
            return InsertBatch(_dt, _asFieldsList, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        public static SQLData InsertBatch(DataTable _dt, SQLiteTransaction _trans, bool _isGetResult)
        {
            // Transaction-based batch insert; with a null connection, InsertBatch opens and closes
            // nothing.
            return InsertBatch(_dt, null, null, _trans, null, _isGetResult);
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, SQLiteTransaction _trans, bool _isGetResult)
        {
            // Transaction-based batch insert with "SELECT @@IDENTITY" appended.
            return InsertBatch(_dt, null, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, SQLiteTransaction _trans, bool _isGetResult)
        {
            // Transaction-based batch insert with an alias list.
            return InsertBatch(_dt, _asFieldsList, null, _trans, null, _isGetResult);
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, SQLiteTransaction _trans, bool _isGetResult)
        {
            // Transaction-based batch insert with an alias list and "SELECT @@IDENTITY" appended.
            return InsertBatch(_dt, _asFieldsList, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }

        #endregion

        #region GetSequence
        /// <summary>
        /// 返回插入批数据后数据中主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_tbName">表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>    
        public static long GetSequence(string _tbName, SQLiteConnection _conn)
        {
            // Asks for a count of 1, the single-value case of the private GetSequence.
            return GetSequence(_tbName, 1, _conn, null);
        }

        /// <summary>
        /// 返回插入批数据后数据中主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_tbName">表名</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns></returns>    
        public static long GetSequence(string _tbName, SQLiteTransaction _trans)
        {
            // Single-value request on a transaction; the private GetSequence takes the connection
            // from the transaction.
            return GetSequence(_tbName, 1, null, _trans);
        }

        /// <summary>
        /// 返回插入批数据后数据中主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_tbName">表名</param>
        /// <param name="_count">条数</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns></returns>    
        public static long GetSequence(string _tbName, int _count, SQLiteConnection _conn)
        {
            // Caller-chosen count on a connection.
            return GetSequence(_tbName, _count, _conn, null);
        }

        /// <summary>
        /// 返回插入批数据后数据中主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_tbName">表名</param>
        /// <param name="_count">条数</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns></returns>    
        public static long GetSequence(string _tbName, int _count, SQLiteTransaction _trans)
        {
            // Caller-chosen count on a transaction.
            return GetSequence(_tbName, _count, null, _trans);
        }
        #endregion

        #region KillConnections
        /// <summary>
        /// 杀死指定数据库以外的其他程序
        /// </summary>
        /// <param name="_serverName">服务器名</param>
        /// <param name="_loginName">登录名</param>
        /// <param name="_password">登录密码</param>
        /// <param name="_databaseName">数据库名称</param>
        public static void KillConnections(string _serverName, string _loginName, string _password, string _databaseName)
        {
            // The connection string names "master" as Initial Catalog, whatever _databaseName is;
            // the target database only reaches the server later as the @dbname parameter.
            SQLiteConnection _conn = new SQLiteConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                                                        _serverName, "master", _loginName, _password));
            try
            {
                _conn.Open();
                // Counts sysobjects rows for a procedure named customer_stopConnections, to decide
                // whether it must be created first.
                object _temCount = Select("SELECT count(*) FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[customer_stopConnections]') and OBJECTPROPERTY(id, N'IsProcedure') = 1", _conn, true).Value;
                // Treats DBNull, null or a count of zero or less as "procedure absent"; a
                // non-numeric value would make int.Parse throw, and that exception is rethrown
                // below.
                if (_temCount == DBNull.Value || _temCount == null || int.Parse(_temCount.ToString()) <= 0)
                {
                    // Creates the procedure from m_killConnSQL only when it is absent, so later
                    // calls reuse it instead of re-creating it.
                    Execute(m_killConnSQL, _conn);
                }
                List<DbParameter> _parameters = new List<DbParameter>();
                _parameters.Add(new SQLiteParameter("@dbname", _databaseName));
                // Runs the procedure with the database name as a bound parameter, so _databaseName
                // is not spliced into the command text.
                Execute("exec customer_stopConnections @dbname", _parameters, _conn);
            }
            catch (Exception _ex)
            {
                // Rethrows the caught exception; the finally block still runs and closes the
                // connection.
                throw _ex;
            }
            finally
            {
                // Closes only if Open, which also covers an Open() call that failed and left the
                // connection closed.
                if (_conn.State == ConnectionState.Open)
                {
                    _conn.Close();
                }
            }
        }

        /// <summary>
        /// 获取指定数据库被连接的其他程序次数
        /// </summary>
        /// <param name="_serverName">服务器名</param>
        /// <param name="_loginName">登录名</param>
        /// <param name="_password">登录密码</param>
        /// <param name="_databaseName">数据库名称</param>
        /// <returns>被连接次数</returns>
        public static int GetCountForConnectioned(string _serverName, string _loginName, string _password, string _databaseName)
        {
            // Opens a separate connection to "master" with the given credentials; the caller's own
            // connections are not touched.
            SQLiteConnection _conn = new SQLiteConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                                                        _serverName, "master", _loginName, _password));
            try
            {
                _conn.Open();
                List<DbParameter> _parameters = new List<DbParameter>();
                _parameters.Add(new SQLiteParameter("@dbname", _databaseName));
                // Runs m_connectionedProcessSQL with @dbname bound and parses the scalar's text as
                // an int; the connection is closed in finally after the return value has been
                // computed.
                return int.Parse(Select(m_connectionedProcessSQL, _parameters, _conn).Value.ToString());
            }
            catch (Exception _ex)
            {
                // Rethrows so the caller sees the original failure after the finally closes the
                // connection.
                throw _ex;
            }
            finally
            {
                if (_conn.State == ConnectionState.Open)
                {
                    _conn.Close();
                }
            }
        }
        #endregion

        #region CreateConnection
        /// <summary>
        /// 测试连接数据库
        /// </summary>
        /// <param name="_str">连接字符串</param>
        /// <returns>连接结果</returns>
        public static string TestConnection(string _str)
        {
            // Forwards with the fixed label "sqlServer" as the second argument of the inherited
            // TestConnection.
            return TestConnection(_str, "sqlServer");
        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="_tableName">表名</param>
        /// <param name="_conn">连接</param>
        /// <returns>是否存在</returns>
        public static bool IsExistTable(string _tableName, SQLiteConnection _conn)
        {
            List<DbParameter> _parameters = new List<DbParameter>();
            _parameters.Add(new SQLiteParameter("@tableName", _tableName));
            // Matches on TABLE_NAME alone, so a table of that name in any schema makes the result
            // true.
            object _temTN = Select("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tableName", _parameters, _conn).Value;
            // Both a null Value and a Value whose text is empty count as "not found", so no
            // matching row gives false.
            if (_temTN == null || _temTN.ToString() == "")
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 注册数据库为CLR类型
        /// </summary>
        /// <param name="_trans">数据库事务</param>
        public static void RegisterTableTypes(SQLiteTransaction _trans)
        {
            // Wraps the whole drop-and-recreate sequence; an exception at any step stops the
            // remaining steps and is rethrown, leaving the outcome to the caller's transaction.
            try
            {
                //取得数据库中的所有用户表
                DataTable _dtTables = ComEntitySQL.Select("select [TABLE_SCHEMA]+'.' + [TABLE_Name] as tableName,[TABLE_SCHEMA] as [schema], [TABLE_Name] as tableShortName from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _trans).Table;
                // Placeholder {0} receives the schema-qualified table name, such as "dbo.orders";
                // the query returns each column's name, type name, stored length, precision and
                // scale.
                string _sqlForCols = @"select a.name, b.name as type, a.length, a.prec, a.scale from syscolumns a
left join systypes b on a.xusertype=b.xusertype 
where id=object_id('{0}')";
                string _sqlForCreate = @"CREATE TYPE {2} AS TABLE({3})";

                //先删除表类型
                foreach (DataRow _driType in Select("SELECT b.name as schemaName,a.name FROM sys.table_types a left join sys.schemas b on a.schema_id=b.schema_id", _trans).Table.Rows)
                {
                    // Drops every existing table type first, so the CREATE TYPE statements below
                    // do not collide with types of the same name.
                    Execute(string.Format("DROP TYPE {0}.{1}", _driType["schemaName"].ToString(), _driType["name"].ToString()), _trans);
                }

                //重新注册定义类型
                foreach (DataRow _driRow in _dtTables.Rows)
                {
                    // Reads the column list of one table within the same transaction.
                    DataTable _dtCols = Select(string.Format(_sqlForCols, _driRow["tableName"].ToString()), _trans).Table;
                    StringBuilder _tbAs = new StringBuilder();
                    foreach (DataRow _driCol in _dtCols.Rows)
                    {
                        string _colName = _driCol["name"].ToString();
                        string _colType = _driCol["type"].ToString();
                        // Length is kept only for type names containing "char" or "binary"; for
                        // every other type it starts as "", so no length is emitted.
                        string _colLength = (_colType.IndexOf("char") >= 0 || _colType.IndexOf("binary") >= 0) ? _driCol["length"].ToString() : "";
                        string _colPrec = _driCol["prec"].ToString();
                        string _colScale = _driCol["scale"].ToString();
                        // Type names beginning with "n" have their length halved, for example an
                        // nvarchar with a stored length of 100 becomes 50; -1 and "" are excluded,
                        // so "numeric", whose length is already "", is not halved.
                        if (_colType.Substring(0, 1) == "n" && _colLength != "-1" && _colLength != "")
                        {
                            _colLength = Convert.ToString(int.Parse(_colLength) / 2);
                        }
                        // A stored length of -1 becomes "max", giving for example varchar(max);
                        // the halving step above skipped -1 for this reason.
                        if (_colLength == "-1")
                        {
                            _colLength = "max";
                        }
                        // Wraps any non-empty length in parentheses, such as "(50)" or "(max)".
                        if (_colLength != "")
                        {
                            _colLength = "(" + _colLength + ")";
                        }

                        // Decimal columns take precision and scale instead of a length; their
                        // length is "", so a column with precision 18 and scale 2 yields ",[col]
                        // decimal  (18,2)".
                        if (_colType == "decimal")
                        {
                            _tbAs.AppendFormat(",[{0}] {1} {2} ({3},{4})\r\n", _colName, _colType, _colLength, _colPrec, _colScale);
                        }
                        else
                        {
                            // Every entry starts with a comma, and the whole list is trimmed once
                            // after the loop.
                            _tbAs.AppendFormat(",[{0}] {1} {2}\r\n", _colName, _colType, _colLength);
                        }
                    }

                    // Substring(1) removes the leading comma; a table with no columns leaves an
                    // empty string, and Substring(1) then throws ArgumentOutOfRangeException.
                    string _colAsList = _tbAs.ToString().Substring(1);
                    string _schemaName = _driRow["schema"].ToString();
                    string _tbShortName = _driRow["tableShortName"].ToString();
                    string _tbName = _driRow["tableName"].ToString();
                    //创建定义数据类型
                    Execute(string.Format(_sqlForCreate, _tbShortName, _schemaName, _tbName, _colAsList), _trans);
                }
            }
            catch (Exception _ex)
            {
                // Rethrows after any failed select, drop or create.
                throw _ex;
            }
        }

        /// <summary>
        /// 取得数据库中的所有用户表
        /// </summary>
        /// <param name="_conn"></param>
        /// <returns></returns>
        public static DataTable GetTables(SQLiteConnection _conn)
        {
            // _isForOpen becomes false only when this method opened the connection itself, and
            // only then does the finally block close it.
            bool _isForOpen = true;
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                _isForOpen = false;
            }

            DataTable _dtTables;
            try
            {
                // Calls Select on ComEntitySQL, not the inherited Select of this class; the result
                // has a Schema column and a schema-qualified TableName column, sorted by schema
                // and then name.
                _dtTables = ComEntitySQL.Select(@"select [TABLE_SCHEMA] as [Schema], [TABLE_SCHEMA]+'.' + [TABLE_Name] as TableName
from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _conn).Table;
            }
            finally
            {
                // A connection the caller passed in open stays open after the query.
                if (_isForOpen == false)
                {
                    _conn.Close();
                }
            }

            return _dtTables;
        }
        #endregion

        #region colse method
        /// <summary>
        /// Shared by every public SelectPage overload. It opens a closed connection only when one
        /// is given, so with a null connection the query runs on the transaction alone.
        /// </summary>
        private static PaginationData SelectPage(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbConnection _conn, DbTransaction _trans, List<DbParameter> _parameters)
        {
            bool _isForOpen = true;
            if (_conn != null)
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    _isForOpen = false;
                }
            }
            // RecNum is preset to 0 and stays 0 when the caller did not ask for a row count.
            PaginationData _pdResult = new PaginationData();
            _pdResult.PageIndex = _startPageIndex;
            _pdResult.PageSize = _pageSize;
            _pdResult.RecNum = 0;

            try
            {
                // Uses a zero-based page index: page 2 with a page size of 20 appends " limit 20
                // offset 40", which returns rows 41 to 60. The clause is appended as-is, so
                // _sqlStr must not already end in a LIMIT, and any ORDER BY it has applies before
                // the cut. The offset is computed in int arithmetic, so in an unchecked context
                // very large values wrap.
                SQLData _sdSelectedData = Select(_sqlStr + string.Format(" limit {0} offset {1}", _pageSize, _startPageIndex * _pageSize), _parameters, _conn, _trans, _fillTableName, false);
                _pdResult.Table = _sdSelectedData.Table;

                if (_isGetRows == true)
                {
                    // Counts using the original, unpaged query and the same parameters, so the
                    // total covers every page, not just this one.
                    _pdResult.RecNum = GetRecNum(_sqlStr, _parameters, _conn, _trans);
                }
            }
            finally
            {
                // Closes only a connection this method opened; a caller's open connection stays
                // open.
                if (_conn != null && _isForOpen == false)
                {
                    _conn.Close();
                }
            }

            return _pdResult;
        }

        /// <summary>
        /// 返回插入批数据后数据中主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_tbName">表名</param>
        /// <param name="_count">条数</param>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <returns></returns>  
        private static long GetSequence(string _tbName, int _count, DbConnection _conn, DbTransaction _trans)
        {
            // With no connection given, the transaction's connection is used; if both are null,
            // the access to _trans.Connection throws NullReferenceException.
            if (_conn == null)
            {
                _conn = _trans.Connection;
            }
            // A bare name gets the "dbo." prefix, so "orders" becomes "dbo.orders", while
            // "sales.orders" is passed unchanged.
            if (_tbName.IndexOf(".") < 0)
            {
                _tbName = "dbo." + _tbName;
            }
            // The procedure name and its two parameter placeholders form the command text;
            // CreateCommand is given it as is, with no stored-procedure command type set here.
            string _sqlStr = "GetSequence @tbName,@count";
            DbCommand _cmd = CreateCommand(_sqlStr, _conn, _trans);
            // Parameters are made by the command itself, so their concrete type matches the
            // connection's provider.
            DbParameter _pTbName = _cmd.CreateParameter();
            _pTbName.ParameterName = "@tbName";
            _pTbName.Value = _tbName;
            _cmd.Parameters.Add(_pTbName);
            DbParameter _pCount = _cmd.CreateParameter();
            _pCount.ParameterName = "@count";
            _pCount.Value = _count;
            _cmd.Parameters.Add(_pCount);

            bool _isForOpen = true;
            long _lResultValue = 0;
            try
            {
                // Opens only a closed connection, and records that fact so that only this method's
                // own open is undone.
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    _isForOpen = false;
                }
                // The scalar result is converted through its text to long; a null result makes
                // ToString throw, and the catch below wraps that exception.
                _lResultValue = long.Parse(_cmd.ExecuteScalar().ToString());
            }
            catch (Exception _ex)
            {
                // Replaces the exception with one built from m_errMessage, holding the method
                // name, the command text and the original message; the original exception is not
                // attached.
                throw new Exception(string.Format(m_errMessage, "GetSequence()", _sqlStr, _ex.Message));
            }
            finally
            {
                if (_isForOpen == false)
                {
                    _conn.Close();
                }
            }
            return _lResultValue;
        }

        /// <summary>
        /// 向数据库表中插入一批数据
        /// </summary>
        /// <param name="_dt">DataTable类型数据</param>
        /// <param name="_asFieldList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库链接中的事务</param>
        /// <param name="_isGetResult">是否需要返回结果</param>
        /// <returns></returns>
        protected static SQLData InsertBatch(DataTable _dtSrc, string _asFieldList, DbConnection _conn, DbTransaction _trans, string _appendCommand, bool _isGetResult)
        {
            // ConvertTableToAsList yields a comma-separated list of "column" or "column as alias"
            // entries, split here into one entry per field.
            string[] _fieldList = ConvertTableToAsList(_dtSrc, _asFieldList).Split(',');

            DataTable _dtTem;
            if (_trans == null)
            {
                // With no transaction, the table structure is read on the connection; otherwise it
                // is read on the transaction.
                _dtTem = GetTableStruct(_dtSrc.TableName, _conn);
            }
            else
            {
                _dtTem = GetTableStruct(_dtSrc.TableName, _trans);
            }
            // Lookup by column name in a DataColumnCollection ignores case, so assigning the
            // structure's name renames the source column to the table's exact spelling, for
            // example "userid" becomes "UserID".
            foreach (DataColumn _cell in _dtTem.Columns)
            {
                if (_dtSrc.Columns.Contains(_cell.ColumnName))
                {
                    _dtSrc.Columns[_cell.ColumnName].ColumnName = _cell.ColumnName;
                }
            }

            // Merge adds any structure column that the source lacks, using the default
            // missing-schema action, so the structured parameter carries the table's full column
            // set.
            _dtSrc.Merge(_dtTem);

            //生成参数语句
            StringBuilder _sbInsertFieldList = new StringBuilder("");
            for (int _driFieldIndex = 0; _driFieldIndex < _fieldList.Length; _driFieldIndex++)
            {
                // Splits each entry on single spaces: "col as alias" gives name "col" and alias
                // "alias", and a plain "col" gives "col" for both. Doubled spaces only add empty
                // middle tokens, so the first and last tokens are still correct.
                string[] _tem = _fieldList[_driFieldIndex].Trim().Split(' ');
                string _fieldName = _tem[0].Trim();
                string _asName = _tem[_tem.Length - 1]; //可能存在这样的情况：字段名中多空格,如:字段名 as paStr2.分离后长度大于2


                // The alias must name a column of the structure table; if it does not,
                // Columns[_asName] returns null and the AutoIncrement check throws. Auto-increment
                // columns are left out so their values are generated on insert.
                if (_dtTem.Columns[_asName].AutoIncrement == false)
                {
                    _sbInsertFieldList = _sbInsertFieldList.Append(",[" + _fieldName + "]");//创建INSERT语句的_fieldList
                }
            }

            // Takes the text after the first dot as the table-variable name: "dbo.orders" gives
            // "orders", and a name with no dot is kept whole, because IndexOf returns -1 and -1 +
            // 1 is 0.
            string _tVarName = _dtTem.TableName.Substring(_dtTem.TableName.IndexOf(".") + 1);
            // Drops the leading comma; if every field was auto-increment the builder is empty, and
            // Substring(1) throws.
            string _insertFieldList = _sbInsertFieldList.ToString().Substring(1);

            string _sqlSelect = string.Format("SELECT {0} FROM @{1}", _insertFieldList, _tVarName);
            // For table dbo.orders with fields a and b, this produces "INSERT INTO dbo.orders
            // ([a],[b]) SELECT [a],[b] FROM @orders".
            string _sqlInsert = string.Format("INSERT INTO {0} ({1}) {2}", _dtTem.TableName, _insertFieldList, _sqlSelect);
            // An appended command takes priority; only without one does _isGetResult add a select
            // of the whole table variable. The two are never both added.
            if (string.IsNullOrEmpty(_appendCommand) == false)
            {
                _sqlInsert = _sqlInsert + ";" + _appendCommand;
            }
            else if (_isGetResult == true)
            {
                _sqlInsert = _sqlInsert + ";select * from @" + _tVarName;
            }

            List<DbParameter> _parameters = new List<DbParameter>();
            // Sends the entire source DataTable as one structured parameter whose TypeName is the
            // schema-qualified table name, the same name RegisterTableTypes gives the table types
            // it creates.
            SqlParameter _table = new SqlParameter("@" + _tVarName, _dtSrc);
            _table.SqlDbType = SqlDbType.Structured;
            _table.TypeName = _dtTem.TableName;
            _parameters.Add(_table);

            SQLData _objRetrunVal = new SQLData();

            bool _isForOpen = true;
            try
            {
                // A null connection means the transaction's connection is in use; in that case
                // this method neither opens nor closes anything.
                if (_conn != null)
                {
                    if (_conn.State == ConnectionState.Closed)
                    {
                        _conn.Open();
                        _isForOpen = false;
                    }
                }

                if (_trans == null)
                {
                    // With _isGetResult true the statement runs through Select, so the rows of the
                    // follow-up statement come back; otherwise it runs through Execute.
                    if (_isGetResult)
                    {
                        _objRetrunVal = Select(_sqlInsert, _parameters, _conn);
                    }
                    else
                    {
                        _objRetrunVal = Execute(_sqlInsert, _parameters, _conn);
                    }
                }
                else
                {
                    if (_isGetResult)
                    {
                        _objRetrunVal = Select(_sqlInsert, _parameters, _trans);
                    }
                    else
                    {
                        _objRetrunVal = Execute(_sqlInsert, _parameters, _trans);
                    }
                }
            }
            catch (Exception _ex)
            {
                // The wrapped message includes the full INSERT text, so the target table and
                // column list appear in the error.
                throw new Exception(string.Format(m_errMessage, "Insert()", _sqlInsert, _ex.Message));
            }
            finally
            {
                if (_conn != null)
                {
                    if (_isForOpen == false)
                    {
                        _conn.Close();
                    }
                }
                // The structure table is disposed on both the success and the failure path.
                _dtTem.Dispose();
            }
            return _objRetrunVal;
        }

        /// <summary>
        /// 添加记录并返回自动递增的主键
        ///  _row为DataRow类型行数据，此行数据不能为空
        /// </summary>
        /// <param name="_row">DataRow类型数据，此行数据不能为空</param>
        /// <param name="_asFieldsList">表字段列表,形式为“列名 as 别名”</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>存放主键的DataTable类型</returns>
        private static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, SQLiteConnection _conn, SQLiteTransaction _trans)
        {
            // Private four-argument form that takes both a connection and a transaction and always
            // passes "SELECT @@IDENTITY".
            return Insert(_row, _asFieldsList, _conn, _trans, "SELECT @@IDENTITY");
        }

        private static string m_killConnSQL = "create proc customer_stopConnections   \r\n@dbname varchar(200) --要关闭进程的数据库名   \r\nas \r\ndeclare @programName nvarchar(200),   \r\n@spid nvarchar(20)   \r\ndeclare cDblogin cursor for   \r\nselect cast(spid as varchar(20)) AS spid from master..sysprocesses where dbid=db_id(@dbname)   \r\nopen cDblogin  \r\nfetch next from cDblogin into  @spid   \r\nwhile @@fetch_status=0   \r\nbegin      \r\n--防止自己终止自己的进程    \r\n--否则会报错不能用KILL 来终止您自己的进程。     \r\nIF @spid <> @@SPID  \r\n   exec( 'kill   '+@spid)   \r\nfetch next from cDblogin into @spid   \r\nend       \r\nclose cDblogin   \r\ndeallocate cDblogin";
        private static string m_connectionedProcessSQL = "select  COUNT(*) from  master..sysprocesses where spid>50 and db_name(dbid)=@dbname";
    }
        #endregion
}
