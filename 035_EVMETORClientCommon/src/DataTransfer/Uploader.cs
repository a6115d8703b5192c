/*
 * Moves a point-of-sale terminal's local business data to a head-office data transfer service,
 * then marks the rows that were accepted. The constructor picks a SQLite or PostgreSQL helper, a
 * batch size and a map from table names to display names. UploadData walks that map and reads each
 * table's pending rows with a query chosen for that table. It uploads them in one call or in
 * batches, and after a successful call writes ch_upflag = 'Y' back for each row the service did
 * not reject. Rejections come back as strings grouped by table; GetExceptionDataKeys turns them
 * into key lists, IsExistPrimaryKeys checks rows against those lists, and UpLoadExceptionData
 * hands them on, while any counted rejection makes UploadData fetch the day's order data again and
 * pass it through the UploadData(ref) overload. BackDataCheck and RefreshBackMasterStatus keep
 * reversed checkouts in step between terminal and server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.DataTransfer;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.DataTransfer;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using Npgsql;
using System.Diagnostics;
using Newtonsoft.Json;

namespace EVMETOR.Client.Common.DataTransfer
{
    /// <summary>
    /// Holds one data transfer proxy, one system proxy and one local database helper, all built in
    /// the constructor and read by every public method. The server address and the database choice
    /// are therefore fixed when the instance is built, while branch number and IsSqlite are read
    /// from ClientConfig.Current again on each call. SpitNum is the only field changed after
    /// construction, and only by being reset to 200 when it is found non-positive.
    /// </summary>
    public class Uploader
    {
        //刷新UI
        public Action<DataItem> RefreshUI { get; set; }
        //是否自动上传
        public bool IsFromAutoUp { get; set; }

        /// <summary>
        /// 打包每次上传数量
        /// </summary>
        public int SpitNum { get; set; }

        #region 私有属性

        /// <summary>
        /// 数据传输服务
        /// </summary>
        private IDataTransferService _transferService = null;

        /// <summary>
        /// Used only to refresh the scan-order cache (SaoMaoCashRefresh) after an empty
        /// selrofen_u_dish_warn upload reports changed rows on the server.
        /// </summary>
        private EVMETOR.Middleware.Services.Sys.ISystemInfoService _systemService = null;

        /// <summary>
        /// 当前机台的数据
        /// </summary>
        private IDatabaseHelper _itemHelper = null;

        /// <summary>
        /// 上传的表
        /// </summary>
        private IDictionary<string, string> _uploadTables = null;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public Uploader()
        {
            // Both proxies point at the configured server address; they are created before the
            // database helper, so if proxy creation throws, no local database is opened.
            this._transferService = EVMETOR.Middleware.ServiceProxy.Create<IDataTransferService>(ClientConfig.Current.ServerAddress);
            _systemService= EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Sys.ISystemInfoService>(ClientConfig.Current.ServerAddress);

            // Default batch size, kept whenever the ini value is missing, unreadable or outside
            // the accepted range.
            SpitNum = 200;

            try
            {
                // Reads key spituploadnum from section para of Data\HidePara.ini under the program
                // folder, falling back to "0", which the range check below turns into 200.
                string SpitUploadNum = IniFileHelper.GetLocalSysParam("para", "spituploadnum", "0", Application.StartupPath + "\\Data\\HidePara.ini");//分页上传数量
                // Only values from 1 to 9999 are taken as given. For example "500" gives batches
                // of 500 rows, while "0", "-5" or "10000" all fall back to 200.
                if (SpitUploadNum.TryInt() <= 0 || SpitUploadNum.TryInt() >= 10000)
                {
                    SpitNum = 200;//没有取到分包数量对应的值时，默认200条数据上传1次
                }
                else
                {
                    SpitNum = SpitUploadNum.TryInt();
                }
            }
            catch (Exception ex)
            {
                SpitNum = 200;//没有取到分包数量对应的值时，默认200条数据上传1次
            }




            // ClientType "0" opens the local SQLite item file with the configured password; any
            // other value uses the PostgreSQL connection string. The SQL built later branches on
            // ClientConfig.Current.IsSqlite instead, so that flag has to match the helper chosen
            // here for the queries to suit the database.
            if (ClientConfig.Current.ClientType == "0")
            {
                this._itemHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                this._itemHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            }
            // Tables that UploadData sends, each with the text shown in progress. A key either
            // matches a table-specific query in UploadData or falls back to the generic query on
            // ch_upflag, so a table added here without its own query needs a ch_upflag column and,
            // on SQLite, rowid. Three handover tables share one display name.
            this._uploadTables = new Dictionary<string, string>()
            {
                {"selrofen_u_master",         "开单表数据"},
                {"selrofen_u_table",         "开台表数据"},
                {"selrofen_u_orderdish",      "点菜流水数据"},
                {"selrofen_u_orderdish_memo", "点菜做法数据"},
                {"selrofen_u_orderdish_log",  "点菜日志数据"},     
                {"selrofen_u_checkout_detail","收银明细数据"},          
                {"selrofen_u_checkout_master","收银主表数据" },         
                {"t_st_orderdish_material","点菜耗料表数据"},     
                {"selrofen_u_togo",           "外送数据"},
                {"selrofen_u_handover",       "交班对账数据"},
                {"selrofen_u_handover_total",       "交班对账数据"},
                {"selrofen_u_handover_detail",       "交班对账数据"},
                {"selrofen_u_other",          "其它营业收入数据"},
                {"selrofen_u_gift_extend",    "发票或礼券发放记录数据"},
                {"selrofen_u_expens_flow",    "费用支出"},
                {"selrofen_u_tmp_togo_tel",    "来电信息"},
                {"selrofen_u_uncheckout_log",    "反结账日志"},
                {"selrofen_bt_table",    "餐桌"},
                {"selrofen_bt_table_type",    "餐桌类型"},
                {"t_sys_dept",    "部门"},
                {"selrofen_u_dish_warn",    "品项估清"},
                {"selrofen_bt_tableInfo","台况信息"},
                {"selrofen_sys_parameter","门店参数信息"},
                {"t_kb_u_tmp_orderdish_qu","口碑订单表"}, 
                {"t_bt_dada_deliver_master","达达订单表"}, 
                {"selrofen_u_drink_master","存酒主表"} ,
                {"selrofen_u_drink_detail","存酒明细表"},
                {"selrofen_u_drink_type","存酒位表"},
                {"billno_uuid_relation","反结账billNO/uuid关系表"},
                //预订相关
                {"selrofen_bt_table_reservation","预订主表"},
                {"selrofen_bt_table_reservationdetail","预订明细表"}
        };
        }



        /// <summary>
        /// 上传特别表操作
        /// </summary>
        public void UploadSpecific(string tableName, string displayName)
        {
            // Kept outside the try so the catch can still forward whatever rejections the service
            // returned before an exception.
            var exceptionDicUp = new Dictionary<string, List<string>>();
            int exceptionNumUp = 0;
            try
            {
                // No ShowName is set here, unlike the items built in UploadData.
                var item = new DataItem()
                {
                    TableName = tableName,
                    BranchNo = ClientConfig.Current.BranchNo,
                    DispalyName = displayName
                };


                string sql = "";
                // Only these three reference tables get a query, and it reads every row with no
                // ch_upflag filter; for any other name sql stays empty.
                if (tableName == "selrofen_bt_table" || tableName == "selrofen_bt_table_type" || tableName == "t_sys_dept")
                {
                    sql = string.Format("select rowid as uniqueID, a.* from {0} as a ", tableName);
                }
                // PostgreSQL tables have no rowid, so the SQLite-only uniqueID column is cut out
                // of the select list by plain text replacement.
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("rowid as uniqueID,", "");
                }
                var dt = _itemHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                if (dt == null || dt.Rows.Count < 0) return;
                // Tables without a branch column get one. Because the column has a DefaultValue,
                // ADO.NET fills it in for the rows already loaded, so every row sent carries this
                // terminal's branch number.
                if (!dt.Columns.Contains("ch_branchno"))
                {
                    dt.Columns.Add(new DataColumn()
                    {
                        ColumnName = "ch_branchno",
                        DataType = typeof(string),
                        AllowDBNull = false,
                        DefaultValue = ClientConfig.Current.BranchNo
                    });
                }

                dt.TableName = tableName;
                item.Data = dt;

                // The whole table goes up in one call, with no batching and no ch_upflag update
                // afterwards; the service fills exceptionDicUp with rejected keys per table.
                var success = _transferService.Upload(ref item, out exceptionDicUp);
                var tableNm = item.TableName.ToLower();
                // The table entry is found case-insensitively. When there is none, FirstOrDefault
                // yields a default pair whose Value is null, which the check below guards against.
                var exceptionItemUp = exceptionDicUp.Where(p => p.Key.ToLower().Equals(tableNm)).FirstOrDefault();
                if (exceptionItemUp.Value != null)
                {
                    exceptionNumUp = exceptionItemUp.Value.Count;
                }
                // Rejected keys are forwarded here on success and in the catch on failure; the
                // exception itself is not logged.
                UpLoadExceptionData(exceptionDicUp);
            }
            catch (Exception ex)
            {
                UpLoadExceptionData(exceptionDicUp);
            }
        }




        /// <summary>
        /// 上传本地数据到总部
        /// </summary>
        public void UploadData()
        {

            // Runs before any table is read, so that unsent checkouts in state N are reported to
            // the server before their rows are uploaded below.
            RefreshBackMasterStatus();


            // One stopwatch reused for every table through Restart; it times the query, the upload
            // and the flag update of the table.
            var sw = new Stopwatch();
            // Cleared at the top of each pass, so it only holds the current table's rejections.
            // exceptionNumUp instead sums rejections over every chunk of every table and decides
            // whether the re-upload at the end runs.
            Dictionary<string, List<string>> exceptionDicUp = new Dictionary<string, List<string>>();
            int exceptionNumUp = 0;
            // Holds the result of the latest Upload call or flag update and is overwritten by the
            // next one.
            bool flagUp = false;
            #region 正常上传
            foreach (var tableName in this._uploadTables.Keys)
            {
                exceptionDicUp.Clear();
                try
                {
                    // ShowName keeps the fixed display text, while DispalyName is later
                    // overwritten with progress text built from it.
                    var item = new DataItem()
                    {
                        TableName = tableName,
                        BranchNo = ClientConfig.Current.BranchNo,
                        ShowName = _uploadTables[tableName],
                        DispalyName = _uploadTables[tableName]
                    };

                    // The timer is restarted per table, so ElapsedTime covers only this table's
                    // work.
                    sw.Restart();
                    int exceptionNum = 0;
                    // Generic query for tables without a special case: rows whose ch_upflag,
                    // upper-cased, is N or null. rowid is exposed as uniqueID so that the SQLite
                    // flag update can address each row afterwards.
                    string sql = string.Format("select rowid as uniqueID, a.* from {0} as a where ifnull(upper(a.ch_upflag),'N') = 'N'", tableName);
                    // Handover rows are sent only once ch_flag is Y, on top of the generic unsent
                    // test.
                    if (tableName == "selrofen_u_handover")
                    {
                        sql = string.Format("select rowid as uniqueID, a.* from {0} as a where ifnull(upper(a.ch_upflag),'N') = 'N' and ch_flag = 'Y'", tableName);
                    }
                    else if (tableName == "selrofen_u_master")
                    {
                        // Besides N and null, an empty flag or T also counts as pending. The same
                        // loose test is used for table, order-line, checkout detail and checkout
                        // master rows, so a row flagged T is read again on every run until the
                        // flag update sets it to Y.
                        sql = string.Format(@"select rowid as uniqueID, a.* from {0} as a 
                                                                            where  (ifnull(a.ch_upflag,'N') = 'N' OR a.ch_upflag = '' or ifnull(a.ch_upflag,'N') = 'T')
                                                                              ", tableName);
                    }
                    else if (tableName == "selrofen_u_table")
                    {
                        // Table rows also need a non-empty ch_payno. The word nolock stands where
                        // a table alias goes, so it only names the table in this query.
                        sql = string.Format(@"select rowid as uniqueID, * from {0} nolock 
                                                                          where  (ifnull(ch_upflag,'N') = 'N' OR ch_upflag = '' or ifnull(ch_upflag,'N') = 'T')
                                                                            and ifnull(ch_payno,'') <> '' ", tableName);
                    }
                    else if (tableName == "selrofen_u_orderdish")
                    {
                        //不上传云交易数据
                        sql = string.Format(@"select rowid as uniqueID, a.* from {0} as a
                                                                            where ch_billno not like 'V%' 
                                                                              and  (ifnull(a.ch_upflag,'N') = 'N' OR a.ch_upflag = '' or ifnull(a.ch_upflag,'N') = 'T')
                                                                              and  ifnull(ch_payno,'') <> ''
                                                                             ", tableName);

                    }
                    else if (tableName == "selrofen_u_checkout_detail")
                    {
                        // Checkout detail and checkout master use only the loose pending test,
                        // with no pay-number or bill-number filter.
                        sql = string.Format(@"select rowid as uniqueID, a.* from {0} as a
                                                                           where (ifnull(a.ch_upflag,'N') = 'N' OR a.ch_upflag = '' or ifnull(a.ch_upflag,'N') = 'T')
                                                                             ", tableName);
                    }
                    else if (tableName == "selrofen_u_checkout_master")
                    {
                        sql = string.Format(@"select rowid as uniqueID, a.* from {0} as a
                                                                           where (ifnull(a.ch_upflag,'N') = 'N' OR a.ch_upflag = '' or ifnull(a.ch_upflag,'N') = 'T')
                                                                             ", tableName);
                    }
                    else if (tableName == "selrofen_u_orderdish_memo")
                    {
                        // Dish memos leave out bills starting with V, as order lines do, but use
                        // the strict upper-case N test, so a memo flagged T is not read again.
                        sql = string.Format("select rowid as uniqueID, a.* from {0} as a where ch_billno not like 'V%' and  ifnull(upper(a.ch_upflag),'N') = 'N'", tableName);
                    }
                    else if (tableName == "selrofen_u_togo")
                    {
                        // Delivery orders are sent only when paid, meaning ch_payflag is Y and
                        // ch_payno is set, and their address and memo are shortened after loading.
                        sql = string.Format("select rowid as uniqueID, a.* from {0} as a where  (ifnull(ch_upflag,'N') = 'N' OR ch_upflag = '' or ifnull(ch_upflag,'N') = 'T')  and ifnull(upper(a.ch_payflag),'N')='Y' and ifnull(ch_payno,'') <> ''", tableName);
                    }
                    else if (tableName == "t_kb_u_tmp_orderdish_qu")
                    {
                        // This table and the next one hold back rows whose ch_state is 0 or null
                        // as well as rows already sent.
                        sql = string.Format("select rowid as uniqueID, a.* from {0} as a where  ifnull(upper(a.ch_upflag),'N')='N'  and ifnull(upper(a.ch_state),'0')<>'0'", tableName);

                    }
                    else if (tableName == "t_bt_dada_deliver_master")
                    {
                        sql = string.Format("select rowid as uniqueID,a.*  from {0} as a where  ifnull(upper(a.ch_upflag),'N')='N'  and ifnull(upper(a.ch_state),'0')<>'0'", tableName);
                    }
                    else if (tableName == "selrofen_u_drink_master")
                    {
                        // The drink tables get the branch number injected as a column, so the
                        // ch_branchno column added further down is not needed for them. On
                        // PostgreSQL their flag update is keyed by vch_cofferno, plus int_no for
                        // details, rather than by the catalog key.
                        sql = string.Format("select rowid as uniqueID,'{1}' as ch_branchno, a.*  from {0} as a where  ifnull(upper(a.ch_upflag),'N')='N' ", tableName, ClientConfig.Current.BranchNo);
                    }
                    else if (tableName == "selrofen_u_drink_detail")
                    {
                        sql = string.Format("select rowid as uniqueID,'{1}' as ch_branchno, a.*  from {0} as a where  ifnull(upper(a.ch_upflag),'N')='N'", tableName, ClientConfig.Current.BranchNo);
                    }
                    else if (tableName == "selrofen_u_drink_type")
                    {
                        // Drink positions are sent in full on every run, with no pending-flag
                        // filter and no rowid column.
                        sql = string.Format("select '{1}' as ch_branchno, a.*  from {0} as a ", tableName, ClientConfig.Current.BranchNo);
                    }
                    else if (tableName == "selrofen_u_dish_warn")
                    {
                        // Dish warnings send only active entries: ch_state 1, end time not yet
                        // passed, and sales at least the warn count, each with num_warn forced to
                        // 0. The two variants differ only in the null and current-time functions
                        // and in the SQLite rowid.
                        if (!ClientConfig.Current.IsSqlite)
                        {
                            sql = string.Format("select int_flowID,ch_dishno,coalesce(vch_spec,'') AS vch_spec,0 AS num_warn,dt_operdate,dt_end,ch_state from {0} as a where trim(ch_state) = '1' and coalesce(num_sale,0) - coalesce(num_warn,0) >=0 and  dt_end >= date_trunc('second', now())", tableName);
                        }
                        else
                        {


                            sql = string.Format("select rowid as uniqueID,int_flowID,ch_dishno,ifnull(vch_spec,'') AS vch_spec,0 AS num_warn,dt_operdate,dt_end,ch_state from {0} as a where trim(ch_state) = '1' and ifnull(num_sale,0) - ifnull(num_warn,0) >=0 and  dt_end >= datetime('now', 'localtime') ", tableName);

                        }

                    }
                    else if ("selrofen_bt_tableInfo".Equals(tableName))
                    {
                        // Builds a live table-status snapshot instead of reading a stored table:
                        // each table of selrofen_bt_table with its seat limit, the open bill's
                        // cost and guest count from the temporary master and table rows, the
                        // client's current time as dt_opertime, and int_stateflag 1 when a bill is
                        // attached. No rowid is selected.
                        if (!ClientConfig.Current.IsSqlite)
                        {
                            sql = string.Format("SELECT '{0}' as ch_branchno, a.ch_tableno AS ch_tableno ,a.vch_tablename AS vch_tablename ,a.int_person AS int_person_max ,'{1}' AS dt_opertime ,case when coalesce(a.ch_billno,'')='' then 0 else 1 end as int_stateflag,coalesce(e.num_cost,0) AS num_cost,coalesce(e.int_person,a.int_person) AS int_person FROM selrofen_bt_table AS a LEFT JOIN selrofen_u_tmp_master d ON  a.ch_billno = d.ch_billno LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = d.ch_billno  AND a.ch_tableno = e.ch_tableno order by a.ch_tableno", ClientConfig.Current.BranchNo,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else
                        {
                            // The SQLite variant treats a zero, null or empty ch_billno as a free table,
                            // while the PostgreSQL one treats an empty string as free.
                            sql = string.Format("SELECT '{0}' as ch_branchno, a.ch_tableno AS ch_tableno ,a.vch_tablename AS vch_tablename ,a.int_person AS int_person_max ,'{1}' AS dt_opertime ,case when ifnull(a.ch_billno,0)=0 or a.ch_billno='' then 0 else 1 end as int_stateflag,ifnull(e.num_cost,0) AS num_cost,ifnull(e.int_person,a.int_person) AS int_person FROM selrofen_bt_table AS a LEFT JOIN selrofen_u_tmp_master d ON  a.ch_billno = d.ch_billno LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = d.ch_billno  AND a.ch_tableno = e.ch_tableno order by a.ch_tableno", ClientConfig.Current.BranchNo, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }

                    }
                    else if (tableName == "selrofen_bt_table" || tableName == "selrofen_bt_table_type" || tableName == "t_sys_dept")
                    {
                        // Reference tables are read in full with no flag filter, the same query
                        // UploadSpecific uses.
                        sql = string.Format("select rowid as uniqueID, a.* from {0} as a ", tableName);
                    }
                    else if (tableName == "selrofen_sys_parameter")
                    {
                        // Only a fixed list of payment and shop parameters is sent.
                        // ZalreNo_ID is renamed before sending further down.
                        sql = string.Format(@"select * from {0} where vch_parameter in   ( 'ZalreNo_ID', 'ZalreNo_WCT_ID',
                                                                                           'alipay_appid', 'alipay_authorization',
                                                                                           'alipay_useAlipay', 'alipay_dis_mode',
                                                                                           'alipay_useAlipayMode', 'wp_fsmode', 'wp_zsmode',
                                                                                           'wx_appid', 'wx_payMchId', 'wx_paySubMchId',
                                                                                           'wx_useWXPay', 'wx_useWXPayMode', 'sle_shopid',
                                                                                           'sle_vendorshopid', 'sle_shopname', 'sle_address',
                                                                                           'sle_address', 'sle_phone', 'sle_shopaccountid',
                                                                                           'sle_branchno', 'sle_useDPPay','wct3_wxpay_sub_mch_id',
                                                                                           'wxpay_sub_mch_id'  )  ", tableName);

                    }
                    else if (tableName == "billno_uuid_relation")
                    {
                        // Sent whole on every run, with no filter and no rowid column.
                        sql = string.Format("select * from {0}", tableName);
                    }
                    else if (tableName == "selrofen_bt_table_reservation")
                    {
                        // Reservations carry the branch under the column name branchNO, which
                        // differs from ch_branchno, so the ch_branchno column is still added below
                        // when the table lacks one.
                        sql = string.Format("SELECT rowid as uniqueID,'{0}' as branchNO,a.* FROM selrofen_bt_table_reservation a WHERE ifnull(a.ch_upflag,'N') = 'N'", ClientConfig.Current.BranchNo);
                    }
                    else if (tableName == "selrofen_bt_table_reservationdetail")
                    {
                        sql = string.Format("SELECT rowid as uniqueID,'{0}' as branchNO,a.* FROM selrofen_bt_table_reservationdetail a WHERE ifnull(a.ch_upflag,'N') = 'N'", ClientConfig.Current.BranchNo);
                    }

                    // For PostgreSQL the rowid column is removed and each ifnull becomes coalesce.
                    // Both are plain text replacements, so a new query must spell them exactly as
                    // "rowid as uniqueID," and "ifnull" to be rewritten.
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        sql = sql.Replace("rowid as uniqueID,", "").Replace("ifnull", "coalesce");
                    }
                    var dt = _itemHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    // A table with nothing pending is skipped, except dish warnings. For them an
                    // empty result still sends null data with the branch number, and the count
                    // returned in int_upNum decides whether the scan-order cache is refreshed.
                    if (dt == null || dt.Rows.Count <= 0)
                    {
                        if (tableName == "selrofen_u_dish_warn")
                        {
                            int int_upNum = 0;
                            var succ = _transferService.Upload_selrofen_u_dish_warn(null, ClientConfig.Current.BranchNo, out int_upNum);
                            if (!succ)
                            {
                                // The Exception passed here is a new empty one, so the log line
                                // carries only the message text and no stack trace from the call.
                                Logger.Error("上传品项沽请表：selrofen_u_dish_warn 的数据失败", new Exception());
                            }
                            // The cache refresh runs only when the server reports at least one
                            // affected row and scan ordering is turned on in the configuration.
                            if (int_upNum > 0)
                            {
                                //刷新点餐缓存
                                if (ClientConfig.Current.IsOpenSaoMa)
                                {
                                    var result = this._systemService.SaoMaoCashRefresh();
                                    if (!result)
                                    {
                                        Logger.Error(new Exception("刷新新扫码点餐缓存失败"));
                                    }
                                }
                            }
                        }

                        // Skips timing, progress and the rest of the pass for this table, so an
                        // empty table never reaches RefreshUI.
                        continue;
                    }

                    // The payload carries the table name in the DataTable as well as in the item.
                    dt.TableName = tableName;

                    // Delivery address and memo are cut to 60 and 200 bytes under
                    // Encoding.Default, where one character can take more than one byte; the end
                    // of the text is kept.
                    if (tableName == "selrofen_u_togo")
                    {
                        foreach (DataRow r in dt.Rows)
                        {
                            if (dt.Columns.Contains("vch_address") && r["vch_address"] != null)
                            {
                                // Only texts over the limit are rebuilt. The loop adds characters
                                // from the last one backwards and stops before the byte count
                                // would pass 60. For a 70-byte address of one-byte characters the
                                // last 60 survive. The loop always ends on the break, because the
                                // whole string is known to exceed the limit.
                                if (Encoding.Default.GetByteCount(r["vch_address"].ToString()) > 60)
                                {
                                    var str = r["vch_address"].ToString();

                                    var strnew = string.Empty;
                                    for (int i = str.Length - 1; i < str.Length; i--)
                                    {
                                        if (Encoding.Default.GetByteCount(str[i].ToString() + strnew) > 60)
                                            break;
                                        strnew = str[i].ToString() + strnew;
                                    }
                                    r["vch_address"] = strnew;
                                }
                            }

                            // Same tail-keeping cut as the address, with a 200-byte limit.
                            if (dt.Columns.Contains("vch_memo") && r["vch_memo"] != null)
                            {
                                if (Encoding.Default.GetByteCount(r["vch_memo"].ToString()) > 200)
                                {
                                    var str = r["vch_memo"].ToString();
                                    var strnew = string.Empty;
                                    for (int i = str.Length - 1; i < str.Length; i--)
                                    {
                                        if (Encoding.Default.GetByteCount(str[i].ToString() + strnew) > 200)
                                            break;
                                        strnew = str[i].ToString() + strnew;
                                    }
                                    r["vch_memo"] = strnew;
                                }
                            }
                        }
                    }
                    // Tables without a branch column get one holding this terminal's branch
                    // number; the DefaultValue also fills the rows already loaded.
                    if (!dt.Columns.Contains("ch_branchno"))
                    {
                        dt.Columns.Add(new DataColumn()
                        {
                            ColumnName = "ch_branchno",
                            DataType = typeof(string),
                            AllowDBNull = false,
                            DefaultValue = ClientConfig.Current.BranchNo
                        });
                    }

                    // Always true at this point, since empty results were skipped above.
                    if (dt.Rows.Count > 0)
                    {

                        #region 分批上传
                        // Checked again on every table because SpitNum is a public property and
                        // can change after construction.
                        if (!(SpitNum > 0))//选的值小于或等于0  给默认值 200
                        {
                            SpitNum = 200;
                        }


                        // Example: 450 rows with SpitNum 200 go up as three calls of 200, 200 and
                        // 50 rows, while 200 rows or fewer take the single-call path below.
                        if (dt.Rows.Count > SpitNum)//大于分批值的情况下分批上传
                        {
                            // Created once for the whole table, so each chunk's ExecuteNonQuery
                            // runs again the update statements gathered for earlier chunks as well
                            // as its own; a repeated statement is kept once because it is the
                            // dictionary key.
                            var pairsnew = new Dictionary<string, DbParameter[]>();
                            for (int i = 0; i < dt.Rows.Count; )
                            {
                                // Skip and Take pick the next chunk; Clone gives an empty table
                                // with the same columns, and ImportRow copies each row into it,
                                // leaving dt unchanged.
                                var drs = dt.Rows.Cast<DataRow>().Skip(i).Take(SpitNum).ToList();
                                DataTable dtss = dt.Clone();
                                foreach (DataRow dr in drs)
                                {
                                    dtss.ImportRow(dr);
                                }
                                // The same item is reused for each chunk with only Data swapped.
                                // Because it is passed by ref the service may hand back another
                                // item, and the lines below read TableName and Data from whatever
                                // comes back.
                                item.Data = dtss;

                                var exceptiondicnew = new Dictionary<string, List<string>>();

                                flagUp = _transferService.Upload(ref item, out exceptiondicnew);

                                var tableNm = item.TableName.ToLower();
                                // exceptionNum is set only when this chunk's table has rejections,
                                // while exceptionNumUp keeps a running total over chunks and
                                // tables.
                                var exceptionItem = exceptiondicnew.Where(p => p.Key.ToLower().Equals(tableNm)).FirstOrDefault();
                                if (exceptionItem.Value != null)
                                {
                                    exceptionNum = exceptionItem.Value.Count;
                                    exceptionNumUp = exceptionNumUp + exceptionItem.Value.Count;
                                }

                                //重组map
                                exceptionDicUp = MergeDictionary(exceptionDicUp, exceptiondicnew);

                                // Advances by the rows actually taken, so the short last chunk
                                // ends the loop: 400 + 50 = 450 equals Rows.Count.
                                i = i + drs.Count;

                                // When Upload returns false, the chunk's rows keep their old flag
                                // and are read again on the next run; only the failure log is
                                // written.
                                if (flagUp)
                                {
                                    flagUp = true;

                                    // Flags are written only for tables that have a ch_upflag
                                    // column; tables without one are uploaded but never marked.
                                    if (_itemHelper.HasColumnExists(item.TableName, "ch_upflag"))
                                    {
                                        // Keys the service rejected in this chunk; rows matching
                                        // them stay unmarked so they are sent again on a later
                                        // run.
                                        List<CommonKeyValueModel> listExceptionKeys = GetExceptionDataKeys(exceptiondicnew);
                                        WriteUploadLog("成功", item);
                                        // PostgreSQL has no rowid, so each row is addressed by its
                                        // primary key. The catalog query lists the key column
                                        // names of the table from its pg_constraint entry of type
                                        // p.
                                        if (!ClientConfig.Current.IsSqlite)
                                        {
                                            sql = string.Format(@"select pg_attribute.attname as colname
                                                from pg_constraint  inner join pg_class  on pg_constraint.conrelid = pg_class.oid  
                                                inner join pg_attribute on pg_attribute.attrelid = pg_class.oid  and  
                                                pg_attribute.attnum = any(pg_constraint.conkey) 
                                                where pg_class.relname = '{0}' and pg_constraint.contype='p' ", item.TableName);
                                            var dts = _itemHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                                            foreach (DataRow row in item.Data.Rows)
                                            {
                                                // Drink rows are keyed by vch_cofferno, plus int_no
                                                // for details, and skip the rejection check, which
                                                // knows only the five core sales tables.
                                                if (item.TableName == "selrofen_u_drink_detail")
                                                {
                                                    var sqlN = string.Format("update {0} set ch_upflag = 'Y' where 1=1 and  vch_cofferno='{1}' and int_no={2}  ", item.TableName, row["vch_cofferno"].ToString().Replace("'", "''"), row["int_no"].ToString());
                                                    if (!pairsnew.Keys.Contains(sqlN))
                                                    {
                                                        pairsnew.Add(sqlN, null);
                                                    }
                                                    continue;
                                                }
                                                else if (item.TableName == "selrofen_u_drink_master")
                                                {
                                                    var sqlN = string.Format("update {0} set ch_upflag = 'Y' where 1=1  and  vch_cofferno='{1}' ", item.TableName, row["vch_cofferno"].ToString().Replace("'", "''"));
                                                    if (!pairsnew.Keys.Contains(sqlN))
                                                    {
                                                        pairsnew.Add(sqlN, null);
                                                    }
                                                    continue;
                                                }

                                                // exceptionNum above zero means this table had
                                                // rejected keys; IsExistPrimaryKeys then decides for
                                                // each row whether it stays unmarked.
                                                if (exceptionNum>0)
                                                {
                                                    var isExist = IsExistPrimaryKeys(listExceptionKeys, item.TableName, row);
                                                    if (isExist)
                                                    {
                                                        continue;
                                                    }
                                                }


                                                string sqlSec = string.Empty;
                                                string sqlFir = string.Format("update {0} set ch_upflag = 'Y' where 1=1", item.TableName);

                                                // Adds one condition per key column and skips key
                                                // names the DataTable lacks. Example: key ch_billno
                                                // with value B'1 gives update selrofen_u_master set
                                                // ch_upflag = 'Y' where 1=1 and ch_billno = 'B''1'.
                                                // Columns whose type maps to Decimal or VarNumeric
                                                // are written unquoted.
                                                foreach (DataRow r in dts.Rows)
                                                {
                                                    DataColumn column = dt.Columns[r[0].ToString()];
                                                    if (column == null) continue;
                                                    if (column.DataType.ToDbType() == DbType.Decimal || column.DataType.ToDbType() == DbType.VarNumeric)
                                                    {
                                                        sqlSec += string.Format(" and {0} = {1}", column.ColumnName, row[column.ColumnName]);
                                                    }
                                                    else
                                                    {
                                                        sqlSec += string.Format(" and {0} = '{1}'", column.ColumnName, row[column.ColumnName].ToString().Replace("'", "''"));
                                                    }
                                                }
                                                // The statement text itself is the key and carries
                                                // no parameters, which also drops repeats of the
                                                // same statement.
                                                if (!pairsnew.ContainsKey(sqlFir + sqlSec))
                                                {
                                                    pairsnew.Add(sqlFir + sqlSec, null);
                                                }
                                            }
                                            // The helper runs all gathered statements in one call,
                                            // and its result replaces flagUp.
                                            flagUp = _itemHelper.ExecuteNonQuery(pairsnew);
                                            Logger.Info("正在上传" + item.TableName + ",已完成" + i + "/" + dt.Rows.Count + "  其中异常：" + exceptionNum + "...");

                                            // A detailed upload log is written only for the five
                                            // core sales tables. With rejections it gives the
                                            // progress and the rejection count; otherwise it lists
                                            // the chunk's bill numbers, or its pay numbers when
                                            // there is no ch_billno column. Any logging error is
                                            // ignored.
                                            try
                                            {
                                                //上传明细日志
                                                if (item.TableName == "selrofen_u_checkout_master"
                                            || item.TableName == "selrofen_u_master"
                                            || item.TableName == "selrofen_u_table"
                                            || item.TableName == "selrofen_u_orderdish"
                                            || item.TableName == "selrofen_u_checkout_detail")
                                                {
                                                    if (exceptionNum>0)
                                                    {
                                                        Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传出现异常    \r\n【#3】上传总数量：{2}      \r\n【#4】异常数量：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, i + "/" + dt.Rows.Count,exceptionNum));
                                                    }
                                                    else
                                                    {

                                                        if (dt.Columns.Contains("ch_billno"))
                                                        {
                                                            Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】上传表数据：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, drs.Count, JsonConvert.SerializeObject(JsonConvert.SerializeObject(drs.OfType<DataRow>().Select(x => x["ch_billno"].ToString()).ToList()))));
                                                        }
                                                        else if (dt.Columns.Contains("ch_payno"))
                                                        {
                                                            Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】上传表数据：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, drs.Count, JsonConvert.SerializeObject(JsonConvert.SerializeObject(drs.OfType<DataRow>().Select(x => x["ch_payno"].ToString()).ToList())) ));
                                                        }
                                                    }
                                                }
                                            }
                                            catch { }

                                            // Progress text counts the rows sent so far against
                                            // the table total, for example 400/450.
                                            if (this.RefreshUI != null)
                                            {
                                                item.DispalyName = "正在上传" + item.ShowName + ",已完成" + i + "/" + dt.Rows.Count + "...";
                                                RefreshUI(item);
                                            }



                                        }
                                        else
                                        {
                                            // SQLite rows are addressed by rowid, read back from
                                            // the uniqueID column. Example: rows 3, 7 and 9, none
                                            // rejected, give update selrofen_u_master set
                                            // ch_upflag = 'Y' where rowid in (3,7,9).
                                            string uniqueIds = string.Empty;
                                            drs.ForEach(r =>
                                            {
                                                if (exceptionNum > 0)
                                                {
                                                    var isExist = IsExistPrimaryKeys(listExceptionKeys, item.TableName, r);
                                                    if (isExist)
                                                    {
                                                        // Returning inside the lambda skips only this row,
                                                        // so a rejected row is left out of the rowid list.
                                                        return;
                                                    }
                                                }
                                                // Each row needs a numeric uniqueID, which only the
                                                // queries that select rowid provide.
                                                uniqueIds += Convert.ToInt64(r["uniqueID"]) + ",";
                                            });
                                            uniqueIds = uniqueIds.TrimEnd(',');
                                            var sqlIds = string.Format("update {0} set ch_upflag = 'Y' where rowid in ({1})", item.TableName, uniqueIds);
                                            if (!pairsnew.ContainsKey(sqlIds))
                                            {
                                                pairsnew.Add(sqlIds, null);
                                            }
                                            flagUp = _itemHelper.ExecuteNonQuery(pairsnew);

                                            Logger.Info("正在上传" + item.TableName + ",已完成" + i + "/" + dt.Rows.Count + "  其中异常：" + exceptionNum + "...");

                                            try
                                            {
                                                //上传明细日志
                                                if (item.TableName == "selrofen_u_checkout_master"
                                            || item.TableName == "selrofen_u_master"
                                            || item.TableName == "selrofen_u_table"
                                            || item.TableName == "selrofen_u_orderdish"
                                            || item.TableName == "selrofen_u_checkout_detail")
                                                {
                                                    if (exceptionNum>0)
                                                    {
                                                        Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传出现异常    \r\n【#3】上传总数量：{2}      \r\n【#4】异常数量：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName,i + "/" + dt.Rows.Count , exceptionNum));

                                                    }
                                                    else
                                                    {
                                                        Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】更新上传标识sql：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, i + "/" + dt.Rows.Count, string.Format("update {0} set ch_upflag = 'Y' where rowid in ({1})", item.TableName, uniqueIds)));
                                                    }
                                                   
                                                }
                                            }
                                            catch { }

                                            if (this.RefreshUI != null)
                                            {
                                                item.DispalyName = "正在上传" + item.ShowName + ",已完成" + i + "/" + dt.Rows.Count + "...";
                                                RefreshUI(item);
                                            }
                                        }


                                    }
                                }
                                else
                                {
                                    // WriteUploadLog writes only for the material table, so a
                                    // failed chunk of any other table leaves no record here.
                                    WriteUploadLog("失败", item);
                                }
                            }

                            // Rejections from all chunks of this table, merged above, are
                            // forwarded once after the last chunk.
                            UpLoadExceptionData(exceptionDicUp);
                        }
                        #endregion
                        else
                        {
                            // Single-call path for tables with at most SpitNum rows; the whole
                            // loaded table is the payload.
                            var pairsnew = new Dictionary<string, DbParameter[]>();
                            item.Data = dt;

                            // The rename touches only the in-memory table being sent, so the local
                            // parameter row keeps its own name.
                            if (tableName == "selrofen_sys_parameter" && dt != null && dt.Rows.Count > 0)
                            {
                                var drPayid = dt.Rows.OfType<DataRow>().FirstOrDefault(x=>x["vch_parameter"].ToString()== "ZalreNo_ID");
                                if (drPayid!=null)
                                {
                                    drPayid["vch_parameter"] = "zalreno_id_hq";
                                }
                            }


                            // The out argument replaces exceptionDicUp with the service's map for
                            // this call.
                            flagUp = _transferService.Upload(ref item, out exceptionDicUp);

                            var tableNm = item.TableName.ToLower();
                            var exceptionItem = exceptionDicUp.Where(p => p.Key.ToLower().Equals(tableNm)).FirstOrDefault();
                            if (exceptionItem.Value != null)
                            {
                                exceptionNum = exceptionItem.Value.Count;
                                exceptionNumUp = exceptionNumUp + exceptionItem.Value.Count;
                            }

                            if (flagUp)
                            {
                                flagUp = true;

                                // As in the batched path, only tables with a ch_upflag column are
                                // marked, and rejected rows are skipped.
                                if (_itemHelper.HasColumnExists(item.TableName, "ch_upflag"))
                                {

                                    List<CommonKeyValueModel> listExceptionKeys = GetExceptionDataKeys(exceptionDicUp);
                                    WriteUploadLog("成功", item);
                                    
                                        #region 强制更新所有状态
                                        if (!ClientConfig.Current.IsSqlite)
                                        {
                                            sql = string.Format(@"select pg_attribute.attname as colname
                                                from pg_constraint  inner join pg_class  on pg_constraint.conrelid = pg_class.oid  
                                                inner join pg_attribute on pg_attribute.attrelid = pg_class.oid  and  
                                                pg_attribute.attnum = any(pg_constraint.conkey) 
                                                where pg_class.relname = '{0}' and pg_constraint.contype='p' ", item.TableName);
                                            var dts = _itemHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                                            // Walks item.Data, which is dt unless the service
                                            // handed back another item; the key column types are
                                            // still read from dt.
                                            foreach (DataRow row in item.Data.Rows)
                                            {

                                            if (item.TableName == "selrofen_u_drink_detail")
                                            {
                                                var sqlN = string.Format("update {0} set ch_upflag = 'Y' where 1=1 and  vch_cofferno='{1}' and int_no={2}  ", item.TableName, row["vch_cofferno"].ToString().Replace("'", "''"), row["int_no"].ToString());
                                                if (!pairsnew.Keys.Contains(sqlN))
                                                {
                                                    pairsnew.Add(sqlN, null);
                                                }
                                                continue;
                                            }
                                            else if (item.TableName == "selrofen_u_drink_master")
                                            {
                                                var sqlN = string.Format("update {0} set ch_upflag = 'Y' where 1=1  and  vch_cofferno='{1}' ", item.TableName, row["vch_cofferno"].ToString().Replace("'", "''"));
                                                if (!pairsnew.Keys.Contains(sqlN))
                                                {
                                                    pairsnew.Add(sqlN, null);
                                                }
                                                continue;
                                            }


                                            if (exceptionNum > 0)
                                                {
                                                    var isExist = IsExistPrimaryKeys(listExceptionKeys, item.TableName, row);

                                                    if (isExist)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                string sqlSec = string.Empty;
                                                string sqlFir = string.Format("update {0} set ch_upflag = 'Y' where 1=1", item.TableName);
                                                
                                                foreach (DataRow r in dts.Rows)
                                                {
                                                    DataColumn column = dt.Columns[r[0].ToString()];
                                                    if (column == null) continue;
                                                    if (column.DataType.ToDbType() == DbType.Decimal || column.DataType.ToDbType() == DbType.VarNumeric)
                                                    {
                                                        sqlSec += string.Format(" and {0} = {1}", column.ColumnName, row[column.ColumnName]);
                                                    }
                                                    else
                                                    {
                                                        sqlSec += string.Format(" and {0} = '{1}'", column.ColumnName, row[column.ColumnName].ToString().Replace("'", "''"));
                                                    }
                                                }
                                                if (!pairsnew.ContainsKey(sqlFir + sqlSec))
                                                {
                                                    pairsnew.Add(sqlFir + sqlSec, null);
                                                }
                                            }
                                            // All statements run together; flagUp then reflects
                                            // the database update rather than the upload.
                                            flagUp = _itemHelper.ExecuteNonQuery(pairsnew);
                                            Logger.Info("正在上传" + item.TableName + ",总数:" + dt.Rows.Count + ",异常数量：" + exceptionNum + "...");

                                            try
                                            {
                                                //上传明细日志
                                                if (item.TableName == "selrofen_u_checkout_master"
                                            || item.TableName == "selrofen_u_master"
                                            || item.TableName == "selrofen_u_table"
                                            || item.TableName == "selrofen_u_orderdish"
                                            || item.TableName == "selrofen_u_checkout_detail")
                                                {
                                                    if (exceptionNum>0)
                                                    {
                                                        Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传出现异常    \r\n【#3】上传总数量：{2}      \r\n【#4】异常数量：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, exceptionNum));
                                                    }
                                                    else
                                                    {

                                                        if (dt.Columns.Contains("ch_billno"))
                                                        {
                                                            Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】上传数据明细：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, JsonConvert.SerializeObject(dt.Rows.OfType<DataRow>().Select(x => x["ch_billno"].ToString()).ToList())));
                                                        }
                                                        else if (dt.Columns.Contains("ch_payno"))
                                                        {
                                                            Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】上传数据明细：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, JsonConvert.SerializeObject(dt.Rows.OfType<DataRow>().Select(x => x["ch_payno"].ToString()).ToList())));
                                                        }
                                                    }

                                                }

                                                if (this.RefreshUI != null)
                                                {
                                                    // Reports the table as finished, total over total,
                                                    // for example 150/150.
                                                    item.DispalyName = "正在上传" + item.ShowName + ",已完成" + dt.Rows.Count + "/" + dt.Rows.Count + "...";
                                                    RefreshUI(item);
                                                }
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            // On SQLite the single-call path runs one rowid update
                                            // directly, and flagUp is true only when at least one
                                            // row changed.
                                            List<DataRow> rowsList = new List<DataRow>();
                                            rowsList.AddRange(dt.Rows.OfType<DataRow>());
                                            string uniqueIds = string.Empty;
                                            rowsList.ForEach(r =>
                                            {
                                                if (exceptionNum > 0)
                                                {
                                                    var isExist = IsExistPrimaryKeys(listExceptionKeys, item.TableName, r);

                                                    if (isExist)
                                                    {
                                                        return;
                                                    }
                                                }

                                                uniqueIds += Convert.ToInt64(r["uniqueID"]) + ",";
                                            });
                                            uniqueIds = uniqueIds.TrimEnd(',');
                                            flagUp = _itemHelper.ExecuteNonQuery(string.Format("update {0} set ch_upflag = 'Y' where rowid in ({1})", item.TableName, uniqueIds), CommandType.Text) > 0;
                                            Logger.Info("正在上传" + item.TableName + ",总数:" + dt.Rows.Count + ",异常数量：" + exceptionNum + "...");

                                            try
                                            {
                                                //上传明细日志
                                                if (item.TableName == "selrofen_u_checkout_master"
                                            || item.TableName == "selrofen_u_master"
                                            || item.TableName == "selrofen_u_table"
                                            || item.TableName == "selrofen_u_orderdish"
                                            || item.TableName == "selrofen_u_checkout_detail")
                                                {
                                                    if (exceptionNum>0)
                                                    {
                                                        Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传出现异常    \r\n【#3】上传总数量：{2}      \r\n【#4】异常数量：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, exceptionNum));
                                                    }
                                                    else
                                                    {
                                                        Logger.UploadLog(string.Format("########\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】更新上传标识sql：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, string.Format("update {0} set ch_upflag = 'Y' where rowid in ({1})",
                                                        item.TableName, uniqueIds)));
                                                    }
                                                   
                                                }
                                            }
                                            catch { }

                                            if (this.RefreshUI != null)
                                            {
                                                item.DispalyName = "正在上传" + item.ShowName + ",已完成" + dt.Rows.Count + "/" + dt.Rows.Count + "...";
                                                RefreshUI(item);
                                            }

                                        }

                                        #endregion
                                }
                            }
                            else
                            {
                                // The table keeps its unsent flags, so every row is read again on
                                // the next run.
                                WriteUploadLog("失败", item);
                            }

                            UpLoadExceptionData(exceptionDicUp);
                        }
                    }
                    // The time covers the query, the upload and the flag update.
                    // EffectsRecordCount is the number of rows read, rejected ones included.
                    sw.Stop();
                    item.ElapsedTime = sw.ElapsedMilliseconds;
                    item.EffectsRecordCount = dt.Rows.Count;
                    if (this.RefreshUI != null)
                    {
                        RefreshUI(item);
                    }
                }
                catch (Exception ex)
                {
                    // A failing table does not stop the loop. Its rejections are forwarded,
                    // material failures also go to the material log, and the next table is tried.
                    UpLoadExceptionData(exceptionDicUp);
                    if (tableName.Equals("t_st_orderdish_material"))
                    {
                        string strLog = "********2.时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ", 上传" + tableName + "数据失败。" + System.Environment.NewLine + "原因：" + ex.ToString();
                        Logger.WriteOrderdishMaterialLog(strLog);
                    }
                    Logger.Error("上传" + tableName + "数据失败", ex);
                    if (!IsFromAutoUp)
                        MessageBox.Show("上传" + tableName + "数据失败:" + ex.Message);
                }
            }
            #endregion

            try
            {
                // Called once after all tables with branch and terminal number; a failure is only
                // logged.
                _transferService.WriteUpLog(ClientConfig.Current.BranchNo, ClientConfig.Current.PosNo);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            bool flag = true;

            #region 营业数据补传

            // Runs only when some table reported rejections during this call.
            if (exceptionNumUp > 0)//手动上传异常或者所有的异常
            {

                //刷新UI
                if (this.RefreshUI != null)
                {
                    // Placeholder item used only to show the re-upload message.
                    DataItem item = new DataItem
                    {
                        TableName = "营业数据补传",
                        BranchNo = ClientConfig.Current.BranchNo,
                        ShowName = "异常补传",
                        DispalyName = "存在异常数据，正在进行补传..."
                    };

                    RefreshUI(item);
                }

                // This proxy is created without the server address the constructor passes to its
                // proxies.
                EVMETOR.Middleware.Services.Pos.IOrderMasterService orderservice = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Pos.IOrderMasterService>();
                // Asks for data from 24 hours ago to now, with the flag true; the returned items
                // are searched below by table name, ignoring case.
                List<DataItem> items = orderservice.GetOrderMasterModelByBussinessDay(DateTime.Now.AddDays(-1), DateTime.Now, true);


                System.Threading.Thread.Sleep(1000);

                #region 补传master

                // The five sales tables are re-sent in a fixed order: master, table, order lines,
                // checkout master and checkout detail, each through UploadData(ref). flag ends up
                // holding the last result.
                flag = false;
                // FirstOrDefault gives null when the query returns no item for a table, and that
                // table is then skipped.
                DataItem datas = items.Where(x => x.TableName.ToLower().Equals("selrofen_u_master")).FirstOrDefault();
                if (datas != null && datas.Data != null && datas.Data.Rows != null && datas.Data.Rows.Count > 0)
                {
                    // The new item shares the fetched DataTable, so the TableName and any
                    // ch_branchno column that UploadData(ref) adds show up on the fetched item
                    // too.
                    DataItem data = new DataItem();
                    data.BranchNo = ClientConfig.Current.BranchNo;
                    data.DispalyName = datas.DispalyName;
                    data.TableName = datas.TableName;
                    data.Data = datas.Data;
                    flag = UploadData(ref data);//补传异常部分 并且更新状态
                }
                #endregion

                #region 补传table
                DataItem dataitem1 = items.Where(x => x.TableName.ToLower().Equals("selrofen_u_table")).FirstOrDefault();
                if (dataitem1 != null && dataitem1.Data != null && dataitem1.Data.Rows != null && dataitem1.Data.Rows.Count > 0)
                {
                    DataItem data = new DataItem();
                    data.BranchNo = ClientConfig.Current.BranchNo;
                    data.DispalyName = dataitem1.DispalyName;
                    data.TableName = dataitem1.TableName;
                    data.Data = dataitem1.Data;
                    flag = UploadData(ref data);//补传异常部分 并且更新状态
                }
                #endregion

                #region 补传orderdish
                DataItem dataitem2 = items.Where(x => x.TableName.ToLower().Equals("selrofen_u_orderdish")).FirstOrDefault();
                if (dataitem2 != null && dataitem2.Data != null && dataitem2.Data.Rows != null && dataitem2.Data.Rows.Count > 0)
                {
                    DataItem data = new DataItem();
                    data.BranchNo = ClientConfig.Current.BranchNo;
                    data.DispalyName = dataitem2.DispalyName;
                    data.TableName = dataitem2.TableName;
                    data.Data = dataitem2.Data;
                    flag = UploadData(ref data);//补传异常部分 并且更新状态
                }
                #endregion

                #region 补传cybr_u_checkout_master
                DataItem dataitem3 = items.Where(x => x.TableName.ToLower().Equals("selrofen_u_checkout_master")).FirstOrDefault();
                if (dataitem3 != null && dataitem3.Data != null && dataitem3.Data.Rows != null && dataitem3.Data.Rows.Count > 0)
                {
                    DataItem data = new DataItem();
                    data.BranchNo = ClientConfig.Current.BranchNo;
                    data.DispalyName = dataitem3.DispalyName;
                    data.TableName = dataitem3.TableName;
                    data.Data = dataitem3.Data;
                    flag = UploadData(ref data);//补传异常部分 并且更新状态
                }
                #endregion

                #region 补传cybr_u_checkout_detail
                DataItem dataitem4 = items.Where(x => x.TableName.ToLower().Equals("selrofen_u_checkout_detail")).FirstOrDefault();
                if (dataitem4 != null && dataitem4.Data != null && dataitem4.Data.Rows != null && dataitem4.Data.Rows.Count > 0)
                {
                    DataItem data = new DataItem();
                    data.BranchNo = ClientConfig.Current.BranchNo;
                    data.DispalyName = dataitem4.DispalyName;
                    data.TableName = dataitem4.TableName;
                    data.Data = dataitem4.Data;
                    flag = UploadData(ref data);//补传异常部分 并且更新状态
                }
                #endregion
            }
            #endregion
        }

        #region 私有方法

        /// <summary>
        /// 上传本地数据到总部
        /// </summary>
        /// <param name="item"></param>
        public bool UploadData(ref DataItem item)
        {
            // Returns false when the single-call upload fails or anything throws. In the batched
            // path the chunk results are not returned, so the method returns true even when a
            // chunk failed.
            bool flag = false;

            Dictionary<string, List<string>> exceptionDicUp = new Dictionary<string, List<string>>();
            // Here EffectsRecordCount counts rejected rows, not rows read: it is reset to zero,
            // then added to for each chunk or set once on the single-call path.
            item.EffectsRecordCount = 0;
            int exceptionNum = 0;

            try
            {
                // Works on the caller's DataTable directly, renaming it and possibly adding
                // ch_branchno.
                DataTable dt = item.Data;
                dt.TableName = item.TableName;
                if (!dt.Columns.Contains("ch_branchno"))
                {
                    dt.Columns.Add(new DataColumn()
                    {
                        ColumnName = "ch_branchno",
                        DataType = typeof(string),
                        AllowDBNull = false,
                        DefaultValue = ClientConfig.Current.BranchNo
                    });
                }
                if (dt.Rows.Count > 0)
                {

                    #region 分批上传
                    if (!(SpitNum > 0))//选的值小于或等于0  给默认值 200
                    {
                        SpitNum = 200;
                    }


                    if (dt.Rows.Count > SpitNum)//大于分批值的情况下分批上传
                    {
                        var pairsnew = new Dictionary<string, DbParameter[]>();

                        // Same chunking as UploadData: Skip and Take by SpitNum, with i advanced
                        // by the rows taken.
                        for (int i=0;i< dt.Rows.Count ; )
                        {
                            var drs = dt.Rows.Cast<DataRow>().Skip(i).Take(SpitNum).ToList();
                            DataTable dtss = dt.Clone();
                            foreach (DataRow dr in drs)
                            {
                                dtss.ImportRow(dr);
                            }                            

                            // Each chunk gets a new DataItem marked DownloadType.Full, so the
                            // caller's item keeps the full table.
                            DataItem items = new DataItem()
                            {
                                BranchNo = item.BranchNo,
                                DispalyName = item.DispalyName,
                                DownloadType = DownloadType.Full,
                                TableName = item.TableName,
                                Data = dtss
                            };

                            Dictionary<string, List<string>> exceptionDic = new Dictionary<string, List<string>>();
                            flag = _transferService.Upload(ref items, out exceptionDic);
                            var tableNm = items.TableName.ToLower();
                            var exceptionItem = exceptionDic.Where(p => p.Key.ToLower().Equals(tableNm)).FirstOrDefault();
                            if (exceptionItem.Value != null)
                            {
                                // Rejection counts add up across chunks into the caller's item,
                                // which is how the caller can tell how many rows stayed unmarked.
                                item.EffectsRecordCount += exceptionItem.Value.Count;
                                exceptionNum = exceptionItem.Value.Count;
                            }

                            //重组map
                            exceptionDicUp = MergeDictionary(exceptionDicUp, exceptionDic);
                            i = i + drs.Count;
                            if (flag)
                            {
                                flag = true;
                                if (_itemHelper.HasColumnExists(items.TableName, "ch_upflag"))
                                {
                                    List<CommonKeyValueModel> listExceptionKeys = GetExceptionDataKeys(exceptionDic);
                                    WriteUploadLog("成功", items);
                                    // Unlike UploadData, there is no drink-table case here; each
                                    // row is keyed by the catalog primary key of the table.
                                    if (!ClientConfig.Current.IsSqlite)
                                    {
                                        var sql = string.Format(@"select pg_attribute.attname as colname
                                                from pg_constraint  inner join pg_class  on pg_constraint.conrelid = pg_class.oid  
                                                inner join pg_attribute on pg_attribute.attrelid = pg_class.oid  and  
                                                pg_attribute.attnum = any(pg_constraint.conkey) 
                                                where pg_class.relname = '{0}' and pg_constraint.contype='p' ", item.TableName);
                                        var dts = _itemHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                                        foreach (DataRow row in items.Data.Rows)
                                        {
                                            if (exceptionNum > 0)
                                            {
                                                var isExist = IsExistPrimaryKeys(listExceptionKeys, item.TableName, row);

                                                if (isExist)
                                                {
                                                    continue;
                                                }
                                            }

                                            string sqlSec = string.Empty;
                                            string sqlFir = string.Format("update {0} set ch_upflag = 'Y' where 1=1", item.TableName);

                                            foreach (DataRow r in dts.Rows)
                                            {
                                                DataColumn column = dt.Columns[r[0].ToString()];
                                                if (column == null) continue;
                                                if (column.DataType.ToDbType() == DbType.Decimal || column.DataType.ToDbType() == DbType.VarNumeric)
                                                {
                                                    sqlSec += string.Format(" and {0} = {1}", column.ColumnName, row[column.ColumnName]);
                                                }
                                                else
                                                {
                                                    sqlSec += string.Format(" and {0} = '{1}'", column.ColumnName, row[column.ColumnName].ToString().Replace("'", "''"));
                                                }
                                            }
                                            if (!pairsnew.ContainsKey(sqlFir + sqlSec))
                                            {
                                                pairsnew.Add(sqlFir + sqlSec, null);
                                            }
                                        }
                                        flag = _itemHelper.ExecuteNonQuery(pairsnew);
                                        EVMETOR.Middleware.Logger.Info("正在补传上传" + item.TableName + ",总数:" + dt.Rows.Count + ",异常数量：" + exceptionNum + "...");
                                        try
                                        {
                                            //上传明细日志
                                            if (item.TableName == "selrofen_u_checkout_master"
                                        || item.TableName == "selrofen_u_master"
                                        || item.TableName == "selrofen_u_table"
                                        || item.TableName == "selrofen_u_orderdish"
                                        || item.TableName == "selrofen_u_checkout_detail")
                                            {
                                                if (exceptionNum>0)
                                                {
                                                    EVMETOR.Middleware.Logger.UploadLog(string.Format("########补传 \r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传出现异常    \r\n【#3】上传总数量：{2}      \r\n【#4】异常数量：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, exceptionNum));
                                                }
                                                else
                                                {

                                                    // On success this log serializes the chunk's rows
                                                    // themselves, not just their bill or pay numbers.
                                                    EVMETOR.Middleware.Logger.UploadLog(string.Format("########补传 \r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】上传表数据：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, drs.Count, JsonConvert.SerializeObject(drs)));
                                                }

                                            }
                                        }
                                        catch { }
                                    }
                                    else
                                    {
                                        string uniqueIds = string.Empty;
                                        drs.ForEach(r =>
                                        {
                                            if (exceptionNum > 0)
                                            {
                                                // The lower-cased table name is passed; the five
                                                // names IsExistPrimaryKeys knows are already lower
                                                // case, so the lookup gives the same result.
                                                var isExist = IsExistPrimaryKeys(listExceptionKeys, tableNm, r);

                                                if (isExist)
                                                {
                                                    return;
                                                }
                                            }
                                            uniqueIds += Convert.ToInt64(r["uniqueID"]) + ",";
                                        });
                                        uniqueIds = uniqueIds.TrimEnd(',');
                                        pairsnew.Add(string.Format("update {0} set ch_upflag = 'Y' where rowid in ({1})", item.TableName, uniqueIds), null);
                                        flag = _itemHelper.ExecuteNonQuery(pairsnew);
                                        EVMETOR.Middleware.Logger.Info("正在补传上传" + item.TableName + ",已完成" + i + "/" + dt.Rows.Count + "  其中异常：" + exceptionNum + "...");
                                        try
                                        {
                                            //上传明细日志
                                            if (item.TableName == "selrofen_u_checkout_master"
                                        || item.TableName == "selrofen_u_master"
                                        || item.TableName == "selrofen_u_table"
                                        || item.TableName == "selrofen_u_orderdish"
                                        || item.TableName == "selrofen_u_checkout_detail")
                                            {
                                                if (exceptionNum>0)
                                                {
                                                    EVMETOR.Middleware.Logger.UploadLog(string.Format("########补传 \r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传出现异常    \r\n【#3】上传总数量：{2}      \r\n【#4】异常数量：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, i + "/" + dt.Rows.Count, exceptionNum));
                                                }
                                                else
                                                {
                                                    EVMETOR.Middleware.Logger.UploadLog(string.Format("########补传 \r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】更新上传标识sql：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, i+"/"+ dt.Rows.Count, string.Format("update {0} set ch_upflag = 'Y' where rowid in ({1})", item.TableName, uniqueIds)));
                                                }
                                                
                                            }
                                        }
                                        catch { }
                                    }
                                    
                                }
                            }
                            else
                            {
                                //错误信息写入本地日志
                                try
                                {
                                    // The failure log has its own try so that a logging error does
                                    // not end the chunk loop.
                                    WriteUploadLog("失败", items);
                                }
                                catch
                                {
                                }
                            }
                        }

                        // All chunks' rejections, merged, are forwarded once after the loop.
                        UpLoadExceptionData(exceptionDicUp);
                    }
                    #endregion
                    else
                    {
                        var pairsnew = new Dictionary<string, DbParameter[]>();
                        item.Data = dt;
                        // One call for the whole table; the out argument replaces exceptionDicUp.
                        flag = _transferService.Upload(ref item, out exceptionDicUp);
                        var tableNm = item.TableName.ToLower();
                        var exceptionItem = exceptionDicUp.Where(p => p.Key.ToLower().Equals(tableNm)).FirstOrDefault();
                        if (exceptionItem.Value != null)
                        {
                            item.EffectsRecordCount = exceptionItem.Value.Count;
                            exceptionNum = exceptionItem.Value.Count;
                        }

                        if (flag)
                        {
                            flag = true;
                            if (_itemHelper.HasColumnExists(item.TableName, "ch_upflag"))
                            {
                                List<CommonKeyValueModel> listExceptionKeys = GetExceptionDataKeys(exceptionDicUp);
                                WriteUploadLog("成功", item);
                                if (!ClientConfig.Current.IsSqlite)
                                {

                                    var sql = string.Format(@"select pg_attribute.attname as colname
                                                from pg_constraint  inner join pg_class  on pg_constraint.conrelid = pg_class.oid  
                                                inner join pg_attribute on pg_attribute.attrelid = pg_class.oid  and  
                                                pg_attribute.attnum = any(pg_constraint.conkey) 
                                                where pg_class.relname = '{0}' and pg_constraint.contype='p' ", item.TableName);
                                    var dts = _itemHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                                    foreach (DataRow row in dt.Rows)
                                    {

                                        if (exceptionNum > 0)
                                        {
                                            var isExist = IsExistPrimaryKeys(listExceptionKeys, item.TableName, row);

                                            if (isExist)
                                            {
                                                continue;
                                            }
                                        }

                                        string sqlSec = string.Empty;
                                        string sqlFir = string.Format("update {0} set ch_upflag = 'Y' where 1=1", item.TableName);

                                        foreach (DataRow r in dts.Rows)
                                        {
                                            DataColumn column = dt.Columns[r[0].ToString()];
                                            if (column == null) continue;
                                            if (column.DataType.ToDbType() == DbType.Decimal || column.DataType.ToDbType() == DbType.VarNumeric)
                                            {
                                                sqlSec += string.Format(" and {0} = {1}", column.ColumnName, row[column.ColumnName]);
                                            }
                                            else
                                            {
                                                sqlSec += string.Format(" and {0} = '{1}'", column.ColumnName, row[column.ColumnName].ToString().Replace("'", "''"));
                                            }
                                        }
                                        if (!pairsnew.ContainsKey(sqlFir + sqlSec))
                                        {
                                            pairsnew.Add(sqlFir + sqlSec, null);
                                        }
                                    }
                                    flag = _itemHelper.ExecuteNonQuery(pairsnew);
                                    EVMETOR.Middleware.Logger.Info("正在补传上传"+ item.TableName + ",总数:" + dt.Rows.Count + ",异常数量：" + exceptionNum + "...");
                                    try
                                    {
                                        //上传明细日志
                                        if (item.TableName == "selrofen_u_checkout_master"
                                    || item.TableName == "selrofen_u_master"
                                    || item.TableName == "selrofen_u_table"
                                    || item.TableName == "selrofen_u_orderdish"
                                    || item.TableName == "selrofen_u_checkout_detail")
                                        {
                                            if (exceptionNum>0)
                                            {
                                                EVMETOR.Middleware.Logger.UploadLog(string.Format("########补传\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传出现异常    \r\n【#3】上传总数量：{2}      \r\n【#4】异常数量：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, exceptionNum));
                                            }
                                            else
                                            {

                                                // On success the whole DataTable is serialized into
                                                // the upload log.
                                                EVMETOR.Middleware.Logger.UploadLog(string.Format("########补传\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】上传数据明细：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, JsonConvert.SerializeObject(dt)));
                                            }

                                        }
                                    }
                                    catch { }
                                }
                                else
                                {
                                    string uniqueIds = string.Empty;
                                    dt.Rows.OfType<DataRow>().ToList().ForEach(r =>
                                    {
                                        if (exceptionNum > 0)
                                        {
                                            // dt.TableName was set from item.TableName at the
                                            // start, so this is the same name as in the other
                                            // branches.
                                            var isExist = IsExistPrimaryKeys(listExceptionKeys, dt.TableName, r);

                                            if (isExist)
                                            {
                                                return;
                                            }
                                        }
                                        uniqueIds += Convert.ToInt64(r["uniqueID"]) + ",";
                                    });
                                    uniqueIds = uniqueIds.TrimEnd(',');
                                    flag = _itemHelper.ExecuteNonQuery(string.Format("update {0} set ch_upflag = 'Y' where rowid in ({1})", item.TableName, uniqueIds), CommandType.Text) > 0;
                                    EVMETOR.Middleware.Logger.Info("正在补传上传" + item.TableName + ",总数量:" + dt.Rows.Count + "  异常数量：" + item.EffectsRecordCount + "...");
                                    try
                                    {
                                        //上传明细日志
                                        if (item.TableName == "selrofen_u_checkout_master"
                                    || item.TableName == "selrofen_u_master"
                                    || item.TableName == "selrofen_u_table"
                                    || item.TableName == "selrofen_u_orderdish"
                                    || item.TableName == "selrofen_u_checkout_detail")
                                        {
                                            // Reads the table's rejection entry again instead of
                                            // using exceptionNum; both come from the same map.
                                            var data = exceptionDicUp.Where(p => p.Key.ToLower().Equals(tableNm)).FirstOrDefault();
                                            if (data.Value != null && data.Value.Count > 0)
                                            {
                                                EVMETOR.Middleware.Logger.UploadLog(string.Format("########补传\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传出现异常    \r\n【#3】上传总数量：{2}      \r\n【#4】异常数量：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, data.Value.Count));
                                            }
                                            else
                                            {
                                                EVMETOR.Middleware.Logger.UploadLog(string.Format("########补传\r\n【#1】时间：{0}    \r\n【#2】表名：{1}上传完成    \r\n【#3】上传数量：{2}     \r\n【#4】更新上传标识sql：{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.TableName, dt.Rows.Count, string.Format("update {0} set ch_upflag = 'Y' where rowid in ({1})",
                                                 item.TableName, uniqueIds)));
                                            }
                                            
                                        }
                                        
                                    }
                                    catch { }
                                }
                            }
                        }
                        else
                        {
                            // On failure the rejections are still forwarded before returning
                            // false, and the closing WriteUpLog call is skipped.
                            UpLoadExceptionData(exceptionDicUp);
                            WriteUploadLog("失败", item);
                            return false;
                        }

                        UpLoadExceptionData(exceptionDicUp);
                    }


                }
            }
            catch
            {
                // Any exception returns false after forwarding the rejections received so far;
                // only a short UploadLog line records it.
                UpLoadExceptionData(exceptionDicUp);
                EVMETOR.Middleware.Logger.UploadLog("上传" + item.TableName + "数据失败");
                return false;

            }

            try
            {
                // Reached after success on either path, and also after a batched run whose chunks
                // failed; an error here is ignored.
                _transferService.WriteUpLog(ClientConfig.Current.BranchNo, ClientConfig.Current.PosNo);
            }
            catch { }
            return true;
        }

        /// <summary>
        /// 写入上传日志
        /// </summary>
        /// <param name="result"></param>
        /// <param name="item"></param>
        private void WriteUploadLog(string result, DataItem item)
        {
            // Writes only for t_st_orderdish_material, serializing the whole DataTable with the
            // result word. Other tables, and any serialization or logging error, produce nothing.
            try
            {
                if (item != null)
                {
                    if (item.TableName.Equals("t_st_orderdish_material"))
                    {
                        string data = JsonConvert.SerializeObject(item.Data);
                        string strLog = "********1.1上传数据" + item.TableName + result + "。" + System.Environment.NewLine + "数据明细：" + data;
                        Logger.WriteOrderdishMaterialLog(strLog);
                    }
                }

            }
            catch { }
        }


        /// <summary>
        /// 更新服务器上次反结账操作下次上传
        /// </summary>
        public void RefreshBackMasterStatus()
        {

            // Finds checkout masters in state N that are not yet uploaded. For each row with a
            // bill number, the server gets the pay number, the bill number and the branch.
            string sql = string.Format("SELECT ch_billno,ch_payno FROM selrofen_u_checkout_master  WHERE ch_state = 'N' AND ifnull(ch_upflag,'N') = 'N'");
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            DataTable dt = _itemHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);
            if (dt == null || dt.Rows.Count == 0) return;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                object billno = dt.Rows[i][0];
                // Rows with a null, DBNull or empty bill number are skipped, and each call is made
                // per row, one request per checkout.
                if (billno == DBNull.Value || billno == null || billno.ToString() == "") continue;
                //增加billno参数  从本地取到数据的开单号  更新上传时间  
                _transferService.RefreshMasterStatus(dt.Rows[i][1].ToString(), billno.ToString(), ClientConfig.Current.BranchNo);
            }

        }


        /// <summary>
        /// 获取退订上传数据
        /// </summary>
        public void ReturnCheckout()
        {
            string sql = string.Format("SELECT * FROM t_temp_uncheckout  WHERE ifnull(ch_state,'N') = 'N'");
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            // Loads t_temp_uncheckout rows whose ch_state is N or null into ReturnCheckoutModel
            // records through the helper.
            IList<ReturnCheckoutModel> records = _itemHelper.ExecuteQueryAsList<ReturnCheckoutModel>(sql, CommandType.Text);

            if (records == null || records.Count == 0) return;
        }


        /// <summary>
        /// 反结账检测
        /// </summary>
        public void BackDataCheck()
        {
            try
            {
                // Sends the pay numbers of uploaded checkouts in state T from the last 30 days,
                // and sets ch_upflag back to N for each pay number the server returns, so the next
                // UploadData reads those checkouts again.
                string sql = "SELECT ch_payno FROM selrofen_u_checkout_master WHERE ch_state = 'T' AND ch_upflag = 'Y' AND dt_operdate > '{0}'";
                DateTime days = DateTime.Now;//默认30天
                days = days.AddDays(-30);
                sql = string.Format(sql, days.ToString("yyyy-MM-dd HH:mm:ss"));
                DataTable dt = _itemHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);
                if (dt == null || dt.Rows.Count == 0) return;
                string nos = string.Empty;
                // Pay numbers are joined unquoted, for example P1,P2.
                dt.Rows.OfType<DataRow>().ToList().ForEach(x => { nos += x[0].ToString() + ","; });
                nos = nos.TrimEnd(',');
                // The branch here comes from OwnerBranch.ChBranchno, not from BranchNo as
                // elsewhere; an empty answer ends the check.
                string backNo = _transferService.BackBillDataCheck(nos, ClientConfig.Current.OwnerBranch.ChBranchno);
                if (string.IsNullOrEmpty(backNo))
                {
                    return;
                }
                string[] backNos = backNo.Split(',');
                // Builds a quoted list. For an answer A,B the text grows to 'A','B',' ; trimming
                // trailing quotes leaves 'A','B', and trimming the comma leaves 'A','B'.
                nos = "'";
                backNos.OfType<string>().ToList().ForEach(x => { nos += x.Replace("'", "''") + "','"; });
                nos = nos.TrimEnd('\'');
                nos = nos.TrimEnd(',');
                sql = string.Format("UPDATE selrofen_u_checkout_master SET ch_upflag = 'N' WHERE ch_payno IN ({0})", nos);
                _itemHelper.ExecuteNonQuery(sql, CommandType.Text);
            }
            catch (Exception ex)
            {
                // Any error, from the query, the service or the update, is logged and the method
                // returns normally.
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// 解析上传异常的数据
        /// </summary>
        /// <param name="exceptionDicUp"></param>
        public void UpLoadExceptionData(Dictionary<string, List<string>> exceptionDicUp)
        {
            // Parses the map into per-table key lists and hands them to
            // CommonService.UploadExceptionDataOperation. It is called after every upload, and an
            // empty map gives an empty list.
            List<CommonKeyValueModel> listExceptionKeys = GetExceptionDataKeys(exceptionDicUp);
            bool success = CommonService.UploadExceptionDataOperation(listExceptionKeys);
        }



        /// <summary>
        /// 2个字典合并
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public Dictionary<string, List<string>> MergeDictionary(Dictionary<string, List<string>> first, Dictionary<string, List<string>> second)
        {
            // Changes and returns first. Lists for keys new to first are taken from second by
            // reference, and lists for existing keys get second's items appended. A null first
            // becomes a new dictionary and a null second returns first unchanged. Any exception,
            // such as a null list under a shared key, returns a new empty dictionary instead.
            try
            {
                if (first == null)
                    first = new Dictionary<string, List<string>>();

                if (second == null)
                    return first;

                foreach (var item in second)
                {
                    if (!first.ContainsKey(item.Key))
                    {
                        first.Add(item.Key, item.Value);
                    }
                    else
                    {
                        if (item.Value.Count > 0)
                        {
                            first[item.Key].AddRange(item.Value);
                        }
                    }
                }
                return first;
            }
            catch
            {
                return new Dictionary<string, List<string>>();
            }

        }

        /// <summary>
        /// 获取异常数据的主键
        /// </summary>
        /// <param name="exceptionDicUp"></param>
        /// <returns></returns>
        public List<CommonKeyValueModel> GetExceptionDataKeys(Dictionary<string, List<string>> exceptionDicUp)
        {
            // Builds one CommonKeyValueModel per table for the five core sales tables, each
            // holding a comma-separated key list. Each rejection string is split on #, the first
            // part containing the key name is split on colons, and only a two-part result is used.
            // Example: "ch_billno:B1#x:1" and "ch_billno:B2" give Value 'B1','B2' for
            // selrofen_u_master.
            List<CommonKeyValueModel> list = new List<CommonKeyValueModel>();
            try
            {
                if (exceptionDicUp != null && exceptionDicUp.Count > 0)
                {
                    var model = new CommonKeyValueModel();
                    var exceptionItemUpMaster = exceptionDicUp.Where(p => p.Key.ToLower().Equals("selrofen_u_master")).FirstOrDefault();
                    if (exceptionItemUpMaster.Value != null && exceptionItemUpMaster.Value.Count > 0)
                    {
                        string Pks = "";
                        exceptionItemUpMaster.Value.ForEach(p =>
                        {
                            var aaress = p.Split('#').ToList();

                            string chbillno = aaress.Where(m => m.ToLower().Contains("ch_billno")).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(chbillno))
                            {
                                string[] pf = chbillno.Split(':');
                                // A value that itself contains a colon splits into more than two
                                // parts and is dropped.
                                if (pf.Length == 2)
                                {
                                    Pks += string.Format("'{0}',", pf[1]);
                                }
                            }
                        });

                        // Trim removes the trailing comma left by the loop; when nothing was
                        // parsed the table gets no entry at all.
                        Pks = Pks.Trim(',');

                        if (!string.IsNullOrWhiteSpace(Pks))
                        {
                            model.Key = "selrofen_u_master";
                            model.Value = Pks;
                            list.Add(model);
                            // A new model replaces the one just added, so the next table does not
                            // overwrite it.
                            model = new CommonKeyValueModel();
                        }
                    }
                    var exceptionItemUpTable = exceptionDicUp.Where(p => p.Key.ToLower().Equals("selrofen_u_table")).FirstOrDefault();
                    if (exceptionItemUpTable.Value != null && exceptionItemUpTable.Value.Count > 0)
                    {
                        string Pks = "";
                        exceptionItemUpTable.Value.ForEach(p =>
                        {

                            var aaress = p.Split('#').ToList();

                            //uuid
                            string uuid = aaress.Where(m => m.ToLower().Contains("uuid")).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(uuid))
                            {
                                string[] pf = uuid.Split(':');
                                if (pf.Length == 2)
                                {
                                    // uuid keys are quoted and lower-cased, for example 'ab12'.
                                    Pks += string.Format("'{0}',", pf[1].ToLower());
                                }
                            }
                        });

                        Pks = Pks.Trim(',');

                        if (!string.IsNullOrWhiteSpace(Pks))
                        {
                            model.Key = "selrofen_u_table";
                            model.Value = Pks;
                            list.Add(model);
                            model = new CommonKeyValueModel();
                        }
                    }
                    var exceptionItemUpdish = exceptionDicUp.Where(p => p.Key.ToLower().Equals("selrofen_u_orderdish")).FirstOrDefault();
                    if (exceptionItemUpdish.Value != null && exceptionItemUpdish.Value.Count > 0)
                    {
                        string Pks = "";
                        exceptionItemUpdish.Value.ForEach(p =>
                        {
                            var aaress = p.Split('#').ToList();

                            //int_flowID
                            string intFlowID = aaress.Where(m => m.ToLower().Contains("int_flowid")).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(intFlowID))
                            {
                                string[] pf = intFlowID.Split(':');
                                if (pf.Length == 2)
                                {
                                    // int_flowID keys are unquoted numbers, for example 15,16,
                                    // which IsExistPrimaryKeys splits on commas again.
                                    Pks += string.Format("{0},", pf[1]);
                                }
                            }
                        });

                        Pks = Pks.Trim(',');

                        if (!string.IsNullOrWhiteSpace(Pks))
                        {
                            model.Key = "selrofen_u_orderdish";
                            model.Value = Pks;
                            list.Add(model);
                            model = new CommonKeyValueModel();
                        }
                    }

                    var exceptionItemUpCheckoutMaster = exceptionDicUp.Where(p => p.Key.ToLower().Equals("selrofen_u_checkout_master")).FirstOrDefault();
                    if (exceptionItemUpCheckoutMaster.Value != null && exceptionItemUpCheckoutMaster.Value.Count > 0)
                    {
                        string Pks = "";
                        exceptionItemUpCheckoutMaster.Value.ForEach(p =>
                        {
                            var aaress = p.Split('#').ToList();

                            string chpayno = aaress.Where(m => m.ToLower().Contains("ch_payno")).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(chpayno))
                            {
                                string[] pf = chpayno.Split(':');
                                if (pf.Length == 2)
                                {
                                    // Pay numbers are quoted like bill numbers.
                                    Pks += string.Format("'{0}',", pf[1]);
                                }
                            }
                        });

                        Pks = Pks.Trim(',');

                        if (!string.IsNullOrWhiteSpace(Pks))
                        {
                            model.Key = "selrofen_u_checkout_master";
                            model.Value = Pks;
                            list.Add(model);
                            model = new CommonKeyValueModel();
                        }
                    }

                    var exceptionItemUpCheckDetail = exceptionDicUp.Where(p => p.Key.ToLower().Equals("selrofen_u_checkout_detail")).FirstOrDefault();
                    if (exceptionItemUpCheckDetail.Value != null && exceptionItemUpCheckDetail.Value.Count > 0)
                    {
                        string Pks = "";
                        exceptionItemUpCheckDetail.Value.ForEach(p =>
                        {
                            var aaress = p.Split('#').ToList();

                            //int_flowID
                            string intFlowID = aaress.Where(m => m.ToLower().Contains("int_flowid")).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(intFlowID))
                            {
                                string[] pf = intFlowID.Split(':');
                                if (pf.Length == 2)
                                {
                                    Pks += string.Format("{0},", pf[1]);
                                }
                            }
                        });

                        Pks = Pks.Trim(',');

                        if (!string.IsNullOrWhiteSpace(Pks))
                        {
                            model.Key = "selrofen_u_checkout_detail";
                            model.Value = Pks;
                            list.Add(model);
                            model = new CommonKeyValueModel();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any parse error the tables parsed so far are still returned.
                Logger.Error("解析上传异常数据出错",ex);
            }

            return list;
        }


        /// <summary>
        /// String keys are matched by Contains on the joined key string, not by exact key, so a key
        /// that is a substring of another listed key also counts as rejected. int_flowID keys are
        /// matched exactly against the comma-separated list. Returns false when the
        /// table has no entry or the key column is missing.
        /// </summary>
        public bool IsExistPrimaryKeys(List<CommonKeyValueModel> list, string tablename, DataRow dr)
        {

            // Exact, case-sensitive match on the table names that GetExceptionDataKeys writes.
            var aa = list.Find(x => x.Key == tablename);
            if (aa == null)
                return false;

            else if (tablename == "selrofen_u_master" && dr.Table.Columns.Contains("ch_billno"))
            {
                // Example: with Value 'B10','B2', bill B1 counts as rejected because B1 occurs
                // inside 'B10'.
                if (aa.Value.Contains(dr["ch_billno"].ToString()))
                {
                    EVMETOR.Middleware.Logger.UploadLog(string.Format(" ### selrofen_u_master   ch_billno：{0} 异常，不更新状态 ",dr["ch_billno"].ToString()));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (tablename == "selrofen_u_table" && dr.Table.Columns.Contains("uuid"))
            {
                // The row's uuid is compared as stored, as a plain substring of the quoted list.
                if (aa.Value.Contains(dr["uuid"].ToString()))
                {
                    EVMETOR.Middleware.Logger.UploadLog(string.Format(" ### selrofen_u_table   uuid：{0} 异常，不更新状态 ",dr["uuid"].ToString()));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (tablename == "selrofen_u_orderdish" && dr.Table.Columns.Contains("int_flowID"))
            {
                // Example: Value 15,16 matches int_flowID 16 but not 1, because the list is split
                // and each part compared whole.
                if (aa.Value.Split(',').Select(k => k.Trim()).Contains(dr["int_flowID"].ToString()))
                {
                    EVMETOR.Middleware.Logger.UploadLog(string.Format(" ### selrofen_u_orderdish   int_flowID：{0} 异常，不更新状态 ",dr["int_flowID"].ToString()));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (tablename == "selrofen_u_checkout_master" && dr.Table.Columns.Contains("ch_payno"))
            {
                // Pay numbers use the same substring match as bill numbers.
                if (aa.Value.Contains(dr["ch_payno"].ToString()))
                {
                    EVMETOR.Middleware.Logger.UploadLog(string.Format(" ### selrofen_u_checkout_master   ch_payno：{0} 异常，不更新状态 ",dr["ch_payno"].ToString()));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (tablename == "selrofen_u_checkout_detail" && dr.Table.Columns.Contains("int_flowID"))
            {
                // Checkout details use the same exact list match as order lines.
                if (aa.Value.Split(',').Select(k => k.Trim()).Contains(dr["int_flowID"].ToString()))
                {
                    EVMETOR.Middleware.Logger.UploadLog(string.Format(" ### selrofen_u_checkout_detail   int_flowID：{0} 异常，不更新状态 ",dr["int_flowID"].ToString()));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;

        }


        #endregion


    }
}
