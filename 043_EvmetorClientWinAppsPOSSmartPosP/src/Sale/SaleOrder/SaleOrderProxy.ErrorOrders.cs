/*
 * Collects problem orders for the sale-order screen and passes follow-up actions on them to remote
 * services and the local store. SelectPage_MDYC picks its source by StateValues: "89" pulls
 * checkout failure records from the scan-code service and maps each one through
 * ConvertFailModelToSaleOrder, which gets its bill time from GetErrorBillTime. "91" turns pending
 * WCT table orders into SaleOrderData through GetWctConfirmErrorOrder, and both sources then go
 * through one search filter, one date ordering and one paging step. The clear, resend and return
 * calls address a failure record by its key and take a reply of "1" as success, while
 * SendTransferItem and SendTransferDesk post transfer records and only log their failures. The
 * remote calls read tenant and branch ids from SysEnvironment.LoginData, so login must have filled
 * it first.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using System;
using System.Collections.Generic;
using System.Linq;
using WCT3.PBWebBrowser;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    /// <summary>
    /// 销售订单 代理类
    /// </summary>
    public partial class SaleOrderProxy
    {
        #region Manage 管理方法区

        /// <summary>
        /// 根据查询条件分页查询
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<LocalMode.Sale.SaleOrder.SaleOrderData>> SelectPage_MDYC(LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // The result starts with zero counts and an empty list, so a failure anywhere below
            // still returns an empty page, with ErrMessage set by the catch.
            PaginationResult<List<SaleOrderData>> _rel = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            _rel.RecNum = 0;
            _rel.PageCount = 0;
            _rel.Data = new List<SaleOrderData>();

            try
            {
                //根据不同的条件获取数据
                if ((_saleOrderQuery.StateValues == "89"))
                {
                    // GetCheckOutSumError does not catch its own HTTP or parse errors, so any
                    // exception from it lands in this method's catch and yields an empty page.
                    var checkOutSum = GetCheckOutSumError();
                    if (checkOutSum != null && checkOutSum.Count > 0)
                    {
                        foreach (var item in checkOutSum)
                        {
                            var tmpOrder = ConvertFailModelToSaleOrder(item);
                            #region 时间限制
                            // BillDate here is the "yyyy-MM-dd HH:mm:ss" text that
                            // ConvertFailModelToSaleOrder produced. Only records from the last two
                            // months are kept: with the clock at 10:00, a record stamped two
                            // months earlier at 09:59 is dropped, and one at exactly 10:00 is kept
                            // because CompareTo returns 0. GetErrorBillTime falls back to the
                            // current time for keys it cannot parse, so such records always pass
                            // this check.
                            DateTime tmpBillDate = Convert.ToDateTime(tmpOrder.BillDate);
                            DateTime currTime = DateTime.Now;
                            if (tmpBillDate.CompareTo(currTime.AddMonths(-2)) >= 0)
                                _rel.Data.Add(tmpOrder);
                            #endregion
                        }
                    }
                }

                // These are separate if blocks, so a StateValues value other than "89" or "91"
                // collects nothing and returns an empty page.
                if (_saleOrderQuery.StateValues == "91")
                {
                    //获取WCT确认建单失败记录
                    var tmpSaleOrderList = this.GetWctConfirmErrorOrder();
                    _rel.Data.AddRange(tmpSaleOrderList);
                }

                // The filter runs on the whole collected list before paging, so RecNum and
                // PageCount count matches only. Contains is case-sensitive and ordinal, and a null
                // CardNo, FlowNo, MemberName or MemberCode is read as an empty string, so it
                // simply fails to match.
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.SearchText))
                {
                    _rel.Data = _rel.Data.Where(x =>
                        x.OrderNo.Contains(_saleOrderQuery.SearchText) ||
                        (x.CardNo ?? "").Contains(_saleOrderQuery.SearchText)
                        || ((x.MemberInfo != null && ((x.MemberInfo.MemberName ?? "").Contains(_saleOrderQuery.SearchText) ||
                        (x.MemberInfo.MemberCode ?? "").Contains(_saleOrderQuery.SearchText))) ||
                        (x.OrderNo.Contains(_saleOrderQuery.SearchText) ||
                        (x.FlowNo ?? "").Contains(_saleOrderQuery.SearchText))
                        )
                    ).ToList();
                }

                //封装数据
                var _allCount = _rel.Data.Count;
                // _pageIndex is zero-based: with 25 matches, _pageSize 10 and _pageIndex 1,
                // Skip(10).Take(10) returns matches 11 to 20, newest BillDate first. For the "89"
                // source BillDate is fixed-width text, so ordering the strings matches ordering by
                // time.
                _rel.Data = _rel.Data.OrderByDescending(c => c.BillDate).Skip(_pageIndex * _pageSize).Take(_pageSize).ToList();
                // RecNum and PageCount are set from the full filtered list, before Skip and Take.
                _rel.RecNum = _allCount;
                // Example: 25 matches with _pageSize 10 gives Ceiling(2.5) = 3 pages. With a
                // _pageSize of 0 the decimal division throws, and the catch then sets ErrMessage
                // after Take(0) has already emptied Data.
                _rel.PageCount = (int)Math.Ceiling((decimal)_allCount / _pageSize);
            }
            catch (Exception ex)
            {
                _rel.ErrMessage = "error from SaleOrderProxy.SelectPage_MDYC()：查询数据失败";
                // The caller gets a fixed ErrMessage, and the exception text goes only to the log.
                SmartLog.GLog.Instance.WriteLog($"error from SaleOrderProxy.SelectPage_MDYC()：{ex.Message}", SmartLog.GLogEnum.Error);
            }
            return _rel;
        }

        /// <summary>
        /// 获取WCT确认建单失败记录，以便BOSS端查询获取发起确认建单的WCT桌号
        /// 并构建SaleOrderData模型
        /// </summary>
        /// <returns></returns>
        private List<SaleOrderData> GetWctConfirmErrorOrder()
        {
            var rel = new List<SaleOrderData>();
            var rpcWct4Proxy = new RpcPushWct4Proxy();
            // Pending table orders are requested with StateValues "3". Each row becomes one
            // SaleOrderData, with its dishes and member read from the row's JSON text columns.
            var rel2 = GetWctTablePendingOrders(new SaleOrderQuery { StateValues = "3" });
            if (rel2 != null && rel2 != null && rel2.Data?.Count > 0)
            {
                foreach (var wctPendingOrder in rel2.Data)
                {
                    // Malformed JSON throws here, which stops the whole list and is caught by
                    // SelectPage_MDYC.
                    var dishDetailJson = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(wctPendingOrder.DishDetailJson);
                    var memoList = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(wctPendingOrder.MemosJson);
                    // A null MemberJson is passed on as an empty string.
                    var member = JsonConvert.DeserializeObject<MemberInfo>(wctPendingOrder.MemberJson ?? "");

                    var sod = new SaleOrderData
                    {
                        OrderId = wctPendingOrder.Guid,
                        OrderNo = wctPendingOrder.BillNo,
                        CardNo = wctPendingOrder.DeskName,
                        SaleAmount = dishDetailJson?.Sum(x => x.price * x.num) ?? 0,
                        BillDate = wctPendingOrder.CreateTime,
                        MemberInfo = new MemberData(),
                    };

                    // The phone number is the fallback member code. When the member JSON yields an
                    // object, its memberNo replaces the phone number and vip_name fills the name.
                    sod.MemberInfo.MemberCode = wctPendingOrder.PhoneNo;

                    //会员信息【会员姓名】
                    if (member != null)
                    {
                        sod.MemberInfo.MemberName = member.vip_name;
                        sod.MemberInfo.MemberCode = member.memberNo;
                    }

                    if (dishDetailJson != null && dishDetailJson.Count > 0)
                    {
                        foreach (var item in dishDetailJson)
                        {
                            SaleItemData tmpSaleItemData = new SaleItemData
                            {
                                ItemId = Convert.ToInt64(item.dishno),
                                ItemName = item.dishname,
                                SalePrice = item.price,
                                OriginalPrice = item.price_org,
                                SaleQuantity = item.num
                            };

                            // SaleOrderTool.CalculateItemDefaultAmount is applied to each item
                            // before it joins ItemList. SaleAmount above is computed separately
                            // from price and num, not from these items.
                            SaleOrderTool.CalculateItemDefaultAmount(tmpSaleItemData);
                            sod.ItemList.Add(tmpSaleItemData);
                        }
                    }
                    // The pending row's Memo is carried as Msg, as FailReason is for the "89"
                    // records.
                    sod.Msg = wctPendingOrder.Memo;

                    rel.Add(sod);
                }
            }

            return rel;
        }

        /// <summary>
        /// Returns the remote service's reply for an order number typed into SearchText, or a fixed
        /// prompt when SearchText is empty. StateValues "88" selects API_GETWKBORDERMSG, and "87"
        /// and every other value use API_GETSCANORDERMSG, which is also the default set before the
        /// switch.
        /// </summary>
        public string GetErrOrderReturnMsg(SaleOrderQuery _saleOrderQuery)
        {
            if (string.IsNullOrEmpty(_saleOrderQuery.SearchText))
            {
                return "请输入支付交易单号或商户单号进行查询";
            }
            var serviceUrlFormat = SysConfig.API_GETSCANORDERMSG;

            switch (_saleOrderQuery.StateValues)
            {
                case "87":
                    serviceUrlFormat = SysConfig.API_GETSCANORDERMSG;
                    break;
                case "88":
                    serviceUrlFormat = SysConfig.API_GETWKBORDERMSG;
                    break;
            }


            // The query string carries SearchText as orderNo and TenantId as tenantid, joined with
            // "&&", and SearchText goes in as typed, without URL encoding.
            var disUrl = serviceUrlFormat + string.Format("?orderNo={0}&&tenantid={1}",
                _saleOrderQuery.SearchText,
                _saleOrderQuery.TenantId);
            try
            {
                var serviceRel = MyHttpHelper.Get<string>(disUrl, _saleOrderQuery.TenantId);

                return serviceRel;
            }
            catch (Exception ex)
            {
                // Any failure, whether network or response, becomes this fixed hint, and the
                // exception itself is not logged.
                return "检查输入单号是否正确或网络是否可用";
            }
        }

        /// <summary>
        /// Fetches checkout failure records for the logged-in tenant and branch from
        /// SCAN_ERRORBILLS/{tenantId}/{branchId} on the scan-code host. Exceptions are not caught
        /// here and reach the caller.
        /// </summary>
        public List<CheckOutSumFailModel> GetCheckOutSumError()
        {
            return SysHttpHelper.Get<List<CheckOutSumFailModel>>(SysConfig.SetScanCodeUrl(string.Format(SysConfig.SCAN_ERRORBILLS + "/{0}/{1}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId)));
        }

        /// <summary>
        /// Asks the scan-code service to clear one failure record, addressed by the same Key that
        /// ConvertFailModelToSaleOrder puts into OrderId. Only a reply of exactly "1" sets Data to
        /// true. Any other reply is kept in ErrMessage, and a thrown exception puts its message
        /// there instead.
        /// </summary>
        public SQLResult<bool> ClearCheckOutSumError(string key)
        {
            SQLResult<bool> rel = new SQLResult<bool>();

            try
            {
                var result = SysHttpHelper.Get<string>(SysConfig.SetScanCodeUrl(string.Format(SysConfig.SCAN_CLEARERRORBILL + "/{0}/{1}/{2}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, key)));
                SmartLog.GLog.Instance.WriteLog($"清除异常订单接口返回:{result}", SmartLog.GLogEnum.Debug);
                if (result == "1")
                {
                    rel.Data = true;
                }
                else
                {
                    rel.Data = false;
                    rel.ErrMessage = $"清除异常订单失败:{result}";
                }
            }
            catch (Exception e)
            {
                rel.Data = false;
                rel.ErrMessage = e.Message;
            }
            return rel;
        }


        /// <summary>
        /// Uses the same request shape and result rules as ClearCheckOutSumError, on the
        /// SCAN_RESENDERRORBILL path.
        /// </summary>
        public SQLResult<bool> ReSendCheckOutSumError(string key)
        {
            SQLResult<bool> rel = new SQLResult<bool>();

            try
            {
                var result = SysHttpHelper.Get<string>(SysConfig.SetScanCodeUrl(string.Format(SysConfig.SCAN_RESENDERRORBILL + "/{0}/{1}/{2}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, key)));
                SmartLog.GLog.Instance.WriteLog($"重发异常订单接口返回:{result}", SmartLog.GLogEnum.Debug);
                if (result == "1")
                {
                    rel.Data = true;
                }
                else
                {
                    rel.Data = false;
                    rel.ErrMessage = $"重发异常订单失败:{result}";
                }
            }
            catch (Exception e)
            {
                rel.Data = false;
                rel.ErrMessage = e.Message;

            }
            return rel;
        }

        /// <summary>
        /// Uses the same request shape and result rules as ClearCheckOutSumError, on the
        /// SCAN_RETURNERRORBILL path.
        /// </summary>
        public SQLResult<bool> ReturnCheckOutSumError(string key)
        {
            SQLResult<bool> rel = new SQLResult<bool>();

            try
            {
                var result = SysHttpHelper.Get<string>(SysConfig.SetScanCodeUrl(string.Format(SysConfig.SCAN_RETURNERRORBILL + "/{0}/{1}/{2}", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, key)));

                SmartLog.GLog.Instance.WriteLog($"退单异常订单接口返回:{result}", SmartLog.GLogEnum.Debug);
                if (result == "1")
                {
                    rel.Data = true;
                }
                else
                {
                    rel.Data = false;
                    rel.ErrMessage = $"退单异常订单失败:{result}";
                }
            }
            catch (Exception e)
            {
                rel.Data = false;
                rel.ErrMessage = e.Message;
            }
            return rel;
        }


        /// <summary>
        /// Maps one checkout failure record into a SaleOrderData with a single payment line for the
        /// full total_amount, so the failed order is listed and searched like the others. Key
        /// becomes OrderId, which the clear, resend and return calls later send back, and tableno
        /// becomes CardNo.
        /// </summary>
        private SaleOrderData ConvertFailModelToSaleOrder(CheckOutSumFailModel model)
        {
            SaleOrderData rel = new SaleOrderData();
            rel.OrderId = model.Key;
            rel.OrderNo = model.billno;
            rel.CardNo = model.tableno;
            rel.SaleAmount = model.total_amount;
            // The bill time is taken from the Key, not from a time field of the record. See
            // GetErrorBillTime.
            rel.BillDate = GetErrorBillTime(model.Key).ToString("yyyy-MM-dd HH:mm:ss");

            // The payment line reuses the order number and bill time. A pay_way of "WX" maps to
            // pay mode "SXP_WX", every other value (null included) maps to "SAV", and out_trade_no
            // is kept as PayCardNo.
            rel.PayList.Add(new PayItemData
            {
                OrderNo = rel.OrderNo,
                UpdateTime = rel.BillDate,
                PayAmount = model.total_amount,
                PayMode = new PayModeData
                {
                    PayModeCode = model.pay_way == "WX" ? "SXP_WX" : "SAV"
                },
                PayCardNo = model.out_trade_no
            });
            //会员信息
            rel.MemberInfo = new MemberData
            {
                MemberName = model.vip_name,
                MemberCode = model.memberNo,
            };

            rel.Msg = model.FailReason;

            return rel;
        }

        /// <summary>
        /// 获取下单时间
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        private DateTime GetErrorBillTime(string _key)
        {
            // Reads the first 15 characters of the key as a timestamp: eight date digits, an
            // underscore, then six time digits. The underscore is replaced by a space to fit
            // "yyyyMMdd HHmmss", and a key shorter than 15 characters or in any other form gives
            // the current time.
            try
            {
                DateTime rel = DateTime.Now;
                if (_key.Length >= 15)
                {
                    DateTime parsed;
                    if (DateTime.TryParseExact(_key.Substring(0, 15).Replace('_', ' '), "yyyyMMdd HHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsed))
                        rel = parsed;
                }

                return rel;
            }
            catch
            {
                // A null key throws on Length and also ends here, returning the current time.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 上传转项记录
        /// </summary>
        /// <param name="transferItemList"></param>
        /// <param name="transferItemModel"></param>
        public void SendTransferItem(List<SaleItemData> transferItemList, TransferItemModel transferItemModel)
        {
            try
            {
                // The details are rebuilt from scratch, so any TransferItemDetails already on the
                // passed model are replaced, and the caller's model is changed in place.
                decimal amount = 0;
                transferItemModel.TransferItemDetails = new List<TransferItemDetailModel>();


                foreach (var transferItem in transferItemList)
                {
                    // The line amount is OriginalPrice plus the three add-on amounts, and
                    // SaleQuantity is not multiplied in. Example: OriginalPrice 20 with
                    // AttachAmount 3 and the others 0 gives 23.
                    var itemAmount = transferItem.OriginalPrice + transferItem.AttachAmount + transferItem.ChildAttachAmount + transferItem.ChildddPriceAmount;
                    // ItemSaleType is 0 for an item without children and 1 for a combo with
                    // children, whose children follow as separate rows of type 2.
                    var transDetailModel = new TransferItemDetailModel
                    {
                        TenantId = transferItemModel.TenantId,
                        ItemSaleType = transferItem.ChildItems == null || transferItem.ChildItems.Count <= 0 ? 0 : 1,
                        ItemId = transferItem.ItemId,
                        Qty = transferItem.SaleQuantity,
                        Amount = itemAmount
                    };

                    amount += itemAmount;
                    transferItemModel.TransferItemDetails.Add(transDetailModel);

                    if (transferItem.ChildItems != null && transferItem.ChildItems.Count > 0)
                    {
                        foreach (var c in transferItem.ChildItems)
                        {
                            // Child amounts are sent on their own rows but not added to amount, so
                            // the model total counts top-level items only: a combo at 23 with a
                            // child at 5 still totals 23.
                            var subComboAmount = c.OriginalPrice + c.AttachAmount + c.ChildAttachAmount + c.ChildddPriceAmount;
                            var transDetailModelSub = new TransferItemDetailModel
                            {
                                TenantId = transferItemModel.TenantId,
                                ItemSaleType =2,
                                ItemId = c.ItemId,
                                Qty = c.SaleQuantity,
                                Amount = subComboAmount
                            };
                            transferItemModel.TransferItemDetails.Add(transDetailModelSub);
                        }
                    }
                }

                transferItemModel.Amount = amount;

                var apiJObj = new JObject();
                RequestProxy.SetApiRequst(apiJObj);
                // The model is serialized to a JSON string and stored as a string value in the
                // request object, and that object is serialized again for the body.
                apiJObj.Add("TransferItemModel", JsonConvert.SerializeObject(transferItemModel));
                var commitTransferItemApiUrl = SysConfig.API_COMMITTRANSFERITEM; ;
                // 添加判断是否加http路径
                if (!commitTransferItemApiUrl.Contains("http"))
                {
                    // A relative API path is prefixed with WebApiHost, and a path that already
                    // contains "http" is used as is.
                    commitTransferItemApiUrl = SysConfig.WebApiHost + commitTransferItemApiUrl;
                }
                var res = SysHttpHelper.Post(commitTransferItemApiUrl, JsonConvert.SerializeObject(apiJObj), true, false);
                // Transport errors are only logged and the method returns normally, so callers get
                // no sign of failure.
                if (res.ErrorMessage != null)
                {
                    SmartLog.GLog.Instance.WriteLog($"调用helper访问api1：{commitTransferItemApiUrl}，返回数据异常，{res.ErrorMessage}，{JsonConvert.SerializeObject(apiJObj)}", SmartLog.GLogEnum.Error);
                    return;
                }
                JObject resData = JObject.Parse(res.Data);
                // A response Code of "1" is logged as an error and nothing more is done. A body
                // without Code throws here and is caught below.
                if (resData["Code"].ToString() == "1")
                {
                    SmartLog.GLog.Instance.WriteLog($"调用helper访问api2：{commitTransferItemApiUrl}，返回数据异常，{resData["Message"]}，{JsonConvert.SerializeObject(apiJObj)}", SmartLog.GLogEnum.Error);
                    return;
                }
            }

            catch (Exception ex)
            {
                // string.Join writes each SaleItemData through its ToString.
                SmartLog.GLog.Instance.WriteLog($"发送转项记录异常" + ex.Message + $",转项记录：[{transferItemModel.FromBillNo }]To[{transferItemModel.ToBillNo}]--[{string.Join(",", transferItemList)}]", SmartLog.GLogEnum.Error);
                return;
            }
        }

        /// <summary>
        /// 发送转桌记录
        /// </summary>
        /// <param name="transferItemModel"></param>
        public void SendTransferDesk(TransferItemModel transferItemModel)
        {
            try
            {
                // Posts the model as given, with the same request wrapping, URL prefixing and
                // log-only failure handling as SendTransferItem, and the catch logs the from and
                // to desk ids.
                var apiJObj = new JObject();
                RequestProxy.SetApiRequst(apiJObj);
                apiJObj.Add("TransferItemModel", JsonConvert.SerializeObject(transferItemModel));

                var commitTransferDeskApiUrl = SysConfig.API_COMMITTRANSFERDESK;
                // 添加判断是否加http路径
                if (!commitTransferDeskApiUrl.Contains("http"))
                {
                    commitTransferDeskApiUrl = SysConfig.WebApiHost + commitTransferDeskApiUrl;
                }
                var res = SysHttpHelper.Post(commitTransferDeskApiUrl, JsonConvert.SerializeObject(apiJObj), true, false);

                if (res.ErrorMessage != null)
                {
                    SmartLog.GLog.Instance.WriteLog($"调用helper访问api1：{commitTransferDeskApiUrl}，返回数据异常，{res.ErrorMessage}，{JsonConvert.SerializeObject(apiJObj)}", SmartLog.GLogEnum.Error);
                    return;
                }
                JObject resData = JObject.Parse(res.Data);
                if (resData["Code"].ToString() == "1")
                {
                    SmartLog.GLog.Instance.WriteLog($"调用helper访问api2：{commitTransferDeskApiUrl}，返回数据异常，{resData["Message"]}，{JsonConvert.SerializeObject(apiJObj)}", SmartLog.GLogEnum.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                SmartLog.GLog.Instance.WriteLog($"发送转桌记录异常{ex.Message},转项记录：[{transferItemModel.FromDeskId }]To[{transferItemModel.ToDeskId}]", SmartLog.GLogEnum.Error);
                return;
            }
        }


        /// <summary>
        /// 更新点餐桌台挂单信息
        /// </summary>
        /// <param name="pendingInfo"></param>
        /// <param name="orderNo"></param>
        /// <param name="deskId"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateTableBillData(string pendingInfo, string orderNo, long deskId)
        {
            // This method and the wrappers below create a new DAO for each call and return its
            // result unchanged, so no state is kept between calls.
            return new SaleOrderDao().UpdateTableBillData(pendingInfo, orderNo, deskId);
        }

        /// <summary>
        /// 获得挂单信息
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public SQLResult<string> GeTableBillPendingInfo(string orderNo)
        {
            // The second argument to GeTableBillPendingInfo is passed as null.
            return new SaleOrderDao().GeTableBillPendingInfo(orderNo, null);
        }

        #endregion

        /// <summary>
        /// Passes the member straight to a new MemberDao and returns its flag.
        /// </summary>
        public bool UpdateMmemberSavingAndScore(MemberData _member)
        {
            return new LocalDAL.Member.Archive.MemberDao().UpdateMmemberSavingAndScore(_member);
        }

        /// <summary>
        /// 更新临时转台记录
        /// </summary>
        /// <param name="_saleOrderDatas"></param>
        /// <param name="_fromDesk"></param>
        /// <param name="_toDesk"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateTemporaryTransferDeskOrder(List<SaleOrderData> _saleOrderDatas, DeskData _fromDesk, DeskData _toDesk)
        {
            return new SaleOrderDao().UpdateTemporaryTransferDeskOrder(_saleOrderDatas, _fromDesk, _toDesk);
        }

        /// <summary>
        /// 保存异常支付记录
        /// </summary>
        /// <param name="payItemData"></param>
        /// <returns></returns>
        public SQLResult<PayItemData> SaveMemberPayFlowAbnormal(PayItemData payItemData)
        {
            return new SaleOrderDao().SaveMemberPayFlowAbnormal(payItemData);
        }

        /// <summary>
        /// 查询异常支付记录
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="orderNo"></param>
        /// <param name="payFlag"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public SQLResult<List<PayItemData>> GetMemberPayFlowAbnormal(long tenantId, string orderNo, int payFlag, int state)
        {
            return new SaleOrderDao().GetMemberPayFlowAbnormal(tenantId, orderNo, payFlag, state);
        }

        /// <summary>
        /// 更新异常支付记录
        /// </summary>
        /// <param name="_payDatas"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateMemberPayFlowAbnormal(List<PayItemData> _payDatas)
        {
            return new SaleOrderDao().UpdateMemberPayFlowAbnormal(_payDatas);
        }

        /// <summary>
        ///  退菜
        /// </summary>
        /// <param name="_saleOrderData">销售单，指定单号即可</param>
        /// <param name="_itemQty">数量</param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> ReturnTemporarySaleOrderItemData(SaleOrderData _saleOrderData, decimal _itemQty)
        {
            return new SaleOrderDao().ReturnTemporarySaleOrderItemData(_saleOrderData, _itemQty);
        }

    }

}
