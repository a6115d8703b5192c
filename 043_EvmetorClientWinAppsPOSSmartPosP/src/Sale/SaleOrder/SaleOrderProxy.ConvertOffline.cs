/*
 * Supplies a sale-order screen with its lookup lists and turns locally stored offline orders into
 * sale-order objects. The LoadInitData_* methods each add one list to a shared result dictionary
 * under a fixed key and report success with a bool. GetLocalData fetches a page of offline orders
 * and hands it to ConvertToSaleOrderList. That method runs ConvertToSaleOrder once per order.
 * ConvertToSaleOrder copies header, member and customer fields first, then builds item lines
 * through ConvertToSaleItemList and ConvertToSaleItem, then builds payments through
 * ConvertToPayList, in that order.
 */
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    //销售单管理
    public partial class SaleOrderProxy
    {
        //加载付款方式
        #region LoadInitData_PayMode
        private bool LoadInitData_PayMode(LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, SQLResult<Dictionary<string, object>> _result)
        {
            // Pay modes are loaded for the operator's tenant, and the query passes the caller's
            // Action through unchanged.
            PayModeProxy payModeProxy = new PayModeProxy();
            LocalMode.BaseInfo.PayMode.PayModeQuery query = new LocalMode.BaseInfo.PayMode.PayModeQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.Action = _saleOrderQuery.Action;
            SQLResult<List<LocalMode.BaseInfo.PayMode.PayModeData>> list = payModeProxy.Select(query);
            // A load error is copied into the shared result and stops here, so no "PayMode" key is
            // added to the dictionary.
            if (!String.IsNullOrEmpty(list.ErrMessage))
            {
                _result.ErrMessage = list.ErrMessage;
                return false;
            }
            // Only the trade search screen gets the extra entry at position 0. It has PayModeId
            // -1, which this screen treats as "no filter", so the other lists keep their own ids.
            if (_saleOrderQuery.Action == "trade-search")
            {
                var payModeData = new LocalMode.BaseInfo.PayMode.PayModeData();
                payModeData.PayModeName = "全部";
                payModeData.PayModeId = -1;
                list.Data.Insert(0, payModeData);
            }
            _result.Data.Add("PayMode", list.Data);
            // The result is true only if the shared result has no error message, including one set
            // by another loader that ran earlier on the same result object.
            return string.IsNullOrEmpty(_result.ErrMessage);
        }

        #endregion
        //加载单据来源
        #region LoadInitData_Source
        private bool LoadInitData_Source(LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, SQLResult<Dictionary<string, object>> _result)
        {
            // The source list is trimmed by the environment flag. When IsBaked is false, the SFA
            // source is removed. When it is true, the two ordering sources are removed instead.
            List<ComItemData> list = SaleOrderTool.GetFromTypeList();

            if (!SysEnvironment.IsBaked)
            {
                list.RemoveAll(x => x.Value == ((int)OrderFromType.SFA).ToString());
            }
            else
            {
                list.RemoveAll(x => x.Value == ((int)OrderFromType.小程序点餐).ToString());
                list.RemoveAll(x => x.Value == ((int)OrderFromType.扫码点餐).ToString());
            }

            // An "all" entry with value "-1" goes first, so the filter can take -1 to mean no
            // restriction on source.
            var itemData = new ComItemData();
            itemData.Text = "全部";
            itemData.Value = "-1";
            list.Insert(0, itemData);
            // Because Dictionary.Add is used, calling this loader twice on the same result throws
            // on the duplicate "Source" key. The same holds for the other loaders and their keys.
            _result.Data.Add("Source", list);
            return true;

        }
        #endregion
        //加载单据类型
        #region LoadInitData_OrderType
        private bool LoadInitData_OrderType(LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, SQLResult<Dictionary<string, object>> _result)
        {
            List<ComItemData> list = SaleOrderTool.GetOrderTypeList();
            // The order types get the same leading "all" entry with value "-1" as the source list.
            var itemData = new ComItemData();
            itemData.Text = "全部";
            itemData.Value = "-1";
            list.Insert(0, itemData);
            _result.Data.Add("OrderType", list);
            return true;
        }
        #endregion
        //加载打印方式
        #region LoadInitData_PrintMode
        private bool LoadInitData_PrintMode(LocalMode.Sale.SaleOrder.SaleOrderQuery _saleOrderQuery, SQLResult<Dictionary<string, object>> _result)
        {
            // Print modes get no "all" entry because they are a setting to pick, not a search
            // filter.
            List<ComItemData> list = SaleOrderTool.GetPrintModeList();
            _result.Data.Add("PrintMode", list);
            return true;
        }
        #endregion

        /// <summary>
        /// Server orders are selected only by date range and order number. Tenant, paging and
        /// status from the query are not passed on.
        /// </summary>
        private SQLResult<List<LocalMode.Sale.SaleOrder.SaleOrderData>> GetServerData(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<List<LocalMode.Sale.SaleOrder.SaleOrderData>> result = new SQLResult<List<LocalMode.Sale.SaleOrder.SaleOrderData>>();
            SaleOrderService myService = new SaleOrderService();
            return myService.Select(_saleOrderQuery.FromDate, _saleOrderQuery.ToDate, _saleOrderQuery.OrderNo);
        }

        //获取本地销售小票资料
        #region GetLocalData
        private SQLResult<List<LocalMode.Sale.SaleOrder.SaleOrderData>> GetLocalData(SaleOrderQuery _query, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // The returned result carries the converted list and any error message from the
            // offline query.
            SQLResult<List<LocalMode.Sale.SaleOrder.SaleOrderData>> sqlResult = new SQLResult<List<LocalMode.Sale.SaleOrder.SaleOrderData>>();
            OfflineOrderProxy offlineOrderProxy = new OfflineOrderProxy();
            OfflineOrderQuery query = new OfflineOrderQuery();
            query.FromDate = _query.FromDate;
            query.ToDate = _query.ToDate;
            query.TenantId = _query.TenantId;
            // Status -1 is passed to the offline query for every call here, and the page arguments
            // are passed straight through.
            query.Status = -1;
            PaginationResult<List<OfflineOrderData>> list = offlineOrderProxy.SelectPage(query, _pageIndex, _pageSize, _isGetRecCount);
            // An error does not end the method early; conversion of whatever data came back still
            // runs.
            if (!String.IsNullOrEmpty(list.ErrMessage))
            {
                sqlResult.ErrMessage = list.ErrMessage;
            }

            sqlResult.Data = ConvertToSaleOrderList(list.Data);

            return sqlResult;
        }
        #endregion

        #region ConvertToSaleOrder
        /// <summary>
        /// Maps one offline order to a sale order. When NoHavSaleFlow is true, item lines are
        /// skipped, but payments and member data are still filled in.
        /// </summary>
        public LocalMode.Sale.SaleOrder.SaleOrderData ConvertToSaleOrder(LocalMode.BaseInfo.Offline.OfflineOrderData _offlineData, bool NoHavSaleFlow = false)
        {
            OfflineOrderData _orderData = _offlineData;
            LocalMode.Sale.SaleOrder.SaleOrderData result = new LocalMode.Sale.SaleOrder.SaleOrderData();

            // The numeric offline order id becomes the string id that the sale order uses.
            result.OrderId = _orderData.OrderId.ToString();
            result.OrderNo = _orderData.OrderNo;
            result.ReturnReason = _orderData.ReturnReason;
            result.SaleAmount = _orderData.SaleAmount;
            result.SaleType = _orderData.SaleType;
            result.SourceBillNo = _orderData.SourceOrderNo;

            //业务主体资料
            result.TenantCode = _orderData.TenantCode;
            result.TenantId = _orderData.TenantId;
            result.TenantName = _orderData.TenantName;
            result.UpdateTime = _orderData.UpdateTime;
            result.OperatorData.ClientCode = _orderData.ClientCode;
            result.OperatorData.UserCode = _orderData.OperaterCode;
            result.OperatorData.UserName = _orderData.OperaterName;
            result.Memo = _orderData.Memo;

            //会员
            result.MemberId = _orderData.MemberId;
            // A new member object is built even when the order has no member, so later code can
            // read MemberInfo without a null check.
            result.MemberInfo = new MemberData();
            result.MemberInfo.MemberCode = _orderData.MemberCode;
            result.MemberInfo.MemberId = _orderData.MemberId;
            result.MemberInfo.MemberName = _orderData.MemberName;
            //类型扣储值费
            result.MemberInfo.RemainAmount = _orderData.RemainSavingAmount;
            result.MemberInfo.RemainScore = _orderData.RemainScore;
            result.MemberInfo.BookUpAmount = _orderData.BookUpAmount;
            result.MemberInfo.MemberTypeData = new MemberTypeData();
            result.MemberInfo.MemberTypeData.MemberTypeId = _orderData.MemberTypeId;
            result.MemberInfo.MemberTypeData.MemberTypeName = _orderData.MemberTypeName;
            result.MemberInfo.MemberTypeData.IsSaving = _orderData.IsSaving;
            result.MemberInfo.MemberTypeData.IsBookOpen = _orderData.IsBookOpen;

            // This list has to be set before ConvertToPayList runs, because payment lines look up
            // member names in it.
            result.MemberInfoList = _orderData.MemberInfoList;

            //O2O客户
            result.CustomerInfo = new OrderCustomerData();
            result.CustomerInfo.CustomerName = _orderData.CustomerName;
            result.CustomerInfo.Telephone = _orderData.Telephone;
            result.CustomerInfo.ArriveAddress = _orderData.ArriveAddress;
            result.CustomerInfo.ArriveNote = _orderData.ArriveNote;

            //业务主体资料
            result.IsDisabled = _orderData.IsDisabled;
            result.FromType = _orderData.FromType;
            result.DiscountType = _orderData.DiscountType;
            result.ConsumerCount = _orderData.ConsumerCount;
            result.CardNo = _orderData.CardNo;
            result.TakeNo = _orderData.TakeNo;
            result.AreaName = _orderData.AreaName;
            result.BranchId = _orderData.BranchId;
            result.BranchCode = _orderData.BranchCode;
            result.BillDate = _orderData.BillDate;
            // The end bill date is set to the same value as the bill date, so a single order
            // covers a one-day range.
            result.EndBillDate = _orderData.BillDate;
            result.CreateTime = _orderData.CreateTime;
            result.ReturnInfoList = _orderData.ReturnInfoList;
            result.UploadStatus = _orderData.UploadStatus;
            result.OrderDeliverType = _orderData.OrderDeliverType;
            result.MarketerId = _orderData.MarketerId;
            result.PayOperId = _orderData.PayOperId;

            //贵宾
            result.IsLowConsumer = _orderData.IsLowConsumer;
            // The low-consumption amount is the order's sale amount itself, not a separate stored
            // figure.
            result.LowConsumerAmount = _orderData.SaleAmount;

            //餐饮
            result.DeskId = _orderData.DeskId;

            result.IsPackage = _orderData.IsPackage;
            result.TemporayOrderNo = _orderData.TemporayOrderNo;

            // Total and paging values are copied from the offline record as-is, so a converted
            // page keeps the paging values of its source.
            result.Total = _orderData.Total;
            result.PageIndex = _orderData.PageIndex;
            result.PageSize = _orderData.PageSize;

            //商品明细资料
            if (!NoHavSaleFlow)
            {
                // Items have to be converted before payments only if item data matters to later
                // steps; neither conversion reads the other's list.
                ConvertToSaleItemList(result, _orderData.ItemList);
            }


            //支付明细资料
            ConvertToPayList(result, _orderData.PayList);

            //会员明细资料
            decimal _o2oAmount = result.PayList.Where(f => f.PayMode.PayModeCode == "SCO").Sum(f => f.PayAmount);
            // Consume score is set only for plain sales with a positive SCO total. The total is
            // rounded up, so 12.30 gives 13 and 12.00 gives 12.
            if (result.SaleType == LocalMode.BizCom.OrderType.SALE)
            {
                //当前条码必定只有一位会员
                if (_o2oAmount > 0)
                {
                    result.MemberInfo.CurrentConsumeInfoData.ConsumeScore = (int)(Math.Ceiling(_o2oAmount));
                }
            }

            result.SaleCardNoFlows = _orderData.SaleCardNoFlows;

            return result;
        }
        #endregion

        #region ConvertToSaleOrderList
        /// <summary>
        /// Orders are converted one by one in input order, and the NoHavSaleFlow flag is passed to
        /// each one. An empty input gives an empty list.
        /// </summary>
        private List<LocalMode.Sale.SaleOrder.SaleOrderData> ConvertToSaleOrderList(List<LocalMode.BaseInfo.Offline.OfflineOrderData> _offlineList, bool NoHavSaleFlow = false)
        {
            List<LocalMode.Sale.SaleOrder.SaleOrderData> saleOrderList = new List<LocalMode.Sale.SaleOrder.SaleOrderData>();
            foreach (LocalMode.BaseInfo.Offline.OfflineOrderData _offlineOrder in _offlineList)
            {
                LocalMode.Sale.SaleOrder.SaleOrderData saleOrderData = ConvertToSaleOrder(_offlineOrder, NoHavSaleFlow);
                saleOrderList.Add(saleOrderData);
            }
            return saleOrderList;
        }
        #endregion

        #region ConvertToPayList
        /// <summary>
        /// Appends one PayItemData to the order's PayList for each offline payment, keeping the
        /// input order. Pay mode fields are written into the item's PayMode object.
        /// </summary>
        private void ConvertToPayList(LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData, List<LocalMode.BaseInfo.Offline.OfflinePayItemData> _offlinePayList)
        {
            foreach (LocalMode.BaseInfo.Offline.OfflinePayItemData _item in _offlinePayList)
            {
                LocalMode.Sale.SaleOrder.PayItemData basePayItem = new LocalMode.Sale.SaleOrder.PayItemData();

                basePayItem.BranchCode = _item.BranchCode;
                basePayItem.BranchId = _item.BranchId;
                basePayItem.UpdateTime = _item.CreateTime;

                basePayItem.PayMode.CurrencyId = _item.CurrencyId;
                basePayItem.Memo = _item.Memo;
                basePayItem.OrderId = _item.OrderId;
                basePayItem.OrderNo = _item.OrderNo;
                basePayItem.PayAction = _item.PayAction;
                basePayItem.PayAmount = _item.PayAmount;
                basePayItem.PayDiffAmount = _item.PayDiffAmount;
                basePayItem.Qty = _item.Qty;
                basePayItem.PayCardNo = _item.PayCardNo;
                basePayItem.PayQrCode = _item.PayQrCode;
                basePayItem.ReferenceNo = _item.ReferenceNo;
                basePayItem.TerminalNo = _item.TerminalNo;
                basePayItem.IsDeposit = _item.IsDeposit;
                basePayItem.PayId = _item.PayId;
                basePayItem.PayMode.CurrencyCode = _item.CurrencyCode;
                basePayItem.PayMode.CurrencyName = _item.CurrencyName;
                basePayItem.PayMode.CurrencyRate = _item.CurrencyRate;
                basePayItem.PayMode.PayModeCode = _item.PayModeCode;
                basePayItem.PayMode.PayModeId = _item.PayModeId;
                basePayItem.PayMode.PayModeName = _item.PayModeName;
                // The invoice flag comes from the cached system pay mode list, matched by pay mode
                // code. It falls back to "N" when no mode has that code.
                var payModeData = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == _item.PayModeCode).FirstOrDefault();
                basePayItem.PayMode.IsJoinInvoiceValue = payModeData == null ? "N" : payModeData.IsJoinInvoiceValue;

                basePayItem.PayOrderNo = _item.PayOrderNo;
                basePayItem.PayScore = _item.PayScore;
                basePayItem.RowNo = _item.RowNo;
                basePayItem.TenantCode = _item.TenantCode;
                basePayItem.TenantId = _item.TenantId;
                basePayItem.TenantName = _item.TenantName;
                basePayItem.UpdateTime = _item.UpdateTime;

                basePayItem.MemberId = _item.MemberId;
                basePayItem.MemberRemainAmount = _item.MemberRemainAmount;
                basePayItem.MemberRemainScore = _item.MemberRemainScore;
                basePayItem.MemberBookUpAmount = _item.MemberBookUpAmount;
                basePayItem.PayFromType = _item.PayFromType;

                //会员信息
                if (_item.MemberId > 0 && _saleOrderData.MemberInfoList != null)
                {
                    Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive.MemberData memberData = _saleOrderData.MemberInfoList.Find(f => f.MemberId == _item.MemberId);
                    basePayItem.MemberName = memberData?.MemberName;
                }
                _saleOrderData.PayList.Add(basePayItem);
            }
        }
        #endregion

        #region ConvertToSaleItemList
        /// <summary>
        /// Builds the order's item lines. Each top-level offline item becomes one sale item, and
        /// its child items, such as package components, become that sale item's ChildItems.
        /// </summary>
        private void ConvertToSaleItemList(LocalMode.Sale.SaleOrder.SaleOrderData _saleOrderData, List<LocalMode.BaseInfo.Offline.OfflineSaleItemData> _offlineSaleItemList)
        {

            foreach (LocalMode.BaseInfo.Offline.OfflineSaleItemData _oitem in _offlineSaleItemList)
            {
                LocalMode.Sale.SaleOrder.SaleItemData saleItem = ConvertToSaleItem(_oitem);

                //添加子项
                if (_oitem.ChildItems != null && _oitem.ChildItems.Count > 0)
                {
                    saleItem.ChildItems = new List<SaleItemData>();
                }
                // The package item definition is cached for each parent line, so the lookup runs
                // at most once per parent after it succeeds.
                LocalMode.BaseInfo.Item.ItemData currentPackageItemData = null;
                foreach (LocalMode.BaseInfo.Offline.OfflineSaleItemData _schilditem in _oitem.ChildItems ?? new List<LocalMode.BaseInfo.Offline.OfflineSaleItemData>())
                {
                    SaleItemData _schildsaleItem = ConvertToSaleItem(_schilditem);

                    // The package definition is fetched only when a child has an add-on price. The
                    // lookup uses the parent's item id with child items attached. If it returns no
                    // data, the next priced child tries again.
                    if (_schildsaleItem.PackageAddPrice > 0 && currentPackageItemData == null)
                    {
                        //为了获取套餐加价
                        ItemQuery itemQuery = new ItemQuery();
                        itemQuery.ItemId = _oitem.ItemId;
                        itemQuery.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.TenantData.TenantId;
                        itemQuery.IsAttachChildItem = "1";
                        var itemData_fromServe = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item.ItemDao().SelectById(itemQuery);
                        if (itemData_fromServe.Data != null)
                        {
                            currentPackageItemData = itemData_fromServe.Data;
                        }
                    }

                    // A priced child takes its package quantity from the matching component in the
                    // definition. If that component is missing, it defaults to 1.
                    if (_schildsaleItem.PackageAddPrice > 0 && currentPackageItemData != null)
                    {
                        //设置套餐可换组件
                        LocalMode.BaseInfo.Item.ItemData curDetailItemData = currentPackageItemData.ChildItems.Find(f => f.ItemId == _schildsaleItem.ItemId);
                        _schildsaleItem.ItemData.PackageQuantity = curDetailItemData == null ? 1 : curDetailItemData.PackageQuantity;
                    }
                    // Child prices are zeroed so a package is priced only through its parent line.
                    // Any add-on price stays in PackageAddPrice.
                    _schildsaleItem.OriginalPrice = 0;
                    _schildsaleItem.SalePrice = 0;
                    saleItem.ChildItems.Add(_schildsaleItem);
                }

                _saleOrderData.ItemList.Add(saleItem);

            }
        }

        /// <summary>
        /// Builds one sale item with a fresh ItemData made only from the offline row. No catalog
        /// lookup happens here, so the item shows the name, code and price it had when sold.
        /// </summary>
        private static LocalMode.Sale.SaleOrder.SaleItemData ConvertToSaleItem(LocalMode.BaseInfo.Offline.OfflineSaleItemData _oitem)
        {
            LocalMode.Sale.SaleOrder.SaleItemData saleItem = new LocalMode.Sale.SaleOrder.SaleItemData();
            saleItem.RowNo = _oitem.RowNo;
            saleItem.ParentNo = _oitem.ParentNo;
            saleItem.OrderNo = _oitem.OrderNo;
            saleItem.OriginalPrice = _oitem.OriginalPrice;
            saleItem.ItemId = _oitem.ItemId;
            LocalMode.BaseInfo.Item.ItemData itemData = new LocalMode.BaseInfo.Item.ItemData();
            itemData.ItemId = _oitem.ItemId;
            itemData.ItemCode = _oitem.ItemCode;
            itemData.ItemName = _oitem.ItemName;
            itemData.UnitName = _oitem.UnitName;
            itemData.SubdId = _oitem.SubdId;
            itemData.SubName = _oitem.SubdName;
            //当前下单的零售价
            itemData.PriceData = new LocalMode.BaseInfo.Item.ItemPriceData() { RetailPrice = _oitem.OriginalPrice };
            itemData.CategoryId = _oitem.CategoryId;
            itemData.CategoryName = _oitem.CategoryName;
            // Item id -1 marks an item not in the catalog. Its category and code are also forced
            // to -1 and "-1".
            if (itemData.ItemId == -1)
            {
                itemData.CategoryId = -1;
                itemData.ItemCode = "-1";
            }
            if (itemData.PrintOptionData == null)
            {
                itemData.PrintOptionData = new LocalMode.BaseInfo.Item.ItemOptionPrintData();
            }
            itemData.PrintOptionData.PrinterNo = _oitem.PrinterNo;
            itemData.PrintOptionData.LabelPrintOpened = _oitem.LabelPrint;
            saleItem.ItemData = itemData;
            saleItem.Memo = _oitem.Memo;
            saleItem.AttachPropertyItemList = _oitem.AttachPropertyItemList;
            saleItem.AttachPropertyJson = _oitem.AttachPropertyJson;
            saleItem.PackageAddPrice = _oitem.PackageItemAddPrice;
            saleItem.DiscountReason = _oitem.DiscountReason;
            saleItem.DiscountType = _oitem.DiscountType;
            saleItem.SaleQuantity = _oitem.SaleQuantity;
            saleItem.ReturnSaleQty = _oitem.ReturnSaleQty;
            saleItem.PromotionID = _oitem.PromotionID;
            saleItem.PromotionName = _oitem.PromotionName;

            // The discount rate is a percentage of the sale price against the original price plus
            // the spec price, computed only when that base is positive. For example, 15 against 20
            // + 0 gives 75. With a zero base the rate is left as it is.
            if (saleItem.OriginalPrice + saleItem.OriginalSpecPrice > 0)
            {
                saleItem.DiscountRate = (_oitem.SalePrice / (saleItem.OriginalPrice + saleItem.OriginalSpecPrice)) * 100;
            }
            // The spec price on the new item is subtracted from the offline sale price to get the
            // stored base sale price.
            saleItem.SalePrice = _oitem.SalePrice - saleItem.SpecPrice;
            // Both sale amount and original amount take the line's sale money, so the line shows
            // no separate discount amount.
            saleItem.SaleAmount = _oitem.SaleMoney;
            saleItem.OriginalAmount = _oitem.SaleMoney;
            // The offline return quantity is cast to decimal to match the sale item's type.
            saleItem.ReturnQuantity = (decimal)_oitem.ReturnQuantity;
            saleItem.sxid = _oitem.sxid;
            saleItem.FromType = _oitem.FromType;
            saleItem.OperCode = _oitem.OperCode;
            saleItem.CreateTime = _oitem.CreateTime;
            saleItem.WaiterId = _oitem.WaiterId;
            saleItem.ItemOperId = _oitem.ItemOperId;
            saleItem.SaleterId = _oitem.SaleterId;
            // Service, dish and sale deductions and amounts are stored on the item's ItemData, not
            // on the sale line itself.
            saleItem.ItemData.ServiceDeduct = _oitem.ServiceDeduct;
            saleItem.ItemData.ServiceAmt = _oitem.ServiceAmt;
            saleItem.ItemData.dishDeduct = _oitem.dishDeduct;
            saleItem.ItemData.dishAmt = _oitem.dishAmt;
            saleItem.ItemData.SaleDeduct = _oitem.SaleDeduct;
            saleItem.ItemData.SaleAmt = _oitem.SaleAmt;
            saleItem.SpellItemId = _oitem.SpellItemId;
            saleItem.WeightCount = _oitem.WeightCount;
            saleItem.WeightCountUnit = _oitem.WeightCountUnit;
            saleItem.AttachPositionItemList = _oitem.AttachPositionItemList;
            saleItem.AttachPositionJson = _oitem.AttachPositionJson;
            saleItem.FlowId = _oitem.FlowId;
            saleItem.CardNo = _oitem.CardNo;
            saleItem.RealPayAmt = _oitem.RealPayAmt;
            saleItem.PackageItemFlowAmt = _oitem.PackageItemFlowAmt;
            return saleItem;
        }
        #endregion
    }

}
