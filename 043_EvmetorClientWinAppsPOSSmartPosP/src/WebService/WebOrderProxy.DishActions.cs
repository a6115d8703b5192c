/*
 * Handles dish-level requests from a mobile ordering client: finding or creating a table's order
 * number, returning ordered items, recording kitchen output, moving items to another table and
 * saving dish-out records. Each public method builds an SQLResult, returns early with ErrMessage
 * set when a check fails, and turns caught exceptions into ErrMessage, so callers treat an empty
 * ErrMessage as success. Table state comes from GetTableByCardNo, which yields desks with their
 * orders. Orders are changed through the shared proxy fields (m_saleorderproxy, m_orderProxy,
 * m_deskProxy, m_dishOutProxy, m_dishOutDao) or through freshly created SaleOrderProxy and
 * DishOutProxy instances. Any side effects that finished before a later step failed stay in place.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        #region 查询订单单号
        /// <summary>
        /// 查询单号
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <param name="original"></param>
        /// <returns></returns>
        public SQLResult<string> GetBillNo(string tableno, string kind, string original)
        {
            // On every early return Data stays null and ErrMessage carries the reason; on success
            // Data holds the order number.
            var m_SQLResult = new SQLResult<string>();
            try
            {
                var resStr = string.Empty;
                // Passed to GetTableByCardNo and, when not empty, used to pick the caller's own
                // order among several open ones.
                string _sxid = "";
                #region 原有逻辑
                List<SaleOrderData> orderList = null;
                DeskData desk = null;

                //获取桌位信息
                if (tableno != "Q000")
                {
                    desk = GetTableByCardNo(tableno, _sxid, "0").FirstOrDefault();
                    // An unknown table is reported rather than creating an order for it.
                    if (desk == null)
                    {
                        m_SQLResult.ErrMessage = $"没有找到桌位[{tableno}]的信息";
                        return m_SQLResult;
                    }
                    if (desk.OrderList.Count >= 1)
                    {
                        // An order counts as open only if it has no payment rows and its PayState
                        // is not Payed; both tests are needed because either one alone can mark it
                        // as paid.
                        orderList = desk.OrderList.FindAll(f => (Equals(f.PayList, null) || f.PayList.Count == 0) && f.PayState != OrderPayState.Payed);
                    }
                }

                // With kind "1" an existing order is only looked up; no new order number is handed
                // out while the table has several open orders.
                if (kind == "1") //如果为查单操作，且桌位订单已付款，或未点菜 则不返回单号
                {
                    if (orderList != null && orderList.Count >= 1)
                    {
                        if (!string.IsNullOrEmpty(_sxid))
                        {
                            resStr = orderList.Find(f => f.sxid.Equals(_sxid))?.OrderNo ?? "";
                        }
                        // Worked cases: two open orders on a real desk give the "unpaid orders"
                        // error, one open order gives its number, and an empty list leaves resStr
                        // empty so a new order is created below.
                        if (string.IsNullOrEmpty(resStr) && orderList != null && orderList.Count >= 1)
                        {
                            if (desk != null && orderList.Count > 1)
                            {
                                // The message counts the open orders that triggered the error.
                                m_SQLResult.ErrMessage = $"桌位[{tableno}]存在[{orderList.Count}]张未付款订单";
                                return m_SQLResult;
                            }

                            else if (orderList.Count == 1)
                            {
                                resStr = orderList[0].OrderNo;
                            }
                        }
                    }
                }
                else
                {
                    if (orderList != null)
                    {
                        // Other kinds reuse an order only if exactly one open order is an empty
                        // table-opening order; the number then comes from that order.
                        if (orderList.Count(c => c.Memo.Contains("开台订单") && (c.ItemList == null || !c.ItemList.Any())) == 1)
                        {
                            // The count just checked is exactly one, so First finds the matching
                            // empty table-opening order.
                            resStr = orderList.First(c => c.Memo.Contains("开台订单") && (c.ItemList == null || !c.ItemList.Any())).OrderNo;
                        }
                    }
                }

                // Reached whenever no reusable number was found, including the "Q000" case;
                // original "1" creates the order with "PD", any other value with "MP".
                if (string.IsNullOrEmpty(resStr))
                {
                    var result = m_saleorderproxy.CreateInitOrder(null, original == "1" ? "PD" : "MP");

                    // The creation error is copied even when empty, so a successful creation
                    // leaves ErrMessage empty.
                    m_SQLResult.ErrMessage = result.ErrMessage;
                    if (string.IsNullOrEmpty(result.ErrMessage) && result.Data != null)
                    {
                        resStr = result.Data.OrderNo;
                    }
                }
                #endregion
                // Data is set even when creation failed, in which case it is an empty string
                // alongside the error text.
                m_SQLResult.Data = resStr; //返回特定字符串
            }
            catch (Exception err)
            {
                m_SQLResult.ErrMessage = err.Message;
            }
            return m_SQLResult;
        }
        #endregion

        #region 点菜退项
        /// <summary>
        /// 点菜退项
        /// </summary>
        /// <param name="tableNo">桌台号</param>
        /// <param name="dishIntId">菜品ItemId</param>
        /// <param name="dishNo">菜品编码</param>
        /// <param name="returnQty">退菜数量</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public SQLResult<bool> ReturnDish(string uuid, string operId, string tableNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason)
        {
            var m_SQLResult = new SQLResult<bool>();
            // Null is replaced because reason is later written into the item's Memo.
            reason = reason ?? "";
            try
            {
                var operData = GetMobileUser(operId);
                // The operator's PosGrant is wrapped in GrantData so its DeleteBill right can
                // decide whether returns are allowed.
                var grantData = new GrantData() { Grant = operData.PosGrant };
                if (!grantData.DeleteBill)
                {
                    m_SQLResult.ErrMessage = "您没有退菜权限，请联系管理员";
                    return m_SQLResult;
                }

                var desk = GetTableByCardNo(tableNo, "", "0").FirstOrDefault();
                if (desk == null)
                {
                    m_SQLResult.ErrMessage = "没有找到对应的桌台!";
                    return m_SQLResult;
                }
                // Returns are handled only for tables with a single order; several orders must be
                // handled at the front desk.
                if (desk.OrderList.Count > 1)
                {
                    m_SQLResult.ErrMessage = "餐桌存在多订单，不允许退，请到前台退!";
                    return m_SQLResult;
                }
                if (desk.OrderList == null || desk.OrderList.Count < 1)
                {
                    m_SQLResult.ErrMessage = "没有找到对应的单号!";
                    return m_SQLResult;
                }
                var order = desk.OrderList[0];
                //修改菜品数据
                var _saleItemData = order.ItemList.Where(x => x.RowNo == Convert.ToInt32(dishIntId) && x.ItemId.ToString() == dishNo).FirstOrDefault();
                if (_saleItemData == null)
                {
                    m_SQLResult.ErrMessage = "没有找到对应的点菜记录!";
                    return m_SQLResult;
                }
                if (_saleItemData.SaleQuantity == decimal.Zero)
                {
                    m_SQLResult.ErrMessage = "该菜品数量为0，已退菜完毕!";
                    return m_SQLResult;
                }
                // A positive SpellItemId marks an item attached to another one; only the parent
                // can be returned, and its attached items follow it when it is fully returned.
                if (_saleItemData.SpellItemId > 0)  //拼项则退菜失败
                {
                    m_SQLResult.ErrMessage = "拼项不允许退项!";
                    return m_SQLResult;
                }

                // Items whose Memo is "Premium" are surcharges and are rejected for both returns
                // and transfers.
                if (_saleItemData.Memo == "Premium")
                {
                    m_SQLResult.ErrMessage = $"附加费用不能退菜！";
                    return m_SQLResult;
                }
                var orderData = order;

                // Any payment row on the order blocks the return.
                if (orderData != null && null != orderData.PayList && orderData.PayList.Count > 0)
                {
                    m_SQLResult.ErrMessage = $"订单[{orderData.OrderNo}]已支付,不能进行退项！";
                    return m_SQLResult;
                }
                // The quantity before the return is kept so amounts can be scaled afterwards.
                var quantity = _saleItemData.SaleQuantity; //获取退，数量
                var returnQty1 = _saleItemData.SaleQuantity;
                returnQty1 = returnQty;
                // Example: 2 ordered and 3 requested is rejected; 2 ordered and 2 requested
                // empties the line.
                if (returnQty > quantity)
                {
                    m_SQLResult.ErrMessage = "退菜数量大于了点菜数量!";
                    return m_SQLResult;
                }
                //促销赠送项数量校验
                if (_saleItemData.SalePrice == _saleItemData.OriginalPrice && _saleItemData.DiscountType == DiscountType.Promotion)
                {
                    var itemIndex = orderData.ItemList.FindIndex(f => f.RecNo == _saleItemData.RecNo && f.RowNo == _saleItemData.RowNo && f.ItemId == _saleItemData.ItemId && f.SpecId == _saleItemData.SpecId);
                    // The reward is looked up by position, so it must sit directly after its
                    // source row in ItemList.
                    var rewardItem = itemIndex + 1 < orderData.ItemList.Count ? orderData.ItemList[itemIndex + 1] : null;
                    if (rewardItem != null && rewardItem.IsPromotionReward && rewardItem.DiscountType == DiscountType.Promotion && rewardItem.SaleQuantity > _saleItemData.SaleQuantity - returnQty1)
                    {
                        m_SQLResult.ErrMessage = $"[{_saleItemData.ItemName}]促销赠送项数量[{rewardItem.SaleQuantity}]大于退项后数量[{_saleItemData.SaleQuantity - returnQty1}]";
                        return m_SQLResult;
                    }
                }
                #region 修改退菜逻辑 begin
                //将退菜菜品的相关参数进行修改
                _saleItemData.SaleQuantity = quantity - returnQty1; //退菜剩余数量
                var isAll = _saleItemData.SaleQuantity == 0; //是否退完
                _saleItemData.ReturnSaleQty += returnQty1; //后台已退菜量
                // Amounts are scaled by remaining over original quantity: SaleAmount 30 for 3 with
                // 1 returned becomes 30 × 2 / 3 = 20.
                if (quantity != 0)
                {
                    //修改整体价格
                    _saleItemData.OriginalAmount = _saleItemData.OriginalAmount * _saleItemData.SaleQuantity / quantity;
                    _saleItemData.SaleAmount = _saleItemData.SaleAmount * _saleItemData.SaleQuantity / quantity;
                }
                //退菜拼项
                var _spellList = new List<SaleItemData>();
                // A full return also zeroes every attached item whose SpellItemId equals this
                // ItemId, marks it Return and collects it for the return log.
                if (isAll)
                {
                    order.ItemList.ForEach(item =>
                    {
                        if (item.SpellItemId == _saleItemData.ItemId)
                        {
                            item.ReturnSaleQty = item.SaleQuantity;
                            item.SaleQuantity = decimal.Zero;
                            item.ProgressState = SaleItemProgressStatus.Return;
                            _spellList.Add(item);
                        }
                    });
                }
                // The Serial.Copy result is what goes to ReturnItem; the cached order only takes
                // UpdateTime back from it afterwards.
                var _order = Microsoft.Common.Serial.Copy(order) as SaleOrderData;
                if (isAll)
                {
                    _saleItemData.ProgressState = SaleItemProgressStatus.Return;
                }
                // A copy left holding only a surcharge row has that row removed before it is sent.
                if (_order.ItemList.Count == 1
                    && _order.ItemList[0].Memo == "Premium")
                    _order.ItemList.RemoveAt(0);

                var orderProxy = new SaleOrderProxy();
                // The reason is stored on the item just before ReturnItem receives it.
                _saleItemData.Memo = reason;
                // A failure here stops before the attached-item log, printing and stock update.
                var result = orderProxy.ReturnItem(_order, _saleItemData, returnQty1);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    m_SQLResult.ErrMessage = result.ErrMessage;
                    return m_SQLResult;
                }
                if (_spellList.Count > 0) //保存拼项
                {
                    // Attached items zeroed above are logged against the same copied order with no
                    // third argument.
                    orderProxy.SaveReturnItemLog(_order, _spellList, null);
                }
                // Keeps the cached order's update time in step with the one the return produced.
                order.UpdateTime = _order.UpdateTime; //更新订单时间
                #endregion 修改退菜逻辑 end
                //打印退菜信息
                var _printsaleItemData = Microsoft.Common.Serial.Copy(_saleItemData) as SaleItemData;
                _printsaleItemData.SaleQuantity = returnQty1;
                this.PrintItem(SaleItemProgressStatus.Return, order, _printsaleItemData,operId);
                //沽清
                if (_saleItemData.ItemData.CategoryId > 0)
                {
                    var qtyResult = UpdateQuantity(_saleItemData.ItemData, 0 - (int)returnQty1);
                    if (!string.IsNullOrEmpty(qtyResult.ErrMessage))
                    {
                        // ReturnItem and printing have already run when this error is reported, so
                        // the message names the order and item whose stock update failed.
                        m_SQLResult.ErrMessage = $"退菜[{order.OrderNo}]失败,品项[{_saleItemData.ItemData.ItemName}]沽清:{qtyResult.ErrMessage}";
                        return m_SQLResult;
                    }
                }
            }
            catch (Exception err)
            {
                m_SQLResult.ErrMessage = err.Message;
                return m_SQLResult;
            }

            // Data becomes true only after every step above succeeded.
            m_SQLResult.Data = true;
            return m_SQLResult;
        }
        #endregion

        #region 菜品出品方法
        /// <summary>
        /// 菜品出品方法
        /// </summary>
        /// <param name="tableNo">桌台号</param>
        /// <param name="dishNo">菜品号</param>
        /// <param name="dishIntId">菜品行号</param>
        /// <param name="mode">模式(1=出品用户模式,2=打印终端模式)</param>
        /// <returns></returns>
        public SQLResult<bool> DishMakeOut(string uuid, string tableNo, string dishNo, string dishIntId, string mode = "0")
        {
            var m_SQLResult = new SQLResult<bool>();
            try
            {
                //取得待出菜品信息                    
                long flowId;
                // dishIntId is the flow id of a dish-out record; non-numeric text gets the same
                // "not found" message as a missing record.
                if (!long.TryParse(dishIntId, out flowId))
                {
                    m_SQLResult.ErrMessage = "没有找到对应的出品记录!";
                    return m_SQLResult;
                }
                var _dinoquery = new DishOutQuery();
                _dinoquery.OrderBy = " a.int_id ";
                // The filter selects the flow id within the logged-in operator's branch, and the
                // tenant comes from the same login data.
                _dinoquery.Where = " a.int_flowid = " + flowId.ToString() + " and a.branchid =" + SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                _dinoquery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                var retDinoData = m_dishOutProxy.Select(_dinoquery);
                if (!string.IsNullOrEmpty(retDinoData.ErrMessage))
                {
                    m_SQLResult.ErrMessage = retDinoData.ErrMessage;
                    return m_SQLResult;
                }
                // Exactly one record must match; zero or several both count as not found.
                if (retDinoData.Data == null || retDinoData.Data.Count != 1)
                {
                    m_SQLResult.ErrMessage = "没有找到对应的出品记录!";
                    return m_SQLResult;
                }

                var dishout = retDinoData.Data[0]; //取得待出菜品信息

                // Num is the quantity to send out and NumOut what has gone out, so equal or higher
                // NumOut means nothing is left to deliver.
                if (dishout.Num <= dishout.NumOut)
                {
                    m_SQLResult.ErrMessage = "不需要出品，已出品!";
                    return m_SQLResult;
                }
                //修改出品数量操作
                var retDataOut = m_dishOutDao.OutInsert(dishout);
                if (!string.IsNullOrEmpty(retDataOut.ErrMessage))
                {
                    m_SQLResult.ErrMessage = retDataOut.ErrMessage;
                    return m_SQLResult;
                }
            }
            catch (Exception err)
            {
                // Exceptions are prefixed with the output-failed text and returned as an error.
                m_SQLResult.ErrMessage = "出品失败:" + err.Message;
            }   //不做出品拦截处理
            return m_SQLResult;
        }
        #endregion

        #region 原桌台转菜动作
        /// <summary>
        /// 转菜动作  
        /// </summary>
        /// <param name="originalTableNo">原桌台</param>
        /// <param name="newTableNo">新桌台</param>
        /// <param name="dishIntId">菜品订单内的唯一标识</param>
        /// <param name="dishNo">菜品代码</param>
        /// <param name="num">转菜数量</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public SQLResult<bool> ChangeDish(string uuid, string originalTableNo, string newTableNo, string dishIntId, string dishNo, string num, string operId)
        {
            var m_SQLResult = new SQLResult<bool>();
            try
            {
                // Identical table numbers are rejected before any lookup; a null originalTableNo
                // throws and ends in the catch.
                if (originalTableNo.Equals(newTableNo))
                {
                    m_SQLResult.ErrMessage = $"转菜失败，原餐桌和目标餐桌不能一样！";
                    return m_SQLResult;
                }



                #region 原桌台判断
                var originalDesk = GetTableByCardNo(originalTableNo, "", "0").FirstOrDefault();
                if (originalDesk == null)
                {
                    m_SQLResult.ErrMessage = $"转菜失败，没有找到桌位[{originalTableNo}]的信息";
                    return m_SQLResult;
                }
                // Cancelled orders are dropped from OrderList before OrderData is read.
                originalDesk.OrderList = originalDesk.OrderList.FindAll(f => f.State != OrderState.CancelBill);
                if (originalDesk.OrderData == null)
                {
                    m_SQLResult.ErrMessage = $"转菜失败，桌位[{originalTableNo}]不存在订单";
                    return m_SQLResult;
                }
                //校验是否含有转换菜品
                List<SaleItemData> transferDishItems = new List<SaleItemData>(); //待转菜品
                // An item matches only when its row number, item id and quantity text all equal
                // the inputs, so the whole line moves; decimal text keeps its scale, so a stored
                // 2.00 matches "2.00" but not "2".
                transferDishItems = originalDesk.OrderData.ItemList.FindAll(f => (f.RowNo.ToString() == dishIntId) && (f.ItemId.ToString() == dishNo) && (f.SaleQuantity.ToString() == num));
                if (transferDishItems == null || transferDishItems.Count == 0)
                {
                    m_SQLResult.ErrMessage = $"转菜失败，原餐桌没有点转菜菜品！";
                    return m_SQLResult;
                }
                // Only the first matched item is checked for the surcharge memo.
                if (transferDishItems[0].Memo == "Premium")//附加费用不能转台
                {
                    m_SQLResult.ErrMessage = $"附加费用不能转菜！";
                    return m_SQLResult;
                }

                #endregion
                #region 目标桌台判断
                var targetDesk = GetTableByCardNo(newTableNo, "", "0").FirstOrDefault();
                if (targetDesk == null)
                {
                    m_SQLResult.ErrMessage = $"没有找到桌位[{newTableNo}]的信息";
                    return m_SQLResult;
                }
                // The target desk's cancelled orders are dropped the same way before its order is
                // read.
                targetDesk.OrderList = targetDesk.OrderList.FindAll(f => f.State != OrderState.CancelBill);
                var targetOrder = targetDesk.OrderData;
                // With no open order the target gets a new "TF" order, which is saved and occupies
                // the desk before items move.
                if (targetOrder == null)//不存在订单先创建新订单，创建之后桌台为占用
                {
                    var initOrderResult = m_saleorderproxy.CreateInitOrder(null, "TF");
                    if (!string.IsNullOrEmpty(initOrderResult.ErrMessage))
                    {
                        m_SQLResult.ErrMessage = $"在目标桌台[{newTableNo}]生成新订单失败:{initOrderResult.ErrMessage}";
                        return m_SQLResult;
                    }
                    targetOrder = initOrderResult.Data;//赋值新订单

                    // The new order is tied to the target's area and desk, starts in Opening state
                    // and is marked "add" for the save.
                    targetDesk.IsMaster = "1";
                    targetOrder.AreaName = targetDesk.AreaName;
                    targetOrder.DeskId = targetDesk.DeskId;
                    targetOrder.FromType = OrderFromType.TF;
                    targetOrder.State = OrderState.Opening;
                    targetOrder.AuxState.ModifyStatus = "add";
                    targetOrder.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    targetOrder.ConsumerCount = 1;
                    if (targetOrder.ItemList == null)
                    {
                        targetOrder.ItemList = new List<SaleItemData>();
                    }
                    #region 为目标台构造订单数据
                    // Desk and order are linked both ways before Save receives the order.
                    targetDesk.OrderList = new List<SaleOrderData>() { targetOrder };
                    targetOrder.DeskList = new List<DeskData>() { targetDesk };
                    #endregion
                    // A failed save stops before the transfer.
                    var saveRet = m_orderProxy.Save(targetOrder, true, true);
                    if (!string.IsNullOrEmpty(saveRet.ErrMessage))
                    {
                        m_SQLResult.ErrMessage = $"在目标桌台[{newTableNo}]生成新订单失败:{saveRet.ErrMessage}";
                        return m_SQLResult;
                    }

                    // Only a free desk is switched to Using; a desk in any other state keeps its
                    // state.
                    if (targetDesk.UseState == DeskState.Free)
                    {
                        var targetDeskRet = m_deskProxy.UpdataState(targetOrder.DeskList, DeskState.Using, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).ErrMessage;
                        if (!string.IsNullOrEmpty(targetDeskRet))
                        {
                            m_SQLResult.ErrMessage = $"在目标桌台[{newTableNo}]生成新订单后更新桌台信息失败:{targetDeskRet}";
                            return m_SQLResult;
                        }
                    }

                }
                else
                {
                    // An existing target order is marked "update" instead of "add".
                    targetOrder.AuxState.ModifyStatus = "update";
                }
                #endregion

                // TransferDeskItem receives the source order, the target order and the matched
                // lines; its error is logged with both table numbers.
                var retData = m_orderProxy.TransferDeskItem(originalDesk.OrderData, targetOrder, transferDishItems);
                if (!string.IsNullOrEmpty(retData.ErrMessage))
                {
                    GLog.Instance.WriteLog($"桌台[{originalDesk.OrderData.CardNo}]转项到[{targetOrder.CardNo}]失败：{retData.ErrMessage}", GLogEnum.PutData);
                    m_SQLResult.ErrMessage = retData.ErrMessage;
                    return m_SQLResult;
                }
                // Item names are joined with "、" for the success log.
                string tmpStr = string.Join("、", transferDishItems.Select(s => s.ItemName).ToArray());
                GLog.Instance.WriteLog($"桌台[{originalDesk.OrderData.CardNo}]转项[{tmpStr}]到[{targetOrder.CardNo}]完成", GLogEnum.ReceiveData);
                // After a successful transfer the shared cache's IsReceivedDeskOrder flag is set.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
            catch (Exception err)
            {
                m_SQLResult.ErrMessage = err.Message;
                // The full exception text goes to the log while the caller only receives its
                // message.
                GLog.Instance.WriteLog($"WebOrderProxy_ChangeDish异常：{err.ToString()}", GLogEnum.PutData);
            }

            return m_SQLResult;
        }
        #endregion

        /// <param name="_order">订单</param>
        public SQLResult<bool> DishOut(SaleOrderData _order)
        {
            var m_SQLResult = new SQLResult<bool>();
            try
            {
                // A null order or one with no items does nothing and returns an empty result.
                if (_order != null && _order.ItemList.Any())
                {
                    var dishOutPrd = new DishOutProxy();
                    // Every item of the order is passed, with empty strings for the last two
                    // arguments.
                    dishOutPrd.DishoutSave(_order, _order.ItemList,"","");
                }
            }
            catch (Exception ex)
            {
                m_SQLResult.ErrMessage = ex.Message;
                // The log entry holds the whole order as JSON next to the exception, so the
                // failing input can be examined.
                GLog.Instance.WriteLog($"DishOut,_order:{JsonConvert.SerializeObject(_order)}异常：{ex.ToString()}", GLogEnum.PutData);
            }
            return m_SQLResult;
        }
    }
}
