/*
 * Handles printing and recalculation steps for a web order. PrintOrder copies the order and puts
 * the approving operator on the copy. It sends the items to kitchen printing, keeping items in
 * SaleItemProgressStatus.等待重量 apart, then starts total receipt and label printing on background
 * tasks. Last, it moves item progress states forward through UpdateProgressState. PrintItem does
 * the same for a single line and picks the kitchen print type from the line's status. The other
 * methods recalculate promotions, premium amounts and subsidy, add spec property entries for a
 * dish, and check or reduce sell-off quantities. The result-returning methods catch exceptions and
 * report them through ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Common;



using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 审核开台申请商品销售
        /// 打印
        /// </summary>
        public void PrintOrder(SaleOrderData saleOrderData, List<SaleItemData> saleItemDatas, bool billPrint = true, string operId = "", bool isAdd = false, OperatorData itemOper = null)
        {
            // The order is deep-copied so that the operator fields set below, and all the prints,
            // use the copy. The caller's saleOrderData is only changed later, by
            // UpdateProgressState.
            var _cloneOrderData = Serial.Copy(saleOrderData) as SaleOrderData;
            // With no operator object passed in, operId is looked up under the logged-in tenant
            // code. If that lookup returns null, an error or no data, the copy keeps the operator
            // it was copied with.
            if (itemOper == null)
            {
                var _operatorRes = m_operatorDao.Select(0L, operId, SysEnvironment.LoginData.OperatorData.TenantCode);
                if (_operatorRes != null && string.IsNullOrEmpty(_operatorRes.ErrMessage) && _operatorRes.Data != null)
                {
                    //存储开台操作员信息
                    _cloneOrderData.OperatorData.UserCode = operId;
                    _cloneOrderData.OperatorData.UserName = _operatorRes.Data.Name;
                }
            }
            else
            {
                //存储开台操作员信息
                _cloneOrderData.OperatorData.UserCode = operId;
                _cloneOrderData.OperatorData.UserName = itemOper.Name;
            }
            //厨显模式--1
            var kitProxy = new KitchenPrintProxy();
            // This flag is read once here and passed to UpdateProgressState at the end. The branch
            // below reads the same setting again from a second proxy instance.
            bool isKitWeightConfrim = kitProxy.IsKitWeightConfrim;//是否重量确认
            try
            {
                // Lines whose Memo is "Premium" are dropped unless they have child items. This
                // filtered list only feeds DishoutSave; every kitchen print call below gets the
                // unfiltered lists.
                var _printItemsResult = saleItemDatas.Where(f => f.Memo != "Premium" || (f.ChildItems != null && f.ChildItems.Count > 0)).ToList();
                KitPrintType _printType = KitPrintType.NULL;
                // JIA_CAI is chosen only when ItemNewList has items and its count differs from
                // ItemList. For example, 5 and 2 gives JIA_CAI, while 3 and 3 stays NULL. A null
                // ItemNewList makes the lifted comparison false.
                if ((_cloneOrderData.ItemNewList?.Count > 0 && _cloneOrderData.ItemList?.Count != _cloneOrderData.ItemNewList?.Count))
                {
                    _printType = KitPrintType.JIA_CAI;
                }
                //处理个性化催菜厨显
                DishOutProxy ProxyDishOut = new DishOutProxy();
                // isAdd is passed as "Y"; otherwise an empty string is passed.
                ProxyDishOut.DishoutSave(_cloneOrderData, _printItemsResult, isAdd ? "Y" : "");
                // Lines still in 等待重量 are split from the rest, because how they are printed
                // depends on the weight-confirm setting.
                var pendItems = saleItemDatas.FindAll(c => c.ProgressState == SaleItemProgressStatus.等待重量);
                if (pendItems != null && pendItems.Any())
                {
                    // The lines not waiting for weight are copied, so printing them does not share
                    // objects with saleItemDatas.
                    var otherList = Serial.Copy(saleItemDatas.FindAll(c => c.ProgressState != SaleItemProgressStatus.等待重量)) as List<SaleItemData>;
                    var kitProxyDemo = new KitchenPrintProxy();
                    // With weight confirmation on, waiting lines get at most a 称重通知 print, and
                    // only the other lines get the normal kitchen print.
                    if (kitProxyDemo.IsKitWeightConfrim)
                    {
                        if (kitProxyDemo.IsHxPrintWeightNotice)
                        {
                            kitProxyDemo.KitPrint(_cloneOrderData, pendItems, KitPrintType.称重通知);
                        }
                        if (otherList != null && otherList.Any())
                        {
                            kitProxyDemo.KitPrint(_cloneOrderData, otherList, _printType);
                        }
                    }
                    else
                    {
                        // With weight confirmation off, waiting lines may still get the 称重通知
                        // print. Then every line, waiting ones included, is set to 已下单未厨显 and
                        // printed together. This changes the caller's SaleItemData objects.
                        if (kitProxyDemo.IsHxPrintWeightNotice)
                        {
                            kitProxyDemo.KitPrint(_cloneOrderData, pendItems, KitPrintType.称重通知);
                        }
                        foreach (var item in saleItemDatas)
                        {
                            item.ProgressState = SaleItemProgressStatus.已下单未厨显;
                        }
                        kitProxyDemo.KitPrint(_cloneOrderData, saleItemDatas, _printType);
                    }
                }
                else
                {
                    // With no waiting lines, all lines go to the kitchen in one call using the
                    // print type chosen above.
                    kitProxy.KitPrint(_cloneOrderData, saleItemDatas, _printType);
                }
            }
            catch (Exception ex)
            {
                // Kitchen print exceptions are only logged. Receipt printing, label printing and
                // the state update still run after a failure.
                GLog.Instance.WriteLog($"厨打失败：{ex}", GLogEnum.POS_ERROR);
            }

            //总单
            if (billPrint)
            {
                // The total receipt is printed on a task that is not awaited, so PrintOrder
                // returns before it finishes. Failures are only logged, and an error message
                // containing "未开启" is not logged at all.
                Task.Factory.StartNew(() =>
                {
                    PrintTemplate printTemplate = new PrintTemplate();
                    var _ret = printTemplate.PrintTotalReceipt(_cloneOrderData, saleItemDatas, true, false, false, 1, OrderFromType.商品零售汉讯, "总单");
                    if (!string.IsNullOrEmpty(_ret.ErrMessage) && !_ret.ErrMessage.Contains("未开启"))
                    {
                        GLog.Instance.WriteLog($"小票总单打印失败：{_ret.ErrMessage}", GLogEnum.POS_ERROR);
                    }
                });
            }
            //标签
            Task.Factory.StartNew(() =>
            {
                try
                {
                    PrintTemplate _printTemplate = new PrintTemplate();
                    _printTemplate.PrintLabel(_cloneOrderData, saleItemDatas, true, 1);
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog($"标签打印失败：{ex}", GLogEnum.POS_ERROR);
                }
            });
            // The state update runs right after the tasks start, so it does not wait for receipt
            // or label output. It works on the original order, not the copy.
            UpdateProgressState(saleOrderData, isKitWeightConfrim);
        }

        /// <summary>
        /// 审核菜品开台申请
        /// 单行打印
        /// </summary>
        /// <param name="status"></param>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        /// <param name="operId"></param>
        private void PrintItem(SaleItemProgressStatus status, SaleOrderData _saleOrderData, SaleItemData _saleItemData, string operId)
        {
            SaleOrderData _cloneOrderData;
            // The method returns early only when both arguments are null. If just one is null, it
            // is still passed on to the calls below.
            if (_saleOrderData == null && _saleItemData == null)
            {
                return;
            }
            List<SaleItemData> _itemList = new List<SaleItemData>() { _saleItemData };
            // DIAN_CAI is the print type for any status the switch does not list.
            var _printType = KitPrintType.DIAN_CAI;
            // Each listed status chooses a kitchen print type. 待出品, 已出品 and 账外加菜 also save a
            // dish-out record, with "", "C" and "T" (the fourth argument) as the extra arguments.
            switch (status)
            {
                case SaleItemProgressStatus.待出品:
                    _printType = KitPrintType.TUI_CAI;
                    //处理个性化催菜厨显
                    DishOutProxy ProxyDishOut = new DishOutProxy();
                    ProxyDishOut.DishoutSave(_saleOrderData, _itemList);
                    break;
                case SaleItemProgressStatus.已出品:
                    _printType = KitPrintType.CUI_CAI;
                    //处理个性化催菜厨显
                    DishOutProxy ProxyDishOutC = new DishOutProxy();
                    ProxyDishOutC.DishoutSave(_saleOrderData, _itemList, "C");
                    break;
                case SaleItemProgressStatus.已下单未厨显:
                    _printType = KitPrintType.NULL;
                    break;
                case SaleItemProgressStatus.公关退菜:
                    _printType = KitPrintType.GONG_GUAN;
                    break;
                case SaleItemProgressStatus.账外加菜:
                    _printType = KitPrintType.ZHANG_WAI;
                    //处理个性化催菜厨显
                    DishOutProxy ProxyDishOutZhanWai = new DishOutProxy();
                    ProxyDishOutZhanWai.DishoutSave(_saleOrderData, _itemList, "", "T");

                    // Only 账外加菜 prints from a copy carrying the looked-up operator. It also prints
                    // a total receipt for the single line and does its own kitchen print, which is
                    // why the print after the switch skips this status.
                    _cloneOrderData = Serial.Copy(_saleOrderData) as SaleOrderData;
                    //存储开台操作员信息
                    var _operatorRes = m_operatorDao.Select(0L, operId, SysEnvironment.LoginData.OperatorData.TenantCode);
                    if (_operatorRes != null && string.IsNullOrEmpty(_operatorRes.ErrMessage) && _operatorRes.Data != null)
                    {
                        var _operator = _operatorRes.Data;
                        _cloneOrderData.OperatorData.UserCode = operId;
                        _cloneOrderData.OperatorData.UserName = _operator.Name;
                    }
                    Task.Factory.StartNew(() =>
                    {
                        PrintTemplate printTemplate = new PrintTemplate();
                        // Unlike PrintOrder, this receipt call passes false and then true for the
                        // first two flags, and its errors are logged under POS_MEMBER.
                        var _ret = printTemplate.PrintTotalReceipt(_cloneOrderData, _itemList, false, true, false, 1, OrderFromType.商品零售汉讯, "总单");
                        if (!string.IsNullOrEmpty(_ret.ErrMessage) && !_ret.ErrMessage.Contains("未开启"))
                        {
                            GLog.Instance.WriteLog(_ret.ErrMessage, GLogEnum.POS_MEMBER);
                        }
                    });
                    KitchenPrintProxy zhangWaiPrintProxy = new KitchenPrintProxy();
                    zhangWaiPrintProxy.KitPrint(_cloneOrderData, _itemList, _printType);
                    break;
                default:
                    break;
            }
            // Every other status prints from the original order, so the operator on the printout
            // is the order's own.
            if (status != SaleItemProgressStatus.账外加菜)
            {
                KitchenPrintProxy kitPrintProxy = new KitchenPrintProxy();
                kitPrintProxy.KitPrint(_saleOrderData, _itemList, _printType);
            }
        }

        #region 动态计算系统属性规格
        /// <summary>
        /// 动态计算系统属性规格
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <param name="dish"></param>
        private void CalculateSpecPrice(SaleItemData saleItemData, selrofen_u_tmp_orderdish dish)
        {
            // The original price always comes from dish.price_org. The VIP price starts as
            // dish.price and is replaced only when the item has a "spec" property whose option
            // name equals dish.spec exactly. In that case the option's id is taken too; otherwise
            // the id stays 0.
            decimal itemPrice = dish.price_org;
            decimal vipPrice = dish.price;
            long propertyItemId = 0;

            if (saleItemData.ItemData?.AttachPropertyList != null)
            {
                var attachPropertyData = saleItemData.ItemData.AttachPropertyList.Find(f =>
                    f.PropertyCode == "spec");
                if (attachPropertyData != null && attachPropertyData.Items != null)
                {
                    var attachPropertyItemData =
                        attachPropertyData.Items.Find(f => f.PropertyItemName == dish.spec);
                    if (attachPropertyItemData != null)
                    {
                        vipPrice = attachPropertyItemData.VipPrice;
                        propertyItemId = attachPropertyItemData.PropertyItemId;
                    }
                }
            }

            if (!string.IsNullOrEmpty(dish.spec))
            {
                // A dish with spec "无" and suitflag "Y" adds no spec entry. Any other non-empty
                // spec adds entries; an empty or null spec adds nothing.
                if (dish.spec == "无" && dish.suitflag == "Y")
                    return;
                var itemSpecList = ToItemSpecNameData(dish.spec, itemPrice, vipPrice, propertyItemId);
                // The built entries are appended, so calling this twice for one line adds them
                // twice.
                saleItemData.AttachPropertyItemList.AddRange(itemSpecList);
            }
        }
        #endregion


        /// <summary>
        /// 获取订单来源
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        private OrderFromType GetOrderType(string billNo)
        {
            // For example, "PD1001" gives 商品零售. A null or blank number, or one such as "AB1",
            // gives 商品零售汉讯.
            if (!string.IsNullOrWhiteSpace(billNo) && billNo.StartsWith("PD"))
                return OrderFromType.商品零售;
            else
                return OrderFromType.商品零售汉讯;
                
        }

        /// <summary>
        /// 静默计算补贴 - 不需要支付
        /// </summary>
        /// <param name="member"></param>
        /// <param name="saleAmount"></param>
        /// <returns></returns>
        public SQLResult<decimal> CalculateAllowance(MemberData member, decimal saleAmount, decimal orderUnPayAmount, out decimal savingLimit)
        {
            SQLResult<decimal> result = new SQLResult<decimal>();
            // savingLimit is set to zero before the try, so the out value is assigned on every
            // return path, including a caught exception.
            savingLimit = 0;
            try
            {
                //获取补贴方案
                var allowanceSchemeSelect = m_allowanceProxy.SelectById(new AllowanceQuery()
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    MemberCategoryId = member.MemberTypeId
                });
                if (!string.IsNullOrWhiteSpace(allowanceSchemeSelect.ErrMessage))
                {
                    result.ErrMessage = $"使用补贴失败:{allowanceSchemeSelect.ErrMessage}";
                    return result;
                }
                decimal memberAllowanceAmt = 0;
                // When no scheme is found for the member's category, the result is Data 0 with no
                // error.
                if (allowanceSchemeSelect != null && allowanceSchemeSelect.Data != null)
                {
                    GLog.Instance.WriteLog($"WebOrderProxy_静默计算补贴, 会员ID:{member.MemberId.ToString()}, 方案ID:{allowanceSchemeSelect.Data.SheetId.ToString()}]", GLogEnum.POS_MEMBER);
                    var allowanceData = allowanceSchemeSelect.Data;
                    if (allowanceData.IsSavingLimit)
                    {
                        // UseType 0 makes UseValue a fixed amount. Any other type treats it as a
                        // percentage of saleAmount; for example, UseValue 20 and saleAmount 150
                        // give 30.
                        savingLimit = allowanceData.UseType == 0 ? allowanceData.UseValue : saleAmount * (allowanceData.UseValue / 100m);
                        // The per-market count limit is only checked when the scheme has a saving
                        // limit. A MarketLimitCount of 0 disables it. The stored bill count for
                        // now is compared with the limit, and reaching the limit already rejects
                        // the request.
                        if (allowanceData.IsMarketLimit && allowanceData.MarketLimitCount > 0
                            && m_allowanceProxy.BillCount(member.MemberId, allowanceData.IsSavingLimit, DateTime.Now).Data >= allowanceData.MarketLimitCount)
                        {
                            result.ErrMessage = $"会员在同个市别的补贴+储值消费次数大于限制次数[{allowanceData.MarketLimitCount.ToString()}]！";
                            return result;
                        }
                    }
                    //计算补贴
                    var allowanceCalRes = m_allowanceProxy.Calculate(allowanceData, member.MemberId,
                        member.AllowanceAmt, saleAmount, orderUnPayAmount, 0, 0);
                    if (!string.IsNullOrWhiteSpace(allowanceCalRes.ErrMessage))
                    {
                        result.ErrMessage = allowanceCalRes.ErrMessage;
                        return result;
                    }
                    memberAllowanceAmt = allowanceCalRes.Data;
                }
                result.Data = memberAllowanceAmt;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> SelectParameters()
        {
            // Only the two listed parameter keys are requested, as one comma-separated string, for
            // the logged-in tenant. A null reply gives null instead of an empty dictionary.
            var _querySQL = new SystemParmQuery();
            _querySQL.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _querySQL.KeyIds = "ExchangeScoreForPaying,ExchangeScoreWorthAmount";
            SystemParmProxy _systemParmProxy = new SystemParmProxy();
            var _retResult = _systemParmProxy.Select(_querySQL);
            return _retResult?.Data;
        }

        /// <summary>
        /// 计算促销
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> CalculatePromotion(SaleOrderData saleOrderData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                //计算商品促销
                var _calPromotionRes = CalculateFace.Calculate(saleOrderData, "add");
                result.ErrMessage = _calPromotionRes.ErrMessage;
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return result;
                }
                // Premium amounts are recalculated only when the order has a desk that is not in
                // 就绪. With no desk, this step is skipped. When it runs, the AddPremium result
                // replaces this method's result.
                if (saleOrderData.DeskData != null && saleOrderData.DeskData.UseState != DeskState.就绪)
                {
                    //计算商品附加属性
                    result = AddPremium(saleOrderData);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }
        // 当订单明细并未改变的时候，不用计算的预售品的标识促销
        public SQLResult<object> CalculateEffectPromotiont(SaleOrderData saleOrderData, long proid)
        {
            SQLResult<object> result = new SQLResult<object>();
            try
            {
                // A non-positive promotion id or an order with no lines returns an empty result
                // with no error. Data is never set on this path or any other.
                if (proid <= 0 || (saleOrderData?.ItemList == null || saleOrderData.ItemList.Count == 0))
                {
                    return result;
                }
                //计算商品促销
                var _calPromotionRes = CalculateFace.CalculateEffectPromotionList(saleOrderData, proid);
                result.ErrMessage = _calPromotionRes.ErrMessage;
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 计算附加属性
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<bool> AddPremium(SaleOrderData saleOrderData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // The order total is rebuilt only after the premium call succeeds. On error,
                // SaleAmount keeps its earlier value.
                var _retResult = m_saleorderproxy.AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(_retResult.ErrMessage))
                {
                    result.ErrMessage = _retResult.ErrMessage;
                    return result;
                }
                // SaleAmount is reset and summed again over every line. For example, a line with
                // SaleRealAmount 20, AttachAmount 3, ChildAttachAmount 1 and ChildddPriceAmount 2
                // adds 26. A null ItemList throws here, and the error comes back in ErrMessage.
                saleOrderData.SaleAmount = 0;
                foreach (var saleItem in saleOrderData.ItemList)
                {
                    saleOrderData.SaleAmount += saleItem.SaleRealAmount + saleItem.AttachAmount + saleItem.ChildAttachAmount + saleItem.ChildddPriceAmount;//商品销售金额
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 更新商品进度状态
        /// </summary>
        /// <param name="isKitWeightConfrim"></param>
        /// <returns></returns>
        private bool UpdateProgressState(SaleOrderData saleOrderData, bool isKitWeightConfrim)
        {
            Entity.GetIDS(saleOrderData.ItemList, "SaleItemId", "ProgressState", SaleItemProgressStatus.已下单未厨显,false);
            // The stored states are changed first, for every line of the order number, from 已下单未厨显
            // to 已下单已厨显. The in-memory lines are updated only after the stored updates succeed.
            var _result = m_saleorderproxy.UpdateItemListProgressState(saleOrderData.OrderNo,
                SaleItemProgressStatus.已下单未厨显, SaleItemProgressStatus.已下单已厨显);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog($"更改打印状态错误:{_result.ErrMessage}", GLogEnum.POS_ERROR);
                return false;
            }
            // When weight confirmation is off, lines waiting for weight are also marked 已下单已厨显 in
            // storage, so they are not held back.
            if (!isKitWeightConfrim)
            {
                var _saleOrderProxy = new SaleOrderProxy();
                _result = _saleOrderProxy.UpdateItemListProgressState(saleOrderData.OrderNo,
                    SaleItemProgressStatus.等待重量, SaleItemProgressStatus.已下单已厨显);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog(
                        $"WebOrderProxy-->UpdateProgressStateForKit:[{_result.ErrMessage}]",
                        GLogEnum.POS_MEMBER);
                    return false;
                }
            }

            // The in-memory lines are updated the same way as storage. If either stored update
            // failed, the method has already returned false and these states are left as they
            // were.
            foreach (var item in saleOrderData.ItemList)
            {
                if (!isKitWeightConfrim && item.ProgressState == SaleItemProgressStatus.等待重量)
                {
                    item.ProgressState = SaleItemProgressStatus.已下单已厨显;
                }
                if (item.ProgressState == SaleItemProgressStatus.已下单未厨显)
                {
                    item.ProgressState = SaleItemProgressStatus.已下单已厨显;
                }
            }
            return true;
        }

        /// <summary>
        /// 出品不扣库存时可使用
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_sellQuantity"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            var _result = new SQLResult<bool>() { Data = true };
            try
            {
                // The parent item's quantity is updated first. Each child is then reduced by
                // PackageQuantity times the sold quantity; for example, a package quantity of 2
                // and 3 sold gives 6.
                var _updResult = m_sellOffProxy.UpdateQuantityBySaleQuantity(_itemData, _sellQuantity);
                if (!string.IsNullOrEmpty(_updResult.ErrMessage))
                {
                    _result.ErrMessage = _updResult.ErrMessage;
                    _result.Data = false;
                    return _result;
                }
                //若是组合商品的话子商品也要进行减少
                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    foreach (var _childItem in _itemData.ChildItems)
                    {
                        _updResult = m_sellOffProxy.UpdateQuantityBySaleQuantity(_childItem, _childItem.PackageQuantity * _sellQuantity);
                        // Processing stops at the first failing update. This method does not undo
                        // the updates made before it.
                        if (!string.IsNullOrEmpty(_updResult.ErrMessage))
                        {
                            _result.ErrMessage = _updResult.ErrMessage;
                            _result.Data = false;
                            return _result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
                _result.Data = false;
            }
            return _result;
        }

        private SQLResult<bool> IsEnoughQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            var _result = new SQLResult<bool>() { Data = true };
            try
            {
                // The result follows the check only when the check reports Data false, and then it
                // copies both Data and the message. A true result is returned as true, and any
                // exception gives false.
                var _updResult = m_sellOffProxy.IsEnough(_itemData, _sellQuantity);
                //【1】商品是否估清
                if (!_updResult.Data)
                {
                    _result.Data = _updResult.Data;
                    _result.ErrMessage = _updResult.ErrMessage;
                    return _result;
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
                _result.Data = false;
            }
            return _result;
        }

        public SQLResult<bool> IsItemsSellOut(List<SaleItemData> saleItemDatas)
        {
            var _result = new SQLResult<bool>() { Data = true };
            try
            {
                //【0】商品合并计算
                var _ret = MergeItemList(saleItemDatas);
                if (!string.IsNullOrEmpty(_ret.ErrMessage))
                {
                    _result.ErrMessage = _ret.ErrMessage;
                    return _result;
                }
                // Lines are checked in turn, and the method stops at the first line whose check
                // returns an error message, returning that message.
                foreach (var _saleItem in _ret.Data)
                {
                    var _updResult = IsEnoughQuantity(_saleItem.ItemData, _saleItem.SaleQuantity);
                    if (!string.IsNullOrEmpty(_updResult.ErrMessage))
                    {
                        _result.ErrMessage = _updResult.ErrMessage;
                        return _result;
                    }
                }

            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
                _result.Data = false;
            }
            return _result;
        }
    }
}
