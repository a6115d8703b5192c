/*
 * Builds an in-memory DataTable of sale-flow rows for one offline order, with one row per item and
 * per child item, and gives each row its share of the income-counting payments. First the item
 * list is flattened so that parents and their children share one RowNo sequence. Then the
 * qualifying payments are totalled, and the retail-price totals of each general item's children
 * are gathered. Finally each item is written to a row while its RealPayAmt and PackageItemFlowAmt
 * are worked out. The later steps read RowNo, ParentNo, AttachAmount and RealPayAmt values that
 * earlier steps set on the same item objects, so the steps must run in this order, and the
 * caller's item objects are changed in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline
{
    /// <summary>
    /// 离线订单数据库操作
    /// </summary>
    public partial class OfflineOrderDao
    {
        #region 创建销售流水表数据
        /// <summary>
        /// _exFields names columns to drop from the table structure, and _trans is passed only to
        /// the structure lookup. The rows are returned, not saved.
        /// </summary>
        DataTable CreateSaleFlowTable(OfflineOrderData _offlineOrderData, string _exFields = null, DbTransaction _trans = null)
        {
            //创建销售流水表
            DataTable table = ComEntityBase.GetTableStruct("OffSaleFlows", _trans);
            // Excluded columns are removed before any row is made, so every row gets the trimmed
            // structure.
            SysTool.RemoveColumns(table, _exFields);

            var dishItemlist = new List<OfflineSaleItemData>(64);

            /*一、统计商品的金额总计 & 处理菜品的子项(赠送、子项)*/
            var rowIdx = 1;
            // With no item list the table comes back with its columns but no rows.
            if (_offlineOrderData.ItemList == null)
                return table;

            foreach (var item in _offlineOrderData.ItemList)
            {
                // Parents and children draw from one counter, so a parent at 1 with two children
                // gives children 2 and 3, and the next parent gets 4. Later steps rely on this: a
                // parent's last child has RowNo equal to the parent's RowNo plus its child count.
                item.RowNo = rowIdx++;//当前子项的顺序
                item.ParentNo = 0;//当前子项的父项的顺序
                dishItemlist.Add(item);

                //如果存在子菜品，则处理子菜品
                if (item.ChildItems != null)
                {
                    // Children are only flattened into the list when the item has no attached
                    // position list. Otherwise only the parent gets a row.
                    if (item.AttachPositionItemList == null || !item.AttachPositionItemList.Any())
                    {
                        // An existing CreateTime is kept, but UpdateTime is always overwritten
                        // with the current work time.
                        var datetime = SysEnvironment.WorkTime;
                        if (string.IsNullOrEmpty(item.CreateTime))
                            item.CreateTime = datetime;
                        item.UpdateTime = datetime;
                        foreach (var child in item.ChildItems)
                        {
                            child.RowNo = rowIdx++;
                            child.ParentNo = item.RowNo;
                            // The work time is read again for each child, so children can carry
                            // slightly later times than their parent.
                            datetime = SysEnvironment.WorkTime;
                            if (string.IsNullOrEmpty(child.CreateTime))
                                child.CreateTime = datetime;
                            child.UpdateTime = datetime;
                            dishItemlist.Add(child);
                        }
                    }
                }
            }
            /*二、获取支付总金额*/
            decimal paytotal = 0;
            // paytotal stays 0 without payments, and then every row's proportional share comes out
            // as 0.
            if (_offlineOrderData.PayList?.Count > 0)
            {
                PayModeDao paydao = new PayModeDao();
                PayModeQuery query = new PayModeQuery
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId
                };
                // Pay modes are looked up by the logged-in operator's tenant, not by the order's
                // TenantId.
                var paymode = paydao.Select(query).Data;
                if (paymode != null && paymode.Any())
                {
                    PayModeData pin = new PayModeData();
                    foreach (var pitem in _offlineOrderData.PayList)
                    {
                        pin =
                            paymode.Find(c => c.PayModeId == pitem.PayModeId);
                        if (pin != null)
                        {
                            // A payment counts only if its pay mode counts as income ("Y" or "D"),
                            // its action is YingShouJiaoKuan or YingShouFanKuan, and its PayModeId
                            // is found. Each payment adds its PayAmount plus PayDiffAmount.
                            if (pin.IsCalculateIncome == "Y" ||
                                pin.IsCalculateIncome == "D")
                            {
                                if (pitem.PayAction == PayAction.YingShouJiaoKuan ||
                                    pitem.PayAction == PayAction.YingShouFanKuan)
                                {
                                    paytotal += pitem.PayAmount + pitem.PayDiffAmount;
                                }
                            }
                        }
                    }
                }
            }
            /*三、统计菜品原价*/
            //菜品基础信息
            var itemData = new List<ItemData>();
            //菜品原价
            var itemprice = new Dictionary<int, decimal>();

            #region 菜品原价计算
            // Base item data is only queried when a General item exists. Otherwise itemprice stays
            // empty and TuiHuo rows keep zero amounts.
            if (dishItemlist.Any(c => c.SaleFlag == SaleFlowItemSaleType.General))
            {
                //查询菜品基础信息
                ItemQuery queryItem = new ItemQuery
                {
                    TenantId = _offlineOrderData.TenantId,
                    IsAttachChildItem = "0",
                    IsAttachProperty = "0",
                };
                itemData = new ItemDao().Select(queryItem).Data;
                var saleitemlist = dishItemlist.FindAll(c => c.SaleFlag == SaleFlowItemSaleType.General);
                decimal primitem = 0;
                foreach (var item in saleitemlist)
                {
                    //查找当前菜品的子菜品
                    var childs = dishItemlist.FindAll(c => c.ParentNo == item.RowNo);
                    if (childs != null && childs.Any())
                    {
                        foreach (var pitem in childs)
                        {
                            //如果该子菜品是参与打包一起销售，则加入销售价格中
                            if (pitem.DiscountType == DiscountType.FanTai ||
                                pitem.DiscountType == DiscountType.FanTai1 ||
                                pitem.DiscountType == DiscountType.FanTai2)
                            {
                                // This raises the parent's AttachAmount before sumInput is taken
                                // below, so FanTai children's taste and condiment amounts count
                                // toward the parent's share of the payment.
                                item.AttachAmount += pitem.TasteAmount + pitem.CondimentsAmount;
                            }
                            //查找菜品原价
                            var itemreturn = itemData.Find(c => c.ItemId == pitem.ItemId);
                            if (itemreturn != null)
                            {
                                // Children without base data add nothing. For example, two
                                // children at retail 10 × 2 and 20 × 1 give the parent a total of
                                // 40.
                                primitem += itemreturn.PriceData.RetailPrice * pitem.SaleQuantity;
                            }
                        }
                    }
                    //把同一个商品对应的子菜品的原价合计记入主菜品
                    itemprice.Add(item.RowNo, primitem);
                    // The running total is reset so each parent holds only its own children's
                    // prices.
                    primitem = 0;
                }
            }
            #endregion
            /*四、按金额占比分摊实付金额*/
            var sumInput = dishItemlist.Sum(x => x.SaleMoney + x.AttachAmount);//输入产品总金额
            // The last normal or general item by RowNo receives the rounding remainder further
            // down.
            OfflineSaleItemData lastItem =
                dishItemlist.Where(c => c.ItemType == SaleFlowItemSaleType.ZhengChang ||
                c.ItemType == SaleFlowItemSaleType.General).OrderBy(c => c.RowNo).LastOrDefault();
            for (int ix = 0; ix < dishItemlist.Count; ix++)
            {
                OfflineSaleItemData _ch = dishItemlist[ix];
                // The order's tenant and branch are copied onto each item object as well as into
                // the row.
                _ch.TenantId = _offlineOrderData.TenantId;
                _ch.BranchId = _offlineOrderData.BranchId;
                _ch.BranchCode = _offlineOrderData.BranchCode;

                DataRow row = table.NewRow();

                row.SetValue("TenantId", _ch.TenantId);
                row.SetValue("BranchId", _ch.BranchId);
                row.SetValue("BillNo", _offlineOrderData.OrderNo);
                row.SetValue("RowNo", _ch.RowNo);
                row.SetValue("ParentNo", _ch.ParentNo);
                row.SetValue("ItemId", _ch.ItemId);
                row.SetValue("ItemCode", _ch.ItemCode);
                row.SetValue("ItemName", _ch.ItemName);
                row.SetValue("OriginalPrice", _ch.OriginalPrice);
                row.SetValue("SalePrice", _ch.SalePrice);
                row.SetValue("SaleQty", _ch.SaleQuantity);
                row.SetValue("ReturnQuantity", _ch.ReturnQuantity);
                row.SetValue("SaleMoney", _ch.SaleMoney);
                row.SetValue("DiscountType", _ch.DiscountType);
                // The sale flag enum is stored as its integer value.
                row.SetValue("SaleFlag", (int)_ch.SaleFlag);
                row.SetValue("Memo", _ch.Memo);
                row.SetValue("PromotionID", _ch.PromotionID);
                row.SetValue("PromotionName", _ch.PromotionName);
                row.SetValue("PromotionIsUpload", _ch.PromotionIsUpload);
                row.SetValue("WaiterId", _ch.WaiterId);
                row.SetValue("SaleterId", _ch.SaleterId);
                row.SetValue("ItemOperId", _ch.ItemOperId);
                row.SetValue("WaiterDeductAmt", _ch.WaiterDeductAmt);
                row.SetValue("SalterDeductAmt", _ch.SalterDeductAmt);
                row.SetValue("DishDeductAmt", _ch.DishDeductAmt);
                row.SetValue("ServiceDeduct", _ch.ServiceDeduct);
                row.SetValue("ServiceAmt", _ch.ServiceAmt);
                row.SetValue("dishAmt", _ch.dishAmt);
                row.SetValue("dishDeduct", _ch.dishDeduct);
                row.SetValue("SaleDeduct", _ch.SaleDeduct);
                row.SetValue("SaleAmt", _ch.SaleAmt);
                row.SetValue("PackageItemOrginalAmount", _ch.PackageItemOrginalAmount);
                row.SetValue("PackageItemDiscountAmount", _ch.PackageItemDiscountAmount);
                row.SetValue("PackageItemAddPrice", _ch.PackageItemAddPrice);
                row.SetValue("SpellItemId", _ch.SpellItemId);
                row.SetValue("WeightCount", _ch.WeightCount);
                // A null weight unit is stored as an empty string.
                row.SetValue("WeightCountUnit", _ch.WeightCountUnit ?? "");
                row.SetValue("FlowId", _ch.FlowId);
                var attachPropertyJson = JsonTool.Serialize(_ch.AttachPropertyItemList);
                // The property list is always serialized, while a null position list becomes an
                // empty string.
                var attachPositionJson = _ch.AttachPositionItemList == null ? "" : JsonTool.Serialize(_ch.AttachPositionItemList);
                row.SetValue("AttachPropertyJson", attachPropertyJson);
                row.SetValue("AttachPositionJson", attachPositionJson);
                row.SetValue("Amount", _ch.Amount);
                // ReturnQty and ReturnQuantity both take the item's ReturnQuantity.
                row.SetValue("ReturnQty", _ch.ReturnQuantity);
                row.SetValue("AttachAmount", _ch.AttachAmount);
                row.SetValue("UnitName", _ch.UnitName);
                row.SetValue("PrinterNo", _ch.PrinterNo);
                row.SetValue("LabelPrint", _ch.LabelPrint);
                row.SetValue("ReturnSaleQty", _ch.ReturnSaleQty);
                row.SetValue("sxid", _ch.sxid);
                row.SetValue("FromType", _ch.FromType);
                row.SetValue("OperCode", _ch.OperCode);
                row.SetValue("CreateTime", _ch.CreateTime);
                row.SetValue("UpdateTime", _ch.UpdateTime);
                row.SetValue("TemporaryOrderNo", _ch.TemporaryOrderNo);
                row.SetValue("MarketerId", _ch.MarketerId);
                row.SetValue("CardNo", _ch.CardNo);
                row.SetValue("IsPriceChange", _ch.IsPriceChange);
                row.SetValue("BeforePrice", _ch.BeforePrice);
                // Both amounts are cleared first, so rows that match no branch below end up with
                // 0.
                _ch.PackageItemFlowAmt = 0;
                _ch.RealPayAmt = 0;
                if (_ch.SaleFlag == SaleFlowItemSaleType.TuiHuo)
                {
                    decimal primitem = 0;
                    var pitem = dishItemlist.Find(c => c.RowNo == _ch.ParentNo);
                    int rowno = pitem?.RowNo ?? 0;
                    // Because children are numbered right after their parent, this is the RowNo of
                    // the parent's last child.
                    int endrowno = (rowno + pitem?.ChildItems.Count()) ?? 0;

                    if (itemprice.Any(c => c.Key == _ch.ParentNo))
                    {
                        primitem = itemprice.FirstOrDefault(c => c.Key == _ch.ParentNo).Value;
                    }

                    // A share is only computed when the parent's children have a positive retail
                    // total, which also keeps the division below from hitting zero.
                    if (primitem > 0)
                    {
                        var iii = itemData.Find(c => c.ItemId == _ch.ItemId);
                        if (iii != null)
                        {
                            // The share is the child's retail value over the parent's child retail
                            // total. For example, 10 × 1 over 40 against a parent amount of 80
                            // gives 20.00. The parent's RealPayAmt was already set, since it comes
                            // earlier in the list.
                            _ch.PackageItemFlowAmt = Math.Round(iii.PriceData.RetailPrice * _ch.SaleQuantity / primitem * (pitem.SaleMoney + pitem.AttachAmount), 2);
                            _ch.RealPayAmt = Math.Round(iii.PriceData.RetailPrice * _ch.SaleQuantity / primitem * (pitem.RealPayAmt), 2);

                            // On the parent's last child, the gap between the parent's amounts and
                            // the siblings' rounded sum is added. Shares of 33.33 + 33.33 + 33.33
                            // against 100 get 0.01 added here.
                            if (endrowno == _ch.RowNo)
                            {
                                var curitemrealpayamt = dishItemlist.FindAll(c => c.ParentNo == _ch.ParentNo).Sum(x => x.RealPayAmt);
                                var curitemflowamt = dishItemlist.FindAll(c => c.ParentNo == _ch.ParentNo).Sum(x => x.PackageItemFlowAmt);

                                _ch.PackageItemFlowAmt += (pitem.SaleMoney + pitem.AttachAmount) - curitemflowamt;
                                _ch.RealPayAmt += (pitem.RealPayAmt) - curitemrealpayamt;
                            }
                            // For FanTai children both values are recomputed and replace the ones
                            // above, remainder included. The flow amount is then based on the
                            // parent's original price × quantity plus AttachAmount instead of
                            // SaleMoney.
                            if (_ch.DiscountType == DiscountType.FanTai ||
                                _ch.DiscountType == DiscountType.FanTai1 ||
                                _ch.DiscountType == DiscountType.FanTai2)
                            {
                                _ch.PackageItemFlowAmt = Math.Round(iii.PriceData.RetailPrice * _ch.SaleQuantity / primitem
                                    * (pitem.OriginalPrice * pitem.SaleQuantity + pitem.AttachAmount), 2);
                                _ch.RealPayAmt = Math.Round(iii.PriceData.RetailPrice * _ch.SaleQuantity / primitem
                                    * (pitem.RealPayAmt), 2);

                            }
                        }
                    }
                }
                else if (sumInput != 0)
                {
                    //取当次销售输入产品占总输入金额的占比，乘上支付总金额，得到当前商品的实际应金额(不会存在退菜的情况所以退菜走另外计算)
                    var realpaymetn = (_ch.SaleMoney + _ch.AttachAmount) / sumInput * paytotal;
                    // Rows that are not TuiHuo get the rounded proportion of paytotal. With
                    // sumInput 100, paytotal 90 and SaleMoney plus AttachAmount of 30, the result
                    // is 27.00.
                    _ch.RealPayAmt = Math.Round(realpaymetn, 2);
                }
                // The last qualifying item gets paytotal minus the RealPayAmt held by all
                // non-TuiHuo items at that moment, so the rounded shares add up to the payment
                // total.
                if (lastItem != null && _ch.RowNo == lastItem.RowNo)
                {
                    //(获取最后一个非退货商品)获取当次销售其余产品，总实付金额(处理余额)
                    var curamt = dishItemlist.Where(c => c.SaleFlag != SaleFlowItemSaleType.TuiHuo).Sum(x => x.RealPayAmt);
                    _ch.RealPayAmt += paytotal - curamt;
                }
                // Both amounts are written only after they are computed, unlike the other fields
                // set above.
                row.SetValue("RealPayAmt", _ch.RealPayAmt);
                row.SetValue("PackageItemFlowAmt", _ch.PackageItemFlowAmt);
                table.Rows.Add(row);
            }
            //构建销售流水结束
            return table;
        }
        #endregion
    }
}
