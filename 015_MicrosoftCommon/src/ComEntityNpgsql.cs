using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Net.NetworkInformation;

namespace Microsoft.Common
{
    /// <summary>
    ///针对 Npgsql数据库操作类
    /// </summary>
    public class ComEntityNpgsql : ComEntityBase
    {
        #region 构造方法
        /// <summary> 
        /// 构造方法
        /// </summary>
        public ComEntityNpgsql()
        {
        }
        #endregion
        #region 相同的执行方法（Select方法）
        //----------------------------此区域中方法与Sqlserver版的功能代码完全相同-----------------------------------
        #region SQLData Select

        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句(结果为一记录集)</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn)
        {
            return ReadSelect(_sqlStr, null, _conn, null, null);

        }

        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_fillTableName">为Table制定名称</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, string _fillTableName)
        {
            return ReadSelect(_sqlStr, null, _conn, null, _fillTableName);
        }


        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句(结果为一记录集)</param>
        /// <param name="_trans">事务</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, DbTransaction _trans)
        {
            return ReadSelect(_sqlStr, null, null, _trans, null);

        }

        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句</param>
        /// <param name="_trans">事务</param>
        /// <param name="_fillTableName">为Table制定名称</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, DbTransaction _trans, string _fillTableName)
        {
            return ReadSelect(_sqlStr, null, null, _trans, _fillTableName);
        }
        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句(结果为一记录集)</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_trans">事务</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, DbConnection _conn, DbTransaction _trans)
        {
            return ReadSelect(_sqlStr, null, _conn, _trans, null);

        }

        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句(结果为一记录集)</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_trans">事务</param>
        /// <param name="_fillTableName">为Table制定名称</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr,DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            return ReadSelect(_sqlStr, null, _conn, _trans, _fillTableName);
        }

        /// <summary>
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">多记录集查询的SQL语句</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_tableNames">查询的多记录的表名,用','分割</param>
        /// <returns>SQLData</returns>
        public static SQLData SelectTables(string _sqlStr, DbConnection _conn, string _tableNames)
        {
            // The final true is passed through to the inner SelectTables, whose meaning is defined
            // there.
            return SelectTables(_sqlStr, null, _conn, _tableNames, true);

        }

        #region 带参数
        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句(结果为一记录集)</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn)
        {
            return ReadSelect(_sqlStr, _parameters, _conn, null, null);

        }

        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_fillTableName">为Table制定名称</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _fillTableName)
        {
            return ReadSelect(_sqlStr, _parameters, _conn, null, _fillTableName);
        }


        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句(结果为一记录集)</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_trans">事务</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans)
        {
            return ReadSelect(_sqlStr, _parameters, null, _trans, null);

        }

        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_trans">事务</param>
        /// <param name="_fillTableName">为Table制定名称</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbTransaction _trans, string _fillTableName)
        {
            return ReadSelect(_sqlStr, _parameters, null, _trans, _fillTableName);
        }
        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句(结果为一记录集)</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_trans">事务</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            return ReadSelect(_sqlStr, _parameters, _conn, _trans, null);

        }

        /// <summary> 
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">任意字段的 SELECT 语句(结果为一记录集)</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_trans">事务</param>
        /// <param name="_fillTableName">为Table制定名称</param>
        /// <returns>SQLData</returns>
        public static SQLData Select(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans, string _fillTableName)
        {
            return ReadSelect(_sqlStr, _parameters, _conn, _trans, _fillTableName);
        }

        /// <summary>
        /// 返回数据集
        /// </summary>
        /// <param name="_sqlStr">多记录集查询的SQL语句</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_tableNames">查询的多记录的表名,用','分割</param>
        /// <returns>SQLData</returns>
        public static SQLData SelectTables(string _sqlStr, List<DbParameter> _parameters, DbConnection _conn, string _tableNames)
        {
            return SelectTables(_sqlStr, _parameters, _conn, _tableNames, true);

        }
        #endregion

        #endregion

        #region 查询分页exec _sp _sqlStr, _startPageIndex, _pageSize, _getRows{output}
        /// <summary> 
        /// 查询分页
        /// </summary>
        /// <param name="_sqlStr">字段名表,包括排序语句</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_startPageIndex">从第几页开始</param>
        /// <param name="_pageSize">每页几条记录</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>PaginationData</returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, DbConnection _conn)
        {
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _parameters);
        }
        /// <summary> 
        /// 查询分页
        /// </summary>
        /// <param name="_sqlStr">字段名表,包括排序语句</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_startPageIndex">从第几页开始</param>
        /// <param name="_pageSize">每页几条记录</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_trans">事务</param>
        /// <returns>PaginationData</returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, DbTransaction _trans)
        {
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _parameters);
        }
        /// <summary> 
        /// 查询分页
        /// </summary>
        /// <param name="_sqlStr">字段名表,包括排序语句</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_startPageIndex">从第几页开始</param>
        /// <param name="_pageSize">每页几条记录</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_fillTableName">为Table制定名称</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>PaginationData</returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbConnection _conn)
        {
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _parameters);
        }

        /// <summary> 
        /// 查询分页
        /// </summary>
        /// <param name="_sqlStr">字段名表,包括排序语句</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_startPageIndex">从第几页开始</param>
        /// <param name="_pageSize">每页几条记录</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_fillTableName">为Table制定名称</param>
        /// <param name="_trans">事务</param>
        /// <returns>PaginationData</returns>
        public static PaginationData SelectPage(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbTransaction _trans)
        {
            return SelectPage(_sqlStr, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _parameters);
        }
        #endregion
        #region 插入
        #region Insert 插入行
        /// <summary> 
        /// 插入行
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>SQLData</returns>
        public static SQLData Insert(DataRow _row, Npgsql.NpgsqlConnection _conn)
        {
            return Insert(_row, null, _conn, null, null);
        }
        /// <summary> 
        /// 插入行(返回IDENTITY)
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertWithIdentity(DataRow _row, Npgsql.NpgsqlConnection _conn)
        {
            // The append command is added after the insert as a second statement, and its result
            // becomes the returned value.
            return Insert(_row, null, _conn, null, "SELECT @@IDENTITY");
        }
        /// <summary> 
        /// 插入行(自定义列插入)
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>SQLData</returns>
        public static SQLData Insert(DataRow _row, string _asFieldsList, Npgsql.NpgsqlConnection _conn)
        {
            return Insert(_row, _asFieldsList, _conn, null, null);
        }
        /// <summary> 
        /// 插入行(自定义列插入)(返回IDENTITY)
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, Npgsql.NpgsqlConnection _conn)
        {
            return Insert(_row, _asFieldsList, _conn, null, "SELECT @@IDENTITY");
        }

        /// <summary> 
        /// 插入行
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_trans">事务</param>
        /// <returns>SQLData</returns>
        public static SQLData Insert(DataRow _row, Npgsql.NpgsqlTransaction _trans)
        {
            return Insert(_row, null, null, _trans, null);
        }
        /// <summary> 
        /// 插入行（返回IDENTITY）
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_trans">事务</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertWithIdentity(DataRow _row, Npgsql.NpgsqlTransaction _trans)
        {
            return Insert(_row, null, null, _trans, "SELECT @@IDENTITY");
        }
        /// <summary> 
        /// 插入行(自定义列插入)
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明:Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_trans">事务</param>
        /// <returns>SQLData</returns>
        public static SQLData Insert(DataRow _row, string _asFieldsList, Npgsql.NpgsqlTransaction _trans)
        {
            return Insert(_row, _asFieldsList, null, _trans, null);
        }
        /// <summary> 
        /// 插入行(自定义列插入)（返回IDENTITY）
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明:Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_trans">事务</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, Npgsql.NpgsqlTransaction _trans)
        {
            return Insert(_row, _asFieldsList, null, _trans, "SELECT @@IDENTITY");
        }
        #endregion 
        //---------------------------------------------设置树结构下面的代码-------------------------
        #region InsertTreeRowWithIdentity(带主键标识返回)
        #region where
        #region 包含父节点组——SQLserver版和npgsql版完全相同
        /// <summary> 
        /// 插入行（包括树形结构的层次码、树形结构编码、级次、父编码）
        /// </summary>
        /// <param name="_row">需要插入的行</param>
        /// <param name="_primaryCN">主键列名</param>
        /// <param name="_textCN">文本列名</param>
        /// <param name="_parentCN">父对象列名</param>
        /// <param name="_sortCN">排序列名</param>
        /// <param name="_tipCN">提示列名</param>
        /// <param name="_typeCN">列表类型列名</param>
        /// <param name="_refreshWhere">点击此节点需要刷新的节点编码where条件SQL</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            // All optional tree column names are null in this overload, and the append command
            // returns the new key.
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }

        /// <summary> 
        /// 插入行（包括树形结构的层次码、树形结构编码、级次、父编码）(自定义列插入)
        /// </summary>
        /// <param name="_row">需要插入的行</param>
        /// <param name="_asFieldList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列,
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明:Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_primaryCN">主键列名</param>
        /// <param name="_textCN">文本列名</param>
        /// <param name="_parentCN">父对象列名</param>
        /// <param name="_sortCN">排序列名</param>
        /// <param name="_tipCN">提示列名</param>
        /// <param name="_typeCN">列表类型列名</param>
        /// <param name="_refreshWhere">点击此节点需要刷新的节点编码where条件SQL</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary> 
        /// 插入行（包括树形结构的层次码、树形结构编码、级次、父编码） 
        /// </summary>
        /// <param name="_row">需要插入的行</param>
        /// <param name="_primaryCN">主键列名</param>
        /// <param name="_textCN">文本列名</param>
        /// <param name="_parentCN">父对象列名</param>
        /// <param name="_sortCN">排序列名</param>
        /// <param name="_tipCN">提示列名</param>
        /// <param name="_typeCN">列表类型列名</param>
        /// <param name="_folderCN">是否是文件夹列名</param>
        /// <param name="_checkCN">是否被选择列名</param>
        /// <param name="_iconExpandedCN">展开时图标列名</param>
        /// <param name="_iconCollapsedCN">关闭时图标列名</param>
        /// <param name="_statusCN">当前记录状态列名</param>
        /// <param name="_refreshWhere">点击此节点需要刷新的节点编码where条件SQL</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            return InsertTreeRow<S>(_row, null, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary> 
        /// 插入行（包括树形结构的层次码、树形结构编码、级次、父编码） 
        /// </summary>
        /// <param name="_row">需要插入的行</param>
        /// <param name="_asFieldList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列,
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明:Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_primaryCN">主键列名</param>
        /// <param name="_textCN">文本列名</param>
        /// <param name="_parentCN">父对象列名</param>
        /// <param name="_sortCN">排序列名</param>
        /// <param name="_tipCN">提示列名</param>
        /// <param name="_typeCN">列表类型列名</param>
        /// <param name="_folderCN">是否是文件夹列名</param>
        /// <param name="_checkCN">是否被选择列名</param>
        /// <param name="_iconExpandedCN">展开时图标列名</param>
        /// <param name="_iconCollapsedCN">关闭时图标列名</param>
        /// <param name="_statusCN">当前记录状态列名</param>
        /// <param name="_refreshWhere">点击此节点需要刷新的节点编码where条件SQL</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentity<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _parentCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            return InsertTreeRow<S>(_row, _asFieldList, _primaryCN, _textCN, _parentCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        #endregion
        #region 不包含父节点组
        /// <summary> 
        /// 插入行（包括树形结构的级次）
        /// </summary>
        /// <param name="_row">需要插入的行</param>
        /// <param name="_primaryCN">主键列名</param>
        /// <param name="_textCN">文本列名</param>
        /// <param name="_sortCN">排序列名</param>
        /// <param name="_tipCN">提示列名</param>
        /// <param name="_typeCN">列表类型列名</param>
        /// <param name="_refreshWhere">点击此节点需要刷新的节点编码where条件SQL</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary> 
        /// 插入行（包括树形结构的级次）(自定义列插入)
        /// </summary>
        /// <param name="_row">需要插入的行</param>
        /// <param name="_asFieldList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列,
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明:Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_primaryCN">主键列名</param>
        /// <param name="_textCN">文本列名</param>
        /// <param name="_sortCN">排序列名</param>
        /// <param name="_tipCN">提示列名</param>
        /// <param name="_typeCN">列表类型列名</param>
        /// <param name="_refreshWhere">点击此节点需要刷新的节点编码where条件SQL</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, null, null, null, null, null, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary> 
        /// 插入行（包括树形结构的级次） 
        /// </summary>
        /// <param name="_row">需要插入的行</param>
        /// <param name="_primaryCN">主键列名</param>
        /// <param name="_textCN">文本列名</param>
        /// <param name="_sortCN">排序列名</param>
        /// <param name="_tipCN">提示列名</param>
        /// <param name="_typeCN">列表类型列名</param>
        /// <param name="_folderCN">是否是文件夹列名</param>
        /// <param name="_checkCN">是否被选择列名</param>
        /// <param name="_iconExpandedCN">展开时图标列名</param>
        /// <param name="_iconCollapsedCN">关闭时图标列名</param>
        /// <param name="_statusCN">当前记录状态列名</param>
        /// <param name="_refreshWhere">点击此节点需要刷新的节点编码where条件SQL</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            return InsertTreeRowNoParent<S>(_row, null, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        /// <summary> 
        /// 插入行（包括树形结构的级次）(自定义列插入)
        /// </summary>
        /// <param name="_row">需要插入的行</param>
        /// <param name="_asFieldList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明:Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_primaryCN">主键列名</param>
        /// <param name="_textCN">文本列名</param>
        /// <param name="_sortCN">排序列名</param>
        /// <param name="_tipCN">提示列名</param>
        /// <param name="_typeCN">列表类型列名</param>
        /// <param name="_folderCN">是否是文件夹列名</param>
        /// <param name="_checkCN">是否被选择列名</param>
        /// <param name="_iconExpandedCN">展开时图标列名</param>
        /// <param name="_iconCollapsedCN">关闭时图标列名</param>
        /// <param name="_statusCN">当前记录状态列名</param>
        /// <param name="_refreshWhere">点击此节点需要刷新的节点编码where条件SQL</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static TreeRowData InsertTreeRowWithIdentityNoParent<S>(DataRow _row, string _asFieldList, string _primaryCN, string _textCN, string _sortCN, string _tipCN, string _typeCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, string _refreshWhere, DbTransaction _trans) where S : class ,new()
        {
            return InsertTreeRowNoParent<S>(_row, _asFieldList, _primaryCN, _textCN, _sortCN, _tipCN, _typeCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _refreshWhere, _trans, "SELECT @@IDENTITY");
        }
        #endregion
        #endregion
        #endregion
        #region InsertBatch 插入数据集
        /// <summary> 
        /// 批量插入数据集
        /// </summary>
        /// <param name="_dt">需要插入的表</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>

        public static SQLData InsertBatch(DataTable _dt, Npgsql.NpgsqlConnection _conn, bool _isGetResult)
        {
            return InsertBatch(_dt, null, _conn, null, null, _isGetResult);
        }
        /// <summary> 
        /// 批量插入数据集(返回IDENTITY)
        /// </summary>
        /// <param name="_dt">需要插入的表</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, Npgsql.NpgsqlConnection _conn, bool _isGetResult)
        {
            return InsertBatch(_dt, null, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }
        /// <summary> 
        /// 批量插入数据集(自定义列插入)
        /// </summary>
        /// <param name="_dt">需要插入的表</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明:Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, Npgsql.NpgsqlConnection _conn, bool _isGetResult)
        {
            return InsertBatch(_dt, _asFieldsList, _conn, null, null, _isGetResult);
        }
        /// <summary> 
        /// 批量插入数据集(自定义列插入)(返回IDENTITY)
        /// </summary>
        /// <param name="_dt">需要插入的表</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明：Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, Npgsql.NpgsqlConnection _conn, bool _isGetResult)
        {
            return InsertBatch(_dt, _asFieldsList, _conn, null, "SELECT @@IDENTITY", _isGetResult);
        }

        /// <summary> 
        /// 批量插入数据集
        /// </summary>
        /// <param name="_dt">需要插入的表</param>
        /// <param name="_trans">事务</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertBatch(DataTable _dt, Npgsql.NpgsqlTransaction _trans, bool _isGetResult)
        {
            return InsertBatch(_dt, null, null, _trans, null, _isGetResult);
        }
        /// <summary> 
        /// 批量插入数据集(返回IDENTITY)
        /// </summary>
        /// <param name="_dt">需要插入的表</param>
        /// <param name="_trans">事务</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, Npgsql.NpgsqlTransaction _trans, bool _isGetResult)
        {
            return InsertBatch(_dt, null, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }
        /// <summary> 
        /// 批量插入数据集(自定义列插入)
        /// </summary>
        /// <param name="_dt">需要插入的表</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明：Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_trans">事务</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertBatch(DataTable _dt, string _asFieldsList, Npgsql.NpgsqlTransaction _trans, bool _isGetResult)
        {
            return InsertBatch(_dt, _asFieldsList, null, _trans, null, _isGetResult);
        }
        /// <summary> 
        /// 批量插入数据集(自定义列插入)(返回IDENTITY)
        /// </summary>
        /// <param name="_dt">需要插入的表</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明：Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_trans">事务</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>
        public static SQLData InsertBatchWithIdentity(DataTable _dt, string _asFieldsList, Npgsql.NpgsqlTransaction _trans, bool _isGetResult)
        {
            return InsertBatch(_dt, _asFieldsList, null, _trans, "SELECT @@IDENTITY", _isGetResult);
        }

        #endregion
        #region GetSequence

        /// <summary> 
        /// 获取dbo.GetSequence返回的序列号（获取下一个上升序列号）
        /// </summary>
        /// <param name="_tbName">dbo.GetSequence序列表的表名</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>long</returns>
        public static long GetSequence(string _tbName, Npgsql.NpgsqlConnection _conn)
        {
            // Without a count, the sequence advances by 1.
            return GetSequence(_tbName, 1, _conn, null);
        }

        /// <summary> 
        /// 获取dbo.GetSequence返回的序列号（获取下一个上升序列号）
        /// </summary>
        /// <param name="_tbName">dbo.GetSequence序列表的表名</param>
        /// <param name="_trans">事务</param>
        /// <returns>long</returns>
        public static long GetSequence(string _tbName, Npgsql.NpgsqlTransaction _trans)
        {
            return GetSequence(_tbName, 1, null, _trans);
        }

        /// <summary> 
        /// 获取dbo.GetSequence返回的序列号（获取下一个上升序列号）
        /// </summary>
        /// <param name="_tbName">dbo.GetSequence序列表的表名</param>
        /// <param name="_count">序列增长数</param>
        /// <param name="_conn">数据连接</param>
        /// <returns>long</returns>
        public static long GetSequence(string _tbName, int _count, Npgsql.NpgsqlConnection _conn)
        {
            return GetSequence(_tbName, _count, _conn, null);
        }

        /// <summary> 
        /// 获取dbo.GetSequence返回的序列号（获取下一个上升序列号）
        /// </summary>
        /// <param name="_tbName">dbo.GetSequence序列表的表名</param>
        /// <param name="_count">序列增长数</param>
        /// <param name="_trans">事务</param>
        /// <returns>long</returns>
        public static long GetSequence(string _tbName, int _count, Npgsql.NpgsqlTransaction _trans)
        {
            return GetSequence(_tbName, _count, null, _trans);
        }
        #endregion


        #endregion
        #endregion

        //以下代码NpgSql版没
        #region Sqlserver版中的功能不需要的执行方法

        #region 已有方法重写杀数据库进程
        #region  KillConnections 强制断开数据库的所有连接

        #region 变量
        //语句太长，不能放在开头
        static string m_killConnSQL = "create proc customer_stopConnections   " + "\n" +
            "@dbname varchar(200) --要关闭进程的数据库名   " + "\n" +
            "as " + "\n" +
            "declare @programName nvarchar(200),   " + "\n" +
            "@spid nvarchar(20)   " + "\n" +
            "declare cDblogin cursor for   " + "\n" +
            "select cast(spid as varchar(20)) AS spid from master..sysprocesses where dbid=db_id(@dbname)   " + "\n" +
            "open cDblogin  " + "\n" +
            "fetch next from cDblogin into  @spid   " + "\n" +
            "while @@fetch_status=0   " + "\n" +
            "begin      " + "\n" +
            "--防止自己终止自己的进程    " + "\n" +
            "--否则会报错不能用KILL 来终止您自己的进程。     " + "\n" +
            "IF @spid <> @@SPID  " + "\n" +
            "   exec( 'kill   '+@spid)   " + "\n" +
            "fetch next from cDblogin into @spid   " + "\n" +
            "end       " + "\n" +
            "close cDblogin   " + "\n" +
            "deallocate cDblogin";
        //检查链接进程数sql
        static string m_connectionedProcessSQL = "select  COUNT(*) from  master..sysprocesses where spid>50 and db_name(dbid)=@dbName";
        #endregion

        /// <summary> 
        /// 强制断开数据的所有连接
        /// </summary>
        /// <param name="_serverName">服务器名</param>
        /// <param name="_loginName">登陆名</param>
        /// <param name="_password">密码</param>
        /// <param name="_databaseName">数据库名</param>
        public static void KillConnections(string _serverName, string _loginName, string _password, string _databaseName)
        {
            // This connects to the "master" catalog, not to the target database, so the
            // server-wide process list can be read there.
            Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", _serverName, "master", _loginName, _password));
            try
            {
                conn.Open();
                object checkResult = Select("SELECT count(*) FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[customer_stopConnections]') and OBJECTPROPERTY(id, N'IsProcedure') = 1", conn, true).Value;
                // The procedure is created only when the check returns null, DBNull or a count of
                // zero or less, so repeated calls reuse it.
                if (checkResult == DBNull.Value || checkResult == null || int.Parse(checkResult.ToString()) <= 0)
                {//已检查存储过程不存在
                    Execute(m_killConnSQL, conn);
                }
                List<DbParameter> killParameters = new List<DbParameter>();
                killParameters.Add(new Npgsql.NpgsqlParameter("@dbname", _databaseName));
                // The database name is passed as a parameter to the stored procedure instead of
                // being concatenated into the text.
                Execute("exec customer_stopConnections @dbname", killParameters, conn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection was created here, so it is always closed here if it is open.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }
        /// <summary> 
        /// 测试数据库连接数量
        /// </summary>
        /// <param name="_serverName">服务器名</param>
        /// <param name="_loginName">登陆名</param>
        /// <param name="_password">密码</param>
        /// <param name="_databaseName">数据库名</param>
        /// <returns></returns>
        public static int GetCountForConnectioned(string _serverName, string _loginName, string _password, string _databaseName)
        {
            // This also connects to "master", where the process list is queried.
            Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", _serverName, "master", _loginName, _password));
            try
            {
                conn.Open();
                DbCommand countCommand = CreateCommand(m_connectionedProcessSQL, conn, null);
                countCommand.Parameters.Add(new Npgsql.NpgsqlParameter("@dbName", _databaseName));
                // A null scalar result fails at ToString.
                return int.Parse(countCommand.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }
        #endregion
        #endregion
        #region TestConnection 测试数据库连接
        /// <summary> 
        /// 测试数据库连接
        /// </summary>
        /// <param name="_str">连接字符串</param>
        /// <returns>string</returns>
        public static string TestConnection(string _str)
        {
            return TestConnection(_str, "sqlServer");
        }
        #endregion
        #region 自定义运用方法
        #region IsExistTable 是否存在表
        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="_tableName">是否存在表</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>存在表返回true,否则返回false</returns>
        public static bool IsExistTable(string _tableName, Npgsql.NpgsqlConnection _conn)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(new Npgsql.NpgsqlParameter("@tableName", _tableName));
            object obj = ComEntityNpgsql.Select("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tableName", parameters, _conn).Value;
            // A null or empty first value means no matching table name was found.
            if (obj == null || obj.ToString() == "")
            {
                return false;
            }
            return true;
        }
        #endregion
        #region RegisterTableTypes 注册所有表类型到Sqlserver
        /// <summary> 
        /// 注册所有表类型到Sqlserver
        /// </summary>
        /// <param name="_trans">事务</param>
        public static void RegisterTableTypes(Npgsql.NpgsqlTransaction _trans)
        {
            try
            {
                DataTable dt = ComEntitySQL.Select("select [TABLE_SCHEMA]+'.' + [TABLE_Name] as tableName,[TABLE_SCHEMA] as [schema], [TABLE_Name] as tableShortName from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _trans).Table;
                string sql = @"select a.name, b.name as type, a.length, a.prec, a.scale from syscolumns a
left join systypes b on a.xusertype=b.xusertype 
where id=object_id('{0}')";
                string createType = @"CREATE TYPE {2} AS TABLE({3})";
                foreach (DataRow item in Select(@"SELECT b.name as schemaName,a.name FROM sys.table_types a left join sys.schemas b on a.schema_id=b.schema_id", _trans).Table.Rows)
                {
                    // Every existing table type is dropped before any are created. If a later step
                    // fails, the types are gone unless the transaction is rolled back.
                    Execute(string.Format("DROP TYPE {0}.{1}", item["schemaName"].ToString(), item["name"].ToString()), _trans);
                }
                foreach (DataRow row in dt.Rows)
                {
                    DataTable dtFields = Select(string.Format(sql, row["tableName"].ToString()), _trans).Table;
                    StringBuilder fieldBuilder = new StringBuilder();
                    foreach (DataRow item in dtFields.Rows)
                    {
                        string fieldName = item["name"].ToString();
                        string fieldType = item["type"].ToString();
                        // A length is kept only for char and binary types. Other types get no size
                        // suffix.
                        string fieldLength = fieldType.IndexOf("char") >= 0 || fieldType.IndexOf("binary") >= 0 ? item["length"].ToString() : "";
                        string fieldPrec = item["prec"].ToString();
                        string fieldScale = item["scale"].ToString();
                        // Types starting with "n" report their length in bytes, so it is halved.
                        // An nvarchar with a length of 100 becomes nvarchar(50).
                        if (fieldType.Substring(0, 1) == "n" && fieldLength != "-1" && fieldLength != "")
                        {
                            fieldLength = Convert.ToString(int.Parse(fieldLength) / 2);
                        }

                        // A length of -1 marks the unlimited form and is written as "max".
                        if (fieldLength == "-1")
                        {
                            fieldLength = "max";
                        }

                        if (fieldLength != "")
                        {
                            fieldLength = "(" + fieldLength + ")";
                        }

                        if (fieldType == "decimal")
                        {
                            // Decimal is written with its precision and scale, for example
                            // "(18,2)".
                            fieldBuilder.AppendFormat(",[{0}] {1} {2} ({3},{4})\r\n", fieldName, fieldType, fieldLength, fieldPrec, fieldScale);
                        }
                        else
                        {
                            fieldBuilder.AppendFormat(",[{0}] {1} {2}\r\n", fieldName, fieldType, fieldLength);
                        }
                    }
                    // Substring(1) removes the leading comma. A table with no columns makes this
                    // throw.
                    string createTable = fieldBuilder.ToString().Substring(1);
                    string schema = row["schema"].ToString();
                    string tableShortName = row["tableShortName"].ToString();
                    string realTableName = row["tableName"].ToString();
                    // The format uses only {2} and {3}, so the type is named after the full
                    // "schema.table" name, which matches the TypeName used by InsertBatch.
                    Execute(string.Format(createType, tableShortName, schema, realTableName, createTable), _trans);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region GetTables 获取数据库中的表
        /// <summary> 
        /// 获取数据库中的表
        /// </summary>
        /// <param name="_conn">数据库连接</param>
        /// <returns>所有表</returns>
        public static DataTable GetTables(Npgsql.NpgsqlConnection _conn)
        {
            // The connection is opened only if it was closed and then restored to that state, also
            // on an exception.
            bool isOpen = true;
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isOpen = false;
            }
            DataTable dt;
            try
            {
                dt = ComEntitySQL.Select(@"select [TABLE_SCHEMA] as [Schema], [TABLE_SCHEMA]+'.' + [TABLE_Name] as TableName
from information_schema.tables order by TABLE_SCHEMA, TABLE_NAME", _conn).Table;
            }
            finally
            {
                if (!isOpen)
                {
                    _conn.Close();
                }
            }
            return dt;
        }
        #endregion
        #endregion

        #region 内部访问的公共方法
        #region SelectPage 分布查询
        /// <summary> 
        /// 查询分页
        /// </summary>
        /// <param name="_sqlStr">字段名表,包括排序语句</param>
        /// <param name="_parameters">参数</param>
        /// <param name="_startPageIndex">从第几页开始</param>
        /// <param name="_pageSize">每页几条记录</param>
        /// <param name="_isGetRows">是否获取总记录数</param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_trans">事务</param>
        /// <returns>PaginationData</returns>
        private static PaginationData SelectPage(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, DbConnection _conn, DbTransaction _trans, List<DbParameter> _parameters)
        {
            // The connection is opened here only if the caller passed it closed. In that case it
            // is closed again at the end. A connection that came in open is left open.
            bool isOpen = true;
            if (_conn != null && _conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isOpen = false;
            }
            PaginationData pageData = new PaginationData();
            pageData.PageIndex = _startPageIndex;
            pageData.PageSize = _pageSize;
            pageData.RecNum = 0;
            // Page index is zero-based because the offset is index times size. Page 2 with size 20
            // gives "limit 20 offset 40", which returns rows 41 to 60. Page 0 returns the first
            // page.
            try
            {
                SQLData data = ReadSelect(_sqlStr + string.Format(" limit {0} offset {1}", _pageSize, _startPageIndex * _pageSize), _parameters, _conn, _trans, _fillTableName);
                pageData.Table = data.Table;
                if (_isGetRows)
                {
                    // The total is counted on the original statement without limit and offset, so
                    // RecNum covers every matching row, not just this page.
                    pageData.RecNum = GetRecNum(_sqlStr, _parameters, _conn, _trans);
                }
            }
            finally
            {
                // The connection is closed only when this method opened it, also when ReadSelect
                // or GetRecNum throws.
                if (_conn != null && !isOpen)
                {
                    _conn.Close();
                }
            }
            return pageData;
        }
        #endregion
        #region GetSequence 获取序列
        /// <summary> 
        /// 获取序列
        /// </summary>
        /// <param name="_tbName">序列表名</param>
        /// <param name="_count">序列增长数</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">事务</param>
        /// <returns>long</returns>
        private static long GetSequence(string _tbName, int _count, DbConnection _conn, DbTransaction _trans)
        {
            // When no connection is given, the transaction's connection is used, so one of the two
            // must not be null.
            if (_conn == null)
            {
                _conn = _trans.Connection;
            }
            // A name without a schema gets "dbo." in front. "Orders" becomes "dbo.Orders", while
            // "sales.Orders" is used as it is.
            if (_tbName.IndexOf(".") < 0)
            {
                _tbName = "dbo." + _tbName;
            }
            // The count is an int, so formatting it into the text adds only digits. The table name
            // goes in as the @tbName parameter.
            string sqlStr = string.Format("GetSequence @tbName,{0}", _count);

            DbCommand dbCommand = CreateCommand(sqlStr, _conn, _trans);
            DbParameter tbNameParameter = dbCommand.CreateParameter();
            tbNameParameter.ParameterName = "@tbName";
            tbNameParameter.Value = _tbName;
            dbCommand.Parameters.Add(tbNameParameter);

            bool isOpen = true;
            long result = 0;
            try
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isOpen = false;
                }
                // A null scalar result fails at ToString. A result that is not an integer fails at
                // long.Parse. Both end up in the catch below.
                result = long.Parse(dbCommand.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                // The error is rethrown as a new exception with the method name, the SQL and the
                // inner message only.
                throw new Exception(string.Format(m_errMessage, "GetSequence()", sqlStr, ex.Message));
            }
            finally
            {
                // This closes the connection only when it was opened in this method.
                if (!isOpen)
                {
                    _conn.Close();
                }
            }
            return result;
        }
        #endregion
        #region InsertBatch(返回IDENTITY)
        /// <summary> 
        /// 批量插入数据集
        /// </summary>
        /// <param name="_dtSrc">需要插入的表</param>
        /// <param name="_asFieldList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明：Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <param name="_conn">数据连接</param>
        /// <param name="_trans">事务</param>
        /// <param name="_appendCommand">追加返回ID的命令</param>
        /// <param name="_isGetResult">是否获取插入结果</param>
        /// <returns>SQLData</returns>
        protected static SQLData InsertBatch(DataTable _dtSrc, string _asFieldList, DbConnection _conn, DbTransaction _trans, string _appendCommand, bool _isGetResult)
        {
            // Each entry of the list has the form "source ... target". The first token names the
            // SQL column and the last token names the DataTable column.
            string[] fields = ConvertTableToAsList(_dtSrc, _asFieldList).Split(',');
            DataTable dt;
            if (_trans == null)
            {
                dt = GetTableStruct(_dtSrc.TableName, _conn);
            }
            else
            {
                dt = GetTableStruct(_dtSrc.TableName, _trans);
            }
            // DataColumnCollection.Contains ignores case, so this step copies the exact casing of
            // the table structure onto the source columns before the merge.
            foreach (DataColumn dc in dt.Columns)
            {
                if (_dtSrc.Columns.Contains(dc.ColumnName))
                {
                    _dtSrc.Columns[dc.ColumnName].ColumnName = dc.ColumnName;
                }
            }
            // Merge adds columns from the database structure that the source table lacks, so the
            // table-valued parameter carries the full column set.
            _dtSrc.Merge(dt);
            StringBuilder fieldNames = new StringBuilder("");
            for (int i = 0; i < fields.Length; i++)
            {
                // Entries are split on single spaces, so each token must be separated by exactly
                // one space.
                string[] fieldAs = fields[i].Trim().Split(' ');
                string asColumn1 = fieldAs[0].Trim();
                string asColumn2 = fieldAs[fieldAs.Length - 1];
                // Auto-increment columns are left out of the insert list so the database assigns
                // them. A target name missing from the structure gives a null column here and
                // throws.
                if (!dt.Columns[asColumn2].AutoIncrement)
                {
                    fieldNames = fieldNames.Append(",[" + asColumn1 + "]");
                }
            }
            // The schema is dropped for the parameter name. "dbo.Orders" becomes "Orders", so the
            // SQL reads from "@Orders".
            string tempSqlTableName = dt.TableName.Substring(dt.TableName.IndexOf(".") + 1);
            // Substring(1) removes the leading comma. If every column is auto-increment the string
            // is empty and Substring throws.
            string fieldNameStr = fieldNames.ToString().Substring(1);
            string sqlSelect = string.Format("SELECT {0} FROM @{1}", fieldNameStr, tempSqlTableName);
            string sqlInsert = string.Format("INSERT INTO {0} ({1}) {2}", dt.TableName, fieldNameStr, sqlSelect);
            // An append command takes priority over returning the inserted rows, so only one of
            // the two is ever added.
            if (!string.IsNullOrEmpty(_appendCommand))
            {//有添加命令代替追加返回结果集
                sqlInsert += ";" + _appendCommand;
            }
            else if (_isGetResult)
            {
                sqlInsert += ";select * from @" + tempSqlTableName;
            }
            List<DbParameter> parameters = new List<DbParameter>();
            // The whole source table is sent as one structured parameter whose type name is the
            // full table name. A table type with that name must exist.
            System.Data.SqlClient.SqlParameter sqlParameter = new System.Data.SqlClient.SqlParameter("@" + tempSqlTableName, _dtSrc);
            sqlParameter.SqlDbType = SqlDbType.Structured;
            sqlParameter.TypeName = dt.TableName;
            parameters.Add(sqlParameter);
            SQLData sqlData = new SQLData();
            bool isOpen = true;
            try
            {
                if (_conn != null && _conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isOpen = false;
                }
                if (_trans == null)
                {
                    // With _isGetResult the statement is read as a result set. Otherwise only the
                    // execution result comes back.
                    if (_isGetResult)
                    {
                        sqlData = Select(sqlInsert, parameters, _conn);
                    }
                    else
                    {
                        sqlData = Execute(sqlInsert, parameters, _conn);
                    }
                }
                else
                {
                    if (_isGetResult)
                    {
                        sqlData = Select(sqlInsert, parameters, _trans);
                    }
                    else
                    {
                        sqlData = Execute(sqlInsert, parameters, _trans);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(m_errMessage, "Insert()", sqlInsert, ex.Message));
            }
            finally
            {
                if (_conn != null && !isOpen)
                {
                    _conn.Close();
                }
                // The structure table is disposed in every case. The merged source table stays
                // with the caller.
                dt.Dispose();
            }
            return sqlData;
        }
        #endregion
        #region InsertWithIdentity(Npgsql 版特有的方法)
        /// <summary>
        /// 插入行(带主键标识返回) 返回主键因为Insert方法只返回插入条数
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_conn">连接</param>
        /// <param name="_trans">事务</param>
        /// <param name="_asFieldsList">插入列清单,按逗号分割,列名区分大小写,前后忽略空格，
        /// “列名 as 栏位名称”新建栏位，”列名 全文检索 栏位名称 词库”插入到Server Full-Text索引列，
        /// “列名 location栏位名称 index数据表名称 columnKey 主键”将图片转成Base64字符串插入Location列，
        /// “列名 base64 栏位名称 maxWidth 最大宽度 maxHeight 最大长度 sizeMode 最大长度模式，插入前2个栏位设置的高度转换Base64字符串”。
        /// 举例说明：Id as Field1,Content 词库库名 as Field2,ABC名称 full Field5 chs,LocalFile as Files location DirectoryFile,LocalFile as Content base64 no 150 150 Aspect,
        /// </param>
        /// <returns></returns>
        private static SQLData InsertWithIdentity(DataRow _row, string _asFieldsList, Npgsql.NpgsqlConnection _conn, Npgsql.NpgsqlTransaction _trans)
        {
            return Insert(_row, _asFieldsList, _conn, _trans, "SELECT @@IDENTITY");
        }
        #endregion
        #endregion

        #region InsertWithIdentityForNpgsql(Npgsql 版特有的方法)
        /// <summary>
        /// 插入行(带主键标识返回) 返回主键因为Insert方法只返回插入条数(Npgsql)
        /// </summary>
        /// <param name="_row">insert的行元组</param>
        /// <param name="_conn">连接</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public static SQLData InsertWithIdentityForNpgsql(DataRow _row, DbConnection _conn, Npgsql.NpgsqlTransaction _trans)
        {
            StringBuilder fieldNames = new StringBuilder("");
            StringBuilder fieldParms = new StringBuilder("");
            // Fields come from the row's own columns. As above, the first token is the SQL column
            // and the last token is the DataRow column.
            string[] fields = ConvertRowToAsList(_row, null).Split(',');
            string pkName = string.Empty;
            if (_conn == null)
            {
                // When no connection is given, the transaction's connection is used, so one of the
                // two must be set.
                _conn = _trans.Connection;
            }
            // The parameter prefix depends on the database type read from the connection.
            string dbType = GetDbType(_conn);
            //参数
            ArrayList parameters = new ArrayList();
            for (int i = 0; i < fields.Length; i++)
            {
                string[] fieldAs = fields[i].Trim().Split(' ');
                string asColumn1 = fieldAs[0].Trim();
                string asColumn2 = fieldAs[fieldAs.Length - 1];
                DataColumn dc = _row.Table.Columns[asColumn2];
                // An auto-increment column is not inserted and becomes the RETURNING column. If
                // the row has several, the last one seen wins.
                if (dc.AutoIncrement)
                {
                    pkName = dc.ColumnName;
                }
                else
                {
                    string paramName = null;
                    if (dbType == "Oracle")
                    {
                        // Oracle parameters use ":" and all other types use "@".
                        paramName = ":" + dc.ColumnName;
                    }
                    else
                    {
                        paramName = "@" + dc.ColumnName;
                    }
                    DbParameter DbParameter = CreateParameter(dbType, dc.DataType.Name, paramName, _row[asColumn2]);
                    parameters.Add(DbParameter);
                    // Column names are added here without brackets or quoting.
                    fieldNames = fieldNames.Append("," + asColumn1);
                    fieldParms = fieldParms.Append("," + paramName);
                }
            }

            string sqlInsert = string.Format("INSERT INTO {0} ({1}) Values ({2}) ", _row.Table.TableName, fieldNames.ToString().Substring(1), fieldParms.ToString().Substring(1));
            if (!string.IsNullOrEmpty(pkName))
            {
                // RETURNING makes the insert yield the generated key, which ExecuteScalar then
                // reads.
                sqlInsert = string.Format("{0} RETURNING {1};", sqlInsert,pkName);//添加返回样式
            }
            DbCommand dbCommand = CreateCommand(sqlInsert, _conn, _trans);

            for (int i = 0; i < parameters.Count; i++)
            {
                dbCommand.Parameters.Add(parameters[i]);
            }
            SQLData result = new SQLData();
            bool isOpen = true;
            try
            {
                if (_conn.State == ConnectionState.Closed)
                {
                    _conn.Open();
                    isOpen = false;
                }
                // The returned key is stored as a long in Value.
                result.Value = Convert.ToInt64(dbCommand.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(m_errMessage, "Insert()", sqlInsert, ex.Message));
            }
            finally
            {
                // The connection is closed only when this method opened it.
                if (!isOpen)
                {
                    _conn.Close();
                }
            }
            return result;
        }
        #endregion


        #endregion

    }
}
