/*
 * Gathers the work the kitchen printer still has to do and records what it has printed, reading
 * both the temporary and the settled order-dish tables. GetTmpBusinessSheetsForMakeOut takes
 * sheets from GetTmpBusinessSheetModels. It then fills each sheet with dish lines and practice
 * memos from both table pairs, drops lines that match nothing in the supplied project list, and
 * drops sheets left empty. CheckExistsRequireKitchenPrint counts sheets and, when
 * ClientConfig.Current.EnableMultCdt is set, adds sheets for failed print jobs whose bill numbers
 * GetErrorPrintTask parses from file names. UpdateKitchenPrintFlag queues updates that set
 * ch_kitchenPrintFlag to '2' and runs them in one batch. All SQL is built by string formatting, so
 * text values are passed through EscapeSqlLiteral first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Entities.Pos;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using EVMETOR.Core;
using System.IO;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Sys;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 订单处理业务类
    /// </summary>
    public partial class OrderTempService : IOrderTempService
    {
         /// <summary>
        /// 获取所有需要厨打的生产暂存单
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public IList<TmpBusinessSheetModel> GetTmpBusinessSheetsForMakeOut(int minutes, List<CpProjectModel> listAllProject)
        {
            // Sheets come from GetTmpBusinessSheetModels for the given minutes. The detail step
            // below may replace this list with a filtered one, which is why it is passed by ref.
            IList<TmpBusinessSheetModel> listSheet = GetTmpBusinessSheetModels(minutes);
            // After this call, listSheet holds only sheets that kept at least one detail line, and
            // each sheet's Details is already filtered against listAllProject.
            GetTmpBusinessSheetDetailsForMakeOut(listAllProject, ref listSheet);
            return listSheet;
        }
        
        /// <summary>
        /// 获取需要厨打的生产暂存单详情
        /// </summary>
        /// <param name="listAllProject">搜索的套餐组合集合</param>
        /// <param name="listSheet">已经拿到的生产暂存单</param>
        private void GetTmpBusinessSheetDetailsForMakeOut(List<CpProjectModel> listAllProject, ref IList<TmpBusinessSheetModel> listSheet)
        {
            // Aggregate below throws on an empty sequence, so a null or empty list must return
            // here unchanged.
            if (listSheet == null || listSheet.Count == 0)
            {
                return;
            }
            // Builds the IN list for both queries. For example, bills A1 and B'2 become
            // 'A1','B''2'; quotes are doubled because the list is pasted straight into the SQL
            // text.
            string orderNos = listSheet.Select(s => "'" + EscapeSqlLiteral(s.OrderNo) + "'").Aggregate((s1, s2) =>
            {
                return s1.Trim() + "," + s2.Trim();
            });
            // Both halves select the same columns from the temporary and the settled order-dish
            // tables. UNION drops rows that are identical in every column. The LEFT JOINs keep a
            // dish line even when its dish, employee or table record is missing: TableName falls
            // back to the table number, operator id '0000' is shown as 'system', and a null print
            // flag reads as '0'.
            string sql = string.Format(@"SELECT * FROM
                                     (   
                                     SELECT 
                                           selrofen_u_tmp_orderdish.ch_billno AS OrderNo,                                                   ---开单号
                                           selrofen_u_tmp_orderdish.ch_tableno AS TableNo,                                                  ---桌号                          
                                           ifnull(selrofen_bt_table.vch_tablename,selrofen_u_tmp_orderdish.ch_tableno) as TableName,            ---桌名
                                           selrofen_u_tmp_orderdish.int_id as IntId,                                                        ---当前桌品项点单循序标记
                                           trim(selrofen_u_tmp_orderdish.ch_dishno) AS DishNo,                                              ---品项编号
                                           selrofen_bt_dish.vch_dishname AS DishName,                                                       ---品名
                                           selrofen_u_tmp_orderdish.vch_spec AS Spec,                                                       ---规格
                                           selrofen_u_tmp_orderdish.num_num AS Qty,                                                         ---数量
                                           selrofen_u_tmp_orderdish.num_price AS Price,                                                     ---价格
                                           selrofen_u_tmp_orderdish.dt_operdate AS OrderTime,                                               ---点项时间
                                           trim(selrofen_u_tmp_orderdish.vch_LscSeriesNo) AS LscSeriesNo,                                   ---临时菜所属大类
	                                       CASE WHEN selrofen_u_tmp_orderdish.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName, ---点项人
                                           ifnull(selrofen_u_tmp_orderdish.ch_kitchenPrintFlag, '0') AS KitchenPrintFlag                    ---是否厨打标记
                                        FROM selrofen_u_tmp_orderdish
                                        LEFT JOIN selrofen_bt_dish              ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_tmp_orderdish.ch_dishno)
                                        LEFT JOIN selrofen_sys_emp              ON selrofen_u_tmp_orderdish.vch_operID=selrofen_sys_emp.vch_empno
                                        LEFT JOIN selrofen_bt_table             ON selrofen_bt_table.ch_tableno = selrofen_u_tmp_orderdish.ch_tableno        
                                        WHERE trim(selrofen_u_tmp_orderdish.ch_billno) IN ( {0} ) 

                                    UNION

                                    SELECT 
                                           selrofen_u_orderdish.ch_billno AS OrderNo,                                                   ---开单号
                                           selrofen_u_orderdish.ch_tableno AS TableNo,                                                  ---桌号                          
                                           ifnull(selrofen_bt_table.vch_tablename,selrofen_u_orderdish.ch_tableno) as TableName,            ---桌名
                                           selrofen_u_orderdish.int_id as IntId,                                                        ---当前桌品项点单循序标记
                                           trim(selrofen_u_orderdish.ch_dishno) AS DishNo,                                              ---品项编号
                                           selrofen_bt_dish.vch_dishname AS DishName,                                                   ---品名
                                           selrofen_u_orderdish.vch_spec AS Spec,                                                       ---规格
                                           selrofen_u_orderdish.num_num AS Qty,                                                         ---数量
                                           selrofen_u_orderdish.num_price AS Price,                                                     ---价格
                                           selrofen_u_orderdish.dt_operdate AS OrderTime,                                               ---点项时间
                                           trim(selrofen_u_orderdish.vch_LscSeriesNo) AS LscSeriesNo,                                   ---临时菜所属大类
	                                       CASE WHEN selrofen_u_orderdish.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName, ---点项人
                                           ifnull(selrofen_u_orderdish.ch_kitchenPrintFlag, '0') AS KitchenPrintFlag                    ---是否厨打标记
                                        FROM selrofen_u_orderdish
                                        LEFT JOIN selrofen_bt_dish              ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_orderdish.ch_dishno)
                                        LEFT JOIN selrofen_sys_emp              ON selrofen_u_orderdish.vch_operID=selrofen_sys_emp.vch_empno
                                        LEFT JOIN selrofen_bt_table             ON selrofen_bt_table.ch_tableno = selrofen_u_orderdish.ch_tableno
                                        WHERE trim(selrofen_u_orderdish.ch_billno) IN ( {0} ) 
                                    ) X  ", orderNos);
            // The query is written with SQLite's ifnull. Other databases get coalesce instead, and
            // Replace changes every occurrence in both halves of the UNION.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            var detailModels = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<TmpBusinessSheetDetailModel>(sql);
            //单做法单独去做关联
            string sql2 = string.Format(@"SELECT ch_billno,
                                   ch_tableno,
                                   int_id,
                                   int_pm_id,
                                   vch_print_memo,
                                   num_price_add,
                                   num_num,
                                   num_back,
                                   ch_hand,
                                   ch_qtyflag,
                                   ch_no,
                                   ch_upflag,
                                   ch_materialflag
                            FROM selrofen_u_tmp_orderdish_memo
                            WHERE trim(ch_billno) IN ( {0} )
                            UNION
                            SELECT ch_billno,
                                   ch_tableno,
                                   int_id,
                                   int_pm_id,
                                   vch_print_memo,
                                   num_price_add,
                                   num_num,
                                   num_back,
                                   ch_hand,
                                   ch_qtyflag,
                                   ch_no,
                                   ch_upflag,
                                   ch_materialflag
                            FROM selrofen_u_orderdish_memo
                            WHERE trim(ch_billno) IN ( {0});", orderNos);
            // Practice memos are read from both memo tables with the same bill list. A memo
            // belongs to a dish line when bill number, int_id and table number all match.
            var detailMemos = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDishMemo>(sql2);
            foreach (var item in detailModels)
            {
                // Each dish line scans the whole memo list, so the cost grows with the number of
                // lines times the number of memos.
                List<OrderDishMemo> memoInfos = detailMemos.Where(m => m.ChBillno.Equals(item.OrderNo) && m.IntId == item.IntId && m.ChTableno.Equals(item.TableNo)).ToList();
                if (memoInfos.Count > 0)
                {
                    // Several memos are joined in list order with commas; for example, memos 'less
                    // salt' and 'no onion' give 'less salt,no onion'. Lines with no memo leave
                    // MakePractice as it was.
                    item.MakePractice = memoInfos.Select(m => m.VchPrintMemo).Aggregate((s1, s2) => { return s1 + "," + s2; });
                }
            }
            //各个sheet加入到sqeet数据列表
            foreach (var sheet in listSheet)
            {
                // A sheet takes the detail lines whose bill number and table number both equal its
                // own, so lines of one bill under another table number are not attached to this
                // sheet.
                sheet.Details = detailModels.Where(d => d.OrderNo.Equals(sheet.OrderNo) && d.TableNo.Equals(sheet.TableNo)).ToList();

                //先作为套餐进行判断搜索 ---层级关系如果发生变化就悲催了，另外套餐自身显示优先
                sheet.Details = sheet.Details.Select(o =>
                {
                //临时菜
                if (o.DishNo.Trim().ToLower().Equals("lsc99"))
                    {
                        // The temporary dish lsc99 is kept only if listAllProject has a project in
                        // the line's LscSeriesNo series, and the match that sorts first by DishNo
                        // must have a non-empty DishNo. Any other dish is kept only if some
                        // project has the same trimmed DishNo. Rejected lines become null and are
                        // removed before ToList.
                        CpProjectModel cp = listAllProject.Where(p => p.SeriesNo.Trim().Equals(o.LscSeriesNo.Trim()))
                    .OrderBy(p => p.DishNo).FirstOrDefault();

                    //是临时菜则显示
                        if (cp != null && !string.IsNullOrEmpty(cp.DishNo))
                            return o;
                        else
                            return null;
                    }
                    else
                    {
                //套餐自身
                CpProjectModel cp2 = listAllProject.Where(p => p.DishNo.Trim().Equals(o.DishNo.Trim())).FirstOrDefault();

                        //是套餐自身则显示
                        if (cp2 != null && !string.IsNullOrEmpty(cp2.DishNo))
                            return o;
                        else
                            return null;
                    }
                }).Where(o => o != null).ToList();
            }
            //删除没有叫厨打内容的订单
            listSheet = listSheet.Where(p => p.Details != null && p.Details.Count > 0).ToList();
        }

        /// <summary>
        /// 是否是外卖取消
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public bool IsCancelTakeaway(string billno)
        {
            // Counts selrofen_u_togo rows for this exact bill number whose ch_state is 'N'. Any
            // such row makes the method return true.
            string sql = string.Format("SELECT count(*) from  selrofen_u_togo WHERE ch_billno = '{0}' and selrofen_u_togo.ch_state = 'N' ", EscapeSqlLiteral(billno));
            object cnt = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            // The scalar is parsed from its string form, so a null result or a count of 0 gives
            // false.
            if (cnt != null && int.Parse(cnt.ToString()) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检测需要厨打的生产暂存数量，返回是否检测成功
        /// </summary>
        /// <param name="minutes"></param>
        /// <param name="requireKitchenPrintCnt"></param>
        /// <returns></returns>
        public bool CheckExistsRequireKitchenPrint(int minutes, List<CpProjectModel> listAllProject, out int requireKitchenPrintCnt)
        {
            try
            {
                // GetTmpBusinessSheets gets the fixed argument "3" and the project list. Without
                // the EnableMultCdt branch, its count is the answer.
                IList<TmpBusinessSheetModel> listBusinessSheet = GetTmpBusinessSheets(minutes, "3", listAllProject);
                requireKitchenPrintCnt = listBusinessSheet.Count;

                // When this is enabled, failed print jobs from the error folder add sheets for
                // bills not already in the list, so the count covers both sources.
                if (ClientConfig.Current.EnableMultCdt)
                {
                    Dictionary<string, List<string>> dicErroTask = GetErrorPrintTask(minutes);
                    foreach (var item in dicErroTask)
                    {
                        // Keys from GetErrorPrintTask carry leading spaces that keep repeated bill
                        // numbers distinct, so they must be trimmed before comparing with OrderNo.
                        // Once a sheet for a bill has been added, later keys for the same bill
                        // find it and add nothing.
                        TmpBusinessSheetModel errorSheet = listBusinessSheet.ToList().Find(x => x.OrderNo == item.Key.Trim());
                        if (errorSheet == null)
                        {
                            // GetTmpCpError gets the trimmed bill number and the int_id strings
                            // from the file name. A null result adds nothing.
                            errorSheet = GetTmpCpError(minutes, item.Key.Trim(), item.Value);
                            if (errorSheet != null)
                                listBusinessSheet.Add(errorSheet);
                        }
                    }
                    // Recounted so that sheets added from error files are included.
                    requireKitchenPrintCnt = listBusinessSheet.Count;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false with a count of 0. The out parameter
                // has to be assigned on this path too.
                Logger.Error(ex, true);
                requireKitchenPrintCnt = 0;
                return false;
            }
        }
        /// <summary>
        /// 获取错误单据订单号以及子单号
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public Dictionary<string, List<string>> GetErrorPrintTask(int minutes)
        {
            // Maps a bill number to the int_id strings named in one error file.
            Dictionary<string, List<string>> _Dictionary = new Dictionary<string, List<string>>();
            // The folder sits under the application base directory. If it does not exist, the
            // empty dictionary is returned.
            string _CurrentErrorTaskPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintTaskDir\Error\";
            if (!Directory.Exists(_CurrentErrorTaskPath))
            {
                return _Dictionary;
            }
            // Only files whose names start with Y or N are kept. The name is found by cutting the
            // folder path off the front of the full path.
            string[] strFiles = Directory.GetFiles(_CurrentErrorTaskPath).Where(P => P.Substring(_CurrentErrorTaskPath.Length).StartsWith("Y") || P.Substring(_CurrentErrorTaskPath.Length).StartsWith("N")).ToArray();
            if (strFiles == null || strFiles.Length == 0)
            {
                return _Dictionary;
            }
            //获取异常文件名，解析出异常订单
            int i = 0;
            foreach (var strFile in strFiles)
            {
                FileInfo fileInfo = new FileInfo(strFile);
                // A file counts only if it was last written within the past minutes and not later
                // than now. For example, with minutes set to 10, a file written 12 minutes ago is
                // skipped.
                if (fileInfo.LastWriteTime >= DateTime.Now.AddMinutes(-minutes) && fileInfo.LastWriteTime <= DateTime.Now)
                {
                    string fileName = Path.GetFileName(strFile);
                    if (string.IsNullOrEmpty(fileName))
                    {
                        continue;
                    }
                    // The name is split on underscores with empty parts dropped and must give
                    // exactly four parts. For example, Y_a_B001_b-1,2 gives bill B001 and ids 1
                    // and 2, taken from the text after the single hyphen in the fourth part. Names
                    // of any other shape are ignored.
                    string[] fileArray = fileName.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    if (fileArray.Length == 4)
                    {
                        string orderBillno = fileArray[2].ToString();
                        string[] intid = fileArray[3].ToString().Split(new char[] { '-' });
                        if (intid != null && intid.Length == 2)
                        {
                            List<string> intIdArray = intid[1].ToString().Split(new char[] { ',' }).ToList();
                            // The i-th accepted file gets i leading spaces, so the first has none
                            // and a second file for B001 becomes " B001". This keeps Add from
                            // throwing on a repeated bill, and callers trim the key.
                            _Dictionary.Add("".PadLeft(i, ' ') + orderBillno, intIdArray);
                            i++;
                        }
                    }
                }
            }
            return _Dictionary;
        }

        /// <summary>
        /// Each dictionary entry must have a key of the form bill#table and a value that is either
        /// a list of int_id strings or the single word all. Statements for every entry are queued
        /// and then run together in one ExecuteNonQuery call.
        /// </summary>
        private void UpdateKitchenPrintFlag(Dictionary<string, List<string>> dic)
        {
            // The keys are the SQL texts. The parameter arrays stay null because all values are
            // formatted into the text.
            IDictionary<string, DbParameter[]> dicSqls = new Dictionary<string, DbParameter[]>();
            // Entries get different counts of leading spaces from i, so matching statements from
            // two entries stay distinct keys. The whitespace does not change what the SQL does.
            int i = 1;
            foreach (var strFile in dic)
            {
                string _BillNo = "";
                string _TableNo = "";
                string _IntIds = "";
                //校验开单号
                if (string.IsNullOrEmpty(strFile.Key))
                {
                    continue;
                }
                //子单为空
                if (strFile.Value == null || strFile.Value.Count <= 0)
                {
                    continue;
                }
                //子单号
                strFile.Value.ForEach(P =>
                {
                    // Each id is quoted and escaped; for example, 3 and 5 become '3','5' once the
                    // trailing comma is trimmed.
                    _IntIds += "'" + EscapeSqlLiteral(P) + "',";
                });
                _IntIds = _IntIds.Trim(new char[] { ',' });
                //订单
                string[] arrBillno = strFile.Key.Split(new char[] { '#' }).ToArray();
                // A key that does not split into exactly two parts on # leaves _BillNo and
                // _TableNo as empty strings.
                if (arrBillno != null && arrBillno.Length == 2)
                {
                    _BillNo = string.IsNullOrEmpty(arrBillno[0]) ? "" : EscapeSqlLiteral(arrBillno[0].Trim());
                    _TableNo = string.IsNullOrEmpty(arrBillno[1]) ? "" : EscapeSqlLiteral(arrBillno[1].Trim());
                }
                //is by table model
                string _Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff");
                // A single value of all, in any letter case, means the whole bill and table. Any
                // other list limits the work to those int_id values.
                if (strFile.Value.Count == 1 && strFile.Value[0].ToLower() == "all")
                {
                    #region  Sql
                    // UNION ALL keeps rows from both tables, so the count covers every flag '1'
                    // row of this bill and table across the settled and temporary details. Updates
                    // are queued only when the count is above zero.
                    string strSql = string.Format(@"SELECT count(0) 
                                              FROM (
                                                       SELECT ch_billno
                                                         FROM selrofen_u_orderdish
                                                        WHERE ch_kitchenPrintFlag = '1' AND 
                                                              ch_billno = '{0}' AND 
                                                              ch_tableno = '{1}'
                                                       UNION ALL
                                                       SELECT ch_billno
                                                         FROM selrofen_u_tmp_orderdish
                                                        WHERE ch_kitchenPrintFlag = '1' AND 
                                                              ch_billno = '{0}' AND  
                                                              ch_tableno = '{1}'
                                                   )
                                                   A;", _BillNo, _TableNo);
                    object resultDataAll = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);


                    // In this branch the detail updates set every row of the bill and table to
                    // '2', whatever its current flag. The master rows of both tables get the same
                    // timestamp.
                    if (resultDataAll.TryInt() > 0)
                    {
                        dicSqls.Add("".PadLeft(i, ' ') + string.Format(@"update selrofen_u_tmp_orderdish set ch_kitchenPrintFlag = '2',dt_operdate = '{0}'
                                       where ch_billno = '{1}' 
                                             and ch_tableno = '{2}'
                                             ", _Time, _BillNo, _TableNo), null);
                        dicSqls.Add("".PadLeft(i, ' ') + string.Format(@"update selrofen_u_tmp_master set dt_operdate = '{0}'  where ch_billno = '{1}'", _Time, _BillNo), null);

                        dicSqls.Add(string.Format(@"update selrofen_u_orderdish set ch_kitchenPrintFlag = '2',dt_operdate = '{0}'
                                       where ch_billno = '{1}' 
                                             and ch_tableno = '{2}'
                                             ", _Time, _BillNo, _TableNo), null);
                        dicSqls.Add("".PadLeft(i, ' ') + string.Format(@"update selrofen_u_master set dt_operdate = '{0}'  where ch_billno = '{1}'", _Time, _BillNo), null);
                    }
                    #endregion
                }
                else
                {
                    #region  Sql
                    // Same check as the all branch, narrowed to the listed int_id values.
                    string strSqlT = string.Format(@"SELECT count(0) 
                                              FROM (
                                                       SELECT ch_billno
                                                         FROM selrofen_u_orderdish
                                                        WHERE ch_kitchenPrintFlag = '1' AND 
                                                              ch_billno = '{0}' AND 
                                                              int_id IN ({1}) AND 
                                                              ch_tableno = '{2}'
                                                       UNION ALL
                                                       SELECT ch_billno
                                                         FROM selrofen_u_tmp_orderdish
                                                        WHERE ch_kitchenPrintFlag = '1' AND 
                                                              ch_billno = '{0}' AND 
                                                              int_id IN ({1}) AND 
                                                              ch_tableno = '{2}'
                                                   )
                                                   A;", _BillNo, _IntIds, _TableNo);
                    object resultData = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSqlT);


                    if (resultData.TryInt() > 0)
                    {



                        // Unlike the all branch, only rows still at '1' among the listed int_id
                        // values are changed.
                        dicSqls.Add("".PadLeft(i, ' ') + string.Format(@"UPDATE  selrofen_u_tmp_orderdish
                                                                                SET ch_kitchenPrintFlag = '2',
                                                                                    dt_operdate = '{0}'
                                                                                WHERE ch_kitchenPrintFlag = '1' AND
                                                                                    ch_billno = '{1}' AND 
                                                                                    ch_tableno = '{2}' AND
                                                                                    int_id IN ({3})
                                                                          ", _Time, _BillNo, _TableNo, _IntIds), null);
                        dicSqls.Add("".PadLeft(i, ' ') + string.Format(@"update selrofen_u_tmp_master set dt_operdate = '{0}'  where ch_billno = '{1}'", _Time, _BillNo), null);

                        dicSqls.Add("".PadLeft(i, ' ') + string.Format(@"UPDATE  selrofen_u_orderdish
                                                                                SET ch_kitchenPrintFlag = '2',
                                                                                    dt_operdate = '{0}'
                                                                                WHERE ch_kitchenPrintFlag = '1' AND
                                                                                    ch_billno = '{1}' AND 
                                                                                    ch_tableno = '{2}' AND
                                                                                    int_id IN ({3})
                                                                          ", _Time, _BillNo, _TableNo, _IntIds), null);
                        dicSqls.Add("".PadLeft(i, ' ') + string.Format(@"update selrofen_u_master set dt_operdate = '{0}'  where ch_billno = '{1}'", _Time, _BillNo), null);
                    }
                    #endregion
                }
                // i advances only for entries that reached this point, because skipped entries
                // continue before it.
                i++;
            }
            // Nothing runs when no entry produced statements. A false result from the batch is
            // written to the kitchen print log.
            if (dicSqls != null && dicSqls.Count > 0)
            {
                bool isExec = _masterRepository.DatabaseHelper.ExecuteNonQuery(dicSqls);
                if (!isExec)
                {
                    Logger.WriteKitchenPrintLogs("时间：" + DateTime.Now.ToString() + "结果：厨打异常单据更新厨打标识为0的sql执行异常。");
                }
            }
        }

        /// <summary>
        /// 查询该单据是否是老版本翻台模式
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public bool IsTableMode(string billNo)
        {
            // Returns true when the trimmed bill number exists in selrofen_u_tmp_master. A bill
            // found only in the settled master gives false.
            string sql = string.Format("SELECT count(ch_billno) FROM selrofen_u_tmp_master where trim(ch_billno)='{0}' ", EscapeSqlLiteral(billNo));
            object cnt = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            if (cnt != null && int.Parse(cnt.ToString()) > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 根据原菜品编码获取换赠菜品信息
        /// </summary>
        /// <param name="dishNo">原菜品编码</param>
        /// <returns></returns>
        public DataTable GetPresentDishNoByOrginDishNo(string dishNo)
        {


            //判断是否大于时间段含义（当前时间大于开始时间，小于结束时间）
            string sql = string.Format(@"SELECT trim(ch_presentno) AS ch_presentno
                                          FROM selrofen_bt_dish_present
                                         WHERE trim(ch_dishno) = '{0}' AND 
                                               UPPER(ifnull(ch_state,'N')) = 'N' and
                                               strftime('%Y-%m-%d', datetime('now', 'localtime') ) BETWEEN (strftime('%Y-%m-%d', dt_begin) ) AND strftime('%Y-%m-%d', dt_end) AND 
                                               strftime('%H:%M:%S', datetime('now', 'localtime') ) BETWEEN strftime('%H:%M:%S', dt_begintime) AND strftime('%H:%M:%S', dt_endtime);", EscapeSqlLiteral(dishNo));
            // The SQLite query compares formatted strings of the current local date and time with
            // the present's window. The zero-padded formats make text order match time order; for
            // example, 11:30:00 lies between 11:00:00 and 14:00:00. Date and time of day are
            // checked separately and both must hold, and a null ch_state counts as 'N'. Other
            // databases get the same logic written with to_char and now().
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = string.Format(@"SELECT trim(ch_presentno) AS ch_presentno
                    FROM selrofen_bt_dish_present
                    WHERE trim(ch_dishno) = '{0}' AND 
                    UPPER(coalesce(ch_state,'N')) = 'N'
                    and (to_char(now(),'yyyy-mm-dd') between to_char(dt_begin,'yyyy-mm-dd')  and to_char(dt_end,'yyyy-mm-dd'))
                    and (to_char(now(),'hh24:mi:ss') between to_char(dt_begintime,'hh24:mi:ss') and to_char(dt_endtime,'hh24:mi:ss'))", EscapeSqlLiteral(dishNo));
            }
            // Returns the matching present numbers as a one-column table named ch_presentno. The
            // table may have no rows.
            DataTable dt = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql);
            return dt;
        }



        /// <summary>
        /// 根据开单号获取流水号
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public int GetMaxIntIdByBillno(string billno)
        {
            // Reads the highest int_id for this exact bill number from the temporary and the
            // settled detail tables, then returns the larger of the two after TryInt conversion.
            int maxIntId = 0;
            string sql = string.Format(@"select max(int_id) from selrofen_u_tmp_orderdish where ch_billno = '{0}'", EscapeSqlLiteral(billno));
            object result = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);

            sql = string.Format(@"select max(int_id) from selrofen_u_orderdish where ch_billno = '{0}'", EscapeSqlLiteral(billno));
            object result2 = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);

            maxIntId = result.TryInt() > result2.TryInt() ? result.TryInt() : result2.TryInt();
            return maxIntId;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside '...' in SQL text; for
            // example, O'Neil becomes O''Neil. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
