/*
 * Queries takeout and online orders through a TakeOutDataService and pushes cancelled orders to
 * the WebSocket server as JSON. Each pushed order is a flag-3 TakeOutListResult sent through
 * HelpServicesClient. UTogoQuery fetches the filtered order list and the cancelled-order records
 * for the same date, then passes both to UTogoQuery_After, which pushes only orders found in both
 * lists. CancelOrderbackQuery pushes each cancelled record it fetches. Both builders fill an empty
 * dish list from _dishService.GetOrderDishByBillNo before pushing, so the returned objects carry
 * the loaded dishes.
 */
using JalviNo.Dinner.MobileShop.ClientHost;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Client.Common;
using EVMETOR.Hardware;
using EVMETOR.Hardware.CashBox;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core.Utils;

namespace EVMETOR.MobileShop.Service
{
    public partial class TakeOutService : ITakeOutService, IBaseBusiness
    {
        /// <summary>
        /// Every query in this part goes through this one data-service instance, created with the
        /// TakeOutService.
        /// </summary>
        private TakeOutDataService _takeOutService = new TakeOutDataService();

        #region 外卖单
        /// <summary>
        /// 查询外卖单列表
        /// </summary>
        /// <param name="BillNo">单号</param>
        /// <param name="ContactName">联系人姓名</param>
        /// <param name="Mobile">联系人</param>
        /// <param name="TakeFoodPeople">取餐人姓名</param>
        /// <param name="TakeFoodMobile">取餐人电话</param>
        /// <param name="DtOperDate">下单日期</param>
        /// <param name="UTogoDoneList">状态集合</param>
        /// <returns></returns>
        public List<UTogoModel> UTogoQuery(string BillNo, string ContactName, string Mobile, string TakeFoodPeople, string TakeFoodMobile, DateTime? DtOperDate, string UTogoDoneList)
        {
            List<UTogoModel> results = new List<UTogoModel>();
            results = _takeOutService.UTogoQuery(BillNo, ContactName, Mobile, TakeFoodPeople, TakeFoodMobile, DtOperDate,
                UTogoDoneList);

            // This calls the data service directly rather than this class's CancelOrderbackQuery.
            // The cancelled records are therefore not all pushed here. Only those matching an
            // order in results are pushed, by UTogoQuery_After. Only the date filter is passed, so
            // cancellations of any bill on that date are candidates.
            List<UTmpOrderdishQuModel> results2 = _takeOutService.CancelOrderbackQuery(null, null, null, DtOperDate);
            UTogoQuery_After(results, results2);
            return results;
        }

        /// <summary>
        /// 取消订单退菜查询在线点餐部分（订单已付款）
        /// </summary>
        /// <param name="results"></param>
        /// <param name="results2"></param>
        public void UTogoQuery_After(List<UTogoModel> results, List<UTmpOrderdishQuModel> results2)
        {
            #region 取消订单退菜查询在线点餐部分（订单已付款）
            if (results2 != null)
            {
                // Old bill numbers are joined with a trailing comma and split again below. For
                // example, "A1" and "B2" become "A1,B2,", which is trimmed to "A1,B2" and split
                // into ["A1","B2"].
                string cancelBillNos = string.Empty;
                results2.ForEach(p =>
                {
                    cancelBillNos += p.Billnoold + ",";
                });
                // Matching is an exact test against each cancelled old bill number in the
                // comma-joined string; only orders in the queried list can be pushed.
                List<UTogoModel> cancelOrderList = results.Where(p => cancelBillNos.Trim(',').Split(',').Contains(p.ChBillno)).ToList<UTogoModel>();
                if (cancelOrderList.Count > 0)
                {
                    foreach (var model in cancelOrderList)
                    {
                        List<object> resultList = new List<object>();
                        // A null dish list leaves details empty. An empty but non-null list is
                        // reloaded by bill number, and that reload replaces the model's list in
                        // the caller's results too.
                        if (model.OrderDishList != null)
                        {
                            if (model.OrderDishList.Count == 0)
                                model.OrderDishList = _dishService.GetOrderDishByBillNo(model.ChBillno);
                            foreach (OrderDishModel dish in model.OrderDishList)
                            {
                                string tempMemo = string.Empty;
                                // Each taste memo is rendered as "text(qty)  ￥add" and followed by
                                // 、, and the last 、 is cut off. For example, 辣 qty 1 add 2 and 葱
                                // qty 1 add 0 give "辣(1)  ￥2、葱(1)  ￥0".
                                dish.Memo.ToList().ForEach(s => { tempMemo += s.VchPrintMemo + "(" + s.NumNum + ")  ￥" + s.NumPriceAdd + "、"; });
                                if (!string.IsNullOrEmpty(tempMemo))
                                    tempMemo = tempMemo.Substring(0, tempMemo.Length - 1);

                                // These anonymous-object property names become the JSON keys of
                                // each detail line. iQty here is the full ordered NumNum with
                                // nothing returned deducted, unlike CancelOrderbackQuery.
                                resultList.Add(new
                                {
                                    iSuitNo = dish.ChSuitno,
                                    iDish_Code = dish.ChDishno.Trim(),
                                    iDish_Name = dish.ChDishName,
                                    iDish_Spec = dish.VchSpec,
                                    iDish_Memo = dish.Memo,
                                    iQty = dish.NumNum, //下单数
                                    iUPrice = dish.NumPrice,//原价
                                    tstr = tempMemo, //口味
                                    ifPresent = dish.IfPresent
                                });
                            }
                        }

                        // Diningtime is shown only when it is set and its text differs from the
                        // 1900-01-01 placeholder in either of two date formats; otherwise it reads
                        // 尽快送达. The check compares ToString output, so it depends on the current
                        // culture's date format. The pickup number falls back from Getfoodno to
                        // DaySeq and then to an empty string.
                        TakeOutListResult result = new TakeOutListResult()
                        {
                            flag = 3,//0新单 全单退 1退单 2反结账 3取消24小时未确认
                            cBillno = model.ChBillno,
                            iContact = model.VchPerson,
                            iTel = model.VchTel,
                            iOperDate = model.DtOperdate.ToString(),
                            iAmt = model.ReceivableAmt,
                            iSource = GetTakeOutSourceText(model.ChOrigin),
                            details = resultList,
                            iAddress = model.VchAddress,
                            iMemo = model.VchMemo,
                            Diningtime = model.Diningtime.HasValue && !(model.Diningtime.ToString().Equals("1900/1/1 0:00:00") || model.Diningtime.ToString().Equals("1900-01-01 0:00:00")) ? model.Diningtime.ToString() : "尽快送达",
                            iGetfoodno = string.IsNullOrEmpty(model.Getfoodno)?(string.IsNullOrEmpty(model.DaySeq)?"":model.DaySeq): model.Getfoodno,
                        };

                        //Async将外卖订单数据发送到webSocketServer
                        HelpServicesClient client = new HelpServicesClient();
                        // A new client is created for each order. The call is made without await
                        // and its result is discarded, so the loop moves on to the next order
                        // without waiting for the push.
                        client.PushOnlineOrderToWebSocketAsync(Newtonsoft.Json.JsonConvert.SerializeObject(result));
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 查询在线点餐已付款订单
        /// </summary>
        /// <param name="sbillno"></param>
        /// <param name="chperson"></param>
        /// <param name="chtel"></param>
        /// <returns></returns>
        public List<OrderTempDishModel> utmp_orderdishQuery(string sbillno, string chperson, string chtel)
        {
            // Plain pass-through to the data service, with no dish loading and no push.
            return _takeOutService.utmp_orderdishQuery(sbillno, chperson, chtel);
        }

        /// <summary>
        /// 取消订单退菜查询
        /// </summary>
        /// <param name="BillnoOld"></param>
        /// <param name="NoChangeOrder"></param>
        /// <param name="OrderType"></param>
        /// <param name="Operdate"></param>
        /// <returns></returns>
        public List<UTmpOrderdishQuModel> CancelOrderbackQuery(string BillnoOld, string NoChangeOrder, string OrderType, DateTime? Operdate)
        {
            // Unlike UTogoQuery_After, no matching filter applies here, so each returned record is
            // built and pushed.
            List<UTmpOrderdishQuModel> results = _takeOutService.CancelOrderbackQuery(BillnoOld, NoChangeOrder, OrderType, Operdate);
            if (results != null)
            {
                foreach (UTmpOrderdishQuModel item in results)
                {

                    List<object> resultList = new List<object>();
                    if (item.OrderDishList != null)
                    {
                        // An empty dish list is loaded by this record's Billno, not the old bill
                        // number. The loaded list stays on the item returned to the caller.
                        if (item.OrderDishList.Count == 0)
                            item.OrderDishList = _dishService.GetOrderDishByBillNo(item.Billno);
                        foreach (OrderDishModel dish in item.OrderDishList)
                        {
                            string tempMemo = string.Empty;
                            dish.Memo.ToList().ForEach(s => { tempMemo += s.VchPrintMemo + "(" + s.NumNum + ")  ￥" + s.NumPriceAdd + "、"; });
                            if (!string.IsNullOrEmpty(tempMemo))
                                tempMemo = tempMemo.Substring(0, tempMemo.Length - 1);
                            // iQty is the quantity still kept after returns. For example, 3
                            // ordered minus 1 returned sends 2.
                            resultList.Add(new
                            {
                                iSuitNo = dish.ChSuitno,
                                iDish_Code = dish.ChDishno.Trim(),
                                iDish_Name = dish.ChDishName,
                                iDish_Spec = dish.VchSpec,
                                iDish_Memo = dish.Memo,
                                iQty = dish.NumNum - dish.NumBack, //下单数
                                iUPrice = dish.NumPrice,//原价
                                tstr = tempMemo, //口味
                                ifPresent = dish.IfPresent
                            });
                        }
                    }

                    // The source text is derived from the bill number here, whereas
                    // UTogoQuery_After derives it from ChOrigin. The pickup number uses only
                    // Getfoodno, with no DaySeq fallback.
                    TakeOutListResult result = new TakeOutListResult()
                    {
                        flag = 3,//0新单 全单退 1退单 2反结账 3取消24小时未确认
                        cBillno = item.Billno,
                        iContact = item.Contact,
                        iTel = item.Mobile,
                        iOperDate = item.Operdate.ToString(),
                        iAmt = item.NumAmount,
                        iSource = GetTakeOutSourceText(item.Billno),
                        details = resultList,
                        iAddress = item.Address,
                        iMemo = item.Note,
                        Diningtime = item.Diningtime.HasValue && !(item.Diningtime.ToString().Equals("1900/1/1 0:00:00") || item.Diningtime.ToString().Equals("1900-01-01 0:00:00")) ? item.Diningtime.ToString() : "尽快送达",
                        iGetfoodno = string.IsNullOrEmpty(item.Getfoodno) ? "" : item.Getfoodno,

                    };

                    //Async将外卖订单数据发送到webSocketServer
                    HelpServicesClient client = new HelpServicesClient();
                    client.PushOnlineOrderToWebSocketAsync(Newtonsoft.Json.JsonConvert.SerializeObject(result));
                }
            }
            // The same list is returned, including any dish lists loaded above.
            return results;
        }
        #endregion
    }
}
