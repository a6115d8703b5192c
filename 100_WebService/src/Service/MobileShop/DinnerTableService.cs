/*
 * Dinner table operations such as opening, checking, merging, moving, changing and cancelling
 * tables, and listing, urging and calling dishes, are mostly forwarded to one shared
 * WebDinnerTableProxy. Each forwarding method builds an APIResult, passes request fields to the
 * proxy and checks its ErrMessage. A non-empty ErrMessage is copied to Msg and returned at once.
 * Otherwise State is set to true with an operation-specific success message. Exceptions are logged
 * locally and folded into Message and Msg, so no exception escapes to the caller.
 */
using System;
using System.Collections.Generic;
using WebService.Common;
using WebService.Common.Config;
using WebService.Service.MobileShop.Interface;
using WebService.Model.MobileShop;
using WebService.Model.MobileShop.Request.DinnerTable;
using WebService.Model.Message.MobileShop;
using Microsoft.Common;
using WebService.Model.MobileShop.Request.DishWarn;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;


namespace WebService.Service.MobileShop
{
    public class DinnerTableService : BaseMobileShop, IDinnerTableService
    {
        /// <summary>
        /// Created once per service object and used by every method, so all calls on one service
        /// instance go through the same proxy.
        /// </summary>
        private WebDinnerTableProxy m_dinnerTableProxy = new WebDinnerTableProxy();

        /// <summary>
        /// 开台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult OpenTable(OpenTableRequest request)
        {
            // Only the success path below sets State to true; the early ErrMessage return and the
            // catch block both leave it unset, which is how callers can tell a failure.
            APIResult res = new APIResult();
            try
            {
                // Arguments go by position in the proxy's order and end with the literal "0"; most
                // are strings, so reordering them would swap values without a compile error.
                var result = m_dinnerTableProxy.OpenTable(request.uuid, request.billno, request.tableNo, request.preson, request.bookNo, request.operId, request.markid, request.waiter, request.memo, request.original, "0");
                // A non-empty ErrMessage is the proxy's failure signal: its text becomes Msg and
                // the method returns before State is set.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }

                res.State = true;
                res.Msg = "操作成功";
                // Of the methods here only OpenTable sets Code on success, to "TeaFee".
                res.Code = "TeaFee";
            }
            catch (Exception ex)
            {
                // The log gets message and stack trace; Message gets the short text, and Msg gets
                // the full ex.ToString() output behind an operation prefix.
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "开台失败:" + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 查询开台是否可以修改
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult OpenTableCheck(OpenTableCheckRequest request)
        {
            APIResult res = new APIResult();
            try
            {
                // Only the uuid and table number are sent; the answer depends on whether the proxy
                // returns data for that table.
                var result = m_dinnerTableProxy.OpenTableCheck(request.uuid, request.tableNo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }
                var model = result.Data;
                // Null Data gives Status "E" with no other fields. Otherwise Status is "K", No is
                // the record's OrderNo and MarketType is the ToString() text of ConsumerCount, so
                // a caller can tell the two cases apart by Status alone.
                if (model == null)
                {
                    res.Data = new OpenTableCheckResponse()
                    {
                        Status = "E"
                    };
                }
                else
                {
                    //不可修改
                    res.Data = new OpenTableCheckResponse()
                    {
                        Status = "K",
                        No = model.OrderNo,
                        MarketType = model.ConsumerCount.ToString()
                    };
                }
                res.State = true;
                res.Msg = "操作成功";
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "餐桌开台前检查失败:" + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 餐桌锁定
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult TableLock(TableLockRequest request)
        {
            return new APIResult();
        }

        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult MergeTable(MergeTableRequest request)
        {
            APIResult res = new APIResult();
            try
            {
                // The main table goes before the sub table; swapping them would merge in the
                // opposite direction.
                var result = m_dinnerTableProxy.MergeTable(request.uuid, request.mainTableNo, request.subTableNo, request.operId);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }

                res.State = true;
                res.Msg = "并台成功";
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "并台失败:" + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult ChangeTable(ChangeTableRequest request)
        {
            APIResult res = new APIResult();
            try
            {
                // Order is from originalTableNo to newTableNo, matching the proxy's signature.
                var result = m_dinnerTableProxy.ChangeTable(request.uuid, request.originalTableNo, request.newTableNo, request.operId);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }

                res.State = true;
                res.Msg = "转台成功";
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "转台失败:" + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 修改开台记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult ModifyOpenedTable(ModifyOpenedTableRequest request)
        {
            APIResult res = new APIResult();
            try
            {
                // Sends the same table details as OpenTable but without billno, original or the
                // trailing "0", and keyed only by tableNo.
                var result = m_dinnerTableProxy.ModifyOpenedTable(request.uuid, request.tableNo, request.preson, request.bookNo, request.operId, request.markid, request.waiter, request.memo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }

                res.State = true;
                res.Msg = "开台修改成功";
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "修改开台记录失败:" + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 消台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult CancelOpenedTable(CancelOpenedTableRequest request)
        {
            APIResult res = new APIResult();
            try
            {
                // Both tableNo and billNo are sent, so the proxy can match the bill on that table.
                var result = m_dinnerTableProxy.CancelOpenedTable(request.uuid, request.tableNo, request.billNo, request.operId);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }

                res.State = true;
                res.Msg = "消台成功";
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "消台失败:" + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 查询菜品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult GetTableDishs(GetTableDishsRequest request)
        {
            APIResult res = new APIResult();
            try
            {
                // The third argument is passed as the literal true on every call.
                var result = m_dinnerTableProxy.GetTableDishs(request.uuid, request.tableNo, true);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }

                // A null Data or null ItemList skips the mapping and leaves res.Data unset while
                // the method still reports success; an empty ItemList yields an empty list in
                // res.Data.
                if (result.Data?.ItemList != null)
                {
                    var model = result.Data;

                    List<GetTableDishsResponse> getTableDishsResponses = new List<GetTableDishsResponse>();
                    // Reused as a variable, but a new object is built each pass, so every list
                    // entry is distinct.
                    GetTableDishsResponse getTableDishsResponse = null;
                    foreach (var item in model.ItemList)
                    {
                        getTableDishsResponse = new GetTableDishsResponse();
                        getTableDishsResponse.billno = item.OrderNo;//订单单号
                        // The row number and item id are turned into their ToString() text, so a
                        // row number of 3 reaches the caller as "3".
                        getTableDishsResponse.disInitId = item.RowNo.ToString();//--菜品行号
                        getTableDishsResponse.dishno = item.ItemId.ToString();//菜品编号
                        getTableDishsResponse.spec = item.SpecName;
                        getTableDishsResponse.dishname = item.ItemName;
                        getTableDishsResponse.count = item.SaleQuantity.ToString();//点餐数量
                        //----是否赠送0默认
                        getTableDishsResponse.presentFlag = "0";
                        //--是否等起---//0不等叫起/1需要等起
                        getTableDishsResponse.hungflag = "0";
                        //----0厨房制作/1外供
                        getTableDishsResponse.outflag = "0";

                        // The output keeps the proxy's item order, one response per item.
                        getTableDishsResponses.Add(getTableDishsResponse);
                    }

                    res.Data = getTableDishsResponses;
                }

                res.State = true;
                res.Msg = "操作成功";
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "获取餐桌菜品失败:" + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 整台催菜
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult UrgeDishes(UrgeDishesRequest request)
        {
            APIResult res = new APIResult();
            try
            {
                // The whole table is handled by tableNo; no dish lines are sent.
                var result = m_dinnerTableProxy.UrgeDishes(request.uuid, request.tableNo, request.operId);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }

                res.State = true;
                res.Msg = "整桌催菜成功";
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "整单催菜失败:" + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// 菜品叫起
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult CallDish(CallDishRequest request)
        {
            APIResult res = new APIResult();
            return res;
        }

        /// <summary>
        /// 整单叫起
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public APIResult CallAllDishes(CallAllDishesRequest request)
        {
            APIResult res = new APIResult();
            try
            {
                // Only uuid and tableNo are taken from the request; the third argument is the
                // literal false on every call.
                var result = m_dinnerTableProxy.CallAllDishes(request.uuid, request.tableNo, false);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    res.Msg = result.ErrMessage;
                    return res;
                }
                res.State = true;
                res.Msg = "整单叫起成功";
            }
            catch (Exception ex)
            {
                GLog.WriteLocalOperLog("本地服务，调用，异常：" + ex.Message + "\n" + ex.StackTrace);
                res.Message = "调用异常：" + ex.Message;
                res.Msg = "整单叫起失败:" + ex.ToString();
            }
            return res;
        }
    }
}
