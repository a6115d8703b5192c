/*
 * Reads and writes the local PostgreSQL POS tables used for data sync: bills with their sale
 * flows, offline bills with their sale and pay flows, and the rows linking desks to orders. Each
 * Select method opens a connection and builds a SQL string with the values formatted in. It maps
 * the result rows onto sync objects and reports any exception through ErrMessage instead of
 * throwing. The write methods take an optional NpgsqlTransaction, and when none is given they open
 * their own connection and transaction, which only they then commit, roll back and dispose.
 * Updates replace data by deleting the old rows and inserting new ones built by the private row
 * and table builders, and InsertOffBill moves a bill into the offline tables and deletes it from
 * the live ones in one transaction.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PCDataSync;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync
{
    public class PCDataSyncDao
    {
        public static Action<string, long> SyncAction;

        #region 查询账单
        /// <summary>
        /// Returns every bill of the tenant, or only the one whose BillNo matches when BillNo is
        /// non-empty. Each bill is filled with its SaleFlows rows by one extra query per bill, all
        /// on a single connection that is disposed at the end.
        /// </summary>
        public SQLResult<List<SynBillData>> SelectBill(SynQuery syncQuery)
        {
            SQLResult<List<SynBillData>> result = new SQLResult<List<SynBillData>>();
            NpgsqlConnection m_Connection = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                StringBuilder sql = new StringBuilder("select * from BillInfo");
                // TenantId is formatted in unquoted, while text values pass through SqlText and
                // are wrapped in single quotes.
                sql.AppendFormat(" where TenantId={0}", syncQuery.TenantId);
                if (string.IsNullOrEmpty(syncQuery.BillNo) == false)
                {
                    sql.AppendFormat(" and BillNo='{0}'", SqlText(syncQuery.BillNo));
                }
                DataTable table = ComEntityNpgsql.Select(sql.ToString(), m_Connection).Table;
                result.Data = Table.ConvertTableToList<SynBillData>(table);
                // If an exception is thrown, it ends up in ErrMessage, and Data keeps whatever was
                // assigned before it: null if the bill query failed, or bills with some flow lists
                // missing if a child query failed. Callers should check ErrMessage before trusting
                // Data.
                if (result.Data != null && result.Data.Count > 0)
                {
                    foreach (SynBillData item in result.Data)
                    {
                        // Child rows are matched by BillNo only, not by tenant.
                        table = ComEntityNpgsql.Select(string.Format("select * from SaleFlows where BillNo='{0}'",
                            SqlText(item.BillNo)), m_Connection).Table;
                        item.SaleFlowList = Table.ConvertTableToList<SynSaleFlowData>(table);
                    }
                }
            }
            catch (Exception ex)
            {
                // The method name is prefixed to the message so the caller can tell which query
                // failed.
                result.ErrMessage = "error from PCDataSyncDao.SelectBill():" + ex.Message;
            }
            finally
            {
                m_Connection.Dispose();
            }

            return result;
        }
        #endregion

        #region 查询脱机账单
        /// <summary>
        /// Unlike SelectBill, BillNo is always part of the filter, and each returned offline bill
        /// gets both its OffSaleFlows and its OffPayFlows rows.
        /// </summary>
        public SQLResult<List<SynBillData>> SelectOffBill(SynQuery syncQuery)
        {
            SQLResult<List<SynBillData>> result = new SQLResult<List<SynBillData>>();
            NpgsqlConnection m_Connection = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                DataTable table = ComEntityNpgsql.Select(string.Format("select * from OffBillInfo where TenantId={0} and BillNo='{1}'", syncQuery.TenantId, SqlText(syncQuery.BillNo)), m_Connection).Table;
                result.Data = Table.ConvertTableToList<SynBillData>(table);
                if (result.Data != null && result.Data.Count > 0)
                {
                    foreach (SynBillData item in result.Data)
                    {
                        // The child queries use the query's BillNo rather than the row's. The
                        // outer filter already required every returned row to have that BillNo.
                        table = ComEntityNpgsql.Select(string.Format("select * from OffSaleFlows where BillNo='{0}'", SqlText(syncQuery.BillNo)), m_Connection).Table;
                        item.SaleFlowList = Table.ConvertTableToList<SynSaleFlowData>(table);

                        table = ComEntityNpgsql.Select(string.Format("select * from OffPayFlows where BillNo='{0}'", SqlText(syncQuery.BillNo)), m_Connection).Table;
                        item.PayFlowList = Table.ConvertTableToList<SynOffPayFlows>(table);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from PCDataSyncDao.SelectOffBill():" + ex.Message;
            }
            finally
            {
                m_Connection.Dispose();
            }

            return result;
        }
        #endregion

        #region 查询桌台账单
        /// <summary>
        /// Returns the tenant's desk-bill links created later than the current local date written
        /// as yyyy-MM-dd. The result is narrowed to one OrderNo when BillNo is given and to one
        /// desk when DeskId is positive; a DeskId of zero or less means every desk.
        /// </summary>
        public SQLResult<List<SynTableData>> SelectTable(SynQuery syncQuery)
        {
            SQLResult<List<SynTableData>> result = new SQLResult<List<SynTableData>>();
            NpgsqlConnection m_Connection = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                StringBuilder sql = new StringBuilder("select * from TableBill");
                // The date string has no time part, so the bound is the start of today and links
                // from earlier days are left out.
                sql.AppendFormat(" where TenantId={0} and CreateTime>'{1}'", syncQuery.TenantId, DateTime.Now.ToString("yyyy-MM-dd"));
                if (!string.IsNullOrEmpty(syncQuery.BillNo))
                {
                    sql.AppendFormat(" and OrderNo='{0}'", SqlText(syncQuery.BillNo));
                }
                if (syncQuery.DeskId > 0)
                {
                    sql.AppendFormat(" and DeskId={0}", syncQuery.DeskId);
                }
                DataTable table = ComEntityNpgsql.Select(sql.ToString(), m_Connection).Table;
                result.Data = Table.ConvertTableToList<SynTableData>(table);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from PCDataSyncDao.SelectTable():" + ex.Message;
            }
            finally
            {
                m_Connection.Dispose();
            }

            return result;
        }
        #endregion

        #region 查询桌台状态
        /// <summary>
        /// Lists each desk of the tenant with its UseState and, through the left join, the columns
        /// of any TableBill row on it. A desk with no bill comes back once with empty bill columns,
        /// and a desk with several bills comes back once per bill.
        /// </summary>
        public SQLResult<List<SynTableData>> SelectTableState(SynQuery syncQuery)
        {
            SQLResult<List<SynTableData>> result = new SQLResult<List<SynTableData>>();
            NpgsqlConnection m_Connection = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                // t.Id is aliased as DeskId so the column maps onto SynTableData.DeskId. TenantId
                // and BranchId are taken from Tables, not from the bill.
                StringBuilder sql = new StringBuilder("select  t.[TenantId], t.[BranchId] , tb.[OrderId], tb.[OrderNo] , t.Id as [DeskId],t.UseState, tb.[IsMaster],tb.[IsAloneOrder], tb.[CreateTime] , tb.[UpdateTime] from  Tables t left join tablebill tb on t.Id = tb.deskid");
                sql.AppendFormat(" where t.TenantId={0}", syncQuery.TenantId);
                if (syncQuery.DeskId > 0)
                {
                    sql.AppendFormat(" and t.Id={0}", syncQuery.DeskId);
                }
                // This query goes through ComEntityBase.Select with a third argument of false,
                // while the other selects use ComEntityNpgsql.Select.
                DataTable table = ComEntityBase.Select(sql.ToString(), m_Connection, false).Table;
                result.Data = Table.ConvertTableToList<SynTableData>(table);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from PCDataSyncDao.SelectTableState(m):" + ex.Message;
            }
            finally
            {
                m_Connection.Dispose();
            }

            return result;
        }
        #endregion

        #region 删除账单
        /// <summary>
        /// Deletes the bill's SaleFlows rows and then its BillInfo row, both filtered only by
        /// BillNo. With a caller's transaction it neither commits nor disposes, and it rethrows
        /// errors so the caller can roll back. With its own transaction it commits, or on error
        /// rolls back and returns without throwing.
        /// </summary>
        public void DeleteBill(SynBillData synData, NpgsqlTransaction _trans = null)
        {
            bool fromInside = false;
            NpgsqlConnection m_Connection = null;
            // fromInside records whether this method owns the transaction; only then is the
            // transaction committed and disposed here along with the connection. BeginTransaction
            // needs the connection to come back open.
            if (_trans == null)
            {
                m_Connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = m_Connection.BeginTransaction();
                fromInside = true;
            }
            try
            {
                string filter = string.Format("BillNo='{0}'", SqlText(synData.BillNo));
                // The child rows go first, in the same transaction, so a failure partway through
                // leaves both tables as they were once the transaction is rolled back.
                ComEntityBase.Delete("SaleFlows", filter, _trans);
                ComEntityBase.Delete("BillInfo", filter, _trans);

                if (fromInside == true)
                {
                    _trans.Commit();
                }
            }
            catch (Exception)
            {
                if (fromInside == true)
                {
                    _trans.Rollback();
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // A caller's transaction and connection are left alone. m_Connection is only
                // assigned when fromInside is true, so it is not null inside this branch.
                if ((_trans != null) && fromInside == true)
                {
                    _trans.Dispose();
                    m_Connection.Dispose();
                }
            }
        }
        #endregion

        #region 删除桌台
        /// <summary>
        /// Removes the TableBill rows that link this OrderNo to this DeskId. It follows the same
        /// transaction rules as DeleteBill, including returning without an exception when its own
        /// transaction fails.
        /// </summary>
        public void DeleteTable(SynTableData synTableData, NpgsqlTransaction _trans = null)
        {
            bool fromInside = false;
            NpgsqlConnection m_Connection = null;
            if (_trans == null)
            {
                m_Connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = m_Connection.BeginTransaction();
                fromInside = true;
            }
            try
            {
                // OrderNo is quoted text, while DeskId is formatted in as a number.
                string filter = string.Format("OrderNo='{0}' and DeskId={1}", SqlText(synTableData.OrderNo), synTableData.DeskId);
                ComEntityBase.Delete("TableBill", filter, _trans);
                if (fromInside == true)
                {
                    _trans.Commit();
                }
            }
            catch (Exception)
            {
                if (fromInside == true)
                {
                    _trans.Rollback();
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                if ((_trans != null) && fromInside == true)
                {
                    _trans.Dispose();
                    m_Connection.Dispose();
                }
            }
        }
        #endregion

        #region 更新账单
        /// <summary>
        /// Replaces a bill by deleting its old SaleFlows and BillInfo rows, saving the new sale
        /// flows and then inserting the bill row, all in one transaction. Unlike the delete methods
        /// it always rethrows, and on failure it rolls back whichever transaction is in use,
        /// including one passed in by the caller.
        /// </summary>
        public void UpdateBill(SynBillData synData, NpgsqlTransaction _trans = null)
        {
            bool fromInside = false;
            NpgsqlConnection m_Connection = null;
            if (_trans == null)
            {
                m_Connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = m_Connection.BeginTransaction();
                fromInside = true;
            }
            try
            {
                //先删除原账单
                DeleteBill(synData, _trans);

                //插入新账用
                if (synData.SaleFlowList != null && synData.SaleFlowList.Count > 0)
                {
                    // CreateSaleFlowTable also moves any item in the Order progress state to Cook,
                    // changing the caller's objects as well as the saved rows. A bill with no sale
                    // flows is stored as a bill row alone.
                    DataTable saleFlowTable = CreateSaleFlowTable(synData.SaleFlowList, null, _trans);
                    ComEntityBase.SaveTable(saleFlowTable, _trans);
                }
                // The bill row is inserted after its flows. Its Id falls back to BillNo, and
                // missing times are set to the current time, as done in CreateBillRow.
                ComEntityNpgsql.Insert(CreateBillRow(synData, null, _trans), _trans);

                if (fromInside == true)
                {
                    _trans.Commit();
                }
            }
            catch (Exception ex)
            {
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                throw;
            }
            finally
            {
                if ((_trans != null) && fromInside == true)
                {
                    _trans.Dispose();
                    m_Connection.Dispose();
                }
            }
        }
        #endregion

        #region 更新桌台
        /// <summary>
        /// Replaces a desk-bill link by deleting the TableBill rows with the same OrderNo and
        /// DeskId and inserting a fresh row. A null synData writes nothing, yet an owned
        /// transaction is still committed; errors roll back the transaction in use and are
        /// rethrown.
        /// </summary>
        public void UpdateTable(SynTableData synData, NpgsqlTransaction _trans = null)
        {
            bool fromInside = false;
            NpgsqlConnection m_Connection = null;
            if (_trans == null)
            {
                m_Connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = m_Connection.BeginTransaction();
                fromInside = true;
            }
            try
            {
                if (synData != null)
                {
                    //先删除原桌台数据
                    DeleteTable(synData, _trans);
                    // 插入新桌台数据
                    ComEntityNpgsql.Insert(CreateTableRow(synData, null, _trans), _trans);
                }
                if (fromInside == true)
                {
                    _trans.Commit();
                }
            }
            catch (Exception ex)
            {
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                throw;
            }
            finally
            {
                if ((_trans != null) && fromInside == true)
                {
                    _trans.Dispose();
                    m_Connection.Dispose();
                }
            }
        }
        #endregion

        #region 清台
        /// <summary>
        /// Sets Tables.UseState for one desk of one tenant on its own connection without a
        /// transaction, so it cannot take part in a caller's transaction. Any exception is caught
        /// and dropped, so the method returns the same way whether or not the update ran.
        /// </summary>
        public void UpdateTableState(SynTableData synData)
        {
            try
            {
                // 更新桌台状态
                using (NpgsqlConnection m_Connection = SysConnection.GetNpgsqlConnectionSql())
                {
                    ComEntityBase.Execute(string.Format("update Tables set UseState={0} where TenantId={1} and Id={2}", synData.UseState, synData.TenantId, synData.DeskId), m_Connection);
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 脱机账单
        /// <summary>
        /// Moves a bill into the offline tables. It skips the bill if OffBillInfo already holds the
        /// same TenantId and BillNo. Otherwise it writes the sale flows with their share of the
        /// payment, then the pay flows, then an OffBillInfo row marked as waiting to upload. Last,
        /// it deletes the live BillInfo, SaleFlows and TableBill rows for that BillNo.
        /// </summary>
        public void InsertOffBill(SynBillData synData, NpgsqlTransaction _trans = null)
        {
            bool fromInside = false;
            NpgsqlConnection m_Connection = null;
            if (_trans == null)
            {
                m_Connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = m_Connection.BeginTransaction();
                fromInside = true;
            }
            try
            {
                //插入脱机账单用
                string filter = string.Format("TenantId={0} and BillNo='{1}'", synData.TenantId, SqlText(synData.BillNo));
                // The duplicate check runs inside the transaction, so calling the method twice for
                // the same bill writes it only once.
                string billNo = ComEntityBase.GetValue<string>("OffBillInfo", "BillNo", filter, _trans);
                if (string.IsNullOrEmpty(billNo) == false)
                {
                    // Returning here skips the commit. Nothing has been written yet, and the
                    // finally block still disposes an owned transaction and connection.
                    return;
                }

                if (synData.SaleFlowList != null && synData.SaleFlowList.Count > 0)
                {
                    // The bill itself is passed in as well, because its PayFlowList decides how
                    // much payment is spread over the sale lines.
                    DataTable saleFlowTable = CreateOffSaleFlowTable(synData, synData.SaleFlowList, null, _trans);
                    ComEntityBase.SaveTable(saleFlowTable, _trans);
                }
                if (synData.PayFlowList != null && synData.PayFlowList.Count > 0)
                {
                    DataTable payFlowTable = CreateOffPayFlowsTable(synData.PayFlowList, null, _trans);
                    ComEntityBase.SaveTable(payFlowTable, _trans);
                }
                // The OffBillInfo row takes no Id from the bill, and its UploadStatus is set to
                // Wait.
                ComEntityNpgsql.Insert(CreateOffBillRow(synData, null, _trans), _trans);

                //删除同步的账单                
                DeleteBill(synData, _trans);
                // TableBill rows are matched on OrderNo equal to BillNo, which clears every desk
                // link of this bill whatever the desk. DeleteTable, by contrast, also requires a
                // DeskId.
                ComEntityBase.Delete("TableBill", string.Format("OrderNo='{0}'", SqlText(synData.BillNo)), _trans);
                if (fromInside == true)
                {
                    _trans.Commit();
                }
            }
            catch (Exception ex)
            {
                // The offline copy and the deletes share one transaction, so a failure after the
                // offline rows are written rolls those rows back too. A caller's transaction is
                // also rolled back before the exception is rethrown.
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                throw;
            }
            finally
            {
                if ((_trans != null) && fromInside == true)
                {
                    _trans.Dispose();
                    m_Connection.Dispose();
                }
            }
        }
        #endregion

        #region 临时表
        /// <summary>
        /// Builds one BillInfo row from the table schema after SysTool.RemoveColumns is applied
        /// with _exFields, which every caller in this class passes as null. A null bill returns the
        /// blank row.
        /// </summary>
        private DataRow CreateBillRow(SynBillData bill, string _exFields, DbTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("BillInfo", _trans);
            SysTool.RemoveColumns(row.Table, _exFields);
            if (bill == null)
            {
                return row;
            }

            // An empty Id falls back to BillNo, so a bill with BillNo B001 and no Id is stored
            // with Id B001.
            if (string.IsNullOrEmpty(bill.Id))
            {
                row.SetValue("Id", bill.BillNo);
            }
            else
            {
                row.SetValue("Id", bill.Id);
            }
            row.SetValue("TenantId", bill.TenantId);
            row.SetValue("BranchId", bill.BranchId);
            row.SetValue("BillNo", bill.BillNo);
            row.SetValue("SaleType", bill.SaleType);
            row.SetValue("FlowNo", bill.FlowNo);
            row.SetValue("ThirdFlowNo", bill.ThirdFlowNo);
            row.SetValue("BillDate", bill.BillDate);
            row.SetValue("TimeSegment", bill.TimeSegment);
            row.SetValue("FromType", bill.FromType);
            row.SetValue("State", bill.State);
            row.SetValue("PayState", bill.PayState);
            row.SetValue("SaleMoney", bill.SaleMoney);
            row.SetValue("DiscountScheme", bill.DiscountScheme);
            row.SetValue("DiscountType", bill.DiscountType);
            row.SetValue("DiscountRate", bill.DiscountRate);
            row.SetValue("MemberId", bill.MemberId);
            row.SetValue("CardNo", bill.CardNo);
            row.SetValue("ConsumerCount", bill.ConsumerCount);
            row.SetValue("Customer_CustomerName", bill.Customer_CustomerName);
            row.SetValue("Customer_Telephone", bill.Customer_Telephone);
            row.SetValue("Customer_ArriveAddress", bill.Customer_ArriveAddress);
            row.SetValue("Customer_ArriveNote", bill.Customer_ArriveNote);
            row.SetValue("Memo", bill.Memo);
            row.SetValue("OperId", bill.OperId);
            // Missing times are filled with the current local time in the form yyyy-MM-dd
            // HH:mm:ss; times that are given are copied through as text unchanged.
            if (string.IsNullOrEmpty(bill.CreateTime))
            {
                row.SetValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                row.SetValue("CreateTime", bill.CreateTime);
            }
            if (string.IsNullOrEmpty(bill.UpdateTime))
            {
                row.SetValue("UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                row.SetValue("UpdateTime", bill.UpdateTime);
            }

            return row;
        }

        /// <summary>
        /// Builds an unsaved SaleFlows table with one new row per item, for ComEntityBase.SaveTable
        /// to write inside the caller's transaction.
        /// </summary>
        private DataTable CreateSaleFlowTable(List<SynSaleFlowData> saleFlowList, string _exFields, DbTransaction _trans)
        {
            DataTable table = ComEntityBase.GetTableStruct("SaleFlows", _trans);
            SysTool.RemoveColumns(table, _exFields);
            if (saleFlowList == null)
            {
                return table;
            }

            foreach (SynSaleFlowData item in saleFlowList)
            {
                DataRow row = table.NewRow();
                // An Id of zero or less is not set, so the column keeps whatever default the new
                // row has in the fetched schema.
                if (item.Id > 0)
                {
                    row.SetValue("Id", item.Id);
                }
                // Items still in the Order state are moved to Cook. This writes to the item
                // itself, so the caller's list changes too.
                if (item.ProgressState == (int)ProgressStateEnum.Order)
                {
                    item.ProgressState = (int)ProgressStateEnum.Cook;
                }

                row.SetValue("TenantId", item.TenantId);
                row.SetValue("BranchId", item.BranchId);
                row.SetValue("BillNo", item.BillNo);
                row.SetValue("RowNo", item.RowNo);
                row.SetValue("CategoryId", item.CategoryId);
                row.SetValue("ItemId", item.ItemId);
                row.SetValue("ParentNo", item.ParentNo);
                row.SetValue("ItemCode", item.ItemCode);
                row.SetValue("ItemName", item.ItemName);
                row.SetValue("OriginalPrice", item.OriginalPrice);
                row.SetValue("SalePrice", item.SalePrice);
                row.SetValue("SaleQty", item.SaleQty);
                row.SetValue("SaleMoney", item.SaleMoney);
                row.SetValue("DiscountType", item.DiscountType);
                row.SetValue("Memo", item.Memo);
                row.SetValue("ProgressState", item.ProgressState);
                row.SetValue("SalesmanId", item.SalesmanId);
                row.SetValue("SalesmanAmt", item.SalesmanAmt);
                row.SetValue("ServerRowNo", item.ServerRowNo);
                row.SetValue("PrinterNo", item.PrinterNo);
                row.SetValue("AttachPropertyJson", item.AttachPropertyJson);
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Builds one TableBill row. An empty OrderId falls back to OrderNo, and missing create or
        /// update times fall back to the current local time.
        /// </summary>
        private DataRow CreateTableRow(SynTableData table, string _exFields, DbTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("TableBill", _trans);
            SysTool.RemoveColumns(row.Table, _exFields);
            if (table == null)
            {
                return row;
            }

            row.SetValue("TenantId", table.TenantId);
            row.SetValue("BranchId", table.BranchId);
            if (string.IsNullOrEmpty(table.OrderId))
            {
                row.SetValue("OrderId", table.OrderNo);
            }
            else
            {
                row.SetValue("OrderId", table.OrderId);
            }
            row.SetValue("OrderNo", table.OrderNo);
            row.SetValue("DeskId", table.DeskId);
            row.SetValue("IsMaster", table.IsMaster);
            row.SetValue("IsAloneOrder", table.IsAloneOrder);
            if (string.IsNullOrEmpty(table.CreateTime))
            {
                row.SetValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                row.SetValue("CreateTime", table.CreateTime);
            }
            if (string.IsNullOrEmpty(table.UpdateTime))
            {
                row.SetValue("UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                row.SetValue("UpdateTime", table.UpdateTime);
            }

            return row;
        }

        /// <summary>
        /// Builds one OffBillInfo row. No Id is set, and UploadStatus is always Wait whatever the
        /// bill holds. CreateTime and UpdateTime are copied as given, without the current-time
        /// fallback that CreateBillRow uses.
        /// </summary>
        private DataRow CreateOffBillRow(SynBillData bill, string _exFields, DbTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("OffBillInfo", _trans);
            SysTool.RemoveColumns(row.Table, _exFields);
            if (bill == null)
            {
                return row;
            }

            row.SetValue("TenantId", bill.TenantId);
            row.SetValue("BranchId", bill.BranchId);
            row.SetValue("SaleType", bill.SaleType);
            row.SetValue("BillNo", bill.BillNo);
            row.SetValue("BillDate", bill.BillDate);
            row.SetValue("TimeSegment", bill.TimeSegment);
            row.SetValue("FromType", bill.FromType);
            row.SetValue("SaleMoney", bill.SaleMoney);
            row.SetValue("DiscountType", bill.DiscountType);
            row.SetValue("DiscountRate", bill.DiscountRate);
            row.SetValue("OperCode", bill.OperCode);
            row.SetValue("MembeCode", bill.MembeCode);
            row.SetValue("CardNo", bill.CardNo);
            row.SetValue("ClientCode", bill.ClientCode);
            row.SetValue("ReturnReason", bill.ReturnReason);
            row.SetValue("IsPackage", bill.IsPackage);
            row.SetValue("Memo", bill.Memo);
            row.SetValue("UploadStatus", (int)UploadStatusEnum.Wait);
            row.SetValue("Frequency", bill.Frequency);
            row.SetValue("SourceBillNo", bill.SourceBillNo);
            row.SetValue("CreateTime", bill.CreateTime);
            row.SetValue("UpdateTime", bill.UpdateTime);

            return row;
        }

        /// <summary>
        /// Builds the OffSaleFlows rows and spreads the bill's paid amount over them, stores each
        /// share in the item's RealPayAmt and in the ReadPayAmt column. The last line takes the
        /// rounding remainder so the shares add up exactly to the paid amount.
        /// </summary>
        private DataTable CreateOffSaleFlowTable(SynBillData synBillData, List<SynSaleFlowData> saleFlowList, string _exFields, DbTransaction _trans)
        {
            DataTable table = ComEntityBase.GetTableStruct("OffSaleFlows", _trans);
            SysTool.RemoveColumns(table, _exFields);
            if (saleFlowList == null)
            {
                return table;
            }

            decimal payMoney = 0;
            // Only pay flows whose PayFlag is YesNoEnum.No or YesNoEnum.Returned are counted, and
            // each adds its PayAmt plus PayDiffAmt. With no pay flows, payMoney stays 0, so every
            // share comes out as 0.
            if (synBillData.PayFlowList?.Count > 0)
            {
                //  支付金额
                payMoney = synBillData.PayFlowList.Where(x => x.PayFlag == (int)YesNoEnum.No || x.PayFlag == (int)YesNoEnum.Returned).Sum(x => x.PayAmt + x.PayDiffAmt);
            }
            //  按明细金额占比分摊
            decimal saleMoney = saleFlowList.Sum(x => x.SaleMoney + x.AttachAmount);
            foreach (var item in saleFlowList)
            {
                DataRow row = table.NewRow();
                row.SetValue("Id", item.Id);
                row.SetValue("TenantId", item.TenantId);
                row.SetValue("BranchId", item.BranchId);
                row.SetValue("BillNo", item.BillNo);
                row.SetValue("RowNo", item.RowNo);
                row.SetValue("ParentNo", item.ParentNo);
                row.SetValue("ItemId", item.ItemId);
                row.SetValue("ItemCode", item.ItemCode);
                row.SetValue("ItemName", item.ItemName);
                row.SetValue("OriginalPrice", item.OriginalPrice);
                row.SetValue("SalePrice", item.SalePrice);
                row.SetValue("SaleQty", item.SaleQty);
                row.SetValue("SaleMoney", item.SaleMoney);
                row.SetValue("DiscountType", item.DiscountType);
                row.SetValue("Memo", item.Memo);
                row.SetValue("Amount", item.Amount);
                row.SetValue("ReturnQty", item.ReturnQty);
                row.SetValue("AttachPropertyJson", item.AttachPropertyJson);
                row.SetValue("SaleFlag", item.SaleFlag);
                //  附加项金额分摊
                row.SetValue("AttachAmount", item.AttachAmount);
                // A zero total would mean dividing by zero, so each share is set to 0 instead. The
                // last-line step below then gives the whole payMoney to the last line; for
                // example, lines of 0 and 0 with 20 paid get 0 and 20.
                if (saleMoney == 0)
                {
                    item.RealPayAmt = 0;
                }
                else
                {
                    // Each line's share is its SaleMoney plus AttachAmount over the summed
                    // SaleMoney plus AttachAmount of all lines, times the paid amount, rounded to 2 places. For
                    // example, lines of 30 and 70 with 50 paid give 15.00 and 35.00; lines of 10,
                    // 10 and 10 with 10 paid give 3.33 each before the last line is adjusted.
                    item.RealPayAmt = Math.Round(((item.SaleMoney + item.AttachAmount) / saleMoney) * payMoney, 2);
                }

                //最后一行商品，支付金额有剩余
                if (item == saleFlowList.LastOrDefault())
                {
                    // By this point every earlier line has its share, so payTotal minus this
                    // line's share is the sum of the others, and the last line gets the rest. For
                    // lines of 10, 10 and 10 with 10 paid, the first two get 3.33 each, and the
                    // last gets 10 - (9.99 - 3.33) = 3.34, for a total of 10.00.
                    decimal payTotal = saleFlowList.Sum(x => x.RealPayAmt);
                    item.RealPayAmt = payMoney - (payTotal - item.RealPayAmt);
                }
                row.SetValue("ReadPayAmt", item.RealPayAmt);

                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Copies each pay flow field by field into a new OffPayFlows row, without changing any
        /// amounts. A null list returns the empty schema table.
        /// </summary>
        private DataTable CreateOffPayFlowsTable(List<SynOffPayFlows> payFlowList, string _exFields, DbTransaction _trans)
        {
            DataTable table = ComEntityBase.GetTableStruct("OffPayFlows", _trans);
            SysTool.RemoveColumns(table, _exFields);
            if (payFlowList == null)
            {
                return table;
            }

            foreach (var item in payFlowList)
            {
                DataRow row = table.NewRow();
                row.SetValue("Id", item.Id);
                row.SetValue("TenantId", item.TenantId);
                row.SetValue("BranchId", item.BranchId);
                row.SetValue("RowNo", item.RowNo);
                row.SetValue("PayFlag", item.PayFlag);
                row.SetValue("PaymentId", item.PaymentId);
                row.SetValue("PaymentCode", item.PaymentCode);
                row.SetValue("PaymentName", item.PaymentName);
                row.SetValue("CurrencyId", item.CurrencyId);
                row.SetValue("CurrencyCode", item.CurrencyCode);
                row.SetValue("CurrencyName", item.CurrencyName);
                row.SetValue("CurrencyRate", item.CurrencyRate);
                row.SetValue("PayAmt", item.PayAmt);
                row.SetValue("PayDiffAmt", item.PayDiffAmt);
                row.SetValue("PayCardNo", item.PayCardNo);
                row.SetValue("PayQrCode", item.PayQrCode);
                row.SetValue("ReferenceNo", item.ReferenceNo);
                row.SetValue("TerminalNo", item.TerminalNo);
                row.SetValue("IsDeposit", item.IsDeposit);
                row.SetValue("BillNo", item.BillNo);
                table.Rows.Add(row);
            }

            return table;
        }
        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, turning a'b
        /// into a''b. Null stays null, and string.Format then writes it as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
