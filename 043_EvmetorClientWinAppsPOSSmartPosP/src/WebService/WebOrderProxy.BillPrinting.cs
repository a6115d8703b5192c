/*
 * Builds the payment and bill-printing results that the web order service hands back to its
 * callers, and each result carries an error message or data. CashCheckout turns an amount into one
 * cash payment line using the pay mode cached by SystemParmProxy. PrintPreBill collects every
 * order that belongs to a table (the master/child desk group included) and merges them into one
 * "TF" pre-bill order. It prints that order or turns it into receipt lines, then marks each source
 * order as printed. ReprintBill reloads an offline order, keeps only the items not yet returned,
 * recomputes the amount, and returns receipt lines plus an invoice QR code. The private helpers
 * handle loading the master-desk orders and creating the init order.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Invoice;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using DalreVo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {

        /// <summary>
        /// Builds a single cash payment line for dCurAmt, so Face, Payamount and RealAmount all
        /// equal that amount, and it fills ErrMessage instead of throwing. Example: dCurAmt 50
        /// gives a line of 50 at the "CAS" pay mode's CurrencyRate, tagged with the logged-in
        /// operator's id.
        /// </summary>
        public SQLResult<CheckoutDetailModel> CashCheckout(decimal dCurAmt, decimal due)
        {
            var result = new SQLResult<CheckoutDetailModel>();
            try
            {
                // Cash counts as enabled only if the cached pay mode list holds an entry with code
                // exactly "CAS", and the match is case-sensitive.
                var payModeData = SystemParmProxy.payModeDataList.Where(p => p.PayModeCode.Equals("CAS")).FirstOrDefault();
                if (payModeData == null || string.IsNullOrEmpty(payModeData.ToString()))
                {
                    result.ErrMessage = "现金支付未启用!";
                    return result;
                }

                // FlowID is always 1 here, so a caller that stacks several payment lines has to
                // renumber them itself.
                CheckoutDetailModel chkd = new CheckoutDetailModel();
                chkd.DtOperdate = DateTime.Now;
                chkd.Face = dCurAmt;
                chkd.FlowID = 1;
                chkd.OperID = SysEnvironment.LoginData.OperatorData.UserId.ToString();
                chkd.PayMode = new PayModeModel() { Paymode = payModeData.PayModeName, Paymodeno = payModeData.PayModeCode, Rate = payModeData.CurrencyRate };
                chkd.Payamount = dCurAmt;
                chkd.RealAmount = dCurAmt;
                chkd.PayModeNo = payModeData.PayModeCode;
                chkd.Rate = payModeData.CurrencyRate;
                chkd.Upflag = "N";
                chkd.Kind = "U";
                result.Data = chkd;
                return result;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "付款失败:" + ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Reads one authorisation parameter, using a key made of the "AUTHPAY_" prefix, the
        /// payment code, an underscore and the parameter name. Example: paymentCode "X1" and
        /// paramsName "AppId" look up "AUTHPAY_X1_AppId". A missing key returns an empty string,
        /// while a null dictionary throws.
        /// </summary>
        public string GetParamValue(string paymentCode, string paramsName, Dictionary<string, string> communicationIdentityParams)
        {
            string key = string.Format("{0}{1}_{2}", "AUTHPAY_", paymentCode, paramsName);
            if (!communicationIdentityParams.ContainsKey(key))
            {
                return "";
            }
            return communicationIdentityParams[key];
        }

        /// <summary>
        /// Encrypts str with the embedded RSA public key (XML RSAKeyValue form) only for the first
        /// pay type case, and the type is compared in lower case so letter case doesn't matter. The
        /// second case and any unrecognised type return an empty string, and a null payType throws
        /// at ToLower.
        /// </summary>
        public string RsaEncryptStr(string payType, string str)
        {
            string authKey = "<RSAKeyValue><Modulus>jwDTGTipWmpJFo30j9taGaM5Be799yfEc7DB/t9OEAqygAgkBJPrFx7Kidpygf/djaaBgYfkQz0qd3fzTkARIaUCaMvVDpsy367lecCZKa1oWMHLIX17ac3wRYQvArgiBXsg83ycyYhcW4e8sA+9RX6Adxkl0qWosrEK4l7lbpM=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            string encryptStr = string.Empty;
            switch (payType.ToLower())
            {
                case "dalrevo":
                    encryptStr = DllChecker.RsaEncryptStr(str, authKey);
                    break;
                case "obnenex":
                    encryptStr = "";
                    break;
            }
            return encryptStr;
        }

        /// <summary>
        /// Picks the orders to bill together for a desk. A plain desk keeps its own OrderList. When
        /// the desk has a master, or its order covers more than one desk, the whole group is
        /// reloaded by master desk id, and this can return null if that query fails.
        /// </summary>
        private List<SaleOrderData> GetAccountOrdersForBind(DeskData _deskData)
        {
            List<SaleOrderData> nList = _deskData.OrderList;
            if (_deskData.MasterDesk != null || _deskData.OrderData.DeskList.Count > 1)
            {
                //正常状态下标志的是当前桌台，并发关台被锁时标志的是主台
                int nDeskId = _deskData.MasterDesk != null ? _deskData.MasterDesk.DeskId : _deskData.DeskId;
                // Example: child desk 12 whose master is desk 10 queries with 10, and a master
                // desk 10 whose order spans desks 10 and 11 also queries with 10.
                nList = SelectMasterOrders(nDeskId);
            }
            return nList;
        }

        /// <summary>
        /// Loads all orders attached to a master desk along with their items, member info and
        /// desks, oldest first. Each returned order is marked AuxState.Checked = "1". A query error
        /// gives null, and so does an exception thrown before the list is assigned.
        /// </summary>
        private List<SaleOrderData> SelectMasterOrders(int _deskId)
        {
            List<SaleOrderData> dataList = null;
            try
            {
                SaleOrderQuery query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.MasterDeskId = _deskId;
                query.IsAttachItems = "1";
                query.IsAttachMemberInfo = "1";
                query.IsAttachDesks = "1";
                query.IsAscOrderBy = "1";//按时间正序才合理
                query.IsAttchDeskOrder = "1";//要关联台位订单,从而获取正确的用以计算上照片数量（暨一单中的多台订单）
                DeskProxy deskProxy = new DeskProxy();
                SQLResult<List<SaleOrderData>> bResult = deskProxy.SelectMasterDeskOrders(query);
                // The query reports failure through ErrMessage and not through an exception, so it
                // has to be checked before Data is used.
                if (!string.IsNullOrEmpty(bResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("ActionBottomPanel->1:[{0}]", bResult.ErrMessage), GLogEnum.Error);
                    return null;
                }
                dataList = bResult.Data;
                foreach (var item in dataList)
                {
                    item.AuxState.Checked = "1";
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("ActionBottomPanel->2:[{0}]", ex.Message), GLogEnum.Error);
            }
            return dataList;
        }

        /// <summary>
        /// Asks SaleOrderProxy for a fresh order with the given prefix and returns null after
        /// logging when that fails. PrintPreBill passes a null source and "TF" to get an empty
        /// pre-bill shell.
        /// </summary>
        private SaleOrderData CreateInitOrder(SaleOrderData _order, string _pix)
        {
            SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
            SQLResult<SaleOrderData> sResult = saleOrderProxy.CreateInitOrder(_order, _pix);
            if (!string.IsNullOrEmpty(sResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("CreateInitOrder:[{0}]", sResult.ErrMessage), GLogEnum.Error);
                return null;
            }
            return sResult.Data;
        }

        #region 预结打印 TF

        /// <summary>
        /// Prints or prepares a pre-bill for a table. It finds the order by bill number, or by
        /// table when billNo is blank or the literal "undefined". It gathers the related orders,
        /// rejects any that already have payments, merges them into one "TF" order, prints it, sets
        /// every source order to OrderState.Print, and returns a dictionary with receipt lines.
        /// </summary>
        public SQLResult<object> PrintPreBill(string billNo, string tableNo, string operId, OrderFromType triggerFromType)
        {
            SQLResult<object> result = new SQLResult<object>();
            SQLResult<SaleOrderData> oResult = new SQLResult<SaleOrderData>();
            if (string.IsNullOrWhiteSpace(billNo) || billNo == "undefined")
            {
                oResult = m_saleorderproxy.SelectByTableId(tableNo, false);
            }
            else
            {
                oResult = m_saleorderproxy.SelectByOrderNo(billNo, false);
            }
            if (oResult.Data == null)
            {
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    result.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", billNo);
                }
                return result;
            }
            SaleOrderData _order = oResult.Data;
            //判断是否是主子台的一部分
            bool isMuiltDesk = false;
            // The desk is looked up by tableNo, and a table that isn't found stops the call before
            // anything is printed or changed.
            DeskData deskData = GetTableByCardNo(tableNo, "", "0").FirstOrDefault();
            if (deskData == null)
            {
                result.ErrMessage = string.Format("本地无法找到台位[{0}]的数据！", tableNo);
                return result;
            }
            // A desk counts as part of a group if it has a master or has child desks, and only
            // then can orderList hold more than the looked-up order.
            if (deskData.MasterDesk != null || deskData.IsExistChildDesk)
            {
                isMuiltDesk = true;
            }
            List<SaleOrderData> orderList = new List<SaleOrderData>();
            if (isMuiltDesk)
            {
                if (deskData.OrderList.Count > 1 || deskData.MasterDesk != null || deskData.OrderData.DeskList.Count > 1)
                {
                    orderList = GetAccountOrdersForBind(deskData);
                }
            }
            else
            {
                orderList.Add(_order);
            }

            PrintTemplate _printTemplate = new PrintTemplate();
            try
            {
                // The merged print order starts from a newly created "TF" init order, and item,
                // payment, desk, count and amount totals are added onto it below.
                SaleOrderData _printOrderData = CreateInitOrder(null, "TF");
                if (_printOrderData == null)
                {
                    GLog.Instance.WriteLog(string.Format("获取预打的初始化数据出错"), GLogEnum.Error);
                    return result;
                }
                // The first order that covers more than one desk supplies the member info for the
                // whole bill. If no such order exists, each order overwrites MemberInfo in turn
                // and the last one in the list wins.
                var lastMemberInfoOrder = orderList.Where(f => f.DeskList.Count > 1).FirstOrDefault();
                if (lastMemberInfoOrder != null)
                {
                    _printOrderData.MemberInfo = lastMemberInfoOrder?.MemberInfo;
                }
                foreach (SaleOrderData item in orderList)
                {
                    // One paid order blocks the whole pre-bill, and this check comes before any
                    // order state is changed.
                    if (item != null && item.PayList != null && item.PayList.Count > 0)
                    {
                        GLog.Instance.WriteLog(string.Format("订单[{0}]已支付,不能进行预结账单！", item.OrderNo), GLogEnum.Error);
                        result.ErrMessage = string.Format("订单[{0}]已支付,不能进行预结账单！", item.OrderNo);
                        return result;
                    }

                    if (lastMemberInfoOrder != null)
                    {
                        // Every order other than the member source gets re-brushed with the shared
                        // member and has its promotions recalculated, so the member discount
                        // applies across the merged bill. A recalculation error ends the call.
                        if (item.OrderId != lastMemberInfoOrder.OrderId)
                        {
                            Calculator cl = new Calculator();
                            cl.BrushMember(item);
                            item.MemberInfo = _printOrderData.MemberInfo;
                            SQLResult<bool> promoRes = CalculateFace.Calculate(item, "add");
                            if (!string.IsNullOrEmpty(promoRes.ErrMessage))
                            {
                                GLog.Instance.WriteLog(string.Format("重置会员优惠出错！{0}", promoRes.ErrMessage), GLogEnum.Error);
                                return result;
                            }
                        }
                    }
                    else
                    {
                        _printOrderData.MemberInfo = item.MemberInfo;
                    }

                    //订单品项 - 备注侧连、临时品项、子套餐 - 需要打印出来
                    foreach (var saleItem in item.ItemList)
                    {
                        _printOrderData.ItemList.Add(saleItem);
                    }
                    foreach (var payItem in item.PayList)
                    {
                        _printOrderData.PayList.Add(payItem);
                    }
                    // Consumer counts and sale amounts are summed. Example: orders of 4 guests/120
                    // and 2 guests/80 give 6 guests/200.
                    _printOrderData.ConsumerCount += item.ConsumerCount;
                    _printOrderData.SaleAmount += item.SaleAmount;

                    //台位信息 - 合并的情况 - 特别需要考虑订单合台和拆台情况
                    foreach (DeskData deskTables in item.DeskList)
                    {
                        // A table shared by several orders (after merging or splitting desks) is
                        // listed only once, matched by DeskId.
                        if (!_printOrderData.DeskList.Select(f => f.DeskId).Contains(deskTables.DeskId))
                        {
                            _printOrderData.DeskList.Add(deskTables);
                        }
                    }
                }

                // Order number, source type and memo come from the first order, which the
                // master-desk query returns as the oldest.
                if (orderList.Count > 0) //订单来源
                {
                    _printOrderData.OrderNo = orderList[0].OrderNo;
                    _printOrderData.FromType = orderList[0].FromType;
                    _printOrderData.Memo = orderList[0].Memo;

                    if ((deskData.MasterDesk != null || deskData.IsExistChildDesk) && !isMuiltDesk)
                    {
                        _printOrderData.CardNo = _order.CardNo;
                    }
                    else
                    {
                        // The card number becomes the comma-joined desk names. Example: desks "A1"
                        // and "A2" build ",A1,A2", and Substring(1) removes the leading comma to
                        // give "A1,A2".
                        string _cardno = string.Empty;
                        _printOrderData.DeskList.ForEach(f => _cardno += "," + f.DeskName);
                        _printOrderData.CardNo = _cardno.Substring(1);
                    }
                }

                _printOrderData.SourceIds = orderList.GetIDS<SaleOrderData>("OrderId");
                _printOrderData.SourceNos = orderList.GetIDS<SaleOrderData>("OrderNo");
                // Mobile orders, found by the "MB" prefix or by FromType, also carry the source
                // orders' UpdateTime values.
                if (_printOrderData.OrderNo.StartsWith("MB") || _printOrderData.FromType == OrderFromType.Mobile)
                {
                    _printOrderData.UpdateTime = orderList.GetIDS<SaleOrderData>("UpdateTime", false);
                }

                // Calls that don't come from the POS print the merged bill through the local
                // template. POS calls skip that step and get receipt lines back further down.
                if (triggerFromType != OrderFromType.Pos)
                {
                    SQLResult<string> bResult = _printTemplate.SaleReceipt(_printOrderData, _printOrderData.ItemList, "预结账单", false, 1, OrderFromType.Pos);
                    if (!string.IsNullOrEmpty(bResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("预结账单打印出错！{0}", bResult.ErrMessage), GLogEnum.Error);
                        result.ErrMessage = string.Format("预结账单打印出错！{0}", bResult.ErrMessage);
                        return result;
                    }
                }

                // 修改所有订单状态
                foreach (SaleOrderData item in orderList)
                {
                    item.State = OrderState.Print;
                    SQLResult<SaleOrderData> uResult = new SaleOrderProxy().UpdateState(item);
                    if (!string.IsNullOrEmpty(uResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("修改数据状态出错！{0}", uResult.ErrMessage), GLogEnum.Error);
                        result.ErrMessage = string.Format("修改数据状态出错！{0}", uResult.ErrMessage);
                        return result;
                    }
                }
                ArrayList lstData = new ArrayList();
                // For POS calls the lines are built from the looked-up order _order alone, not
                // from the merged print order.
                if (triggerFromType == OrderFromType.Pos)
                {
                    var printTemplate = new PrintTemplate();
                    SQLResult<List<PrintOutContentLable>> printSaleResult = printTemplate.MobileShopSaleReceipt(_order, _order.ItemList, false, "预结账单");
                    if (printSaleResult.Data != null && printSaleResult.Data.Count > 0)
                    {
                        string _printString = string.Empty;
                        for (int i = 0; i < printSaleResult.Data.Count; i++)
                        {
                            var _printInfo = printSaleResult.Data[i];
                            // The first label becomes a {"wh", text} pair. Each later label is
                            // appended to a pending string until a label with IsOneLine closes
                            // that line. Example: labels T, "Qty ", "2" (IsOneLine) give ["wh", T]
                            // and "Qty 2". Text after the last IsOneLine label is never added.
                            if (i < 1)
                            {
                                lstData.Add(new string[] { "wh", _printInfo.Text });
                            }
                            else
                            {
                                if (_printInfo.IsOneLine)
                                {
                                    if (!string.IsNullOrWhiteSpace(_printString))
                                    {
                                        _printString = _printString + _printInfo.Text;
                                    }
                                    else
                                    {
                                        _printString = _printInfo.Text;
                                    }
                                    lstData.Add(_printString);
                                    _printString = string.Empty;
                                }
                                else
                                {
                                    _printString = _printString + _printInfo.Text;
                                }
                            }
                        }
                    }
                }

                // The result always has these three keys. A pre-bill carries no QR code, so
                // QrCodeData is null and QrCodeMsg is empty.
                Dictionary<object, object> d = new Dictionary<object, object> {
                { "PosPrintData", lstData },
                { "QrCodeData", null },
                { "QrCodeMsg", ""},
            };

                result.Data = d;
                return result;
            }
            catch (Exception ex)
            {
                // The log keeps only the message, while the caller gets the full exception text.
                GLog.Instance.WriteLog(string.Format("预打印接口系统错误！{0}", ex.Message), GLogEnum.Error);
                result.ErrMessage = ex.ToString();
                return result;
            }
        }

        #endregion

        #region 补打小票

        /// <summary>
        /// Reprints a receipt for an offline order found by bill number and tenant. It refuses
        /// refund orders, orders with no items, and orders whose items were all returned. It
        /// recomputes the amount from what is left, then either prints in the background or returns
        /// receipt lines, and in both cases it adds the invoice QR code data.
        /// </summary>
        public SQLResult<object> ReprintBill(string billNo, bool isOfflineCheckPrint)
        {
            SQLResult<object> result = new SQLResult<object>();
            var offlineOrderQuery = new OfflineOrderQuery();
            offlineOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            offlineOrderQuery.BillNo = billNo;
            offlineOrderQuery.Status = -1;
            var orderRes = m_saleorderproxy.SelectOfflineById(offlineOrderQuery);
            if (orderRes.Data == null)
            {
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    result.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", billNo);
                }
                return result;
            }
            var _order = orderRes.Data;
            try
            {
                // A negative sum of payment amounts marks a refund order, and those are not
                // reprinted.
                if (_order.PayList.Sum(c => c.PayAmount) < 0)
                {
                    result.ErrMessage = "退单数据，无法打印";
                    return result;
                }
                List<SaleItemData> _printData = new List<SaleItemData>();
                if (_order.ItemList.Count == 0)
                {
                    result.ErrMessage = "请先下单品项";
                    return result;
                }
                // Only items with some quantity left are kept. Example: 3 sold and 1 returned
                // prints 2. A quantity of 1 or less is kept as sold, because an item with any
                // return there fails the remaining-quantity check anyway.
                _order.ItemList.ForEach(f =>
                {
                    //剩余数量大于0
                    if (f.SaleQuantity - f.ReturnQuantity > 0)
                    {
                        var _data = f;
                        //已退数量不为空,赋值已点数量
                        if (f.SaleQuantity > 1)
                        {
                            _data.SaleQuantity = f.SaleQuantity - f.ReturnQuantity;
                        }
                        else
                        {
                            _data.SaleQuantity = f.SaleQuantity;
                        }
                        _printData.Add(_data);
                    }
                });
                if (_printData.Count == 0)
                {
                    result.ErrMessage = "品项已全部退完，无法打印";
                    return result;
                }
                // Items with a zero amount or any discount type are priced as SalePrice ×
                // quantity, while undiscounted items with an amount keep their SaleAmount, and
                // both add the attach amounts. Example: price 10, quantity 2, attach 1 gives 21
                // when discounted, but 18 + 1 = 19 for an undiscounted item with SaleAmount 18.
                _order.SaleAmount = _printData.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.DiscountType.NoDiscount)).Sum(f => f.SalePrice * f.SaleQuantity + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount)
                                 + _printData.Where(f => f.SaleAmount != 0 && f.DiscountType == Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.DiscountType.NoDiscount).Sum(f => f.SaleAmount + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount);

                ArrayList lstData = new ArrayList();
                if (isOfflineCheckPrint)
                {
                    // Offline reprints are queued on a background task and the method returns
                    // without waiting. A print failure is only logged, and PosPrintData stays
                    // empty in this branch.
                    Task.Factory.StartNew(() =>
                    {
                        var bRes = m_printtemplate.SaleReceipt(_order, _printData, "重打印小票", true, 1, OrderFromType.Pos);
                        if (!string.IsNullOrWhiteSpace(bRes.ErrMessage))
                        {
                            GLog.Instance.WriteLog("移动pos重打印小票失败" + bRes.ErrMessage, GLogEnum.Log_DatabaseQuery);
                        }
                    });
                }
                else
                {
                    var printTemplate = new PrintTemplate();
                    // Other reprints build their lines from _order.ItemList in the same way as the
                    // pre-bill: a "wh" header pair first, then lines closed by IsOneLine labels.
                    SQLResult<List<PrintOutContentLable>> printSaleResult = printTemplate.MobileShopSaleReceipt(_order, _order.ItemList, false, "重打印小票");
                    if (printSaleResult.Data != null && printSaleResult.Data.Count > 0)
                    {
                        string _printString = string.Empty;
                        for (int i = 0; i < printSaleResult.Data.Count; i++)
                        {
                            var _printInfo = printSaleResult.Data[i];
                            if (i < 1)
                            {
                                lstData.Add(new string[] { "wh", _printInfo.Text });
                            }
                            else
                            {
                                if (_printInfo.IsOneLine)
                                {
                                    if (!string.IsNullOrWhiteSpace(_printString))
                                    {
                                        _printString = _printString + _printInfo.Text;
                                    }
                                    else
                                    {
                                        _printString = _printInfo.Text;
                                    }
                                    lstData.Add(_printString);
                                    _printString = string.Empty;
                                }
                                else
                                {
                                    _printString = _printString + _printInfo.Text;
                                }
                            }
                        }
                    }
                }
                InvoiceProxy invoiceProxy = new InvoiceProxy();
                // The QR code is fetched for both branches, and a failure doesn't stop the reprint
                // because its message goes back under QrCodeMsg.
                SQLResult<Image> sqlRes_QRCODE = invoiceProxy.GetInvoiceQRcode(_order, null);
                int[] QrCodeData = null;
                if (sqlRes_QRCODE.Data != null)
                {
                    // Both the fetched image and the Bitmap copy are disposed once draw2PxPoint
                    // has produced the int[] that is returned under QrCodeData.
                    using (Image qrImage = sqlRes_QRCODE.Data)
                    using (Bitmap qrBitmap = new Bitmap(qrImage))
                    {
                        QrCodeData = ImageHelper.draw2PxPoint(qrBitmap);
                    }
                }


                // QrCodeData is null when no image came back, and QrCodeMsg then carries the
                // invoice proxy's error text.
                Dictionary<object, object> d = new Dictionary<object, object> {
                { "PosPrintData", lstData },
                { "QrCodeData", QrCodeData },
                { "QrCodeMsg", sqlRes_QRCODE.ErrMessage},
            };

                result.Data = d;
                return result;
            }
            catch (Exception ex)
            {
                // Only exceptions from inside the try reach here, and the order lookup above it
                // sits outside the try.
                GLog.Instance.WriteLog(string.Format("重打印接口系统错误！{0}", ex.Message), GLogEnum.Error);
                result.ErrMessage = ex.ToString();
                return result;
            }
        }

        #endregion
    }
}
