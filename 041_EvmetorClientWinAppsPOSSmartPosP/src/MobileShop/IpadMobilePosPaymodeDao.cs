/*
 * Reads and writes the selrofen_bt_mobilePos_paymode payment-mode table in PostgreSQL through the
 * ComEntityBase, ComEntityNpgsql and Table helpers, returning each outcome in an SQLResult. Errors
 * raised inside each method's try block are caught and reported through ErrMessage. The three read
 * methods share GetSQL, which picks a full-column or a three-column SELECT by the query's kind.
 * GetSQL then appends a WHERE clause that GetFilter builds from the query's fields, with text
 * values inlined after EscapeSqlText doubles their quotes. Each write method opens its own
 * connection and transaction, builds rows with CreateSystemParmeRow, and in Insert and Update
 * matches rows by TenantId plus ch_paymodeno.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop
{
    /// <summary>
    /// Mobile_Pos_Paymode Data Access Layer
    /// </summary>
    public class IpadMobilePosPaymodeDao
    {
        #region 变量区

        /// <summary>
        /// Passed as the second argument to Table.ConvertRowToData and Table.ConvertTableToList in
        /// the two typed reads; it is readonly and assigned only here, so it is always the empty
        /// string.
        /// </summary>
        private readonly string m_IpadMobilePosPaymode = "";

        /// <summary>
        /// Full-row query that GetSQL uses for a null query and for any kind other than "1".
        /// </summary>
        private readonly String m_padMobilePostSQL = "SELECT * FROM selrofen_bt_mobilePos_paymode";

        /// <summary>
        /// Three-column query used when kind is "1", which SelectTable always sets.
        /// ch_validflag_pos comes back as the integer 1 only for 'Y', and as 0 for 'N', for any
        /// other text or for NULL, because coalesce turns NULL into 'N' before the comparison.
        /// </summary>
        private readonly String m_padAllMobilePostSQL = "select ch_paymodeno,vch_paymode,case when coalesce(ch_validflag_pos,'N') = 'Y' then 1 else 0 end as ch_validflag_pos From selrofen_bt_mobilePos_paymode ";

        #endregion 变量区

        #region 构造函数

        /// <summary>
        /// The instance holds only readonly fields and each method opens its own connection, so one
        /// instance can serve any number of calls.
        /// </summary>
        public IpadMobilePosPaymodeDao()
        {
        }

        #endregion 构造函数

        #region 接口实现

        /// <summary>
        /// 按查询数据ID查询表“Mobile_Pos_Paymode”的最单条数据
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeQuery">Mobile_Pos_Paymode查询数据</param>
        /// <returns>查询数据</returns>
        public SQLResult<IpadMobilePosPaymodeData> SelectById(IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery)
        {
            SQLResult<IpadMobilePosPaymodeData> returnResult = new SQLResult<IpadMobilePosPaymodeData>();
            // Each call gets its own connection and disposes it in finally, whether the query
            // succeeded or threw.
            DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                //取得查询SQL语句和参数
                SQLStatementData sql = GetSQL(_ipadMobilePosPaymodeQuery,conn);

                //获得查询结果
                IpadMobilePosPaymodeData querydt = Table.ConvertRowToData<IpadMobilePosPaymodeData>(ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Row, m_IpadMobilePosPaymode);

                // Data is set only after both the query and the row conversion succeed; on failure
                // it keeps its default and ErrMessage carries the exception text.
                returnResult.Data = querydt;
            }
            catch (Exception ex)
            {
                returnResult.ErrMessage = "error from IpadMobilePosPaymodeDao.SelectById():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return returnResult;
        }

        /// <summary>
        /// 按查询数据查询表“Mobile_Pos_Paymode”的多条数据
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeQuery">Mobile_Pos_Paymode查询数据</param>
        /// <returns>查询数据</returns>
        public SQLResult<List<IpadMobilePosPaymodeData>> Select(IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery)
        {
            SQLResult<List<IpadMobilePosPaymodeData>> returnResult = new SQLResult<List<IpadMobilePosPaymodeData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                //取得查询SQL语句和参数
                SQLStatementData sql = GetSQL(_ipadMobilePosPaymodeQuery, conn);
                //获得查询结果
                DataTable tableData = ComEntityNpgsql.Select(sql.SQL, sql.Parameters, conn).Table;
                // ConvertTableToList turns each row of the result into one
                // IpadMobilePosPaymodeData; when the query's kind is "1", only the three selected
                // columns are there to map.
                returnResult.Data = Table.ConvertTableToList<IpadMobilePosPaymodeData>(tableData, m_IpadMobilePosPaymode);
            }
            catch (Exception ex)
            {
                returnResult.ErrMessage = "error from IpadMobilePosPaymode.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return returnResult;
        }

        /// <summary>
        /// 按查询数据查询表“Mobile_Pos_Paymode”的多条数据
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeQuery">Mobile_Pos_Paymode查询数据</param>
        /// <returns>查询数据</returns>
        public SQLResult<DataTable> SelectTable(IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery)
        {
            SQLResult<DataTable> returnResult = new SQLResult<DataTable>();
            DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            // Setting kind to "1" forces GetSQL onto the three-column query. The assignment writes
            // into the caller's own query object, so that object keeps kind "1" afterwards, and a
            // null query throws here and ends up in ErrMessage.
            try
            {
                //取得查询SQL语句和参数
                _ipadMobilePosPaymodeQuery.kind = "1";
                SQLStatementData sql = GetSQL(_ipadMobilePosPaymodeQuery, conn);

                //获得查询结果
                DataTable tableData = ComEntityNpgsql.Select(sql.SQL, sql.Parameters, conn).Table;
                // The DataTable is returned as read, so ch_validflag_pos arrives as the 1/0
                // integer column and not as the stored flag text.
                returnResult.Data = tableData;
            }
            catch (Exception ex)
            {
                returnResult.ErrMessage = "error from IpadMobilePosPaymode.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return returnResult;
        }

        /// <summary>
        /// 添加表“Mobile_Pos_Paymode”的多条数据
        /// </summary>
        /// <param name="_IpadMobilePosPaymodeDataList">“Mobile_Pos_Paymode”的数据列表</param>
        /// <returns>返回添加的数据列表</returns>
        public SQLResult<List<IpadMobilePosPaymodeData>> InsertBatch(List<IpadMobilePosPaymodeData> _IpadMobilePosPaymodeDataList)
        {
            SQLResult<List<IpadMobilePosPaymodeData>> returnResult = new SQLResult<List<IpadMobilePosPaymodeData>>();
            // The connection and the transaction are created outside the try, so a failure while
            // getting either one propagates to the caller and never reaches ErrMessage.
            using(DbConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using(DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // An empty exclusion string is passed to CreateMobilePosPaymodeTable, and the
                    // whole list is saved by one SaveTable call inside one transaction; Commit
                    // runs only if that call returns.
                    ComEntityBase.SaveTable(CreateMobilePosPaymodeTable(_IpadMobilePosPaymodeDataList, "", trans), trans);
                   
                    trans.Commit();
                    returnResult.Data = _IpadMobilePosPaymodeDataList;
                }
                catch (Exception ex)
                {
                    // No explicit rollback is made here: the transaction is left uncommitted when
                    // the using block disposes it, and Data stays unset, so callers must check
                    // ErrMessage.
                    returnResult.ErrMessage = "error from IpadMobilePosPaymode.InsertBatch()" + ex.Message;
                }
            }
            return returnResult;
        }


        /// <summary>
        /// 添加表“Mobile_Pos_Paymode”的数据
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeData">“Mobile_Pos_Paymode”的数据表数据对象</param>
        /// <returns>返回添加的数据</returns>
        public SQLResult<IpadMobilePosPaymodeData> Insert(IpadMobilePosPaymodeData _ipadMobilePosPaymodeData)
        {
            SQLResult<IpadMobilePosPaymodeData> returnResult = new SQLResult<IpadMobilePosPaymodeData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // Insert acts as a replace: any existing row with the same TenantId and
                    // ch_paymodeno is deleted first, in the same transaction. For example,
                    // TenantId 5 and ch_paymodeno A'1 give TenantId = 5 and ch_paymodeno = 'A''1'.
                    // A null ch_paymodeno formats as empty text and so matches ''.
                    var _deletecondition = string.Format("TenantId = {0} and ch_paymodeno = '{1}'", _ipadMobilePosPaymodeData.TenantId, EscapeSqlText(_ipadMobilePosPaymodeData.ch_paymodeno));
                    ComEntityBase.Delete("selrofen_bt_mobilePos_paymode", _deletecondition, trans);
                    // No row is passed, so CreateSystemParmeRow makes a fresh one through
                    // ComEntityBase.CreateRow and fills all 19 columns from the data object.
                    ComEntityNpgsql.Insert(CreateSystemParmeRow(_ipadMobilePosPaymodeData, trans), trans);
                    trans.Commit();
                     
                    returnResult.Data = _ipadMobilePosPaymodeData;
                }
                catch (Exception ex)
                {
                    // Rolling back also undoes the delete above, so when the insert fails the old
                    // row for that key is kept.
                    if (trans != null)
                    {   //若发生错误则回滚事务中的修改
                        trans.Rollback();
                    }
                    returnResult.ErrMessage = "error from IpadMobilePosPaymode.Insert()" + ex.Message;
                }
            }
            return returnResult;
        }

        /// <summary>
        /// 更新表“Mobile_Pos_Paymode”的数据
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeData">“Paymode”的数据表对象</param>
        /// <returns>返回更新的数据</returns>
        public SQLResult<IpadMobilePosPaymodeData> Update(IpadMobilePosPaymodeData _ipadMobilePosPaymodeData)
        {
            SQLResult<IpadMobilePosPaymodeData> returnResult = new SQLResult<IpadMobilePosPaymodeData>();
            using (DbConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // This uses the same key condition as Insert. The row sent to
                    // ComEntityBase.Update carries all 19 columns, so every one of them is
                    // overwritten with whatever the object's properties hold, default values
                    // included.
                    String condition = String.Format("TenantId = {0} and ch_paymodeno = '{1}'",_ipadMobilePosPaymodeData.TenantId,EscapeSqlText(_ipadMobilePosPaymodeData.ch_paymodeno));
                    ComEntityBase.Update(CreateSystemParmeRow(_ipadMobilePosPaymodeData, trans), condition, trans);
                    trans.Commit();
                    
                    returnResult.Data = _ipadMobilePosPaymodeData;
                }
                catch (Exception ex)
                {
                    if (trans != null)
                    {   //若发生错误则回滚事务中的修改
                        trans.Rollback();
                    }
                    returnResult.ErrMessage = "error from IpadMobilePosPaymode.Update()" + ex.Message;
                }
            }
            return returnResult;
        }

        /// <summary>
        /// 删除表“Mobile_Pos_Paymode”的一条数据
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeData">Mobile_Pos_Paymode数据</param>
        /// <returns>返回删除条件的数据</returns>
        public SQLResult<IpadMobilePosPaymodeData> Delete(IpadMobilePosPaymodeData _ipadMobilePosPaymodeData = null)
        {
            SQLResult<IpadMobilePosPaymodeData> returnResult = new SQLResult<IpadMobilePosPaymodeData>();
            using (DbConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // The condition widens as the input narrows. A null object gives an empty
                    // condition for ComEntityBase.Delete, and an empty ch_paymodeno targets every
                    // row of that tenant. Only a non-empty ch_paymodeno limits the delete to that
                    // payment-mode number within the tenant.
                    string condition = "";
                    if (_ipadMobilePosPaymodeData == null)
                    {
                        condition = string.Format("");
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(_ipadMobilePosPaymodeData.ch_paymodeno))
                        {
                            condition = string.Format(" TenantId = {0}", _ipadMobilePosPaymodeData.TenantId);
                        }
                        else
                        {
                            condition = string.Format(" ch_paymodeno = '{0}' and TenantId = {1}", EscapeSqlText(_ipadMobilePosPaymodeData.ch_paymodeno), _ipadMobilePosPaymodeData.TenantId);
                        }
                    }
                    ComEntityBase.Delete("selrofen_bt_mobilePos_paymode", condition, trans);
                    trans.Commit();

                    // Data echoes the input, so after a call with a null argument it is null even
                    // on success; success must be judged by ErrMessage.
                    returnResult.Data = _ipadMobilePosPaymodeData;
                }
                catch (Exception ex)
                {
                    returnResult.ErrMessage = "error from _ipadMobilePosPaymode.Delete()" + ex.Message;
                }
            }
            return returnResult;
        }

        #endregion 接口实现



        #region 内部函数
        /// <summary>
        /// 取得查询SQL语句和参数
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeQuery">查询数据</param>
        /// <returns>查询SQL语句和参数</returns>
        private SQLStatementData GetSQL(IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery, DbConnection _conn)
        {
            string sql = string.Empty;
            // Only kind "1" selects the three-column query; a null query or any other kind gets
            // the full-row query.
            if (_ipadMobilePosPaymodeQuery != null && _ipadMobilePosPaymodeQuery.kind == "1")
            {
                // string.Format with no arguments returns these constants unchanged, because
                // neither query text contains braces.
                sql = string.Format(m_padAllMobilePostSQL);
            }
            else
            {
                sql = string.Format(m_padMobilePostSQL);
            }
            SQLFilterData filterData = GetFilter(_ipadMobilePosPaymodeQuery, _conn);
            // A null filter or an empty Where leaves the SELECT without a WHERE clause, so a null
            // query, or one with no usable fields, reads the whole table across all tenants.
            if (filterData != null && !string.IsNullOrEmpty(filterData.Where))
            {
                sql = sql + " WHERE " + filterData.Where + "";
            }
            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = sql;
            // GetFilter inlines every value into the Where text and never assigns Parameters, so
            // sqlData.Parameters carries whatever a new SQLFilterData holds.
            if (filterData != null)
            {
                sqlData.Parameters = filterData.Parameters;
            }
            return sqlData;
        }

        /// <summary>
        /// Mobile_Pos_Paymode查询Where条件语句和参数生成
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeQuery">查询数据</param>
        /// <returns>Where条件语句和参数</returns>
        private SQLFilterData GetFilter(IpadMobilePosPaymodeQuery _ipadMobilePosPaymodeQuery, DbConnection _conn)
        {
            if (_ipadMobilePosPaymodeQuery == null)
            {
                return null;
            }
            var filterData = new SQLFilterData();
            StringBuilder where = new StringBuilder();
            // A caller-supplied Where is appended first, exactly as given and without a leading
            // and; each later condition starts with " and ".
            if (!String.IsNullOrEmpty(_ipadMobilePosPaymodeQuery.Where))
            {
                where.Append(_ipadMobilePosPaymodeQuery.Where);
            }
            // Only a positive tenant id adds a filter; a TenantId of 0 or below means no tenant
            // restriction at all.
            if (_ipadMobilePosPaymodeQuery.TenantId > 0)
            {
                where.Append(" and TenantId = " + _ipadMobilePosPaymodeQuery.TenantId.ToString());
            }
            if (!String.IsNullOrEmpty(_ipadMobilePosPaymodeQuery.ch_paymodeno))
            {
                where.Append(" and ch_paymodeno = '" + EscapeSqlText(_ipadMobilePosPaymodeQuery.ch_paymodeno) + "'");
            }
            if (!String.IsNullOrEmpty(_ipadMobilePosPaymodeQuery.ch_validflag))
            {
                where.Append(" and ch_validflag = '" + EscapeSqlText(_ipadMobilePosPaymodeQuery.ch_validflag) + "'");
            }
            // This compares the stored column text. With kind "1", the WHERE still sees the
            // table's ch_validflag_pos and not the 1/0 alias, because a SELECT alias is not
            // visible in WHERE.
            if (!String.IsNullOrEmpty(_ipadMobilePosPaymodeQuery.ch_validflag_pos))
            {
                where.Append(" and ch_validflag_pos = '" + EscapeSqlText(_ipadMobilePosPaymodeQuery.ch_validflag_pos) + "'");
            }

            string w = where.ToString();
            if (w != "")
            {
                // Substring(4) drops the first four characters, which are the leading " and" when
                // no custom Where was given. For example, TenantId 3 and ch_paymodeno 01 build "
                // and TenantId = 3 and ch_paymodeno = '01'", which becomes " TenantId = 3 and
                // ch_paymodeno = '01'".
                w = w.Substring(4);
            }
            filterData.Where = w;

            return filterData;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="_value">字符串值</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeSqlText(string _value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal, so O'K
            // becomes O''K. Null passes through as null, which string.Format and concatenation
            // render as empty text.
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// 创建表"selrofen_bt_mobilePos_paymode“的一条数据数据行
        /// </summary>
        /// <param name="_ipadMobilePosPaymodeData">“Mobile_Pos_Paymode”的数据数据</param>
        /// <param name="_trans">数据库Transaction</param>
        /// <param name="_row">“selrofen_bt_mobilePos_paymode”的数据数据行</param>
        /// <returns>“selrofen_bt_mobilePos_paymode”的数据数据行</returns>
        private DataRow CreateSystemParmeRow(IpadMobilePosPaymodeData _ipadMobilePosPaymodeData, DbTransaction _trans, DataRow _row = null)
        {
            if (_row == null)
            {
                // A new row for selrofen_bt_mobilePos_paymode is made only when the caller supplies
                // none; the batch path passes its own row.
                _row = ComEntityBase.CreateRow("selrofen_bt_mobilePos_paymode", _trans);
            }
            // Every call writes the same 19 columns, whether the row is new or supplied by the
            // batch path, so Insert, Update and InsertBatch store identical content for the same
            // object.
            Table.SetValue(_row, "TenantId", _ipadMobilePosPaymodeData.TenantId);
            Table.SetValue(_row, "ch_paymodeno", _ipadMobilePosPaymodeData.ch_paymodeno);
            Table.SetValue(_row, "vch_paymode", _ipadMobilePosPaymodeData.vch_paymode);
            Table.SetValue(_row, "ch_type", _ipadMobilePosPaymodeData.ch_type);
            Table.SetValue(_row, "num_rate", _ipadMobilePosPaymodeData.num_rate);
            Table.SetValue(_row, "ch_shortcut", _ipadMobilePosPaymodeData.ch_shortcut);
            Table.SetValue(_row, "num_maxface", _ipadMobilePosPaymodeData.num_maxface);
            Table.SetValue(_row, "ch_pointflag", _ipadMobilePosPaymodeData.ch_pointflag);
            Table.SetValue(_row, "ch_check", _ipadMobilePosPaymodeData.ch_check);
            Table.SetValue(_row, "ch_ticketno", _ipadMobilePosPaymodeData.ch_ticketno);
            Table.SetValue(_row, "ch_validflag", _ipadMobilePosPaymodeData.ch_validflag);
            Table.SetValue(_row, "ch_hang", _ipadMobilePosPaymodeData.ch_hang);
            Table.SetValue(_row, "ch_member", _ipadMobilePosPaymodeData.ch_member);
            Table.SetValue(_row, "ch_bus", _ipadMobilePosPaymodeData.ch_bus);
            Table.SetValue(_row, "ch_incomeflag", _ipadMobilePosPaymodeData.ch_incomeflag);
            Table.SetValue(_row, "ch_ctrl", _ipadMobilePosPaymodeData.ch_ctrl);
            Table.SetValue(_row, "ch_free", _ipadMobilePosPaymodeData.ch_free);
            Table.SetValue(_row, "ch_receivedflag", _ipadMobilePosPaymodeData.ch_receivedflag);
            Table.SetValue(_row, "ch_validflag_pos", _ipadMobilePosPaymodeData.ch_validflag_pos);
            return _row;
        }

         /// <summary>
         /// Builds an in-memory table shaped like selrofen_bt_mobilePos_paymode, with one row per
         /// list item, for ComEntityBase.SaveTable to write inside the batch's transaction.
         /// </summary>
         private DataTable CreateMobilePosPaymodeTable(List<IpadMobilePosPaymodeData> _IpadMobilePosPaymodeDataList, string _exFields, DbTransaction _trans)
        {
            //创建表"selrofen_bt_mobilePos_paymode"数据表结构
            DataTable dt = ComEntityBase.GetTableStruct("selrofen_bt_mobilePos_paymode", _trans);
            // A null list returns the bare structure with no rows and before any _exFields columns
            // are removed; an empty list goes through the loop and also yields no rows.
            if (_IpadMobilePosPaymodeDataList == null)
            {
                return dt;
            }
            // _exFields names the columns to drop from the structure before rows are filled;
            // InsertBatch passes an empty string.
            SysTool.RemoveColumns(dt, _exFields);
            //填充数据表数据
            foreach (IpadMobilePosPaymodeData item in _IpadMobilePosPaymodeDataList)
            {
                DataRow dr = dt.NewRow();
                // Passing dr makes CreateSystemParmeRow fill this table's own row instead of
                // creating one through ComEntityBase.CreateRow; the row joins the table only at
                // Rows.Add.
                dr = CreateSystemParmeRow(item, _trans, dr);
                Table.SetValue(dr, "TenantId", item.TenantId);
                Table.SetValue(dr, "ch_paymodeno", item.ch_paymodeno);
                Table.SetValue(dr, "vch_paymode", item.vch_paymode);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion
    }
}
