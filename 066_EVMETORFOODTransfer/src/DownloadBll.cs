/*
 * Copies master data from the remote database reached through the static DBHelper into the local
 * SQLite database behind _sqliteHelper, one public method per table. Tables with a server-side
 * *_breakpoint change log can be loaded incrementally: the method reads this POS's stored position
 * from t_sys_cm_breakpoint, replays the keys changed since then in batches of downCount, commits,
 * and then stores the server's highest com_no as the new position. The other tables, and logged
 * tables in full mode, are emptied locally and refilled. Each method keeps its local writes in one
 * SQLite transaction and reports rows read and elapsed seconds through ref parameters.
 */
using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Transfer
{
    /// <summary>
    /// POS上数据下载类
    /// </summary>
    public class DownloadBll
    {
        /// <summary>
        /// 行数限制
        /// 避免直接读取引起内存溢出
        /// </summary>
        private const int downCount = 2000;


        #region 字段成员

        /// <summary>
        /// Local SQLite access shared by every method of the instance. Each download opens its own
        /// transaction through it, while GetMinFlowID, UpdateBreakPoint and CheckAndRedownload use
        /// it outside any transaction. The connection string is set once in the constructor, so one
        /// DownloadBll always reads and writes the same local database.
        /// </summary>
        private SqliteHelper _sqliteHelper = new SqliteHelper();
        /// <summary>
        /// 计时器时间等级
        /// </summary>
        private const decimal timeLevel = 1000;
        #endregion


        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strLocalConn">本地sqlite数据库连接字符串</param>
        public DownloadBll(string strLocalConn)
        {
            // Must be set before any download runs, because every method starts its transaction
            // through _sqliteHelper. The string is not checked here, so a bad value shows up only
            // at the first BeginSQLTrans or query.
            _sqliteHelper.ConnectString = strLocalConn;
        }
        #endregion

        #region 商品类别信息
        /// <summary>
        /// 下载商品类别信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadItemCls(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // rowCount and second are reset on entry so the caller never keeps values from an
            // earlier call. second is filled in only at the very end, so if the method throws it
            // stays 0, while rowCount holds whatever was counted before the failure.
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_bd_item_cls";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>(); cols.Add("item_clsno"); cols.Add("item_clsname"); cols.Add("item_flag"); cols.Add("cls_parent"); cols.Add("display_flag"); cols.Add("return_rate"); cols.Add("comp_rate"); cols.Add("trans_flag");
            DataTable dtResult = null;
            StringBuilder str = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            // insert or ignore is SQLite syntax: a row whose key already exists locally is skipped
            // instead of raising an error. The @ names must match the strings in cols, because
            // GetSqliteParam builds one parameter per entry, named @ plus the column name, and the
            // values are bound by name.
            strInsertPos.Append("insert or ignore into t_bd_item_cls(item_clsno,item_clsname,item_flag,cls_parent,display_flag,return_rate,comp_rate,trans_flag) ");
            strInsertPos.Append("values(@item_clsno,@item_clsname,@item_flag,@cls_parent,@display_flag,@return_rate,@comp_rate,@trans_flag)");

            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_bd_item_cls_breakpoint ")));
            if (!isAll)
            {
                // Local position: the highest com_no this POS has already applied for the table,
                // read from t_sys_cm_breakpoint in SQLite. Batches only take com_no values greater
                // than it.
                flowId = GetMinFlowID(posId, tableName);
                //大于10000行，就记录全部下载
                long totalRow = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_bd_item_cls_breakpoint where com_no>{0} and com_no<={1} group by item_clsno) A ", flowId, maxFlowId)));
                // The count is of distinct item_clsno keys changed in the range, not of log rows.
                // Example: flowId 500, maxFlowId 90000 and 12000 distinct classes touched. Since
                // 12000 > 10000, the method switches to a full reload, which deletes and refetches
                // the whole table instead of replaying 12000 keys in six batches of 2000.
                if (totalRow > 10000)
                {
                    isAll = true;
                }
            }
            // One SQLite transaction covers the local delete and every insert of both modes, so
            // the local table changes all at once or not at all. The remote reads happen while
            // this transaction stays open.
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    // Runs only while the local position is behind the server position. If flowId
                    // already equals maxFlowId, or the log is empty and both are 0, no batch query
                    // is sent and the local table is left as it is.
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        // A is the log row that holds the latest com_no per key, which supplies
                        // change_type. c.* is the live row from t_bd_item_cls. The key is taken
                        // from A as tempNo so that it is still there when the key no longer exists
                        // in the live table and the left join leaves every c column null.
                        strSql.Append("select A.com_no,A.change_type,A.item_clsno as tempNo,c.* from t_bd_item_cls_breakpoint A inner join ");
                        // The derived table B groups the log by key over the range (flowId,
                        // maxFlowId] and keeps max(com_no) per key, so a key changed many times is
                        // handled once, by its last change. top downCount with order by com_no
                        // takes the oldest changed keys first, at most 2000 per batch.
                        strSql.AppendFormat(" (select top {2} max(com_no) as com_no,item_clsno from t_bd_item_cls_breakpoint where com_no>{0} and com_no<={1} group by item_clsno order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, downCount);
                        // 从网络取
                        strSql.Append(" left join t_bd_item_cls c on B.item_clsno=c.item_clsno ");
                        // Remote read through the static DBHelper. A null result is handled like
                        // an empty batch and ends the loop below.
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            // Counts keys touched, including keys whose latest change removes
                            // them, so rowCount can be larger than the number of rows inserted.
                            rowCount += dtResult.Rows.Count;
                            str = new StringBuilder();
                            // The leading NULL keeps the IN list well formed. It matches no local
                            // row.
                            str.AppendFormat("NULL");
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                // Each key is trimmed and has its quotes doubled by EscapeSql
                                // before it goes into the literal list, because this delete is
                                // built as text rather than with bound parameters.
                                str.AppendFormat(",'{0}'", EscapeSql(SIString.TryStr(dr["tempNo"]).Trim()));
                            }
                            strSql = new StringBuilder();
                            // Every key of the batch is deleted first, whatever its change type.
                            // trim on the local column lets stored keys with surrounding spaces
                            // match the trimmed values taken from the server.
                            strSql.AppendFormat("delete from t_bd_item_cls where 1=1 and trim(item_clsno) in ({0}) ", str.ToString());
                            _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                // The position moves to the com_no of each row in turn. After the
                                // loop it holds the last row's com_no, and the next batch asks for
                                // com_no values above it.
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        // A batch shorter than downCount means the range is used up. Example: 3500
                        // changed keys give a batch of 2000, so the loop goes on from the advanced
                        // flowId, then a batch of 1500, which is below 2000 and stops it. When
                        // exactly 2000 keys remain, one extra query returns 0 rows and ends the
                        // loop.
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                // Releases the batch before the next query. The finally block
                                // disposes whichever table is current when the method leaves.
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                            if (str != null)
                            {
                                str = null;
                            }
                        }
                    }
                }
                else
                {
                    string itemClsno = string.Empty;
                    // Full mode empties the local table inside the same transaction, so a failure
                    // part way through rolls the delete back and the old local rows remain.
                    _sqliteHelper.ExecuteSql("delete from t_bd_item_cls ", _sqliteTrans);
                    while (true)
                    {
                        strSql = new StringBuilder();
                        // Keyset paging: rows are read in item_clsno order, 2000 at a time, each
                        // query starting after the last key inserted. Example: if the first page
                        // ends at key 0123, the next query adds item_clsno>'0123'. On the first
                        // pass itemClsno is empty, so no lower bound is added.
                        strSql.AppendFormat("select top {0} * from t_bd_item_cls where 1=1 ", downCount);
                        if (!string.IsNullOrEmpty(itemClsno))
                        {
                            strSql.AppendFormat(" and item_clsno>'{0}' ", EscapeSql(itemClsno));
                        }
                        strSql.Append("order by item_clsno ");
                        // 从网络取
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                // Keeps the key of the last row inserted. Because the query orders
                                // by item_clsno, this is the largest key of the page and becomes
                                // the lower bound of the next query.
                                itemClsno = SIString.TryStr(dr["item_clsno"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }


                }
                // Commit comes before UpdateBreakPoint, so the new position is only stored after
                // the rows it stands for are in the local table.
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                // On any failure the local changes are undone and the exception is passed on.
                // UpdateBreakPoint is then never reached, so the next call starts again from the
                // old position.
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                // Runs on success and on failure. The current DataTable is disposed here, and the
                // local references are cleared.
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (str != null)
                {
                    str = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Runs outside the transaction and after both modes. After a full reload the position
            // is also set to maxFlowId, so the next incremental call replays only changes logged
            // after this run's upper bound.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            // Elapsed milliseconds divided by timeLevel (1000) gives seconds as a decimal. For
            // example, 2750 ms becomes 2.75.
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 商品品牌信息
        /// <summary>
        /// 下载商品品牌信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadItemBrand(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Same flow as DownLoadItemCls, applied to t_bd_item_brand and keyed by item_brandno:
            // read both positions, choose incremental or full mode, write inside one SQLite
            // transaction, then store maxFlowId as this POS's brand position.
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_bd_item_brand";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>(); cols.Add("item_brandno"); cols.Add("item_brandname"); cols.Add("item_flag"); cols.Add("brand_parent"); cols.Add("display_flag"); cols.Add("return_rate"); cols.Add("comp_rate"); cols.Add("trans_flag");
            DataTable dtResult = null;
            StringBuilder str = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_bd_item_brand(item_brandno,item_brandname,item_flag,brand_parent,display_flag,return_rate,comp_rate,trans_flag) ");
            strInsertPos.Append("values(@item_brandno,@item_brandname,@item_flag,@brand_parent,@display_flag,@return_rate,@comp_rate,@trans_flag)");

            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_bd_item_brand_breakpoint ")));
            if (!isAll)
            {
                flowId = GetMinFlowID(posId, tableName);
                //大于10000行，就记录全部下载
                long totalRow = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_bd_item_brand_breakpoint where com_no>{0} and com_no<={1} group by item_brandno) A ", flowId, maxFlowId)));
                // More than 10000 distinct brand keys changed since the stored position switches
                // this call to a full reload of the brand table.
                if (totalRow > 10000)
                {
                    isAll = true;
                }
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        // tempNo carries item_brandno from the log, so a removed brand still has
                        // its key even though the left join finds no live row for it.
                        strSql.Append("select A.com_no,A.change_type,A.item_brandno as tempNo,c.* from t_bd_item_brand_breakpoint A inner join ");
                        // Placeholder order is {0} flowId, {1} maxFlowId, {2} downCount. Grouping
                        // by item_brandno with max(com_no) handles each brand once per batch, by
                        // its latest logged change.
                        strSql.AppendFormat(" (select top {2} max(com_no) as com_no,item_brandno from t_bd_item_brand_breakpoint where com_no>{0} and com_no<={1} group by item_brandno order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, downCount);
                        // 从网络取
                        strSql.Append(" left join t_bd_item_brand c on B.item_brandno=c.item_brandno ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            str = new StringBuilder();
                            // The list begins with the literal '0' so the IN clause has an element
                            // before the batch keys are appended after commas. Example: keys B1
                            // and B2 give '0','B1','B2'.
                            str.AppendFormat("'0'");
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                str.AppendFormat(",'{0}'", EscapeSql(SIString.TryStr(dr["tempNo"]).Trim()));
                            }
                            strSql = new StringBuilder();
                            strSql.AppendFormat("delete from t_bd_item_brand where 1=1 and trim(item_brandno) in ({0}) ", str.ToString());
                            // Deletes every brand key of the batch before any insert, inside the
                            // open transaction.
                            _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                // Advances the position to this row's com_no. The next batch asks
                                // for com_no values above whatever the last row leaves here.
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                            if (str != null)
                            {
                                str = null;
                            }
                        }
                    }
                }
                else
                {
                    string itemBrandno = string.Empty;
                    // Full mode empties the local brand table and refills it page by page in
                    // item_brandno order.
                    _sqliteHelper.ExecuteSql("delete from t_bd_item_brand ", _sqliteTrans);
                    while (true)
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("select top {0} * from t_bd_item_brand where 1=1 ", downCount);
                        if (!string.IsNullOrEmpty(itemBrandno))
                        {
                            strSql.AppendFormat(" and item_brandno>'{0}' ", EscapeSql(itemBrandno));
                        }
                        strSql.Append("order by item_brandno ");
                        // 从网络取
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                // The last key of the page becomes the lower bound of the next
                                // page query.
                                itemBrandno = SIString.TryStr(dr["item_brandno"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }
                }




                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                // Passes the failure on after rollback. UpdateBreakPoint below is skipped, so the
                // stored brand position does not move.
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (str != null)
                {
                    str = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Stores maxFlowId as the brand position only after the transaction has committed.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 商品基础信息
        /// <summary>
        /// 下载商品基础信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadItemInfo(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_bd_item_info";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            // The order of cols differs from the column order of the insert below. This works
            // because parameters are bound by their @ names, not by position. Each name must exist
            // as a column of the fetched rows, since GetSqliteParam reads dr by that name.
            cols.Add("item_no");
            cols.Add("item_subno");
            cols.Add("item_name");
            cols.Add("item_subname");
            cols.Add("item_clsno");
            cols.Add("item_brand");
            cols.Add("unit_no");
            cols.Add("combine_sta");
            cols.Add("status");
            cols.Add("en_dis");
            cols.Add("en_gift");
            cols.Add("change_price");
            cols.Add("sup_rate");
            cols.Add("item_rem");
            cols.Add("vip_price");
            cols.Add("vip_price2");
            cols.Add("vip_price3");
            cols.Add("vip_price4");
            cols.Add("vip_price5");
            cols.Add("sale_min_price");
            cols.Add("vip_ralvibex_flag");
            cols.Add("vip_ralvibex_num");
            cols.Add("sale_flag");
            cols.Add("measure_flag");
            cols.Add("promote_flag");
            cols.Add("sale_price");
            cols.Add("allow_flag");
            cols.Add("price");
            cols.Add("dpfm_type");
            cols.Add("return_rate");
            cols.Add("item_picture");
            cols.Add("fresh_sque");
            cols.Add("valid_days");
            cols.Add("item_size");
            cols.Add("purchase_spec");
            cols.Add("sale_tax");
            cols.Add("purchase_tax");
            cols.Add("main_supcust");
            cols.Add("item_stock");
            DataTable dtResult = null;
            StringBuilder str = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            // The insert and cols name the same 39 columns in different orders, split over two
            // lines each. A column added to one list has to be added to the other as well.
            strInsertPos.Append("insert or ignore into t_bd_item_info(item_no,item_subno,item_name,item_subname,item_clsno,item_brand,unit_no,combine_sta,status,en_dis,en_gift,change_price,sup_rate,item_rem,valid_days,item_size,purchase_spec,sale_tax,purchase_tax,main_supcust,item_stock, ");
            strInsertPos.Append("vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_min_price,vip_ralvibex_flag,vip_ralvibex_num,sale_flag,measure_flag,promote_flag,sale_price,allow_flag,price,dpfm_type,return_rate,item_picture,fresh_sque) ");
            strInsertPos.Append("values(@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@unit_no,@combine_sta,@status,@en_dis,@en_gift,@change_price,@sup_rate,@item_rem,@valid_days,@item_size,@purchase_spec,@sale_tax,@purchase_tax,@main_supcust,@item_stock,");
            strInsertPos.Append("@vip_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@sale_min_price,@vip_ralvibex_flag,@vip_ralvibex_num,@sale_flag,@measure_flag,@promote_flag,@sale_price,@allow_flag,@price,@dpfm_type,@return_rate,@item_picture,@fresh_sque) ");

            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_bd_item_info_breakpoint ")));
            if (!isAll)
            {
                flowId = GetMinFlowID(posId, tableName);
                //大于10000行，就记录全部下载
                long totalRow = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_bd_item_info_breakpoint where com_no>{0} and com_no<={1} group by item_no) A ", flowId, maxFlowId)));
                // More than 10000 distinct item_no keys changed since the stored position switches
                // to a full reload of t_bd_item_info.
                if (totalRow > 10000)
                {
                    isAll = true;
                }
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        // tempNo holds the item_no from the log, so items with no live row still
                        // have a key for the delete.
                        strSql.Append("select A.com_no,A.change_type,A.item_no as tempNo,c.* from t_bd_item_info_breakpoint A inner join ");
                        // Batch of at most downCount items whose latest logged change lies in
                        // (flowId, maxFlowId], oldest change first.
                        strSql.AppendFormat(" (select top {2} max(com_no) as com_no,item_no from t_bd_item_info_breakpoint where com_no>{0} and com_no<={1} group by item_no order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, downCount);
                        // 从网络取
                        strSql.Append(" left join t_bd_item_info c on B.item_no=c.item_no  ORDER BY A.com_no");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            str = new StringBuilder();
                            str.AppendFormat("'0'");
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                // Trimmed and quote-escaped item numbers are appended after the
                                // leading '0'.
                                str.AppendFormat(",'{0}'", EscapeSql(SIString.TryStr(dr["tempNo"]).Trim()));
                            }
                            strSql = new StringBuilder();
                            // Deletes by trimmed item_no. A key that is in the batch but not
                            // stored locally just deletes nothing.
                            strSql.AppendFormat("delete from t_bd_item_info where 1=1 and trim(item_no) in ({0}) ", str.ToString());
                            _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                // flowId follows the com_no order of the result, so it ends on the
                                // batch maximum.
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                            if (str != null)
                            {
                                str = null;
                            }
                        }
                    }
                }
                else
                {
                    string itemNo = string.Empty;
                    // Full mode: every local item is deleted, then all items are fetched 2000 at a
                    // time in item_no order.
                    _sqliteHelper.ExecuteSql("delete from t_bd_item_info ", _sqliteTrans);
                    while (true)
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("select top {0} * from t_bd_item_info where 1=1 ", downCount);
                        if (!string.IsNullOrEmpty(itemNo))
                        {
                            // Pages after the last item_no inserted, so each item is read once.
                            strSql.AppendFormat(" and item_no>'{0}' ", EscapeSql(itemNo));
                        }
                        strSql.Append("order by item_no ");
                        // 从网络取
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                // The largest item_no of the page, because the query orders by
                                // item_no.
                                itemNo = SIString.TryStr(dr["item_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }
                }



                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (str != null)
                {
                    str = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Stored after commit, so the item position and the local item rows stay in step.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 多包装单位
        /// <summary>
        /// 下载多包装单位信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadItemMuchUnitInfo(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_bd_item_much_unit";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("item_no");
            cols.Add("unit_no");
            cols.Add("item_unitcode");
            cols.Add("unit_spec");
            cols.Add("sale_price");
            cols.Add("base_price");
            cols.Add("base_price1");
            cols.Add("base_price2");
            cols.Add("base_price3");
            cols.Add("base_price4");
            cols.Add("base_price5");
            cols.Add("base_price6");
            cols.Add("base_price7");
            cols.Add("base_price8");
            cols.Add("code_order");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_bd_item_much_unit(item_no,unit_no,item_unitcode,unit_spec,sale_price,base_price,base_price1,base_price2,base_price3,base_price4,base_price5,base_price6,base_price7,base_price8,code_order) ");
            strInsertPos.Append("values(@item_no,@unit_no,@item_unitcode,@unit_spec,@sale_price,@base_price,@base_price1,@base_price2,@base_price3,@base_price4,@base_price5,@base_price6,@base_price7,@base_price8,@code_order)");
            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_bd_item_much_unit_breakpoint")));
            if (!isAll)
            {
                flowId = GetMinFlowID(posId, tableName);
                //大于2000行，就记录全部下载
                long totalRow = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_bd_item_much_unit_breakpoint where com_no>{0} and com_no<={1} group by item_no) A ", flowId, maxFlowId)));
                // The count groups by item_no only, while the batches below group by item_no and
                // unit_no. More than 2000 such item groups switches to the full reload. Example:
                // changes touching 2500 items give 2500 > 2000, so the whole table is refetched.
                if (totalRow > 2000)
                {
                    isAll = true;
                }
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        // Both key parts come from the log as tempItemNo and tempUnitNo, because a
                        // package unit is identified by the pair and the live columns are null for
                        // pairs that no longer exist.
                        strSql.Append("select A.com_no,A.change_type,A.item_no as tempItemNo,A.unit_no as tempUnitNo,c.* from t_bd_item_much_unit_breakpoint A inner join ");
                        // Groups the log by the pair, so each (item_no, unit_no) appears once per
                        // batch with its latest com_no.
                        strSql.AppendFormat(" (select top {2} max(com_no) as com_no,item_no,unit_no from t_bd_item_much_unit_breakpoint where com_no>{0} and com_no<={1} group by item_no,unit_no order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, downCount);
                        // 从网络取
                        strSql.Append(" left join t_bd_item_much_unit c on B.item_no=c.item_no and B.unit_no=C.unit_no  ORDER BY A.com_no");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                strSql = new StringBuilder();
                                // Deletes one pair per statement instead of an IN list, because
                                // the key has two columns. Example: item A1 with unit U2 removes
                                // only that pair, and the other units of A1 stay.
                                strSql.AppendFormat("delete from t_bd_item_much_unit where trim(item_no) = '{0}' and trim(unit_no) = '{1}'", EscapeSql(SIString.TryStr(dr["tempItemNo"]).Trim()), EscapeSql(SIString.TryStr(dr["tempUnitNo"]).Trim()));
                                _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                            }
                            // A second pass over the same rows reinserts the pairs whose latest
                            // change is I, after every pair of the batch has already been deleted.
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                // Position advances row by row in com_no order.
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }
                }
                else
                {
                    // Full mode empties the local package-unit table before paging through the
                    // remote one.
                    _sqliteHelper.ExecuteSql("delete from t_bd_item_much_unit ", _sqliteTrans);
                    int startRecordIndex = 0;
                    int totalCount = 0;
                    while (true)
                    {
                        // Offset paging through DBHelper.GetPagingDataTable, ordered by item_no
                        // and unit_no, starting at startRecordIndex and taking downCount rows.
                        // totalCount is an out value of the helper.
                        dtResult = DBHelper.GetPagingDataTable("SELECT * FROM t_bd_item_much_unit", null, " item_no, unit_no ", startRecordIndex, downCount, null, out totalCount);
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            // The offset advances by the rows received: 0, then 2000, then 4000,
                            // until a page has fewer than 2000 rows.
                            startRecordIndex += dtResult.Rows.Count;
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }
                }


                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Stores the package-unit position once the local rows are committed.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 商品组合拆分
        /// <summary>
        /// 下载商品组合拆分信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadCombItem(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_bd_item_combsplit";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("comb_item_no");
            cols.Add("item_no");
            cols.Add("item_qty");
            cols.Add("relation_px");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_bd_item_combsplit (comb_item_no,item_no,item_qty,relation_px) ");
            strInsertPos.Append("values (@comb_item_no,@item_no,@item_qty,@relation_px)");
            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_bd_item_combsplit_breakpoint ")));
            if (!isAll)
            {
                // Only the caller's isAll chooses the mode here. There is no row-count check that
                // forces a full reload.
                flowId = GetMinFlowID(posId, tableName);
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        // tempNo1 is comb_item_no and tempNo2 is item_no from the log. Both are
                        // needed, because a combination row is identified by the pair.
                        strSql.Append("select A.com_no,A.change_type,A.comb_item_no as tempNo1,A.item_no as tempNo2,c.* from t_bd_item_combsplit_breakpoint A inner join ");
                        strSql.AppendFormat(" (select top {2} max(com_no) as com_no,comb_item_no,item_no from t_bd_item_combsplit_breakpoint where com_no>{0} and com_no<={1} group by comb_item_no,item_no order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, downCount);
                        // The left join matches both parts of the pair, so c.* is null when that
                        // pair no longer exists in the live table.
                        strSql.Append(" left join t_bd_item_combsplit c on B.item_no=c.item_no and B.comb_item_no=c.comb_item_no ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                strSql = new StringBuilder();
                                // Argument order matters: tempNo2 fills item_no and tempNo1 fills
                                // comb_item_no, matching the aliases in the select above.
                                strSql.AppendFormat("delete from t_bd_item_combsplit where trim(item_no)='{0}' and trim(comb_item_no)='{1}' ", EscapeSql(SIString.TryStr(dr["tempNo2"]).Trim()), EscapeSql(SIString.TryStr(dr["tempNo1"]).Trim()));
                                _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                                // Delete and reinsert happen row by row in one pass. Each pair
                                // appears only once per batch, because B groups by comb_item_no
                                // and item_no, so a later row never deletes an earlier insert.
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }
                }
                else
                {
                    string startNo = string.Empty;
                    // Full mode empties the local table, then reads the whole remote table with
                    // one query and no paging, so downCount does not limit this read.
                    _sqliteHelper.ExecuteSql("delete from t_bd_item_combsplit ", _sqliteTrans);
                    strSql = new StringBuilder();
                    strSql.Append("select * from t_bd_item_combsplit ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                        }
                    }
                    if (dtResult != null)
                    {
                        dtResult.Dispose();
                    }
                    if (strSql != null)
                    {
                        strSql = null;
                    }
                }

                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Stores the combination position after commit, for both modes.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion


        #region 机构价格信息
        /// <summary>
        /// 下载机构价格信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadBranchPrice(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_pc_branch_price";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("branch_no");
            cols.Add("item_no");
            cols.Add("sale_price");
            cols.Add("base_price");
            cols.Add("vip_price");
            cols.Add("vip_price2");
            cols.Add("vip_price3");
            cols.Add("vip_price4");
            cols.Add("vip_price5");
            cols.Add("sale_flag");
            cols.Add("sale_min_price");
            DataTable dtResult = null;
            StringBuilder str = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_pc_branch_price(branch_no,item_no,sale_price,base_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag,sale_min_price) ");
            strInsertPos.Append("values(@branch_no,@item_no,@sale_price,@base_price,@vip_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@sale_flag,@sale_min_price)");
            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_pc_branch_price_breakpoint ")));
            if (!isAll)
            {
                flowId = GetMinFlowID(posId, tableName);
                //大于10000行，就记录全部下载
                long totalRow = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_pc_branch_price_breakpoint where com_no>{0} and com_no<={1} and branch_no='{2}' group by item_no,branch_no) A ", flowId, maxFlowId, EscapeSql(branchNo))));
                if (totalRow > 10000)
                {
                    isAll = true;
                }
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("select A.com_no,A.change_type,A.item_no as tempNo1,A.branch_no as tempNo2,c.* from t_pc_branch_price_breakpoint A inner join ");
                        // Placeholder order is {0} flowId, {1} maxFlowId, {2} the escaped branch,
                        // {3} downCount. Only price changes logged for this branch are replayed.
                        strSql.AppendFormat(" (select top {3} max(com_no) as com_no,item_no,branch_no from t_pc_branch_price_breakpoint where com_no>{0} and com_no<={1} and branch_no='{2}' group by item_no,branch_no order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, EscapeSql(branchNo), downCount);
                        // The left join matches item and branch, so c.* holds the current price
                        // row of this branch or nulls when it is gone.
                        strSql.Append(" left join t_pc_branch_price c on B.item_no=c.item_no and B.branch_no=c.branch_no ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            str = new StringBuilder();
                            str.AppendFormat("'0'");
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                // Only item_no goes into the list. The branch part is fixed by the
                                // filter above.
                                str.AppendFormat(",'{0}'", EscapeSql(SIString.TryStr(dr["tempNo1"]).Trim()));
                            }
                            strSql = new StringBuilder();
                            // Local rows are deleted by item_no alone. The full mode below only
                            // loads rows of branchNo, so the local table holds prices for that one
                            // branch.
                            strSql.AppendFormat("delete from t_pc_branch_price where 1=1 and trim(item_no) in ({0}) ", str.ToString());
                            _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                            if (str != null)
                            {
                                str = null;
                            }
                        }
                    }
                }
                else
                {
                    string itemNo = string.Empty;
                    _sqliteHelper.ExecuteSql("delete from t_pc_branch_price ", _sqliteTrans);
                    while (true)
                    {
                        strSql = new StringBuilder();
                        // Full mode pages through this branch's price rows only, in item_no order,
                        // starting after the last item loaded.
                        strSql.AppendFormat("select top {0} * from t_pc_branch_price where 1=1 and branch_no='{1}' ", downCount, EscapeSql(branchNo));
                        if (!string.IsNullOrEmpty(itemNo))
                        {
                            strSql.AppendFormat(" and item_no>'{0}' ", EscapeSql(itemNo));
                        }
                        strSql.Append("order by item_no ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                // Last item_no of the page, used as the lower bound of the next
                                // query.
                                itemNo = SIString.TryStr(dr["item_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }
                }



                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (str != null)
                {
                    str = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Stores the price position after commit. The position is kept per POS and table, not
            // per branch.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion


        #region 付款方式
        /// <summary>
        /// 下载付款方式信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadPayment(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_bd_payment_info";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("pay_way");
            cols.Add("pay_flag");
            cols.Add("pay_name");
            cols.Add("rate");
            cols.Add("default_amt");
            cols.Add("ralvibex_flag");
            cols.Add("jf_flag");
            cols.Add("pay_memo");
            cols.Add("status");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,ralvibex_flag,jf_flag,pay_memo,status) ");
            strInsertPos.Append(" values(@pay_way,@pay_flag,@pay_name,@rate,@default_amt,@ralvibex_flag,@jf_flag,@pay_memo,@status) ");
            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_bd_payment_info_breakpoint ")));
            if (!isAll)
            {
                // Only isAll chooses full or incremental here. There is no threshold check.
                flowId = GetMinFlowID(posId, tableName);
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        // Payment methods are keyed by pay_way and pay_flag, carried from the log
                        // as tempNo1 and tempNo2.
                        strSql.Append("select A.com_no,A.change_type,A.pay_way as tempNo1,A.pay_flag as tempNo2,c.* from t_bd_payment_info_breakpoint A inner join ");
                        strSql.AppendFormat(" (select top {2} max(com_no) as com_no,pay_way,pay_flag from t_bd_payment_info_breakpoint where com_no>{0} and com_no<={1} group by pay_way,pay_flag order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, downCount);
                        strSql.Append(" left join t_bd_payment_info c on B.pay_way=c.pay_way and B.pay_flag=c.pay_flag ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                strSql = new StringBuilder();
                                // One delete per pair, then an immediate reinsert when the latest
                                // change is I. Each pair occurs once per batch because of the
                                // group by.
                                strSql.AppendFormat("delete from t_bd_payment_info where trim(pay_way)='{0}' and trim(pay_flag)='{1}' ", EscapeSql(SIString.TryStr(dr["tempNo1"]).Trim()), EscapeSql(SIString.TryStr(dr["tempNo2"]).Trim()));
                                _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }
                }
                else
                {
                    string startNo = string.Empty;
                    // Full mode reads all payment rows in one query after emptying the local
                    // table. CheckAndRedownload calls this path.
                    _sqliteHelper.ExecuteSql("delete from t_bd_payment_info ", _sqliteTrans);
                    strSql = new StringBuilder();
                    strSql.Append("select * from t_bd_payment_info ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                        }
                    }
                    if (dtResult != null)
                    {
                        dtResult.Dispose();
                    }
                    if (strSql != null)
                    {
                        strSql = null;
                    }
                }

                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }

            }
            // Stores the payment position after commit.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 会员卡主档
        /// <summary>
        /// 下载会员卡主档信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadVipInfo(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_rm_vip_info";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("card_id");
            cols.Add("card_no");
            cols.Add("card_type");
            cols.Add("vip_name");
            cols.Add("vip_sex");
            cols.Add("vip_add");
            cols.Add("vip_zip");
            cols.Add("vip_tel");
            cols.Add("vip_email");
            cols.Add("vip_tax");
            cols.Add("card_status");
            cols.Add("vip_start_date");
            cols.Add("vip_end_date");
            cols.Add("use_num");
            cols.Add("birthday");
            cols.Add("social_id");
            cols.Add("save_amt");
            cols.Add("residual_amt");
            cols.Add("consum_amt");
            cols.Add("consum_count");
            cols.Add("mobile");
            cols.Add("now_ralvibex_num");
            cols.Add("ralvibex_num");
            cols.Add("dec_num");
            cols.Add("pass");
            cols.Add("memo");
            cols.Add("father_card");
            cols.Add("item_amt");
            cols.Add("branch_no");
            cols.Add("sav_start_date");
            cols.Add("sav_end_date");
            cols.Add("source_card_id");
            cols.Add("vip_rem");
            DataTable dtResult = null;
            StringBuilder str = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_vip_info(card_id,card_no,card_type,vip_name,vip_sex,vip_add,vip_zip,vip_tel,vip_email,vip_tax,card_status,vip_start_date,vip_end_date,use_num,birthday,social_id,");
            strInsertPos.Append("save_amt,residual_amt,consum_amt,consum_count,mobile,now_ralvibex_num,ralvibex_num,dec_num,pass,memo,father_card,item_amt,branch_no,sav_start_date,sav_end_date,source_card_id,vip_rem) ");
            strInsertPos.Append(" values(@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_add,@vip_zip,@vip_tel,@vip_email,@vip_tax,@card_status,@vip_start_date,@vip_end_date,@use_num,@birthday,@social_id,");
            strInsertPos.Append("@save_amt,@residual_amt,@consum_amt,@consum_count,@mobile,@now_ralvibex_num,@ralvibex_num,@dec_num,@pass,@memo,@father_card,@item_amt,@branch_no,@sav_start_date,@sav_end_date,@source_card_id,@vip_rem)");
            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_rm_vip_info_breakpoint ")));
            if (!isAll)
            {
                // Local position for member cards.
                flowId = GetMinFlowID(posId, tableName);
                //大于10000行，就记录全部下载
                long totalRow = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_rm_vip_info_breakpoint where com_no>{0} and com_no<={1} group by card_id) A ", flowId, maxFlowId)));
                // More than 10000 distinct card_id keys changed switches to a full reload of all
                // cards.
                if (totalRow > 10000)
                {
                    isAll = true;
                }
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("select A.com_no,A.change_type,A.card_id as tempNo,c.* from t_rm_vip_info_breakpoint A inner join ");
                        // Batch of at most downCount cards by latest logged change. The card_id
                        // from the log is kept as tempNo for removed cards.
                        strSql.AppendFormat(" (select top {2} max(com_no) as com_no,card_id from t_rm_vip_info_breakpoint where com_no>{0} and com_no<={1} group by card_id order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, downCount);
                        strSql.Append(" left join t_rm_vip_info c on B.card_id=c.card_id ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            str = new StringBuilder();
                            str.AppendFormat("'0'");
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                str.AppendFormat(",'{0}'", EscapeSql(SIString.TryStr(dr["tempNo"]).Trim()));
                            }
                            strSql = new StringBuilder();
                            // Deletes every card of the batch by trimmed card_id before any
                            // reinsert.
                            strSql.AppendFormat("delete from t_rm_vip_info where 1=1 and trim(card_id) in ({0}) ", str.ToString());
                            _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                            if (str != null)
                            {
                                str = null;
                            }
                        }
                    }
                }
                else
                {
                    string cardNo = string.Empty;
                    // Full mode: every local card row is deleted, then cards are fetched in
                    // card_id order.
                    _sqliteHelper.ExecuteSql("delete from t_rm_vip_info ", _sqliteTrans);
                    while (true)
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("select top {0} * from t_rm_vip_info where 1=1 ", downCount);
                        if (!string.IsNullOrEmpty(cardNo))
                        {
                            strSql.AppendFormat(" and card_id>'{0}' ", EscapeSql(cardNo));
                        }
                        strSql.Append("order by card_id ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                // The largest card_id of the page, because the query orders by
                                // card_id.
                                cardNo = SIString.TryStr(dr["card_id"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }

                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (str != null)
                {
                    str = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Stores the card position after commit.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 营业员信息
        /// <summary>
        /// 下载营业员信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadSaleMan(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_rm_saleman";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("branch_no");
            cols.Add("sale_id");
            cols.Add("sale_name");
            cols.Add("sale_status");
            cols.Add("memo");
            cols.Add("return_rate");
            cols.Add("sale_duty");
            cols.Add("sale_duty_rate");
            DataTable dtResult = null;
            StringBuilder str = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_saleman(branch_no,sale_id,sale_name,sale_status,memo,return_rate,sale_duty,sale_duty_rate) ");
            strInsertPos.Append(" values(@branch_no,@sale_id,@sale_name,@sale_status,@memo,@return_rate,@sale_duty,@sale_duty_rate) ");
            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_rm_saleman_breakpoint ")));
            if (!isAll)
            {
                // Local position for salespeople.
                flowId = GetMinFlowID(posId, tableName);
                //大于10000行，就记录全部下载
                long totalRow = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_rm_saleman_breakpoint where com_no>{0} and com_no<={1} and (branch_no='{2}' or branch_no ='ALL' or sale_id='9999') group by sale_id) A ", flowId, maxFlowId, EscapeSql(branchNo))));
                // The count uses the same filter as the batches: log rows of branchNo, rows whose
                // branch_no is ALL, and rows with the fixed sale_id in the filter, grouped by
                // sale_id. More than 10000 keys switches to the full reload.
                if (totalRow > 10000)
                {
                    isAll = true;
                }
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("select A.com_no,A.change_type,A.sale_id as tempNo,c.* from t_rm_saleman_breakpoint A inner join ");
                        // Placeholder order is {0} flowId, {1} maxFlowId, {2} the escaped branch,
                        // {3} downCount. The branch filter sits in the grouped subquery, so only
                        // matching keys enter the batch.
                        strSql.AppendFormat(" (select top {3} max(com_no) as com_no,sale_id from t_rm_saleman_breakpoint where com_no>{0} and com_no<={1} and (branch_no='{2}' or branch_no ='ALL' or sale_id='9999') group by sale_id order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, EscapeSql(branchNo), downCount);
                        strSql.Append(" left join t_rm_saleman c on B.sale_id=c.sale_id ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            str = new StringBuilder();
                            str.AppendFormat("'0'");
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                str.AppendFormat(",'{0}'", EscapeSql(SIString.TryStr(dr["tempNo"]).Trim()));
                            }
                            strSql = new StringBuilder();
                            // Deletes the batch's sale_id keys, whatever branch the local rows
                            // carry.
                            strSql.AppendFormat("delete from t_rm_saleman where 1=1 and trim(sale_id) in ({0}) ", str.ToString());
                            _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                            if (str != null)
                            {
                                str = null;
                            }
                        }
                    }
                }
                else
                {
                    string saleId = string.Empty;
                    _sqliteHelper.ExecuteSql("delete from t_rm_saleman ", _sqliteTrans);
                    while (true)
                    {
                        strSql = new StringBuilder();
                        // Full mode loads only rows matching the same branch filter, in sale_id
                        // order.
                        strSql.AppendFormat("select top {0} * from t_rm_saleman where 1=1 and (branch_no='{1}' or branch_no ='ALL' or sale_id='9999') ", downCount, EscapeSql(branchNo));
                        if (!string.IsNullOrEmpty(saleId))
                        {
                            strSql.AppendFormat(" and sale_id>'{0}' ", EscapeSql(saleId));
                        }
                        strSql.Append("order by sale_id ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                // Last sale_id of the page, the lower bound of the next query.
                                saleId = SIString.TryStr(dr["sale_id"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }

                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (str != null)
                {
                    str = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Stores the salesperson position after commit.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 操作员信息
        /// <summary>
        /// 下载操作员信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadOperator(string branchNo, string storeNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //表名
            string tableName = "t_sys_operator";
            long maxFlowId = 0;
            long flowId = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("oper_id");
            cols.Add("oper_name");
            cols.Add("oper_pw");
            cols.Add("oper_status");
            cols.Add("oper_type");
            cols.Add("last_time");
            cols.Add("output_rate");
            cols.Add("branch_no");
            cols.Add("data_grant");
            cols.Add("confirm_pw");
            cols.Add("cash_grant");
            cols.Add("limit_discount");
            cols.Add("save_discount");
            cols.Add("contral_center");
            cols.Add("price_grant");
            cols.Add("group_id");
            cols.Add("charge");
            cols.Add("grant_type");
            cols.Add("area_manager");
            DataTable dtResult = null;
            StringBuilder str = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_sys_operator(oper_id,oper_name,oper_pw,oper_status,oper_type,last_time,output_rate,branch_no,data_grant,confirm_pw,cash_grant,limit_discount,save_discount,contral_center,price_grant,group_id,charge,grant_type,area_manager) ");
            strInsertPos.Append("values(@oper_id,@oper_name,@oper_pw,@oper_status,@oper_type,@last_time,@output_rate,@branch_no,@data_grant,@confirm_pw,@cash_grant,@limit_discount,@save_discount,@contral_center,@price_grant,@group_id,@charge,@grant_type,@area_manager) ");
            //下载断点数据
            maxFlowId = SIString.TryLong(DBHelper.GetSingle(string.Format("select isnull(max(com_no),0) from t_sys_operator_breakpoint ")));
            if (!isAll)
            {
                // Local position for operators. This method also takes storeNo, used beside
                // branchNo in the filters.
                flowId = GetMinFlowID(posId, tableName);
                //大于10000行，就记录全部下载
                long totalRow = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_sys_operator_breakpoint where com_no>{0} and com_no<={1} and (branch_no='全部' or branch_no='{2}' or branch_no='{3}' or oper_id='1001') group by oper_id) A ", flowId, maxFlowId, EscapeSql(branchNo), EscapeSql(storeNo))));
                // More than 10000 distinct oper_id keys, counted with the same filter as the
                // batches, switches to the full reload.
                if (totalRow > 10000)
                {
                    isAll = true;
                }
            }
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                if (!isAll)
                {
                    while (flowId < maxFlowId)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("select A.com_no,A.change_type,A.oper_id as tempNo,c.* from t_sys_operator_breakpoint A inner join ");
                        // {2} and {3} are the escaped branchNo and storeNo. Rows with the fixed
                        // branch_no literal or the fixed oper_id in the filter are taken as well,
                        // and {4} is downCount.
                        strSql.AppendFormat(" (select top {4} max(com_no) as com_no,oper_id from t_sys_operator_breakpoint where com_no>{0} and com_no<={1} and (branch_no='全部' or branch_no='{2}' or branch_no='{3}' or oper_id='1001') group by oper_id order by com_no) B on A.com_no=B.com_no ", flowId, maxFlowId, EscapeSql(branchNo), EscapeSql(storeNo), downCount);
                        strSql.Append(" left join t_sys_operator c on B.oper_id=c.oper_id ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            str = new StringBuilder();
                            str.AppendFormat("'0'");
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                str.AppendFormat(",'{0}'", EscapeSql(SIString.TryStr(dr["tempNo"]).Trim()));
                            }
                            strSql = new StringBuilder();
                            // Deletes the batch's operators by trimmed oper_id before any
                            // reinsert.
                            strSql.AppendFormat("delete from t_sys_operator where 1=1 and trim(oper_id) in ({0}) ", str.ToString());
                            _sqliteHelper.ExecuteSql(strSql.ToString(), _sqliteTrans);
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                string changeType = SIString.TryStr(dr["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                    _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                }
                                flowId = SIString.TryLong(dr["com_no"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                            if (str != null)
                            {
                                str = null;
                            }
                        }
                    }
                }
                else
                {
                    string operId = string.Empty;
                    _sqliteHelper.ExecuteSql("delete from t_sys_operator ", _sqliteTrans);
                    while (true)
                    {
                        strSql = new StringBuilder();
                        // Full mode applies the same branch, store and fixed-value filter, paging
                        // in oper_id order.
                        strSql.AppendFormat("select top {0} * from t_sys_operator where 1=1 and (branch_no='全部' or branch_no='{1}' or branch_no='{2}' or oper_id='1001') ", downCount, EscapeSql(branchNo), EscapeSql(storeNo));
                        if (!string.IsNullOrEmpty(operId))
                        {
                            strSql.AppendFormat(" and oper_id>'{0}' ", EscapeSql(operId));
                        }
                        strSql.Append("order by oper_id ");
                        dtResult = DBHelper.GetData(strSql.ToString());
                        if (dtResult != null && dtResult.Rows.Count > 0)
                        {
                            rowCount += dtResult.Rows.Count;
                            foreach (DataRow dr in dtResult.Rows)
                            {
                                SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                                _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                                // Last oper_id of the page, so the next query starts after it.
                                operId = SIString.TryStr(dr["oper_id"]);
                            }
                        }
                        if (dtResult == null || dtResult.Rows.Count < downCount)
                        {
                            break;
                        }
                        else
                        {
                            if (dtResult != null)
                            {
                                dtResult.Dispose();
                            }
                            if (strSql != null)
                            {
                                strSql = null;
                            }
                        }
                    }

                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (str != null)
                {
                    str = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            // Stores the operator position after commit.
            UpdateBreakPoint(posId, tableName, maxFlowId);
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 会员积分规则信息1
        /// <summary>
        /// 下载会员积分规则信息
        /// </summary>
        /// <param name="posId">POSID</param>
        /// <param name="isAll">是否做全部下载,true:全部下载,false:增量下载</param>
        public void DownLoadVipSet(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("vip_type");
            cols.Add("jf_type");
            cols.Add("vip_item_cls");
            cols.Add("low_amt");
            cols.Add("high_amt");
            cols.Add("vip_amt");
            cols.Add("vip_num");
            cols.Add("memo");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_vip_set(vip_type,jf_type,vip_item_cls,low_amt,high_amt,vip_amt,vip_num,memo) ");
            strInsertPos.Append("values(@vip_type,@jf_type,@vip_item_cls,@low_amt,@high_amt,@vip_amt,@vip_num,@memo)");
            // This table has no change log here. Every call empties t_rm_vip_set and reloads the
            // whole remote table with one query, and no breakpoint is read or written.
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_rm_vip_set ", _sqliteTrans);
                strSql = new StringBuilder();
                strSql.Append("select * from t_rm_vip_set ");
                // A single unpaged read. Every remote row is held in memory at once.
                dtResult = DBHelper.GetData(strSql.ToString());
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    rowCount += dtResult.Rows.Count;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                        _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                    }
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                // The delete and all inserts become visible together at this commit.
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }

        #endregion

        #region 会员积分规则信息2
        /// <summary>
        /// 下载会员积分参数信息
        /// </summary>
        /// <param name="posId">POSID</param>
        /// <param name="isAll">是否做全部下载,true:全部下载,false:增量下载</param>
        public void DownLoadVipRef(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("vip_type");
            cols.Add("sys_var_id");
            cols.Add("sys_var_name");
            cols.Add("sys_var_value");
            cols.Add("branch_no");
            cols.Add("oper_id");
            cols.Add("memo");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_vip_reference(vip_type,sys_var_id,sys_var_name,sys_var_value,branch_no,oper_id,memo) ");
            strInsertPos.Append("values(@vip_type,@sys_var_id,@sys_var_name,@sys_var_value,@branch_no,@oper_id,@memo) ");

            // Full replace of t_rm_vip_reference on every call, with no breakpoint, inside one
            // transaction.
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {


                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_rm_vip_reference ", _sqliteTrans);
                strSql = new StringBuilder();
                strSql.Append("select * from t_rm_vip_reference ");
                // Whole remote table in one unpaged query.
                dtResult = DBHelper.GetData(strSql.ToString());
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    rowCount += dtResult.Rows.Count;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                        _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                    }
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }

        #endregion

        #region 会员类别信息
        /// <summary>
        /// 下载会员类别信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadVipType(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("type_id");
            cols.Add("type_name");
            cols.Add("sale_way");
            cols.Add("discount");
            cols.Add("discount2");
            cols.Add("oper_id");
            cols.Add("oper_date");
            cols.Add("ralvibex_flag");
            cols.Add("ralvibex_amt");
            cols.Add("sale_amt");
            cols.Add("limit_times");
            cols.Add("card_type");
            cols.Add("ic_type");
            cols.Add("saving_flag");
            cols.Add("memo");
            cols.Add("price_type");
            cols.Add("item_flag");
            cols.Add("update_ralvibex");
            cols.Add("update_amt");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_vip_type(type_id,type_name,sale_way,discount,discount2,oper_id,oper_date,ralvibex_flag,ralvibex_amt,sale_amt,limit_times,card_type,ic_type,saving_flag,memo,price_type,item_flag,update_ralvibex,update_amt)");
            strInsertPos.Append("values(@type_id,@type_name,@sale_way,@discount,@discount2,@oper_id,@oper_date,@ralvibex_flag,@ralvibex_amt,@sale_amt,@limit_times,@card_type,@ic_type,@saving_flag,@memo,@price_type,@item_flag,@update_ralvibex,@update_amt)");

            // Full replace of t_rm_vip_type on every call. There is no breakpoint, so nothing is
            // stored after commit.
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_rm_vip_type ", _sqliteTrans);
                // Keyset paging on type_id, 2000 rows per query, stopping at the first page
                // shorter than downCount.
                while (true)
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("select top {0} * from t_rm_vip_type where 1=1 ", downCount);
                    if (!string.IsNullOrEmpty(startNo))
                    {
                        strSql.AppendFormat(" and type_id>'{0}' ", EscapeSql(startNo));
                    }
                    strSql.Append("order by type_id ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            // The largest type_id so far, used as the lower bound of the next
                            // page.
                            startNo = SIString.TryStr(dr["type_id"]);
                        }
                    }
                    if (dtResult == null || dtResult.Rows.Count < downCount)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }



                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 会员积分折扣信息
        /// <summary>
        /// 下载会员积分折扣信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadVipDiscount(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("vip_type");
            cols.Add("ralvibex_num");
            cols.Add("ralvibex_disc");
            cols.Add("memo");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_vip_discount(vip_type,ralvibex_num,ralvibex_disc,memo) ");
            strInsertPos.Append("values(@vip_type,@ralvibex_num,@ralvibex_disc,@memo)");

            // Full replace of t_rm_vip_discount on every call, read with one unpaged query.
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_rm_vip_discount ", _sqliteTrans);
                strSql = new StringBuilder();
                strSql.Append("select * from t_rm_vip_discount ");
                dtResult = DBHelper.GetData(strSql.ToString());
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    rowCount += dtResult.Rows.Count;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                        _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                    }
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 系统信息
        /// <summary>
        /// 下载系统参数信息
        /// </summary>
        /// <param name="posId">POSID</param>
        /// <param name="isAll">是否做全部下载,true:全部下载,false:增量下载</param>
        public void DownLoadSystem(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("sys_var_id");
            cols.Add("sys_var_name");
            cols.Add("sys_var_value");
            cols.Add("is_changed");
            cols.Add("sys_var_desc");
            cols.Add("sys_ver_flag");
            cols.Add("sys_inited");
            cols.Add("memo");
            cols.Add("branch_no");
            cols.Add("oper_id");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_sys_system(sys_var_id,sys_var_name,sys_var_value,is_changed,sys_var_desc,sys_ver_flag,sys_inited,memo,branch_no,oper_id) ");
            strInsertPos.Append("values(@sys_var_id,@sys_var_name,@sys_var_value,@is_changed,@sys_var_desc,@sys_ver_flag,@sys_inited,@memo,@branch_no,@oper_id)");
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                // Full replace of t_sys_system on every call. The local table is emptied first
                // inside the transaction.
                _sqliteHelper.ExecuteSql("delete from t_sys_system ", _sqliteTrans);
                while (true)
                {
                    strSql = new StringBuilder();
                    // Takes parameters whose branch_no is the fixed literal in the filter, the
                    // branch, or the POS id. posId is compared with branch_no here. {0} is
                    // downCount.
                    strSql.AppendFormat("select top {0} * from t_sys_system where 1=1 and (branch_no = '000' or branch_no = '{1}'  or branch_no = '{2}') ", downCount, EscapeSql(branchNo), EscapeSql(posId));
                    if (!string.IsNullOrEmpty(startNo))
                    {
                        strSql.AppendFormat(" and sys_var_id>'{0}' ", EscapeSql(startNo));
                    }
                    strSql.Append("order by sys_var_id ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            // Last sys_var_id of the page, the keyset bound for the next query.
                            startNo = SIString.TryStr(dr["sys_var_id"]);
                        }
                    }
                    if (dtResult == null || dtResult.Rows.Count < downCount)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }

        #endregion

        #region 类别信息
        /// <summary>
        /// 下载基础代码信息
        /// </summary>
        public void DownLoadBaseCode(ref long rowCount, ref decimal second)
        {
            // Takes no branch or POS arguments: the whole remote t_bd_base_code is copied on every
            // call.
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("type_no");
            cols.Add("code_id");
            cols.Add("code_name");
            cols.Add("english_name");
            cols.Add("code_type");
            cols.Add("memo");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_bd_base_code(type_no,code_id,code_name,english_name,code_type,memo) ");
            // type_no and code_id are trimmed by SQLite as they are stored, so local keys have no
            // surrounding spaces.
            strInsertPos.Append("values(trim(@type_no),trim(@code_id),@code_name,@english_name,@code_type,@memo)");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                // Empties the local table through the ExecuteSql overload that takes a parameter
                // array, passing null for it.
                _sqliteHelper.ExecuteSql("delete from t_bd_base_code ", null, _sqliteTrans);
                int startRecordIndex = 0;
                int totalCount = 0;
                while (true)
                {
                    // Offset paging ordered by type_no and code_id, because the key has two
                    // columns and a single-column keyset bound would not fit.
                    dtResult = DBHelper.GetPagingDataTable("SELECT * FROM t_bd_base_code", null, " type_no, code_id ", startRecordIndex, downCount, null, out totalCount);
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        // Advances the offset by the rows received. The loop ends on the first
                        // page below downCount.
                        startRecordIndex += dtResult.Rows.Count;
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                        }
                    }
                    if (dtResult == null || dtResult.Rows.Count < downCount)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 预设品种
        /// <summary>
        /// 下载预设商品信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadPluKey(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("item_no");
            cols.Add("plu_key");
            cols.Add("memo");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_sys_plukey(item_no,plu_key,memo) ");
            strInsertPos.Append("values(@item_no,@plu_key,@memo)");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_sys_plukey ", _sqliteTrans);
                while (true)
                {
                    strSql = new StringBuilder();
                    // Reads a system parameter through GCommonBll on every pass. The value "1"
                    // filters preset keys by posId, and any other value filters by branchNo.
                    if (GCommonBll.GetSysParm("000", "pos_top_set_by_posId", "0") == "1")
                    {
                        // Placeholder order is {0} the escaped id and {1} downCount, the reverse
                        // of most queries in this class.
                        strSql.AppendFormat("select top {1} * from t_sys_plukey where 1=1 and branch_no='{0}' ", EscapeSql(posId), downCount);
                    }
                    else
                    {
                        strSql.AppendFormat("select top {1} * from t_sys_plukey where 1=1 and branch_no='{0}' ", EscapeSql(branchNo), downCount);
                    }
                    if (!string.IsNullOrEmpty(startNo))
                    {
                        strSql.AppendFormat(" and item_no>'{0}' ", EscapeSql(startNo));
                    }
                    strSql.Append(" order by item_no ");

                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            // Last item_no of the page, the keyset bound for the next query.
                            startNo = SIString.TryStr(dr["item_no"]);
                        }
                    }
                    if (dtResult == null || dtResult.Rows.Count < downCount)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 商品功能键
        /// <summary>
        /// 下载功能键信息
        /// </summary>
        /// <param name="posId">POSID</param>
        /// <param name="isAll">是否做全部下载,true:全部下载,false:增量下载</param>
        public void DownLoadFunction(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("func_id");
            cols.Add("branch_no");
            cols.Add("func_name");
            cols.Add("func_udname");
            cols.Add("pos_key");
            cols.Add("flag");
            cols.Add("type");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_function(func_id,branch_no,func_name,func_udname,pos_key,flag,type)");
            strInsertPos.Append("values(@func_id,@branch_no,@func_name,@func_udname,@pos_key,@flag,@type)");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                // Full replace of t_rm_function on every call, read with one unpaged query.
                _sqliteHelper.ExecuteSql("delete from t_rm_function ", _sqliteTrans);
                strSql = new StringBuilder();
                strSql.Append("select * from t_rm_function ");
                dtResult = DBHelper.GetData(strSql.ToString());
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    rowCount += dtResult.Rows.Count;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                        _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                    }
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 促销规则信息
        /// <summary>
        /// 下载促销规则信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadPlanRule(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("rule_no");
            cols.Add("range_flag");
            cols.Add("rule_describe");
            cols.Add("rule_condition");
            cols.Add("rule_result");
            cols.Add("plu_flag");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) ");
            strInsertPos.Append("values(@rule_no,@range_flag,@rule_describe,@rule_condition,@rule_result,@plu_flag)");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                // Full replace of t_rm_plan_rule on every call, read with one unpaged query.
                _sqliteHelper.ExecuteSql("delete from t_rm_plan_rule ", _sqliteTrans);
                strSql = new StringBuilder();
                strSql.Append("select * from t_rm_plan_rule ");
                dtResult = DBHelper.GetData(strSql.ToString());
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    rowCount += dtResult.Rows.Count;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                        _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                    }
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 促销主表信息
        /// <summary>
        /// 下载促销主表信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadPlanMaster(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("plan_no");
            cols.Add("plan_name");
            cols.Add("plan_memo");
            cols.Add("begin_date");
            cols.Add("end_date");
            cols.Add("week");
            cols.Add("vip_type");
            cols.Add("approve_flag");
            cols.Add("rule_no");
            cols.Add("range_flag");
            cols.Add("confirm_date");
            cols.Add("multiple_flag");
            cols.Add("cross_flag");
            cols.Add("amt");
            cols.Add("ex_amt");
            cols.Add("sale_price");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,approve_flag,rule_no,range_flag,confirm_date,multiple_flag,cross_flag,amt,ex_amt,sale_price) ");
            strInsertPos.Append("values(@plan_no,@plan_name,@plan_memo,@begin_date,@end_date,@week,@vip_type,@approve_flag,@rule_no,@range_flag,@confirm_date,@multiple_flag,@cross_flag,@amt,@ex_amt,@sale_price)");
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_rm_plan_master ", _sqliteTrans);
                while (true)
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("select top {0} * from t_rm_plan_master where 1=1 ", downCount);
                    // Only plans with approve_flag '1', an end_date later than the server's
                    // current time, and a t_rm_plan_branch row for branchNo are copied.
                    strSql.AppendFormat(" and approve_flag = '1' and end_date > getdate() and exists(select branch_no from t_rm_plan_branch where t_rm_plan_branch.plan_no = t_rm_plan_master.plan_no and t_rm_plan_branch.branch_no='{0}') ", EscapeSql(branchNo));
                    if (!string.IsNullOrEmpty(startNo))
                    {
                        strSql.AppendFormat(" and plan_no>'{0}' ", EscapeSql(startNo));
                    }
                    strSql.Append(" order by plan_no ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            // Last plan_no of the page, so the next query starts after it.
                            startNo = SIString.TryStr(dr["plan_no"]);
                        }
                    }
                    if (dtResult == null || dtResult.Rows.Count < downCount)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 促销明细信息
        /// <summary>
        /// 下载促销明细信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadPlanDetail(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("plan_no");
            cols.Add("row_id");
            cols.Add("rule_para");
            cols.Add("rule_val");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) ");
            strInsertPos.Append("values(@plan_no,@row_id,@rule_para,@rule_val)");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_rm_plan_detail ", _sqliteTrans);
                while (true)
                {
                    strSql = new StringBuilder();
                    strSql.Append("select * from t_rm_plan_detail where plan_no in ");
                    // The inner query picks the next downCount approved, unexpired plans assigned
                    // to branchNo, in plan_no order. The outer query fetches every detail row of
                    // those plans, so one page can hold far more than 2000 rows.
                    strSql.AppendFormat(" (SELECT top {0} plan_no FROM t_rm_plan_master where approve_flag = '1' and end_date> getdate() ", downCount);
                    strSql.AppendFormat(" and exists(select 1 from t_rm_plan_branch where t_rm_plan_branch.plan_no = t_rm_plan_master.plan_no and t_rm_plan_branch.branch_no='{0}') ", EscapeSql(branchNo));
                    if (!string.IsNullOrEmpty(startNo))
                    {
                        strSql.AppendFormat(" and plan_no>'{0}' ", EscapeSql(startNo));
                    }
                    // Closes the inner plan list. The outer detail rows are not ordered.
                    strSql.Append(" order by plan_no) ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            // startNo ends as the plan_no of the last detail row read, and the
                            // next pass asks for plans with a greater plan_no.
                            startNo = SIString.TryStr(dr["plan_no"]);
                        }
                    }
                    // Unlike the other paged loops, this one stops only on an empty result. A page
                    // of plans can return any number of detail rows, so a short result says
                    // nothing about whether more plans remain.
                    if (dtResult == null || dtResult.Rows.Count == 0)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 商品附加条码信息
        /// <summary>
        /// 下载商品附加条码信息
        /// </summary>
        public void DownLoadItemBarcode(ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("item_no");
            cols.Add("item_barcode");
            cols.Add("modify_date");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_bd_item_barcode(item_no,item_barcode,modify_date) ");
            // item_no and item_barcode are trimmed by SQLite as they are stored.
            strInsertPos.Append("values(trim(@item_no),trim(@item_barcode),@modify_date)");
            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                _sqliteHelper.ExecuteSql("delete from t_bd_item_barcode ", null, _sqliteTrans);
                strSql = new StringBuilder();
                strSql.Append("select * from t_bd_item_barcode ");
                // The whole remote barcode table is read in one query after the local table is
                // emptied.
                dtResult = DBHelper.GetData(strSql.ToString());
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    rowCount += dtResult.Rows.Count;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                        _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                    }
                }
                // This block only disposes when the result held at least downCount rows. The
                // finally block disposes the table in every case.
                if (dtResult != null && dtResult.Rows.Count >= downCount)
                {
                    if (dtResult != null)
                    {
                        dtResult.Dispose();
                    }
                    if (strSql != null)
                    {
                        strSql = null;
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 混售商品信息
        /// <summary>
        /// 下载混售商品信息
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        public void DownLoadItemElement(string branchNo, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("branch_no");
            cols.Add("comb_item_no");
            cols.Add("item_no");
            cols.Add("item_qty");
            cols.Add("memo");
            cols.Add("relation_px");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_bd_item_element(branch_no,comb_item_no,item_no,item_qty,memo,relation_px) ");
            // The three key columns are trimmed by SQLite as they are stored.
            strInsertPos.Append("values(trim(@branch_no),trim(@comb_item_no),trim(@item_no),@item_qty,@memo,@relation_px)");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                _sqliteHelper.ExecuteSql("delete from t_bd_item_element ", null, _sqliteTrans);
                strSql = new StringBuilder();
                // Loads only rows of the given branch, in one unpaged query, after emptying the
                // whole local table.
                strSql.AppendFormat(" SELECT * FROM t_bd_item_element WHERE branch_no='{0}' ", EscapeSql(branchNo));
                dtResult = DBHelper.GetData(strSql.ToString());
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    rowCount += dtResult.Rows.Count;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                        _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                    }
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 分店信息
        /// <summary>
        /// 下载分店信息
        /// </summary>
        public void DownLoadBranchInfo(ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("branch_no");
            cols.Add("branch_name");
            cols.Add("property");
            cols.Add("trade_type");
            cols.Add("branch_clsno");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_bd_branch_info(branch_no,branch_name,property,trade_type,branch_clsno) ");
            strInsertPos.Append("values(@branch_no,@branch_name,@property,@trade_type,@branch_clsno)");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_bd_branch_info ", _sqliteTrans);
                while (true)
                {
                    strSql = new StringBuilder();
                    // Keyset paging over every branch, ordered by branch_no, 2000 per query.
                    strSql.AppendFormat("select top {0} * from t_bd_branch_info where 1=1  ", downCount);
                    if (!string.IsNullOrEmpty(startNo))
                    {
                        strSql.AppendFormat(" and branch_no>'{0}' ", EscapeSql(startNo));
                    }
                    strSql.Append("order by branch_no ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            // Last branch_no of the page, the lower bound of the next query.
                            startNo = SIString.TryStr(dr["branch_no"]);
                        }
                    }
                    if (dtResult == null || dtResult.Rows.Count < downCount)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 销售类别信息
        /// <summary>
        /// 下载销售类别信息
        /// </summary>
        /// <param name="posId">POS机号</param>
        /// <param name="isAll">是否全部下载</param>
        public void DownLoadSaleClsInfo(string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("pos_id");
            cols.Add("big_cls");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_rm_salecls_info(pos_id,big_cls) ");
            strInsertPos.Append("values(@pos_id,@big_cls)");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                string startNo = string.Empty;
                _sqliteHelper.ExecuteSql("delete from t_rm_salecls_info ", _sqliteTrans);
                while (true)
                {
                    strSql = new StringBuilder();
                    // Only rows of this POS are loaded. Placeholder order is {0} the escaped
                    // posId, {1} downCount.
                    strSql.AppendFormat("select top {1} * from t_rm_salecls_info where 1=1 and pos_id='{0}' ", EscapeSql(posId), downCount);
                    if (!string.IsNullOrEmpty(startNo))
                    {
                        strSql.AppendFormat(" and big_cls>'{0}' ", EscapeSql(startNo));
                    }
                    strSql.Append(" order by big_cls ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            // Last big_cls of the page, the keyset bound for the next query.
                            startNo = SIString.TryStr(dr["big_cls"]);
                        }
                    }
                    if (dtResult == null || dtResult.Rows.Count < downCount)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 礼券类型
        /// <summary>
        /// 下载礼券可购买商品类别信息
        /// </summary>
        public void DownLoadSysGiftItemCls(ref long rowCount, ref decimal second)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            rowCount = 0;
            second = 0;
            //每个字段的对应列
            List<String> cols = new List<string>();
            cols.Add("flow_id");
            cols.Add("Item_clsno");
            DataTable dtResult = null;
            StringBuilder strSql = null;
            StringBuilder strInsertPos = new StringBuilder();
            strInsertPos.Append("insert or ignore into t_sys_gift_item_cls(flow_id,Item_clsno) ");
            strInsertPos.Append("values(@flow_id,@Item_clsno) ");

            SQLiteTransaction _sqliteTrans = _sqliteHelper.BeginSQLTrans();
            try
            {
                // Empties the local table through the overload with a null parameter array, inside
                // the transaction.
                _sqliteHelper.ExecuteSql("delete from t_sys_gift_item_cls ", null, _sqliteTrans);
                string startNo = string.Empty;
                while (true)
                {
                    strSql = new StringBuilder();
                    // Keyset paging on flow_id: each pass asks for rows after the last flow_id
                    // stored.
                    strSql.AppendFormat("select top {0} * from t_sys_gift_item_cls where 1=1 ", downCount);
                    if (!string.IsNullOrEmpty(startNo))
                    {
                        strSql.AppendFormat(" and flow_id>'{0}' ", EscapeSql(startNo));
                    }
                    strSql.Append(" order by flow_id ");
                    dtResult = DBHelper.GetData(strSql.ToString());
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {
                        rowCount += dtResult.Rows.Count;
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            SQLiteParameter[] param = this.GetSqliteParam(dr, cols);
                            _sqliteHelper.ExecuteSql(strInsertPos.ToString(), param, _sqliteTrans);
                            // The flow_id of the last row becomes the bound of the next query.
                            startNo = SIString.TryStr(dr["flow_id"]);
                        }
                    }
                    if (dtResult == null || dtResult.Rows.Count < downCount)
                    {
                        break;
                    }
                    else
                    {
                        if (dtResult != null)
                        {
                            dtResult.Dispose();
                        }
                        if (strSql != null)
                        {
                            strSql = null;
                        }
                    }
                }
                _sqliteTrans.Commit();
            }
            catch (Exception ex)
            {
                _sqliteTrans.Rollback();
                throw ex;
            }
            finally
            {
                if (_sqliteTrans != null)
                {
                    _sqliteTrans = null;
                }
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                if (strSql != null)
                {
                    strSql = null;
                }
                if (strInsertPos != null)
                {
                    strInsertPos = null;
                }
            }
            sw.Stop();
            second = (decimal)sw.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region POS机、机构对应的断点管理
        /// <summary>
        /// 获取最小的行号
        /// </summary>
        /// <param name="posId"></param>
        /// <returns></returns>
        private long GetMinFlowID(string posId, string tableName)
        {
            // tableName is always one of the literal table names passed by the download methods of
            // this class. ifnull maps a NULL bk_flag to 0, so a stored row without a value starts
            // from the beginning of the log.
            string sql = string.Format("select ifnull(bk_flag,0) from t_sys_cm_breakpoint where pos_id='{0}' and com_table='{1}' ", EscapeSql(posId), tableName);
            // Read from the local SQLite database, not the server, so each POS keeps its own
            // position per table.
            long id = SIString.TryLong(_sqliteHelper.GetSingle(sql));
            return id;
        }
        /// <summary>
        /// 更新断点
        /// </summary>
        /// <param name="posId"></param>
        /// <param name="tableName"></param>
        /// <param name="maxFlowId"></param>
        private void UpdateBreakPoint(string posId, string tableName, long maxFlowId)
        {
            // Probes for an existing row for this POS and table. It selects the constant 1 when
            // one exists.
            string str_Sql = string.Format("select 1 from t_sys_cm_breakpoint where pos_Id='{0}' and com_table='{1}' ", EscapeSql(posId), tableName);
            object exists = _sqliteHelper.GetSingle(str_Sql);
            string strBk = string.Empty;
            // When the probe result converts to 0 through SIString.TryInt, a new row is inserted.
            // Otherwise the existing row's bk_flag is overwritten, so each POS and table keeps one
            // position.
            if (SIString.TryInt(exists) == 0)
            {
                strBk = string.Format("insert into t_sys_cm_breakpoint (pos_Id,com_table,bk_flag) values ('{0}','{1}',{2})", EscapeSql(posId), tableName, maxFlowId);
            }
            else
            {
                strBk = string.Format("update t_sys_cm_breakpoint set bk_flag={2} where pos_Id='{0}' and com_table='{1}' ", EscapeSql(posId), tableName, maxFlowId);
            }
            // Runs without the download transaction, so it commits on its own. If it fails after
            // the download committed, the next call replays the same changes, which the
            // delete-then-reinsert steps can repeat without duplicating rows.
            _sqliteHelper.ExecuteSql(strBk);
        }
        #endregion

        #region 获取SQLITE参数
        /// <summary>
        /// 获取SQLITE参数
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="lstParam"></param>
        /// <returns></returns>
        private SQLiteParameter[] GetSqliteParam(DataRow dr, List<string> lstParam)
        {
            List<SQLiteParameter> tempParam = new List<SQLiteParameter>();
            foreach (string s in lstParam)
            {
                // One parameter per column name, valued from the row. A DBNull value is written as
                // NULL, and a name missing from the row makes the DataRow indexer throw, which
                // rolls back the caller's transaction.
                tempParam.Add(new SQLiteParameter(string.Format("@{0}", s), dr[s]));
            }
            return tempParam.ToArray();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so a value can sit inside a quoted SQL literal. Example:
            // a'b becomes a''b. A null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
        /// <summary>
        /// 获取下载列表
        /// </summary>
        /// <returns></returns>
        public List<DownloadParm> GetDownloadParam()
        {
            // Returns 26 entries in the order shown, each pairing a Chinese label with the table
            // name it describes. A new table needs a matching download method as well as an entry
            // here.
            return new List<DownloadParm>
            { 
                new DownloadParm("商品信息", "t_bd_item_info"),
                new DownloadParm("多包装单位", "t_bd_item_much_unit"),
                new DownloadParm("机构价格信息", "t_pc_branch_price"),
                new DownloadParm("类别信息", "t_bd_item_cls"),
                new DownloadParm("品牌信息", "t_bd_item_brand"),
                new DownloadParm("商品组合信息", "t_bd_item_combsplit"),
                new DownloadParm("付款信息", "t_bd_payment_info"),
                new DownloadParm("会员信息", "t_rm_vip_info"),
                new DownloadParm("营业员信息", "t_rm_saleman"),
                new DownloadParm("操作员信息", "t_sys_operator"),
                new DownloadParm("会员积分规则信息1", "t_rm_vip_set"),
                new DownloadParm("会员积分规则信息2", "t_rm_vip_reference"),
                new DownloadParm("会员类别信息", "t_rm_vip_type"),
                new DownloadParm("会员积分折扣信息", "t_rm_vip_discount"),
                new DownloadParm("系统信息", "t_sys_system"),
                new DownloadParm("预设商品", "t_sys_plukey"),
                new DownloadParm("快捷键", "t_rm_function"),
                new DownloadParm("促销规则信息", "t_rm_plan_rule"),
                new DownloadParm("促销主表信息", "t_rm_plan_master"),
                new DownloadParm("促销明细信息", "t_rm_plan_detail"),
                new DownloadParm("基础代码信息", "t_bd_base_code"),
                new DownloadParm("商品附加条码信息", "t_bd_item_barcode"),
                new DownloadParm("混售商品信息", "t_bd_item_element"),
                new DownloadParm("分店信息", "t_bd_branch_info"),
                new DownloadParm("销售类别信息", "t_rm_salecls_info"),
                new DownloadParm("礼券可购买商品类别表", "t_sys_gift_item_cls")
            };
        }

        /// <summary>
        /// 检查付款方式是否完整下载，不完整时询问是否重新下载
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        public void CheckAndRedownload(string branchNo, string posId)
        {
            // The same count query text is sent to the remote database and to local SQLite, since
            // both accept count(1).
            string sql = "select count(1) as mycount from t_bd_payment_info";
            int posCount = SIString.TryInt(DBHelper.GetSingle(sql));
            int posCount2 = SIString.TryInt(_sqliteHelper.GetSingle(sql));
            // The dialog appears only when the two counts differ, because && skips ShowYesNo when
            // they match. Any answer other than Yes leaves the local table as it is.
            if (posCount != posCount2 && EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("t_bd_payment_info数据未完全下载，是否重新下载？") == DialogResult.Yes)
            {
                bool isAll = true;
                long rowCount = 0; decimal second = 0;
                // Forces a full reload of payment methods. The row count and time it reports are
                // not passed back to the caller.
                DownLoadPayment(branchNo, posId, isAll, ref rowCount, ref second);
            }
        }    
    }
}
