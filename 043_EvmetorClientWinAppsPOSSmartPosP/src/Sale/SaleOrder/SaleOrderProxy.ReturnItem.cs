/*
 * Handles removing items from a sale order and writing each removal to the return-item log. The
 * first ReturnItem removes a whole row: it dispatches on the order's source, then recalculates
 * promotions, saves the order and logs one row. The second ReturnItem handles a partial sell-off.
 * It puts the new quantities on the matching order row and its set components, updates the sale
 * flow and premiums, recalculates promotions and the order total, and saves. It then logs the item
 * and, for a set, one row per component, with flavor and ingredient add-on amounts.
 * SaveReturnItemLog only writes log rows, and AddPremium passes the order to the premium proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System.Data;


using Evmetor.Client.WinApps.POS.PrintDriver;
using System.Transactions;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using System.Data.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    public partial class SaleOrderProxy
    {
        /// <summary>
        /// 删除单品：the row is already taken out of the order. The source's own handler (Scan,
        /// Mobile, ELM) or a local save runs first; promotions are then recalculated and the order
        /// saved, and the deleted row is logged.
        /// </summary>
        public SQLResult<SaleOrderData> ReturnItem(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            // The order's source decides how the removal is stored: Scan, Mobile and ELM orders
            // each go to their own handler, and any other source is saved locally.
            switch (_saleOrderData.FromType)
            {
                case OrderFromType.Scan:
                    SQLResult<SaleOrderData> _scanResult = this.ReturnItem_Scan(_saleOrderData, _saleItemData);
                    // A Scan handler error returns at once, so promotions are not recalculated,
                    // the order is not saved and no log row is written. The Mobile and ELM
                    // handlers return nothing that is checked here.
                    if (!string.IsNullOrEmpty(_scanResult.ErrMessage))
                    {
                        return _scanResult;
                    }
                    break;
                case OrderFromType.Mobile:
                    this.ReturnItem_MeiTuan(_saleOrderData, _saleItemData);
                    break;
                case OrderFromType.ELM:
                    this.ReturnItem_ELM(_saleOrderData, _saleItemData);
                    break;
                default:
                    // The update keeps stored rows that are no longer in the order, so the
                    // deleted row's sale flow is removed by itself.
                    this.Update(_saleOrderData);
                    this.DeleteSaleFlow(_saleItemData);
                    break;
            }

            // Promotions are evaluated against the current clock, formatted as date and time
            // strings, not against SysEnvironment.WorkTime, which the log row uses.
            ReferParameter referParameter = new ReferParameter();
            referParameter.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
            referParameter.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            this.CalculatePromotion(_saleOrderData, referParameter);

            // This save result is what the caller gets back; the log insert that follows has no
            // effect on it.
            SQLResult<SaleOrderData> _updateSaleOrderDataResult = UpdateSaleOrderData(_saleOrderData);

            List<LocalMode.BaseInfo.ReturnItemLog.ReturnItemData> returnItemDataList = new List<LocalMode.BaseInfo.ReturnItemLog.ReturnItemData>();
            LocalMode.BaseInfo.ReturnItemLog.ReturnItemData returnItemData = new LocalMode.BaseInfo.ReturnItemLog.ReturnItemData();
            returnItemData.BillNo = _saleOrderData.OrderNo;
            returnItemData.TenantId = _saleOrderData.TenantId;
            returnItemData.BranchId = _saleOrderData.BranchId;
            returnItemData.ItemId = _saleItemData.ItemId;
            returnItemData.ItemName = _saleItemData.ItemName;
            returnItemData.UnitName = _saleItemData.UnitName;
            returnItemData.Price = _saleItemData.SalePrice;
            // A row with no recorded return quantity is logged as one unit.
            returnItemData.Quantity = (_saleItemData.ReturnSaleQty == 0) ? 1 : _saleItemData.ReturnSaleQty;
            returnItemData.OperDate = SysEnvironment.WorkTime;
            returnItemData.Reason = "单品退菜";
            returnItemData.IsPaid = "N";
            returnItemData.Flag = 1;
            returnItemData.DataStatus = ReturnItemDataStatus.AddInto;
            returnItemDataList.Add(returnItemData);
            // The log rows go out through a new ReturnItemProxy in one InsertList call, after the
            // order has been saved.
            new ReturnItemProxy().InsertList(returnItemDataList);

            return _updateSaleOrderDataResult;
        }

        public SQLResult<SaleOrderData> ReturnItem(SaleOrderData _saleOrderData, SaleItemData _returnItemData, decimal _selloffQuantity)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();

            // This object is read later only for the components' per-set quantities.
            SaleItemData _itemData = Microsoft.Common.Serial.Copy(_returnItemData) as SaleItemData;
            SaleItemData _saleItem = null;

            // A positive ParentNo marks a set component, which is looked up in the ChildItems of
            // the order row whose RowNo equals that ParentNo. Otherwise the item is matched among
            // the top-level rows by SaleItemId.
            if (_returnItemData.ParentNo > 0)
            {
                _saleItem = _saleOrderData.ItemList.FirstOrDefault(e => e.RowNo == _returnItemData.ParentNo).ChildItems.Where(w => w.SaleItemId == _returnItemData.SaleItemId).FirstOrDefault();
            }
            else
            {
                _saleItem = _saleOrderData.ItemList.Where(w => w.SaleItemId == _returnItemData.SaleItemId).FirstOrDefault();
            }

            // The order's own row takes the new sale and return quantities before its default
            // amounts are recalculated from them.
            _saleItem.SaleQuantity = _returnItemData.SaleQuantity;
            _saleItem.ReturnSaleQty = _returnItemData.ReturnSaleQty;
            SaleOrderTool.CalculateItemDefaultAmount(_saleItem);

            if (_saleItem.ChildItems != null && _saleItem.ChildItems.Any())
            {
                foreach (SaleItemData childItem in _saleItem.ChildItems)
                {
                    // Components are matched by SaleItemId, and those with no match in the
                    // returned item are left unchanged.
                    SaleItemData _itemData1 = _returnItemData.ChildItems.Where(s => s.SaleItemId == childItem.SaleItemId).FirstOrDefault();
                    SaleItemData _itemData2 = _itemData.ChildItems.Where(s => s.SaleItemId == childItem.SaleItemId).FirstOrDefault();
                    if (_itemData1 != null)
                    {
                        childItem.SaleQuantity = _itemData1.SaleQuantity;
                        // A component's return quantity is the set's return quantity times its
                        // quantity per set, and its amounts are zeroed. Example: 2 sets returned
                        // with 3 of the component per set gives 6.
                        childItem.ReturnSaleQty = _saleItem.ReturnSaleQty * _itemData2.PackageSaleQuantity;
                        childItem.OriginalAmount = decimal.Zero;
                        childItem.SaleAmount = decimal.Zero;
                    }
                }
            }

            // The sale flow is updated from the changed row before premiums and promotions are
            // recalculated, so those steps see the new quantities.
            UpdateSaleFlow(_saleItem);

            ReferParameter referParameter = new ReferParameter();
            referParameter.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
            referParameter.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            // Premiums are updated first, promotions recalculated next, and the order's SaleAmount
            // recomputed from the result before the order is saved.
            UpdatePremium(_saleOrderData);
            //重新计算活动
            CalculatePromotion(_saleOrderData, referParameter);
            _saleOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(_saleOrderData);
            _sqlResult = UpdateSaleOrderData(_saleOrderData);

            //口味与配料
            decimal _flavorAmount = 0, _ingredientAmount = 0;
            // Only attached properties flagged IsItemNumEqual count toward the add-on amounts.
            // "taste" entries give the flavor amount and "condiments" entries give the ingredient
            // amount, each for the sold-off quantity.
            if (_returnItemData.AttachPropertyItemList != null && _returnItemData.AttachPropertyItemList.Any())
            {
                SaleItemData _clonSaleItem = Microsoft.Common.Serial.Copy(_returnItemData) as SaleItemData;
                _clonSaleItem.AttachPropertyItemList = _clonSaleItem.AttachPropertyItemList.FindAll(c => c.IsItemNumEqual);
                _flavorAmount = CalculateFavAndIngredientAmount(_clonSaleItem.AttachPropertyItemList, _selloffQuantity, "taste");
                _ingredientAmount = CalculateFavAndIngredientAmount(_clonSaleItem.AttachPropertyItemList, _selloffQuantity, "condiments");
            }

            // ItemSaleType is 1 for a set that has components, 2 for a component inside a set
            // (positive ParentNo), and 0 for a plain item.
            int _itemSaleType = _returnItemData.ChildItems != null && _returnItemData.ChildItems.Any() ? 1 : _returnItemData.ParentNo > 0 ? 2 : 0;
            List<LocalMode.BaseInfo.ReturnItemLog.ReturnItemData> _returnItemList = new List<LocalMode.BaseInfo.ReturnItemLog.ReturnItemData>();
            var returnItem = new LocalMode.BaseInfo.ReturnItemLog.ReturnItemData()
            {
                BillNo = _saleOrderData.OrderNo,
                TenantId = _saleOrderData.TenantId,
                BranchId = _saleOrderData.BranchId,
                ItemId = _returnItemData.ItemId,
                ItemName = _returnItemData.ItemName,
                UnitName = _returnItemData.UnitName,
                Price = _returnItemData.SalePrice,
                OriginalPrice = _returnItemData.OriginalPrice,
                Quantity = _selloffQuantity,
                CardNo = _saleOrderData.CardNo,
                OperId = SysEnvironment.LoginData.OperatorData.UserId,
                OperDate = SysEnvironment.WorkTime,
                Type = ReturnItemType.Selloff,
                Reason = _returnItemData.Memo,
                IsPaid = "N",
                Flag = 1,
                DataStatus = ReturnItemDataStatus.AddInto,
                ItemSaleType = _itemSaleType,
                PItemId = _itemSaleType == 2 ? _saleOrderData.ItemList.Find(c => c.RowNo == _returnItemData.ParentNo)?.ItemId ?? 0 : 0,
            };
            // Component log rows are built only when the returned item itself has components.
            List<LocalMode.BaseInfo.ReturnItemLog.ReturnItemData> _childList = new List<LocalMode.BaseInfo.ReturnItemLog.ReturnItemData>();
            if (_returnItemData.ChildItems != null && _returnItemData.ChildItems.Any())
            {
                // totalAmount is the sum of the components' real amounts, used as the base for
                // splitting the set's prices.
                var totalAmount = _returnItemData.ChildItems.Sum(c => c.PackageItemRealAmount);
                foreach (SaleItemData child in _returnItemData.ChildItems)
                {
                    decimal _flavorAmount1 = 0, _ingredientAmount2 = 0;
                    ReturnItemData data = new ReturnItemData()
                    {
                        Quantity = _selloffQuantity * child.PackageSaleQuantity
                    };
                    if (child.AttachPropertyItemList != null && child.AttachPropertyItemList.Any())
                    {
                        SaleItemData _clonSaleItem = Microsoft.Common.Serial.Copy(child) as SaleItemData;
                        _clonSaleItem.AttachPropertyItemList = _clonSaleItem.AttachPropertyItemList.FindAll(c => c.IsItemNumEqual);
                        // Each component's add-on amounts are computed for its own logged quantity
                        // and also added to the set row's running totals.
                        _flavorAmount1 = CalculateFavAndIngredientAmount(_clonSaleItem.AttachPropertyItemList, data.Quantity, "taste");
                        _ingredientAmount2 = CalculateFavAndIngredientAmount(_clonSaleItem.AttachPropertyItemList, data.Quantity, "condiments");
                        _flavorAmount += _flavorAmount1;
                        _ingredientAmount += _ingredientAmount2;
                    }
                    data.BillNo = _saleOrderData.OrderNo;
                    data.TenantId = _saleOrderData.TenantId;
                    data.BranchId = _saleOrderData.BranchId;
                    data.ItemId = child.ItemId;
                    data.ItemName = child.ItemName;
                    data.UnitName = child.UnitName;
                    // Each set component's price is its share of the set's real amount, applied to
                    // the set sale price and divided by the component's quantity per set.
                    // Example: with a 20 component in a 50 set sold at 40 and 2 per set,
                    // 20/50*40/2 = 8.00. A total of zero or a zero quantity throws here.
                    data.Price = Math.Round(child.PackageItemRealAmount / totalAmount * _returnItemData.SalePrice / child.PackageSaleQuantity, 2);
                    // The original price is the component's share of the set's original price and
                    // is not divided by the per-set quantity. Example: 20 of a 50 total with a 45
                    // original price gives 18.00.
                    data.OriginalPrice = Math.Round(child.PackageItemRealAmount / totalAmount * _returnItemData.OriginalPrice, 2);
                    data.CardNo = _saleOrderData.CardNo;
                    data.OperId = SysEnvironment.LoginData.OperatorData.UserId;
                    data.OperDate = SysEnvironment.WorkTime;
                    data.Type = ReturnItemType.Selloff;
                    data.Reason = _returnItemData.Memo;
                    data.IsPaid = "N";
                    data.Flag = 1;
                    data.DataStatus = ReturnItemDataStatus.AddInto;
                    // The component row stores its add-on amounts rounded to two decimals.
                    data.FlavorAddAmount = Math.Round(_flavorAmount1, 2);
                    data.IngredientAddAmount = Math.Round(_ingredientAmount2, 2);
                    data.ItemSaleType = 2;
                    // When a set is returned, each component row takes the set's item id as
                    // PItemId.
                    data.PItemId = _returnItemData.ItemId;
                    _childList.Add(data);
                }
            }
            // The set row's add-on amounts are its own plus those of every component, and they are
            // not rounded here.
            returnItem.FlavorAddAmount = _flavorAmount;
            returnItem.IngredientAddAmount = _ingredientAmount;
            // The set or item row is listed first, followed by its component rows, and all are
            // inserted in one call.
            _returnItemList.Add(returnItem);
            if (_childList != null && _childList.Any())
            {
                _returnItemList.AddRange(_childList);
            }
            ReturnItemProxy ReturnItemProxy = new ReturnItemProxy();
            ReturnItemProxy.InsertList(_returnItemList);
            return _sqlResult;
        }
        /// <summary>
        /// 保存退项记录
        /// </summary>
        public void SaveReturnItemLog(SaleOrderData _saleOrderData, List<SaleItemData> _saleItemDatas, string _returnReason = null)
        {
            List<LocalMode.BaseInfo.ReturnItemLog.ReturnItemData> _returnItemList = new List<LocalMode.BaseInfo.ReturnItemLog.ReturnItemData>();
            // The removal counts as a whole-order return when the order's total SaleQuantity
            // equals the total SaleQuantity of the given items. Example: rows of 3 and 2 with
            // returned items summing to 5 give RetrunHead; any other total gives Selloff.
            bool isReturnOrder = _saleOrderData.ItemList.Sum(s => s.SaleQuantity) == _saleItemDatas.Sum(s => s.SaleQuantity);
            _saleItemDatas.ForEach(_saleItemData =>
            {
                var returnItem = new LocalMode.BaseInfo.ReturnItemLog.ReturnItemData()
                {
                    BillNo = _saleOrderData.OrderNo,
                    TenantId = _saleOrderData.TenantId,
                    BranchId = _saleOrderData.BranchId,
                    ItemId = _saleItemData.ItemId,
                    ItemName = _saleItemData.ItemName,
                    UnitName = _saleItemData.UnitName,
                    Price = _saleItemData.SalePrice,
                    Quantity = _saleItemData.ReturnSaleQty == 0 ? 1 : _saleItemData.ReturnSaleQty,
                    CardNo = _saleOrderData.CardNo,
                    OperId = SysEnvironment.LoginData.OperatorData.UserId,
                    OperDate = SysEnvironment.WorkTime,
                    Type = isReturnOrder ? ReturnItemType.RetrunHead : ReturnItemType.Selloff,
                    Reason = _returnReason ?? "单品退项",
                    IsPaid = "N",
                    Flag = 1,
                    DataStatus = ReturnItemDataStatus.AddInto
                };
                _returnItemList.Add(returnItem);
            });
            // One log row is written for each given item, and nothing on the order itself is
            // changed here.
            ReturnItemProxy ReturnItemProxy = new ReturnItemProxy();
            ReturnItemProxy.InsertList(_returnItemList);
        }

        /// <summary>
        /// The premium work is done entirely by a new PremiumProxy, whose result is returned
        /// unchanged.
        /// </summary>
        public SQLResult<SaleOrderData> AddPremium(SaleOrderData _saleOrderData)
        {
            var premiumProxy = new Proxy.BaseInfo.Premium.PremiumProxy();
            var result = premiumProxy.AddPremium(_saleOrderData);
            return result;
        }
    }
}
