/*
 * Reads and writes rows of the selrofen_u_out table, its log table selrofen_u_out_log, and the
 * FlowId link from sale lines in saleflows or offsaleflows to those rows, using a PostgreSQL
 * connection from SysConnection. Each public method opens its own connection; only Update can also
 * join a transaction passed in by the caller. Queries build their SQL through GetSQL or GetOutSQL
 * and the matching filter method, then turn the DataTable into objects through the
 * column-to-property mapping strings. Writes either fill DataTable rows with the Create helpers
 * and save them through ComEntityBase, or run hand-built UPDATE and DELETE text whose string
 * values pass through EscapeSql. Errors are caught and returned in ErrMessage on the result object
 * instead of being thrown, and some methods run their statements inside a transaction while others
 * send a semicolon-joined batch straight on the connection.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL
{
    /// <summary>
    /// Stateless apart from the mapping and SQL text fields set at construction, so one instance
    /// can serve any number of calls; every method either returns query results converted into
    /// DishOutData or SaleItemData objects, or reports success through Data plus an empty
    /// ErrMessage.
    /// </summary>
    public class DishOutDao
    {
        /// <summary>
        /// Mapping for saleflows or offsaleflows rows, written as "column as Property" pairs and
        /// passed to the Table conversion helpers in SelectSaleItem; several columns are renamed on
        /// the way, for example Id becomes SaleItemId, BillNo becomes OrderNo, SaleQty becomes
        /// SaleQuantity and SaleMoney becomes SaleAmount.
        /// </summary>
        private readonly string m_saleOrder_saleItemMapping = "Id as SaleItemId,\r\n" +
            "        BillNo as OrderNo,\r\n" +
            "        RowNo as RowNo,\r\n" +
            "        ParentNo as ParentNo,        \r\n" +
            "        ItemId as ItemId,\r\n" +
            "        ItemCode as ItemCode,\r\n" +
            "        ItemName as ItemName,\r\n" +
            "\r\n" +
            "        OriginalPrice as OriginalPrice,\r\n" +
            "        SalePrice as SalePrice,\r\n" +
            "\r\n" +
            "        SaleQty as SaleQuantity, \r\n" +
            "        SaleMoney as SaleAmount,\r\n" +
            "        DiscountReason as DiscountReason,\r\n" +
            "        DiscountType as DiscountType,\r\n" +
            "        Memo as Memo,\r\n" +
            "        IsPremium as IsPremium,\r\n" +
            "              \r\n" +
            "        IsPrintedAccountBill as IsPrintedAccountBill,\r\n" +
            "        ProgressState as ProgressState,\r\n" +
            "        ProgressTime as ProgressTime,\r\n" +
            "        AttachPropertyJson as AttachPropertyJson,\r\n" +
            "        ServerRowNo as ServerRowNo,\r\n" +
            "        DiscountRate as DiscountRate,\r\n" +
            "        PrinterNo as PrinterNo,\r\n" +
            "        LabelPrint as LabelPrint,\r\n" +
            "        WeightState as WeightState,\r\n" +
            "        ItemDetailId as ItemDetailId,\r\n" +
            "        PackageAddPrice as PackageAddPrice,\r\n" +
            "        ReturnSaleQty as ReturnSaleQty,\r\n" +
            "        PromotionID as PromotionID,\r\n" +
            "        PromotionName as PromotionName,\r\n" +
            "        sxid as sxid,\r\n" +
            "        FromType as FromType,\r\n" +
            "        OperId as OperId,\r\n" +
            "        CreateTime as CreateTime,\r\n" +
            "        UpdateTime as UpdateTime";

        /// <summary>
        /// Column-to-property mapping used by every DishOutData conversion in this class, for
        /// selrofen_u_out rows and also for log rows in SelectOut; for example int_flowid maps to
        /// FlowId, int_id to Id and int_barcode to Barcode, the names that Insert and the update
        /// methods rely on.
        /// </summary>
        private string m_memberTypeMapping = "int_flowid as FlowId,\r\n" +
            "        tenantid as TenantId,\r\n" +
            "        branchid as BranchId,\r\n" +
            "        ch_billno as BillNo,\r\n" +
            "        ch_tableno as TableNo,\r\n" +
            "        vch_tablename as TableName,\r\n" +
            "        ch_dishno as DishNo,\r\n" +
            "        itemid as ItemId,\r\n" +
            "        vch_dishname as DishName,\r\n" +
            "        vch_spec as Spec,\r\n" +
            "        int_id as Id,\r\n" +
            "        num_num as Num,\r\n" +
            "        num_out as NumOut,\r\n" +
            "        num_price as Price,\r\n" +
            "        vch_print_memo as PrintMemo,\r\n" +
            "        dt_operdate as Operdate,\r\n" +
            "        dt_warn as Warn,\r\n" +
            "        dt_warn2 as Warn2,\r\n" +
            "        int_barcode as Barcode,\r\n" +
            "        vch_memo as Memo,\r\n" +
            "        ch_printflag as Printflag,\r\n" +
            "        ch_hurry as Hurry,\r\n" +
            "        ch_dishflag as Dishflag,\r\n" +
            "        ch_getfoodno as GetfoodNo,\r\n" +
            "        dt_lastcall as LastCall,\r\n" +
            "        category_name as CategoryName,\r\n" +
            "        vch_print_memoall as MemoAll,\r\n" +
            "        vch_maintablename as MainTableName,\r\n" +
            "        unitname as UnitName,\r\n" +
            "        areaid as AreaId,\r\n" +
            "        dinetype as DineType\r\n";

        /// <summary>
        /// Same pairs, in the same order, as m_memberTypeMapping.
        /// </summary>
        private string m_OutMapping = "int_flowid as FlowId,\r\n" +
            "        tenantid as TenantId,\r\n" +
            "        branchid as BranchId,\r\n" +
            "        ch_billno as BillNo,\r\n" +
            "        ch_tableno as TableNo,\r\n" +
            "        vch_tablename as TableName,\r\n" +
            "        ch_dishno as DishNo,\r\n" +
            "        itemid as ItemId,\r\n" +
            "        vch_dishname as DishName,\r\n" +
            "        vch_spec as Spec,\r\n" +
            "        int_id as Id,\r\n" +
            "        num_num as Num,\r\n" +
            "        num_out as NumOut,\r\n" +
            "        num_price as Price,\r\n" +
            "        vch_print_memo as PrintMemo,\r\n" +
            "        dt_operdate as Operdate,\r\n" +
            "        dt_warn as Warn,\r\n" +
            "        dt_warn2 as Warn2,\r\n" +
            "        int_barcode as Barcode,\r\n" +
            "        vch_memo as Memo,\r\n" +
            "        ch_printflag as Printflag,\r\n" +
            "        ch_hurry as Hurry,\r\n" +
            "        ch_dishflag as Dishflag,\r\n" +
            "        ch_getfoodno as GetfoodNo,\r\n" +
            "        dt_lastcall as LastCall,\r\n" +
            "        category_name as CategoryName,\r\n" +
            "        vch_print_memoall as MemoAll,\r\n" +
            "        vch_maintablename as MainTableName,\r\n" +
            "        unitname as UnitName,\r\n" +
            "        areaid as AreaId,\r\n" +
            "        dinetype as DineType\r\n";

        /// <summary>
        /// Base query for selrofen_u_out under alias a; GetSQL appends WHERE and ORDER BY, so any
        /// filter text passed in must refer to columns through that alias.
        /// </summary>
        private string m_memberTypeSQL = "select a.* \r\n        from selrofen_u_out a";

        /// <summary>
        /// Base query for the log table selrofen_u_out_log under the same alias a, completed by
        /// GetOutSQL in the same way as the main query.
        /// </summary>
        private string m_OutSQL = "select a.* \r\n        from selrofen_u_out_log a";

        public DishOutDao()
        {

        }

        public SQLResult<DishOutData> SelectById(DishOutQuery _DishOutQuery)
        {
            SQLResult<DishOutData> result = new SQLResult<DishOutData>();
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var _SQLData = GetSQL(_DishOutQuery, _conn);
                // The statement comes from GetSQL, so which row is read depends entirely on the
                // query's Where text plus its tenant; the Row returned by the helper is then
                // mapped into a single DishOutData.
                DataRow dr = Microsoft.Common.ComEntityNpgsql.Select(_SQLData.SQL, _SQLData.Parameters, _conn).Row;
                // Conversion uses m_memberTypeMapping, so properties are filled from the aliased
                // database columns rather than from matching property names.
                result.Data = Microsoft.Common.Table.ConvertRowToData<DishOutData>(dr, m_memberTypeMapping);
            }
            catch (Exception ex)
            {
                // Any failure, including one while opening the query or converting the row, leaves
                // Data unset and puts the message here; the connection is still disposed in
                // finally.
                result.ErrMessage = "error from DishOutDao.SelectById():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }
        public SQLResult<List<DishOutData>> Select(DishOutQuery _DishOutQuery)
        {
            SQLResult<List<DishOutData>> result = new SQLResult<List<DishOutData>>();
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Same statement shape as SelectById: tenant filter, optional caller Where text,
                // and the caller's OrderBy or the default ordering.
                var _SQLData = GetSQL(_DishOutQuery, _conn);
                DataTable oldData = Microsoft.Common.ComEntityBase.Select(_SQLData.SQL, _SQLData.Parameters, _conn, false).Table;
                // Every returned row becomes one DishOutData; no rows gives whatever the helper
                // returns for an empty table.
                result.Data = Microsoft.Common.Table.ConvertTableToList<DishOutData>(oldData, m_memberTypeMapping);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from DishOutDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 获取划菜的出品记录
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<DishOutData>> SelectOut(DishOutQuery _DishOutQuery)
        {
            SQLResult<List<DishOutData>> result = new SQLResult<List<DishOutData>>();
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Reads from the log table through GetOutSQL, so the rows are past out entries
                // written by OutInsert rather than the current selrofen_u_out rows.
                var _SQLData = GetOutSQL(_DishOutQuery, _conn);
                DataTable oldData = Microsoft.Common.ComEntityBase.Select(_SQLData.SQL, _SQLData.Parameters, _conn, false).Table;
                // Log rows are converted with m_memberTypeMapping; log columns not listed there,
                // such as dt_ordertime written by CreateDishOutLogTable, do not reach the returned
                // objects.
                result.Data = Microsoft.Common.Table.ConvertTableToList<DishOutData>(oldData, m_memberTypeMapping);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from DishOutDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }

        public PaginationResult<List<DishOutData>> SelectPage(DishOutQuery _DishOutQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<DishOutData>> result = new PaginationResult<List<DishOutData>>();
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {

                // Paging is delegated to ComEntityNpgsql.SelectPage with the full ordered
                // statement; _isGetRecCount is passed through for the helper to decide whether a
                // total count is also produced.
                var _SQLData = GetSQL(_DishOutQuery, _conn);
                // The result object is replaced by the converted one here, so on an exception
                // thrown before this assignment the ErrMessage lands on the initially created
                // empty result.
                result = Microsoft.Common.Entity.ConvertToPaginationResult<DishOutData>(Microsoft.Common.ComEntityNpgsql.SelectPage(_SQLData.SQL, _SQLData.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn), m_memberTypeMapping);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from DishOutDao.SelectPage():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 根据订单单号和明细行号查询销售明细
        /// </summary>
        /// <param name="_orderData"></param>
        /// <returns></returns>
        public SQLResult<List<SaleItemData>> SelectSaleItem(SaleOrderData _orderData, List<SaleItemData> saleItemDatas, bool isOffSaleFlow = false)
        {
            var result = new SQLResult<List<SaleItemData>>();
            string mapping = m_saleOrder_saleItemMapping;
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // Lines are matched by bill number plus the RowNo of each given sale item;
                    // only RowNo is read from saleItemDatas, every other property is ignored.
                    var billNo = _orderData.OrderNo;
                    List<int> rowNos = saleItemDatas.Select(x => x.RowNo).ToList();
                    var tableName = "saleflows";
                    // The same bill can live in either saleflows or offsaleflows, and the flag
                    // picks which one is read; it must match the table Insert wrote FlowId into.
                    if (isOffSaleFlow)
                    {
                        tableName = "offsaleflows";
                    }
                    // RowNo values are integers, so they are joined without quotes: rows 1, 3 and
                    // 4 give IN (1,3,4); an empty list gives IN (), which PostgreSQL rejects as a
                    // syntax error, so the caller gets ErrMessage and no Data.
                    var flowString = string.Join(",", rowNos);
                    // The bill number is placed inside single quotes after EscapeSql doubles any
                    // quote in it, which keeps the literal intact for values like A'1.
                    var sql = "SELECT * FROM " + tableName + " WHERE billno = '" + EscapeSql(billNo) + "' AND rowno IN (" + flowString + ")";
                    DataTable dataTable = Microsoft.Common.ComEntityNpgsql.Select(sql, conn).Table;
                    // SELECT * returns raw column names, and the saleflows mapping renames them
                    // onto SaleItemData properties.
                    List<SaleItemData> saleItemDataList = Microsoft.Common.Table.ConvertTableToList<SaleItemData>(dataTable, mapping);
                    result.Data = saleItemDataList;
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DishOutDao.SelectSaleItem()" + ex.Message;
                }
                finally
                {
                    conn?.Dispose();
                }
            }
            return result;
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="_DishOutDatas"></param>
        /// <returns></returns>
        public SQLResult<List<DishOutData>> Insert(List<DishOutData> _DishOutDatas,out Dictionary<long,long> saleItemIdToFlowId,bool isOffSaleFlow = false)
        {
            // Assigned before anything can fail, so the caller always receives a dictionary; after
            // a rollback it may still hold the entries gathered before the failing statement.
            saleItemIdToFlowId = new Dictionary<long, long>();
            SQLResult<List<DishOutData>> result = new SQLResult<List<DishOutData>>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // All rows are saved first, inside the transaction, because the FlowId
                        // values needed below exist only once the rows are written;
                        // CreateDishOutTable leaves int_flowid unset and removes no columns.
                        ComEntityBase.SaveTable(CreateDishOutTable(_DishOutDatas, null, _trans), _trans, "");
                        // The read-back uses the bill number of the first item only, so all items
                        // are expected to share one bill; an empty list throws here after the
                        // empty save, rolls back and reports the error.
                        string billNo = _DishOutDatas[0].BillNo;
                        var sql = "SELECT * FROM selrofen_u_out WHERE ch_billno = '" + EscapeSql(billNo) + "'";
                        // The read runs on the same transaction so it sees the rows just saved but
                        // not yet committed; it returns every row of that bill, including ones
                        // saved by earlier calls.
                        DataTable dataTable = Microsoft.Common.ComEntityNpgsql.Select(sql, _trans).Table;
                        List<DishOutData> dishOutDatas = Microsoft.Common.Table.ConvertTableToList<DishOutData>(dataTable, m_memberTypeMapping);
                        // Barcode carries the id of the matching saleflows or offsaleflows line,
                        // which is what the UPDATE below keys on.
                        List<long> allBarCodes = _DishOutDatas.Select(x => x.Barcode).ToList();
                        var tableName = "saleflows";
                        if (isOffSaleFlow)
                        {
                            tableName = "offsaleflows";
                        }
                        List<string> sqlList = new List<string>();
                        foreach (long barCode in allBarCodes)
                        {
                            // Several stored rows can share a barcode when the bill already had
                            // rows for it; with no ORDER BY on the read, which one comes first is
                            // up to the database.
                            var _dishOutDataList = dishOutDatas.Where(x => x.Barcode == barCode).ToList();
                            if (_dishOutDataList.Count > 0)
                            {
                                // Example: a saved row with barcode 101 and int_flowid 57 yields
                                // UPDATE saleflows SET FlowId = 57 WHERE id = 101, linking the
                                // sale line back to its out row.
                                var updateSql = string.Format("UPDATE {0} SET FlowId = {1} WHERE id = {2}", tableName, _dishOutDataList[0].FlowId, barCode);
                                sqlList.Add(updateSql);
                                // A barcode repeated in the input adds the same UPDATE again but
                                // keeps only its first dictionary entry, so the dictionary has one
                                // entry per distinct barcode that was found.
                                if (!saleItemIdToFlowId.Keys.Contains(barCode))
                                {
                                    saleItemIdToFlowId.Add(barCode, _dishOutDataList[0].FlowId);
                                }
                            }
                        }
                        // If no barcode matched a stored row, no UPDATE is sent and the commit
                        // stores only the new rows.
                        if (sqlList.Count > 0)
                        {
                            ComEntityBase.Execute(string.Join(";", sqlList), _trans);
                        }
                        // Committing after both the save and the updates makes the new rows and
                        // the sale-line FlowIds land together or not at all; Data is never set, so
                        // success shows only as an empty ErrMessage.
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        _trans?.Rollback();
                        result.ErrMessage = "error from DishOutDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        _trans?.Dispose();
                        _conn.Dispose();
                    }
                }

            }
            return result;
        }
        /// <summary>
        /// 出品插入
        /// </summary>
        /// <param name="_DishOutDatas"></param>
        /// <returns></returns>
        public SQLResult<DishOutData> OutInsert(DishOutData _DishOutDatas)
        {
            SQLResult<DishOutData> result = new SQLResult<DishOutData>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The log row copies the input with int_id set to its FlowId and num_out
                        // set to Num minus NumOut; kind "1" is passed to the log builder.
                        ComEntityBase.SaveTable(CreateDishOutLogTable(_DishOutDatas, null, _trans, "1"), _trans, "");
                        string wherestr = string.Format("WHERE tenantId={0} and int_flowid={1}", _DishOutDatas.TenantId, _DishOutDatas.FlowId);
                        // The main row's num_out is set to the full Num of the input: with Num 3
                        // and NumOut 1, the log row stores 2 and selrofen_u_out.num_out becomes 3.
                        var updateSqlstr = "UPDATE selrofen_u_out  set num_out = " + _DishOutDatas.Num + " ";
                        // The row is found by tenant and int_flowid, and both writes share the
                        // transaction, so a failed update also drops the log row.
                        ComEntityBase.Execute(updateSqlstr+ wherestr, _trans);
                        _trans.Commit();
                        // Data returns the same input object unchanged; nothing read from the
                        // database is put into it.
                        result.Data = _DishOutDatas;

                    }
                    catch (Exception ex)
                    {
                        _trans?.Rollback();
                        result.ErrMessage = "error from DishOutDao.OutInsert()" + ex.Message;
                    }
                    finally
                    {
                        _trans?.Dispose();
                        _conn.Dispose();
                    }
                }

            }
            return result;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="_DishOutData"></param>
        /// <returns></returns>
        public SQLResult<DishOutData> Update(DishOutData _DishOutData, NpgsqlTransaction _trans = null)
        {
            SQLResult<DishOutData> result = new SQLResult<DishOutData>();
            var isNew = false;
            NpgsqlConnection _conn = null;
            // With no transaction passed, this method opens a connection, begins a transaction and
            // owns both; with one passed, committing and disposing stay with the caller.
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                isNew = true;
            }

            try
            {
                // The target row is picked by tenant, bill number and int_id, not by int_flowid,
                // even though the written row also carries int_flowid.
                string wherestr = string.Format("tenantId={0} and ch_billno='{1}' and int_id={2}", _DishOutData.TenantId, EscapeSql(_DishOutData.BillNo),_DishOutData.Id);
                // "CreateTime" is passed as the excluded field list, so that column is removed
                // from the row before the update and keeps its stored value.
                Microsoft.Common.ComEntityBase.Update(CreateDishoOutRow(_DishOutData, "CreateTime", null, _trans), wherestr, _trans);
                // Only a transaction opened here is committed here; a caller's transaction stays
                // open for more work.
                if (isNew)
                {
                    _trans.Commit();
                }
                result.Data = _DishOutData;
            }
            catch (Exception ex)
            {
                // A failure rolls back the transaction whether it was opened here or supplied by
                // the caller.
                _trans?.Rollback();
                result.ErrMessage = "error from DishOutDao.Update()" + ex.Message;
            }
            finally
            {
                // Disposal is limited to the pair opened here, so a caller's transaction and
                // connection survive this call.
                if (_trans != null && isNew)
                {
                    _trans.Dispose();
                    _conn.Dispose();
                }
            }
            return result;
        }

        public SQLResult<bool> UpdateBillNo(string oldBillNo, string newBillNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            NpgsqlConnection conn = null;
            NpgsqlTransaction trans = null;
            try
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                trans = conn.BeginTransaction();
                List<string> sqlList = new List<string>();
                // The bill number is renamed in both the main and the log table so that queries by
                // bill keep finding the full history under the new number.
                var outsqlstr = "UPDATE selrofen_u_out SET ch_billno = '" + EscapeSql(newBillNo) + "'" + " WHERE ch_billno = '" + EscapeSql(oldBillNo) + "'";
                var outSqllogstr = "UPDATE selrofen_u_out_log SET ch_billno = '" + EscapeSql(newBillNo) + "'" + " WHERE ch_billno = '" + EscapeSql(oldBillNo) + "'";
                // Only offsaleflows is touched, and on the old bill number: the FlowId that Insert
                // wrote there is overwritten with 0.
                var outSqlflowstr = "UPDATE offsaleflows SET flowid = 0" + " WHERE billno = '" + EscapeSql(oldBillNo) + "'";
                sqlList.Add(outsqlstr);
                sqlList.Add(outSqllogstr);
                sqlList.Add(outSqlflowstr);

                // The three statements go out as one semicolon-joined command inside the
                // transaction, so either all three apply or none do.
                ComEntityBase.Execute(string.Join(";", sqlList), trans);
                result.Data = true;
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans?.Rollback();
                result.ErrMessage = "error from DishOutDao.UpdateBillNo()" + ex?.Message;
            }
            finally
            {
                conn?.Dispose();
                trans?.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 催菜修改
        /// </summary>
        /// <param name="dishOutData"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateUrgeList(List<DishOutData> dishOutData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            var smfsSB = string.Join(",", dishOutData.Select(x => x.Barcode).ToList());
            var conn = SysConnection.GetNpgsqlConnectionSql();
            var trans = conn.BeginTransaction();
            try
            {
                List<string> sqlist = new List<string>();
                foreach (DishOutData dd in dishOutData)
                {
                    // Each row is picked by bill and int_id and gets ch_hurry set to 'C'; one
                    // UPDATE per item, all sent together below.
                    string sql = "UPDATE selrofen_u_out SET ch_hurry = 'C' WHERE ch_billno = '" + EscapeSql(dd.BillNo) + "' AND int_id = " + dd.Id;
                    sqlist.Add(sql);
                }
                // The joined batch runs through the connection, and Commit follows only after the
                // batch returns without an exception.
                ComEntityBase.Execute(string.Join(";", sqlist), conn);
                trans.Commit();
                result.Data = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                result.ErrMessage = "error from DishOutDao.UpdateUrgeList()" + ex?.Message;
            }
            finally
            {
                if (trans != null)
                {
                    trans.Dispose();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// UpdateMemberId
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="billNo"></param>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateMemberId(long tenantId, string billNo, long memberId)
        {
            var result = new SQLResult<bool>() { Data = false };
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Placeholders are {0} member id, {1} tenant id and {2} bill number; the
                        // bill value is escaped and quoted, the two numbers are written bare.
                        var sql = "update  selrofen_u_out  set memberid={0} where tenantid={1} and ch_billno='{2}'";

                        var sqllog = "update  selrofen_u_out_log  set memberid={0} where tenantid={1} and ch_billno='{2}'";
                        // Both tables get the member id for every row of the bill within one
                        // transaction, so main and log rows stay in step.
                        ComEntityBase.Execute(string.Format(sql, memberId, tenantId, EscapeSql(billNo)), _trans);
                        sqllog = string.Format(sqllog, memberId, tenantId, EscapeSql(billNo));
                        ComEntityBase.Execute(sqllog, _trans);
                        _trans.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        // On failure Data stays false from the initializer and no explicit
                        // rollback is issued; the uncommitted transaction is only disposed.
                        result.ErrMessage = "error from DishOutDao.UpdateMemberId()" + ex.Message;
                    }
                    finally
                    {
                        _trans?.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 按单号删除
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<bool> DeleteByOrderNo(string _billNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Every selrofen_u_out row of the bill is removed; log rows in
                        // selrofen_u_out_log and FlowId values on sale lines are left as they are.
                        string wherestr = string.Format(@" ch_billno='{0}'", EscapeSql(_billNo));
                        ComEntityBase.Delete("selrofen_u_out", wherestr, _trans);
                        _trans.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        _trans.Rollback();
                        result.ErrMessage = "error from DishOutDao.DeleteByOrderNo()" + ex.Message;
                    }
                    finally
                    {
                        _trans?.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="_DishOutData"></param>
        /// <returns></returns>
        public SQLResult<DishOutData> Delete(DishOutData _DishOutData)
        {
            SQLResult<DishOutData> result = new SQLResult<DishOutData>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Deletes the single out row identified by tenant and int_flowid; Data
                        // echoes the input object, not a row read back.
                        string wherestr = string.Format("tenantId={0} and int_flowid={1}", _DishOutData.TenantId, _DishOutData.FlowId);
                        ComEntityBase.Delete("selrofen_u_out", wherestr, _trans);
                        result.Data = _DishOutData;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        _trans.Rollback();
                        result.ErrMessage = "error from DishOutDao.Delete()" + ex.Message;
                    }
                    finally
                    {
                        _trans?.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }


        private SQLStatementData GetSQL(DishOutQuery _DishOutQuery, DbConnection _conn)
        {
            // string.Format leaves the template unchanged because it has no placeholder; the
            // tenant restriction comes from the parameter GetFilter adds.
            string SQL = string.Format(m_memberTypeSQL, _DishOutQuery.TenantId);


            // The filter is null only when the query object is null, in which case no WHERE is
            // added and no parameters are attached.
            SQLFilterData FilterData = GetFilter(_DishOutQuery, _conn);

            if (FilterData != null && !string.IsNullOrEmpty(FilterData.Where))
            {
                SQL += " WHERE " + FilterData.Where;
            }

            // OrderBy text is appended verbatim, so it must be valid SQL against alias a; without
            // it, rows are ordered by a.tenantId then a.Id.
            if (_DishOutQuery != null && !string.IsNullOrEmpty(_DishOutQuery.OrderBy))
            {
                SQL = SQL + " Order By " + _DishOutQuery.OrderBy;
            }
            else
            {
                SQL = SQL + " Order By a.tenantId,a.Id";
            }


            SQLStatementData _SQLData = new SQLStatementData();
            _SQLData.SQL = SQL;
            if (FilterData != null)
            {
                // The parameters travel with the SQL text so that the @tenantId placeholder in the
                // WHERE clause is bound at execution.
                _SQLData.Parameters = FilterData.Parameters;
            }

            return _SQLData;
        }

        private SQLStatementData GetOutSQL(DishOutQuery _DishOutQuery, DbConnection _conn)
        {
            // Same assembly as GetSQL, but on the log table template and with GetOutFilter.
            string SQL = string.Format(m_OutSQL, _DishOutQuery.TenantId);

            SQLFilterData FilterData = GetOutFilter(_DishOutQuery, _conn);

            if (FilterData != null && !string.IsNullOrEmpty(FilterData.Where))
            {
                SQL += " WHERE " + FilterData.Where;
            }

            if (_DishOutQuery != null && !string.IsNullOrEmpty(_DishOutQuery.OrderBy))
            {
                SQL = SQL + " Order By " + _DishOutQuery.OrderBy;
            }
            else
            {
                SQL = SQL + " Order By a.tenantId,a.Id";
            }


            SQLStatementData _SQLData = new SQLStatementData();
            _SQLData.SQL = SQL;
            if (FilterData != null)
            {
                _SQLData.Parameters = FilterData.Parameters;
            }

            return _SQLData;
        }

        private SQLFilterData GetFilter(DishOutQuery _DishOutQuery, DbConnection _conn)
        {
            // A null query yields no filter at all, which GetSQL treats as no WHERE clause.
            if (_DishOutQuery == null)
            {
                return null;
            }

            SQLFilterData _FilterData = new SQLFilterData();

            StringBuilder Filter = new StringBuilder();
            // The caller's Where text is inserted verbatim as raw SQL, joined to the tenant
            // condition with and.
            if (!string.IsNullOrEmpty(_DishOutQuery.Where))
            {
                Filter.Append(" and " + _DishOutQuery.Where);
            }

            // The tenant restriction is always added as a bound parameter, so every filtered query
            // is limited to one tenant.
            _FilterData.Parameters.Add(new NpgsqlParameter("@tenantId", _DishOutQuery.TenantId));

            Filter.Append(" and a.tenantId = @tenantId");

            string WhereStr = Filter.ToString();
            if (WhereStr != "")
            {
                // Every condition was added with a leading " and", so removing the first four
                // characters drops the first one: " and a.x=1 and a.tenantId = @tenantId" becomes
                // " a.x=1 and a.tenantId = @tenantId"; the string is never empty because the
                // tenant condition is always present.
                WhereStr = WhereStr.Substring(4);
            }

            _FilterData.Where = WhereStr;

            return _FilterData;
        }

        private SQLFilterData GetOutFilter(DishOutQuery _DishOutQuery, DbConnection _conn)
        {
            if (_DishOutQuery == null)
            {
                return null;
            }

            SQLFilterData _FilterData = new SQLFilterData();

            StringBuilder Filter = new StringBuilder();
            // Built exactly like GetFilter: optional raw Where text plus the bound tenant
            // condition, with the leading " and" cut off below.
            if (!string.IsNullOrEmpty(_DishOutQuery.Where))
            {
                Filter.Append(" and " + _DishOutQuery.Where);
            }

            _FilterData.Parameters.Add(new NpgsqlParameter("@tenantId", _DishOutQuery.TenantId));

            Filter.Append(" and a.tenantId = @tenantId");

            string WhereStr = Filter.ToString();
            if (WhereStr != "")
            {
                WhereStr = WhereStr.Substring(4);
            }

            _FilterData.Where = WhereStr;

            return _FilterData;
        }
        /// <summary>
        /// Builds one selrofen_u_out row for Update; unlike CreateDishOutTable it sets int_flowid
        /// and never sets mainOrderNo, SubdId, PositionMemo or CategoryId.
        /// </summary>
        private DataRow CreateDishoOutRow(DishOutData _DishOutData, string _exFields,SqlConnection _conn,DbTransaction _trans)
        {
            // The row comes from ComEntityBase.CreateRow using the column list in the item's
            // AuxData.Fields, and the excluded fields are then removed from its table before any
            // values are set.
            DataRow _DishOutRow = ComEntityBase.CreateRow("selrofen_u_out", _DishOutData.AuxData.Fields, _conn, _trans);
            SysTool.RemoveColumns(_DishOutRow.Table, _exFields);
            Table.SetValue(_DishOutRow, "tenantid", _DishOutData.TenantId);
            Table.SetValue(_DishOutRow, "branchid", _DishOutData.BranchId);
            Table.SetValue(_DishOutRow, "int_flowid", _DishOutData.FlowId);
            Table.SetValue(_DishOutRow, "ch_billno", _DishOutData.BillNo);
            Table.SetValue(_DishOutRow, "ch_tableno", _DishOutData.TableNo);
            Table.SetValue(_DishOutRow, "vch_tablename", _DishOutData.TableName);
            Table.SetValue(_DishOutRow, "ch_dishno", _DishOutData.DishNo);
            Table.SetValue(_DishOutRow, "itemid", _DishOutData.ItemId);
            Table.SetValue(_DishOutRow, "vch_dishname", _DishOutData.DishName);
            Table.SetValue(_DishOutRow, "vch_spec", _DishOutData.Spec);
            Table.SetValue(_DishOutRow, "int_id", _DishOutData.Id);
            Table.SetValue(_DishOutRow, "num_num", _DishOutData.Num);
            Table.SetValue(_DishOutRow, "num_out", _DishOutData.NumOut);
            Table.SetValue(_DishOutRow, "num_price", _DishOutData.Price);
            Table.SetValue(_DishOutRow, "vch_print_memo", _DishOutData.PrintMemo);
            Table.SetValue(_DishOutRow, "dt_operdate", _DishOutData.Operdate);
            Table.SetValue(_DishOutRow, "dt_warn", _DishOutData.Warn);
            Table.SetValue(_DishOutRow, "dt_warn2", _DishOutData.Warn2);
            Table.SetValue(_DishOutRow, "int_barcode", _DishOutData.Barcode);
            Table.SetValue(_DishOutRow, "vch_memo", _DishOutData.Memo);
            Table.SetValue(_DishOutRow, "ch_printflag", _DishOutData.Printflag);
            Table.SetValue(_DishOutRow, "ch_hurry", _DishOutData.Hurry);
            Table.SetValue(_DishOutRow, "ch_dishflag", _DishOutData.Dishflag);
            Table.SetValue(_DishOutRow, "ch_getfoodno", _DishOutData.GetfoodNo);
            Table.SetValue(_DishOutRow, "dt_lastcall", _DishOutData.LastCall);
            Table.SetValue(_DishOutRow, "category_name", _DishOutData.CategoryName);
            Table.SetValue(_DishOutRow, "vch_print_memoall", _DishOutData.MemoAll);
            Table.SetValue(_DishOutRow, "vch_maintablename", _DishOutData.MainTableName);
            Table.SetValue(_DishOutRow, "unitname", _DishOutData.UnitName);
            Table.SetValue(_DishOutRow, "areaid", _DishOutData.AreaId);
            Table.SetValue(_DishOutRow, "dinetype", _DishOutData.DineType);
            Table.SetValue(_DishOutRow, "MemberId", _DishOutData.MemberId);
            Table.SetValue(_DishOutRow, "RemindStatus", _DishOutData.RemindStatus);

            return _DishOutRow;
        }
        private DataTable CreateDishOutTable(List<DishOutData> _DishOutDatas, string _exFields, DbTransaction _trans)
        {
            // The table takes its column layout from selrofen_u_out in the database, so the names
            // set below must exist there; excluded fields are removed first.
            DataTable table = ComEntityBase.GetTableStruct("selrofen_u_out",_trans);
            SysTool.RemoveColumns(table, _exFields);

            // A null list returns the empty structured table, which saves no rows.
            if (_DishOutDatas == null)
            {
                return table;
            }
            // One new row per item, in input order; int_flowid is not set, so Insert reads the
            // stored values back afterwards.
            for (int i = 0; i < _DishOutDatas.Count; ++i)
            {
                DishOutData item = _DishOutDatas[i];

                DataRow row = table.NewRow();

                Table.SetValue(row, "tenantid", item.TenantId);
                Table.SetValue(row, "branchid", item.BranchId);
                Table.SetValue(row, "ch_billno", item.BillNo);
                Table.SetValue(row, "ch_tableno", item.TableNo);
                Table.SetValue(row, "vch_tablename", item.TableName);
                Table.SetValue(row, "ch_dishno", item.DishNo);
                Table.SetValue(row, "itemid", item.ItemId);
                Table.SetValue(row, "vch_dishname", item.DishName);
                Table.SetValue(row, "vch_spec", item.Spec);
                Table.SetValue(row, "int_id", item.Id);
                Table.SetValue(row, "num_num", item.Num);
                Table.SetValue(row, "num_out", item.NumOut);
                Table.SetValue(row, "num_price", item.Price);
                Table.SetValue(row, "vch_print_memo", item.PrintMemo);
                Table.SetValue(row, "dt_operdate", item.Operdate);
                Table.SetValue(row, "dt_warn", item.Warn);
                Table.SetValue(row, "dt_warn2", item.Warn2);
                Table.SetValue(row, "int_barcode", item.Barcode);
                Table.SetValue(row, "vch_memo", item.Memo);
                Table.SetValue(row, "ch_printflag", item.Printflag);
                Table.SetValue(row, "ch_hurry", item.Hurry);
                Table.SetValue(row, "ch_dishflag", item.Dishflag);
                Table.SetValue(row, "ch_getfoodno", item.GetfoodNo);
                Table.SetValue(row, "dt_lastcall", item.LastCall);
                Table.SetValue(row, "category_name", item.CategoryName);
                Table.SetValue(row, "vch_print_memoall", item.MemoAll);
                Table.SetValue(row, "vch_maintablename", item.MainTableName);
                Table.SetValue(row, "unitname", item.UnitName);
                Table.SetValue(row, "areaid", item.AreaId);
                Table.SetValue(row, "dinetype", item.DineType);
                Table.SetValue(row, "MemberId", item.MemberId);
                //新版方案字段
                Table.SetValue(row, "mainOrderNo", item.MainBillNo ?? "");
                Table.SetValue(row, "SubdId", item.SubdId);
                Table.SetValue(row, "PositionMemo", item.PositionMemo);
                Table.SetValue(row, "CategoryId", item.CategoryId);
                Table.SetValue(row, "RemindStatus", item.RemindStatus);

                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// Builds a single-row table for selrofen_u_out_log from one out item; a null item yields
        /// the empty table.
        /// </summary>
        private DataTable CreateDishOutLogTable(DishOutData _DishOutData, string _exFields, DbTransaction _trans, string kind = "0")
        {
            var table = ComEntityBase.GetTableStruct("selrofen_u_out_log", _trans);
            SysTool.RemoveColumns(table, _exFields);

            if (_DishOutData == null)
            {
                return table;
            }
            DishOutData item = _DishOutData;
            DataRow row = table.NewRow();

            Table.SetValue(row, "tenantid", item.TenantId);
            Table.SetValue(row, "branchid", item.BranchId);
            Table.SetValue(row, "ch_billno", item.BillNo);
            Table.SetValue(row, "ch_tableno", item.TableNo);
            Table.SetValue(row, "vch_tablename", item.TableName);
            Table.SetValue(row, "ch_dishno", item.DishNo);
            Table.SetValue(row, "itemid", item.ItemId);
            Table.SetValue(row, "vch_dishname", item.DishName);
            Table.SetValue(row, "vch_spec", item.Spec);
            // The log row's int_id holds the out row's FlowId, which is how UpdateOrderData finds
            // log rows again (WHERE int_id = FlowId).
            Table.SetValue(row, "int_id", item.FlowId);
            decimal num = 0;
            num = item.Num;
            Table.SetValue(row, "num_num", num);
            // Stores the difference between the item's Num and NumOut, for example 5 and 2 give 3,
            // while num_num keeps the full 5.
            Table.SetValue(row, "num_out", num - item.NumOut);

            Table.SetValue(row, "num_price", item.Price);
            Table.SetValue(row, "vch_print_memo", item.PrintMemo);
            // The item's original Operdate moves to dt_ordertime, and dt_operdate receives the
            // local time of writing as a "yyyy-MM-dd HH:mm:ss" string.
            Table.SetValue(row, "dt_ordertime", item.Operdate);
            Table.SetValue(row, "dt_operdate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Table.SetValue(row, "dt_warn", item.Warn);
            Table.SetValue(row, "dt_warn2", item.Warn2);
            Table.SetValue(row, "int_barcode", item.Barcode);
            Table.SetValue(row, "vch_memo", item.Memo);
            Table.SetValue(row, "ch_printflag", item.Printflag);
            Table.SetValue(row, "ch_hurry", item.Hurry);
            Table.SetValue(row, "ch_dishflag", item.Dishflag);
            Table.SetValue(row, "ch_getfoodno", item.GetfoodNo);
            Table.SetValue(row, "dt_lastcall", item.LastCall);
            Table.SetValue(row, "category_name", item.CategoryName);
            Table.SetValue(row, "vch_print_memoall", item.MemoAll);
            Table.SetValue(row, "vch_maintablename", item.MainTableName);
            Table.SetValue(row, "unitname", item.UnitName);
            Table.SetValue(row, "areaid", item.AreaId);
            Table.SetValue(row, "dinetype", item.DineType);
            Table.SetValue(row, "MemberId", item.MemberId);
            //新版方案字段
            Table.SetValue(row, "mainOrderNo", item.MainBillNo ?? "");

            table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// //划菜异常 修改对应明细表信息
        /// </summary>
        /// <param name="dishOutDatas">每个划菜中，只包含一个明细项目</param>
        /// <returns></returns>
        public SQLResult<bool> UpdataDishOutList(List<DishOutData> dishOutDatas)
        {
            // Runs without a transaction: the statements go out as one batch on the connection,
            // and on failure ErrMessage holds the whole exception text including the stack trace.
            var result = new SQLResult<bool>();
            DbConnection connection = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var sqlList = new List<string>();
                foreach (var dishOutData in dishOutDatas)
                {
                    // Each row, found by int_flowid, gets its int_id and bill number overwritten;
                    // int_id is written as a quoted literal that PostgreSQL converts to the
                    // column's type.
                    var sqlstr = string.Format("UPDATE selrofen_u_out SET int_id = '{0}', ch_billno = '{1}' WHERE int_flowid = {2}",
                                 dishOutData.Id, EscapeSql(dishOutData.BillNo),dishOutData.FlowId);
                    sqlList.Add(sqlstr);
                }
                ComEntityBase.Execute(string.Join(";", sqlList), connection);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex?.ToString();
            }
            finally
            {
                connection.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 并台
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> UpdataTable(DeskData fromDesk, DeskData toDesk, SaleOrderData oldSaleOrData,SaleOrderData newSaleOrData, List<int> oldRowList, List<int> newRowList)
        {
            var result = new SQLResult<bool>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var sqlList = new List<string>();
                // The two branches differ by whether the target desk already has an order: with
                // one, rows of both bills move to the target desk and are tagged with two
                // different fixed labels; without one, only the source bill moves.
                if (toDesk?.OrderData != null)      //目标桌台有订单
                {
                    // Rows of the source bill get the target desk's id, area and name plus the
                    // first fixed label; fromDesk.OrderData must be non-null here and in the other
                    // branch.
                    var oldDeskSqlstr = string.Format("UPDATE selrofen_u_out SET ch_tableno = '{0}', areaid = {1} , vch_tablename = '{2}', vch_maintablename  ='拼1' WHERE ch_billno = '{3}'",
                                    EscapeSql(toDesk.DeskId),toDesk.AreaId, EscapeSql(toDesk.DeskName), EscapeSql(fromDesk.OrderData.OrderNo));
                    // Rows already on the target bill are relabelled with the second fixed label,
                    // so the two merged bills stay distinguishable by vch_maintablename.
                    var newDeskSqlstr = string.Format("UPDATE selrofen_u_out SET ch_tableno = '{0}',  areaid = {1} , vch_tablename = '{2}', vch_maintablename  ='拼2' WHERE ch_billno ='{3}'",
                                    EscapeSql(toDesk.DeskId), toDesk.AreaId, EscapeSql(toDesk.DeskName), EscapeSql(toDesk.OrderData.OrderNo));
                    sqlList.Add(oldDeskSqlstr);
                    sqlList.Add(newDeskSqlstr);
                }
                else
                {
                    // With no order on the target, vch_maintablename is set to the target desk's
                    // own name, the same value as vch_tablename; toDesk itself must be non-null
                    // since only its OrderData is null-checked.
                    var oldDeskSqlstr = string.Format("UPDATE selrofen_u_out SET ch_tableno = '{0}',  areaid = {1} , vch_tablename = '{2}', vch_maintablename  ='{3}' WHERE ch_billno ='{4}'",
                                    EscapeSql(toDesk.DeskId), toDesk.AreaId, EscapeSql(toDesk.DeskName), EscapeSql(toDesk.DeskName), EscapeSql(fromDesk.OrderData.OrderNo));
                    sqlList.Add(oldDeskSqlstr);
                }
                // The one or two statements run as one batch on the connection with no explicit
                // transaction.
                ComEntityBase.Execute(string.Join(";", sqlList), _conn);
                result.Data=true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from DishOutDao.UpdataTable():"+ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }

        public SQLResult<bool> UpdateOrderNo(List<string> orderList, string newOrderNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Each old bill number is escaped and quoted: ["A1", "B'2"] becomes 'A1','B''2';
                // an empty list leaves IN (), which PostgreSQL rejects.
                var oldOrderStrList = orderList.Select(x => "'" + EscapeSql(x) + "'").ToList();
                var oldOrderBs = string.Join("," , oldOrderStrList);
                // The main and log tables are updated in one batch of two statements so both move
                // every listed bill to the new number.
                var updateOutSqlstr = "UPDATE selrofen_u_out SET ch_billno = '" + EscapeSql(newOrderNo) + "' WHERE ch_billno IN ("+ oldOrderBs + ")" + ";";
                updateOutSqlstr += "UPDATE selrofen_u_out_log SET ch_billno = '" + EscapeSql(newOrderNo) + "' WHERE ch_billno IN (" + oldOrderBs + ")";
                ComEntityBase.Execute(updateOutSqlstr, _conn);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from DishOutDao.UpdateOrderNo():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }
        public SQLResult<bool> UpdateRemindStatus(List<string> idList,int type, int remindStatus)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var idStrList = idList.Select(x => "'" + EscapeSql(x) + "'").ToList();
                var idLsStr = string.Join(",", idStrList);
                // type 0 matches on int_flowid and any other value on ch_billno; ids and the
                // status are written as quoted literals, so type 0 with ids "7","9" and status 2
                // gives UPDATE selrofen_u_out SET RemindStatus = '2' WHERE int_flowid IN
                // ('7','9');
                var updateOutSqlstr = string.Format("UPDATE selrofen_u_out SET RemindStatus = '{0}' WHERE {1} IN ({2});", remindStatus, type == 0 ? "int_flowid" : "ch_billno", idLsStr);
                ComEntityBase.Execute(updateOutSqlstr, _conn);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from DishOutDao.UpdateOrderNo():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }

        public SQLResult<bool> UpdateOrderData(SaleOrderData fromDeskOrderData, SaleOrderData toDeskOrderData, List<SaleItemData> fromSaleItemDatas, List<SaleItemData> toDeskSaleItemDatas)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string vchMainTableName = "";     //主台桌名
                var toDesk = toDeskOrderData.DeskData;
                // A target desk that has a MasterDesk takes the master's name as group name,
                // otherwise its own name; the fragment begins with a comma so it can be dropped
                // straight into the SET list below.
                if (toDeskOrderData.DeskData.MasterDesk != null)
                {
                    vchMainTableName = " , vch_maintablename  = '" + EscapeSql(toDeskOrderData.DeskData.MasterDesk.DeskName) + "' ";
                }
                else
                {
                    vchMainTableName = " , vch_maintablename  = '" + EscapeSql(toDeskOrderData.DeskData.DeskName) + "' ";
                }
                var oldOrderNo = fromDeskOrderData.OrderNo;
                var newOrderNo = toDeskOrderData.OrderNo;
                List<string> sqlList = new List<string>();
                // Moves only the listed sale items, identified by FlowId, to the target order; two
                // statements per item, so three items send six statements in one batch.
                for (int i = 0; i < fromSaleItemDatas.Count; i++)
                {
                    // The main row is found by int_flowid and gets the target bill, desk id, desk
                    // name, area, group name and the target order's FoodNo.
                    var updateOutSqlstr = "UPDATE selrofen_u_out SET ch_billno = '" + EscapeSql(newOrderNo) + "'," +
                                    $"ch_tableno = '{EscapeSql(toDesk.DeskId)}'," +
                                    "vch_tablename = '" + EscapeSql(toDesk.DeskName) + "'," +
                                    $"areaid = {toDesk.AreaId} {vchMainTableName}, " +
                                    "ch_getfoodno = '"+ EscapeSql(toDeskOrderData.FoodNo) + "' " +
                                    $"WHERE int_flowid = {fromSaleItemDatas[i].FlowId} ";
                    // The log rows are found by int_id equal to the same FlowId, matching how
                    // CreateDishOutLogTable stores it, and get the same field values.
                    var updateOutLogSqlstr = "UPDATE selrofen_u_out_log SET ch_billno = '" + EscapeSql(newOrderNo) + "'," +
                                    $"ch_tableno = '{EscapeSql(toDesk.DeskId)}'," +
                                    "ch_getfoodno = '"+ EscapeSql(toDeskOrderData.FoodNo) + "', " +
                                    "vch_tablename = '" + EscapeSql(toDesk.DeskName) + "'," +
                                    $"areaid = {toDesk.AreaId} {vchMainTableName} " +
                                    $"WHERE int_id = {fromSaleItemDatas[i].FlowId}";
                    sqlList.Add(updateOutSqlstr);
                    sqlList.Add(updateOutLogSqlstr);
                }
                // Runs without a transaction; an empty item list sends an empty command.
                ComEntityBase.Execute(string.Join(";", sqlList), _conn);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from DishOutDao.UpdateOrderNo():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 拼台
        /// </summary>
        /// <param name="masterOrderNo">拼台桌台单号</param>
        /// <param name="masterDeskName">拼台主桌名</param>
        /// <param name="orderNoList">订单单号列表</param>
        /// <returns></returns>
        public SQLResult<bool> SideTable(string masterOrderNo,string masterDeskName,List<string> orderNoList)
        {
            var result = new SQLResult<bool>();
            DbConnection conn = null;
            try
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                // Bill numbers are escaped, quoted and comma-joined into the IN list; every listed
                // bill then points at one master bill and group name.
                var orderNoAll = string.Join(",", orderNoList.Select(x => "'" + EscapeSql(x) + "'"));
                var sql = "UPDATE selrofen_u_out  SET  mainorderno = '" + EscapeSql(masterOrderNo) + "',vch_maintablename = '" + EscapeSql(masterDeskName) + "'" +
                            "   WHERE  ch_billno IN (" + orderNoAll + ") ";
                ComEntityBase.Execute(sql, conn);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex?.Message;
            }
            finally
            {
                conn?.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 拆台
        /// </summary>
        /// <param name="orderNoDeskName">拆台单号,桌台名</param>
        /// <returns></returns>
        public SQLResult<bool> DismantleTable(Dictionary<string, string> orderNoDeskName)
        {
            var result = new SQLResult<bool>();
            DbConnection conn = null;
            try
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                var sqlList = new List<string>();
                // Each bill becomes its own master: mainorderno is set to the bill itself and
                // vch_maintablename to the desk name given for it in the dictionary.
                foreach (var orderNo in orderNoDeskName.Keys)
                {
                    //main_order_no表示主订单, vch_maintable_name表示所属桌台组
                    var sql = "UPDATE selrofen_u_out  SET  mainorderno = '" + EscapeSql(orderNo) + "',vch_maintablename = '" + EscapeSql(orderNoDeskName[orderNo]) + "'" +
                            "   WHERE  ch_billno = '" + EscapeSql(orderNo) + "' ";
                    sqlList.Add(sql);
                }
                // All per-bill updates go out as one batch without a transaction; an empty
                // dictionary sends an empty command.
                ComEntityBase.Execute(string.Join(";", sqlList), conn);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex?.Message;
            }
            finally
            {
                conn?.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 摊台
        /// </summary>
        /// <param name="saleOrderData">摊台订单主台桌对象</param>
        /// <returns></returns>
        public SQLResult<bool> Tabletop(SaleOrderData saleOrderData)
        {
            var result = new SQLResult<bool>();
            DbConnection conn = null;
            try
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                //main_order_no表示主订单, vch_maintable_name表示所属桌台组
                var sql = "UPDATE selrofen_u_out  SET  mainorderno = '" + EscapeSql(saleOrderData.OrderNo) + "',vch_maintablename = '拼1'" +
                        "   WHERE  ch_billno = '" + EscapeSql(saleOrderData.OrderNo) + "' ";
                ComEntityBase.Execute(sql, conn);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex?.Message;
            }
            finally
            {
                conn?.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 转义SQL字符串字面量中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal: O'Brien
            // becomes O''Brien; non-strings go through ToString, and null returns null, which
            // string concatenation and string.Format both render as empty text, so the literal
            // becomes ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
