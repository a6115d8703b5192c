/*
 * Converts an in-memory sale order into its offline order form and builds related storage rows.
 * The item converter turns each sale line into an offline line, nests its child lines beneath it,
 * sets a sale flag and folds in add-on amounts. The pay converter copies each payment and takes
 * tenant, branch, member and source from the order when the payment leaves them unset. A filter
 * trims loaded offline orders by a queried pay mode, and a table builder turns the order's desk
 * flows into OffCardNoFlows-shaped rows. The table builder reads the converted ItemList, so the
 * item conversion has to run before it.
 */
using EasyConfig;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline
{
    public partial class OfflineOrderDao
    {

        /// <summary>
        /// Rebuilds _offlineOrderData.ItemList from _saleOrderData.ItemList, one offline entry per
        /// top-level sale line, with child lines held in each entry's ChildItems. The source lines
        /// are changed too: a line's AttachPropertyItemList loses its "Z999" entries. The offline
        /// line then points to that same filtered list.
        /// </summary>
        private void ConvertToOfflineOrder_SaleItem(SaleOrderData _saleOrderData,
            OfflineOrderData _offlineOrderData)
        {
            // Declared outside the loop but given a new object on every pass, so no two lines
            // share an instance.
            OfflineSaleItemData _offlineSale = null;
            //item
            var _ch_offlineItems = new List<OfflineSaleItemData>();
            foreach (var _item in _saleOrderData.ItemList)
            {
                if (_item.AttachPropertyItemList != null)
                {
                    // Once any line has a "Z999" property entry, IsPackage is set to true. Nothing
                    // here sets it back to false for later lines.
                    if (_item.AttachPropertyItemList.Any(c => c.PropertyItemCode == "Z999"))
                    {
                        _item.AttachPropertyItemList = _item.AttachPropertyItemList.FindAll(c => c.PropertyItemCode != "Z999");//除去套餐数据
                        _offlineOrderData.IsPackage = true;
                    }
                }

                // Sale money comes from SaleRealAmount rather than a price-times-quantity figure.
                // The sale price includes SpecPrice, so a price of 12 with a spec price of 3 is
                // stored as 15.
                _offlineSale = new OfflineSaleItemData()
                {
                    TenantId = _item.TenantId,
                    BranchId = _item.BranchId,
                    CreateTime = _item.CreateTime,
                    DiscountReason = _item.DiscountReason,
                    DiscountType = _item.DiscountType,
                    ItemCode = _item.ItemData.ItemCode,
                    ItemId = _item.ItemId,
                    ItemName = _item.ItemData.ItemName,
                    UnitName = _item.UnitName,
                    Memo = _item.Memo,
                    OrderNo = _item.OrderNo,
                    OriginalPrice = _item.OriginalPrice,
                    ParentNo = _item.ParentNo,
                    RowNo = _item.RowNo,
                    SaleMoney = _item.SaleRealAmount,
                    SalePrice = _item.SalePrice + _item.SpecPrice,   //将加价加到售价
                    SaleQuantity = _item.SaleQuantity,
                    ReturnSaleQty = _item.ReturnSaleQty,
                    FlowId = _item.FlowId,//FlowId
                    AttachPropertyItemList = _item.AttachPropertyItemList,
                    AttachPositionItemList = _item.AttachPositionItemList,
                    IsPriceChange = _item.IsPriceChange,
                    BeforePrice = _item.BeforePrice
                };

                // The gift flag depends only on whether Memo contains "Premium", which is
                // case-sensitive. Any other line is marked as selling. A line that has ChildItems
                // is marked again further down.
                if (!string.IsNullOrEmpty(_item.Memo) && _item.Memo.Contains("Premium"))
                {
                    _offlineSale.SaleFlag = SaleFlowItemSaleType.Premium;//赠品
                }
                else
                {
                    _offlineSale.SaleFlag = SaleFlowItemSaleType.SoldOut;//销售中
                }

                _offlineSale.PromotionID = _item.PromotionID;
                _offlineSale.PromotionName = _item.PromotionName;
                // The parent's add-on amount also takes in the children's add-on and add-price
                // totals. For example, 2 + 1.5 + 4 gives an AttachAmount of 7.5.
                _offlineSale.AttachAmount = _item.AttachAmount + _item.ChildAttachAmount + _item.ChildddPriceAmount;
                if (_item.ChildItems != null)
                {
                    // Each child gets its own offline entry flagged FlowBabyItem. Its commission
                    // and service rates come from the child's ItemData. MarketerId comes from the
                    // parent line.
                    _item.ChildItems.ForEach(f =>
                    {
                        var _ch_sub = new OfflineSaleItemData()
                        {
                            CreateTime = f.CreateTime,
                            DiscountReason = f.DiscountReason,
                            DiscountType = f.DiscountType,
                            ItemCode = f.ItemData.ItemCode,
                            ItemId = f.ItemId,
                            ItemName = f.ItemData.ItemName,
                            UnitName = f.UnitName,
                            Memo = f.Memo,
                            OrderNo = f.OrderNo,
                            OriginalPrice = f.OriginalPrice,
                            ParentNo = f.ParentNo,
                            RowNo = f.RowNo,
                            SaleMoney = f.SaleRealAmount,
                            PromotionID = f.PromotionID,
                            PromotionName = f.PromotionName,
                            PrinterNo = f.PrinterNo,
                            LabelPrint = f.LabelPrint,
                            sxid = f.sxid,
                            FromType = f.FromType,
                            OperCode = f.OperCode,
                            SalePrice = f.SalePrice + f.SpecPrice,   //将加价加到售价
                            SaleQuantity = f.SaleQuantity,
                            TenantId = f.TenantId,
                            AttachPropertyItemList = f.AttachPropertyItemList,
                            SaleFlag = SaleFlowItemSaleType.FlowBabyItem,
                            AttachAmount = f.AttachAmount,
                            WaiterId = f.WaiterId,
                            ItemOperId = f.ItemOperId,
                            SaleterId = f.SaleterId,
                            WaiterDeductAmt = f.WaiterDeductAmt,
                            DishDeductAmt = f.DishDeductAmt,
                            SalterDeductAmt = f.SalterDeductAmt,
                            ServiceDeduct = f.ItemData.ServiceDeduct,
                            ServiceAmt = f.ItemData.ServiceAmt,
                            dishDeduct = f.ItemData.dishDeduct,
                            dishAmt = f.ItemData.dishAmt,
                            SaleDeduct = f.ItemData.SaleDeduct,
                            SaleAmt = f.ItemData.SaleAmt,
                            PackageItemDiscountAmount = f.PackageItemDiscountAmount,
                            PackageItemOrginalAmount = f.PackageItemOrginalAmount,
                            PackageItemAddPrice = f.PackageAddPrice,
                            SpellItemId = f.SpellItemId,
                            MarketerId = _item.MarketerId,
                            FlowId = f.FlowId

                        };

                        if (!string.IsNullOrWhiteSpace(_saleOrderData.TemporayOrderNo))
                        {
                            _ch_sub.TemporaryOrderNo = _saleOrderData.TemporayOrderNo;//暂存订单号
                        }
                        // The child takes the parent line's CardNo, or the order's CardNo when the
                        // parent's is empty. It never uses a card number of its own.
                        _ch_sub.CardNo = string.IsNullOrEmpty(_item.CardNo) ? _saleOrderData.CardNo : _item.CardNo;

                        _offlineSale.ChildItems.Add(_ch_sub);
                    });

                    // Any non-null ChildItems list, even an empty one, overrides the Premium or
                    // SoldOut flag chosen above with FlowMainItem.
                    _offlineSale.SaleFlag = SaleFlowItemSaleType.FlowMainItem;
                }

                _offlineSale.PrinterNo = _item.PrinterNo;
                _offlineSale.LabelPrint = _item.LabelPrint;
                _offlineSale.sxid = _item.sxid;
                _offlineSale.FromType = _item.FromType;
                _offlineSale.OperCode = _item.OperCode;
                _offlineSale.WaiterId = _item.WaiterId;
                _offlineSale.ItemOperId = _item.ItemOperId;
                _offlineSale.SaleterId = _item.SaleterId;
                _offlineSale.WaiterDeductAmt = _item.WaiterDeductAmt;
                _offlineSale.DishDeductAmt = _item.DishDeductAmt;
                _offlineSale.SalterDeductAmt = _item.SalterDeductAmt;
                // These rates are read from ItemData, so a line without ItemData fails here or in
                // the initializer above.
                _offlineSale.ServiceDeduct = _item.ItemData.ServiceDeduct;
                _offlineSale.ServiceAmt = _item.ItemData.ServiceAmt;
                _offlineSale.dishDeduct = _item.ItemData.dishDeduct;
                _offlineSale.dishAmt = _item.ItemData.dishAmt;
                _offlineSale.SaleDeduct = _item.ItemData.SaleDeduct;
                _offlineSale.SaleAmt = _item.ItemData.SaleAmt;
                _offlineSale.SpellItemId = _item.SpellItemId;
                _offlineSale.WeightCount = _item.WeightCount;
                _offlineSale.WeightCountUnit = _item.WeightCountUnit;
                _offlineSale.MarketerId = _item.MarketerId;
                _offlineSale.FlowId = _item.FlowId;

                // A line without its own card number takes the order's card number.
                // CreateOffCardNoFlowsTable later groups lines by this value to total each desk.
                _offlineSale.CardNo = string.IsNullOrEmpty(_item.CardNo) ? _saleOrderData.CardNo : _item.CardNo;//CardNo

                // The temporary order number is copied only when it has visible text, so a blank
                // value leaves the field at its default.
                if (!string.IsNullOrWhiteSpace(_saleOrderData.TemporayOrderNo))
                {
                    _offlineSale.TemporaryOrderNo = _saleOrderData.TemporayOrderNo;//暂存订单号
                }

                _ch_offlineItems.Add(_offlineSale);
            }

            // The list is replaced outright, so any items already on the offline order are
            // dropped.
            _offlineOrderData.ItemList = _ch_offlineItems;
        }

        /// <summary>
        /// Rebuilds _offlineOrderData.PayList from the sale order's payments. A zero TenantId,
        /// BranchId or MemberId on a payment falls back to the order's value. Currency and pay-mode
        /// fields are read through PayMode, so each payment needs PayMode set.
        /// </summary>
        private void ConvertToOfflineOrder_PayItem(SaleOrderData _saleOrderData, OfflineOrderData _offlineOrderData)
        {
            //pay
            var _ch_offlinePays = new List<OfflinePayItemData>();
            foreach (var _pay in _saleOrderData.PayList)
            {
                var _ch_payItem = new OfflinePayItemData()
                {
                    TenantId = _pay.TenantId == 0 ? _saleOrderData.TenantId : _pay.TenantId,
                    BranchId = _pay.BranchId == 0 ? _saleOrderData.BranchId : _pay.BranchId,
                    CurrencyId = _pay.PayMode.CurrencyId,
                    Memo = _pay.Memo,
                    OrderNo = _pay.OrderNo,
                    OrderId = _pay.OrderId,
                    PayAction = _pay.PayAction,
                    PayAmount = _pay.PayAmount,
                    PayCardNo = _pay.PayCardNo,
                    PayQrCode = _pay.PayQrCode,
                    ReferenceNo = _pay.ReferenceNo,
                    TerminalNo = _pay.TerminalNo,
                    IsDeposit = _pay.IsDeposit,
                    PayId = _pay.PayId,
                    PayModeId = _pay.PayMode.PayModeId,
                    PayModeCode = _pay.PayMode.PayModeCode,
                    PayModeName = _pay.PayMode.PayModeName,
                    CurrencyCode = _pay.PayMode.CurrencyCode,
                    CurrencyName = _pay.PayMode.CurrencyName,
                    CurrencyRate = _pay.PayMode.CurrencyRate,
                    RowNo = _pay.RowNo,
                    PayOrderNo = _pay.PayOrderNo,
                    PayScore = _pay.PayScore,//积分
                    PayDiffAmount = _pay.PayDiffAmount, //找零 和 充值 Diff
                    Qty = _pay.Qty, //RQRefund-券退款 时退的数量

                    PayChannel = _pay.PayChannel,
                    MemberId = _pay.MemberId == 0 ? _saleOrderData.MemberId : _pay.MemberId,//会员编号


                };

                // Member balances are filled only when the order has MemberInfo. A zero on the
                // payment is then replaced by the current figure from MemberInfoNow, so a real
                // zero balance also takes the current value.
                if (_saleOrderData.MemberInfo != null)
                {
                    _ch_payItem.MemberRemainAmount = _pay.MemberRemainAmount == 0 ? _saleOrderData.MemberInfoNow.RemainAmount : _pay.MemberRemainAmount;//支付剩余余额
                    _ch_payItem.MemberRemainScore = _pay.MemberRemainScore == 0 ? _saleOrderData.MemberInfoNow.RemainScore : _pay.MemberRemainScore;//支付剩余积分
                    _ch_payItem.MemberBookUpAmount = _pay.MemberBookUpAmount == 0 ? _saleOrderData.MemberInfoNow.BookUpAmount : _pay.MemberBookUpAmount;//储值余额
                }
                if (!string.IsNullOrWhiteSpace(_saleOrderData.TemporayOrderNo))
                {
                    _ch_payItem.TemporaryOrderNo = _saleOrderData.TemporayOrderNo;
                }

                // A payment with no recorded source takes one mapped from the order's FromType.
                // Otherwise its own PayFromType is kept.
                if (_pay.PayFromType == PayFromType.None)
                {
                    _ch_payItem.PayFromType = _saleOrderData.FromType.ConvertToPayFrom();
                }
                else
                {
                    _ch_payItem.PayFromType = _pay.PayFromType;
                }

                _ch_payItem.CreateTime = _pay.CreateTime;
                _ch_payItem.UpdateTime = _pay.UpdateTime;
                _ch_offlinePays.Add(_ch_payItem);
            }

            _offlineOrderData.PayList = _ch_offlinePays;
        }

        /// <summary>
        /// Removes from _list, in place, every order that has a PayList containing no payment whose
        /// PayModeCode equals the query's PayModeCode. The comparison is exact and case-sensitive.
        /// Orders whose PayList is null are kept.
        /// </summary>
        private void RemoveItemsByPayMode(OfflineOrderQuery _offlineOrderQuery, List<OfflineOrderData> _list)
        {
            for (var i = 0; i < _list.Count; i++)
            {
                var _order = _list[i];
                if (_order.PayList != null)
                {
                    var _have_paym = false;
                    foreach (var _item_p in _order.PayList)
                    {
                        // One matching payment is enough to keep the order, so the search stops at
                        // the first match.
                        if (_item_p.PayModeCode.Equals(_offlineOrderQuery.PayModeCode))
                        {
                            _have_paym = true;
                            break;
                        }
                    }

                    if (!_have_paym)
                    {
                        // Stepping i back after RemoveAt makes the next pass read the element that
                        // moved into slot i, so it isn't skipped.
                        _list.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a DataTable shaped like OffCardNoFlows, minus the columns named in _exFields,
        /// with one row per desk flow that has a DeskId above zero. Each row totals the order's
        /// top-level lines whose CardNo matches the flow's DeskName. Child lines are not counted.
        /// </summary>
        private DataTable CreateOffCardNoFlowsTable(OfflineOrderData _offlineOrderData, string _exFields = null, DbTransaction _trans = null)
        {
            var dt = ComEntityBase.GetTableStruct("OffCardNoFlows", _trans);
            SysTool.RemoveColumns(dt, _exFields);

            // When there are no flows, or the order is ResultTakeAway, the order's SaleCardNoFlows
            // is replaced with one flow built from the header. Its DeskName is the order's CardNo,
            // so it matches lines by the same card number. If the order's DeskId is zero, that
            // flow is filtered out and the table comes back empty.
            if (_offlineOrderData.SaleCardNoFlows == null || _offlineOrderData.SaleCardNoFlows.Count <= 0 || _offlineOrderData.SaleType == OrderType.ResultTakeAway)
            {
                _offlineOrderData.SaleCardNoFlows = new List<SaleCardNoFlow>();

                _offlineOrderData.SaleCardNoFlows.Add(new SaleCardNoFlow()
                {
                    TenantId = _offlineOrderData.TenantId,
                    BranchId = _offlineOrderData.BranchId,
                    BillNo = _offlineOrderData.OrderNo,
                    AreaName = _offlineOrderData.AreaName,
                    AreaId = _offlineOrderData.AreaId,
                    DeskName = _offlineOrderData.CardNo,
                    DeskId = _offlineOrderData.DeskId,
                    ConsumerCount = _offlineOrderData.ConsumerCount
                });
            }

            // Flows without a positive DeskId are skipped and produce no row.
            var _items = _offlineOrderData.SaleCardNoFlows.Where(f => f.DeskId > 0).ToList();

            for (var j = 0; j < _items.Count; j++)
            {
                var _ch = _items[j];

                var _itemss = _offlineOrderData.ItemList.Where(f => f.CardNo == _ch.DeskName).ToList();

                decimal _originalAmount = 0M;
                decimal _discountAmount = 0M;
                decimal _saleAmount = 0M;

                // With no matching lines, all three amounts stay zero and the row is still
                // written.
                if (_itemss != null && _itemss.Count > 0)
                {
                    // Example: one line with OriginalPrice 10, SaleQuantity 2, SaleMoney 18 and
                    // AttachAmount 2. That gives a sale amount of 20, an original amount of 22 and
                    // a discount of 2. Add-ons count in both totals, so they never change the
                    // discount.
                    _saleAmount = _itemss.Sum(f => f.SaleMoney + f.AttachAmount);
                    _originalAmount = _itemss.Sum(f => f.OriginalPrice * f.SaleQuantity + f.AttachAmount);
                    _discountAmount = _originalAmount - _saleAmount;
                }

                // Each flow's totals and identity fields go into a new row, and the row is added
                // to the table before the next flow.
                DataRow rowspell = dt.NewRow();
                Microsoft.Common.Table.SetValue(rowspell, "TenantId", _ch.TenantId);
                Microsoft.Common.Table.SetValue(rowspell, "BranchId", _ch.BranchId);
                Microsoft.Common.Table.SetValue(rowspell, "BillNo", _ch.BillNo);
                Microsoft.Common.Table.SetValue(rowspell, "DeskId", _ch.DeskId);
                Microsoft.Common.Table.SetValue(rowspell, "DeskName", _ch.DeskName);
                Microsoft.Common.Table.SetValue(rowspell, "AreaId", _ch.AreaId);
                Microsoft.Common.Table.SetValue(rowspell, "AreaName", _ch.AreaName);
                Microsoft.Common.Table.SetValue(rowspell, "ConsumerCount", _ch.ConsumerCount);
                Microsoft.Common.Table.SetValue(rowspell, "OriginalAmount", _originalAmount);
                Microsoft.Common.Table.SetValue(rowspell, "DiscountAmount", _discountAmount);
                Microsoft.Common.Table.SetValue(rowspell, "SaleAmount", _saleAmount);
                dt.Rows.Add(rowspell);
            }
            return dt;
        }

    }
}
