/*
 * Pulls reference and master data from a remote data-transfer service and rewrites the matching
 * tables in a local database, which is SQLite when the client type is "0" and PostgreSQL
 * otherwise. The constructor picks the database helper and builds three name maps: a bulk list,
 * the main list and a subset whose changes raise an upload flag. DownloadData reads stored flow
 * ids for incremental tables, calls the service per table, turns each returned DataTable into a
 * batch of SQL text, runs the batch, and reports timing through RefreshUI. Afterwards it
 * recomputes settlement dates on checkout rows, fires RefreshLocalCache, reconciles a fixed set of
 * system dishes and reads a web address parameter. Each batch is a dictionary keyed by statement
 * text, so repeated statements are made distinct with space padding.
 */
using EVMETOR.Core.Data;
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SQLite;
using System.Data.Common;
using Npgsql;
using EVMETOR.Core;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.DataTransfer;

namespace EVMETOR.Client.Common.DataTransfer
{
    /// <summary>
    /// 数据下载
    /// </summary>
    public class Downloader
    {

        /// <summary>
        /// 数据下载项目刷新UI
        /// </summary>
        public Action<DataItem> RefreshUI { get; set; }

        /// <summary>
        /// 刷新品项对象
        /// </summary>
        public Action RefreshLocalCache { get; set; }

        /// <summary>
        /// Service proxy created once in the constructor against
        /// ClientConfig.Current.ServerAddress; it serves Download, UpdateDishTransState and
        /// GetSysDishData for the lifetime of this object.
        /// </summary>
        Middleware.Services.DataTransfer.IDataTransferService _downloadService = null;
        /// <summary>
        /// Local database helper; every local read, existence check and batched write in this class
        /// goes through it, so its SQL dialect must match the ClientType branch used to build the
        /// statements.
        /// </summary>
        Core.Data.IDatabaseHelper _itemHelper = null;

        /// <summary>
        /// When true, DownloadData also shows a message box for each failed table besides logging
        /// it; DownloadDataE ignores this field and only logs.
        /// </summary>
        public bool ShowErrorMsg = true;

        /// <summary>
        /// 增量下载数据
        /// </summary>
        private string _incrementDownloadData = string.Empty;

        /// <summary>
        /// 下载的数据表
        /// </summary>
        private IDictionary<string, string> _downloadTables = null;

        /// <summary>
        /// 需要上传到微餐厅3的数据表
        /// </summary>
        private IDictionary<string, string> _downloadTablesForWCT3 = null;

        /// <summary>
        /// 批量下载的数据表
        /// </summary>
        private IDictionary<string, string> _dTE = null;

        /// <summary>
        /// incrementDownloadData is searched as plain text, not split into names: a table counts as
        /// incremental when its name, with any "CustomDownload_" prefix removed, occurs anywhere in
        /// it as a substring. For example, if the string holds "selrofen_bt_dish_spec", the key
        /// "CustomDownload_selrofen_bt_dish" also matches, because "selrofen_bt_dish" is a
        /// substring of it.
        /// </summary>
        public Downloader(string incrementDownloadData)
        {
            _incrementDownloadData = incrementDownloadData;
            // One proxy instance is reused for all downloads started from this object.
            _downloadService = Middleware.ServiceProxy.Create<Middleware.Services.DataTransfer.IDataTransferService>(ClientConfig.Current.ServerAddress);

            // The client type decides both the helper class and the SQL dialect chosen later
            // (ifnull against COALESCE, sqlite_master against pg_class, INSERT OR IGNORE against
            // INSERT).
            if (ClientConfig.Current.ClientType == "0")
            {
                // SQLite uses the item data file and its password from the client configuration.
                _itemHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                // Any client type other than "0" goes to PostgreSQL through the global connection
                // string.
                _itemHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            }
            // Tables for DownloadDataE; each one is fetched as a full download and fully replaced
            // locally. The keys carry the "CustomDownload_" prefix, while DownloadDataE later
            // compares against the unprefixed "selrofen_bt_table", which can only match if the
            // service call changes TableName through its ref argument.
            _dTE = new Dictionary<string, string>() {
                {"CustomDownload_selrofen_bt_table", "餐桌资料"},
                {"CustomDownload_selrofen_bt_table_type", "餐桌类型资料"},
                {"CustomDownload_selrofen_u_drink_master", "存酒主表"},
                {"CustomDownload_selrofen_u_drink_detail", "存酒明细表"},
                {"CustomDownload_selrofen_u_drink_type", "存酒位表"},
            };

            // Main list for DownloadData, one DataItem per entry. Keys with and without the
            // "CustomDownload_" prefix are both used; the prefix is removed whenever the name is
            // looked up in incrementDownloadData or t_sys_table_update_log.
            this._downloadTables = new Dictionary<string, string>
            {
                { "CustomDownload_selrofen_sys_parameter", "参数设置(同步管理员密码)" },
                { "CustomDownload_selrofen_sys_pos_ipinfo", "POS机数据" },
                { "selrofen_sys_emp", "员工资料"},
                { "selrofen_bt_dish_spec", "品项规格"},
                { "CustomDownload_selrofen_sys_oper_branch", "员工授权记录" },
                { "CustomDownload_selrofen_sys_oper_branchyg", "员工所属机构"},
                { "CustomDownload_selrofen_sys_operator", "操作员信息" },
                { "CustomDownload_selrofen_sys_oper_purview", "操作员权限" },
                { "CustomDownload_t_hq_dish_download", "分店下载范围" },
                { "CustomDownload_selrofen_bt_dish", "品项资料" },
                { "CustomDownload_selrofen_bt_project", "折扣方案" },
                { "CustomDownload_selrofen_bt_project_detail", "折扣方案明细" },
                { "CustomDownload_marketing_dis_project", "全场营销" },
                { "CustomDownload_selrofen_bt_dish_allowance", "折让券信息" },
                { "CustomDownload_selrofen_bt_dish_favourable", "优惠券信息" },
                { "CustomDownload_selrofen_bt_dish_special", "特价品项信息" },
                { "CustomDownload_t_bt_dish_promotion_master", "品项加价促销定义" },
                { "CustomDownload_t_bt_dish_promotion_detail", "品项加价促销明细信息" },
                { "CustomDownload_t_dish_priceflow_master", "品项调价信息" },
                { "CustomDownload_selrofen_bt_dish_present", "品项买赠" },
                { "CustomDownload_t_stbr_material", "品项原料数据" },
                { "CustomDownload_selrofen_u_day_sumup", "日结记录" },
                { "t_stbr_material_unit","品项原料单位"},
                { "t_stbr_material_series","品项原料大类"},
                { "t_stbr_material_type","品项原料小类"},
                { "selrofen_sys_oper_role", "角色信息" },
                { "t_hq_branch_info","分店信息"},
                { "CustomDownload_selrofen_bt_paymode","收银方式"},
                { "selrofen_bt_bustype","市别数据"},
                { "selrofen_bt_dish_series", "品项大类"},
                { "selrofen_bt_dish_type", "品项小类" },
                { "selrofen_bt_dish_unit", "品项单位"},
                { "selrofen_bt_dish_suititem", "套餐道菜"},
                { "selrofen_bt_dish_suit", "套餐明细配置"},
                //公共数据资料_品项资料
                { "selrofen_cp_memo_type", "品项做法类型"},
                { "selrofen_cp_memo", "品项做法"},
                { "selrofen_cp_dish_memo", "品项做法关联"},
                { "selrofen_cp_material_type", "品项加料类型"},
                { "selrofen_cp_material", "品项加料信息"},
                {"t_stbr_dish_material", "品项原料配方"},
                {"selrofen_bt_reason", "其它基础资料"},
                { "selrofen_sys_dept", "行政部门" },
                //下载供应商
                {"t_st_provider", "供应商" },
                //替换赠品
                 { "cyhq_bt_dish_present_details", "替换赠品表" },
                //下载满额促销
                { "selrofen_bt_promotion", "满额促销" },
                { "selrofen_bt_promotion_pro", "满额促销明细" },
                { "selrofen_bt_promotion_type", "满额促销排除类型" },
                {"selrofen_bt_dish_packaged_cost","微餐厅3餐盒费信息" },
                //新增下载外卖配送费的表格
                { "t_hq_takeawayfee", "门店配送费" },
                //新增下载扫码点餐茶水费数据
                {"CustomDownload_cyhq_dish_teawatercharge", "扫码点餐茶水费" },
                /*新增下载数据*/
                {"CustomDownload_t_sys_dept_branchdefaultwarehouse", "物料默认仓库" },
                /*新增下载数据*/
                {"selrofen_bt_banquettypeinfo","宴席类型" }
            };

            // Subset of the main list: a successful download of any of these keys with at least
            // one returned row makes DownloadData set ClientConfig.Current.IsNeedUploadDataToWCT3
            // once the loop ends.
            this._downloadTablesForWCT3 = new Dictionary<string, string>
            {
                { "CustomDownload_t_hq_dish_download", "分店下载范围" },
                { "CustomDownload_selrofen_bt_dish", "品项资料" },
                { "CustomDownload_selrofen_bt_dish_special", "特价品项信息" },
                { "CustomDownload_t_bt_dish_promotion_master", "品项加价促销定义" },
                { "CustomDownload_t_bt_dish_promotion_detail", "品项加价促销明细信息" },
                { "CustomDownload_t_dish_priceflow_master", "品项调价信息" },
                { "CustomDownload_selrofen_bt_dish_present", "品项买赠" }
            };
        }


        /// <summary>
        /// 批量下载
        /// </summary>
        public void DownloadDataE()
        {
            // Every bulk item is a full download tagged with the current branch number; no flow
            // ids are read, so WriteLocalFlow is never reached from this path.
            var items = _dTE.Select(t => new DataItem()
            {
                TableName = t.Key,
                DispalyName = t.Value,
                DownloadType = DownloadType.Full,
                BranchNo = ClientConfig.Current.BranchNo
            }).ToList();
            // One command dictionary is reused and cleared per table, so each table's deletes and
            // inserts run as their own batch and a failure in one table leaves the others
            // untouched.
            IDictionary<string, DbParameter[]> cmdDic = new Dictionary<string, DbParameter[]>();
            foreach (var item in items)
            {
                // The per-item try makes a failing table get logged while the loop goes on with
                // the next one; no message box is shown here.
                try
                {
                    // dataItem is the variable passed by ref, so any changes the service makes to
                    // it (table name, primary keys) are what CreateDelete and CreateInsert see.
                    var dataItem = item;
                    // Clearing before the call drops anything left over from a previous item that
                    // failed after adding statements.
                    cmdDic.Clear();
                    // Unlike DownloadData, an empty branch string is passed here; the branch
                    // number only travels inside the item.
                    DataTable data = _downloadService.Download(ref dataItem, "");
                    // A null result skips the table without deleting any local rows.
                    if (data == null) continue;
                    //重置餐桌的开台状态
                    if (dataItem.TableName == "selrofen_bt_table")
                    {
                        // The reset only runs when ch_billno is present; the other four columns
                        // are then written too, and if one of them is missing the DataRow indexer
                        // throws, so the catch logs it and that table is not written.
                        if (data.Columns.Contains("ch_billno"))
                        {
                            // Every downloaded row gets blank ch_billno and ch_lockman, ch_kind
                            // "0", and ch_lockflag and ch_state "N" before it is written locally.
                            data.Rows.OfType<DataRow>().ToList().ForEach(x =>
                            {
                                x["ch_billno"] = "";
                                x["ch_kind"] = "0";
                                x["ch_lockflag"] = "N";
                                x["ch_lockman"] = "";
                                x["ch_state"] = "N";
                            });
                        }
                    }
                    // CreateInsert uses dt.TableName both for the column-existence checks and as
                    // the INSERT target, so it must hold the local table name returned in
                    // dataItem.
                    data.TableName = dataItem.TableName;

                    // Deletes go in before inserts in the same dictionary, so the batch first
                    // clears the old rows (all of them, or those whose keys match) and then writes
                    // the new ones.
                    CreateDelete(dataItem, data, cmdDic);
                    CreateInsert(dataItem, data, cmdDic);
                    // The helper receives the whole dictionary as one call; the statements are the
                    // keys and their parameter arrays the values (null here).
                    _itemHelper.ExecuteNonQuery(cmdDic);

                }
                catch (Exception ex)
                {
                    // The message is built from the display name, so the log shows which table
                    // failed.
                    Middleware.Logger.Error("下载" + item.DispalyName + "失败", ex, true);
                }
            }
        }

        /// <summary>
        /// 进行单个数据下载的方式
        /// 
        /// </summary>
        public void DownloadData()
        {
            // The item type is fixed here and is not changed by the loop below; branch number
            // comes from the client configuration.
            var items = _downloadTables.Select(t => new DataItem()
            {
                TableName = t.Key,
                DispalyName = t.Value,
                DownloadType = _incrementDownloadData.IndexOf(t.Key.Replace("CustomDownload_", string.Empty)) >= 0 ? DownloadType.Increment : DownloadType.Full,
                BranchNo = ClientConfig.Current.BranchNo
            }).ToList();


            // Stored flow ids are read for all incremental items before any download starts, so
            // every request carries the local high-water mark from before this run.
            foreach (var dataItem in items.Where(i => i.DownloadType == DownloadType.Increment))
            {
                // The dish item carries two marks: ClientFlowId for selrofen_bt_dish and
                // ClientFlowId2 for t_hq_dish_download, because the service returns changes of
                // both tables together and CreateDishInsert splits them later.
                if (dataItem.TableName.Equals("CustomDownload_selrofen_bt_dish"))
                {
                    // ifnull is SQLite syntax and COALESCE its PostgreSQL counterpart; both only
                    // replace a NULL CurrentFlowId inside an existing log row.
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        // Convert.ToInt32 turns a null object into 0, so a missing log row also
                        // ends up as flow id 0.
                        dataItem.ClientFlowId = Convert.ToInt32(_itemHelper.ExecuteQueryAsSingle("select ifnull(CurrentFlowId,0) from t_sys_table_update_log where TableName = 'selrofen_bt_dish'"));
                        dataItem.ClientFlowId2 = Convert.ToInt32(_itemHelper.ExecuteQueryAsSingle("select ifnull(CurrentFlowId,0) from t_sys_table_update_log where TableName = 't_hq_dish_download'"));
                    }
                    else
                    {
                        dataItem.ClientFlowId = Convert.ToInt32(_itemHelper.ExecuteQueryAsSingle("select COALESCE(CurrentFlowId,0) from t_sys_table_update_log where TableName = 'selrofen_bt_dish'"));
                        dataItem.ClientFlowId2 = Convert.ToInt32(_itemHelper.ExecuteQueryAsSingle("select COALESCE(CurrentFlowId,0) from t_sys_table_update_log where TableName = 't_hq_dish_download'"));
                    }
                }
                else
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        // The log is keyed by the unprefixed table name, so
                        // "CustomDownload_selrofen_sys_emp" would be looked up as
                        // "selrofen_sys_emp".
                        dataItem.ClientFlowId = Convert.ToInt32(_itemHelper.ExecuteQueryAsSingle(string.Format("select ifnull(CurrentFlowId,0) from t_sys_table_update_log where TableName ='{0}'", dataItem.TableName.StartsWith("CustomDownload_") ? dataItem.TableName.Replace("CustomDownload_", string.Empty) : dataItem.TableName)));

                    }
                    else
                    {
                        dataItem.ClientFlowId = Convert.ToInt32(_itemHelper.ExecuteQueryAsSingle(string.Format("select COALESCE(CurrentFlowId,0) from t_sys_table_update_log where TableName ='{0}'", dataItem.TableName.StartsWith("CustomDownload_") ? dataItem.TableName.Replace("CustomDownload_", string.Empty) : dataItem.TableName)));
                    }
                }
            }

            // Becomes true at most once and is only turned into the configuration flag after all
            // tables have been processed.
            bool NeedUploadProcessorWCT3Task = false;

            // Shared batch dictionary, cleared at the start of each item, after each successful
            // execution and in the catch.
            IDictionary<string, DbParameter[]> cmdDic = new Dictionary<string, DbParameter[]>();

            // One stopwatch is restarted per item; its elapsed time is only recorded for items
            // that reach the end of the try block.
            var swItemMonitor = new Stopwatch();

            foreach (var item in items)
            {
                try
                {

                    // A new parameter service proxy is created and queried for every table on each
                    // pass of the loop. When branch_memo_cp equals "1", the five cp memo and
                    // material tables are skipped and their local data stays as it was.
                    var paramService = Middleware.ServiceProxy.Create<Middleware.Services.Sys.ISysParameterService>(ClientConfig.Current.ServerAddress);
                    string branCPSet = paramService.GetSysParmsValue("branch_memo_cp");
                    if (!string.IsNullOrEmpty(branCPSet) && branCPSet.Equals("1"))
                    {
                        if (item.TableName.Equals("selrofen_cp_memo_type") || item.TableName.Equals("selrofen_cp_memo") || item.TableName.Equals("selrofen_cp_dish_memo") || item.TableName.Equals("selrofen_cp_material_type") || item.TableName.Equals("selrofen_cp_material"))
                        {
                            continue;
                        }
                    }

                    // Restarting here means time spent on the skip checks above is not counted;
                    // skipped tables never get ElapsedTime or a RefreshUI call.
                    swItemMonitor.Restart();
                    var dataItem = item;
                    cmdDic.Clear();

                    // dishCount is sent along with the dish request: the number of local dishes
                    // not counting the six fixed dish numbers that DowloaderSysDishData reconciles
                    // separately.
                    if (dataItem.TableName.Equals("CustomDownload_selrofen_bt_dish"))
                    {
                        dataItem.dishCount = Convert.ToInt32(_itemHelper.ExecuteQueryAsSingle("select count(1) from selrofen_bt_dish WHERE ch_dishno not in('DIS0000','DIS0002','lsc99','88888','DIS0001','LSC99')"));
                    }
                    // The price flow item gets an effective date of now, unless CurrentSettime
                    // lies in the future, in which case that time is used. For example, at 22:00
                    // with CurrentSettime set to tomorrow 00:00:00, EffectDate becomes tomorrow
                    // 00:00:00. CurrentSettime at this point is the value left by an earlier
                    // RefreshDaySumUpDate, because this run recomputes it only after the loop.
                    if (dataItem.TableName.Equals("CustomDownload_t_dish_priceflow_master", StringComparison.CurrentCultureIgnoreCase))
                    {
                        dataItem.EffectDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        if (ClientConfig.Current.CurrentSettime.CompareTo(DateTime.Now) > 0)
                        {
                            dataItem.EffectDate = ClientConfig.Current.CurrentSettime.ToString("yyyy-MM-dd HH:mm:ss");//当前设置时间   
                        }
                    }

                    // The table is only downloaded if it already exists in the local database;
                    // otherwise the item is skipped without a service call.
                    if (dataItem.TableName.Equals("selrofen_bt_dish_packaged_cost"))
                    {
                        if (ClientConfig.Current.ClientType == "0")
                        {
                            // SQLite lists its tables in sqlite_master.
                            object tableCount = _itemHelper.ExecuteQueryAsSingle("select count(1) from sqlite_master where type = 'table' and name = 'selrofen_bt_dish_packaged_cost'");
                            if (Convert.ToInt32(tableCount) == 0)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // PostgreSQL is checked through pg_class by relation name.
                            object tableCount = _itemHelper.ExecuteQueryAsSingle("select count(1) from pg_class where relname = 'selrofen_bt_dish_packaged_cost'");
                            if (Convert.ToInt32(tableCount) == 0)
                            {
                                continue;
                            }
                        }
                    }

                    // Same existence check as above for t_hq_takeawayfee, so older local schemas
                    // without the table are skipped quietly.
                    if (dataItem.TableName.Equals("t_hq_takeawayfee"))
                    {
                        if (ClientConfig.Current.ClientType == "0")
                        {
                            object objExists = _itemHelper.ExecuteQueryAsSingle("select count(1) from sqlite_master where type = 'table' and name = 't_hq_takeawayfee'");
                            if (Convert.ToInt32(objExists) == 0)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            object objExists = _itemHelper.ExecuteQueryAsSingle("select count(1) from pg_class where relname = 't_hq_takeawayfee'");
                            if (Convert.ToInt32(objExists) == 0)
                            {
                                continue;
                            }
                        }

                    }
                    // Unlike DownloadDataE, the branch number is passed as the second argument;
                    // dataItem may come back with a different TableName and the primary key names
                    // used below.
                    var data = _downloadService.Download(ref dataItem, ClientConfig.Current.BranchNo);
                    // A null result skips the table: no deletes, no UI refresh.
                    if (data == null) continue;
                    // This check uses the table name returned by the service and a plain Contains.
                    // A full download that comes back empty goes on to CreateDelete, which for a
                    // table without primary keys still adds "delete from", so the local table is
                    // emptied.
                    if (data.Rows.Count == 0 && _incrementDownloadData.Contains(dataItem.TableName)) continue; //如果是增量下载且同步的记录为0，则跳过处理

                    // Every handler below reads dt.TableName, so it must hold the local table name
                    // before dispatch.
                    data.TableName = dataItem.TableName;
                    // Incremental dish data goes to CreateDishInsert, which splits
                    // t_hq_dish_download and selrofen_bt_dish rows; price flow data only updates
                    // prices and never deletes; every other table is replaced by deletes followed
                    // by inserts.
                    if (dataItem.TableName.Equals("selrofen_bt_dish") && dataItem.DownloadType == DownloadType.Increment)
                    {
                        CreateDishInsert(dataItem, data, cmdDic);
                    }
                    else if (dataItem.TableName.Equals("t_dish_priceflow_master"))
                    {
                        SynchronousPriceAdjustSheet(data, dataItem, cmdDic);
                    }
                    else
                    {
                        CreateDelete(dataItem, data, cmdDic);
                        CreateInsert(dataItem, data, cmdDic);
                    }
                    // For the dish table, this stop update runs in its own batch before cmdDic.
                    // Dishes that have no entry in t_hq_dish_download are marked stopped, and
                    // because this happens before the new statements, dishes inserted or updated
                    // by cmdDic are not touched by it.
                    if (dataItem.TableName.Equals("selrofen_bt_dish"))
                    {
                        IDictionary<string, DbParameter[]> cmd = new Dictionary<string, DbParameter[]>();
                        string sql = string.Format("update selrofen_bt_dish set ch_stopflag ='Y' WHERE ch_stopflag='N' AND trim(ch_dishno) not in(SELECT trim(ch_dishno) FROM t_hq_dish_download)");
                        cmd.Add(sql, null);
                        _itemHelper.ExecuteNonQuery(cmd);
                    }
                    // The whole batch for this table runs in one helper call.
                    _itemHelper.ExecuteNonQuery(cmdDic);

                    // The server is told about the dish transfer only after the local writes
                    // succeed; an exception before this point leaves it unreported.
                    if (dataItem.TableName.Equals("selrofen_bt_dish"))
                    {
                        _downloadService.UpdateDishTransState(ClientConfig.Current.BranchNo);
                    }

                    // Cleared here so the next item starts empty even if it is skipped before its
                    // own Clear.
                    cmdDic.Clear();
                    swItemMonitor.Stop();
                    item.ElapsedTime = swItemMonitor.ElapsedMilliseconds;
                    // The count is the number of rows returned by the server, not the number of
                    // local rows changed; duplicates skipped by CreateInsert are still counted.
                    item.EffectsRecordCount = data.Rows.Count;

                    // Only tables in the WCT3 subset that returned at least one row raise the
                    // flag.
                    if (NeedUploadProcessorWCT3Task == false && item.EffectsRecordCount > 0 && _downloadTablesForWCT3.Keys.Contains(item.TableName))
                    {
                        NeedUploadProcessorWCT3Task = true;
                    }
                    // The UI hears only about tables that were processed successfully; skipped and
                    // failed items are not reported.
                    if (RefreshUI != null)
                    {
                        RefreshUI(item);
                    }
                }
                catch (Exception ex)
                {
                    // Statements collected before the failure are discarded so they cannot run
                    // with the next table's batch.
                    cmdDic.Clear();
                    Middleware.Logger.Error("下载" + item.DispalyName + "失败", ex, true);
                    // With ShowErrorMsg on, the message box blocks the loop until it is closed,
                    // once for each failing table.
                    if (ShowErrorMsg)
                    {
                        MessageBox.Show("下载" + item.DispalyName + "失败:" + ex.Message);
                    }
                }
            }

            // The configuration flag is only ever set to true here, never reset.
            if (NeedUploadProcessorWCT3Task)
            {
                ClientConfig.Current.IsNeedUploadDataToWCT3 = true;
            }
            // Set even when every table failed or was skipped.
            GSysParams.IsRefreshDish = true;

            // Runs after the loop so that the freshly downloaded day-sumup rows are used; an
            // exception from it is not caught here, so it also stops the steps below.
            RefreshDaySumUpDate();

            // Called after the dates are refreshed, so the cache reload sees the updated checkout
            // dates.
            if (RefreshLocalCache != null)
            {
                RefreshLocalCache();
            }


            // System dishes are checked after the cache refresh; DowloaderSysDishData catches and
            // logs its own errors.
            DowloaderSysDishData();
            
            // 更新网页服务配置
            var sysParameterService = Middleware.ServiceProxy.Create<Middleware.Services.Sys.ISysParameterService>();
            // This proxy is created without the server address argument used for the other
            // proxies; BSUrl is only overwritten when the value returned is not empty.
            var webUrl = sysParameterService.GetSysParmsValue("system_bsurl");
            if (!string.IsNullOrEmpty(webUrl))
            {
                ClientConfig.Current.BSUrl = webUrl;
            }
        }
        /// <summary>
        /// 刷新日结数据
        /// </summary>
        public void RefreshDaySumUpDate()
        {
            // The stored last settle day limits which settlement rows are read; without it the
            // latest three are used.
            string lastDate = ClientConfig.Current.GetSetting("LastSettleDay");

            // Replaced by one of the queries below; this empty table is never used as the result.
            DataTable dtSumUpList = new DataTable();

            if (string.IsNullOrEmpty(lastDate))
            {
                // Newest first, at most three rows; both SQLite and PostgreSQL accept this LIMIT
                // syntax.
                dtSumUpList = _itemHelper.ExecuteQueryAsDataTable(@"SELECT  * FROM  selrofen_u_day_sumup order by dt_date desc limit 3 ");
            }
            else
            {
                try
                {
                    // TryDateTime yields a nullable value; if it is null, .Value throws and the
                    // catch falls back to the latest three rows.
                    DateTime? lastSettleDay = lastDate.TryDateTime();

                    // Rows on or after the last settle day, newest first, at most three.
                    dtSumUpList = _itemHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT  * FROM  selrofen_u_day_sumup where dt_date>='{0}' order by dt_date desc limit 3 ", lastSettleDay.Value.ToString("yyyy-MM-dd")));

                }
                catch
                {
                    lastDate = "";
                    dtSumUpList = _itemHelper.ExecuteQueryAsDataTable(@"SELECT  * FROM  selrofen_u_day_sumup order by dt_date desc limit 3 ");
                }
            }
            // If nothing is found since the stored date, fall back to the latest three rows; with
            // no settlement rows at all the method returns without changing checkout rows or
            // settings.
            if (dtSumUpList == null || dtSumUpList.Rows.Count == 0)
            {
                dtSumUpList = _itemHelper.ExecuteQueryAsDataTable(@"SELECT  * FROM  selrofen_u_day_sumup order by dt_date desc limit 3 ");
                if (dtSumUpList == null || dtSumUpList.Rows.Count == 0)
                {
                    return;
                }
            }
            IDictionary<string, DbParameter[]> cmds = new Dictionary<string, DbParameter[]>();
            // Rows are ordered newest first, so row 0 gives the latest settlement date, which
            // becomes the new LastSettleDay.
            string maxSumUpDate = Convert.ToDateTime(dtSumUpList.Rows[0]["dt_date"].ToString()).ToString("yyyy-MM-dd");
            string updateSql = string.Empty;
            // Each settlement row stamps its date at 00:00:00 onto the checkout rows whose
            // dt_operdate falls between that row's dt_begin and dt_end, both ends included.
            for (int i = 0; i < dtSumUpList.Rows.Count; i++)
            {
                DataRow dr = dtSumUpList.Rows[i];
                string sumUpDate = Convert.ToDateTime(dr["dt_date"].ToString()).ToString("yyyy-MM-dd 00:00:00");
                string begindate = Convert.ToDateTime(dr["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                string endDate = Convert.ToDateTime(dr["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                // Two settlement rows with identical date, begin and end would produce the same
                // text, and Add would then throw ArgumentException for the duplicate key.
                updateSql = string.Format("update selrofen_u_checkout_master set dt_date = '{0}' where (dt_operdate between '{1}' and '{2}')", sumUpDate, begindate, endDate);
                cmds.Add(updateSql, null);

                // Only for the newest settlement day D with end time E: checkout rows operated
                // after E, or with no date yet, are moved to D plus one day at 00:00:00, so open
                // business lands on the next day.
                if (i == 0)
                {
                    DateTime updatetime = DateTime.Parse(sumUpDate).AddDays(1);

                    updateSql = string.Format("update selrofen_u_checkout_master set dt_date ='{0}' where dt_operdate > '{1}' or dt_date is null ", updatetime.ToString("yyyy-MM-dd 00:00:00"), endDate);
                    cmds.Add(updateSql, null);
                }
            }
            // All date updates run as one batch before the settings are saved, so a failing batch
            // leaves LastSettleDay and the settle times unchanged.
            _itemHelper.ExecuteNonQuery(cmds);
            // Saved as "yyyy-MM-dd", the format that the next call parses back through
            // TryDateTime.
            ClientConfig.Current.SaveSetting("LastSettleDay", maxSumUpDate);
            // CurrentSettime becomes midnight after the latest settlement day, and LastSettime
            // that day itself; DownloadData uses CurrentSettime as the earliest price effective
            // date on its next run.
            ClientConfig.Current.CurrentSettime = DateTime.Parse(maxSumUpDate).AddDays(1);
            ClientConfig.Current.LastSettime = DateTime.Parse(maxSumUpDate);
        }
        /// <summary>
        /// 刷新本地同步flow
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cmdDic"></param>
        private void WriteLocalFlow(DataTable data, IDictionary<string, DbParameter[]> cmdDic)
        {
            // Nothing is written for a null or empty table, so the stored flow id stays as it was.
            if (data == null || data.Rows.Count < 1) return;

            // The new mark is the largest IdentityId among the downloaded rows; the table must
            // contain that column, or the row indexer throws.
            var maxFlow = data.Rows.OfType<DataRow>().Select(r => Convert.ToInt64(r["IdentityId"])).ToArray().Max();

            // The lookup key is data.TableName, so callers set it to the log name
            // (CreateDishInsert renames its split table to t_hq_dish_download for this).
            var obj = _itemHelper.ExecuteQueryAsSingle(string.Format("select CurrentFlowId from t_sys_table_update_log where TableName = '{0}'", data.TableName));
            DbParameter[] parameters = null;
            // Parameter classes follow the client type; both sets use the same names and types.
            if (ClientConfig.Current.ClientType == "0")
            {
                // The table name parameter gets a suffix of the current batch size plus one,
                // matching the suffix placed in the statement text below, so several flow writes
                // in one batch give different dictionary keys. For example, with five statements
                // already queued, the name is @TableName_6.
                parameters = new DbParameter[]
                                   {
                        new SQLiteParameter("@TableName_" + (cmdDic.Count + 1).ToString(),data.TableName){Size = 200,DbType = DbType.AnsiString},                                        
                        new SQLiteParameter("@CurrentFlowId",maxFlow){Size = 8,DbType = DbType.Int32},
                        new SQLiteParameter("@LastUpdateDate",DateTime.Now){Size = 8,DbType = DbType.DateTime}
                    };
            }
            else
            {
                parameters = new DbParameter[]
                                   {
                        new NpgsqlParameter("@TableName_" + (cmdDic.Count + 1).ToString(),data.TableName){Size = 200,DbType = DbType.AnsiString},                                        
                        new NpgsqlParameter("@CurrentFlowId",maxFlow){Size = 8,DbType = DbType.Int32},
                        new NpgsqlParameter("@LastUpdateDate",DateTime.Now){Size = 8,DbType = DbType.DateTime}
                    };
            }
            // A missing or NULL log row gets an insert; an existing row is updated in place.
            if (obj == null || obj == DBNull.Value)
            {
                cmdDic.Add(string.Format("insert into t_sys_table_update_log(TableName,CurrentFlowId,LastUpdateDate) values(@TableName_{0},@CurrentFlowId,@LastUpdateDate)", (cmdDic.Count + 1).ToString()), parameters);
            }
            else
            {
                cmdDic.Add(string.Format("update t_sys_table_update_log set CurrentFlowId = @CurrentFlowId, LastUpdateDate = @LastUpdateDate where TableName = @TableName_{0}", (cmdDic.Count + 1).ToString()), parameters);
            }

        }


        /// <summary>
        /// 生成Delete sql
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cmdDic"></param>
        private void CreateDelete(DataItem item, DataTable dt, IDictionary<string, DbParameter[]> cmdDic)
        {
            // With no known primary key, or for the five listed tables, the whole local table is
            // cleared with a single statement no matter how many rows came down; a zero-row
            // download for such a table still empties it.
            if (item.PrimaryKeyNames == null || item.PrimaryKeyNames.Count == 0 || item.TableName == "selrofen_bt_dish_special" || item.TableName == "selrofen_u_day_sumup" || item.TableName == "selrofen_u_drink_master" || item.TableName == "selrofen_u_drink_detail" || item.TableName == "selrofen_u_drink_type")
            {
                cmdDic.Add(string.Format("delete from {0}", item.TableName), null);
            }
            else
            {
                //1.先判断主键都存在
                var pKeys = item.PrimaryKeyNames.Where(c => _itemHelper.HasColumnExists(dt.TableName, c) && dt.Columns.Contains(c)).ToArray();
                // Statements are dictionary keys, so each DELETE gets one more leading space than
                // the previous one. Rows with equal key values therefore still yield distinct
                // keys: row 0 has no padding, row 1 one space, row 2 two.
                int spaceNum = 0;
                // Only key columns present both locally and in the download are used. String keys
                // are wrapped in trim() and every value is trimmed with quotes doubled; keys
                // ch_dishno (string) and int_id (int) with values "A01 " and 3 give
                // "trim(ch_dishno) = 'A01' AND int_id = '3'". If no key survives the filter,
                // Aggregate on an empty sequence throws.
                foreach (DataRow row in dt.Rows)
                {
                    string where = pKeys.Select(name => string.Format("{0}{1}{2} = '{3}'", (dt.Columns[name].DataType == typeof(string) ? "trim(" : ""), name, (dt.Columns[name].DataType == typeof(string) ? ")" : ""), row[name].ToString().Trim().Replace("'", "''"))).Aggregate((joined, condition) =>
                    {
                        return joined + " AND " + condition;
                    });
                    string sqlDelete = string.Format("".PadLeft(spaceNum, ' ') + "DELETE FROM {0} WHERE {1}", item.TableName, where);
                    cmdDic.Add(sqlDelete, null);
                    spaceNum++;
                }

            }
        }

        /// <summary>
        /// 生成Insert sql
        /// </summary>
        /// <param name="dt"></param>
        private void CreateInsert(DataItem item, DataTable dt, IDictionary<string, DbParameter[]> cmdDic)
        {
            //没有数据，且是品项，直接修改flow
            if (dt.Columns.Count == 0)
            {
                // This branch fires when the table has no columns at all, not merely no rows; a
                // table with columns but no rows goes on below and adds no inserts.
                Middleware.Logger.Info("下载数据表：" + dt.TableName + " 没有数据");

                // Even with nothing to insert, a full dish download still writes both flow ids
                // through InitWriteLocalFlow.
                if (item.DownloadType == DownloadType.Full && item.TableName == "selrofen_bt_dish")
                {
                    InitWriteLocalFlow(item, cmdDic);
                }
                return;
            }
            //查找本地存在的列
            var columnsNames = dt.Columns.OfType<DataColumn>().Where(c => _itemHelper.HasColumnExists(dt.TableName, c.ColumnName)).Select(c => c.ColumnName).ToArray();
            //本地没有找到对应的表和数据
            if (columnsNames.Length == 0)
            {
                // The deletes already queued by the caller still run, so in this case the local
                // table is cleared and nothing is inserted in its place.
                Middleware.Logger.Error(new Exception("下载数据表：" + dt.TableName + " 出现异常（数据结构不匹配）"), true);
                return;
            }
            // Holds the key strings already seen, so only the first downloaded row per primary key
            // is inserted and later duplicates are skipped.
            var temRowStr = new ArrayList();
            // The column list is built once from the columns that exist locally, and each VALUES
            // list below follows the same order.
            string columnString = columnsNames.Aggregate((joined, column) =>
              {
                  return joined + "," + column;
              });
            // Each INSERT gets one more leading space than the previous one, so equal rows still
            // give distinct dictionary keys.
            int spaceNum = 0;
            foreach (DataRow row in dt.Rows)
            {
                //添加主键对应的值
                string primaryKeyValue = string.Empty;
                if (item.PrimaryKeyNames != null && item.PrimaryKeyNames.Count > 0)
                {
                    foreach (string key in item.PrimaryKeyNames)
                    {
                        if (dt.Columns.Contains(key))
                        {
                            if (row[key] != null)
                            {
                                // Key values are joined untrimmed with a trailing comma, so keys
                                // "A01" and 3 give "A01,3,"; rows that differ only by trailing
                                // spaces count as different keys here.
                                primaryKeyValue += row[key].ToString() + ",";
                            }
                        }
                    }
                    if (temRowStr.Contains(primaryKeyValue))
                    {
                        continue;
                    }
                    else
                    {
                        temRowStr.Add(primaryKeyValue);
                    }
                }
                string values = string.Empty;
                // Each value's format depends on the column type: numeric types go unquoted
                // through TryDec, date types are formatted or defaulted, and everything else is
                // quoted with single quotes doubled.
                columnsNames.ToList().ForEach(c =>
                {
                    if (dt.Columns[c].DataType.ToDbType() == DbType.Decimal || dt.Columns[c].DataType.ToDbType() == DbType.Double || dt.Columns[c].DataType.ToDbType() == DbType.Int32 || dt.Columns[c].DataType.ToDbType() == DbType.Int16 || dt.Columns[c].DataType.ToDbType() == DbType.Int64)
                    {
                        values += "," + row[c].TryDec().ToString();
                    }
                    else if (dt.Columns[c].DataType.ToDbType() == DbType.Date || dt.Columns[c].DataType.ToDbType() == DbType.DateTime)
                    {
                        //如果表中对应的列为日期型数据，数据为空，则为默认值当前日期
                        if (row[c].TryDateTime().HasValue)
                        {
                            // Dates are written in "yyyy-MM-dd HH:mm:ss", a text form both SQLite
                            // and PostgreSQL accept in a quoted literal.
                            values += ",'" + row[c].TryDateTime().Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                        }
                        else
                        {
                            // Empty or unparseable dish times become today's start (ch_time1) and
                            // today's end (ch_time2); any other empty date becomes the current
                            // time.
                            if (dt.TableName == "selrofen_bt_dish")
                            {
                                if (dt.Columns[c].ColumnName == "ch_time1")
                                {
                                    values += ",'" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "'";
                                }
                                else if (dt.Columns[c].ColumnName == "ch_time2")
                                {
                                    values += ",'" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'";
                                }
                                else
                                {
                                    values += ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                                }
                            }
                            else
                            {
                                values += ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                            }
                        }
                    }
                    else
                    {
                        // Text values are quoted, and a quote inside becomes two quotes, so
                        // "O'Neil" is written as 'O''Neil'.
                        values += ",'" + row[c].ToString().Replace("'", "''") + "'";

                    }
                });
                // Every value was added with a leading comma; trimming removes the one before the
                // first value.
                values = values.Trim(',');
                string sqlInsert = string.Empty;
                // SQLite's INSERT OR IGNORE skips a row that breaks a unique constraint; the
                // PostgreSQL form is a plain INSERT with no such skip.
                if (ClientConfig.Current.ClientType == "0")
                {
                    sqlInsert = string.Format("".PadLeft(spaceNum, ' ') + "INSERT OR IGNORE INTO {0}({1}) VALUES({2})", dt.TableName, columnString, values);
                }
                else
                {
                    sqlInsert = string.Format("".PadLeft(spaceNum, ' ') + "INSERT  INTO {0}({1}) VALUES({2})", dt.TableName, columnString, values);
                }
                cmdDic.Add(sqlInsert, null);
                spaceNum++;
            }
            //增量下载，插入新的flow 记录
            if (item.DownloadType == DownloadType.Increment && dt.Columns.Contains("IdentityId"))
            {
                // Incremental downloads move the stored mark forward only when the server sent
                // IdentityId values.
                WriteLocalFlow(dt, cmdDic);
            }
            // A full dish download stores the item's two flow ids, so the next incremental request
            // starts from them.
            if (item.DownloadType == DownloadType.Full && item.TableName == "selrofen_bt_dish")
            {
                InitWriteLocalFlow(item, cmdDic);
            }
        }
      
        /// <summary>
        /// 当品项被全量下载的时候，初始化品项自增量
        /// </summary>
        /// <param name="item"></param>
        /// <param name="cmdDic"></param>
        public void InitWriteLocalFlow(DataItem item, IDictionary<string, DbParameter[]> cmdDic)
        {
            // Public, and ignores a null item; it only adds statements to cmdDic and does not run
            // them.
            if (item == null) return;
            // The values come from the item as it stands: read from the log for incremental items,
            // otherwise whatever the item carries after the service call.
            var maxFlow = item.ClientFlowId;
            var obj = _itemHelper.ExecuteQueryAsSingle("select CurrentFlowId from t_sys_table_update_log where TableName = 'selrofen_bt_dish'");
            // A missing row gets an insert, an existing one an update, for both log names.
            if (obj == null || obj == DBNull.Value)
            {
                cmdDic.Add(string.Format("insert into t_sys_table_update_log(TableName,CurrentFlowId,LastUpdateDate) values('selrofen_bt_dish','{0}','{1}')", maxFlow, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), null);
            }
            else
            {
                cmdDic.Add(string.Format("update t_sys_table_update_log set CurrentFlowId = '{0}', LastUpdateDate = '{1}' where TableName = 'selrofen_bt_dish'", maxFlow, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), null);
            }

            // The second mark, ClientFlowId2, belongs to t_hq_dish_download and is written the
            // same way.
            maxFlow = item.ClientFlowId2;
            obj = _itemHelper.ExecuteQueryAsSingle("select CurrentFlowId from t_sys_table_update_log where TableName = 't_hq_dish_download'");
            if (obj == null || obj == DBNull.Value)
            {
                cmdDic.Add(string.Format("insert into t_sys_table_update_log(TableName,CurrentFlowId,LastUpdateDate) values('t_hq_dish_download','{0}','{1}')", maxFlow, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), null);
            }
            else
            {
                cmdDic.Add(string.Format("update t_sys_table_update_log set CurrentFlowId =  '{0}', LastUpdateDate = '{1}' where TableName = 't_hq_dish_download'", maxFlow, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), null);
            }

        }
        /// <summary>
        /// 生成Insert sql
        /// </summary>
        /// <param name="dt"></param>
        private void CreateDishInsert(DataItem item, DataTable dt, IDictionary<string, DbParameter[]> cmdDic)
        {
            // The incremental dish response mixes rows of two tables, told apart by vch_tablename;
            // the t_hq_dish_download rows are taken first, ordered by operation time.
            var rows = dt.Select("vch_tablename = 't_hq_dish_download'", "dt_operdate");
            if (rows.Length > 0)
            {
                // CopyToDataTable keeps every column, including IdentityId, which WriteLocalFlow
                // reads later.
                var rowsTable = rows.CopyToDataTable();
                var rowsList = rowsTable.Rows.OfType<DataRow>().ToList();
                var listRenbenor = new List<DataRow>();
                // Only the latest change per trimmed dish number is kept: an earlier entry is
                // removed and the newer row appended. For example, A(U,t1), B(U,t2), A(D,t3) leave
                // B followed by A(D).
                rowsList.ForEach(x =>
                {
                    string dishno = x["ch_dishno"].ToString().Trim();
                    //判断只要最后一条数据
                    if (listRenbenor.Exists(t => t["ch_dishno"].ToString().Trim() == dishno))
                    {
                        listRenbenor.RemoveAll(r => r["ch_dishno"].ToString().Trim() == dishno);
                    }
                    listRenbenor.Add(x);
                });

                // Renamed so that WriteLocalFlow files the mark under t_hq_dish_download.
                rowsTable.TableName = "t_hq_dish_download";
                // Snapshot of local dish numbers taken before any statement of this batch runs;
                // dishes inserted by this batch do not appear in it.
                var dtAll = _itemHelper.ExecuteQueryAsDataTable("select trim(ch_dishno) as ch_dishno from selrofen_bt_dish");
                var list = dtAll.Rows.OfType<DataRow>().Select(r => r["ch_dishno"].ToString().Trim()).ToList();
                int spaceNum = 0;

                // Columns of the mixed response that exist in the local dish table; dt.TableName
                // is the dish table here, and an empty result makes Aggregate throw.
                var columnsNames = dt.Columns.OfType<DataColumn>().Where(c => _itemHelper.HasColumnExists(dt.TableName, c.ColumnName)).Select(c => c.ColumnName).ToArray();
                string columnString = columnsNames.Aggregate((joined, column) =>
               {
                   return joined + "," + column;
               });
                // Dish numbers that already got a print row in this batch, so one dish never gets
                // two inserts.
                List<string> dishnoList = new List<string>();
                foreach (var row in listRenbenor)
                {
                    // A deletion stops the dish and resets its ch_kind '1' print row to mode '0'
                    // with int_id 0, but only if the dish is no longer in the local
                    // t_hq_dish_download and exists locally.
                    if (row["ChangeType"].ToString().Equals("D", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //判断重新分配品项时重新增加之后又删除了，这种情况也应该第一判断是否数据存在下发中
                        string sql = string.Format("select * from t_hq_dish_download where trim(ch_dishno)='{0}'", EscapeSqlText(row["ch_dishno"].ToString().Trim()));
                        // Reads the local t_hq_dish_download as it is now, before this batch runs.
                        DataTable dtPendingDownload = _itemHelper.ExecuteQueryAsDataTable(sql);
                        if (dtPendingDownload == null || dtPendingDownload.Rows.Count == 0)
                        {
                            if (list.Contains(row["ch_dishno"].ToString().Trim()))
                            {
                                // Leading and trailing padding by spaceNum keeps this key distinct
                                // from statements for other rows.
                                cmdDic.Add(string.Format("".PadLeft(spaceNum, ' ') + "update selrofen_bt_dish set ch_stopflag = 'Y' where trim(ch_dishno) = '{0}'" + "".PadLeft(spaceNum, ' '), EscapeSqlText(row["ch_dishno"].ToString().Trim())), null);
                                string delsql = string.Format("".PadLeft(spaceNum, ' ') + @"UPDATE  selrofen_cp_dish_print
                                                                     SET     ch_cpmode = '0' ,
                                                                             int_id = 0
                                                                     WHERE   trim(ch_dishno) = '{0}' and ch_kind = '1' ", EscapeSqlText(row["ch_dishno"].ToString().Trim()));
                                cmdDic.Add(delsql, null);
                            }

                        }
                    }
                    // An update sets an existing dish's stop flag to the downloaded value; a dish
                    // not yet local is inserted from the same row instead.
                    if (row["ChangeType"].ToString().Equals("U", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //如果是停售或者启用，则单独处理
                        //停售或者启用，主要是修改ch_stopflag对应的值
                        if (list.Contains(row["ch_dishno"].ToString().Trim()))
                        {
                            cmdDic.Add(string.Format("".PadLeft(spaceNum, ' ') + "update selrofen_bt_dish set ch_stopflag = '{1}' where trim(ch_dishno) = '{0}'" + "".PadLeft(spaceNum + 1, ' '), EscapeSqlText(row["ch_dishno"].ToString().Trim()), EscapeSqlText(row["ch_stopflag"].ToString().Trim())), null);

                            // Finds the smallest positive int_id among mode '1' print rows of
                            // dishes that share this dish's type and are not stopped; this reads
                            // the state before the batch runs, so stop flags set above are not yet
                            // applied.
                            var dtIntId = _itemHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT b.int_id
                                                                                FROM    selrofen_bt_dish a,
                                                                                        selrofen_cp_dish_print b 
                                                                                WHERE trim(a.ch_dishno) = trim(b.ch_dishno) 					
                                                                                AND trim(a.ch_typeno) = '{0}' AND b.int_id > 0 AND b.ch_cpmode = '1' and a.ch_stopflag != 'Y' 
                                                                                ORDER BY b.int_id asc limit 1", EscapeSqlText(row["ch_typeno"].ToString().Trim())));
                            // A print row is only added when such an int_id exists, the dish has
                            // no ch_kind '1' print row yet and it was not handled earlier in this
                            // batch.
                            if (dtIntId != null && dtIntId.Rows.Count > 0)
                            {
                                string cpDishNo = "";
                                string sql = string.Format(@"SELECT ch_dishno, ch_cpmode
                                                                        FROM  selrofen_cp_dish_print
                                                                        WHERE trim(ch_dishno) = '{0}' and  ch_kind = '1' ", EscapeSqlText(row["ch_dishno"].ToString().Trim()));
                                DataTable dtCpPrint = _itemHelper.ExecuteQueryAsDataTable(sql);
                                if (dtCpPrint != null && dtCpPrint.Rows.Count > 0)
                                {
                                    if (dtCpPrint.Rows[0] != null)
                                    {
                                        cpDishNo = dtCpPrint.Rows[0]["ch_dishno"].ToString().Trim();
                                    }
                                }
                                // The continue skips the increment at the end of the loop, so
                                // spaceNum is raised here to keep later statements distinct.
                                if (!string.IsNullOrEmpty(cpDishNo))
                                {
                                    spaceNum++;
                                    continue;
                                }
                                if (dishnoList.Contains(row["ch_dishno"].ToString().Trim()))
                                {
                                    spaceNum++;
                                    continue;
                                }
                                // The new print row copies the found int_id with kind '1', mode
                                // '1' and zero values for the remaining columns; int.Parse throws
                                // if int_id is not an integer, and the caller's catch logs the
                                // table.
                                string cpPrintInsertSql = string.Format("".PadLeft(spaceNum, ' ') + @"INSERT INTO selrofen_cp_dish_print
                                                                            ( ch_dishno ,
                                                                              ch_kind ,
                                                                              ch_cpmode ,
                                                                              int_id ,
                                                                              int_outminute ,
                                                                              int_outminute2 ,
                                                                              ch_outflag,
                                                                               vch_outMachineNo,
                                                                              vch_outMachineNo2
                                                                            )
                                                                    VALUES  ( '{0}' , -- ch_dishno - char(7)
                                                                              '{1}' , -- ch_kind - char(1)
                                                                              '{2}' , -- ch_cpmode - char(1)
                                                                              {3} , -- int_id - int
                                                                              0 , -- int_outminute - int
                                                                              0 , -- int_outminute2 - int
                                                                              '0' ,  -- ch_outflag - char(1)
                                                                              '0' ,  --vch_outMachineNo -varchar(20) 出品机器编号
                                                                              '0'    --vch_outMachineNo2 -varchar(20) 出品机器编号
                                                                            )", EscapeSqlText(row["ch_dishno"].ToString().Trim()), '1', '1', int.Parse(dtIntId.Rows[0]["int_id"].ToString().Trim()));
                                // Recorded in dishnoList right after, so a later row for the same
                                // dish in this batch does not insert again.
                                cmdDic.Add(cpPrintInsertSql, null);
                                dishnoList.Add(row["ch_dishno"].ToString().Trim());
                            }
                        }
                        else
                        {
                            // Only Decimal and Double are written unquoted here; unlike
                            // CreateInsert, integer columns take the quoted branch.
                            string values = string.Empty;
                            columnsNames.ToList().ForEach(c =>
                            {
                                if (dt.Columns[c].DataType.ToDbType() == DbType.Decimal || dt.Columns[c].DataType.ToDbType() == DbType.Double)
                                {
                                    values += "," + row[c].TryDec().ToString();
                                }
                                else if (dt.Columns[c].DataType.ToDbType() == DbType.Date || dt.Columns[c].DataType.ToDbType() == DbType.DateTime)
                                {
                                    //如果表中对应的列为日期型数据，数据为空，则为默认值当前日期
                                    if (row[c].TryDateTime().HasValue)
                                    {
                                        // Same date formatting and defaults as in CreateInsert.
                                        values += ",'" + row[c].TryDateTime().Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                                    }
                                    else
                                    {
                                        if (dt.TableName == "selrofen_bt_dish")
                                        {
                                            if (dt.Columns[c].ColumnName == "ch_time1")
                                            {
                                                values += ",'" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "'";
                                            }
                                            else if (dt.Columns[c].ColumnName == "ch_time2")
                                            {
                                                values += ",'" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'";
                                            }
                                            else
                                            {
                                                values += ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                                            }
                                        }
                                        else
                                        {
                                            values += ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                                        }
                                    }
                                }
                                else
                                {

                                    values += ",'" + row[c].ToString().Replace("'", "''") + "'";

                                }
                            });
                            // Drops the leading comma added before the first value.
                            values = values.Trim(',');

                            // Trailing padding of spaceNum + 2 keeps this insert's key apart from
                            // the stop-flag update, which uses spaceNum + 1.
                            string insertSql = string.Format("".PadLeft(spaceNum, ' ') + "INSERT  INTO {0}({1}) VALUES({2})" + "".PadLeft(spaceNum + 2, ' '), dt.TableName, columnString, values);
                            cmdDic.Add(insertSql, null);

                            // The same print-id lookup follows for the new dish; its own insert
                            // has not run yet, so the dish itself never shows up in this result.
                            var dtIntId = _itemHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT b.int_id
                                                                                FROM    selrofen_bt_dish a,
                                                                                        selrofen_cp_dish_print b 
                                                                                WHERE trim(a.ch_dishno) = trim(b.ch_dishno) 					
                                                                                AND trim(a.ch_typeno) = '{0}' AND b.int_id > 0 AND b.ch_cpmode = '1' and a.ch_stopflag != 'Y'  
                                                                                ORDER BY b.int_id asc limit 1", EscapeSqlText(row["ch_typeno"].ToString().Trim())));
                            if (dtIntId != null && dtIntId.Rows.Count > 0)
                            {
                                string cpDishNo = "";
                                string sqlcheck = string.Format(@"SELECT ch_dishno, ch_cpmode
                                                                        FROM  selrofen_cp_dish_print
                                                                        WHERE trim(ch_dishno) = '{0}' and  ch_kind = '1' ", EscapeSqlText(row["ch_dishno"].ToString().Trim()));
                                DataTable dtCpPrint = _itemHelper.ExecuteQueryAsDataTable(sqlcheck);
                                if (dtCpPrint != null && dtCpPrint.Rows.Count > 0)
                                {
                                    if (dtCpPrint.Rows[0] != null)
                                    {
                                        cpDishNo = dtCpPrint.Rows[0]["ch_dishno"].ToString().Trim();
                                    }
                                }
                                // An existing ch_kind '1' print row for this dish means no new one
                                // is added.
                                if (!string.IsNullOrEmpty(cpDishNo))
                                {
                                    spaceNum++;
                                    continue;
                                }
                                if (dishnoList.Contains(row["ch_dishno"].ToString().Trim()))
                                {
                                    spaceNum++;
                                    continue;
                                }
                                // Same print row shape as in the update branch above.
                                string cpPrintInsertSql = string.Format("".PadLeft(spaceNum, ' ') + @"INSERT INTO selrofen_cp_dish_print
                                                                            ( ch_dishno ,
                                                                              ch_kind ,
                                                                              ch_cpmode ,
                                                                              int_id ,
                                                                              int_outminute ,
                                                                              int_outminute2 ,
                                                                              ch_outflag ,
                                                                            vch_outMachineNo,
                                                                              vch_outMachineNo2
                                                                            )
                                                                    VALUES  ( '{0}' , -- ch_dishno - char(7)
                                                                              '{1}' , -- ch_kind - char(1)
                                                                              '{2}' , -- ch_cpmode - char(1)
                                                                              {3} , -- int_id - int
                                                                              0 , -- int_outminute - int
                                                                              0 , -- int_outminute2 - int
                                                                              '0' ,  -- ch_outflag - char(1)
                                                                             '0' ,  --vch_outMachineNo：0，默认不出品 -varchar(20)
                                                                            '0'    --vch_outMachineNo2：0，默认不出品 -varchar(20)
                                                                            )", EscapeSqlText(row["ch_dishno"].ToString().Trim()), '1', '1', int.Parse(dtIntId.Rows[0]["int_id"].ToString().Trim()));
                                cmdDic.Add(cpPrintInsertSql, null);
                                dishnoList.Add(row["ch_dishno"].ToString().Trim());
                            }
                        }
                    }

                    // Counts every processed row. After the loop the t_hq_dish_download mark is
                    // written from the largest IdentityId of all its rows, not just the kept ones,
                    // so the next request starts after them.
                    spaceNum++;
                }
                //加入下载数据转换成全量数据的处理 2019.04.23 修改，因为目前的全量数据处理完后会产生flowId=0的数据了，导致再次请求下载数据的时候服务端根本就不返回数据了
                WriteLocalFlow(rowsTable, cmdDic);
            }
            //处理品项表 selrofen_bt_dish
            var dtRows = dt.Select("vch_tablename = 'selrofen_bt_dish'", "dt_operdate");
            // Dish rows go through the usual delete and insert. The item is still incremental, so
            // CreateInsert also moves the selrofen_bt_dish mark forward when IdentityId is
            // present.
            if (dtRows.Length > 0)
            {
                // Takes the caller's table name so the column checks and INSERT target the dish
                // table.
                var dishRowsTable = dtRows.CopyToDataTable();
                dishRowsTable.TableName = dt.TableName;
                CreateDelete(item, dishRowsTable, cmdDic);
                CreateInsert(item, dishRowsTable, cmdDic);
            }

        }
        /// <summary>
        /// 将文本值中的单引号转义后用于SQL字符串常量
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubles single quotes so a value cannot end a quoted SQL literal early; a null
            // argument throws NullReferenceException.
            return value.Replace("'", "''");
        }
        /// <summary>
        /// 同步调价单数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cmdDic"></param>
        private void SynchronousPriceAdjustSheet(DataTable data, DataItem item, IDictionary<string, DbParameter[]> cmdDic)
        {
            // Leading padding per row keeps the two statements of each row distinct from those of
            // other rows.
            int spaceNum = 0;
            foreach (DataRow row in data.Rows)
            {
                // Each price change is logged with dish number, spec and the three new prices
                // before its SQL is queued.
                Middleware.Logger.LogDishPrice(string.Format("同步修改调价单:ch_dishno:{3} vch_spec:{4}  num_new_price1 :{0}  num_new_m_price1:{1}  num_new_outprice1:{2}", row["num_new_price1"].ToString(), row["num_new_m_price1"].ToString(), row["num_new_outprice1"].ToString(), row["ch_dishno"].ToString().Trim(), row["vch_spec"].ToString().Trim()));
                // Prices of the matching dish and spec are overwritten with the new values written
                // as quoted text. A NULL spec counts as empty, so a row with an empty vch_spec
                // updates the dish entry without a spec.
                string sqlUpdateBtdish = string.Format(@"UPDATE  selrofen_bt_dish
                      SET     num_price1 ='{0}' ,
                              num_m_price1 = '{1}' ,
                              num_outprice = '{2}'
                      WHERE trim(ch_dishno) = '{3}' 
                      AND TRIM(IFNULL(vch_spec,'')) = '{4}'", EscapeSqlText(row["num_new_price1"].ToString()), EscapeSqlText(row["num_new_m_price1"].ToString()), EscapeSqlText(row["num_new_outprice1"].ToString()), EscapeSqlText(row["ch_dishno"].ToString().Trim()), EscapeSqlText(row["vch_spec"].ToString().Trim()));

                string sqlUpdateDishSpec = string.Format(@"UPDATE  selrofen_bt_dish_spec
                      SET     num_price1 = '{0}' ,
                              num_m_price1 = '{1}' ,
                              num_outprice = '{2}'
                      WHERE trim(ch_dishno) = '{3}' AND TRIM(IFNULL(vch_spec,'')) = '{4}'", EscapeSqlText(row["num_new_price1"].ToString()), EscapeSqlText(row["num_new_m_price1"].ToString()), EscapeSqlText(row["num_new_outprice1"].ToString()), EscapeSqlText(row["ch_dishno"].ToString().Trim()), EscapeSqlText(row["vch_spec"].ToString().Trim()));
                // IFNULL is swapped for COALESCE on PostgreSQL; the rest of the text is the same
                // for both databases.
                if (ClientConfig.Current.ClientType != "0")
                {
                    sqlUpdateBtdish = sqlUpdateBtdish.Replace("IFNULL", "COALESCE");
                    sqlUpdateDishSpec = sqlUpdateDishSpec.Replace("IFNULL", "COALESCE");

                }
                // The two statements differ in table name, so they never share a dictionary key.
                cmdDic.Add("".PadLeft(spaceNum, ' ') + sqlUpdateBtdish, null);
                cmdDic.Add("".PadLeft(spaceNum, ' ') + sqlUpdateDishSpec, null);

                spaceNum++;
            }
            // Called whatever the item type; the data must contain IdentityId, or the row indexer
            // in WriteLocalFlow throws and the table is logged as failed.
            WriteLocalFlow(data, cmdDic);   //修改t_sys_table_update_log表中的flow
        }
        /// <summary>
        /// 下载系统特殊品项数据
        /// </summary>
        private void DowloaderSysDishData()
        {
            // Any exception is logged and swallowed, so DownloadData's remaining steps still run.
            try
            {
                // If the call returns null, Rows throws, and the catch logs it.
                var table = _downloadService.GetSysDishData();
                if (table.Rows.Count > 0)
                {
                    // Reads the local copies of the six fixed dish numbers; rtrim allows for
                    // padded values.
                    string sql = "select * from selrofen_bt_dish where rtrim(ch_dishno) in('LSC99','DIS0000','DIS0001','DIS0002','88888','lsc99')";
                    DataTable localDishTable = _itemHelper.ExecuteQueryAsDataTable(sql);
                    foreach (DataRow item in table.Rows)
                    {
                        // Matched case-insensitively on the trimmed dish number; a NULL ch_dishno
                        // makes Field return null and Trim throw, ending the whole reconciliation
                        // through the catch.
                        DataRow dr = localDishTable.AsEnumerable().FirstOrDefault(o => o.Field<string>("ch_dishno").Trim().ToUpper() == item["ch_dishno"].ToString().Trim().ToUpper());
                        if (dr != null)
                        {
                            //判断品项大类或小类不对
                            if (dr.Field<string>("ch_seriesno").Trim() != item["ch_seriesno"].ToString().Trim() || dr.Field<string>("ch_typeno").Trim() != item["ch_typeno"].ToString().Trim())
                            {
                                // Only series, type and dt_build are corrected when they differ;
                                // the match is on the upper-cased, right-trimmed dish number.
                                sql = string.Format("update selrofen_bt_dish set ch_seriesno='{0}',ch_typeno='{1}',dt_build='{2}' where UPPER(rtrim(ch_dishno))='{3}'", EscapeSqlText(item["ch_seriesno"].ToString()), EscapeSqlText(item["ch_typeno"].ToString()), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSqlText(item["ch_dishno"].ToString().Trim().ToUpper()));
                                // Runs at once, one statement per corrected dish, not as a batch.
                                _itemHelper.ExecuteNonQuery(sql);
                            }
                        }
                        else
                        {
                            //判断少品项，则生成
                            var columnNames = string.Empty;
                            // A fixed dish missing locally is inserted with every server column,
                            // each passed as a parameter holding text.
                            var parameterNames = string.Empty;
                            var para = new List<DbParameter>();
                            for (int i = 0; i < table.Columns.Count; i++)
                            {
                                columnNames += table.Columns[i].ColumnName + ",";
                                // Placeholder names mirror the column list built on the previous
                                // line, so the two lists stay in step.
                                parameterNames += "@" + table.Columns[i]?.ToString() + ",";
                                if (table.Columns[i].ColumnName == "ch_dishno")
                                {
                                    // Whatever its casing on the server, the lsc99 dish number is
                                    // stored as lowercase "lsc99".
                                    if (item[table.Columns[i].ColumnName].ToString().Trim().ToLower() == "lsc99")
                                    {
                                        // Parameter classes here follow IsSqlite rather than
                                        // ClientType.
                                        if (ClientConfig.Current.IsSqlite)
                                        {
                                            para.Add(new SQLiteParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = "lsc99" });
                                        }
                                        else
                                        {
                                            para.Add(new NpgsqlParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = "lsc99" });
                                        }
                                    }
                                    else
                                    {
                                        if (ClientConfig.Current.IsSqlite)
                                        {
                                            para.Add(new SQLiteParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = item[table.Columns[i].ColumnName].ToString() });
                                        }
                                        else
                                        {
                                            para.Add(new NpgsqlParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = item[table.Columns[i].ColumnName].ToString() });
                                        }
                                    }

                                }
                                else if (table.Columns[i].ColumnName == "vch_spell")
                                {
                                    // When the spell value itself equals lsc99 in any casing, it
                                    // is stored as "LSC".
                                    if (item[table.Columns[i].ColumnName].ToString().Trim().ToLower() == "lsc99")
                                    {
                                        if (ClientConfig.Current.IsSqlite)
                                        {
                                            para.Add(new SQLiteParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = "LSC" });
                                        }
                                        else
                                        {
                                            para.Add(new NpgsqlParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = "LSC" });
                                        }
                                    }
                                    else
                                    {
                                        if (ClientConfig.Current.IsSqlite)
                                        {
                                            para.Add(new SQLiteParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = item[table.Columns[i].ColumnName].ToString() });
                                        }
                                        else
                                        {
                                            para.Add(new NpgsqlParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = item[table.Columns[i].ColumnName].ToString() });
                                        }
                                    }
                                }
                                else if (table.Columns[i].ColumnName == "dt_build")
                                {
                                    // An empty dt_build becomes the current time; any other value
                                    // is parsed and reformatted, and an unparseable one throws
                                    // into the outer catch.
                                    var dttclass = string.IsNullOrEmpty(item[table.Columns[i].ColumnName].ToString()) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToDateTime(item[table.Columns[i].ColumnName].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                                    if (ClientConfig.Current.IsSqlite)
                                    {
                                        para.Add(new SQLiteParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = dttclass });
                                    }
                                    else
                                    {
                                        para.Add(new NpgsqlParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = dttclass });
                                    }
                                }
                                else
                                {
                                    if (ClientConfig.Current.IsSqlite)
                                    {
                                        para.Add(new SQLiteParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = item[table.Columns[i].ColumnName].ToString() });
                                    }
                                    else
                                    {
                                        para.Add(new NpgsqlParameter() { ParameterName = "@" + table.Columns[i].ColumnName, Value = item[table.Columns[i].ColumnName].ToString() });
                                    }
                                }
                            }
                            // Removes the trailing comma from both lists before building the
                            // INSERT.
                            columnNames = columnNames.Substring(0, columnNames.LastIndexOf(","));
                            parameterNames = parameterNames.Substring(0, parameterNames.LastIndexOf(","));
                            sql = string.Format("insert into selrofen_bt_dish ({0}) values ({1})", columnNames, parameterNames);
                            // The parameters are executed with the statement, so these values are
                            // not spliced into the SQL text.
                            _itemHelper.ExecuteNonQuery(sql, CommandType.Text, para.ToArray());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with the same second argument true used by the other error logs in this
                // class.
                Middleware.Logger.Error(ex, true);
            }
        }
    }
}
