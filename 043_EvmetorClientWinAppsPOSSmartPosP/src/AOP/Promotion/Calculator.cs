/*
 * Applies the store's promotion rules to a sale order and writes one chosen price onto each line.
 * The per-line passes, Calculate and CalculateSing, follow fixed steps. They reset earlier
 * promotional marks and cache a rule list in m_regularList. Each rule handler then appends
 * candidate prices to a line's Tag list of ApplyResultData, one candidate is chosen per line, and
 * the order's SaleAmount is recomputed. The threshold passes, GetEffectPromotionList and
 * CalculateEffectPromotionList, put a differently filtered rule list in the same field and judge
 * quantity or amount thresholds on copies of the rules; applying one marks the qualifying lines
 * and then either spreads an adjustment over them or appends gift lines. Both kinds of list share
 * m_refreshTime and m_isEffectList, so the last public call decides whether the next one reuses
 * the cache.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using MemberType = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartLog;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion
{
    /// <summary>
    /// Holds state between calls: m_regularList, m_refreshTime and m_isEffectList are read and
    /// rebuilt by every public entry point. The cached rules are the same RegularData objects held
    /// in SystemParmProxy.regularDataList, because the refresh methods filter that list with
    /// ToList, so the sheet-wide item and category lists assigned during a refresh land on those
    /// shared objects.
    /// </summary>
    public class Calculator
    {
        /// <summary>
        /// 传 促销数据
        /// </summary>
        private List<RegularData> m_regularList = new List<RegularData>();

        /// <summary>
        /// 促销数据上次更新信息时间
        /// </summary>
        private DateTime m_refreshTime = DateTime.Parse("1990-01-01");

        /// <summary>
        /// True when m_regularList currently holds the threshold rules built by RefreshEffectRegulars
        /// </summary>
        private bool m_isEffectList = false;

        /// <summary>
        /// 促销资料刷新时间
        /// </summary>
        private readonly int m_interval = 10;


        //  init
        public Calculator()
        {
        }

        /// <summary>
        /// 计算促销
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        public SQLResult<bool> Calculate(SaleOrderData _saleOrder, ReferParameter _referParameters)
        {
            // Recalculates every line of the order in a fixed order: reset old marks, tag lines,
            // snapshot the order, drop pending reward rows, load rules, collect candidates, choose
            // winners. Data is not set on the returned result, so a caller learns of failure only
            // through ErrMessage.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // First pass over the order: clears member and promotional marks so the new
                // calculation starts from OriginalPrice. It also prepares TempId and TempTag for
                // the reward restore done later.
                for (int i = 0; i < _saleOrder.ItemList.Count; i++)
                {
                    SaleItemData saleItemData = _saleOrder.ItemList[i];
                    if (saleItemData.DiscountType == DiscountType.MemberDiscounts)
                    {
                        saleItemData.DiscountRate = 100;
                        saleItemData.DiscountReason = DiscountReason.NoDiscountReason;
                        saleItemData.DiscountType = DiscountType.NoDiscountType;
                        saleItemData.SalePrice = saleItemData.OriginalPrice;
                    }
                    // Lines whose DiscountType has an underlying value of 20 or more are reset the
                    // same way as member lines. The exceptions are no-difference gifts,
                    // second-item-flat and the two threshold kinds, which keep the price they
                    // already carry.
                    if ((((int)(saleItemData).DiscountType) >= 20) && (saleItemData.DiscountType != DiscountType.NoDifferenceGift) && (saleItemData.DiscountType != DiscountType.SecondGoodsFlat) && (saleItemData.DiscountType != DiscountType.FullCapacityDiscount) && (saleItemData.DiscountType != DiscountType.FullCapacityGiveAway_Merge))
                    {
                        saleItemData.DiscountRate = 100;
                        saleItemData.DiscountReason = DiscountReason.NoDiscountReason;
                        saleItemData.DiscountType = DiscountType.NoDiscountType;
                        saleItemData.SalePrice = saleItemData.OriginalPrice;
                    }

                    // A new TempId is stamped on each line before the snapshot is taken.
                    // RestoreRewardItemAttachProperties later finds the same line in CloneOrder by
                    // this id, even after rows have been removed from or inserted into ItemList.
                    saleItemData.TempId = Guid.NewGuid().ToString();

                    // When the row after this one is a promotion reward, that reward is remembered
                    // on this row's TempTag. Example: rows [A, reward of A] give A.TempTag = the
                    // reward row, which is how the old reward's attached properties are found
                    // again.
                    SaleItemData next_saleItemData = i + 1 < _saleOrder.ItemList.Count ? _saleOrder.ItemList[i + 1] : null;
                    if (next_saleItemData != null && ((SaleItemData)next_saleItemData).IsPromotionReward)
                    {
                        saleItemData.TempTag = next_saleItemData;
                    }
                }
                // The snapshot is taken after TempId and TempTag are set and before pending
                // rewards are removed, so the old reward rows can still be reached from
                // CloneOrder.
                _referParameters.CloneOrder = Serial.Copy(_saleOrder) as SaleOrderData;
                // Second pass: a pending reward row is removed so the gift rule can insert it
                // again, and the index steps back after RemoveAt so the row that slid into slot i
                // is not skipped.
                for (int i = 0; i < _saleOrder.ItemList.Count; i++)
                {
                    SaleItemData saleItemData = _saleOrder.ItemList[i];

                    if (saleItemData.IsPromotionReward && saleItemData.ProgressState == SaleItemProgressStatus.Pending)
                    {
                        _saleOrder.ItemList.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        // Every kept row gets an empty candidate list, because the rule handlers
                        // cast Tag to List<ApplyResultData> and append to it without a null check.
                        saleItemData.Tag = new List<ApplyResultData>();
                    }
                }

                // The rule list is reused only when the last refresh built the general kind within
                // 10 seconds. Handlers then append candidates, and the selection step below turns
                // them into prices.
                RefreshRegulars(_saleOrder);
                Calculate_Default(_saleOrder, _referParameters);

                // Chooses one candidate per line and recomputes the order total; lines that got no
                // candidate keep the price they had after the reset.
                SetDiscountInformation_Order(_saleOrder);

            }
            catch (Exception ex)
            {
                // An exception stops the calculation partway, so the order can be left partly
                // recalculated; the message and stack trace go into ErrMessage and nothing is
                // rethrown.
                result.ErrMessage = "促销计算出错:" + ex.Message + "\r\n详细信息:" + ex.StackTrace;
            }
            return result;
        }

        /// <summary>
        /// 计算单个商品
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_saleitemData"></param>
        /// <param name="_saleCurOrder"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        public SQLResult<bool> CalculateSing(SaleOrderData _saleOrder, SaleItemData _saleitemData,SaleOrderData _saleCurOrder, ReferParameter _referParameters)
        {
            // Single-line variant of Calculate: only _saleitemData gets a new TempId and a fresh
            // candidate list. The other lines keep whatever Tag lists they already carry, and the
            // selection step still walks every line with a non-empty Tag.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                _saleitemData.TempId = Guid.NewGuid().ToString();

                _saleitemData.Tag = new List<ApplyResultData>();

                // Here the snapshot comes from _saleCurOrder rather than from the order being
                // priced.
                _referParameters.CloneOrder = Serial.Copy(_saleCurOrder) as SaleOrderData;

                // RefreshRegularsSing rebuilds its narrower list on every call and resets
                // m_refreshTime, so a following Calculate or threshold call cannot reuse it.
                RefreshRegularsSing(_saleOrder, _saleitemData);
                Calculate_DefaultSing(_saleOrder, _saleitemData, _referParameters);

                SetDiscountInformation_OrderSing(_saleOrder, _saleitemData);

            }
            catch (Exception ex)
            {
                result.ErrMessage = "促销计算出错:" + ex.Message + "\r\n详细信息:" + ex.StackTrace;
            }
            return result;
        }

        /// <summary>
        /// 获取生效的促销活动场景
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        public SQLResult<List<RegularData>> GetEffectPromotionList(SaleOrderData _saleOrder, ReferParameter _referParameters)
        {
            // Returns copies of the threshold rules that have at least one qualifying line and a
            // positive FullAmount, with AddPrice and ReduceAmount adjusted by how often FullAmount
            // fits. Lines are only inspected: Judge_Effect_Regular runs with setDiscountType
            // false, so no line gets a DiscountType or PromotionID here. When an exception is
            // caught, Data stays null.
            SQLResult<List<RegularData>> result = new SQLResult<List<RegularData>>();
            try
            {
                // Loads or reuses the threshold rule list (the two FullCapacity kinds) before
                // judging.
                RefreshEffectRegulars();

                result.Data = GetEffectPromotion_Default(_saleOrder, _referParameters);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "获取生效促销出错:" + ex.Message + "\r\n详细信息:" + ex.StackTrace;
            }
            return result;
        }

        /// <summary>
        /// 获取指定促销单获取计算相关信息
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        public SQLResult<bool> CalculateEffectPromotionList(SaleOrderData _saleOrder, ReferParameter _referParameters)
        {
            // Applies the cached threshold rule whose ProId equals _referParameters.ProId,
            // changing the order in place. Lines get DiscountType and PromotionID, SalePrice and
            // SaleAmount may be adjusted, and gift rows may be appended. If no cached rule has
            // that ProId, nothing changes.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                RefreshEffectRegulars();
                CalculateEffectPromotion_Default(_saleOrder, _referParameters);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "获取生效促销出错:" + ex.Message + "\r\n详细信息:" + ex.StackTrace;
            }
            return result;
        }

        #region 刷新，计算促销
        /// <summary>
        /// 刷新促销数据
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <returns></returns>
        private SQLResult<bool> RefreshRegulars(SaleOrderData _saleOrder)
        {
            // Builds the general rule list from every cached rule except the two threshold kinds.
            // A promotion sheet (SheetNo) appears as several RegularData rows, one per item or
            // category, so each row is given the item/spec and category lists of its whole sheet,
            // as enabled or disabled lists according to its ApplyType.
            SQLResult<bool> result = new SQLResult<bool>() { Data = true };
            // m_refreshTime is shared with RefreshEffectRegulars, so within 10 seconds of either
            // refresh, the cached list is kept only if the last refresh built this same kind. The 10
            // here is a literal and does not read m_interval.
            if (!m_isEffectList && (DateTime.Now - m_refreshTime).TotalSeconds <= 10)
            {
                return result;
            }
            // Filtering keeps the same rule objects, so the list assignments below also change the
            // rules held in SystemParmProxy.regularDataList.
            m_regularList = SystemParmProxy.regularDataList.Where(x => x.DiscountType != DiscountType.FullCapacityDiscount && !(x.DiscountType == DiscountType.FullCapacityGiveAway_Merge)).ToList();
            foreach (var _regular in m_regularList)
            {
                if (_regular.ApplyType == ApplyType.DisabledItem)
                {
                    // Example: sheet S has DisabledItem rows for items 5 and 7. Both rows get
                    // DisabledItemId [(5, spec), (7, spec)] and both CategoryId values, so either
                    // row can test the whole sheet in VaildateScopeTypeDisable.
                    _regular.DisabledItemId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => new RegularItemIdData() { ItemId = f.ItemId, SpecId = f.SpecId }).ToList();
                    _regular.DisabledCategoryId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => f.CategoryId).ToList();
                }
                else
                {
                    _regular.EnabledItemId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => new RegularItemIdData() { ItemId = f.ItemId, SpecId = f.SpecId }).ToList();
                    _regular.EnabledCategoryId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => f.CategoryId).ToList();
                }
            }
            // Marks the cache as the general kind and stamps the time that both refresh methods
            // compare against.
            m_isEffectList = false;
            m_refreshTime = DateTime.Now;
            return result;
        }

        /// <summary>
        /// 刷新促销数据
        /// </summary>
        /// <returns></returns>
        private SQLResult<bool> RefreshEffectRegulars()
        {
            // Builds the threshold list: only FullCapacityDiscount and FullCapacityGiveAway_Merge
            // rules, ordered from largest to smallest ReduceAmount. The list is reused only when
            // the previous refresh built this same kind within 10 seconds.
            SQLResult<bool> result = new SQLResult<bool>() { Data = true };
            if (m_isEffectList && (DateTime.Now - m_refreshTime).TotalSeconds <= 10)
            {
                return result;
            }
            m_regularList = SystemParmProxy.regularDataList.Where(f => f.DiscountType == DiscountType.FullCapacityDiscount || f.DiscountType == DiscountType.FullCapacityGiveAway_Merge).OrderByDescending(v => v.ReduceAmount).ToList();
            foreach (var _regular in m_regularList)
            {
                if (_regular.ApplyType == ApplyType.DisabledItem)
                {
                    // The item lists leave out rows whose ItemApplyMode is Gift, so a sheet's gift
                    // items do not count as lines that can meet its threshold. The category lists
                    // still take every row of the sheet.
                    _regular.DisabledItemId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo && f.ItemApplyMode != PromotionItemApplyMode.Gift; }).Select(f => new RegularItemIdData() { ItemId = f.ItemId, SpecId = f.SpecId }).ToList();
                    _regular.DisabledCategoryId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => f.CategoryId).ToList();

                }
                else
                {
                    _regular.EnabledItemId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo && f.ItemApplyMode != PromotionItemApplyMode.Gift; }).Select(f => new RegularItemIdData() { ItemId = f.ItemId, SpecId = f.SpecId }).ToList();
                    _regular.EnabledCategoryId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => f.CategoryId).ToList();
                }
                // For merged gift rules the sheet's Gift rows become GiftItemId, which
                // Apply_Effect_Regular_Gift later turns into new sale lines.
                if (_regular.DiscountType == DiscountType.FullCapacityGiveAway_Merge)
                {
                    _regular.GiftItemId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo && f.ItemApplyMode == PromotionItemApplyMode.Gift; }).Select(f => new RegularItemIdData() { ItemId = f.ItemId, SpecId = f.SpecId }).ToList();
                }
            }
            // Marks the cache as the threshold kind, so a following RefreshRegulars call rebuilds
            // instead of reusing it.
            m_isEffectList = true;
            m_refreshTime = DateTime.Now;
            return result;
        }

        /// <summary>
        /// 刷新单品促销数据
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private SQLResult<bool> RefreshRegularsSing(SaleOrderData _saleOrder, SaleItemData _saleItemData)
        {
            // Data is set to true and no step changes it, so this result reports nothing about the
            // rules found.
            SQLResult<bool> result = new SQLResult<bool>() { Data = true };
            // This list is rebuilt on every call, and m_refreshTime is reset so the next cached
            // refresh rebuilds its own list. It keeps the
            // rules for this item or for all items (ItemId 0), plus every AddPrice rule.
            m_regularList = SystemParmProxy.regularDataList.Where(x => ((x.ItemId == 0 || x.ItemId == _saleItemData.ItemId) && x.DiscountType != DiscountType.AddPrice) || x.DiscountType == DiscountType.AddPrice && x.DiscountType != DiscountType.FullCapacityDiscount && !(x.DiscountType == DiscountType.FullCapacityGiveAway_Merge)).ToList();
            m_refreshTime = DateTime.Parse("1990-01-01");
            // The sheet-wide lists are built only from rules kept by the filter above, so a
            // sheet's rows for other items are absent. For example, EnabledItemId may hold just
            // this item plus rows with ItemId 0.
            foreach (var _regular in m_regularList)
            {
                if (_regular.ApplyType == ApplyType.DisabledItem)
                {
                    _regular.DisabledItemId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => new RegularItemIdData() { ItemId = f.ItemId, SpecId = f.SpecId }).ToList();
                    _regular.DisabledCategoryId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => f.CategoryId).ToList();
                }
                else
                {
                    _regular.EnabledItemId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => new RegularItemIdData() { ItemId = f.ItemId, SpecId = f.SpecId }).ToList();
                    _regular.EnabledCategoryId = m_regularList.FindAll(f => { return f.SheetNo == _regular.SheetNo; }).Select(f => f.CategoryId).ToList();
                }
            }
            return result;
        }

        #region 计算商品价格
        /// <summary>
        /// 计算价格
        /// </summary>
        /// <param name="_saleOrder"></param>
        private void Calculate_Default(SaleOrderData _saleOrder, ReferParameter _referParameters)
        {
            // Runs each cached rule through its per-item handler in list order; AddPrice rules
            // fall into the dispatcher's default branch and add nothing in this loop.
            foreach (var _regular in m_regularList)
            {
                Calculate_Regular(_saleOrder, _regular, _referParameters);
            }
            // AddPrice rules run after all per-item rules, largest ReduceAmount first, so the
            // biggest amount-threshold rule gets the first chance at the lines that are still
            // free.
            IOrderedEnumerable<RegularData> merge_regularlist = m_regularList.FindAll(f => f.DiscountType == DiscountType.AddPrice).OrderByDescending(v => v.ReduceAmount);

            // Lines still marked AddPrice or MemberDiscounts lose that mark before the
            // amount-threshold pass; their price and Tag are left as they are.
            foreach (var saleItemData in _saleOrder.ItemList)
            {
                if (saleItemData.DiscountType == DiscountType.AddPrice || saleItemData.DiscountType == DiscountType.MemberDiscounts)
                {
                    ClearSaleItemRegular(saleItemData);
                }
            }

            // Calculate_Fullreduction_Regular takes only lines whose candidate list is empty. A
            // line that already got a discount, special-price or gift candidate above is therefore
            // not counted toward an amount threshold.
            foreach (var regular in merge_regularlist)
            {
                Calculate_Fullreduction_Regular(_saleOrder, regular, _referParameters);
            }

            // Member prices are added last as extra candidates, so the selection step can still
            // pick the member price when it is the lowest.
            Calculate_Member_Discount(_saleOrder, _referParameters);
        }


        /// <summary>
        /// 计算价格
        /// </summary>
        /// <param name="_saleOrder"></param>
        private void Calculate_DefaultSing(SaleOrderData _saleOrder, SaleItemData _saleItemData,ReferParameter _referParameters)
        {
            // Same order as Calculate_Default, but the per-item handlers see only _saleItemData,
            // while the AddPrice reset and pass below cover every line of the order.
            foreach (var _regular in m_regularList)
            {
                Calculate_RegularSing(_saleOrder, _saleItemData, _regular, _referParameters);

            }

            IOrderedEnumerable<RegularData> merge_regularlist = m_regularList.FindAll(f => f.DiscountType == DiscountType.AddPrice).OrderByDescending(v => v.ReduceAmount);
            foreach (var saleItemData in _saleOrder.ItemList)
            {
                // Lines on AddPrice are fully reset before the pass: rate 100, SalePrice back to
                // the item's RetailPrice, and an emptied candidate list (created when absent), so
                // the AddPrice rules are spread again over the current lines.
                if (saleItemData.DiscountType == DiscountType.AddPrice)
                {
                    saleItemData.DiscountRate = 100;
                    saleItemData.SalePrice = saleItemData.ItemData.PriceData.RetailPrice;
                    ClearSaleItemRegular(saleItemData);
                    if (saleItemData.Tag == null)
                    {
                        saleItemData.Tag = new List<ApplyResultData>();
                    }
                    (saleItemData.Tag as List<ApplyResultData>).Clear();                   
                }                
            }

            foreach (var regular in merge_regularlist)
            {
                Calculate_Fullreduction_Regular(_saleOrder, regular, _referParameters);
            }
           

            // Member pricing here touches only the selected line.
            Calculate_Member_DiscountSing(_saleOrder, _saleItemData,_referParameters);
        }

        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular(SaleOrderData _saleOrder, RegularData _regular, ReferParameter _referParameters)
        {
            // Sends one rule to the handler for its DiscountType; AddPrice, the threshold kinds
            // and any other type do nothing here.
            switch (_regular.DiscountType)
            {
                case DiscountType.MultipleDiscount:
                    Calculate_Regular_Discount(_saleOrder, _regular, _referParameters);
                    break;
                case DiscountType.MultipleSpecialPrice:
                    Calculate_Regular_EvenHalfPrice(_saleOrder, _regular, _referParameters);
                    break;
                case DiscountType.FixedPromotionalPrice:
                    Calculate_Regular_SpecialPrice(_saleOrder, _regular, _referParameters);
                    break;
                case DiscountType.NoDifferenceGift:
                    Calculate_Regular_Toofer(_saleOrder, _regular, _referParameters);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_RegularSing(SaleOrderData _saleOrder, SaleItemData _saleItemdata, RegularData _regular, ReferParameter _referParameters)
        {
            switch (_regular.DiscountType)
            {
                case DiscountType.MultipleDiscount:
                    Calculate_Regular_DiscountSing(_saleOrder, _saleItemdata,_regular, _referParameters);
                    break;
                case DiscountType.MultipleSpecialPrice:
                    Calculate_Regular_EvenHalfPriceSing(_saleOrder, _saleItemdata, _regular, _referParameters);
                    break;
                case DiscountType.FixedPromotionalPrice:
                    Calculate_Regular_SpecialPriceSing(_saleOrder, _saleItemdata, _regular, _referParameters);
                    break;
                case DiscountType.NoDifferenceGift:
                    Calculate_Regular_TooferSing(_saleOrder, _saleItemdata, _regular, _referParameters);
                    break;
                default:
                    break;
            }
        }
       
        /// <summary>
        /// 计算《商品折扣》促销活动
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular_Discount(SaleOrderData _saleOrder, RegularData _regular, ReferParameter _referParameters)
        {
            // Percentage discount: for each open, discountable line in scope, appends
            // OriginalPrice × Discount / 100 as a candidate. Example: OriginalPrice 20 with
            // Discount 85 gives a candidate of 17. Each handler first checks the order's BillDate
            // against the rule's date, time and weekday window.
            if (!ValidateTime(_saleOrder, _regular,_referParameters))
            {
                return;
            }
            foreach (var _saleItem in _saleOrder.ItemList)
            {
                if (_saleItem.ProgressState == SaleItemProgressStatus.Closed)
                {
                    continue;
                }
                // Lines already marked by a threshold promotion are skipped so that promotion's
                // price stands.
                if (_saleItem.DiscountType == DiscountType.FullCapacityGiveAway_Merge || _saleItem.DiscountType == DiscountType.FullCapacityDiscount)
                {
                    continue;
                }

                if (!_saleItem.IsAllowDiscount)
                {
                    continue;
                }
                if (!VaildateItemEnable(_saleOrder, _saleItem, _regular, _referParameters))
                {
                    continue;
                }
                // Only type and reason are cleared; SetDiscountInformation_SaleItem sets them
                // again from whichever candidate wins, and SalePrice is left unchanged until then.
                ClearSaleItemRegular(_saleItem);
                int discount = _regular.Discount;
                var val = new ApplyResultData();
                val.Price = (_saleItem.OriginalPrice * discount) / 100;
                val.ReguarData = _regular;
                (_saleItem.Tag as List<ApplyResultData>).Add(val);
            }
        }

        /// <summary>
        /// 计算《商品折扣》促销活动  单品
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular_DiscountSing(SaleOrderData _saleOrder, SaleItemData _saleItemData, RegularData _regular, ReferParameter _referParameters)
        {
            // Same rule for the one selected line; unlike the whole-order version, no test for
            // threshold marks is made.
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return;
            }
            if (_saleItemData.ProgressState == SaleItemProgressStatus.Closed)
            {
                return;
            }
            if (!_saleItemData.IsAllowDiscount)
            {
                return;
            }
            if (!VaildateItemEnable(_saleOrder, _saleItemData, _regular, _referParameters))
            {
                return;
            }
            ClearSaleItemRegular(_saleItemData);
            int discount = _regular.Discount;
            var val = new ApplyResultData();
            val.Price = (_saleItemData.OriginalPrice * discount) / 100;
            val.ReguarData = _regular;
            (_saleItemData.Tag as List<ApplyResultData>).Add(val);
        }

        /// <summary>
        /// 计算《第二件半价》促销活动
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular_EvenHalfPrice(SaleOrderData _saleOrder, RegularData _regular, ReferParameter _referParameters)
        {
            // Second-item-half-price over lines of the rule's exact item and spec that are open
            // and not on a threshold or second-item-flat mark, largest SaleQuantity first. A line
            // with more than one unit gets a blended unit price: floor(q/2) units at half price,
            // the rest at full. Example: q 3 at 10 gives (2 × 10 + 1 × 5) / 3 = 8.333.
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return;
            }
            List<SaleItemData> _regularItemList = _saleOrder.ItemList
                .Where(X => X.ItemId == _regular.ItemId && X.DiscountType != DiscountType.FullCapacityGiveAway_Merge && X.DiscountType != DiscountType.FullCapacityDiscount && X.ProgressState != SaleItemProgressStatus.Closed && X.DiscountType != DiscountType.SecondGoodsFlat && X.SpecId == _regular.SpecId)
                .OrderBy(_item => _item.ItemId).ThenByDescending(_item => _item.SaleQuantity).ToList();
            // itemId and eachItemCount carry a running unit count across consecutive lines of the
            // same item; the count restarts when ItemData.ItemId changes.
            long itemId = 0;
            decimal eachItemCount = 0;
            //多包装多套餐当成两种不同商品区别处理
            for (int i = 0; i < _regularItemList.Count; i++)
            {
                SaleItemData _item = _regularItemList[i];
                // Lines outside the rule's scope or member restriction are skipped before their
                // mark is cleared; VaildateItemEnable may still reset a gift mark on them.
                if (_item.ProgressState == SaleItemProgressStatus.Closed || _item.DiscountType == DiscountType.SecondGoodsFlat || !VaildateItemEnable(_saleOrder, _item, _regular, _referParameters))
                {
                    continue;
                }
                ClearSaleItemRegular(_item);
                //相关商品数量
                if (_item.ItemData.ItemId != itemId)
                {
                    eachItemCount = 0;
                }
                // Multi-unit lines add their whole quantity to the running count, so they shift
                // which later single-unit line falls on an even count.
                if (_item.SaleQuantity > 1)
                {
                    eachItemCount = eachItemCount + _item.SaleQuantity;
                    int divValue = (int)(_item.SaleQuantity / 2);
                    decimal oldPrice = _item.OriginalPrice;
                    decimal Price = ((((_item.SaleQuantity) - divValue) * oldPrice) + (divValue * (oldPrice / 2))) / _item.SaleQuantity;
                    var val = new ApplyResultData();
                    val.Price = Price;
                    val.ReguarData = _regular;
                    (_item.Tag as List<ApplyResultData>).Add(val);
                }
                else
                {
                    // For single-unit lines, each line that brings the running count to an even
                    // number gets half price.
                    eachItemCount = eachItemCount + 1;
                    int itemCount = _regularItemList.Where(s => (s.ItemId == _item.ItemId) && s.ProgressState != SaleItemProgressStatus.Closed).Count();
                    if (eachItemCount % 2.0M == 0)
                    {
                        var val = new ApplyResultData();
                        val.Price = _item.OriginalPrice / 2;
                        val.ReguarData = _regular;
                        (_item.Tag as List<ApplyResultData>).Add(val);
                    }
                    else
                    {
                        // On an odd count, when the item has several lines, a line at an even
                        // position gets a full-price candidate, except a last line at an odd
                        // count. Example: three single lines at 10 give 10, 5 and no candidate, in
                        // that order.
                        if (itemCount > 1)
                        {
                            if (i == _regularItemList.Count - 1 && (i + 1) % 2 != 0)
                            {
                                continue;
                            }
                            if (i % 2 == 0)
                            {
                                var val = new ApplyResultData();
                                val.Price = _item.OriginalPrice;
                                val.ReguarData = _regular;
                                (_item.Tag as List<ApplyResultData>).Add(val);
                            }
                        }
                    }
                }
                // Remembered after each handled line so the next line of the same item keeps
                // adding to the count; the continue statements above skip this update.
                itemId = _item.ItemData.ItemId;
            }
        }

        /// <summary>
        /// 计算《第二件半价》促销活动  单品
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular_EvenHalfPriceSing(SaleOrderData _saleOrder, SaleItemData _saleItemData, RegularData _regular, ReferParameter _referParameters)
        {
            // Single-line variant: the list holds lines with the selected line's item and spec,
            // and only the last line in the list writes a candidate to _saleItemData. A multi-unit
            // selection gets the blended price computed from its own quantity.
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return;
            }
            List<SaleItemData> _regularItemList = _saleOrder.ItemList
                .Where(X => X.ItemId == _regular.ItemId && X.DiscountType != DiscountType.FullCapacityGiveAway_Merge && X.DiscountType != DiscountType.FullCapacityDiscount && X.ProgressState != SaleItemProgressStatus.Closed && X.DiscountType != DiscountType.SecondGoodsFlat && X.ItemId == _saleItemData.ItemId && X.SpecId == _saleItemData.SpecId)
                .OrderBy(_item => _item.ItemId).ThenByDescending(_item => _item.SaleQuantity).ToList();
            decimal eachItemCount = 0;
            //多包装多套餐当成两种不同商品区别处理
            for (int i = 0; i < _regularItemList.Count; i++)
            {
                SaleItemData _item = _regularItemList[i];
                //相关商品数量
                if (_item.ItemId == _saleItemData.ItemId)
                {
                    // A line that fails these checks ends the whole loop instead of being skipped,
                    // so no later line can produce a candidate.
                    if (_item.ProgressState == SaleItemProgressStatus.Closed || _item.DiscountType == DiscountType.SecondGoodsFlat || !VaildateItemEnable(_saleOrder, _item, _regular, _referParameters))
                    {
                        break;
                    }
                    if (_item.SaleQuantity > 1)
                    {
                        eachItemCount = eachItemCount + _item.SaleQuantity;
                        if (i == _regularItemList.Count - 1)
                        {
                            int divValue = (int)(_saleItemData.SaleQuantity / 2);
                            decimal oldPrice = _saleItemData.OriginalPrice;
                            decimal Price = ((((_saleItemData.SaleQuantity) - divValue) * oldPrice) + (divValue * (oldPrice / 2))) / _saleItemData.SaleQuantity;
                            var val = new ApplyResultData();
                            val.Price = Price;
                            val.ReguarData = _regular;
                            (_saleItemData.Tag as List<ApplyResultData>).Add(val);
                        }
                    }
                    else
                    {
                        eachItemCount = eachItemCount + 1;
                        int itemCount = _regularItemList.Where(s => (s.ItemId == _saleItemData.ItemId)).Count();
                        // Example: two single lines at 10: at the last line the running count is
                        // 2, so _saleItemData gets a candidate of 5.
                        if (i == _regularItemList.Count - 1)
                        {
                            if (eachItemCount % 2.0M == 0)
                            {
                                var val = new ApplyResultData();
                                val.Price = _saleItemData.OriginalPrice / 2;
                                val.ReguarData = _regular;
                                (_saleItemData.Tag as List<ApplyResultData>).Add(val);
                            }
                            else
                            {
                                // With an odd running count, an even number of matching lines
                                // gives the selected line a full-price candidate.
                                if (itemCount % 2 == 0)
                                {
                                    var val = new ApplyResultData();
                                    val.Price = _saleItemData.OriginalPrice;
                                    val.ReguarData = _regular;
                                    (_saleItemData.Tag as List<ApplyResultData>).Add(val);
                                }
                            }
                        }
                        else
                        {
                            // Earlier lines, when the item has an even number of lines, get a
                            // full-price candidate, and their SalePrice is put back to
                            // OriginalPrice directly.
                            if (itemCount % 2 == 0)
                            {
                                var val = new ApplyResultData();
                                val.Price = _saleItemData.OriginalPrice;
                                val.ReguarData = _regular;
                                (_item.Tag as List<ApplyResultData>).Add(val);
                                _item.SalePrice = _item.OriginalPrice;
                            }                           
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 计算《特价》促销活动
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular_SpecialPrice(SaleOrderData _saleOrder, RegularData _regular, ReferParameter _referParameters)
        {
            // Fixed promotional price: appends the rule's SpecialPrice as the candidate for each
            // open line in scope. Scope is tested before the threshold mark here, so
            // VaildateItemEnable's side effect on gift lines can reach threshold-marked lines too.
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return;
            }
            foreach (var _saleItem in _saleOrder.ItemList)
            {
                if (_saleItem.ProgressState == SaleItemProgressStatus.Closed)
                { continue; }
                if (!VaildateItemEnable(_saleOrder, _saleItem, _regular, _referParameters))
                {
                    continue;
                }
                if (_saleItem.DiscountType == DiscountType.FullCapacityGiveAway_Merge || _saleItem.DiscountType == DiscountType.FullCapacityDiscount)
                {
                    continue;
                }
                // Clearing type and reason lets the winning candidate set them again during
                // selection.
                ClearSaleItemRegular(_saleItem);
                var val = new ApplyResultData();
                val.Price = _regular.SpecialPrice;
                val.ReguarData = _regular;
                (_saleItem.Tag as List<ApplyResultData>).Add(val);
            }
        }

        /// <summary>
        /// 计算《特价》促销活动  单品
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular_SpecialPriceSing(SaleOrderData _saleOrder, SaleItemData _saleItemData, RegularData _regular, ReferParameter _referParameters)
        {
            // Same rule for the selected line only, with no test for threshold marks.
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return;
            }
            if (_saleItemData.ProgressState == SaleItemProgressStatus.Closed)
            { return; }
            if (!VaildateItemEnable(_saleOrder, _saleItemData, _regular, _referParameters))
            {
                return;
            }
                
            ClearSaleItemRegular(_saleItemData);
            var val = new ApplyResultData();
            val.Price = _regular.SpecialPrice;
            val.ReguarData = _regular;
            (_saleItemData.Tag as List<ApplyResultData>).Add(val);
        }

        /// <summary>
        /// 计算《买赠》促销活动
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular_Toofer(SaleOrderData _saleOrder, RegularData _regular, ReferParameter _referParameters)
        {
            // Buy-one-get-one: for each eligible line with a nonzero SalePrice, InsertRewardItem
            // adds a free copy with the same quantity right after it.
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return;
            }
            // The loop walks a separate list sorted by ItemId while rewards are inserted into
            // _saleOrder.ItemList, so new reward rows never enter this loop.
            List<SaleItemData> newSaleOrderItemList = _saleOrder.ItemList.OrderBy(_item => _item.ItemId).ToList();
            for (int i = 0; i < newSaleOrderItemList.Count; i++)
            {
                SaleItemData _saleItem = newSaleOrderItemList[i];
                if (_saleItem.ProgressState == SaleItemProgressStatus.Closed || _saleItem.DiscountType == DiscountType.SecondGoodsFlat || _saleItem.DiscountType == DiscountType.FullCapacityGiveAway_Merge || _saleItem.DiscountType == DiscountType.FullCapacityDiscount)
                { continue; }
                // A zero SalePrice excludes the line, so reward rows, which are created at price
                // 0, do not earn a reward of their own.
                if (!VaildateItemEnable(_saleOrder, _saleItem, _regular, _referParameters) || _saleItem.SalePrice == 0)
                {
                    continue;
                }
                if (_saleItem.SalePrice == 0)
                {
                    continue;
                }
                // IsAbleReward starts as true. For retail orders whose line is not a manual
                // total-price discount, it comes from VaildateQuatity. InsertRewardItem reads it
                // only for the last row of that item when Action is "add".
                _referParameters.IsAbleReward = true;
                if (_saleOrder.SaleType == OrderType.Retail && _saleItem.DiscountReason != DiscountReason.ManualDiscountOfTheTotalPrice)
                {
                    _referParameters.IsAbleReward = VaildateQuatity(_saleItem);
                }
                //加商品，赠送商品
                var val = new ApplyResultData();
                // The reward candidate carries price 0 and the paid line's quantity; the paid line
                // gets its own candidate, at its current SalePrice, inside InsertRewardItem.
                val.Price = 0;
                val.SaleQuantity = _saleItem.SaleQuantity;
                val.ReguarData = _regular;
                InsertRewardItem(_saleOrder, _saleItem, val, _referParameters);
            }
        }

        /// <summary>
        /// 计算《买赠》促销活动  单品
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Regular_TooferSing(SaleOrderData _saleOrder, SaleItemData _saleItemData, RegularData _regular, ReferParameter _referParameters)
        {
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return;
            }
            // Any discontinued line anywhere in the order stops the gift rule for this call.
            if (_saleOrder.ItemList.OrderBy(_item => _item.ItemId).ToList().Any(i => i.ProgressState == SaleItemProgressStatus.Discontinued))
            {
                return;
            }
            if (_saleItemData.ProgressState == SaleItemProgressStatus.Closed || _saleItemData.DiscountType == DiscountType.SecondGoodsFlat)
            {
                return;
            }
            if (!VaildateItemEnable(_saleOrder, _saleItemData, _regular, _referParameters) || _saleItemData.SalePrice == 0)
            {
                return;
            }
            if (_saleItemData.SalePrice == 0)
            {
                return;
            }
            // Same reward rules as the whole-order version, applied to the selected line only.
            _referParameters.IsAbleReward = true;
            if (_saleOrder.SaleType == OrderType.Retail && _saleItemData.DiscountReason != DiscountReason.ManualDiscountOfTheTotalPrice)
            {
                _referParameters.IsAbleReward = VaildateQuatity(_saleItemData);
            }
            //加商品，赠送商品
            var val = new ApplyResultData();
            val.Price = 0;
            val.SaleQuantity = _saleItemData.SaleQuantity;
            val.ReguarData = _regular;
            InsertRewardItem(_saleOrder, _saleItemData, val, _referParameters);
        }

        /// <summary>
        /// 计算《会员折扣》
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private void Calculate_Member_Discount(SaleOrderData _saleOrder, ReferParameter _referParameters)
        {
            // Appends a member candidate, with Source "Member", for each open line not on a
            // threshold mark. Nothing happens when the order has no member.
            if (_saleOrder.MemberInfo == null)
            { return; }

            foreach (var _saleItem in _saleOrder.ItemList)
            {
                if (_saleItem.ProgressState == SaleItemProgressStatus.Closed)
                {
                    continue;
                }
                if (_saleItem.DiscountType == DiscountType.FullCapacityGiveAway_Merge || _saleItem.DiscountType == DiscountType.FullCapacityDiscount)
                {
                    continue;
                }
                // With the unit-price way, members get candidates even on lines that do not allow
                // discounts; other ways skip those lines.
                if (!_saleItem.IsAllowDiscount && _saleOrder.MemberInfo.MemberTypeData.DiscountWay != MemberType.DiscountWay.Unitprice)
                {
                    continue;
                }

                var val = new ApplyResultData();
                val.Source = "Member";
                // Additional-fee lines, found by type or by the category name, get no member
                // candidate.
                if (_saleItem.DiscountType == DiscountType.AdditionalFee || _saleItem.ItemCategoryName == "附加费") { continue; }
                // Unit price: VipPrice when the line is not flagged IsCurrentPrice "Y" and
                // VipPrice is nonzero, otherwise OriginalPrice.
                if (_saleOrder.MemberInfo.MemberTypeData.DiscountWay == MemberType.DiscountWay.Unitprice)
                {
                    if (_saleItem.IsCurrentPrice != "Y" && _saleItem.VipPrice != 0)
                    {
                        val.Price = _saleItem.VipPrice;
                    }
                    else
                    {
                        val.Price = _saleItem.OriginalPrice;
                    }
                }
                else
                {
                    // Rate way: OriginalPrice × DiscountRate / 100, for example 50 at rate 90
                    // gives 45.
                    short discountRate = _saleOrder.MemberInfo.MemberTypeData.DiscountRate;
                    val.Price = (_saleItem.OriginalPrice * discountRate) / 100;
                }

                (_saleItem.Tag as List<ApplyResultData>).Add(val);
            }
        }

        /// <summary>
        /// 计算《会员折扣》
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private void Calculate_Member_DiscountSing(SaleOrderData _saleOrder, SaleItemData _saleItemData , ReferParameter _referParameters)
        {
            // Member candidate for the selected line only.
            if (_saleOrder.MemberInfo == null)
            { return; }

            if (_saleItemData.ProgressState == SaleItemProgressStatus.Closed)
            {
                return;
            }
            if (_saleItemData.DiscountType == DiscountType.FullCapacityGiveAway_Merge || _saleItemData.DiscountType == DiscountType.FullCapacityDiscount)
            {
                return;
            }
            if (!_saleItemData.IsAllowDiscount && _saleOrder.MemberInfo.MemberTypeData.DiscountWay != MemberType.DiscountWay.Unitprice)
            {
                return;
            }
            // Unlike the whole-order version, this clears the line's type and reason first and
            // does not skip additional-fee lines.
            ClearSaleItemRegular(_saleItemData);
            var val = new ApplyResultData();
            val.Source = "Member";
            if (_saleOrder.MemberInfo.MemberTypeData.DiscountWay == MemberType.DiscountWay.Unitprice)
            {
                if (_saleItemData.IsCurrentPrice != "Y" && _saleItemData.VipPrice != 0)
                {
                    val.Price = _saleItemData.VipPrice;
                }
                else
                {
                    val.Price = _saleItemData.OriginalPrice;
                }
            }
            else
            {
                short discountRate = _saleOrder.MemberInfo.MemberTypeData.DiscountRate;
                val.Price = (_saleItemData.OriginalPrice * discountRate) / 100;
            }
            (_saleItemData.Tag as List<ApplyResultData>).Add(val);
        }

        /// <summary>
        /// 计算(混合)《满减》促销活动
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        private void Calculate_Fullreduction_Regular(SaleOrderData _saleOrder, RegularData _regular, ReferParameter _referParameters)
        {
            // Amount-threshold pass for one AddPrice rule. It gathers open, in-scope lines that
            // are not premium, not threshold-marked, not priced at zero and still without a
            // candidate, then spreads a reduction or a discount over them according to
            // FullReductionType.
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return;
            }
            var fullReductionRegularItemList = new List<SaleItemData>();
            foreach (var _saleItem in _saleOrder.ItemList)
            {
                if (_saleItem.ProgressState == SaleItemProgressStatus.Closed)
                {
                    continue;
                }
                if (_saleItem.DiscountType == DiscountType.FullCapacityGiveAway_Merge || _saleItem.DiscountType == DiscountType.FullCapacityDiscount)
                {
                    continue;
                }
                // Premium lines and lines whose OriginalPrice plus OriginalSpecPrice is zero are
                // left out, which also keeps zero-value lines out of the amount sum.
                if (_saleItem.Memo == "Premium" || (_saleItem.OriginalSpecPrice + _saleItem.OriginalPrice) == 0)
                {
                    continue;
                }
                // A null Tag counts as an empty candidate list here.
                if (VaildateItemEnable(_saleOrder, _saleItem, _regular, _referParameters) && (_saleItem.Tag == null || (_saleItem.Tag as List<ApplyResultData>).Count == 0))
                {
                    fullReductionRegularItemList.Add(_saleItem);
                }
            }
            // No qualifying line means no candidate is added for this rule.
            if (fullReductionRegularItemList.Count == 0)
            {
                return;
            }

            switch (_regular.FullReductionType)
            {
                case FullReductionType.Reduce:
                    Fullreduction_Reduce(fullReductionRegularItemList, _regular);
                    break;
                case FullReductionType.Discount:
                    Fullreduction_Discount(fullReductionRegularItemList, _regular);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 满额减价格
        /// </summary>
        /// <param name="_regularItemList">满足促销的商品</param>
        /// <param name="_regular"></param>
        private void Fullreduction_Reduce(List<SaleItemData> _regularItemList, RegularData _regular)
        {
            //满足促销的商品金额
            decimal sumAmount = _regularItemList.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount);

            // The reduction applies only once the qualifying lines' OriginalRealAmount plus
            // OriginalSpecAmount reaches FullAmount.
            decimal fullAmount = _regular.FullAmount;
            decimal reduceAmount = _regular.ReduceAmount;

            if (sumAmount < fullAmount) { return; }
            // With IsMultiple 1 the reduction repeats for each whole FullAmount reached. Example:
            // sum 250, FullAmount 100, ReduceAmount 20 gives 2 × 20 = 40 off.
            if (_regular.IsMultiple == 1)
            {
                int multipleCount = (int)(sumAmount / fullAmount);
                reduceAmount = _regular.ReduceAmount * multipleCount;
            }

            decimal preAmount = 0;
            // Lines are taken from the smallest amount up. Each line but the last gets a truncated
            // whole-percent share of the reduction taken off its unit price. The last line takes
            // whatever the others left, so the total removed equals reduceAmount.
            var newItemList = _regularItemList.OrderBy(f => f.OriginalAmount + f.OriginalSpecAmount).ToList();
            for (int i = 0; i < newItemList.Count; i++)
            {
                var item = newItemList[i];
                // Zero-quantity lines are skipped, which also keeps the divisions by SaleQuantity
                // below from dividing by zero.
                if (item.SaleQuantity == 0)
                {
                    continue;
                }
                // Example: amounts 30 and 70, reduction 10, one unit each: the first line's share
                // is 30%, so 3 comes off its price and preAmount becomes 3; the last line then
                // gets 10 − 3 = 7 off.
                int itemPercentBase100 = (int)(((item.OriginalRealAmount + item.SpecAmount) / sumAmount) * 100);
                _regular.Discount = 100;
                var val = new ApplyResultData();
                val.ReguarData = _regular;
                if (i < newItemList.Count - 1)
                {
                    val.Price = item.OriginalSpecPrice + item.OriginalPrice - ((reduceAmount * itemPercentBase100) / item.SaleQuantity) / 100;
                }
                else
                {
                    // The last line's price absorbs the rounding left by the truncated percentages
                    // of the earlier lines.
                    val.Price = item.OriginalSpecPrice + item.OriginalPrice - ((reduceAmount - preAmount) / item.SaleQuantity);
                }
                if (item.Tag == null)
                {
                    item.Tag = new List<ApplyResultData>();
                }
                (item.Tag as List<ApplyResultData>).Add(val);
                preAmount += (item.OriginalPrice + item.OriginalSpecPrice - val.Price) * item.SaleQuantity;
            }
        }

        /// <summary>
        /// 满额减折扣
        /// </summary>
        /// <param name="_regularItemList">满足促销的商品</param>
        /// <param name="_regular"></param>
        private void Fullreduction_Discount(List<SaleItemData> _regularItemList, RegularData _regular)
        {
            //满足促销的商品金额
            decimal sumAmount = _regularItemList.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount);
            decimal fullAmount = _regular.FullAmount;
            if (sumAmount < fullAmount) { return; }

            // ReduceAmount is read as percentage points off. Example: ReduceAmount 15 gives 85, so
            // a line at 40 with no spec price gets a candidate of 34. Every qualifying line gets
            // it, and there is no multiple.
            decimal discount = 100M - _regular.ReduceAmount;
            foreach (var item in _regularItemList)
            {
                var val = new ApplyResultData();
                val.Price = (item.OriginalPrice + item.OriginalSpecPrice) * discount / 100M;
                val.ReguarData = _regular;
                (item.Tag as List<ApplyResultData>).Add(val);
            }
        }


        private void InsertRewardItem(SaleOrderData _saleOrder, SaleItemData _saleItem, ApplyResultData _applyResult, ReferParameter _referParameters)
        {
            // The reward row is a copy of the paid line with SaleItemId 0, price 0, the
            // candidate's quantity, a manual total-price reason and the NoDifferenceGift type. Its
            // Tag gets the zero-price candidate.
            SaleItemData rewardSaleItemData = Serial.Copy(_saleItem) as SaleItemData;
            rewardSaleItemData.SaleItemId = 0;
            rewardSaleItemData.SalePrice = 0;
            rewardSaleItemData.SaleQuantity = _applyResult.SaleQuantity;
            rewardSaleItemData.DiscountReason = DiscountReason.ManualDiscountOfTheTotalPrice;
            rewardSaleItemData.DiscountType = DiscountType.NoDifferenceGift;

            (rewardSaleItemData.Tag as List<ApplyResultData>).Add(_applyResult);
            // The reward is skipped only when IsAbleReward is false, the paid line is the last row
            // holding this item and Action equals "add"; in every other case it is added.
            int lastItemIndex = _saleOrder.ItemList.FindLastIndex(f => f.ItemId == _saleItem.ItemId);
            for (int i = 0; i < _saleOrder.ItemList.Count; i++)
            {
                // The paid line is found by reference. It receives a candidate at its current
                // SalePrice carrying the gift rule, so selection picks that gift candidate and
                // marks the line NoDifferenceGift without changing its price.
                var temp = _saleOrder.ItemList[i];
                if (temp == _saleItem)
                {
                    var val = new ApplyResultData();
                    val.Price = temp.SalePrice;
                    val.SaleQuantity = temp.SaleQuantity;
                    val.ReguarData = _applyResult.ReguarData;
                    val.Source = _applyResult.Source;
                    (temp.Tag as List<ApplyResultData>).Add(val);
                    // Only lines whose ProgressState compares at or below Pending get a reward
                    // row.
                    if (temp.ProgressState <= SaleItemProgressStatus.Pending)
                    {
                        if (_referParameters.IsAbleReward || i != lastItemIndex || !_referParameters.Action.Equals("add"))
                        {
                            // The reward goes directly after the paid line, appended when the paid
                            // line is last.
                            if (i == _saleOrder.ItemList.Count - 1)
                            {
                                _saleOrder.ItemList.Add(rewardSaleItemData);
                            }
                            else
                            {
                                _saleOrder.ItemList.Insert(i + 1, rewardSaleItemData);
                            }
                            // The paid line records the free quantity in PromotionRewardQuantity.
                            temp.PromotionRewardQuantity = _applyResult.SaleQuantity;

                            // Sets the reward row's type, promotion id and name from the gift
                            // rule; its price stays 0 because the candidate is 0.
                            SetDiscountInformation_SaleItem(_saleOrder, rewardSaleItemData, _applyResult);

                            RestoreRewardItemAttachProperties(_referParameters.CloneOrder, _saleItem, rewardSaleItemData);
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 赠品数据还原
        /// </summary>
        /// <param name="_cloneOrder">解决前克隆对象</param>
        /// <param name="_saleItem"></param>
        /// <param name="_rewardItem"></param>
        private void RestoreRewardItemAttachProperties(SaleOrderData _cloneOrder, SaleItemData _saleItem, SaleItemData _rewardItem)
        {
            // Looks up the paid line in the snapshot by TempId. When that snapshot row had a
            // reward right after it, copies the reward's attach property list and JSON onto the
            // new reward row, so the old reward row's attached properties carry over after
            // recalculation.
            foreach (var item in _cloneOrder.ItemList)
            {
                if (item.TempId == _saleItem.TempId)
                {
                    SaleItemData rewardOriginalItem = item.TempTag as SaleItemData;
                    if (rewardOriginalItem != null)
                    {
                        _rewardItem.AttachPropertyItemList = rewardOriginalItem.AttachPropertyItemList;
                        _rewardItem.AttachPropertyJson = rewardOriginalItem.AttachPropertyJson;
                    }
                }
            }
        }

        /// <summary>
        /// 设置订单上折扣信息
        /// </summary>
        /// <param name="_saleOrder"></param>
        private void SetDiscountInformation_Order(SaleOrderData _saleOrder)
        {
            // Picks one candidate per line: the lowest price by default; any NoDifferenceGift
            // candidate overrides it, and any MultipleSpecialPrice candidate overrides both. In
            // each case the cheapest candidate of that kind is taken. Example: candidates 17
            // (discount) and 15 (member) give 15.
            foreach (SaleItemData saleItem in _saleOrder.ItemList)
            {
                //避免对象为空赠对象为空，刷会员引起错误
                List<ApplyResultData> arrList = saleItem.Tag as List<ApplyResultData>;
                if (arrList != null && arrList.Count > 0)
                {
                    // The sort is stable on a new list, so among equal prices the first candidate
                    // added wins.
                    arrList = arrList.OrderBy(f => f.Price).ToList();
                    var applyResult = arrList[0];
                    if (arrList.Exists(f => f.ReguarData != null && f.ReguarData.DiscountType == DiscountType.NoDifferenceGift))
                    {
                        applyResult = arrList.Where(f => f.ReguarData != null && f.ReguarData.DiscountType == DiscountType.NoDifferenceGift).ToList()[0];
                    }
                    if (arrList.Exists(f => f.ReguarData != null && f.ReguarData.DiscountType == DiscountType.MultipleSpecialPrice))
                    {
                        applyResult = arrList.Where(f => f.ReguarData != null && f.ReguarData.DiscountType == DiscountType.MultipleSpecialPrice).ToList()[0];
                    }
                    SetDiscountInformation_SaleItem(_saleOrder, saleItem, applyResult);
                }
            }
            // Order total is recomputed from the updated lines by SaleOrderTool.
            _saleOrder.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(_saleOrder);
        }

        /// <summary>
        /// 设置订单上折扣信息  单品
        /// </summary>
        /// <param name="_saleOrder"></param>
        private void SetDiscountInformation_OrderSing(SaleOrderData _saleOrder, SaleItemData _saleItemData)
        {
            // Same selection as SetDiscountInformation_Order, run over every line of the order.
            foreach (SaleItemData saleItem in _saleOrder.ItemList)
            {
                //避免对象为空赠对象为空，刷会员引起错误
                List<ApplyResultData> arrList = saleItem.Tag as List<ApplyResultData>;
                if (arrList != null && arrList.Count > 0)
                {
                    arrList = arrList.OrderBy(f => f.Price).ToList();
                    var applyResult = arrList[0];
                    if (arrList.Exists(f => f.ReguarData != null && f.ReguarData.DiscountType == DiscountType.NoDifferenceGift))
                    {
                        applyResult = arrList.Where(f => f.ReguarData != null && f.ReguarData.DiscountType == DiscountType.NoDifferenceGift).ToList()[0];
                    }
                    if (arrList.Exists(f => f.ReguarData != null && f.ReguarData.DiscountType == DiscountType.MultipleSpecialPrice))
                    {
                        applyResult = arrList.Where(f => f.ReguarData != null && f.ReguarData.DiscountType == DiscountType.MultipleSpecialPrice).ToList()[0];
                    }
                    SetDiscountInformation_SaleItem(_saleOrder, saleItem, applyResult);
                }
            }
            _saleOrder.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(_saleOrder);
        }

        /// <summary>
        /// 设置SaleItem上促销折扣信息
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_saleItem"></param>
        /// <param name="_applyResult"></param>
        private void SetDiscountInformation_SaleItem(SaleOrderData _saleOrder, SaleItemData _saleItem, ApplyResultData _applyResult)
        {
            // PromotionID and name are cleared first, so a refused candidate leaves the line with
            // no promotion while its type, reason and price stay as they were.
            _saleItem.PromotionID = 0;
            _saleItem.PromotionName = "";
            // A rule candidate other than AddPrice is refused when above the current SalePrice.
            // Any candidate is refused when above SalePrice plus SpecPrice. Together with the
            // steps below, this means SalePrice is never raised here. Example: SalePrice 20
            // accepts 17 and refuses 22.
            if (_applyResult.ReguarData != null && _applyResult.ReguarData.DiscountType != DiscountType.AddPrice && _applyResult.Price > _saleItem.SalePrice)
            {
                return;
            }
            if (_applyResult.Price > _saleItem.SalePrice + _saleItem.SpecPrice)
            {
                return;
            }
            // Member candidates set member type and reason but leave PromotionID at 0.
            if (_applyResult.Source == "Member")
            {
                _saleItem.DiscountType = DiscountType.MemberDiscounts;
                _saleItem.DiscountReason = DiscountReason.MemberDiscounts;
            }
            else
            {
                // Other candidates take the rule's DiscountType.
                _saleItem.DiscountType = _applyResult.ReguarData.DiscountType;
                switch (_applyResult.ReguarData.DiscountType)
                {
                    case DiscountType.MemberDiscounts:
                        _saleItem.DiscountReason = DiscountReason.MemberDiscounts;
                        break;
                    case DiscountType.AddPrice:
                        // The rate is the candidate as a percentage of the current sale price plus
                        // spec price. For example, 45 against 50 gives 90.
                        _saleItem.DiscountRate = ((_applyResult.Price / (_saleItem.SalePrice + _saleItem.SpecPrice)) * 100);
                        // SalePrice leaves out the spec part: a candidate of 45 with SpecPrice 5
                        // leaves SalePrice 40. The return skips the general lowering below.
                        _saleItem.SalePrice = _applyResult.Price - _saleItem.SpecPrice;
                        _saleItem.PromotionID = _applyResult.ReguarData.ProId;
                        _saleItem.PromotionName = _applyResult.ReguarData.Name;
                        return;
                    default:
                        _saleItem.PromotionID = _applyResult.ReguarData.ProId;
                        _saleItem.PromotionName = _applyResult.ReguarData.Name;
                        break;
                }
            }
            // Lowers SalePrice only; an equal candidate leaves the price as it is, though type and
            // promotion fields are already set.
            if (_applyResult.Price < _saleItem.SalePrice)
            {
                _saleItem.SalePrice = _applyResult.Price;
            }
        }
        #endregion

        /// <summary>
        /// 取消会员价格
        /// </summary>
        /// <param name="_saleOrderData"></param>
        public void BrushMember(SaleOrderData _saleOrderData)
        {

            // Undoes threshold promotions that do not fit the order's member state. With a member
            // (MemberId above 0) it undoes lines promoted by a rule with MemberTypeId -2, which
            // VaildateItemEnable passes only when there is no member; without a member it undoes
            // lines whose rule has MemberTypeId 0 or above.
            if (_saleOrderData.MemberInfo != null && _saleOrderData.MemberInfo.MemberId > 0)
            {

                // Walks backward so removing a row does not shift the rows still to be visited.
                for (int i = _saleOrderData.ItemList.Count - 1; i >= 0; i--)
                {
                    if (_saleOrderData.ItemList[i].DiscountType == DiscountType.FullCapacityGiveAway_Merge || _saleOrderData.ItemList[i].DiscountType == DiscountType.FullCapacityDiscount)
                    {
                        RegularData regularData = SystemParmProxy.regularDataList.Find(x => { return x.ProId == _saleOrderData.ItemList[i].PromotionID && x.MemberTypeId == -2; });
                        if (regularData != null)
                        {
                            // Ordinary lines go back to OriginalPrice, rate 100 and no promotion;
                            // rows with ItemId -1 or reason OfferBonus, the reason
                            // Apply_Effect_Regular_Gift sets on gift rows, are removed instead.
                            if (_saleOrderData.ItemList[i].ItemId != -1 && _saleOrderData.ItemList[i].DiscountReason != DiscountReason.OfferBonus)
                            {
                                _saleOrderData.ItemList[i].SalePrice = _saleOrderData.ItemList[i].OriginalPrice;
                                _saleOrderData.ItemList[i].ischeck = "0";
                                _saleOrderData.ItemList[i].PromotionID = 0;
                                _saleOrderData.ItemList[i].SaleAmount = 0;
                                _saleOrderData.ItemList[i].PromotionName = "";
                                _saleOrderData.ItemList[i].DiscountReason = DiscountReason.NoDiscountReason;
                                _saleOrderData.ItemList[i].DiscountType = DiscountType.NoDiscountType;
                                _saleOrderData.ItemList[i].DiscountRate = 100;
                            }
                            else
                            {
                                _saleOrderData.ItemList.Remove(_saleOrderData.ItemList[i]);
                            }

                        }
                    }
                }
            }
            else
            {

                for (int i = _saleOrderData.ItemList.Count - 1; i >= 0; i--)
                {
                    if (_saleOrderData.ItemList[i].DiscountType == DiscountType.FullCapacityGiveAway_Merge || _saleOrderData.ItemList[i].DiscountType == DiscountType.FullCapacityDiscount)
                    {
                        // Without a member, lines promoted by a rule with MemberTypeId 0 or above
                        // are handled the same way.
                        RegularData regularData = SystemParmProxy.regularDataList.Find(x => { return x.ProId == _saleOrderData.ItemList[i].PromotionID && x.MemberTypeId >= 0; });
                        if (regularData != null)
                        {
                            if (_saleOrderData.ItemList[i].ItemId != -1 && _saleOrderData.ItemList[i].DiscountReason != DiscountReason.OfferBonus)
                            {
                                _saleOrderData.ItemList[i].SalePrice = _saleOrderData.ItemList[i].OriginalPrice;
                                _saleOrderData.ItemList[i].ischeck = "0";
                                _saleOrderData.ItemList[i].PromotionID = 0;
                                _saleOrderData.ItemList[i].SaleAmount = 0;
                                _saleOrderData.ItemList[i].PromotionName = "";
                                _saleOrderData.ItemList[i].DiscountReason = DiscountReason.NoDiscountReason;
                                _saleOrderData.ItemList[i].DiscountType = DiscountType.NoDiscountType;
                                _saleOrderData.ItemList[i].DiscountRate = 100;
                            }
                            else
                            {
                                _saleOrderData.ItemList.Remove(_saleOrderData.ItemList[i]);
                            }

                        }
                    }
                }
            }
        }
        #endregion

        #region 服务器端-获取生效促销使用
        /// <summary>
        /// 获取生效促销
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private List<RegularData> GetEffectPromotion_Default(SaleOrderData _saleOrder, ReferParameter _referParameters)
        {
            // Judges one rule per promotion sheet and returns the copies that apply to the order.
            List<RegularData> promotionList = new List<RegularData>();
            SQLResult<RegularData> sqlResult = null;
            List<RegularData> merge_regularlist = new List<RegularData>();
            foreach (var item in m_regularList)
            {
                // Keeps the first row met for each SheetNo; with the ordering from
                // RefreshEffectRegulars, that is the sheet's row with the largest ReduceAmount.
                if (merge_regularlist.Find(f => f.SheetNo == item.SheetNo) == null)
                {
                    merge_regularlist.Add(item);
                }
            }
            // Restamps m_refreshTime, which extends the 10-second reuse window of the threshold
            // list.
            m_refreshTime = DateTime.Now;
            foreach (var regular in merge_regularlist)
            {
                sqlResult = Judge_Effect_Regular(_saleOrder, regular, _referParameters);
                if (sqlResult.Data != null)
                {
                    promotionList.Add(sqlResult.Data);
                }
            }
            return promotionList;
        }

        /// <summary>
        /// 获取生效促销
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private List<RegularData> CalculateEffectPromotion_Default(SaleOrderData _saleOrder, ReferParameter _referParameters)
        {
            List<RegularData> promotionList = new List<RegularData>();
            // Takes the first cached row whose ProId matches the requested one and applies it to
            // the order.
            RegularData regular = m_regularList.Find(f => f.ProId == _referParameters.ProId);
            if (regular != null)
            {
                Apply_Effect_Regular(_saleOrder, regular, _referParameters);
            }
            return promotionList;
        }

        /// <summary>
        /// 判断满足生效的促销活动
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="regular">真值</param>
        /// <param name="_referParameters"></param>
        /// <param name="setDiscountType"></param>
        /// <returns></returns>
        private SQLResult<RegularData> Judge_Effect_Regular(SaleOrderData _saleOrder, RegularData regular, ReferParameter _referParameters, bool setDiscountType = false)
        {
            // Works on a JSON round-trip copy, so scaling AddPrice and ReduceAmount does not touch
            // the cached rule.
            RegularData _regular = JsonConvert.DeserializeObject<RegularData>(JsonConvert.SerializeObject(regular));
            SQLResult<RegularData> sqlResult = new SQLResult<RegularData>();
            sqlResult.Data = null;
            if (!ValidateTime(_saleOrder, _regular, _referParameters))
            {
                return sqlResult;
            }

            var fullReductionRegularItemList = new List<SaleItemData>();
            foreach (var _saleItem in _saleOrder.ItemList)
            {
                // Qualifying lines are open, not premium, of positive quantity, in scope and still
                // without candidates. They must also be undiscounted, second-item-flat at full
                // rate, or member-discounted at OriginalPrice, so a line already priced by another
                // promotion does not count.
                if (_saleItem.ProgressState == SaleItemProgressStatus.Closed)
                {
                    continue;
                }
                if ((_saleItem.Memo ?? "").Contains("Premium"))
                {
                    continue;
                }
                // VaildateItemEnable is evaluated after the type tests, so its side effect on
                // gift-marked lines cannot happen here.
                if ((_saleItem.DiscountType == DiscountType.NoDiscountType || _saleItem.DiscountType == DiscountType.SecondGoodsFlat
                    || _saleItem.DiscountType == DiscountType.MemberDiscounts)
                  && !(_saleItem.DiscountType == DiscountType.SecondGoodsFlat && _saleItem.DiscountRate < 100)
                 && !(_saleItem.DiscountType == DiscountType.MemberDiscounts && _saleItem.OriginalPrice != _saleItem.SalePrice)
                  && _saleItem.SaleQuantity > 0
                 && VaildateItemEnable(_saleOrder, _saleItem, _regular, _referParameters) && (_saleItem.Tag == null || (_saleItem.Tag as List<ApplyResultData>).Count == 0))
                {
                    fullReductionRegularItemList.Add(_saleItem);
                }
            }
            //满足促销的商品数量
            if (fullReductionRegularItemList.Count > 0 && _regular.FullAmount > 0)
            {
                // The threshold counts units, not money: sumAmount adds SaleQuantity. Example:
                // quantities 2 and 3 with FullAmount 2 give multipleCount 2.
                decimal sumAmount = fullReductionRegularItemList.Select(f => f.SaleQuantity).Sum();
                decimal fullAmount = _regular.FullAmount;
                int multipleCount = (int)(sumAmount / fullAmount);
                // For the discount type AddPrice is built up from zero, so it must be cleared before
                // that handler runs. Gift types scale the configured add-on price.
                if (_regular.FullReductionType == FullReductionType.FullCapacityDiscount) { _regular.AddPrice = 0; }
                // Reduce and Discount leave the copy unchanged, but it is still returned.
                switch (_regular.FullReductionType)
                {
                    case FullReductionType.GiftAddPrice:
                        Judge_Effect_Regular_GiftAddPrice(_regular, fullReductionRegularItemList, multipleCount, setDiscountType);
                        break;
                    case FullReductionType.NoReduceGift:
                        Judge_Effect_Regular_GiftAddPrice(_regular, fullReductionRegularItemList, multipleCount, setDiscountType);
                        break;
                    case FullReductionType.FullCapacityReduce:
                        Judge_Effect_Regular_FullCapacityReduce(_regular, fullReductionRegularItemList, multipleCount, setDiscountType);
                        break;
                    case FullReductionType.FullCapacityDiscount:
                        Judge_Effect_Regular_FullCapacityDiscount(_regular, fullReductionRegularItemList, multipleCount, setDiscountType);
                        break;
                    case FullReductionType.FullCapacityFixedPrice:
                        Judge_Effect_Regular_FullCapacityFixedPrice(_regular, fullReductionRegularItemList, multipleCount, setDiscountType);
                        break;
                    case FullReductionType.FullCapacityGiftAddPrice:
                        Judge_Effect_Regular_FullCapacityGiftAddPrice(_regular, fullReductionRegularItemList, multipleCount, setDiscountType);
                        break;
                    case FullReductionType.Reduce:
                        break;
                    case FullReductionType.Discount:
                        break;
                    default:
                        break;
                }
                sqlResult.Data = _regular;
            }
            return sqlResult;
        }

        /// <summary>
        /// 满额送价格
        /// </summary>
        /// <param name="_regular"></param>
        /// <param name="_regularItemList">满足促销的商品</param>
        /// <param name="_multipleCount">满足倍数</param>
        /// <param name="setDiscountType"></param>
        private static void Judge_Effect_Regular_GiftAddPrice(RegularData _regular, List<SaleItemData> _regularItemList, int _multipleCount, bool setDiscountType = false)
        {
            // Replaces the multiple passed in with one based on money: total SaleAmount over
            // FullAmount, dividing by 1 when FullAmount is 0. Example: SaleAmount 250 with
            // FullAmount 100 gives 2, so with IsMultiple 1 an AddPrice of 5 and ReduceAmount of 1
            // become 10 and 2.
            _multipleCount = (int)(_regularItemList.Select(f => f.SaleAmount).Sum() / (_regular.FullAmount == 0 ? 1M : _regular.FullAmount));
            if (_regular.IsMultiple == 1)
            {
                _regular.AddPrice = _regular.AddPrice * _multipleCount;
                _regular.ReduceAmount = _regular.ReduceAmount * _multipleCount;
            }
            // Only when applying does the method mark lines as merged-gift with the rule's ProId.
            if (setDiscountType)
            {
                decimal fullAmount = _regular.FullAmount;
                if (_regular.IsMultiple == 1)
                {
                    int addPrice = 0;
                    foreach (var item in _regularItemList)
                    {
                        if (addPrice >= _multipleCount)
                        { break; }
                        if (setDiscountType)
                        {
                            item.DiscountType = DiscountType.FullCapacityGiveAway_Merge;
                            item.PromotionID = _regular.ProId;
                        }
                        decimal count = item.OriginalRealAmount;
                        do
                        {
                            if (addPrice >= _multipleCount)
                            { break; }
                            if (fullAmount > count)
                            {
                                fullAmount -= count;
                                count = 0;
                            }
                            else
                            {
                                count -= fullAmount;
                                fullAmount = 0;
                                if (addPrice < _multipleCount && fullAmount <= 0)
                                {
                                    addPrice++;
                                    fullAmount = fullAmount + _regular.FullAmount;
                                }
                            }
                        } while (count > 0);
                    }
                }
                else
                {

                    // Without multiples, lines are marked from the start while fullAmount is above
                    // zero, reducing it by a line's amount only when that line is smaller than
                    // what remains.
                    foreach (var item in _regularItemList)
                    {
                        if (fullAmount <= 0)
                        { break; }
                        if (setDiscountType)
                        {
                            item.DiscountType = DiscountType.FullCapacityGiveAway_Merge;
                            item.PromotionID = _regular.ProId;
                        }
                        if (fullAmount > item.OriginalRealAmount)
                        {
                            fullAmount -= item.OriginalRealAmount;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 满额减价格
        /// </summary>
        /// <param name="_regular"></param>
        /// <param name="_regularItemList">已满足促销的商品</param>
        /// <param name="_multipleCount">促销活动再判断过程中吻合的活动，则不予计算，例如：满六元减三元，并且满十二元减五元，当选定的商品为15￥时，只满足了第一种促销，则相应的促销优惠只计算一次，</param>
        /// <param name="setDiscountType"></param>
        private static void Judge_Effect_Regular_FullCapacityReduce(RegularData _regular, List<SaleItemData> _regularItemList, int _multipleCount, bool setDiscountType = false)
        {
            // AddPrice becomes the negative total reduction. With IsMultiple 1 it is ReduceAmount
            // × multipleCount, for example 3 × 2 gives −6; otherwise it is −ReduceAmount. A
            // multiple of 0 gives no reduction.
            if (_regular.IsMultiple == 1)
            {
                _regular.AddPrice = (-1) * _regular.ReduceAmount * _multipleCount;
            }
            else
            {
                _regular.AddPrice = (-1) * _regular.ReduceAmount;
            }
            // Marking walks SaleQuantity units against FullAmount in the same way the gift version
            // walks amounts.
            if (setDiscountType)
            {
                decimal fullAmount = _regular.FullAmount;
                if (_regular.IsMultiple == 1)
                {
                    int addPrice = 0;
                    foreach (var item in _regularItemList)
                    {
                        if (addPrice >= _multipleCount)
                        { break; }
                        if (setDiscountType)
                        {
                            item.DiscountType = DiscountType.FullCapacityDiscount;
                            item.PromotionID = _regular.ProId;
                        }
                        decimal count = item.SaleQuantity;
                        do
                        {
                            if (addPrice >= _multipleCount)
                            { break; }
                            if (fullAmount > count)
                            {
                                fullAmount -= count;
                                count = 0;
                            }
                            else
                            {
                                count -= fullAmount;
                                fullAmount = 0;
                                if (addPrice < _multipleCount && fullAmount <= 0)
                                {
                                    addPrice++;
                                    fullAmount += _regular.FullAmount;
                                }
                            }
                        } while (count > 0);
                    }
                }
                else
                {

                    foreach (var item in _regularItemList)
                    {
                        if (fullAmount <= 0)
                        { break; }
                        if (setDiscountType)
                        {
                            item.DiscountType = DiscountType.FullCapacityDiscount;
                            item.PromotionID = _regular.ProId;
                        }
                        if (fullAmount > item.SaleQuantity)
                        {
                            fullAmount -= item.SaleQuantity;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 满额打折失量价格
        /// </summary>
        /// <param name="_regular"></param>
        /// <param name="_regularItemList">已满足促销的商品</param>
        /// <param name="_multipleCount">促销活动再判断过程中吻合的活动，则不予计算，例如：满六元减三元，并且满十二元减五元，当选定的商品为15￥时，只满足了第一种促销，则相应的促销优惠只计算一次，</param>
        /// <param name="setDiscountType"></param>
        private static decimal Judge_Effect_Regular_FullCapacityDiscount(RegularData _regular, List<SaleItemData> _regularItemList, int _multipleCount, bool setDiscountType = false)
        {
            // Adds to AddPrice for the units that fill each threshold: every unit adds
            // (ReduceAmount − 1) × that line's per-unit SaleAmount. The caller clears AddPrice
            // before this runs.
            decimal fullAmount = _regular.FullAmount;
            if (_regular.IsMultiple == 1)
            {
                int addPrice = 0;
                foreach (var item in _regularItemList)
                {
                    if (addPrice >= _multipleCount)
                    { break; }
                    if (setDiscountType)
                    {
                        item.DiscountType = DiscountType.FullCapacityDiscount;
                        item.PromotionID = _regular.ProId;
                    }
                    decimal count = item.SaleQuantity;
                    do
                    {
                        if (addPrice >= _multipleCount)
                        { break; }
                        if (fullAmount > count)
                        {
                            // Example: FullAmount 2, multiple 1, ReduceAmount 0.8, one line of 3
                            // units worth 30. The threshold uses 2 units, adding −0.2 × 30 × 2/3 =
                            // −4, and the third unit is left out.
                            _regular.AddPrice += (_regular.ReduceAmount - 1) * item.SaleAmount * (count / item.SaleQuantity);
                            fullAmount -= count;
                            count = 0;
                        }
                        else
                        {
                            _regular.AddPrice += (_regular.ReduceAmount - 1) * item.SaleAmount * (fullAmount / item.SaleQuantity);
                            count -= fullAmount;
                            fullAmount = 0;
                            if (addPrice < _multipleCount && fullAmount <= 0)
                            {
                                addPrice++;
                                fullAmount = fullAmount + _regular.FullAmount;
                            }
                        }
                    } while (count > 0);
                }
            }
            else
            {
                // Without multiples, whole lines add their full share while they are smaller than
                // what remains; a line that reaches it adds the share fullAmount / SaleQuantity of
                // its amount.
                foreach (var item in _regularItemList)
                {
                    if (fullAmount <= 0)
                    { break; }
                    if (setDiscountType)
                    {
                        item.DiscountType = DiscountType.FullCapacityDiscount;
                        item.PromotionID = _regular.ProId;
                    }
                    if (fullAmount > item.SaleQuantity)
                    {
                        _regular.AddPrice += (_regular.ReduceAmount - 1) * item.SaleAmount;
                        fullAmount -= item.SaleQuantity;
                    }
                    else
                    {
                        _regular.AddPrice += (_regular.ReduceAmount - 1) * item.SaleAmount * (fullAmount / item.SaleQuantity);
                    }
                }
            }
            return fullAmount;
        }

        /// <summary>
        /// 满额特价价格
        /// </summary>
        /// <param name="_regular"></param>
        /// <param name="_regularItemList">已满足促销的商品</param>
        /// <param name="_multipleCount">促销活动再判断过程中吻合的活动，则不予计算，例如：满六元减三元，并且满十二元减五元，当选定的商品为15￥时，只满足了第一种促销，则相应的促销优惠只计算一次，</param>
        /// <param name="setDiscountType"></param>
        private static decimal Judge_Effect_Regular_FullCapacityFixedPrice(RegularData _regular, List<SaleItemData> _regularItemList, int _multipleCount, bool setDiscountType = false)
        {
            // Fixed bundle price: preAmount sums the SaleAmount of the units that fill the
            // thresholds, and AddPrice becomes the bundle price minus that sum, which is the
            // adjustment to spread later.
            decimal fullAmount = _regular.FullAmount;
            decimal preAmount = 0;
            if (_regular.IsMultiple == 1)
            {
                int addPrice = 0;
                foreach (var item in _regularItemList)
                {
                    if (addPrice >= _multipleCount)
                    { break; }
                    if (setDiscountType)
                    {
                        item.DiscountType = DiscountType.FullCapacityDiscount;
                        item.PromotionID = _regular.ProId;
                    }
                    decimal count = item.SaleQuantity;
                    do
                    {
                        if (addPrice >= _multipleCount)
                        { break; }
                        if (fullAmount > count)
                        {
                            preAmount += item.SaleAmount * (count / item.SaleQuantity);
                            fullAmount -= count;
                            count = 0;
                        }
                        else
                        {
                            preAmount += item.SaleAmount * (fullAmount / item.SaleQuantity);
                            count -= fullAmount;
                            fullAmount = 0;
                            if (addPrice < _multipleCount && fullAmount <= 0)
                            {
                                addPrice++;
                                fullAmount = fullAmount + _regular.FullAmount;
                            }
                        }
                    } while (count > 0);
                }
                // With multiples, the bundle price is multipleCount × ReduceAmount.
                _regular.AddPrice = (_multipleCount * _regular.ReduceAmount) - preAmount;
            }
            else
            {
                // Example: FullAmount 3, ReduceAmount 20, one line of 4 units worth 32: preAmount
                // = 32 × 3/4 = 24 and AddPrice = 20 − 24 = −4.
                foreach (var item in _regularItemList)
                {
                    if (fullAmount <= 0)
                    { break; }
                    if (setDiscountType)
                    {
                        item.DiscountType = DiscountType.FullCapacityDiscount;
                        item.PromotionID = _regular.ProId;
                    }
                    if (fullAmount > item.SaleQuantity)
                    {
                        preAmount += item.SaleAmount;
                        fullAmount -= item.SaleQuantity;
                    }
                    else
                    {
                        preAmount += item.SaleAmount * (fullAmount / item.SaleQuantity);
                        break;
                    }
                }
                _regular.AddPrice = _regular.ReduceAmount - preAmount;
            }
            return fullAmount;
        }

        /// <summary>
        /// 满额送且有优惠价格
        /// </summary>
        /// <param name="_regular"></param>
        /// <param name="_regularItemList">满足促销的商品</param>
        /// <param name="_multipleCount">满足倍数</param>
        /// <param name="setDiscountType"></param>
        private static void Judge_Effect_Regular_FullCapacityGiftAddPrice(RegularData _regular, List<SaleItemData> _regularItemList, int _multipleCount, bool setDiscountType = false)
        {
            // Scales AddPrice and ReduceAmount by the unit-based multiple passed in, unlike the
            // gift version, which recomputes it from money. ReduceAmount then serves as the number
            // of gift units handed out in Apply_Effect_Regular_Gift.
            if (_regular.IsMultiple == 1)
            {
                _regular.AddPrice = _regular.AddPrice * _multipleCount;
                _regular.ReduceAmount = _regular.ReduceAmount * _multipleCount;
            }
            // Marks qualifying lines FullCapacityDiscount, walking units against FullAmount as the
            // reduce version does.
            if (setDiscountType)
            {
                decimal fullAmount = _regular.FullAmount;
                if (_regular.IsMultiple == 1)
                {
                    int addPrice = 0;
                    foreach (var item in _regularItemList)
                    {
                        if (addPrice >= _multipleCount)
                        { break; }
                        if (setDiscountType)
                        {
                            item.DiscountType = DiscountType.FullCapacityDiscount;
                            item.PromotionID = _regular.ProId;
                        }
                        decimal count = item.SaleQuantity;
                        do
                        {
                            if (addPrice >= _multipleCount)
                            { break; }
                            if (fullAmount > count)
                            {
                                fullAmount -= count;
                                count = 0;
                            }
                            else
                            {
                                count -= fullAmount;
                                fullAmount = 0;
                                if (addPrice < _multipleCount && fullAmount <= 0)
                                {
                                    addPrice++;
                                    fullAmount = fullAmount + _regular.FullAmount;
                                }
                            }
                        } while (count > 0);
                    }
                }
                else
                {
                    foreach (var item in _regularItemList)
                    {
                        if (fullAmount <= 0)
                        { break; }
                        if (setDiscountType)
                        {
                            item.DiscountType = DiscountType.FullCapacityDiscount;
                            item.PromotionID = _regular.ProId;
                        }
                        if (fullAmount > item.SaleQuantity)
                        {
                            fullAmount -= item.SaleQuantity;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 满足促销后设置区分数实际显示折扣
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="regular"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private SQLResult<RegularData> Apply_Effect_Regular(SaleOrderData _saleOrder, RegularData regular, ReferParameter _referParameters)
        {
            // Applies one threshold rule to the order, working on a copy of it. Lines are gathered
            // by the same tests as Judge_Effect_Regular, and the rule proceeds only when their
            // total quantity reaches a positive FullAmount.
            RegularData _regular = JsonConvert.DeserializeObject<RegularData>(JsonConvert.SerializeObject(regular));
            SQLResult<RegularData> sqlResult = new SQLResult<RegularData>();
            sqlResult.Data = null;

            var fullReductionRegularItemList = new List<SaleItemData>();
            foreach (var _saleItem in _saleOrder.ItemList)
            {
                if (_saleItem.ProgressState == SaleItemProgressStatus.Closed)
                {
                    continue;
                }
                if ((_saleItem.Memo ?? "").Contains("Premium"))
                {
                    continue;
                }

                if ((_saleItem.DiscountType == DiscountType.NoDiscountType || _saleItem.DiscountType == DiscountType.SecondGoodsFlat || _saleItem.DiscountType == DiscountType.MemberDiscounts) && !(_saleItem.DiscountType == DiscountType.SecondGoodsFlat && _saleItem.DiscountRate < 100) && !(_saleItem.DiscountType == DiscountType.MemberDiscounts && _saleItem.OriginalPrice != _saleItem.SalePrice))
                {
                    if (_saleItem.SaleQuantity > 0 && VaildateItemEnable(_saleOrder, _saleItem, _regular, _referParameters) && (_saleItem.Tag == null || (_saleItem.Tag as List<ApplyResultData>).Count == 0))
                    {
                        fullReductionRegularItemList.Add(_saleItem);
                    }
                }

            }
            //满足促销的商品数量
            decimal sumAmount = fullReductionRegularItemList.Select(f => f.SaleQuantity).Sum();
            // Example: quantities 2 and 3 against FullAmount 4 give 5 units, which meets the
            // threshold once.
            if (sumAmount >= _regular.FullAmount && _regular.FullAmount > 0)
            {
                decimal fullAmount = _regular.FullAmount;
                int multipleCount = (int)(sumAmount / fullAmount);
                if (_regular.FullReductionType == FullReductionType.FullCapacityDiscount) { _regular.AddPrice = 0; }
                // Each type first runs its judge step with setDiscountType true, which marks lines
                // and computes AddPrice. The reduce, discount and fixed-price types then spread
                // AddPrice over marked lines, and the gift types append gift lines.
                switch (_regular.FullReductionType)
                {
                    case FullReductionType.GiftAddPrice:
                        Judge_Effect_Regular_GiftAddPrice(_regular, fullReductionRegularItemList, multipleCount, true);
                        Apply_Effect_Regular_Gift(_saleOrder, _regular, _referParameters);
                        break;
                    case FullReductionType.NoReduceGift:
                        Judge_Effect_Regular_GiftAddPrice(_regular, fullReductionRegularItemList, multipleCount, true);
                        Apply_Effect_Regular_Gift(_saleOrder, _regular, _referParameters);
                        break;
                    case FullReductionType.FullCapacityReduce:
                        Judge_Effect_Regular_FullCapacityReduce(_regular, fullReductionRegularItemList, multipleCount, true);
                        Apply_Effect_Regular_FullCapacityReduce(_saleOrder, _regular, _referParameters);
                        break;
                    case FullReductionType.FullCapacityDiscount:
                        Judge_Effect_Regular_FullCapacityDiscount(_regular, fullReductionRegularItemList, multipleCount, true);
                        Apply_Effect_Regular_FullCapacityReduce(_saleOrder, _regular, _referParameters);
                        break;
                    case FullReductionType.FullCapacityFixedPrice:
                        Judge_Effect_Regular_FullCapacityFixedPrice(_regular, fullReductionRegularItemList, multipleCount, true);
                        Apply_Effect_Regular_FullCapacityReduce(_saleOrder, _regular, _referParameters);
                        break;
                    case FullReductionType.FullCapacityGift:
                        Judge_Effect_Regular_FullCapacityGiftAddPrice(_regular, fullReductionRegularItemList, multipleCount, true);
                        Apply_Effect_Regular_Gift(_saleOrder, _regular, _referParameters);
                        break;
                    case FullReductionType.FullCapacityGiftAddPrice:
                        Judge_Effect_Regular_FullCapacityGiftAddPrice(_regular, fullReductionRegularItemList, multipleCount, true);
                        Apply_Effect_Regular_Gift(_saleOrder, _regular, _referParameters);
                        break;
                    case FullReductionType.Reduce:
                        break;
                    case FullReductionType.Discount:
                        break;
                    default:
                        break;
                }
                sqlResult.Data = _regular;
            }
            return sqlResult;
        }

        /// <summary>
        /// 设置赠送信息
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="regular"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private SQLResult<RegularData> Apply_Effect_Regular_Gift(SaleOrderData _saleOrder, RegularData regular, ReferParameter _referParameters)
        {
            SQLResult<RegularData> sqlResult = new SQLResult<RegularData>();
            sqlResult.Data = null;
            //获取赠送商品信息，并分配数量
            var giftList = GetSaleItemDataList(regular.GiftItemId);
            decimal dc_ReduceAmount = regular.ReduceAmount;
            int itemCount = giftList.Count();
            int loopIndex = 0;
            int number = 0;
            // Hands out one unit per step, round-robin over the gift items, while ReduceAmount
            // remains above zero. Example: ReduceAmount 5 over 2 gift items adds 3 units to the
            // first and 2 to the second.
            while (dc_ReduceAmount > 0 && itemCount > 0)
            {
                if (itemCount > 1)
                {
                    number = 1;
                }
                else
                    number = itemCount;
                if (loopIndex >= itemCount)
                    loopIndex = 0;
                giftList[loopIndex].SaleQuantity += number;
                loopIndex++;
                dc_ReduceAmount--;
            }

            // Gifts that got no units are dropped, walking backward so removal does not skip
            // entries.
            for (var i = giftList.Count() - 1; i >= 0; i--)
            {
                if (giftList[i].SaleQuantity <= 0)
                {
                    giftList.RemoveAt(i);
                }
            }
            //分摊加价
            if (regular.AddPrice > 0)
            {
                // A positive AddPrice is the add-on price charged for the gifts. It is spread by
                // each gift's truncated whole-percent share of the gift amount, and the last gift
                // takes the remainder.
                decimal Amount = giftList.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount);
                decimal addAllPrice = regular.AddPrice;
                decimal CountPrice = 0;
                decimal itemAmount = 0;
                for (int i = 0; i < giftList.Count; i++)
                {
                    var gift = giftList[i];
                    //分摊的百分比
                    int itemPercentBase100 = (int)((((gift.OriginalRealAmount + gift.SpecAmount) / Amount)) * 100);
                    //动态分摊金额
                    if (i < giftList.Count - 1)
                    {
                        itemAmount = (addAllPrice * itemPercentBase100) / 100;
                    }
                    else
                    {
                        itemAmount = addAllPrice - CountPrice;
                    }
                    CountPrice = CountPrice + itemAmount;
                    //设置SaleItemData行上的价格
                    gift.SaleAmount = itemAmount;
                    // SalePrice is the gift's share divided by its units, rounded to 4 decimal
                    // places.
                    gift.SalePrice = Math.Round(itemAmount / gift.SaleQuantity, 4);
                }
            }
            // Every gift line is marked OfferBonus with the rule's ProId; BrushMember removes rows
            // with that reason.
            foreach (var gift in giftList)
            {
                gift.DiscountReason = DiscountReason.OfferBonus;
                gift.DiscountType = DiscountType.NoDiscountType;
                gift.PromotionID = regular.ProId;
            }
            // Gift lines are appended at the end of the order, not next to the lines that earned
            // them.
            _saleOrder.ItemList.AddRange(giftList);
            return sqlResult;
        }

        /// <summary>
        /// 分摊满额优惠金额
        /// </summary>
        /// <param name="saleOrder"></param>
        /// <param name="regular"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private SQLResult<RegularData> Apply_Effect_Regular_FullCapacityReduce(SaleOrderData saleOrder, RegularData regular, ReferParameter _referParameters)
        {
            SQLResult<RegularData> sqlResult = new SQLResult<RegularData>();
            sqlResult.Data = null;
            // Spreads AddPrice over every line now marked FullCapacityDiscount, not only those
            // marked in this call, by truncated whole-percent share of amount, with the last line
            // taking the remainder. Example: AddPrice −10 over amounts 40 and 60 gives −4 and −6.
            var fullCapacityDiscountList = saleOrder.ItemList.FindAll(f => f.DiscountType == DiscountType.FullCapacityDiscount);
            decimal _sumAmount = fullCapacityDiscountList.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount);
            decimal _bufferPrice = regular.AddPrice;
            decimal _preAmount = 0;
            decimal itemAmount = 0;
            for (int i = 0; i < fullCapacityDiscountList.Count; i++)
            {
                var fullCapacityDiscount = fullCapacityDiscountList[i];
                int itemPercentBase100 = (int)((fullCapacityDiscount.OriginalRealAmount + fullCapacityDiscount.SpecAmount) / _sumAmount * 100);
                if (i < fullCapacityDiscountList.Count - 1)
                {
                    itemAmount = (((_bufferPrice) * itemPercentBase100) / 100);
                }
                else
                {
                    itemAmount = (_bufferPrice) - (_preAmount);
                }
                _preAmount = (_preAmount) + itemAmount;
                fullCapacityDiscount.SaleAmount = fullCapacityDiscount.SaleAmount + itemAmount;
                // SalePrice becomes the adjusted SaleAmount over quantity, rounded to 4 decimal
                // places.
                fullCapacityDiscount.SalePrice = Math.Round(fullCapacityDiscount.SaleAmount / fullCapacityDiscount.SaleQuantity, 4);
            }
            return sqlResult;
        }





        /// <summary>
        /// 校验是否满足生效时间
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_regular"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private bool ValidateTime(SaleOrderData _saleOrder, RegularData _regular, ReferParameter _referParameters)
        {
            // Checks the rule's validity window against the order's BillDate; an empty bound is
            // open, and a null rule fails.
            if (_regular == null) { return false; }
            bool result = true;
            // Date bounds compare calendar days and include both ends.
            DateTime billDate = DateTime.Parse(_saleOrder.BillDate).Date;
            if (!string.IsNullOrEmpty(_regular.FromDate))
            {
                result = result && (billDate >= DateTime.Parse(_regular.FromDate).Date);
            }
            if (!string.IsNullOrEmpty(_regular.ToDate))
            {
                result = result && (billDate <= DateTime.Parse(_regular.ToDate).Date);
            }
            bool fromTOtTime = true;
            // Time bounds compare HHmmss strings character by character. Example: BillDate
            // 14:05:30 gives "140530", which falls after FromTime "14:00", normalized to "140000".
            string orderTime = DateTime.Parse(_saleOrder.BillDate).ToString("HHmmss");
            if (!string.IsNullOrEmpty(_regular.FromTime))
            {
                string strFromtime = FormatTime(_regular.FromTime);
                fromTOtTime = fromTOtTime && (orderTime.CompareTo(strFromtime) >= 0);
            }
            if (!string.IsNullOrEmpty(_regular.ToTime))
            {
                string strToTime = FormatTime(_regular.ToTime);
                fromTOtTime = fromTOtTime && (orderTime.CompareTo(strToTime) <= 0);
            }
            int week = _regular.Week;
            // A Week of -1 skips the weekday test; otherwise ValidateWeek tests today's clock
            // date, not BillDate.
            bool weekValidate = week == -1 || ValidateWeek(week);
            return result && fromTOtTime && weekValidate;
        }

        /// <summary>
        /// 校验单品是否满足生效
        /// </summary>
        /// <param name="_saleOrder"></param>
        /// <param name="_saleItem"></param>
        /// <param name="_regular"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private bool VaildateItemEnable(SaleOrderData _saleOrder, SaleItemData _saleItem, RegularData _regular, ReferParameter _referParameters)
        {
            // Three gates in order: scope by ApplyType, where General passes and other types fail;
            // the rule's time window against the current clock; and the member restriction by
            // MemberTypeId.
            bool _isPass = false;
            switch (_regular.ApplyType)
            {
                case ApplyType.General:
                    _isPass = true;
                    break;
                case ApplyType.EnabledItem:
                    _isPass = VaildateScopeTypeEnable(_saleItem, _regular, _referParameters, _isPass);
                    break;
                case ApplyType.DisabledItem:
                    _isPass = VaildateScopeTypeDisable(_saleItem, _regular, _referParameters, _isPass);
                    break;
                default: break;
            }
            if (_isPass)
            {
                // VaildateItemEnable passes the current clock here, so the time gate for a
                // back-dated order uses today's time.
                _isPass = ValidateItemTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _regular, _referParameters);
            }
            if (_isPass == false)
            {
                return _isPass;
            }

            MemberData currentMember = _saleOrder.MemberInfo;
            // -2 passes only without a member, 0 only with one, -1 keeps the result of the earlier
            // gates, and any other value passes only for a member of exactly that positive type.
            switch (_regular.MemberTypeId)
            {
                case -2:
                    if (currentMember == null)
                        _isPass = true;
                    else
                    {
                        _isPass = false;
                        // Failing the member gate also clears a NoDifferenceGift mark and reason
                        // on the line, so a handler that only tests a line can still change it.
                        if (_saleItem.DiscountType == DiscountType.NoDifferenceGift)
                        {
                            _saleItem.DiscountType = DiscountType.NoDiscountType;
                            _saleItem.DiscountReason = DiscountReason.NoDiscountReason;
                        }
                    }
                    break;
                case 0:
                    if (currentMember == null)
                    {
                        _isPass = false;
                        if (_saleItem.DiscountType == DiscountType.NoDifferenceGift)
                        {
                            _saleItem.DiscountType = DiscountType.NoDiscountType;
                            _saleItem.DiscountReason = DiscountReason.NoDiscountReason;
                        }
                    }
                    else
                        _isPass = true;
                    break;
                case -1:
                    break;
                default:
                    if (currentMember != null && _regular.MemberTypeId > default(int) && currentMember.MemberTypeId == _regular.MemberTypeId)
                    {
                        _isPass = true;
                    }
                    else
                    {
                        _isPass = false;
                        if (_saleItem.DiscountType == DiscountType.NoDifferenceGift)
                        {
                            _saleItem.DiscountType = DiscountType.NoDiscountType;
                            _saleItem.DiscountReason = DiscountReason.NoDiscountReason;
                        }
                    }
                    break;
            }
            return _isPass;
        }

        /// <summary>
        /// 检验生效的商品  生效
        /// </summary>
        /// <param name="_saleItem"></param>
        /// <param name="_regular"></param>
        /// <param name="_referParameters"></param>
        /// <param name="_isPass"></param>
        /// <returns></returns>
        private bool VaildateScopeTypeEnable(SaleItemData _saleItem, RegularData _regular, ReferParameter _referParameters, bool _isPass)
        {
            // SinceGoods matches the rule's own item and spec; for AddPrice and threshold rules,
            // the sheet-wide EnabledItemId list built at refresh also counts, so one rule row
            // stands for its whole sheet.
            switch (_regular.ScopeType)
            {
                case ScopeType.SinceGoods:
                    _isPass = _saleItem.ItemId == _regular.ItemId && _saleItem.SpecId == _regular.SpecId;
                    if (_regular.DiscountType == DiscountType.AddPrice || _regular.DiscountType == DiscountType.FullCapacityDiscount || _regular.DiscountType == DiscountType.FullCapacityGiveAway_Merge)
                    {
                        _isPass = _isPass || _regular.EnabledItemId.Contains(new RegularItemIdData() { ItemId = _saleItem.ItemId, SpecId = _saleItem.SpecId });
                    }
                    break;
                case ScopeType.CommodityClassification:
                    // Category scope needs a nonzero match on ItemData.CategoryId, with the
                    // sheet's EnabledCategoryId list compared to ItemCategoryId for the wider rule
                    // kinds.
                    _isPass = _saleItem.ItemData.CategoryId == _regular.CategoryId && _saleItem.ItemData.CategoryId != 0;
                    if (_regular.DiscountType == DiscountType.AddPrice || _regular.DiscountType == DiscountType.FullCapacityDiscount || _regular.DiscountType == DiscountType.FullCapacityGiveAway_Merge)
                    {
                        _isPass = _isPass || _regular.EnabledCategoryId.Contains(_saleItem.ItemCategoryId);
                    }
                    break;
                default:
                    break;

            }
            return _isPass;
        }

        /// <summary>
        /// 检验生效的商品 排除
        /// </summary>
        /// <param name="_saleItem"></param>
        /// <param name="_regular"></param>
        /// <param name="_referParameters"></param>
        /// <param name="_isPass"></param>
        /// <returns></returns>
        private bool VaildateScopeTypeDisable(SaleItemData _saleItem, RegularData _regular, ReferParameter _referParameters, bool _isPass)
        {
            // Passes when the line's item/spec or category is absent from the sheet's disabled
            // list; any other scope type returns the incoming value, which VaildateItemEnable
            // passes as false.
            switch (_regular.ScopeType)
            {
                case ScopeType.SinceGoods:
                    _isPass = !_regular.DisabledItemId.Contains(new RegularItemIdData() { ItemId = _saleItem.ItemId, SpecId = _saleItem.SpecId });
                    break;
                case ScopeType.CommodityClassification:
                    _isPass = !_regular.DisabledCategoryId.Contains(_saleItem.ItemCategoryId);
                    break;
                default:
                    break;

            }
            return _isPass;
        }

        /// <summary>
        /// 验证商品生效的时间段
        /// </summary>
        /// <param name="_dateTime"></param>
        /// <param name="_regular"></param>
        /// <param name="_referParameters"></param>
        /// <returns></returns>
        private bool ValidateItemTime(string _dateTime, RegularData _regular, ReferParameter _referParameters)
        {
            // Same window test as ValidateTime, applied to the given time string instead of
            // BillDate.
            if (_regular == null)
            {
                return false;
            }
            bool result = true;
            DateTime itemDate = DateTime.Parse(_dateTime).Date;

            if (!string.IsNullOrEmpty(_regular.FromDate))
            {
                result = result && (itemDate >= DateTime.Parse(_regular.FromDate).Date);
            }
            if (!string.IsNullOrEmpty(_regular.ToDate))
            {
                result = result && (itemDate <= DateTime.Parse(_regular.ToDate).Date);
            }

            bool fromTOtTime = true;
            string orderTime = DateTime.Parse(_dateTime).ToString("HHmmss");
            if (!string.IsNullOrEmpty(_regular.FromTime))
            {
                string strFromtime = FormatTime(_regular.FromTime);

                fromTOtTime = fromTOtTime && (orderTime.CompareTo(strFromtime) >= 0);
            }
            if (!string.IsNullOrEmpty(_regular.ToTime))
            {
                string strToTime = FormatTime(_regular.ToTime);
                fromTOtTime = fromTOtTime && (orderTime.CompareTo(strToTime) <= 0);
            }

            int week = _regular.Week;
            bool weekValidate = week == -1 || ValidateWeek(week);
            return result && fromTOtTime && weekValidate;
        }

        /// <summary>
        /// 判断购买数量是否满足条件
        /// </summary>
        /// <param name="_saleItem"></param>
        /// <returns></returns>
        private bool VaildateQuatity(SaleItemData _saleItem)
        {
            // Returns false when the sell-off proxy reports an error or the state is
            // ExceedSellRule or ExceedDayLimit, and true for any other state.
            SellOffProxy proxy = new SellOffProxy();
            SQLResult<SaleState> retsaleState = proxy.SelectSaleStatus(_saleItem.ItemData, 2, false);
            if (!string.IsNullOrEmpty(retsaleState.ErrMessage))
            {
                return false;
            }
            bool _isSoldout = false;
            SaleState _sellState = retsaleState.Data;
            if (_sellState == SaleState.ExceedSellRule || _sellState == SaleState.ExceedDayLimit)
            {
                _isSoldout = false;
            }
            else
            {
                _isSoldout = true;
            }
            return _isSoldout;
        }

        /// <summary>
        /// 判断星期是否适用
        /// </summary>
        /// <param name="_week"></param>
        /// <returns></returns>
        private bool ValidateWeek(int _week)
        {
            // Today's bit is 1 shifted left by DayOfWeek, with Sunday as 0, so Wednesday (3) gives
            // 8. The rule's Week is a WeekEnum bitmask cut to its low 8 bits, and Everyday passes
            // outright.
            DateTime now = DateTime.Now;
            WeekEnum todayWeek = (WeekEnum)(byte)(1 << (((int)now.DayOfWeek)));
            WeekEnum targetWeek = (WeekEnum)(byte)_week;
            if (targetWeek == WeekEnum.Everyday)
            {
                return true;
            }
            return (targetWeek & todayWeek) == todayWeek;
        }

        /// <summary>
        /// 清除订单上的折扣信息
        /// </summary>
        /// <param name="_saleItemData"></param>
        private void ClearSaleItemRegular(SaleItemData _saleItemData)
        {
            // Resets only type and reason; price, rate and promotion id stay as they are.
            _saleItemData.DiscountReason = DiscountReason.NoDiscountReason;
            _saleItemData.DiscountType = DiscountType.NoDiscountType;
        }

        /// <summary>
        /// 子促销活动中可使用的商品
        /// </summary>
        /// <param name="regularItemIdDatas"></param>
        /// <returns></returns>
        private List<SaleItemData> GetSaleItemDataList(List<RegularItemIdData> regularItemIdDatas)
        {
            // Builds new sale lines for gift items, creating one line per input entry, so two
            // specs of one item give two lines; a missing or empty input gives an empty list.
            List<SaleItemData> saleItemDataList = new List<SaleItemData>();
            if (regularItemIdDatas == null || regularItemIdDatas.Count == 0)
            {
                return saleItemDataList;
            }
            // Distinct ItemIds are loaded in one query as a comma-separated list.
            var itemIdArray = regularItemIdDatas.Select(f => f.ItemId).Distinct();
            string itemIds = string.Join<Int64>(",", itemIdArray);
            //组合商品行，检查一遍是否存在
            List<ItemData> list = GetItemdatas(itemIds);
            // A null result from the item query gives an empty list.
            if (list == null)
            {
                return saleItemDataList;
            }
            foreach (var regularItem in regularItemIdDatas)
            {
                ItemData itemData = list.Find(f => { return f.ItemId.Equals(regularItem.ItemId); });
                if (itemData != null)
                {
                    // The same loaded ItemData serves every entry with that ItemId, so
                    // PackageSpecId is set just before each CreateSaleItemData call.
                    itemData.PackageSpecId = regularItem.SpecId;
                    SaleItemData saleItemData = SaleOrderTool.CreateSaleItemData(itemData, 0);
                    saleItemDataList.Add(saleItemData);
                }
            }
            return saleItemDataList;
        }

        /// <summary>
        /// 格式化促销时间
        /// </summary>
        /// <param name="oritime"></param>
        /// <returns></returns>
        private String FormatTime(String oritime)
        {
            // Normalizes a time to six digits, HHmmss: dashes and colons are removed and
            // surrounding spaces trimmed; four or fewer digits get 00 seconds; the result is
            // left-padded with zeros and cut to its last six digits. Example: "9:30" becomes
            // "930", then "93000", then "093000". An empty input gives "000000".
            string retTime = "000000";
            if (String.IsNullOrEmpty(oritime))
                return retTime;
            retTime = oritime.Replace("-", "").Replace(":", "").Trim();
            if (retTime.Length <= 4)
                retTime = retTime + "00";
            retTime = "000000" + retTime;
            retTime = retTime.Substring(retTime.Length - 6);
            return retTime;
        }

        /// <summary>
        /// 根据商品ids  获取商品资料
        /// </summary>
        /// <param name="ids">商品IDs 逗号相隔</param>
        /// <returns></returns>
        private List<ItemData> GetItemdatas(string ids)
        {
            // Queries items by comma-separated ids with child items and properties attached.
            ItemQuery query = new ItemQuery();
            query.IsAttachChildItem = "1";
            query.IsAttachProperty = "1";
            query.ItemIds = ids;
            SQLResult<List<ItemData>> result = new ItemDao().Select(query);
            // An error is logged and Data is still returned; the caller treats a null list as no
            // items.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Error);
            }
            return result.Data;
        }
        #endregion
    }
}
