/*
 * Reads regular promotion rows from the PromotionItems table in PostgreSQL and returns them as
 * RegularData objects. SelectById and Select differ only in how they convert the result:
 * SelectById takes the result's Row and Select takes the whole Table. Both methods get their SQL
 * text and parameters from GetSQL, which adds the conditions built by GetFilter and sorts by a.Id.
 * Each call opens a connection, disposes it in finally, and returns any exception message in
 * ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.AOP.Promotion
{
    /// <summary>
    /// 常规促销
    /// </summary>
    public class PromotionRegularDao
    {
        /// <summary>
        /// Maps table columns onto RegularData properties, and some of them are renamed. For
        /// example, modeType becomes DiscountType and beginDate/endDate become FromDate/ToDate.
        /// This means the modetype test in GetFilter works on the value callers read as
        /// DiscountType.
        /// </summary>
        private string m_regularMapping = @"tenantId as TenantId,
        branchId as BranchId,
        id as PromotionItemId,
        modeType as DiscountType,
        sheetNo as SheetNo,
        beginDate as FromDate,
        endDate as ToDate,
        beginTime as FromTime,
        endTime as ToTime,
        week as Week,
        scopeType as ScopeType,
        itemId as ItemId,
        specId as SpecId,
        categoryId as CategoryId,
        memberCategoryId as MemberTypeId,
        orignalPrice as OrignalPrice,
        specialPrice as SpecialPrice,
        discount as Discount,
        fullreductiontype as FullReductionType,
        fullamount as FullAmount,
        reduceamount as ReduceAmount,
        ismultiple as IsMultiple,
        applytype as ApplyType,
        addPrice as AddPrice,
        itemApplyMode as ItemApplyMode";
        /// <summary>
        /// Holds only the select and FROM, because GetSQL appends the WHERE and ORDER BY clauses.
        /// </summary>
        private string m_regularSQL = @"select a.*
        from PromotionItems a";

        public PromotionRegularDao()
        {
        }

        /// <summary>
        /// 根据PromotionRegularId查询
        /// </summary>
        /// <param name="_regularQuery"></param>
        /// <returns></returns>
        public SQLResult<RegularData> SelectById(RegularQuery _regularQuery)
        {
            // Data is set only after both the query and the conversion succeed, and it stays at
            // its default otherwise.
            SQLResult<RegularData> extMan = new SQLResult<RegularData>();

            // The connection is created before the try, so if opening it fails, the exception goes
            // to the caller.
            Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlStat = GetSQL(_regularQuery, conn);
                DataRow dr = ComEntitySQL.Select(sqlStat.SQL, sqlStat.Parameters, conn).Row;
                extMan.Data = Table.ConvertRowToData<RegularData>(dr, m_regularMapping);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from RegularDao.SelectById():" + e.Message;
            }
            finally
            {
                // Runs on both success and failure, so the connection never outlives the call.
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// 读取常规促销
        /// </summary>
        /// <param name="_regularQuery"></param>
        /// <returns></returns>
        public SQLResult<List<RegularData>> Select(RegularQuery _regularQuery)
        {
            SQLResult<List<RegularData>> extMan = new SQLResult<List<RegularData>>();

            Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlStat = GetSQL(_regularQuery, conn);
                DataTable dt = ComEntitySQL.Select(sqlStat.SQL, sqlStat.Parameters, conn).Table;
                // Each row of the table becomes one RegularData, following the column pairs in
                // m_regularMapping.
                extMan.Data = Table.ConvertTableToList<RegularData>(dt, m_regularMapping);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from RegularDao.Select():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// 读取常规促销（GetSQL）
        /// </summary>
        /// <returns></returns>
        private SQLStatementData GetSQL(RegularQuery _regularQuery, DbConnection _conn)
        {
            string sql = string.Format(m_regularSQL, _regularQuery.TenantId);
            SQLFilterData filter = GetFilter(_regularQuery, _conn);
            // If GetFilter returns null or empty text, no WHERE is written, and all rows are read
            // in id order.
            if ((filter != null) && (!string.IsNullOrEmpty(filter.Where)))
            {
                sql += " WHERE " + filter.Where;
            }
            // Always appended last, after any WHERE clause, so the statement keeps valid clause
            // order.
            sql += " Order By a.Id";

            SQLStatementData data = new SQLStatementData();
            data.SQL = sql;
            // The parameter list comes from the same filter as the WHERE text, so every @name used
            // there has a matching value.
            if (filter != null)
            {
                data.Parameters = filter.Parameters;
            }
            return data;
        }

        /// <summary>
        /// 根据参数获得查询和参数
        /// </summary>
        /// <param name="_regularQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(RegularQuery _regularQuery, System.Data.Common.DbConnection _conn)
        {
            if (_regularQuery == null)
            {
                return null;
            }

            SQLFilterData filter = new SQLFilterData();
            StringBuilder strWhere = new StringBuilder();
            // Free-form condition text from the query is joined in first and inserted unchanged.
            if (!string.IsNullOrEmpty(_regularQuery.Where))
            {
                strWhere.Append(" and " + _regularQuery.Where);
            }
            // Tenant filtering applies only to positive ids, so 0 reads across all tenants.
            if (_regularQuery.TenantId > 0)
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", _regularQuery.TenantId));
                strWhere.Append(" and  (a.tenantId = @tenantId)");
            }
            if (_regularQuery.ItemId > 0)
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@itemId", _regularQuery.ItemId));
                // Promotions with modetype 29 are returned for every item. Other promotions are
                // returned when they target all items (itemid 0) or this item. For ItemId 12, a
                // row with itemid 7 is returned only if its modetype is 29.
                strWhere.Append(" and ( (( a.itemid = 0  or a.itemid = @itemId) and a.modetype <> 29 ) or ( a.modetype = 29)) ");
            }

            // Each clause begins with " and". Substring(4) strips only the first "and" and leaves
            // its leading space, so " and  (a.tenantId = @tenantId)" turns into "  (a.tenantId =
            // @tenantId)".
            string strWhere2 = strWhere.ToString();
            if (strWhere2 != "")
                strWhere2 = strWhere2.Substring(4);
            filter.Where = strWhere2;

            return filter;
        }
    }
}
