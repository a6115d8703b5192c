/*
 * Copies reference data from a server database, queried through DBHelper in T-SQL syntax, into a
 * local SQLite database reached through one SqliteHelper. Each DownLoad method rewrites or patches
 * one local table inside one SQLite transaction and reports rows fetched and elapsed seconds
 * through its ref arguments. Tables with a server-side *_breakpoint change log can sync
 * incrementally: GetMinFlowID reads this POS's last applied com_no from local t_sys_cm_breakpoint,
 * logged changes above it are applied, and UpdateBreakPoint stores the new high mark after commit.
 * GetSqliteParam turns fetched rows into named insert parameters, and SqlEscape doubles quotes in
 * values spliced into SQL.
 */
using DownloadParm = EVMETOR.FOOD.Transfer.DownloadParm;
using EVMETOR.Renbenor.BLL;
using SqliteHelper = EVMETOR.FOOD.DalHelper.SqliteHelper;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using System.Collections.Generic;
using EVMETOR.Renbenor.DAL;
using System.Data;
using System.Text;
using System.Data.SQLite;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    /// <summary>
    /// Besides the shared local helper, the class keeps no state between calls. Every download
    /// method builds its own queries, parameter list and transaction, so the methods can be called
    /// one after another in any order on the same instance.
    /// </summary>
    public class DownloadBll
    {
        /// <summary>
        /// Page size for the paged remote queries. A full-download loop asks for top 2000 rows per
        /// pass and stops once a page comes back shorter. An incremental loop takes at most 2000
        /// distinct changed keys per pass.
        /// </summary>
        private const int downCount = 2000;//一次下载数据条数
        /// <summary>
        /// Divisor that turns Stopwatch milliseconds into seconds. It is decimal, so a long divided
        /// by it keeps the fraction: 2350 ms / 1000 gives 2.35 rather than 2.
        /// </summary>
        private static readonly decimal timeLevel = 1000;//转换时间单位
        /// <summary>
        /// Only access point to the local SQLite database. BeginSQLTrans on it opens the
        /// transaction that each download hands to every write, and the breakpoint helpers also
        /// read and write through it.
        /// </summary>
        private SqliteHelper _sqliteHelper = new SqliteHelper();
        /// <summary>
        /// Must receive a working connection string and path before any other call, because every
        /// local read, write and transaction in this class goes through the helper configured here.
        /// </summary>
        public DownloadBll(string strLocalConn,string strLocalDbPath)
        {
            this._sqliteHelper.ConnectString = strLocalConn;
            this._sqliteHelper.LocalDbPath = strLocalDbPath;
        }

        #region 通用信息下载
        /// <summary>
        /// 商品类型信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadItemCls(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs t_bd_item_cls in one of two ways. A full reload clears the local table and
            // pages the remote one by item_clsno. An incremental run applies the entries logged in
            // t_bd_item_cls_breakpoint since this POS's breakpoint. Either way the method then
            // stores the breakpoint and the elapsed time.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            // Both ref results are reset before any work. If an exception escapes, rowCount holds
            // the rows counted up to the failure and second stays 0, because the time is computed
            // only at the end.
            rowCount = 0;
            second = 0;

            // Table name used as the com_table key in t_sys_cm_breakpoint. GetMinFlowID and
            // UpdateBreakPoint look up and store this table's breakpoint under it.
            string strTableName = "t_bd_item_cls";//表明

            // High mark of the server change log, read below. It is the upper bound of the
            // incremental range and the value stored as the new breakpoint when the method ends.
            long maxComNo = 0;//断点记录总最大com_no
            // Lower bound of the incremental range, taken from the stored breakpoint. It stays 0
            // on a forced full reload, which never reads it.
            long minComNo = 0;//断点记录总最小com_no

            // Column names in the order GetSqliteParam turns them into @name parameters. Each name
            // must be a column of the fetched rows and must match a placeholder in the insert
            // statement below.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("item_clsno");
            lstParam.Add("item_clsname");
            lstParam.Add("item_flag");
            lstParam.Add("cls_parent");
            lstParam.Add("display_flag");
            lstParam.Add("return_rate");
            lstParam.Add("comp_rate");
            lstParam.Add("trans_flag");
            lstParam.Add("item_type");


            // Declared outside the try so the finally block can dispose the last page that was
            // fetched, whichever path ran.
            DataTable tableData = null;
            StringBuilder sbSql = null;

            StringBuilder sbInsertSql = new StringBuilder();
            // insert or ignore skips a row that would break a local constraint, such as a repeated
            // key, instead of raising an error that would roll back the whole download.
            sbInsertSql.Append("insert or ignore into t_bd_item_cls(item_clsno,item_clsname,item_flag,cls_parent,display_flag,return_rate,comp_rate,trans_flag,item_type) ");
            sbInsertSql.Append("values(@item_clsno,@item_clsname,@item_flag,@cls_parent,@display_flag,@return_rate,@comp_rate,@trans_flag,@item_type)");

            //获取断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_bd_item_cls_breakpoint ");
            // Read before the local transaction opens. Log entries written on the server after
            // this point fall above the stored mark, so the next incremental run picks them up.
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            // An incremental request can still turn into a full reload, either when too many keys
            // changed or when the local table is empty. A full request skips these checks.
            if (!isAll)
            {
                //查找最小断点，判断增量断点数据是否超过1万条
                //1更新方式大于1万条 2更新方式小于1万条 3 t_bd_item_cls表记录条数等于0
                minComNo = GetMinFlowID(posId, strTableName);
                // Counts distinct item_clsno keys with log entries in (minComNo, maxComNo]. For
                // example, 12 log rows that touch 3 categories give 3, far below the limit.
                long tmpCount = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_bd_item_cls_breakpoint where com_no>{0} and com_no<={1} group by item_clsno) A ", minComNo, maxComNo)));

                // More than 10000 changed keys (1000 * 10) switches to a full reload instead of
                // deleting and re-inserting that many keys one page at a time.
                if (tmpCount > 1000 * 10)
                {
                    isAll = true;
                }
                else
                {
                    // Checked only when the change count is within the limit. An empty local copy,
                    // as on a first run, cannot be patched, so it forces a full reload even for a
                    // small change range.
                    int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_bd_item_cls"));
                    isAll = tempdbCount > 0 ? isAll : true;
                }

            }
            #endregion

            // Every local write of either path joins this transaction. The breakpoint update after
            // the try block does not.
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    // Holds the item_clsno of the last row inserted and serves as the page cursor.
                    // While it is empty, the first query has no lower bound.
                    string lastModifyDate = string.Empty;
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_bd_item_cls ", null, trans);
                    // Keyset paging: each pass asks for the next 2000 rows above the cursor. With
                    // 4500 remote rows the passes return 2000, 2000 and 500, and the short third
                    // page ends the loop.
                    while (true)
                    {
                        sbSql = new StringBuilder();
                        sbSql.AppendFormat("select top {0} * from t_bd_item_cls where 1=1 ", downCount);
                        if (!string.IsNullOrEmpty(lastModifyDate))
                        {
                            // The cursor is escaped and quoted before it is spliced in. The same
                            // column drives the order by appended next, so the cursor and the page
                            // order agree.
                            sbSql.AppendFormat(" and item_clsno>'{0}' ", SqlEscape(lastModifyDate));
                        }
                        sbSql.Append("order by item_clsno ");
                        // DBHelper runs this on the server database. The local table was already
                        // cleared inside the transaction, so nothing is visible locally until
                        // commit.
                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            // Counts rows fetched, not rows stored: a row that insert or ignore
                            // skips still adds to rowCount.
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {

                                var sqlparams = GetSqliteParam(row, lstParam);
                                this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                // Overwritten on every row. Rows arrive ordered by item_clsno, so
                                // after the loop it holds the largest key of the page.
                                lastModifyDate = SIString.TryStr(row["item_clsno"]);
                            }
                        }

                        // A full page of 2000 means more rows may follow. If the table holds
                        // exactly 4000 rows, the third query returns 0 rows and the loop ends
                        // here.
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            // Releases the page before the next pass replaces the reference. Any
                            // page still held when the loop ends is disposed in finally.
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                else
                {
                    // Runs until the cursor reaches the high mark, or until a page with fewer than
                    // 2000 keys shows that no more changed keys remain.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        // The log can hold several rows for one key. Subquery B keeps the latest
                        // com_no per key, and joining A back on that com_no recovers that entry's
                        // change_type.
                        sbSql.Append("select A.com_no,A.change_type,A.item_clsno as tempNo,c.* from t_bd_item_cls_breakpoint A inner join ");
                        sbSql.AppendFormat(" (select top {2} max(com_no) as com_no,item_clsno from t_bd_item_cls_breakpoint where com_no>{0} and com_no<={1} group by item_clsno order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, downCount);
                        // The left join keeps a logged key even when the remote row no longer
                        // exists. In that case the c.* columns come back null, while tempNo still
                        // carries the key.
                        sbSql.Append(" left join t_bd_item_cls c on B.item_clsno=c.item_clsno ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            // Adds one per changed key, whether that key is later re-inserted or
                            // only removed.
                            rowCount += tableData.Rows.Count;

                            StringBuilder sbData = new StringBuilder();
                            // The leading NULL keeps the IN list from being empty, so the delete
                            // statement stays valid SQL. It matches no local row.
                            sbData.AppendFormat("NULL");
                            // Appends every logged key, trimmed and escaped, after the leading
                            // NULL. For example, keys A1 and B2 give NULL,'A1','B2'.
                            foreach (DataRow row in tableData.Rows)
                            {
                                sbData.AppendFormat(",'{0}'", SqlEscape(SIString.TryStr(row["tempNo"]).Trim()));
                            }

                            // Every changed key is deleted locally first. The insert loop below
                            // then replaces updated rows and leaves removed ones out. trim on the
                            // column side matches local keys that differ only by surrounding
                            // spaces.
                            string delSql = string.Format("delete from t_bd_item_cls where 1=1 and trim(item_clsno) in ({0}) ", sbData.ToString());
                            _sqliteHelper.ExecuteSql(delSql, null, trans);

                            //更新记录写到本地
                            foreach (DataRow row in tableData.Rows)
                            {
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                }
                                // Moves the cursor to this row's com_no. The next pass's subquery
                                // then asks only for log entries above it.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        // Fewer than 2000 keys means the range is used up. A full page loops again
                        // with the advanced minComNo.
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }

                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // Commit happens only after every page of the chosen path has been written. A
                // failure anywhere before it leaves the local table as it was before the call.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Rollback also undoes the initial delete, so the POS keeps its previous rows. The
                // exception then leaves the method before UpdateBreakPoint, so the stored
                // breakpoint stays unchanged.
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                // Disposes whichever page was current when the method left the try block,
                // including the last short page that ended a loop with break.
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Runs after commit, outside the transaction, and stores maxComNo for this POS and
            // table. If this write fails, the next incremental run replays the same range, and
            // delete-then-insert gives the same local result.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            // ElapsedMilliseconds divided by 1000 gives seconds, so 1500 ms is reported as 1.5.
            // The time covers the remote count queries as well as the copying.
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 品牌信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadItemBrand(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Same full-or-incremental sync as the category download, applied to t_bd_item_brand.
            // The key is item_brandno and the change log is t_bd_item_brand_breakpoint.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            string strTableName = "t_bd_item_brand";//表明

            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // Eight columns. Each is bound by name to the matching @ placeholder in the insert
            // below.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("item_brandno");
            lstParam.Add("item_brandname");
            lstParam.Add("item_flag");
            lstParam.Add("brand_parent");
            lstParam.Add("display_flag");
            lstParam.Add("return_rate");
            lstParam.Add("comp_rate");
            lstParam.Add("trans_flag");


            DataTable tableData = null;
            StringBuilder sbSql = null;

            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_bd_item_brand(item_brandno,item_brandname,item_flag,brand_parent,display_flag,return_rate,comp_rate,trans_flag) ");
            sbInsertSql.Append("values(@item_brandno,@item_brandname,@item_flag,@brand_parent,@display_flag,@return_rate,@comp_rate,@trans_flag)");

            //获取断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_bd_item_brand_breakpoint ");
            // isnull on the server turns an empty log into 0. With no logged changes maxComNo is
            // then 0, and the incremental loop below does not run at all.
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            if (!isAll)
            {
                //查找最小断点，判断增量断点数据是否超过1万条
                minComNo = GetMinFlowID(posId, strTableName);
                // As for the other tables, an empty local table or a change count above 10000
                // forces a full reload.
                long tmpCount = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_bd_item_brand_breakpoint where com_no>{0} and com_no<={1} group by item_brandno) A ", minComNo, maxComNo)));

                if (tmpCount > 1000 * 10)
                {
                    isAll = true;
                }
                else
                {
                    // The count comes from the local SQLite copy. Zero local brands forces a full
                    // reload even when only a few keys changed.
                    int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_bd_item_brand"));
                    isAll = tempdbCount > 0 ? isAll : true;
                }
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    string lastModifyDate = string.Empty;
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_bd_item_brand ", null, trans);
                    // Pages through brands by item_brandno. An empty remote table returns no rows
                    // on the first pass and leaves the local table empty after commit.
                    while (true)
                    {
                        sbSql = new StringBuilder();
                        sbSql.AppendFormat("select top {0} * from t_bd_item_brand where 1=1 ", downCount);
                        if (!string.IsNullOrEmpty(lastModifyDate))
                        {
                            // Only rows above the last inserted brand number are asked for, so no
                            // row is fetched twice across passes.
                            sbSql.AppendFormat(" and item_brandno>'{0}' ", SqlEscape(lastModifyDate));
                        }
                        sbSql.Append("order by item_brandno ");
                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {

                                var sqlparams = GetSqliteParam(row, lstParam);
                                this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                // Becomes the cursor for the next page.
                                lastModifyDate = SIString.TryStr(row["item_brandno"]);
                            }
                        }

                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                else
                {
                    // Each pass consumes up to 2000 distinct changed brands between the cursor and
                    // the high mark.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        // tempNo takes the key from the log row, so it is set even when the
                        // left-joined brand row is missing.
                        sbSql.Append("select A.com_no,A.change_type,A.item_brandno as tempNo,c.* from t_bd_item_brand_breakpoint A inner join ");
                        sbSql.AppendFormat(" (select top {2} max(com_no) as com_no,item_brandno from t_bd_item_brand_breakpoint where com_no>{0} and com_no<={1} group by item_brandno order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, downCount);
                        sbSql.Append(" left join t_bd_item_brand c on B.item_brandno=c.item_brandno ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;

                            StringBuilder sbData = new StringBuilder();
                            // The list starts with the literal '0' ahead of the real keys. For
                            // example, brands B1 and B2 give '0','B1','B2'.
                            sbData.AppendFormat("'0'");
                            foreach (DataRow row in tableData.Rows)
                            {
                                sbData.AppendFormat(",'{0}'", SqlEscape(SIString.TryStr(row["tempNo"]).Trim()));
                            }

                            string delSql = string.Format("delete from t_bd_item_brand where 1=1 and trim(item_brandno) in ({0}) ", sbData.ToString());
                            _sqliteHelper.ExecuteSql(delSql, null, trans);

                            //更新记录写到本地
                            foreach (DataRow row in tableData.Rows)
                            {
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                                }
                                // Advances the cursor to the log position of the row just handled.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }

                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // The brand table changes become visible locally only here, all at once.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Undoes every delete and insert of this call. The exception then reaches the
                // caller, and the breakpoint is not written.
                trans.Rollback();
                throw ex;

            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Stores the high mark read at the start, also after a full reload that ran because
            // the local table was empty or the change range was too large.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            // Elapsed seconds, including the remote high-mark and count queries.
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 商品信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadItemInfo(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs t_bd_item_info. Both remote queries list their columns so promote_flag can be
            // derived from sale_type, and both load paths keep only items whose status is '0' or
            // '1'.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            string strTableName = "t_bd_item_info";//表明

            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // 35 columns. promote_flag is not a remote column but the alias that both select
            // statements compute, so any query feeding GetSqliteParam here must produce it.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("item_no");
            lstParam.Add("item_subno");
            lstParam.Add("item_name");
            lstParam.Add("item_subname");
            lstParam.Add("item_clsno");
            lstParam.Add("item_brand");
            lstParam.Add("unit_no");
            lstParam.Add("combine_sta");
            lstParam.Add("status");
            lstParam.Add("en_dis");
            lstParam.Add("en_gift");
            lstParam.Add("change_price");
            lstParam.Add("sup_rate");
            lstParam.Add("item_rem");
            lstParam.Add("vip_price");
            lstParam.Add("vip_price2");
            lstParam.Add("vip_price3");
            lstParam.Add("vip_price4");
            lstParam.Add("vip_price5");
            lstParam.Add("sale_min_price");
            lstParam.Add("vip_ralvibex_flag");
            lstParam.Add("vip_ralvibex_num");
            lstParam.Add("sale_flag");
            lstParam.Add("measure_flag");
            lstParam.Add("promote_flag");
            lstParam.Add("sale_price");
            lstParam.Add("price");
            lstParam.Add("dpfm_type");
            lstParam.Add("return_rate");
            lstParam.Add("item_size");
            lstParam.Add("print_1");
            lstParam.Add("print_2");
            lstParam.Add("print_3");
            lstParam.Add("print_4");
            lstParam.Add("label_print");




            DataTable tableData = null;
            StringBuilder sbSql = null;

            StringBuilder sbInsertSql = new StringBuilder();
            // The insert's column order differs from lstParam, with promote_flag near the end.
            // That does not matter, because the parameters bind by @name and not by position.
            sbInsertSql.Append("insert or ignore into t_bd_item_info(item_no,item_subno,item_name,item_subname,item_clsno,item_brand,unit_no,combine_sta,status,en_dis,en_gift,change_price,sup_rate,item_rem,");
            sbInsertSql.Append("vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_min_price,vip_ralvibex_flag,vip_ralvibex_num,sale_flag,measure_flag,sale_price,price,dpfm_type,return_rate,item_size,print_1,print_2,print_3,print_4,promote_flag,label_print) ");
            sbInsertSql.Append("values(@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@unit_no,@combine_sta,@status,@en_dis,@en_gift,@change_price,@sup_rate,@item_rem,@vip_price,@vip_price2,");
            sbInsertSql.Append("@vip_price3,@vip_price4,@vip_price5,@sale_min_price,@vip_ralvibex_flag,@vip_ralvibex_num,@sale_flag,@measure_flag,@sale_price,@price,@dpfm_type,@return_rate,@item_size,@print_1,@print_2,@print_3,@print_4,@promote_flag,@label_print) ");

            //获取最大断点记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_bd_item_info_breakpoint ");
            // Upper bound of the item change range for this run.
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            if (!isAll)
            {
                //查找最小断点，判断增量断点数据是否超过1万条
                //1更新方式大于1万条 2更新方式小于1万条 3 t_bd_item_info表记录条数等于0
                minComNo = GetMinFlowID(posId, strTableName);
                // Counts distinct item_no keys changed since this POS's breakpoint. More than
                // 10000 of them forces a full reload of the item table.
                long tmpCount = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_bd_item_info_breakpoint where com_no>{0} and com_no<={1} group by item_no) A ", minComNo, maxComNo)));

                if (tmpCount > 1000 * 10)
                {
                    isAll = true;
                }
                else
                {
                    // An empty local item table forces the full path.
                    int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_bd_item_info"));
                    isAll = tempdbCount > 0 ? isAll : true;
                }
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    string lastModifyDate = string.Empty;
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_bd_item_info ", null, trans);
                    // Pages through items by item_no in steps of 2000. Items with other status
                    // values are never fetched on this path.
                    while (true)
                    {
                        sbSql = new StringBuilder();
                        // The CASE maps sale_type '1' to promote_flag Y and any other value,
                        // including null, to N. The where clause keeps only items with status '0'
                        // or '1'.
                        sbSql.AppendFormat(@"select top {0} item_no,
                                                            item_subno,
                                                            item_name,
                                                            item_subname,
                                                            item_clsno,
                                                            item_brand,
                                                            unit_no,
                                                            combine_sta,
                                                            status,
                                                            en_dis,
                                                            en_gift,
                                                            change_price,
                                                            sup_rate,
                                                            item_rem,
                                                            vip_price,
                                                            vip_price2,
                                                            vip_price3,
                                                            vip_price4,
                                                            vip_price5,
                                                            sale_min_price,
                                                            vip_ralvibex_flag,
                                                            vip_ralvibex_num,
                                                            sale_flag,
                                                            measure_flag,
                                                            (CASE WHEN sale_type ='1' THEN 'Y'ELSE 'N' END) AS promote_flag ,--是否促销
                                                            sale_price,
                                                            price,
                                                            dpfm_type,
                                                            return_rate,
                                                            item_size,
                                                            print_1,
                                                            print_2,
                                                            print_3,
                                                            print_4,label_print from t_bd_item_info where (status ='0' or status='1') and  1=1 ", downCount);
                        if (!string.IsNullOrEmpty(lastModifyDate))
                        {
                            // Appended after the status filter. Together with the order by below,
                            // it makes each page start after the last item already inserted.
                            sbSql.AppendFormat(" and item_no>'{0}' ", SqlEscape(lastModifyDate));
                        }
                        sbSql.Append("order by item_no ");
                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {

                                var sqlparams = GetSqliteParam(row, lstParam);
                                this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                // Cursor for the next page of items.
                                lastModifyDate = SIString.TryStr(row["item_no"]);
                            }
                        }

                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                else
                {
                    // Applies up to 2000 changed items per pass until the cursor reaches the high
                    // mark.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        // Same column list as the full query, prefixed with c., plus com_no,
                        // change_type and tempNo from the log. For an item with no remote row, the
                        // c columns are null.
                        sbSql.Append(@"select A.com_no,A.change_type,A.item_no as tempNo,
                                                                                c.item_no,
                                                                                c.item_subno,
                                                                                c.item_name,
                                                                                c.item_subname,
                                                                                c.item_clsno,
                                                                                c.item_brand,
                                                                                c.unit_no,
                                                                                c.combine_sta,
                                                                                c.status,
                                                                                c.en_dis,
                                                                                c.en_gift,
                                                                                c.change_price,
                                                                                c.sup_rate,
                                                                                c.item_rem,
                                                                                c.vip_price,
                                                                                c.vip_price2,
                                                                                c.vip_price3,
                                                                                c.vip_price4,
                                                                                c.vip_price5,
                                                                                c.sale_min_price,
                                                                                c.vip_ralvibex_flag,
                                                                                c.vip_ralvibex_num,
                                                                                c.sale_flag,
                                                                                c.measure_flag,
                                                                                (CASE WHEN c.sale_type ='1' THEN 'Y'ELSE 'N' END) AS promote_flag ,--是否促销
                                                                                c.sale_price,
                                                                                c.price,
                                                                                c.dpfm_type,
                                                                                c.return_rate,
                                                                                c.item_size,
                                                                                c.print_1,
                                                                                c.print_2,
                                                                                c.print_3,
                                                                                c.print_4 ,c.label_print
                                                                                from t_bd_item_info_breakpoint A inner join ");
                        // Keeps the latest log entry per item_no, oldest first, up to 2000 items
                        // per pass.
                        sbSql.AppendFormat(" (select top {2} max(com_no) as com_no,item_no from t_bd_item_info_breakpoint where com_no>{0} and com_no<={1} group by item_no order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, downCount);
                        sbSql.Append(" left join t_bd_item_info c on B.item_no=c.item_no ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;

                            StringBuilder sbData = new StringBuilder();
                            sbData.AppendFormat("'0'");
                            foreach (DataRow row in tableData.Rows)
                            {
                                sbData.AppendFormat(",'{0}'", SqlEscape(SIString.TryStr(row["tempNo"]).Trim()));
                            }

                            // Removes every changed item locally, before only the still-valid ones
                            // are inserted again.
                            string delSql = string.Format("delete from t_bd_item_info where 1=1 and trim(item_no) in ({0}) ", sbData.ToString());
                            _sqliteHelper.ExecuteSql(delSql, null, trans);

                            //更新记录写到本地
                            foreach (DataRow row in tableData.Rows)
                            {
                                string changeType = SIString.TryStr(row["change_type"]);
                                // status comes from the joined remote row. An item whose current
                                // status is not '0' or '1' is deleted and not re-inserted, which
                                // matches the filter of the full query.
                                string itemStatus = SIString.TryStr(row["status"]).Trim();
                                if (changeType.Equals("I") && (itemStatus == "0" || itemStatus == "1"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                }
                                // Cursor moves past this item's log position whether or not the
                                // item was re-inserted.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }

                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // All item changes of this call become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;

            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Breakpoint write, separate from the committed item data.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 套餐商品信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadCombItem(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs t_bd_item_combsplit, keyed by the pair comb_item_no and item_no. There is no
            // change-count limit: only an empty local table forces a full reload, and that reload
            // reads the whole remote table in one unpaged query.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            string strTableName = "t_bd_item_combsplit";//表明

            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // Four columns, with item_qty and relation_px alongside the two key columns.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("comb_item_no");
            lstParam.Add("item_no");
            lstParam.Add("item_qty");
            lstParam.Add("relation_px");

            DataTable tableData = null;
            StringBuilder sbSql = null;

            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_bd_item_combsplit (comb_item_no,item_no,item_qty,relation_px) ");
            sbInsertSql.Append("values (@comb_item_no,@item_no,@item_qty,@relation_px)");

            //获取断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_bd_item_combsplit_breakpoint ");
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            // Only the empty-table test decides here. Any number of logged changes is applied
            // incrementally in pages of 2000.
            if (!isAll)
            {
                //查找最小断点，本地t_bd_item_combsplit表记录条数等于0时全部下载
                minComNo = GetMinFlowID(posId, strTableName);
                int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_bd_item_combsplit"));
                isAll = tempdbCount > 0 ? isAll : true;
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_bd_item_combsplit ", null, trans);
                    sbSql = new StringBuilder();
                    // Unpaged: the whole remote table arrives in one DataTable, so rowCount equals
                    // its row count and no cursor is needed.
                    sbSql.Append("select * from t_bd_item_combsplit ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
              && (tableData.Rows.Count > 0))
                    {
                        // Counts every fetched combination row, including any that insert or
                        // ignore skips.
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                        }
                    }

                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }
                else
                {
                    // Incremental passes over the combination log, up to 2000 changed pairs each.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        // tempNo1 and tempNo2 carry the two halves of the logged key from the log
                        // row, so both are set even when the joined row is missing.
                        sbSql.Append("select A.com_no,A.change_type,A.comb_item_no as tempNo1,A.item_no as tempNo2,c.* from t_bd_item_combsplit_breakpoint A inner join ");
                        // Grouping on both columns keeps one latest log entry per (comb_item_no,
                        // item_no) pair.
                        sbSql.AppendFormat(" (select top {2} max(com_no) as com_no,comb_item_no,item_no from t_bd_item_combsplit_breakpoint where com_no>{0} and com_no<={1} group by comb_item_no,item_no order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, downCount);
                        // The join must match both key columns; matching item_no alone would
                        // attach rows of other combinations.
                        sbSql.Append(" left join t_bd_item_combsplit c on B.item_no=c.item_no and B.comb_item_no=c.comb_item_no ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;

                            // With a two-column key, each pair is deleted by its own statement and
                            // re-inserted right away when its change is I, instead of one IN-list
                            // delete per page.
                            foreach (DataRow row in tableData.Rows)
                            {
                                // Argument order: tempNo2, the item_no, fills {0} and tempNo1, the
                                // comb_item_no, fills {1}, matching the where clause.
                                string delSql = string.Format("delete from t_bd_item_combsplit where trim(item_no)='{0}' and trim(comb_item_no)='{1}' ", SqlEscape(SIString.TryStr(row["tempNo2"]).Trim()), SqlEscape(SIString.TryStr(row["tempNo1"]).Trim()));
                                _sqliteHelper.ExecuteSql(delSql, null, trans);
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                }
                                // Cursor advances per handled pair.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }

                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // Single commit for the delete and every insert of either path.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Restores the local combination table to its state before the call.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }
                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Stores the high mark. After a full reload this marks the whole log up to maxComNo as
            // applied for this POS.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 机构商品价格信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadBranchPrice(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs prices for one branch from t_pc_branch_price. Every remote query here filters
            // on branch_no = branchNo, so only that branch's rows reach the local table.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            string strTableName = "t_pc_branch_price";//表明

            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // branch_no is stored in each local row together with the prices.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("branch_no");
            lstParam.Add("item_no");
            lstParam.Add("sale_price");
            lstParam.Add("base_price");
            lstParam.Add("vip_price");
            lstParam.Add("vip_price2");
            lstParam.Add("vip_price3");
            lstParam.Add("vip_price4");
            lstParam.Add("vip_price5");
            lstParam.Add("sale_flag");
            lstParam.Add("price");

            DataTable tableData = null;
            StringBuilder sbSql = null;

            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_pc_branch_price(branch_no,item_no,sale_price,base_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag,price) ");
            sbInsertSql.Append("values(@branch_no,@item_no,@sale_price,@base_price,@vip_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@sale_flag,@price)");


            //获取商品价格断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_pc_branch_price_breakpoint ");
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            if (!isAll)
            {
                //查找最小断点，判断增量断点数据是否超过1万条
                //1更新方式大于1万条 2更新方式小于1万条 3 t_pc_branch_price表记录条数等于0
                minComNo = GetMinFlowID(posId, strTableName);
                // Counts distinct (item_no, branch_no) pairs logged for this branch only. Changes
                // for other branches neither count toward the 10000 limit nor get downloaded.
                long tmpCount = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_pc_branch_price_breakpoint where com_no>{0} and com_no<={1} and branch_no='{2}' group by item_no,branch_no) A ", minComNo, maxComNo, SqlEscape(branchNo))));

                if (tmpCount > 1000 * 10)
                {
                    isAll = true;
                }
                else
                {
                    // An empty local price table forces the full path.
                    int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_pc_branch_price"));
                    isAll = tempdbCount > 0 ? isAll : true;
                }
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    string lastModifyDate = string.Empty;
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_pc_branch_price ", null, trans);
                    while (true)
                    {
                        sbSql = new StringBuilder();
                        // With branch_no fixed by the filter, item_no alone orders the rows and
                        // serves as the page cursor.
                        sbSql.AppendFormat("select top {0} * from t_pc_branch_price where 1=1 and branch_no='{1}' ", downCount, SqlEscape(branchNo));
                        if (!string.IsNullOrEmpty(lastModifyDate))
                        {
                            // Next page starts after the last item_no inserted.
                            sbSql.AppendFormat(" and item_no>'{0}' ", SqlEscape(lastModifyDate));
                        }
                        sbSql.Append("order by item_no ");
                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {

                                var sqlparams = GetSqliteParam(row, lstParam);
                                this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                // Cursor value for the next price page.
                                lastModifyDate = SIString.TryStr(row["item_no"]);
                            }
                        }

                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                else
                {
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        // tempNo1 is the logged item_no and tempNo2 the logged branch_no. Only
                        // tempNo1 is used for the delete below.
                        sbSql.Append("select A.com_no,A.change_type,A.item_no as tempNo1,A.branch_no as tempNo2,c.* from t_pc_branch_price_breakpoint A inner join ");
                        // Argument order: {0} and {1} bound the range, {2} is the escaped branch
                        // and {3} the page size.
                        sbSql.AppendFormat(" (select top {3} max(com_no) as com_no,item_no,branch_no from t_pc_branch_price_breakpoint where com_no>{0} and com_no<={1} and branch_no='{2}' group by item_no,branch_no order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, SqlEscape(branchNo), downCount);
                        // The join matches item and branch, so c holds this branch's current price
                        // row or nulls.
                        sbSql.Append(" left join t_pc_branch_price c on B.item_no=c.item_no and B.branch_no=c.branch_no ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;

                            StringBuilder sbData = new StringBuilder();
                            sbData.AppendFormat("'0'");
                            foreach (DataRow row in tableData.Rows)
                            {
                                sbData.AppendFormat(",'{0}'", SqlEscape(SIString.TryStr(row["tempNo1"]).Trim()));
                            }

                            // Deletes by trimmed item_no, with no branch condition. The rows this
                            // method inserts all carry the requested branch.
                            string delSql = string.Format("delete from t_pc_branch_price where 1=1 and trim(item_no) in ({0}) ", sbData.ToString());
                            _sqliteHelper.ExecuteSql(delSql, null, trans);

                            //更新记录写到本地
                            foreach (DataRow row in tableData.Rows)
                            {
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                }
                                // Cursor advances to this price change's log position.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }

                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // Price changes become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;

            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Breakpoint for t_pc_branch_price is kept per POS, not per branch.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 付款方式信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadPayment(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs t_bd_payment_info, keyed by pay_way plus pay_flag, built like the combination
            // download: an unpaged full reload, per-row deletes on the incremental path, and no
            // change-count limit.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            string strTableName = "t_bd_payment_info";//表明

            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // Eight columns, each bound by name in the insert below.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("pay_way");
            lstParam.Add("pay_flag");
            lstParam.Add("pay_name");
            lstParam.Add("rate");
            lstParam.Add("default_amt");
            lstParam.Add("ralvibex_flag");
            lstParam.Add("jf_flag");
            lstParam.Add("pay_memo");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,ralvibex_flag,jf_flag,pay_memo) ");
            sbInsertSql.Append(" values(@pay_way,@pay_flag,@pay_name,@rate,@default_amt,@ralvibex_flag,@jf_flag,@pay_memo) ");


            //获取断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_bd_payment_info_breakpoint ");
            // High mark of the payment change log.
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            if (!isAll)
            {
                //查找最小断点，本地t_bd_payment_info表记录条数等于0时全部下载
                minComNo = GetMinFlowID(posId, strTableName);
                // Only an empty local payment table forces a full reload here.
                int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_bd_payment_info"));
                isAll = tempdbCount > 0 ? isAll : true;
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_bd_payment_info ", null, trans);
                    sbSql = new StringBuilder();
                    // Whole remote payment table in one query, with no paging.
                    sbSql.Append("select * from t_bd_payment_info ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
              && (tableData.Rows.Count > 0))
                    {
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                        }
                    }

                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }
                else
                {
                    // Incremental passes of up to 2000 changed payment keys each.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        // tempNo1 is pay_way and tempNo2 is pay_flag, both taken from the log row.
                        sbSql.Append("select A.com_no,A.change_type,A.pay_way as tempNo1,A.pay_flag as tempNo2,c.* from t_bd_payment_info_breakpoint A inner join ");
                        // Groups on the two-column key, keeping the latest entry per pair.
                        sbSql.AppendFormat(" (select top {2} max(com_no) as com_no,pay_way,pay_flag from t_bd_payment_info_breakpoint where com_no>{0} and com_no<={1} group by pay_way,pay_flag order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, downCount);
                        sbSql.Append(" left join t_bd_payment_info c on B.pay_way=c.pay_way and B.pay_flag=c.pay_flag ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {
                                // Each changed pair is deleted on its own, matching trimmed
                                // pay_way and pay_flag. For example, a logged pay_way 'A ' with
                                // pay_flag '0' matches a local row stored as 'A', '0'.
                                string delSql = string.Format("delete from t_bd_payment_info where trim(pay_way)='{0}' and trim(pay_flag)='{1}' ", SqlEscape(SIString.TryStr(row["tempNo1"]).Trim()), SqlEscape(SIString.TryStr(row["tempNo2"]).Trim()));
                                _sqliteHelper.ExecuteSql(delSql, null, trans);
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                }
                                // Cursor for the next payment pass.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }

                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // Payment changes become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;

            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Stores the payment breakpoint after commit.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 会员基本信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadVipInfo(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs member cards in t_rm_vip_info, keyed by card_id, in the same
            // full-or-incremental pattern. The full query has no branch filter.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            string strTableName = "t_rm_vip_info";//表明

            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // 34 columns. The full query selects *, so every one of them must be a column of the
            // remote table.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("card_id");
            lstParam.Add("card_no");
            lstParam.Add("card_type");
            lstParam.Add("vip_name");
            lstParam.Add("vip_sex");
            lstParam.Add("vip_add");
            lstParam.Add("vip_zip");
            lstParam.Add("vip_tel");
            lstParam.Add("vip_email");
            lstParam.Add("vip_tax");
            lstParam.Add("card_status");
            lstParam.Add("vip_start_date");
            lstParam.Add("vip_end_date");
            lstParam.Add("use_num");
            lstParam.Add("birthday");
            lstParam.Add("social_id");
            lstParam.Add("save_amt");
            lstParam.Add("residual_amt");
            lstParam.Add("consum_amt");
            lstParam.Add("consum_count");
            lstParam.Add("mobile");
            lstParam.Add("now_ralvibex_num");
            lstParam.Add("ralvibex_num");
            lstParam.Add("dec_num");
            lstParam.Add("pass");
            lstParam.Add("memo");
            lstParam.Add("father_card");
            lstParam.Add("item_amt");
            lstParam.Add("branch_no");
            lstParam.Add("sav_start_date");
            lstParam.Add("sav_end_date");
            lstParam.Add("source_card_id");
            lstParam.Add("vip_rem");
            lstParam.Add("bth_flag");

            DataTable tableData = null;
            StringBuilder sbSql = null;

            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_vip_info(card_id,card_no,card_type,vip_name,vip_sex,vip_add,vip_zip,vip_tel,vip_email,vip_tax,card_status,vip_start_date,vip_end_date,use_num,birthday,social_id,");
            sbInsertSql.Append("save_amt,residual_amt,consum_amt,consum_count,mobile,now_ralvibex_num,ralvibex_num,dec_num,pass,memo,father_card,item_amt,branch_no,sav_start_date,sav_end_date,source_card_id,vip_rem,bth_flag) ");
            sbInsertSql.Append(" values(@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_add,@vip_zip,@vip_tel,@vip_email,@vip_tax,@card_status,@vip_start_date,@vip_end_date,@use_num,@birthday,@social_id,");
            sbInsertSql.Append("@save_amt,@residual_amt,@consum_amt,@consum_count,@mobile,@now_ralvibex_num,@ralvibex_num,@dec_num,@pass,@memo,@father_card,@item_amt,@branch_no,@sav_start_date,@sav_end_date,@source_card_id,@vip_rem,@bth_flag)");


            //获取断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_rm_vip_info_breakpoint ");
            // High mark of the member change log.
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            if (!isAll)
            {
                //查找最小断点，判断增量断点数据是否超过1万条
                //1更新方式大于1万条 2更新方式小于1万条 3 t_rm_vip_info表记录条数等于0
                minComNo = GetMinFlowID(posId, strTableName);
                // Counts distinct card_id keys changed since this POS's breakpoint.
                long tmpCount = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_rm_vip_info_breakpoint where com_no>{0} and com_no<={1} group by card_id) A ", minComNo, maxComNo)));

                if (tmpCount > 1000 * 10)
                {
                    isAll = true;
                }
                else
                {
                    // An empty local card table forces a full reload.
                    int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_rm_vip_info"));
                    isAll = tempdbCount > 0 ? isAll : true;
                }
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    string lastModifyDate = string.Empty;
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_rm_vip_info ", null, trans);
                    while (true)
                    {
                        sbSql = new StringBuilder();
                        // No branch filter: every card in the remote table is copied, whatever its
                        // branch_no.
                        sbSql.AppendFormat("select top {0} * from t_rm_vip_info where 1=1 ", downCount);
                        if (!string.IsNullOrEmpty(lastModifyDate))
                        {
                            // Cursor on card_id for the next page.
                            sbSql.AppendFormat(" and card_id>'{0}' ", SqlEscape(lastModifyDate));
                        }
                        sbSql.Append("order by card_id ");
                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {

                                var sqlparams = GetSqliteParam(row, lstParam);
                                this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                // Largest card_id of the page once the loop finishes, because rows
                                // come ordered by card_id.
                                lastModifyDate = SIString.TryStr(row["card_id"]);
                            }
                        }

                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                else
                {
                    // Applies member changes in passes of up to 2000 cards.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append("select A.com_no,A.change_type,A.card_id as tempNo,c.* from t_rm_vip_info_breakpoint A inner join ");
                        // Latest log entry per card_id, oldest first.
                        sbSql.AppendFormat(" (select top {2} max(com_no) as com_no,card_id from t_rm_vip_info_breakpoint where com_no>{0} and com_no<={1} group by card_id order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, downCount);
                        sbSql.Append(" left join t_rm_vip_info c on B.card_id=c.card_id ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;

                            StringBuilder sbData = new StringBuilder();
                            sbData.AppendFormat("'0'");
                            foreach (DataRow row in tableData.Rows)
                            {
                                sbData.AppendFormat(",'{0}'", SqlEscape(SIString.TryStr(row["tempNo"]).Trim()));
                            }

                            // Deletes all changed cards in the page before re-inserting those
                            // marked I.
                            string delSql = string.Format("delete from t_rm_vip_info where 1=1 and trim(card_id) in ({0}) ", sbData.ToString());
                            _sqliteHelper.ExecuteSql(delSql, null, trans);

                            //更新记录写到本地
                            foreach (DataRow row in tableData.Rows)
                            {
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                }
                                // Cursor advances per handled card.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // All card changes become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Member breakpoint stored after the data commit.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;

        }


        /// <summary>
        /// 营业员信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadSaleMan(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs t_rm_saleman, keyed by sale_id. It keeps rows whose branch_no is this branch
            // or 'ALL', plus any row with sale_id '9999'. The count, full and incremental queries
            // all use that same condition.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;
            string strTableName = "t_rm_saleman";//表明
            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // Eight columns, including branch_no.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("branch_no");
            lstParam.Add("sale_id");
            lstParam.Add("sale_name");
            lstParam.Add("sale_status");
            lstParam.Add("memo");
            lstParam.Add("return_rate");
            lstParam.Add("sale_duty");
            lstParam.Add("sale_duty_rate");

            DataTable tableData = null;
            StringBuilder sbSql = null;

            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_saleman(branch_no,sale_id,sale_name,sale_status,memo,return_rate,sale_duty,sale_duty_rate) ");
            sbInsertSql.Append(" values(@branch_no,@sale_id,@sale_name,@sale_status,@memo,@return_rate,@sale_duty,@sale_duty_rate) ");


            //获取断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_rm_saleman_breakpoint ");
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            if (!isAll)
            {
                //查找最小断点，判断增量断点数据是否超过1万条
                //1更新方式大于1万条 2更新方式小于1万条 3 t_rm_saleman表记录条数等于0
                minComNo = GetMinFlowID(posId, strTableName);
                // The count applies the same branch condition, so only changes relevant to this
                // branch count toward the 10000 limit.
                long tmpCount = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_rm_saleman_breakpoint where com_no>{0} and com_no<={1} and (branch_no='{2}' or branch_no='ALL' or sale_id='9999') group by sale_id) A ", minComNo, maxComNo, SqlEscape(branchNo))));

                if (tmpCount > 1000 * 10)
                {
                    isAll = true;
                }
                else
                {
                    // An empty local salesperson table forces a full reload.
                    int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_rm_saleman"));
                    isAll = tempdbCount > 0 ? isAll : true;
                }
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    string lastModifyDate = string.Empty;
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_rm_saleman ", null, trans);
                    while (true)
                    {
                        sbSql = new StringBuilder();
                        // Branch condition of the full path, identical to the one in the
                        // change-log queries.
                        sbSql.AppendFormat("select top {0} * from t_rm_saleman where 1=1 and (branch_no='{1}' or branch_no='ALL' or sale_id='9999') ", downCount, SqlEscape(branchNo));
                        if (!string.IsNullOrEmpty(lastModifyDate))
                        {
                            // Cursor on sale_id for the next page.
                            sbSql.AppendFormat(" and sale_id>'{0}' ", SqlEscape(lastModifyDate));
                        }
                        sbSql.Append("order by sale_id ");
                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {

                                var sqlparams = GetSqliteParam(row, lstParam);
                                this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                // Last sale_id of the page becomes the cursor.
                                lastModifyDate = SIString.TryStr(row["sale_id"]);
                            }
                        }

                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                else
                {
                    // Incremental passes over this branch's salesperson changes.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append("select A.com_no,A.change_type,A.sale_id as tempNo,c.* from t_rm_saleman_breakpoint A inner join ");
                        // Argument order: {2} is the escaped branch and {3} the page size.
                        sbSql.AppendFormat(" (select top {3} max(com_no) as com_no,sale_id from t_rm_saleman_breakpoint where com_no>{0} and com_no<={1} and (branch_no='{2}' or branch_no='ALL' or sale_id='9999') group by sale_id order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, SqlEscape(branchNo), downCount);
                        sbSql.Append(" left join t_rm_saleman c on B.sale_id=c.sale_id ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;

                            StringBuilder sbData = new StringBuilder();
                            sbData.AppendFormat("'0'");
                            foreach (DataRow row in tableData.Rows)
                            {
                                sbData.AppendFormat(",'{0}'", SqlEscape(SIString.TryStr(row["tempNo"]).Trim()));
                            }

                            // Deletes by trimmed sale_id, the same key the log is grouped on.
                            string delSql = string.Format("delete from t_rm_saleman where 1=1 and trim(sale_id) in ({0}) ", sbData.ToString());
                            _sqliteHelper.ExecuteSql(delSql, null, trans);

                            //更新记录写到本地
                            foreach (DataRow row in tableData.Rows)
                            {
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                }
                                // Cursor advances per handled salesperson.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }

                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // Salesperson changes become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Stores the salesperson breakpoint.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 操作员信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadOperator(string branchNo, string storeNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs t_sys_operator. The extra storeNo parameter widens the branch filter:
            // operators of branchNo, storeNo or 'ALL', and oper_id '1001', are kept.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;
            string strTableName = "t_sys_operator";//表明
            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // 15 columns, including oper_pw and confirm_pw, which are copied exactly as fetched.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("oper_id");
            lstParam.Add("oper_name");
            lstParam.Add("oper_pw");
            lstParam.Add("oper_status");
            lstParam.Add("oper_type");
            lstParam.Add("last_time");
            lstParam.Add("output_rate");
            lstParam.Add("branch_no");
            lstParam.Add("data_grant");
            lstParam.Add("confirm_pw");
            lstParam.Add("cash_grant");
            lstParam.Add("limit_discount");
            lstParam.Add("save_discount");
            lstParam.Add("contral_center");
            lstParam.Add("price_grant");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_sys_operator(oper_id,oper_name,oper_pw,oper_status,oper_type,last_time,output_rate,branch_no,data_grant,confirm_pw,cash_grant,limit_discount,save_discount,contral_center,price_grant) ");
            sbInsertSql.Append("values(@oper_id,@oper_name,@oper_pw,@oper_status,@oper_type,@last_time,@output_rate,@branch_no,@data_grant,@confirm_pw,@cash_grant,@limit_discount,@save_discount,@contral_center,@price_grant) ");

            //获取断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_sys_operator_breakpoint ");
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            if (!isAll)
            {
                //查找最小断点，判断增量断点数据是否超过1万条
                //1更新方式大于1万条 2更新方式小于1万条 3 t_sys_operator表记录条数等于0
                minComNo = GetMinFlowID(posId, strTableName);
                // {2} is the escaped branchNo and {3} the escaped storeNo.
                long tmpCount = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_sys_operator_breakpoint where com_no>{0} and com_no<={1} and (branch_no='ALL' or branch_no='{2}' or branch_no='{3}' or oper_id='1001') group by oper_id) A ", minComNo, maxComNo, SqlEscape(branchNo), SqlEscape(storeNo))));

                if (tmpCount > 1000 * 10)
                {
                    isAll = true;
                }
                else
                {
                    // An empty local operator table forces a full reload.
                    int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_sys_operator"));
                    isAll = tempdbCount > 0 ? isAll : true;
                }
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    string lastModifyDate = string.Empty;
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_sys_operator ", null, trans);
                    while (true)
                    {
                        sbSql = new StringBuilder();
                        // The full query also accepts branch_no '全部', besides the values used by
                        // the change-log queries.
                        sbSql.AppendFormat("select top {0} * from t_sys_operator where 1=1 and (branch_no='全部' or branch_no='ALL' or branch_no='{1}' or branch_no='{2}' or oper_id='1001') ", downCount, SqlEscape(branchNo), SqlEscape(storeNo));
                        if (!string.IsNullOrEmpty(lastModifyDate))
                        {
                            // Cursor on oper_id for the next page.
                            sbSql.AppendFormat(" and oper_id>'{0}' ", SqlEscape(lastModifyDate));
                        }
                        sbSql.Append("order by oper_id ");
                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {

                                var sqlparams = GetSqliteParam(row, lstParam);
                                this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                // Last oper_id of the page becomes the cursor.
                                lastModifyDate = SIString.TryStr(row["oper_id"]);
                            }
                        }

                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                else
                {
                    // Incremental passes over operator changes for this branch and store.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append("select A.com_no,A.change_type,A.oper_id as tempNo,c.* from t_sys_operator_breakpoint A inner join ");
                        // {4} is the page size here, because the branch and store take {2} and
                        // {3}.
                        sbSql.AppendFormat(" (select top {4} max(com_no) as com_no,oper_id from t_sys_operator_breakpoint where com_no>{0} and com_no<={1} and (branch_no='ALL' or branch_no='{2}' or branch_no='{3}' or oper_id='1001') group by oper_id order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, SqlEscape(branchNo), SqlEscape(storeNo), downCount);
                        sbSql.Append(" left join t_sys_operator c on B.oper_id=c.oper_id ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;

                            StringBuilder sbData = new StringBuilder();
                            sbData.AppendFormat("'0'");
                            foreach (DataRow row in tableData.Rows)
                            {
                                sbData.AppendFormat(",'{0}'", SqlEscape(SIString.TryStr(row["tempNo"]).Trim()));
                            }

                            // Deletes changed operators by trimmed oper_id, before the current
                            // ones are inserted again.
                            string delSql = string.Format("delete from t_sys_operator where 1=1 and trim(oper_id) in ({0}) ", sbData.ToString());
                            _sqliteHelper.ExecuteSql(delSql, null, trans);

                            //更新记录写到本地
                            foreach (DataRow row in tableData.Rows)
                            {
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                }
                                // Cursor advances per handled operator.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // Operator changes become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Stores the operator breakpoint.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 会员存款优惠设置
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadVipSet(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Refreshes t_rm_vip_set in full on every call. One transaction deletes the local rows
            // and inserts every row of a single unpaged remote query. No breakpoint is read or
            // written.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            // Eight columns, each matched by name to the insert's placeholders.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("vip_type");
            lstParam.Add("jf_type");
            lstParam.Add("vip_item_cls");
            lstParam.Add("low_amt");
            lstParam.Add("high_amt");
            lstParam.Add("vip_amt");
            lstParam.Add("vip_num");
            lstParam.Add("memo");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_vip_set(vip_type,jf_type,vip_item_cls,low_amt,high_amt,vip_amt,vip_num,memo) ");
            sbInsertSql.Append("values(@vip_type,@jf_type,@vip_item_cls,@low_amt,@high_amt,@vip_amt,@vip_num,@memo)");

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_vip_set ", null, trans);
                sbSql = new StringBuilder();
                // Whole remote table in one query.
                sbSql.Append("select * from t_rm_vip_set ");
                tableData = DBHelper.GetData(sbSql.ToString());
                if ((tableData != null)
                && (tableData.Rows.Count > 0))
                {
                    // Number of setting rows fetched, which is also what the caller receives.
                    rowCount += tableData.Rows.Count;
                    foreach (DataRow row in tableData.Rows)
                    {

                        var sqlparams = GetSqliteParam(row, lstParam);
                        this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                    }
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }
                #endregion
                // The delete and all inserts commit together, so the POS never sees a half-filled
                // settings table.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Restores the previous settings rows on any failure.
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            // Elapsed seconds of this refresh.
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 会员积分参考参数信息
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadVipRef(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_vip_reference with the same shape as the vip_set download:
            // clear, fetch everything in one query, insert, commit.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("vip_type");
            lstParam.Add("sys_var_id");
            lstParam.Add("sys_var_name");
            lstParam.Add("sys_var_value");
            lstParam.Add("memo");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            // A remote row that repeats a local key is skipped by insert or ignore, but still
            // counts in rowCount.
            sbInsertSql.Append("insert or ignore into t_rm_vip_reference(vip_type,sys_var_id,sys_var_name,sys_var_value,memo) ");
            sbInsertSql.Append("values(@vip_type,@sys_var_id,@sys_var_name,@sys_var_value,@memo) ");

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_vip_reference ", null, trans);
                sbSql = new StringBuilder();
                // Unpaged select of all reference rows.
                sbSql.Append("select * from t_rm_vip_reference ");
                tableData = DBHelper.GetData(sbSql.ToString());
                if ((tableData != null)
                && (tableData.Rows.Count > 0))
                {
                    rowCount += tableData.Rows.Count;
                    foreach (DataRow row in tableData.Rows)
                    {

                        var sqlparams = GetSqliteParam(row, lstParam);
                        this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                    }
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }
                #endregion
                // Reference rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 会员类型信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadVipType(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_vip_type, paged by type_id, with no breakpoint and no
            // incremental path.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            // 18 columns, each bound by name.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("type_id");
            lstParam.Add("type_name");
            lstParam.Add("sale_way");
            lstParam.Add("discount");
            lstParam.Add("oper_id");
            lstParam.Add("oper_date");
            lstParam.Add("ralvibex_flag");
            lstParam.Add("ralvibex_amt");
            lstParam.Add("sale_amt");
            lstParam.Add("limit_times");
            lstParam.Add("card_type");
            lstParam.Add("ic_type");
            lstParam.Add("saving_flag");
            lstParam.Add("memo");
            lstParam.Add("price_type");
            lstParam.Add("item_flag");
            lstParam.Add("update_ralvibex");
            lstParam.Add("update_amt");
            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_vip_type(type_id,type_name,sale_way,discount,oper_id,oper_date,ralvibex_flag,ralvibex_amt,sale_amt,limit_times,card_type,ic_type,saving_flag,memo,price_type,item_flag,update_ralvibex,update_amt)");
            sbInsertSql.Append("values(@type_id,@type_name,@sale_way,@discount,@oper_id,@oper_date,@ralvibex_flag,@ralvibex_amt,@sale_amt,@limit_times,@card_type,@ic_type,@saving_flag,@memo,@price_type,@item_flag,@update_ralvibex,@update_amt)");
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                string lastModifyDate = string.Empty;
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_vip_type ", null, trans);
                // With 150 member types, the first page returns 150 rows, fewer than 2000, and the
                // loop ends after one query.
                while (true)
                {
                    sbSql = new StringBuilder();
                    sbSql.AppendFormat("select top {0} * from t_rm_vip_type where 1=1 ", downCount);
                    if (!string.IsNullOrEmpty(lastModifyDate))
                    {
                        // Cursor on type_id for the next page.
                        sbSql.AppendFormat(" and type_id>'{0}' ", SqlEscape(lastModifyDate));
                    }
                    sbSql.Append("order by type_id ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
                    && (tableData.Rows.Count > 0))
                    {
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                            // Last type_id of the page becomes the cursor.
                            lastModifyDate = SIString.TryStr(row["type_id"]);
                        }
                    }

                    if ((tableData == null)
                    || (tableData.Rows.Count < downCount))
                    {
                        break;
                    }
                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }
                #endregion
                // Member types become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 会员积分折扣下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadVipDiscount(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_vip_discount from one unpaged query.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("vip_type");
            lstParam.Add("ralvibex_num");
            lstParam.Add("ralvibex_disc");
            lstParam.Add("memo");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            // Four columns, matched by name.
            sbInsertSql.Append("insert or ignore into t_rm_vip_discount(vip_type,ralvibex_num,ralvibex_disc,memo) ");
            sbInsertSql.Append("values(@vip_type,@ralvibex_num,@ralvibex_disc,@memo)");
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_vip_discount ", null, trans);
                sbSql = new StringBuilder();
                sbSql.Append("select * from t_rm_vip_discount ");
                tableData = DBHelper.GetData(sbSql.ToString());
                if ((tableData != null)
                && (tableData.Rows.Count > 0))
                {
                    rowCount += tableData.Rows.Count;
                    foreach (DataRow row in tableData.Rows)
                    {

                        var sqlparams = GetSqliteParam(row, lstParam);
                        this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                    }
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }
                #endregion
                // Discount rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }

        /// <summary>
        /// 系统参数信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadSystem(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_sys_system, paged by sys_var_id. It keeps rows whose branch_no is
            // '000', the branch number, or the POS id.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();

            rowCount = 0;
            second = 0;

            // Ten columns, including branch_no and oper_id.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("sys_var_id");
            lstParam.Add("sys_var_name");
            lstParam.Add("sys_var_value");
            lstParam.Add("is_changed");
            lstParam.Add("sys_var_desc");
            lstParam.Add("sys_ver_flag");
            lstParam.Add("sys_inited");
            lstParam.Add("memo");
            lstParam.Add("branch_no");
            lstParam.Add("oper_id");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_sys_system(sys_var_id,sys_var_name,sys_var_value,is_changed,sys_var_desc,sys_ver_flag,sys_inited,memo,branch_no,oper_id) ");
            sbInsertSql.Append("values(@sys_var_id,@sys_var_name,@sys_var_value,@is_changed,@sys_var_desc,@sys_ver_flag,@sys_inited,@memo,@branch_no,@oper_id)");

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                string lastModifyDate = string.Empty;
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_sys_system ", null, trans);
                while (true)
                {
                    sbSql = new StringBuilder();
                    // posId is also compared with branch_no here, so rows stored under this POS's
                    // id come along with the branch's rows.
                    sbSql.AppendFormat("select top {0} * from t_sys_system where 1=1 and (branch_no = '000' or branch_no = '{1}'  or branch_no = '{2}') ", downCount, SqlEscape(branchNo), SqlEscape(posId));
                    if (!string.IsNullOrEmpty(lastModifyDate))
                    {
                        // Cursor on sys_var_id for the next page.
                        sbSql.AppendFormat(" and sys_var_id>'{0}' ", SqlEscape(lastModifyDate));
                    }
                    sbSql.Append("order by sys_var_id ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
                    && (tableData.Rows.Count > 0))
                    {
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                            // Last sys_var_id of the page becomes the cursor.
                            lastModifyDate = SIString.TryStr(row["sys_var_id"]);
                        }
                    }

                    if ((tableData == null)
                    || (tableData.Rows.Count < downCount))
                    {
                        break;
                    }
                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }

                #endregion
                // System settings become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;

        }

        /// <summary>
        /// 基础数据下载
        /// </summary>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadBaseCode(ref long rowCount, ref decimal second)
        {
            // Full refresh of t_bd_base_code with no branch filter and no breakpoint. Its
            // signature takes only the two ref results.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("type_no");
            lstParam.Add("code_id");
            lstParam.Add("code_name");
            lstParam.Add("english_name");
            lstParam.Add("code_type");
            lstParam.Add("memo");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_bd_base_code(type_no,code_id,code_name,english_name,code_type,memo) ");
            // The local insert trims type_no and code_id with SQLite's trim(), so these keys are
            // stored without surrounding spaces while the other columns are stored as fetched.
            sbInsertSql.Append("values(trim(@type_no),trim(@code_id),@code_name,@english_name,@code_type,@memo)");
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载


                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_bd_base_code ", null, trans);
                while (true)
                {

                    sbSql = new StringBuilder();
                    // Unpaged select of the whole remote base-code table.
                    sbSql.Append("select * from t_bd_base_code ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
                    && (tableData.Rows.Count > 0))
                    {
                        // Rows fetched in the single pass.
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                        }
                    }

                    // The query is not paged and returns the whole table, so one pass is enough.
                    if ((tableData == null)
                    || (tableData.Rows.Count >= 0))
                    {
                        break;
                    }
                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }

                #endregion
                // Base codes become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;

        }


        /// <summary>
        /// 畅销商品
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadPluKey(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_sys_plukey for one branch, paged by item_no.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("item_no");
            lstParam.Add("plu_key");
            lstParam.Add("memo");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            // Only item_no, plu_key and memo are written. The branch_no used to filter the remote
            // rows is not written locally.
            sbInsertSql.Append("insert or ignore into t_sys_plukey(item_no,plu_key,memo) ");
            sbInsertSql.Append("values(@item_no,@plu_key,@memo)");
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                string lastModifyDate = string.Empty;
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_sys_plukey ", null, trans);
                while (true)
                {
                    sbSql = new StringBuilder();
                    // Argument order differs from most methods here: {1} is the page size and {0}
                    // the escaped branch.
                    sbSql.AppendFormat("select top {1} * from t_sys_plukey where 1=1 and branch_no='{0}' ", SqlEscape(branchNo), downCount);
                    if (!string.IsNullOrEmpty(lastModifyDate))
                    {
                        // Cursor on item_no for the next page.
                        sbSql.AppendFormat(" and item_no>'{0}' ", SqlEscape(lastModifyDate));
                    }
                    sbSql.Append(" order by item_no ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
                    && (tableData.Rows.Count > 0))
                    {
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                            // Last item_no of the page becomes the cursor.
                            lastModifyDate = SIString.TryStr(row["item_no"]);
                        }
                    }

                    if ((tableData == null)
                    || (tableData.Rows.Count < downCount))
                    {
                        break;
                    }
                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }
                #endregion
                // Key rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 快捷键下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadFunction(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_function from one unpaged query with no branch filter. Each row
            // keeps its own branch_no column.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            // Seven columns, including branch_no and pos_key.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("func_id");
            lstParam.Add("branch_no");
            lstParam.Add("func_name");
            lstParam.Add("func_udname");
            lstParam.Add("pos_key");
            lstParam.Add("flag");
            lstParam.Add("type");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_function(func_id,branch_no,func_name,func_udname,pos_key,flag,type)");
            sbInsertSql.Append("values(@func_id,@branch_no,@func_name,@func_udname,@pos_key,@flag,@type)");
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_function ", null, trans);
                sbSql = new StringBuilder();
                // Every remote row, whatever its branch.
                sbSql.Append("select * from t_rm_function ");
                tableData = DBHelper.GetData(sbSql.ToString());
                if ((tableData != null)
                && (tableData.Rows.Count > 0))
                {
                    rowCount += tableData.Rows.Count;
                    foreach (DataRow row in tableData.Rows)
                    {

                        var sqlparams = GetSqliteParam(row, lstParam);
                        this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                    }
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }
                #endregion
                // Function rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }

        /// <summary>
        /// 特价单下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadSpecPrice(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_spec_price. It copies only this branch's entries whose
            // start_date to end_date range contains the server's time when the query runs.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            // 30 columns, each matched by name to the insert's placeholders.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("flow_no");
            lstParam.Add("item_no");
            lstParam.Add("branch_no");
            lstParam.Add("special_type");
            lstParam.Add("sheet_no");
            lstParam.Add("pro_des");
            lstParam.Add("sort_no");
            lstParam.Add("old_price");
            lstParam.Add("spe_price");
            lstParam.Add("discount");
            lstParam.Add("sale_qty");
            lstParam.Add("limited_qty");
            lstParam.Add("sold_qty");
            lstParam.Add("start_date");
            lstParam.Add("end_date");
            lstParam.Add("begin_time");
            lstParam.Add("end_time");
            lstParam.Add("week");
            lstParam.Add("dec_rate");
            lstParam.Add("reach_val");
            lstParam.Add("add_val");
            lstParam.Add("gift_item");
            lstParam.Add("gift_qty");
            lstParam.Add("modify_date");
            lstParam.Add("com_flag");
            lstParam.Add("gift_price");
            lstParam.Add("reach_vip");
            lstParam.Add("vip_type");
            lstParam.Add("cls_flag");
            lstParam.Add("cls_list");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_spec_price(flow_no,item_no,branch_no,special_type,sheet_no,pro_des,sort_no,old_price,spe_price,discount,sale_qty,limited_qty,");
            sbInsertSql.Append("sold_qty,start_date,end_date,begin_time,end_time,week,dec_rate,reach_val,add_val,gift_item,gift_qty,modify_date,");
            sbInsertSql.Append("com_flag,gift_price,reach_vip,vip_type,cls_flag,cls_list)");
            sbInsertSql.Append("values(@flow_no,@item_no,@branch_no,@special_type,@sheet_no,@pro_des,@sort_no,@old_price,@spe_price,");
            sbInsertSql.Append("@discount,@sale_qty,@limited_qty,@sold_qty,@start_date,@end_date,@begin_time,@end_time,@week,@dec_rate,");
            sbInsertSql.Append("@reach_val,@add_val,@gift_item,@gift_qty,@modify_date,@com_flag,@gift_price,@reach_vip,@vip_type,@cls_flag,@cls_list)");

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_spec_price ", null, trans);
                sbSql = new StringBuilder();
                // The {0} placeholder stays in the builder and is filled by string.Format on the
                // next line. Any literal brace added to this text would need doubling.
                sbSql.Append("SELECT * FROM t_rm_spec_price WHERE branch_no='{0}' AND GETDATE() BETWEEN start_date AND end_date ");
                // BETWEEN is inclusive and uses the server clock through GETDATE(). Entries that
                // expire later stay on the POS until the next download.
                tableData = DBHelper.GetData(string.Format(sbSql.ToString(), SqlEscape(branchNo)));
                if ((tableData != null)
                && (tableData.Rows.Count > 0))
                {
                    // Number of current entries for this branch.
                    rowCount += tableData.Rows.Count;
                    foreach (DataRow row in tableData.Rows)
                    {

                        var sqlparams = GetSqliteParam(row, lstParam);
                        this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                    }
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }
                #endregion
                // Special-price rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }

        /// <summary>
        /// 促销规则头信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadPlanRule(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_plan_rule from one unpaged query. Every rule is copied, with no
            // branch or approval filter.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();

            rowCount = 0;
            second = 0;

            // Six columns, each matched by name.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("rule_no");
            lstParam.Add("range_flag");
            lstParam.Add("rule_describe");
            lstParam.Add("rule_condition");
            lstParam.Add("rule_result");
            lstParam.Add("plu_flag");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) ");
            sbInsertSql.Append("values(@rule_no,@range_flag,@rule_describe,@rule_condition,@rule_result,@plu_flag)");
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_plan_rule ", null, trans);
                sbSql = new StringBuilder();
                // Whole remote rule table.
                sbSql.Append("select * from t_rm_plan_rule ");
                tableData = DBHelper.GetData(sbSql.ToString());
                if ((tableData != null)
                && (tableData.Rows.Count > 0))
                {
                    rowCount += tableData.Rows.Count;
                    foreach (DataRow row in tableData.Rows)
                    {

                        var sqlparams = GetSqliteParam(row, lstParam);
                        this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                    }
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }
                #endregion
                // Rule rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 促销规则信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadPlanMaster(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_plan_master, paged by plan_no. It keeps approved plans
            // (approve_flag '1') that end after the server's current time and are linked to this
            // branch in t_rm_plan_branch.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();

            rowCount = 0;
            second = 0;

            // 14 columns, each matched by name.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("plan_no");
            lstParam.Add("plan_name");
            lstParam.Add("plan_memo");
            lstParam.Add("begin_date");
            lstParam.Add("end_date");
            lstParam.Add("week");
            lstParam.Add("vip_type");
            lstParam.Add("approve_flag");
            lstParam.Add("rule_no");
            lstParam.Add("range_flag");
            lstParam.Add("confirm_date");
            lstParam.Add("multiple_flag");
            lstParam.Add("amt");
            lstParam.Add("ex_amt");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,approve_flag,rule_no,range_flag,confirm_date,multiple_flag,amt,ex_amt) ");
            sbInsertSql.Append("values(@plan_no,@plan_name,@plan_memo,@begin_date,@end_date,@week,@vip_type,@approve_flag,@rule_no,@range_flag,@confirm_date,@multiple_flag,@amt,@ex_amt)");

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                string lastModifyDate = string.Empty;
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_plan_master ", null, trans);
                while (true)
                {
                    sbSql = new StringBuilder();
                    sbSql.AppendFormat("select top {0} * from t_rm_plan_master where 1=1 ", downCount);
                    // The exists test keeps a plan once even when it has several branch rows, so
                    // the same plan is not returned twice within a page.
                    sbSql.AppendFormat(" and approve_flag = '1' and end_date > getdate() and exists(select branch_no from t_rm_plan_branch where t_rm_plan_branch.plan_no = t_rm_plan_master.plan_no and t_rm_plan_branch.branch_no='{0}') ", SqlEscape(branchNo));
                    if (!string.IsNullOrEmpty(lastModifyDate))
                    {
                        // Cursor on plan_no for the next page.
                        sbSql.AppendFormat(" and plan_no>'{0}' ", SqlEscape(lastModifyDate));
                    }
                    sbSql.Append(" order by plan_no ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
                    && (tableData.Rows.Count > 0))
                    {
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                            // Last plan_no of the page becomes the cursor.
                            lastModifyDate = SIString.TryStr(row["plan_no"]);
                        }
                    }

                    if ((tableData == null)
                    || (tableData.Rows.Count < downCount))
                    {
                        break;
                    }
                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }
                #endregion
                // Plan headers become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 促销规则明细
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadPlanDetail(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_plan_detail for the plans the master download selects. Each
            // pass fetches all detail rows of up to 2000 of those plans.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();

            rowCount = 0;
            second = 0;

            // Four columns, with plan_no and row_id first.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("plan_no");
            lstParam.Add("row_id");
            lstParam.Add("rule_para");
            lstParam.Add("rule_val");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) ");
            sbInsertSql.Append("values(@plan_no,@row_id,@rule_para,@rule_val)");
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                string lastModifyDate = string.Empty;
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_plan_detail ", null, trans);
                while (true)
                {
                    sbSql = new StringBuilder();
                    // The outer query returns every detail row of the chosen plans, so one pass
                    // can return far more than 2000 rows: 2000 plans with 5 rows each give 10000.
                    sbSql.Append("select * from t_rm_plan_detail where plan_no in ");
                    // The subquery picks plan numbers with the same filters as DownLoadPlanMaster,
                    // ordered by plan_no, up to 2000 per pass.
                    sbSql.AppendFormat(" (SELECT top {0} plan_no FROM t_rm_plan_master where approve_flag = '1' and end_date> getdate() ", downCount);
                    sbSql.AppendFormat(" and exists(select 1 from t_rm_plan_branch where t_rm_plan_branch.plan_no = t_rm_plan_master.plan_no and t_rm_plan_branch.branch_no='{0}') ", SqlEscape(branchNo));
                    if (!string.IsNullOrEmpty(lastModifyDate))
                    {
                        // Inside the subquery, plan_no refers to t_rm_plan_master, so the next
                        // pass takes plans after the cursor.
                        sbSql.AppendFormat(" and plan_no>'{0}' ", SqlEscape(lastModifyDate));
                    }
                    sbSql.Append(" order by plan_no) ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
                    && (tableData.Rows.Count > 0))
                    {
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                            // The cursor is the plan_no of the last detail row handled. The outer
                            // query has no order by of its own.
                            lastModifyDate = SIString.TryStr(row["plan_no"]);
                        }
                    }

                    // A pass is not capped at 2000 rows, so a short page proves nothing. The loop
                    // ends only on a pass that returns no rows, which costs one extra query at the
                    // end.
                    if ((tableData == null)
                    || (tableData.Rows.Count == 0))
                    {
                        break;
                    }
                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }
                #endregion
                // Detail rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 会员积分折扣比例下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadVipJf(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Rebuilds t_rm_vip_jf from approved price-flow sheets with trans_no 'JF' that are
            // valid today for this branch. It joins detail rows to their master sheet and pages by
            // the numeric flow_id.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();

            rowCount = 0;
            second = 0;

            // Index order matters. GetSqliteParam keeps this order, so entry 2 is vip_type and
            // entry 3 is item_no, the two values trimmed before each insert.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("sheet_no");
            lstParam.Add("trans_no");
            lstParam.Add("vip_type");
            lstParam.Add("item_no");
            lstParam.Add("price_type");
            lstParam.Add("new_price");
            lstParam.Add("week");
            lstParam.Add("valid_date");
            lstParam.Add("end_date");
            lstParam.Add("oper_id");
            lstParam.Add("oper_date");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            // A plain insert, not insert or ignore, so a constraint violation on any row throws
            // and rolls back the whole refresh. branch_no is not fetched: the escaped branchNo is
            // written as a literal into every row.
            sbInsertSql.Append("insert into t_rm_vip_jf(sheet_no,branch_no,trans_no,vip_type,item_no,price_type,new_price,week,valid_date,end_date,oper_id,oper_date) ");
            sbInsertSql.Append("values(@sheet_no,'" + SqlEscape(branchNo) + "',@trans_no,@vip_type,@item_no,@price_type,@new_price,@week,@valid_date,@end_date,@oper_id,@oper_date)");
            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                string lastModifyDate = string.Empty;
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_vip_jf ", null, trans);
                while (true)
                {
                    sbSql = new StringBuilder();
                    // top {0} limits detail rows per page. flow_id is selected for the cursor even
                    // though it is not inserted.
                    sbSql.AppendFormat("select top {0} t_pc_price_flow_master.valid_date,t_pc_price_flow_master.end_date,  ", downCount);
                    sbSql.Append("t_pc_price_flow_detail.flow_id,t_pc_price_flow_detail.sheet_no,t_pc_price_flow_detail.item_no,  ");
                    sbSql.Append("t_pc_price_flow_master.week,t_pc_price_flow_detail.price_type,t_pc_price_flow_detail.new_price,  ");
                    sbSql.Append("t_pc_price_flow_master.trans_no,t_pc_price_flow_master.vip_type,t_pc_price_flow_master.oper_id,t_pc_price_flow_master.oper_date  ");
                    sbSql.Append("from t_pc_price_flow_detail left join t_pc_price_flow_master  ");
                    sbSql.Append("on t_pc_price_flow_detail.sheet_no=t_pc_price_flow_master.sheet_no ");
                    sbSql.Append("where  t_pc_price_flow_master.trans_no='JF' and t_pc_price_flow_master.approve_flag='1'  ");
                    // Convert with style 110 turns getdate() into mm-dd-yyyy text without a time
                    // part, and that value bounds both valid_date and end_date.
                    sbSql.Append("and t_pc_price_flow_master.sheet_status='0'and valid_date <=Convert(varchar(10),getdate(),110) and t_pc_price_flow_master.end_date >=Convert(varchar(10),getdate(),110)  ");
                    // A sheet qualifies by its own branch_no, by 'ALL', or, on the next line, by a
                    // branch_list that contains branchNo anywhere, since the LIKE pattern wraps it
                    // in %.
                    sbSql.AppendFormat("and(t_pc_price_flow_master.branch_no='{0}' or t_pc_price_flow_master.branch_no='ALL'  ", SqlEscape(branchNo));
                    sbSql.AppendFormat("or t_pc_price_flow_master.branch_list like '{0}')  ", "%" + SqlEscape(branchNo) + "%");
                    if (!string.IsNullOrEmpty(lastModifyDate))
                    {
                        // flow_id is compared unquoted, as a number, with the value taken from the
                        // previous page's last row.
                        sbSql.AppendFormat(" and t_pc_price_flow_detail.flow_id>{0} ", lastModifyDate);
                    }
                    sbSql.Append(" order by t_pc_price_flow_detail.flow_id ");
                    tableData = DBHelper.GetData(sbSql.ToString());
                    if ((tableData != null)
                    && (tableData.Rows.Count > 0))
                    {
                        rowCount += tableData.Rows.Count;
                        foreach (DataRow row in tableData.Rows)
                        {

                            var sqlparams = GetSqliteParam(row, lstParam);
                            // Trims vip_type (index 2) and item_no (index 3) after converting each
                            // value to a string with ToString().
                            sqlparams[2].Value = sqlparams[2].Value.ToString().Trim();
                            sqlparams[3].Value = sqlparams[3].Value.ToString().Trim();
                            this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                            // Last flow_id of the page becomes the cursor. Rows come ordered by
                            // flow_id, so it is the page's largest.
                            lastModifyDate = SIString.TryStr(row["flow_id"]);
                        }
                    }

                    // The loop stops only on an empty page, so it always ends with one query that
                    // returns nothing.
                    if ((tableData == null)
                    || (tableData.Rows.Count == 0))
                    {
                        break;
                    }
                    if (tableData != null)
                    {
                        tableData.Dispose();
                    }
                    if (sbSql != null)
                    {
                        sbSql = null;
                    }
                }
                #endregion
                // Member-price rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;
                
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }


        /// <summary>
        /// 附加条码信息下载
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadItemBarCode(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Syncs t_bd_item_barcode, keyed by item_barcode rather than item_no. An item with
            // several barcodes has one log key and one local row per barcode.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();
            rowCount = 0;
            second = 0;

            string strTableName = "t_bd_item_barcode";//表明

            long maxComNo = 0;//断点记录总最大com_no
            long minComNo = 0;//断点记录总最小com_no

            // Three columns, with modify_date copied as fetched.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("item_no");
            lstParam.Add("item_barcode");
            lstParam.Add("modify_date");

            DataTable tableData = null;
            StringBuilder sbSql = null;

            StringBuilder sbInsertSql = new StringBuilder();
            sbInsertSql.Append("insert or ignore into t_bd_item_barcode(item_no,item_barcode,modify_date) ");
            sbInsertSql.Append("values(@item_no,@item_barcode,@modify_date)");

            //获取断点当前记录最大值
            string strSql = string.Format("select isnull(max(com_no),0) from t_bd_item_barcode_breakpoint ");
            // High mark of the barcode change log.
            maxComNo = SIString.TryLong(DBHelper.GetSingle(strSql));

            #region 如果是增量，查找断点记录最小值
            if (!isAll)
            {
                //查找最小断点，判断增量断点数据是否超过1万条
                //1更新方式大于1万条 2更新方式小于1万条 3 t_bd_item_barcode表记录条数等于0
                minComNo = GetMinFlowID(posId, strTableName);
                // Counts distinct barcodes changed since this POS's breakpoint.
                long tmpCount = SIString.TryLong(DBHelper.GetSingle(string.Format("select count(*) from (select count(1) as a from t_bd_item_barcode_breakpoint where com_no>{0} and com_no<={1} group by item_barcode) A ", minComNo, maxComNo)));

                if (tmpCount > 1000 * 10)
                {
                    isAll = true;
                }
                else
                {
                    // An empty local barcode table forces a full reload.
                    int tempdbCount = SIString.TryInt(this._sqliteHelper.GetSingle("select count(1) from t_bd_item_barcode"));
                    isAll = tempdbCount > 0 ? isAll : true;
                }
            }
            #endregion

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载

                if (isAll)
                {
                    string lastModifyDate = string.Empty;
                    //在下载之前清除本地数据
                    this._sqliteHelper.ExecuteSql("delete from t_bd_item_barcode ", null, trans);
                    while (true)
                    {
                        sbSql = new StringBuilder();
                        // Full path pages through barcodes ordered by item_barcode.
                        sbSql.AppendFormat("select top {0} * from t_bd_item_barcode where 1=1 ", downCount);
                        if (!string.IsNullOrEmpty(lastModifyDate))
                        {
                            // Cursor on item_barcode for the next page.
                            sbSql.AppendFormat(" and item_barcode>'{0}' ", SqlEscape(lastModifyDate));
                        }
                        sbSql.Append("order by item_barcode ");
                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;
                            foreach (DataRow row in tableData.Rows)
                            {

                                var sqlparams = GetSqliteParam(row, lstParam);
                                this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);
                                // Last barcode of the page becomes the cursor.
                                lastModifyDate = SIString.TryStr(row["item_barcode"]);
                            }
                        }

                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                else
                {
                    // Incremental passes of up to 2000 changed barcodes.
                    while (minComNo < maxComNo)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append("select A.com_no,A.change_type,A.item_barcode as tempNo,c.* from t_bd_item_barcode_breakpoint A inner join ");
                        // Latest log entry per barcode, oldest first.
                        sbSql.AppendFormat(" (select top {2} max(com_no) as com_no,item_barcode from t_bd_item_barcode_breakpoint where com_no>{0} and com_no<={1} group by item_barcode order by com_no) B on A.com_no=B.com_no ", minComNo, maxComNo, downCount);
                        sbSql.Append(" left join t_bd_item_barcode c on B.item_barcode=c.item_barcode ");

                        tableData = DBHelper.GetData(sbSql.ToString());
                        if ((tableData != null)
                && (tableData.Rows.Count > 0))
                        {
                            rowCount += tableData.Rows.Count;

                            StringBuilder sbData = new StringBuilder();
                            sbData.AppendFormat("'0'");
                            foreach (DataRow row in tableData.Rows)
                            {
                                sbData.AppendFormat(",'{0}'", SqlEscape(SIString.TryStr(row["tempNo"]).Trim()));
                            }

                            string delSql = string.Format("delete from t_bd_item_barcode where 1=1 and trim(item_barcode) in ({0}) ", sbData.ToString());
                            _sqliteHelper.ExecuteSql(delSql, null, trans);

                            //更新记录写到本地
                            foreach (DataRow row in tableData.Rows)
                            {
                                string changeType = SIString.TryStr(row["change_type"]);
                                if (changeType.Equals("I"))
                                {
                                    var sqlparams = GetSqliteParam(row, lstParam);
                                    this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                                }
                                // Cursor advances per handled barcode.
                                minComNo = SIString.TryLong(row["com_no"]);
                            }
                        }
                        if ((tableData == null)
                || (tableData.Rows.Count < downCount))
                        {
                            break;
                        }
                        if (tableData != null)
                        {
                            tableData.Dispose();
                        }
                        if (sbSql != null)
                        {
                            sbSql = null;
                        }
                    }
                }
                #endregion
                // Barcode changes become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;

            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }
            // Stores the barcode breakpoint after commit.
            UpdateBreakPoint(posId, strTableName, maxComNo);
            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }
        #endregion

        #region 局部方法
        /// <summary>
        /// 查找某机器某张表的最小断点
        /// </summary>
        /// <returns></returns>
        private long GetMinFlowID(string posId, string tableName)
        {
            // Reads this POS's stored breakpoint for the table from the local SQLite table
            // t_sys_cm_breakpoint. ifnull turns a null bk_flag into 0, so such a row makes the
            // change range start from the beginning of the log.
            var sql = string.Format("select ifnull(bk_flag,0) from t_sys_cm_breakpoint where pos_id='{0}' and com_table='{1}' ", SqlEscape(posId), SqlEscape(tableName));
            long val = SIString.TryLong(_sqliteHelper.GetSingle(sql));
            return val;
        }
        /// <summary>
        /// 将断点下载的数据写到本地
        /// </summary>
        /// <param name="posId">POSID</param>
        /// <param name="tableName">表名</param>
        /// <param name="maxFlowId">下载的最大flowid</param>
        private void UpdateBreakPoint(string posId, string tableName, long maxFlowId)
        {
            // Looks for an existing row for this POS and table with select 1. If the result does
            // not convert to a non-zero number, a new row is inserted; otherwise that row's
            // bk_flag and update_date are overwritten.
            string sql = string.Format("select 1 from t_sys_cm_breakpoint where pos_Id='{0}' and com_table='{1}' ", SqlEscape(posId), SqlEscape(tableName));
            object val = _sqliteHelper.GetSingle(sql);
            string insertSql = string.Empty;
            if (SIString.TryInt(val) == 0)
            {
                // maxFlowId goes in unquoted, as a number. datetime('now','localtime') is
                // evaluated by SQLite when the statement runs.
                insertSql = string.Format("insert into t_sys_cm_breakpoint (pos_Id,com_table,bk_flag,update_date) values ('{0}','{1}',{2},datetime('now','localtime'))", SqlEscape(posId), SqlEscape(tableName), maxFlowId);
            }
            else
            {
                insertSql = string.Format("update t_sys_cm_breakpoint set bk_flag={2} ,update_date=datetime('now','localtime') where pos_Id='{0}' and com_table='{1}'  ", SqlEscape(posId), SqlEscape(tableName), maxFlowId);
            }
            // Executed without any transaction argument, as its own statement after the download's
            // transaction has been committed.
            _sqliteHelper.ExecuteSql(insertSql);
        }

        /// <summary>
        /// 将数据行转化为某元祖为表名的SqliteParameter
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="lstParam"></param>
        /// <returns></returns>
        private SQLiteParameter[] GetSqliteParam(DataRow dr, List<string> lstParam)
        {
            // Creates one parameter per listed column, named @column and holding the row's value
            // for that column. The result keeps lstParam's order, which DownLoadVipJf relies on
            // when it trims entries by index.
            List<SQLiteParameter> lstSqlParm = new List<SQLiteParameter>();
            foreach (string key in lstParam)
            {
                // dr[key] throws if the row has no column of that name, so every listed column
                // must appear in the remote select, including computed aliases such as
                // promote_flag.
                lstSqlParm.Add(new SQLiteParameter(string.Format("@{0}", key), dr[key]));
            }
            return lstSqlParm.ToArray();
        }

        /// <summary>
        /// 转义拼接到SQL字符串中的值
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal: a'b becomes
            // a''b, and null becomes an empty string. Numbers such as com_no and the page size are
            // formatted directly and never pass through here.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        #endregion

        #region 自定义
        /// <summary>
        /// 下载参数
        /// </summary>
        /// <returns></returns>
        public List<DownloadParm> GetDownloadParam()
        {
            //需要下载的表名数组
            List<DownloadParm> lstDownloadParm = new List<DownloadParm>()
                {
                    new DownloadParm("商品信息","t_bd_item_info")
                    ,new DownloadParm("机构价格信息","t_pc_branch_price")
                    ,new DownloadParm("类别信息","t_bd_item_cls")
                    ,new DownloadParm("商品组合信息","t_bd_item_combsplit")
                    ,new DownloadParm("付款信息","t_bd_payment_info")
                    ,new DownloadParm("会员信息","t_rm_vip_info")
                    ,new DownloadParm("营业员信息","t_rm_saleman")
                    ,new DownloadParm("操作员信息","t_sys_operator")
                    ,new DownloadParm("会员积分规则信息1","t_rm_vip_set")
                    ,new DownloadParm("会员积分规则信息2","t_rm_vip_reference")
                    ,new DownloadParm("会员类别信息","t_rm_vip_type")
                    ,new DownloadParm("会员积分折扣信息","t_rm_vip_discount")
                    ,new DownloadParm("系统信息","t_sys_system")
                    ,new DownloadParm("畅销商品","t_sys_plukey")
                    ,new DownloadParm("快捷键","t_rm_function")
                    ,new DownloadParm("基础代码信息","t_bd_base_code")
                    ,new DownloadParm("附加条码","t_bd_item_barcode")
                    ,new DownloadParm("促销特价单信息","t_rm_spec_price")
                    ,new DownloadParm("手工促销单信息","t_rm_protion_rule")
                };
            // Returns a new list of 19 entries on every call. Each entry is built from a Chinese
            // label and a table name, in a fixed order starting with t_bd_item_info.
            return lstDownloadParm;
        }


        /// <summary>
        /// 检查表数据是否一致，否则重新下载
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        public void CheckAndRedownload(string branchNo, string posId)
        {
            // The same count statement runs on the remote database and on the local copy. Only
            // t_bd_payment_info is compared.
            string sql = "select count(1) as mycount from t_bd_payment_info";
            int remoteCount = SIString.TryInt(DBHelper.GetSingle(sql));
            int localCount = SIString.TryInt(_sqliteHelper.GetSingle(sql));
            // Any difference, whether the local copy has fewer or more rows, leads to the prompt.
            if (remoteCount != localCount)
            {
                if (MsgBox.ShowYesNo("t_bd_payment_info数据未完全下载，是否重新下载？") == System.Windows.Forms.DialogResult.Yes)
                {
                    // Answering yes forces a full reload of the payment table. The row count and
                    // time it reports are discarded here.
                    bool isAll = true;
                    long rowCount = 0;
                    decimal second = 0;
                    DownLoadPayment(branchNo, posId, isAll, ref rowCount, ref second);
                }
            }
        }


        /// <summary>
        /// 下载促销单
        /// </summary>
        /// <param name="isAll">是否全部下载</param>
        /// <param name="rowCount">下载总条数</param>
        /// <param name="second">下载时间消耗</param>
        public void DownLoadProtionRule(string branchNo, string posId, bool isAll, ref long rowCount, ref decimal second)
        {
            // Full refresh of t_rm_protion_rule from one unpaged query. It keeps approved rules
            // (approve_flag '1') of this branch whose date range contains the server's current
            // time.
            System.Diagnostics.Stopwatch tempStopWatch = new System.Diagnostics.Stopwatch();
            tempStopWatch.Start();

            rowCount = 0;
            second = 0;

            // 21 columns, each matched by name to the insert's placeholders.
            List<string> lstParam = new List<string>();//表字段
            lstParam.Add("flow_no");
            lstParam.Add("branch_no");
            lstParam.Add("special_type");
            lstParam.Add("sheet_no");
            lstParam.Add("pro_des");
            lstParam.Add("discount");
            lstParam.Add("limit_amt");
            lstParam.Add("limit_qty");
            lstParam.Add("give_type");
            lstParam.Add("start_date");
            lstParam.Add("end_date");
            lstParam.Add("dec_rate");
            lstParam.Add("oper_id");
            lstParam.Add("oper_date");
            lstParam.Add("approve_flag");
            lstParam.Add("approve_id");
            lstParam.Add("approve_time");
            lstParam.Add("modify_date");
            lstParam.Add("com_flag");
            lstParam.Add("item_clsno");
            lstParam.Add("clspp_flag");

            DataTable tableData = null;
            StringBuilder sbSql = null;
            StringBuilder sbInsertSql = new StringBuilder();
            // The verbatim strings keep their line breaks and indentation inside the SQL, which
            // SQLite reads as whitespace.
            sbInsertSql.Append(@"insert or ignore into t_rm_protion_rule(flow_no,branch_no,special_type,sheet_no,pro_des,discount,
                              limit_amt,limit_qty,give_type,start_date,end_date,dec_rate,oper_id,oper_date,approve_flag,
                              approve_id,approve_time,modify_date,com_flag,item_clsno,clspp_flag)");
            sbInsertSql.Append(@"values(@flow_no,@branch_no,@special_type,@sheet_no,@pro_des,@discount,
                            @limit_amt,@limit_qty,@give_type,@start_date,@end_date,@dec_rate, @oper_id, 
                            @oper_date, @approve_flag,@approve_id,  @approve_time,@modify_date,@com_flag, 
                            @item_clsno,@clspp_flag)");

            SQLiteTransaction trans = _sqliteHelper.BeginSQLTrans();
            try
            {
                #region 开始下载
                //在下载之前清除本地数据
                this._sqliteHelper.ExecuteSql("delete from t_rm_protion_rule ", null, trans);
                sbSql = new StringBuilder();
                // {0} stays in the text until string.Format fills it with the escaped branch
                // below.
                sbSql.Append("SELECT * FROM t_rm_protion_rule WHERE branch_no='{0}' AND approve_flag='1' ");
                sbSql.Append(" AND GETDATE() BETWEEN start_date AND end_date ");
                tableData = DBHelper.GetData(string.Format(sbSql.ToString(), SqlEscape(branchNo)));
                if ((tableData != null) && (tableData.Rows.Count > 0))
                {
                    // Number of current approved rules for this branch.
                    rowCount += tableData.Rows.Count;
                    foreach (DataRow row in tableData.Rows)
                    {

                        var sqlparams = GetSqliteParam(row, lstParam);
                        this._sqliteHelper.ExecuteSql(sbInsertSql.ToString(), sqlparams, trans);

                    }
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }
                #endregion
                // Rule rows become visible locally together.
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw ex;

            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                if (tableData != null)
                {
                    tableData.Dispose();
                }
                if (sbSql != null)
                {
                    sbSql = null;
                }

                if (sbInsertSql != null)
                {
                    sbInsertSql = null;
                }
            }

            tempStopWatch.Stop();
            second = tempStopWatch.ElapsedMilliseconds / timeLevel;
        }
        #endregion
    
    }

}
