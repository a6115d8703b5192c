/*
 * Fetches a bill by pay number from a remote HTTP API, costs dish lines, splits a checkout gift
 * amount into member sale tickets, and applies member dish tickets to a temporary order. It also
 * renames a temporary bill number across the PostgreSQL temp tables, or rolls that rename back.
 * Each database method runs its statements in one PGSqlHelper transaction and reports any
 * exception as false or a failed APIResult after aborting. Ticket and order data come from
 * services created through ServiceProxy with ClientConfig.Current. OrderDishDishFav stores the
 * links between tickets and dish lines, while UseDishFav rewrites the dish lines of the passed
 * order's first table for each ticket, changing that model in place.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Dapper;
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService
    {
        /// <summary>
        /// 创建微信账单数据
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        private WCTBillModel GetWct3Bill(string payno)
        {

            // Any failure here, whether network, JSON or missing data, is caught and logged, and
            // control falls through to the null return.
            try
            {
                var url = string.Empty;

                // IsTest selects the test host; both URLs carry the shop id, branch number, pay
                // number and a fixed iswm=0.
                if (ClientConfig.Current.IsTest)
                {
                    url = $"http://test.wct3.example/wct3/api/order/GetWct3Bill?shopid={ClientContext.Current.ShopId}&branchno={ClientConfig.Current.BranchNo}&payno={payno}&iswm=0";
                }
                else
                {
                    url = $"https://wct3.example/api/order/GetWct3Bill?shopid={ClientContext.Current.ShopId}&branchno={ClientConfig.Current.BranchNo}&payno={payno}&iswm=0";

                }

                string str = HttpClient.CreateGetHttpResponseToStr(url);

                // The raw reply is logged before parsing, so the log keeps it even when
                // deserializing fails later.
                Logger.WriteWCT3Log($"GetWct3Bill 结果:{str}");
                if (!string.IsNullOrEmpty(str))
                {
                    // The reply is an APIResult envelope; an empty reply or State false yields
                    // null.
                    APIResult result = JsonConvert.DeserializeObject<APIResult>(str);
                    if (result.State)
                    {

                        // Data is turned back into a string with TryStr and then deserialized a
                        // second time into WCTBillModel.
                        var billstr = result.Data.TryStr();

                        return JsonConvert.DeserializeObject<WCTBillModel>(billstr);



                    }
                }
            }
            catch (Exception ex) { Logger.ErrorLog("GetWct3Bill 发生异常！", ex); }


            return null;
        }

        /// <summary>
        /// 计算当前菜品成本金额
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private decimal CalcCurDishCostAmt(IList<OrderDishModel> orderDishes, OrderDishModel item)
        {
            try
            {
                // A suit-flagged line takes its quantity from its parent package line rather than
                // from its own NumNum and NumBack.
                if (item.ChSuitflag.IsTrue())
                {
                    OrderDishModel sitem = null;
                    // The search runs from the end of the list, so when several P lines share the
                    // dish number the last one wins.
                    for (int i = orderDishes.Count - 1; i >= 0; i--)
                    {
                        //Suitflag 套菜：P头、C子
                        if (orderDishes[i].ChDishno.Trim().Equals(item.ChSuitno.Trim())
                            && orderDishes[i].ChSuitflag.Equals("P"))
                        {
                            sitem = orderDishes[i];
                            break;
                        }
                    }

                    if (sitem != null)
                    {
                        // Example: parent NumNum 3 and NumBack 1, child NumPrice 5, NumPriceAdd 1,
                        // NumAllowance 0 gives (3 - 1) * 5 + 1 + 0 = 11.
                        decimal curamt = (sitem.NumNum - sitem.NumBack) * item.NumPrice + item.NumPriceAdd + item.NumAllowance;
                        return curamt;
                    }

                    // A child line with no matching parent line costs 0.
                    return 0;
                }

                // NumPriceAdd and NumAllowance are added once, not per unit.
                return (item.NumNum - item.NumBack) * item.NumPrice + item.NumPriceAdd + item.NumAllowance;
            }
            catch (Exception ex) {
                // Any exception is logged and the line is reported as costing 0.
                Logger.ErrorLog("CalcCurDishCostAmt 发生异常！", ex);
                return 0;
            }
        }

        /// <summary>
        /// 按赠送金额获取会员消费赠券
        /// </summary>
        /// <param name="checkout"></param>
        /// <returns></returns>
        private IList<MemberSaleTicketSetModel> GetMemberSaleTickets(CheckoutMasterModel checkout)
        {
            try
            {
                // Null is returned when there is no checkout or when its Gift is zero or negative,
                // so callers must handle both null and an empty list.
                if (checkout != null && checkout.Gift > 0)
                {
                    IList<MemberSaleTicketSetModel> tickets = new List<MemberSaleTicketSetModel>();
                    decimal curTicketAmt = checkout.Gift;

                    // Only sets whose TicketAmt fits within the gift are kept, largest first,
                    // which makes the loop below a greedy split.
                    var ticketSets = ServiceProxy.Create<IMemberSaleTicketSetService>(ClientConfig.Current.ServerAddress)
                        .GetAllMemberSaleTicketSet()
                        .Where(x => x.TicketAmt <= curTicketAmt)
                        .OrderByDescending(x => x.TicketAmt)
                        .ToList();

                    foreach (var ticketSet in ticketSets)
                    {
                        if (curTicketAmt > 0 && curTicketAmt >= ticketSet.TicketAmt)
                        {
                            // Example: Gift 250 with sets of 100 and 30 adds the 100 set twice
                            // (remainder 50), then the 30 set once (remainder 20), and the
                            // leftover 20 is dropped. A set with TicketAmt 0 makes the decimal
                            // division throw, which the catch turns into null. A negative amount
                            // gives a count below 1 and is skipped.
                            int count = Math.Floor(curTicketAmt / ticketSet.TicketAmt).TryInt(0);
                            if (count > 0)
                            {
                                for (int i = 0; i < count; i++)
                                {
                                    tickets.Add(ticketSet);
                                }
                                curTicketAmt = curTicketAmt - count * ticketSet.TicketAmt;
                            }
                        }
                    }

                    return tickets;
                }

                return null;
            }
            catch
            {
                // Any failure, including the service call, returns null without logging.
                return null;
            }
        }

        /// <summary>
        /// 存储上传服务器
        /// </summary>
        /// <param name="oldNo"></param>
        /// <param name="newNo"></param>
        private bool UpdateOrderdishNo(string oldNo, string newNo, string tableno)
        {
            // Renames bill oldNo to newNo in four temp tables inside one transaction, with
            // parameters bound by position to @0, @1 and @2.
            using (var m_dbSqlServerHelper = new PGSqlHelper(PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    m_dbSqlServerHelper.BeginTransaction();
                    // The memo table goes first because its subquery finds dish ids by the old
                    // bill number. If the dish rows were renamed first, that subquery would match
                    // nothing and the memos would keep the old number.
                    string sql = "update selrofen_u_tmp_orderdish_memo set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and int_id in (select int_id from selrofen_u_tmp_orderdish where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0') ";
                    m_dbSqlServerHelper.Execute(sql, newNo, oldNo, tableno);
                    // Only unsaved lines of this table (ch_saveflag '0') move, and saved lines
                    // keep the old bill number.
                    sql = "update selrofen_u_tmp_orderdish set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0' ";
                    m_dbSqlServerHelper.Execute(sql, newNo, oldNo, tableno);
                    // The master row is matched by bill number alone; tableno does not narrow it.
                    sql = "update selrofen_u_tmp_master set ch_billno = @0 where ch_billno = @1  ";
                    m_dbSqlServerHelper.Execute(sql, newNo, oldNo);
                    sql = "update selrofen_u_tmp_table set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 ";
                    m_dbSqlServerHelper.Execute(sql, newNo, oldNo, tableno);
                    m_dbSqlServerHelper.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    // Any error aborts the whole rename and returns false, leaving all four tables
                    // unchanged.
                    Logger.WriteWCT3Log("更新菜品单号数据异常", ex);
                    m_dbSqlServerHelper.AbortTransaction();
                    return false;
                }
            }
            // true is reached only after CompleteTransaction has run without throwing.
            return true;
        }

        /// <summary>
        /// 回滚存储上传服务器
        /// </summary>
        /// <param name="oldNo"></param>
        /// <param name="newNo"></param>
        private bool RollBackDishNo(string oldNo, string newNo, string tableno)
        {
            // Only bill numbers starting with "T" are rolled back; any other oldNo returns true
            // without touching the database.
            if (oldNo.StartsWith("T"))
            {
                using (var m_dbSqlServerHelper = new PGSqlHelper(PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
                {
                    try
                    {
                        m_dbSqlServerHelper.BeginTransaction();
                        // Reverses the rename for unsaved lines. Memos go first, while their dish
                        // rows still carry newNo, so the subquery still finds them.
                        string sql = "update selrofen_u_tmp_orderdish_memo set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and int_id in (select int_id from selrofen_u_tmp_orderdish where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0') ";
                        m_dbSqlServerHelper.Execute(sql, oldNo, newNo, tableno);
                        sql = "update selrofen_u_tmp_orderdish set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0' ";
                        m_dbSqlServerHelper.Execute(sql, oldNo, newNo, tableno);
                        // Master and table rows under newNo are deleted rather than renamed back.
                        sql = "delete from selrofen_u_tmp_master  where ch_billno = @0 ";
                        m_dbSqlServerHelper.Execute(sql, newNo);
                        sql = "delete from  selrofen_u_tmp_table  where ch_billno = @0 and  ch_tableno = @1 ";
                        m_dbSqlServerHelper.Execute(sql, newNo, tableno);
                        m_dbSqlServerHelper.CompleteTransaction();
                    }
                    catch (Exception ex)
                    {
                        // A failure aborts every step and returns false.
                        Logger.WriteWCT3Log("回滚菜品数据异常", ex);
                        m_dbSqlServerHelper.AbortTransaction();
                        return false;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// 点菜与菜品券明细点菜数据关系
        /// </summary>
        /// <param name="orderDishDishFavs"></param>
        /// <returns></returns>
        public APIResult OrderDishDishFav(List<OrderDishDishFav> orderDishDishFavs)
        {
            var apiresult = new APIResult { State = false };

            // A null or empty list counts as success, and nothing is written.
            if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
                return new APIResult { State = true };

            var iVipMember = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            var iVipMemberCalc = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);

            // Tickets are looked up for the first entry's member only, and here the list just has
            // to be non-empty.
            var ticketmodels = iVipMember.GetDishTicketsByMemNoAndBranchNo(ClientConfig.Current.BranchNo,
                   orderDishDishFavs[0].memberno,
                   "1");

            if (ticketmodels == null || ticketmodels.Count == 0)
            {

                return new APIResult { State = false, Msg = "线下未查询到可用菜品券" };
            }

            // The temporary order is loaded by the first entry's bill number and must have dishes
            // on Tables[0].
            var orderTempMasterModel = ServiceProxy.Create<IOrderTempService>().GetWCTOrderTempByBillNo(orderDishDishFavs[0].billno);

            if (orderTempMasterModel == null || orderTempMasterModel.Tables == null
                || orderTempMasterModel.Tables.Count == 0
                || orderTempMasterModel.Tables[0].OrderDishes == null
                || orderTempMasterModel.Tables[0].OrderDishes.Count == 0)
            {

                return new APIResult { State = false, Msg = "线下未查询点菜数据" };
            }

            using (var m_dbSqlServerHelper = new PGSqlHelper(PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    m_dbSqlServerHelper.BeginTransaction();

                    // Existing links for the order are deleted and rewritten in the same
                    // transaction, so calling again replaces rather than appends. The delete uses
                    // the loaded order's Billno, while each insert uses its entry's own billno.
                    var delsql = "delete from selrofen_wct_dishfav where billno = @0";
                    m_dbSqlServerHelper.Execute(delsql, orderTempMasterModel.Billno);


                    foreach (var item in orderDishDishFavs)
                    {

                        string sql = @"insert into selrofen_wct_dishfav(billno,ch_dishfavno,fav_type,int_id,int_id_fav,memberno,tableno,ticket_amt,num_buyprice)
                    values(@0,@1,@2,@3,@4,@5,@6,@7,@8) ";


                        // Values bind by position to @0 to @8 in the listed column order.
                        m_dbSqlServerHelper.Execute(sql, item.billno, item.ch_dishfavno, item.fav_type, item.int_id, item.int_id_fav, item.memberno, item.tableno, item.ticket_amt, item.num_buyprice);
                    }



                    m_dbSqlServerHelper.CompleteTransaction();


                    apiresult.State = true;

                   

                    return apiresult;

                }
                catch (Exception ex)
                {
                    // An error rolls back both the delete and the inserts and returns the
                    // exception message.
                    m_dbSqlServerHelper.AbortTransaction();

                    Logger.WriteWCT3Log("菜品券保存失败", ex);

                    return new APIResult { State = false, Msg = ex.Message };
                }

            }
        }


        /// <summary>
        /// 使用菜品折让券
        /// </summary>
        /// <returns></returns>
        private APIResult UseDishFav(List<OrderDishDishFav> orderDishDishFavs, OrderTempMasterModel orderTempMasterModel, string currentMemberNo = "")
        {
            if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
                return new APIResult { State = true };

            var iVipMember = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            var iVipMemberCalc = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);

            // Every entry is matched against the tickets fetched for the first entry's member;
            // members are not looked up per entry.
            var ticketmodels = iVipMember.GetDishTicketsByMemNoAndBranchNo(ClientConfig.Current.BranchNo,
                   orderDishDishFavs[0].memberno,
                   "1");

            if (ticketmodels == null || ticketmodels.Count == 0)
            {
                Logger.WriteWCT3Log($"会员菜品券不存在：memberno[{ orderDishDishFavs[0].memberno}] ");

                return new APIResult { State = false, Msg = $"验证：会员[{orderDishDishFavs[0].memberno}]未查询到可用菜品券，请刷新后重试！" };
            }

            // The passed model is changed in place, and only Tables[0].OrderDishes is read and
            // edited.
            var _orderTempMasterModel = orderTempMasterModel;

            foreach (OrderDishDishFav item in orderDishDishFavs)
            {
                // The dish is found by bill number and IntId in a copied list, but the returned
                // line is the one the order holds, so the edits below change the order itself;
                // Remove relies on this.
                var orderdish = _orderTempMasterModel.Tables[0].OrderDishes.ToList().Find(x => x.ChBillno == item.billno
                 && x.IntId == item.int_id);

                if (orderdish == null)
                {
                    Logger.WriteWCT3Log($"单号[{item.billno}] 点菜序号[{item.int_id}]的菜不存在  ");

                    // A missing dish line returns State false, so the caller knows this entry
                    // and the ones after it were not applied.
                    return new APIResult { State = false, Msg = $"单号[{item.billno}] 点菜序号[{item.int_id}]的菜不存在，请退出后重试！" };
                }

                // The ticket is the first match on DishfavNo, so two entries with the same
                // DishfavNo work on the same ticket object.
                var tk = ticketmodels.Find(x => x.DishfavNo == item.ch_dishfavno);
                if (tk == null)
                {
                    Logger.WriteWCT3Log($"菜品券号[{item.ch_dishfavno}]不存在  ");

                    return new APIResult { State = false, Msg = $"菜品券号[{item.ch_dishfavno}]不存在，请退出后重试！" };
                }

                tk.NumBuyprice = item.num_buyprice;

                // Type "0" is a free dish: one unit is split off as a gift line with consult flag
                // "E", and the old consult flag is kept in RenbenorSpecFlag.
                if (tk.TickeType == "0")
                {
                    // The clone becomes the gift unit. Its IntId is one above the current maximum,
                    // so ids stay unique as lines are added during the loop.
                    var od = orderdish.DeepClone();
                    od.ChPresentflag = "Y";
                    od.DishTicketNo = tk.TicketNo;
                    od.DishfavNo = tk.DishfavNo;
                    od.NumNum = 1;
                    od.IntId = _orderTempMasterModel.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                    od.FlashOrderDishMemoIntId();
                    od.Ticket_int_id = tk.int_id;
                    od.VipDishTicket = tk;
                    od.RenbenorSpecFlag = od.ChConsult;
                    od.ChConsult = "E";
                    od.VchMemo = "菜品券：" + tk.DishfavNo;
                    od.Memo.ToList().ForEach(m =>
                    {
                        // Memo quantities are scaled to a single unit by dividing by the original
                        // line's count; for example, memo 4 on a line of 2 gives 2 on the clone.
                        m.NumNum = m.NumNum / orderdish.NumNum;
                    });

                    if (orderdish.NumNum > 1)
                    {
                        Logger.WriteWCT3Log($"菜品[{orderdish.ChDishName + "(" + orderdish.ChDishno + ")"}]数量[{orderdish.NumNum}]大于1，使用菜品赠送券进行拆分 ");

                        orderdish.Memo.ToList().ForEach(m =>
                        {
                            // This runs before NumNum is decremented, so the divisor is still the
                            // old count, and a memo of 4 on 2 units drops to 4 - 2 = 2.
                            m.NumNum = m.NumNum - m.NumNum / orderdish.NumNum;
                        });

                        orderdish.NumNum -= 1;

                        // Only a split-off clone gets a new UUID; in the single-unit case the
                        // clone replaces the original and keeps its UUID.
                        od.UUID = Guid.NewGuid();
                    }
                    else
                    {
                        // A single-unit line is removed so that the gift clone takes its place.
                        _orderTempMasterModel.Tables[0].OrderDishes.Remove(orderdish);

                    }

                    _orderTempMasterModel.Tables[0].OrderDishes.Add(od);

                    // Marking Utilized changes the in-memory ticket, which the new line also
                    // references through VipDishTicket.
                    tk.TicketState = TicketState.Utilized;
                    tk.Remark = $"已兑换 {od.ChDishName} 1{od.VchSpec}";

                    Logger.WriteWCT3Log($"菜品[{orderdish.ChDishName + "(" + orderdish.ChDishno + ")"}] 原规格[{orderdish.VchSpec}] 数量[{orderdish.NumNum}]，使用菜品赠送券[{tk.DishfavNo + "(" + tk.DishfavName + ")"}] ");
                }
                else if (tk.TickeType == "1")
                {
                    // Upgrade tickets move the line to the spec that follows its current one in
                    // the list returned by GetDishSpecBydishNo.
                    var dishspecmodels = iVipMemberCalc.GetDishSpecBydishNo(orderdish.ChDishno.Trim());

                    string nextspec = null;
                    // If the current spec appears more than once, the last match sets nextspec. If
                    // it is the last spec or is not found, nextspec stays null.
                    for (int k = 0; k < dishspecmodels.Count; k++)
                    {
                        if (dishspecmodels[k].VchSpec == orderdish.VchSpec && k < dishspecmodels.Count - 1)
                        {
                            nextspec = dishspecmodels[k + 1].VchSpec;
                        }
                    }

                    // With no next spec, the line and ticket are left unchanged, the loop goes on,
                    // and the method can still return State true.
                    if (!string.IsNullOrEmpty(nextspec))
                    {
                        var od = orderdish.DeepClone();

                        od.DishTicketNo = tk.TicketNo;
                        od.DishfavNo = tk.DishfavNo;
                        od.NumNum = 1;
                        od.VchMemo = "菜品券：" + tk.DishfavNo;
                        od.VchSpecOrg = od.VchSpec;
                        od.VchSpec = nextspec;
                        od.VipDishTicket = tk;
                        od.ChConsultOrg = od.ChConsult;
                        od.ChConsult = "F";
                        od.UUID = Guid.NewGuid();
                        od.IntId = _orderTempMasterModel.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                        od.FlashOrderDishMemoIntId();
                        od.Ticket_int_id = tk.int_id;
                        od.Memo.ToList().ForEach(m =>
                        {
                            m.NumNum = m.NumNum / orderdish.NumNum;
                        });
                        // The clone is added only for a multi-unit line; for a single unit it is
                        // discarded and the original line is edited further down.
                        if (orderdish.NumNum > 1)
                            _orderTempMasterModel.Tables[0].OrderDishes.Add(od);

                        tk.TicketState = TicketState.Utilized;

                        tk.Remark = $"已升级 {od.ChDishName} 1{od.VchSpec}";

                        Logger.WriteWCT3Log($"菜品[{orderdish.ChDishName + "(" + orderdish.ChDishno + ")"}] 原规格[{od.VchSpecOrg}] 数量[{orderdish.NumNum}]大于1，使用菜品升级券进行拆分 ");

                        // With more than one unit, one unit is split off as an upgraded line. With
                        // a single unit the line is upgraded in place, and the clone built above
                        // is not added.
                        if (orderdish.NumNum > 1)
                        {
                            orderdish.Memo.ToList().ForEach(m =>
                            {
                                m.NumNum = m.NumNum - m.NumNum / orderdish.NumNum;
                            });
                            orderdish.NumNum -= 1;
                        }
                        else
                        {
                            // The single-unit line keeps its UUID but gets a new IntId above the
                            // current maximum.
                            orderdish.DishTicketNo = tk.TicketNo;
                            orderdish.DishfavNo = tk.DishfavNo;
                            orderdish.VchMemo = "菜品券：" + tk.DishfavNo;
                            orderdish.NumNum = 1;
                            orderdish.IntId = _orderTempMasterModel.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                            orderdish.FlashOrderDishMemoIntId();
                            orderdish.Ticket_int_id = tk.int_id;

                            orderdish.VchSpecOrg = orderdish.VchSpec;
                            orderdish.ChConsultOrg = orderdish.ChConsult;
                            orderdish.VchSpec = nextspec;
                            orderdish.VipDishTicket = tk;
                            orderdish.ChConsult = "F";
                            tk.TicketState = TicketState.Utilized;
                            tk.Remark = $"已升级 {orderdish.ChDishName} 1{orderdish.VchSpec}";

                        }

                        Logger.WriteWCT3Log($"菜品[{orderdish.ChDishName + "(" + orderdish.ChDishno + ")"}] 原规格[{orderdish.VchSpecOrg}] 数量[{orderdish.NumNum}]，使用菜品升级券[{tk.DishfavNo + "(" + tk.DishfavName + ")"}] ");
                    }
                }
                else if (tk.TickeType == "2")
                {
                    //折让券有明细
                    if (tk.byDetail == "Y")
                    {
                        // For per-detail tickets, the amount comes from the first
                        // DishNoAndSpecsAndZRdetial entry that contains this line's DishNoAndSpec.
                        // The text after its first '^' is parsed and overwrites tk.Amount.
                        List<string> o = tk.DishNoAndSpecsAndZRdetial.FindAll(a => a.IndexOf(orderdish.DishNoAndSpec) != -1);
                        if (o != null && o.Count > 0)
                            tk.Amount = Convert.ToDecimal(o[0].Substring(o[0].IndexOf('^') + 1));
                    }
                    if (orderdish.NumNum > 1)
                    {
                        //折让券单份
                        var od = orderdish.DeepClone();
                        od.DishTicketNo = tk.TicketNo;
                        od.DishfavNo = tk.DishfavNo;
                        od.VchMemo = "菜品券：" + tk.DishfavNo;
                        od.NumNum = 1;
                        od.IntId = _orderTempMasterModel.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                        od.FlashOrderDishMemoIntId();
                        od.Ticket_int_id = tk.int_id;
                        od.Memo.ToList().ForEach(m =>
                        {
                            m.NumNum = m.NumNum / orderdish.NumNum;
                        });

                        //使用券的金额，做为折扣金额
                        od.NumAllowance = tk.Amount;
                        od.ChAllowanceflag = "Y";
                        od.VipDishTicket = tk;
                        od.ChConsultOrg = od.ChConsult;
                        od.ChConsult = "G";

                        od.UUID = Guid.NewGuid();
                        // When price plus add-on is negative, that negative sum is added to the
                        // allowance and reduces it; for example, Amount 10 with NumPrice -3 and
                        // NumPriceAdd 0 gives 7.
                        if (od.NumPrice + od.NumPriceAdd < 0)
                        {
                            od.NumAllowance = od.NumAllowance + (od.NumPrice + od.NumPriceAdd);
                        }
                        _orderTempMasterModel.Tables[0].OrderDishes.Add(od);

                        tk.TicketState = TicketState.Utilized;
                        tk.Remark = $"已折让 {od.ChDishName} 1{od.VchSpec}";

                        Logger.WriteWCT3Log($"菜品[{orderdish.ChDishName + "(" + orderdish.ChDishno + ")"}] 原规格[{od.VchSpec}] 数量[{orderdish.NumNum}]大于1，使用菜品折让券进行拆分 ");

                        //扣减点菜单
                        orderdish.Memo.ToList().ForEach(m =>
                        {
                            m.NumNum = m.NumNum - m.NumNum / orderdish.NumNum;
                        });
                        orderdish.NumNum -= 1;
                    }
                    else
                    {
                        //折让券一份
                        orderdish.DishTicketNo = tk.TicketNo;
                        orderdish.DishfavNo = tk.DishfavNo;
                        orderdish.VchMemo = "菜品券：" + tk.DishfavNo;
                        // A single-unit line takes the ticket itself and gets a new IntId above
                        // the current maximum.
                        orderdish.NumNum = 1;
                        orderdish.IntId = _orderTempMasterModel.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                        orderdish.FlashOrderDishMemoIntId();
                        orderdish.Ticket_int_id = tk.int_id;
                        orderdish.ChAllowanceflag = "Y";
                        orderdish.NumAllowance = tk.Amount;
                        orderdish.VipDishTicket = tk;
                        orderdish.ChConsultOrg = orderdish.ChConsult;
                        orderdish.ChConsult = "G";
                        // Same reduction as the split case: a negative price plus add-on lowers
                        // the allowance by that amount.
                        if (orderdish.NumPrice + orderdish.NumPriceAdd < 0)
                        {
                            orderdish.NumAllowance = orderdish.NumAllowance + (orderdish.NumPrice + orderdish.NumPriceAdd);
                        }

                        tk.TicketState = TicketState.Utilized;
                        tk.Remark = $"已折让 {orderdish.ChDishName} 1{orderdish.VchSpec}";

                    }

                    Logger.WriteWCT3Log($"菜品[{orderdish.ChDishName + "(" + orderdish.ChDishno + ")"}] 原规格[{orderdish.VchSpec}] 数量[{orderdish.NumNum}]，使用菜品折让券[{tk.DishfavNo + "(" + tk.DishfavName + ")"}] ");
                }
            }

            // Success means every entry found its dish line and its ticket, and an upgrade with no
            // next spec still counts.
            return new APIResult { State = true };
        }

    }
}
