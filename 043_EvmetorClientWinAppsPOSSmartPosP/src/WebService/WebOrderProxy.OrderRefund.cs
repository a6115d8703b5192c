/*
 * OrderRefund carries out a whole-order refund for a mobile-shop request. It checks the operator's
 * return grant and loads the stored order. It then builds a negated copy, refunds the money
 * through FullRefund and submits the refund online before it writes local records, side effects
 * and a receipt. GetReturnData builds a new partial-refund order from a list of selected dishes.
 * It allows only a single collection payment, checks each requested quantity against what is still
 * returnable, negates the amounts and recomputes the payment. Both methods work on deep copies
 * from Serial.Copy, so the original order objects are not changed.
 */
using EasyConfig;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.UnionPay;
using ObneNex;
using GalriNex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        #region 退单操作

        /// <summary>
        /// 退单操作
        /// </summary>
        /// <param name="payno">单号</param>
        /// <returns></returns>
        public SQLResult<object> OrderRefund(string payno, string operId, bool isCash = false, bool _isPrint = true)
        {
            // The result starts empty; every early return carries only ErrMessage, and Data is set
            // only once the refund has fully gone through.
            SQLResult<object> result = new SQLResult<object>();
            // The operator comes from operId, and the grant is built from that operator's
            // PosGrant; a false ReturnItem stops the refund before any order lookup.
            OperatorData m_OperData = GetMobileUser(operId);
            LocalMode.Authorize.Grant.GrantData grantData = new LocalMode.Authorize.Grant.GrantData() { Grant = m_OperData.PosGrant };
            if (grantData.ReturnItem == false)
            {
                result.ErrMessage = "该账户暂无退单权限";
                return result;
            }
            var offlineQuery = new OfflineOrderQuery();
            // The order is looked up by bill number within the logged-in operator's tenant.
            offlineQuery.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            offlineQuery.BillNo = payno;
            offlineQuery.Status = -1;
            var resultData = m_saleorderproxy.SelectOfflineById(offlineQuery);
            // A missing order returns a not-found message naming the bill number.
            if (resultData.Data == null)
            {
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    result.ErrMessage = string.Format("无法找到订单[{0}]的数据！", payno);
                }
                return result;
            }
            var orderData = resultData.Data;
            // OperatorData is created if absent and then overwritten, so the refund is recorded
            // under the requesting operator rather than whoever made the sale.
            if (orderData.OperatorData == null)
            {
                orderData.OperatorData = new LocalMode.Authorize.User.UserData();
            }
            orderData.OperatorData.UserId = m_OperData.Id;
            orderData.OperatorData.UserName = m_OperData.Name;
            orderData.OperatorData.UserCode = m_OperData.Code;
            // Checks run in this order and the first one that fails returns: the order must be
            // uploaded, must not have SaleStatus "1", and must not itself be a return order.
            if (orderData.UploadStatus != UploadState.UploadSuccess)
            {
                result.ErrMessage =
                    string.Format("单据未上传，不能退款。", payno);
                return result;
            }
            else
            {
                if (orderData.SaleStatus == "1")
                {
                    result.ErrMessage = string.Format("单据已退货，不能整单退款。", payno);
                    return result;
                }
                if (orderData.SaleType == OrderType.ReturnOrder)
                {
                    result.ErrMessage = string.Format("退单单据，不能退单。", payno);
                    return result;
                }
            }
            // A deep copy is negated so that orderData keeps its original values; orderData is
            // later passed to SaveToOffline next to the copy.
            var _returnOrder = Serial.Copy(orderData) as SaleOrderData;
            _returnOrder.ItemSaleQty = _returnOrder.ItemSaleQty * -1;
            if (_returnOrder.ItemList != null && _returnOrder.ItemList.Any())
            {
                // Rows with zero or negative quantity are dropped, so the loop below only turns
                // sale rows negative, e.g. quantity 2 and amount 30 become -2 and -30.
                _returnOrder.ItemList = _returnOrder.ItemList.FindAll(c => c.SaleQuantity > 0);
            }
            foreach (SaleItemData dish in _returnOrder.ItemList)
            {
                dish.ActionType = SeleItemActionType.Back;
                dish.SaleQuantity = dish.SaleQuantity * -1;
                dish.SaleAmount = dish.SaleAmount * -1;
                if (dish.ChildItems != null && dish.ChildItems.Any())
                {
                    // Child items are marked as returned and negated with the same rule as their
                    // parent.
                    foreach (SaleItemData child in dish.ChildItems)
                    {
                        child.ActionType = SeleItemActionType.Back;
                        child.SaleQuantity = child.SaleQuantity * -1;
                        child.SaleAmount = child.SaleAmount * -1;
                    }
                }
            }
            // Only Collectionc payment rows are negated; rows with any other PayAction keep their
            // sign.
            foreach (var item in _returnOrder.PayList.FindAll(c => c.PayAction == PayAction.Collectionc))
            {
                item.PayAmount *= -1;
            }
            // GetRefundData is applied to the negated copy before the cash decision and the actual
            // refund.
            GetRefundData(_returnOrder);

            // The flag starts as isCash and is forced true when there is exactly one collection
            // payment and any row in the whole PayList has code "CAS", e.g. a single cash payment
            // refunds as cash even with isCash false.
            bool _Flag = isCash;
            if (_returnOrder.PayList.Where(f => f.PayAction == PayAction.Collectionc).ToList().Count == 1)
            {
                if (_returnOrder.PayList.Any(f => f.PayMode.PayModeCode.Equals("CAS")))
                {
                    _Flag = true;
                }
            }
            // FullRefund moves the money; any non-blank error aborts here, before any record is
            // written, with the bill number added to the message.
            var fullRetResult = FullRefund(_returnOrder, _Flag);
            if (!string.IsNullOrWhiteSpace(fullRetResult.ErrMessage))
            {
                result.ErrMessage = "整单退款失败，单号：" + payno + ", 错误：" + fullRetResult.ErrMessage;
                return result;
            }
            // Return-item records are built from the already negated rows, so Quantity is negative
            // while Price stays the positive SalePrice; each record is marked paid, Flag 1 and not
            // uploaded.
            var _returnItemList = new List<ReturnItemData>();
            _returnOrder.ItemList.ForEach(f =>
            {
                var returnItem = new ReturnItemData();
                returnItem.BillNo = _returnOrder.OrderNo;
                returnItem.TenantId = _returnOrder.TenantId;
                returnItem.BranchId = _returnOrder.BranchId;
                returnItem.ItemId = f.ItemId;
                returnItem.ItemName = f.ItemData.ItemName;
                returnItem.UnitName = f.UnitName;
                returnItem.Price = f.SalePrice;
                returnItem.Quantity = f.SaleQuantity;
                returnItem.Type = ReturnItemType.OrderRefund;
                returnItem.CardNo = _returnOrder.CardNo;
                returnItem.OperId = m_OperData.Id;
                returnItem.OperDate = SysEnvironment.WorkTime;
                returnItem.Reason = _returnOrder.ReturnReason;
                returnItem.IsPaid = "Y";
                returnItem.Flag = 1;
                returnItem.DataStatus = ReturnItemDataStatus.Notupload;
                _returnItemList.Add(returnItem);
            });
            // The online refund submission comes after the money refund, so a failure here reports
            // that the amount was refunded and skips the local save, return-item insert, takeaway
            // cancel, dish-out, printing and logging.
            var returnItemResult = m_saleorderproxy.RefundTrade(_returnOrder);
            if (!string.IsNullOrEmpty(returnItemResult.ErrMessage))
            {
                result.ErrMessage = "金额已退,但在线提交退项数据失败" + returnItemResult.ErrMessage;
                return result;
            }
            // From here on, failures from SaveToOffline and InsertList are only logged and the
            // refund continues.
            var offLineResult = m_saleorderproxy.SaveToOffline(_returnOrder, false, orderData);

            if (!string.IsNullOrEmpty(offLineResult.ErrMessage))
            {
                GLog.Instance.WriteLog(offLineResult.ErrMessage, GLogEnum.BalanceLog);
            }
            ReturnItemProxy _RetItemProxy = new ReturnItemProxy();
            var retItemResult = _RetItemProxy.InsertList(_returnItemList);
            if (!string.IsNullOrEmpty(retItemResult.ErrMessage))
            {
                GLog.Instance.WriteLog(retItemResult.ErrMessage, GLogEnum.Exception);
            }
            // Orders that came from WwmMobileOrder are also cancelled on the takeaway side; the
            // result of that call is not checked.
            if (_returnOrder.FromType == OrderFromType.WwmMobileOrder)
            {
                WctTakeAwayProxy _takeAwayProxy = new WctTakeAwayProxy();
                _takeAwayProxy.CancelOrder(_returnOrder);
            }
            DishOutProxy dishOutProxy = new DishOutProxy();
            //参数中制作间状态为“T”
            dishOutProxy.DishoutSave(_returnOrder, _returnOrder.ItemList, "", "T");
            if (_returnOrder != null)
            {
                POS.Common.Extend.DateTimeExtend.GetTotalSeconds(DateTime.Now, _returnOrder.CreateTime);
            }
            // Printing runs on a background task with its own copy of the order, so it does not
            // hold up the response.
            if (_isPrint)
            {
                Task.Factory.StartNew(() =>
                {
                    var saleOrderData = Serial.Copy(_returnOrder) as SaleOrderData;
                    PrintTemplate saleData = new PrintTemplate();
                    saleData.SaleReceipt(saleOrderData, saleOrderData.ItemList, "结账单", false);
                });
            }

            // The logged amount negates SaleAmount back to a positive figure with "#.##", e.g.
            // -25.5 becomes "25.5"; an amount of 0 formats as an empty string.
            SpecialOperLogService.WriteSpecialOperLog(string.Format("单号：{0}，进行了整单退款，金额：{1}元", _returnOrder?.OrderNo, (-_returnOrder.SaleAmount).ToString("#.##")), _returnOrder?.OrderNo, LogAction.ReturnOrder);

            // The returned payload is an ArrayList of the receipt lines from MobileShopSaleReceipt
            // with the "退项单" title.
            ArrayList _arrValue = new ArrayList();

            PrintTemplate printTemplate = new PrintTemplate();
            var saleReceipt = printTemplate.MobileShopSaleReceipt(_returnOrder, _returnOrder.ItemList, false, "退项单");
            if (saleReceipt.Data != null && saleReceipt.Data.Count > 0)
            {
                string _str = string.Empty;
                // The first element is added as the pair {"wh", text}; later texts build up in
                // _str until an IsOneLine element, whose text closes the buffer into one string,
                // e.g. "A" then one-line "B" gives "AB"; text after the last IsOneLine element is
                // not added.
                for (int i = 0; i < saleReceipt.Data.Count; i++)
                {
                    var t = saleReceipt.Data[i];
                    if (i < 1)
                    {
                        _arrValue.Add(new[] { "wh", t.Text });
                    }
                    else
                    {
                        if (t.IsOneLine)
                        {
                            // A buffer that holds only whitespace is replaced by the current text
                            // instead of being prefixed to it.
                            if (!string.IsNullOrWhiteSpace(_str))
                            {
                                _str += t.Text;
                            }
                            else
                            {
                                _str = t.Text;
                            }
                            _arrValue.Add(_str);
                            _str = string.Empty;
                        }
                        else
                        {
                            _str += t.Text;
                        }
                    }

                }
            }



            // Data mixes string arrays (the first entry) with plain strings (all later entries).
            result.Data = _arrValue;
            return result;
        }

        #endregion

        /// <summary>
        /// 部分退单带出订单参数
        /// </summary>
        /// <param name="_oriOrder"></param>
        /// <param name="dishList"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> GetReturnData(
            SaleOrderData _oriOrder,
            List<SaleItemData> dishList
            )
        {
            // The copy supplies the rows and the payment for the refund, so _oriOrder stays as it
            // was; po is a new order that holds only the returned rows, with tenant and branch
            // taken from the current environment.
            var _returnOrder = Serial.Copy(_oriOrder) as SaleOrderData;
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            SaleOrderData po = new SaleOrderData() { TenantId = SysEnvironment.TenantData.TenantId, BranchId = SysEnvironment.LoginData.OperatorData.BranchId };
            //原单支付方式如果为多个，则不允许进行部分退款
            var oriPayListOffline = _oriOrder.PayList.Where(f => f.PayAction == PayAction.Collectionc).ToList();
            //是否组合会员支付判断
            var savCount = _oriOrder.PayList.Where(f => f.PayMode.PayModeCode == "SAV").Count();
            var payCode = string.Empty;
            // More than one of either is rejected; the member-payment message takes priority when
            // both hold.
            if (oriPayListOffline.Count > 1 || savCount > 1)
            {
                if (savCount > 1)
                {
                    result.ErrMessage = "部分退款失败,单据存在多会员组合支付，请到前台PC操作";
                    return result;
                }
                else
                {
                    result.ErrMessage = "部分退款失败,单据存在组合支付，请到前台PC操作";
                    return result;
                }
            }
            else
            {
                // With a single collection payment its code decides: "GH" is always rejected, and
                // "CRD" is rejected only while UnionPayProxy.IsAllowUnionPay is set.
                payCode = oriPayListOffline.FirstOrDefault().PayMode.PayModeCode;
                //第三方支付暂时不支持部分退款
                if ("GH" == payCode)
                {
                    result.ErrMessage = "部分退款失败,工行支付暂不支持部分退款";
                    return result;
                }
                else if ("CRD" == payCode && UnionPayProxy.IsAllowUnionPay)
                {
                    result.ErrMessage = "部分退款失败,银行卡（银联）支付暂不支持部分退款";
                    return result;
                }
            }
            var retList = new List<SaleItemData>();
            // The copied collection payment is zeroed and summed per row below, but that running
            // sum is replaced by the formula after the loop.
            var payItem = _returnOrder.PayList.FirstOrDefault(c => c.PayAction == PayAction.Collectionc);
            payItem.PayAmount = 0;
            foreach (var fitem in dishList)
            {
                // A requested dish must match both ItemId and RowNo; what can still be returned is
                // SaleQuantity minus ReturnQuantity, e.g. 3 sold and 1 returned rejects a request
                // for 3.
                var item = _returnOrder.ItemList.FirstOrDefault(c => c.ItemId == fitem.ItemId && c.RowNo == fitem.RowNo);
                if (item == null)
                {
                    result.ErrMessage = "部分退款失败,退单菜品不存在";
                    return result;
                }
                if ((item.SaleQuantity - item.ReturnQuantity) < fitem.SaleQuantity)
                {
                    result.ErrMessage = "部分退款失败,退单菜品【" + item.ItemName + "】可退数量不足";
                    return result;
                }
                // The row takes the request's HexId and a negative requested quantity; children
                // take the parent's negative quantity, and child amounts are negated only when
                // SaleRealAmount is positive.
                item.HexId = fitem.HexId;
                item.ActionType = SeleItemActionType.Back;
                item.SaleQuantity = fitem.SaleQuantity * -1;
                //如果是子菜品，则子菜品数量也需要改变
                if (item.ChildItems != null && item.ChildItems.Any())
                {
                    foreach (var child in item.ChildItems)
                    {
                        child.ActionType = SeleItemActionType.Back;
                        child.SaleQuantity = item.SaleQuantity;
                        if (child.SaleRealAmount > 0)
                        {
                            child.OriginalAmount = -child.OriginalAmount;
                            child.SaleAmount = -child.SaleAmount;
                        }
                    }
                }
                // The row's full OriginalAmount and SaleAmount are negated, whatever quantity was
                // requested; the payment is rebuilt from price and quantity below.
                item.OriginalAmount = -item.OriginalAmount;
                item.SaleAmount = -item.SaleAmount;//退款金额为负数
                payItem.PayAmount += item.SaleAmount;//退款支付也为负数
                retList.Add(item);
            }
            po.ItemList = retList;
            //支付金额=菜品金额+套餐附加金额+子菜品附加金额
            payItem.PayAmount = po.ItemList.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != DiscountType.No)).Sum(f => f.SalePrice * f.SaleQuantity + f.AttachAmount + f.ChildAttachAmount) +
                //正常菜品金额=实际销售数量X销售价
                po.ItemList.Where(f => f.SaleAmount != 0 && f.DiscountType == DiscountType.No).Sum(f => -f.SalePrice * f.SaleQuantity + f.AttachAmount + f.ChildAttachAmount);//菜品金额
            // po carries only this single payment row.
            po.PayList = new List<PayItemData>() { payItem };
            // Member details are copied only when the original order has a member.
            if (_oriOrder.MemberId > 0)
            {
                po.MemberId = _oriOrder.MemberId;
                po.MemberInfo = _oriOrder.MemberInfo;
            }
            //部分退带出桌台区域，下单方式全带出
            SyncRefundData(po, _oriOrder);

            //前台后台下单,桌台存在,则订单存取备份桌台的地区
            var temDeskResult = deskProxy.GetTableByDeskName(po.CardNo.Split(',')[0], "", false, "1");
            if (((po.FromType == OrderFromType.Frontend || po.FromType == OrderFromType.Background ||
            po.FromType == OrderFromType.Mobile || po.FromType == OrderFromType.WechatWaiter) && temDeskResult.Data != null && temDeskResult.Data.Count > 0) ||
            (po.FromType == OrderFromType.MobileShop && temDeskResult.Data != null && temDeskResult.Data.Count > 0))
            {
                if (string.IsNullOrEmpty(po.AreaName))
                {
                    var deskNames = po.CardNo.Split(',');
                    if (deskNames.Length > 0)
                    {
                        var deskResult = deskProxy.GetTableByDeskName(deskNames[0], "", false, "1");
                        if (deskResult?.Data != null && deskResult.Data.Count > 0)
                        {
                            po.AreaName = deskResult.Data[0].AreaName;
                            // The desk list and desk id are set from the lookup only when po has
                            // no valid DeskId yet.
                            if (po.DeskId < 1)
                            {
                                po.DeskList = deskResult.Data;
                                po.DeskId = deskResult.Data[0].DeskId;
                            }
                        }
                    }
                }
            }
            result.Data = po;
            return result;
        }
    }
}
