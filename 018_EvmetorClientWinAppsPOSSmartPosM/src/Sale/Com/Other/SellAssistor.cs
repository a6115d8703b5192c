/*
 * Checks whether menu items and set meals can still be sold in the requested quantity, and records
 * sales against stock and disabled flags, showing a prompt or error box to the cashier when
 * something fails. All methods are static; each creates its own proxy per call, and they share no
 * state. The three check methods return Data true to allow the sale and false to block it. They
 * differ in where the stock state comes from (a proxy query or a sell-off list passed in) and in
 * whether quantities already on the current order are added. A set meal is checked or updated
 * through its child items, each scaled by its package quantity, and a plain item is handled on its
 * own; catch blocks log the exception and show its message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other
{
    /// <summary>
    /// SellAssistor 操作类
    /// </summary>
    public class SellAssistor
    {
        /// <summary>
        /// Checks only the quantity asked for, without counting what is already on the order. With
        /// _isIgnoreSaleState set, it returns Data true at once and queries nothing. For a set
        /// meal, each child is queried with PackageQuantity × _sellQuantity, and the parent's own
        /// state is not queried. The first child that is disabled or over stops the loop with Data
        /// false and is named in the prompt. A plain item is queried with _sellQuantity. Example: a
        /// child with package quantity 2, with 3 meals sold, is queried for 6.
        /// </summary>
        public static SQLResult<bool> SelectSaleStatus(ItemData _itemData, decimal _sellQuantity,bool _isIgnoreSaleState=false)
        {
            SQLResult<bool> ret = new SQLResult<bool>() { Data = true };
            try
            {
                if (_isIgnoreSaleState)
                {
                    return ret;
                }
                SellOffProxy proxy = new SellOffProxy();
                //判断是否套餐
                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    //1.验证套餐下栏目子商品的状态
                    foreach (ItemData item in _itemData.ChildItems)
                    {
                        SQLResult<SaleState> ret1 = proxy.SelectSaleStatus(item, item.PackageQuantity * _sellQuantity,_isIgnoreSaleState);
                        if (!string.IsNullOrEmpty(ret1.ErrMessage))
                        {
                            MessageBox.Show(ret1.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return ret;
                        }
                        #region 判断商品状态
                        if (ret1.Data == SaleState.disabled)
                        {
                            SysUIAssistor.ShowPromptWithOffset(string.Format("{0}已经售完！", item.ItemName), "", 30, null);
                            ret.Data = false;
                            return ret;
                        }
                        if (ret1.Data == SaleState.over)
                        {
                            SysUIAssistor.ShowPromptWithOffset(string.Format("{0}数量不足！", item.ItemName), "", 30, null);
                            ret.Data = false;
                            return ret;
                        } 
                        #endregion
                    }
                    return ret;
                }
                //2.验证单个商品状态
                SQLResult<SaleState> ret2 = proxy.SelectSaleStatus(_itemData, _sellQuantity,_isIgnoreSaleState);
                if (!string.IsNullOrEmpty(ret2.ErrMessage))
                {
                    MessageBox.Show(ret2.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return ret;
                }
                if (_isIgnoreSaleState)
                {
                    ret.Data = true;
                    return ret;
                }
                #region 判断商品状态
                // Only disabled and over block the sale. These prompts carry no item name and pass
                // the extra true argument, unlike the per-child prompts above.
                switch (ret2.Data)
                {
                    case SaleState.disabled:
                        SysUIAssistor.ShowPromptWithOffset("已经售完！", "", 30, null,true);
                        ret.Data = false;
                        break;
                    case SaleState.over:
                        SysUIAssistor.ShowPromptWithOffset("数量不足！", "", 30, null,true);
                        ret.Data = false;
                        break;
                    // Any state other than disabled or over allows the sale.
                    default:
                        ret.Data = true;
                        break;
                } 
                #endregion
            }
            catch (Exception ex)
            {
                // The "->2" prefix separates this method's log lines from those of the other check
                // methods.
                GLog.Instance.WriteLog(string.Format("SellAssistor->2:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("SellAssistor->2:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// Checks the item against the whole current order rather than the new quantity alone.
        /// _Newlist holds the lines already on the order, and an item is counted there both as a
        /// plain line and as a child inside set-meal lines. For a set meal, each child is checked
        /// through the proxy against that total, scaled by the table count. For a plain item, no
        /// table count is applied. The result is Data true when the sale is allowed or skipped, and
        /// false on the first disabled or over result.
        /// </summary>
        public static SQLResult<bool> SelectSaleNewStatus(ItemData _itemData,List<SaleItemData> _Newlist, decimal _sellQuantity,int _tableNum=0 ,bool _isIgnoreSaleState = false)
        {
            SQLResult<bool> ret = new SQLResult<bool>() { Data = true };
            try
            {
                if (_isIgnoreSaleState)
                {
                    return ret;
                }
                SellOffProxy proxy = new SellOffProxy();

                //判断是否套餐
                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    //1.验证套餐下栏目子商品的状态
                    #region 验证套餐下栏目子商品的状态
                    foreach (ItemData item in _itemData.ChildItems)
                    {
                        // Plain order lines for this child: SaleQuantity summed over lines with
                        // the same ItemId, or 0 when none match.
                        decimal NewQuantity = _Newlist.Where(x => x.ItemId == item.ItemId).Sum(x=>x.SaleQuantity);

                        decimal ListsQuantity = default(decimal);

                        decimal x1Quantity = default(decimal);

                        // Adds this component's share of set meals already on the order. For each
                        // line with children, the matching children's SaleQuantity is multiplied
                        // by the line's own SaleQuantity. Example: a line of 2 meals holding 1 of
                        // the component each adds 2. Lines without children add nothing here.
                        foreach (SaleItemData Newitem in _Newlist)
                        {
                            if (Newitem.ChildItems != null && Newitem.ChildItems.Count() >= 1)
                            {
                                x1Quantity = default(decimal);
                                x1Quantity = Newitem.ChildItems.Where(x => x.ItemId == item.ItemId).Sum(x => Newitem.SaleQuantity * x.SaleQuantity);
                                ListsQuantity += x1Quantity;
                            }
                        }
                        // The checked quantity covers the whole order and all tables: lines
                        // already on the order for this component plus the package share of the
                        // new set meals, times the table count. For example, 2 on the order plus
                        // package quantity 3 × 1 meal, at 2 tables, checks (2 + 3) × 2 = 10. A
                        // _tableNum of 0 counts as one table.
                        NewQuantity = (NewQuantity + ListsQuantity + item.PackageQuantity * _sellQuantity) * Math.Max(_tableNum, 1);

                        // The query uses the combined total, not the new share alone, so quantity
                        // already on the order counts against the limit.
                        SQLResult<SaleState> ret1 = proxy.SelectSaleStatus(item, NewQuantity, _isIgnoreSaleState);

                        if (!string.IsNullOrEmpty(ret1.ErrMessage))
                        {
                            MessageBox.Show("SellAssistor->1:" + ret1.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return ret;
                        }

                        #region 判断商品状态
                        // The first failing child stops the loop with its name in the prompt, and
                        // later children are not checked.
                        if (ret1.Data == SaleState.disabled)
                        {
                            SysUIAssistor.ShowPromptWithOffset(string.Format("{0}已经售完！", item.ItemName), "", 30, null);
                            ret.Data = false;
                            return ret;
                        }
                        if (ret1.Data == SaleState.over)
                        {
                            SysUIAssistor.ShowPromptWithOffset(string.Format("{0}数量不足！", item.ItemName), "", 30, null);
                            ret.Data = false;
                            return ret;
                        }
                        #endregion
                    }
                    #endregion
                    return ret;
                }
                //2.验证单个商品状态
                decimal ratesaleQty = _Newlist.Where(x => x.ItemId == _itemData.ItemId).Sum(x=>x.SaleQuantity);//获取当前单子的数量

                decimal Qty = default(decimal);

                decimal x2Quantity = default(decimal);


                // Runs the same set-meal scan as for children, now for the item itself. Example: a
                // line of 2 meals each holding 1 of the item adds 2. With 3 on plain lines and 2
                // new, the check is 2 + 3 + 2 = 7, and no table count applies.
                foreach (SaleItemData Newitem in _Newlist)
                {
                    if (Newitem.ChildItems != null && Newitem.ChildItems.Count() >= 1)
                    {
                        x2Quantity = default(decimal);
                        x2Quantity = Newitem.ChildItems.Where(x => x.ItemId == _itemData.ItemId).Sum(x => Newitem.SaleQuantity * x.SaleQuantity);
                        Qty += x2Quantity;
                    }
                }

                // The quantity checked is the plain order lines for this item plus the new
                // quantity. For example, 3 on the order plus 2 new checks 5. This line adds to
                // the set-meal total summed in the loop above.
                Qty += ratesaleQty + _sellQuantity;

                SQLResult<SaleState> ret2 = proxy.SelectSaleStatus(_itemData, Qty, _isIgnoreSaleState);

                if (!string.IsNullOrEmpty(ret2.ErrMessage))
                {
                    MessageBox.Show(ret2.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return ret;
                }

                if (_isIgnoreSaleState)
                {
                    ret.Data = true;
                    return ret;
                }

                #region 判断商品状态
                // These prompts name the item and leave out the trailing true argument that
                // SelectSaleStatus passes.
                switch (ret2.Data)
                {
                    case SaleState.disabled:
                        SysUIAssistor.ShowPromptWithOffset(string.Format("{0}已经售完！", _itemData.ItemName), "", 30, null);
                        ret.Data = false;
                        break;
                    case SaleState.over:
                        SysUIAssistor.ShowPromptWithOffset(string.Format("{0}数量不足！", _itemData.ItemName), "", 30, null);
                        ret.Data = false;
                        break;
                    default:
                        ret.Data = true;
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The bare "SellAssistor:" prefix marks this method's log lines.
                GLog.Instance.WriteLog(string.Format("SellAssistor:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("SellAssistor:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same quantity rules as SelectSaleNewStatus, but takes the state from
        /// _selloffdata instead of querying the proxy: the first SellOffData with a matching ItemId
        /// is passed with the total to proxy.GetSaleState. An item with no matching record is not
        /// limited. A child without a record is skipped, and a plain item without one returns Data
        /// true. GetSaleState returns the state directly, so there is no ErrMessage to check.
        /// </summary>
        public static SQLResult<bool> SelectAllNewStatus(ItemData _itemData, List<SaleItemData> _Newlist, List<SellOffData> _selloffdata
            , decimal _sellQuantity, int _tableNum = 0, bool _isIgnoreSaleState = false)
        {
            SQLResult<bool> ret = new SQLResult<bool>() { Data = true };
            try
            {
                if (_isIgnoreSaleState)
                {
                    return ret;
                }
                SellOffProxy proxy = new SellOffProxy();

                //1.判断是否套餐
                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    #region 1.1 验证套餐下栏目子商品的状态
                    foreach (ItemData item in _itemData.ChildItems)
                    {
                        // Only predata[0] is used, and any further records for the same ItemId are
                        // ignored.
                        List<SellOffData> predata = _selloffdata.Where(x => x.ItemId == item.ItemId).ToList();

                        if (predata != null && predata.Count >= 1)
                        {
                            decimal NewQuantity = _Newlist.Where(x => x.ItemId == item.ItemId).Sum(x => x.SaleQuantity);

                            decimal ListsQuantity = default(decimal);

                            decimal x1Quantity = default(decimal);

                            foreach (SaleItemData Newitem in _Newlist)
                            {
                                if (Newitem.ChildItems != null && Newitem.ChildItems.Count() >= 1)
                                {
                                    x1Quantity = default(decimal);
                                    x1Quantity = Newitem.ChildItems.Where(x => x.ItemId == item.ItemId).Sum(x => Newitem.SaleQuantity * x.SaleQuantity);
                                    ListsQuantity += x1Quantity;
                                }
                            }
                            // Uses the same whole-order formula as SelectSaleNewStatus: (quantity
                            // on the order + package quantity × meals) × table count, with 0 tables
                            // counted as one.
                            NewQuantity = (NewQuantity + ListsQuantity + item.PackageQuantity * _sellQuantity) * Math.Max(_tableNum, 1);

                            SaleState state = proxy.GetSaleState(predata[0], NewQuantity);

                            if (state == SaleState.disabled)
                            {
                                SysUIAssistor.ShowPromptWithOffset(string.Format("{0}已经售完！", item.ItemName), "", 30, null);
                                ret.Data = false;
                                return ret;
                            }
                            if (state == SaleState.over)
                            {
                                SysUIAssistor.ShowPromptWithOffset(string.Format("{0}数量不足！", item.ItemName), "", 30, null);
                                ret.Data = false;
                                return ret;
                            }
                        }
                    }
                    #endregion
                    return ret;
                }
                // Plain order lines for this item are summed before the record lookup and are used
                // only if a record exists.
                decimal QttyN = _Newlist.Where(x => x.ItemId == _itemData.ItemId).Sum(x => x.SaleQuantity);

                List<SellOffData> data = _selloffdata.Where(x => x.ItemId == _itemData.ItemId).ToList();

                // With no sell-off record, this item has no limit, so the sale is allowed.
                if (data == null || data.Count < 1)
                {
                    ret.Data = true;
                    return ret;
                }

                decimal QttyN1 = default(decimal);

                decimal x2Quantity = default(decimal);


                foreach (SaleItemData Newitem in _Newlist)
                {
                    if (Newitem.ChildItems != null && Newitem.ChildItems.Count() >= 1)
                    {
                        x2Quantity = default(decimal);
                        x2Quantity = Newitem.ChildItems.Where(x => x.ItemId == _itemData.ItemId).Sum(x => Newitem.SaleQuantity * x.SaleQuantity);
                        QttyN1 += x2Quantity;
                    }
                }

                // Adds the plain order lines and the new quantity to the set-meal share, with no
                // table count, as in SelectSaleNewStatus. Example: one meal line of 3 holding 2
                // each gives 6, and adding 1 plain and 1 new checks 8.
                QttyN1 += QttyN + _sellQuantity;

                SaleState state2 = proxy.GetSaleState(data[0], QttyN1);

                switch (state2)
                {
                    case SaleState.disabled:
                        SysUIAssistor.ShowPromptWithOffset(string.Format("{0}已经售完！", _itemData.ItemName), "", 30, null);
                        ret.Data = false;
                        break;
                    case SaleState.over:
                        SysUIAssistor.ShowPromptWithOffset(string.Format("{0}数量不足！", _itemData.ItemName), "", 30, null);
                        ret.Data = false;
                        break;
                    default:
                        ret.Data = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The "SellAssistor1" prefix marks this method's log lines.
                GLog.Instance.WriteLog(string.Format("SellAssistor1:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("SellAssistor1:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// Records a sale against stock. The item itself is updated with _sellQuantity first. For a
        /// set meal, each child is then updated with PackageQuantity × _sellQuantity. It stops at
        /// the first ErrMessage with Data false, and nothing here reverses the updates already
        /// made, including the parent's. An exception also sets Data false.
        /// </summary>
        public static SQLResult<bool> UpdateQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            SQLResult<bool> ret = new SQLResult<bool>() { Data = true };
            try
            {
                SellOffProxy proxy = new SellOffProxy();
                // For a set meal, the parent is updated as well as its children, whereas the check
                // methods query only the children.
                SQLResult<ItemData> ret2 = proxy.UpdateQuantityBySaleQuantity(_itemData, _sellQuantity);
                if (!string.IsNullOrEmpty(ret2.ErrMessage))
                {
                    MessageBox.Show(ret2.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ret.Data = false;
                    return ret;
                }
                //套餐子商品
                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    foreach (ItemData item in _itemData.ChildItems)
                    {
                        // The package quantity is multiplied as it is, so 1.5 per meal × 2 meals
                        // deducts 3.
                        ret2 = proxy.UpdateQuantityBySaleQuantity(item, item.PackageQuantity * _sellQuantity);
                        if (!string.IsNullOrEmpty(ret2.ErrMessage))
                        {
                            MessageBox.Show(ret2.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ret.Data = false;
                            return ret;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The "SellAssistor2" prefix is shared with UpdateDisabledState.
                ret.Data = false;
                GLog.Instance.WriteLog(string.Format("SellAssistor2:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("SellAssistor2:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// Sets the item's disabled state through ItemProxy, passing _value unchanged. On a proxy
        /// error or an exception, Data becomes false and ErrMessage holds the message, so callers
        /// can read the reason as well as the user seeing the box.
        /// </summary>
        public static SQLResult<bool> UpdateDisabledState(ItemData _itemData, string _value)
        {
            SQLResult<bool> ret = new SQLResult<bool>() { Data = true };
            try
            {
                SQLResult<bool> ret2 = new ItemProxy().UpdateDisabledState(_itemData,_value);
                if (!string.IsNullOrEmpty(ret2.ErrMessage))
                {
                    MessageBox.Show(ret2.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ret.Data = false;
                    // Copying the proxy's message lets callers see why the update failed, not only
                    // that it did.
                    ret.ErrMessage = ret2.ErrMessage;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                ret.Data = false;
                ret.ErrMessage = ex.Message;
                // UpdateQuantity logs under the same "SellAssistor2" prefix, so the prefix alone
                // does not tell which method wrote the line.
                GLog.Instance.WriteLog(string.Format("SellAssistor2:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("SellAssistor2:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }
    }
}
