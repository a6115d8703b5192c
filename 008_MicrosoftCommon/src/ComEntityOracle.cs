/*
 * Provides Oracle helpers on top of ComEntityBase: a blank DataRow whose key column is pre-filled
 * from an Oracle sequence, the next sequence value, paged SELECT queries returned as
 * PaginationData, row inserts and a connection-string test. The public overloads differ only in
 * which of connection, transaction, parameter list, table name and from-tag they supply, and each
 * forwards with nulls to the full Select, the private Insert or the three-argument GetIdentityID.
 * Those full methods follow one connection rule: a closed connection is opened for the call and
 * closed again in finally, while an open connection or a transaction's connection is left as
 * found. Paging rewrites the SQL text with ROWNUM bounds, so the query is expected to begin with
 * "select " and contain the from-tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OracleClient;
using System.Data.Common;
namespace Microsoft.Common
{
    /// <summary>
    /// Select中的_fillTableName，可用此参数指定生成的DataTable名称，便于DataSoure中查询，若不指定，如果单表，则默认为SQL语句中的表名，如果多表，则默认为SQL语句中第一个表名
    /// </summary>
    public class ComEntityOracle : ComEntityBase
    {
        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, OracleConnection _conn)
        {
            // GetTableStruct supplies the column schema and NewRow gives a row that is not yet in
            // any table, so the caller must still add it or pass it to Insert; only the sequence
            // column is filled, the rest keep their column defaults.
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, _conn).NewRow();
            // With a null transaction GetIdentityID runs the nextval query on _conn, opening and
            // closing it if it was closed.
            row[_increaseColName] = GetIdentityID(_seqName, _conn, null);

            return row;
        }

        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, string _dbFieldList, OracleConnection _conn)
        {
            // Same as the variant below with "*" as the first field list, so _dbFieldList goes
            // into the second list position of GetTableStruct.
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, "*", _dbFieldList, _conn).NewRow();
            row[_increaseColName] = GetIdentityID(_seqName, _conn, null);

            return row;
        }

        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, string _dtFieldList, string _asFieldList, OracleConnection _conn)
        {
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, _dtFieldList, _asFieldList, _conn).NewRow();
            row[_increaseColName] = GetIdentityID(_seqName, _conn, null);

            return row;
        }

        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, OracleTransaction _trans)
        {
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, _trans).NewRow();
            // _conn is null here, so GetIdentityID takes _trans.Connection; _trans must therefore
            // not be null.
            row[_increaseColName] = GetIdentityID(_seqName, null, _trans);

            return row;
        }

        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, string _dbFieldList, OracleTransaction _trans)
        {
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, "*", _dbFieldList, _trans).NewRow();
            row[_increaseColName] = GetIdentityID(_seqName, null, _trans);

            return row;
        }

        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, string _dtFieldList, string _asFieldList, OracleTransaction _trans)
        {
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, _dtFieldList, _asFieldList, _trans).NewRow();
            row[_increaseColName] = GetIdentityID(_seqName, null, _trans);

            return row;
        }

        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, OracleConnection _conn, OracleTransaction _trans)
        {
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, _conn, _trans).NewRow();
            // With both given, GetIdentityID executes on _conn while enlisting the command in
            // _trans, so the two are expected to belong together.
            row[_increaseColName] = GetIdentityID(_seqName, _conn, _trans);

            return row;
        }

        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, string _dbFieldList, OracleConnection _conn, OracleTransaction _trans)
        {
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, "*", _dbFieldList, _conn, _trans).NewRow();
            row[_increaseColName] = GetIdentityID(_seqName, _conn, _trans);

            return row;
        }

        /// <summary>新建行，只填写表的ID主字段</summary>
        public static DataRow CreateRowWithID(string _dbTableName, string _seqName, string _increaseColName, string _dtFieldList, string _asFieldList, OracleConnection _conn, OracleTransaction _trans)
        {
            DataRow row = ComEntityBase.GetTableStruct(_dbTableName, _dtFieldList, _asFieldList, _conn, _trans).NewRow();
            row[_increaseColName] = GetIdentityID(_seqName, _conn, _trans);

            return row;
        }

        #region Selects

        #region 分页方法（最主要的分页）

        ///<summary>不提供总页数</summary>
        ///<param name="_isGetRows">是否要得到总行数，便于计算总页数</param>
        public static PaginationData Select(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, OracleConnection _conn)
        {
            // Seven typed arguments plus a trailing null resolve to the OracleConnection overload
            // that takes _fromTag, which then calls the full Select with a null transaction.
            return Select(_sqlStr, null, _startPageIndex, _pageSize, _isGetRows, null, _conn, null);
        }

        public static PaginationData Select(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, OracleTransaction _trans)
        {
            // Transaction variants pass null for the connection; the full Select then uses
            // _trans.Connection.
            return Select(_sqlStr, null, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, null);
        }

        ///<summary>不提供总页数</summary>
        ///<param name="_fillTableName">可以为""</param>
        ///<param name="_isGetRows">是否要得到总行数，便于计算总页数</param>
        public static PaginationData Select(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleConnection _conn)
        {
            return Select(_sqlStr, null, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null);
        }

        public static PaginationData Select(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleTransaction _trans)
        {
            return Select(_sqlStr, null, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, null);
        }

        ///<summary>不提供总页数</summary>
        ///<param name="_isGetRows">是否要得到总行数，便于计算总页数</param>
        public static PaginationData Select(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, OracleConnection _conn, string _fromTag)
        {
            return Select(_sqlStr, null, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _fromTag);
        }

        public static PaginationData Select(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, OracleTransaction _trans, string _fromTag)
        {
            return Select(_sqlStr, null, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _fromTag);
        }

        ///<summary>不提供总页数</summary>
        ///<param name="_fillTableName">可以为""</param>
        ///<param name="_isGetRows">是否要得到总行数，便于计算总页数</param>
        public static PaginationData Select(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleConnection _conn, string _fromTag)
        {
            return Select(_sqlStr, null, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _fromTag);
        }

        public static PaginationData Select(string _sqlStr, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleTransaction _trans, string _fromTag)
        {
            return Select(_sqlStr, null, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _fromTag);
        }

        ///<summary>不提供总页数</summary>
        ///<param name="_isGetRows">是否要得到总行数，便于计算总页数</param>
        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, OracleConnection _conn)
        {
            return Select(_sqlStr, _parameters, _startPageIndex, _pageSize, _isGetRows, null, _conn, null);
        }

        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, OracleTransaction _trans)
        {
            return Select(_sqlStr, _parameters, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, null);
        }

        ///<summary>不提供总页数</summary>
        ///<param name="_fillTableName">可以为""</param>
        ///<param name="_isGetRows">是否要得到总行数，便于计算总页数</param>
        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleConnection _conn)
        {
            return Select(_sqlStr, _parameters, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null);
        }

        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleTransaction _trans)
        {
            return Select(_sqlStr, _parameters, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, null);
        }

        ///<summary>不提供总页数</summary>
        ///<param name="_isGetRows">是否要得到总行数，便于计算总页数</param>
        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, OracleConnection _conn, string _fromTag)
        {
            return Select(_sqlStr, _parameters, _startPageIndex, _pageSize, _isGetRows, null, _conn, null, _fromTag);
        }

        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, OracleTransaction _trans, string _fromTag)
        {
            return Select(_sqlStr, _parameters, _startPageIndex, _pageSize, _isGetRows, null, null, _trans, _fromTag);
        }

        ///<summary>不提供总页数</summary>
        ///<param name="_fillTableName">可以为""</param>
        ///<param name="_isGetRows">是否要得到总行数，便于计算总页数</param>
        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleConnection _conn, string _fromTag)
        {
            return Select(_sqlStr, _parameters, _startPageIndex, _pageSize, _isGetRows, _fillTableName, _conn, null, _fromTag);
        }

        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleTransaction _trans, string _fromTag)
        {
            return Select(_sqlStr, _parameters, _startPageIndex, _pageSize, _isGetRows, _fillTableName, null, _trans, _fromTag);
        }

        #endregion 分页方法

        #endregion

        #region Insert

        /// <summary>
        /// Connection-only insert with no alias field list and no transaction.
        /// </summary>
        public static SQLData Insert(DataRow _row, OracleConnection _conn)
        {
            return Insert(_row, null, _conn, null);
        }

        public static SQLData Insert(DataRow _row, string _asFieldsList, OracleConnection _conn)
        {
            return Insert(_row, _asFieldsList, _conn, null);
        }

        /// <summary>
        /// Passes null for the connection; how the connection is then chosen is left to
        /// ComEntityBase.Insert.
        /// </summary>
        public static SQLData Insert(DataRow _row, OracleTransaction _trans)
        {
            return Insert(_row, null, null, _trans);
        }

        public static SQLData Insert(DataRow _row, string _asFieldsList, OracleTransaction _trans)
        {
            return Insert(_row, _asFieldsList, null, _trans);
        }

        #endregion Insert

        #region GetIdentityID

        /// <summary>Oracle数据库获取自增字段新值。如果_conn为null，则使用_trans.Connection</summary>
        public static int GetIdentityID(string _seqName, OracleConnection _conn)
        {
            // Runs on _conn with no transaction.
            return GetIdentityID(_seqName, _conn, null);
        }

        /// <summary>Oracle数据库获取自增字段新值。如果_conn为null，则使用_trans.Connection</summary>
        public static int GetIdentityID(string _seqName, OracleTransaction _trans)
        {
            // Runs on _trans.Connection inside the transaction.
            return GetIdentityID(_seqName, null, _trans);
        }

        /// <summary>Oracle数据库获取自增字段新值。如果_conn为null，则使用_trans.Connection</summary>
        public static int GetIdentityID(string _seqName, OracleConnection _conn, OracleTransaction _trans)
        {
            // _seqName is placed into the text unchanged, so it must be a usable sequence name;
            // dual yields exactly one row carrying the next value.
            string sql = string.Format("select {0}.nextval from dual", _seqName);
            // True means the connection was not opened here; it turns false only when this call
            // opens a closed _conn, and only then does finally close it.
            bool isConnOpenByMe = true;

            if (_conn == null)
            {
                // The transaction's connection is used as found and is never closed here; a null
                // _trans together with a null _conn fails on this line.
                _conn = _trans.Connection;
            }
            else if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isConnOpenByMe = false;
            }

            OracleCommand cmd = new OracleCommand(sql, _conn);
            // Every path that reaches the return has assigned identityID, because any failure
            // throws from the catch.
            int identityID = -100;

            try
            {
                // When both are given, the command runs on _conn and is enlisted in _trans.
                if (_trans != null)
                    cmd.Transaction = _trans;

                // Convert.ToInt32 throws for a sequence value outside int range, and that error is
                // rethrown by the catch like any other.
                identityID = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                // ComEntityBase.m_errMessage is formatted with the method name, the SQL that
                // failed and the original message.
                throw new Exception(string.Format(ComEntityBase.m_errMessage, "GetIdentityID()", sql, ex.Message));
            }
            finally
            {
                if (!isConnOpenByMe) _conn.Close();
                cmd.Dispose();
            }

            return identityID;
        }
        #endregion GetIdentityID

        #region TestConnection

        public static string TestConnection(string _str)
        {
            // Delegates to the base implementation with the provider name "oracle".
            return ComEntityBase.TestConnection(_str, "oracle");
        }

        #endregion TestConnection

        #region 基本操作

        #region Select相关

        public static PaginationData Select(string _sqlStr, List<DbParameter> _parameters, int _startPageIndex, int _pageSize, bool _isGetRows, string _fillTableName, OracleConnection _conn, OracleTransaction _trans, string _fromTag)
        {
            //替换不存在的时间函数
            _sqlStr = ComEntityBase.ConvertSQL(_sqlStr);

            //不提供总页数，采用下条语句代替
            int recordTotal = -999;
            // The count comes from the converted SQL before paging is applied, at the cost of one
            // extra query.
            if (_isGetRows)
                recordTotal = ComEntityBase.GetRecNum(_sqlStr, _parameters, _conn, _trans, _fromTag);

            // Page index is 1-based and both bounds are exclusive: page 2 with size 10 gives 10
            // and 21, keeping RecordNO 11 to 20; page 1 gives 0 and 11; page 0 gives -10 and 1,
            // which keeps nothing.
            int iPageStarRecNO = (_startPageIndex - 1) * _pageSize;
            int iPageEndRecNO = (_startPageIndex) * _pageSize + 1;
            // An empty from-tag falls back to " from " with spaces on both sides; the IndexOf
            // searches are case-sensitive, so a query written with upper-case FROM needs a
            // matching tag.
            _fromTag = string.IsNullOrEmpty(_fromTag) ? " from " : _fromTag;
            // newSql stays empty when the query contains " union " or has none of where, group by
            // or order by after the from-tag, and that empty value selects the generic wrapper
            // below.
            string newSql = "";

            //当分页查询时，需替换SELECT和FROM之间的项，以使数据分布

            //union语句不进行分页转换；不是union语句则进行一下分页语句转换
            if (_sqlStr.IndexOf(" union ") < 0)
            {
                // Assumes the SQL starts with exactly "select " (7 characters); the field list is
                // the text from there to the first from-tag, so a subquery inside the field list
                // shifts every later index.
                string sqlFields = _sqlStr.Substring("select ".Length, _sqlStr.IndexOf(_fromTag) - "select ".Length);
                string sqlTable = _sqlStr.Substring(_sqlStr.IndexOf(_fromTag));
                // The keywords are searched only after the first from-tag and tested in the order
                // where, group by, order by; the first found picks the form, and all text after
                // it, including any later group by or order by, is carried over unchanged.
                int indexWhere = _sqlStr.IndexOf(" where ", _sqlStr.IndexOf(_fromTag));
                int indexGroupBy = _sqlStr.IndexOf(" group by ", _sqlStr.IndexOf(_fromTag));
                int indexOrderBy = _sqlStr.IndexOf(" order by ", _sqlStr.IndexOf(_fromTag));

                if (indexWhere >= 0)//带条件
                {
                    string selEndTable = _sqlStr.Substring(_sqlStr.IndexOf(_fromTag), indexWhere - _sqlStr.IndexOf(_fromTag));
                    string selAfterWhere = _sqlStr.Substring(indexWhere + " where ".Length);
                    // Example: "select a, b from t where x=1 order by a", page 1 size 10, becomes
                    // "SELECT ROWNUM RecordNO, a, b  from t where RecordNO>0 AND RecordNO<11 AND
                    // x=1 order by a"; the original condition follows AND without parentheses.
                    newSql = string.Format("SELECT ROWNUM RecordNO, {0} {1} where RecordNO>{2} AND RecordNO<{3} AND {4}", sqlFields, selEndTable, iPageStarRecNO, iPageEndRecNO, selAfterWhere);
                }
                else if (indexGroupBy >= 0)//group by 分组方式
                {
                    string selEndTable = _sqlStr.Substring(_sqlStr.IndexOf(_fromTag), indexGroupBy - _sqlStr.IndexOf(_fromTag));
                    string selAfterGroupBy = _sqlStr.Substring(indexGroupBy + " group by ".Length);
                    // Without a where clause, the bounds are inserted as a new where clause in
                    // front of the group by text.
                    newSql = string.Format("SELECT ROWNUM RecordNO, {0} {1} where RecordNO>{2} AND RecordNO<{3} group by {4}", sqlFields, selEndTable, iPageStarRecNO, iPageEndRecNO, selAfterGroupBy);
                }
                else if (indexOrderBy >= 0)//按排序方式
                {
                    string selEndTable = _sqlStr.Substring(_sqlStr.IndexOf(_fromTag), indexOrderBy - _sqlStr.IndexOf(_fromTag));
                    string selAfterOrderBy = _sqlStr.Substring(indexOrderBy + " order by ".Length);
                    // Likewise, the bounds become a new where clause in front of the order by
                    // text.
                    newSql = string.Format("SELECT ROWNUM RecordNO, {0} {1} where RecordNO>{2} AND RecordNO<{3} order by {4}", sqlFields, selEndTable, iPageStarRecNO, iPageEndRecNO, selAfterOrderBy);
                }
            }

            //非特殊的SQL列表如下则使用以下分页转换
            if (string.IsNullOrEmpty(newSql))
            {
                // The whole query becomes an inline view, an outer view numbers its rows with
                // ROWNUM, and the outermost WHERE keeps the exclusive range; page 3 size 20 keeps
                // RecordNO 41 to 60.
                newSql = string.Format("SELECT * FROM (SELECT ROWNUM RecordNO, PageTempTableXXXX.* FROM ({0}) PageTempTableXXXX ) WHERE RecordNO>{1} AND RecordNO<{2}", _sqlStr, iPageStarRecNO, iPageEndRecNO);
            }

            // The default name is taken from _sqlStr after ConvertSQL, not from newSql, using the
            // same from-tag.
            if (string.IsNullOrEmpty(_fillTableName))
            {
                // The offset is the length of _fromTag. The first word after it,
                // usually the table name, becomes the DataTable name when none was given.
                _fillTableName = _sqlStr.Substring(_sqlStr.IndexOf(_fromTag) + _fromTag.Length).Trim().Split(' ')[0];
            }

            PaginationData pageDataInfo = new PaginationData();
            bool isConnOpenByMe = true;

            // Unlike GetIdentityID, a transaction takes precedence here and its connection
            // replaces any _conn given; otherwise _conn must be non-null and is opened only if
            // closed.
            if (_trans != null)
            {
                _conn = _trans.Connection;
            }
            else if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
                isConnOpenByMe = false;
            }

            OracleDataAdapter adapter = new OracleDataAdapter(newSql, _conn);
            // Fill names its first result set "Table"; mapping that name to _fillTableName keeps
            // the filled DataTable under the requested name.
            adapter.TableMappings.Add("Table", _fillTableName);
            // ADO.NET commands are not enlisted in a pending transaction automatically, so the
            // transaction is attached before Fill.
            if (_trans != null) adapter.SelectCommand.Transaction = _trans;
            // The caller's parameters are applied to the rewritten command; the rewrite only moves
            // text around them, so their placeholders are still present.
            CopyParameters(adapter.SelectCommand, _parameters);

            try
            {
                using (DataTable dt = new DataTable(_fillTableName))
                {
                    adapter.Fill(dt);
                    pageDataInfo.Table = dt;
                    pageDataInfo.PageIndex = _startPageIndex;
                    pageDataInfo.PageSize = _pageSize;
                    pageDataInfo.RecNum = recordTotal;//如果_isGetRows=false，则这里为-999
                }
            }
            catch (Exception ex)
            {
                // Any failure during Fill is rethrown as an Exception built from the method name,
                // the rewritten SQL and the original message.
                throw new Exception(string.Format(ComEntityBase.m_errMessage, "Select()", newSql, ex.Message));
            }
            finally
            {
                // Only a connection this call opened is closed; transaction connections and
                // already open ones stay open for the caller.
                if (!isConnOpenByMe) _conn.Close();
            }

            return pageDataInfo;
        }


        #endregion Select相关

        #region Insert

        private static SQLData Insert(DataRow _row, string _asFieldList, OracleConnection _conn, OracleTransaction _trans)
        {
            // Every public Insert overload ends here; the Oracle connection or transaction goes
            // straight to ComEntityBase.Insert along with a trailing null argument.
            return ComEntityBase.Insert(_row, _asFieldList, _conn, _trans, null);
        }

        #endregion Insert

        #endregion 基本操作
    }
}
