/*
 * Filters an order's dish lines into candidate sets for discount, price-offer and discount-scheme
 * handling, and undoes ticket changes and bill-number moves in storage. The three filter methods
 * return deferred LINQ queries over the caller's sequence, while GetDiscountProOrderDishes builds
 * a list at once and logs each hit. RollBackDishFav first resets ticket-related fields on the
 * in-memory order, then saves that order in one transaction. RollBackDishNo moves temporary dish
 * rows from a new bill number back to the old one and deletes the new bill's temporary master and
 * table rows.
 */
using Newtonsoft.Json;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class WMOrderClientServiceForWCT : BaseService, IWMOrderClientService, JALVINO.BCP.ISocketServiceBase
    {

        /// <summary>
        /// 取菜品折扣，按折扣方式区分
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public IEnumerable<OrderDishModel> GetNormalOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            // This is a deferred query, so the source is read only when the result is enumerated.
            // A line is kept only if its Dish passes ChDiscount.IsTrue(), it is not a present, its
            // ChConsult is not "1", "2" or "12" (any substring of "12" is rejected), it is not
            // marked favourable, allowance or suit, and its ChSpecialflag is "N" or "Y" ignoring
            // case.
            return orderDishes.Where(orderDish => orderDish.Dish.ChDiscount.IsTrue()).Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0).Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue()).Where(orderDish => !orderDish.ChSuitflag.IsTrue());
        }

        /// <summary>
        /// 取可做优惠价的菜品（不含会员价菜品）
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public IEnumerable<OrderDishModel> GetNormalOrderDishesForPriceYH(IEnumerable<OrderDishModel> orderDishes)
        {
            // Unlike GetNormalOrderDishes, this does not require the dish's ChDiscount flag and
            // ignores the allowance flag, but it drops lines priced at member price
            // (IfMemberPrice). The other checks are the same.
            return orderDishes.Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0).Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) || "Y".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChSuitflag.IsTrue()).Where(orderDish => !orderDish.IfMemberPrice);//(可做折扣菜，不包含会员价菜品)
        }

        //取临时表中打折菜用的菜品
        /// <summary>
        /// 取临时表中打折菜用的菜品
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public IEnumerable<OrderDishModel> GetNewNormalOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            return orderDishes.Where(orderDish => orderDish.Dish.ChDiscount.IsTrue()).Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                .Where(orderDish => "N".Equals(orderDish.ChSpecialflag,StringComparison.CurrentCultureIgnoreCase))
                .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue()).Where(orderDish => !orderDish.ChSuitflag.IsTrue()||orderDish.Dish.DiscountStatus)
                .Where(orderDish =>orderDishes.Count(d=>!d.ChSuitflag.IsTrue()&&d.ParentFlowid==orderDish.IntId)==0);
        }

        /// <summary>
        /// 获取打折方案的菜
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        public IEnumerable<OrderDishModel> GetDiscountProOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {

            List<OrderDishModel> orderDishModelsSpec = new List<OrderDishModel>();
            //单菜
            foreach (var orderDishModel in orderDishes)
            {
                // Lines with these three dish codes are skipped before any other check.
                if (!orderDishModel.ChDishno.Equals("DIS0000") && !orderDishModel.ChDishno.Equals("DIS0001") && !orderDishModel.ChDishno.Equals("DIS0002"))
                {
                    // Wrapping one line in a list lets the Where chain act as a yes/no test, and
                    // FirstOrDefault then yields the line or null.
                    var orderDishBonus = new List<OrderDishModel> {orderDishModel}.Where(orderDish => !orderDish.ChPresentflag.IsTrue());
                    // Besides the usual flags, only top-level lines pass, meaning ParentFlowid is
                    // missing or at most 1. A line with no Dish is accepted, but one whose
                    // Dish.ChCurflag passes IsTrue() is not. Any line that is parent to a non-suit
                    // line is rejected.
                    var orderDishModelSpec = orderDishBonus
                        .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0).Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                        .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                        .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                        .Where(orderDish => !orderDish.ParentFlowid.HasValue|| orderDish.ParentFlowid <= 1)
                        .Where(orderDish => orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue())
                        .Where(orderDish => orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0)
                        .FirstOrDefault();
                    if (orderDishModelSpec != null)
                    {
                        orderDishModelsSpec.Add(orderDishModelSpec);
                        // Each accepted line is logged as JSON, one entry per match.
                        Logger.WriteWCT3WMLog("折扣方案算特价:" + JsonConvert.SerializeObject(orderDishModelSpec), (Exception)null);
                    }
                }
            }
            // Lines come back in source order, and the list is empty rather than null when nothing
            // matches.
            return orderDishModelsSpec;
        }

        /// <summary>
        ///  批量还原菜品折扣
        /// </summary>
        /// <param name="orderDishDishFavs"></param>
        /// <returns></returns>
        public APIResult RollBackDishFav(List<OrderDishDishFav> orderDishDishFavs, OrderMasterModel currentOrder)
        {
            // The favour list only acts as a gate: if it is null or empty, success is returned
            // without touching the order or storage.
            if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
                return new APIResult() { State = true };
            //1、菜品券需要回滚的情况
            List<OrderDishModel> dishs = currentOrder.Tables[0].OrderDishes.ToList().FindAll(x => x.VchMemo != null && x.VchMemo.Contains("菜品券"));
            // Only lines of the first table whose memo contains the ticket marker are restored. If
            // there are none, success is returned and nothing is saved.
            if (dishs == null || dishs.Count == 0)
                return new APIResult() { State = true };
            foreach (var item in dishs)
            {
                var tickermodel = item.VipDishTicket;
                // The restore depends on the ticket type. "0" clears the present flag and takes
                // ChConsult from RenbenorSpecFlag, or "0" when that is null. "1" restores spec and
                // consult from their stored originals. "2" clears the allowance and its amount.
                // Each handled type empties the memo, and other types leave the line unchanged.
                if (tickermodel.TickeType == "0")
                { item.ChPresentflag = "N"; item.ChConsult = item.RenbenorSpecFlag ?? "0"; item.VchMemo = "";/*菜品券相关菜,比如买1赠1,跨单据金菜品券,需还原菜品状态*/ }
                else if (tickermodel.TickeType == "1")
                { item.VchMemo = ""; item.VchSpec = item.VchSpecOrg; item.ChConsult = item.ChConsultOrg; }
                else if (tickermodel.TickeType == "2")
                { item.VchMemo = ""; item.ChAllowanceflag = "N"; item.NumAllowance = 0; item.ChConsult = item.ChConsultOrg; }
            }
            //2、保存
            var result = new APIResult();
            // The save runs in one transaction, and the helper is disposed when the using block
            // ends.
            using (var data = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    data.BeginTransaction();
                    string errorMsg = string.Empty;
                    // The order, already changed in memory above, is converted to its temporary
                    // master form and saved. The save's flag and error message become the result.
                    var tm = Client.Common.Business.Wct3BusinessService.OrderTOTmpMaster(currentOrder);
                    var flag = Client.Common.Business.Wct3BusinessService.SaveDishTicketOrder(data, tm, ref errorMsg);
                    result.State = flag;
                    result.Msg = errorMsg;
                    // The transaction commits only on success, so a failed save leaves stored data
                    // unchanged while the in-memory order keeps its reset fields.
                    if (flag)
                        data.CompleteTransaction();
                    else
                        data.AbortTransaction();
                }
                catch (Exception ex)
                {
                    // On an exception the transaction is aborted, the error is logged, and its
                    // message is returned with State false.
                    data.AbortTransaction(); Logger.WriteWCT3WMLog("菜品券保存", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }
            return result;
        }

        /// <summary>
        /// 回滚菜品的账单号
        /// </summary>
        /// <param name="oldNo">原账单号</param>
        /// <param name="newNo">新账单号</param>
        /// <param name="tableno">台号</param>
        /// <returns></returns>
        private bool RollBackDishNo(string oldNo, string newNo, string tableno)
        {
            // Only bill numbers starting with "T" are rolled back. Any other number returns true
            // without touching storage.
            if (oldNo.StartsWith("T"))
            {//还原桌台账单号
                using (var data = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    try
                    {
                        data.BeginTransaction();

                        // Parameters bind in order: @0 is oldNo, @1 is newNo and @2 is tableno, so
                        // rows under the new bill move back to the old one. Memo rows must be
                        // updated first, because their subquery finds dish rows by the new bill
                        // number, which the next statement changes.
                        string sql = "update selrofen_u_tmp_orderdish_memo set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and int_id in (select int_id from selrofen_u_tmp_orderdish where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0') ";
                        data.Execute(sql, oldNo, newNo, tableno);

                        // Only unsaved dish rows (ch_saveflag '0') of this table are moved.
                        sql = "update selrofen_u_tmp_orderdish set ch_billno = @0 where ch_billno = @1 and  ch_tableno = @2 and  ch_saveflag = '0' ";
                        data.Execute(sql, oldNo, newNo, tableno);

                        // The new bill's temporary master row is deleted for every table, while
                        // the table row below is deleted only for this table.
                        sql = "delete from selrofen_u_tmp_master  where ch_billno = @0 ";
                        data.Execute(sql, newNo);

                        sql = "delete from  selrofen_u_tmp_table  where ch_billno = @0 and  ch_tableno = @1 ";
                        data.Execute(sql, newNo, tableno);

                        data.CompleteTransaction();
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteWCT3WMLog("回滚菜品数据异常", ex);

                        data.AbortTransaction();

                        // Any failure aborts all four statements together and returns false, and
                        // the error is only logged.
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
