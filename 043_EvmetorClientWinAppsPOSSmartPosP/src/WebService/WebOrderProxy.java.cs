/*
 * Serves a mobile ordering front end from the POS's local order data. It reprints a total receipt
 * with returned quantities removed, lists an order's dishes for partial returns, and pages orders
 * by date after checking the operator's query-bill grant. It also marks an order as a return in
 * memory and cancels a mobile order through MobileProxy, choosing an online refund channel or
 * cash. The query methods start from SysEnvironment.LoginData's tenant. Errors come back in
 * SQLResult.ErrMessage and are not thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using System.Net.Http;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;
using System.Data;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System.Xml.Serialization;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Npgsql;
using SupportedPayment = MellaFen.AuthorizePay.SupportedPayment;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 外网订单相关业务
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 获取打印总单的列表
        /// </summary>
        /// <param name="billNo">单据号</param>
        /// <param name="operId">操作员Id</param>
        /// <returns></returns>
        public SQLResult<Object> ReTotalPrintBill(string billNo, string tableNo, string operId, bool isOfflinePrintTotal)
        {
            // The catch only rethrows, so any exception from the lookups or the printing reaches
            // the caller unchanged.
            try
            {
                List<SaleItemData> _printData;
                SaleOrderData _order;

                //删改单退菜时，在本机查询订单信息，是为了避免已经结账的订单也能复位的问题
                SQLResult<object> result = new SQLResult<object>();
               
                // All four attach flags are set so the order comes back with its desks, items,
                // member info and pay items, which the receipt template may read.
                SaleOrderQuery query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.OrderNo = billNo;
                query.IsAttachDesks = "1";
                query.IsAttachItems = "1";
                query.IsAttachMemberInfo = "1";
                query.IsAttachPayItems = "1";
                SQLResult<List<SaleOrderData>> billResult = m_saleorderproxy.Select(query);
                if (billResult.Data == null || billResult.Data.Count == 0)
                {
                    result.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", billNo);
                    return result;
                }

                // Only the first match is used when several orders share the number.
                _order = billResult.Data.FirstOrDefault();

                if (_order.ItemList.Count == 0)
                {
                    result.ErrMessage = "请先下单品项";
                    return result;
                }
                //先退后余退处理(打印剩余数量为退单数量的单，剩余数量为0的单不打印)
                _printData = new List<SaleItemData>();
                _order.ItemList.ForEach(f =>
                {
                    // Lines that are fully returned are dropped. For example, SaleQuantity 3 and
                    // ReturnQuantity 1 keeps the line with SaleQuantity 2, while 2 and 2 drops it.
                    if (f.SaleQuantity - f.ReturnQuantity > 0)
                    {
                        SaleItemData item = f;
                        // Only quantities above 1 have the returned amount taken off; a quantity
                        // of 1 or less is printed as sold.
                        if (f.SaleQuantity > 1)
                        {
                            item.SaleQuantity = f.SaleQuantity - f.ReturnQuantity;
                        }
                        else
                        {
                            item.SaleQuantity = f.SaleQuantity;
                        }
                        // The added item is the same object that is in _order.ItemList, so the
                        // quantity set above also applies to the order that is sent to the
                        // printer.
                        _printData.Add(item);
                    }
                });
                if (_printData.Count == 0)
                {
                    result.ErrMessage = "品项已全部退完，无法打印";
                    return result;
                }
                // The order total is rebuilt from the printed lines alone. A line with no
                // SaleAmount, or one without a line discount, counts SalePrice × SaleQuantity. A
                // line-discounted line counts its SaleAmount instead. Both kinds add AttachAmount,
                // ChildAttachAmount and ChildddPriceAmount. Example: price 10, quantity 2, attach
                // 1, no child amounts gives 21.
                _order.SaleAmount = _printData.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != DiscountType.LineDiscount)).Sum(f => (f.SalePrice * f.SaleQuantity) + f.AttachAmount + f.ChildAttachAmount + + f.ChildddPriceAmount)
                    + _printData.Where(f => f.SaleAmount != 0 && f.DiscountType == LocalMode.BizCom.DiscountType.LineDiscount).Sum(f => f.SaleAmount + f.AttachAmount + f.ChildAttachAmount + +f.ChildddPriceAmount);

                ArrayList ary = new ArrayList();
                PrintTemplate print = new PrintTemplate();
                // In the offline path printing runs on a background task and the method returns at
                // once with an empty list. A print failure there is only logged.
                if (isOfflinePrintTotal)
                {
                    //重打印，主线程会卡，用Task线程打印
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        SQLResult<string> totalTask = m_printtemplate.PrintTotalReceipt(_order, _printData, false, false, false, 1, OrderFromType.MobileShop, "重打印总单");
                        if (!string.IsNullOrWhiteSpace(totalTask.ErrMessage))
                        {
                            GLog.Instance.WriteLog("移动pos重打印总单失败" + totalTask.ErrMessage, GLogEnum.Message);
                        }
                    });
                   
                }
                else
                {
                    // In the online path the receipt is only laid out, and its labels are returned
                    // as text for the caller to print.
                    SQLResult<List<PrintOutContentLable>> _totalInfo = print.MobileShopTotalReceipt(_order, _printData, false, false, false, 1, "重打印总单");

                    if (_totalInfo.Data != null && _totalInfo.Data.Count > 0)
                    {
                        string tmp = string.Empty;
                        for (int i = 0; i < _totalInfo.Data.Count; i++)
                        {
                            PrintOutContentLable p = _totalInfo.Data[i];
                            // The first label is returned as a two-element array with the marker
                            // "wh" and its text. Each later label is added to tmp until a label
                            // flagged IsOneLine closes the line.
                            if (i < 1)
                            {
                                ary.Add(new string[] { "wh", p.Text });
                            }
                            else
                            {
                                if (p.IsOneLine)
                                {
                                    if (!string.IsNullOrWhiteSpace(tmp))
                                    {
                                        tmp += p.Text;
                                    }
                                    else
                                    {
                                        tmp = p.Text;
                                    }
                                    // Example: labels A, B, C(one-line), D(one-line) give ["wh",
                                    // A], "BC", "D". Text after the last one-line label is left in
                                    // tmp and never returned.
                                    ary.Add(tmp);
                                    tmp = string.Empty;
                                }
                                else
                                {
                                    tmp += p.Text;
                                }
                            }

                        }
                    }
                }
                
                // result.Data is an ArrayList with no ErrMessage, so callers can tell success from
                // failure by the error text.
                result.Data = ary;
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 点击订单列表的查看订单按钮之后获取订单列表
        /// operId 操作员Id
        /// </summary>
        /// <returns></returns>
        public SQLResult<Object> GetBusinessSheetDishList(string payNo, string operId)
        {
            SQLResult<Object> result = new SQLResult<Object>();

            // A blank operId skips the permission check; otherwise the operator's PosGrant must
            // allow QueryBill.
            if (!string.IsNullOrWhiteSpace(operId))
            {
                var operatorData = GetMobileUser(operId);
                GrantData grant = new GrantData()
                {
                    Grant = operatorData.PosGrant
                };

                if (!grant.QueryBill)
                {
                    result.ErrMessage = "该账户暂无查订单权限";
                    return result;
                }
            }
            
            // The same bill is read twice: as an offline record, used only for its flavour text,
            // and by number for the items listed.
            OfflineOrderQuery query = new OfflineOrderQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BillNo = payNo;
            query.Status = -1;
            SQLResult<SaleOrderData> saleResult_ordered = null;
            saleResult_ordered = m_orderProxy.SelectOfflineById(query);
            SQLResult<SaleOrderData> saleResult = m_orderProxy.SelectByNo(payNo);
            // Only a failed lookup by number aborts; a failed offline lookup simply leaves the
            // flavour text to come from the sale item.
            if (!string.IsNullOrWhiteSpace(saleResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("GetBusinessSheetDishList->1:[{0}]", saleResult.ErrMessage), GLogEnum.NetData);
                result.ErrMessage = saleResult.ErrMessage ?? "";
                return result;
            }

            // When no item has SaleQuantity above ReturnQuantity, the order is treated as fully
            // returned and rejected.
            if (saleResult.Data != null && !saleResult.Data.ItemList.Any(x => x.SaleQuantity > x.ReturnQuantity))
            {
                result.ErrMessage = "退单单据不能退！";
                return result;
            }
            if (saleResult.Data != null)
            {
                List<object> business = new List<object>();



                // Every item is listed, including fully returned ones. OptionType is "0" when some
                // quantity remains and "1" when none does, and this is the only field that differs
                // between the two branches.
                foreach (var item in saleResult.Data.ItemList)
                {

                    // The offline item is matched on both ItemId and RowNo, so the same dish on
                    // two rows keeps its own flavour text.
                    SaleItemData itemInOrder = saleResult_ordered.Data == null ? null : saleResult_ordered.Data.ItemList.Where(x => x.ItemId == item.ItemId && x.RowNo == item.RowNo).FirstOrDefault();
                    if (item.SaleQuantity - item.ReturnQuantity > 0)
                    {
                        // Quantity is the remaining amount formatted with "#0.00", e.g. 2.5
                        // becomes "2.50". KitchenAttach comes from the offline item's
                        // AttachTastConItems when one matches, or else from ItemFlavorName, and is
                        // blanked when it contains "Premium".
                        business.Add(new
                        {
                            Rowno = item.RowNo,
                            BranchID = SysEnvironment.LoginData.OperatorData.BranchId,

                            KitchenName = item.SpecName,
                            ItemId = item.ItemId,
                            KitcheSCaption = string.IsNullOrWhiteSpace(item.DiscountReasonText) ? item.ItemName : "(" + item.DiscountReasonText + ")" + item.ItemName,
                            Quantity = (item.SaleQuantity - item.ReturnQuantity).ToString("#0.00"),
                            KitchenAttach = itemInOrder == null ? (string.IsNullOrEmpty(item.ItemFlavorName) == false && item.ItemFlavorName.Contains("Premium") ? "" : item.ItemFlavorName) : (string.IsNullOrEmpty(itemInOrder.AttachTastConItems) == false && itemInOrder.AttachTastConItems.Contains("Premium") ? "" : itemInOrder.AttachTastConItems),
                            PrepareInformation = string.IsNullOrWhiteSpace(item.SpecNewName) ? (item.ItemName ?? "") : item.ItemName + "(" + item.SpecNewName + ")",
                            SpecInformation = string.IsNullOrWhiteSpace(item.SpecNewName) ? string.Format("{0}", item.ItemId) : string.Format("{0}({1})", item.ItemId, item.SpecNewName),
                            OrderNo = saleResult.Data.OrderNo,
                            IsPayOrders = false,
                            OptionType = "0",
                            HexId = item.HexId
                        });
                    }
                    else
                    {
                        // The row for a fully returned item has Quantity "0.00" or lower, since
                        // this branch covers a remaining quantity of zero or less.
                        business.Add(new
                        {
                            Rowno = item.RowNo,
                            BranchID = SysEnvironment.LoginData.OperatorData.BranchId,
                            
                            KitchenName = item.SpecName,
                            ItemId = item.ItemId,
                            KitcheSCaption = string.IsNullOrWhiteSpace(item.DiscountReasonText) ? item.ItemName : "(" + item.DiscountReasonText + ")" + item.ItemName,

                            Quantity = (item.SaleQuantity - item.ReturnQuantity).ToString("#0.00"),
                            KitchenAttach = itemInOrder == null ? (string.IsNullOrEmpty(item.ItemFlavorName) == false && item.ItemFlavorName.Contains("Premium") ? "" : item.ItemFlavorName) : (string.IsNullOrEmpty(itemInOrder.AttachTastConItems) == false && itemInOrder.AttachTastConItems.Contains("Premium") ? "" : itemInOrder.AttachTastConItems),
                            PrepareInformation = string.IsNullOrWhiteSpace(item.SpecNewName) ? (item.ItemName ?? "") : item.ItemName + "(" + item.SpecNewName + ")",
                            SpecInformation = string.IsNullOrWhiteSpace(item.SpecNewName) ? string.Format("{0}", item.ItemId) : string.Format("{0}({1})", item.ItemId, item.SpecNewName),
                            OrderNo = saleResult.Data.OrderNo,
                            IsPayOrders = false,
                            OptionType = "1",
                            HexId = item.HexId
                        });
                    }

                }

                result.Data = business;
            }
            else
            {
                // Reached when the lookup by number succeeds but returns no order.
                result.ErrMessage = "查询单据为空或前台还未上传单据";
            }
            // The whole reply, including any error, is serialized into the log under the bill
            // number.
            GLog.Instance.WriteLog("查询部分退单单据返回" + payNo + "：" + JsonConvert.SerializeObject(result), GLogEnum.NetData);
            return result;
        }

        /// <summary>
        /// 根据日期获取订单列表
        /// </summary>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        /// <param name="filter"></param>
        /// <param name="uuid"></param>
        /// <param name="operId">操作员Id</param>
        /// <returns></returns>
        public SQLResult<Object> GetBusinessList(DateTime dtBegin, DateTime dtEnd, string filter, string uuid, string operId, int _pageIndex = 0)
        {
            SQLResult<Object> result = new SQLResult<Object>();
            // Unlike GetBusinessSheetDishList, the grant check here always runs, so operId must
            // name a mobile user.
            var operatorData = GetMobileUser(operId);
                GrantData grant = new GrantData()
                {
                    Grant = operatorData.PosGrant
                };

                if (!grant.QueryBill)
                {
                    result.ErrMessage = "该账户暂无查订单权限";
                    return result;
                }

            #region Local
            //查询离线订单结算信息表中的数据
            OfflineOrderQuery query = new OfflineOrderQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            // Only the date part of each bound is sent, so the time of day in dtBegin and dtEnd is
            // ignored.
            query.FromDate = dtBegin.ToString("yyyy-MM-dd"); //开始日期
            query.ToDate = dtEnd.ToString("yyyy-MM-dd"); //结束日期
            query.SearchText = filter;
            query.Status = -1;
            query.IsAscOrderBy = "0";


            // With a page size this large, one call normally returns the whole date range;
            // _pageIndex selects the page.
            int pageSize = 9999;
           
            var offlineSaleResult = m_orderProxy.SelectPageOffline(query, _pageIndex, pageSize, true);
            if (!string.IsNullOrEmpty(offlineSaleResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("OrderList->1:[{0}]", offlineSaleResult.ErrMessage), GLogEnum.NetData);
                result.ErrMessage = offlineSaleResult.ErrMessage ?? "";
                return result;
            }
            // total is the number of rows on the returned page.
            var resultcount = offlineSaleResult.Data.Count();
            // When nothing matches, the result has neither Data nor ErrMessage.
            if (resultcount > 0)
            {
                List<object> business = new List<object>();
                foreach (SaleOrderData order in offlineSaleResult.Data)
                {
                    string withCashPay = "0";
                    // iscasonlypay is "1" only when the order has exactly one payment and its pay
                    // mode code is "CAS"; a mixed cash and card order gives "0".
                    if (order.PayList.Count == 1)
                    {
                        if (order.PayList.Any(f => f.PayMode.PayModeCode.Equals("CAS")))
                        {
                            withCashPay = "1";
                        }
                    }
                    // daycode falls back to TakeNo when the order has no card number. ordertype is
                    // "T" for return sales and "S" for all other types.
                    business.Add(new
                    {
                        id = order.OrderNo,
                        orderno = order.OrderNo,
                        daycode = string.IsNullOrWhiteSpace(order.CardNo) ? order.TakeNo : order.CardNo,
                        price = order.OriginalAmount.ToString("0.00"),
                        saleamt = order.SaleAmount.ToString("0.00"),
                        createTime = order.BillDate,
                        postinName = "1",
                        iscasonlypay = withCashPay,
                        ordertype = order.SaleType == OrderType.ReturnSale ? "T" : "S"
                    });
                }
                // The reply has the shape { total, rows }.
                result.Data = new
                {
                    total = resultcount,
                    rows = business
                };
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 根据订单号获取订单信息
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> GetOrderByNo(string orderNo)
        {
            // Looks the order up in the offline order records and returns the proxy's result as it
            // is, errors included.
            OfflineOrderQuery query = new OfflineOrderQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BillNo = orderNo;
            query.Status = -1;
            var task = m_saleorderproxy.SelectOfflineById(query);
            return task;
        }

        /// <summary>
        /// 填充退单数据
        /// </summary>
        /// <param name="saleOrder"></param>
        public void GetRefundData(SaleOrderData saleOrder)
        {
            // Changes the given order in place and returns nothing. Callers see the return type,
            // the current local time as the bill date, and an unpaid state, so the order can be
            // consumed again.
            saleOrder.SaleType = OrderType.ReturnSale;
            saleOrder.BillDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            saleOrder.PayState = LocalMode.BizCom.OrderPayState.UnPayment; //退单要可以继续消费

            // The total is rebuilt as in ReTotalPrintBill but uses only AttachAmount.
            // ChildAttachAmount and ChildddPriceAmount are left out, so the two totals can differ
            // for items with child amounts.
            saleOrder.SaleAmount = saleOrder.ItemList.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != DiscountType.LineDiscount)).Sum(f =>  (f.SalePrice * f.SaleQuantity) + f.AttachAmount)
                               + saleOrder.ItemList.Where(f => f.SaleAmount != 0 && f.DiscountType == LocalMode.BizCom.DiscountType.LineDiscount).Sum(f =>  f.SaleAmount + f.AttachAmount);
        }

       
        /// <summary>
        /// 线上单据退单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>

        SQLResult<Object> ReturnSaleOrderOfMB(SaleOrderData _order, ref bool _hasreturn, ref bool _returnPayByRmb)
        {
            SQLResult<object> result = new SQLResult<object>();
            MobileProxy order_proxy = new MobileProxy();

            //获取已经更新完数据的订单----重新获取，防止查出来的状态和订单状态不一致造成退款失败
            SQLResult<SaleOrderData> proResult = new BillDataService().SelectByNo(_order.OrderNo);
            if (!string.IsNullOrEmpty(proResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("手机订单[{0}]PayStatus[{1}]退款:获取最新的订单失败，{2}。", _order.OrderNo, _order.PayState.ToString(), proResult.ErrMessage), GLogEnum.NetData);
                result.ErrMessage = "获取线上订单数据失败";
                return result;
            }
            // The reloaded order is turned into the JSON shape that UpdateOrderStatus sends; its
            // PayStatus field picks the refund path.
            JObject _jorder = order_proxy.DeConvertSaleOrderData(proResult.Data);

            // When PayStatus is 1, the refund goes through the payment channel of the first pay
            // line. Otherwise the order is marked returned as cash.
            if ((int)_jorder["PayStatus"] == 1)
            {
                string _paycode = "SXP_WX";//离线订单默认微信退款
                if (_order.PayList != null && _order.PayList.Count > 0)
                {
                    _paycode = _order.PayList[0].PayMode.PayModeCode.ToUpper();
                }
                else
                {
                    GLog.Instance.WriteLog(string.Format("手机订单[{0}]线上退款出错:获取不到支付流水。", _order.OrderNo), GLogEnum.ShowLog);
                }
                // "ZFB" maps to AliPay, "SXP_WX" to GoeasyWxPay and "SXP_ALI" to GoeasyAliPay. Any
                // other code maps to WeChat, so an unknown code such as "CAS" is still sent as a
                // WeChat refund.
                PayType payType = _paycode == "ZFB" ? PayType.AliPay :(_paycode == "SXP_WX" ? PayType.GoeasyWxPay : (_paycode == "SXP_ALI" ? PayType.GoeasyAliPay : PayType.WeChat));
                GLog.Instance.WriteLog(string.Format("手机订单[{0}]线上退款,payType[{1}]", _order.OrderNo, payType.ToString()), GLogEnum.ShowLog);
                // Both branches set the status to Returned; only the pay type differs.
                SQLResult<JObject> _presult = order_proxy.UpdateOrderStatus(_jorder, MOrderStatus.Returned, payType);
                if (!string.IsNullOrEmpty(_presult.ErrMessage))
                {
                    result.ErrMessage = "手机订单[" + _order.OrderNo + "]线上退款失败,原因[" + _presult.ErrMessage + "]";
                    return result;
                }
               
            }
            else
            {
                SQLResult<JObject> _sresult = order_proxy.UpdateOrderStatus(_jorder, MOrderStatus.Returned, PayType.Cash);
                if (!string.IsNullOrEmpty(_sresult.ErrMessage))
                {
                    result.ErrMessage = "手机订单退单提示[" + _sresult.ErrMessage + "]";
                    return result;
                }
            }
            // _hasreturn is set only when the status update succeeded. Every error path returns
            // before this line and leaves it unchanged.
            _hasreturn = true;
            return result;
        }

        /// <summary>
        /// 生成授权支付交易码，格式：终端号(2) + yyMMddHHmmss(12) + 1位随机数(1) = 15位
        /// </summary>
        /// <param name="billNo">单据号</param>
        /// <returns>授权支付交易码</returns>
        private static SQLResult<string> GenerateAuthorizePayTradeNo(string billNo)
        {
            // The same generator as the other mobile payments, so numbers made in one second on
            // this terminal do not repeat.
            return new WebBaseMobileShopProxy().GenerateAuthorizePayTradeNo();
        }

        /// <summary>
        /// 支付码转换成授权支付的支付方式枚举
        /// </summary>
        /// <param name="_paycode"></param>
        /// <returns></returns>
        public static SupportedPayment TransFromPayment(string _paycode)
        {
            // SXP is the result for any code not listed, including null, which the switch sends to
            // default. Matching is case-sensitive, so "wx" also yields SXP.
            SupportedPayment payment = SupportedPayment.SXP;
            switch (_paycode)
            {
                case "SXP":
                    payment = SupportedPayment.SXP;
                    break;
                case "WX":
                    payment = SupportedPayment.WX;
                    break;
                case "ZFB":
                    payment = SupportedPayment.ZFB;
                    break;
                case "CCB":
                    payment = SupportedPayment.CCB;
                    break;
                case "CITICIB":
                    payment = SupportedPayment.CITICIB;
                    break;
                // The short code "EF" maps to the enum member EYEF; every other listed code maps
                // to the member with the same name.
                case "EF":
                    payment = SupportedPayment.EYEF;
                    break;
                case "SXYLP":
                    payment = SupportedPayment.SXYLP;
                    break;
                default:
                    break;
            }
            return payment;
        }
    }
}
