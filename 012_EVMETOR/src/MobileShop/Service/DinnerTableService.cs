/*
 * Exposes restaurant table operations as APIResult responses: calling dishes, opening, changing,
 * merging and cancelling tables, locking, urging dishes, weight confirmation and table queries.
 * Each public method passes a lambda to the inherited ExecuteCommand, forwards its arguments to a
 * web proxy, and turns the proxy's reply into a result. Most calls go to the table proxy; lock
 * release and lock-state queries go to the order proxy. If the proxy returns a non-empty
 * ErrMessage, the call ends with that text as Msg and State is not set to true. Otherwise State
 * becomes true with a fixed success message and, for queries, the returned data. The business mode
 * from the shared application context steers several calls, and a static lock serializes table
 * opening.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.MobileShop.Context;
using JalviNo.SocketClient;
using System;
using System.Collections.Generic;
using WebService.Common;

namespace MobileShop.Service
{
    [ProductFlag(ProductCodes.Restaurant)]
    public class DinnerTableService : BaseMobileShopService, IDinnerTableService
    {
        /// <summary>
        /// Filled by the constructor from the data provider factory, so each service instance holds
        /// its own helper.
        /// </summary>
        protected MobileShop.Common.IDatabaseHelper _dbHelper;
        /// <summary>
        /// Table proxy created with each service instance; nearly every method forwards its work
        /// through it.
        /// </summary>
        WebDinnerTableProxy m_dinnerTableProxy = new WebDinnerTableProxy();
        /// <summary>
        /// Order proxy, created per instance; only ReleaseTableLock and QueryTableLockState call
        /// it.
        /// </summary>
        WebOrderProxy m_orderProxy = new WebOrderProxy();

        public DinnerTableService()
        {
            _dbHelper = MobileShop.Common.DataProviderFactory.CreateDataProvider();
        }
        /// <summary>
        /// Static, so a single lock object is shared by every DinnerTableService instance in the
        /// process. Only OpenTable locks on it, so concurrent open-table requests run one at a time
        /// while all other operations here proceed without waiting.
        /// </summary>
        static object _object = new object();

        #region 一期基础功能
       

        /// <summary>
        /// CallAllDishes 整单叫起
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult CallAllDishes(string uuid, string tableNo, string operId)
        {
            // Same shape as the other commands: build a fresh result, call the proxy, stop at the
            // first error text, otherwise mark success.
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();

                // 判断是否晓菜模式，如果是晓菜模式叫起后需要经过打印，厨显才行,晓菜模式需要修改一下叫起状态
                BunessMode bunessMode = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode;
                // True only for the Dish_Out and MianBan_Dish_Out modes; every other mode sends
                // false, so the proxy receives the mode decision as a plain flag rather than the
                // mode itself.
                bool isRefreshState = bunessMode == BunessMode.Dish_Out || bunessMode == BunessMode.MianBan_Dish_Out;


                // Only uuid, table number and the flag reach the proxy; operId is accepted but not
                // forwarded in this call.
                var downResult = m_dinnerTableProxy.CallAllDishes(uuid, tableNo, isRefreshState);
                // An empty or null ErrMessage counts as success; any text is copied to Msg and
                // returned before State is set.
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                 result.State = true;
                result.Msg = "整单叫起成功";
                return result;
            });
        }
        /// <summary>
        /// CallDish 单品叫起
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult CallDish(string uuid, string tableNo, string dishInitId, string dishNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // All five arguments are forwarded unchanged, so identifying the single dish (by
                // init id and dish number) is left to the proxy.
                var downResult = m_dinnerTableProxy.CallDish(uuid, tableNo, dishInitId, dishNo, operId);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Msg = "单品叫起成功";
                return result;
            });
        }
        /// <summary>
        /// CancelOpenedTable 消台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult CancelOpenedTable(string uuid, string tableNo, string billNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // billNo is forwarded together with the table number, so the proxy receives both
                // identifiers for the cancellation.
                var downResult = m_dinnerTableProxy.CancelOpenedTable(uuid, tableNo, billNo, operId);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Msg = "消台成功";
                return result;
            });
        }
        /// <summary>
        /// ChangeTable 转台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="originalTableNo"></param>
        /// <param name="newTableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult ChangeTable(string uuid, string originalTableNo, string newTableNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // The original table is passed before the new one; swapping the two arguments
                // would move the order in the opposite direction.
                var downResult = m_dinnerTableProxy.ChangeTable(uuid, originalTableNo, newTableNo, operId);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Msg = "转台成功";
                return result;
            });
        }
        /// <summary>
        /// MergeTable 并台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="mainTableNo"></param>
        /// <param name="subTableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult MergeTable(string uuid, string mainTableNo, string subTableNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();

                // Rejects a null, empty or whitespace-only main or sub table before any remote
                // call is made; uuid and operId are not checked here.
                if(string.IsNullOrWhiteSpace(mainTableNo) || string.IsNullOrWhiteSpace(subTableNo))
                {
                    result.Msg = "并台参数不合法";
                    return result;
                }

                // Main table first, sub table second, in the same order the caller supplied them.
                var downResult = m_dinnerTableProxy.MergeTable(uuid, mainTableNo, subTableNo, operId);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Msg = "并台成功";
                return result;
            });
        }
        /// <summary>
        /// ModifyOpenedTable 开台修改 
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="preson"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult ModifyOpenedTable(string uuid, string tableNo, int preson, string bookNo, string operId, string markid, string waiter, string memo)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // Person count, booking number, operator, mark, waiter and memo pass straight
                // through in the order received; nothing is validated locally.
                var downResult = m_dinnerTableProxy.ModifyOpenedTable(uuid, tableNo, preson,bookNo,operId,markid,waiter,memo);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Msg = "开台修改成功";
                return result;
            });
        }
        /// <summary>
        /// OpenTableCheck 开台检查
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public APIResult OpenTableCheck(string uuid, string tableNo)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                var downResult = m_dinnerTableProxy.OpenTableCheck(uuid, tableNo);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                // The proxy's Data decides the response shape: null yields only state "E", while a
                // non-null record yields state "K" plus its order number and consumer count as
                // text.
                var data = downResult.Data;
                if (data == null)
                {
                    result.Data = new { state = "E" };
                }
                else
                {
                    result.Data = new
                    {
                        state = "K",
                        orderno = data.OrderNo,
                        consumerCount = data.ConsumerCount.ToString()
                    };
                }
                // Both shapes count as success; only a non-empty ErrMessage makes this call fail.
                result.State = true;
                result.Msg = "操作成功";
                return result;
            });
        }
        /// <summary>
        /// TableLock 餐桌加锁
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public APIResult TableLock(string uuid, string tableNo, string billNo)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // billNo travels with the table number, so the lock request names the bill as well
                // as the table.
                var downResult = m_dinnerTableProxy.TableLock(uuid, tableNo, billNo);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }

                result.State = true;
                result.Msg = "餐桌加锁成功";
                return result;
            });
        }

        /// <summary>
        /// UrgeDishes 整单催菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult UrgeDishes(string uuid, string tableNo, string operId)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // Unlike most commands here, exceptions from the proxy are caught inside the
                // lambda, logged with their stack trace and reported through Msg, so the caller
                // receives a result instead of the exception reaching ExecuteCommand.
                try
                {
                    var downResult = m_dinnerTableProxy.UrgeDishes(uuid, tableNo, operId);
                    if (!string.IsNullOrEmpty(downResult.ErrMessage))
                    {
                        result.Msg = downResult.ErrMessage;
                        return result;
                    }
                    result.State = true;
                    result.Msg = "整桌催菜成功";
                }
                catch (Exception ex)
                {

                    GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                    result.Msg = "调用异常：" + ex.Message;
                    // The appended text contains the full exception description, so Msg ends up
                    // holding both the short message and the complete exception text.
                    result.Msg = result.Msg + "整单催菜失败:" + ex.ToString();
                }
                return result;
            });
        }

        /// <summary>
        /// GetTableDishs 根据桌台获取桌上所有的菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public APIResult GetTableDishs(string uuid, string tableNo, bool isAfter)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // isAfter is passed through unchanged; this method does not interpret it.
                var downResult = m_dinnerTableProxy.GetTableDishs(uuid, tableNo, isAfter);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                // The null-conditional check skips row building when either Data or its ItemList
                // is null; the call still succeeds with State true and Data left unset. An empty
                // ItemList produces an empty list.
                if (null != downResult.Data?.ItemList)
                {
                    SaleOrderData orderInfo = downResult.Data;
                    List<object> dishs = new List<object>();
                    bool isRecomand = false;
                    foreach (SaleItemData item in orderInfo.ItemList)
                    {
                        // Reset for each item so one unconfirmed weight does not mark later rows.
                        isRecomand = false;
                        // The flag is true exactly when the item's weight is not yet confirmed;
                        // both ismulprice and isRecomand below are derived from it.
                        if (!item.IsWeightConfrim)
                        {
                            isRecomand = true;
                        }
                        // Every item whose AdjustPriceReson differs from this literal goes through
                        // GetDisocuntText before its row is built, so anything that call sets on
                        // the item is visible to the fields read below.
                        if (item.AdjustPriceReson != "会")
                        {
                            SaleOrderTool.GetDisocuntText(item);
                        }
                        // Builds the row the mobile client reads. Numbers become strings, flags
                        // become "Y" or "N", and ismulprice stays a bool.
                        var dishInfo = new
                        {
                            dishOrderNo = item.OrderNo,
                            dishRowNo = item.RowNo.ToString(),
                            dishIntId = item.ItemId.ToString(),
                            dishSpec = item.SpecName,
                            dishName = item.ItemName,
                            dishqty = item.SaleQuantity.ToString(),
                            amount = item.SaleRealAmount.ToString("0.00"),
                            price = (item.SalePrice + (item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount) / (item.SaleQuantity == 0 ? 1 : item.SaleQuantity)).ToString("0.00"),
                            vipprice = "0",
                            withhold = item.DiscountType == DiscountType.FreeTicket ? "Y" : "N",
                            iscs = item.ProgressState == SaleItemProgressStatus.CallAllled ? "Y" : "N",
                            ismulprice = isRecomand,
                            isRecomand = isRecomand ? "Y" : "N",
                            mulunit = "0",
                            dishIsWeigth = item.IsWeightConfrim ? "Y" : "N",
                            productDesc = item.AttachTastConItems.Replace("\n", "")
                        };
                        dishs.Add(dishInfo);
                    }
                    result.Data = dishs;
                }
                result.State = true;
                result.Msg = "操作成功";

                // The whole serialized result, including every dish row, is written to the local
                // operation log on each successful call.
                GLog.WriteLocalOperLog("获取订单菜品详情返回，数据：" + JsonConvert.SerializeObject(result));
                return result;
            });
        }

        #endregion



        /// <summary>
        /// OpenTable 开台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="tableNo"></param>
        /// <param name="personNum"></param>
        /// <param name="remark"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult OpenTable(string uuid, string billno, string tableNo, int personNum, string remark, string operId,bool isReserve, string original)
        {
            return ExecuteCommand(() =>
            {
                // The lock surrounds the mode read, the proxy call and result building, so two
                // open-table requests cannot overlap within this process.
                lock (_object)
                {
                    APIResult result = new APIResult();

                    // The business mode is cast to int and sent as decimal text, not as the enum
                    // name.
                    string businessMode = ((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode).ToString();
                    // Argument order matters. After personNum it sends an empty string, then
                    // operId three times, remark, original and the mode text. isReserve is not
                    // part of this call.
                    var downResult = m_dinnerTableProxy.OpenTable(uuid, billno, tableNo, personNum, "", operId, operId, operId, remark,original, businessMode);
                    if (!string.IsNullOrEmpty(downResult.ErrMessage))
                    {
                        result.State = false;
                        result.Msg = downResult.ErrMessage;
                        return result;
                    }
                    result.State = true;
                    result.Msg = "操作成功";
                    // Code "TeaFee" is set only on the success path; the error path returns with
                    // Code unset.
                    result.Code = "TeaFee";
                    return result;
                }
            });
        }

        /// <summary>
        /// 获取餐桌的划菜信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="isAfter"></param>
        /// <returns></returns>
        public APIResult GetTableReadyDishs(string uuid, string tableNo, bool isAfter)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // This call casts the mode to byte before converting it to text, while the other
                // calls cast to int. Both give the same decimal text for any mode value that fits
                // in a byte.
                var downResult = m_dinnerTableProxy.GetTableReadyDishs(uuid, tableNo, isAfter, ((byte)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode).ToString());
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                result.State = true;
                // The proxy's data is returned unchanged; no reshaping happens here.
                result.Data = downResult.Data;
                result.Msg = "划菜成功!";
                return result;
            });

        }



        public APIResult ConfirmWeight(string uuid, string tableNo, string dishInitId, string dishNo, string operId, decimal weight)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // Weight is forwarded as a decimal with no local range check.
                var downResult = m_dinnerTableProxy.ConfirmWeight(uuid, tableNo, dishInitId, dishNo, operId, weight);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Msg = "称重确认成功!";
                return result;
            });
        }

        /// <summary>
        /// ConfirmWeightAndPrice 称重确认并改价
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="wayNo"></param>
        /// <param name="billNo"></param>
        /// <param name="dishInitId"></param>
        /// <param name="dishNo"></param>
        /// <param name="operId"></param>
        /// <param name="weight"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        public APIResult ConfirmWeightAndPrice(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId, decimal weight, decimal price)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                // Passes the route number, bill number, weight and new price together, so the
                // proxy confirms the weight and changes the price in a single request.
                var downResult = m_dinnerTableProxy.ConfirmWeightAndPrice(uuid, tableNo, wayNo, billNo, dishInitId, dishNo, operId, weight, price);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    return result;
                }
                result.State = true;
                result.Msg = "称重确认并改价成功!";
                return result;
            });

        }
        public APIResult GetTablesByCondition(string uuid, string tableType, string tableState, string filterValue, int pageIndex)
        {
            return ExecuteCommand(() =>
            {
                // Logs every query parameter before the call, so failed lookups can be traced from
                // the local log.
                GLog.WriteLocalOperLog(string.Format("获取餐桌信息开始:uuid:{0},tableType:{1}:tableState:{2},filterValue:{3},pageIndex:{4}", uuid, tableType, tableState, filterValue, pageIndex));
                // Mode is sent as int-based decimal text, matching OpenTable.
                string businessMode = ((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode).ToString();
                APIResult result = new APIResult();
                var downResult = m_dinnerTableProxy.GetTablesByCondition(uuid, tableType, tableState, filterValue, pageIndex, businessMode);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    GLog.WriteLocalOperLog("获取餐桌信息成功出错:" + JsonConvert.SerializeObject(result));
                    return result;
                }
                // Defaults to "notend" and changes to "end" only when the proxy supplies a Tag
                // below 24. For example, Tag 10 gives "end", Tag 24 gives "notend", and a null Tag
                // stays "notend". Convert.ToInt32 throws if Tag cannot be converted.
                result.Code = "notend";
                if (downResult.Tag != null && Convert.ToInt32(downResult.Tag) < 24)
                {
                    result.Code = "end";
                }
                result.State = true;
                // The proxy's table data is returned unchanged; the paging signal travels
                // separately in Code.
                result.Data = downResult.Data;
                result.Msg = "获取餐桌信息成功!";
                GLog.WriteLocalOperLog("获取餐桌信息成功返回:" + JsonConvert.SerializeObject(result));
                return result;
            });

        }

        public APIResult GetTableInfoByNo(string uuid, string tableno)
        {
            return ExecuteCommand(() =>
            {
                GLog.WriteLocalOperLog(" 获取餐桌信息GetTableInfoByNo开始:uuid:" + uuid + ",tableno:" + tableno);
                APIResult result = new APIResult();
                // Looks up a single table by number; the error path logs the serialized result
                // before returning it.
                var downResult = m_dinnerTableProxy.GetTableInfoByNo(uuid, tableno);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    GLog.WriteLocalOperLog("获取餐桌信息成功出错:" + JsonConvert.SerializeObject(result));
                    return result;
                }
                result.State = true;
                // The table data is passed through unchanged; unlike the paged query, this call
                // sets no Code.
                result.Data = downResult.Data;
                result.Msg = "获取餐桌信息成功!";
                return result;
            });

        }

        /// <summary>
        /// ReleaseTableLock 餐桌解锁
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public APIResult ReleaseTableLock(string tableNo)
        {
            return ExecuteCommand(() =>
            {
                GLog.WriteLocalOperLog(" 餐桌解锁接口ReleaseTableLock开始:tableno:" + tableNo);
                APIResult result = new APIResult();
                try
                {
                    // 取UUID及操作员
                    string uuid = JalviNoContext.GetUUID();
                    string operId = JalviNoContext.GetOperId();

                    //餐桌状态处理
                    var resultU = m_orderProxy.ReleaseTableLock(tableNo, operId, uuid);
                    // Returning here leaves the lambda before the final log line, so proxy error
                    // replies are not written to the closing log entry.
                    if (!string.IsNullOrEmpty(resultU.ErrMessage))
                    {
                        result.Msg = resultU.ErrMessage;
                        return result;
                    }
                    result.State = true;
                    result.Msg = "餐桌解锁成功";
                }
                catch (Exception ex)
                {

                    // An exception from the context lookups or the proxy becomes a failed result
                    // with its message in Msg.
                    GLog.WriteLocalOperLog("餐桌解锁接口调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                    result.Msg = "餐桌解锁接口异常：" + ex.Message;
                }
                // Runs after success or after a caught exception, recording the serialized result
                // either way.
                GLog.WriteLocalOperLog("餐桌解锁接口调用，返回：" + JsonConvert.SerializeObject(result));
                return result;
            });
        }

        /// <summary>
        /// QueryTableLockState 檢查餐桌鎖台狀態
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult QueryTableLockState(string operId, string tableNo)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();


                //檢查餐桌有批次打單情況，有則為鎖台狀態
                //餐桌狀態處理
                var resultU = m_orderProxy.QueryTableLockState(operId, tableNo);

                // The data value "201" is the only failure case. State becomes false, Code becomes
                // "201", and the proxy's ErrMessage becomes Msg.
                if (resultU.Data == "201")
                {
                    result.State = false;
                    result.Code = "201";
                    result.Msg = resultU.ErrMessage;
                    return result;
                }


                // Any other data value, including null, counts as success. ErrMessage is not
                // treated as an error here; it is copied into Msg in both branches.
                result.State = true;
                // Code and Data both carry the same data string from the proxy.
                result.Code = resultU.Data;
                result.Data = resultU.Data;
                result.Msg = resultU.ErrMessage;
                // Only the non-"201" path writes this log line.
                GLog.WriteLocalOperLog("检查餐桌锁台状态接口QueryTableLockState，调用返回：" + JsonConvert.SerializeObject(result));
                return result;
            });
        }

        /// <summary>
        /// UrgeOneDish 单品催菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult UrgeOneDish(string uuid, string tableNo, string operId, string dishno, string dishIntId)
        {
            return ExecuteCommand(() =>
            {
                APIResult result = new APIResult();
                try
                {
                    // Logs every argument before calling the proxy, so each urge request can be
                    // traced.
                    GLog.WriteLocalOperLog(" 单品催菜UrgeOneDish开始:uuid:" + uuid + ",tableno:" + tableNo + ",operId:" + operId + ",dishno:" + dishno + ",dishIntId:" + dishIntId);
                    // Forwards both the dish number and the dish id for the single dish; as in
                    // UrgeDishes, exceptions are caught below rather than propagated.
                    var downResult = m_dinnerTableProxy.UrgeOneDish(uuid, tableNo, operId, dishno, dishIntId);
                    if (!string.IsNullOrEmpty(downResult.ErrMessage))
                    {
                        result.Msg = downResult.ErrMessage;
                        return result;
                    }
                    result.State = true;
                    result.Msg = "单品催菜成功";
                }
                catch (Exception ex)
                {
                    GLog.WriteLocalOperLog("单品催菜失败本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                    result.Msg = "调用异常：" + ex.Message;
                    // As in UrgeDishes, Msg ends with the full exception text after the short
                    // message.
                    result.Msg = result.Msg + "单品催菜失败:" + ex.ToString();
                }
                return result;
            });
        }

        /// <summary>
        /// GetTableStateByNo 跟据桌台号查询桌台订单标记是否已结账清台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableno"></param>
        /// <param name="isAfter"></param>
        /// <returns></returns>
        public APIResult GetTableStateByNo(string uuid, string tableNo, bool isAfter)
        {
            return ExecuteCommand(() =>
            {
                // isAfter appears only in this log line; the proxy call below takes just the uuid
                // and table number.
                GLog.WriteLocalOperLog(string.Format("跟据桌台号查询桌台订单标记是否已结账清台GetTableStateByNo开始:uuid:{0},tableno:{1},isAfter:{2}", uuid, tableNo, isAfter));
                APIResult result = new APIResult();
                var downResult = m_dinnerTableProxy.GetTableStateByNo(uuid, tableNo);
                if (!string.IsNullOrEmpty(downResult.ErrMessage))
                {
                    result.Msg = downResult.ErrMessage;
                    GLog.WriteLocalOperLog("获取餐桌状态出错:" + JsonConvert.SerializeObject(result));
                    return result;
                }
                result.State = true;
                // The state string from the proxy is placed in both Code and Data, so callers can
                // read it from either field.
                result.Code = downResult.Data;
                result.Data = downResult.Data;
                result.Msg = "获取餐桌状态成功!";
                return result;
            });
        }
    }
}
