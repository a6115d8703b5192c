/*
 * Adds surcharge lines to a sale order and reads surcharge definitions through PremiumDao.
 * AddPremium loads the tenant's surcharges and drops those whose existing lines were zeroed or
 * returned. It then takes earlier surcharge lines off the order, keeping their discount data,
 * prices each remaining surcharge for the current desk by its value type, and has CreatePremium
 * build the new lines. GroupPremium appends those lines to the order. The order's ItemList and
 * SaleAmount are changed in place, and GetFastPremium only runs a query for a different business
 * model.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Premium
{
    /// <summary>
    /// The only state kept between calls is the settings proxy below, and every public method
    /// creates its own PremiumDao.
    /// </summary>
    public class PremiumProxy
    {
        #region 设置对象

        //其他设置对象
        private readonly Setting.OtherSetting.OtherSettingProxy _otherSettingProxy = new Setting.OtherSetting.OtherSettingProxy("");

        #endregion

        /// <summary>
        /// The three query methods pass their arguments unchanged to a new PremiumDao and return
        /// its result as is.
        /// </summary>
        public SQLResult<PremiumData> SelectById(PremiumQuery _premiumQuery)
        {
            return new PremiumDao().SelectById(_premiumQuery);
        }

        public SQLResult<List<PremiumData>> Select(PremiumQuery _premiumQuery)
        {
            return new PremiumDao().Select(_premiumQuery);
        }

        public PaginationResult<List<PremiumData>> SelectPage(PremiumQuery _premiumQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new PremiumDao().SelectPage(_premiumQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 获取附加费服务到订单上
        /// </summary>
        /// <param name="_saleOrderData"></param>
        public SQLResult<SaleOrderData> AddPremium(SaleOrderData _saleOrderData)
        {
            // The result wraps the same order instance that is mutated below, so the caller sees
            // every change through either reference; ErrMessage is filled only when the surcharge
            // query fails.
            SQLResult<SaleOrderData> _saleResult = new SQLResult<SaleOrderData>() { Data = _saleOrderData };

            // Without at least one desk nothing is added and the order comes back untouched.
            if (_saleOrderData == null || _saleOrderData.DeskList == null || _saleOrderData.DeskList.Count == 0)
            {
                return _saleResult;
            }

            bool isNoneAddPremium = false;
            if (_saleOrderData.ItemList != null)
            {

                // A single line whose item has IncludePremium equal to "Y" suppresses all
                // surcharges for the whole order.
                isNoneAddPremium = _saleOrderData.ItemList.Any(x => (x.ItemData != null) && (x.ItemData.IncludePremium == "Y"));
            }
            if (isNoneAddPremium)
            {
                return _saleResult;
            }

            PremiumDao _premiumDao = new PremiumDao();
            // Dine-in surcharges are queried with BusinessModel "1", while GetFastPremium uses
            // "2".
            PremiumQuery _premiumQuery = new PremiumQuery()
            {
                TenantId = _saleOrderData.TenantId,
                BusinessModel = "1"
            };
            var _result = _premiumDao.Select(_premiumQuery);
            // A query error is copied onto the result and the order is left as it was.
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                _saleResult.ErrMessage = _result.ErrMessage;
                return _saleResult;
            }
            if (_result.Data == null || _result.Data.Count == 0)
            {
                return _saleResult;
            }
            // Existing surcharge lines carry Memo "Premium" (built without a catalog item) or
            // "PremiumItem" (built from an item). This list is captured before the removal loop
            // below, so it still holds lines that loop takes off the order.
            var _numPremium = _saleOrderData?.ItemList
                                ?.Where(f => f.Memo == "Premium" || f.Memo == "PremiumItem")
                                ?.ToList();

            if (_numPremium.Any())
            {

                //拿到这一轮被退款的ids
                var _refundedPremiumIds = _numPremium
                    .Where(s => s.SaleQuantity == 0 || s.ReturnSaleQty > 0)
                    .Select(f => f.ItemId)
                    .ToArray();

                _result.Data = _result.Data
                    .Where(f => !_refundedPremiumIds.Contains(f.ItemId))
                    .ToList();
            }

            List<SaleItemData> preminumItemList = new List<SaleItemData>();
            List<SaleItemData> _thorwPremiumList = new List<SaleItemData>();//退掉后还原赠送信息

            //从实体列表中删除赠送信息，防止二次赠送
            for (int i = 0; i < _saleOrderData.ItemList.Count; i++)
            {
                SaleItemData _item = _saleOrderData.ItemList[i];
                if (_item.Memo == "Premium" || _item.Memo == "PremiumItem")
                {
                    if (_item.DiscountType != DiscountType.ThirdMemberPrice && _item.ChronographyItem == null && _result.Data != null && _result.Data.Exists(f => f.ItemId == _item.ItemId && f.SpecId == _item.SpecId))
                    {
                        // Removed lines are kept so the rebuilt line can inherit their discount
                        // rate, discount type and SaleItemId.
                        _thorwPremiumList.Add(_item);
                        _saleOrderData.ItemList.RemoveAt(i);
                        i--;
                    }
                }
            }

            bool _flag = false;
            // Only the desk whose DeskId equals the order's current DeskData gets surcharges;
            // other desks in DeskList are passed over.
            foreach (DeskData _deskItem in _saleOrderData.DeskList)
            {
                if (_deskItem.DeskId == _saleOrderData.DeskData.DeskId)
                {
                    foreach (PremiumData _premium in _result.Data)
                    {

                        if (_premium.ValueType == PremiumValueType.DeskFixed || _premium.ValueType == PremiumValueType.PeopleCount)
                        {
                            // Desk-fixed and per-person surcharges are skipped when any order on
                            // the current desk is temporary; SaleMoney surcharges still apply.
                            if (_saleOrderData.DeskData.OrderList.Any(c => c.IsTemporary))//临时单不需要附加费
                            {
                                continue;
                            }
                        }


                        bool flag = false;


                        // A surcharge matches when it targets the desk's area or the desk itself;
                        // with no match flag stays false and nothing is created for it.
                        if (_premium.ApplyObjectType == ApplyObjectType.Area && _deskItem.AreaId == _premium.ApplyObjectId)
                        {
                            flag = true;
                        }
                        else
                        if (_premium.ApplyObjectType == ApplyObjectType.Table && _deskItem.DeskId == _premium.ApplyObjectId)
                        {
                            flag = true;
                        }


                        //多桌时，按次赠送时赠送给所有桌台
                        if (flag)
                        {
                            // Once matched, flag ends up true in both the multi-desk and
                            // single-desk branch, except for SaleMoney surcharges whose desk check
                            // fails.
                            if (_saleOrderData.DeskList.Count > 1)
                            {
                                flag = true;
                                //多桌时，按台赠送不赠送给未选中的台
                                if (_premium.ValueType == PremiumValueType.SaleMoney)
                                {
                                    if (_saleOrderData.DeskData.DeskId == _deskItem.DeskId)
                                    {
                                        flag = true;
                                    }
                                    else
                                    {
                                        flag = false;
                                    }
                                }
                            }
                            else
                            {

                                flag=true;
                                //单桌时，按台赠不赠送没选中且不是预点单的台
                                if (_premium.ValueType == PremiumValueType.SaleMoney)
                                {
                                    if (_saleOrderData.DeskData.DeskId == 0 || _saleOrderData.DeskData.DeskId == _deskItem.DeskId)
                                    {
                                        flag = true;
                                    }
                                    else
                                    {
                                        flag = false;
                                    }
                                }
                            }
                        }

                        // A surcharge whose item already has a line with a ChronographyItem is not
                        // created again.
                        if (flag && !_numPremium.Where(w => w.ItemId == _premium.ItemId && w.ChronographyItem != null).Any())
                        {
                            decimal _originalPrice = 0;
                            decimal _quantity = 0;

                            // Defaults mean full price, no discount type and a new sale line id; a
                            // removed earlier line with the same item and spec overrides all
                            // three.
                            SaleItemData _thorwPremium = _thorwPremiumList.Where(x => x.ItemId == _premium.ItemId && x.SpecId == _premium.SpecId).FirstOrDefault();//退赠送获取赠品折扣
                            decimal _discountRate = 100;
                            DiscountType _discountType = DiscountType.None;
                            long _saleItemId = 0;
                            if (_thorwPremium != null)
                            {
                                _discountRate = _thorwPremium.DiscountRate;
                                _saleItemId = _thorwPremium.SaleItemId;
                                _discountType = _thorwPremium.DiscountType;
                            };
                            switch (_premium.ValueType)
                            {

                                case PremiumValueType.DeskFixed://按金额
                                    // A third-member-price line for this item was kept on the
                                    // order above, so no second fixed charge is made.
                                    if (_numPremium.Where(w => w.ItemId == _premium.ItemId && w.DiscountType == DiscountType.ThirdMemberPrice).ToList().Any())
                                    {
                                        continue;
                                    }
                                    _originalPrice = _premium.Value;
                                    _quantity = 1;
                                    // SaleAmount grows by the discounted price, for example Value
                                    // 10 at rate 80 adds 8.
                                    _saleOrderData.SaleAmount += _originalPrice * _discountRate / 100;
                                    break;
                                case PremiumValueType.PeopleCount://按次
                                    _originalPrice = _premium.Value;
                                    // The first sum counts every earlier line for this item,
                                    // including those just removed; the second counts only
                                    // third-member-price lines, which stay on the order.
                                    decimal _premiumQty = _numPremium.Where(w => w.ItemId == _premium.ItemId).Sum(s => s.SaleQuantity);
                                    decimal _mbpremiumQty = _numPremium.Where(w => w.ItemId == _premium.ItemId && w.DiscountType == DiscountType.ThirdMemberPrice).Sum(s => s.SaleQuantity);

                                    if (_saleOrderData.ConsumerCount <= _premiumQty)
                                    {
                                        // The new quantity covers the guests not already served by
                                        // member-price lines: 4 guests and a member-price line of
                                        // 1 give a new line of 3.
                                        _quantity = _saleOrderData.ConsumerCount - _mbpremiumQty;//赠送与当前的数量的差值+会员价附加费

                                        // When member-price lines already cover every guest
                                        // nothing is created.
                                        if (_quantity == 0)//特殊处理,当前赠送个数等于实际数量时跳出
                                        {
                                            continue;
                                        }
                                        else if (_quantity < 0)
                                        {
                                            _quantity = 0;
                                            // A negative result means more member-price surcharges
                                            // than guests, and the whole call ends with this
                                            // exception instead of returning a result.
                                            throw new Exception("赠送的" + _premium.PremiumName + "超出当前人数，请先撤赠后再操作");
                                        }
                                    }
                                    else
                                    {
                                        _quantity = _saleOrderData.ConsumerCount - _mbpremiumQty;
                                    }
                                    // IsChronographyOne equal to 1 forces a single unit whatever
                                    // the guest count.
                                    if (_premium.IsChronographyOne == 1)
                                        _quantity = 1;

                                    // Only one unit price is added to SaleAmount here, not price
                                    // times quantity.
                                    _saleOrderData.SaleAmount += _originalPrice * _discountRate / 100;//重复点菜在有服务费的情况不加重算附加费
                                    break;
                                case PremiumValueType.SaleMoney://按比例

                                    // SaleAmount is rebuilt from the non-surcharge lines, so any
                                    // amount added by earlier surcharges in this loop is replaced.
                                    _saleOrderData.SaleAmount = 0;

                                    foreach (var _item in _saleOrderData.ItemList.Where(f => f.Memo != "PremiumItem" && f.Memo != "Premium").ToList())
                                    {
                                        _saleOrderData.SaleAmount += _item.SaleRealAmount + _item.AttachAmount
                                                                                          + _item.ChildAttachAmount + _item.ChildddPriceAmount;
                                    }
                                    // The fee is a percentage of that base: a base of 200 with
                                    // Value 10 gives an original price of 20.
                                    _originalPrice = _saleOrderData.SaleAmount * _premium.Value / 100;

                                    //赠送的会员商品附加费特殊处理
                                    if (_numPremium.Where(w => w.ItemId == _premium.ItemId && w.DiscountType == DiscountType.ThirdMemberPrice).ToList().Any())
                                    {
                                        foreach (var item in _saleOrderData.ItemList)
                                        {
                                            if (item.ItemId == _premium.ItemId && item.ItemName == _premium.PremiumName)
                                            {
                                                item.OriginalPrice = _originalPrice;
                                                item.SalePrice = _originalPrice * _discountRate / 100;
                                                item.ItemData.PriceData = new ItemPriceData() { RetailPrice = _originalPrice };
                                            }
                                        }
                                        continue;
                                    }

                                    // Only the non-member path adds the fee to SaleAmount and
                                    // charges a single unit.
                                    _saleOrderData.SaleAmount += _originalPrice * _discountRate / 100;
                                    _quantity = 1;
                                    break;
                            }

                            // Lines are collected in preminumItemList and reach the order only
                            // through GroupPremium.
                            CreatePremium(preminumItemList, _premium, _originalPrice, _quantity, _discountRate, _discountType, _saleItemId);
                        }
                    }
                }
                if (_flag)
                    break;
            }
            // If every line on the order has quantity 0, the built surcharge lines are discarded.
            if (_saleOrderData.ItemList.Exists(f => f.SaleQuantity != 0))
            {
                GroupPremium(_saleOrderData, preminumItemList);
            }

            //循环判断是否启用本人点单标记
            if (_otherSettingProxy.WaiterInType == 1 && _otherSettingProxy.ItemIsCurOper)
            {
                foreach (var item in _saleOrderData.ItemList)
                {
                    if (item.Memo == "PremiumItem" || item.Memo == "Premium")
                    {
                        item.WaiterId = SysEnvironment.LoginData.OperatorData.UserId;
                    }
                }
            }

            return _saleResult;

        }

        /// <summary>
        /// 快餐获取附加费，购物车中新增金额使用
        /// </summary>
        /// <param name="_saleOrderData"></param>
        public List<PremiumData> GetFastPremium(SaleOrderData _saleOrderData)
        {
            PremiumDao _premiumDao = new PremiumDao();
            PremiumQuery _premiumQuery = new PremiumQuery()
            {
                TenantId = _saleOrderData == null ? SysEnvironment.LoginData.OperatorData.TenantId : _saleOrderData.TenantId,
                BusinessModel = "2"
            };
            var _result = _premiumDao.Select(_premiumQuery);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                // On a query error the message is logged and null is returned, so callers must
                // handle null apart from an empty list.
                MellaFen.AuthorizePay.Logger.Error("快餐获取附加费失败："+_result.ErrMessage);
                return null;
            }
            return _result.Data;
        }

        /// <summary>
        /// Builds one surcharge line three ways: with no catalog item, a bare "Premium" line. When
        /// the item exists but no sale line is created, a bare "PremiumItem" line. Otherwise the
        /// created sale line is adjusted. The line is only appended to preminumItemList.
        /// </summary>
        private void CreatePremium(List<SaleItemData> preminumItemList, PremiumData _preminumData, decimal _price, decimal _quantity, decimal discountRate = 100, DiscountType discountType = DiscountType.None, long saleItemId = 0)
        {


            // The premium's ItemId is looked up in SystemParmProxy.itemDataList as returned by
            // Serial.Copy; the first match wins.
            ItemData _itemData = (Microsoft.Common.Serial.Copy(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.itemDataList) as List<ItemData>)
                                    ?.Where(f => f.ItemId == _preminumData.ItemId)?.FirstOrDefault();
            if (_itemData == null)
            {
                // Sale price is the discounted price, for example 10 at rate 90 gives 9.
                SaleItemData _premiumData = new SaleItemData()
                {
                    OriginalPrice = _price,
                    SalePrice = _price * discountRate / 100,
                    SaleQuantity = _quantity,
                    ItemData = new ItemData(),
                    DiscountType = discountType
                };
                _premiumData.ItemData.ItemId = _preminumData.ItemId;
                _premiumData.ItemData.ItemCode = _preminumData.ItemId.ToString();
                _premiumData.ItemData.ItemName = _preminumData.PremiumName;
                _premiumData.Memo = "Premium";
                _premiumData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _premiumData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _premiumData.SaleterId = SysEnvironment.LoginData.OperatorData.UserId;
                _premiumData.ItemOperId = SysEnvironment.LoginData.OperatorData.UserId;
                _premiumData.ItemData.PriceData = new ItemPriceData() { RetailPrice = _price };
                _premiumData.PremiumData = _preminumData;
                _premiumData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                _premiumData.TempId = Guid.NewGuid().ToString();
                _premiumData.Tag = new List<AOP.Promotion.ApplyResultData>();
                _premiumData.DiscountRate = discountRate;
                _premiumData.SaleItemId = saleItemId;
                //赠送时,附加数据范围内的服务时间设置为当前时间

                if (string.IsNullOrEmpty(_premiumData.CreateTime))
                {
                    // CreateTime is filled with the work time only when it is empty.
                    _premiumData.CreateTime = SysEnvironment.WorkTime;
                }
                //根据指定范围赠送附加费

                preminumItemList.Add(_premiumData);
                return;
            }
            //赠送附加费属性项
            var _orderProxy = new Sale.SaleOrder.SaleOrderProxy();
            // The sale line is created with quantity 1; the real quantity is set further down.
            SQLResult<SaleItemData> _result = _orderProxy.CreateSaleItem(null, _itemData, 1);
            if (_result.Data == null)
            {
                // This fallback matches the bare line above except for Memo "PremiumItem" and
                // DiscountType, which is not assigned here.
                SaleItemData _premiumData = new SaleItemData()
                {
                    OriginalPrice = _price,
                    SalePrice = _price * discountRate / 100,
                    SaleQuantity = _quantity,
                    ItemData = new ItemData()
                };
                _premiumData.ItemData.ItemId = _preminumData.ItemId;
                _premiumData.ItemData.ItemCode = _preminumData.ItemId.ToString();
                _premiumData.ItemData.ItemName = _preminumData.PremiumName;
                _premiumData.Memo = "PremiumItem";
                _premiumData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _premiumData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _premiumData.SaleterId = SysEnvironment.LoginData.OperatorData.UserId;
                _premiumData.ItemOperId = SysEnvironment.LoginData.OperatorData.UserId;
                _premiumData.ItemData.PriceData = new ItemPriceData() { RetailPrice = _price };                
                _premiumData.PremiumData = _preminumData;
                _premiumData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                _premiumData.TempId = Guid.NewGuid().ToString();
                _premiumData.Tag = new List<AOP.Promotion.ApplyResultData>();
                _premiumData.DiscountRate = discountRate;
                _premiumData.SaleItemId = saleItemId;
                //赠送时,附加数据范围内的服务时间设置为当前时间

                if (string.IsNullOrEmpty(_premiumData.CreateTime))
                {
                    _premiumData.CreateTime = SysEnvironment.WorkTime;
                }
                //根据指定范围赠送附加费

                preminumItemList.Add(_premiumData);
                return;
            }
            SaleItemData _result1 = _result.Data;
            // On this path prices come from the created line, so _price is not used. When the item
            // has a "spec" property, only the option equal to the premium's SpecId is kept, the
            // sale price is reset to the original price and the discount reason is cleared.
            AttachPropertyData _attachItem = _result1.ItemData.AttachPropertyList.Find(f => f.PropertyCode == "spec");
            if (_attachItem != null)
            {
                _result1.AttachPropertyItemList = _attachItem.Items.Where(f => f.PropertyItemId == _preminumData.SpecId).ToList();
                _result1.SalePrice = _result1.OriginalPrice;
                _result1.DiscountReason = DiscountReason.None;
            }
            _result1.Memo = "PremiumItem";
            _result1.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
            //赠送时,附加数据范围内的服务时间设置为当前时间

            if (string.IsNullOrEmpty(_result1.CreateTime))
            {
                _result1.CreateTime = SysEnvironment.WorkTime;
            }
            // With a discount, SalePrice and SaleAmount are rounded to 4 decimal places.
            if (discountRate != 100)
            {
                _result1.SalePrice = Math.Round(_result1.SalePrice * (discountRate / 100), 4);
                _result1.SaleAmount = Math.Round(_quantity * _result1.SalePrice * (discountRate / 100), 4);
            }
            _result1.DiscountType = discountType;
            _result1.DiscountRate = discountRate;
            _result1.FromType = OrderFromType.FoodRafine;
            //根据指定范围赠送附加费
            _result1.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _result1.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            _result1.SaleterId = SysEnvironment.LoginData.OperatorData.UserId;
            _result1.ItemOperId = SysEnvironment.LoginData.OperatorData.UserId;
            // The caller's quantity replaces the 1 used when the line was created.
            _result1.SaleQuantity = _quantity;
            _result1.TempId = Guid.NewGuid().ToString();
            _result1.SaleItemId = saleItemId;
            _result1.Tag = new List<AOP.Promotion.ApplyResultData>();
            preminumItemList.Add(_result1);
            return;
        }

        /// <summary>
        /// Each line gets its own Guid TempId in CreatePremium, so every group holds one line and
        /// the sums equal that line's values. The grouping rebuilds each line with the order's
        /// FromType, OrderNo and CardNo and the current time as CreateTime, and keeps only the
        /// listed fields. Fields not in the key, such as PremiumData or DiscountReason, are not
        /// carried over.
        /// </summary>
        void GroupPremium(SaleOrderData _saleOrderData, List<SaleItemData> preminumItemList)
        {
            List<SaleItemData> _preminumItemList = preminumItemList.GroupBy(u => new
            {
                u.AttachPropertyItemList,
                u.TenantId,
                u.BranchId,
                u.FromType,
                u.CardNo,
                u.Memo,
                u.ItemData.ItemId,
                u.ItemData.ItemCode,
                u.TempId,
                u.Tag,
                u.UnitName,
                u.ItemData.ItemName,
                u.OperCode,
                u.SaleterId,
                u.ItemOperId,
                u.ItemCategoryId,
                u.ItemSubdId,
                u.SaleItemId,
                u.WarnOne,
                u.WarnTwo,
                u.DiscountType,
                u.DiscountRate
            }).Select(u => new SaleItemData
            {
                AttachPropertyItemList = u.Key.AttachPropertyItemList,
                TenantId = u.Key.TenantId,
                BranchId = u.Key.BranchId,
                FromType = _saleOrderData.FromType,
                OrderNo = _saleOrderData.OrderNo,
                CardNo = _saleOrderData.CardNo,
                SaleQuantity = u.Sum(p => p.SaleQuantity),
                SalePrice = u.Max(p => p.SalePrice),
                OriginalPrice = u.Max(p => p.OriginalPrice),
                Memo = u.Key.Memo,
                UnitName = u.Key.UnitName,
                OperCode = u.Key.OperCode,
                SaleterId = u.Key.SaleterId,
                ItemOperId = u.Key.ItemOperId,
                Tag = u.Key.Tag,
                TempId = u.Key.TempId,
                WarnOne = u.Key.WarnOne,
                WarnTwo = u.Key.WarnTwo,
                DiscountRate = u.Key.DiscountRate,
                DiscountType = u.Key.DiscountType,
                SaleItemId = u.Key.SaleItemId,
                CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ItemData = new ItemData
                {
                    ItemId = u.Key.ItemId,
                    ItemCode = u.Key.ItemCode,
                    ItemName = u.Key.ItemName,
                    CategoryId = u.Key.ItemCategoryId,
                    SubdId = u.Key.ItemSubdId,
                    PriceData = new ItemPriceData
                    {
                        RetailPrice = u.Max(p => p.SalePrice)
                    }
                }
            })
           .ToList();
            // New surcharge lines go to the end of the order's item list.
            if (_preminumItemList.Count > 0)
                _saleOrderData.ItemList.AddRange(_preminumItemList);
        }
    }
}
