/*
 * Static helpers for the sale-order screens: building sale lines from catalog items, numbering
 * lines, turning order, payment and progress enums into display text, colors and pick lists,
 * applying line and whole-order discounts, summing amounts and merging matching lines. Whole-order
 * discounts start in SetSaleOrderDiscount, which checks the input and works out a percentage.
 * SetSaleOrderDiscount_Items then reprices the eligible lines and puts any rounding remainder on
 * one line or into GapAmount. GetDisocuntText and ResetDisocuntResonByType read the DiscountReason
 * and DiscountType those methods write, and can rewrite DiscountReason themselves. SetDisocuntIcon
 * and ResetDisocuntResonByType rely on the RecNo and Owner values that ResetAssistData sets, so
 * ResetAssistData should run again after lines are added or reordered. The class holds no fields,
 * so each method works only on the objects passed to it and on configuration it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.Common;
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.Common;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 销售单功能方法类
    /// </summary>
    public class SaleOrderTool
    {
        /// <summary>
        /// 复制一个销售单
        /// </summary>
        public static SaleOrderData CopySaleOrderData(SaleOrderData _orderData)
        {
            // Serial.Copy's result is cast with as, so a result that is not a SaleOrderData comes
            // back as null instead of throwing.
            return Microsoft.Common.Serial.Copy(_orderData) as SaleOrderData;
        }

        /// <summary>
        /// 创建一个在销售上实例品项数据
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_qty"></param>
        /// <returns></returns>
        public static SaleItemData CreateSaleItemData(ItemData _itemData, decimal _qty = NumberFormatUtils.ONE)
        {

            // Builds a sale line whose prices, flags and staff ids come from the catalog item.
            // _qty defaults to NumberFormatUtils.ONE and only sets this line's quantity, because
            // child lines get their package quantity further down.
            SaleItemData vReturn = new SaleItemData()
            {
                ItemData = _itemData,
            };

            // A missing price record is replaced on the passed-in item itself, so the caller's
            // ItemData gains an empty ItemPriceData, and the retail price read below comes from
            // it.
            if (_itemData.PriceData == null)
            {
                _itemData.PriceData = new ItemPriceData();
            }


            // Original and sale price both start at the retail price. The discount-marker code
            // later compares the two to decide whether a line counts as discounted.
            vReturn.OriginalPrice = _itemData.PriceData.RetailPrice;
            vReturn.SalePrice = _itemData.PriceData.RetailPrice;
            vReturn.SaleQuantity = _qty;
            vReturn.VipPrice = _itemData.VipPrice;
            vReturn.ItemDetailId = _itemData.ItemDetailId;

            // The package surcharge, current-price and presented flags, both warning fields and
            // the staff ids are copied from the catalog item as they are.
            vReturn.PackageAddPrice = _itemData.PackageAddPrice;
            vReturn.IsCurrentPrice = _itemData.IsCurrentPrice;
            vReturn.IsPresented = _itemData.IsPresented;
            vReturn.WarnOne = _itemData.WarnOne;
            vReturn.WarnTwo = _itemData.WarnTwo;
            vReturn.WaiterId = _itemData.WaiterId;
            vReturn.SaleterId = _itemData.SaleterId;
            vReturn.ItemOperId = _itemData.ItemOperId;


            // A description is copied into Memo only when it contains that fixed marker text; any
            // other description is not carried onto the line.
            if (!string.IsNullOrEmpty(_itemData.Description) && _itemData.Description.Contains("抖音菜品券")) { vReturn.Memo = _itemData.Description; }
            //默认选择对应的属性规格
            AttachPropertyItemData vAttachPropertyItem = null;

            // Preselects a spec option from the property whose PropertyCode is "spec". This only
            // happens when the item has attach properties, such a property exists and the line has
            // a nonzero ItemDetailId.
            if (_itemData.AttachPropertyList != null)
            {
                AttachPropertyData vAttachPropertyData = _itemData.AttachPropertyList.Find(f => f.PropertyCode == "spec");

                if (vAttachPropertyData != null && vReturn.ItemDetailId != 0)
                {
                    // A positive PackageSpecId picks that exact spec option. Otherwise the option
                    // with PropertyItemId 0 is used as the default, and if neither is found no
                    // spec is preselected.
                    if (_itemData.PackageSpecId > 0)
                    {
                        vAttachPropertyItem = vAttachPropertyData.Items.Find(f => f.PropertyItemId == _itemData.PackageSpecId);
                        //默认品项属性，不需要加价
                        if (vAttachPropertyItem != null)
                        {
                            if (vReturn.AttachPropertyItemList == null)
                            {
                                vReturn.AttachPropertyItemList = new List<AttachPropertyItemData>();
                            }
                            // The preselected spec has Price and VipPrice set to 0 before it is
                            // added, so picking the default spec adds no surcharge to the line.
                            vAttachPropertyItem.Price = 0;
                            vAttachPropertyItem.VipPrice = 0;
                            vReturn.AttachPropertyItemList.Add(vAttachPropertyItem);
                        }
                    }
                    else
                    {

                        vAttachPropertyItem = vAttachPropertyData.Items.Find(f => f.PropertyItemId == 0);
                        //默认品项属性，不需要加价
                        if (vAttachPropertyItem != null)
                        {
                            if (vReturn.AttachPropertyItemList == null)
                            {
                                vReturn.AttachPropertyItemList = new List<AttachPropertyItemData>();
                            }
                            // Same zeroing as the package-spec branch, so the default option also
                            // adds nothing to the line's price.
                            vAttachPropertyItem.Price = 0;
                            vAttachPropertyItem.VipPrice = 0;
                            vReturn.AttachPropertyItemList.Add(vAttachPropertyItem);
                        }
                    }

                }
            }

            //套餐品项子品项
            if (_itemData.ChildItems != null && _itemData.ChildItems.Any())
            {
                // Each child of a package becomes a child sale line through a recursive call, so
                // children get their own spec preselection and their own nested children as well.
                foreach (ItemData childItem in _itemData.ChildItems)
                {
                    // A child is included when it is marked as a package default (PackageIsDefault
                    // nonzero) or is not part of a group (PackageGroupId zero or less). For
                    // example, a child in group 3 with PackageIsDefault 0 is left out.
                    if (childItem.PackageIsDefault != 0 || childItem.PackageGroupId <= 0)
                    {
                        SaleItemData vChildSaleItem = CreateSaleItemData(childItem);
                        // The recursive call used the default quantity; here it is replaced by the
                        // child's PackageQuantity.
                        vChildSaleItem.SaleQuantity = childItem.PackageQuantity;
                        vReturn.ChildItems.Add(vChildSaleItem);

                    }
                }

            }
            return vReturn;
        }
        /// <summary>
        /// 重置辅助信息
        /// </summary>
        /// <param name="_list"></param>
        public static void ResetAssistData(List<SaleItemData> _list)
        {
            // Top-level lines are numbered from "1". Child lines get two spaces plus
            // "parent-child", so the second child of the third line gets "  3-2". SetDisocuntIcon
            // uses that dash to recognise child rows.
            for (int i = 0; i < _list.Count; i++)
            {
                var saleItemData = _list[i];
                saleItemData.RecNo = (i + 1).ToString();

                if (saleItemData.ChildItems != null)
                {
                    for (int j = 0; j < saleItemData.ChildItems.Count; j++)
                    {
                        saleItemData.ChildItems[j].RecNo = "  " + (i + 1).ToString() + "-" + (j + 1).ToString();
                        // Owner points each child back to its parent. ResetDisocuntResonByType
                        // only marks a zero-price line as a gift when Owner is null, meaning a
                        // top-level line.
                        saleItemData.ChildItems[j].Owner = saleItemData;
                    }
                }
            }
        }
        /// <summary>
        /// 获取文本
        /// </summary>
        public static string GetOrderTypeName(OrderType _orderType)
        {
            // Any order type without a case returns an empty string.
            string vReturn = "";
            switch (_orderType)
            {
                case OrderType.SALE:
                    vReturn = "销售";
                    break;
                case OrderType.RETURN:
                    vReturn = "退货";
                    break;
                case OrderType.GIFT:
                    vReturn = "赠送";
                    break;
            }
            return vReturn;
        }
        /// <summary>
        /// 单据来源
        /// </summary>
        public static List<ComItemData> GetFromTypeList()
        {
            // Builds the order-source pick list. Each Value is the OrderFromType member's integer
            // written as a string, so a selected Value maps back to the enum by its number.
            var items = new List<ComItemData>();
            var item = new ComItemData();
            item.Text = "点单";
            item.Value = ((int)OrderFromType.Fast).ToString();
            items.Add(item);

            item = new ComItemData();
            item.Text = "蛋糕预订";
            item.Value = ((int)OrderFromType.DGYD).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "营业";
            item.Value = ((int)OrderFromType.Desk).ToString();
            // Only the Desk entry has Tag set to 1; every other entry leaves Tag untouched.
            item.Tag = 1;
            items.Add(item);
            item = new ComItemData();
            item.Text = "微餐厅";
            item.Value = ((int)OrderFromType.Wct).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "手机点餐";
            item.Value = ((int)OrderFromType.App).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "平板点餐";
            item.Value = ((int)OrderFromType.Tablet).ToString();
            items.Add(item);

            item = new ComItemData();
            item.Text = "餐道美团";
            item.Value = ((int)OrderFromType.CandaoMeituan).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "餐道饿了么";
            item.Value = ((int)OrderFromType.CandaoELE).ToString();
            items.Add(item);


            item = new ComItemData();
            item.Text = "饿了么";
            item.Value = ((int)OrderFromType.ELM).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "微外卖";
            item.Value = ((int)OrderFromType.WTA).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "移动POS";
            item.Value = ((int)OrderFromType.MobilePos).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "平板POS";
            item.Value = ((int)OrderFromType.PadPos).ToString();
            items.Add(item);

            item = new ComItemData();
            item.Text = "星云外卖-美团";
            item.Value = ((int)OrderFromType.WSXMT).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "星云外卖-饿了么";
            item.Value = ((int)OrderFromType.WSXELM).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "星云外卖-抖音";
            item.Value = ((int)OrderFromType.WSXDY).ToString();
            items.Add(item);

            item = new ComItemData();
            item.Text = "自助";
            item.Value = ((int)OrderFromType.SelfOrder).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "点菜宝";
            item.Value = ((int)OrderFromType.DCB).ToString();
            items.Add(item);       

            return items;
        }
        //单据来源[小程序]
        public static string GetFromTypeText(string _fromtType)
        {
            // Maps the source codes "scan", "ELM" and "MeiTuan" to their display names. Any other
            // code, including null, goes to the default branch and gets the front-desk text.
            string vReturn = "";
            switch (_fromtType)
            {
                case "scan":
                    vReturn = "扫码点餐";
                    break;
                case "ELM":
                    vReturn = "饿了么";
                    break;
                case "MeiTuan":
                    vReturn = "美团";
                    break;
                default:
                    vReturn = "前台";
                    break;
            }
            return vReturn;
        }
        //单据来源
        public static string GetFromTypeText(OrderFromType _fromtType)
        {
            // The display text is the remark attached to the enum member, so adding a source means
            // giving its member a remark, not adding a case here.
            return EnumRemarkAttribute.GetEnumRemark(_fromtType);
        }
        /// <summary>
        /// 业务类型 <返回销售单和退货单>
        /// </summary>
        public static List<ComItemData> GetOrderTypeList()
        {
            // Offers only the sale and return types; GIFT, which GetOrderTypeName can still name,
            // is not in this list.
            var items = new List<ComItemData>();
            var item = new ComItemData();
            item.Text = "销售";
            item.Value = ((int)OrderType.SALE).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "退货";
            item.Value = ((int)OrderType.RETURN).ToString();
            items.Add(item);

            return items;
        }
        /// <summary>
        /// 获取单据状态文本
        /// </summary>
        public static string GetStateText(OrderState _state, OrderPayState _payState = OrderPayState.Empty)
        {
            // A state without a case returns an empty string.
            string vReturn = "";
            switch (_state)
            {
                case OrderState.UnReceive:
                    vReturn = "未接单";
                    break;
                case OrderState.Rejected:
                    vReturn = "已拒绝";
                    break;
                case OrderState.Received:
                    vReturn = "已接单";
                    // A received order whose pay state is anything but Empty is shown as waiting
                    // for checkout. The default parameter value Empty keeps the plain received
                    // text.
                    if (_payState!=  OrderPayState.Empty)
                    {
                        vReturn = "待结帐";
                    }
                    break;
                case OrderState.UserCancel:
                    vReturn = "用户取消";
                    break;
                case OrderState.AutoCancel:
                    vReturn = "超时自动取消";
                    break;
                case OrderState.Cache:
                    vReturn = "存单";
                    break;
                case OrderState.Place:
                    vReturn = "已下单";
                    break;
                case OrderState.Using:
                    vReturn = "就餐中";
                    break;
                case OrderState.PrePay:
                    vReturn = "预支付";
                    break;
                case OrderState.Pay:
                    vReturn = "已结帐";
                    break;
                case OrderState.Finished:
                    vReturn = "结束";
                    break;

                case OrderState.Dispatching:
                    vReturn = "已配送";
                    break;
                case OrderState.Dispatched:
                    vReturn = "配送完成";
                    break;
                case OrderState.Cancel:
                    vReturn = "取消";
                    break;
                case OrderState.Confirmed:
                    vReturn = "待配送";
                    break;
                case OrderState.Refund:
                    vReturn = "退款";
                    break;
                case OrderState.WaitRefund:
                    vReturn = "待退款";
                    break;
                case OrderState.RejectRefund:
                    vReturn = "拒绝退款";
                    break;
                case OrderState.AggreeRefund:
                    vReturn = "同意退款";
                    break;

            }
            return vReturn;
        }

        /// <summary>
        /// 获取单据状态对应颜色
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static Color GetStateColor(OrderState _state)
        {
            // Orange is the fallback for every state without a case, such as Dispatching,
            // Confirmed, Cancel or the refund states. The listed states are red when not yet
            // received, silver when rejected or cancelled, and black otherwise.
            Color vReturn = Color.Orange;

            switch (_state)
            {
                case OrderState.UnReceive:
                    vReturn = Color.Red;
                    break;
                case OrderState.Rejected:
                    vReturn = Color.Silver;
                    break;
                case OrderState.Empty:
                    vReturn = Color.Black;
                    break;
                case OrderState.Received:
                    vReturn = Color.Black;
                    break;
                case OrderState.UserCancel:
                    vReturn = Color.Silver;
                    break;
                case OrderState.AutoCancel:
                    vReturn = Color.Silver;
                    break;
                case OrderState.Cache:
                    vReturn = Color.Black;
                    break;
                case OrderState.Place:
                    vReturn = Color.Black;
                    break;
                case OrderState.Using:
                    vReturn = Color.Black;
                    break;
                case OrderState.PrePay:
                    vReturn = Color.Black;
                    break;
                case OrderState.Pay:
                    vReturn = Color.Black;
                    break;
                case OrderState.Finished:
                    vReturn = Color.Black;
                    break;

            }

            return vReturn;
        }
        /// <summary>
        /// 获取单据支付状态文本
        /// </summary>
        public static string GetPayStateText(OrderPayState _payState)
        {
            // Empty has its own placeholder text; a pay state without a case returns an empty
            // string.
            string vReturn = "";
            switch (_payState)
            {
                case OrderPayState.UnPay:
                    vReturn = "未支付";
                    break;
                case OrderPayState.Pay:
                    vReturn = "已支付";
                    break;

                case OrderPayState.Refund:
                    vReturn = "已退款";
                    break;
                case OrderPayState.WaitRefund:
                    vReturn = "等待退款";
                    break;
                case OrderPayState.AggreeRefund:
                    vReturn = "同意退款";
                    break;
                case OrderPayState.RejectRefund:
                    vReturn = "拒绝退款";
                    break;

                case OrderPayState.Temporary:
                    vReturn = "已暂结";
                    break;

                case OrderPayState.Empty:
                    vReturn = "空值";
                    break;

            }
            return vReturn;
        }

        /// <summary>
        /// 品项进度状态
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public static string GetItemProgressStateText(SaleItemProgressStatus _state)
        {
            // Returns the short marker shown next to a line for its kitchen progress. Return and
            // ReturnPrinted share one marker, None shows a question mark, and a status without a
            // case returns an empty string.
            string vReturn = "";
            switch (_state)
            {
                case SaleItemProgressStatus.WaitPrint:
                    vReturn = "»";
                    break;

                case SaleItemProgressStatus.Hangup:
                    vReturn = "待";
                    break;
                case SaleItemProgressStatus.Wakeup:
                    vReturn = "即";
                    break;
                case SaleItemProgressStatus.Urged:
                    vReturn = "催";
                    break;
                case SaleItemProgressStatus.Printed:
                    vReturn = "厨";
                    break;
                case SaleItemProgressStatus.Return:
                case SaleItemProgressStatus.ReturnPrinted:
                    vReturn = "退";
                    break;
                case SaleItemProgressStatus.UnWeight:
                    vReturn = "未称";
                    break;
                case SaleItemProgressStatus.None:
                    vReturn = "?";
                    break;

            }
            return vReturn;
        }

        /// <summary>
        /// 是否能即起
        /// </summary>
        public static Boolean IsCanWakeUp(SaleItemData _saleItemData)
        {
            // A line can be fired now only when it is held (Hangup) or has no progress yet (None),
            // and never when its Memo is "Premium".
            return _saleItemData.Memo != "Premium" && (_saleItemData.ProgressState == SaleItemProgressStatus.Hangup || _saleItemData.ProgressState == SaleItemProgressStatus.None);
        }

        /// <summary>
        /// 设置品项折扣（这个方法重点用来计算(部分折扣和金额折扣)）
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <param name="_discountMode"></param>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static SQLResult<Boolean> SetSaleItemDiscountPrice(SaleItemData _saleItemData,
            DiscountMode _discountMode, decimal _value, decimal _operatorRate)
        {
            // Data starts as true and stays true on every rule-based rejection; only an exception
            // sets it to false. Callers therefore have to check ErrKey ("nogrant" when the rate is
            // below the operator's limit) and ErrMessage as well as Data.
            SQLResult<Boolean> vReturn = new SQLResult<Boolean>();
            vReturn.Data = true;
            vReturn.ErrKey = string.Empty;
            try
            {
                switch (_discountMode)
                {
                    // In percent mode _value is a percentage of the original price. For example,
                    // OriginalPrice 20 with _value 80 gives SalePrice 16.
                    case DiscountMode.Precent://部分折扣
                        // A rate below _operatorRate is refused with ErrKey "nogrant", and the
                        // attempted rate is returned in Tag so the caller can show it.
                        if (_value < _operatorRate) {
                            vReturn.ErrKey = "nogrant";
                            vReturn.Tag = _value;
                            return vReturn;
                        }
                        _saleItemData.DiscountType = DiscountType.DiscountOne;
                        // If SaleAmount still equals price times quantity, it is reset to the
                        // undiscounted OriginalPrice × SaleQuantity. Otherwise SaleAmount is left
                        // as it is and only SalePrice changes.
                        if ((_saleItemData.SalePrice) * _saleItemData.SaleQuantity == _saleItemData.SaleAmount)
                        {
                            _saleItemData.SalePrice = _saleItemData.OriginalPrice * _value / 100;
                            _saleItemData.SaleAmount = _saleItemData.OriginalPrice * _saleItemData.SaleQuantity;
                        }
                        else
                        {
                            _saleItemData.SalePrice = _saleItemData.OriginalPrice * _value / 100;
                        }
                        //判断是否选择了100%折扣  
                        if (_value > 0 && _value < 100)   
                        {
                            // Reached only for a rate strictly between 0 and 100, which is
                            // recorded as a manual single-line discount and returned in Tag.
                            _saleItemData.DiscountReason = DiscountReason.Manual;
                            _saleItemData.DiscountRate = _value;
                            vReturn.Tag = _value;
                        }
                        else
                        {
                            // A rate of 0, 100 or more clears DiscountType and DiscountReason, but
                            // DiscountRate still keeps the value that was entered.
                            _saleItemData.DiscountType = DiscountType.None;
                            _saleItemData.DiscountReason = DiscountReason.None;
                            _saleItemData.DiscountRate = _value;
                        }

                        break;
                    // In amount mode _value is the total the line should cost including add-ons.
                    // Add-ons and flavors stay at full price, so only the base price plus spec
                    // part is scaled.
                    case DiscountMode.Amount://折扣金额
                        /*
                       *加料口味不进行打折，故进行先进行处理
                       */
                        //原来品项的金额
                        decimal vtOriginalAmount = _saleItemData.OriginalSpecAmount + _saleItemData.OriginalPrice * _saleItemData.SaleQuantity;
                        //加料口味总金额
                        decimal vOtherAmount = _saleItemData.OriginalAttcahAmount - _saleItemData.OriginalSpecAmount;
                        // vOtherAmount is OriginalAttcahAmount minus OriginalSpecAmount, which is
                        // the part that is not discounted, so the entered total may not be below
                        // it. This and the next check fail with only ErrMessage set.
                        if (_value < vOtherAmount)
                        {
                            vReturn.ErrMessage = string.Format("由于加料口味金额不打折，输入金额[{0}]应不小于加料口味总金额[{1}]", _value.ToString(), vOtherAmount.ToString());
                            return vReturn;
                        }
                        //原来品项的金额加原来的口原总和
                        decimal vAllowOriginalAmount = _saleItemData.OriginalAttcahAmount + _saleItemData.OriginalRealAmount;
                        // The entered total also may not be above OriginalAttcahAmount plus
                        // OriginalRealAmount.
                        if (_value > vAllowOriginalAmount)
                        {
                            vReturn.ErrMessage = string.Format("输入金额[{0}]应不大于原总金额[{1}]", _value.ToString(), vAllowOriginalAmount.ToString());
                            return vReturn;
                        }

                        // Example: OriginalPrice 30, SaleQuantity 2, OriginalSpecAmount 0 and
                        // OriginalAttcahAmount 6 give vOtherAmount 6. An entered 51 becomes 45,
                        // and the rate below is 100 × 45 / 60 = 75.
                        _value -= vOtherAmount;

                        decimal vDiscountRate = NumberFormatUtils.ONE;
                        // A zero base amount leaves the rate at NumberFormatUtils.ONE, so there is
                        // no division by zero.
                        if (vtOriginalAmount != 0)
                        {
                            // The rate is rounded to 4 places. That same rate then sets the price,
                            // so a rate of 75 on OriginalPrice 30 gives SalePrice 22.5.
                            vDiscountRate = Math.Round(100 * _value / vtOriginalAmount, 4);
                        }
                        if (vDiscountRate < _operatorRate)
                        {
                            vReturn.ErrKey = "nogrant";
                            vReturn.Tag = vDiscountRate;
                            return vReturn;
                        }

                        _saleItemData.DiscountType = DiscountType.DiscountOne;
                        // As in percent mode, SaleAmount is recomputed only if it still matched
                        // price times quantity. Here it becomes the discounted amount rounded to 4
                        // places.
                        if ((_saleItemData.SalePrice) * _saleItemData.SaleQuantity == _saleItemData.SaleAmount)
                        {
                            _saleItemData.SalePrice = Math.Round(_saleItemData.OriginalPrice * vDiscountRate / 100,4);
                            _saleItemData.SaleAmount = Math.Round(_saleItemData.OriginalPrice * _saleItemData.SaleQuantity * vDiscountRate / 100,4);
                        }
                        else
                        {
                            _saleItemData.SalePrice = Math.Round(_saleItemData.OriginalPrice * vDiscountRate / 100,4);
                        }

                        // The derived rate is stored even when the discount marks are cleared
                        // below.
                        _saleItemData.DiscountRate = vDiscountRate;
                        if (vDiscountRate > 0 && vDiscountRate < 100)
                        {
                            vReturn.Tag = vDiscountRate;
                            _saleItemData.DiscountType = DiscountType.DiscountOne;
                            _saleItemData.DiscountReason = DiscountReason.Manual;
                        }
                        else if (vDiscountRate == 0)
                        {
                            // A rate of exactly 0 marks the line as a gift (Reward) rather than a
                            // manual discount. A rate of 100 or more clears both marks.
                            vReturn.Tag = vDiscountRate;
                            _saleItemData.DiscountReason = DiscountReason.Reward;
                            _saleItemData.DiscountType = DiscountType.DiscountOne;
                        }
                        else
                        {
                            _saleItemData.DiscountType = DiscountType.None;
                            _saleItemData.DiscountReason = DiscountReason.None;
                        }


                        break;
                }
            }
            catch (Exception vEx)
            {
                vReturn.Data = false;
                // Any exception is reported with Data false and the exception text in ErrMessage.
                vReturn.ErrMessage = string.Format("error from SaleOrderTool.SetSaleOrderDiscount原因:{0}", vEx.Message);
                return vReturn;
            }

            return vReturn;
        }

        /// <summary>
        /// 设置折扣
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_discountMode"></param>
        /// <param name="_value"></param>
        /// <param name="_discountType">折扣类型 默认整单折扣</param>
        /// <returns></returns>
        public static SQLResult<Boolean> SetSaleOrderDiscount(SaleOrderData _saleOrderData,
            DiscountMode _discountMode, decimal _value, decimal _operatorRate, DiscountType _discountType = DiscountType.DiscountBill)
        {
            // vSaleOrderData is the same object as the argument, so every change, including the
            // repricing of lines, is made on the caller's order.
            SaleOrderData vSaleOrderData = _saleOrderData;
            SQLResult<Boolean> vReturn = new SQLResult<Boolean>();
            vReturn.Data = true;
            decimal vOldValue = 0;

            // DiscountType is written before any check. A rejected call therefore returns with the
            // requested type still on the order, because the final type check only runs on
            // success.
            vSaleOrderData.DiscountType = _discountType;

            try
            {
                switch (_discountMode)
                {
                    // In percent mode _value is stored directly as the order rate. A value below
                    // _operatorRate sets Data false, Tag and ErrKey "nogrant".
                    case DiscountMode.Precent://部分折扣
                        if (_value < _operatorRate)
                        {
                            vReturn.Data = false;
                            vReturn.Tag = _value;
                            vReturn.ErrKey = "nogrant";
                            return vReturn;
                        }
                        vSaleOrderData.DiscountRate = _value;
                        // -1 marks that no target total was entered. SetSaleOrderDiscount_Items
                        // only uses its last-line remainder and gap handling when the value it
                        // receives is positive.
                        _value = -1;
                        break;
                    // In amount mode _value is the total the whole order should come to, and the
                    // order rate is worked out from it.
                    case DiscountMode.Amount://折扣金额
                        //加的菜和加的口原品项总金额
                        decimal vOtherAmount = vSaleOrderData.OrginalSpecAmount + vSaleOrderData.OrginalItemAmount;
                        //改价的品项原来的金额
                        decimal vUnDiscountAmount = vSaleOrderData.OriginalAmount - vSaleOrderData.OrginalSpecAmount - vSaleOrderData.OrginalItemAmount;
                        // The entered total is kept so it can be stored as the order's SaleAmount
                        // at the end, instead of the recomputed sum.
                        vOldValue = _value;
                        // vUnDiscountAmount is OriginalAmount minus OrginalSpecAmount and
                        // OrginalItemAmount, and the total may not be below it. This and the other
                        // amount checks fail with only ErrMessage set, leaving Data true.
                        if (_value < vUnDiscountAmount)
                        {
                            vReturn.ErrMessage = string.Format("由于加料口味金额不打折，输入金额[{0}]应不小于加料口味总金额[{1}]", _value.ToString(), vUnDiscountAmount.ToString());
                            return vReturn;
                        }

                        //不允许打折的品项金额
                        decimal vNotAllowAmount = vSaleOrderData.NotAllowDiscountAmount;
                        // The not-allowed-amount lower limit applies only when vOtherAmount is
                        // greater than AllowDiscountAmount.
                        if (vOtherAmount > vSaleOrderData.AllowDiscountAmount && _value < vNotAllowAmount)
                        {
                            vReturn.ErrMessage = string.Format("存在不允许手动打折的品项，输入金额[{0}]应不小于不允许手动打折品项的总金额[{1}]", _value.ToString(), vNotAllowAmount.ToString());
                            return vReturn;
                        }


                        if (_value > vSaleOrderData.OriginalAmount)
                        {
                            vReturn.ErrMessage = string.Format("输入金额[{0}]应不大于原总金额[{1}]", _value.ToString(), vSaleOrderData.OriginalAmount.ToString());
                            return vReturn;
                        }
                        // The total also may not be above OriginalAmount minus RewardAmount, so
                        // gifted value cannot be charged back.
                        if (_value > vSaleOrderData.OriginalAmount - vSaleOrderData.RewardAmount)
                        {
                            vReturn.ErrMessage = string.Format("输入金额[{0}]应不大于非赠送总金额[{1}]", _value.ToString(), (vSaleOrderData.OriginalAmount - vSaleOrderData.RewardAmount).ToString());
                            return vReturn;
                        }
                        //计算折扣
                        decimal vThisDiscountRate = 0;
                        // If either vOtherAmount or AllowDiscountAmount is zero, the rate is 0 and
                        // _value goes on unchanged as the target.
                        if ((vOtherAmount == 0) || (vSaleOrderData.AllowDiscountAmount == 0))
                        {
                            vThisDiscountRate = 0;
                        }
                        else
                        {
                            //(不在打折范围内的+除口味以外能打折范围内的)
                            _value -= vNotAllowAmount;
                            //减去加的菜和口感的金额
                            _value -= vUnDiscountAmount;
                            // Example: OriginalAmount 100, OrginalSpecAmount 0 and
                            // OrginalItemAmount 80 give vOtherAmount 80 and vUnDiscountAmount 20.
                            // With NotAllowDiscountAmount 10, AllowDiscountAmount 70 and a target
                            // of 76, _value becomes 76 − 10 − 20 = 46, and the rate is 100 × 46 /
                            // 70 = 65.71 at 2 places.
                            vThisDiscountRate = Math.Round(100 * _value / vSaleOrderData.AllowDiscountAmount, 2);
                        }

                        // A Free discount skips the operator-rate check, so a rate of 0 goes
                        // through for a free order whatever _operatorRate is.
                        if (_discountType != DiscountType.Free && vThisDiscountRate < _operatorRate)
                        {
                            vReturn.Data = false;
                            vReturn.Tag = vThisDiscountRate;
                            vReturn.ErrKey = "nogrant";
                            return vReturn;
                        }

                        // The rate, possibly 0, becomes the order rate. The type check and the
                        // line repricing below both read it.
                        vSaleOrderData.DiscountRate = vThisDiscountRate;

                        break;
                }

                // On success Tag returns the final order rate to the caller.
                vReturn.Tag = vSaleOrderData.DiscountRate;
                // The requested type is kept only for a rate strictly between 0 and 100, or for
                // rate 0 with Free. In every other case the order's DiscountType is set to None.
                if (vSaleOrderData.DiscountRate > 0 && vSaleOrderData.DiscountRate < 100)
                {
                    vSaleOrderData.DiscountType = _discountType;
                }
                else if (vSaleOrderData.DiscountRate == 0 && _discountType == DiscountType.Free)
                {
                    vSaleOrderData.DiscountType = _discountType;
                }
                else
                {
                    vSaleOrderData.DiscountType = DiscountType.None;
                }

                //处理品项折扣 去掉脂口味不能打折

                _value -= vSaleOrderData.OrginalSpecAmount * vSaleOrderData.DiscountRate / 100;

                // The value passed on is the target minus the discounted spec part
                // (OrginalSpecAmount × rate / 100). In percent mode it is -1 minus that amount.
                SetSaleOrderDiscount_Items(vSaleOrderData, vSaleOrderData.DiscountRate, _value);

                // Re-sums the order after repricing, skipping returned lines as
                // CalculateOrderSaleAmount does but without subtracting rounding payments. A
                // positive entered total takes priority when SaleAmount is stored, so amount mode
                // shows exactly what was typed, while percent mode leaves vOldValue at 0 and uses
                // the sum.
                decimal vAmont = 0;
                foreach (var f in vSaleOrderData.ItemList)
                {
                    if (f.ProgressState != SaleItemProgressStatus.Return && f.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                        vAmont += f.SaleRealAmount + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount;
                }
                //保存折扣后的总额
                vSaleOrderData.SaleAmount = vOldValue > 0 ? vOldValue : vAmont;
            }
            catch (Exception vEx)
            {
                // Any exception, including a division inside the line repricing, comes back with
                // Data false and the exception text in ErrMessage.
                vReturn.Data = false;
                vReturn.ErrMessage = string.Format("error from SaleOrderTool.SetSaleOrderDiscount原因:{0}", vEx.Message);
                return vReturn;
            }

            return vReturn;
        }

        /// <summary>
        /// 设置品项部分折扣
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_rate"></param>
        private static void SetSaleOrderDiscount_Items(SaleOrderData _saleOrderData, decimal _rate, decimal _value)
        {
            // Works on the caller's order; lines that fail the filters keep their current prices
            // and discount marks.
            SaleOrderData vSaleOrderData = _saleOrderData;

            decimal vRalvibexDiscount = 0;

            // A line is eligible when IsAllowDiscount is set, it is not returned, it is not a
            // full-capacity or full-reduction gift line, its CategoryId is nonzero, and its
            // default option, if any, does not turn discounts off with "N" or "0". Gift actions,
            // POS-present lines and reward lines are also left out.
            List<SaleItemData> vList = vSaleOrderData.ItemList.FindAll(f => (f.IsAllowDiscount) && f.ProgressState != SaleItemProgressStatus.Return
                && f.DiscountType != DiscountType.FullCapacity
                && f.DiscountType != DiscountType.FullReductionGift);//能够进行打折的品项

            vList = vList.Where(_item => _item.ItemData.CategoryId != 0 && (_item.ItemData.DefaultOptionData == null || ((_item.ItemData.DefaultOptionData.IsAllowDiscount != "N") && (_item.ItemData.DefaultOptionData.IsAllowDiscount != "0")))).ToList();
            vList = vList.Where(_item => _item.DiscountType != DiscountType.FullCapacity
                                    && _item.DiscountType != DiscountType.FullReductionGift).ToList();
            vList = vList.Where(_item => _item.ActionType != SeleItemActionType.GIFT
                                && _item.DiscountType != DiscountType.PosPresent
                                && _item.DiscountReason != DiscountReason.Reward).ToList();


            // Eligible lines are processed in list order, and the last one takes up the remainder
            // when a target total is given.
            for (int i = 0; i < vList.Count; i++)
            {
                SaleItemData vSaleItemData = vList[i];
                // A rate from 0 up to but not including 100 marks the line as a manual bill
                // discount; a rate of 100 or more clears the marks.
                if (_rate >= 0 && _rate < 100)
                {
                    vSaleItemData.DiscountReason = DiscountReason.Manual;
                    vSaleItemData.DiscountType = DiscountType.DiscountBill;
                }
                else if (_rate == 0)
                {
                    vSaleItemData.DiscountReason = DiscountReason.Reward;
                    vSaleItemData.DiscountType = DiscountType.Free;
                }
                else
                {
                    vSaleItemData.DiscountReason = DiscountReason.None;
                    vSaleItemData.DiscountType = DiscountType.None;
                }

                // With a positive target, the last line is priced at whatever the target still
                // lacks after the earlier lines, rounded to 2 places. For example, a target of 20
                // with earlier lines totalling 13.34 leaves 6.66, which is divided by the line's
                // quantity for its price. A zero quantity on that line throws.
                if (i == vList.Count - 1 && _value > 0)
                {
                    vSaleItemData.SalePrice = Math.Round(((_value - vRalvibexDiscount) / vSaleItemData.SaleQuantity), 2);
                    vSaleItemData.SaleAmount = Math.Round(_value - vRalvibexDiscount, 2);
                }
                else
                {
                    // Every other line gets OriginalPrice × rate / 100 rounded to 2 places.
                    // SaleAmount is first reset to the undiscounted amount when it still matched
                    // price times quantity, and is then overwritten a few lines below.
                    if ((vSaleItemData.SalePrice) * vSaleItemData.SaleQuantity == vSaleItemData.SaleAmount)
                    {
                        vSaleItemData.SalePrice = Math.Round(vSaleItemData.OriginalPrice * _rate / 100, 2);
                        vSaleItemData.SaleAmount = Math.Round(vSaleItemData.OriginalPrice * vSaleItemData.SaleQuantity, 2);
                    }
                    else
                    {
                        vSaleItemData.SalePrice = Math.Round(vSaleItemData.OriginalPrice * _rate / 100, 2);
                    }
                }

                // The running total adds each line's SaleRealAmount rounded to 4 places.
                // SaleAmount is then set to that real amount so the two agree.
                vRalvibexDiscount += Math.Round(vSaleItemData.SaleRealAmount, 4);
                vSaleItemData.DiscountRate = _rate;
                vSaleItemData.SaleAmount = vSaleItemData.SaleRealAmount;
            }

            //用于小数精度问题引起的中差价
            if (_value != vRalvibexDiscount && _value > 0)
            {
                //存在数量为1的品项
                if (vList.Any(c => c.SaleQuantity == NumberFormatUtils.ONE))
                {
                    //找第一个数量为1的品项
                    foreach (var c in vList)
                    {
                        // Any difference left between the target and the running total is added to
                        // both price and amount of the first eligible line whose quantity is
                        // exactly ONE, so that single unit stays consistent. If no such line
                        // exists, the difference is stored in the order's GapAmount.
                        if (c.SaleQuantity != NumberFormatUtils.ONE)
                        {
                            continue;
                        }
                        c.SalePrice += _value - vRalvibexDiscount;
                        c.SaleAmount += _value - vRalvibexDiscount;
                        break;
                    }
                }
                else
                {
                    _saleOrderData.GapAmount = _value - vRalvibexDiscount;
                }
            }


        }

        /// <summary>
        /// 设置品项值，计算后的品项总价值（包含18年新增的单笔优惠）
        /// </summary>
        /// <param name="_saleOrderData"></param>
        private static void SetSaleOrderDiscountbyDiscount(SaleOrderData _saleOrderData, DiscountMode _discountMode, decimal _value)
        {
        }


        /// <summary>
        /// 获取附加属性摘要
        /// </summary>
        /// <param name="_list"></param>
        /// <returns></returns>
        public static string GetAttachPropertySummary(List<AttachPropertyItemData> _list)
        {
            // A null list gives an empty string; otherwise each entry is read directly, so the
            // list may not contain nulls.
            if (_list == null) { return ""; }
            string vReturn = "";
            foreach (AttachPropertyItemData vItem in _list)
            {
                string vSSCY = "";
                if (vItem.Price > 0)
                {
                    // A priced option with quantity below 1 is raised to 1 on the item itself, so
                    // building the summary also changes the data it reads.
                    if (vItem.Quantity < 1) { vItem.Quantity = 1; }
                    // A priced option is written as name, currency symbol, price, "x" and
                    // quantity. For example, name A, price 2 and quantity 1 give "(A" + symbol +
                    // "2x1) ", and an unpriced option B gives "(B) ".
                    vSSCY = string.Format("({0}{3}{1}x{2}) ", vItem.PropertyItemName, vItem.Price, vItem.Quantity, EasyConfig.EasyGParam.CurrencySymbol);
                }
                else
                {
                    vSSCY = string.Format("({0}) ", vItem.PropertyItemName);
                }

                vReturn += "," + vSSCY;
            }
            // Each piece is added with a leading comma, so removing the first character drops only
            // the first comma. The pieces keep their trailing spaces, as in "(A…2x1) ,(B) ".
            if (vReturn != "") { vReturn = vReturn.Substring(1); }

            return vReturn;
        }




        /// <summary>
        /// 获取附加属性摘要
        /// </summary>
        /// <param name="_list"></param>
        /// <returns></returns>
        public static string GetAttachPropertySummaryForBroser(List<AttachPropertyItemData> _list)
        {
            if (_list == null) { return ""; }
            string vReturn = "";
            foreach (AttachPropertyItemData vItem in _list)
            {
                string vSSCY = "";
                if (vItem.Price > 0)
                {
                    if (vItem.Quantity < 1) { vItem.Quantity = 1; }
                    vSSCY = string.Format("({0}{3}{1}x{2}) ", vItem.PropertyItemName, vItem.Price, vItem.Quantity, EasyConfig.EasyGParam.CurrencySymbol);
                }
                else
                {
                    // Same format as GetAttachPropertySummary, except that unpriced options
                    // flagged IsRelatedKitchen are left out; priced options always appear.
                    if (vItem.IsRelatedKitchen)
                    {
                        continue;
                    }
                    vSSCY = string.Format("({0}) ", vItem.PropertyItemName);
                }

                vReturn += "," + vSSCY;
            }
            if (vReturn != "") { vReturn = vReturn.Substring(1); }

            return vReturn;
        }


        /// <summary>
        /// 计算单据的总金额
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public static decimal CalculateOrderSaleAmount(SaleOrderData _saleOrderData)
        {
            // An order with a null ItemList totals 0.
            decimal vReturn = 0;
            if (_saleOrderData.ItemList == null) { return vReturn; }
            foreach (SaleItemData vItem in _saleOrderData.ItemList)
            {
                // Each line that is not returned adds its real amount plus its add-on, child
                // add-on and child price amounts.
                if (vItem.ProgressState != SaleItemProgressStatus.Return &&  vItem.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                {
                    vReturn += vItem.SaleRealAmount + vItem.AttachAmount + vItem.ChildAttachAmount + vItem.ChildddPriceAmount;
                }
            }
            // Payments whose PayAction is Round are subtracted, so rounding adjustments lower the
            // total due; with no PayList nothing is subtracted.
            if (_saleOrderData.PayList != null)
                vReturn -= _saleOrderData.PayList.Where(c => c.PayAction == PayAction.Round).Sum(c => c.PayAmount);

            return vReturn;
        }

        /// <summary>
        /// 计算品项默认应计算金额
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static void CalculateItemDefaultAmount(SaleItemData data)
        {
            // OriginalAmount uses the undiscounted price, while SaleAmount follows the current
            // price through CalculatItemSaleAmount.
            data.OriginalAmount = data.OriginalPrice * data.SaleQuantity;
            data.SaleAmount = CalculatItemSaleAmount(data);
        }

        /// <summary>
        /// 计算品项当前价格计算出来的金额
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static decimal CalculatItemSaleAmount(SaleItemData data)
        {
            // Full-capacity and full-reduction gift lines are always worth 0 whatever their price;
            // every other line is SalePrice × SaleQuantity.
            switch(data.DiscountType)
            {
                case DiscountType.FullReductionGift:
                case DiscountType.FullCapacity:
                    return 0;
            }
            return data.SalePrice * data.SaleQuantity;
        }


        /// <summary>
        /// 通过品项数据设置折扣标记 [用于销售单品项区域显示用]
        /// </summary>
        /// <param name="_item"></param>
        /// <param name="_rowData"></param>
        /// <returns></returns>
        public static string SetDisocuntIcon(RichLabelItem _item, object _rowData)
        {
            // _rowData is expected to be a SaleItemData. Anything else leaves the cast null, and
            // reading RecNo then throws.
            SaleItemData vSaleItemData = _rowData as SaleItemData;
            string vReturn = "";
            // Child rows, whose RecNo contains the dash set by ResetAssistData, get no marker
            // text; a row with no RecNo is treated as top-level.
            if (vSaleItemData.RecNo == null || !vSaleItemData.RecNo.Contains("-"))
            {
                vReturn = GetDisocuntText(vSaleItemData);
            }
            // The label's border and background are set to red whether or not any text is
            // returned.
            _item.BorderColor = _item.SelectedBorderColor = Color.Red;
            _item.BackColor = _item.SelectedBackColor = Color.Red;
            return vReturn;
        }

        /// <summary>
        /// 通过品项数据设置折扣标
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public static string GetDisocuntText(SaleItemData _saleItemData)
        {
            string vReturn = "";
            // Known reasons map straight to a marker. Any other reason, including None, is worked
            // out from DiscountType by ResetDisocuntResonByType, which may also write
            // DiscountReason back onto the line.
            switch (_saleItemData.DiscountReason)
            {
                case DiscountReason.Member:
                    vReturn = "会";
                    break;
                case DiscountReason.Promotion:
                case DiscountReason.WctOnlinePrice:
                    vReturn = "促";
                    // Promotion lines normally show the promotion marker. A zero-price line under
                    // PromotionsToofer or TooferChoice shows the gift marker instead, and a line
                    // at exactly half its original price under PromotionsEvenHalfPrice shows the
                    // half marker (for example OriginalPrice 18, SalePrice 9).
                    switch (_saleItemData.DiscountType)
                    {
                        case DiscountType.PromotionsToofer:
                            if (_saleItemData.SalePrice == 0)
                            {
                                vReturn = "赠";
                            }
                            break;
                        case DiscountType.TooferChoice:
                            if (_saleItemData.SalePrice == 0)
                            {
                                vReturn = "赠";
                            }
                            break;
                        case DiscountType.PromotionsEvenHalfPrice:
                            if (_saleItemData.SalePrice * 2 == _saleItemData.OriginalPrice)
                            {
                                vReturn = "半";
                            }
                            break;

                    }
                    break;
                case DiscountReason.Manual:
                    vReturn = "折";
                    break;
                case DiscountReason.Reward:
                    vReturn = "赠";
                    break;
                default:
                    vReturn = ResetDisocuntResonByType(_saleItemData);
                    break;
            }
            return vReturn;
        }

        /// <summary>
        /// 根据DiscountType更新原因
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private static string ResetDisocuntResonByType(SaleItemData _saleItemData)
        {
            SaleItemData vSaleItemData = _saleItemData;
            string vReturn = "";

            // Writes the DiscountReason that matches the line's DiscountType, so the next
            // GetDisocuntText call takes the direct path. Manual, POS-present, member and most
            // promotion types each set their matching reason.
            switch (vSaleItemData.DiscountType)
            {
                case DiscountType.ChangePriceOne://改价（上次版本的垫）
                case DiscountType.DiscountOne://单品折扣
                case DiscountType.DiscountBill://切单折扣
                    vReturn = "折";
                    _saleItemData.DiscountReason = DiscountReason.Manual;
                    break;
                case DiscountType.PosPresent:
                    vReturn = "赠";
                    _saleItemData.DiscountReason = DiscountReason.Reward;
                    break;
                case DiscountType.MemberPrice://会员价格
                case DiscountType.OffMemberPrice://会员折扣
                    vReturn = "会";
                    _saleItemData.DiscountReason = DiscountReason.Member;
                    break;

                case DiscountType.PromotionsSpecPrice://特价
                case DiscountType.PromotionsSpecDiscount://折扣
                case DiscountType.PromotionsQntySpecPrice://满X元特价
                case DiscountType.PromotionsQntySpecDiscount://满X元折扣
                case DiscountType.PromotionsEvenPrice://满X元一口价
                case DiscountType.PromotionsAutoPresent://自动赠送
                case DiscountType.PromotionsToofer://优惠换购
                case DiscountType.PromotionsEvenHalfPrice://第二份半价
                case DiscountType.FullReduction://单笔优惠:金满减（18年新增）
                    vReturn = "促";
                    _saleItemData.DiscountReason = DiscountReason.Promotion;
                    break;
                // Full-capacity and full-reduction gift lines show the promotion marker but keep
                // their DiscountReason as it is.
                case DiscountType.FullCapacity://单笔优惠：满增
                case DiscountType.FullReductionGift://单笔优惠：满赠(卖的菜送的菜)
                    vReturn = "促";
                    break;
                default:
                    // With no matching type the price decides, and a negative price shows the
                    // return marker.
                    if (_saleItemData.SalePrice < 0)
                    {
                        vReturn = "退";
                    }
                    else if (_saleItemData.SalePrice == 0 && _saleItemData.DiscountRate == 0)
                    {
                        // A line at price 0 and rate 0 becomes a gift only if it is top-level (no
                        // Owner), its Memo is not "Premium" and its DiscountType is not None.
                        // Zero-price package children therefore stay unmarked.
                        if (_saleItemData.Owner == null && _saleItemData.Memo != "Premium")
                        {
                            if (vSaleItemData.DiscountType != DiscountType.None)
                            {
                                vReturn = "赠";
                                _saleItemData.DiscountReason = DiscountReason.Reward;
                            }

                        }
                    }
                    else if (_saleItemData.SalePrice < _saleItemData.OriginalPrice)
                    {
                        // A price below the original is treated as a manual discount.
                        vReturn = "折";
                        _saleItemData.DiscountReason = DiscountReason.Manual;
                    }
                    else if (_saleItemData.SalePrice == _saleItemData.OriginalPrice && _saleItemData.DiscountRate == 100)
                    {
                        // A full-price line with rate 100 has its reason cleared. A full-price
                        // line with any other rate shows nothing but keeps its current reason.
                        vReturn = "";
                        _saleItemData.DiscountReason = DiscountReason.None;
                    }

                    break;
            }
            return vReturn;
        }


        #region 打印相关枚举
        public static List<ComItemData> GetPrintModeList()
        {
            // Print-mode pick list; each Value is the PrintMode member's number written as a
            // string.
            var items = new List<ComItemData>();
            var item = new ComItemData();
            item.Text = "厨打";
            item.Value = ((int)PrintMode.KitPrint).ToString();
            items.Add(item);

            item = new ComItemData();
            item.Text = "小票总单";
            item.Value = ((int)PrintMode.TotalReceipt).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "小票";
            item.Value = ((int)PrintMode.SaleReceipt).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "结账总单";
            item.Value = ((int)PrintMode.TemporarySaleReceipt).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "标签";
            item.Value = ((int)PrintMode.PrintLabel).ToString();
            items.Add(item);
            item = new ComItemData();
            item.Text = "发票打印";
            item.Value = ((int)PrintMode.PrintInvoice).ToString();
            items.Add(item);
            return items;
        }
        public static List<ComItemData> GetPrintFontSize()
        {
            // Font sizes use the display text as their Value, so a saved setting holds the text
            // itself.
            var items = new List<ComItemData>();
            var item = new ComItemData();
            item.Text = "小";
            item.Value = "小";
            items.Add(item);
            item = new ComItemData();
            item.Text = "倍高";
            item.Value = "倍高";
            items.Add(item);
            item = new ComItemData();
            item.Text = "倍宽";
            item.Value = "倍宽";
            items.Add(item);
            item = new ComItemData();
            item.Text = "大";
            item.Value = "大";
            items.Add(item);

            return items;
        }
        #endregion

        public static List<ComItemData> GetKitchenPrintNewDetailTop()
        {
            // Values are the fixed strings "1" to "4" in display order, not enum numbers.
            var items = new List<ComItemData>();
            var item = new ComItemData();
            item.Text = "厨打";
            item.Value = "1";
            items.Add(item);
            item = new ComItemData();
            item.Text = "厨打1";
            item.Value = "2";
            items.Add(item);
            item = new ComItemData();
            item.Text = "出品";
            item.Value = "3";
            items.Add(item);
            item = new ComItemData();
            item.Text = "出品1";
            item.Value = "4";
            items.Add(item);

            return items;
        }

        /// <summary>
        /// 合并相同品项数据
        /// </summary>
        public static SQLResult<List<SaleItemData>> MergeSameSaleItemData(List<SaleItemData> saleItemDataList,bool isEqualOrder = true)
        {
            // Returns the merged list in Data. On any exception the error and stack trace are
            // logged, Data stays unset and ErrMessage holds a fixed message.
            var sqlResult = new SQLResult<List<SaleItemData>>();
            try
            {
                var itemDataList = new List<SaleItemData>();
                SaleItemData saleItemData = null;
                foreach (var item in saleItemDataList)
                {
                    var isContinue = false;
                    // Sums are built on the objects returned by Serial.Copy, and the result list
                    // holds those objects.
                    saleItemData = Serial.Copy(item) as SaleItemData;
                    foreach (var itemData in itemDataList)
                    {
                        
                        // A line that Equals an earlier entry (using isEqualOrder) adds its
                        // original amount, sale amount, quantity and returned quantity to that
                        // entry. For example, matching lines with quantities 2 and 1 become one
                        // line with quantity 3.
                        if(itemData.Equals(saleItemData,isEqualOrder)) //如果相同则数量相加
                        {
                            isContinue = true;
                            itemData.OriginalAmount += saleItemData.OriginalAmount;
                            itemData.SaleAmount += saleItemData.SaleAmount;
                            itemData.SaleQuantity += saleItemData.SaleQuantity;
                            itemData.ReturnSaleQty += saleItemData.ReturnSaleQty;
                            if(itemData.ChildItems != null)
                            {
                                for(var i = 0;i < itemData.ChildItems.Count;i++)
                                {
                                    // Child quantities are added by position, so the incoming line
                                    // needs at least as many child items as the entry it merges
                                    // into.
                                    itemData.ChildItems[i].SaleQuantity = itemData.ChildItems[i].SaleQuantity + saleItemData.ChildItems[i].SaleQuantity;
                                }
                            }
                        }
                    }

                    // A line that matched nothing becomes a new entry, so the output keeps the
                    // order in which each distinct line first appears.
                    if(!isContinue) //如果不相同则添加进数据
                    {
                        itemDataList.Add(saleItemData);
                    }
                }

                sqlResult.Data = itemDataList;
            }
            catch (Exception exp)
            {
                SmartLog.GLog.Instance.WriteLog(String.Format("合并品项数据异常:{0}\n{1}", exp.Message, exp.StackTrace), SmartLog.GLogEnum.Error);
                sqlResult.ErrMessage = "无法进行品项合并";
            }
            return sqlResult;
        }

        /// <summary>
        /// 厨打合并相同品项数据
        /// </summary>
        public static SQLResult<List<SaleItemData>> MergeSameSaleItemData_TotalKitPrint(List<SaleItemData> saleItemDataList)
        {
            var sqlResult = new SQLResult<List<SaleItemData>>();
            try
            {
                var itemDataList = new List<SaleItemData>();
                SaleItemData saleItemData = null;
                foreach (var item in saleItemDataList)
                {
                    var isContinue = false;
                    saleItemData = Serial.Copy(item) as SaleItemData;
                    foreach (var itemData in itemDataList)
                    {
                        // Merges like MergeSameSaleItemData with isEqualOrder true, but a held
                        // (Hangup) line only merges with another held line. For example, a held
                        // line and a printed line stay separate, while a printed line and an urged
                        // line can merge.
                        if (itemData.ProgressState == saleItemData.ProgressState || (itemData.ProgressState != SaleItemProgressStatus.Hangup && saleItemData.ProgressState != SaleItemProgressStatus.Hangup))  //相同状态或者都不是待起
                        {
                            if (itemData.Equals(saleItemData, true)) //如果相同则数量相加
                            {
                                isContinue = true;
                                itemData.OriginalAmount += saleItemData.OriginalAmount;
                                itemData.SaleAmount += saleItemData.SaleAmount;
                                itemData.SaleQuantity += saleItemData.SaleQuantity;
                                itemData.ReturnSaleQty += saleItemData.ReturnSaleQty;
                                if (itemData.ChildItems != null)
                                {
                                    for (var i = 0; i < itemData.ChildItems.Count; i++)
                                    {
                                        itemData.ChildItems[i].SaleQuantity = itemData.ChildItems[i].SaleQuantity + saleItemData.ChildItems[i].SaleQuantity;
                                    }
                                }
                            }
                        }
                    }

                    if (!isContinue) //如果不相同则添加进数据
                    {
                        itemDataList.Add(saleItemData);
                    }
                }

                sqlResult.Data = itemDataList;
            }
            catch (Exception exp)
            {
                // Fails the same way as MergeSameSaleItemData: the error is logged, Data stays
                // unset and ErrMessage holds a fixed message.
                SmartLog.GLog.Instance.WriteLog(String.Format("合并品项数据异常:{0}\n{1}", exp.Message, exp.StackTrace), SmartLog.GLogEnum.Error);
                sqlResult.ErrMessage = "无法进行品项合并";
            }
            return sqlResult;
        }

        /// <summary>
        /// 结账完成判断支付完成
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public static bool CheckFullPayout(SaleOrderData saleOrderData)
        {
            // A null order or a missing payment list counts as not fully paid.
            if (saleOrderData == null || saleOrderData.PayList == null)
            {
                return false;
            }
            // Compares the sum of every line's real, add-on, child add-on and child price amounts
            // with the total paid, both rounded to 4 places, and needs them to be exactly equal.
            // Unlike CalculateOrderSaleAmount, it neither skips returned lines nor subtracts
            // rounding payments.
            var allAmount = Math.Round(saleOrderData.ItemList.Sum(s => s.SaleRealAmount + s.AttachAmount + s.ChildAttachAmount + s.ChildddPriceAmount), 4);
            var payAllAmount = Math.Round(saleOrderData.PayList.Sum(s => s.PayAmount), 4);
            if(allAmount != payAllAmount)
            {
                return false;
            }
            return true;
        }
    }
}
