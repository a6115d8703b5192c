/*
 * Keeps the meal-number queue in the CallNumDatas table of the local PostgreSQL database.
 * InsertData adds a ticket as waiting to be taken, the status updates move tickets by id to
 * another TakeMealStatus and stamp takeMealTime when they are marked taken, and DeleteByBillNo
 * hides tickets by setting IsDelete to 'Y'. The three status queries list tickets created after a
 * given time that are not deleted, narrowed by the IsRefreshUI flag or by how recently the meal
 * was taken. Each method opens and disposes its own connection and reports errors through the
 * ErrMessage of the returned SQLResult.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CallNumber;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using System.Data;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.CallNumber
{
    public class CallNumberDao
    {
        /// <summary>
        /// 按用餐状态查询 全部
        /// </summary>
        /// <param name="takeMealStatus">用餐状态</param>
        /// <param name="dateTime">时间</param>
        /// <param name="mealText">餐号</param>
        /// <returns></returns>
        public SQLResult<List<CallNumData>> Select(TakeMealStatus takeMealStatus, DateTime dateTime, string mealText = "")
        {
            SQLResult<List<CallNumData>> sQLResult = new SQLResult<List<CallNumData>>();
            // CreateTime must be strictly later than dateTime, compared at whole seconds, and
            // soft-deleted rows with IsDelete 'Y' are excluded.
            string sql = $"SELECT * FROM CallNumDatas WHERE TakeMealStatus = {(int)takeMealStatus} AND CreateTime > '{dateTime:yyyy-MM-dd HH:mm:ss}' AND IsDelete != 'Y'";
            // Only an empty string skips the filter: a null mealText passes this check, the
            // null-conditional Replace yields nothing, and the clause becomes MealNum like '%%',
            // which matches any non-null MealNum. A value such as 12 matches any MealNum
            // containing 12, for example A120.
            if (mealText != "")
            {
                // Quotes are doubled so a mealText containing ' stays inside the literal; % and _
                // in it still act as LIKE wildcards.
                sql += $" AND MealNum like '%{mealText?.Replace("'", "''")}%' ";
            }
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var tbl = ComEntityNpgsql.Select(sql, conn).Table;
                sQLResult.Data = tbl.ConvertTableToList<CallNumData>();
            }
            catch (Exception ex)
            {
                // On failure Data is left unassigned; only ErrMessage reports the problem.
                sQLResult.ErrMessage = "error from CallNumberDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }
        /// <summary>
        /// 按用餐状态查询 全部
        /// </summary>
        /// <param name="takeMealStatus">用餐状态</param>
        /// <param name="dateTime">时间</param>
        /// <param name="mealText">餐号</param>
        /// <returns></returns>
        public SQLResult<List<CallNumData>> SelectByRefreshStatus(TakeMealStatus takeMealStatus, DateTime dateTime, string mealText = "")
        {
            SQLResult<List<CallNumData>> sQLResult = new SQLResult<List<CallNumData>>();
            // Same filters as Select plus IsRefreshUI = 1, the flag written by InsertData from the
            // given data and changed by UpdataRefreshStatusByIdList.
            string sql = $"SELECT * FROM CallNumDatas WHERE TakeMealStatus = {(int)takeMealStatus} AND CreateTime > '{dateTime:yyyy-MM-dd HH:mm:ss}' AND IsDelete != 'Y' AND IsRefreshUI = 1";
            if (mealText != "")
            {
                sql += $" AND MealNum like '%{mealText?.Replace("'", "''")}%' ";
            }
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var tbl = ComEntityNpgsql.Select(sql, conn).Table;
                sQLResult.Data = tbl.ConvertTableToList<CallNumData>();
            }
            catch (Exception ex)
            {
                sQLResult.ErrMessage = "error from CallNumberDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }

        /// <summary>
        /// 按用餐状态查询餐号,时间
        /// </summary>
        /// <param name="takeMealStatus">用餐状态</param>
        /// <param name="dateTime">时间</param>
        /// <param name="mealTimeDelay">餐号显示时间</param>
        /// <returns></returns>
        public SQLResult<List<CallNumData>> SelectByMealTime(TakeMealStatus takeMealStatus, DateTime dateTime,int mealTimeDelay)
        {
            SQLResult<List<CallNumData>> sQLResult = new SQLResult<List<CallNumData>>();
            // Only tickets whose takemealtime falls within the last mealTimeDelay seconds are
            // kept, newest first; with mealTimeDelay 30 at 12:00:30 the cutoff is 12:00:00. In
            // this class takemealtime is written only when a ticket is set to MealsTaken, and rows
            // with no takemealtime fail the comparison.
            string sql = $"SELECT * FROM CallNumDatas WHERE TakeMealStatus = {(int)takeMealStatus} AND CreateTime > '{dateTime:yyyy-MM-dd HH:mm:ss}' AND IsDelete != 'Y'" +
                $" AND  takemealtime > '{DateTime.Now.AddMilliseconds(-mealTimeDelay * 1000):yyyy-MM-dd HH:mm:ss}' ORDER BY takemealtime DESC";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                DataTable tbl = ComEntityNpgsql.Select(sql, conn).Table;
                sQLResult.Data = tbl.ConvertTableToList<CallNumData>();
            }
            catch (Exception ex)
            {
                sQLResult.ErrMessage = "error from CallNumberDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }

        /// <summary>
        /// 按订单编号删除
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public SQLResult<bool> DeleteByBillNo(string billNo)
        {
            SQLResult<bool> sQLResult = new SQLResult<bool>();
            // A soft delete: every row with that bill number stays in the table and is hidden from
            // the three status queries by their IsDelete filter, while SelectByBillNo still
            // returns it.
            string sql = $"UPDATE  CallNumDatas SET IsDelete = 'Y' WHERE billno = '{billNo?.Replace("'", "''")}'";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                ComEntityBase.Execute(sql, conn);
                // Data becomes true only after Execute returns; a failure leaves it unassigned.
                sQLResult.Data = true;
            }
            catch (Exception ex)
            {
                sQLResult.ErrMessage = "error from CallNumberDao.DelectByBillNo():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }

        /// <summary>
        /// 按订单内部编号Id更新用餐状态
        /// </summary>
        /// <param name="takeMealStatus"></param>
        /// <param name="idList"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdataStatusByIdList(TakeMealStatus takeMealStatus, List<int> idList)
        {
            SQLResult<bool> sQLResult = new SQLResult<bool>();
            // An empty list returns at once without touching the database, with Data left
            // unassigned and no ErrMessage.
            if (idList.Count <= 0) return sQLResult;
            // Ids are integers, so they are joined directly; [3, 7] gives id in (3,7).
            string idArr = string.Join(",", idList);
            DateTime nowTime = DateTime.Now;
            string takeMealTimeStr = "";
            // Only MealsTaken stamps takeMealTime, the column SelectByMealTime filters on; other
            // statuses leave any earlier time in place.
            if (takeMealStatus == TakeMealStatus.MealsTaken)
            {
                takeMealTimeStr = $",takeMealTime = '{nowTime:yyyy-MM-dd HH:mm:ss}'";
            }
            string sql = $"UPDATE  CallNumDatas SET TakeMealStatus = {(int)takeMealStatus} {takeMealTimeStr} WHERE id in ({idArr})";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                ComEntityBase.Execute(sql, conn);
                sQLResult.Data = true;
            }
            catch (Exception ex)
            {
                sQLResult.ErrMessage = "error from CallNumberDao.UpdataStatusByIdList():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }
        /// <summary>
        /// 按订单内部编号Id更新是否隐藏
        /// </summary>
        /// <param name="status"></param>
        /// <param name="idList"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdataRefreshStatusByIdList(int status, List<int> idList)
        {
            SQLResult<bool> sQLResult = new SQLResult<bool>();
            string idArr = string.Join(",", idList);
            // Sets IsRefreshUI, the flag SelectByRefreshStatus compares with 1, for every id in
            // the list.
            string sql = $"UPDATE  CallNumDatas SET IsRefreshUI = {status} WHERE id in ({idArr})";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                ComEntityBase.Execute(sql, conn);
                sQLResult.Data = true;
            }
            catch (Exception ex)
            {
                sQLResult.ErrMessage = "error from CallNumberDao.UpdataRefreshStatusByIdList():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }
        /// <summary>
        /// 按订单内部编号Id更新用餐状态
        /// </summary>
        /// <param name="takeMealStatus"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdataStatusById(TakeMealStatus takeMealStatus, int id)
        {
            DateTime nowTime = DateTime.Now;
            SQLResult<bool> sQLResult = new SQLResult<bool>();
            string takeMealTimeStr = "";
            // Single-id form of UpdataStatusByIdList with the same MealsTaken time stamping.
            if (takeMealStatus == TakeMealStatus.MealsTaken)
            {
                takeMealTimeStr = $",takeMealTime = '{nowTime:yyyy-MM-dd HH:mm:ss}'";
            }
            string sql = $"UPDATE  CallNumDatas SET TakeMealStatus = {(int)takeMealStatus} {takeMealTimeStr} WHERE id = {id}";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                ComEntityBase.Execute(sql, conn);
                sQLResult.Data = true;
            }
            catch (Exception ex)
            {
                sQLResult.ErrMessage = "error from CallNumberDao.UpdataStatusById():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }

        public SQLResult<bool> InsertData(CallNumData callNumData)
        {
            SQLResult<bool> sQLResult = new SQLResult<bool>() { Data = true };
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var dataTable = ComEntityBase.GetTableStruct("CallNumDatas", conn);
                DataRow row = dataTable.NewRow();
                // New tickets always start as WaitTakeMeal with CreateTime set to now and IsDelete
                // 'N', whatever callNumData holds for those fields; only the bill, member, meal
                // number, meal type and refresh flag are copied from it.
                row.SetValue("TakeMealStatus", TakeMealStatus.WaitTakeMeal);
                row.SetValue("BillNo", callNumData.BillNo);
                row.SetValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                row.SetValue("MemberId", callNumData.MemberId);
                row.SetValue("IsDelete", "N");
                row.SetValue("MealNum", callNumData.MealNum);
                row.SetValue("MealType", callNumData.MealType);
                row.SetValue("IsRefreshUI",callNumData.IsRefreshUI);
                dataTable.Rows.Add(row);
                // Saved without a transaction on this method's own connection.
                ComEntityBase.SaveTable(dataTable, conn);
            }
            catch (Exception ex)
            {
                // Data starts true and is set false only here, so the result is true exactly when
                // the save raised no exception.
                sQLResult.Data = false;
                sQLResult.ErrMessage = "CallNumberDao.InsertData:" + ex?.ToString();
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }
        #region 查询
        /// <summary>
        /// 按订单编号查询
        /// </summary>
        /// <param name="billNo">订单编号</param>
        /// <returns></returns>
        public SQLResult<List<CallNumData>> SelectByBillNo(string billNo)
        {
            SQLResult<List<CallNumData>> sQLResult = new SQLResult<List<CallNumData>>();
            // No IsDelete or status filter is applied, so soft-deleted and already taken tickets
            // for the bill are returned too.
            string sql = $"SELECT * FROM CallNumDatas WHERE billNo = '{billNo?.Replace("'", "''")}'";
            var conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var tbl = ComEntityNpgsql.Select(sql, conn).Table;
                sQLResult.Data = tbl.ConvertTableToList<CallNumData>();
            }
            catch (Exception ex)
            {
                sQLResult.ErrMessage = "error from CallNumberDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sQLResult;
        }
        #endregion
    }
}
