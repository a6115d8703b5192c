/*
 * Reads and writes shift-handover records in PostgreSQL through Npgsql: one TransferShifts header
 * row per shift, with payment totals in TransferShiftPaySums and category sales in
 * TransferShiftItems, linked by GUID. Select and SelectPage build a filtered query with GetSQL and
 * GetFilter and convert rows to TransferShiftData with the alias mappings, folding the
 * BusinessReportData_ columns into BusinessData. When the query flags are "1", they also attach
 * child rows on the same connection through AttachHandoverDatas and AttachCategorySaleDatas.
 * Insert builds the header row and both child tables and saves them in one transaction, while
 * UpdateUploadState sets the upload state and increments Frequency for a comma-separated GUID
 * list. Each public method opens its own connection and reports failures in ErrMessage instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using Microsoft.AjaxJsonEx;
using Npgsql;
using System.Data;
using System.Data.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew;
using Evmetor.Client.WinApps.POS.Common;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Microsoft.Common;
using System.Data.SQLite;
using System.Data.SqlClient;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShiftNew
{
    // 数据字段匹配-交班班次信息
    public class TransferShiftDao
    {
        /// <summary>
        /// Column-to-property aliases for a full TransferShiftData row, passed to the row
        /// converters by Select and SelectPage. The BusinessReportData_ names are kept here, and
        /// GetCollapseConfig supplies a second mapping for the nested BusinessData object.
        /// </summary>
        private readonly string m_transferShiftMapping = @"Id as Id,
        TenantId as  TenantId,
        BranchId as BranchId,
        GUID as GUID,
        BeginTime as BeginTime,
        EndTime as EndTime,
        OperFirstTime as OperFirstTime,
        OperEndTime as OperEndTime,

        BusinessReportData_FreeAmount as BusinessReportData_FreeAmount,
        BusinessReportData_FreeOrderSum as BusinessReportData_FreeOrderSum,
        BusinessReportData_GivingAmount as BusinessReportData_GivingAmount,
        BusinessReportData_GivingOrderSum as BusinessReportData_GivingOrderSum,
        BusinessReportData_DiscountAmount as BusinessReportData_DiscountAmount,        
        BusinessReportData_DiscountOrderSum as BusinessReportData_DiscountOrderSum,
        BusinessReportData_EraseAmount as BusinessReportData_EraseAmount,
        BusinessReportData_EraseOrderSum as BusinessReportData_EraseOrderSum,
        BusinessReportData_ReturnAmount as BusinessReportData_ReturnAmount,
        BusinessReportData_SaveGivingAmount as BusinessReportData_SaveGivingAmount,
        BusinessReportData_SaveGivingSum as BusinessReportData_SaveGivingSum,
        BusinessReportData_SavRealAmount as BusinessReportData_SavRealAmount,
        BusinessReportData_SavRealOederSum as BusinessReportData_SavRealOederSum,
        BusinessReportData_SaleRealAmount as BusinessReportData_SaleRealAmount,
        BusinessReportData_CasSaleRealAmount as BusinessReportData_CasSaleRealAmount,
        BusinessReportData_IncomeAmount as BusinessReportData_IncomeAmount,
        BusinessReportData_OrderSum as BusinessReportData_OrderSum,
        BusinessReportData_SaleAmount as BusinessReportData_SaleAmount,
        BusinessReportData_ScorePayAmount as BusinessReportData_ScorePayAmount,
        BusinessReportData_SavingPayAmount as BusinessReportData_SavingPayAmount,
        BusinessReportData_MemberCashAmt as BusinessReportData_MemberCashAmt,
        BusinessReportData_DepositAmount as BusinessReportData_DepositAmount,
        BusinessReportData_RealIncomeAmt as BusinessReportData_RealIncomeAmt,
        BusinessReportData_NoIncomeAmt as BusinessReportData_NoIncomeAmt,
        Memo as Memo,
        Version as Version,
        OperId as OperId,
        OperDate as OperDate,
        OperAmountPaid as OperAmountPaid,
        OperAmountPaidMemo as OperAmountPaidMemo,
        UploadState as UploadState,
        Frequency as Frequency";

        /// <summary>
        /// Base query for header rows; GetSQL appends WHERE, ORDER BY and LIMIT to it, so it must
        /// not end in a clause of its own.
        /// </summary>
        private string m_transferShiftSQL = @"select a.*
        from TransferShifts a";

        /// <summary>
        /// Maps the prefixed BusinessReportData_ columns to the short property names of the nested
        /// business report object; GetCollapseConfig pairs it with the BusinessData property.
        /// </summary>
        private readonly string m_transfershift_businessreportdataMapping = @"BusinessReportData_FreeAmount as FreeAmount,
        BusinessReportData_FreeOrderSum as FreeOrderSum,
        BusinessReportData_GivingAmount as GivingAmount,
        BusinessReportData_GivingOrderSum as GivingOrderSum,
        BusinessReportData_DiscountAmount as DiscountAmount,        
        BusinessReportData_DiscountOrderSum as DiscountOrderSum,
        BusinessReportData_EraseAmount as EraseAmount,
        BusinessReportData_EraseOrderSum as EraseOrderSum,
        BusinessReportData_ReturnAmount as ReturnAmount,
        BusinessReportData_SaveGivingAmount as SaveGivingAmount,
        BusinessReportData_SaveGivingSum as SaveGivingSum,
        BusinessReportData_SavRealAmount as SavRealAmount,
        BusinessReportData_SavRealOederSum as SavRealOederSum,
        BusinessReportData_SaleRealAmount as SaleRealAmount,
        BusinessReportData_CasSaleRealAmount as CasSaleRealAmount,
        BusinessReportData_IncomeAmount as IncomeAmount,
        BusinessReportData_OrderSum as OrderSum,
        BusinessReportData_SaleAmount as SaleAmount,
        BusinessReportData_ScorePayAmount as ScorePayAmount,
        BusinessReportData_SavingPayAmount as SavingPayAmount,
        BusinessReportData_MemberCashAmt as MemberCashAmt,
        BusinessReportData_DepositAmount as DepositAmount,
        BusinessReportData_RealIncomeAmt as RealIncomeAmt,
        BusinessReportData_NoIncomeAmt as NoIncomeAmt";

        /// <summary>
        /// Aliases for TransferShiftPaySums rows read back as HandoverData in AttachHandoverDatas.
        /// </summary>
        private readonly string m_transferShiftPaySumMapping = @"Id as Id,
        TenantId as  TenantId,
        BranchId as BranchId,
        GUID as GUID,
        PaymentName as PaymentName,
        SaleCount as SaleCount,
        SaleAmt as SaleAmt,
        ReturnCount as ReturnCount,
        ReturnAmt as ReturnAmt,
        SavingCount as SavingCount,
        SavingAmt as SavingAmt,
        DiscountOrderSum as DiscountOrderSum,
        Memo as Memo";

        /// <summary>
        /// Base query for payment-summary rows; AttachHandoverDatas appends its own where and order
        /// by Id.
        /// </summary>
        private string m_handoverDataSQL = @"select a.*
        from TransferShiftPaySums a";
      
        /// <summary>
        /// Aliases for TransferShiftItems rows read back as CategorySaleData; the ItemId and
        /// ItemName columns become TypeId and TypeName, mirroring how CreateCategorySaleDataTable
        /// writes them.
        /// </summary>
        private readonly string m_transferShiftItemMapping = @"Id as Id,
        TenantId as  TenantId,
        BranchId as BranchId,
        GUID as GUID,
        CategoryId as CategoryId,
        CategoryName as CategoryName,
        ItemId as TypeId,
        ItemName as TypeName,
        SaleCount as SaleCount,
        SaleAmt as SaleAmt,
        Memo as Memo";

        /// <summary>
        /// Base query for category-sale rows; AttachCategorySaleDatas appends its own where and
        /// order by Id.
        /// </summary>
        private string m_ransferShiftItemSQL = @"select a.*
        from TransferShiftItems a";

        #region 构造函数
        /// <summary>
        /// Holds no state beyond the SQL and mapping strings, so one instance can serve any number
        /// of calls; each method gets its own connection.
        /// </summary>
        public TransferShiftDao()
        {
        }
        #endregion

        #region 
        /// <summary>
        /// 按条件查询交班班次信息
        /// </summary>
        /// <param name="transferShiftQuery">查询条件</param>
        /// <returns>交班班次信息</returns>
        public SQLResult<List<TransferShiftData>> Select(TransferShiftQuery transferShiftQuery)
        {
            // Errors go into ret.ErrMessage; callers must check it, because ret.Data stays null
            // when the query fails before conversion.
            SQLResult<List<TransferShiftData>> ret = new SQLResult<List<TransferShiftData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Built on each call so the converter knows to fill BusinessData from the prefixed
                // columns.
                List<CollapseData> collapses = GetCollapseConfig();

                SQLStatementData sdata = GetSQL(transferShiftQuery, conn);
                // The full result is loaded into a DataTable before conversion, so large histories
                // should use SelectPage or the query's Limit.
                DataTable table = ComEntityBase.Select(sdata.SQL, sdata.Parameters, conn, false).Table;
                ret.Data = Table.ConvertTableToList<TransferShiftData>(table, m_transferShiftMapping, null, collapses);

                // Child rows are loaded only on request, and only when conversion produced a list;
                // the connection is still open here because it is disposed only in finally.
                if (ret.Data != null && transferShiftQuery.IsHandoverDatas == "1")
                {
                    AttachHandoverDatas(transferShiftQuery, null, ret.Data, conn);
                }
                if (ret.Data != null && transferShiftQuery.IsCategorySaleDatas == "1")
                {
                    AttachCategorySaleDatas(transferShiftQuery, null, ret.Data, conn);
                }

            }
            catch (Exception ex)
            {
                // Any failure, including in the child-row loading, is reduced to this message and
                // the partially filled ret is still returned.
                ret.ErrMessage = "error from TransferShiftDao.select(where):" + ex.Message;
            }
            finally
            {
                // The connection is released whether or not the query succeeded.
                conn.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// 按条件分页查询交班班次信息
        /// </summary>
        /// <param name="transferShiftQuery">查询条件</param>
        /// <param name="_pageIndex">页数</param>
        /// <param name="_pageSize">行数</param>
        /// <param name="_isGetRecCount">是否获取总数</param>
        /// <returns>交班班次信息列表</returns>
        public PaginationResult<List<TransferShiftData>> SelectPage(TransferShiftQuery transferShiftQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Replaced wholesale by the conversion result below, so any paging totals come from
            // ComEntityNpgsql.SelectPage and the mapping.
            PaginationResult<List<TransferShiftData>> ret = new PaginationResult<List<TransferShiftData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<CollapseData> collapses = GetCollapseConfig();

                SQLStatementData sdata = GetSQL(transferShiftQuery, conn);
                // The same SQL and parameters as Select are handed to the paging helper together
                // with page index, page size and the flag for counting all rows.
                ret = Entity.ConvertToPaginationResult<TransferShiftData>(ComEntityNpgsql.SelectPage(sdata.SQL, sdata.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn), m_transferShiftMapping, collapses);

                // Child rows are attached only for the rows of the current page, since ret.Data
                // holds just that page.
                if (ret.Data != null && transferShiftQuery.IsHandoverDatas == "1")
                {
                    AttachHandoverDatas(transferShiftQuery, null, ret.Data, conn);
                }
                if (ret.Data != null && transferShiftQuery.IsCategorySaleDatas == "1")
                {
                    AttachCategorySaleDatas(transferShiftQuery, null, ret.Data, conn);
                }

            }
            catch (Exception ex)
            {
                // On failure ret may be the freshly created result or the converted one, depending
                // on where the exception was raised.
                ret.ErrMessage = "error from TransferShiftDao.SelectPage():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// 新增交班班次信息
        /// </summary>
        /// <param name="transferShiftData">交班班次信息</param>
        /// <returns>交班班次信息</returns>
        public SQLResult<TransferShiftData> Insert(TransferShiftData transferShiftData)
        {
            // ret.Data is set only after a successful commit, so a non-null Data means all three
            // tables were written.
            SQLResult<TransferShiftData> ret = new SQLResult<TransferShiftData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // Header, payment sums and category items share this transaction so that a shift
                // is never stored without its details or the other way round.
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header row goes first; the empty extra-fields string leaves every
                        // column of the table structure in place.
                        ComEntityNpgsql.Insert(
                            CreateTransferShiftRow(transferShiftData, "", null, trans),
                            trans);
                        // Payment-summary rows; building this table also writes the parent's
                        // TenantId, BranchId and BranchCode and a computed IncomeAmt into each
                        // HandoverData item, and those changes stay on the caller's objects even
                        // if the transaction rolls back.
                        ComEntityNpgsql.SaveTable(
                            CreateHandoverDataTable(transferShiftData, null, trans),
                            trans);
                        // Category-sale rows are saved last; an empty or null CategorySaleDataList
                        // yields an empty table.
                        ComEntityNpgsql.SaveTable(
                            CreateCategorySaleDataTable(transferShiftData, null, trans), 
                            trans);

                        // Nothing is visible to other connections until this commit.
                        trans.Commit();
                        ret.Data = transferShiftData;
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                        {
                            // Undoes any of the three writes already sent, so a failure in the
                            // item table also discards the header row.
                            trans.Rollback();
                        }
                        ret.ErrMessage = "error from TransferShiftDao.Insert()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        conn.Dispose();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 修改交班班次状态
        /// </summary>
        /// <param name="transferShiftData">交班班次信息</param>
        /// <returns>交班班次信息</returns>
        public SQLResult<TransferShiftData> UpdateUploadState(TransferShiftData transferShiftData)
        {
            // The passed object is returned unchanged as Data; the new Frequency value is not read
            // back into it.
            SQLResult<TransferShiftData> ret = new SQLResult<TransferShiftData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // transferShiftData.GUID may hold several GUIDs separated by commas,
                        // optionally single-quoted, so one call can update many shifts.
                        List<string> guids = SplitGuidList(transferShiftData.GUID);
                        StringBuilder guidParams = new StringBuilder();
                        using (NpgsqlCommand cmd = new NpgsqlCommand())
                        {
                            // Builds one numbered parameter per GUID; for two GUIDs the list is
                            // "@guid0,@guid1", so values never enter the SQL text. With a null or
                            // empty GUID string no parameter is added and the IN list is empty.
                            for (int i = 0; i < guids.Count; i++)
                            {
                                if (i > 0)
                                {
                                    guidParams.Append(",");
                                }
                                guidParams.Append("@guid" + i);
                                cmd.Parameters.Add(new NpgsqlParameter("@guid" + i, guids[i]));
                            }
                            // The enum is cast to int so the parameter carries the numeric state
                            // stored in the column.
                            cmd.Parameters.Add(new NpgsqlParameter("@uploadState", (int)transferShiftData.UploadState));
                            cmd.Parameters.Add(new NpgsqlParameter("@tenantId", transferShiftData.TenantId));
                            cmd.Parameters.Add(new NpgsqlParameter("@branchId", transferShiftData.BranchId));
                            // Frequency is raised by one on every call, counting upload attempts;
                            // GetFilter's frequency condition relies on this counter.
                            cmd.CommandText = "update TransferShifts set UploadState = @uploadState,Frequency = Frequency+1 where  tenantId=@tenantId and branchId=@branchId and Guid in (" + guidParams.ToString() + ")";
                            cmd.Connection = conn;
                            cmd.Transaction = trans;
                            cmd.ExecuteNonQuery();
                        }

                        // Commits the single update; on an exception the transaction is disposed
                        // without commit.
                        trans.Commit();
                        ret.Data = transferShiftData;
                    }
                    catch (Exception e)
                    {
                        ret.ErrMessage = "error from TransferShiftDao.UpdateUploadState()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                        conn.Dispose();
                    }
                }
            }
            return ret;
        }
        #endregion

        #region
        /// <summary>
        /// 拆分GUID列表
        /// </summary>
        /// <param name="guids">逗号分隔的GUID列表</param>
        /// <returns>GUID列表</returns>
        private static List<string> SplitGuidList(string guids)
        {
            // Returns an empty list, never null, so callers can loop without checks.
            List<string> ret = new List<string>();
            if (string.IsNullOrEmpty(guids))
            {
                return ret;
            }
            foreach (string part in guids.Split(','))
            {
                string s = part.Trim();
                // Strips one pair of surrounding single quotes and turns doubled quotes back into
                // one. Example: "'a1', 'b''2' ,,c3" gives a1, b'2 and c3, the empty entry between
                // the commas being dropped.
                if (s.Length >= 2 && s[0] == '\'' && s[s.Length - 1] == '\'')
                {
                    s = s.Substring(1, s.Length - 2).Replace("''", "'");
                }
                if (s.Length > 0)
                {
                    ret.Add(s);
                }
            }
            return ret;
        }

        /// <summary>
        /// 组装查询语句
        /// </summary>
        /// <param name="transferShiftQuery">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>查询语句</returns>
        private SQLStatementData GetSQL(TransferShiftQuery transferShiftQuery, DbConnection _conn)
        {
            // The base query has no format placeholders, so the tenant id does not change the text
            // here; tenant filtering comes from the @tenantId parameter in GetFilter.
            string strSql = string.Format(m_transferShiftSQL, transferShiftQuery.TenantId);
            SQLFilterData filter = GetFilter(transferShiftQuery, _conn);
            // GetFilter always adds the tenant condition, so in practice a WHERE is added whenever
            // a query object is given.
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                strSql = strSql + " WHERE " + filter.Where;
            }
            if (transferShiftQuery != null && !string.IsNullOrEmpty(transferShiftQuery.OrderBy))
            {
                // A caller-supplied OrderBy replaces the default ordering entirely and is appended
                // as raw SQL text.
                strSql = strSql + " Order By " + transferShiftQuery.OrderBy;
            }
            else
            {
                // Default order keeps rows grouped by tenant and chronological by operation date.
                strSql = strSql + " Order By a.tenantId,a.operdate";
            }
            if (transferShiftQuery != null)
            {
                if (transferShiftQuery.Limit.HasValue)
                {
                    // Example: TenantId 5, Guid "x", no OrderBy and Limit 20 gives "select a.*
                    // from TransferShifts a WHERE  a.tenantId = @tenantId and a.GUID = @guid Order
                    // By a.tenantId,a.operdate limit 20".
                    strSql = strSql + " limit " + transferShiftQuery.Limit.Value.ToString();
                }
            }

            SQLStatementData sdata = new SQLStatementData();
            sdata.SQL = strSql;
            if (filter != null)
            {
                // The parameter list must travel with the SQL because the WHERE text refers to
                // @tenantId and the other named parameters.
                sdata.Parameters = filter.Parameters;
            }
            return sdata;
        }

        /// <summary>
        /// 组装查询条件
        /// </summary>
        /// <param name="transferShiftQuery">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>查询条件</returns>
        private SQLFilterData GetFilter(TransferShiftQuery transferShiftQuery, DbConnection _conn)
        {
            // A null query yields no filter, and GetSQL then adds no WHERE clause.
            if (transferShiftQuery == null)
            {
                return null;
            }
            SQLFilterData ret = new SQLFilterData();
            StringBuilder where = new StringBuilder();

            // A free-text condition from the caller is placed first and concatenated without
            // parameters.
            if (!string.IsNullOrEmpty(transferShiftQuery.Where))
            {
                where.Append(" and " + transferShiftQuery.Where);
            }

            // Tenant filtering is unconditional, so every query is limited to one tenant.
            ret.Parameters.Add(new NpgsqlParameter("@tenantId", transferShiftQuery.TenantId));
            where.Append(" and a.tenantId = @tenantId");

            // Each optional condition adds its parameter and its text together, keeping the two
            // lists in step.
            if (!string.IsNullOrEmpty(transferShiftQuery.Guid))
            {
                ret.Parameters.Add(new NpgsqlParameter("@guid", transferShiftQuery.Guid));
                where.Append(" and a.GUID = @guid");
            }

            // Zero or a negative OperId means no operator filter.
            if (transferShiftQuery.OperId > 0)
            {
                ret.Parameters.Add(new NpgsqlParameter("@operId", transferShiftQuery.OperId));
                where.Append(" and a.operId = @operId");
            }

            // A negative UploadState leaves the upload state unfiltered; zero and above filter by
            // that exact state.
            if (transferShiftQuery.UploadState >= 0)
            {
                ret.Parameters.Add(new NpgsqlParameter("@status", (int)transferShiftQuery.UploadState));
                where.Append(" and a.uploadstate = @status");
            }
            // Frequency only switches this condition on; the bound is always 10, so any positive
            // value keeps rows whose attempt counter, raised by UpdateUploadState, is at most 10.
            if (transferShiftQuery.Frequency > 0)
            {
                where.Append(" and a.frequency <= 10");
            }

            // Every fragment starts with " and ", so the text always begins with that prefix once
            // the tenant condition is added.
            string w = where.ToString();
            if (w != "")
            {
                // Drops the first four characters, " and", leaving a leading space. Example: " and
                // a.tenantId = @tenantId and a.GUID = @guid" becomes " a.tenantId = @tenantId and
                // a.GUID = @guid".
                w = w.Substring(4);
            }
            ret.Where = w;
            return ret;
        }
        #endregion

        #region  
        /// <summary>
        /// 获取配置项
        /// </summary>
        /// <returns>配置</returns>
        private List<CollapseData> GetCollapseConfig()
        {
            // A single entry that tells the row converter to build the BusinessData property from
            // the columns named in the business-report mapping.
            List<CollapseData> ret = new List<CollapseData>()
            {
                new CollapseData()
                {
                    PropertyName = "BusinessData", Mapping = m_transfershift_businessreportdataMapping,
                    EmptyField ="", EmptyValue = ""
                }
            };
            return ret;
        }

        /// <summary>
        /// 创建交班班次行
        /// </summary>
        /// <param name="transferShiftData">交班班次信息</param>
        /// <param name="_exFields">额外的字段</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库事务</param>
        /// <returns>交班班次行</returns>
        private DataRow CreateTransferShiftRow(TransferShiftData transferShiftData, string _exFields, DbConnection _conn, DbTransaction _trans)
        {
            // The row is created from the TransferShifts structure plus the caller's auxiliary
            // fields; the connection argument is null when called from Insert, which passes only
            // the transaction.
            DataRow row = ComEntityNpgsql.CreateRow("TransferShifts", transferShiftData.AuxData.Fields, _conn, _trans);

            // Missing timestamps are filled on the passed object with the current work time.
            if (string.IsNullOrEmpty(transferShiftData.CreateTime))
            {
                transferShiftData.CreateTime = SysEnvironment.WorkTime;
            }
            if (string.IsNullOrEmpty(transferShiftData.UpdateTime))
            {
                transferShiftData.UpdateTime = SysEnvironment.WorkTime;
            }

            // Columns listed in _exFields are removed from the row's table before any value is
            // set; Insert passes an empty string.
            SysTool.RemoveColumns(row.Table, _exFields);

            row.SetValue("TenantId", transferShiftData.TenantId);
            row.SetValue("BranchId", transferShiftData.BranchId);
            row.SetValue("GUID", transferShiftData.GUID);
            // Times are written as text in a fixed 24-hour format so the stored value does not
            // depend on the machine's culture.
            row.SetValue("BeginTime", transferShiftData.BeginTime.ToString("yyyy-MM-dd HH:mm:ss"));
            row.SetValue("EndTime", transferShiftData.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // Uses OperFirstTime only when its date sorts after 2000-01-01; otherwise, for example
            // with the default 0001-01-01, BeginTime is stored instead. The ">= 1" test accepts
            // any positive compare result.
            row.SetValue("OperFirstTime", string.Compare(transferShiftData.OperFirstTime.ToString("yyyy-MM-dd"),"2000-01-01")>=1
                ? transferShiftData.OperFirstTime.ToString("yyyy-MM-dd HH:mm:ss") : transferShiftData.BeginTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // Same rule for the end: an OperEndTime dated on or before 2000-01-01 falls back to
            // EndTime.
            row.SetValue("OperEndTime", string.Compare(transferShiftData.OperEndTime.ToString("yyyy-MM-dd"), "2000-01-01") >= 1
                ? transferShiftData.OperEndTime.ToString("yyyy-MM-dd HH:mm:ss") : transferShiftData.EndTime.ToString("yyyy-MM-dd HH:mm:ss"));

            row.SetValue("BusinessReportData_FreeAmount", transferShiftData.BusinessData.FreeAmount);
            row.SetValue("BusinessReportData_FreeOrderSum", transferShiftData.BusinessData.FreeOrderSum);
            row.SetValue("BusinessReportData_GivingAmount", transferShiftData.BusinessData.GivingAmount);
            row.SetValue("BusinessReportData_GivingOrderSum", transferShiftData.BusinessData.GivingOrderSum);
            row.SetValue("BusinessReportData_DiscountAmount", transferShiftData.BusinessData.DiscountAmount);
            row.SetValue("BusinessReportData_DiscountOrderSum", transferShiftData.BusinessData.DiscountOrderSum);
            row.SetValue("BusinessReportData_EraseAmount", transferShiftData.BusinessData.EraseAmount);
            row.SetValue("BusinessReportData_EraseOrderSum", transferShiftData.BusinessData.EraseOrderSum);
            // The rounding columns are written on insert but are not part of the read mapping, so
            // Select does not return them in BusinessData.
            row.SetValue("BusinessReportData_RoundAmount", transferShiftData.BusinessData.RoundAmount);
            row.SetValue("BusinessReportData_RoundOrderSum", transferShiftData.BusinessData.RoundOrderSum);
            row.SetValue("BusinessReportData_ReturnAmount", transferShiftData.BusinessData.ReturnAmount);
            row.SetValue("BusinessReportData_SaveGivingAmount", transferShiftData.BusinessData.SaveGivingAmount);
            row.SetValue("BusinessReportData_SaveGivingSum", transferShiftData.BusinessData.SaveGivingSum);
            row.SetValue("BusinessReportData_SavRealAmount", transferShiftData.BusinessData.SavRealAmount);
            row.SetValue("BusinessReportData_SavRealOederSum", transferShiftData.BusinessData.SavRealOederSum);
            row.SetValue("BusinessReportData_SaleRealAmount", transferShiftData.BusinessData.SaleRealAmount);
            row.SetValue("BusinessReportData_CasSaleRealAmount", transferShiftData.BusinessData.CasSaleRealAmount);
            row.SetValue("BusinessReportData_IncomeAmount", transferShiftData.BusinessData.IncomeAmount);
            row.SetValue("BusinessReportData_OrderSum", transferShiftData.BusinessData.OrderSum);
            row.SetValue("BusinessReportData_SaleAmount", transferShiftData.BusinessData.SaleAmount);
            row.SetValue("BusinessReportData_ScorePayAmount", transferShiftData.BusinessData.ScorePayAmount);
            row.SetValue("BusinessReportData_SavingPayAmount", transferShiftData.BusinessData.SavingPayAmount);
            row.SetValue("BusinessReportData_MemberCashAmt", transferShiftData.BusinessData.MemberCashAmt);
            // Stores the net deposit rather than the gross one: DepositAmount 100 with
            // DepositCostAmount 20 and DepositReturnAmount 10 is saved as 70, and reads return
            // that net figure.
            row.SetValue("BusinessReportData_DepositAmount", transferShiftData.BusinessData.DepositAmount - transferShiftData.BusinessData.DepositCostAmount - transferShiftData.BusinessData.DepositReturnAmount);
            row.SetValue("BusinessReportData_RealIncomeAmt", transferShiftData.BusinessData.RealIncomeAmt);
            row.SetValue("BusinessReportData_NoIncomeAmt", transferShiftData.BusinessData.NoIncomeAmt);
            
            row.SetValue("Memo", transferShiftData.Memo);
            row.SetValue("Version", transferShiftData.Version);
            row.SetValue("OperId", transferShiftData.OperId);
            row.SetValue("OperDate", transferShiftData.OperDate.ToString("yyyy-MM-dd HH:mm:ss"));
            row.SetValue("OperAmountPaid", transferShiftData.OperAmountPaid);
            row.SetValue("OperAmountPaidMemo", transferShiftData.OperAmountPaidMemo);
            // UploadState and Frequency are stored as given; later changes to them go through
            // UpdateUploadState.
            row.SetValue("UploadState", transferShiftData.UploadState);
            row.SetValue("Frequency", transferShiftData.Frequency);

            // IsHandoverTime is written on insert but is not among the columns the read mapping
            // lists.
            row.SetValue("IsHandoverTime", transferShiftData.IsHandoverTime); // 保存交班时间

            return row;
        }

        /// <summary>
        /// 创建交接班支付表
        /// </summary>
        /// <param name="transferShiftData">交班班次信息</param>
        /// <param name="_exFields">额外的字段</param>
        /// <param name="_trans">数据库事务</param>
        /// <returns>交班班次项表</returns>
        private DataTable CreateHandoverDataTable(TransferShiftData transferShiftData, string _exFields, DbTransaction _trans)
        {
            // Starts from the empty TransferShiftPaySums structure, so a null HandoverDataList
            // still returns a valid table with no rows, which SaveTable accepts.
            DataTable table = ComEntityNpgsql.GetTableStruct("TransferShiftPaySums", _trans);
            SysTool.RemoveColumns(table, _exFields);

            if (transferShiftData.HandoverDataList == null)
            {
                return table;
            }
            for (int i = 0; i < transferShiftData.HandoverDataList.Count; i++)
            {
                var item = transferShiftData.HandoverDataList[i];

                // Each payment line takes tenant, branch and branch code from the parent shift,
                // overwriting whatever the item held.
                item.TenantId = transferShiftData.TenantId;
                item.BranchId = transferShiftData.BranchId;
                item.BranchCode = transferShiftData.BranchCode;

                DataRow row = table.NewRow();
                row.SetValue("TenantId", item.TenantId);
                row.SetValue("BranchId", item.BranchId);
                // Child rows carry the parent's GUID, which is the key AttachHandoverDatas uses to
                // link them back.
                row.SetValue("GUID", transferShiftData.GUID);
                row.SetValue("PaymentName", item.PaymentName);
                row.SetValue("SaleCount", item.SaleCount);
                row.SetValue("SaleAmt", item.SaleAmt);
                row.SetValue("ReturnCount", item.ReturnCount);
                row.SetValue("ReturnAmt", item.ReturnAmt);
                row.SetValue("SavingCount", item.SavingCount);
                row.SetValue("SavingAmt", item.SavingAmt);
                row.SetValue("DinnerCashAmt", item.DinnerCashAmt);
                row.SetValue("MemberCashAmt", item.MemberCashAmt);
                row.SetValue("Memo", item.Memo);

                // Computed on the item after its row is filled and not stored in any column, e.g.
                // SaleAmt 50, SavingAmt 20, DinnerCashAmt 5 and MemberCashAmt 10 give IncomeAmt
                // 85.
                item.IncomeAmt = item.SaleAmt + item.SavingAmt + item.DinnerCashAmt + item.MemberCashAmt;

                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// 创建小类销售数表
        /// </summary>
        /// <param name="transferShiftData">交班班次信息</param>
        /// <param name="_exFields">额外的字段</param>
        /// <param name="_trans">数据库事务</param>
        /// <returns>交班班次项表</returns>
        private DataTable CreateCategorySaleDataTable(TransferShiftData transferShiftData, string _exFields, DbTransaction _trans)
        {
            // Starts from the empty TransferShiftItems structure, so a null list yields a table
            // with no rows.
            DataTable table = ComEntityNpgsql.GetTableStruct("TransferShiftItems", _trans);
            SysTool.RemoveColumns(table, _exFields);

            if (transferShiftData.CategorySaleDataList == null)
            {
                return table;
            }

            var list = transferShiftData.CategorySaleDataList;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];

                DataRow row = table.NewRow();
                // Unlike the payment lines, tenant, branch and GUID come from each item itself, so
                // the caller must set them to the parent's values for AttachCategorySaleDatas to
                // find the rows again.
                row.SetValue("TenantId", item.TenantId);
                row.SetValue("BranchId", item.BranchId);
                row.SetValue("GUID", item.GUID);
                row.SetValue("CategoryId", item.CategoryId);
                row.SetValue("CategoryName", item.CategoryName);
                // TypeId and TypeName are stored in the ItemId and ItemName columns, and PayCount
                // and PayAmt in SaleCount and SaleAmt; the read mapping reverses the first pair.
                row.SetValue("ItemId", item.TypeId);
                row.SetValue("ItemName", item.TypeName);
                row.SetValue("SaleCount", item.PayCount);
                row.SetValue("SaleAmt", item.PayAmt);
                row.SetValue("Memo", item.Memo);

                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// 交接班主表的某条记录的支付明细
        /// </summary>
        /// <param name="_query">查询条件</param>
        /// <param name="_data">交班班次信息</param>
        /// <param name="_dataList">交班班次信息列表</param>
        /// <param name="_conn">数据库连接</param>
        public void AttachHandoverDatas(TransferShiftQuery _query, TransferShiftData _data, List<TransferShiftData> _dataList, DbConnection _conn)
        {
            // Works in one of two modes: a single shift in _data, or, when _data is null, a list;
            // nothing is done when both are absent or the list is empty.
            if (_data == null)
            {
                if (_dataList == null || _dataList.Count == 0)
                {
                    return;
                }
            }

            string where = "";
            if (_data != null)
            {
                where = $"GUID='{(_data.GUID ?? "").Replace("'", "''")}'";
            }
            else
            {
                // The list mode reads the payment rows for all listed GUIDs in one query instead
                // of one query per shift.
                string ids = Entity.GetIDS(_dataList, "GUID", true);
                where = $"GUID in ({ids})";
            }

            // Runs on the caller's open connection, without a transaction, and orders by Id so
            // each shift's lines keep insertion order.
            DataTable table = ComEntityNpgsql.Select(m_handoverDataSQL + " where " + where + " order by Id", _conn, false).Table;
            var cs = new List<CollapseData>() { };
            // An empty collapse list means the payment rows are mapped flat, with no nested
            // objects.
            List<HandoverData> list = Table.ConvertTableToList<HandoverData>(table, m_transferShiftPaySumMapping, null, cs);

            if (_data != null)
            {
                // Single mode replaces the shift's list outright, even with an empty result.
                _data.HandoverDataList = list;
            }
            else
            {
                // When no rows come back, shifts in the list keep whatever HandoverDataList they
                // already had, possibly null.
                if (list != null && list.Any())
                {
                    _dataList.ForEach(m =>
                    {
                        if (m.HandoverDataList != null && m.HandoverDataList.Any())
                        {
                            // Rows are matched on both TenantId and GUID and appended to any lines
                            // already present; calling this twice on the same list therefore
                            // duplicates them.
                            m.HandoverDataList.AddRange(list.Where(p => p.TenantId == m.TenantId && p.GUID == m.GUID).ToList());
                        }
                        else
                        {
                            // Shifts with no matching rows get an empty list rather than null.
                            m.HandoverDataList = list.Where(p => p.TenantId == m.TenantId && p.GUID == m.GUID).ToList();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 交接班主表的某条记录的分类销售明细
        /// </summary>
        /// <param name="_query">查询条件</param>
        /// <param name="_data">交班班次信息</param>
        /// <param name="_dataList">交班班次信息列表</param>
        /// <param name="_conn">数据库连接</param>
        public void AttachCategorySaleDatas(TransferShiftQuery _query, TransferShiftData _data, List<TransferShiftData> _dataList, DbConnection _conn)
        {
            // Same two modes as AttachHandoverDatas: a single shift, or a non-empty list when
            // _data is null.
            if (_data == null)
            {
                if (_dataList == null || _dataList.Count == 0)
                {
                    return;
                }
            }

            string where = "";
            if (_data != null)
            {
                where = $"GUID='{(_data.GUID ?? "").Replace("'", "''")}'";
            }
            else
            {
                // One query covers every GUID in the list.
                string ids = Entity.GetIDS(_dataList, "GUID", true);
                where = $"GUID in ({ids})";
            }

            // Ordered by Id so category lines come back in insertion order on the caller's
            // connection.
            DataTable table = ComEntityNpgsql.Select(m_ransferShiftItemSQL + " where " + where + " order by Id", _conn, false).Table;
            var cs = new List<CollapseData>() { };
            List<CategorySaleData> list = Table.ConvertTableToList<CategorySaleData>(table, m_transferShiftItemMapping, null, cs);

            if (_data != null)
            {
                // Single mode always overwrites the shift's category list, even with an empty
                // result.
                _data.CategorySaleDataList = list;
            }
            else
            {
                // With no rows returned the listed shifts are left untouched.
                if (list != null && list.Any())
                {
                    _dataList.ForEach(m =>
                    {
                        if (m.CategorySaleDataList != null && m.CategorySaleDataList.Any())
                        {
                            // Matching needs both TenantId and GUID to agree; existing category
                            // lines are kept and new ones appended after them.
                            m.CategorySaleDataList.AddRange(list.Where(p => p.TenantId == m.TenantId && p.GUID == m.GUID).ToList());
                        }
                        else
                        {
                            // Shifts without matching rows receive an empty list, not null.
                            m.CategorySaleDataList = list.Where(p => p.TenantId == m.TenantId && p.GUID == m.GUID).ToList();
                        }
                    });
                }
            }
        }
        #endregion
    }
}
