/*
 * Table-service operations on a desk's open order: clearing an order that has no live items,
 * moving an order to another desk, presenting a dish free, returning part or all of a dish, and
 * marking a dish as served. Each method reports through an SQLResult, where a non-empty ErrMessage
 * means failure and Data carries the outcome. ReturnDish breaks this pattern on success by putting
 * the item name in ErrMessage. The methods that look a desk up take its order as OrderList[0] and
 * test each proxy or DAO result's ErrMessage before the next step. TransferOrder and ReturnDish
 * raise LocalDALCacheData.Instance.IsReceivedDeskOrder so that cached desk data is reloaded.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.DCB.Serivce
{
    /// <summary>
    /// 服务操作类
    /// </summary>   
    public partial class DCBService
    {
        /// <summary>
        /// 清空桌台订单
        /// </summary>
        /// <param name="deskData">桌台</param>
        /// <returns>执行的结果</returns>
        private SQLResult<bool> ClearDesk(DeskData deskData)
        {
            // Requires deskData to hold at least one order; only OrderList[0] is examined and
            // deleted, and other orders on the desk are ignored.
            SQLResult<bool> result = new SQLResult<bool>();
            SaleOrderData _orderData = deskData.OrderList[0];
            foreach (SaleItemData item in _orderData.ItemList)
            {
                // An item blocks clearing unless it is a Premium line or is cancelled or in
                // accounting. IsExistEffectItems uses the same test, so an order holding only
                // cancelled items and a Premium line can be deleted.
                if (item.Memo != "Premium" && item.ProgressState != SaleItemProgressStatus.Cancel && item.ProgressState != SaleItemProgressStatus.Accounting)
                {
                    result.Data = false;
                    result.ErrMessage = "存在已点品项不能消台!";
                    return result;
                
                }
            }
            //做删除操作
            SQLResult<SaleOrderData> resultDel = m_orderProxy.Delete(_orderData);
            // The delete counts as failed only when the proxy returns a non-empty ErrMessage; the
            // returned order in Data is not inspected.
            if (!String.IsNullOrEmpty(resultDel.ErrMessage))
            {
                result.Data = false;
                result.ErrMessage = resultDel.ErrMessage;
                return result;
            }

            //记录日志            
            GLog.Instance.WriteLog(string.Format("对餐桌{1}进行删除空单操作，订单号：{0}", _orderData.OrderNo, _orderData.DeskData.DeskName), GLogEnum.OperLogic);
            // The log above is written only after a successful delete; its format places the order
            // number in {0} and the desk name in {1}.
            result.Data = true;
            return result;

        }

        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="fromDesk"></param>
        /// <param name="toDesk"></param>
        /// <returns></returns>
        private SQLResult<bool> TransferOrder(SaleOrderData _saleOrderData, DeskData fromDesk, DeskData toDesk)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            bool hasValidItem = IsExistEffectItems(_saleOrderData);
           
            // A null fromDesk stops the transfer before the proxy is called, leaving Data at its
            // default.
            if (fromDesk == null)
            {
                result.ErrMessage = "未开台不能转桌!";
                return result;
            }

            // The proxy's result replaces the local one, so its Data and ErrMessage are exactly
            // what the caller receives.
            result = m_orderProxy.TransferDeskOrder(_saleOrderData, fromDesk, toDesk, "", true, true);
            if (String.IsNullOrEmpty(result.ErrMessage))
            {
                //发送餐桌转移的信息到总部
                Task.Factory.StartNew(() =>
                {
                    // Head office is notified on a background task that is never awaited, so the
                    // caller gets the transfer result before the message is sent, and an exception
                    // in SendTransferDesk does not reach the caller. FromBillNo and ToBillNo are
                    // both the order's own number because the same order moves desks.
                    TransferItemModel _model = new TransferItemModel
                    {
                        TenantId = (long)SysEnvironment.LoginData.OperatorData.TenantId,
                        BranchId = (long)SysEnvironment.LoginData.OperatorData.BranchId,
                        TransferTime = DateTime.Now,
                        FromBillNo = _saleOrderData.OrderNo,
                        FromDeskId = (long)fromDesk.DeskId,
                        FromDeskName = fromDesk.DeskName,
                        FromAreaId = (long)fromDesk.AreaId,
                        FromAreaName = fromDesk.AreaName,
                        ToDeskId = (long)toDesk.DeskId,
                        ToAreaId = (long)toDesk.AreaId,
                        ToAreaName = toDesk.AreaName,
                        ToDeskName = toDesk.DeskName,
                        ToBillNo = _saleOrderData.OrderNo,
                        TransferOperId = SysEnvironment.LoginData.OperatorData.UserId
                    };
                    SaleOrderProxy _proxy = new SaleOrderProxy();
                    _proxy.SendTransferDesk(_model);
                });
            }

            //更新缓存中餐位（餐桌中心需要刷新缓存中的数据。原因：餐位由餐台管理进行分配。）
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            // The cache flag above is set on both success and failure of the transfer.
            return result;
        }

        /// <summary>
        /// 是否存在有效品项
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private bool IsExistEffectItems(SaleOrderData _order)
        {
            // A null order counts as having no valid items, so the method returns false instead of
            // throwing.
            if (_order == null)
            {
                return false;
            }

            // Returns true at the first item that is neither a Premium line nor cancelled nor in
            // accounting; an empty ItemList yields false.
            foreach (SaleItemData item in _order.ItemList)
            {
                if (item.Memo != "Premium" && item.ProgressState != SaleItemProgressStatus.Cancel && item.ProgressState != SaleItemProgressStatus.Accounting)
                {
                    return true;
                }
            }

            return false;
        }

 

        /// <summary>
        /// 赠送菜品
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        private SQLResult<bool> PresentDish(string tableNo, string dishNo, string operId)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                SQLResult<List<DeskData>> resultOrder = new SQLResult<List<DeskData>>();
                //z增加桌台权限限制：参数 通过包列(true)或未开台(false)
                resultOrder = m_deskProxy.GetTableByDeskCode(tableNo, "", false, "1");                

                // A null result, null Data or an empty list all mean the table code matched no
                // desk; after this only the first matching desk is used.
                if (resultOrder == null || resultOrder.Data == null || resultOrder.Data.Count == 0)
                {
                    result.ErrMessage = "没找到桌台" + tableNo;
                    return result;
                }

                DeskData deskData = resultOrder.Data.FirstOrDefault();
                // With several orders on the desk the request is refused and referred to the front
                // desk; processing goes on only with exactly one order.
                if (deskData.OrderList.Count > 1)
                {
                    result.ErrMessage = "存在多订单，请到前台";
                    return result;
                }
                if (deskData.OrderList == null || deskData.OrderList.Count < 1)
                {
                    
                    result.ErrMessage = "没找到对应的单号";
                    return result;
                }
                SaleOrderData _order = deskData.OrderList[0];

                // Only the first line whose ItemCode equals dishNo is considered, even when the
                // dish was ordered on several lines.
                SaleItemData _saleItemData = _order.ItemList.Where(x => x.ItemCode == dishNo).FirstOrDefault();
                if (_saleItemData == null)
                {
                    result.ErrMessage = "没找到对应点菜记录";
                    return result;
                }
                // These checks run in order and the first failure is returned: lines linked by
                // SpellItemId above zero, an order with any payment, a line already donated and
                // Premium lines are all refused.
                if (_saleItemData.SpellItemId > 0)
                {
                    result.ErrMessage = "拼项不允许赠送";
                    return result;


                }
                if (_order != null && _order.PayList!=null && _order.PayList.Count>0)
                {
                    result.ErrMessage = string.Format("订单已支付,不能赠送", _order.OrderNo);
                    return result;
                }
                if (_saleItemData.DiscountType == DiscountType.Donation)
                {
                    result.ErrMessage = string.Format("已经赠送,不能再赠！");
                    return result;

                }
                if (_saleItemData.Memo == "Premium")
                {
                    result.ErrMessage = string.Format("附加费用不能赠送");
                    return result;

                }

                //权限验证
                string operCard = "";
                // The operator named by operId is read under the logged-in tenant's code.
                // CheckOperatorMobPosGrant must then grant the Presented right to that operator's
                // Code, so the permission is checked for operId rather than for the logged-in
                // user.
                SQLResult<OperatorData> operData = m_operatorDao.Select(0,operId, SysEnvironment.LoginData.OperatorData.TenantCode);

                if (operData == null || !string.IsNullOrEmpty(operData.ErrMessage))
                {
                    result.ErrMessage =operData.ErrMessage;
                    return result;
                }
                OperatorData oper = operData.Data;
                var authResult = m_operatorProxy.CheckOperatorMobPosGrant(oper.Code, PosOperatorGrant.Presented, 0, 0);
                if (!String.IsNullOrEmpty(authResult.ErrMessage))
                {
                    result.ErrMessage = authResult.ErrMessage;
                    return result;
                }


                // The authorising operator's code is kept for the special-operation log. The
                // amount for the log is read from OriginalRealAmount before RewardItem runs, so it
                // shows the value of the line before it was presented.
                operCard = oper.Code;

                //需要赠送的金额
                string massPrice = _saleItemData.OriginalRealAmount.ToShow();




                //赠送菜品


                SQLResult<SaleOrderData> RewardResult = m_orderProxy.RewardItem(_order, _saleItemData, _saleItemData.SaleQuantity);
                // RewardItem is given the line's full SaleQuantity, so the whole line is
                // presented. A non-empty ErrMessage from it ends the method with Data false.
                if (!String.IsNullOrEmpty(RewardResult.ErrMessage))
                {
                    result.ErrMessage = RewardResult.ErrMessage;
                    return result;
                }

                // Data is set before the special log is written; the log records item name,
                // amount, order number and the authorising operator's code under
                // LogAction.RewardItem.
                result.Data = true;               

                SpecialOperLogService.WriteSpecialOperLog(string.Format(@"赠送品项“{0}”，金额：{1}元", _saleItemData.ItemName, massPrice),
                    _order?.OrderNo,
                    LogAction.RewardItem,
                       operCard,
                       BillLogType.Normal);

            }
            catch (Exception ex)
            {
                // Any exception, including one from the lookups or permission checks, becomes a
                // prefixed error message and Data stays false.
                result.ErrMessage = "操作失败:"+ex.Message;
            }
            return result;

        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="returnQty"></param>
        /// <param name="reason"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SQLResult<bool> ReturnDish(string tableNo, string dishNo, int returnQty, string reason, string operId)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {               
                SQLResult<List<DeskData>> resultOrder = new SQLResult<List<DeskData>>();
                //z增加桌台权限限制：参数 通过包列(true)或未开台(false)
                resultOrder = m_deskProxy.GetTableByDeskCode(tableNo, "", false, "1");

                if (resultOrder == null || resultOrder.Data == null || resultOrder.Data.Count == 0)
                {
                    result.ErrMessage = "没找到餐台" + tableNo;
                    return result;
                }

                DeskData deskData = resultOrder.Data.FirstOrDefault();
                if (deskData.OrderList.Count > 1)
                {
                    result.ErrMessage = "存在多订单，请到前台";
                    return result;
                }
                if (deskData.OrderList == null || deskData.OrderList.Count < 1)
                {
                    result.ErrMessage = tableNo + "没有开台";
                    return result;
                }
                SaleOrderData _order = deskData.OrderList[0];

                // Candidates must match dishNo and still have a positive quantity, so lines
                // already fully returned are skipped.
                var itemList = _order.ItemList.Where(x => x.ItemCode == dishNo && x.SaleQuantity > 0).ToList();
                if (itemList == null || itemList.Count == 0)
                {
                    result.ErrMessage = tableNo + "没有点菜";
                    return result;
                }
                // The first candidate whose quantity covers returnQty is chosen, and a return is
                // never split across lines. For example, with lines of 2 and 3 portions, returnQty
                // 3 picks the second line, while returnQty 4 matches none and is referred to the
                // front desk.
                SaleItemData _saleItemData = itemList.Where(x => x.SaleQuantity >= returnQty).FirstOrDefault();
                if (_saleItemData == null)
                {
                    result.ErrMessage = "有多项,请到前台处理";
                    return result;
                }
                // A line linked to another through SpellItemId cannot be returned on its own; such
                // lines are cancelled together with their main line further down.
                if (_saleItemData.SpellItemId > 0)
                {
                    result.ErrMessage = "拼项不允许退菜";
                    return result;

                }
                if (_saleItemData.Memo == "Premium")
                {
                    result.ErrMessage = string.Format("附加费用不能退");
                    return result;

                }


                //权限验证
                if (m_currentOperCode != "1001")
                {
                    // The permission check is skipped when m_currentOperCode is "1001". Otherwise
                    // the operator is loaded from that field through GetUser, not from the operId
                    // argument, and the DeleteBill flag that GrantData reports for its PosGrant
                    // value must be set.
                    OperatorData oper = GetUser(m_currentOperCode);
                    if (oper == null)
                    {
                        result.ErrMessage = "验证权限失败";
                        return result;
                    }

                    bool authResult1 = new GrantData()
                    {
                        Grant = oper.PosGrant
                    }.DeleteBill;

                    if (!authResult1)
                    {
                        result.ErrMessage = "没有退菜权限 ";
                        return result;
                    }
                }
                // Records the order's number, amount and item count before anything changes,
                // pairing with the second log written just before ReturnItem.
                GLog.Instance.WriteLog(string.Format("DCB退菜开始_OrderNo:{0}_SaleAmount:{1},ItemCount:{2}", _order.OrderNo, _order.SaleAmount, _order.ItemList?.Count ?? 0), GLogEnum.OperJson);
                SaleOrderData cloneOrderData = null;
                try
                {
                    // cloneOrderData refers to the same object as _order, not a copy; it only
                    // serves the paid-order check and the promotion lookup.
                    cloneOrderData = _order;
                    if (cloneOrderData != null && cloneOrderData.PayList != null && cloneOrderData.PayList.Count > 0)
                    {
                        result.ErrMessage = string.Format("订单[{0}]已支付,不能进行退项！", cloneOrderData.OrderNo);
                        return result;
                    }
                    decimal currentQuantity = _saleItemData.SaleQuantity;
                    decimal currentReturnQuantity = _saleItemData.SaleQuantity;
                    // currentReturnQuantity ends up equal to returnQty. The line selection above
                    // already keeps it within the line's quantity, so the next check passes for
                    // any line chosen there.
                    currentReturnQuantity = returnQty;
                    if (returnQty > currentQuantity)
                    {
                        result.ErrMessage = "退菜数量大于了点菜数量!";
                        return result;
                    }

                    //检查促销赠送数量
                    if (_saleItemData.SalePrice == _saleItemData.OriginalPrice && _saleItemData.DiscountType == DiscountType.Promotion)
                    {
                        // For a promotion line sold at its original price, the reward line is
                        // expected directly after it in ItemList, found by matching RecNo, RowNo,
                        // ItemId and SpecId. The return is refused if the reward would exceed what
                        // stays on the paying line. For example, buying 3 with a reward of 1 and
                        // returning 3 leaves 0, which is below 1.
                        int nowIndex = cloneOrderData.ItemList.FindIndex(f => f.RecNo == _saleItemData.RecNo && f.RowNo == _saleItemData.RowNo 
                        && f.ItemId == _saleItemData.ItemId && f.SpecId == _saleItemData.SpecId);
                        SaleItemData nextItem = nowIndex + 1 < cloneOrderData.ItemList.Count ? cloneOrderData.ItemList[nowIndex + 1] : null;
                        if (nextItem != null && nextItem.IsPromotionReward
                           && nextItem.DiscountType == DiscountType.Promotion
                           && nextItem.SaleQuantity > _saleItemData.SaleQuantity - currentReturnQuantity)
                        {
                            result.ErrMessage = string.Format("[{0}]促销赠送项数量[{1}]大于退项后数量[{2}]", _saleItemData.ItemName, nextItem.SaleQuantity, _saleItemData.SaleQuantity - currentReturnQuantity);
                            return result;
                        }
                    }

                    // postQuantity is what remains on the line; zero marks a full return.
                    decimal postQuantity = currentQuantity - currentReturnQuantity;

                    bool isReturnAll = postQuantity == 0;
                    // The line is edited in place on _order: its quantity drops to the remainder
                    // and ReturnSaleQty accumulates what was returned.
                    _saleItemData.SaleQuantity = postQuantity;
                    _saleItemData.ReturnSaleQty += currentReturnQuantity;
                    if (currentQuantity != 0)
                    {
                        // Amounts are scaled by remaining over previous quantity. An amount of 30
                        // on 3 portions with 1 returned becomes 30 × 2 / 3 = 20, and a full return
                        // scales to 0. The zero guard prevents division by zero.
                        _saleItemData.OriginalAmount = _saleItemData.OriginalAmount * _saleItemData.SaleQuantity / currentQuantity;
                        _saleItemData.SaleAmount = _saleItemData.SaleAmount * _saleItemData.SaleQuantity / currentQuantity;
                    }

                    List<SaleItemData> _spellList = new List<SaleItemData>();

                    // Only on a full return are the lines whose SpellItemId equals this item's
                    // ItemId zeroed, cancelled and collected, so their return can be logged
                    // separately.
                    if (isReturnAll)
                    {
                        //处理拼项
                        _order.ItemList.ForEach(item =>
                        {
                            if (item.SpellItemId == _saleItemData.ItemId)
                            {
                                item.ReturnSaleQty = item.SaleQuantity;
                                item.SaleQuantity = 0;
                                item.ProgressState = SaleItemProgressStatus.Cancel;

                                _spellList.Add(item);
                            }
                        });
                    }


                    // Serial.Copy is called before the returned line is marked cancelled, and
                    // ReturnItem is then sent the copy, not _order.
                    var cloneOrder = Serial.Copy(_order) as SaleOrderData;
                    if (isReturnAll)
                    {
                        _saleItemData.ProgressState = SaleItemProgressStatus.Cancel;
                    }
                    //预切返回的订单只有一个不下单的服务费，把他删除
                    if (cloneOrder.ItemList.Count == 1 && cloneOrder.ItemList[0].Memo == "Premium")
                    {
                        cloneOrder.ItemList.RemoveAt(0);
                    }
                    SaleOrderProxy proxy = new SaleOrderProxy();
                    GLog.Instance.WriteLog(string.Format("DCB退菜中_cloneOrderData_OrderNo:{0}_SaleAmount:{1},ItemCount:{2}", _order.OrderNo, cloneOrder.SaleAmount, cloneOrder.ItemList?.Count ?? 0), GLogEnum.OperJson);
                    // ReturnItem receives the copied order, the original line object and the
                    // returned quantity. A non-empty ErrMessage from it is passed on as the
                    // method's failure.
                    var returnResult = proxy.ReturnItem(cloneOrder, _saleItemData, currentReturnQuantity);
                    if (!string.IsNullOrEmpty(returnResult.ErrMessage))
                    {
                        result.ErrMessage = returnResult.ErrMessage;
                        return result;
                    }
                    // The spell lines cancelled above get their own return log, and only when
                    // there were any.
                    if (_spellList.Count > 0)
                    {
                        proxy.SaveReturnItemLog(cloneOrder, _spellList, null);
                    }

                    // _order takes over UpdateTime from the copy after a successful return.
                    _order.UpdateTime = cloneOrder.UpdateTime;

                    //打印退菜单
                    var needPrint = Serial.Copy(_saleItemData) as SaleItemData;
                    // The printed cancel slip uses a copy of the line set to the returned
                    // quantity, so it shows only what was returned and leaves _saleItemData
                    // unchanged.
                    needPrint.SaleQuantity = currentReturnQuantity;
                    PrintItem(SaleItemProgressStatus.Cancel, _order, needPrint);
                    // Stock is adjusted only for items whose CategoryId is above zero, by the
                    // negated returned quantity. The int cast drops any fraction, so returning 1.5
                    // adjusts by −1. When this step fails, the return has already been saved.
                    if (_saleItemData.ItemData.CategoryId > 0)
                    {
                        var updQuantityResult = UpdateQuantity(_saleItemData.ItemData, 0 - (int)currentReturnQuantity);
                        if (!string.IsNullOrEmpty(updQuantityResult.ErrMessage))
                        {
                            result.ErrMessage = string.Format("退菜[{2}]失败,品项[{0}]沽清:{1}", _saleItemData.ItemData.ItemName, updQuantityResult.ErrMessage, _order.OrderNo);
                            return result;
                        }
                    }
                    result.Data = true;
                    // On success ErrMessage holds the item name, so callers must judge success by
                    // Data and not by an empty ErrMessage.
                    result.ErrMessage = _saleItemData.ItemName;

                    //更新缓存中餐台的状态
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                }
                catch (Exception ex)
                {
                    // Both catch blocks store only the exception message, leaving Data false.
                    result.ErrMessage = ex.Message;
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                return result;
            }
            return result;
        }
        /// <summary>
        /// 菜品出品
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        public SQLResult<bool> DishMakeOut(string uuid, string tableNo, string dishNo)
        {

            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // The desk comes from GetTableByTableNo, and only the first desk and its first
                // order are used.
                DeskData deskData = GetTableByTableNo(tableNo, "").FirstOrDefault();
                if (deskData == null)
                {
                    result.ErrMessage = "没有找到对应的桌台!";
                    return result;
                }
                if (deskData.OrderList == null || deskData.OrderList.Count < 1)
                {

                    result.ErrMessage = "没找到对应的单号";
                    return result;
                }
                SaleOrderData _order = deskData.OrderList[0];
                // The sale line is looked up only to confirm that the dish was ordered; the record
                // to mark as served comes from the query below.
                SaleItemData _saleItemData = _order.ItemList.Where(x => x.ItemCode == dishNo).FirstOrDefault();
                if (_saleItemData == null)
                {
                    result.ErrMessage = "没找到点菜记录";
                    return result;
                }

                DishOutQuery query = new DishOutQuery();
                query.OrderBy = " a.int_id ";
                // The filter is built as SQL text on order number, dish code and branch, with
                // single quotes in the two string values doubled. Rows come back ordered by
                // a.int_id.
                query.Where = " a.ch_billno ='" + (_order.OrderNo ?? "").Replace("'", "''") + "' and a.ch_dishno = '" + (dishNo ?? "").Replace("'", "''") + "' and a.branchid =" + SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                var SearchResult = m_dishOutProxy.Select(query);
                if (!String.IsNullOrEmpty(SearchResult.ErrMessage))
                {
                    result.ErrMessage = SearchResult.ErrMessage;
                    return result;
                }
                // At least one pending record is needed; when there is none, a second query tells
                // "already served" apart from "nothing pending".
                if (SearchResult.Data == null || SearchResult.Data.Count == 0)
                {

                    // SelectOut runs with the same query, and any row it returns is taken to mean
                    // the dish was served already.
                    if(m_dishOutProxy.SelectOut(query).Data?.Count > 0)
                    {
                        result.ErrMessage = "该菜已出品";
                    }
                    else
                    {
                        result.ErrMessage = "没有待出品记录";
                    }
                    result.Data = false;
                    return result;
                }
                // The first record with Num above NumOut is still pending. If none is, the first
                // record is taken and rejected just below. For example, Num 2 with NumOut 1 still
                // allows one more serving.
                DishOutData _data = SearchResult.Data.FirstOrDefault(x => x.Num > x.NumOut) ?? SearchResult.Data[0];
                if (_data.Num > _data.NumOut)
                {
                    //出品
                    SQLResult<DishOutData> InsertResult = m_dishOutDao.OutInsert(_data);
                    // OutInsert is given the pending record, and a non-empty ErrMessage from it
                    // fails the call with Data false.
                    if (!String.IsNullOrEmpty(InsertResult.ErrMessage))
                    {
                        result.ErrMessage = InsertResult.ErrMessage;
                        return result;
                    }


                }
                else
                {
                    result.ErrMessage = "已出品不需再出品";
                    return result;
                }


                result.Data = true;


            }
            catch (Exception ex)
            {
                // Exceptions become a failure message with the exception text appended, and Data
                // stays false.
                result.ErrMessage = "出品失败:"+ex.Message;
            }
            return result;

        }

    }
}
