/*
 * Reads and writes rows of the ReturnItemLogs table over an Npgsql connection, and every public
 * method reports its outcome through an SQLResult whose ErrMessage carries the exception text when
 * something throws. Queries go through GetSQL, which starts from m_paymentsSQL, appends the WHERE
 * text that GetFilter builds from a ReturnItemQuery, and adds an ORDER BY; the rows that come back
 * are mapped into ReturnItemData through m_paymentsMapping. Writes fill DataRows shaped by the
 * table's own schema, using CreatePayModeDataeRow for one record or CreateReturnItemTable for a
 * list, and each write runs inside its own transaction. Each public method opens and releases its
 * own connection, so nothing is shared between calls except the two SQL string fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ReturnItemLog
{
    /// <summary>
    /// 退货项目访问类
    /// </summary>
    public class ReturnItemDao
    {
        /// <summary>退货项目表关联查询语句映射数据列</summary>
        private string m_paymentsMapping = @"
        Id as Id,
        TenantId as TenantId,
	    BranchId as BranchId,
        BillNo as BillNo,
        ItemId as ItemId,
        ItemName as ItemName,
        Price as Price,
        Qty as Quantity,
        OperDate as OperDate,
        Reason as Reason,
        IsPaid as IsPaid,
        Flag as Flag";

        /// <summary>退货项目表基本的关联查询语句</summary>
        private string m_paymentsSQL = "SELECT * FROM ReturnItemLogs";

        /// <summary>
        /// 构造方法
        /// </summary>
        public ReturnItemDao()
        {

        }

        /// <summary>
        /// 根据id查询退货项目信息
        /// </summary>
        /// <param name="_returnItemQuery">退货项目查询条件数据对象</param>
        /// <returns>退货项目信息数据</returns>
        public SQLResult<ReturnItemData> SelectById(ReturnItemQuery _returnItemQuery)
        {
            // The result is created before the connection is opened, so it can still be returned
            // carrying only ErrMessage when opening the connection or running the query throws.
            SQLResult<ReturnItemData> result = new SQLResult<ReturnItemData>();
            using (DbConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // Passing a query whose Id is above zero makes GetFilter add an Id condition,
                    // which is how this method narrows the SELECT to a single record.
                    SQLStatementData sqlState = this.GetSQL(_returnItemQuery, conn);

                    // Only the Row part of the select result is converted. m_paymentsMapping pairs
                    // each column with a name, for example Qty with Quantity, so only the twelve
                    // listed fields are filled.
                    ReturnItemData itemReturnInfo = Table.ConvertRowToData<ReturnItemData>(ComEntitySQL.Select(sqlState.SQL, sqlState.Parameters, conn).Row, m_paymentsMapping);

                    result.Data = itemReturnInfo;
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from ReturnItemDao.Select():" + ex.Message;
                }
                finally
                {
                    // Releases the connection as soon as the query is done, whether it succeeded
                    // or threw.
                    conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// 根据条件查询退货项目信息列表
        /// </summary>
        /// <param name="_returnItemQuery">退货项目查询条件数据对象</param>
        /// <returns>退货项目查询条件数据</returns>
        public SQLResult<List<ReturnItemData>> Select(ReturnItemQuery _returnItemQuery)
        {
            SQLResult<List<ReturnItemData>> result = new SQLResult<List<ReturnItemData>>();
            // With a null query, GetFilter returns null, so this returns every row of the table
            // ordered by tenantId, operdate.
            using (DbConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    SQLStatementData sqlState = this.GetSQL(_returnItemQuery, conn);
                    DataTable data = ComEntitySQL.Select(sqlState.SQL, sqlState.Parameters, conn).Table;

                    // The whole table is converted into a list, one ReturnItemData per row, using
                    // the same column mapping as SelectById.
                    result.Data = Table.ConvertTableToList<ReturnItemData>(data, m_paymentsMapping);
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from ReturnItemDao.SelectById():" + ex.Message;
                }
                finally
                {
                    conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// 插入退货项目
        /// </summary>
        /// <param name="_returnItemData">退货项目数据</param>
        /// <returns>退货数据信息</returns>
        public SQLResult<ReturnItemData> Insert(ReturnItemData _returnItemData)
        {
            SQLResult<ReturnItemData> result = new SQLResult<ReturnItemData>();
            // BeginTransaction is called right away, and Npgsql requires an open connection for
            // it, so the connection handed back here must already be open.
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The row's columns come from the table's structure read through the
                        // transaction, then are filled from the record's fields.
                        DataRow row = CreatePayModeDataeRow(_returnItemData, trans);

                        ComEntityNpgsql.Insert(row, trans);

                        // Commit runs before Data is set, so Data is only filled once the insert
                        // is durable; a failing commit falls into the catch and is rolled back.
                        trans.Commit();
                        // The caller's own object is returned. Anything the database fills in
                        // during the insert is not copied back into it by this method.
                        result.Data = _returnItemData;
                    }
                    catch (Exception ex)
                    {
                        // Rolling back discards a partial insert so the table is left as it was
                        // before the call.
                        if (trans != null) { trans.Rollback(); }
                        result.ErrMessage = "error from PayModeDataeDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 更新退货项目
        /// </summary>
        /// <param name="_returnItemData">退货数据</param>
        /// <returns>退货项目数据</returns>
        public SQLResult<ReturnItemData> Update(ReturnItemData _returnItemData)
        {
            SQLResult<ReturnItemData> result = new SQLResult<ReturnItemData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // TenantId is written as a bare number and Id as a quoted literal. For
                        // example, TenantId 5 and Id 12 give " TenantId = 5 and Id = '12' ".
                        string where = string.Format(" TenantId = {0} and Id = '{1}' ", _returnItemData.TenantId, _returnItemData.Id);
                        // Every column built by CreatePayModeDataeRow is written, so fields left
                        // empty on the record overwrite the stored values of the matched row.
                        ComEntityBase.Update(CreatePayModeDataeRow(_returnItemData, trans), where, trans);

                        // Data is never assigned in this method, so success shows only as an empty
                        // ErrMessage.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null) { trans.Rollback(); }
                        result.ErrMessage = "error from ReturnItemDao.Update()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 删除退货项目
        /// </summary>
        /// <param name="_returnItemData">退货项目数据</param>
        /// <returns>退货项目数据</returns>
        public SQLResult<ReturnItemData> Delete(ReturnItemData _returnItemData)
        {
            SQLResult<ReturnItemData> result = new SQLResult<ReturnItemData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Both values are written unquoted. For example, TenantId 5 and Id 12 give
                        // "tenantId=5 and id=12", which removes only that tenant's row with that
                        // id.
                        string where = string.Format("tenantId={0} and id={1}", _returnItemData.TenantId, _returnItemData.Id);
                        ComEntityBase.Delete("ReturnItemLogs", where, trans);
                        // Data is assigned before Commit, so when the commit throws, ErrMessage is
                        // set as well; callers should check ErrMessage first.
                        result.Data = _returnItemData;

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        result.ErrMessage = "error from ReturnItemDao.Delete()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 更新退货项目
        /// </summary>
        /// <param name="_returnItemData">退货数据</param>
        /// <returns>退货项目数据</returns>
        public SQLResult<ReturnItemData> UpdateFlag(ReturnItemData _returnItemData)
        {
            SQLResult<ReturnItemData> result = new SQLResult<ReturnItemData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // FieldValues is placed into the IN list as it stands, so it must already
                        // be a comma-separated id list. For example, TenantId 5, FieldValues
                        // "1,2,3" and Flag 1 give "set flag = 1 where (TenantId = 5 Or TenantId =
                        // 0) and Id in (1,2,3)". Rows with TenantId 0 are matched as well, the
                        // same rule GetFilter uses. An empty FieldValues yields "in ()", which
                        // PostgreSQL rejects, so the call ends in the catch.
                        ComEntityBase.Execute(string.Format(@"Update returnitemlogs set flag = {2} where (TenantId = {0} Or TenantId = 0) and Id in  ({1}) ", _returnItemData.TenantId, _returnItemData.AuxData.FieldValues, _returnItemData.Flag), trans);

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null) { trans.Rollback(); }
                        result.ErrMessage = "error from ReturnItemDao.Update()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 插入退货项目列表
        /// </summary>
        /// <param name="_returnItemList">退货项目数据列表</param>
        /// <returns>退货项目数据列表</returns>
        public SQLResult<List<ReturnItemData>> InsertList(List<ReturnItemData> _returnItemList)
        {
            SQLResult<List<ReturnItemData>> result = new SQLResult<List<ReturnItemData>>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Null is passed as the excluded-field list. The whole list is written by
                        // one SaveTable call inside one transaction, so when it throws, the
                        // rollback leaves none of the rows behind.
                        ComEntityBase.SaveTable(this.CreateReturnItemTable(_returnItemList, null, trans), trans);
                        trans.Commit();
                        result.Data = _returnItemList;
                    }
                    catch (Exception ex)
                    {
                        if (trans != null) { trans.Rollback(); }
                        result.ErrMessage = "error from PayModeDataeDao.InsertList()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        #region 私有的方法
        /// <summary>
        /// 构造数据库的SQL
        /// </summary>
        /// <param name="_returnItemQuery">退货项目查询条件数据对象</param>
        /// <returns>SQL语句</returns>
        private SQLStatementData GetSQL(ReturnItemQuery _returnItemQuery, DbConnection _conn)
        {
            // string.Format with no arguments returns the base SELECT unchanged, because it
            // contains no braces.
            string sql = string.Format(m_paymentsSQL);
            SQLFilterData filter = this.GetFilter(_returnItemQuery, _conn);
            // The WHERE keyword is only added when GetFilter produced a condition, so a null query
            // or one with no filters set selects the whole table.
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                sql = sql + " WHERE " + filter.Where;
            }

            // A caller's OrderBy is appended as written. Otherwise rows are sorted by tenant, then
            // by operation date. For example, a query with only BranchId 3 gives "SELECT * FROM
            // ReturnItemLogs WHERE BranchId = 3 Order By tenantId,operdate".
            if (_returnItemQuery != null && !string.IsNullOrEmpty(_returnItemQuery.OrderBy))
            {
                sql = sql + " Order By " + _returnItemQuery.OrderBy;
            }
            else
            {
                sql += " Order By tenantId,operdate";
            }

            SQLStatementData sqlSttementData = new SQLStatementData();
            sqlSttementData.SQL = sql;

            // GetFilter never assigns Parameters, so every filter value reaches the database as
            // literal text inside the SQL, not as a bound parameter.
            if (filter != null)
            {
                sqlSttementData.Parameters = filter.Parameters;
            }

            return sqlSttementData;
        }

        /// <summary>
        /// 构造SQL语句的查询条件
        /// </summary>
        /// <param name="_returnItemQuery">退货项目查询条件数据对象</param>
        /// <param name="_conn">数据库连接对象</param>
        /// <returns>数据库查询条件数据对象</returns>
        private SQLFilterData GetFilter(ReturnItemQuery _returnItemQuery, DbConnection _conn)
        {
            // A null query means no filtering at all, and GetSQL then skips the WHERE clause.
            if (_returnItemQuery == null)
            {
                return null;
            }

            SQLFilterData filterCondition = new SQLFilterData();
            StringBuilder sqlFilter = new StringBuilder();

            // Each condition is appended with a leading " and ", and the first one is trimmed off
            // below. Zero or negative ids mean "no filter" on that column. Rows with TenantId 0
            // are returned alongside the requested tenant's rows.
            if (_returnItemQuery.TenantId > 0)
            {
                sqlFilter.Append(" and (TenantId = " + _returnItemQuery.TenantId.ToString() + " Or TenantId = 0 )");
            }

            if (_returnItemQuery.BranchId > 0)
            {
                sqlFilter.Append(" and BranchId = " + _returnItemQuery.BranchId.ToString());
            }

            if (_returnItemQuery.Id > 0)
            {
                // The id is compared as a quoted literal, the same form Update uses for its key.
                sqlFilter.Append(" and Id = '" + _returnItemQuery.Id.ToString() + "'");
            }

            // The IsDisabled text is compared with the IsEnable column. Single quotes are doubled
            // so the value stays inside the SQL literal.
            if (!string.IsNullOrEmpty(_returnItemQuery.IsDisabled))
            {
                sqlFilter.Append(" and IsEnable = '" + _returnItemQuery.IsDisabled.Replace("'", "''") + "'");
            }

            // Zero is treated as "not set", so rows whose Flag is 0 can only be selected through
            // the free-form Where text.
            if (_returnItemQuery.Flag != 0)
            {
                sqlFilter.Append(" and Flag = " + _returnItemQuery.Flag.ToString()+" ");
            }

            if (!string.IsNullOrEmpty(_returnItemQuery.BillNo))
            {
                // Doubling single quotes keeps a bill number that contains a quote inside its
                // literal, for example O'1 becomes 'O''1'.
                sqlFilter.Append(" and billno = '" + _returnItemQuery.BillNo.Replace("'", "''") + "'");
            }
            if (!string.IsNullOrEmpty(_returnItemQuery.BillNos))
            {
                sqlFilter.Append($" and billno in ({string.Join("','",_returnItemQuery.BillNos)})");
            }
            // Unless AllType is set, the filter restricts results to one return-quantity type,
            // written as the enum's integer value. For example, a value of 1 gives " and
            // ReturnQtyType = 1".
            if (!_returnItemQuery.AllType)
            {
                sqlFilter.Append($" and ReturnQtyType = {(int)_returnItemQuery.ReturnQtyType}");
            }
            if (_returnItemQuery.BeginDate != null)
            {
                // Only the date part is kept, so the filter includes the whole start day, whatever
                // the time of day on BeginDate.
                sqlFilter.Append(string.Format(" and operdate >= '{0}'", _returnItemQuery.BeginDate.Value.ToString("yyyy-MM-dd")));
            }

            if (!string.IsNullOrEmpty(_returnItemQuery.Where))
            {
                // The caller's Where text is appended raw as one more condition, so it must be
                // valid SQL for this table.
                sqlFilter.AppendFormat(" and {0} ", _returnItemQuery.Where);
            }

            string where = sqlFilter.ToString();
            // Removing the first four characters strips the leading " and". For example, " and
            // BranchId = 3 and Flag = 1 " becomes " BranchId = 3 and Flag = 1 ". When no condition
            // was added, the empty string passes through unchanged.
            if (where != "")
            {
                where = where.Substring(4);
            }

            // An empty Where here tells GetSQL to add no WHERE clause.
            filterCondition.Where = where;

            return filterCondition;
        }

        /// <summary>
        /// 根据退货项目信息数据，创建数据行
        /// </summary>
        /// <param name="_returnItemData">退货项目信息数据</param>
        /// <param name="_conn">数据库事务对象</param>
        /// <returns>创建后的数据行</returns>
        private DataRow CreatePayModeDataeRow(ReturnItemData _returnItemData, NpgsqlTransaction _conn)
        {
            // The row takes its columns from the ReturnItemLogs structure read through the given
            // transaction. Twenty-four columns are then filled, including Id, and more of them
            // than m_paymentsMapping reads back; Quantity is stored in the Qty column.
            DataRow dataRow = ComEntityBase.CreateRow("ReturnItemLogs", _conn);

            Table.SetValue(dataRow, "TenantId", _returnItemData.TenantId);
            Table.SetValue(dataRow, "Id", _returnItemData.Id);
            Table.SetValue(dataRow, "BranchId", _returnItemData.BranchId);
            Table.SetValue(dataRow, "BillNo", _returnItemData.BillNo);
            Table.SetValue(dataRow, "ItemId", _returnItemData.ItemId);
            Table.SetValue(dataRow, "ItemName", _returnItemData.ItemName);
            Table.SetValue(dataRow, "Price", _returnItemData.Price);
            Table.SetValue(dataRow, "Qty", _returnItemData.Quantity);
            Table.SetValue(dataRow, "CardNo", _returnItemData.CardNo);
            Table.SetValue(dataRow, "OperId", _returnItemData.OperId);
            Table.SetValue(dataRow, "OperDate", _returnItemData.OperDate);
            Table.SetValue(dataRow, "Type", _returnItemData.Type);
            Table.SetValue(dataRow, "Reason", _returnItemData.Reason);
            Table.SetValue(dataRow, "IsPaid", _returnItemData.IsPaid);
            Table.SetValue(dataRow, "Flag", _returnItemData.Flag);
            Table.SetValue(dataRow, "UnitName", _returnItemData.UnitName);
            Table.SetValue(dataRow, "DataStatus", _returnItemData.DataStatus);

            Table.SetValue(dataRow, "FlowId", _returnItemData.FlowId);

            Table.SetValue(dataRow, "ReturnQtyType", _returnItemData.ReturnQtyType);
            Table.SetValue(dataRow, "PItemId", _returnItemData.PItemId);
            Table.SetValue(dataRow, "FlavorAddAmount", _returnItemData.FlavorAddAmount);
            Table.SetValue(dataRow, "IngredientAddAmount", _returnItemData.IngredientAddAmount);
            Table.SetValue(dataRow, "OriginalPrice", _returnItemData.OriginalPrice);
            Table.SetValue(dataRow, "ItemSaleType", _returnItemData.ItemSaleType);

            return dataRow;
        }

        /// <summary>
        /// Builds one DataTable holding a new row for each record in the list. Columns named in
        /// _exFields are removed from the structure first. Unlike CreatePayModeDataeRow, Id is not
        /// set here, so each row keeps that column's default.
        /// </summary>
        private DataTable CreateReturnItemTable(List<ReturnItemData> _returnItemList,string _exFields,DbTransaction _trans)
        {
            // The table structure is read through the caller's transaction, so the schema read and
            // the later save run inside the same transaction.
            DataTable table = ComEntityBase.GetTableStruct("ReturnItemLogs", _trans);
            SysTool.RemoveColumns(table, _exFields);

            foreach (var item in _returnItemList)
            {
                // NewRow gives a row with the table's columns that is not yet part of the table;
                // Rows.Add below attaches it, and the list's order is kept.
                DataRow newRow = table.NewRow();
                Table.SetValue(newRow, "TenantId", item.TenantId);
                Table.SetValue(newRow, "BranchId", item.BranchId);
                Table.SetValue(newRow, "BillNo", item.BillNo);
                Table.SetValue(newRow, "ItemId", item.ItemId);
                Table.SetValue(newRow, "ItemName", item.ItemName);
                Table.SetValue(newRow, "Price", item.Price);
                Table.SetValue(newRow, "Qty", item.Quantity);
                Table.SetValue(newRow, "CardNo", item.CardNo);
                Table.SetValue(newRow, "OperId", item.OperId);
                Table.SetValue(newRow, "OperDate", item.OperDate);
                Table.SetValue(newRow, "Type", item.Type);
                Table.SetValue(newRow, "Reason", item.Reason);
                Table.SetValue(newRow, "IsPaid", item.IsPaid);
                Table.SetValue(newRow, "Flag", item.Flag);
                Table.SetValue(newRow, "UnitName", item.UnitName);
                Table.SetValue(newRow, "DataStatus", item.DataStatus);
                Table.SetValue(newRow, "FlowId", item.FlowId);
                Table.SetValue(newRow, "ReturnQtyType", item.ReturnQtyType);
                Table.SetValue(newRow, "PItemId", item.PItemId);
                Table.SetValue(newRow, "FlavorAddAmount", item.FlavorAddAmount);
                Table.SetValue(newRow, "IngredientAddAmount", item.IngredientAddAmount);
                Table.SetValue(newRow, "OriginalPrice", item.OriginalPrice);
                Table.SetValue(newRow, "ItemSaleType", item.ItemSaleType);
                
                table.Rows.Add(newRow);
            }

            return table;
        }
        #endregion
    }
}
