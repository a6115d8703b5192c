/*
 * Reads and writes kitchen print scheme rows in a PostgreSQL table through Npgsql, and wraps each
 * result in SQLResult so that errors come back in ErrMessage instead of being thrown. The query
 * methods build a SELECT from a KitchenPrintSchemesQuery through GetSQL and GetFilter, convert the
 * rows to KitPrintSchemesData, and then fill in default fonts and widths and parse KitDataJson1
 * into KitData1. Insert and Update take an optional caller transaction; without one, each opens
 * and owns its own connection and transaction. BatchUpdate merges each incoming scheme with the
 * stored one found by scheme number, then updates or inserts by Id, all in one transaction.
 * UpdatePrinterErrMsg writes a printer error message into both the kitchen and manufacturing error
 * columns of rows that match an IP.
 */
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Text;
using Npgsql;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting
{
    /// <summary>
    /// Holds only two read-only strings, so one instance can serve any number of calls; each public
    /// method gets its own connection unless it is handed a transaction.
    /// </summary>
    public class
        KitchenPrintDao
    {
        /// <summary>
        /// Base statement without filter or order; GetSQL appends the WHERE and ORDER BY clauses to
        /// it.
        /// </summary>
        private readonly string m_kitchenPrintSchemesSQL = "select * from kitchenprintschemes";

        /// <summary>
        /// Column-to-property alias list; only SelectById passes it to the row converter, while
        /// Select passes null in its place.
        /// </summary>
        private readonly string m_kitchenPrintSchemesMapping = @"Id as Id,
        TenantId as TenantId,
        BranchId as BranchId,
        KitPrintSchemeNo as KitPrintSchemeNo,
        KitPrintSchemeName as KitPrintSchemeName,
        KitPrinterType as KitPrinterType,
        KitPrinter as KitPrinter,
        KitPrintWinPrintModel as KitPrintWinPrintModel,
        KitPrinterIP as KitPrinterIP,
        KitPrinterPort as KitPrinterPort,
        KitPrintBillType as KitPrintBillType,
        KitWakeUpPrintBillType as KitWakeUpPrintBillType,
        KitPrintPaperWidth as KitPrintPaperWidth,
        KitPrintCopies as KitPrintCopies,
        KitPrintCardFontSize as KitPrintCardFontSize,
        KitPrintQtyFontSize as KitPrintQtyFontSize,
        KitPrintAttachFontSize as KitPrintAttachFontSize,
        KitPrintTailFontSize as KitPrintTailFontSize,
        KitPrintFont as KitPrintFont,
        KitPrintWidth as KitPrintWidth,
        KitPrintBackupSchemeNo as KitPrintBackupSchemeNo,

        ManufPrinterType as ManufPrinterType,
        ManufPrinter as ManufPrinter,
        ManufWinPrintModel as ManufWinPrintModel,
        ManufPrinterIP as ManufPrinterIP,
        ManufPrinterPort as ManufPrinterPort,
        ManufBillType as ManufBillType,
        ManufWakeUpBillType as ManufWakeUpBillType,
        ManufPaperWidth as ManufPaperWidth,
        ManufCopies as ManufCopies,
        ManufPrintCardFontSize as ManufPrintCardFontSize,
        ManufPrintQtyFontSize as ManufPrintQtyFontSize,
        ManufPrintAttachFontSize as ManufPrintAttachFontSize,
        ManufPrintTailFontSize as ManufPrintTailFontSize,
        ManufPrintBackupSchemeNo as ManufPrintBackupSchemeNo,

        ManufPrintFont as ManufPrintFont,
        ManufPrintWidth as ManufPrintWidth,
        IsEnableKitPrint as IsEnableKitPrint,
        IsKitPrintItemUnit as IsKitPrintItemUnit,
        IsEnableManuf as IsEnableManuf,
        IsManufPrintItemUnit as IsManufPrintItemUnit,
        IsEnable as IsEnable,
        OperId as OperId,
        OperDate as OperDate,
        LastOperId as LastOperId,
        LastOperDate as LastOperDate";


        #region 构造函数
        /// <summary>
        /// No setup is needed because the class keeps no per-instance state besides the constant
        /// SQL strings.
        /// </summary>
        public KitchenPrintDao()
        {

        }
        #endregion


        #region GetData(查询)

        /// <summary>
        /// 通过主键获取单个打印方案数据
        /// </summary>
        /// <param name="_kitchenQuery">查询条件实体</param>
        /// <returns></returns>
        public SQLResult<KitPrintSchemesData> SelectById(KitchenPrintSchemesQuery _kitchenQuery)
        {
            //搜结果
            SQLResult<KitPrintSchemesData> mResult = new SQLResult<KitPrintSchemesData>();
            // Obtained before the try so that finally can dispose it; an exception thrown while
            // getting the connection is not caught here and goes to the caller.
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {

                #region 情景部分

                // GetCollapseConfig always returns an empty list, so no collapse rules are applied
                // to the conversion.
                List<CollapseData> collapseConfig = GetCollapseConfig(_kitchenQuery);
                #endregion

                #region 构造查询语句
                // A null query gives SQL with no WHERE clause and the default KitPrintSchemeNo, Id
                // ordering.
                SQLStatementData _sql = GetSQL(_kitchenQuery, conn);
                #endregion

                #region 执行查询
                // Takes the single Row of the select result. Unlike Select, this path does not
                // apply default fonts or widths and does not fill KitData1 from KitDataJson1.
                DataRow dr = Microsoft.Common.ComEntityNpgsql.Select(_sql.SQL, _sql.Parameters, conn).Row;
                //转为实体
                mResult.Data = Table.ConvertRowToData<KitPrintSchemesData>(dr, m_kitchenPrintSchemesMapping, null, collapseConfig);
                #endregion
            }
            catch (Exception ex)
            {
                // Data keeps its default value. CreateKitchenPrintSchemesData checks this message
                // and rethrows it so that a batch can abort.
                mResult.ErrMessage = "error from KitchenPrintDao.SelectById():" + ex.Message;
            }
            finally
            {
                // Runs on both the success and error paths, so the connection is released whatever
                // happens.
                conn.Dispose();
            }

            return mResult;
        }
        /// <summary>
        /// 获取打印方案数据
        /// </summary>
        /// <param name="_kitchenQuery">查询条件实体</param>
        /// <returns></returns>
        public SQLResult<List<KitPrintSchemesData>> Select(KitchenPrintSchemesQuery _kitchenQuery)
        {
            //搜结果
            SQLResult<List<KitPrintSchemesData>> mResult = new SQLResult<List<KitPrintSchemesData>>();
            // Obtained outside the try, like SelectById, so a failure to connect reaches the
            // caller as an exception instead of ErrMessage.
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {

                #region 情景部分

                List<CollapseData> collapseConfig = GetCollapseConfig(_kitchenQuery);
                #endregion

                #region 构造查询语句

                SQLStatementData _sql = GetSQL(_kitchenQuery, conn);

                #endregion

                #region 执行查询
                DataTable dt = Microsoft.Common.ComEntityNpgsql.Select(_sql.SQL, _sql.Parameters, conn).Table;
                //转为实体
                mResult.Data = Table.ConvertTableToList<KitPrintSchemesData>(dt, null, null, collapseConfig);
                // Parses each scheme's JSON into KitData1 before the defaults below are applied.
                AttachkitData(mResult.Data);
                // Guards against a null or empty conversion result, so an empty table yields Data
                // without any default filling.
                if (mResult.Data != null && mResult.Data.Any())
                {
                    foreach (var item in mResult.Data)
                    {
                        // A blank font is replaced with the same fixed font name that
                        // CreateKitchenPrintSchemesData uses when saving.
                        if (string.IsNullOrWhiteSpace(item.KitPrintFont))
                        {
                            item.KitPrintFont = "微软雅黑";
                        }
                        if (string.IsNullOrWhiteSpace(item.ManufPrintFont))
                        {
                            item.ManufPrintFont = "微软雅黑";
                        }
                        // A stored width of 0 means unset. With paper "58mm" it becomes 32, and
                        // any other paper value, including null or "80mm", gives 42. Non-zero
                        // widths are kept. The comparison is exact, so "58MM" gets 42.
                        if (item.KitPrintWidth == 0 && item.KitPrintPaperWidth == "58mm")
                        {
                            item.KitPrintWidth = 32;
                        }
                        else if (item.KitPrintWidth == 0)
                        {
                            item.KitPrintWidth = 42;
                        }
                        // Same defaulting for the manufacturing printer: width 0 with
                        // ManufPaperWidth "58mm" gives 32, otherwise 42.
                        if (item.ManufPrintWidth == 0 && item.ManufPaperWidth == "58mm")
                        {
                            item.ManufPrintWidth = 32;
                        }
                        else if (item.ManufPrintWidth == 0)
                        {
                            item.ManufPrintWidth = 42;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including one from JSON parsing in AttachkitData, ends up here
                // and leaves Data as far as it was filled.
                mResult.ErrMessage = "error from KitchenPrintDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return mResult;
        }

        /// <summary>
        /// Public so that callers holding a list from elsewhere can fill KitData1 too. A null or
        /// empty list returns at once.
        /// </summary>
        public void AttachkitData(List<KitPrintSchemesData> list)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }
            foreach (KitPrintSchemesData jsonData in list)
            {
                // Items with null or empty KitDataJson1 are skipped, so their KitData1 keeps
                // whatever value it had.
                String KitDataJson = jsonData.KitDataJson1;
                if (!String.IsNullOrEmpty(KitDataJson))
                {
                    // Parses the whole JSON text into a nested KitPrintSchemesData; malformed JSON
                    // throws to the caller, and Select catches it.
                    ScriptData data = new ScriptData(KitDataJson);
                    jsonData.KitData1 = data.GetObject<KitPrintSchemesData>("", false);
                }

            }

        }
        #endregion

        #region Insert(新增)

        /// <summary>
        /// 新增打印方案
        /// </summary>
        /// <param name="_kitchenPrintSchemesData">单条打印方案数据</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public SQLResult<KitPrintSchemesData> Insert(KitPrintSchemesData _kitchenPrintSchemesData, NpgsqlTransaction _trans = null)
        {
            // Data is filled only after the insert succeeds, so a caller can tell success from a
            // null Data together with ErrMessage.
            SQLResult<KitPrintSchemesData> mResult = new SQLResult<KitPrintSchemesData>();

            // Records whether this method owns the transaction; only an owned transaction is
            // committed and disposed here, and a caller's transaction is left for the caller to
            // commit.
            bool useInnerTran = false;
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                // BeginTransaction needs the connection returned by GetNpgsqlConnectionSql to be
                // open already.
                _trans = conn.BeginTransaction();
                useInnerTran = true;
            }
            try
            {
                // The row is built with no excluded columns and a null SqlConnection; the table
                // shape is read inside the active transaction.
                ComEntityNpgsql.Insert(CreateKitchenPrintSchemesRow(_kitchenPrintSchemesData,"", null, _trans), _trans);
                if (useInnerTran)
                {
                    _trans.Commit();
                }
                mResult.Data = _kitchenPrintSchemesData;
            }
            catch (Exception ex)
            {
                // Rolls back whichever transaction is in use, including one passed in by the
                // caller, so work the caller did earlier in that transaction is undone too.
                if (_trans != null) _trans.Rollback();
                mResult.ErrMessage = "error from KitchenPrintDao.Insert()" + ex.Message;
            }
            finally
            {
                // The connection is only non-null when this method created it, so this pairs
                // disposal with ownership.
                if (_trans != null && useInnerTran)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }

            return mResult;
        }


        /// <summary>
        /// 修改打印方案
        /// </summary>
        /// <param name="_kitchenPrintSchemesData">单条打印方案数据</param>
        /// <param name="_trans">事务</param>
        /// <returns></returns>
        public SQLResult<KitPrintSchemesData> Update(KitPrintSchemesData _kitchenPrintSchemesData, NpgsqlTransaction _trans = null)
        {
            SQLResult<KitPrintSchemesData> mResult = new SQLResult<KitPrintSchemesData>();

            bool useInnerTran = false;
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                useInnerTran = true;
            }
            try
            {
                // Matches the row by Id alone, formatted into a quoted literal; an Id of 0 matches
                // no real row, because GetFilter and the rest of this class treat Id 0 as absent.
                string _strCondition = string.Format("Id='{0}'", _kitchenPrintSchemesData.Id);

                // Unlike Insert, the write goes through ComEntityBase.Update with the condition
                // string and the same transaction.
                ComEntityBase.Update(CreateKitchenPrintSchemesRow(_kitchenPrintSchemesData,"", null, _trans), _strCondition, _trans);
                if (useInnerTran)
                {
                    _trans.Commit();
                }
                mResult.Data = _kitchenPrintSchemesData;
            }
            catch (Exception ex)
            {
                // As in Insert, a caller-supplied transaction is rolled back here as well as an
                // owned one.
                if (_trans != null) _trans.Rollback();
                mResult.ErrMessage = "error from KitchenPrintDao.Update()" +ex.Message;
            }
            finally
            {
                // Only the owned transaction and connection are disposed; a caller's transaction
                // stays open for the caller.
                if (_trans != null && useInnerTran)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }

            return mResult;
        }


        /// <summary>
        /// 批量新增打印方案
        /// </summary>
        /// <param name="_kitchenPrintSchemesData">批量打印方案数据</param>       
        /// <returns></returns>
        public SQLResult<bool> BatchUpdate(List<KitPrintSchemesData> _kitchenPrintSchemesData)
        {
            // Every item shares one transaction, so any failure rolls back the whole batch. An
            // empty list commits nothing and returns true. A null list throws inside the try and
            // comes back as ErrMessage.
            SQLResult<bool> mResult = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var _kitchenPrintSchemes in _kitchenPrintSchemesData)
                        {
                            // Merges the incoming scheme with the stored row found by current
                            // tenant, branch and scheme number. That lookup runs through
                            // SelectById on its own separate connection, outside this transaction.
                            var _bkItem = CreateKitchenPrintSchemesData(_kitchenPrintSchemes);
                            // The row is built inside the batch transaction; if it has Id 0,
                            // CreateKitchenPrintSchemesRow stamps OperId and OperDate, and
                            // otherwise it stamps LastOperId and LastOperDate.
                            DataRow dr = CreateKitchenPrintSchemesRow(_bkItem, "", null, trans);
                            //修改
                            if (_bkItem.Id != 0)
                            {
                                // A non-zero Id comes either from the stored row found by the
                                // merge or from the caller's own item. For example, a new scheme
                                // with Id 0 and an unused scheme number falls through to the
                                // Insert below.
                                string _strCondition = String.Format("Id='{0}'", _bkItem.Id);
                                ComEntityBase.Update(dr, _strCondition,trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(dr,trans);
                            }
                        }

                        // Committed only after every item is written, so a partial batch is never
                        // kept.
                        trans.Commit();

                        // Data stays false whenever the batch fails, so callers can test either
                        // Data or ErrMessage.
                        mResult.Data = true;
                    }
                    catch (Exception ex)
                    {
                        if (trans != null) trans.Rollback();
                        mResult.ErrMessage ="error from KitchenPrintDao.BatchUpdate()"+ ex.Message;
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

            return mResult;
        }

        #endregion

        #region 通知打印机程序

        /// <summary>
        /// 更新KitchenPrintSchemes表中的打印机错误信息
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="printerIp"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdatePrinterErrMsg(long tenantId, string printerIp, string errMsg)
        {
            // Logs the inputs before any database work, so the attempt is recorded even if the
            // update fails.
            GLog.Instance.WriteLog(string.Format("厨打打印机错误信息更新，tenantId:{0},printerIp：{1},errMsg:{2}", tenantId, printerIp, errMsg), GLogEnum.GPosCommon);

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Null becomes empty, and each single quote is doubled so the value stays
                        // inside the SQL string literal it is concatenated into.
                        string safePrinterIp = (printerIp ?? "").Replace("'", "''");
                        string safeErrMsg = (errMsg ?? "").Replace("'", "''");

                        // Matches the tenant exactly, without the TenantId=0 fallback that
                        // GetFilter applies.
                        string strKitCondition = string.Format(" tenantId={0} and kitprinterip='{1}'", tenantId, safePrinterIp);
                        // Sets the kitchen printer error on every scheme of the tenant whose
                        // kitchen printer IP matches; rows that don't match are left alone.
                        ComEntityBase.Execute("update KitchenPrintSchemes set KitPrinterErrMsg= '" + safeErrMsg + "'  where " + strKitCondition, trans);

                        string strManufCondition = string.Format(" tenantId={0} and manufprinterip='{1}' ", tenantId, safePrinterIp);
                        // A separate statement for the manufacturing printer column, so a scheme
                        // whose two IPs are both printerIp gets both columns set.
                        ComEntityBase.Execute("update KitchenPrintSchemes set ManufPrinterErrMsg= '" + safeErrMsg + "'  where " + strManufCondition, trans);

                        trans.Commit();
                        // Returns true even when no row matched either IP.
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // No explicit rollback is done; disposing the uncommitted transaction in
                        // finally discards both updates, and the method reports false.
                        GLog.Instance.WriteLog("厨打打印机错误信息更新失败，printerIp:：" + printerIp + ",信息：" + ex.ToString(), GLogEnum.GException);
                        return false;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }
            }
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// 获取查询用SQL语句
        /// </summary>
        /// <param name="_kitchenQuery">查询条件实体</param>
        /// <returns></returns>
        private SQLStatementData GetSQL(KitchenPrintSchemesQuery _kitchenQuery,DbConnection _conn)
        {
			//SQL语句
			string SQL = m_kitchenPrintSchemesSQL;
			//获取SQLFilter部分用于where，参数构造等地方
			SQLFilterData mFilter = GetFilter(_kitchenQuery,_conn);
			// GetFilter always adds the Id != 0 clause, so any non-null query gets a WHERE clause.
			// A null query returns every row, including Id 0.
			if (mFilter != null && mFilter.Where != null && mFilter.Where != "")
			{
			    SQL += " WHERE " + mFilter.Where;
			}
			// A caller-supplied OrderBy is appended as given; otherwise rows sort by scheme number
			// and then by Id.
			if (_kitchenQuery != null && !string.IsNullOrEmpty(_kitchenQuery.OrderBy))
			{
			    SQL += " Order By " + _kitchenQuery.OrderBy;
			}
			else
			{
			    SQL += " Order By KitPrintSchemeNo ,Id ";
			}

			SQLStatementData _sql = new SQLStatementData();
			_sql.SQL = SQL;
			// Parameters are set only when a filter exists, which matches the null-query case
			// where the SQL has no placeholders.
			if (mFilter != null)
			{
			    _sql.Parameters = mFilter.Parameters;
			}
			return _sql;
        }
		/// <summary>
		/// Builds the WHERE text by prefixing each clause with " and " and then stripping the first
		/// prefix; parameter values go into Npgsql parameters, not into the text.
		/// </summary>
		private SQLFilterData GetFilter(KitchenPrintSchemesQuery _kitchenQuery,DbConnection _conn)
        {
            #region 检查查询条件是否有效

            // Returning null makes GetSQL skip both the WHERE clause and the parameters.
            if (_kitchenQuery == null)
                return null;

            #endregion

            #region 逐项检查检索条件并拼SQL语句

            SQLFilterData _sqlFilter = new SQLFilterData();
            StringBuilder _sbWhere = new StringBuilder();
            // Caller-supplied raw SQL goes in first, as given.
            if (!string.IsNullOrEmpty(_kitchenQuery.Where))
            {
                _sbWhere.Append(" and " + _kitchenQuery.Where);
            }
            // A TenantId of 0 or more filters by tenant but also lets shared rows with TenantId 0
            // through; for TenantId 5, rows of tenant 5 and tenant 0 both match. A negative
            // TenantId skips the tenant filter.
            if (_kitchenQuery.TenantId >= 0)
            {
				_sqlFilter.Parameters.Add(new NpgsqlParameter("@TenantId", _kitchenQuery.TenantId));
				_sbWhere.Append(" and (TenantId = @TenantId or TenantId=0)");
            }
            // Branch filtering applies only to positive ids, so 0 means all branches.
            if (_kitchenQuery.BranchId > 0)
            {
				_sqlFilter.Parameters.Add(new NpgsqlParameter("@BranchId", _kitchenQuery.BranchId));
				_sbWhere.Append(" and BranchId = @BranchId");
            }
            if (!string.IsNullOrEmpty(_kitchenQuery.KitPrintSchemeName))
            {
                // Prefix match: "Hot " is trimmed and becomes "Hot%", matching names that start
                // with "Hot".
                _sqlFilter.Parameters.Add(new NpgsqlParameter("@KitPrintSchemeName", _kitchenQuery.KitPrintSchemeName.Trim() + "%"));
                _sbWhere.Append(" and KitPrintSchemeName like @KitPrintSchemeName");
            }
            if (!string.IsNullOrEmpty(_kitchenQuery.KitPrintSchemeNo))
            {
				_sqlFilter.Parameters.Add(new NpgsqlParameter("@KitPrintSchemeNo", _kitchenQuery.KitPrintSchemeNo));
				_sbWhere.Append(" and KitPrintSchemeNo = @KitPrintSchemeNo");
            }
            // Always appended, so rows with Id 0 are never returned for a non-null query and
            // strWhere is never empty.
            _sbWhere.Append(" and (Id != 0)");
            //生成完整WHERE语句
            string strWhere = _sbWhere.ToString();
            if (strWhere != "")
            {
                // Drops the leading four characters " and". For a query with only TenantId set,
                // the result is " (TenantId = @TenantId or TenantId=0) and (Id != 0)".
                strWhere = strWhere.Substring(4);
            }
            _sqlFilter.Where = strWhere;
            #endregion

            return _sqlFilter;
        }
        /// <summary>
        /// Always returns a new empty list whatever the query is; both select methods pass it to
        /// the converters.
        /// </summary>
        private List<CollapseData> GetCollapseConfig(KitchenPrintSchemesQuery _kitchenQuery)
        {
            List<CollapseData> result = new List<CollapseData>();
            return result;
        }
        /// <summary>
        /// 生成插入数据的dataRow
        /// </summary>
        /// <param name="_data">数据</param>
        /// <param name="_exFields">不需要更新的列</param>
        /// <param name="_conn">连接</param>
        /// <returns></returns>
        private DataRow CreateKitchenPrintSchemesRow(KitPrintSchemesData _data,string _exFields,
            SqlConnection _conn, DbTransaction _trans)
        {
            // Builds a row shaped like the KitchenPrintSchemes table inside the given transaction;
            // every caller passes a null SqlConnection and no excluded columns.
            DataRow dr = ComEntityBase.CreateRow("KitchenPrintSchemes", "", _conn,_trans);
            // Columns named in _exFields are removed from the row's table before values are set;
            // with "" no columns are removed.
            SysTool.RemoveColumns(dr.Table, _exFields);
            Table.SetValue(dr, "Id", _data.Id);
            Table.SetValue(dr, "TenantId", _data.TenantId);
            Table.SetValue(dr, "BranchId", _data.BranchId);
            Table.SetValue(dr, "KitPrintSchemeNo", _data.KitPrintSchemeNo);
            Table.SetValue(dr, "KitPrintSchemeName", _data.KitPrintSchemeName);
            Table.SetValue(dr, "KitPrintTemplate", _data.KitPrintTemplate);
            Table.SetValue(dr, "ManufPrintTemplate", _data.ManufPrintTemplate);
            Table.SetValue(dr, "IsEnableKitPrint", _data.IsEnableKitPrint);
            Table.SetValue(dr, "IsKitPrintItemUnit", _data.IsKitPrintItemUnit);
            // Enum-typed settings are stored as their integer values.
            Table.SetValue(dr, "KitPrinterType", (int)_data.KitPrinterType);
            Table.SetValue(dr, "KitPrinter", _data.KitPrinter);
            Table.SetValue(dr, "KitPrintWinPrintModel", (int)_data.KitPrintWinPrintModel);
            Table.SetValue(dr, "KitPrinterIP", _data.KitPrinterIP);
            Table.SetValue(dr, "KitPrinterPort", _data.KitPrinterPort);
            Table.SetValue(dr, "KitPrintPaperWidth", _data.KitPrintPaperWidth);
            Table.SetValue(dr, "KitPrintCopies", _data.KitPrintCopies);
            Table.SetValue(dr, "KitPrintBillType", (int)_data.KitPrintBillType);
            Table.SetValue(dr, "KitWakeUpPrintBillType", (int)_data.KitWakeUpPrintBillType);
            Table.SetValue(dr, "KitPrintBeepNum", _data.KitPrintBeepNum);
            Table.SetValue(dr, "KitPrintWidth", _data.KitPrintWidth);
            Table.SetValue(dr, "KitPrintFont", _data.KitPrintFont);
            Table.SetValue(dr, "KitPrintCardFontSize", _data.KitPrintCardFontSize);
            Table.SetValue(dr, "KitPrintQtyFontSize", _data.KitPrintQtyFontSize);
            Table.SetValue(dr, "KitPrintAttachFontSize", _data.KitPrintAttachFontSize);
            Table.SetValue(dr, "KitPrintTailFontSize", _data.KitPrintTailFontSize);
            Table.SetValue(dr, "KitPrintBackupSchemeNo", _data.KitPrintBackupSchemeNo);


            Table.SetValue(dr, "IsEnableManuf", _data.IsEnableManuf);
            Table.SetValue(dr, "IsManufPrintItemUnit", _data.IsManufPrintItemUnit);
            Table.SetValue(dr, "ManufPrinterType", (int)_data.ManufPrinterType);
            Table.SetValue(dr, "ManufPrinter", _data.ManufPrinter);
            Table.SetValue(dr, "ManufWinPrintModel", (int)_data.ManufWinPrintModel);
            Table.SetValue(dr, "ManufPrinterIP", _data.ManufPrinterIP);
            Table.SetValue(dr, "ManufPrinterPort", _data.ManufPrinterPort);
            Table.SetValue(dr, "ManufPaperWidth", _data.ManufPaperWidth);
            Table.SetValue(dr, "ManufCopies", _data.ManufCopies);
            Table.SetValue(dr, "ManufBeepNum", _data.ManufBeepNum);
            Table.SetValue(dr, "ManufPrintWidth", _data.ManufPrintWidth);
            Table.SetValue(dr, "ManufPrintFont", _data.ManufPrintFont);
            Table.SetValue(dr, "ManufBillType", (int)_data.ManufBillType);
            Table.SetValue(dr, "ManufWakeUpBillType", (int)_data.ManufWakeUpBillType);
            Table.SetValue(dr, "ManufPrintCardFontSize", _data.ManufPrintCardFontSize);
            Table.SetValue(dr, "ManufPrintQtyFontSize", _data.ManufPrintQtyFontSize);
            Table.SetValue(dr, "ManufPrintAttachFontSize", _data.ManufPrintAttachFontSize);
            Table.SetValue(dr, "ManufPrintTailFontSize", _data.ManufPrintTailFontSize);
            Table.SetValue(dr, "KitDataJson1", _data.KitDataJson1);
            Table.SetValue(dr, "OpenNoWeighPrintType", _data.OpenNoWeighPrintType);
            Table.SetValue(dr, "IsPrintManufactureCode", _data.IsPrintManufactureCode);
            Table.SetValue(dr, "ManufPrintBackupSchemeNo", _data.ManufPrintBackupSchemeNo);
            // Id 0 marks a new row, which gets the creator stamp; an existing row gets the
            // last-operator stamp instead. The user comes from the current login, not from _data.
            if (_data.Id == 0)
            {
                Table.SetValue(dr, "OperId", SysEnvironment.LoginData.OperatorData.UserId);
                // The date is stored as DateTime.Now.ToString(), so its text follows the current
                // culture's format.
                Table.SetValue(dr, "OperDate", DateTime.Now.ToString());
            }
            else
            {
                Table.SetValue(dr, "LastOperId", SysEnvironment.LoginData.OperatorData.UserId);
                Table.SetValue(dr, "LastOperDate", DateTime.Now.ToString());
            }
            // Revision is written as 0 on every insert and update.
            Table.SetValue(dr, "Revision", 0);
            Table.SetValue(dr, "realid", _data.RealId);
            return dr;
        }

        private KitPrintSchemesData CreateKitchenPrintSchemesData(KitPrintSchemesData item)
        {
            // Looks up the stored scheme by the logged-in tenant, branch and scheme number rather
            // than by the item's Id, so a matching scheme number decides which stored row is
            // overwritten.
            var query = new KitchenPrintSchemesQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            query.KitPrintSchemeNo = item.KitPrintSchemeNo;
            var selectResult = SelectById(query);
            // Turns a lookup error back into an exception so that BatchUpdate's catch rolls back
            // the whole batch.
            if (!string.IsNullOrEmpty(selectResult.ErrMessage))
            {
                throw new Exception(selectResult.ErrMessage);
            }
            var result = selectResult.Data;
            if (result == null)
            {
                // With no stored match the item is written as given, including its own Id and its
                // current KitDataJson1; KitData1 is not serialized on this path.
                return item;
            }
            else
            {
                // Copies the editable settings onto the stored row, so Id, TenantId, BranchId,
                // RealId, OperId and OperDate keep their stored values.
                result.KitPrintSchemeName = item.KitPrintSchemeName;
                result.KitPrintTemplate = item.KitPrintTemplate;

                result.KitPrintSchemeNo = item.KitPrintSchemeNo;

                result.KitPrinterType = item.KitPrinterType;
                result.KitPrinter = item.KitPrinter;
                result.KitPrintWinPrintModel = item.KitPrintWinPrintModel;
                result.KitPrinterIP = item.KitPrinterIP;
                result.KitPrinterPort = item.KitPrinterPort;

                result.KitPrintBillType = item.KitPrintBillType;
                result.KitWakeUpPrintBillType = item.KitWakeUpPrintBillType;
                result.KitPrintPaperWidth = item.KitPrintPaperWidth;
                result.KitPrintCopies = item.KitPrintCopies;
                result.IsEnableKitPrint = item.IsEnableKitPrint;
                result.IsKitPrintItemUnit = item.IsKitPrintItemUnit;
                result.KitPrintBeepNum = item.KitPrintBeepNum;
                // Blank fonts are saved as the fixed default font name, the same one Select uses
                // when reading.
                result.KitPrintFont = string.IsNullOrWhiteSpace(item.KitPrintFont) ? "微软雅黑" : item.KitPrintFont;
                result.KitPrintWidth = item.KitPrintWidth;
                result.KitPrintCardFontSize = item.KitPrintCardFontSize;
                result.KitPrintQtyFontSize = item.KitPrintQtyFontSize;
                result.KitPrintAttachFontSize = item.KitPrintAttachFontSize;
                result.KitPrintTailFontSize = item.KitPrintTailFontSize;
                result.KitPrintBackupSchemeNo = item.KitPrintBackupSchemeNo;


                result.ManufPrinterType = item.ManufPrinterType;
                result.ManufPrinter = item.ManufPrinter;
                result.ManufWinPrintModel = item.ManufWinPrintModel;
                result.ManufPrinterIP = item.ManufPrinterIP;
                result.ManufPrinterPort = item.ManufPrinterPort;

                result.ManufBillType = item.ManufBillType;
                result.ManufWakeUpBillType = item.ManufWakeUpBillType;
                result.ManufPaperWidth = item.ManufPaperWidth;
                result.ManufCopies = item.ManufCopies;
                result.IsEnableManuf = item.IsEnableManuf;
                result.IsManufPrintItemUnit = item.IsManufPrintItemUnit;
                result.ManufBeepNum = item.ManufBeepNum;
                result.ManufPrintFont = string.IsNullOrWhiteSpace(item.ManufPrintFont) ? "微软雅黑" : item.ManufPrintFont;
                result.ManufPrintWidth = item.ManufPrintWidth;
                result.ManufPrintTemplate = item.ManufPrintTemplate;
                result.ManufPrintCardFontSize = item.ManufPrintCardFontSize;
                result.ManufPrintQtyFontSize = item.ManufPrintQtyFontSize;
                result.ManufPrintAttachFontSize = item.ManufPrintAttachFontSize;
                result.ManufPrintTailFontSize = item.ManufPrintTailFontSize;
                result.OpenNoWeighPrintType = item.OpenNoWeighPrintType;
                result.IsPrintManufactureCode = item.IsPrintManufactureCode;
                result.ManufPrintBackupSchemeNo = item.ManufPrintBackupSchemeNo;
                result.IsEnable = item.IsEnable;
                // These values are set on the object, but CreateKitchenPrintSchemesRow writes its
                // own LastOperId and LastOperDate from the login and the current time.
                result.LastOperId = SysEnvironment.LoginData.OperatorData.UserId;
                result.LastOperDate = DateTime.Now;
                // A non-null KitData1 is serialized with Json.NET, and the JSON is also written
                // back to the caller's item. A null KitData1 clears the stored JSON to "".
                if (item.KitData1 != null)
                {
                    result.KitDataJson1 = JsonConvert.SerializeObject(item.KitData1);
                    item.KitDataJson1 = result.KitDataJson1;
                }
                else
                {
                    result.KitDataJson1 = "";
                }

                return result;


            }

        }
        #endregion
    }
}
