/*
 * Turns a scan-to-order confirmation into a saved local sale order, and looks up the unpaid bill
 * on a table. ConfirmSave reads the order from a stored pending-order record or from a cache, and
 * keeps its handling status up to date as it goes. It then decides whether to create a new order
 * or add the items to an order already open on the table, and applies promotions before saving.
 * After the save it prints kitchen tickets, sends a WeChat notice and leaves a voice/notice
 * message in m_completeEventParam. GetBillNo picks the single unpaid bill on a table, preferring
 * the one whose sxid matches the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    public partial class RpcPushWct4Proxy : RpcBaseProxy
    {
        /// <summary>
        /// 确认下单 If IsLocal = True Then 取本地数据，否则 取缓存数据
        /// </summary>
        /// <param name="confirmBillRequest"></param>
        /// <returns></returns>
        public RpcResult<object> ConfirmSave(ConfirmBillRequest confirmBillRequest)
        {
            // Errors go back through ErrMessage rather than exceptions, and an early return with
            // an empty ErrMessage tells the caller nothing is left to do.
            RpcResult<object> result = new RpcResult<object>();

            string tableNo = string.Empty;

            // Any exception, for example First() on an empty dish list or a failed JSON parse,
            // lands in the catch, and the message becomes ErrMessage.
            try
            {
                #region 取得订单数据

                //返回错误时，调用客户端继续重试
                //获取缓冲的接口确认的订单数据

                WctTablePendingOrder pendingOrder = null;

                //云端的订单也默认插入数据库中处理
                pendingOrder = m_saleorderproxy.GetWctTablePendingOrder(confirmBillRequest.Guid)?.Data;

                // A stored record takes priority over the cache, so a retried confirmation reuses
                // what was saved on an earlier attempt.
                if (pendingOrder != null)
                {
                    // Returns an empty result with no error, so a repeated GUID is treated as
                    // already done and nothing is inserted twice.
                    if (pendingOrder.IsFinished)
                    {
                        //已处理过，扫码重复下单时生成重复的guid不走插入流程
                        return result;
                    }
                    // This check runs before any table lock or order work; status 3 is written so
                    // the caller stops retrying a record that keeps failing.
                    if (pendingOrder.HandleCount >= 10)
                    {
                        //处理失败超过10次 不再处理 标记为已处理 否则占用了资源 客户端一直循环
                        m_saleorderproxy.UpdateWctTablePendingOrderHandleStatus(pendingOrder.Guid, 3, null);
                        return result;
                    }
                    // Only a record still at status 0 is moved to 1; a record already at 1 from an
                    // earlier attempt keeps its status and is processed again.
                    if (pendingOrder.HandleStatus == 0)
                    {
                        m_saleorderproxy.UpdateWctTablePendingOrderHandleStatus(pendingOrder.Guid, 1, null);
                    }
                }


                ConfirmRequest confirmReq = new ConfirmRequest();

                // IsLocal forces the stored-record path. If IsLocal is set but no record was
                // found, ConvertToConfirmRequest returns null and the caller gets the not-found
                // error.
                if (confirmBillRequest.IsLocal || pendingOrder != null)
                {
                    confirmReq = ConvertToConfirmRequest(pendingOrder);
                    if (confirmReq == null)
                    {
                        result.ErrMessage = "订单数据不存在";
                        return result;
                    }
                    tableNo = confirmReq.tableNo;
                }
                else
                {
                    RpcResult<ConfirmRequest> confirmRequestRet = GetTableCacheOrder(confirmBillRequest.Guid);

                    // With Loop set, a cache error is swallowed and an empty result is returned,
                    // so a polling caller simply tries again later.
                    if (!String.IsNullOrWhiteSpace(confirmRequestRet.ErrMessage))
                    {
                        if (!confirmBillRequest.Loop)
                        {
                            result.ErrMessage = confirmRequestRet.ErrMessage;
                        }
                        return result;
                    }

                    // A cached entry without a table number is treated the same as a missing one,
                    // because the table drives the locking and desk lookup below.
                    if (confirmRequestRet.Data == null || string.IsNullOrWhiteSpace(confirmRequestRet.Data.tableNo))
                    {
                        result.ErrMessage = "订单数据不存在";
                        return result;
                    }

                    confirmReq = confirmRequestRet.Data;
                    tableNo = confirmRequestRet.Data.tableNo;
                }

                #endregion

                
                // The dish list, memos and member are carried as JSON strings in the request and
                // deserialized here.
                string _sxid = confirmReq.evmetor_uuid; 
                List<selrofen_u_tmp_orderdish> dishInfos = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(confirmReq.midDishDetailJson);
                List<selrofen_u_orderdish_memo> orderdish_Memos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(confirmReq.midMemosJson);
                MemberInfo member = JsonConvert.DeserializeObject<MemberInfo>(confirmReq.memberJson ?? "");
                // The bill number is taken from the first dish line, so at least one dish is
                // required; an empty list throws and is reported through the catch.
                string billNo = dishInfos.First().billno;
                int personNum = confirmReq.int_people;

                bool replenishState = false;
                SaleOrderData order = null;

                //扫码下单
                ConfirmParam confirmParam = new ConfirmParam();

                //获取桌位数据
                List<DeskData> tableInfos = GetTableByCardNo(tableNo, "");

                DeskData tmpDeskData = tableInfos.FirstOrDefault();

                if (tmpDeskData == null)
                {
                    tmpDeskData = new DeskData();

                    tmpDeskData.DeskName = tableNo;
                }

                //订单备注
                string memo = "";
                // Example: memos of types "1", "3" and "2" give an order memo taken from the first
                // "3" entry, and only the "1" and "2" entries stay as dish memos.
                if (orderdish_Memos != null && orderdish_Memos.Count > 0)
                {
                    var memoobj = orderdish_Memos.Find(f => f.type == "3");

                    memo = memoobj?.print_memo ?? "";

                    orderdish_Memos = orderdish_Memos.Where(x => x.type != "3").Select(x => x).ToList();
                }

                //如果暂时未下单
                if (!m_saleorderproxy.ExistWctTablePendingOrder(confirmBillRequest.Guid).Data)
                {
                    //插入表 微餐厅3获取的订单信息暂存表
                    WctTablePendingOrder cmd = new WctTablePendingOrder()
                    {
                        BillNo = billNo,
                        DeskId = tmpDeskData.DeskId,
                        DeskName = tmpDeskData.DeskName,
                        Guid = confirmBillRequest.Guid,
                        evmetor_uuid = confirmReq.evmetor_uuid,
                        DishDetailJson = confirmReq.midDishDetailJson,
                        MemberJson = confirmReq.memberJson,
                        MemosJson = confirmReq.midMemosJson,
                        mlist = confirmReq.mlist,
                        PersonNum = confirmReq.int_people,
                        PhoneNo = confirmReq.phoneno,
                        uid = confirmReq.uid,
                        openid = confirmReq.openid,
                        empno = confirmReq.empno,
                        PushTime = confirmReq.PushTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        HandleStatus = 0,//初始化为未导入
                        HandleCount = 0
                    };
                    cmd.CreateTime = SysEnvironment.WorkTime;

                    var InsertWctTablePendingOrderResult = m_saleorderproxy.AddWctTablePendingOrder(cmd);

                    if (!InsertWctTablePendingOrderResult.Data)
                    {
                        result.ErrMessage = "订单保存失败";
                        return result;
                    }

                    //如果是缓存模式,下单完成后就把缓存的数据删除掉
                    RemoveTableCacheOrder(confirmBillRequest.Guid);
                }

                #region 菜品数据处理

                // The new order is built from the request alone; whether it becomes a new bill or
                // is merged into an existing one is decided further down.
                SaleOrderData saleData = ConvertToSaleOrderData(billNo, tmpDeskData, tableInfos, dishInfos, orderdish_Memos, personNum, 0, "");
                saleData.Memo = memo;
                saleData.sxid = _sxid;
                saleData.FromType = OrderFromType.公众号;

                bool isVipChanged = false;
                // The phone number wins over member.memberNo when both are present. A failed
                // member lookup is only logged, and the order continues without a member.
                if (member != null || !string.IsNullOrEmpty(confirmReq.phoneno))
                {
                    string memberno = !string.IsNullOrEmpty(confirmReq.phoneno) ? confirmReq.phoneno : member?.memberNo ?? "";

                    var memberDataRet = ConvertToMember(memberno, false);

                    if (!string.IsNullOrEmpty(memberDataRet.ErrMessage))
                    {
                        GLog.Instance.WriteLog(memberDataRet.ErrMessage, GLogEnum.Err);
                    }

                    if (memberDataRet.Data != null)
                    {
                        saleData.MemberId = memberDataRet.Data.MemberId;
                        saleData.MemberInfo = memberDataRet.Data;
                    }
                }

                //锁定桌位
                if (tableInfos != null && tableInfos.Count > 0)
                {
                    // The lock is taken only when a real desk was found, and every error return
                    // from here on calls UnLocked before leaving.
                    RpcResult<bool> lockRet = Locked(TableLockType.Table, TableLockType.ScanOrder, tableNo, "扫码点餐确认下单", _sxid);

                    if (!lockRet.Data)
                    {
                        result.ErrMessage = lockRet.ErrMessage;
                        return result;
                    }
                }

                //判断菜品是否沽清
                RabbitQMClient.SQLResult<bool> sellOutRet = IsItemsSellOut(saleData.ItemList, false);

                if (!string.IsNullOrEmpty(sellOutRet.ErrMessage))
                {
                    result.ErrMessage = sellOutRet.ErrMessage;
                    UnLocked(tableNo);
                    return result;
                }

                // The trimmed bill number is checked against the server; any error ends the call
                // before items are merged or saved.
                Microsoft.Common.SQLResult<bool> existRet = m_saleorderproxy.Exist(billNo.Trim());

                if (!string.IsNullOrEmpty(existRet.ErrMessage))
                {
                    result.ErrMessage = existRet.ErrMessage;
                    UnLocked(tableNo);
                    return result;
                }

                //桌上只有一张未付款订单时，视为加菜
                if (!existRet.Data && tmpDeskData.OrderList != null && tmpDeskData.OrderList.Count > 0)
                {
                    List<SaleOrderData> unSettledList = tmpDeskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && (f.PayState != OrderPayState.AllPay));

                    if (unSettledList != null && unSettledList.Count == 1)
                    {
                        replenishState = true;
                        order = unSettledList.FirstOrDefault();
                    }
                }

                //沿用桌上订单的营销员
                if (order == null && saleData != null && tmpDeskData.OrderList != null && tmpDeskData.OrderList.Any() && saleData.MarketerId == 0)
                {
                    saleData.MarketerId = tmpDeskData.OrderList.FirstOrDefault().MarketerId;
                    saleData.MarketerData = tmpDeskData.OrderList.FirstOrDefault().MarketerData;
                }

                //沿用桌上订单的服务员
                if (order == null && saleData != null && tmpDeskData.OrderList != null && tmpDeskData.OrderList.Any() && saleData.WaiterId == 0)
                {
                    saleData.WaiterId = tmpDeskData.OrderList.FirstOrDefault().WaiterId;
                }

                // Called before the loop below reads _otherSettingProxy.WaiterInType.
                _otherSettingProxy.GetWaiterInType();

                //设置营销员
                UserData marketUser = null;
                if (!string.IsNullOrWhiteSpace(confirmReq.empno))
                {
                    //根据编码查找营销员信息
                    marketUser = m_operatorProxy.SelectUserByCode(confirmReq.empno, SysEnvironment.LoginData.OperatorData.TenantCode).Data;
                }

                OtherSettingProxy otherSetting = new OtherSettingProxy("");

                // Every new item gets its staff fields, weighing state, marketer and sxid here,
                // before any merge, so added items carry the same data as a brand-new order.
                foreach (SaleItemData saleItem in saleData.ItemList)
                {
                    // When WaiterInType is not 3, the order of steps sets precedence: the employee
                    // from empno is applied first, the target order's waiter overrides it, and the
                    // new order's waiter only fills an item that still has no waiter.
                    if (_otherSettingProxy.WaiterInType != 3)
                    {
                        if (marketUser != null && marketUser.UserId > 0)
                        {
                            saleItem.WaiterId = marketUser.UserId;
                            saleItem.ItemOperId = marketUser.UserId;
                        }

                        if (order != null && order.WaiterId != 0)
                        {
                            saleItem.WaiterId = order.WaiterId;
                        }
                        else if (order == null && saleItem.WaiterId == 0 && saleData.WaiterId > 0)
                        {
                            saleItem.WaiterId = saleData.WaiterId;
                        }
                    }

                    // ItemIsCurOper copies the item's waiter into ItemOperId. Otherwise
                    // ItemIsSaleter uses the logged-in operator, or 0 when no login data is
                    // present.
                    if (otherSetting.ItemIsCurOper && saleItem.WaiterId != 0)
                    {
                        saleItem.ItemOperId = saleItem.WaiterId;
                    }
                    else if (otherSetting.ItemIsSaleter)
                    {
                        saleItem.SaleterId = SysEnvironment.LoginData?.OperatorData?.UserId ?? 0;
                        saleItem.ItemOperId = SysEnvironment.LoginData?.OperatorData?.UserId ?? 0;
                    }

                    //称重商品
                    if (saleItem.ItemData != null && saleItem.ItemData.DefaultOptionData != null && saleItem.ItemData.DefaultOptionData.IsWeight.Equals("Y"))
                    {
                        saleItem.WeightState = SaleItemWeightStatus.WaitWeight;
                    }

                    if (tmpDeskData != null && saleItem.MarketerId == 0 && saleData.MarketerId > 0)
                    {
                        saleItem.MarketerId = saleData.MarketerId;
                    }

                    saleItem.sxid = _sxid;
                }

                //本次新下的菜品
                List<SaleItemData> newItemList = new List<SaleItemData>();
                // A separate list holding the same item objects, taken before saleData may be
                // replaced by the merged order, so printing can show just this round's items.
                newItemList.AddRange(saleData.ItemList);

                //加菜逻辑

                //如果服务器存在该订单或桌上有未付款订单,视为加菜逻辑
                if (existRet.Data || replenishState)
                {
                    // When the bill exists on the server, that order replaces any target found on
                    // the desk.
                    if (existRet.Data)
                    {
                        Microsoft.Common.SQLResult<SaleOrderData> ret = m_saleorderproxy.SelectByOrderNo(billNo.Trim(), false);

                        if (!string.IsNullOrEmpty(ret.ErrMessage))
                        {
                            result.ErrMessage = ret.ErrMessage;
                            UnLocked(tableNo);
                            return result;
                        }
                        order = ret.Data;
                    }

                    //已结单
                    if (order != null && order.State == OrderState.Settlement)
                    {
                        //如果有退菜 不论是否结账都要把退菜的数据取出
                        RabbitQMClient.SQLResult<bool> returnQuantityRet = ReturnQuantity(billNo);

                        if (!string.IsNullOrEmpty(returnQuantityRet.ErrMessage))
                        {
                            result.ErrMessage = returnQuantityRet.ErrMessage;
                            UnLocked(tableNo);
                            return result;
                        }

                        confirmParam.Action = "NewOrder";//创建订单
                    }
                    //没有已结单，判断本地是否有结账的订单
                    else
                    {
                        // Also refuses to add items when the bill is already settled in the
                        // offline store.
                        Microsoft.Common.SQLResult<bool> result22 = m_saleorderdao.ExistOffline(billNo.Trim());
                        if (!string.IsNullOrEmpty(result22.ErrMessage))
                        {
                            result.ErrMessage = result22.ErrMessage;
                            UnLocked(tableNo);
                            return result;
                        }
                        if (result22.Data)
                        {
                            result.ErrMessage = string.Format("订单[{0}]已结账，不能加菜！", billNo);
                            UnLocked(tableNo);
                            return result;
                        }

                        // The new items go into both ItemList and ItemNewList of the existing
                        // order.
                        order.ItemList.AddRange(saleData.ItemList);
                        order.ItemNewList.AddRange(saleData.ItemList);
                        if (saleData.MemberInfo != null)
                        {
                            // A change of member sets isVipChanged, which is passed to Insert
                            // below.
                            if (order.MemberId != saleData.MemberId)
                            {
                                isVipChanged = true;
                            }
                            order.MemberId = saleData.MemberId;
                            order.MemberInfo = saleData.MemberInfo;
                        }
                        if (!String.IsNullOrEmpty(saleData.Memo))
                        {
                            order.Memo = order.Memo ?? saleData.Memo ?? "";
                        }
                        if (!String.IsNullOrEmpty(saleData.Memo))
                        {
                            order.Memo = saleData.Memo;
                        }

                        // From here on saleData is the merged existing order, so promotion, saving
                        // and printing all work on the whole bill.
                        saleData = order;

                        confirmParam.Action = "addItem";//加菜

                    }
                }
                //说明不存在该订单
                else
                {
                    confirmParam.Action = "NewOrder";//创建订单
                }

                // The default operator is also recorded as the payment operator, or 0 when there
                // is none.
                saleData.OperatorData = GetDefaultOperatorData();

                saleData.PayOperId = saleData.OperatorData != null ? saleData.OperatorData.UserId : 0;

                #endregion

                #region 计算促销促销

                // The promotion result replaces result, so when no error occurs the value returned
                // to the caller is reassigned later from the saved order.
                result = CalculatePromotion(saleData);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    UnLocked(tableNo);
                    return result;
                }

                #endregion

                #region 数据保存并返回结果


                // Any item with a member discount also sets isVipChanged, even when the member
                // itself did not change.
                if (saleData.ItemList.Where(f => f.DiscountType == DiscountType.会员折扣).Count() > 0)
                {
                    isVipChanged = true;
                }

                // The pickup number shown in the WeChat notice is the order's card number.
                saleData.TakeNo = saleData.CardNo;

                Microsoft.Common.SQLResult<SaleOrderData> insertRet = m_saleorderdao.Insert(saleData,null,false, isVipChanged);

                if (!String.IsNullOrEmpty(insertRet.ErrMessage))
                {
                    result.ErrMessage = String.Format("订单[{0}]保存数据到本地出错:{1}", saleData.OrderNo, insertRet.ErrMessage);
                    UnLocked(tableNo);
                    return result;
                }

                SaleOrderData returnData = insertRet.Data;

                if (returnData == null)
                {
                    result.ErrMessage = String.Format("订单[{0}]保存数据到本地返回值为null", saleData.OrderNo);
                    UnLocked(tableNo);
                    return result;
                }

                //同时开多桌
                if (returnData.DeskList != null && returnData.DeskList.Count > 0)
                {
                    #region 桌位

                    Microsoft.Common.SQLResult<List<DeskData>> updateDeskState = m_deskproxy.UpdataState(returnData.DeskList, DeskState.Billing, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    if (!String.IsNullOrEmpty(updateDeskState.ErrMessage))
                    {
                        result.ErrMessage = String.Format("订单[{0}]开桌出错:{1}", saleData.OrderNo, updateDeskState.ErrMessage);
                        UnLocked(tableNo);
                        return result;
                    }

                    #endregion
                }

                #region 打印厨打

                //新订单且打印全部菜品
                if (confirmParam != null && confirmParam.Action == "NewOrder" && SystemParmProxy.Wct3PrintPremium)
                {
                    PrintOrder(returnData, returnData.ItemList, false);

                    DishOutProxy dishOutProxy = new DishOutProxy();

                    dishOutProxy.DishoutSave(returnData, returnData.ItemList,"","");
                }
                else
                {
                    PrintOrder(returnData, newItemList, true);

                    DishOutProxy dishOutProxy = new DishOutProxy();

                    dishOutProxy.DishoutSave(returnData, newItemList,"","");
                }

                #endregion


                //发送微信接单凭证
                WeChatMessage wechat = new WeChatMessage()
                {
                    MemberId = returnData.MemberId.ToString(),
                    TemplateType = 5,
                    Title = "接单成功通知",
                    First = "餐厅已确定您的订单，菜品正在制作中，请耐心等候",
                    Keyword1 = SysEnvironment.LoginData.OperatorData.BranchName,
                    Keyword2 = returnData.BillDate,
                    Keyword3 = string.Join(",", returnData.ItemList.Select(c => c.ItemName + "*" + c.SaleQuantity.ToString()).ToList()),
                    Keyword4 = returnData.SaleAmount.ToString("0.00") + "元",
                    Remark = string.IsNullOrWhiteSpace(returnData.TakeNo) ? "" : "请留意您的取餐号【" + returnData.TakeNo + "】"
                };

                WeChatMessageService wechatMsg = new WeChatMessageService();
                wechatMsg.SendWeChatMessage(wechat);

                //返回订单信息
                result = this.ConvertToReturnOrderDetailInfoResult(returnData);

                //点餐订单播报新订单
                if (confirmParam.Action == "NewOrder")
                {
                    if (!string.IsNullOrWhiteSpace(returnData?.DeskData?.DeskName))
                    {
                        confirmParam.VoiceMsg = "桌台" + returnData.DeskData.DeskName + "有新的订单";
                        confirmParam.NoticeMsg = "桌台" + returnData.DeskData.DeskName + "有新的订单";
                    }
                }
                else if (confirmParam.Action == "addItem")
                {
                    if (!string.IsNullOrWhiteSpace(returnData?.DeskData?.DeskName))
                    {
                        confirmParam.VoiceMsg = "桌台" + returnData.DeskData.DeskName + "有加菜订单";
                        confirmParam.NoticeMsg = "桌台" + returnData.DeskData.DeskName + "有加菜订单";
                    }
                }
                // The completion parameters are kept on the instance for whatever handles the
                // completion event.
                this.m_completeEventParam = confirmParam;

                #endregion

                // Status 2 is written only when every step above succeeded, because any error
                // return or exception skips this line.
                m_saleorderproxy.UpdateWctTablePendingOrderHandleStatus(confirmBillRequest.Guid, 2, null);
            }
            catch (System.Exception ex)
            {
                // The exception text becomes the error, and the pending record keeps its current
                // status so a later retry can process it again.
                result.ErrMessage = ex.Message;
            }
            finally
            {
                // Runs after every return inside the try, so the table is released even on
                // success.
                UnLocked(tableNo);
            }

            return result;
        }

        /// <summary>
        /// 转化为接口请求 否则判断确认逻辑与加菜逻辑会用到不同的函数
        /// 兼容多次处理一笔数据
        /// </summary>
        /// <returns></returns>
        ConfirmRequest ConvertToConfirmRequest(WctTablePendingOrder pendingOrder)
        {
            // A null record gives null, which ConfirmSave reports as missing order data.
            if (pendingOrder == null)
            {
                return null;
            }

            // BranchId and DeskName each fill two request fields. PushTime is parsed back from the
            // text stored when the pending record was created; text that cannot be parsed throws,
            // and the caller's catch handles it.
            return new ConfirmRequest()
            {
                branchid = pendingOrder.BranchId,
                tenantid = pendingOrder.TenantId,
                tableNo = pendingOrder.DeskName,
                int_people = pendingOrder.PersonNum,
                memberJson = pendingOrder.MemberJson,
                midDishDetailJson = pendingOrder.DishDetailJson,
                midMemosJson = pendingOrder.MemosJson,
                empno = pendingOrder.empno,
                mlist = pendingOrder.mlist,
                openid = pendingOrder.openid,
                phoneno = pendingOrder.PhoneNo,
                evmetor_sno = pendingOrder.BranchId,
                evmetor_tno = pendingOrder.DeskName,
                evmetor_uuid = pendingOrder.evmetor_uuid,
                evmetor_mno = pendingOrder.TenantId,
                uid = pendingOrder.uid,
                PushTime = Convert.ToDateTime(pendingOrder.PushTime)
            };
        }

        /// <summary>
        /// 获取桌上账单号 用于催菜 判断是否会员未下单 其他单类型支付
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetBillNo(BaseRpcRequest data)
        {
            // Same error convention as ConfirmSave: failures return through ErrMessage, and an
            // empty bill number in Data means no bill was found.
            RpcResult<object> rpcResult = new RpcResult<object>();

            try
            {
                // The query payload must be present and non-empty as text before it is
                // deserialized.
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    rpcResult.ErrMessage = "传入参数不能为空！";
                    return rpcResult;
                }

                string billNo = string.Empty;

                GetBillNoRequest request = JsonConvert.DeserializeObject<GetBillNoRequest>(data.QueryData.ToString());

                string _sxid = request.evmetor_uuid;

                // Only billkind "0" looks up the table. Any other kind returns an empty bill
                // number without an error.
                if (request.billkind == "0")
                {
                    //获取桌位数据
                    List<DeskData> tableInfos = GetTableByCardNo(request.tableno, _sxid);

                    DeskData deskData = tableInfos.FirstOrDefault();

                    if (deskData == null)
                    {
                        rpcResult.ErrMessage = string.Format("没有找到桌位[{0}]的信息", request.tableno);
                        return rpcResult;
                    }

                    // Orders are searched only while the desk is not in the Accounted state;
                    // otherwise the empty bill number is returned.
                    if (deskData.OrderList.Count > 0 && deskData.UseState != DeskState.Accounted)
                    {
                        //未结账的订单信息
                        var unSettledList = deskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && (f.PayState != OrderPayState.AllPay));

                        //sxid不为空优先匹配sxid
                        if (!string.IsNullOrEmpty(_sxid))
                        {
                            // A matching sxid is returned even when the table holds several unpaid
                            // orders, so the count check below is skipped.
                            billNo = unSettledList.Find(f => _sxid.Equals(f.sxid))?.OrderNo ?? "";
                        }

                        // Example: the sxid is given but matches nothing and exactly one order is
                        // unpaid, so that order's number is returned.
                        if (string.IsNullOrEmpty(billNo) && unSettledList != null && unSettledList.Count >= 1)
                        {
                            // Without a sxid match, more than one unpaid bill is reported as an
                            // error. The count in the message is the number of unpaid orders.
                            if (unSettledList.Count > 1)
                            {
                                rpcResult.ErrMessage = string.Format("桌位[{0}]存在[{1}]张未付款订单", request.tableno, unSettledList.Count);

                                return rpcResult;
                            }

                            if (unSettledList.Count == 1)
                            {
                                billNo = unSettledList[0].OrderNo;
                            }
                        }
                    }
                }

                // Data holds the bill number string, empty when no single bill could be chosen.
                rpcResult.Data = billNo;
            }
            catch (Exception ex)
            {
                // Exceptions, for example from malformed request JSON, become the error message.
                rpcResult.ErrMessage = ex.Message;
            }

            return rpcResult;
        }
    }
}
