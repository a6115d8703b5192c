/*
 * Uploads locally stored baking booking orders whose upload status is false to a remote booking
 * API, then writes the server's verdict back into local storage. UploadBakedOrder runs under a
 * static lock. It reads the pending bookings for the logged-in tenant and branch, attaches their
 * sale-order line items by order number, and hands the list to UpLoadCakeCakeScheduled. That
 * method posts the bookings in batches of 20, each mapped into BakingBookOrder objects by
 * CakeScheduledDataToBakingBookOrder. It then marks the bill numbers the server reports as
 * succeeded or failed. Failures reach the caller through the SQLResult's ErrMessage rather than as
 * exceptions.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.CakeScheduled;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.DataExchange
{
    /// <summary>
    /// 同步上传烘焙预约订单数据
    /// </summary>
    public class UploadBakedDataService
    {

        /// <summary>
        /// 同步上传烘焙预约订单数据
        /// </summary>
        public  static  object lockHelper=new object(); 

        /// <summary>
        /// 同步上传烘焙预约订单数据
        /// </summary>
        public  SQLResult<JObject> UploadBakedOrder()
        {
            // If no pending bookings are found, this empty result is returned with neither Data
            // nor ErrMessage set.
            var rt = new SQLResult<JObject>();

            lock(lockHelper)
            {
                try
                {
                    GLog.Instance.WriteLog($"开始上传数据", GLogEnum.Error);
                    // Tenant and branch come from the logged-in operator, so only that store's
                    // bookings are selected and later updated.
                    int TenantId = SysEnvironment.LoginData.OperatorData.TenantId, BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    var result = new CakeScheduledDao().SelectByUpLoadStatus(false, TenantId, BranchId, 10);
                    // A non-empty ErrMessage from the DAO means the query failed; nothing is
                    // uploaded in that case.
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        rt.ErrMessage = result.ErrMessage;
                        GLog.Instance.WriteLog($"{rt.ErrMessage}", GLogEnum.Error);
                        return rt;
                    }
                    GLog.Instance.WriteLog($"上传数据1", GLogEnum.Error);
                    if (result.Data?.Count > 0)
                    {
                        // Builds one string of single-quoted, comma-separated order numbers, e.g.
                        // orders A1 and B2 give 'A1','B2', passed as OrderNos in the sale-order
                        // query.
                        string orderNos = string.Join(",", result.Data.Select(x => $"'{x.OrderNo}'").ToList());
                        var saleDao = new SaleOrderDao();
                        var query = new SaleOrderQuery();
                        query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                        query.OrderNos = orderNos;
                        query.IsAttachItems = "1";
                        var saleORderEntities = saleDao.Select(query, false, false);

                        // Each booking receives the flattened line items of every sale order with
                        // the same order number; with no match its ItemsList is empty, so the
                        // mapper falls back to OffSaleItemDatas.
                        foreach (var item in result.Data)
                        {
                            item.ItemsList = saleORderEntities.Data.Where(x => x.OrderNo == item.OrderNo).SelectMany(x => x.ItemList).ToList();
                        }
                        // rt is replaced by the upload result, so the caller sees either the first
                        // error or the response of the last batch posted.
                        rt = UpLoadCakeCakeScheduled(result.Data);
                    }

                    GLog.Instance.WriteLog($"完成上传", GLogEnum.Error);
                    return rt;
                }
                catch (Exception ex)
                {
                    // Exceptions from the query, the mapping or the upload all end here as
                    // ErrMessage; leaving the lock block releases the lock.
                    rt.ErrMessage = ex.Message;
                    GLog.Instance.WriteLog($"{rt.ErrMessage}", GLogEnum.Error);
                    return rt;
                }
            }



        }
        /// <summary>
        /// 上传订单数据
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> UpLoadCakeCakeScheduled(List<CakeScheduledData> cakeScheduledDatas)
        {
            var result = new SQLResult<JObject>();
            // (Count + 19) / 20 is Count/20 rounded up: 10 bookings give 1 batch, 41 give 3 (20,
            // 20 and 1), and an empty list gives 0 batches and an empty result.
            for (int i = 0; i < (cakeScheduledDatas.Count + 19) / 20; i++)
            {

                //  每次上传20单
                List<CakeScheduledData> cakeScheduledDatasTemp = cakeScheduledDatas.Skip(i * 20).Take(20).ToList();
                // A configured API path without "http" is treated as relative and prefixed with
                // the tenant's host name.
                string apiUrl = SysConfig.API_BOOK;
                if (!apiUrl.Contains("http"))
                {
                    apiUrl = SysEnvironment.TenantData.HostName + apiUrl;
                }
                GLog.Instance.WriteLog($"上传中1", GLogEnum.Error);
                var requestData = new JObject
                ();
                RequestService.SetApiRequst(requestData);
                var bakingBookOrders = CakeScheduledDataToBakingBookOrder(cakeScheduledDatasTemp);
                // The orders are serialized with Json.NET and parsed back into a JArray so they
                // can sit under "list" inside the request JObject.
                requestData["list"] = JArray.Parse(JsonConvert.SerializeObject(bakingBookOrders));
                var httpResult = SysHttpHelper.Post(apiUrl, requestData.ToString(), true, false);
                GLog.Instance.WriteLog($"返回的数据{httpResult?.Data}", GLogEnum.Error);
               
                // A transport error ends the whole loop, so later batches are not sent; status
                // updates already written for earlier batches stay.
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    GLog.Instance.WriteLog($"{result.ErrMessage}", GLogEnum.Error);
                    return result;
                }
                GLog.Instance.WriteLog($"上传中2", GLogEnum.Error);
                // result.Data holds only the current batch's response, because each iteration
                // overwrites it.
                var json = JObject.Parse(httpResult.Data);
                result.Data = json;
                // A Code of "1" is handled as a server-side failure: its Message is returned and
                // the remaining batches are skipped.
                if (json["Code"].ToString() == "1")
                {
                    result.ErrMessage = json["Message"].ToString();
                    GLog.Instance.WriteLog($"{result.ErrMessage}", GLogEnum.Error);
                    return result;
                }

                GLog.Instance.WriteLog($"上传中3", GLogEnum.Error);
                // Bookings are marked uploaded when the server lists successful bills. They are
                // also marked when its message says the order is already completed and cannot be
                // settled again, so an order the server already holds is not resent on every run.
                if (!string.IsNullOrEmpty(json["SuccessBillNo"].ToString()) || json["Message"].ToString().Contains("已完成，不能再次进行结算"))
                {
                    int TenantId = SysEnvironment.LoginData.OperatorData.TenantId, BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    var SuccessBillNo = json["SuccessBillNo"].ToString();
                    // In the message-only case, every order in this batch is marked, using the
                    // same quoted, comma-joined format, e.g. 'A1','A2'.
                    if (string.IsNullOrEmpty(SuccessBillNo))
                    {
                        string[] orderNos = bakingBookOrders.Select(f => "'" + f.OrderNo + "'").ToArray();
                        SuccessBillNo = string.Join(",", orderNos);


                    }
                    new CakeScheduledDao().UpdateUpLoadStatus(TenantId, BranchId, SuccessBillNo, true);
                    GLog.Instance.WriteLog($"上传中4", GLogEnum.Error);
                }
                // Bills listed in FailBillNo get status false, so the next run selects them again.
                // Both this block and the success block can run for the same response.
                if (!string.IsNullOrWhiteSpace(json["FailBillNo"].ToString()))
                {
                    int TenantId = SysEnvironment.LoginData.OperatorData.TenantId, BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    var FailBillNo = json["FailBillNo"].ToString();
                    new CakeScheduledDao().UpdateUpLoadStatus(TenantId, BranchId, FailBillNo, false);
                    GLog.Instance.WriteLog($"上传中5", GLogEnum.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each booking to a BakingBookOrder header with one detail per line item. PayFlag is
        /// true only when the deposit equals the full amount, e.g. Deposit 50 and Amount 50 give
        /// true, and Deposit 20 and Amount 50 give false.
        /// </summary>
        private List<BakingBookOrder> CakeScheduledDataToBakingBookOrder(List<CakeScheduledData> cakeScheduledDatas)
        {
            var bakingBookOrders = new List<BakingBookOrder>();
            foreach (var item in cakeScheduledDatas)
            {
                var r = new BakingBookOrder()
                {
                    Address = item.BookerAddress,
                    Amount = item.Amount,
                    BranchId = item.BranchId,
                    OrderNo = item.OrderNo,
                    ExOrderNo = item.CustomOrderNo,
                    CustomerName = item.BookerName,
                    DepositAmt = item.Deposit,
                    MemberId = item.MemberId,
                    Memo = item.Description,
                    Phone = item.BookerPhone,
                    Sn = item.TakeNo,
                    OperDate = item.CreateTime,
                    FromType = BakingOrderFromType.PC,
                    IsAutoAddMember = item.IsAutoAddMember,
                    PayFlag = item.Deposit == item.Amount,
                    BakingOrderDetails = new List<BakingBookDetail>()
                };
                // Sale-order items attached in UploadBakedOrder take precedence; otherwise the
                // booking's OffSaleItemDatas are used.
                if (item.ItemsList != null && item.ItemsList.Count > 0)
                {
                    foreach (var saleItem in item.ItemsList)
                    {
                        // Flavor joins the names of all "taste" and "condiments" properties with
                        // commas, e.g. "less sugar,nuts", and is empty when the item has none.
                        var taste = saleItem?.AttachPropertyItemList?.Where(attch => attch.PropertyCode == "taste" || attch.PropertyCode == "condiments")?.Select(x => x.PropertyItemName)?.ToList() ?? new List<string>();
                        // Only the first "spec" property is used; SpecId becomes 0 when there is
                        // none.
                        var spec = saleItem?.AttachPropertyItemList?.Where(attch => attch.PropertyCode == "spec")?.FirstOrDefault();
                        // Booking-level fields (make and pickup branch, pickup time, operator) are
                        // copied into every detail. Any pickup type other than Himself is sent as
                        // Delivery. OperDate and LastOperDate are stamped with the time of
                        // mapping, not the booking's creation time.
                        var bakingBookDetail = new BakingBookDetail()
                        {
                            Amount = saleItem.SaleAmount,
                            ItemId = saleItem.ItemId,
                            MakeBranchId = item.MakeBranchId,
                            MarketerId = item.OperId,
                            TakeTime = item.PickUpTime,
                            TakeBranchId = item.PickBranchId,
                            Qty = saleItem.SaleQuantity,
                            TakeType = item.PickupType == PickupType.Himself ? BakingTakeType.SelfTake : BakingTakeType.Delivery,
                            Flavor = string.Join(",", taste),
                            ItemName = saleItem.ItemName,
                            ItemCode = saleItem.ItemCode,
                            OrderNo = saleItem.OrderNo,
                            OperDate = DateTime.Now,
                            TenantId = item.TenantId,
                            OperId = item.OperId,
                            LastOperDate = DateTime.Now,
                            LastOperId = item.OperId,
                            SpecId = spec?.PropertyItemId ?? 0


                        };
                        r.BakingOrderDetails.Add(bakingBookDetail);

                    }
                }
                else {
                    // Same detail mapping as above, except that the amount comes from SaleMoney
                    // instead of SaleAmount.
                    foreach (var saleItem in item.OffSaleItemDatas)
                    {
                        var taste = saleItem?.AttachPropertyItemList?.Where(attch => attch.PropertyCode == "taste" || attch.PropertyCode == "condiments")?.Select(x => x.PropertyItemName)?.ToList() ?? new List<string>();
                        var spec = saleItem?.AttachPropertyItemList?.Where(attch => attch.PropertyCode == "spec")?.FirstOrDefault();
                        var bakingBookDetail = new BakingBookDetail()
                        {
                            Amount = saleItem.SaleMoney,
                            ItemId = saleItem.ItemId,
                            MakeBranchId = item.MakeBranchId,
                            MarketerId = item.OperId,
                            TakeTime = item.PickUpTime,
                            TakeBranchId = item.PickBranchId,
                            Qty = saleItem.SaleQuantity,
                            TakeType = item.PickupType == PickupType.Himself ? BakingTakeType.SelfTake : BakingTakeType.Delivery,
                            Flavor = string.Join(",", taste),
                            ItemName = saleItem.ItemName,
                            ItemCode = saleItem.ItemCode,
                            OrderNo = saleItem.OrderNo,
                            OperDate = DateTime.Now,
                            TenantId = item.TenantId,
                            OperId = item.OperId,
                            LastOperDate = DateTime.Now,
                            LastOperId = item.OperId,
                            SpecId = spec?.PropertyItemId ?? 0


                        };
                        r.BakingOrderDetails.Add(bakingBookDetail);

                    }
                
                }
            

                // The order is added even when it has no details, so every booking in the batch is
                // sent.
                bakingBookOrders.Add(r);
            }
            return bakingBookOrders;
        }
    }
}
