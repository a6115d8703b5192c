/*
 * Stores cake pre-order records in the CakeScheduledDatas table of the local PostgreSQL database
 * and tracks whether each has been uploaded. Each method opens its own connection through
 * SysConnection, builds SQL text with the values written into it, and reports failure through the
 * ErrMessage of the returned SQLResult instead of throwing. InsertData writes a row,
 * SelectByUpLoadStatus lists a tenant's and branch's rows by upload flag, and the two
 * UpdateUpLoadStatus overloads set that flag by order number. Marking rows as not uploaded through
 * the string overload increments Frequency, and the select skips rows whose Frequency has reached
 * its limit, which caps how often a row is offered again.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.CakeScheduled
{
    public class CakeScheduledDao
    {
        #region 查询
        /// <summary>
        /// 按上传状态查询
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<CakeScheduledData>> SelectByUpLoadStatus(bool isUpLoad, long tenantId, long branchId,int frequency = 10)
        {
            SQLResult<List<CakeScheduledData>> sQLResult = new SQLResult<List<CakeScheduledData>>();
            // Only rows with Frequency strictly below the limit are returned; with the default 10,
            // a row inserted with Frequency 0 and marked not uploaded ten times by the string
            // overload of UpdateUpLoadStatus reaches Frequency 10 and is no longer listed.
            string sql = $"SELECT * FROM CakeScheduledDatas where TenantId = {tenantId} AND BranchId ={branchId} AND  IsUpLoad = {isUpLoad} AND Frequency < {frequency}";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var tbl = ComEntityNpgsql.Select(sql, conn).Table;
                sQLResult.Data = tbl.ConvertTableToList<CakeScheduledData>();
            }
            catch (Exception ex)
            {
                // On failure Data is left unassigned and only ErrMessage carries the cause.
                sQLResult.ErrMessage = "error from CakeScheduledDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }

        /// <summary>
        /// 按订单编号修改上传状态
        /// </summary>
        /// <param name="tenantId">账套编号</param>
        /// <param name="branchId">分店Id</param>
        /// <param name="orderListStr">订单编号</param>
        /// <param name="isUpLoad">上传状态</param>
        /// <returns></returns>
        public SQLResult<List<CakeScheduledData>> UpdateUpLoadStatus(long tenantId, long branchId, string orderListStr,bool isUpLoad)
        {
            SQLResult<List<CakeScheduledData>> sQLResult = new SQLResult<List<CakeScheduledData>>();
            // The same timestamp text is written to UpdLoadTime whether the flag is being set true
            // or false.
            String updTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string frequency = "";
            // Only a false flag adds one to Frequency, so each recorded failure counts toward the
            // limit SelectByUpLoadStatus applies; setting true leaves the count as it was.
            if (!isUpLoad)
            {
                frequency = $",Frequency = Frequency+1";
            }
            // orderListStr is a comma-separated list passed through QuoteOrderList, so callers may
            // send bare or already quoted order numbers.
            string sql =$"UPDATE CakeScheduledDatas SET IsUpLoad = {isUpLoad} , UpdLoadTime = '{updTime }' {frequency} WHERE TenantId = {tenantId}  AND BranchId ={branchId} AND OrderNo IN ({QuoteOrderList(orderListStr)}) ";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
               // The UPDATE is sent through ComEntityNpgsql.Select, and Data is built from
               // whatever table that call returns.
               var tbl = ComEntityNpgsql.Select(sql, conn).Table;
                sQLResult.Data = tbl.ConvertTableToList<CakeScheduledData>();
            }
            catch (Exception ex)
            {
                sQLResult.ErrMessage = "error from CakeScheduledDao.UpdateUpLoadStatus():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }

        /// <summary>
        /// Turns a comma-separated list into a quoted SQL IN list: each part is trimmed, empty
        /// parts are skipped, one surrounding pair of quotes is removed and doubled quotes inside
        /// it undone, then every quote is doubled and the item wrapped again. For "A01, 'B''02'
        /// ,,C'3" the result is 'A01','B''02','C''3'; a null or empty input gives an empty string.
        /// </summary>
        private static string QuoteOrderList(string orderListStr)
        {
            var items = new List<string>();
            foreach (var part in (orderListStr ?? "").Split(','))
            {
                var item = part.Trim();
                if (item.Length == 0)
                    continue;
                // Unwrapping first keeps an already quoted item from being quoted twice, so 'X'
                // and X both end up as 'X'.
                if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                items.Add("'" + item.Replace("'", "''") + "'");
            }
            return string.Join(",", items);
        }
        #endregion

        public SQLResult<bool> InsertData(CakeScheduledData cakeScheduledData, Npgsql.NpgsqlTransaction trans = null)
        {
            // isAlone means this call owns the transaction and then commits and disposes it and
            // the connection itself; with a caller's transaction, commit and disposal are left to
            // the caller.
            bool isAlone = trans == null;
            SQLResult<bool> sQLResult = new SQLResult<bool>() { Data = true };
            var conn = SysConnection.GetNpgsqlConnectionSql();
            if (trans == null)
                trans = conn.BeginTransaction();
            try
            {
                // A new row is created from the layout of CakeScheduledDatas read over this
                // connection and then saved through the transaction.
                var dataTable = ComEntityBase.GetTableStruct("CakeScheduledDatas", conn);
                DataRow row = dataTable.NewRow();
                row.SetValue("TenantId", cakeScheduledData.TenantId);
                row.SetValue("BranchId", cakeScheduledData.BranchId);
                row.SetValue("OrderNo", cakeScheduledData.OrderNo);
                row.SetValue("BookerPhone", cakeScheduledData.BookerPhone);
                row.SetValue("BookerName", cakeScheduledData.BookerName);
                row.SetValue("BookerAddress", cakeScheduledData.BookerAddress);
                row.SetValue("PickupType", cakeScheduledData.PickupType);
                // Dates are written as yyyy-MM-dd HH:mm:ss text, so fractions of a second are
                // dropped.
                row.SetValue("PickUpTime", cakeScheduledData.PickUpTime.ToString("yyyy-MM-dd HH:mm:ss"));
                row.SetValue("PickBranchId", cakeScheduledData.PickBranchId);
                row.SetValue("PickBranchName", cakeScheduledData.PickBranchName);
                row.SetValue("MakeBranchId", cakeScheduledData.MakeBranchId);
                row.SetValue("MakeBranchName", cakeScheduledData.MakeBranchName);
                row.SetValue("OperId", cakeScheduledData.OperId);
                row.SetValue("OperName", cakeScheduledData.OperName);
                row.SetValue("CustomOrderNo", cakeScheduledData.CustomOrderNo);
                row.SetValue("Description", cakeScheduledData.Description);
                row.SetValue("Deposit", cakeScheduledData.Deposit);
                row.SetValue("IsAutoAddMember", cakeScheduledData.IsAutoAddMember);
                row.SetValue("MemberId", cakeScheduledData.MemberId);
                row.SetValue("IsUpLoad", cakeScheduledData.IsUpLoad);
                row.SetValue("OriginalAmount", cakeScheduledData.OriginalAmount);
                row.SetValue("TakeNo", cakeScheduledData.TakeNo);
                row.SetValue("Amount", cakeScheduledData.Amount);
                row.SetValue("Frequency", cakeScheduledData.Frequency);
                row.SetValue("CreateTime", cakeScheduledData.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                dataTable.Rows.Add(row);
                ComEntityBase.SaveTable(dataTable, trans, "");
                if (isAlone)
                    trans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback also runs on a transaction passed in by the caller, so a failed
                // insert undoes the caller's earlier work in that transaction too.
                trans.Rollback();
                sQLResult.Data = false;
                sQLResult.ErrMessage = "CakeScheduledDao.InsertData:" + ex?.ToString();
            }
            finally
            {
                if (isAlone)
                {
                    trans?.Dispose();
                    conn?.Dispose();
                }
            }
            return sQLResult;
        }
        /// <summary>
        /// 修改订单上传状态
        /// </summary>
        /// <param name="orderNoList">定制订单List集合</param>
        /// <param name="isUpLoad">上传状态</param>
        /// <param name="tenantId">账套Id</param>
        /// <param name="branchId">分店Id</param>
        /// <returns></returns>
        public SQLResult<bool> UpdateUpLoadStatus(List<string> orderNoList,bool isUpLoad,long tenantId,long branchId)
        {
            // Each order number is single-quoted with inner quotes doubled, and a null entry
            // becomes ''. Unlike the string overload, this one changes only IsUpLoad and leaves
            // UpdLoadTime and Frequency untouched.
            var orderArr = string.Join(",", orderNoList.Select(x => "'"+x?.Replace("'", "''")+ "'"));
            SQLResult<bool> sQLResult = new SQLResult<bool>() { Data = true };
            string sql = $"Update  CakeScheduledDatas SET IsUpLoad = {isUpLoad} where TenantId = {tenantId} AND BranchId ={branchId} AND  OrderNo IN ({orderArr})";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var tbl = ComEntityNpgsql.Select(sql, conn).Table;
                // Data is true whenever the statement runs without an exception, even when no row
                // matches.
                sQLResult.Data = true;
            }
            catch (Exception ex)
            {
                sQLResult.Data = false;
                sQLResult.ErrMessage = "error from CakeScheduledDao.UpdateUpLoadStatus():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }
    }
}
