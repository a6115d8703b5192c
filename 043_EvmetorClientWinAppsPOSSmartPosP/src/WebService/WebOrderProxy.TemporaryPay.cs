/*
 * Settles a mobile-POS table by merging its open temporary-bill orders into one closing sale
 * order, then clearing the temporary bills and freeing the desk. TemporaryPay finds the desk and
 * rejects it when it holds non-temporary orders with an amount. When an operator id is given, it
 * takes a pay lock before it reads the desk's state-0 temporary bills. The merged order then
 * drives the minimum-spend check, the desk state upload and the local order-number update,
 * followed by either a background receipt print or a set of print lines and an invoice QR code
 * returned to the caller. Errors reach the caller only through the result's ErrMessage, and the
 * final unlock runs only on the paths that reach the end of the method.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Invoice;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Temporary;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 临时结账接口 移动pos返回规则  
        /// </summary>
        /// <param name="_tableno">台位码</param>
        /// <param name="printData">打印数据</param>
        /// <param name="qrCodeData">消费二维码数据</param>
        /// <returns></returns>
        public SQLResult<object> TemporaryPay(string _tableno, string sxid, out ArrayList printData, out int[] qrCodeData, out int orderCount, string billkind = "", bool isPrePay = false, bool paybillPrint = true,string operId="")
        {
            // All out values start empty, so an early return hands back an empty print list, a
            // null QR code and an order count of zero.
            printData = new ArrayList();
            qrCodeData = null;
            orderCount = 0;
            DeskData _desk = null;
            // The result carries errors in ErrMessage, and Data is filled only on the path that
            // builds print lines, so a successful settle with paybillPrint true returns with both
            // empty.
            SQLResult<object> result = new SQLResult<object>();
            try
            {
               
                // Only the first desk matching the table code is used; if none matches, the
                // settle stops with a not-found message.
                _desk = GetTableByCardNo(_tableno, "", "0").FirstOrDefault();
                if (_desk == null)
                {
                    result.ErrMessage = "桌台不存在";
                    return result;
                }
                if (_desk != null)
                {
                    if (_desk.OrderList != null)
                    {
                        // Any order with a positive SaleAmount that is not marked temporary blocks
                        // the settle, while orders with a zero amount or already flagged temporary
                        // pass.
                        if (_desk.OrderList.Any(c => c.SaleAmount > 0 && !c.IsTemporary))
                        {
                            result.ErrMessage = "桌台有未结订单";
                            return result;
                        }
                    }
                }



                // Locking is attempted only when an operator id is given, and the lock owner
                // string combines the operator id and sxid. A failure here returns before the
                // final unlock, so these early exits issue no unlock.
                if (_desk != null&&!string.IsNullOrWhiteSpace(operId))
                {
                    var lockedDeskInfo =m_tableLockProxy.GetLocked( _desk.DeskName,TableLockType.PendingStates,false, "移动POS:"+operId+"_"+sxid);
                    // An error from the lock query or a non-empty Tag text stops the settle, and
                    // that text becomes the error message returned to the caller.
                    if(!string.IsNullOrWhiteSpace(lockedDeskInfo.ErrMessage))
                    {
                        result.ErrMessage = lockedDeskInfo.ErrMessage;
                        return result;
                    }
                    if(lockedDeskInfo.Tag!=null&& !string.IsNullOrWhiteSpace(lockedDeskInfo.Tag.ToString()))
                    {
                        result.ErrMessage =lockedDeskInfo.Tag.ToString();
                        return result;
                    }
                    // The desk moves from the pending lock type to the pay lock; Data false means
                    // the lock was not taken, and its message is returned.
                    var lockres=Locked(TableLockType.PendingStates, TableLockType.Pay, _desk.DeskName, "移动POS点餐结台", "移动POS:" + operId + "_"+sxid);
                    if(!lockres.Data)
                    {
                        result.ErrMessage = lockres.ErrMessage;
                        return result;
                    }
                }

                SaleOrderData _saleOrdeData = null;

               
                string ids = "";
                //临时账单
                TemporaryBillDao _temporaryBill = new TemporaryBillDao();
                // Only bills with State 0 for this tenant, branch and desk are read; with none, no
                // merged order is built and the method ends with the empty-data message.
                TemporaryBillQuery _temporaryQueryData = new TemporaryBillQuery();
                _temporaryQueryData.TenantId = _desk.TenantId;
                _temporaryQueryData.DeskId = _desk.DeskId;
                _temporaryQueryData.BranchId = _desk.BranchId;
                _temporaryQueryData.State = 0;
                var _tempbill = _temporaryBill.Select(_temporaryQueryData);
                if (_tempbill.Data != null && _tempbill.Data.Any())
                {
                    // The desk is fetched again by id with sxid so its order list can be matched
                    // against the bill order numbers, and the merge runs only if at least one of
                    // those orders belongs to a temporary bill.
                    SQLResult<List<DeskData>> _deskresult = m_deskproxy.GetTableByDeskId(_desk.DeskId.ToString(), sxid, true);
                    if (_deskresult.Data != null && _deskresult.Data.Any()&& _deskresult.Data.FirstOrDefault().OrderList.Any() && _deskresult.Data.FirstOrDefault().OrderList.Any(c => _tempbill.Data.Select(b => b.BillOrderNo).Contains(c.OrderNo)))
                    {
                        List<SaleItemData> _itemlist = new List<SaleItemData>();
                        var billOrderNos = _tempbill.Data.Select(c => c.BillOrderNo);
                       // The desk's order list is replaced by just the orders whose OrderNo
                       // appears among the temporary bills.
                       _desk.OrderList = billOrderNos.Any() ? _deskresult.Data.FirstOrDefault().OrderList.FindAll(c =>billOrderNos.Contains(c.OrderNo)) : _deskresult.Data.FirstOrDefault().OrderList;
                        // Sorting newest first makes OrderList[0] the latest order, so the merged
                        // order's operator, source type, discount, end date, consumer count,
                        // marketer and pay operator all come from it.
                        _desk.OrderList = _desk.OrderList.OrderByDescending(c => c.CreateTime).ToList();
                        MemberData _member = null;
                        var temporarilyBilled = _deskresult.Data.FirstOrDefault().OrderList.FirstOrDefault(c => c.Memo != null && c.Memo.Contains("开台订单"));
                        var tempno = temporarilyBilled?.OrderNo;
                        if (_desk.OrderList.Any(c => c.MemberInfo != null && c.MemberInfo.MemberId > 0))
                        {
                            // The merged order's main member is the first member with a positive
                            // id in newest-first order, or null when no order has one.
                            _member = _desk.OrderList.FirstOrDefault(c => c.MemberInfo != null && c.MemberInfo.MemberId > 0).MemberInfo;
                        }

                        // orderCount reports how many orders were merged, and it later picks the
                        // receipt title.
                        orderCount = _desk.OrderList.Count();
                        OrderFromType orderFromType = _desk.OrderList[0].FromType;
                        Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User.UserData _Operator = _desk.OrderList[0].OperatorData;
                        List<MemberData> mems = new List<LocalMode.Member.Archive.MemberData>();
                        List<PayItemData> payItemDatas = new List<PayItemData>();
                        string memo = "";
                        // The id list of merged order numbers is kept so the temporary bills can
                        // be cleared after the merge.
                        ids = _desk.OrderList.GetIDS("OrderNo");
                        foreach (SaleOrderData item in _desk.OrderList)
                        {
                            if (item.ItemList != null && item.ItemList.Any())
                            {
                                // Items of expense orders become full refunds, with return
                                // quantity equal to sale quantity, before they join the merged
                                // item list; this changes the items in place.
                                if (item.SaleType == OrderType.Expense)
                                {
                                    foreach (SaleItemData saleItemData in item.ItemList)
                                    {
                                        saleItemData.ActionType = SeleItemActionType.Refund;
                                        saleItemData.ReturnQuantity = saleItemData.SaleQuantity;
                                    }
                                }
                                _itemlist.AddRange(item.ItemList);
                            }
                            // Members are collected without duplicate ids, and MemberInfoList is
                            // checked only when MemberInfo is null or its id is already collected.
                            if (item.MemberInfo != null && !mems.Any(c => c.MemberId == item.MemberInfo.MemberId))
                            {
                                mems.Add(item.MemberInfo);
                            }
                            else if(item.MemberInfoList!=null&&item.MemberInfoList.Any())
                            {
                                foreach (var itemMem in item.MemberInfoList)
                                {
                                    if (!mems.Any(c => c.MemberId == itemMem.MemberId))
                                    {
                                        mems.Add(itemMem);
                                    }
                                }
                            }
                            if (item.PayList != null && item.PayList.Any())
                            {
                                payItemDatas.AddRange(item.PayList);
                            }

                            // Non-blank memos are joined with a trailing comma that the merged
                            // order trims, so "A" and "B" give "A,B," and then "A,B".
                            if (!string.IsNullOrWhiteSpace(item.Memo))
                            {
                                memo = memo + item.Memo + ",";
                            }

                        }
                        // The merged order takes the first temporary bill's OrderNo, a new Guid as
                        // OrderId, the earliest CreateTime of the orders, and the sums of
                        // SaleAmount, DepAmount and RemainAmount; for two orders of 30 and 20,
                        // SaleAmount is 50.
                        _saleOrdeData = new SaleOrderData()
                        {
                            TemporaryOrderInfo = _tempbill.Data,
                            AreaName = _desk.AreaName,
                            BillDate = DateTime.Now.ToString(),
                            OperatorData = _Operator,
                            TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode,
                            BranchId = _desk.BranchId,
                            BranchCode = _desk.BranchCode,
                            CardNo = _desk.DeskName,
                            CreateTime = _desk.OrderList.Min(c => c.CreateTime),
                            DeskList = new List<DeskData>() { _desk },
                            DeskMode = DeskMode.Middle,
                            DiscountType = _desk.OrderList[0].DiscountType,
                            DiscountRate = _desk.OrderList[0].DiscountRate,
                            EndBillDate = _desk.OrderList[0].EndBillDate,
                            ConsumerCount = _desk.OrderList[0].ConsumerCount,
                            FromType = orderFromType,
                            IsDisabled = "0",
                            IsMaster = "0",
                            IsTemporary = false,
                            ItemList = _itemlist,
                            ItemSaleQty = _itemlist.Sum(c => c.SaleQuantity),
                            MarketerId = _desk.OrderList[0].MarketerId,
                            PayOperId = _desk.OrderList[0].PayOperId,
                            MarketerData = _desk.OrderList[0].MarketerData,
                            MemberId = (_member != null) ? _member.MemberId : 0,
                            MemberInfo = (_member),
                            MemberInfoList = mems,
                            MemberInfoNow = _member,
                            Memo = string.IsNullOrWhiteSpace(memo) ? "" : memo.Substring(0, memo.Length - 1),
                            OrderId = Guid.NewGuid().ToString(),
                            OrderNo = _tempbill.Data.FirstOrDefault().OrderNo,
                            SaleAmount = _desk.OrderList.Sum(c => c.SaleAmount),
                            DepAmount = _desk.OrderList.Sum(c => c.DepAmount),
                            DeskId = _desk.DeskId,
                            PayList = payItemDatas,
                            RemainAmount = _desk.OrderList.Sum(c => c.RemainAmount),
                            SaleType = OrderType.Sale,
                            UpdateTime = DateTime.Now.ToString(),
                            UploadStatus = UploadState.On,
                            TenantId=_desk.TenantId
                        };
                    }
                }


                // More than one merged order gives the summary-bill title and a single order gives
                // the single-bill title; this title is used for the mobile print lines.
                var mold = orderCount > 1 ? "结账总单" : "结账单";
                // The minimum-spend check runs only for bill kind "0" and only when a closing
                // bill was built, so an empty merge returns the empty-data message.
                if (billkind == "0" && _saleOrdeData != null)
                {
                    // With a single order and no prepayment, the linked desk data is marked in use
                    // before the minimum-spend check.
                    if (_desk?.OrderList.Count == 1 && !isPrePay && _saleOrdeData.DeskData != null)
                    {
                        _saleOrdeData.DeskData.UseState = DeskState.Using;
                    }
                    //低消补差设置

                    DeskAreaProxy _deskAreaProxy = new DeskAreaProxy();
                    decimal lowPayAmount;
                    string dishMsg;
                    _deskAreaProxy.IsAccordLowConsumer(_saleOrdeData, out lowPayAmount,out dishMsg);
                }
                if (_saleOrdeData != null)
                {
                    if (_saleOrdeData.ItemList != null)
                    {
                        _saleOrdeData.ItemNewList = _saleOrdeData.ItemList;
                    }

                    // The desk is marked idle and uploaded on a background task that is not
                    // awaited, so the method goes on at once and a failure inside the task does
                    // not reach the catch below.
                    _desk.UseState = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.DeskState.Idle;
                    //更新台位
                    Task.Factory.StartNew(() =>
                    {
                        new DeskService().UploadDeskState(new List<DeskData>() { _desk });
                    });

                    //删除临时账单
                    new TemporaryBillDao().ClearTemporaryBill(_desk.TenantId, _desk.BranchId, _desk.DeskId, ids, 1);
                    if (_desk.DeskName != null)
                    {
                        // The desk lock is released once the bills are cleared, and the final
                        // unlock after the try runs again on this path.
                        UnLocked(_desk.DeskName,operId+"_"+sxid);
                    }
                    
                    List<string> lst = _desk.OrderList.Select(x => x.OrderNo).ToList();
                    if (lst.Count > 0)
                    {
                        //更新本地订单的临时账单号
                        DishOutProxy _dishOutProxy = new DishOutProxy();
                        // Local orders are repointed to the merged order number; an error here is
                        // only logged and does not fail the settle.
                        var updateJs = _dishOutProxy.UpdateOrderNo(lst, _saleOrdeData.OrderNo);
                        if (!string.IsNullOrEmpty(updateJs.ErrMessage))
                        {
                            GLog.Instance.WriteLog(updateJs.ErrMessage ?? "", GLogEnum.Info);
                        }
                    }

                    //打印小票
                    if (paybillPrint)
                    {
                        Task.Factory.StartNew(() =>
                        {

                            PrintTemplate _printTemplate = new PrintTemplate();
                            SQLResult<string> js = _printTemplate.SaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, "结账总单", false, 1, OrderFromType.MobileShop);
                            // Print errors that contain "未开启" are not logged, and any other error
                            // is logged, but the settle result is already decided either way.
                            if (!string.IsNullOrEmpty(js.ErrMessage) && !js.ErrMessage.Contains("未开启"))
                            {
                                GLog.Instance.WriteLog($"小票打印失败：{js.ErrMessage}", GLogEnum.Error);
                            }
                        });
                    }
                    else
                    {
                       
                        //结账成功后会自动打印小票
                        ArrayList posPrintData = new ArrayList();

                        PrintTemplate _printTemplate = new PrintTemplate();
                        // Without paybillPrint, the receipt is built as labels and turned into
                        // text lines for the mobile device to print, using the title chosen from
                        // the order count.
                        SQLResult<List<PrintOutContentLable>> posPrintRes = _printTemplate.MobileShopSaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, false, mold);

                        if (posPrintRes.Data != null && posPrintRes.Data.Count > 0)
                        {
                            string tempData = string.Empty;
                            for (int j = 0; j < posPrintRes.Data.Count; j++)
                            {
                                PrintOutContentLable printOutContentLableTemp = posPrintRes.Data[j];
                                //第一行数据设置为加粗
                                if (j < 1)
                                {
                                    // The first label is sent as a two-element array tagged "wh",
                                    // and it is the only entry in that form.
                                    posPrintData.Add(new String[] { "wh", printOutContentLableTemp.Text });
                                    continue;
                                }

                                // Labels build up in tempData until one marked IsOneLine closes
                                // the line, so "Total " followed by a one-line "50" gives one
                                // entry, "Total 50". Text left in the buffer after the last
                                // one-line label is not added.
                                if (printOutContentLableTemp.IsOneLine)
                                {
                                    if (!string.IsNullOrWhiteSpace(tempData))
                                    {
                                        tempData += printOutContentLableTemp.Text;
                                    }
                                    else
                                    {
                                        tempData = printOutContentLableTemp.Text;
                                    }
                                    posPrintData.Add(tempData);
                                    tempData = string.Empty;
                                }
                                else
                                {
                                    tempData += printOutContentLableTemp.Text;
                                }
                            }
                        }
                        SaleOrderData _copySaleOrderData = Microsoft.Common.Serial.Copy(_saleOrdeData) as SaleOrderData;

                        var itemDataList = new List<SaleItemData>();
                        var itemList = _copySaleOrderData.ItemList;

                        //订单信息
                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;//已就收台位参数赋True 当时在移动POS界面中会出现已就收台位才可以操作
                        // printData and posPrintData are the same list, so the QR note added below
                        // appears both in the out value and in the returned PosPrintData entry.
                        printData = posPrintData;

                        //获取二维码信息
                        InvoiceProxy invoiceProxy = new InvoiceProxy();
                        // The invoice QR code comes from the merged order, and its ErrMessage is
                        // returned as QrCodeMsg whether or not an image came back.
                        var qrRes = invoiceProxy.GetInvoiceQRcode(_saleOrdeData);


                        if (qrRes.Data != null)
                        {
                            // The bitmap is converted to the integer point array sent to the
                            // device and disposed right after; without an image, qrCodeData stays
                            // null.
                            using (Bitmap qrBitmap = new Bitmap(qrRes.Data))
                            {
                                qrCodeData = ImageHelper.draw2PxPoint(qrBitmap);
                            }
                            printData.Add("电子发票请扫描二维码");
                        }
                        // The result data is a dictionary with the keys PosPrintData, QrCodeData
                        // and QrCodeMsg.
                        var resultObject = new Dictionary<object, object> { { "PosPrintData", posPrintData }, { "QrCodeData", qrCodeData }, { "QrCodeMsg", qrRes.ErrMessage } };
                        result.Data = resultObject;
                    }
                }
                else
                {
                    result.ErrMessage = "结账订单数据为空";
                }


            }
            catch (Exception)
            {
                // Any exception in the settle is replaced by one generic message, and the
                // exception itself is not logged here.
                result.ErrMessage = "总结账异常";
            }

            // This unlock runs after success, after the empty-data case or after an exception,
            // while the early validation and lock-failure returns skip it.
            if (_desk != null && _desk.DeskName != null)
            {
                UnLocked(_desk.DeskName,operId+"_"+sxid);
            }
            return result;
        }
    }
}
