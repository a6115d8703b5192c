/*
 * Client-side calls to the bakery pre-order web API, plus conversion of those orders into
 * sale-order objects. Each request method resolves its endpoint against the tenant host and builds
 * a JSON body seeded by RequestService.SetApiRequst. It posts that body with SysHttpHelper and
 * reports every failure through SQLResult.ErrMessage rather than by throwing.
 * ConvertToSaleOrderData turns order JSON into SaleOrderData stamped with the logged-in operator's
 * tenant and branch, labelling each line with its pickup or delivery state through GetDescription.
 * No state is kept between calls, but the tenant and login data in SysEnvironment must be filled
 * before any method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Microsoft.AjaxJsonEx;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System.ComponentModel;
using System.Reflection;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Baked
{
    public class BakedService
    {
        /// <summary>
        /// Fetches one page of baking orders. Result.Data holds the parsed response body, and
        /// ErrMessage is set on a transport error, on any exception while parsing, or when the
        /// server answers with Code 1.
        /// </summary>
        public SQLResult<JObject> GetBakedOrder(int pageIndex, int pageSize, string searchTxt, string timeFrom, string timeTo, int takeType, bool PayFlag = false, BakingOrderStatus bakingOrderStatus = BakingOrderStatus.NotComplete)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                string url = SysConfig.API_BAKING_ORDER;
                // A configured path without "http" anywhere in it is treated as relative and
                // prefixed with the tenant host, so "/api/x" becomes HostName + "/api/x".
                if (!url.Contains("http"))
                    url = SysEnvironment.TenantData.HostName + url;

                JObject reqData = new JObject();
                // The shared request fields go in first, so any key assigned below replaces a
                // shared field of the same name.
                RequestService.SetApiRequst(reqData);
                // The caller's page index is zero-based and the server's is one-based, so a first
                // page of 0 is sent as 1.
                reqData["PageIndex"] = pageIndex + 1;
                reqData["PageSize"] = pageSize;
                reqData["TakeType"] = takeType;
                reqData["TimeFrom"] = timeFrom;
                reqData["TimeTo"] = timeTo;


                // Only PayFlag picks the status sent to the server: true sends 3, false sends 1.
                if (PayFlag)
                {
                    reqData["BakingOrderStatus"] = 3;
                }
                else
                {
                    reqData["BakingOrderStatus"] = 1;
                }

                // The one search text is offered as order number, external order number and phone
                // together; blank or whitespace text sends none of the three keys.
                if (!string.IsNullOrWhiteSpace(searchTxt))
                {
                    reqData["OrderNo"] = searchTxt;
                    reqData["ExOrderNo"] = searchTxt;
                    reqData["Phone"] = searchTxt;
                }

                // A transport failure arrives as ErrorMessage rather than as an exception, so the
                // method returns before trying to parse a body.
                HttpResult http = SysHttpHelper.Post(url, reqData.ToString(), true, false);
                if (!string.IsNullOrEmpty(http.ErrorMessage))
                {
                    result.ErrMessage = http.ErrorMessage;
                    return result;
                }
                // Data is assigned before the Code check, so a caller still gets the whole
                // response body when the server reports Code 1. A body that is not JSON throws
                // here and lands in the catch.
                JObject obj = JObject.Parse(http.Data);
                result.Data = obj;

                // Any Code other than "1" counts as success. A response without Code makes
                // ToString fail on null, and that too ends in the catch.
                if (obj["Code"].ToString() == "1")  //code=1则提示
                {
                    result.ErrMessage = obj["Message"].ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message text is kept.
                result.ErrMessage = ex?.Message;
            }
            return result;
        }

        /// <summary>
        /// Posts a status change for a set of order detail lines. The detail IDs are sent as a JSON
        /// array, and a null list throws inside the try, so it is reported through ErrMessage.
        /// </summary>
        public SQLResult<JObject> UpdateBakingOrderDetailStatus(long deliveryManId, int updateType, BakingTakeType bakingTakeType, List<long> detailIdList, string orderNo = "", bool payFlag = false)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                string url = SysConfig.API_UDATE_BAKING_ORDER;
                if (!url.Contains("http"))
                    url = SysEnvironment.TenantData.HostName + url;

                JObject reqData = new JObject();
                RequestService.SetApiRequst(reqData);
                reqData["DeliveryManId"] = deliveryManId;
                reqData["UpdateType"] = updateType;
                reqData["BakingTakeType"] = (int)bakingTakeType;//0-自取，1-配送
                reqData["DetailIdList"] = JArray.FromObject(detailIdList);
                reqData["OrderNo"] = orderNo;
                reqData["PayFlag"] = payFlag;

                HttpResult http = SysHttpHelper.Post(url, reqData.ToString(), true, false);
                if (!string.IsNullOrEmpty(http.ErrorMessage))
                {
                    result.ErrMessage = http.ErrorMessage;
                    return result;
                }
                JObject obj = JObject.Parse(http.Data);
                result.Data = obj;

                if (obj["Code"].ToString() == "1")  //code=1则提示
                {
                    result.ErrMessage = obj["Message"].ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is stored here, unlike
                // GetBakedOrder, which keeps only the message.
                result.ErrMessage = ex?.ToString();
            }
            return result;
        }

        /// <summary>
        /// Posts just the order number to the configured cancel endpoint. The reply is handled the
        /// same way as in the other request methods.
        /// </summary>
        public SQLResult<JObject> BakingOrderCanCanel(string orderNo)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                string url = SysConfig.API_UDATE_BAKING_ORDERCANCANEL;
                if (!url.Contains("http"))
                    url = SysEnvironment.TenantData.HostName + url;

                JObject reqData = new JObject();
                RequestService.SetApiRequst(reqData);
                reqData["OrderNo"] = orderNo;

                HttpResult http = SysHttpHelper.Post(url, reqData.ToString(), true, false);
                if (!string.IsNullOrEmpty(http.ErrorMessage))
                {
                    result.ErrMessage = http.ErrorMessage;
                    return result;
                }
                JObject obj = JObject.Parse(http.Data);
                result.Data = obj;

                if (obj["Code"].ToString() == "1")  //code=1则提示
                {
                    result.ErrMessage = obj["Message"].ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex?.ToString();
            }
            return result;
        }

        public SQLResult<JObject> UpdateBakedOrderStatus(string orderNo, BakingOrderStatus bakingOrderStatus)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();

            try
            {
                string url = SysConfig.API_UDATE_BAKING_STATUS;
                if (!url.Contains("http"))
                    url = SysEnvironment.TenantData.HostName + url;

                JObject reqData = new JObject();
                RequestService.SetApiRequst(reqData);
                reqData["OrderNo"] = orderNo;
                // The enum is sent as its underlying integer value.
                reqData["BakingOrderStatus"] = (int)bakingOrderStatus;

                HttpResult http = SysHttpHelper.Post(url, reqData.ToString(), true, false);
                if (!string.IsNullOrEmpty(http.ErrorMessage))
                {
                    result.ErrMessage = http.ErrorMessage;
                    return result;
                }
                JObject obj = JObject.Parse(http.Data);
                result.Data = obj;

                if (obj["Code"].ToString() == "1")  //code=1则提示
                {
                    result.ErrMessage = obj["Message"].ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex?.Message;
            }
            return result;
        }

        /// <summary>
        /// Converts each string in list order. One string that fails to deserialize throws out of
        /// the loop, so no partial list is returned.
        /// </summary>
        public List<SaleOrderData> ConvertToSaleOrderData(List<string> jsonList)
        {
            List<SaleOrderData> orderDataList = new List<SaleOrderData>();
            foreach (string data in jsonList)
            {
                orderDataList.Add(ConvertToSaleOrderData(data));
            }
            return orderDataList;
        }

        public SaleOrderData ConvertToSaleOrderData(string json)
        {
            SaleOrderData saleOrderData = new SaleOrderData();
            // The order is deserialized once, and both the header and the detail lines come from
            // this object.
            BakingBookOrder bakingBookOrder = JsonConvert.DeserializeObject<BakingBookOrder>(json);
            // Tenant and branch come from the current login, not from the order JSON, so the
            // operator data must already be populated.
            saleOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            saleOrderData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            saleOrderData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            saleOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            saleOrderData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            saleOrderData.OrderNo = bakingBookOrder.OrderNo;
            saleOrderData.BakingBookOrder = bakingBookOrder;
            saleOrderData.ItemList = new List<SaleItemData>();
            saleOrderData.SaleAmount = bakingBookOrder.Amount.Value;
            saleOrderData.FromType = OrderFromType.DGYD;

            // Lines are renumbered from 1 in list order, replacing any RecNo that came in the
            // JSON.
            int recNos = 1;
            foreach (BakingBookDetail detail in bakingBookOrder.BakingOrderDetails)
            {
                detail.RecNo = recNos;
                recNos++;
                // This is overwritten on every pass, so the last detail's take type decides the
                // order's label. An order with no details leaves it as deserialized.
                bakingBookOrder.OrderStausStr = GetDescription(detail.TakeType);
                SaleItemData saleItemData = new SaleItemData
                {
                    ItemName = detail.ItemName,
                    SaleAmount = detail.Amount.Value,
                    SaleQuantity = detail.Qty.Value,
                    OriginalAmount = detail.Amount.Value,
                    ItemId = detail.ItemId.Value,
                    ItemCode = detail.ItemCode
                };

                //按取货/自取备注
                if (detail.TakeType == BakingTakeType.SelfTake)
                {
                    // The line name gets its take status in brackets, for example "Cake" becomes
                    // "Cake(" + description + ")".
                    saleItemData.ItemName += "(" + GetDescription(detail.TakeStatus) + ")";
                    // A None line always overwrites the order label, while Complete only fills an
                    // empty one. So for details [Complete, None] the label ends as None's
                    // description, and for [None, Complete] it stays None's. Other take statuses
                    // leave the label alone.
                    switch (detail.TakeStatus)
                    {
                        case BakingTakeStatus.None:
                            bakingBookOrder.OrderDeliveryType = GetDescription(detail.TakeStatus);
                            break;
                        case BakingTakeStatus.Complete:
                            if (string.IsNullOrEmpty(bakingBookOrder.OrderDeliveryType))
                            {
                                bakingBookOrder.OrderDeliveryType = GetDescription(detail.TakeStatus);
                            }
                            break;
                    }
                }
                else if (detail.TakeType == BakingTakeType.Delivery)
                {
                    // Delivery lines are tagged with their delivery status instead of their take
                    // status.
                    saleItemData.ItemName += "(" + GetDescription(detail.DeliveryStatus) + ")";
                    // Delivering always overwrites the label, while Complete and None only fill an
                    // empty one, so any delivering line among the details sets the order's label.
                    switch (detail.DeliveryStatus)
                    {
                        case BakingDeliveryStatus.Delivering:
                            bakingBookOrder.OrderDeliveryType = GetDescription(detail.DeliveryStatus);
                            break;
                        case BakingDeliveryStatus.Complete:
                            if (string.IsNullOrEmpty(bakingBookOrder.OrderDeliveryType))
                            {
                                bakingBookOrder.OrderDeliveryType = GetDescription(detail.DeliveryStatus);
                            }
                            break;
                        case BakingDeliveryStatus.None:
                            if (string.IsNullOrEmpty(bakingBookOrder.OrderDeliveryType))
                            {
                                bakingBookOrder.OrderDeliveryType = GetDescription(detail.DeliveryStatus);
                            }
                            break;
                    }

                }
                saleOrderData.ItemList.Add(saleItemData);
            }

            return saleOrderData;
        }

        /// <summary>
        /// Returns the DescriptionAttribute text of an enum value when the value's field has one,
        /// otherwise the value's own name. A null argument gives an empty string.
        /// </summary>
        private string GetDescription(Enum en)
        {
            if (en == null)
                return "";
            Type type = en.GetType();
            // The member is looked up by the value's name. A value with no single named field,
            // such as a flags combination that prints as "A, B" or an undefined number, finds no
            // member.
            MemberInfo[] memInfo = type.GetMember(en.ToString());
            if (null != memInfo && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (null != attrs && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }
            // The fallback is the enum's ToString, which is the field name or, for an unnamed
            // value, its number.
            return en.ToString();
        }

    }
}
