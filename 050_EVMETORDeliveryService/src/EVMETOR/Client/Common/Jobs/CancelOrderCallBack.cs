/*
 * Runs a background pass once a minute that pushes cancellations to three delivery platforms for
 * today's orders in ch_state 4 or 5 that are not yet flagged isCancel. The pass handles the MT, EL
 * and BD bill prefixes in that order, and each section has its own try/catch, so a failure in one
 * still lets the next run. For each selected order it first asks the platform for the current
 * status, and then either records that status or calls the platform's cancel method. The result is
 * written back to the same order table: success sets isCancel to 'Y' and int_tsCount to 0, and
 * failure adds one to int_tsCount, which keeps the order out of later selections. The _running
 * flag makes overlapping ticks return at once, and nothing fires until Start arms the timer.
 */
using System;
using System.Threading;
using EVMETOR.DeliveryService;
using EVMETOR.DeliveryService.Services;
using EVMETOR.DeliveryService.Models;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Core.Data;
using Newtonsoft.Json;

#pragma warning disable
namespace EVMETOR.Client.Common.Jobs
{
    /// <summary>
    /// Each instance owns its own timer, database helper and platform clients, and the _running
    /// guard only keeps ticks of that same instance from overlapping.
    /// </summary>
    public class CancelOrderCallBack : EVMETOR.Core.IJob
    {
        /// <summary>
        /// Built from AppSetting.ConnectionString in the constructor and used for every select and
        /// update in DoWork.
        /// </summary>
        IDatabaseHelper _dataHelper;
        private Timer _jobTimer;
        /// <summary>
        /// Is 0 while idle and 1 while DoWork runs, and is changed only through Interlocked so that
        /// concurrent timer callbacks agree on its value.
        /// </summary>
        private int _running;

        /// <summary>
        /// The platform clients are created once with the job and reused on every tick.
        /// </summary>
        DeliveryService.DeliveryService _service = new DeliveryService.DeliveryService();

        ElmOrderService _elmSercice = new ElmOrderService();

        private BDOrderService _bdService = new BDOrderService();

        public CancelOrderCallBack()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            // This is 60000 ms, the repeat interval the timer is created with; Start later
            // replaces it with its own one-minute values.
            int period = 1000 * 60;
            // A due time of Timeout.Infinite keeps the timer from firing until Start calls Change,
            // so constructing the job does no work.
            _jobTimer = new Timer(DoWork, null, Timeout.Infinite, period);
        }

        #region IJob Members

        /// <summary>
        /// 任务名称
        /// </summary>
        public string Name
        {
            get { return "数据检查任务"; }
        }

        /// <summary>
        /// Only logs and arms the timer; the work itself happens later in DoWork on a thread-pool
        /// thread.
        /// </summary>
        public void Start()
        {
            LogHelper.Info(string.Format("DoWork:开始检查取消订单任务,当前时间:{0}{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine), "Comon");
            int dueTime = 1000 * 60;
            // The first run is one minute after Start and then every minute after that. A tick that
            // fires while a run is still in progress is skipped.
            _jobTimer.Change(dueTime, dueTime);
        }

        //检查订单，
        void DoWork(object obj)
        {
            // CompareExchange writes 1 only if the flag is 0 and returns the previous value, so a
            // nonzero result means an earlier tick still holds the flag.
            if (Interlocked.CompareExchange(ref _running, 1, 0) != 0)
            {
                return;
            }
            // One sql variable is reused for every select and update in all three sections.
            string sql;
            try
            {
                // Selects today's MT orders in state 4 or 5 that are not cancelled and have no
                // failed attempt. A NULL int_tsCount counts as 0, so a fresh row passes and a row
                // bumped to 1 is left out. Both branches of the column expression yield a column
                // named ch_branchno, which the loop reads by name.
                sql = $"SELECT DISTINCT orderno,{(AppSetting.DbType!=null&&AppSetting.DbType != "1"  ?  "ch_branchno as ch_branchno" : " ch_branchno" )} FROM dbo.{ (AppSetting.DbType != null && AppSetting.DbType!="1" ? "selrofen_u_tmp_orderdish_qu" : "cyhq_u_tmp_orderdish_qu")} " +
                      "WHERE (ch_state = '4' or ch_state = '5'  ) AND left(ch_billno,2) = 'MT' AND ISNULL(isCancel,'') != 'Y' and isnull(int_tsCount,0) < 1 and DATEDIFF(DD,dt_operdate,getdate())=0 ";
                // Any DbType other than null or "1" switches every statement to the selrofen_ table.
                // The same substitution repeats before each update below.
                if(AppSetting.DbType!= null && AppSetting.DbType != "1")
                {
                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                // An exception from this query is logged by the outer catch, and the ELM section
                // still runs afterwards.
                DataTable dt = _dataHelper.ExecuteQueryAsDataTable(sql, System.Data.CommandType.Text);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach(DataRow row in dt.Rows)
                    {
                        var orderno = row["orderno"].ToString();
                        var ch_branchno = row["ch_branchno"].ToString();
                        try
                        {
                            //查询当前订单的状态
                            var mtOrder = _service.QueryMtOrder(orderno, ch_branchno);
                            // A null status result falls through to the cancel request below.
                            if (mtOrder != null)
                            {
                                // Status 8 sets isConfirm and status 9 sets isCancel; both reset
                                // the counter and skip the cancel request through continue. Any
                                // other status is cancelled below.
                                if (mtOrder.status == "8")
                                {
                                    //用户已确认
                                    sql = "update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',int_tsCount= 0 WHERE  left(ch_billno,2) = 'MT'  and orderno = @orderno";
                                    if (AppSetting.DbType != null && AppSetting.DbType!="1")
                                    {
                                        sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                                    }
                                    _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", orderno));
                                    continue;
                                }
                                else if (mtOrder.status == "9")
                                {
                                    //用户已取消
                                    sql = "update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',int_tsCount= 0 WHERE  left(ch_billno,2) = 'MT'  and orderno = @orderno";
                                    if (AppSetting.DbType != null && AppSetting.DbType != "1")
                                    {
                                        sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                                    }
                                    _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", orderno));
                                    continue;
                                }
                            }
                            // CancelOrder returns a JSON string, and the data field of the parsed
                            // reply decides the outcome.
                            var rs = _service.CancelOrder(orderno, ch_branchno); 
                            var list = JsonConvert.DeserializeObject<CommonResponseModel>(rs, new JsonSerializerSettings() { DateTimeZoneHandling = DateTimeZoneHandling.Local });
                            // Success needs data equal to "ok" in any letter case, for example
                            // "OK". A null data or any other text counts as failure and bumps the
                            // counter from 0 to 1, so the order is not selected again.
                            if (list.data == null || list.data.ToLower()!= "ok")
                            {
                                //更新cyhq_u_tmp_orderdish_qu 的int_tscount 字段(不为空) +1
                                sql = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE   left(ch_billno,2) = 'MT' and orderno = @orderno";
                            }
                            else
                            {
                                sql = "update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',int_tsCount= 0 WHERE   left(ch_billno,2) = 'MT'  and orderno = @orderno";
                            }
                            if (AppSetting.DbType != null && AppSetting.DbType!="1")
                            {
                                sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }
                            // Runs whichever update was chosen above, after the same table-name
                            // substitution.
                            _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", orderno));
                        }
                        catch (Exception ex)
                        {
                            //出现异常，更新cyhq_u_tmp_orderdish_qu 的int_tscount 字段(不为空) +1
                            LogHelper.Error(ex, "MT");
                            // Same update as above, so a failing row is not
                            // retried every minute after an exception.
                            sql = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE  left(ch_billno,2) = 'MT' and orderno = @orderno";
                            if (AppSetting.DbType != null && AppSetting.DbType!="1")
                            {
                                sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }
                            _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", orderno));
                        }
                       
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches failures of the MT select itself; failures for single orders are handled
                // inside the loop.
                LogHelper.Error(ex, "MT");
            }
            #region ELM
            #region  查询饿了么需要取消订单

            try
            {
                // Uses the same selection as the MT query but for EL bills. Here the table name is
                // written as cyhq_, and the Replace below switches it.
                sql = $"SELECT DISTINCT orderno,{(AppSetting.DbType != null && AppSetting.DbType!="1" ? "ch_branchno as ch_branchno" : " ch_branchno")} FROM dbo.cyhq_u_tmp_orderdish_qu WHERE (ch_state = '4' or ch_state = '5'  ) AND left(ch_billno,2) = 'EL' AND ISNULL(isCancel,'') != 'Y' and isnull(int_tsCount,0) < 1 and DATEDIFF(DD,dt_operdate,getdate())=0 ";
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                DataTable dt = _dataHelper.ExecuteQueryAsDataTable(sql, System.Data.CommandType.Text);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Columns are read by position, 0 for orderno and 1 for ch_branchno,
                        // following the select list.
                        var orderno = row[0].ToString();
                        var ch_branchno = row[1].ToString();

                        //查询饿了么门店编号
                        var elmResult = string.Empty;
                        // Stays empty when the relation lookup returns null or an empty value. In
                        // that case the status query and the cancel request are skipped, elmResult
                        // stays empty, the "ok" test fails and the counter is bumped.
                        var elmBranchId = string.Empty;
                        try
                        {
                        // Maps the local branch to the platform store id. The relation table is
                        // always selrofen_, whatever the DbType.
                        var execResult = _dataHelper.ExecuteQueryAsSingle("select elm_branchno From dbo.selrofen_bt_branch_elm_relation where branchno=@branchno", CommandType.Text, new SqlParameter("@branchno", ch_branchno));
                        if (execResult != null && !string.IsNullOrEmpty(execResult.ToString()))
                        {

                            elmBranchId = execResult.ToString();

                        }
                        if (!string.IsNullOrEmpty(elmBranchId))
                        {
                            // QueryElmOrder returns null when the shop has no access token. The
                            // code then still goes on to CancelOrder2, which returns a
                            // no-authorization text in that same case.
                            var elemResult = _elmSercice.QueryElmOrder(elmBranchId, orderno);
                            if (elemResult != null)
                            {
                                // A settled order gets no update, so it still matches the
                                // selection on the next tick.
                                if (elemResult.status.Equals("settled"))
                                {
                                    continue;
                                }
                                else if (elemResult.status.Equals("refunding")&& elemResult.refundStatus.Equals("successful"))
                                {
                                    ///退单成功，不取消，直接下一个
                                    sql = "update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',int_tsCount= 0 WHERE  left(ch_billno,2) = 'EL'  and orderno = @orderno";
                                    if (AppSetting.DbType != null && AppSetting.DbType != "1")
                                    {
                                        sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                                    }
                                    // Records a successful refund as cancelled without sending a
                                    // cancel request.
                                    _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", orderno));
                                    continue;
                                }
                            }

                            // CancelOrder2 returns "OK" on success and an error code or a fixed
                            // failure text otherwise, so only success passes the test below.
                            elmResult = _elmSercice.CancelOrder2(elmBranchId, orderno, "卖完啦");
                        }

                            // The reply is lower-cased before the comparison, so "OK" counts as
                            // success.
                            if (!elmResult.ToLower().Equals("ok"))
                            {
                                //更新cyhq_u_tmp_orderdish_qu 的int_tscount 字段(不为空) +1
                                
                                    sql = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE  left(ch_billno,2) = 'EL' and orderno = @orderno";
                                

                            }
                            else
                            {
                                sql = "update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',int_tsCount= 0 WHERE  left(ch_billno,2) = 'EL'  and orderno = @orderno";
                            }
                            if (AppSetting.DbType != null && AppSetting.DbType != "1")
                            {
                                sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }
                            _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", orderno));
                        }
                        catch (Exception ex)
                        {
                            //出现异常，更新cyhq_u_tmp_orderdish_qu 的int_tscount 字段(不为空) +1
                            LogHelper.Error(ex, "ELM");
                            // Exceptions from QueryElmOrder, which has no catch of its own, also
                            // land here and bump the counter.
                            sql = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE  left(ch_billno,2) = 'EL'  and orderno = @orderno";
                            if (AppSetting.DbType != null && AppSetting.DbType != "1")
                            {
                                sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }
                            _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", orderno));
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");
            }


            #endregion


            #endregion
            #region 百度
            {
                #region 查询百度需要取消订单

                try
                {
                    // The BD selection mirrors the other two, using the BD prefix.
                    sql = $"SELECT DISTINCT orderno,{(AppSetting.DbType != null && AppSetting.DbType != "1" ? "ch_branchno as ch_branchno" : " ch_branchno")} FROM dbo.cyhq_u_tmp_orderdish_qu WHERE (ch_state = '4' or ch_state = '5'  ) AND left(ch_billno,2) = 'BD' AND ISNULL(isCancel,'') != 'Y' and isnull(int_tsCount,0) < 1 and DATEDIFF(DD,dt_operdate,getdate())=0 ";
                    if (AppSetting.DbType != null && AppSetting.DbType != "1")
                    {
                        sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                    }
                    DataTable dt = _dataHelper.ExecuteQueryAsDataTable(sql, System.Data.CommandType.Text);
                    // There is no null check on dt here. A failing order has its counter
                    // bumped and the rest of this pass continues.
                    foreach (DataRow drr in dt.Rows)
                    {
                        try
                        {
                        // The detail is fetched by order number alone, without the branch.
                        var result = _bdService.QueryOrderDetail(drr["orderno"].ToString());

                        // The reply is URL-decoded before any JSON parsing.
                        result = System.Web.HttpUtility.UrlDecode(result);
                        // The payload is nested three levels deep: the outer model's body is
                        // parsed as a response model, and that model's data is parsed as the order
                        // title. A null at any level throws into the catch below, which bumps the
                        // counter.
                        var model = JsonConvert.DeserializeObject<EVMETOR.DeliveryService.Models.BaiDuModel.BD_CommonModel>(result, new JsonSerializerSettings() { DateTimeZoneHandling = DateTimeZoneHandling.Local });
                        var result2 = JsonConvert.DeserializeObject<EVMETOR.DeliveryService.Models.BaiDuModel.BD_ResponseModel>(model.body.ToString(), new JsonSerializerSettings() { DateTimeZoneHandling = DateTimeZoneHandling.Local });
                        var bodyModel = JsonConvert.DeserializeObject<EVMETOR.DeliveryService.Models.BaiDuModel.BD_OrderTitleModel>(result2.data.ToString(), new JsonSerializerSettings() { DateTimeZoneHandling = DateTimeZoneHandling.Local });
                        // Status 9 leaves the row untouched. Status 10 is recorded as cancelled
                        // without a request. Any other status gets a cancel request.
                        if (!bodyModel.order.status.Equals("9"))
                        {
                            if (bodyModel.order.status.Equals("10"))
                            {
                                sql = "update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',int_tsCount= 0 WHERE  left(ch_billno,2) = 'BD'  and orderno = @orderno";
                                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                                {
                                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                                }
                                _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", drr["orderno"].ToString()));
                            }
                            else
                            {
                                // Returns a string; only "ok" in any letter case counts as
                                // success.
                                var re = _bdService.CancelOrder(drr["orderno"].ToString(), "卖光了");
                                if (re.ToLower() == "ok")
                                {
                                    sql = "update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',int_tsCount= 0 WHERE  left(ch_billno,2) = 'BD'  and orderno = @orderno";
                                }
                                else
                                {
                                    sql = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE  left(ch_billno,2) = 'BD'  and orderno = @orderno";
                                }
                                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                                {
                                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                                }
                                _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", drr["orderno"].ToString()));
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Error(ex, "BD");
                            sql = "update dbo.cyhq_u_tmp_orderdish_qu set int_tsCount = isnull(int_tsCount,0)+1  WHERE  left(ch_billno,2) = 'BD'  and orderno = @orderno";
                            if (AppSetting.DbType != null && AppSetting.DbType != "1")
                            {
                                sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                            }
                            _dataHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, new SqlParameter("@orderno", drr["orderno"].ToString()));
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex, "BD");
                }


                #endregion
            }
            #endregion

            // Clears the flag so the next tick can run. This line is reached after all three
            // sections because each section swallows its own exceptions.
            Interlocked.Exchange(ref _running, 0);
        }

        #endregion

    }
}
