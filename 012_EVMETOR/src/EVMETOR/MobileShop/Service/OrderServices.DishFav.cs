/*
 * Turns a checkout's gift amount into a list of member sale tickets, moves a temporary bill number
 * between the temporary order tables or reverts that move, records which dish tickets are linked
 * to which order lines, and applies dish tickets to a temporary order before saving it. The ticket
 * methods read member tickets and the temporary order through service proxies built from the
 * client configuration. Database writes go through a PGSqlHelper transaction, which is aborted on
 * any exception. UseDishFav edits the loaded order in memory item by item and writes nothing until
 * every item has passed its checks, so an early failure leaves stored data unchanged. Failures are
 * logged and reported as a false return or as an APIResult with State false and a message.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices, IBaseBusiness
    {
        /// <summary>
        /// Greedily breaks the gift amount into ticket denominations, largest first. For example,
        /// with a gift of 230 and tickets worth 100, 50 and 20, it adds 100 twice (remainder 30),
        /// skips 50, and adds 20 once (remainder 10). The 10 left over is not covered by any
        /// ticket, and the same ticket object appears once per unit.
        /// </summary>
        private IList<MemberSaleTicketSetModel> GetMemberSaleTickets(CheckoutMasterModel checkout)
        {
            try
            {
                // A null checkout or a gift of zero or less gives null, not an empty list, so
                // callers must handle both.
                if (checkout == null || checkout.Gift <= 0) return null;

                IList<MemberSaleTicketSetModel> result = new List<MemberSaleTicketSetModel>();
                // Running remainder. Each denomination that fits reduces it, and smaller tickets
                // only see what is left.
                var curTicketAmt = checkout.Gift;

                var memberSaleTicketSetService = ServiceProxy.Create<IMemberSaleTicketSetService>(EVMETOR.Client.Common.ClientConfig.Current.ServerAddress);
                var tickets = memberSaleTicketSetService.GetAllMemberSaleTicketSet();
                // Tickets whose number starts with "Z" are excluded. Sorting by amount, highest
                // first, is what makes the greedy split use the fewest large tickets first.
                tickets = tickets.Where(o => !o.TicketNo.StartsWith("Z") //过滤掉抹零 

                ).OrderByDescending(o => o.TicketAmt).ToList();//高塑到低排序
                foreach (var t in tickets)
                {
                    if (curTicketAmt > 0 && curTicketAmt >= t.TicketAmt)
                    {
                        // The floored quotient is how many whole tickets of this value fit into
                        // the remainder, passed through TryInt with 0 as the second argument.
                        var c = (EVMETOR.Core.Extensions.TryInt((Math.Floor(curTicketAmt / t.TicketAmt)), 0));
                        if (c > 0)
                        {
                            for (int i = 0; i < c; i++)
                            {
                                result.Add(t);
                            }
                            // Subtracting exactly c times the value keeps the remainder below this
                            // denomination before the next, smaller one is tried.
                            curTicketAmt -= (c * t.TicketAmt);
                        }

                    }
                }

                // This can be an empty list when the gift is smaller than every remaining ticket.
                return result;

            }
            catch
            {
                // Any exception, including a failing service call, yields null, the same result as
                // the no-gift case.
                return null;
            }
        }


        #region FundsServices

        #endregion


        /// <summary>
        /// 更新菜品单号
        /// </summary>
        /// <param name="oldNo"></param>
        /// <param name="newNo"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        private bool UpdateOrderdishNo(string oldNo, string newNo, string tableno)
        {
            // Moves the unsaved lines of a bill on one table from oldNo to newNo, then renames the
            // master and table rows, all in one transaction. It returns false after aborting if
            // any statement throws.
            using (PGSqlHelper dbhelper = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    dbhelper.BeginTransaction();
                    // The memo rows must be renamed first, because their subquery finds order-dish
                    // rows by the old bill number. If the order-dish rows were renamed first, the
                    // subquery would match nothing and the memos would keep oldNo.
                    string sql = "update selrofen_u_tmp_orderdish_memo set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and int_id in (select int_id from selrofen_u_tmp_orderdish where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0') ";
                    dbhelper.Execute(sql, newNo, oldNo, tableno);

                    sql = "update selrofen_u_tmp_orderdish set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0' ";
                    dbhelper.Execute(sql, newNo, oldNo, tableno);

                    // The master row is matched by bill number alone, with no table filter, unlike
                    // the other three statements.
                    sql = "update selrofen_u_tmp_master set ch_billno = @0 where ch_billno = @1  ";
                    dbhelper.Execute(sql, newNo, oldNo);

                    sql = "update selrofen_u_tmp_table set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 ";
                    dbhelper.Execute(sql, newNo, oldNo, tableno);

                    // This is reached only if all four statements run without throwing, so the
                    // rename is never partly committed.
                    dbhelper.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    EVMETOR.Middleware.Logger.WriteMobileShopLog("更新菜品单号数据异常", ex);
                    dbhelper.AbortTransaction();
                    // The using block still disposes the helper after the abort and this early
                    // return.
                    return false;
                }

            }

            return true;
        }


        /// <summary>
        /// 如果保存不成功回滚单据号
        /// </summary>
        private bool RollBackDishNo(string oldNo, string newNo, string tableno)
        {
            // Only bill numbers starting with "T" are reverted. Any other oldNo returns true with
            // no database work. oldNo must not be null, or StartsWith throws before the try block.
            if (oldNo.StartsWith("T"))
                using (PGSqlHelper dbhelper = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
                {
                    try
                    {
                        dbhelper.BeginTransaction();

                        // This reverses UpdateOrderdishNo for the unsaved lines: rows under newNo
                        // go back to oldNo. Memos come first for the same subquery reason as in
                        // the forward rename.
                        string sql = "update selrofen_u_tmp_orderdish_memo set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and int_id in (select int_id from selrofen_u_tmp_orderdish where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0') ";
                        dbhelper.Execute(sql, oldNo, newNo, tableno);

                        sql = "update selrofen_u_tmp_orderdish set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0' ";
                        dbhelper.Execute(sql, oldNo, newNo, tableno);

                        // The master and table rows under newNo are deleted rather than renamed
                        // back.
                        sql = "delete from selrofen_u_tmp_master  where ch_billno = @0 ";
                        dbhelper.Execute(sql, newNo);

                        sql = "delete from  selrofen_u_tmp_table  where ch_billno = @0 and  ch_tableno = @1 ";
                        dbhelper.Execute(sql, newNo, tableno);

                        dbhelper.CompleteTransaction();
                    }
                    catch (Exception ex)
                    {
                        EVMETOR.Middleware.Logger.WriteMobileShopLog("回滚菜品数据异常", ex);
                        dbhelper.AbortTransaction();
                        return false;
                    }
                }
            // Both the skipped case and the successful transaction end here with true.
            return true;
        }

        #region 菜品券

        /// <summary>
        /// 菜品券菜品关联
        /// </summary>
        /// <param name="orderDishDishFavs"></param>
        /// <returns></returns>
        public APIResult OrderDishDishFav(List<OrderDishDishFav> orderDishDishFavs)
        {
            APIResult result = new APIResult { State = false };


            // An empty or null list counts as success, with nothing written and no services
            // called.
            if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
            {
                return new APIResult { State = true };
            }


            var vipdishtickets = ServiceProxy.Create<IVipMember>(EVMETOR.Client.Common.ClientConfig.Current.ServerAddress);
            var dishcomponentservice = ServiceProxy.Create<IVipMemberCalc>(EVMETOR.Client.Common.ClientConfig.Current.ServerAddress);


            // Tickets are looked up for the first item's member only. The method assumes every
            // item belongs to that member. Here the result is used only as an existence check.
            var dishtickets = vipdishtickets.GetDishTicketsByMemNoAndBranchNo(EVMETOR.Client.Common.ClientConfig.Current.BranchNo, orderDishDishFavs[0].memberno);


            if (dishtickets == null || dishtickets.Count == 0)
            {
                return new APIResult { State = false, Msg = "线下未查询到可用菜品券" };
            }



            var orderService = ServiceProxy.Create<IOrderTempService>();


            // The order is loaded by the first item's bill number, and only its first table's
            // dishes are checked.
            var order = orderService.GetWCTOrderTempByBillNo(orderDishDishFavs[0].billno);



            if (order == null || order.Tables == null || order.Tables.Count == 0 || order.Tables[0].OrderDishes == null || order.Tables[0].OrderDishes.Count == 0)
            {
                return new APIResult { State = false, Msg = "线下未查询点菜数据" };
            }



            using (PGSqlHelper dbhelper = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    dbhelper.BeginTransaction();

                    // Every existing link for this bill is deleted before the new ones are
                    // inserted. Each call therefore replaces the stored set with exactly the given
                    // list, and an empty result of the loop would clear it.
                    var sql = "delete from selrofen_wct_dishfav where billno = @0";
                    dbhelper.Execute(sql, order.Billno);



                    foreach (var item in orderDishDishFavs)
                    {
                        // Each row takes its bill number, table and other values from the item
                        // itself, not from the loaded order.
                        sql = @"insert into selrofen_wct_dishfav(billno,ch_dishfavno,fav_type,int_id,int_id_fav,memberno,tableno,ticket_amt,num_buyprice)
                    values(@0,@1,@2,@3,@4,@5,@6,@7,@8) ";

                        dbhelper.Execute(sql
                            , item.billno
                            , item.ch_dishfavno
                            , item.fav_type
                            , item.int_id
                            , item.int_id_fav
                            , item.memberno
                            , item.tableno
                            , item.ticket_amt
                        , item.num_buyprice);
                    }


                    // The delete and all inserts are committed together, so a failing insert
                    // leaves the previous links in place.
                    dbhelper.CompleteTransaction();

                    result.State = true;
                }
                catch (Exception ex)
                {

                    dbhelper.AbortTransaction();
                    EVMETOR.Middleware.Logger.WriteMobileShopLog("菜品券保存失败", ex);
                    // The exception message is passed back to the caller as Msg.
                    return result = new APIResult { State = false, Msg = ex.Message };
                }
            }

            return result;

        }

        /// <summary>
        /// 菜品券使用
        /// </summary>
        /// <param name="orderDishDishFavs"></param>
        /// <param name="payno"></param>
        /// <returns></returns>
        public APIResult UseDishFav(List<OrderDishDishFav> orderDishDishFavs, string payno)
        {
            // An empty or null list is treated as success without loading anything.
            if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
            {
                return new APIResult { State = true };
            }


            string billno = orderDishDishFavs[0].billno;

            var vipdishtickets = ServiceProxy.Create<IVipMember>(EVMETOR.Client.Common.ClientConfig.Current.ServerAddress);
            var dishcomponentservice = ServiceProxy.Create<IVipMemberCalc>(EVMETOR.Client.Common.ClientConfig.Current.ServerAddress);

            // Unlike OrderDishDishFav, this loads all of the member's tickets, so tickets already
            // used can also be matched below.
            var dishtickets = vipdishtickets.GetAllDishTicketsByMemNoAndBranchNo(EVMETOR.Client.Common.ClientConfig.Current.BranchNo, orderDishDishFavs[0].memberno);

            if (dishtickets == null || dishtickets.Count == 0)
            {
                EVMETOR.Middleware.Logger.WriteMobileShopLog($"会员菜品券不存在：memberno[{orderDishDishFavs[0].memberno}] ");
                // A member with no tickets returns State true, so callers see this case as success
                // and receive only a message.
                return new APIResult { State = true, Msg = "线下未查询到可用菜品券" };
            }
            // Only unused tickets (Flag "N") or tickets already tied to this same payno are kept,
            // so repeating the call for the same payment still finds its tickets.
            dishtickets = dishtickets.Where(t => t.Flag == "N" || t.Payno == payno).ToList();

            var orderService = ServiceProxy.Create<IOrderTempService>();


            var order = orderService.GetWCTOrderTempByBillNo(billno);

            if (order == null || order.Tables == null || order.Tables.Count == 0 || order.Tables[0].OrderDishes == null || order.Tables[0].OrderDishes.Count == 0)
            {
                return new APIResult { State = false, Msg = "线下未查询点菜数据" };
            }




            foreach (var item in orderDishDishFavs)
            {

                // Each item must match a line of the first table by both bill number and int_id. A
                // miss aborts the whole call before anything is saved.
                var orderdish = order.Tables[0].OrderDishes.ToList().Find(x => x.ChBillno == item.billno && x.IntId == item.int_id);

                if (orderdish == null)
                {
                    EVMETOR.Middleware.Logger.WriteMobileShopLog($"单号[{item.billno}] 点菜序号[{item.int_id}]的菜不存在  ");
                    return new APIResult { State = false, Msg = $"单号[{item.billno}] 点菜序号[{item.int_id}]的菜不存在  " };
                }

                var dishticket = dishtickets.Find(x => x.DishfavNo == item.ch_dishfavno);



                if (dishticket == null)
                {
                    EVMETOR.Middleware.Logger.WriteMobileShopLog($"菜品券号[{item.ch_dishfavno}]不存在  ");
                    return new APIResult { State = false, Msg = $"菜品券号[{item.ch_dishfavno}]不存在" };
                }

                // A ticket flagged "Y" (in any case) that is bound to a different non-blank payno
                // is refused.
                if (!string.IsNullOrWhiteSpace(dishticket.Flag) && dishticket.Flag.ToUpper() == "Y" && !string.IsNullOrWhiteSpace(dishticket.Payno) && dishticket.Payno != payno)
                {
                    EVMETOR.Middleware.Logger.WriteMobileShopLog($"菜品券号[{item.ch_dishfavno}]已被使用，关联单号：[{dishticket.Payno}]  ");
                    return new APIResult { State = false, Msg = $"菜品券号[{item.ch_dishfavno}]已被使用，关联单号：[{dishticket.Payno}]  " };
                }

                // The item's buy price is copied onto the ticket before any branch, so it is set
                // even for ticket types that change nothing.
                dishticket.NumBuyprice = item.num_buyprice;



                // Type "0" marks one unit of the dish as free. The other branches handle "1" (spec
                // upgrade) and "2" (allowance), and any other type leaves the order unchanged.
                if (dishticket.TickeType == "0")//赠送
                {
                    // The free unit is always a separate clone with quantity 1, never the original
                    // line.
                    var clone = orderdish.DeepClone();
                    clone.ChPresentflag = "Y";//整单赠送 Y 赠菜 F
                    clone.DishTicketNo = dishticket.TicketNo;
                    clone.DishfavNo = dishticket.DishfavNo;
                    clone.NumNum = 1;
                    clone.FlashOrderDishMemoIntId();
                    clone.Ticket_int_id = dishticket.int_id;
                    clone.VipDishTicket = dishticket;


                    // Before ChConsult is replaced by "E", its old value is stored in
                    // RenbenorSpecFlag.
                    clone.RenbenorSpecFlag = clone.ChConsult;
                    clone.ChConsult = "E";
                    clone.VchMemo = $"菜品券：{dishticket.DishfavNo}";

                    // Example: the line has quantity 3 and IntId 5, and the highest IntId is 8.
                    // The original drops to quantity 2 and gets IntId 9, while the free clone
                    // keeps IntId 5 with quantity 1.
                    if (orderdish.NumNum > 1)//拆分
                    {
                        EVMETOR.Middleware.Logger.WriteMobileShopLog($"菜品[{$"{orderdish.ChDishName}({orderdish.ChDishno})"}]数量[{orderdish.NumNum}]大于1，使用菜品赠送券进行拆分 ");
                        orderdish.NumNum--;

                        // Max runs over the current list, including lines added earlier in this
                        // loop, so each split gets a distinct id.
                        orderdish.IntId = (order.Tables[0].OrderDishes.ToList().Max(a => a.IntId)) + 1;

                        clone.UUID = Guid.NewGuid();

                    }
                    else
                    {
                        // With quantity 1, the original line is removed and the clone takes its
                        // place. The clone gets a fresh UUID only in the split case.
                        order.Tables[0].OrderDishes.Remove(orderdish);

                    }

                    order.Tables[0].OrderDishes.Add(clone);

                    // The ticket is disabled on the in-memory object, and this state is saved
                    // later together with the order.
                    dishticket.TicketState = TicketState.Disable;
                    dishticket.Remark = $"已兑换 {clone.ChDishName} 1{ clone.VchSpec}";
                    EVMETOR.Middleware.Logger.WriteMobileShopLog($"菜品[{$"{orderdish.ChDishName}({orderdish.ChDishno})" }] 原规格[{orderdish.VchSpec}] 数量[{orderdish.NumNum}]，使用菜品赠送券[{$"{dishticket.DishfavNo}({dishticket.DishfavName})" }] ");

                }
                else if (dishticket.TickeType == "1")
                {
                    // The service's spec list order is taken as the upgrade order. The next spec
                    // after the current one is the upgrade.
                    var currentSpec = dishcomponentservice.GetDishSpecBydishNo(orderdish.ChDishno.Trim());
                    string upspec = null;

                    // Example: specs S, M, L with current M give upspec L. If the current spec is
                    // last or not found, upspec stays null.
                    for (int i = 0; i < currentSpec.Count; i++)
                    {
                        if (currentSpec[i].VchSpec == orderdish.VchSpec
                            && i < (currentSpec.Count - 1)
                            )
                        {
                            upspec = currentSpec[i + 1].VchSpec;
                        }
                    }

                    // With no higher spec, the item is silently skipped. No error is returned, and
                    // the ticket is still dropped from the local list.
                    if (!string.IsNullOrEmpty(upspec))
                    {
                        // With quantity above 1, one unit is split off as an upgraded clone.
                        // Otherwise the single line itself is upgraded.
                        if (orderdish.NumNum > 1)//拆分
                        {
                            orderdish.NumNum--;
                            var clone = orderdish.DeepClone();
                            // As in the free-dish branch, the clone keeps the original IntId and
                            // the leftover quantity takes the new maximum plus one.
                            orderdish.IntId = (order.Tables[0].OrderDishes.ToList().Max(a => a.IntId)) + 1;

                            clone.DishTicketNo = dishticket.TicketNo;
                            clone.DishfavNo = dishticket.DishfavNo;
                            clone.NumNum = 1;
                            clone.VchMemo = $"菜品券：{dishticket.DishfavNo}";
                            clone.VchSpecOrg = clone.VchSpec;
                            clone.VchSpec = upspec;
                            clone.VipDishTicket = dishticket;
                            clone.ChConsultOrg = clone.ChConsult;
                            clone.ChConsult = "F";
                            clone.UUID = Guid.NewGuid();
                            clone.FlashOrderDishMemoIntId();
                            clone.Ticket_int_id = dishticket.int_id;
                            order.Tables[0].OrderDishes.Add(clone);

                            dishticket.TicketState = TicketState.Disable;
                            dishticket.Remark = $"已升级 {clone.ChDishName} 1{ clone.VchSpec}";
                            EVMETOR.Middleware.Logger.WriteMobileShopLog($"菜品[{$"{orderdish.ChDishName}({orderdish.ChDishno})"}] 原规格[{clone.VchSpecOrg}] 数量[{orderdish.NumNum}]大于1，使用菜品升级券进行拆分 ");

                        }
                        else
                        {
                            // The upgrade is applied in place on a line of quantity 1, and the
                            // line keeps its IntId and UUID.
                            orderdish.DishTicketNo = dishticket.TicketNo;
                            orderdish.DishfavNo = dishticket.DishfavNo;
                            orderdish.VchMemo = $"菜品券：{dishticket.DishfavNo}";
                            orderdish.NumNum = 1;
                            orderdish.FlashOrderDishMemoIntId();
                            orderdish.Ticket_int_id = dishticket.int_id;

                            // The original spec and consult values are saved before they are
                            // overwritten, so the upgrade can be traced on the line.
                            orderdish.VchSpecOrg = orderdish.VchSpec;
                            orderdish.ChConsultOrg = orderdish.ChConsult;

                            orderdish.VchSpec = upspec;
                            orderdish.VipDishTicket = dishticket;
                            orderdish.ChConsult = "F";

                            dishticket.TicketState = TicketState.Disable;
                            dishticket.Remark = $"已升级 {orderdish.ChDishName} 1{ orderdish.VchSpec}";

                        }
                        EVMETOR.Middleware.Logger.WriteMobileShopLog($"菜品[{$"{orderdish.ChDishName}({orderdish.ChDishno})"}] 原规格[{orderdish.VchSpecOrg}] 数量[{orderdish.NumNum}]，使用菜品升级券[{$"{dishticket.DishfavNo}({dishticket.DishfavName})"}] ");

                    }

                }
                else if (dishticket.TickeType == "2")
                {

                    // With byDetail "Y", the allowance amount can come from a per-dish entry
                    // instead of the ticket's own Amount.
                    if (dishticket.byDetail == "Y")
                    {

                        // An entry matches if it contains the dish-and-spec text anywhere. Only
                        // the first match is used.
                        var spdetail = dishticket.DishNoAndSpecsAndZRdetial.FindAll(a => a.IndexOf(orderdish.DishNoAndSpec) != -1);

                        if (spdetail != null && spdetail.Count > 0)
                        {
                            // The amount is the text after the first '^'. For example, "A01S^5.5"
                            // gives 5.5. Text that is not a number makes Convert throw, outside
                            // any try block.
                            dishticket.Amount = Convert.ToDecimal(spdetail[0].Substring(spdetail[0].IndexOf('^') + 1));
                        }
                    }

                    // With quantity above 1, one unit is split off to carry the allowance.
                    // Otherwise the allowance is applied to the single line.
                    if (orderdish.NumNum > 1)//拆分
                    {
                        orderdish.NumNum--;

                        var clone = orderdish.DeepClone();
                        // As in the upgrade branch, the clone keeps the original IntId and the
                        // leftover line takes the new maximum plus one.
                        orderdish.IntId = (order.Tables[0].OrderDishes.ToList().Max(a => a.IntId)) + 1;
                        clone.DishTicketNo = dishticket.TicketNo;
                        clone.DishfavNo = dishticket.DishfavNo;
                        clone.VchMemo = $"菜品券：{dishticket.DishfavNo}";
                        clone.NumNum = 1;
                        clone.FlashOrderDishMemoIntId();
                        clone.Ticket_int_id = dishticket.int_id;

                        clone.NumAllowance = dishticket.Amount;
                        clone.ChAllowanceflag = "Y";
                        clone.VipDishTicket = dishticket;
                        clone.ChConsultOrg = clone.ChConsult;
                        clone.ChConsult = "G";
                        clone.UUID = Guid.NewGuid();

                        // If price plus surcharge is negative, that sum is added to the allowance.
                        // Example: an allowance of 10 with price -2 and surcharge 0 becomes 8.
                        if (clone.NumPrice + clone.NumPriceAdd < 0)
                            clone.NumAllowance = clone.NumAllowance + clone.NumPrice + clone.NumPriceAdd;

                        order.Tables[0].OrderDishes.Add(clone);


                        dishticket.TicketState = TicketState.Disable;
                        dishticket.Remark = $"已折让 {clone.ChDishName} 1{ clone.VchSpec}";
                        EVMETOR.Middleware.Logger.WriteMobileShopLog($"菜品[{$"{orderdish.ChDishName}({orderdish.ChDishno})"}] 原规格[{clone.VchSpec}] 数量[{orderdish.NumNum}]大于1，使用菜品折让券进行拆分 ");

                    }
                    else
                    {
                        // In-place allowance on a single-unit line. Its IntId and UUID are
                        // unchanged.
                        orderdish.DishTicketNo = dishticket.TicketNo;
                        orderdish.DishfavNo = dishticket.DishfavNo;
                        orderdish.VchMemo = $"菜品券：{dishticket.DishfavNo}";
                        orderdish.NumNum = 1;
                        orderdish.FlashOrderDishMemoIntId();
                        orderdish.Ticket_int_id = dishticket.int_id;

                        orderdish.ChAllowanceflag = "Y";
                        orderdish.NumAllowance = dishticket.Amount;
                        orderdish.VipDishTicket = dishticket;
                        orderdish.ChConsultOrg = orderdish.ChConsult;
                        orderdish.ChConsult = "G";

                        // The same negative-price reduction as in the split branch.
                        if (orderdish.NumPrice + orderdish.NumPriceAdd < 0)
                            orderdish.NumAllowance = orderdish.NumAllowance + orderdish.NumPrice + orderdish.NumPriceAdd;

                        dishticket.TicketState = TicketState.Disable;
                        dishticket.Remark = $"已折让 {orderdish.ChDishName} 1{ orderdish.VchSpec}";

                    }
                    EVMETOR.Middleware.Logger.WriteMobileShopLog($"菜品[{$"{orderdish.ChDishName}({orderdish.ChDishno})"}] 原规格[{orderdish.VchSpec}] 数量[{orderdish.NumNum}]，使用菜品折让券[{$"{dishticket.DishfavNo}({dishticket.DishfavName})"}] ");
                }

                // Removing the ticket means a later item with the same DishfavNo finds no ticket
                // and fails with the not-found message.
                dishtickets.Remove(dishticket);
            }


            // This is reached only if every item passed its checks. Until now, all changes exist
            // only in memory.
            APIResult api = new APIResult();

            using (PGSqlHelper dbhelper = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {

                try
                {
                    dbhelper.BeginTransaction();
                    string msg = string.Empty;

                    // The order and its ticket changes are written inside this transaction. The
                    // outcome is reported through the return value and msg.
                    var saveresult = EVMETOR.Client.Common.Business.Wct3BusinessService.SaveDishTicketOrder(dbhelper, order, ref msg);

                    api.State = saveresult;
                    api.Msg = msg;

                    // A false result from the save aborts the transaction but still returns its
                    // message, with State false.
                    if (saveresult)
                    {
                        dbhelper.CompleteTransaction();
                    }
                    else
                    {
                        dbhelper.AbortTransaction();
                    }

                }
                catch (Exception ex)
                {

                    // If the save throws, the transaction is aborted and the exception message
                    // becomes Msg.
                    dbhelper.AbortTransaction();
                    EVMETOR.Middleware.Logger.WriteMobileShopLog("菜品券保存", ex);
                    return new APIResult { State = false, Msg = ex.Message };

                }

            }
            // State and Msg here come directly from SaveDishTicketOrder.
            return api;

        }


        #endregion
    }
}
