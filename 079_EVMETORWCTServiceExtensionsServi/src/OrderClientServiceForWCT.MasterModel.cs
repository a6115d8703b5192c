/*
 * Turns the mobile ordering client's dish and preparation-note JSON into a temporary order and
 * saves it to the table's bill. RequestOfflineDataV2 deserializes the input and has GetMasterModel
 * build the order model. It then runs a minimum-spend check and a stock-limit check, fetches an
 * optional scan-pay number and applies member or marketing discounts through OrderDishDis. Finally
 * it saves the dishes inside one PostgreSQL transaction and commits only when the save succeeds.
 * OrderDishDis can also be called with no order, in which case it loads the saved order for the
 * table and bill and can first refuse unweighed weighing dishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EVMETOR.Middleware.Data;
using System.Diagnostics;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware;
using System.Data;
using EVMETOR.PGSQLServer;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Client.Common;
using JalviNo.Dinner.SocketMiddleware.Interface;
using Newtonsoft.Json;
using JalviNo.Dinner.SocketMiddleware.Model;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using JalviNo.Dinner.WCT3.ClientService.Services;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.Client;
using EVMETOR.Middleware.Models.BaseData;
using System.Windows.Forms;
using System.Collections;
using Dapper;
using EVMETOR.Middleware.Entities.BaseData;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService
    {
        /// <summary>
        /// Builds an in-memory order with one table that holds one OrderDishModel per input dish,
        /// in input order, with each dish's matching notes attached. Nothing is written to the
        /// database here. The returned model always has exactly one table, even when listDish is
        /// null or empty, so callers can index Tables[0].
        /// </summary>
        private EVMETOR.Middleware.Models.Pos.OrderTempMasterModel GetMasterModel(PGSqlHelper helper, string billno, string tableno, List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo, string operId = "")
        {
            string strDate = ClientConfig.Current.CurrentSettime.ToString("yyyy-MM-dd HH:mm:ss");
            string busyType = new EVMETOR.Client.Common.Business.CommonService().DetermineBusyType(null, null);
            EVMETOR.Middleware.Models.Pos.OrderTempMasterModel model = new Middleware.Models.Pos.OrderTempMasterModel();
            model.Billno = billno;
            model.State = "1";
            // The sale mode is compared case-insensitively: "POS" or "pos" gives business "1", and
            // any other mode gives "2".
            model.Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2";
            model.OperID = operId;
            model.Bustype = busyType;
            model.Busmode = "1";
            model.Upflag = "N";
            model.OperDate = DateTime.Now;

            Middleware.Models.Pos.OrderTempTableModel table = new Middleware.Models.Pos.OrderTempTableModel
            {
                Billno = billno,
                TableNo = tableno,
                State = "1",
                OperID = model.OperID,
                DtOperdate = DateTime.Now,
                OrderDishes = new List<Middleware.Models.Pos.OrderDishModel>(),
                Waiter = model.OperID
            };


            DateTime dt = DateTime.Now;

            //2017-08-09 根据菜单敲击点菜界面
            IList<Middleware.Models.BaseData.DishModel> dishes = ServiceProxy.Create<Middleware.Services.BaseData.IDishService>().GetAllDishes(false, false);

            // When listDish is null or empty, the table has no dishes, but the sorting pass and
            // CalcuateCostAmount below still run on the empty list.
            if (listDish != null && listDish.Count() > 0)
            {
                foreach (var orderDish in listDish)
                {
                    // suitItemFlag becomes ChConsult and presentFlag becomes ChPresentflag. For
                    // special "P" with price 5, ChConsult is "A"; with price 0, the dish is marked
                    // as a present instead.
                    string suitItemFlag = "0";
                    string presentFlag = "N";
                    if (orderDish.special == "P")
                    {
                        if (orderDish.price > 0)
                            suitItemFlag = "A";
                        else
                            presentFlag = "Y";
                    }
                    // 2025-01-22 抖音团购券 / 美团团购券 不允许修改价格
                    if (!string.IsNullOrWhiteSpace(orderDish.dytickets) || !string.IsNullOrEmpty(orderDish.meituancode))
                    {
                        // This changes the caller's input item itself, not just the model. Later
                        // dishes therefore see this voucher line as special "N" when the parent
                        // search below looks for the nearest earlier "N" dish.
                        orderDish.special = "N";
                    }
                    // This runs after the voucher override, so a voucher dish that arrived with
                    // special "Y" no longer gets ChConsult "3".
                    if (orderDish.special == "Y")
                    {
                        suitItemFlag = "3";
                    }
                    OrderDishModel dishModel = new OrderDishModel
                    {
                        ChBillno = billno,
                        ChTableno = tableno,
                        IntId = orderDish.id,
                        IntOldid = orderDish.id,
                        ChDishno = orderDish.dishno,
                        VchOperID = model.OperID,
                        VchComputer = "微餐厅3:WCT3",
                        PosNo = EVMETOR.Client.Common.ClientConfig.Current.PosNo,
                        VchSpec = orderDish.spec ?? "",
                        NumNum = orderDish.num,
                        NumPrice = orderDish.price,
                        NumPriceOrg = orderDish.price_org,
                        NumPriceOrg1 = orderDish.price,
                        NumPriceAddSuit = orderDish.amt_change,
                        NumPriceAdd = orderDish.amt_add,
                        ChSuitflag = orderDish.suitflag,
                        ChSuitno = orderDish.suitno,
                        ChPresentflag = presentFlag,
                        ChConsult = suitItemFlag,
                        ChDishflag = orderDish.dishflag,
                        DtOperdate = dt,
                        ChSpecialflag = orderDish.special,
                        IntDiscount = 100,
                        ChSaveflag = "0",
                        is_tea_fee = orderDish.waterfree.IsTrue() ? "1" : "0",
                        Memo = new List<EVMETOR.Middleware.Models.Pos.OrderDishMemoModel>()
                    };

                    // 2025-01-22 抖音团购券 及 美团团购券----团购优惠： 品牌金额是0， 团购金额是商品原价
                    if (!string.IsNullOrWhiteSpace(orderDish.dytickets))
                    {
                        // The voucher code is kept in WirlessNo behind a fixed prefix. Unless the
                        // line is part of a set, its price is reset to the original price and it
                        // is not treated as a special-price dish.
                        string ticketStr = string.Format("TikTokInfo:{0}", orderDish.dytickets);
                        dishModel.WirlessNo = ticketStr;
                        if (!dishModel.ChSuitflag.IsTrue())
                        {
                            dishModel.NumPrice = orderDish.price_org;
                        }
                        dishModel.ChSpecialflag = "N";
                    }
                    // 2025-03-12 抖音团购券 及 美团团购券----团购优惠： 品牌金额是0， 团购金额是商品原价
                    else if (!string.IsNullOrEmpty(orderDish.meituancode))
                    {
                        string meiTuanCodeStr = string.Format("MT_WCT:{0}", orderDish.meituancode);
                        dishModel.WirlessNo = meiTuanCodeStr;
                        if (!dishModel.ChSuitflag.IsTrue())
                        {
                            dishModel.NumPrice = orderDish.price_org;
                        }
                        dishModel.ChSpecialflag = "N";
                    }
                    else if (orderDish.price != 0 && orderDish.price_org != 0 && orderDish.price < orderDish.price_org && dishModel.ChSpecialflag.Trim().ToUpper() != "Y")
                    {
                        dishModel.ChSpecialflag = "Y";
                    }


                    //处理菜谱对应的菜品变价的现价计算问题
                    var dish = dishes.Where(d => d.ChDishno.Trim().Equals(dishModel.ChDishno.Trim())).SingleOrDefault();
                    // The menu price comes from the catalog's NumMPrice1 when it is nonzero.
                    // Otherwise, and for dishes missing from the catalog, it falls back to the
                    // dish's original price.
                    if (dish == null)
                        dishModel.NumMPrice = dishModel.NumPriceOrg;
                    else
                        dishModel.NumMPrice = dish.NumMPrice1 == 0 ? dishModel.NumPriceOrg : dish.NumMPrice1;

                    dishModel.Dish = dish;
                    // This replaces the earlier NumPriceOrg1 value, which was the sale price, with
                    // the original price.
                    dishModel.NumPriceOrg1 = dishModel.NumPriceOrg;


                    //处理父子调
                    if (dishModel.ChSpecialflag == "P" || dishModel.ChSpecialflag == "H")
                    {
                        // The parent of a "P" or "H" line is the nearest earlier dish by id whose
                        // special flag is "N". For ids 3 (N), 4 (N) and 6 (P), dish 6 gets parent
                        // 4. With no such dish, ParentFlowid stays unset.
                        var parent = (from x in listDish.FindAll(x => x.id < orderDish.id && x.special == "N")
                                      orderby x.id descending
                                      select x).FirstOrDefault();
                        if (parent != null)
                            dishModel.ParentFlowid = parent.id;
                    }

                    //处理菜品做法
                    var memos = listMemo.FindAll(x => x.id == dishModel.IntId && x.tableno == dishModel.ChTableno);
                    // A note with id 0 belongs to the whole bill rather than to a dish. The first
                    // one becomes the table's bill memo. The check repeats for every dish with the
                    // same result, so it only takes effect when at least one dish exists.
                    if (listMemo.Where(o => o.id == 0).ToList().Count > 0)
                    {
                        //获取所有流水为0的做法
                        var billnoMemo = listMemo.FirstOrDefault(o => o.id == 0);
                        //订单备注
                        if (billnoMemo != null)
                        {
                            table.BillnoMemo = billnoMemo.print_memo;
                        }
                    }
                    if (memos != null && memos.Count > 0)
                    {
                        foreach (var memo in memos)
                        {
                            // A note of type "2" is recorded as a material (ChMaterialflag "Y",
                            // IsMemo false). Every other type is recorded as a plain preparation
                            // note.
                            dishModel.Memo.Add(new OrderDishMemoModel
                            {
                                ChBillno = billno,
                                ChTableno = tableno,
                                ChHand = "N",
                                ChMaterialflag = memo.type == "2" ? "Y" : "N",
                                ChNo = memo.no,
                                NumNum = memo.num,
                                ChUpflag = "N",
                                IntId = memo.id,
                                IntPmId = memo.int_pm_id,
                                IsMemo = memo.type == "2" ? false : true,
                                ChQtyflag = memo.qtyflag,
                                NumPriceAdd = memo.price,
                                VchPrintMemo = memo.print_memo,
                                MemoTypeNo = memo.type
                            });
                        }
                    }
                    table.OrderDishes.Add(dishModel);

                }
            }


            //排序
            string parentdishno = "";
            int paentflowid = 0;
            int num = 1;
            // Numbers the items of each set in order. A "P" line starts a set, and each following
            // "Y" line gets that parent's id and the next item number, unless it already has a
            // parent. Any other flag ends the set. For example, P(id 5), Y, Y gives both Y lines
            // ParentFlowid 5 with items 1 and 2.
            foreach (var dsh in table.OrderDishes)
            {
                if (dsh.ChSuitflag == "P")
                {
                    parentdishno = dsh.ChDishno;
                    paentflowid = dsh.IntId;
                    num = 1;
                }
                else if (dsh.ChSuitflag == "Y")
                {
                    // A "Y" line that is not preceded by a "P" line, and so has no open set, is
                    // left unchanged.
                    if (!string.IsNullOrEmpty(parentdishno))
                    {
                        if (dsh.ParentFlowid == null || dsh.ParentFlowid == 0)
                        {
                            dsh.ParentFlowid = paentflowid;
                            dsh.IntSuititem = num;
                            num++;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    parentdishno = "";
                    paentflowid = 0;
                    num = 1;
                }
            }


            //2025-01-17 使用统一的方式 用于计算优惠金额
            table.CalcuateCostAmount();
            model.Tables.Add(table);
            return model;
        }
        /// <summary>
        /// The entry point for saving an order from the mobile client. Dish and note JSON come in
        /// as the client's temporary-table rows, and memberJson may describe a member. It returns a
        /// failed APIResult with a message when a check fails or anything throws. On success it
        /// returns the result of ReturnOrder instead of the save result.
        /// </summary>
        public APIResult RequestOfflineDataV2(string midDishDetailJson, string midMemosJson, string memberJson, string operId, string para01)
        {
            // The helper and its transaction span the whole request and are disposed on every
            // return path by the using block.
            using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                Stopwatch swMain = new Stopwatch();
                swMain.Reset();
                swMain.Start();
                try
                {
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    Logger.WriteWCT3Log("RequestOfflineDataV2 #001 midDishDetailJson：" + midDishDetailJson);
                    Logger.WriteWCT3Log("RequestOfflineDataV2 #002 midMemosJson：" + midMemosJson);
                    Logger.WriteWCT3Log("RequestOfflineDataV2 #003 memberJson：" + memberJson.ToString());
                    //开启事务
                    helper.BeginTransaction();
                    //获取中间层菜品数据
                    List<selrofen_u_tmp_orderdish> listDish = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                    //获取中间层做法数据
                    List<selrofen_u_orderdish_memo> listMemo = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                    //会员
                    JalviNo.Dinner.SocketMiddleware.Model.MemberInfo memInfo = JsonConvert.DeserializeObject<JalviNo.Dinner.SocketMiddleware.Model.MemberInfo>(memberJson);
                    if (memInfo == null) memInfo = new JalviNo.Dinner.SocketMiddleware.Model.MemberInfo();
                    //账单号
                    string billno = listDish.First().billno;
                    //桌号
                    string tableno = listDish.First().tableno;
                    //操作员信息
                    OperatorModel oper = GetWct3Operator();
                    // 构造点菜信息
                    EVMETOR.Middleware.Models.Pos.OrderTempMasterModel masterModel = GetMasterModel(helper, billno, tableno, listDish, listMemo, oper.VchOperID);

                    // 2025-03-17 抖音团购券及美团团购券----团购优惠： 品牌金额是0， 团购金额是商品原价
                    if (masterModel != null
                        && masterModel.Tables != null && masterModel.Tables.Count > 0
                        && masterModel.Tables[0].OrderDishes != null
                        )
                    {
                        // Voucher dishes that are not part of a set are charged 0 here, after
                        // GetMasterModel has already given them the original price. The
                        // minimum-spend check below therefore sees the totals computed before this
                        // reset.
                        masterModel.Tables[0].OrderDishes.ToList().ForEach(d =>
                         {
                             if (d.IsTikTokDish && !d.IfSuit)
                             {
                                 d.NumPrice = 0;
                             }
                         });
                    }

                    sw.Stop();
                    Logger.WriteWCT3Log(string.Format("RequestOfflineDataV2 ### 耗时-001 ### 【{0}秒】", sw.Elapsed.TotalSeconds));

                    sw.Restart();

                    //餐台起点金额校验
                    try
                    {
                        string billN = billno;
                        // Already-saved dishes are looked up under the bill number with a leading
                        // "T" replaced by "B". For example, "T1001" is read as "B1001", and other
                        // bill numbers are used as they are.
                        if (billN.StartsWith("T"))
                        {
                            billN = "B" + billno.Substring(1);
                        }
                        //2025-01-20 使用统一的方式 用于计算优惠金额 统计底部栏优惠金额
                        var dbDishes = ServiceProxy.Create<Middleware.Services.Pos.IOrderTempService>().GetOrderDishesInfoByBillnoAndTableno(billN, tableno);
                        decimal dbDishAmount = 0m;
                        if (dbDishes != null && dbDishes.Count > 0)
                        {
                            dbDishAmount = dbDishes.CalcuateCostAmount();
                        }

                        // The minimum spend comes from the table's type. A table with no type
                        // match or a null minimum gives 0, which skips the check.
                        decimal minPrice = helper.ExecuteScalar<decimal>(string.Format(@"
	Select coalesce(b.minimum_consumption, 0) as minimum_consumption
	                                                                                            from selrofen_bt_table a
		                                                                                            inner join selrofen_bt_table_type b on a.ch_typeno = b.ch_typeno
 	                                                                                            where a.ch_tableno = '{0}' ", (tableno ?? "").Replace("'", "''")));
                        if (minPrice > 0)
                        {
                            decimal curAmount = masterModel.Tables[0].Cost + dbDishAmount;
                            // The new dishes and the already-saved dishes are added together. With
                            // a minimum of 200, new dishes of 80 and saved dishes of 50, the total
                            // of 130 is refused. A total of 0 is never refused.
                            if (curAmount > 0 && curAmount < minPrice)
                            {
                                string msg1 = string.Format("餐桌【{0}】有最低消费【{1}】，当前落单菜品消费金额【{2}】小于最低消费，不允许下单！", tableno, minPrice.ToString("#0.00"), curAmount.ToString("#0.00"));
                                Logger.WriteMobileShopLog(msg1);
                                return new APIResult
                                {
                                    State = false,
                                    Msg = msg1
                                };
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorLog(string.Format("[billno:{0}] [tableno:{1}]  检查低消发生异常！", billno, tableno), ex);
                    }

                    sw.Stop();
                    Logger.WriteWCT3Log(string.Format("RequestOfflineDataV2 ### 耗时-002 ### 【{0}秒】", sw.Elapsed.TotalSeconds));

                    sw.Restart();

                    //检查当前落单菜品库存
                    var orderDishesForCheckStockNum = masterModel.Tables[0].OrderDishes;
                    if (orderDishesForCheckStockNum != null && orderDishesForCheckStockNum.Count > 0)
                    {
                        // Stock warnings are requested by dish code only, while matching below
                        // also compares the trimmed spec.
                        var dishWarns = ServiceProxy.Create<Middleware.Services.Pos.IDishWarnService>().GetDishWarnForDishes(
                            orderDishesForCheckStockNum.Select(o => new Middleware.Models.BaseData.DishModel
                            {
                                ChDishno = o.ChDishno
                            }).ToList());
                        if (dishWarns != null && dishWarns.Count > 0)
                        {
                            StringBuilder sbMsg = new StringBuilder();
                            foreach (var od in orderDishesForCheckStockNum)
                            {
                                var dw = dishWarns.FirstOrDefault(s => s.ChDishno.Trim() == od.ChDishno.Trim() && s.VchSpec.Trim() == (od.VchSpec ?? "").Trim());
                                if (dw != null)
                                {
                                    // The quantity counted is the ordered amount minus any
                                    // returned amount. With a limit of 10, 7 already sold and 4
                                    // ordered, 11 exceeds 10, so the dish is listed with 3 still
                                    // available.
                                    decimal num = od.NumNum - od.NumBack;
                                    if (num + dw.NumSale > dw.NumWarn)
                                    {
                                        sbMsg.AppendFormat("品项:{0}，可售数量为:{1}，本次点项数量为:{2}；{3}",
                                            od.DishNameAndSpec, dw.NumWarn - dw.NumSale, num, Environment.NewLine);
                                    }
                                }
                            }
                            // All dishes over their limits are collected into one message before
                            // refusing, so the user sees every shortage at once.
                            if (!string.IsNullOrWhiteSpace(sbMsg.ToString()))
                            {
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = sbMsg.ToString() + "无法下单！"
                                };
                            }
                        }
                    }

                    sw.Stop();
                    Logger.WriteWCT3Log(string.Format("RequestOfflineDataV2 ### 耗时-003 ### 【{0}秒】", sw.Elapsed.TotalSeconds));

                    sw.Restart();

                    //查询扫码支付关单号
                    string scanCodePayNo = "";
                    bool isShowScanCodePayNo = false;
                    try
                    {
                        var configRet = this.GetConfig();
                        ClientConfigModel config = configRet.Data as ClientConfigModel;
                        Logger.WriteWCT3Log("RequestOfflineDataV2 GetConfig:" + JsonConvert.SerializeObject(config));
                        // A pay number is requested only when both the shop mode and the scan-pay
                        // mode in the client config are "1". Any failure, including a null config,
                        // leaves the number empty and the order continues.
                        if (config.ShopMode == "1" && config.ScanCodePayWay == "1")
                        {
                            isShowScanCodePayNo = true;
                        }
                        if (isShowScanCodePayNo)
                        {
                            var ret1 = this.GetPayNo("0", "");
                            Logger.WriteWCT3Log("WCT RequestOfflineDataV2 GetPayNo 返回结果:" + JsonConvert.SerializeObject(ret1));
                            if (ret1 != null && ret1.State)
                            {
                                scanCodePayNo = ret1.Data.TryStr();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorLog("WCT RequestOfflineDataV2 GetPayNo 发生异常！", ex);
                    }

                    sw.Stop();
                    Logger.WriteWCT3Log(string.Format("RequestOfflineDataV2 ### 耗时-004 ### 【{0}秒】", sw.Elapsed.TotalSeconds));

                    sw.Restart();

                    //处理优惠
                    APIResult res = this.OrderDishDis(billno, tableno, memberJson, masterModel, false);
                    if (!res.State)
                    {
                        helper.AbortTransaction();
                        return res;
                    }

                    sw.Stop();
                    Logger.WriteWCT3Log(string.Format("RequestOfflineDataV2 ### 耗时-005 ### 【{0}秒】", sw.Elapsed.TotalSeconds));

                    sw.Restart();

                    string returnNoteNo = string.Empty;
                    // returnNoteNo is filled by the save and becomes the result message when the
                    // save fails.
                    bool flag = Wct3BusinessService.SaveTableDishes(helper, (OrderTempMasterModel)masterModel, ref returnNoteNo);

                    sw.Stop();
                    Logger.WriteWCT3Log(string.Format("RequestOfflineDataV2 ### 耗时-006 ### 【{0}秒】", sw.Elapsed.TotalSeconds));

                    res.State = flag;
                    res.Msg = returnNoteNo;
                    if (flag)
                    {
                        sw.Restart();
                        // The commit happens before ReturnOrder, so a failure in ReturnOrder does
                        // not undo the saved dishes.
                        helper.CompleteTransaction();
                        var ret1 = this.ReturnOrder(billno, "0", tableno, memInfo, masterModel.Tables[0].BillnoMemo, true, scanCodePayNo);
                        sw.Stop();
                        Logger.WriteWCT3Log(string.Format("RequestOfflineDataV2 ### 耗时-007 ### 【{0}秒】", sw.Elapsed.TotalSeconds));
                        return ret1;
                    }

                    helper.AbortTransaction();

                    return res;
                }
                catch (Exception ex)
                {
                    // Everything written so far is rolled back, and the raw input JSON is logged
                    // so the failed request can be reproduced.
                    helper.AbortTransaction();
                    Logger.WriteWCT3Log("餐前临时表数据:" + midDishDetailJson + "做法：" + midMemosJson);
                    Logger.WriteWCT3Log("餐前支付请求线下菜品数据", ex);

                    return new JalviNo.Dinner.SocketMiddleware.Model.APIResult
                    {
                        State = false,
                        Msg = ex.Message
                    };
                }
                finally
                {
                    swMain.Stop();
                    // Requests that take 4 seconds or more are logged with a distinctive marker so
                    // they stand out from normal timing lines.
                    if (swMain.Elapsed.TotalSeconds >= 4.0)
                    {
                        Logger.WriteWCT3Log(string.Format("****************** important RequestOfflineDataV2 #200  总耗时：{0}秒", swMain.Elapsed.TotalSeconds));
                    }
                    else
                    {
                        Logger.WriteWCT3Log(string.Format("RequestOfflineDataV2 #100 总耗时：{0}秒", swMain.Elapsed.TotalSeconds));
                    }
                }
            }
        }

        /// <summary>
        /// Applies member discounts, or marketing discounts when no member is found, to an order
        /// and returns State true on success. When order is null, the saved order for the table and
        /// bill is loaded first. A missing order throws, and with isCheckWeightDish the call is
        /// refused if any weighing dish is still unweighed.
        /// </summary>
        public APIResult OrderDishDis(string billno, string tableno, string memberJson, OrderTempMasterModel order = null, bool isCheckWeightDish = false)
        {
            APIResult res = new APIResult();
            // The result starts as failed, so each return path below has to set its state
            // explicitly.
            res.State = false;
            if (order == null)
            {
                Stopwatch swT = new Stopwatch();
                swT.Start();
                order = GetOrderTempMasterByBillNo_WCT3(new EVMETOR.Middleware.Models.BaseData.DiningTableModel
                {
                    Tableno = tableno,
                    Billno = billno,
                    Opertime = DateTime.Now
                });

                if (order == null)
                {
                    throw new Exception($"未找到相应的订单点菜信息！");
                }

                // The weighing check runs only in the load-from-database path, never when a
                // ready-made order is passed in.
                if (isCheckWeightDish && order != null && order.Tables != null && order.Tables.Count > 0)
                {
                    List<OrderDishModel> allDishes = new List<OrderDishModel>();
                    order.Tables.ToList().ForEach(t =>
                    {
                        if (t.OrderDishes != null && t.OrderDishes.Count > 0)
                        {
                            allDishes.AddRange(t.OrderDishes);
                        }
                    });
                    if (allDishes != null && allDishes.Count > 0)
                    {
                        //检查是否有称重的菜品没称重
                        var dishList = allDishes.Where(d => d.Dish.ElectStatus && d.WeighingFlag.Equals("N", StringComparison.CurrentCultureIgnoreCase));
                        if (dishList != null && dishList.Count() > 0)
                        {
                            //获取菜品没称重
                            string msg = string.Format("餐桌[{0}]获取点菜信息中存在未称重的称重菜品，请先称重！", tableno);
                            Logger.WriteWCT3Log(msg);
                            res.State = false;
                            res.Msg = msg;
                            return res;
                        }
                    }
                }
                swT.Stop();
                Logger.WriteWCT3Log(string.Format("OrderDishDis ### 耗时 001 ### 【{0}：秒】", swT.Elapsed.TotalSeconds));

            }

            Stopwatch sw = new Stopwatch();
            sw.Start();

            string msg1 = string.Empty;
            MemberInfo memInfo = string.IsNullOrWhiteSpace(memberJson) ? null : JsonConvert.DeserializeObject<MemberInfo>(memberJson);
            // A null, blank or JSON-null memberJson returns success at once. No member discount
            // and no marketing discount is applied in that case.
            if (memInfo == null)
            {
                res.State = true;
                return res;
            }

            sw.Stop();
            Logger.WriteWCT3Log(string.Format("OrderDishDis ### 耗时 002 ### 【{0}：秒】", sw.Elapsed.TotalSeconds));

            sw.Restart();

            EVMETOR.Middleware.Models.Vip.VipMemberModel memberModel = null;
            // The member is looked up by member number within the client's owner branch. Only the
            // first match is used.
            var members = ServiceProxy.Create<EVMETOR.Middleware.Services.Vip.IVipMember>(ClientConfig.Current.ServerAddress).GetMultMember(memInfo.memberNo.ToString(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);

            sw.Stop();
            Logger.WriteWCT3Log(string.Format("OrderDishDis ### 耗时 003 ### 【{0}：秒】", sw.Elapsed.TotalSeconds));

            sw.Restart();
            if (members != null && members.Count > 0)
            {
                memberModel = members[0];
            }
            bool flag = true;
            if (memberModel != null)
            {
                // CalcMemberDiscount takes the order by reference and may replace it. A false
                // result carries its reason back in msg1.
                flag = CalcMemberDiscount(memberModel, ref order, ref msg1);

                // Each dish on every table is stamped with the member number, even when the
                // discount calculation returned false.
                order.Tables.ToList().ForEach(t =>
                {
                    t.OrderDishes.ToList().ForEach(d =>
                    {
                        d.VchMemberno = memberModel.Memberno;
                    });
                });

                sw.Stop();
                Logger.WriteWCT3Log(string.Format("OrderDishDis ### 耗时 004-1 ### 【{0}：秒】", sw.Elapsed.TotalSeconds));

                sw.Restart();

            }
            else
            {

                // This path runs only when memberJson was provided but no member matched.
                // Marketing discounts are applied without a member, using the order's operator,
                // and flag stays true.
                InitUseMarketingDisProject(order, null, order.OperID);

                sw.Stop();
                Logger.WriteWCT3Log(string.Format("OrderDishDis ### 耗时 004-2 ### 【{0}：秒】", sw.Elapsed.TotalSeconds));

                sw.Restart();

            }

            if (!flag)
            {
                res.Msg = msg1;
                return res;
            }


            res.State = flag;
            res.Msg = msg1;
            return res;
        }
    }
}
