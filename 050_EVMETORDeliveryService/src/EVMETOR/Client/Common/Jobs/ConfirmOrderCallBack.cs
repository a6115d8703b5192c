/*
 * A timer-driven job that confirms today's delivery-platform orders held in a local order table,
 * one pass for each of three platforms told apart by the bill number prefix (MT, EL, BD). Each
 * pass selects rows that are not cancelled, not confirmed and not yet failed, asks that platform's
 * service about the order, and writes back either a confirmed flag or a raised int_tsCount. The
 * constructor builds an idle timer and Start arms it, so no pass runs until Start is called. Each
 * tick runs DoWork, which guards itself with _isRunning. When AppSetting.DbType is set and is not
 * "1", every statement is rewritten to target the selrofen table instead of the cyhq table.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using System.Threading;

using Newtonsoft.Json;

using EVMETOR.Core;
using EVMETOR.Core.Data;

using EVMETOR.DeliveryService;
using EVMETOR.DeliveryService.Services;
using EVMETOR.DeliveryService.Models;
using EVMETOR.DeliveryService.Models.ELMModel;


namespace EVMETOR.Client.Common.Jobs
{
    public class ConfirmOrderCallBack : IJob
    {
        #region Fields
        /// <summary>
        /// Built once in the constructor from AppSetting.ConnectionString and shared by every query
        /// and update in all three passes.
        /// </summary>
        private IDatabaseHelper _dataHelper;
        private Timer _jobTimer;//定时器 
        /// <summary>
        /// Used only by the MT pass, both to look up an order's current status and to send the
        /// confirmation.
        /// </summary>
        private DeliveryService.DeliveryService _service = new DeliveryService.DeliveryService();

        /// <summary>
        /// Used only by the EL pass, to read an order's status and to confirm it with the mapped
        /// ELM branch id.
        /// </summary>
        private ElmOrderService _elmSercice = new ElmOrderService();//ELM回调

        /// <summary>
        /// Used only by the BD pass, which confirms by order number alone.
        /// </summary>
        private BDOrderService _bdService = new BDOrderService();

        /// <summary>
        /// Read and written only through Interlocked, so ticks on different thread-pool threads see
        /// one consistent value.
        /// </summary>
        private int _isRunning;//0 空闲, 1 执行中

        /// <summary>
        /// Read from the ELM_2.0 section of the ini file once, when the job object is built, with
        /// an empty default if the entry is absent.
        /// </summary>
        private readonly string key = CommonFunction.GetIniFileValue("ELM_2.0", "Client_Key", "");
        private readonly string secret = CommonFunction.GetIniFileValue("ELM_2.0", "Secret", "");

        #endregion

        #region Constractor

        public ConfirmOrderCallBack()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            // The period is passed now, but the due time of Infinite keeps it dormant until Start
            // calls Change.
            int intervalOfExp = 60000;//每隔60秒执行一次

            // A due time of Timeout.Infinite keeps the timer idle until Start sets it. Once
            // started it fires every 60000 ms on a thread-pool thread; a tick that arrives while
            // a run is still going returns at once, so runs never overlap.
            _jobTimer = new Timer(DoWork, null, Timeout.Infinite, intervalOfExp);
        }

        #endregion

        #region IJob Members

        public string Name
        {
            get
            {
                // A fixed label for the job.
                return "数据检查任务";
            }
        }

        /// <summary>
        /// Logs the start and arms the timer so the first pass runs 60 s after this call and then
        /// every 60 s; calling it again restarts that countdown.
        /// </summary>
        public void Start()
        {
            LogHelper.Info(string.Format("DoWork:开始检查确认订单任务,当前时间:{0}{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine), "Comon");
            
            int intervalOfExp = 60000;//每隔60秒执行一次

            _jobTimer.Change(intervalOfExp, intervalOfExp);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The three platform passes run in order, each inside its own try/catch, so a failure in
        /// one still lets the later ones run within the same tick.
        /// </summary>
        private void DoWork(object obj)
        {
            // CompareExchange writes 1 only when the flag is 0 and returns the old value in one
            // atomic step, so two ticks can never both read 0 and both go on.
            if (Interlocked.CompareExchange(ref _isRunning, 1, 0) != 0)
            {
                return;
            }

            // The finally below must always reset the flag; without it, one unhandled exception
            // would leave _isRunning at 1 and every later tick would return at once.
            try
            {
            #region 美团处理
            try
            {
                // Picks orders that are not cancelled, not in state 4 or 5, not confirmed, have
                // never failed (int_tsCount < 1), and were made today (DATEDIFF in days = 0). When
                // DbType is set and is not "1", the selrofen table is read instead of the cyhq table.
                var sqlMeituan = string.Format(@"SELECT DISTINCT orderno {0} FROM dbo.{1} WHERE  ISNULL(isCancel,'') != 'Y' and ch_state not in('4','5') and  left(ch_billno,2) = 'MT' AND ISNULL(ch_billno_old,'') <> '' AND ISNULL(isConfirm,'') != 'Y'  and isnull(int_tsCount,0) < 1 and DATEDIFF(DD,dt_operdate,getdate())=0", AppSetting.DbType != null && AppSetting.DbType != "1" ? ",ch_branchno as ch_branchno" : ", ch_branchno", AppSetting.DbType != null && AppSetting.DbType != "1" ? "selrofen_u_tmp_orderdish_qu" : "cyhq_u_tmp_orderdish_qu");

                var dt = _dataHelper.ExecuteQueryAsDataTable(sqlMeituan);

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Both branches of the select name the column ch_branchno, so reading it
                        // by name works for either table.
                        string orderNo = row["orderno"].ToString();
                        string shopNo = row["ch_branchno"].ToString();

                        try
                        {
                            // The status is checked before confirming so that rows the platform
                            // already reports as status 8 or 9 are settled without a confirm call.
                            var orderInfo = this._service.QueryMtOrder(orderNo, shopNo);

                            if (orderInfo != null)
                            {
                                // Status 8 marks the row confirmed and resets int_tsCount, then
                                // skips the confirm call for this order.
                                if (orderInfo.status == "8")
                                {

                                    // The update repeats the MT prefix and non-empty ch_billno_old
                                    // filters, so a row from another platform that shares this
                                    // orderno is left alone.
                                    sqlMeituan = "update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',int_tsCount= 0 WHERE left(ch_billno,2) = 'MT' AND ISNULL(ch_billno_old,'') <> '' and orderno = @orderno";

                                    //--特殊门店数据库字段不一样 单独处理
                                    if (AppSetting.DbType != null && AppSetting.DbType != "1")
                                    {
                                        sqlMeituan = sqlMeituan.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                                    }

                                    _dataHelper.ExecuteNonQuery(sqlMeituan, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", orderNo) });

                                    continue;
                                }
                                
                                //已取消订单更改订单状态
                                if (orderInfo.status == "9")
                                {

                                    // Status 9 marks the row cancelled with ch_state 4, which
                                    // keeps it out of every later MT select, since that select
                                    // excludes both isCancel 'Y' and state 4.
                                    sqlMeituan = "update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',int_tsCount= 0,ch_state='4' WHERE  left(ch_billno,2) = 'MT' AND ISNULL(ch_billno_old,'') <> '' and orderno = @orderno";

                                    //--特殊门店数据库字段不一样 单独处理
                                    if (AppSetting.DbType != null && AppSetting.DbType != "1")
                                    {
                                        sqlMeituan = sqlMeituan.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                                    }

                                    _dataHelper.ExecuteNonQuery(sqlMeituan, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", orderNo) });

                                    continue;
                                }

                            }

                            // Reached when the lookup returns null or a status other than 8 or 9.
                            var callBackResult = _service.ConfirmOrder(orderNo, shopNo);

                            // If the response is null or parses to null, the call below throws,
                            // and the catch counts the order as failed.
                            var callbackObject = JsonConvert.DeserializeObject<CommonResponseModel>(callBackResult, new JsonSerializerSettings
                            {
                                DateTimeZoneHandling = DateTimeZoneHandling.Local
                            });

                            // A failure raises int_tsCount, and since the select needs int_tsCount
                            // below 1, one failure drops the order from later runs; for example, a
                            // null count becomes 0 + 1 = 1, which fails the < 1 test.
                            if (callbackObject.data == null || callbackObject.data.ToLower() != "ok")
                            {
                                sqlMeituan = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE left(ch_billno,2) = 'MT' AND ISNULL(ch_billno_old,'') <> '' and orderno = @orderno";
                            }
                            else
                            {
                                sqlMeituan = "update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',int_tsCount= 0 WHERE  left(ch_billno,2) = 'MT' AND ISNULL(ch_billno_old,'') <> '' and orderno = @orderno";
                            }

                            //--特殊门店数据库字段不一样 单独处理
                            if (AppSetting.DbType != null && AppSetting.DbType != "1")
                            {
                                // Done after the statement is chosen, so success and failure both
                                // use the same table the select read.
                                sqlMeituan = sqlMeituan.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }

                            _dataHelper.ExecuteNonQuery(sqlMeituan, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", orderNo) });
                        }
                        catch (Exception ex)
                        {
                            // Counting the failure here keeps the loop going, but if this update
                            // itself throws, the outer catch ends the whole MT pass and the
                            // remaining rows wait for the next tick.
                            LogHelper.Error(ex, "MT");
                            sqlMeituan = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE  left(ch_billno,2) = 'MT' AND ISNULL(ch_billno_old,'') <> '' and orderno = @orderno";

                            //--特殊门店数据库字段不一样 单独处理
                            if (AppSetting.DbType != null && AppSetting.DbType != "1")
                            {
                                sqlMeituan = sqlMeituan.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }

                            _dataHelper.ExecuteNonQuery(sqlMeituan, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", orderNo) });
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Reached when the select fails or an update inside the per-order catch throws;
                // the EL pass still runs.
                LogHelper.Error(ex, "MT");
            }
            #endregion

            #region 饿了么处理
            try
            {
                // The table is swapped by Replace after formatting, and rows are read below by
                // position, column 0 being orderno and column 1 ch_branchno.
                var sqlELM = string.Format(@"SELECT DISTINCT orderno,{0} FROM dbo.cyhq_u_tmp_orderdish_qu WHERE ISNULL(isCancel,'') != 'Y' and ch_state not in('4','5') and left(ch_billno,2) = 'EL' AND ISNULL(ch_billno_old,'') <> '' AND ISNULL(isConfirm,'') != 'Y' and isnull(int_tsCount,0) < 1 and DATEDIFF(DD,dt_operdate,getdate())=0", AppSetting.DbType != null && AppSetting.DbType != "1" ? "ch_branchno as ch_branchno" : " ch_branchno");

                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    sqlELM = sqlELM.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }

                var dt = _dataHelper.ExecuteQueryAsDataTable(sqlELM);

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        string orderId = row[0].ToString();
                        string shopNo = row[1].ToString();

                        string elmResult = string.Empty;
                        string elmBranchId = string.Empty;

                        try
                        {
                        // Maps the local branch number to the ELM branch id through a relation
                        // table whose name does not change with DbType.
                        object resultValue = this._dataHelper.ExecuteQueryAsSingle("select elm_branchno From dbo.selrofen_bt_branch_elm_relation where branchno=@branchno", CommandType.Text, new DbParameter[] { new SqlParameter("@branchno", shopNo) });

                        if (resultValue != null && !string.IsNullOrEmpty(resultValue.ToString()))
                        {
                            elmBranchId = resultValue.ToString();
                        }

                        // With no mapping, elmResult stays string.Empty, so the check below fails
                        // and the order is counted as failed without any call to ELM.
                        if (!string.IsNullOrEmpty(elmBranchId))
                        {
                            var Order = _elmSercice.QueryElmOrder(elmBranchId, orderId);

                            // Status "invalid" cancels the row locally and skips the confirm call
                            // for this order; the fixed cancel reason is formatted in as a
                            // literal, not taken from the order.
                            if (Order != null && Order.status == "invalid")
                            {
                                sqlELM = string.Format("UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = '{0}',isCancel = 'Y' WHERE orderno = @orderno AND left(ch_billno,2) = 'EL'", "取消订单");

                                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                                {
                                    // The update names the table without dbo., but Replace still
                                    // matches the bare table name.
                                    sqlELM = sqlELM.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                                }

                                _dataHelper.ExecuteNonQuery(sqlELM, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", orderId) });

                                continue;
                            }

                            // A null result here would throw at ToLower below, and the catch would
                            // count the order as failed.
                            elmResult = _elmSercice.ConfirmOrder2(elmBranchId, orderId);
                        }

                            if (!elmResult.ToLower().Equals("ok"))
                            {
                                // Unlike the success update, this one does not require a non-empty
                                // ch_billno_old.
                                sqlELM = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE  left(ch_billno,2) = 'EL'  and orderno = @orderno";
                                    
                            }
                            else
                            {
                                sqlELM = "update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',int_tsCount= 0  WHERE  left(ch_billno,2) = 'EL' AND ISNULL(ch_billno_old,'') <> '' and orderno = @orderno";
                            }

                            if (AppSetting.DbType != null && AppSetting.DbType != "1")
                            {
                                sqlELM = sqlELM.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }

                            _dataHelper.ExecuteNonQuery(sqlELM, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", orderId) });
                        }
                        catch (Exception ex)
                        {
                            // Mirrors the MT catch: the order is logged and counted as failed so
                            // the loop goes on to the next row.
                            LogHelper.Error(ex, "ELM");
                            sqlELM = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE  left(ch_billno,2) = 'EL' and orderno = @orderno";

                            if (AppSetting.DbType != null && AppSetting.DbType != "1")
                            {
                                sqlELM = sqlELM.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }

                            _dataHelper.ExecuteNonQuery(sqlELM, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", orderId) });
                        }
                    }
                }
            }
            catch (Exception errorAx)
            {
                // A failure of the select, or of an update inside the per-order catch, ends the EL
                // pass; the BD pass still runs.
                LogHelper.Error(errorAx, "ELM");
            }

            #endregion

            #region 百度处理

            try
            {
                // Uses the same filters as the other passes, with the BD prefix, so only today's
                // unconfirmed, unfailed BD rows are picked.
                var sqlBaidu = string.Format(@"SELECT DISTINCT orderno,{0} FROM dbo.cyhq_u_tmp_orderdish_qu WHERE ISNULL(isCancel,'') != 'Y' and ch_state not in('4','5') and left(ch_billno,2) = 'BD' AND ISNULL(ch_billno_old,'') <> '' AND ISNULL(isConfirm,'') != 'Y' and isnull(int_tsCount,0) < 1 and DATEDIFF(DD,dt_operdate,getdate())=0 ", AppSetting.DbType != null && AppSetting.DbType != "1" ? "ch_branchno as ch_branchno" : " ch_branchno");

                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    sqlBaidu = sqlBaidu.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }

               var baiduOrders = this._dataHelper.ExecuteQueryAsDataTable(sqlBaidu);

               // There is no null check on the table here, unlike the other blocks. An order that
               // throws has its int_tsCount increased and the loop moves on.
               foreach (DataRow row in baiduOrders.Rows)
               {
                   try
                   {
                   // Only the order number is sent; the branch column from the select is not read
                   // in this loop.
                   string callBackResult = this._bdService.ConfirmOrder(row["orderno"].ToString());

                   // Compared case-insensitively; a null result would throw here and be counted in
                   // the catch.
                   if (callBackResult.ToLower() == "ok")
                   {
                       // Both BD updates touch the same states as the select, so every selected
                       // order is either confirmed or has its int_tsCount increased.
                       sqlBaidu = "update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',int_tsCount= 0  WHERE ch_state not in('4','5') AND left(ch_billno,2) = 'BD' AND ISNULL(ch_billno_old,'') <> '' and orderno = @orderno";
                   }
                   else
                   {
                       sqlBaidu = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE ch_state not in('4','5') AND left(ch_billno,2) = 'BD' and orderno = @orderno";
                   }

                   if (AppSetting.DbType != null && AppSetting.DbType != "1")
                   {
                       sqlBaidu = sqlBaidu.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                   }

                   this._dataHelper.ExecuteNonQuery(sqlBaidu, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", row["orderno"].ToString()) });
                   }
                   catch (Exception ex)
                   {
                       // Logs the error and counts the failure so the remaining BD rows are still
                       // tried.
                       LogHelper.Error(ex, "BD");
                       sqlBaidu = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE ch_state not in('4','5') AND left(ch_billno,2) = 'BD' and orderno = @orderno";

                       if (AppSetting.DbType != null && AppSetting.DbType != "1")
                       {
                           sqlBaidu = sqlBaidu.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                       }

                       this._dataHelper.ExecuteNonQuery(sqlBaidu, CommandType.Text, new DbParameter[] { new SqlParameter("@orderno", row["orderno"].ToString()) });
                   }
               }

            }
            catch (Exception ex)
            {
                // Catches a failed select or a throwing update from the per-order catch, so
                // control still reaches the finally.
                LogHelper.Error(ex, "BD");
            }

            #endregion
            }
            finally
            {
                // Clears the guard so the next tick can start a fresh pass.
                Interlocked.Exchange(ref _isRunning, 0);
            }
        }


        #endregion
    }
}
