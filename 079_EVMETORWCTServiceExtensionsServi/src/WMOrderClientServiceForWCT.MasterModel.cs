/*
 * Handles takeaway order requests for a client by reading and writing PostgreSQL tables and
 * calling remote services through ServiceProxy. GetOrderState reports a bill's state and delivery
 * details, GetPayNo issues a new sheet number, and OrderDishDishFav replaces a bill's dish-coupon
 * rows inside one transaction. RequestOfflineDataV2 opens a transaction and calls GetMasterModel
 * to turn temporary dish and memo JSON into an order model. It then checks sell-out limits, may
 * add a delivery-fee line, and runs OrderDishDis and SaveTableDishes, committing only when the
 * save succeeds. Each public method returns its outcome in an APIResult, setting State to false
 * and putting the reason in Msg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JALVINO.BCP;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware;
using EVMETOR.PGSQLServer;
using EVMETOR.Core;
using JalviNo.Dinner.WCT3.ClientService.Services;
using Enum = System.Enum;
using EVMETOR.Client.Common.Business;
using Newtonsoft.Json;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Vip;
using System.Data;
using System.Data.Common;
using Npgsql;
using EVMETOR.Middleware.Services.Vip;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class WMOrderClientServiceForWCT : BaseService, IWMOrderClientService, ISocketServiceBase
    {
        /// <summary>
        /// Looks up one takeaway bill and returns its state plus delivery info. State is true
        /// whenever the query ran, whether or not the bill was found, so callers must read retCode;
        /// State is false only when an exception is caught, and a null orderno also ends there
        /// because StartsWith throws.
        /// </summary>
        public APIResult GetOrderState(string orderno)
        {
            try
            {
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    if (orderno.StartsWith("T"))
                    {
                        // Numbers starting with "T" are looked up with a "B" prefix instead, e.g.
                        // "T2301" becomes "B2301"; the rewritten number is what gets logged and
                        // echoed back as billno.
                        orderno = "B" + orderno.Substring(1);

                    }
                    // The cancelled branch is tested first, so a paid-flag 'P' or state 'N' bill
                    // reports '3' even when an operator is set; a null or empty operator ID gives
                    // '1'. Any row found has retcode 'Y' and an empty retmess.
                    string sSQL = @" SELECT  'Y' AS retcode ,
                                                        ch_billno AS billno ,
                                                        '' AS retmess ,
                                                        CASE WHEN (COALESCE(ch_payflag, '') = 'P' OR COALESCE(ch_state, '') = 'N') THEN '3'
                                                             WHEN COALESCE(vch_togo_operID, '') = '' THEN '1'
                                                             ELSE '2'
                                                        END AS ch_state ----1：代表【制作中】2：代表【已送出】  3:代表【已退单或已取消】
                                                FROM    selrofen_u_togo
                                                WHERE   ch_billno = @billno ";

                    DataTable dt = helper.ExecuteQueryAsDataTable(sSQL, System.Data.CommandType.Text, new DbParameter[] { new NpgsqlParameter("@billno", orderno) });
                    // Only the first row is read if more than one row matches.
                    if (dt != null && dt.Rows != null && dt.Rows.Count >= 1)
                    {
                        string retCode = dt.Rows[0]["retcode"].TryStr();
                        string retMess = dt.Rows[0]["retmess"].TryStr();
                        string retState = dt.Rows[0]["ch_state"].TryStr();
                        // These defaults are returned when no delivery-master row exists:
                        // orderType "1" and deliveryno equal to the bill's own number.
                        string orderType = "1";
                        string bill = dt.Rows[0]["billno"].TryStr();
                        // The delivery lookup has its own empty catch, so any failure here keeps
                        // the defaults and still returns the found result.
                        try
                        {
                            // 'CD' rows give ordertype 3 and the external order id; every other
                            // row, including a NULL ch_ordertype, gives 2 and the delivery number.
                            sSQL = @"select 
                                                  case when ch_ordertype='CD' then 3 else 2 end as ordertype,
                                                  case when ch_ordertype='CD' then ch_extorderid else ch_deliveryno end as deliveryno
                                                  From t_bt_dada_deliver_master where ch_billno=@billno";
                            DataTable daDaOrder = helper.ExecuteQueryAsDataTable(sSQL, System.Data.CommandType.Text, new DbParameter[] { new NpgsqlParameter("@billno", bill) });
                            if (daDaOrder != null && daDaOrder.Rows.Count > 0)
                            {
                                // ToString is used here rather than TryStr; a DBNull deliveryno
                                // becomes an empty string.
                                orderType = daDaOrder.Rows[0]["ordertype"].ToString();
                                bill = daDaOrder.Rows[0]["deliveryno"].ToString();

                            }
                        }
                        catch
                        {
                        }
                        Logger.WriteWCT3WMLog($"GetOrderState:{orderno}, 结果:【retCode：{retCode},retMess：{retMess},retState：{retState}】", null);

                        // billno carries the possibly rewritten request number, while deliveryno
                        // carries the delivery-master value or the bill number.
                        return new APIResult()
                        {
                            State = true,
                            Data = new
                            {
                                retCode = retCode,
                                billno = orderno,
                                retMess = retMess,
                                retState = dt.Rows[0]["ch_state"].TryStr(),
                                orderType,
                                deliveryno = bill
                            }
                        };
                    }
                    else
                    {
                        // Not-found is still a successful call: retCode "N" and retState "0", with
                        // no orderType or deliveryno fields.
                        Logger.WriteWCT3WMLog($"GetOrderState:{orderno}, 结果:【retCode：{"N"},retMess：{"没有找到外卖单"},retState：{"0"}】", null);

                        return new APIResult()
                        {
                            State = true,
                            Data = new
                            {
                                retCode = "N",
                                billno = orderno,
                                retMess = "没有找到外卖单",
                                retState = "0"
                            }
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3WMLog($"GetOrderState:{orderno}, 异常", ex);
                // Also covers failures opening the connection, since the helper is created inside
                // the try.
                return new APIResult()
                {
                    State = false,
                    Data = "",
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// Issues a new number from CommonService.GenerateNewNum with the date pattern "yyMMdd" and
        /// length 4. kind does not affect the number and appears only in the log line.
        /// </summary>
        public APIResult GetPayNo(string kind)
        {
            try
            {
                string transferNo = new CommonService().GenerateNewNum(SheetType.普通退菜单, "yyMMdd", "", 4, null);
                // An empty or whitespace number is treated as a busy condition, and the caller is
                // asked to retry later.
                if (transferNo.IsNullOrWhiteSpace())
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = "当前请求过多，请稍后重试！"
                    };
                }

                Logger.WriteWCT3WMLog($"GetPayNo： '{kind}','{transferNo}','1' 结果：{transferNo}:message:{""}");

                return new APIResult()
                {
                    State = true,
                    Data = transferNo
                };
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3WMLog($"GetPayNo返回异常 : {ex.ToString()}");
                return new APIResult()
                {
                    State = false,
                    Data = "",
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// Replaces the dish-coupon rows for a bill. A null or empty list counts as success and
        /// writes nothing. The member number and bill number come from the first element only, so
        /// all elements are expected to share them.
        /// </summary>
        public APIResult OrderDishDishFav(List<OrderDishDishFav> orderDishDishFavs)
        {
            try
            {
                APIResult result = new APIResult
                {
                    State = false
                };
                if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
                    return new APIResult
                    {
                        State = true
                    };

                IVipMember vipMember = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);        //线下会员接口
                IVipMemberCalc vipMemberCalc = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress); //消费促销
                // The request is rejected when the member has no usable dish tickets at this
                // branch, before any database write.
                var enableDishTicketList = vipMember.GetDishTicketsByMemNoAndBranchNo(ClientConfig.Current.BranchNo, orderDishDishFavs[0].memberno, "2");
                if (enableDishTicketList == null || enableDishTicketList.Count == 0)
                    return new APIResult
                    {
                        State = false,
                        Msg = "线下未查询到可用菜品券"
                    };

                IOrderTempService orderTempService = ServiceProxy.Create<IOrderTempService>();
                var tempbill = orderTempService.GetWCTOrderTempByBillNo(orderDishDishFavs[0].billno);
                // The temp bill must exist and have at least one dish on its first table;
                // otherwise nothing is deleted or written.
                if (tempbill == null || tempbill.Tables == null || tempbill.Tables.Count == 0 || tempbill.Tables[0].OrderDishes == null || tempbill.Tables[0].OrderDishes.Count == 0)
                {
                    return new APIResult
                    {
                        State = false,
                        Msg = "线下未查询点菜数据"
                    };
                }

                #region 判断券使用
                //先删除订单菜品券信息 再重新写入
                using (PGSqlHelper sqlHelp = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    try
                    {
                        sqlHelp.BeginTransaction();
                        // Deletion is keyed on the temp bill's number while each insert uses the
                        // item's own billno, so resending the same list leaves one copy of each
                        // row rather than duplicates.
                        string sSql = @"delete from selrofen_wct_dishfav where billno = @0";
                        sqlHelp.Execute(sSql, tempbill.Billno);
                        foreach (var item in orderDishDishFavs)
                        {
                            sSql = @"insert into selrofen_wct_dishfav(billno,ch_dishfavno,fav_type,int_id,int_id_fav,memberno,tableno,ticket_amt)
                                                              values(@0,@1,@2,@3,@4,@5,@6,@7) ";
                            sqlHelp.Execute(sSql, item.billno, item.ch_dishfavno, item.fav_type, item.int_id, item.int_id_fav, item.memberno, item.tableno, item.ticket_amt);
                        }
                        // Commit happens only after every insert. Any failing insert aborts the
                        // transaction, so no row from this call remains, and the old rows are kept
                        // because the delete is rolled back too.
                        sqlHelp.CompleteTransaction();
                        result.State = true;
                    }
                    catch (Exception ex)
                    {
                        sqlHelp.AbortTransaction();
                        Logger.WriteWCT3WMLog("菜品券保存失败", ex);
                        return new APIResult
                        {
                            State = false,
                            Msg = ex.Message
                        };
                    }
                }

                return result;
                #endregion
            }
            catch
            {
                // Failures outside the transaction block, such as the remote calls, return State
                // false without a Msg.
                return new APIResult
                {
                    State = false
                };
            }
        }

        /// <summary>
        /// Builds and saves a takeaway order from temporary JSON data. Steps run in a fixed order:
        /// build the model, check sell-out limits, add a delivery fee when addRessType is 0, call
        /// OrderDishDis, save, commit, then build the reply with ReturnOrder. A null memberJson
        /// throws in the log call and is reported through the catch.
        /// </summary>
        public APIResult RequestOfflineDataV2(string midDishDetailJson, string midMemosJson, string memberJson, int addRessType)
        {

            using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    OperatorModel wct3OperactorModel = GetWct3Operator();
                    Logger.WriteWCT3WMLog($"临时数据保存midDishDetailJson：{midDishDetailJson}");
                    Logger.WriteWCT3WMLog($"临时数据保存midMemosJson：{midMemosJson}");
                    Logger.WriteWCT3WMLog($"临时数据保存memberJson：{memberJson.ToString()}");

                    helper.BeginTransaction();
                    // An empty dish list makes First below throw, and the catch turns that into a
                    // failed result.
                    List<selrofen_u_tmp_orderdish> listDish = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                    List<selrofen_u_orderdish_memo> listMemo = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                    MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                    if (memberInfo == null)
                    {
                        memberInfo = new MemberInfo();
                    }

                    // The first dish's bill and table numbers are used for the whole order.
                    string billno = listDish.First().billno;
                    string tableNo = listDish.First().tableno;
                    OrderTempMasterModel objectModel = GetMasterModel(helper, billno, tableNo, listDish, listMemo);
                    var dishes = objectModel.Tables[0].OrderDishes;
                    if (dishes != null && dishes.Count > 0)
                    {
                        // For each warned dish, ordered quantity is summed as NumNum minus NumBack
                        // over lines with the same DishNoAndSpec, then added to NumSale. The order
                        // is refused if the total exceeds NumWarn. Example: NumWarn 10, NumSale 8
                        // and 3 ordered gives 11 and is refused; 2 ordered gives 10 and passes.
                        // Every violation is gathered into one message.
                        var allWarns = ServiceProxy.Create<IDishWarnService>().GetDishWarnForDishes(dishes.Select(o => new DishModel() { ChDishno = o.ChDishno }).ToList());
                        if (allWarns != null && allWarns.Count > 0)
                        {
                            StringBuilder message = new StringBuilder();
                            foreach (var item in allWarns)
                            {
                                var curDishs = dishes.Where(d => d.DishNoAndSpec == item.DishNoAndSpec);
                                if (curDishs != null && curDishs.Count() > 0)
                                {
                                    decimal curOrderItemCnt = default(decimal);
                                    curDishs.ToList().ForEach(d => { curOrderItemCnt += d.NumNum - d.NumBack; });

                                    if ((curOrderItemCnt + item.NumSale) > item.NumWarn)
                                    {
                                        message.AppendFormat("品项:{0}，沽清数量为:{1}，已售:{2}，本次销售:{3}，无法继续销售；", item.DishNameAndSpec, item.NumWarn, item.NumSale, curOrderItemCnt);
                                    }
                                }

                            }
                            if (!string.IsNullOrWhiteSpace(message.ToString()))
                            {
                                return new APIResult
                                {
                                    State = false,
                                    Msg = message.ToString()
                                };
                            }
                        }
                    }
                    //如果是外卖有配送费信息则计算配送费 ，并且仅线下有配送费菜品的情况
                    var wctDishlist = objectModel.Tables[0].OrderDishes;
                    // The goods total skips DIS0002 lines; each line counts price times (num minus
                    // back) plus NumPriceAdd. Example: price 20, num 3, back 1, add 2 gives 42.
                    decimal totalPrice = wctDishlist.Where(a => a.ChDishno != "DIS0002")
                                                    .Sum(a => ((a.NumPrice * (a.NumNum - a.NumBack) + a.NumPriceAdd)));
                    Logger.WriteWCT3WMLog($"微餐厅3外卖总金额：{totalPrice.ToString("f2")}");

                    if (addRessType == 0)
                    {
                        Logger.WriteWCT3WMLog("微餐厅3外卖设置外送开始计算配送费。");
                        // A fee is computed offline only when no DIS0000 line came in, so an
                        // online fee is never doubled.
                        if (wctDishlist.Where(a => a.ChDishno.Equals("DIS0000")).Count() == 0)//【线上配送费菜品为：DIS0000】
                        {
                            Logger.WriteWCT3WMLog("线上没有下传配送费信息 则计算 线下配送费规则。");
                            // Fee ranges include Start and exclude End, and the first match wins.
                            // Example: a total of 60 falls in [60,100) and not in [30,60).
                            TakeawayFeeModel takeawayFeeModel = ServiceProxy.Create<ITakeawayFeeService>().GetList().Where(a => a.Start <= totalPrice && a.End > totalPrice).FirstOrDefault();
                            if (takeawayFeeModel != null)
                            {
                                // Type "1" is a flat fee. Any other type treats Fee as a rate on
                                // the total, rounded to a whole amount with halves away from zero:
                                // total 45 at 0.1 gives 4.5, which becomes 5, and at 0.05 it gives
                                // 2.25, which becomes 2.
                                var fee = takeawayFeeModel.Type.Equals("1")
                                    ? takeawayFeeModel.Fee
                                    : Math.Round(totalPrice * takeawayFeeModel.Fee, 0, MidpointRounding.AwayFromZero);
                                // The fee line takes an id one above the current maximum so it
                                // does not clash with existing lines; an empty dish list makes Max
                                // throw into the catch.
                                int newID = wctDishlist.Max(a => a.IntId) + 1;
                                OrderDishModel orderDish = new OrderDishModel()
                                {
                                    ChBillno = wctDishlist.FirstOrDefault().ChBillno,
                                    ChTableno = wctDishlist.FirstOrDefault().ChTableno,
                                    IntId = newID,
                                    ChDishno = "DIS0000",
                                    VchOperID = wct3OperactorModel.VchOperID,
                                    VchComputer = "微餐厅3:WCT3WM",
                                    PosNo = ClientConfig.Current.PosNo,
                                    IntOldid = newID,
                                    NumPriceOrg1 = fee,
                                    VchSpec = "",
                                    NumNum = 1,
                                    NumPrice = fee,
                                    NumPriceOrg = fee,
                                    NumPriceAddSuit = decimal.Zero,
                                    NumPriceAdd = decimal.Zero,
                                    ChSuitflag = "N",
                                    ChSuitno = "",
                                    ChPresentflag = "N",
                                    ChConsult = "0",
                                    ChDishflag = "N",
                                    ChSpecialflag = "N",
                                    IntDiscount = 100,
                                    ChSaveflag = "0",
                                    DtOperdate = DateTime.Now,
                                };
                                // SingleOrDefault throws if the catalogue holds more than one
                                // DIS0000 dish; the catch then fails the whole request.
                                var itemDish = ServiceProxy.Create<IDishService>().GetAllDishes(false, false).Where(d => d.ChDishno.Trim().Equals("DIS0000")).SingleOrDefault();
                                if (itemDish == null)
                                {
                                    // Without a catalogue entry the member price falls back to the
                                    // fee. Unlike GetMasterModel, a catalogue NumMPrice1 of zero
                                    // is used as it stands.
                                    orderDish.NumMPrice = orderDish.NumPriceOrg;
                                }
                                else
                                {
                                    orderDish.NumMPrice = itemDish.NumMPrice1;
                                }

                                orderDish.Dish = itemDish;
                                orderDish.NumPriceOrg1 = orderDish.NumPriceOrg;

                                wctDishlist.Add(orderDish);
                                Logger.WriteWCT3WMLog($"微餐厅3外卖配送费：{fee.ToString("f2")}");
                            }
                            else
                            {
                                Logger.WriteWCT3WMLog("未找到适合范围的配送费设置！");
                            }
                        }

                    }

                    // OrderDishDis runs before the save and gets the raw member JSON. Its failure
                    // rolls back and is returned unchanged.
                    var orderResult = OrderDishDis(billno, tableNo, memberJson, objectModel);
                    if (!orderResult.State)
                    {
                        helper.AbortTransaction();
                        return orderResult;
                    }
                    string msg = string.Empty;
                    // The save uses the same helper, so it runs inside this transaction; msg is
                    // filled by reference and copied into the result.
                    var saveResult = Wct3BusinessService.SaveTableDishes(helper, objectModel, ref msg);
                    orderResult.State = saveResult;
                    orderResult.Msg = msg;
                    if (saveResult)
                    {
                        helper.CompleteTransaction();
                        // Commit comes before ReturnOrder, so a failure building the reply does
                        // not undo the saved dishes.
                        return ReturnOrder(billno, "0", tableNo, memberInfo, objectModel.Tables[0].Memo);
                    }
                    else
                    {
                        helper.AbortTransaction();
                        return orderResult;
                    }
                }
                catch (Exception ex)
                {
                    // Every exception after the helper is created ends here: rollback, log the raw
                    // JSON, and return the exception message.
                    helper.AbortTransaction();
                    Logger.WriteWCT3WMLog($"餐前临时表数据:{midDishDetailJson}做法：{midMemosJson}");
                    Logger.WriteWCT3WMLog("餐前支付请求线下菜品数据", ex);
                    return new APIResult
                    {
                        State = false,
                        Msg = ex.Message
                    };
                }
            }
        }


        /// <summary>
        /// Converts temporary dish and memo rows into a master model with one table holding every
        /// dish, and derives per-dish flags, member price, parent links and memos. Callers read
        /// Tables[0].
        /// </summary>
        public OrderTempMasterModel GetMasterModel(PGSqlHelper helper, string billno, string tableno, List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo)
        {
            var opModel = GetWct3Operator();
            //业务类型 正餐
            string bustype = new CommonService().DetermineBusyType(null, null);
            OrderTempMasterModel masterModel = new OrderTempMasterModel();
            masterModel.Billno = billno;
            masterModel.State = "1";
            masterModel.Busmode = "3";
            masterModel.Business = "3";
            masterModel.OperID = opModel.VchOperID;
            masterModel.Bustype = bustype;
            masterModel.OperDate = DateTime.Now;

            #region 组装点菜单数据
            // The single table is created with Person fixed at 1 and state "1", sharing the bill,
            // operator and current time.
            OrderTempTableModel tableModel = new OrderTempTableModel()
            {
                Billno = billno,
                TableNo = tableno,
                State = "1",
                Person = 1,
                OperID = masterModel.OperID,
                DtOperdate = DateTime.Now,
                OrderDishes = new List<OrderDishModel>()
            };

            #region 根据临时记录 转成OrderDishModel 加入点菜单数据DataTable
            // The full dish catalogue is fetched once per call and searched for each dish.
            IList<DishModel> dishModelList = ServiceProxy.Create<IDishService>().GetAllDishes(false, false); //菜品数据

            foreach (var dish in listDish)
            {
                // Flags are derived in order. A special of "P" with a positive price sets
                // ChConsult to "A", and "P" with a zero or negative price marks the line as a
                // present. A dish with tickets then has special reset to "N", so only a
                // ticket-free "Y" reaches ChConsult "3". Example: "P" at price 0 with no ticket
                // gives a present line with ChConsult "0".
                string tmpSpecialFlag = "0";
                string tmpPresentFlag = "N";
                if (dish.special == "P")
                {
                    if (dish.price > decimal.Zero)
                    {
                        tmpSpecialFlag = "A";
                    }
                    else
                    {
                        tmpPresentFlag = "Y";
                    }
                }
                if (!string.IsNullOrWhiteSpace(dish.dytickets))
                {
                    dish.special = "N";
                }
                if (dish.special == "Y")
                {
                    tmpSpecialFlag = "3";
                }
                //线上有赠送不打印 添加一道标识 3【标识赠送菜不能打印】
                OrderDishModel orderdish = new OrderDishModel()
                {
                    ChBillno = billno,
                    ChTableno = tableno,
                    IntId = dish.id,
                    ChDishno = string.IsNullOrWhiteSpace(dish.dishno) ? "" : dish.dishno.ToUpper(),
                    VchOperID = opModel.VchOperID,
                    VchComputer = "微餐厅3:WCT3WM",
                    PosNo = ClientConfig.Current.PosNo,
                    IntOldid = dish.id,
                    NumPriceOrg1 = dish.price,

                    VchSpec = dish.spec ?? "",
                    NumNum = dish.num,
                    NumPrice = dish.price,
                    NumPriceOrg = dish.price_org,
                    NumPriceAddSuit = dish.amt_change,
                    NumPriceAdd = dish.amt_add,
                    ChSuitflag = dish.suitflag,
                    ChSuitno = dish.suitno,
                    ChPresentflag = tmpPresentFlag,
                    ChConsult = tmpSpecialFlag,
                    ChDishflag = dish.dishflag,
                    DtOperdate = dish.operdate,
                    ChSpecialflag = dish.special,
                    IntDiscount = 100, //【有赠送特价后菜品默认折扣率为100】
                    ChSaveflag = "0",
                    Memo = new List<OrderDishMemoModel>()
                };

                // Ticket dishes get WirlessNo built from the fixed prefix plus the ticket text.
                // Non-suit ticket lines are priced at price_org, and the special flag is forced to
                // "N".
                if (!string.IsNullOrWhiteSpace(dish.dytickets))
                {
                    var wirlessNo = $"TikTokInfo:{dish.dytickets}";
                    orderdish.WirlessNo = wirlessNo;
                    if (!orderdish.ChSuitflag.IsTrue())
                        orderdish.NumPrice = dish.price_org;
                    orderdish.ChSpecialflag = "N";
                }
                else if (dish.price != decimal.Zero && dish.price_org != decimal.Zero && dish.price < dish.price_org && orderdish.ChSpecialflag.Trim().ToUpper() != "Y")
                    orderdish.ChSpecialflag = "Y";
                // Catalogue matching compares trimmed dish numbers and takes the first match.
                var itemDish = dishModelList.Where(d => d.ChDishno.Trim().Equals(orderdish.ChDishno.Trim())).FirstOrDefault();
                if (itemDish == null)
                {
                    orderdish.NumMPrice = orderdish.NumPriceOrg;
                }
                else
                {
                    // A zero catalogue member price falls back to the line's original price, as
                    // does a missing catalogue entry.
                    orderdish.NumMPrice = itemDish.NumMPrice1 == decimal.Zero ? orderdish.NumPriceOrg : itemDish.NumMPrice1;
                }

                orderdish.Dish = itemDish;
                // This replaces the dish.price value set in the initializer, so NumPriceOrg1
                // always ends up equal to NumPriceOrg.
                orderdish.NumPriceOrg1 = orderdish.NumPriceOrg;

                if (orderdish.ChSpecialflag == "P" || orderdish.ChSpecialflag == "H")
                {
                    // The parent is the nearest earlier source row whose special is "N". Because
                    // ticket rows were already reset to "N" in this loop, they count as parents
                    // too. Example: ids 1(N), 2(N), 3(P) link 3 to 2; with no earlier "N" row,
                    // ParentFlowid stays unset.
                    var pdish = listDish.FindAll(x => x.id < dish.id && x.special == "N")
                                    .OrderByDescending(x => x.id)
                                    .FirstOrDefault();
                    if (pdish != null)
                    {
                        orderdish.ParentFlowid = pdish.id;
                    }
                }
                // Memos belong to a dish when both the id and the table number match.
                var memos = listMemo.FindAll(x => x.id == orderdish.IntId && x.tableno == orderdish.ChTableno);
                //边上的做法
                if (memos.Count == 0)
                {
                    // When a dish has no memos, the memo with id 0 supplies the table-level print
                    // text. Every memo-less dish repeats this with the same result.
                    if (listMemo.Where(o => o.id == 0).ToList().Count > 0)
                    {
                        var tbname = listMemo.FirstOrDefault(o => o.id == 0);
                        if (tbname != null)
                            tableModel.Memo = tbname.print_memo;
                    }
                }
                if (memos != null && memos.Count > 0)
                {
                    foreach (var item in memos)
                    {
                        // Type "2" memos are flagged as material and type "1" as IsMemo; other
                        // types are neither.
                        orderdish.Memo.Add(new OrderDishMemoModel()
                        {
                            ChBillno = billno,
                            ChTableno = tableno,
                            ChHand = "N",
                            ChMaterialflag = item.type == "2" ? "Y" : "N",//【是物料】
                            ChNo = item.no,
                            NumNum = item.num,
                            ChUpflag = "N",
                            IntId = item.id,
                            IntPmId = item.int_pm_id,
                            IsMemo = item.type == "1",
                            ChQtyflag = item.qtyflag,
                            NumPriceAdd = item.price,
                            VchPrintMemo = item.print_memo,
                            MemoTypeNo = item.type
                        });
                    }
                }
                tableModel.OrderDishes.Add(orderdish);
            }
            #endregion

            // Runs once after every dish has been added, so its result covers all lines.
            tableModel.CalcuateCostAmount();
            masterModel.Tables.Add(tableModel);
            #endregion
            return masterModel;
        }

    }
}
