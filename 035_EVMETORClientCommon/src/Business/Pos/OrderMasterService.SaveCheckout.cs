using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Win;
using System.Net.Sockets;
using System.IO;
using EVMETOR.Middleware.Entities.Vip;
using System.Threading;
using NPOI.HSSF.Util;
using NPOI.HSSF.Record.AutoFilter;
using System.Data;
using System.Threading.Tasks;
using EVMETOR.Middleware.Services.Vip;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderMasterService : IOrderMasterService
    {
        #region 保存开单、结账信息
        /// <summary>
        /// 保存开单、结账信息（结账）
        /// </summary>
        /// <param name="status">结账状态【1：尾结；2：直接开单并结账；3：已点单结账】</param>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveOrderAndCheckout(string status, ref OrderMasterModel order, ref CheckoutMasterModel checkout, ref string errMsg)
        {
            try
            {
                if (ClientConfig.Current.IsTestMobilePay)
                {
                    errMsg = "sc_Test";
                    return false;
                }
                // The incoming errMsg is reused as the checkout thread id; it is matched against
                // ListCheckoutThread to detect cancellation, and a non-empty value also enables
                // the test sleep below.
                string threadid = errMsg;

                Logger.LogCheckout("开始进行结账数据处理");

                //检测餐盒、纸巾和开水
                CommonService.CalcBoxTee(ref order, ref checkout);

                if ("1".Equals(status) && !string.IsNullOrEmpty(checkout.Payno)) //当尾结结账时，结账单号不为空【优惠卷销售】
                {
                    retPayNo = checkout.Unpayno;
                    order.Tables[0].OrderDishes.ToList().ForEach(d => d.UUID = EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()));
                }
                else       //直接开单并结账 或 已点单结账
                {
                    _commonService.CalcSuitDetailAmt(order);
                }

                if (_allPayMode == null || _allPayMode.Count < 1)
                {
                    Logger.LogCheckout(string.Format("付款方式无数据，结账终止"));

                    errMsg = errMsg + "\r\n未获取到所有前台支付方式！";
                    return false;
                }

                var jfPayWayModel = _allPayMode.Where(p => p.Paymodeno.Equals("Z3")).FirstOrDefault();
                if (jfPayWayModel == null || string.IsNullOrEmpty(jfPayWayModel.ToString()))
                {
                    Logger.LogCheckout(string.Format("积分付款方式不存在，结账终止"));

                    errMsg = errMsg + "\r\n未获取到积分付款支付方式,可能会影响支付，请先进行数据交互！";
                    return false;
                }

                List<OrderDishMemoModel> memos = new List<OrderDishMemoModel>();
                List<OrderDishLogModel> logs = new List<OrderDishLogModel>();

                PrepareOrderModel(ref order, ref checkout, ref memos, ref logs);
                Logger.LogCheckout(string.Format("数据初步处理完成"));

                if (!"1".Equals(status) && !string.IsNullOrEmpty(checkout.Billno))
                {
                    string chstatus = "A";
                    if (status.Equals("2"))
                    {
                        chstatus = "Z";
                    }

                    if (order.GetFoodNo == null || string.IsNullOrEmpty(order.GetFoodNo))
                    {
                        // The pickup number is a prefix ("A" for ordered-then-paid, "Z" for
                        // open-and-pay) plus the last four characters of the bill number, e.g.
                        // bill "2406150012" with status 2 gives "Z0012". A bill number shorter
                        // than four characters makes Substring throw, which the outer catch turns
                        // into a false return.
                        order.GetFoodNo = chstatus + checkout.Billno.Substring(checkout.Billno.Length - 4, 4);
                    }

                    if (checkout.GetFoodNo == null || string.IsNullOrEmpty(checkout.GetFoodNo))
                    {
                        checkout.GetFoodNo = chstatus + checkout.Billno.Substring(checkout.Billno.Length - 4, 4);
                    }
                    Logger.LogCheckout(string.Format("生成取餐号：{0}", checkout.GetFoodNo));
                }

                #region 保存会员数据 

                SaveMemberConsumeParameterModel backModel = new SaveMemberConsumeParameterModel();
                // Member balances, points and coupons are settled before anything is written
                // locally, so every exit after this point that returns false must call
                // RollBackMemberCheckout with the same backModel, or the member is charged for a
                // bill that was never saved.
                bool isOk = SaveMemberConsume(order, checkout, ref errMsg, ref backModel);

                //查验当前操作是否已取消，是则回滚会员数据
                var thModel = GlobalConfig.Current.ListCheckoutThread.Find(x => (x.Id == threadid) && x.IsCancel);
                if (thModel != null)
                {
                    Logger.LogCheckout(string.Format("查询到结账标记[{0}] 取消本次结账", threadid));
                    Logger.LogCheckout(string.Format("会员结算后，前台手动停止了本次结账"));
                    if (isOk)
                    {
                        Logger.LogCheckout(string.Format("发现会员结账完成，现进行会员回滚"));
                        RollBackMemberCheckout(order, checkout, backModel);
                    }
                    return false;
                }

                #endregion

                #region 测试睡眠

                string sleepTestTime = IniFileHelper.GetLocalSysParam("para", "CheckoutSleep", "0",
                                System.AppDomain.CurrentDomain.BaseDirectory + "\\Data\\HidePara.ini");
                //同时传了threadid，表示是移动POs
                if(!string.IsNullOrEmpty(threadid) && sleepTestTime.TryInt() > 0)
                {
                    // Sleep length comes from the CheckoutSleep key in HidePara.ini, in seconds,
                    // and applies only when a thread id was passed in. It widens the window in
                    // which a cancel can arrive before the local save.
                    System.Threading.Thread.Sleep(sleepTestTime.TryInt() * 1000);
                }
                #endregion

                if (!isOk)
                {
                    // Coupon, credit-account and generic member failures get a retry hint
                    // appended. Points-return and re-swipe messages are left as they are, because
                    // they already tell the operator what to do.
                    if (errMsg.Contains("券名"))
                        errMsg = errMsg + "\r\n代金券更新失败!" +
                     "\r\n请退出结算界面重新进入再次进行结算！ ";
                    else if (errMsg.Contains("挂账"))
                        errMsg = errMsg + "\r\n挂账会员信息更新失败! " +
                        "\r\n请退出结算界面重新进入再次进行结算！";
                    else if (errMsg.Contains("积分返还"))
                    {
                        //略过;
                    }
                    else if (errMsg.Contains("请重新刷卡"))
                    {
                        //略过;
                    }
                    else
                        errMsg = errMsg + "\r\n会员信息更新失败! " +
                        "\r\n请取消会员再重新刷卡刷新数据进行结算！";

                    return false;
                }

                Logger.LogCheckout(string.Format("判断积分付款数据处理"));
                //判断是积分付款的数据，将付款方式从【02】更换成【Z3】
                var listIntegral = checkout.Details.Where(x => "02".Equals(x.PayModeNo) && x.Memo.Contains("积分付款")).ToList();
                if (listIntegral != null && listIntegral.Count > 0)
                {
                    listIntegral.ToList().ForEach(x => {
                        x.PayModeNo = "Z3";
                        x.PayMode = jfPayWayModel;
                    });
                }

                #region 保存线下数据
                Dictionary<string, DbParameter[]> scripts = new Dictionary<string, DbParameter[]>();

                //1.当结账类型为【尾结结账】结账单号不同【优惠卷销售】
                PrepareSaveCommand("1".Equals(status), retPayNo, order, checkout, memos, logs, scripts);

                //2.当饭店是非中式正餐模式(即是西式正餐模式)，需要将开单信息全部存到临时表中，不然开据后换模式就会出问题
                Logger.LogCheckout(string.Format("线下数据处理准备"));
                if (ClientConfig.Current.SaleMode == "Table")
                {
                    Logger.LogCheckout(string.Format("餐桌模式线下数据处理准备"));
                    // In table mode the whole order is also copied to the temp tables, so a bill
                    // opened in this mode still reads correctly if the sale mode is switched
                    // later.
                    PrepareTempOrder(order, scripts);
                }

                //移动点餐时，正餐模式也存临时表的数据
                if (ClientConfig.Current.SaleMode != "Table" && (checkout.Computer == "移动POS:MobilePOS" || checkout.Computer == "移动POS3:MobilePOS"))
                {
                    if (order.Business == "2")
                    {
                        Logger.LogCheckout(string.Format("快餐模式,移动POS点正餐线下数据处理准备"));
                        PrepareTempOrder(order, scripts);
                    }
                }
                #endregion

                #region 手机点菜品券逻辑
                bool flagresult = false;
                try
                {
                    if (checkout.VipMember != null)
                    {
                        //1）新增电子券销售记录
                        if (checkout.SaleTicket != null && checkout.SaleTicket.Count > 0)
                        {
                            Logger.LogCheckout(string.Format("会员电子券数据处理"));

                            var service = ServiceProxy.Create<IMemberTicketService>(ClientConfig.Current.ServerAddress);
                            flagresult = service.Save(checkout.SaleTicket, checkout.Payno, ClientConfig.Current.BranchNo, checkout.VipMember.Memberno, checkout.OperID);

                            // The electronic-coupon sale is recorded on the server before the
                            // local save. On failure member data is rolled back, but coupons
                            // already saved remotely are not undone here.
                            if (!flagresult)
                            {
                                RollBackMemberCheckout(order, checkout, backModel);
                                errMsg = "订单结算信息保存失败!";
                                return flagresult;
                            }
                        }
                    }

                    //再次判断是否取消
                    thModel = GlobalConfig.Current.ListCheckoutThread.Find(x => (x.Id == threadid) && x.IsCancel);
                    if (thModel != null)
                    {
                        Logger.LogCheckout(string.Format("查询到结账标记[{0}] 取消本次结账", threadid));
                        Logger.LogCheckout(string.Format("菜品券处理前，前台手动停止了本次结账"));
                        if (isOk)
                        {
                            Logger.LogCheckout(string.Format("发现会员结账完成，现进行会员回滚"));
                            RollBackMemberCheckout(order, checkout, backModel);
                        }
                        return false;
                    }


                    //2）使用菜品券更新菜品券
                    List<VipDishTicketModel> vipDishTickets = new List<VipDishTicketModel>();

                    //当前方案菜品券
                    if (order.CurUseVipDishTicketModel != null && !string.IsNullOrWhiteSpace(order.CurUseVipDishTicketModel.DiscountProjectNo))
                    {
                        vipDishTickets.Add(order.CurUseVipDishTicketModel);
                    }

                    Logger.LogCheckout(string.Format("会员菜品券数据处理"));
                    //菜品菜品券
                    foreach (OrderTableModel table in order.Tables)
                    {
                        foreach (OrderDishModel dish in table.OrderDishes)
                        {
                            if (dish.VipDishTicket != null)
                            {
                                List<DbParameter> dbParamDish = new List<DbParameter>();
                                if (!ClientConfig.Current.IsSqlite)
                                {
                                    dbParamDish.Add(new Npgsql.NpgsqlParameter("@UUID", dish.UUID)
                                    {
                                        Size = 32,
                                        DbType = DbType.Guid
                                    });
                                }
                                else
                                {
                                    dbParamDish.Add(new System.Data.SQLite.SQLiteParameter("@UUID", dish.UUID)
                                    {
                                        Size = 32,
                                        DbType = DbType.Guid
                                    });
                                }
                                // This looks up the dish's local flow id by UUID before the local
                                // save. For a new dish the row does not exist yet, so FlowId is
                                // left unchanged and the ticket is still sent; the real id is
                                // filled in after the save below.
                                var dishInfo = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Pos.OrderDish>("select * from selrofen_u_orderdish where UUID = @UUID", CommandType.Text, dbParamDish.ToArray()).SingleOrDefault();

                                if (dishInfo != null)
                                    dish.VipDishTicket.FlowId = dishInfo.IntFlowID;

                                vipDishTickets.Add(dish.VipDishTicket);
                            }
                        }
                    }


                    if (vipDishTickets != null && vipDishTickets.Count > 0)
                    {
                        Logger.LogCheckout(string.Format("存在会员菜品券，更新线上菜品券状态"));
                        var service = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);
                        flagresult = service.UseDishTickets(vipDishTickets, checkout.Billno, checkout.Payno, ClientConfig.Current.OwnerBranch.ChBranchno, checkout.OperID);

                        if (!flagresult)
                        {
                            Logger.LogCheckout(string.Format("会员菜品券更新状态失败，开始进行会员计算回滚"));
                            RollBackMemberCheckout(order, checkout, backModel);
                            errMsg = "订单结算信息保存失败!";
                            Logger.LogCheckout(string.Format("结账返回结果：{0}", flagresult));
                            return flagresult;
                        }
                    }

                    #region 线下数据
                    //再次判断是否取消
                    thModel = GlobalConfig.Current.ListCheckoutThread.Find(x => (x.Id == threadid) && x.IsCancel);
                    if (thModel != null)
                    {
                        Logger.LogCheckout(string.Format("查询到结账标记[{0}] 取消本次结账", threadid));
                        Logger.LogCheckout(string.Format("线下数据保存前，前台手动停止了本次结账"));
                        if (isOk)
                        {
                            Logger.LogCheckout(string.Format("发现会员结账完成，现进行会员回滚"));
                            RollBackMemberCheckout(order, checkout, backModel);
                        }
                        return false;
                    }

                    Logger.LogCheckout(string.Format("开始进行线下数据保存:{0}", scripts.Count));
                    // All collected scripts run in one transaction, so the bill, payment and
                    // temp-table rows are either all written or none are. This is the last point
                    // where a member rollback is still possible.
                    flagresult = _masterRepository.DatabaseHelper.ExecuteNonQuery(scripts);//更新数据库，必须执行，此处是事务
                    if (flagresult)
                    {
                        Logger.LogCheckout(string.Format("线下数据保存完成，开始更新菜品券flowid"));

                        //更新线上flowid
                        try
                        {
                            // After the save every dish now has an int_flowid, so the dish tickets
                            // are sent again with the real flow ids. A failure here is only
                            // logged, because the checkout itself has already been committed.
                            vipDishTickets.Clear();
                            //菜品菜品券
                            foreach (OrderTableModel table in order.Tables)
                            {
                                foreach (OrderDishModel dish in table.OrderDishes)
                                {
                                    if (dish.VipDishTicket != null)
                                    {
                                        List<DbParameter> dbParamDish = new List<DbParameter>();
                                        if (!ClientConfig.Current.IsSqlite)
                                        {
                                            dbParamDish.Add(new Npgsql.NpgsqlParameter("@UUID", dish.UUID)
                                            {
                                                Size = 32,
                                                DbType = DbType.Guid
                                            });
                                        }
                                        else
                                        {
                                            dbParamDish.Add(new System.Data.SQLite.SQLiteParameter("@UUID", dish.UUID)
                                            {
                                                Size = 32,
                                                DbType = DbType.Guid
                                            });
                                        }
                                        var dishInfo = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Pos.OrderDish>("select * from selrofen_u_orderdish where UUID = @UUID", CommandType.Text, dbParamDish.ToArray()).SingleOrDefault();

                                        if (dishInfo != null)
                                            dish.VipDishTicket.FlowId = dishInfo.IntFlowID;

                                        vipDishTickets.Add(dish.VipDishTicket);
                                    }
                                }
                            }


                            if (vipDishTickets != null && vipDishTickets.Count > 0)
                            {
                                var service = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);
                                flagresult = service.UseDishTickets(vipDishTickets, checkout.Billno, checkout.Payno, ClientConfig.Current.OwnerBranch.ChBranchno, checkout.OperID);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("结账后更新菜品券的FlowId：", ex, true);
                        }



                        try
                        {

                            Logger.LogCheckout(string.Format("开始记录文件日志"));

                            // Order and checkout are serialized to bytes on this thread so the
                            // background upload works on its own copies. That way callers that
                            // keep editing the ref parameters cannot change what gets uploaded.
                            byte[] data1 = SerializationHelper.SerializeObjectToBytes(order);
                            byte[] data2 = SerializationHelper.SerializeObjectToBytes(checkout);
                            Task.Factory.StartNew(() =>
                            {
                                var orderTmp = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(data1);
                                var checkoutTmp = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(data2);

                                //付款成功上传
                                CommonService.WriteUploadData(orderTmp, checkoutTmp);
                            });
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("写结账文件日志失败：", ex, true);
                        }
                    }
                    else
                    {
                        Logger.LogCheckout(string.Format("线下数据保存发生异常"));
                        RollBackMemberCheckout(order, checkout, backModel);
                        errMsg = "Sql执行异常";
                        flagresult = false;
                        Logger.LogCheckout(string.Format("结账返回结果：{0}", flagresult));
                        return flagresult;
                    }

                    #endregion

                    // The dictionary is reused for a second, separate batch. Clearing it keeps the
                    // already-executed checkout scripts from running twice.
                    scripts.Clear();
                    #region 将耗料回冲记录与订单关联上
                    try
                    {
                        var chDishNos = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable("select int_flowid,UUID from selrofen_u_orderdish where ch_billno = @Billno", CommandType.Text,
                            new DbParameter[] { CreateTextParameter("@Billno", order.Billno) });

                        foreach (var tableDish in order.Tables)
                        {
                            foreach (var item in tableDish.OrderDishes)
                            {
                                var dishrow = chDishNos.Rows.OfType<DataRow>().Where(x => x["UUID"].ToString() == item.UUID.ToString()).FirstOrDefault();
                                if (dishrow == null)
                                    continue;
                                // Consumption-log and material rows were keyed only by dish UUID;
                                // this stamps them with the new dish flow id and sets ch_upflag to
                                // 'N' so they get uploaded again. A failure is logged with the SQL
                                // text and does not fail the checkout.
                                scripts.Add($"update selrofen_u_orderdish_log set ch_upflag = 'N', int_orderflow = {dishrow["int_flowid"].ToString()} where OrderDishId = '{item.UUID.ToString()}'", null);
                                scripts.Add($"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={dishrow["int_flowid"].ToString()} where UUID='{item.UUID}' ", null);
                            }
                        }
                        if (scripts.Count > 0)
                        {
                            Logger.LogCheckout(string.Format("开始更新耗料流水:{0}", scripts.Count));
                            var update2 = _masterRepository.DatabaseHelper.ExecuteNonQuery(scripts);
                            if (!update2)
                            {
                                Logger.LogCheckout(string.Format("更新耗料流水执行出错"));
                                string sql2 = "";
                                if (scripts.Count > 0)
                                {
                                    foreach (var item in scripts)
                                    {
                                        sql2 += item.Key + "; ";
                                    }
                                }
                                if (!string.IsNullOrEmpty(sql2))
                                {
                                    Logger.RecordString($@"结算：根据UUID更新数据关联关系(更新流水中的int_orderflow/int_orderID)失败，sql集合：{sql2}");
                                }
                            }
                            Logger.LogCheckout(string.Format("执行完成"));

                        }
                    }
                    catch (Exception ex)
                    {

                        string sql2 = "";
                        if (scripts.Count > 0)
                        {
                            foreach (var item in scripts)
                            {
                                sql2 += item.Key + "; ";
                            }
                        }
                        if (!string.IsNullOrEmpty(sql2))
                        {
                            Logger.RecordString($@"结算：根据UUID更新数据关联关系(更新流水中的Int_id)失败,原因：{ex.ToString()}，sql集合：{sql2}");
                        }
                    }


                    #endregion

                }
                catch (Exception ex)
                {

                    // Any exception between member settlement and the end of the local save lands
                    // here, and member data is rolled back. Exceptions after the save are caught
                    // in the inner try blocks and never reach this handler.
                    errMsg = "订单结算信息保存失败:" + ex.Message;
                    Logger.LogCheckout(errMsg);

                    Logger.LogCheckout(string.Format("开始进行会员数据回滚"));
                    RollBackMemberCheckout(order, checkout, backModel);
                    Logger.LogCheckout(string.Format("会员数据回滚完成"));

                    Logger.Error(ex, true);
                    flagresult = false;
                    Logger.LogCheckout(string.Format("结账返回结果：{0}", flagresult));
                    return flagresult;
                }

                #endregion

                #region 保存客至数据
                //客至存储结账的关联单号
                if (ClientConfig.Current.IsOpenKZ && GlobalConfig.Current.ClientType != "0")
                {
                    try
                    {
                        //设置客至单号
                        if(string.IsNullOrEmpty(checkout.kzorderno))
                        {
                            // Without an explicit third-party order number, the newest unpaid link
                            // row for this bill is used, i.e. one whose ch_payno is null or empty.
                            var kzorderno = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(
                                "select kzorderno from selrofen_kz_order_bill where ch_billno = @Billno and coalesce(ch_payno,'') = '' order by dt_operdate desc limit 1 ", CommandType.Text,
                                new DbParameter[] { CreateTextParameter("@Billno", order.Billno) });

                            checkout.kzorderno = kzorderno.TryStr();
                        }

                        //如果有客至关联单号，则需要保存
                        if (!string.IsNullOrEmpty(checkout.kzorderno))
                        {
                            Logger.LogCheckout($"记录客至id关联");
                            KzBusinessService client = new KzBusinessService();
                            string res = string.Empty;
                            // Linking the third-party order is best effort. Its result in res is
                            // ignored, and exceptions are only written to the KZ log, so the
                            // method can return true even when the link was not saved.
                            client.SaveKZOrder(checkout.Billno, checkout.kzorderno, checkout.Payno, checkout.Tableno, ref res);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.KZLog("记录客至单号异常：" + ex.ToString());
                    }
                }
                #endregion
                Logger.LogCheckout(string.Format("结账完成,返回结果：{0}", flagresult));
                // flagresult here is the result of the local save, or of the later dish-ticket
                // flow-id update if that ran and returned. It is true only when one of those calls
                // succeeded.
                return flagresult;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog(string.Format("SaveOrderAndCheckout 发生异常！原因：{0}", ex.Message), ex);
                errMsg = errMsg + string.Format("{0}{1}！", Environment.NewLine, ex.Message);
                return false;
            }
        }
        #endregion

        #region 获取营业收入日统计
        /// <summary>
        /// 获取营业收入日统计
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="IsDaySum"></param>
        /// <returns></returns>
        public IList<BusinessSheetModel> GetBusinessSheets(DateTime begin, DateTime end, bool IsDaySum)
        {
            // Details and pay lists are filled into the same list in place, so the model list must
            // be built first.
            var list = GetBusinessSheetModels(begin, end, IsDaySum);
            GetBusinessSheetDetails(ref list);
            GetBusinessSheetPayList(ref list);
            return list;
        }
        #endregion

        #region 结账前数据处理
        /// <summary>
        /// 结账前准备订单数据
        /// </summary>
        private void PrepareOrderModel(ref OrderMasterModel order, ref CheckoutMasterModel checkout,
                                                    ref List<OrderDishMemoModel> memos, ref List<OrderDishLogModel> logs)
        {
            //会员结账，当前单号付款明细设置上传生效
            if (checkout.VipMember != null)
            {
                // For member checkouts every payment line is marked for upload to headquarters.
                checkout.Details.ToList().ForEach(d => d.Hqflag = "Y");
            }

            //退菜后的订单尾结
            if (!string.IsNullOrEmpty(retPayNo))
            {
                //生成新的订单号
                order.Billno = _commonService.GenerateNewNum(SheetType.Bill, "yyMMdd",
                                    string.Empty, 4);

                //生成新的结账号
                if (!checkout.IsKZYOrder)
                {
                    checkout.Payno = _commonService.GenerateNewNum(SheetType.CheckoutBill, "yyMMdd",
                                    string.Empty, 4);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(order.Billno))
                {
                    order.Billno = _commonService.GenerateNewNum(SheetType.Bill, "yyMMdd",
                                        string.Empty, 4);
                }
            }

            if (string.IsNullOrEmpty(checkout.Payno))
            {
                checkout.Payno = _commonService.GenerateNewNum(SheetType.CheckoutBill, "yyMMdd",
                                    string.Empty, 4);
            }

            Logger.LogCheckout(string.Format("生成开单号[{0}]以及结账单号[{1}]", order.Billno, checkout.Payno));

            // The main table defaults to the first table. An order with no tables throws here.
            if (order.MainTableno == null)
            {
                order.MainTableno = order.Tables.First().TableNo;
            }

            if (order.Bustype == null)
            {
                order.Bustype = _commonService.DetermineBusyType();
            }
            Logger.LogCheckout(string.Format("获取当前市别:{0}", order.Bustype));

            //仅为了更新包餐最低消费
            string BanquetTypeNo = "";
            if (order.Tables != null && order.Tables.Count > 0)
            {
                var chk_sql = "select vch_BanquetTypeNo from selrofen_u_tmp_table where ch_billno = @Billno and ch_tableno = @Tableno ";
                if (!ClientConfig.Current.IsSqlite)
                {
                    // The query contains no "ifnull", so this replace has no effect on it; it only
                    // matters if the SQL is changed to use ifnull.
                    chk_sql = chk_sql.Replace("ifnull", "coalesce");
                }

                var exitObj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(chk_sql, System.Data.CommandType.Text,
                    new DbParameter[] { CreateTextParameter("@Billno", order.Tables[0].Billno), CreateTextParameter("@Tableno", order.Tables[0].TableNo) });
                BanquetTypeNo = exitObj.TryStr();
            }
            order.OperDate = DateTime.Now;
            order.Upflag = "N";
            // Every table, dish, memo and log is re-stamped with the final bill and pay numbers.
            // This must run after the numbers are generated above, or the rows would be saved with
            // stale or empty keys.
            foreach (OrderTableModel table in order.Tables)
            {
                table.Billno = order.Billno;
                table.State = "1";
                table.PayNo = checkout.Payno;
                table.Upflag = "N";
                table.BanquetTypeNo = BanquetTypeNo;

                foreach (OrderDishModel dish in table.OrderDishes)
                {
                    dish.ChBillno = order.Billno;
                    dish.ChTableno = table.TableNo;
                    dish.ChPayno = checkout.Payno;
                    dish.ChSaveflag = "1";
                    dish.Memo.ToList().ForEach(m => { m.ChBillno = dish.ChBillno; m.ChTableno = dish.ChTableno; });
                    // Logs are linked to their dish by UUID, because the dish flow id does not
                    // exist until after the save.
                    dish.Logs.ToList().ForEach(l => l.OrderDishId = dish.UUID);
                    memos = memos.Concat(dish.Memo).ToList();
                    logs = logs.Concat(dish.Logs).ToList();
                }
            }

            checkout.Billno = order.Billno;
            checkout.Bustype = order.Bustype;
            checkout.Tableno = order.Tables[0].TableNo;
            foreach (CheckoutDetailModel detail in checkout.Details)
            {
                detail.Payno = checkout.Payno;
            }
        }

        /// <summary>
        /// 创建文本查询参数
        /// </summary>
        private static DbParameter CreateTextParameter(string name, string value)
        {
            if (!ClientConfig.Current.IsSqlite)
            {
                // A null value is sent as an empty string, so a query like "ch_billno = @Billno"
                // matches empty bill numbers rather than none.
                return new Npgsql.NpgsqlParameter(name, value ?? string.Empty);
            }
            return new System.Data.SQLite.SQLiteParameter(name, value ?? string.Empty);
        }
        #endregion
    }
}
