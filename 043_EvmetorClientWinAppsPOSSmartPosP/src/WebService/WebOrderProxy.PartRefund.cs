/*
 * Refunds all or part of a sale and records the refund locally and online. SyncRefundData fills a
 * return order with header fields taken from the original order, recalculates its sale amount, and
 * rebuilds its card flows from the returned items. PartialRefund is the entry point for a partial
 * refund. It picks cash or original-route refund, then calls PartRefund to reverse online
 * payments, run mobile refunds and replace the pay list with negative lines. It then submits the
 * trade online, saves it offline, logs the returned items, prints, and returns the receipt text as
 * display lines.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Printer;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Report;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 整单退时，同步原订单支付流水记录，用于退款时使用原订单中的流水账号
        /// </summary>
        /// <param name="_oriOrder"></param>
        /// <param name="_returnOrder"></param>
        public void SyncRefundData(SaleOrderData _returnOrder, SaleOrderData _oriOrder)
        {
            // Every header field copied below is read from the result of Serial.Copy, not from
            // _oriOrder itself. The card-flow entries changed later in this method are taken from
            // that same copy.
            SaleOrderData _mother = Serial.Copy(_oriOrder) as SaleOrderData;
            _returnOrder.OrderNo = _mother.OrderNo;
            _returnOrder.OrderId = _mother.OrderId;
            _returnOrder.SourceBillId = "";
            _returnOrder.SourceBillNo = "";
            _returnOrder.OperatorData = _mother.OperatorData;
            // The order number and id are the original's, while the source bill fields are cleared
            // and the sale type is forced to Return. The refund is therefore identified by the
            // original order number.
            _returnOrder.SaleType = LocalMode.BizCom.OrderType.Return;
            _returnOrder.MemberId = _mother.MemberId;
            _returnOrder.MemberInfo = _mother.MemberInfo;
            _returnOrder.CardNo = _mother.CardNo;
            _returnOrder.TakeNo = _mother.TakeNo;
            _returnOrder.IsPackage = _mother.IsPackage;
            _returnOrder.DiscountType = _mother.DiscountType;
            // The bill date is the moment of the refund in local time, not the original sale date.
            _returnOrder.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _returnOrder.Memo = _mother.Memo;
            _returnOrder.PayState = OrderPayState.NoPay; //mobileshop的付款状态表示是等待付款还是已经付款
            _returnOrder.ReturnReason = _mother.ReturnReason;
            _returnOrder.ReturnInfoList = _mother.ReturnInfoList;
            _returnOrder.FromType = _mother.FromType;
            _returnOrder.OrderDeliverType = _mother.OrderDeliverType;
            _returnOrder.IsLowConsumer = _mother.IsLowConsumer;
            _returnOrder.LowConsumerAmount = _mother.LowConsumerAmount;
            _returnOrder.WaiterId = _mother.WaiterId;//退项不需要再记录员工提成，但是需要记录提成比例
            _returnOrder.MarketerId = _mother.MarketerId;
            _returnOrder.TemporayOrderNo = _mother.TemporayOrderNo;
            //重新计算一下退单金额
            _returnOrder.SaleAmount = _returnOrder.ItemList.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != DiscountType.None)).Sum(f => f.SalePrice * f.SaleQuantity + f.AttachAmount + f.ChildAttachAmount) +
                _returnOrder.ItemList.Where(f => f.SaleAmount != 0 && f.DiscountType == DiscountType.None).Sum(f => -f.SalePrice * f.SaleQuantity + f.AttachAmount + f.ChildAttachAmount);

            //退单优惠卡金额的计算
            if (_mother.SaleCardNoFlows != null && _mother.SaleCardNoFlows.Count > 0 && _returnOrder.ItemList != null && _returnOrder.ItemList.Count > 0)
            {
                // Card flows are rebuilt only when both the original has flows and the return has
                // items. Otherwise _returnOrder.SaleCardNoFlows keeps whatever it already held.
                List<SaleCardNoFlow> _returnCardFlow = new List<SaleCardNoFlow>();
                foreach (var itemSaleCardNo in _mother.SaleCardNoFlows)
                {
                    // A flow is matched to returned items by comparing each item's CardNo with the
                    // flow's DeskName. Flows with no matching item are dropped from the result.
                    List<SaleItemData> _itemList = _returnOrder.ItemList.Where(f => f.CardNo == itemSaleCardNo.DeskName).ToList();
                    if (_itemList != null && _itemList.Count > 0)
                    {
                        // The matched flow entry is re-pointed at the return order. Its head count
                        // and id are reset so the entry describes only this refund.
                        itemSaleCardNo.BillNo = _returnOrder.OrderNo;
                        itemSaleCardNo.ConsumerCount = 0;//退款不用记录人数
                        itemSaleCardNo.Id = 0;
                        decimal _originalAmount = _itemList.Sum(f => f.OriginalPrice * f.SaleQuantity + f.AttachAmount);
                        decimal _saleAmount = _itemList.Sum(f => f.SaleMoney + f.AttachAmount);//主品结账金额乘以数量，与商品结账金额汇总时会出问题，需要用单品金额汇总

                        itemSaleCardNo.SaleAmount = _saleAmount;
                        itemSaleCardNo.OriginalAmount = _originalAmount;
                        // The discount is the original value minus the charged value. For example,
                        // items worth 50 at original price but charged 40 give SaleAmount 40,
                        // OriginalAmount 50 and DiscountAmount 10.
                        itemSaleCardNo.DiscountAmount = _originalAmount - _saleAmount;
                        _returnCardFlow.Add(itemSaleCardNo);
                    }
                }
                _returnOrder.SaleCardNoFlows = _returnCardFlow;
            }

        }

        /// <summary>
        /// 部分退款
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_oriOrder"></param>
        /// <param name="_returnPayByRmb">是否退回现金,默认是原路退返</param>
        /// <returns></returns>
        public SQLResult<object> PartRefund(SaleOrderData _data, SaleOrderData _oriOrder, bool _returnPayByRmb = false)
        {
            // An empty ErrMessage on the returned result means success. Every failure path returns
            // early with a message and leaves _data.PayList unreplaced.
            SQLResult<object> _result = new SQLResult<object>();
            //计算本次退款的支付金额
            List<PayItemData> _returnPayList = new List<PayItemData>();
            PayItemData _payItem = null;
            PayModeProxy _payModeProxy = new PayModeProxy();
            PayModeQuery _payQuery = new PayModeQuery();
            // All local pay modes are loaded up front. Each refund line's PayMode is later
            // replaced by the local record with the same code.
            SQLResult<List<PayModeData>> _payRes = _payModeProxy.Select(_payQuery);
            if (!string.IsNullOrEmpty(_payRes.ErrMessage))
            {
                _result.ErrMessage = "部分退款失败，查询本地支付方式时出现异常：" + _payRes.ErrMessage;
                return _result;
            }
            // This check runs before any refund is attempted. If any pay line has code CCB and the
            // refund is not to cash, nothing is refunded.
            if (_data.PayList.Any(f => f.PayMode.PayModeCode.Equals("CCB")) && !_returnPayByRmb)
            {
                _result.ErrMessage = "建行龙支付只能退现金,请确认。";
                return _result;
            }
            //取出原订单中的线上付款方式
            List<PayItemData> _onlinePayItemList = _oriOrder.PayList.Where(f => f.PayAction == PayAction.onLine
                || f.PayAction == PayAction.onLineBack || f.PayAction == PayAction.OnlinePayMobile).ToList();
            // Holds the negative total of online payments reversed below. It is carried into the
            // first regular refund line.
            decimal _totalBackSubPay = 0;
            // Online payments are reversed only when this refund completes the order. Previously
            // returned quantities plus this return's quantities must equal the original quantity.
            // For example, 5 ordered, 2 already returned and 3 now gives 5, so every online line
            // is reversed. With 1 already returned, the sum is 4 and none is reversed.
            if (_onlinePayItemList.Count() > 0)
            {
                //退菜数量加本次退项数量等于原订单数量时，线上付款全部退回
                if (_data.ReturnInfoList.Sum(y => Math.Abs(y.Quantity)) + _data.ItemList.Sum(y => Math.Abs(y.SaleQuantity)) == _oriOrder.ItemList.Sum(y => Math.Abs(y.SaleQuantity)))
                {
                    foreach (PayItemData _onlinePayItem in _onlinePayItemList)
                    {
                        PayItemData _payItemData = Serial.Copy(_onlinePayItem) as PayItemData;
                        // Each reversed online amount is added to the return's sale amount and
                        // subtracted from _totalBackSubPay. A 10 online payment thus makes
                        // _totalBackSubPay -10 and adds a -10 line to the refund list.
                        _data.SaleAmount += _payItemData.PayAmount;
                        _totalBackSubPay -= _payItemData.PayAmount;
                        _payItemData.PayAmount = -_payItemData.PayAmount;
                        _payItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                        _payItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                        // The copied PayMode gets the pay line's PayId as its id. These online
                        // lines are not looked up in the local pay modes.
                        _payItemData.PayMode.PayModeId = _payItemData.PayId;
                        _returnPayList.Add(_payItemData);
                    }
                }
            }
            foreach (PayItemData _payItemData in _data.PayList)
            {
                string _payModeCode = _payItemData.PayMode.PayModeCode;
                string _payModeName = _payItemData.PayMode.PayModeName;
                // Mobile refunds are only run when the refund follows the original route and the
                // pay code is in _paycode. MobileReturn receives the line's amount before it is
                // negated below. A failure returns at once, and mobile refunds already made for
                // earlier lines in this loop are not reversed here.
                if (!_returnPayByRmb && _paycode.Contains(_payItemData.PayMode.PayModeCode))
                {
                    GLog.Instance.WriteLog(string.Format("部分退款订单[{0}]移动退款", _data.OrderNo), GLogEnum.WebOrderProxy);
                    var _mobileRet = MobileReturn(_payModeCode, _payItemData, _payItemData.PayAmount);
                    if (!string.IsNullOrEmpty(_mobileRet.ErrMessage))
                    {
                        GLog.Instance.WriteLog(_payModeName + "部分退款失败" + _mobileRet.ErrMessage, GLogEnum.Error);
                        _result.ErrMessage = _payModeName + "部分退款失败" + _mobileRet.ErrMessage;
                        return _result;
                    }
                }
                // _payItem is the same object as the loop's pay line, so the line is changed in
                // place rather than copied.
                _payItem = _payItemData;
                // Each refund line is stored as a negative amount. The total already pushed back
                // on online payments (held as a negative number) is then subtracted, so it is
                // added back to the first line only. Example: a line of 30 with 10 online reversed gives -30
                // - (-10) = -20.
                _payItem.PayAmount = -Math.Abs(_payItemData.PayAmount) - _totalBackSubPay;
                _totalBackSubPay = 0;
                _payItem.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _payItem.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _payItem.PayMode = _payRes.Data.FirstOrDefault(p => p.PayModeCode == _payModeCode);
                _returnPayList.Add(_payItem);//退单支付金额
            }

            // The new list holds the reversed online lines first, then the negated regular lines.
            // It replaces the caller's pay list.
            _data.PayList = _returnPayList;


            return _result;
        }


        public SQLResult<object> PartialRefund(SaleOrderData _returnOrder, SaleOrderData _oriOrder)
        {
            #region 添加部分退菜
            SQLResult<object> _result = new SQLResult<object>();
            PayModeProxy _payModeProxy = new PayModeProxy();

            bool _returnPayByRmb = false;

            // Cash mode is chosen only when the return has exactly one pay line with code CAS.
            // Every other mix is refunded by the original route.
            if (_returnOrder.PayList.Count == 1)
            {
                if (_returnOrder.PayList.Any(f => f.PayMode.PayModeCode.Equals("CAS")))
                {
                    _returnPayByRmb = true;
                }
            }

            // The money is refunded before anything is recorded. Every later failure happens after
            // payment has already been returned, as the message at the RefundTrade check states.
            SQLResult<object> _payResult = PartRefund(_returnOrder, _oriOrder, _returnPayByRmb);
            if (!string.IsNullOrWhiteSpace(_payResult.ErrMessage))
            {
                _result.ErrMessage = "部分退款失败，单号：" + _returnOrder.OrderNo + ", 错误：" + _payResult.ErrMessage;
                return _result;
            }
            bool _isUploadRefund = true;//修改退单状态标识
            #region 退菜后

            // One return-item log row is built per returned item before submission. The rows are
            // inserted only after the online submit succeeds. They are marked paid and not yet
            // uploaded.
            List<ReturnItemData> _returnItemList = new List<ReturnItemData>();
            _returnOrder.ItemList.ForEach(f =>
            {
                ReturnItemData _returnItemData = new ReturnItemData();
                _returnItemData.BillNo = _returnOrder.OrderNo;
                _returnItemData.TenantId = _returnOrder.TenantId;
                _returnItemData.BranchId = _returnOrder.BranchId;
                _returnItemData.ItemId = f.ItemId;
                _returnItemData.ItemName = f.ItemName;
                _returnItemData.UnitName = f.UnitName;
                _returnItemData.Price = f.SalePrice;
                _returnItemData.Quantity = f.SaleQuantity;
                _returnItemData.Type = ReturnItemType.Normal;
                _returnItemData.CardNo = _returnOrder.CardNo;
                _returnItemData.OperId = SysEnvironment.LoginData.OperatorData.UserId;
                _returnItemData.OperDate = SysEnvironment.WorkTime;
                _returnItemData.Reason = _returnOrder.ReturnReason;
                _returnItemData.IsPaid = "Y";
                _returnItemData.Flag = 1;
                _returnItemData.DataStatus = ReturnItemDataStatus.NoUpload;
                _returnItemList.Add(_returnItemData);
            });

            // A failed online submit stops here, so the offline save, item log, printing and
            // special log are all skipped.
            SQLResult<bool> _refundRet = m_saleorderproxy.RefundTrade(_returnOrder);
            if (!string.IsNullOrEmpty(_refundRet.ErrMessage))
            {
                _result.ErrMessage = "金额已退,但在线提交退项数据失败" + _refundRet.ErrMessage;
                return _result;
            }
            // A failed offline save is only logged as a warning. The rest of the flow still runs.
            SQLResult<SaleOrderData> _saveRet = m_saleorderproxy.SaveToOffline(_returnOrder, false, _oriOrder);
            if (!string.IsNullOrEmpty(_saveRet.ErrMessage))
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(_saveRet.ErrMessage, GLogEnum.Warn);
                if (!_isUploadRefund)//如果同步退单流水时报错，针对退单保存本地失败做处理
                {
                    GLog.Instance.WriteLog("部分退单退项数据保存在本地失败，单号：" + _oriOrder.OrderNo, GLogEnum.Error);
                }
            }

            ReturnItemProxy _returnItemProxy = new ReturnItemProxy();
            // A failed insert of the return-item rows is logged and does not change the result.
            SQLResult<List<ReturnItemData>> _returnItemRes = _returnItemProxy.InsertList(_returnItemList);
            if (!string.IsNullOrEmpty(_returnItemRes.ErrMessage))
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(_returnItemRes.ErrMessage, GLogEnum.Error);
            }

            // WCT8 orders are also cancelled through the takeaway proxy, and its outcome is not
            // checked.
            if (_returnOrder.FromType == OrderFromType.WCT8)
            {
                WctTakeAwayProxy _takeAwayProxy = new WctTakeAwayProxy();
                _takeAwayProxy.CancelOrder(_returnOrder, true);
            }

            //出品打印：
            new DishOutProxy().DishoutSave(_returnOrder, _returnOrder.ItemList, "", "T");

            // The receipt is printed on a background task from a Serial.Copy of the order. The
            // task is not awaited, so the method returns without waiting for the print to finish.
            Task.Factory.StartNew(() =>
            {
                SaleOrderData _asyncSaleOrderData = Serial.Copy(_returnOrder) as SaleOrderData;
                PrintTemplate _printTemplate = new PrintTemplate();
                _printTemplate.SaleReceipt(_asyncSaleOrderData, _asyncSaleOrderData.ItemList, "结账单", false, 1, OrderFromType.SaleTable);
            });
            #endregion

            //记录退款特殊日志
            string _specialLogOperCon = string.Format("单号：{0}，进行了部分退款，金额：{1}元", _returnOrder?.OrderNo, (-_returnOrder.SaleAmount).ToString("#.##"));
            // The logged amount is the negated sale amount formatted with "#.##". This drops
            // trailing zeros, so 12.50 shows as 12.5, and a zero amount prints as an empty string.
            SpecialOperLogService.WriteSpecialOperLog(_specialLogOperCon, _returnOrder?.OrderNo, LogAction.Update, "", BillLogType.OrderBill, LogType.Bill);

            // Collects the receipt as display lines for the caller. The method does not print
            // these lines itself.
            ArrayList _arrlistDeskNo = new ArrayList();

            PrintTemplate _template = new PrintTemplate();

            SQLResult<List<PrintOutContentLable>> _printOutConLable = _template.MobileShopSaleReceipt(_returnOrder, _returnOrder.ItemList, false, "退项单");
            if (_printOutConLable.Data != null && _printOutConLable.Data.Count > 0)
            {
                string _printOutTxt = string.Empty;
                for (int i = 0; i < _printOutConLable.Data.Count; i++)
                {
                    PrintOutContentLable _tmLable = _printOutConLable.Data[i];
                    // The first label becomes a two-element string array tagged "wh". Later labels
                    // are concatenated until a label marked IsOneLine closes the line. For
                    // example, labels A, B, C(one-line) and D(one-line) produce ["wh", A], "BC"
                    // and "D".
                    if (i < 1)
                    {
                        _arrlistDeskNo.Add(new string[] { "wh", _tmLable.Text });
                    }
                    else if (_tmLable.IsOneLine)
                    {
                        if (!string.IsNullOrWhiteSpace(_printOutTxt))
                        {
                            _printOutTxt += _tmLable.Text;
                        }
                        else
                        {
                            _printOutTxt = _tmLable.Text;
                        }

                        _arrlistDeskNo.Add(_printOutTxt);
                        _printOutTxt = "";
                    }
                    else
                    {
                        _printOutTxt += _tmLable.Text;
                    }
                }
            }

            // Data carries the ArrayList of receipt lines. ErrMessage stays empty on this path.
            _result.Data = _arrlistDeskNo;
            return _result;
            #endregion
        }
    }
}
