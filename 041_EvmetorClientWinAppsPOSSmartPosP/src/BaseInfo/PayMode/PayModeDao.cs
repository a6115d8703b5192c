/*
 * Reads and writes pay-mode records in the Payments table and maps them to PayModeData. Selects go
 * through GetSQL, which takes the WHERE text and parameters from GetFilter and appends ordering.
 * The column aliases in m_paymentsMapping then rename table columns to PayModeData properties.
 * Insert, Update and Delete each run in their own connection and transaction, commit on success
 * and roll back on failure. Insert and Update build the row with CreatePayModeDataeRow. Every
 * public method catches exceptions and reports them through ErrMessage on the returned result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.PayMode
{
    public class PayModeDao
    {
        /// <summary>
        /// Maps each Payments column to the PayModeData property named by its alias, for example
        /// PaymentType to Group and IsEnable to IsVisible; CreatePayModeDataeRow writes a subset of
        /// these pairs back when saving.
        /// </summary>
        private string m_paymentsMapping = @"
        Id as PayModeId,
        TenantId as TenantId,
        Code as PayModeCode,
        Name as PayModeName,
        CurrencyId as CurrencyId, 
        CurrencyCode as CurrencyCode,
        CurrencyName as CurrencyName,
        CurrencyRate as CurrencyRate,
        PaymentType as Group,
        IsEnable as IsVisible,
        SortNo as SortNo,
        IsRechargeUsed as IsCanApplyRecharge,
        IsDepositUsed as IsCanApplyDeposit,
        IsJoinInvoiceValue as IsJoinInvoiceValue,
        IsCalculateIncome as IsCalculateIncome,
        CouponDenomination as CouponDenomination,
        CouponIncome as CouponIncome";
        private string m_paymentsSQL = "SELECT * FROM Payments";

        public PayModeDao()
        {
        }

        /// <summary>
        /// Uses the same filter and ordering as Select but converts only the Row of the select
        /// result; on failure Data stays unset and ErrMessage is filled.
        /// </summary>
        public SQLResult<PayModeData> SelectById(PayModeQuery _payModeQuery)
        {
            SQLResult<PayModeData> result = new SQLResult<PayModeData>();
            System.Data.Common.DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = GetSQL(_payModeQuery, conn);
                PayModeData _payment = Table.ConvertRowToData<PayModeData>(ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, conn).Row, m_paymentsMapping);
                result.Data = _payment;

            }
            catch (System.Exception ex)
            {
                result.ErrMessage = "error from PayModeDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        public SQLResult<List<PayModeData>> Select(PayModeQuery _payModeQuery)
        {
            SQLResult<List<PayModeData>> result = new SQLResult<List<PayModeData>>();
            System.Data.Common.DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = GetSQL(_payModeQuery, conn);
                DataTable dt = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, conn).Table;

                result.Data = Table.ConvertTableToList<PayModeData>(dt, m_paymentsMapping);

            }
            catch (System.Exception ex)
            {
                result.ErrMessage = "error from PayModeDao.SelectById():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Builds a Payments row from the data and inserts it within a transaction; Data echoes the
        /// input only after the commit succeeds, and any exception rolls back and is returned as
        /// ErrMessage.
        /// </summary>
        public SQLResult<PayModeData> Insert(PayModeData _payModeData)
        {
            SQLResult<PayModeData> result = new SQLResult<PayModeData>();

            using (Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        ComEntityNpgsql.Insert(CreatePayModeDataeRow(_payModeData, transaction), transaction);

                        transaction.Commit();
                        result.Data = _payModeData;
                    }
                    catch (System.Exception ex)
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                        result.ErrMessage = "error from PayModeDataeDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (transaction != null)
                        {
                            transaction.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        public SQLResult<PayModeData> Update(PayModeData _payModeData)
        {
            SQLResult<PayModeData> result = new SQLResult<PayModeData>();

            using (Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // Rows are matched by tenant and pay-mode id, both formatted into the
                        // condition text; the same row builder as Insert supplies the new values.
                        string whereCondition = string.Format(" TenantId = {0} and Id = '{1}' ", _payModeData.TenantId, _payModeData.PayModeId);
                        ComEntityBase.Update(CreatePayModeDataeRow(_payModeData, transaction), whereCondition, transaction);
                        transaction.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                        result.ErrMessage = "error from PayModeDao.Update()" + ex.Message;
                    }
                    finally
                    {
                        if (transaction != null)
                        {
                            transaction.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        public SQLResult<PayModeData> Delete(PayModeData _payModeData)
        {
            SQLResult<PayModeData> result = new SQLResult<PayModeData>();

            using (Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // Deletes from Payments by tenant and id formatted into the condition
                        // text; if the delete throws, the catch rolls the transaction back.
                        string condition = string.Format("tenantId={0} and id={1}", _payModeData.TenantId, _payModeData.PayModeId);
                        ComEntityBase.Delete("Payments", condition, transaction);
                        result.Data = _payModeData;
                        transaction.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        transaction.Rollback();
                        result.ErrMessage = "error from _payModeDao.Delete()" + ex.Message;
                    }
                    finally
                    {
                        if (transaction != null)
                        {
                            transaction.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        private SQLStatementData GetSQL(PayModeQuery _payModeQuery, System.Data.Common.DbConnection _conn)
        {
            // string.Format with no arguments returns the base SQL unchanged; a null query yields
            // the bare select ordered by tenantId then sortNo.
            string strSQL = string.Format(m_paymentsSQL);

            // 生成过滤条件
            SQLFilterData filter = GetFilter(_payModeQuery, _conn);
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                strSQL = strSQL + " WHERE " + filter.Where;
            }

            // Order By
            if (_payModeQuery != null && !string.IsNullOrEmpty(_payModeQuery.OrderBy))
            {
                // Caller OrderBy text is appended as given and replaces the default order.
                strSQL = strSQL + " Order By " + _payModeQuery.OrderBy;
            }
            else
            {
                strSQL += " Order By tenantId,sortNo";
            }

            SQLStatementData statementData = new SQLStatementData();
            statementData.SQL = strSQL;
            if (filter != null)
            {
                statementData.Parameters = filter.Parameters;
            }

            return statementData;
        }

        /// <summary>
        /// Composes the WHERE text from ' and ...' fragments in a fixed order. An Action preset
        /// comes first, then the tenant match, then the optional id, code, enable-flag and raw
        /// Where conditions. The leading ' and' is dropped at the end. An Action other than the
        /// four handled values adds no preset.
        /// </summary>
        private SQLFilterData GetFilter(PayModeQuery _payModeQuery, System.Data.Common.DbConnection _conn)
        {
            if (_payModeQuery == null)
            {
                return null;
            }

            SQLFilterData filter = new SQLFilterData();
            StringBuilder sbWhere = new StringBuilder();

            // 应用场景
            if (_payModeQuery.Action == "sale-pay")
            {
                // 'sale-pay' limits results to enabled tenant-0 rows outside the listed codes. The
                // tenant match below is always appended too, so for tenant 7 the text reads
                // 'TenantId = 0 and ... and (TenantId = 7 Or TenantId = 0 )', which still matches
                // only tenant 0.
                sbWhere.Append(" and TenantId = 0 and code not in('SXP_ALI','SXP_WX','MEITUAN','ELEMEORDER')");
                sbWhere.Append(" and IsEnable = '1'");
            }
            else if (_payModeQuery.Action == "sale-pay-default")
            {
                sbWhere.Append(" and TenantId = 0 and code not in('SXP_ALI','SXP_WX','MEITUAN','ELEMEORDER')");
                // 'sale-pay-default' keeps the same tenant and code limits but also returns SXP,
                // WX and ZFB rows when they are not enabled.
                sbWhere.Append(" and (IsEnable = '1' or code in ('SXP', 'WX', 'ZFB'))");
            }
            else if (_payModeQuery.Action == "recharge")
            {
                // The parentheses make the enable check apply to both branches: a row must have
                // IsEnable '1' and be either a non-excluded code with IsRechargeUsed 'Y' or the
                // CAS code. Unlike the sale presets, this one does not force TenantId 0.
                sbWhere.Append(" and ((code not in('SXP_ALI','SXP_WX','MEITUAN','SAV','SCO','ELEMEORDER')");
                sbWhere.Append(" and IsRechargeUsed = 'Y')");
                // A CAS row is returned whatever its recharge flag.
                sbWhere.Append(" or code = 'CAS')");
                sbWhere.Append(" and IsEnable = '1'");
            }
            else if (_payModeQuery.Action == "trade-search")
            {
                // 'trade-search' restricts to tenant-0 rows outside the listed codes but, unlike
                // the sale presets, does not check IsEnable.
                sbWhere.Append(" and TenantId = 0 and code not in('ODD','COU', 'SSWR', 'MIANDAN')");
            }

            // 租户ID
            if (_payModeQuery.TenantId > 0)
            {
                // A positive TenantId on the query is used; otherwise the tenant from
                // SysEnvironment.TenantData is, so every query gets a tenant condition that also
                // admits shared tenant-0 rows.
                sbWhere.Append(" and (TenantId = " + _payModeQuery.TenantId.ToString() + " Or TenantId = 0 )");
            }
            else
            {
                sbWhere.Append(" and (TenantId = " + SysEnvironment.TenantData.TenantId.ToString() + " Or TenantId = 0 )");
            }
            if (_payModeQuery.PayModeId > 0)
            {
                sbWhere.Append(" and Id = '" + _payModeQuery.PayModeId.ToString() + "'");
            }
            if (!string.IsNullOrEmpty(_payModeQuery.PayModeCode))
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@payModeCode", _payModeQuery.PayModeCode));
                sbWhere.Append(" and code = @payModeCode");
            }
            if (!string.IsNullOrEmpty(_payModeQuery.IsDisabled))
            {
                // The IsDisabled value is compared against the IsEnable column as given, with no
                // inversion.
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@isDisabled", _payModeQuery.IsDisabled));
                sbWhere.Append(" and IsEnable = @isDisabled");
            }
            if (!string.IsNullOrEmpty(_payModeQuery.Where))
            {
                sbWhere.Append(" and " + _payModeQuery.Where);
            }

            string strWhere = sbWhere.ToString();
            if (strWhere != "")
            {
                // Substring(4) removes the leading ' and' of the first fragment, leaving a single
                // leading space before the first condition.
                strWhere = strWhere.Substring(4);
            }

            filter.Where = strWhere;
            return filter;
        }

        /// <summary>
        /// Creates a Payments row and copies the identifying, currency, grouping, flag and sort
        /// fields. CurrencyRate, IsJoinInvoiceValue, IsCalculateIncome and the coupon fields from
        /// the mapping are not set here. Revision is written as 0 for both Insert and Update.
        /// </summary>
        private DataRow CreatePayModeDataeRow(PayModeData _payModeData, Npgsql.NpgsqlTransaction _conn)
        {
            DataRow row = ComEntityBase.CreateRow("Payments", _conn);

            Table.SetValue(row, "TenantId", _payModeData.TenantId);
            Table.SetValue(row, "Id", _payModeData.PayModeId);
            Table.SetValue(row, "Code", _payModeData.PayModeCode);
            Table.SetValue(row, "Name", _payModeData.PayModeName);
            Table.SetValue(row, "CurrencyId", _payModeData.CurrencyId);
            Table.SetValue(row, "CurrencyCode", _payModeData.CurrencyCode);
            Table.SetValue(row, "CurrencyName", _payModeData.CurrencyName);
            Table.SetValue(row, "PaymentType", _payModeData.Group);
            Table.SetValue(row, "IsEnable", _payModeData.IsVisible);
            Table.SetValue(row, "SortNo", _payModeData.SortNo);
            Table.SetValue(row, "IsRechargeUsed", _payModeData.IsCanApplyRecharge);
            Table.SetValue(row, "IsDepositUsed", _payModeData.IsCanApplyDeposit);

            Table.SetValue(row, "Revision", 0);

            return row;
        }

    }
}
