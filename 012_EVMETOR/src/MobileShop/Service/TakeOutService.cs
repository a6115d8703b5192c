/*
 * Serves the take-out order screens by forwarding each request to one WebTakeOutProxy and
 * reshaping what comes back. Every public method except GetMemo runs inside the base class's
 * ExecuteCommand. There it calls one proxy method and throws WebNormalException with the proxy's
 * ErrMessage when that message is non-empty; the three cancel calls let a message containing "成功"
 * pass. List queries pick a status string for the proxy and an order_type code, then pass the
 * orders to ConvertSaleOrderData. That method calls ConvertSaleItemData for each order's dishes,
 * which calls GetMemo for each dish row, and GetArriveNote fills each order's remark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.MobileShop.ClientMiddleware.BusinessCommon;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using EVMETOR.MobileShop.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using JalviNo.MobileShop;
using JalviNo.MobileShop.Context;

namespace MobileShop.Service
{
    /// <summary>
    /// 外送服务
    /// </summary>
    [ProductFlag(ProductCodes.MobileShop)]
    public class TakeOutService : BaseMobileShopService, ITakeOutService
    {
        /// <summary>
        /// Created once with the service instance and used by every method of it.
        /// </summary>
        WebTakeOutProxy m_takeOutProxy = new WebTakeOutProxy();

        #region ITakeOutService 成员
        #region 外送接口

        /// <summary>
        /// Lists orders not yet received: the proxy is asked for status "unReceive" with
        /// OrderPayState.Normal, and the orders are tagged order_type "0", except send orders,
        /// which ConvertSaleOrderData tags "2".
        /// </summary>
        public APIResult NewTakeOutOrder(string uuid)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.NewTakeOutOrder(OrderPayState.Normal, "unReceive", "");
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return this.ConvertSaleOrderData(result.Data, "0");
            });
        }

        /// <summary>
        /// Cancels an order still in "unReceive"; the same proxy call with "confirmed" and
        /// "selfTake" serves WaitSendCancelOrder and ZqCancelOrder.
        /// </summary>
        public APIResult CancelTakeOurOrder(string uuid, string billno, string orderNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.CancelTakeOurOrder(billno, "unReceive");
                // A non-empty ErrMessage that contains "成功" (success) counts as success, as does
                // an empty one; only other messages raise WebNormalException.
                if (!string.IsNullOrEmpty(result.ErrMessage) && !result.ErrMessage.Contains("成功"))
                    throw new WebNormalException(result.ErrMessage);

                return true;
            });
        }

        /// <summary>
        /// Approves an order by billno against status "unReceive"; on success the caller gets the
        /// fixed text "审核成功!", not anything from the proxy.
        /// </summary>
        public APIResult CheckTakeOurOrder(string uuid, string billno, string orderNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.CheckTakeOurOrder(billno, "unReceive");
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return "审核成功!";
            });
        }

        /// <summary>
        /// states selects the history view: "3" keeps only returned or cancelled finished orders,
        /// "2" yields an empty list, and any other value, null included, asks AllTakeOutOrder for
        /// every finished order without filtering.
        /// </summary>
        public APIResult GetOtherOrderData(string uuid, string states)
        {
            return ExecuteCommand(() =>
            {
                // For "2" the proxy is still called and its ErrMessage still checked before the
                // list is discarded, so a proxy failure surfaces as an exception even though the
                // answer would be empty.
                if(states == "3" || states == "2")
                {
                     var result = m_takeOutProxy.NewTakeOutOrder(OrderPayState.Normal, "finished", "");
                     if (!string.IsNullOrEmpty(result.ErrMessage))
                         throw new WebNormalException(result.ErrMessage);

                     switch(states)
                     {
                         // The filter replaces Data in place after the error message is checked.
                         case "3" :  result.Data = result.Data.Where((d) => { return d.State == OrderState.Returned || d.State == OrderState.Cancel; } ).ToList(); break;
                         case "5" :  result.Data = result.Data.Where((d) => { return d.State == OrderState.Reject || d.State == OrderState.RejectCancel; } ).ToList(); break;
                         // An empty list rather than null, so ConvertSaleOrderData returns an
                         // empty collection; it returns null only for a null list.
                         case "2" :  result.Data = new List<SaleOrderData>(); break;
                     }

                     // Every history order is tagged "N" unless it is a send order, which becomes
                     // "2".
                     return this.ConvertSaleOrderData(result.Data, "N");
                }
                else
                {
                    var result = m_takeOutProxy.AllTakeOutOrder(OrderPayState.Normal, "finished", "");
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                        throw new WebNormalException(result.ErrMessage);

                    return this.ConvertSaleOrderData(result.Data, "N");
                }
            });
        }

        /// <summary>
        /// Self-pickup orders: status "selfTake", tagged "2"; send orders are also tagged "2", so
        /// the tag alone does not separate the two in this list.
        /// </summary>
        public APIResult GetTakeMealOrderData(string uuid)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.NewTakeOutOrder(OrderPayState.Normal, "selfTake", "");
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return this.ConvertSaleOrderData(result.Data, "2");
            });
        }

        /// <summary>
        /// Refund requests are the only query made with OrderPayState.HalfNoDiscountPay; status
        /// "refund", tagged "3".
        /// </summary>
        public APIResult GetWaitReturnOrderData(string uuid)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.NewTakeOutOrder(OrderPayState.HalfNoDiscountPay, "refund", "");
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return this.ConvertSaleOrderData(result.Data, "3");
            });
        }

        /// <summary>
        /// Confirmed orders awaiting dispatch: status "confirmed", tagged "1".
        /// </summary>
        public APIResult GetWaitSendOrderData(string uuid)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.NewTakeOutOrder(OrderPayState.Normal, "confirmed", "");
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return this.ConvertSaleOrderData(result.Data, "1");
            });
        }

        /// <summary>
        /// Hands billno and the takeFood value to the proxy and returns true once ErrMessage is
        /// empty.
        /// </summary>
        public APIResult NewSelfPickMeal(string uuid, string billno, string orderNo, string takeFood, string operId)
        {
            return ExecuteCommand<object>(() =>
            {
                var result = m_takeOutProxy.NewSelfPickMeal(billno, takeFood);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return true;
            });
        }

        public APIResult OutsideToSend(string uuid, string billno, string orderNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.OutsideToSend(billno);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return true;
            });
        }

        public APIResult PickMealNoVerify(string uuid, string billno, string orderNo, string takeFood, string operId)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.PickMealNoVerify(billno);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return true;
            });
        }

        /// <summary>
        /// Agreeing to and rejecting a pending return each forward billno alone to their own proxy
        /// call and return true once ErrMessage is empty.
        /// </summary>
        public APIResult WaitReturnAgreeOperation(string uuid, string billno, string orderNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.WaitReturnAgreeOperation(billno);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return true;
            });
        }

        public APIResult WaitReturnRejectOperation(string uuid, string billno, string orderNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.WaitReturnRejectOperation(billno);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return true;
            });
        }

        /// <summary>
        /// Cancels a confirmed order; like the other two cancels it accepts an ErrMessage
        /// containing "成功".
        /// </summary>
        public APIResult WaitSendCancelOrder(string uuid, string billno, string orderNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.CancelTakeOurOrder(billno, "confirmed");
                if (!string.IsNullOrEmpty(result.ErrMessage) && !result.ErrMessage.Contains("成功"))
                    throw new WebNormalException(result.ErrMessage);

                return true;
            });
        }

        public APIResult WaitSendPrint(string uuid, string billno, string orderNo, string operId)
        {
            return ExecuteCommand<object>(() =>
            {
                // The print flag is read from
                // MobileShopApplictionContext.Current.MobileConfig.DownloadSetting at each call,
                // so a changed setting applies to the next print; a null anywhere in that chain
                // throws NullReferenceException before the proxy is reached.
                var result = m_takeOutProxy.WaitSendPrint(billno, MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                // The lambda builds its own APIResult with State true and the proxy's Data, and
                // returns it as the object handed to ExecuteCommand<object>.
                return new APIResult()
                {
                    State = true,
                    Data = result.Data
                };
            });
        }

        /// <summary>
        /// Cancels a self-pickup order, status "selfTake", with the same "成功" tolerance.
        /// </summary>
        public APIResult ZqCancelOrder(string uuid, string billno, string orderNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                var result = m_takeOutProxy.CancelTakeOurOrder(billno, "selfTake");
                if (!string.IsNullOrEmpty(result.ErrMessage) && !result.ErrMessage.Contains("成功"))
                    throw new WebNormalException(result.ErrMessage);

                return true;
            });
        }

        /// <summary>
        /// Maps proxy orders to anonymous objects; orderType tags the whole list but is overridden
        /// to "2" for any order whose OrderDeliverType is SendOrder, so a send order in the
        /// "confirmed" list comes out as "2", not "1". A null list yields null, and renaming any
        /// property changes the shape the caller receives.
        /// </summary>
        object ConvertSaleOrderData(List<SaleOrderData> orderList, string orderType)
        {
            if (orderList == null)
                return null;

            // Contact name, telephone and address fall back to an empty string when CustomerInfo
            // is null; dishes is null when ItemList is null.
            return orderList.Select(order => new {
                    order_type = order.OrderDeliverType == OrderDeliverType.SendOrder ? "2" : orderType,//处理为外送类型,
                    order_no = order.OrderNo,
                    contacts = order.CustomerInfo != null ? order.CustomerInfo.CustomerName : string.Empty,
                    tele = order.CustomerInfo != null ? order.CustomerInfo.Telephone : string.Empty,
                    tr_time = order.BillDate,
                    order_amount = order.PayAmount,
                    customer_source = SaleOrderTool.GetFromTypeText(order.FromType),
                    dishes = this.ConvertSaleItemData(order.ItemList),
                    address = order.CustomerInfo != null ? order.CustomerInfo.ArriveAddress : string.Empty,
                    order_remark = order.Memo,
                    remark = this.GetArriveNote(order),
                    MemberNO=order.MbFoodNo
                }).ToList<object>();
        }

        /// <summary>
        /// Flattens an order's items into one list where each item is directly followed by its
        /// package children, so item A with children B and C, then item D, come out as A, B, C, D.
        /// A null list yields null.
        /// </summary>
        object ConvertSaleItemData(List<SaleItemData> itemList)
        {
            if (itemList == null)
                return null;

            List<object> _dish = new List<object>();
            itemList.ForEach((x) =>
            {
                // food_amount adds the sale amount and three attached amounts: SaleRealAmount 20,
                // AttachAmount 2, ChildAttachAmount 1 and ChildddPriceAmount 0 give 23.
                // discount_flag is "Y" exactly when DiscountType is Not_Discount, and top-level
                // rows have an empty parent_cat_id.
                _dish.Add(new
                {
                    parent_cat_id = string.Empty,
                    menu_id = x.ItemCode,                              //品项ID
                    food_name = x.ItemName,                            //菜品名称
                    spec_name = x.SpecName,                            //规格名称
                    food_remark = x.Memo,
                    food_quantity = x.SaleQuantity,                    //购买数量
                    food_amount = x.SaleRealAmount + 
                                    x.AttachAmount + 
                                    x.ChildAttachAmount + 
                                    x.ChildddPriceAmount,                    //金额
                    food_memo = GetMemo(x),                           //更多属性
                    discount_flag = x.DiscountType == DiscountType.Not_Discount ? "Y" : "N"  //打折标志
                });

                //接待套餐子菜
                if (x.ChildItems != null && x.ChildItems.Count > 0)
                {
                    x.ChildItems.ForEach((y) =>
                    {
                        // A child row links to its parent through parent_cat_id, gets a "[套]" name
                        // prefix, carries an integer amount of 0 and takes its discount_flag from
                        // the parent's DiscountType.
                        _dish.Add(new
                        {
                            parent_cat_id = x.ItemCode,
                            menu_id = y.ItemCode,                              //品项ID
                            food_name = "[套]" + y.ItemName,                            //菜品名称
                            spec_name = y.SpecName,                            //规格名称
                            food_remark = y.Memo,
                            food_quantity = y.SaleQuantity,                    //购买数量
                            food_amount = 0,                    //金额
                            food_memo = GetMemo(y),                           //更多属性
                            discount_flag = x.DiscountType == DiscountType.Not_Discount ? "Y" : "N"  //打折标志
                        });
                    });
                }
            });

            return _dish;
        }

        /// <summary>
        /// 备注拼接菜品属性和备注
        /// </summary>
        public string GetMemo(SaleItemData _data)
        {
            string attPlu = "";

            // AttachPropertyItemList must not be null, since the foreach would throw on it;
            // GetMemo runs for every item and every child row.
            foreach (var a in _data.AttachPropertyItemList)
            {
                string price = "";
                if (a.Price > decimal.Zero)
                {
                    // Arguments are given as name, price, symbol but the pattern reads {0}{2}{1},
                    // so a property "Egg" priced 2.5 becomes "(Egg￥2.5) "; the price uses the
                    // current culture's default decimal text.
                    price = string.Format("({0}{2}{1}) ", a.PropertyItemName, a.Price, "￥");
                }
                else
                {
                    price = string.Format("({0}) ", a.PropertyItemName);
                }
                // Each entry gets a leading comma, so "Spicy" at price 0 followed by "Egg" at 2.5
                // builds ",(Spicy) ,(Egg￥2.5) ".
                attPlu += "," + price;
            }

            if (attPlu != "")
            {
                // Removing the first character drops only the leading comma, giving "(Spicy)
                // ,(Egg￥2.5) " with its trailing space kept; with no properties the result stays
                // an empty string.
                attPlu = attPlu.Substring(1);
            }

            return attPlu;
        }

        string GetArriveNote(SaleOrderData order)
        {
            // Default remark: "尽快送达" for send orders, "现在下单" for every other order.
            string arriveNote = order.OrderDeliverType == OrderDeliverType.SendOrder ? "尽快送达" : "现在下单";
            // The customer's ArriveNote is used unless CustomerInfo is null, the note is null or
            // whitespace, or it starts with "1900"; in those cases the default is returned.
            if(order.CustomerInfo == null || string.IsNullOrWhiteSpace(order.CustomerInfo.ArriveNote) || order.CustomerInfo.ArriveNote.StartsWith("1900"))
                return arriveNote;

            return order.CustomerInfo.ArriveNote;
        }
        #endregion
        #endregion
    }
}
