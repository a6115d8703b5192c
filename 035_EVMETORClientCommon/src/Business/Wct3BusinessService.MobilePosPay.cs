/*
 * Saves a mobile-POS table order and its payment into the local database in one pass, after
 * optionally posting a member consumption to the server. The method first resolves the open bill
 * number for the first table and re-stamps the order, dishes and memos with it. It then collects
 * every statement into one dictionary of SQL text and parameters. That batch is executed before a
 * second batch of per-dish material and commission rows that need the flow ids assigned by the
 * first. The order and checkout passed by ref are changed in place, and msg carries the error text
 * for the failure paths that set it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using AutoMapper;
using Npgsql;
using EVMETOR.Core;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;

namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// 单机wct3业务接口
    /// </summary>
    public partial class Wct3BusinessService
    {
        #region 移动pos
        /// <summary>
        /// Returns false when no open bill exists for the first table, when the member lookup or
        /// member consumption fails, or when the "Z3" payment mode is missing, and true otherwise.
        /// msg is left unchanged on the first of these. The first table, and its first dish, must
        /// exist, because both are read by index without a check.
        /// </summary>
        public static bool SaveTableOrderForMobilePosPay(IList<PayModeModel> allPaymodes, ref OrderMasterModel order, ref CheckoutMasterModel checkout, ref string msg)
        {
            var localRepository = new LocalRepository<UTogo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            // Only the first table's number is used to find the open bill, and the result replaces
            // the bill number on the whole order below.
            var billno = CommonService.GetOpenTableBillNo(order.Tables[0].TableNo.Trim());
            if (string.IsNullOrWhiteSpace(billno))
            {
                return false;
            }

            var service = new CommonService();
            // The dictionary is keyed by SQL text, so adding the same text twice would throw. That
            // is why repeated inserts further down are padded to distinct lengths.
            var sqls = new Dictionary<string, DbParameter[]>();
            service.CalcSuitDetailAmt(order);

            var isSaleNewTable = true;//是否重新开单，
            // For "Z" orders, the old temporary master, dish and memo rows are queued for deletion
            // under the checkout's previous bill number. olbilllo captures that number before
            // checkout.Billno can be overwritten.
            if (order.KcFlag.Equals("Z", StringComparison.CurrentCultureIgnoreCase))
            {
                var olbilllo = checkout.Billno;
                // When the open bill differs from the order's bill, every dish and memo is moved
                // onto the open bill. isSaleNewTable then stays false, which later skips the cost
                // reset on the temporary table row.
                if (!billno.Equals(order.Billno))
                {
                    isSaleNewTable = false;
                    checkout.Billno = billno;
                    order.Billno = billno;
                    order.Tables[0].Billno = billno;
                    order.Tables[0].OrderDishes.ToList().ForEach(x =>
                    {
                        x.ChBillno = billno;
                        if (x.Memo != null)
                        {
                            x.Memo.ToList().ForEach(t => t.ChBillno = billno);
                        }
                    });
                }
                sqls.Add($"delete from selrofen_u_tmp_master where ch_billno = '{olbilllo}'", null);
                sqls.Add($"delete from selrofen_u_tmp_orderdish where ch_billno = '{olbilllo}' and ch_tableno = '{order.Tables[0].TableNo.Trim()}'", null);
                sqls.Add($"delete from selrofen_u_tmp_orderdish_memo where ch_billno = '{olbilllo}' and ch_tableno = '{order.Tables[0].TableNo.Trim()}'", null);
            }

            //支付了会员
            var vipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            // The member consumption is posted to the server before any local statement runs. A
            // null member from the lookup is not an error, and the method simply continues without
            // it. Any exception from the lookup or from SaveMemberConsume ends the method with
            // false.
            if (!string.IsNullOrEmpty(checkout.MemberNo))
            {
                try
                {
                    var mem = vipService.GetMemberByMemberno(checkout.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                    if (mem != null)
                    {
                        checkout.VipMember = mem;
                        checkout.Hq = "Y";
                        var result = SaveMemberConsume(order, checkout, ref msg);
                        string strs = DateTime.Now.ToString("yyyy-MM-dd") + "，付款编号备注：";
                        checkout.Details.ToList().ForEach(p => { strs += p.Memo + "#"; });
                        Logger.WriteWCT3Log(strs + " 线上处理结果：" + result.ToString(), null);
                        if (!result)
                        {
                            Logger.WriteWCT3Log(msg, new Exception(string.Format("单号为：{0};会员{1}结算失败！", checkout.Billno, checkout.MemberNo)));
                            msg = string.Format("单号为：{0};会员{1}结算失败！", checkout.Billno, checkout.MemberNo);
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format("单号为：{0};会员{1}查询失败！", checkout.Billno, checkout.MemberNo);
                    Logger.WriteWCT3Log(msg, ex);
                    return false;
                }
            }

            //体现在本地数据库上的已付款明细
            var olPays = checkout.Details.Where(x => "02".Equals(x.PayModeNo) && x.StatusModel != null).ToList();
            if (olPays != null && olPays.Count > 0)
            {
                var jfPayWayModel = allPaymodes.Where(p => p.Paymodeno.Equals("Z3")).FirstOrDefault();
                // Either a missing "Z3" mode or one whose ToString is empty stops the checkout
                // before anything local is written.
                if (jfPayWayModel == null || string.IsNullOrEmpty(jfPayWayModel.ToString()))
                {
                    Logger.LogCheckout($"积分付款方式不存在，结账终止");
                    msg = $"\r\n未获取到积分付款支付方式,可能会影响支付，请先进行数据交互！";
                    return false;
                }
                olPays.ToList().ForEach(x =>
                {
                    x.PayModeNo = "Z3";
                    x.PayMode = jfPayWayModel;
                });
            }

            var isUpdataTableTemp = false;
            //看台单修改
            if (order.IsPrePay)
            {
                // For pre-paid orders the base table row decides the path. A table with no bill is
                // opened here: the base table is updated, and a temporary table row and temporary
                // master are inserted. A table that already has a bill only gets its temporary
                // row's memo and person count updated.
                var dataList = localRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTable>($"select * from selrofen_bt_table where ch_tableno = '{order.Tables[0].TableNo}'");
                if (dataList != null && dataList.Count > 0)
                {
                    var tableModel = dataList[0];
                    if (string.IsNullOrEmpty(tableModel.Billno))
                    {
                        tableModel.Opertime = DateTime.Now;
                        tableModel.Kind = "1";
                        tableModel.State = "N";
                        tableModel.Tableno = order.Tables[0].TableNo;
                        tableModel.Billno = checkout.Billno;
                        //正式库
                        var tableMapping = EntityMappingCollection.Mappings[typeof(DiningTable).FullName];
                        var parameters = localRepository.GetParametersFromEntity(tableModel, tableMapping.GetUpdateSql());
                        sqls.Add(tableMapping.GetUpdateSql(), parameters);

                        var tableTemp = new OrderTempTable()
                        {
                            Memo = order.Tables[0].Memo,
                            Person = order.Tables[0].Person,
                            Upflag = "N",
                            TableNo = order.Tables[0].TableNo,
                            Workno = order.Tables[0].Workno,
                            OperID = Singleton<OperatorModel>.Instance.VchOperID,
                            DtOperdate = DateTime.Now,
                            Billno = checkout.Billno,
                            State = "1",
                            Cost = 0,
                            ChOrigin = order.Tables[0].ChOrigin
                        };
                        //临时库
                        var tabletempParameters = localRepository.GetParametersFromEntity(tableTemp, EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName].InsertSql);
                        sqls.Add(EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName].InsertSql, tabletempParameters);

                        //主表
                        var orderTempMaster = new OrderTempMaster()
                        {
                            Billno = checkout.Billno,
                            Bustype = checkout.Bustype,
                            Upflag = "N",
                            State = "1",
                            OperID = tableTemp.OperID,
                            OperDate = tableTemp.DtOperdate,
                            Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2",
                            Busmode = "1"
                        };
                        var orderTempMasterParameters = localRepository.GetParametersFromEntity(orderTempMaster, EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName].InsertSql);
                        sqls.Add(EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName].InsertSql, orderTempMasterParameters);

                    }
                    else
                    {
                        // Single quotes in the memo are doubled so the memo text stays inside its
                        // string literal.
                        sqls.Add($"update selrofen_u_tmp_table set vch_memo = '{order.Tables[0].Memo?.Replace("'", "''")}',int_person = '{order.Tables[0].Person}' where ch_billno = '{order.Tables[0].Billno}' and ch_tableno = '{order.Tables[0].TableNo}'", null);
                        isUpdataTableTemp = true;
                    }
                    if (isSaleNewTable)
                    {
                        // This resets the cost on the temporary table row only when the bill was
                        // not switched in the "Z" branch above.
                        sqls.Add($"  update selrofen_u_tmp_table set num_cost = 0 WHERE trim(ch_tableno) = '{order.Tables[0].TableNo.Trim()}' AND ch_billno = '{order.Tables[0].Billno}'", null);
                    }
                }
            }

            var allOrderDishMemos = new List<OrderDishMemoModel>();
            string where = $"select max(ifnull(int_id,0)) from selrofen_u_orderdish where trim(ch_billno)='{order.Billno}' and ch_tableno = '{order.Tables[0].TableNo}' ";
            // Outside SQLite the ifnull call is rewritten to COALESCE, with the same meaning.
            if (!ClientConfig.Current.IsSqlite) where = where.Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
            var aa = localRepository.DatabaseHelper.ExecuteQueryAsSingle(where);
            //原来的菜品<=小于临时库菜品个数
            int OrderdishIntId = aa.TryInt();
            where = $"select max(ifnull(int_id,0)) from selrofen_u_tmp_orderdish where trim(ch_billno)='{order.Billno}' and ch_tableno = '{order.Tables[0].TableNo}' ";
            if (!ClientConfig.Current.IsSqlite) where = where.Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
            aa = localRepository.DatabaseHelper.ExecuteQueryAsSingle(where);
            if (OrderdishIntId < aa.TryInt()) OrderdishIntId = aa.TryInt();

            order.OperDate = DateTime.Now;
            // Every table and its dishes get the bill, pay number and an "N" upload flag, but only
            // the first table's dishes are mapped and saved later.
            foreach (var table in order.Tables)
            {
                table.Billno = order.Billno;
                table.State = "1";
                table.PayNo = checkout.Payno;
                table.Upflag = "N";
                foreach (var orderDish in table.OrderDishes)
                {
                    orderDish.ChBillno = order.Billno;
                    orderDish.ChTableno = table.TableNo.Trim();
                    orderDish.ChPayno = checkout.Payno;
                    orderDish.VchComputer = "移动POS:MobilePOS";
                    orderDish.ChUpflag = "N";
                    orderDish.ChSaveflag = "1";
                    // A free-text dish memo replaces the dish's whole memo list with one
                    // hand-entered memo. Its IntPmId is one past the old list size, so a dish with
                    // two memos gives 3, and a null list gives 1.
                    if (!string.IsNullOrEmpty(orderDish.DishMemo))
                    {
                        var baseDishMemo = new OrderDishMemoModel()
                        {
                            ChBillno = order.Billno,
                            ChTableno = order.Tables[0].TableNo,
                            ChHand = "Y",
                            VchPrintMemo = orderDish.DishMemo,
                            ChQtyflag = "N",
                            ChNo = "",
                            IntPmId = (orderDish.Memo?.Count ?? 0) + 1,
                            NumNum = orderDish.NumNum,
                            NumBack = orderDish.NumBack,
                            NumPriceAdd = orderDish.NumPriceAdd,
                            ChUpflag = "N",
                            ChMaterialflag = "N",
                            IsMemo = true,
                        };
                        IList<OrderDishMemoModel> memo = new List<OrderDishMemoModel>();
                        memo.Add(baseDishMemo);
                        orderDish.Memo = memo;//做法和备注清空
                    }
                    else
                    {
                        if (orderDish.Memo != null)
                        {
                            // Existing memos take the dish's IntId and the current bill and table
                            // so that they stay linked to their dish row.
                            foreach (var memo in orderDish.Memo)
                            {
                                memo.IntId = orderDish.IntId;
                                memo.ChBillno = order.Billno;
                                memo.ChTableno = order.Tables[0].TableNo;
                            }
                        }
                    }

                    // Memos from every dish are gathered into one list so they can be mapped and
                    // inserted together after the dishes.
                    allOrderDishMemos = allOrderDishMemos.Concat(orderDish.Memo ?? new List<OrderDishMemoModel>()).ToList();
                }
            }
            checkout.Billno = order.Billno;
            checkout.Bustype = order.Bustype;
            checkout.Tableno = order.Tables[0].TableNo.Trim();
            foreach (var pay in checkout.Details)
            {
                pay.Payno = checkout.Payno;
            }

            var orderMaster = Mapper.Map<OrderMaster>(order);
            var tablestemp = Mapper.Map<OrderTable>(order.Tables[0]);
            var orderMasterMapping = EntityMappingCollection.Mappings[orderMaster.GetType().FullName];
            var orderTableMapping = EntityMappingCollection.Mappings[tablestemp.GetType().FullName];
            //主表
            var olordeRexists = localRepository.DatabaseHelper.ExecuteQueryAsSingle($"select count(1) from selrofen_u_master where ch_billno = '{order.Billno}'");
            // The master row is inserted when no row exists for the bill, and updated in place
            // when one does. The table row just below follows the same rule.
            if (olordeRexists.TryInt() == 0)
            {
                var parameters = localRepository.GetParametersFromEntity(orderMaster, orderMasterMapping.InsertSql);
                sqls.Add(orderMasterMapping.InsertSql, parameters);
            }
            else
            {
                var parameters = localRepository.GetParametersFromEntity(orderMaster, orderMasterMapping.UpdateSql);
                sqls.Add(orderMasterMapping.UpdateSql, parameters);
            }


            //【看台单】正式逻辑中不能有这个会影响打印标识
            var toclepos = localRepository.DatabaseHelper.ExecuteQueryAsSingle($"select count(1) from selrofen_u_table where ch_billno = '{order.Billno}'");
            if (toclepos.TryInt() == 0)
            {
                //餐桌单
                var parameters = localRepository.GetParametersFromEntity(tablestemp, orderTableMapping.InsertSql);
                sqls.Add(orderTableMapping.InsertSql, parameters);
            }
            else
            {
                var parameters = localRepository.GetParametersFromEntity(tablestemp, orderTableMapping.UpdateSql);
                sqls.Add(orderTableMapping.UpdateSql, parameters);
            }
            //菜品
            var dishes = Mapper.Map<IList<OrderDish>>(order.Tables[0].OrderDishes);
            var dishMemos = Mapper.Map<IList<OrderDishMemo>>(allOrderDishMemos);
            var orderDishMapping = EntityMappingCollection.Mappings[dishes[0].GetType().FullName];
            // Each repeated insert is left-padded one space longer than the previous one, which
            // keeps the dictionary keys distinct. For an insert text of length 120, the first dish
            // key has length 120, the second 121 with one leading space, and so on.
            var pos = orderDishMapping.InsertSql.Length;
            foreach (var dish in dishes)
            {

                var dishParameter = localRepository.GetParametersFromEntity(dish, orderDishMapping.InsertSql);
                sqls.Add(orderDishMapping.InsertSql.PadLeft(pos, ' '), dishParameter);
                pos++;
            }
            if (dishMemos.Count > 0)
            {
                var orderDishMemoMapping = EntityMappingCollection.Mappings[dishMemos[0].GetType().FullName];
                // Memo inserts restart the padding from their own insert length, since their SQL
                // text differs from the dish insert.
                pos = orderDishMemoMapping.InsertSql.Length;
                foreach (var dish in dishMemos)
                {
                    var parameter = localRepository.GetParametersFromEntity(dish, orderDishMemoMapping.InsertSql);
                    sqls.Add(orderDishMemoMapping.InsertSql.PadLeft(pos, ' '), parameter);
                    pos++;
                }
            }

            // UpdateDishWarn appends its statements to the same batch, so they run together with
            // the order rows.
            service.UpdateDishWarn(true, order.Tables[0].OrderDishes, sqls);

            //结账主表、明细
            if (checkout != null && checkout.Details != null && checkout.Details.Count > 0)
            {
                checkout.Computer = "移动POS:MobilePOS";
                checkout.Details.ToList().ForEach(d => { d.Computer = "移动POS:MobilePOS"; });

                var checkoutMaster = Mapper.Map<CheckoutMaster>(checkout);
                var checkoutDetails = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);
                var checkoutMasterMapping = EntityMappingCollection.Mappings[checkoutMaster.GetType().FullName];
                var checkoutDetailMapping = EntityMappingCollection.Mappings[checkoutDetails[0].GetType().FullName];

                var chkoutMasterParameters = localRepository.GetParametersFromEntity(checkoutMaster, checkoutMasterMapping.InsertSql);
                sqls.Add(checkoutMasterMapping.InsertSql, chkoutMasterParameters);
                // This uses the same padding scheme as the dishes so that several detail inserts
                // can share one dictionary.
                pos = checkoutDetailMapping.InsertSql.Length;
                foreach (var checkoutDetail in checkoutDetails)
                {
                    Logger.WriteScanOrderLog(DateTime.Now.ToString("yyyy-MM-dd") + ",付款编号备注：" + checkoutDetail.Memo);
                    var parameters = localRepository.GetParametersFromEntity(checkoutDetail, checkoutDetailMapping.InsertSql);
                    sqls.Add(checkoutDetailMapping.InsertSql.PadLeft(pos, ' '), parameters);
                    pos++;
                }

                service.UpdateDishMaterialNum(true, order.Tables[0].OrderDishes, sqls);
                // The first batch must run here because the rows read back below need the
                // IntFlowID values it assigns. The batch is cleared afterwards so the second batch
                // starts empty.
                var ret = localRepository.DatabaseHelper.ExecuteNonQuery(sqls);
                sqls.Clear();

                //解决菜品流格失效问题
                foreach (var dish in order.Tables[0].OrderDishes)
                {
                    // Each dish is read back by UUID to get its saved flow id. Dishes not found
                    // are skipped entirely, with no material update and no log row.
                    var rs = localRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>
                                          ("select * from selrofen_u_orderdish where UUID = @UUID", System.Data.CommandType.Text,
                                          new NpgsqlParameter("@UUID", dish.UUID) { Size = 32, DbType = System.Data.DbType.Guid }).SingleOrDefault();
                    if (rs == null) continue;
                    // The material rows for the dish are linked to its new flow id and marked for
                    // upload again.
                    sqls.Add($"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={rs.IntFlowID} where UUID='{dish.UUID}' ", null);
                    //通过operlog把菜品提成加到销售员里面
                    var sql = string.Empty;
                    var d = dish.Dish;
                    // When the order carries no dish definition, it is fetched from the server by
                    // dish number. If that also fails, a log row of type "-1" with amount 0 is
                    // written instead of a commission.
                    if (d == null)
                    {
                        //菜品不存在
                        var dataClient = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                        d = dataClient.GetDishInfoByNo(dish.ChDishno);
                        if (d == null)
                        {
                            sql = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , '{Singleton<OperatorModel>.Instance.VchOperID}' , '{dish.VchOperID}' , '{dish.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {rs.IntFlowID} , '线上线下品项不一致' , {0} ,'{dish.UUID}','{Guid.NewGuid().SequentialGUID()}')       ";
                            sqls.Add(sql, null);
                        }
                    }
                    if (d != null && d.ChDishflag.IsTrue())
                    {
                        // Commission is only computed for dishes whose flag is true. Type "1"
                        // takes a percentage of the net quantity times price times discount, and
                        // the discount is cast to decimal before dividing by 100. Type "2" takes a
                        // fixed amount per net unit, so 3 ordered, 1 returned and 1.5 per unit
                        // give 3.0. Any other type gives 0.
                        decimal railVal = 0;
                        if (d.ChDishtype == "1")
                        {
                            railVal = (d.IntDishDeduct.Value / 100) * (dish.NumNum - dish.NumBack) * dish.NumPrice * ((decimal)dish.IntDiscount / 100);
                        }
                        else if (d.ChDishtype == "2")
                        {
                            railVal = (dish.NumNum - dish.NumBack) * d.NumDishDeduct.Value;
                        }
                        // A zero commission writes no log row. A type "7" row records the amount
                        // against the dish's flow id, along with the operator and the dish's own
                        // operator id.
                        if (railVal != 0)
                        {
                            sql = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , '{Singleton<OperatorModel>.Instance.VchOperID}' , '{dish.VchOperID}' , '{dish.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {rs.IntFlowID} , '品项销售员提成' , {railVal} ,'{dish.UUID}','{Guid.NewGuid().SequentialGUID()}')       ";
                            sqls.Add(sql, null); //销售员提成库存
                        }
                    }
                }
            }

            // This runs the second batch of material, missing-dish and commission rows, or the
            // whole order batch when there were no payment details.
            if (sqls.Count > 0)
            {
                localRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            }

            return true;
        }

        #endregion

        /// <summary>
        /// The delegate is static, so a single instance is shared by every caller of this class.
        /// </summary>
        public static Func<bool> RefreshFrmTable { get; set; }
    }
}
