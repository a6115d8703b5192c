/*
 * Helper functions for point-of-sale orders: they build and copy order line data, number lines for
 * display, turn order, payment and line-progress enums into Chinese labels and colors, and apply
 * per-line or whole-order discounts. Whole-order discounting starts in SetSaleOrderDiscount. It
 * checks the entered percent or amount against the operator's minimum rate and stores the order
 * rate. It then passes that rate to SetSaleOrderDiscount_Items, which spreads it over the
 * discountable lines, and finally re-sums the order's SaleAmount. Discount results come back in an
 * SQLResult: ErrKey "nogrant" marks a rate below the operator's limit, and ErrMessage carries
 * range errors. SetDisocuntIcon and ResetDisocuntResonByType read the RecNo and Owner values that
 * ResetAssistData assigns, so numbering should happen first.
 */
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BusinessCenter;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 订单工具类
    /// </summary>
    public class SaleOrderTool
    {
        /// <summary>
        /// 复制数据
        /// </summary>
        /// <param name="_orderData"></param>
        /// <returns></returns>
        public static SaleOrderData CopySaleOrderData(SaleOrderData _orderData)
        {
            // The result is whatever Serial.Copy produces, cast with "as", so a result that is not
            // a SaleOrderData comes back as null instead of throwing.
            object obj= Serial.Copy(_orderData);
            return obj as SaleOrderData;
        }
        /// <summary>
        /// 复制订单菜品数据编辑菜品
        /// </summary>
        /// <param name="_itemData"></param>
        /// <returns></returns>
        public static SaleItemData CreateSaleItemData(ItemData _itemData)
        {
            // Builds a line for one menu item and recurses into its child items, so a package
            // yields a tree of lines that mirrors the item tree.
            SaleItemData saleItem= new SaleItemData()
            {
                ItemData=_itemData
            };
            //基本信息
            if (_itemData.PriceData == null)
            {
                // The passed-in ItemData is modified here, so after this call its PriceData is
                // never null for later readers either.
                _itemData.PriceData = new ItemPriceData();
            }
            // Both prices start at the retail price, so a new line begins undiscounted: SalePrice
            // equals OriginalPrice.
            saleItem.OriginalPrice = _itemData.PriceData.RetailPrice;
            saleItem.SalePrice = _itemData.PriceData.RetailPrice;
            // A top-level line always starts at quantity 1; only child lines get a different
            // quantity, in the loop below.
            saleItem.SaleQuantity = 1;
            //数不为0的菜品是单品或者套菜
            if (_itemData.ChildItems != null )
            {
                //将所有的品项都列出来
                foreach (var item in _itemData.ChildItems)
                {
                    // Each recursive call sets the child's quantity to 1, and the next line
                    // immediately overwrites it with the package quantity.
                    var citem = CreateSaleItemData(item);
                    // For example, a set meal whose ItemData lists a drink with PackageQuantity 2
                    // gets a child line with SaleQuantity 2.
                    citem.SaleQuantity = item.PackageQuantity;
                    saleItem.ChildItems.Add(citem);
                }
            }
            return saleItem;
        }
        /// <summary>
        /// 重置项的设置
        /// </summary>
        /// <param name="_saleItemData"></param>
        public static void ResetAssistData(List<SaleItemData> _list)
        {
            //在得到数据后设置一下菜品标识
            for (int i = 0; i < _list.Count; i++)
            {
                var itemData = _list[i];
                // Top-level lines are numbered from "1" in list order. Each call renumbers the
                // whole list, so this should be rerun after lines are added, removed or reordered.
                itemData.RecNo = (i + 1).ToString();
                if (itemData.ChildItems != null)
                {
                    for (int j = 0; j < itemData.ChildItems.Count; j++)
                    {
                        itemData.ChildItems[j].RecNo = "  " + (i + 1) + "-" + (j + 1);
                        // Owner links a child back to its parent line; ResetDisocuntResonByType
                        // treats a non-null Owner as a child line and gives it no gift label.
                        itemData.ChildItems[j].Owner = itemData;
                    }
                }
            }
        }
        /// <summary>
        /// 订单类别名称
        /// </summary>
        /// <param name="_orderType"></param>
        /// <returns></returns>
        public static string GetOrderTypeName(OrderType _orderType)
        {
            // Enum values other than SALE, RETURN and GIFT fall through the switch and return an
            // empty string.
            string _name = "";
            switch (_orderType)
            {
                case OrderType.SALE: _name = "销售"; break;
                case OrderType.RETURN:
                    _name = "退货"; break;
                case OrderType.GIFT:
                    _name = "赠送"; break;
            }
            return _name;
        }
        /// <summary>
        /// 得到订单类型列表
        /// </summary>
        /// <returns></returns>
        public static List<ComItemData> GetFromTypeList()
        {
            // The list is fixed, in this display order: 快餐, 正餐, 扫码点餐, 美团. Each Value is the string
            // form of an integer code.
            List<ComItemData> list = new List<ComItemData>();
            ComItemData data = null;

            data = new ComItemData();
            data.Text = "快餐";
            data.Value = 6.ToString();
            list.Add(data);

            data = new ComItemData();
            data.Text = "正餐";
            data.Value = 5.ToString(); ;
            // 正餐 is the only entry given a Tag; the other three leave Tag at its default.
            data.Tag = 1;
            list.Add(data);

            data = new ComItemData();
            data.Text = "扫码点餐";
            data.Value = 1.ToString();
            list.Add(data);

            data = new ComItemData();
            data.Text = "美团";
            data.Value = 3.ToString();
            list.Add(data);

            return list;
        }
        /// <summary>
        /// 订单来源
        /// </summary>
        /// <param name="_fromtType"></param>
        /// <returns></returns>
        public static string GetFromTypeText(string _fromtType)
        {
            // Any string not matched below, including null, is shown as "前台"; matching is exact
            // and case-sensitive, so "meituan" does not map to 美团.
            string _text = "";
            switch (_fromtType)
            {
                case "scan": _text = "扫码点餐"; break;
                case "ELM": _text = "饿了么"; break;
                case "MeiTuan": _text = "美团"; break;
                default: _text = "前台"; break;
            }
            return _text;
        }
        /// <summary>
        /// Enum overload of the text lookup. Its fallback label is "快餐", not "前台" as in the string
        /// overload, so the two overloads differ for unlisted sources.
        /// </summary>
        public static string GetFromTypeText(OrderFromType _fromtType)
        {
            string _text = "";
            switch (_fromtType)
            {
                case OrderFromType.Scan: _text = "扫码点餐"; break;
                case OrderFromType.ELM: _text = "饿了么"; break;
                case OrderFromType.MeiTuan: _text = "美团"; break;
                default: _text = "快餐"; break;
            }
            return _text;
        }
        /// <summary>
        /// 获得订单类型
        /// </summary>
        /// <returns></returns>
        public static List<ComItemData> GetOrderTypeList()
        {
            // Only two entries are offered, 销售 with Value "0" and 退货 with Value "1"; gift orders
            // are not in this list even though GetOrderTypeName names them.
            List<ComItemData> list = new List<ComItemData>();
            ComItemData data = null;
            data = new ComItemData();
            data.Text = "销售";
            data.Value = "0";
            list.Add(data);

            data = new ComItemData();
            data.Text = "退货";
            data.Value = "1";
            list.Add(data);
            return list;
        }
        /// <summary>
        /// 订单状态
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static string GetStateText(OrderState _state, OrderPayState _payState = OrderPayState.Empty)
        {
            // States not matched below, and OrderState.Advance, which sets no text, return an
            // empty string.
            string _text = "";
            switch (_state)
            {
                case OrderState.UnReceive:
                    _text = "未接单";
                    break;
                case OrderState.Rejected:
                    _text = "已拒绝";
                    break;
                case OrderState.Received:
                    _text = "已接单";
                    //根据订单状态进行调整
                    if (_payState != OrderPayState.UnPay)
                    {
                        // Any pay state other than UnPay, including the default Empty, turns "已接单"
                        // into "待结帐". So calling with one argument labels a received order as
                        // awaiting checkout.
                        _text = "待结帐";
                    }
                    break;
                case OrderState.UserCancel:
                    _text = "用户取消";
                    break;
                case OrderState.AutoCancel:
                    _text = "超时自动取消";
                    break;

                case OrderState.Cache: 
                    _text = "存单"; 
                    break;
                case OrderState.Place:
                    _text = "已下单";
                    break;
                case OrderState.Using:
                    _text = "就餐中";
                    break;
                case OrderState.PrePay:
                    _text = "预支付";
                    break;
                case OrderState.Pay:
                    _text = "已结帐";
                    break;
                case OrderState.Finished:
                    _text = "结束";
                    break;

                case OrderState.Dispatching:
                    _text = "已配送";
                    break;
                case OrderState.Dispatched:
                    _text = "配送完成";
                    break;
                case OrderState.Cancel:
                    _text = "取消";
                    break;
                case OrderState.Confirmed:
                    _text = "待配送";
                    break;
                case OrderState.Refund:
                    _text = "退款";
                    break;
                case OrderState.Advance:
                    break;
                case OrderState.WaitRefund:
                    _text = "待退款";
                    break;
            }
            return _text;

        }
        /// <summary>
        /// 得到订单状态
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static Color GetStateColor(OrderState _state)
        {
            // Orange is the fallback for every state without its own case. That includes
            // Dispatching, whose case leaves the color unchanged, and states such as Cancel or
            // Refund that have no case here.
            Color _color = Color.Orange;
            switch (_state)
            {
                case OrderState.UnReceive:
                    _color = Color.Red;
                    break;
                case OrderState.Rejected:
                    _color = Color.Silver;
                    break;
                case OrderState.Received:
                    _color = Color.Black;
                    break;
                case OrderState.UserCancel:
                    _color = Color.Silver;
                    break;
                case OrderState.AutoCancel:
                    _color = Color.Silver;
                    break;

                case OrderState.Cache:
                    _color = Color.Black;
                    break;
                case OrderState.Place:
                    _color = Color.Black;
                    break;
                case OrderState.Using:
                    _color = Color.Black;
                    break;
                case OrderState.PrePay:
                    _color = Color.Black;
                    break;
                case OrderState.Pay:
                    _color = Color.Black;
                    break;
                case OrderState.Finished:
                    _color = Color.Black;
                    break;

                case OrderState.Dispatching:
                    break;
                case OrderState.Empty: _color = Color.Black; break;
            }
            return _color;

        }
        /// <summary>
        /// 基于付款技术订单状态
        /// </summary>
        /// <param name="_payState"></param>
        /// <returns></returns>
        public static string GetPayStateText(OrderPayState _payState)
        {
            // Pay states other than the four listed return an empty string; Empty maps to a
            // visible "空值" label, not to "".
            string _text = "";
            switch (_payState)
            {
                case OrderPayState.UnPay:
                    _text = "未支付";
                    break;
                case OrderPayState.Pay:
                    _text = "已支付";
                    break;
                case OrderPayState.Refund:
                    _text = "已退款";
                    break;
                case OrderPayState.Empty:
                    _text = "空值";
                    break;
            }
            return _text;
        }
        /// <summary>
        /// 菜品进度
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static string GetItemProgressStateText(SaleItemProgressStatus _state)
        {
            // Return and ReturnPrinted share the same "退" label, so the two cannot be told apart
            // from this text alone.
            string _text = "";
            switch (_state)
            {
                case SaleItemProgressStatus.WaitPrint:
                    _text = "»";
                    break;
                case SaleItemProgressStatus.Hangup:
                    _text = "待";
                    break;
                case SaleItemProgressStatus.Wakeup:
                    _text = "即";
                    break;
                case SaleItemProgressStatus.Urged:
                    _text = "催";
                    break;             
                case SaleItemProgressStatus.Printed:
                    _text = "厨";
                    break;
                case SaleItemProgressStatus.Return:
                case SaleItemProgressStatus.ReturnPrinted:
                    _text = "退";
                    break; 
                case SaleItemProgressStatus.None:
                    _text = "?";
                    break;
            }
            return _text;
        }
        /// <summary>
        /// 是否可以即起菜发送厨打
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public static bool IsCanWakeUp(SaleItemData _saleItemData)
        {
            // Lines whose Memo is exactly "Premium" can never be woken up, whatever their progress
            // state.
            if (_saleItemData.Memo == "Premium") return false;

            // Only lines still held (Hangup) or with no progress yet (None) qualify; lines already
            // printed, urged, woken or returned return false.
            return (_saleItemData.ProgressState == SaleItemProgressStatus.Hangup
                || _saleItemData.ProgressState == SaleItemProgressStatus.None);
        }
    
        /// <summary>
        /// 设置明细菜品折扣
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <param name="_discountType"></param>
        /// <param name="_rate"></param>
        public static SQLResult<bool> SetSaleItemDiscountPrice(SaleItemData _saleItemData
            , DiscountMode _discountMode, decimal _value, decimal _operatorRate)
        {  //1.判断授权
            // Data starts true and stays true on every early return below. Callers must check
            // ErrKey and ErrMessage to know whether a discount was applied; only a thrown
            // exception sets Data to false.
            var sqlret = new SQLResult<bool>();
            sqlret.Data = true;
            sqlret.ErrKey = string.Empty;
            try
            {
                switch (_discountMode)
                {
                    case DiscountMode.Precent:
                        // _value is a percentage, where 100 means full price. A rate below the
                        // operator's minimum is refused with ErrKey "nogrant", and the requested
                        // rate is returned in Tag.
                        if (_value < _operatorRate)
                        {
                            sqlret.ErrKey = "nogrant";
                            sqlret.Tag = _value;
                            return sqlret;
                        }
                        _saleItemData.DiscountType = DiscountType.DiscountOne;
                        // For example, OriginalPrice 30 with _value 80 gives SalePrice 24. This
                        // price is set even when the branch below then clears the discount type.
                        _saleItemData.SalePrice = _saleItemData.OriginalPrice * _value / 100;
                        if (_value > 0 && _value < 100)
                        {
                            _saleItemData.DiscountReason = DiscountReason.Manual;
                            _saleItemData.DiscountRate = _value;
                            sqlret.Tag = _value;
                        }
                        else
                        {
                            // A rate of 0, 100 or above is not recorded as a manual discount, and
                            // the line's discount type is reset to None; the computed SalePrice
                            // and DiscountRate are kept.
                            _saleItemData.DiscountReason = DiscountReason.None;
                            _saleItemData.DiscountRate = _value;
                            _saleItemData.DiscountType = DiscountType.None;
                        }
                        break;
                    case DiscountMode.Amount:

                        //1.需要检查口味加料是不允许打折的 如果口味加料金额未0则无所谓
                        decimal itemAmountNoDiscount = _saleItemData.OriginalSpecAmount + _saleItemData.OriginalAmount;
                        // This is the add-on and flavour part of the line that must not be
                        // discounted. It is the attached amount minus the spec amount, because the
                        // spec amount is already counted in itemAmountNoDiscount above.
                        decimal attitionAmountNoDiscount = _saleItemData.OriginalAttcahAmount - _saleItemData.OriginalSpecAmount;
                        // The entered total cannot be lower than the non-discountable add-ons.
                        // Failures here and below set only ErrMessage, leaving ErrKey empty.
                        if (_value < attitionAmountNoDiscount)
                        {
                            sqlret.ErrMessage = string.Format("由于加料口味金额不打折，输入金额[{0}]应不小于加料口味总金额[{1}]"
                                , _value.ToString(), attitionAmountNoDiscount.ToString());
                            return sqlret;
                        }
                        decimal itemOriginalAmount = _saleItemData.OriginalAttcahAmount + _saleItemData.OriginalAmount;
                        if (_value > itemOriginalAmount)
                        {
                            sqlret.ErrMessage = string.Format("输入金额[{0}]应不大于原总金额[{1}]"
                                , _value.ToString(), itemOriginalAmount.ToString());
                            return sqlret;
                        }
                        // After this step _value holds only the amount left for the discountable
                        // part of the line.
                        _value = _value - attitionAmountNoDiscount;//剥离加料口味
                        
                        decimal rate = 1;
                        if (itemAmountNoDiscount != 0)
                        {
                            // Worked example: OriginalAmount 20, OriginalSpecAmount 2 and
                            // OriginalAttcahAmount 5 give a base of 22 and add-ons of 3. Entering
                            // 14 leaves 11, so rate = 100 × 11 / 22 = 50. When the base is 0, the
                            // division is skipped and rate stays at 1.
                            rate = Math.Round(100 * _value / itemAmountNoDiscount, 4);
                        }
                        if (rate < _operatorRate)
                        {
                            sqlret.ErrKey = "nogrant";
                            sqlret.Tag = rate;
                            return sqlret;
                        }
                        _saleItemData.DiscountType = DiscountType.DiscountOne;
                        // The unit price is scaled by the derived rate and rounded to 4 decimals,
                        // so SalePrice for the 50 example is half of OriginalPrice.
                        _saleItemData.SalePrice = Math.Round(_saleItemData.OriginalPrice * rate / 100, 4);
                        _saleItemData.DiscountRate = rate;
                  
                        if (rate > 0 && rate < 100)
                        {
                            sqlret.Tag = rate;
                            _saleItemData.DiscountType = DiscountType.DiscountOne;
                            _saleItemData.DiscountReason = DiscountReason.Manual;
                        }
                        else if (rate == 0)
                        {
                            sqlret.Tag = rate;
                            _saleItemData.DiscountReason = DiscountReason.Reward;
                            _saleItemData.DiscountType = DiscountType.DiscountOne;
                        }
                        else
                        {
                            // Rates of 100 or more clear the discount type and reason, but the
                            // line keeps the SalePrice and DiscountRate computed above.
                            _saleItemData.DiscountType = DiscountType.None;
                            _saleItemData.DiscountReason = DiscountReason.None;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception in either mode is caught here and reported through Data = false
                // with the exception message; the line may already have been partly updated.
                sqlret.Data = false;
                sqlret.ErrMessage = string.Format("error from SaleOrderTool.SetSaleOrderDiscount原因:{0}", ex.Message);
            }
            return sqlret;

        }

        /// <summary>
        /// 设置菜品整单折扣
        /// </summary>
        /// <param name="_orderData"></param>
        /// <returns></returns>
        public static SQLResult<bool> SetSaleOrderDiscount(SaleOrderData _saleOrderData
            , DiscountMode _discountMode, decimal _value, decimal _operatorRate)
        {
            // The order object is changed in place; no copy is taken before the checks run.
            SaleOrderData _orderData = _saleOrderData;
            //1.判断授权
            var sqlret = new SQLResult<bool>();
            sqlret.Data = true;
            try
            {
                switch (_discountMode)
                {
                    case DiscountMode.Precent:
                        // Unlike the per-line version, a refused rate sets Data to false and
                        // returns the order's current DiscountRate in Tag, not the rejected value.
                        if (_value < _operatorRate)
                        {
                            sqlret.Data = false;
                            sqlret.Tag = _orderData.DiscountRate;
                            sqlret.ErrKey = "nogrant";
                            return sqlret;
                        }
                        // In percent mode only the order rate is stored here; line prices are
                        // updated later through SetSaleOrderDiscount_Items.
                        _orderData.DiscountRate = _value;
                        break;
                    case DiscountMode.Amount:

                        //1.需要检查口味加料是不允许打折的 如果口味加料金额未0则无所谓
                        decimal itemAmountNoDiscount = _orderData.OrginalSpecAmount + _orderData.OrginalItemAmount;
                        //1.口味加料金额不允许打折的 品项总金额-允许打折的品项总金额--退菜的不算在内
                        decimal itemAmountAllowDiscount = _orderData.OriginalAmount - _orderData.OrginalSpecAmount - _orderData.OrginalItemAmount;

                        // itemAmountAllowDiscount is the order total minus spec and item amounts,
                        // i.e. the add-on part that the message says cannot be discounted. A lower
                        // entered total is refused with ErrMessage only, and Data stays true.
                        if (_value < itemAmountAllowDiscount)
                        {
                            sqlret.ErrMessage = string.Format("由于加料口味金额不打折，输入金额[{0}]应不小于加料口味总金额[{1}]"
                                , _value.ToString(), itemAmountAllowDiscount.ToString());
                            return sqlret;
                        }
                        // Lines that may not be manually discounted count toward
                        // itemAmountNoDiscount but not toward AllowDiscountAmount, so the
                        // difference is their combined amount.
                        decimal itemAmountDiscountDisabled = itemAmountNoDiscount - _orderData.AllowDiscountAmount;

                        // This check only applies when such non-discountable lines exist; the
                        // entered total must then still cover them at full price.
                        if (itemAmountNoDiscount > _orderData.AllowDiscountAmount &&_value < (itemAmountDiscountDisabled))
                        {
                            sqlret.ErrMessage = string.Format("存在不允许手动打折的菜品，输入金额[{0}]应不小于不允许手动打折菜品的总金额[{1}]"
                                , _value.ToString(), itemAmountDiscountDisabled.ToString());
                            return sqlret;
                        }
                        decimal itemOriginalAmount = _orderData.OriginalAmount;
                        if (_value > itemOriginalAmount)
                        {
                            sqlret.ErrMessage = string.Format("输入金额[{0}]应不大于原总金额[{1}]"
                                , _value.ToString(), itemOriginalAmount.ToString());
                            return sqlret;
                        }
                        decimal rate =0;

                        // When there are no spec or item amounts, the amount entered has nothing
                        // to scale and the order rate becomes 0.
                        if (itemAmountNoDiscount==0)//不存在口味，折扣金额直接无意义
                        {
                            rate = 0;
                        }
                        else
                        {
                            // The fixed part (everything outside AllowDiscountAmount) is removed
                            // from the entered total, and the rest is taken as a percentage of the
                            // discountable amount. Example: OriginalAmount 100,
                            // AllowDiscountAmount 80 and an entered 84 give 100 × (84 − 20) / 80 =
                            // 80. A zero AllowDiscountAmount makes this division throw, and the
                            // catch below reports that.
                            rate = Math.Round(100 * (_value -(itemOriginalAmount-_orderData.AllowDiscountAmount)) / _orderData.AllowDiscountAmount, 4);
                        }
                        if (rate < _operatorRate)
                        {
                            sqlret.Data = false;
                            sqlret.Tag = rate;
                            sqlret.ErrKey = "nogrant";
                            return sqlret;
                        }
                        //无论是品项还是单据都是同样处理
                        _orderData.DiscountRate = rate;
                        break;
                }
                // Tag always returns the rate now stored on the order, whichever mode set it.
                sqlret.Tag = _orderData.DiscountRate;
                //根据实菜调整单据折扣类型
                if (_orderData.DiscountRate > 0 && _orderData.DiscountRate < 100)
                {
                    // Only a rate strictly between 0 and 100 marks the order as bill-discounted; 0
                    // and 100 both leave the type as None, although lines still get rate 0 in the
                    // item step.
                    _orderData.DiscountType = DiscountType.DiscountBill;
                }
                else
                {
                    _orderData.DiscountType = DiscountType.None;
                }
                // Line prices must be updated before the sum below, because the new SaleAmount is
                // built from the lines' own amounts.
                SetSaleOrderDiscount_Items(_orderData, _orderData.DiscountRate);
                //设置后再次计算太昂贵
                decimal sale_Amount = 0;
                // Like CalculateOrderSaleAmount, this sum leaves out returned lines.
                foreach (var item in _orderData.ItemList)
                {
                    if (item.ProgressState != SaleItemProgressStatus.Return
                        && item.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                    {
                        sale_Amount += item.SaleAmount + item.AttachAmount + item.ChildAttachAmount;
                    }
                }
                // The order's SaleAmount is replaced with this fresh total instead of being
                // adjusted by the discount.
                _orderData.SaleAmount = sale_Amount;
            }
            catch (Exception ex)
            {
                sqlret.Data = false;
                sqlret.ErrMessage = string.Format("error from SaleOrderTool.SetSaleOrderDiscount原因:{0}", ex.Message);
            }
            return sqlret;
        }
        /// <summary>
        /// 设置明细菜品折扣
        /// </summary>
        /// <param name="_orderData"></param>
        /// <param name="_rate"></param>
        private static void SetSaleOrderDiscount_Items(SaleOrderData _saleOrderData, decimal _rate)
        {
            // The rate is a percentage (80 means 80% of original price). Lines are updated in
            // place.
            SaleOrderData _orderData = _saleOrderData;
            //拆分折扣到各个菜品如果是0则无须拆分--PS：退菜的不算在内
            decimal salePriceHadCuted = 0;
            
            // Only lines flagged IsAllowDiscount are considered; their order in ItemList decides
            // which one is last and absorbs the rounding remainder.
            List<SaleItemData> itemDatas = _orderData.ItemList.FindAll(f =>
            {
                return f.IsAllowDiscount;
            });
            //在处理整单退货的时候退菜是完全折扣的，所以此时无需修改已退菜品的折扣
            for (int i=0;i< itemDatas.Count;i++)
            {
                SaleItemData item = itemDatas[i];
                // Lines with CategoryId 0, or whose default option does not carry exactly "Y", are
                // skipped. They add nothing to the running total and keep their current price.
                if (item.ItemData.CategoryId == 0) continue;
                if (item.ItemData.DefaultOptionData.IsAllowDiscount != "Y")
                {
                    continue;
                }
               
                    // Every line except the last in the filtered list gets its own price rounded
                    // to 2 decimals, so rounding differences build up in salePriceHadCuted.
                    if (i != itemDatas.Count - 1)
                    {
                        item.SalePrice = Math.Round(item.OriginalPrice * _rate / 100, 2);
                        //无需处理小数 数量末必能将所有金额搞到
                    }
                    else//最后一个
                    {
                        // The last line takes the remainder: the discounted target for
                        // AllowDiscounItemAmount minus what earlier lines already took, spread
                        // over its quantity. For example, with rate 80 and a target of 30 × 0.8 =
                        // 24, if earlier lines summed to 8.00 the last line with quantity 2 gets
                        // (24 − 8) / 2 = 8.00. A zero SaleQuantity here throws, and the caller's
                        // catch reports it.
                        item.SalePrice = Math.Round((_orderData.AllowDiscounItemAmount * _rate / 100 - salePriceHadCuted) / item.SaleQuantity, 2);
                    }
                    //为防止误差 只能按之前出来的金额（已做舍结）来算才正确
                    salePriceHadCuted += Math.Round(item.SaleAmount, 2);
                    // Every processed line carries the same rate as the order, including 0 and
                    // 100.
                    item.DiscountRate= _rate;
                    if (_rate > 0 && _rate < 100)
                    {
                        item.DiscountReason = DiscountReason.Manual;
                        //整张单子折扣的是同样的类型
                        item.DiscountType = DiscountType.DiscountBill;
                    }
                    else if (_rate == 0)
                    {
                        // A zero rate makes each processed line a reward (gift) under the bill
                        // discount type.
                        item.DiscountReason = DiscountReason.Reward;
                        item.DiscountType = DiscountType.DiscountBill;
                    }
                    else
                    {
                        // Rates of 100 or more clear the line's discount type and reason, even
                        // though its SalePrice was already recalculated above.
                        item.DiscountReason = DiscountReason.None;
                        item.DiscountType = DiscountType.None;
                    }

                
            }
          
        }
        /// <summary>
        /// 基于类型判断设置菜品折扣
        /// </summary>
        /// <param name="_orderData"></param>
        /// <param name="_discountMode"></param>
        /// <param name="_value"></param>
        private static void SetSaleOrderDiscountbyDiscount(SaleOrderData _saleOrderData, DiscountMode _discountMode, decimal _value)
        {
        }


        /// <summary>
        /// 生成品项口味属性摘要
        /// </summary>
        /// <param name="_attachProperty"></param>
        /// <returns></returns>
        public static string GetAttachPropertySummary(List<Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData> _list)
        {
            // A null list gives an empty summary; an empty list also ends up as "" because nothing
            // is appended.
            if (_list == null)
            {
                return "";
            }
            string sspec = "";
            foreach (var data in _list)
            {
                string sprop = "";
                // Priced properties show name, price and quantity; free properties show only the
                // name in brackets.
                if (data.Price > 0)
                {
                    // Quantities below 1 are raised to 1 on the property object itself, so this
                    // summary call also changes the passed data.
                    if (data.Quantity < 1) data.Quantity = 1;
                    sprop = string.Format("({0}¥{1}x{2}) ", data.PropertyItemName, data.Price, data.Quantity);
                }
                else
                {
                    sprop = string.Format("({0}) ", data.PropertyItemName);
                }
                // Each part is prefixed with a comma, and every part ends with a space. Example:
                // "A" at 2 × 1 and a free "B" give ",(A¥2x1) ,(B) ", which becomes "(A¥2x1) ,(B) "
                // after the leading comma is dropped.
                sspec += "," + sprop;
            }
            if (sspec != "")
            {
                sspec = sspec.Substring(1);
            }
            return sspec;
        }

        /// <summary>
        /// 计算订单金额
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public static decimal CalculateOrderSaleAmount(SaleOrderData _saleOrderData)
        {
            decimal sum = 0;
            // An order without a line list totals 0 instead of throwing.
            if (_saleOrderData.ItemList == null) { return sum; }
            foreach (SaleItemData item in _saleOrderData.ItemList)
            {
                if (item.ProgressState != SaleItemProgressStatus.Return
                    && item.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                {
                    // Each counted line adds its sale amount plus its own add-ons and its
                    // children's add-ons, so add-ons are priced at line level and not summed again
                    // from child lines.
                    sum += item.SaleAmount + item.AttachAmount + item.ChildAttachAmount;
                }
            }
            return sum;
        }
        /// <summary>
        /// 显示折扣图标
        /// </summary>
        /// <param name="_item"></param>
        /// <param name="_rowData"></param>
        /// <returns></returns>
        public static string SetDisocuntIcon(RichLabelItem _item, object _rowData)
        {
            // Row data is cast with "as", so a row that is not a SaleItemData makes the RecNo
            // access below throw.
            SaleItemData saleItemData = _rowData as SaleItemData;
            string strText = "";
            // Child rows, whose RecNo contains "-" from ResetAssistData, get no discount text;
            // top-level rows and rows not yet numbered do.
            if (saleItemData.RecNo == null || !saleItemData.RecNo.Contains("-"))
            {
                strText = SaleOrderTool.GetDisocuntText(saleItemData);
            }
            // The icon is set to red for every row, even when the returned text is empty.
            _item.BorderColor = _item.SelectedBorderColor = Color.Red;
            _item.BackColor = _item.SelectedBackColor = Color.Red;
            return strText;
        }
        /// <summary>
        /// 是-否-赠-折
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public static string GetDisocuntText(SaleItemData _saleItemData)
        {
            string str = "";
            // The four explicit reasons map directly to a one-character label; any other reason,
            // including None, is worked out from the discount type and prices instead.
            switch (_saleItemData.DiscountReason)
            {
                case DiscountReason.Member:
                    str = "会";
                    break;
                case DiscountReason.Promotion:
                    str = "促";
                    break;
                case DiscountReason.Manual:
                    str = "折";
                    break;
                case DiscountReason.Reward:
                    str = "赠";
                    break;
                default: str = ResetDisocuntResonByType(_saleItemData); break;
            }
            return str;
        }
        /// <summary>
        /// 根据折扣类型重新
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private static string ResetDisocuntResonByType(SaleItemData _saleItemData)
        {
            // Besides returning a label, this method writes a matching DiscountReason back onto
            // the line. As a result, a later GetDisocuntText call on the same line can take the
            // direct path.
            SaleItemData sitem = _saleItemData;
            string str = "";
            //手工折扣
            //手工调价
            //会员价
            //会员折扣
            //促销价
            //促销折扣
            //促销赠送
            //POS赠送
            switch (sitem.DiscountType)
            {
                case DiscountType.ChangePriceOne:
                case DiscountType.DiscountOne:
                case DiscountType.DiscountBill:
                    str = "折";
                    // Single-line price changes, single-line discounts and bill discounts all
                    // count as manual discounts.
                    _saleItemData.DiscountReason = DiscountReason.Manual;
                    break;
                case DiscountType.PosPresent:
                    //POS赠送
                    str = "赠";
                    _saleItemData.DiscountReason = DiscountReason.Reward;
                    break;
                case DiscountType.MemberPrice:
                case DiscountType.OffMemberPrice:
                    str = "会";
                    _saleItemData.DiscountReason = DiscountReason.Member;
                    break;
                case DiscountType.PromotionsSpecPrice:
                case DiscountType.PromotionsSpecDiscount:

                case DiscountType.PromotionsQntySpecPrice:
                case DiscountType.PromotionsQntySpecDiscount:

                case DiscountType.PromotionsEvenPrice:
                case DiscountType.PromotionsAutoPresent:
                case DiscountType.PromotionsToofer:
                case DiscountType.PromotionsEvenHalfPrice:
                    str = "促";
                    _saleItemData.DiscountReason = DiscountReason.Promotion;
                    break;
                default:
                    // Only lines whose type matches none of the cases above reach this branch, so
                    // the label is inferred from prices. A negative SalePrice is shown as "退", and
                    // the reason is left as it was.
                    if (_saleItemData.SalePrice < 0)
                    {
                        str = "退";
                        
                    }
                    else if (_saleItemData.SalePrice == 0 && _saleItemData.DiscountRate == 0)
                    {
                        // A free line at rate 0 gets the gift label only when it is a top-level
                        // line (Owner is null, as ResetAssistData leaves it) that is not marked
                        // "Premium" and still has a discount type. Otherwise its text stays empty
                        // and its reason unchanged.
                        if(_saleItemData.Owner==null && _saleItemData.Memo != "Premium"
                            && _saleItemData.DiscountType!=DiscountType.None)
                        {

                            str = "赠";
                            _saleItemData.DiscountReason = DiscountReason.Reward;
                        }

                    }
                    else if (_saleItemData.SalePrice < _saleItemData.OriginalPrice)
                    {
                        // Any price below the original counts as a manual discount, even without a
                        // recorded discount type.
                        str = "折";
                        _saleItemData.DiscountReason = DiscountReason.Manual;
                    }
                    else if (_saleItemData.SalePrice == _saleItemData.OriginalPrice && _saleItemData.DiscountRate == 100)
                    {
                        // Only a line at full price with a recorded rate of 100 has its reason
                        // cleared. A price above the original, or full price with another rate,
                        // returns "" and keeps its reason.
                        str = "";
                        _saleItemData.DiscountReason = DiscountReason.None;
                    }

                    break;
            }
            return str;
        }
    }
}
