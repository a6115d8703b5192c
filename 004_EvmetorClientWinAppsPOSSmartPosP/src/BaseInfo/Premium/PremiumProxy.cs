/*
 * Wraps PremiumDao reads. In AddPremium, it applies the tenant's premium rules to a sale order by
 * turning matching rules into extra sale lines. AddPremium first removes premium lines already on
 * the order, then walks each desk, checks that desk's linked orders through DeskProxy, and matches
 * every rule against the desk's area or id. Each match goes through CreatePremium into a working
 * list, which GroupPremium merges by item before appending it to the order. The order's SaleAmount
 * is changed in place, so the passed order object is itself the output.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Premium
{
    using Microsoft.Common;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Premium;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Premium;
    using System;
    using System.Collections.Generic;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
    using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Desk;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
    using System.Linq;
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.Common;

    /// <summary>
    /// 积分礼品业务 代理
    /// 只允许按Id查询数据
    /// 批量获取数据
    /// 只写数据
    /// 对应菜单: 基础资料--餐厅基础设置-积分礼品设置-积分礼品信息
    /// </summary>
    public class PremiumProxy
    {
        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        public PremiumProxy() { }
        #endregion

        #region API

        /// <summary>
        /// 根据积分礼品Id，查询积分礼品信息
        /// </summary>
        /// <param name="_premiumQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<PremiumData> SelectById(PremiumQuery _premiumQuery)
        {
            return new PremiumDao().SelectById(_premiumQuery);
        }

        /// <summary>
        /// 根据积分礼品查询条件
        /// </summary>
        /// <param name="_premiumQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<PremiumData>> Select(PremiumQuery _premiumQuery)
        {
            return new PremiumDao().Select(_premiumQuery);
        }

        public PaginationResult<List<PremiumData>> SelectPage(PremiumQuery _premiumQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new PremiumDao().SelectPage(_premiumQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        public SQLResult<SaleOrderData> AddPremium(SaleOrderData _saleOrderData)
        {
            // The result holds the caller's own order object, not a copy, so every edit below is
            // seen through both.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>()
            {
                Data = _saleOrderData,
            };

            // With no order or no desks there is nothing to match rules against, so the order is
            // returned untouched.
            if (_saleOrderData == null || _saleOrderData.DeskList == null || _saleOrderData.DeskList.Count == 0)
            {
                return result;
            }

            PremiumDao premiumDao = new PremiumDao();
            PremiumQuery premiumQuery = new PremiumQuery()
            {
                TenantId = _saleOrderData.TenantId,
            };
            // All premium rules for the order's tenant are loaded once and reused for every desk.
            // A load error is copied onto the result and returns before the order is changed.
            SQLResult<List<PremiumData>> premiumList = premiumDao.Select(premiumQuery);
            if (!string.IsNullOrEmpty(premiumList.ErrMessage))
            {
                result.ErrMessage = premiumList.ErrMessage;
                return result;
            }

            // Existing premium lines are removed first so that repeated calls do not stack them.
            // Because && binds tighter than ||, the filter takes any line with category 0, plus
            // category -2 lines whose Memo is "Premium". ToList copies the matches, so removing
            // from ItemList does not disturb the enumeration.
            foreach (SaleItemData saleItemData in _saleOrderData.ItemList.Where(c => c.ItemCategoryId == 0 || c.ItemCategoryId == -2 && c.Memo == "Premium").ToList())
            {
                _saleOrderData.ItemList.Remove(saleItemData);
            }

            List<SaleItemData> preminumItemList = new List<SaleItemData>();

            foreach (DeskData deskData in _saleOrderData.DeskList)
            {
                // Looks up the orders linked to this desk by its name, with their items, member
                // info and desks attached, earliest opened first, so index 0 below is the oldest
                // order.
                SaleOrderQuery saleOrderQuery = new SaleOrderQuery();
                saleOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleOrderQuery.CardNo = deskData.DeskName;
                saleOrderQuery.IsAttachItems = "1";
                saleOrderQuery.IsAttachMemberInfo = "1";
                saleOrderQuery.IsAttachDesks = "1";
                saleOrderQuery.IsAscOrderBy = "1"; // 按开台时间升序排序

                DeskProxy deskProxy = new DeskProxy();
                List<SaleOrderData> saleOrderList = deskProxy.SelectMasterDeskOrders(saleOrderQuery).Data;
                // For a non-master desk in a multi-desk order, the desk's oldest linked order
                // decides whether to go on. With no premium lines, processing continues. With
                // exactly one premium line, it continues only if that line's item maps to a
                // Percentage rule. In every other case the whole desk is skipped.
                if (saleOrderList.Count > 0 && _saleOrderData.DeskList.Count > 1 && deskData.IsMaster == "0")
                {
                    if (saleOrderList[0].ItemList.Exists(f => f.ItemCategoryId == 0 || f.ItemCategoryId == -2 && f.Memo == "Premium"))
                    {
                        List<SaleItemData> saleItemDataList = saleOrderList[0].ItemList.FindAll(f => f.ItemCategoryId == 0 || f.ItemCategoryId == -2 && f.Memo == "Premium");

                        if (saleItemDataList.Count != 1)
                        {
                            continue;
                        }

                        PremiumQuery itemPremiumQuery = new PremiumQuery()
                        {
                            TenantId = _saleOrderData.TenantId,
                        };
                        // The filter is built as text from the item id; for example, item 1001
                        // gives "itemid=1001".
                        itemPremiumQuery.Where = "itemid=" + saleItemDataList[0].ItemId;
                        SQLResult<List<PremiumData>> itemPremiumList = premiumDao.Select(itemPremiumQuery);
                        if (itemPremiumList.Data.Count == 0 || itemPremiumList.Data[0].ValueType != PremiumValueType.Percentage)
                        {
                            continue;
                        }
                    }
                }

                // A rule matches when it targets the desk's area or the desk itself. The checks
                // below then narrow each match by master flag and value type.
                foreach (PremiumData premiumData in premiumList.Data)
                {
                    bool isAddPremium = premiumData.ApplyObjectType == ApplyObjectType.Area && deskData.AreaId == premiumData.ApplyObjectId ||
                                        premiumData.ApplyObjectType == ApplyObjectType.Desk && deskData.DeskId == premiumData.ApplyObjectId;
                    if (isAddPremium)
                    {
                        if (_saleOrderData.DeskList.Count > 1)
                        {
                            // With several desks, a master desk accepts any matching rule and a
                            // non-master desk accepts only Number rules. A Percentage rule is then
                            // reassigned to apply only on the desk equal to the order's own
                            // DeskData, whatever its master flag.
                            isAddPremium = (deskData.IsMaster == "1" || (deskData.IsMaster == "0" && premiumData.ValueType == PremiumValueType.Number));
                            if(premiumData.ValueType == PremiumValueType.Percentage) //如果是按百分比计算 桌下绑定的积分礼品
                            {
                                isAddPremium = _saleOrderData.DeskData.DeskId == deskData.DeskId;
                            }
                        }
                        else
                        {
                            // With one desk, only a master desk qualifies. A Percentage rule is
                            // the exception: it applies when the order's DeskData id is 0 or
                            // equals this desk's id.
                            isAddPremium = deskData.IsMaster == "1";
                            if (premiumData.ValueType == PremiumValueType.Percentage) //如果是按百分比计算 桌下绑定的积分礼品
                            {
                                isAddPremium = (_saleOrderData.DeskData.DeskId == 0 || _saleOrderData.DeskData.DeskId == deskData.DeskId);
                            }
                        }
                    }

                    if (isAddPremium)
                    {
                        decimal saleAmount = 0;
                        decimal quantity = 0;

                        switch (premiumData.ValueType)
                        {
                            // Number gives one line priced at the rule value; for example, value 5
                            // gives quantity 1 at 5 and raises SaleAmount by 5.
                            case PremiumValueType.Number:
                                {
                                    saleAmount = premiumData.Value;
                                    quantity = 1;
                                    _saleOrderData.SaleAmount += saleAmount;
                                    break;
                                }
                            // ConsumerCount gives a line whose quantity is the guest count at the
                            // rule value, while SaleAmount rises by the value once. For example, 4
                            // guests at value 3 give a line of 4 × 3 and add 3 to SaleAmount.
                            case PremiumValueType.ConsumerCount:
                                {
                                    saleAmount = premiumData.Value;
                                    quantity = _saleOrderData.ConsumerCount;
                                    _saleOrderData.SaleAmount += saleAmount;
                                    break;
                                }
                            case PremiumValueType.Percentage:
                                {
                                    // Percentage rebuilds SaleAmount from the order's current
                                    // lines, which hold no premium lines at this point: old ones
                                    // were removed above and new ones wait in preminumItemList.
                                    // For example, lines summing to 200 with value 10 give a line
                                    // of 20 and a SaleAmount of 220.
                                    _saleOrderData.SaleAmount = 0;
                                    foreach (SaleItemData saleItemData in _saleOrderData.ItemList)
                                    {
                                        _saleOrderData.SaleAmount += (saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount);
                                    }
                                    saleAmount = _saleOrderData.SaleAmount * premiumData.Value / 100;
                                    _saleOrderData.SaleAmount += saleAmount;
                                    quantity = 1;
                                    break;
                                }
                            // Other value types still produce a line, with price and quantity both
                            // 0.
                            default:
                                break;
                        }

                        CreatePremium(preminumItemList, premiumData, saleAmount, quantity);
                    }
                }
            }

            // Premium lines are merged and appended only after every desk is processed, so the
            // Percentage totals above never include them.
            GroupPremium(_saleOrderData, preminumItemList);

            return result;
        }

        /// <summary>
        /// Builds one premium sale line and adds it to the working list. The item code is the item
        /// id as text, and the Memo "Premium" is what the grouping keys on and the earlier filters
        /// check.
        /// </summary>
        private void CreatePremium(List<SaleItemData> preminumItemList, PremiumData _preminumData, decimal _price, decimal _quantity)
        {
            SaleItemData saleItemData = new SaleItemData();
            saleItemData.SalePrice = saleItemData.OriginalPrice = _price;
            saleItemData.SaleQuantity = _quantity;
            saleItemData.ItemData = new ItemData();
            saleItemData.ItemData.ItemId = _preminumData.ItemId;
            saleItemData.ItemData.ItemCode = _preminumData.ItemId.ToString();
            saleItemData.ItemData.ItemName = _preminumData.PremiumName;
            saleItemData.Memo = "Premium";
            saleItemData.ItemData.PriceData = new ItemPriceData()
            {
                RetailPrice = _price,
            };

            saleItemData.PremiumData = _preminumData;
            saleItemData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
            if (string.IsNullOrEmpty(saleItemData.CreateTime))
            {
                saleItemData.CreateTime = SysEnvironment.WorkTime;
            }

            preminumItemList.Add(saleItemData);
        }

        /// <summary>
        /// Merges lines that share memo, item id, code and name: quantities are added and the
        /// highest price is kept. For example, two lines of item 7 at prices 5 and 8, quantity 1
        /// each, become one line of quantity 2 at 8. Merged lines carry only the fields set here,
        /// so the PremiumData, OperCode and CreateTime set in CreatePremium are not copied.
        /// </summary>
        private void GroupPremium(SaleOrderData _saleOrderData, List<SaleItemData> preminumItemList)
        {
            List<SaleItemData> preminumItemList2 = preminumItemList.GroupBy(u => new { u.Memo, u.ItemData.ItemId, u.ItemData.ItemCode, u.ItemData.ItemName })
                                                       .Select(u => new SaleItemData()
                                                       {
                                                           SaleQuantity = u.Sum(p => p.SaleQuantity),
                                                           SalePrice = u.Max(p => p.SalePrice),
                                                           OriginalPrice = u.Max(p => p.SalePrice),
                                                           Memo = u.Key.Memo,
                                                           ItemData = new ItemData()
                                                           {
                                                               ItemId = u.Key.ItemId,
                                                               ItemCode = u.Key.ItemCode,
                                                               ItemName = u.Key.ItemName,
                                                               PriceData = new ItemPriceData()
                                                               {
                                                                   RetailPrice = u.Max(p => p.SalePrice),
                                                               }
                                                           },
                                                       }).ToList();

            if (preminumItemList2.Count > 0)
            {
                _saleOrderData.ItemList.AddRange(preminumItemList2);
            }
        }
        #endregion API
    }
}
