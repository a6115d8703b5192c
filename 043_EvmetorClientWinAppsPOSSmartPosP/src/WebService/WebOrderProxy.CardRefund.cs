/*
 * Serves mobile POS requests against local sale orders and tables: a whole-order refund of an
 * uploaded order, a shift handover summary, a discount on one ordered item, and querying or
 * releasing a table lock. Each method reports failure through the ErrMessage of an SQLResult
 * rather than throwing. The refund works on a deep copy of the stored order, negated into a return
 * order, and pushes it through the refund, online update, local save, return-item log, takeaway
 * cancel, dish-out and printing steps in that order. The discount and lock methods first resolve
 * the table from its number and then act on its first non-temporary order or its desk name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.TransferShift;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 服务订单数据
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        #region 次数及余额卡退款
        /// <summary>
        /// 次数及余额卡退款
        /// </summary>
        /// <param name="payno">支付流水号</param>
        /// <param name="operId">操作员ID</param>
        /// <returns></returns>
        public SQLResult<object> PartRefundOrder(string payno, string operId)
        {
            // Data is filled only on success, with the receipt lines built at the end; every early
            // return leaves it null and sets ErrMessage.
            SQLResult<object> result = new SQLResult<object>();
            OperatorData mobileUser = GetMobileUser(operId);
            GrantData grant = new GrantData { Grant = mobileUser.PosGrant };
            // The operator's POS grant must include the return permission; nothing is read or
            // changed before this check passes.
            if (!grant.ReturnItem)
            {
                result.ErrMessage = "该账户暂无退单权限";
                return result;
            }

            // 订单只读本地
            OfflineOrderQuery offlineQuery = new OfflineOrderQuery();
            offlineQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            offlineQuery.BillNo = payno;
            // Status -1 is passed through as given to the offline lookup; the order is read only
            // from local storage, keyed by tenant and bill number.
            offlineQuery.Status = -1;
            SQLResult<SaleOrderData> queryOrderResult = m_saleorderproxy.SelectOfflineById(offlineQuery);
            if (queryOrderResult.Data == null)
            {
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    result.ErrMessage = string.Format("无法找到订单[{0}]的数据！", payno);
                }
                return result;
            }

            SaleOrderData queryOrder = queryOrderResult.Data;
            if (queryOrder.OperatorData == null)
            {
                queryOrder.OperatorData = new UserData();
            }
            // The refund is recorded under the mobile operator, not the logged-in POS user, so
            // these fields are overwritten even on an existing operator record.
            queryOrder.OperatorData.UserId = mobileUser.Id;
            queryOrder.OperatorData.UserName = mobileUser.Name;
            queryOrder.OperatorData.UserCode = mobileUser.Code;

            // Only orders already uploaded online may be refunded, because the refund is later
            // submitted to the server through RefundTrade.
            if (queryOrder.UploadStatus != UploadState.OnLine)
            {
                result.ErrMessage = string.Format("单据未上传，不能退款。", payno);
                return result;
            }
            if (queryOrder.SaleStatus == "1")
            {
                result.ErrMessage = string.Format("单据已退货，不能整单退款。", payno);
                return result;
            }
            if (queryOrder.SaleType == OrderType.Returned)
            {
                result.ErrMessage = string.Format("退单单据，不能退单。", payno);
                return result;
            }

            // A deep copy is negated below so that queryOrder keeps the original values, which
            // SaveToOffline later receives alongside the return order.
            SaleOrderData returnOrder = Microsoft.Common.Serial.Copy(queryOrder) as SaleOrderData;

            returnOrder.ItemSaleQty = returnOrder.ItemSaleQty * -1;

            if (returnOrder.ItemList != null && returnOrder.ItemList.Any())
            {//只退库存数大于0的商品
                // Lines with zero or negative quantity are dropped. For example, lines with
                // quantities 2, 0 and 1 leave two lines, which become -2 and -1 below.
                returnOrder.ItemList = returnOrder.ItemList.FindAll(c => c.SaleQuantity > 0);
            }

            // Each remaining line, and each of its child lines, is marked as a return, and its
            // quantity and amount are negated.
            foreach (SaleItemData saleItem in returnOrder.ItemList)
            {
                saleItem.ActionType = SeleItemActionType.Return;
                saleItem.SaleQuantity = saleItem.SaleQuantity * -1;
                saleItem.SaleAmount = saleItem.SaleAmount * -1;

                if (saleItem.ChildItems != null && saleItem.ChildItems.Any())
                {
                    foreach (var item in saleItem.ChildItems)
                    {
                        item.ActionType = SeleItemActionType.Return;
                        item.SaleQuantity = item.SaleQuantity * -1;
                        item.SaleAmount = item.SaleAmount * -1;
                    }
                }
            }
            //过滤支付、正付（现金最多支付退款=总金额）
            foreach (var mPayItem in returnOrder.PayList.FindAll(c => c.PayAction == PayAction.Payment))
            {
                mPayItem.PayAmount = mPayItem.PayAmount * -1;
            }

            #region 四舍五入金额处理

            // GetRefundData receives the already negated order and may adjust it in place before
            // the refund is issued.
            GetRefundData(returnOrder);
            #endregion

            #region 整单退款处理

            bool isRoundCash = false;
            // Cash rounding applies when there is exactly one Payment entry and some entry in the
            // whole pay list uses the CAS pay mode. For example, a single cash payment gives true,
            // while cash plus card gives false.
            if (returnOrder.PayList.Where(f => f.PayAction == PayAction.Payment).ToList().Count == 1)
            {
                if (returnOrder.PayList.Any(f => f.PayMode.PayModeCode.Equals("CAS")))
                {
                    isRoundCash = true;
                }
            }

            // The money is refunded first; if this fails, nothing has been written yet and the
            // method returns the combined error with the bill number.
            SQLResult<object> refundResult = FullRefund(returnOrder, isRoundCash);
            if (!string.IsNullOrWhiteSpace(refundResult.ErrMessage))
            {
                result.ErrMessage = "整单退款失败，单号：" + payno + ", 错误：" + refundResult.ErrMessage;
                return result;
            }

            #endregion

            #region 保存退项数据

            #region 生成退项记录

            List<ReturnItemData> _returnItemList = new List<ReturnItemData>();

            // One return-item record is built per remaining line. Quantity comes from the negated
            // line, so a line sold as 3 is logged as -3.
            returnOrder.ItemList.ForEach(f =>
            {
                ReturnItemData _returnItem = new ReturnItemData();
                _returnItem.BillNo = returnOrder.OrderNo;
                _returnItem.TenantId = returnOrder.TenantId;
                _returnItem.BranchId = returnOrder.BranchId;
                _returnItem.ItemId = f.ItemId;
                _returnItem.ItemName = f.ItemData.ItemName;
                _returnItem.UnitName = f.UnitName;
                _returnItem.Price = f.SalePrice;
                _returnItem.Quantity = f.SaleQuantity;
                _returnItem.Type = ReturnItemType.Superior;
                _returnItem.CardNo = returnOrder.CardNo;
                _returnItem.OperId = mobileUser.Id;
                _returnItem.OperDate = SysEnvironment.WorkTime;
                _returnItem.Reason = returnOrder.ReturnReason;
                _returnItem.IsPaid = "Y";
                _returnItem.Flag = 1;
                _returnItem.DataStatus = ReturnItemDataStatus.INIT;
                _returnItemList.Add(_returnItem);
            });

            #endregion

            // This online submission runs after the money has already been refunded, so a failure
            // here returns an error stating that the amount is already refunded.
            SQLResult<bool> updateResult = m_saleorderproxy.RefundTrade(returnOrder);
            if (!string.IsNullOrEmpty(updateResult.ErrMessage))
            {
                result.ErrMessage = "金额已退,但在线提交退项数据失败" + updateResult.ErrMessage;
                return result;
            }

            // A failed local save is only logged; the refund still continues, because the money
            // and the online data are already committed.
            SQLResult<SaleOrderData> updateReduce = m_saleorderproxy.SaveToOffline(returnOrder,false,queryOrder);
            if (!string.IsNullOrEmpty(updateReduce.ErrMessage))
            {
                GLog.Instance.WriteLog(updateReduce.ErrMessage, GLogEnum.Error);
            }

            // A failed insert of the return-item records is likewise only logged and does not stop
            // the flow.
            SQLResult<List<ReturnItemData>> _result = new ReturnItemLog.ReturnItemProxy().InsertList(_returnItemList);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog(_result.ErrMessage);
            }
            //是打包外卖
            if (returnOrder.FromType == OrderFromType.WCT)
            {
                WctTakeAwayProxy wctTakeAwayProxy = new WctTakeAwayProxy();
                wctTakeAwayProxy.CancelOrder(returnOrder, true);
            }

            //新增菜传数据为 传菜
            DishOutProxy dishOutProxy = new DishOutProxy();
            // The returned lines are saved as dish-out data with the "T" flag.
            dishOutProxy.DishoutSave(returnOrder, returnOrder.ItemList, "", "T");

            if (returnOrder != null)
            {
                DateTimeExtend.GetTotalSeconds(DateTime.Now, returnOrder.CreateTime);
            }

            // The settlement receipt is printed on a background task, using its own copy so that
            // later changes to returnOrder on this thread cannot affect it.
            Task.Factory.StartNew(() =>
            {
                SaleOrderData printData = Serial.Copy(returnOrder) as SaleOrderData;

                PrintTemplate ptemp = new PrintTemplate();
                ptemp.SaleReceipt(printData, printData.ItemList, "结账单", false, 1, OrderFromType.MOBILESHOP_WCT);
            });

            // The logged amount is the negated SaleAmount formatted with "#.##", so 12.5 prints as
            // "12.5" and zero prints as an empty string.
            SpecialOperLogService.WriteSpecialOperLog(string.Format("单号：{0}，进行了整单退款，金额：{1}元", returnOrder?.OrderNo, (-returnOrder.SaleAmount).ToString("#.##")), returnOrder?.OrderNo, LogAction.MobileShopMobileRefund);
            #endregion

            //返回退货小票数据
            ArrayList data = new ArrayList();
            PrintTemplate ty = new PrintTemplate();
            // The return-item receipt is rendered into labels, which are then packed into the
            // ArrayList sent back to the caller.
            SQLResult<List<PrintOutContentLable>> selectResult = ty.MobileShopSaleReceipt(returnOrder, returnOrder.ItemList, false, "退项单");
            if (selectResult.Data != null && selectResult.Data.Count > 0)
            {
                string _Htext = string.Empty;
                for (int i = 0; i < selectResult.Data.Count; i++)
                {
                    PrintOutContentLable _Data = selectResult.Data[i];
                    #region 组织Lable


                    // The first label becomes a two-element array tagged "wh"; every later label
                    // is a plain string.
                    if (i < 1)
                    {
                        data.Add(new string[] { "wh", _Data.Text });
                        continue;
                    }

                    // Text from labels that are not one-line accumulates in _Htext until a
                    // one-line label arrives and the joined text is added as one entry. For
                    // example, labels A, B, C(one-line), D(one-line) yield {"wh",A}, "BC", "D";
                    // text left after the last one-line label is not added.
                    if (_Data.IsOneLine)
                    {
                        if (!string.IsNullOrWhiteSpace(_Htext))
                        {
                            _Htext += _Data.Text;
                        }
                        else
                        {
                            _Htext = _Data.Text;
                        }

                        data.Add(_Htext);
                        _Htext = string.Empty;
                    }
                    else
                    {
                        _Htext += _Data.Text;
                    }
                }
            }
            #endregion

            result.Data = data;
            return result;
        }
        #endregion

        #region 交班数据
        /// <summary>
        /// 交班数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="handoverType">订单类型</param>
        /// <param name="isAllowInputCash"></param>
        /// <param name="inputCash">输入现金</param>
        /// <param name="memo">简要</param>
        /// <returns></returns>
        public SQLResult<object> GetHandoverData(string uuid, string handoverType, string isAllowInputCash, double inputCash, string memo)
        {
            // Only the header of the handover is filled: branch, operator and period. The two
            // lists in the result are always returned empty.
            SQLResult<object> result = new SQLResult<object>();

            //1、查询交班基础数据
            DateTime transferTime = TransferShiftProxy.GetOperatorTransferShiftTime();
            // The period runs from the operator's last transfer time, as returned by
            // TransferShiftProxy, up to now, scoped to the logged-in tenant, branch and operator.
            var query = new TransferShiftQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            query.OperId = SysEnvironment.LoginData.OperatorData.UserId;
            query.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
            query.BeginOperDate = transferTime;//操作员上次交班时间
            query.EndOperDate = DateTime.Now;

            // The returned summary supplies the branch code and the operator id for the model.
            var data = this._transferShiftProxy.Select(query, 100);

            //返回要更改的数据
            HandoverModel _data = new HandoverModel()
            {
                BranchNoAndName = data.BranchCode,
                OperIdAndName = data.OperId.ToString(),
                HandBeginDate = query.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"),
                HandEndDate = query.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")
            };

            result.Data = new { Data = _data, tlist = new ArrayList(), data = new List<string>() };
            return result;
        }
        #endregion

        #region 单品折扣
        /// <summary>
        /// 单品折扣
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="operType"></param>
        /// <param name="operValue"></param>
        /// <param name="isSave"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId">品项的rowno</param>
        /// <param name="DishNoAndSpec">品项ID</param>
        /// <param name="reason"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SQLResult<bool> FixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string dishIntId, string DishNoAndSpec, string reason, string operId)
        {
            // Any exception, including a non-numeric dishIntId or a table with no non-temporary
            // order, is caught below and returned as ErrMessage with Data left false.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                GLog.Instance.WriteLog($"单品折扣开始,数据：tableNo-{tableNo}，dishIntId-{dishIntId},DishNoAndSpec-{DishNoAndSpec},operType-{operType},operValue-{operValue},operId-{operId}");
                #region 权限控制
                OperatorData mobileUser = GetMobileUser(operId);
                GrantData grant = new GrantData { Grant = mobileUser.PosGrant };
                // The operator must hold the single-item discount grant before the table is even
                // looked up.
                if (!grant.DiscountOne)
                {
                    result.ErrMessage = "您没有单品折扣权限，请联系管理员";
                    return result;
                }
                #endregion

                var saleOrderproxy = new SaleOrderProxy();

                // The table is resolved from its number, and only the first match is used.
                var deskInfo = GetTableByCardNo(tableNo, "", "0").FirstOrDefault();
                if (deskInfo == null)
                {
                    result.ErrMessage = "没有找到对应的桌台!";
                    return result;
                }
                if (deskInfo.OrderList == null || deskInfo.OrderList.Count < 1)
                {
                    result.ErrMessage = "没有找到对应的单号!";
                    return result;
                }
                // The discount applies to the first non-temporary order on the table.
                var fixOrder = deskInfo.OrderList.Find(c => !c.IsTemporary);
                // An item must match both the row number and the item id given as text, so two
                // lines of the same item are told apart by row.
                var fixItem = fixOrder.ItemList.Where(x => x.RowNo == Convert.ToInt32(dishIntId) && x.ItemId.ToString() == DishNoAndSpec).FirstOrDefault();
                if (fixItem == null || fixItem.ItemId == 0)
                {
                    result.ErrMessage = "该点菜记录不存在";
                    return result;
                }
                if (fixItem.DiscountReason == DiscountReason.CustomGift)
                {
                    result.ErrMessage = "赠送品项不允许折扣!";
                    return result;
                }
                // Discounts are refused for gift lines and for items whose default option does not
                // allow discounting, both before any change is made.
                if (fixItem.ItemData.DefaultOptionData.IsAllowDiscount != "Y")
                {
                    result.ErrMessage = "品项不允许手工折扣!";
                    return result;
                }
                // In amount mode ("2") the value may not exceed the original attached amount plus
                // the original real amount. For example, 30 + 8 allows up to 38, so 40 is
                // rejected.
                if (operType == "2" && operValue > (fixItem.OriginalAttcahAmount + fixItem.OriginalRealAmount))
                {
                    result.ErrMessage = "输入金额大于原价!";
                    return result;
                }
                // Any operType other than "2" is treated as a proportion. The logged-in user's
                // discount limit is passed along, and the item is changed in place before it is
                // saved.
                SaleOrderTool.SetSaleItemDiscountPrice(fixItem, (operType == "2" ? DiscountMode.Amount : DiscountMode.Proportion), operValue, SysEnvironment.LoginData.OperatorData.DiscountLimitAmount);

                // Mobile-shop orders are saved through DiscountItem; all other orders get their
                // sale amount recalculated from the lines and are then saved through Update.
                if (fixOrder.FromType == OrderFromType.MOBILESHOP)
                {
                    SQLResult<SaleOrderData> update = saleOrderproxy.DiscountItem(fixOrder, fixItem);
                    if (!string.IsNullOrEmpty(update.ErrMessage))
                    {
                        GLog.Instance.WriteLog("手机订单进行保存到本地并提加服务器操作失败，ErrMessage：" + update.ErrMessage);
                        result.ErrMessage = update.ErrMessage;
                        return result;
                    }
                }
                else
                {
                    fixOrder.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(fixOrder);

                    SQLResult<SaleOrderData> update = saleOrderproxy.Update(fixOrder,true);

                    if (!string.IsNullOrEmpty(update.ErrMessage))
                    {
                        GLog.Instance.WriteLog("打折后需重新计算订单应收金额操作失败，ErrMessage：" + update.ErrMessage);
                        result.ErrMessage = update.ErrMessage;
                        return result;
                    }
                }
                // Only the proportion text carries a placeholder, so an operValue of 85 logs
                // "折让比例：85%"; the amount-mode text does not include operValue.
                SpecialOperLogService.WriteSpecialOperLog($"移动pos-品项：“{fixItem.ItemName}”,{string.Format(operType == "2" ? "按金额折让" : "按比例折让，折让比例：{0}%", operValue)},折让后金额：{fixItem.SaleRealAmount.ToString("#.##")}元", fixOrder?.OrderNo, LogAction.ItemFixPriceMobile, operId);
                result.Data = true;
                return result;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"单品折扣操作失败,数据：tableNo-{tableNo}，dishIntId-{dishIntId},DishNoAndSpec-{DishNoAndSpec},operType-{operType},operValue-{operValue},operId-{operId}，ErrMessage：{ex.ToString()}");
                result.ErrMessage = ex.Message;
                return result;
            }
        }
        #endregion

        #region 解除桌台锁
        /// <summary>
        /// 餐桌锁台释放
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public SQLResult<bool> ReleaseTableLock(string tableNo, string operId, string _uuid)
        {
            // The result is replaced wholesale by UnLocked's result once the desk is found.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                var deskData = GetTableByCardNo(tableNo, "", "0").FirstOrDefault();
                if (deskData == null)
                {
                    result.ErrMessage = $"没有找到桌位的信息";
                    return result;
                }

                if (deskData != null)
                {
                    // The lock is released by desk name with an owner key made of the operator id
                    // and the uuid, for example "12_abc".
                    result = UnLocked(deskData.DeskName, operId + "_" + _uuid);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("释放锁失败,数据：tableNo-" + tableNo + "，ErrMessage：" + ex.ToString());
                result.ErrMessage = ex.Message;
            }
            return result;
        }
        #endregion

        #region 打开桌台时查询是否已被锁
        /// <summary>
        /// 餐桌锁台状态查询接口
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public SQLResult<string> QueryTableLockState(string operId, string tableNo)
        {
            // Data carries a status code: "200" is kept when the desk is missing, the lock lookup
            // fails or the table is held, "000" is set when no lock is reported, and "201" is set
            // on an exception.
            SQLResult<string> result = new SQLResult<string>();
            try
            {
                result.Data = "200";

                var deskData = GetTableByCardNo(tableNo, "", "0").FirstOrDefault();
                if (deskData == null)
                {
                    result.ErrMessage = $"没有找到桌位的信息";
                    return result;
                }

                // The lock state is read as a normal lock under the owner label "移动POS:" plus the
                // operator id.
                var lockResult = m_tableLockProxy.GetLocked(deskData.DeskName, TableLockType.Normal, false, "移动POS:"+operId);
                if (!string.IsNullOrWhiteSpace(lockResult.ErrMessage))
                {
                    result.ErrMessage = lockResult.ErrMessage;
                    return result;
                }

                // A non-empty Tag means the table is held, and its text is returned to the caller
                // as the error message.
                if (lockResult.Tag != null && !string.IsNullOrWhiteSpace(lockResult.Tag.ToString()))
                {
                    result.ErrMessage = lockResult.Tag.ToString();
                    return result;
                }
                result.Data = "000";
            }
            catch (Exception ex)
            {
                result.Data = "201";
                GLog.Instance.WriteLog("检查餐桌锁台状态接口出错：operId-"+operId+",tableNo -" + tableNo + "，ErrMessage：" + ex.ToString());
                result.ErrMessage = "检查餐桌锁台状态接口出错了";
            }
            return result;
        }
        #endregion

    }
}
