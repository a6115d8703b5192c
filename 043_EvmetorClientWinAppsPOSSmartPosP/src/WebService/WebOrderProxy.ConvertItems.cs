/*
 * Turns third-party order rows (dishes plus their memo rows) into local SaleItemData lines for
 * placing an order. ConvertToSaleItemData walks the dishes in id order, resolves them against the
 * item caches in SystemParmProxy, and hands each row to ConvertToSaleItemDataDetail, which calls
 * ConvertToAttachProperty, ConvertToTempAttachProperty and CalculateSpecPrice. Rows with suitflag
 * "Y" become zero-priced children of a preceding parent row, and their add-on price is added to
 * that parent; all other rows become top-level lines. Per-row failures come back as an error
 * message and are only logged, while failures in the outer loop are rethrown with FromTypeStr in
 * the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {

        #region 下单将第三方订单转换为本地订单

        /// <summary>
        /// The returned list holds only top-level lines; set-meal children are reachable only
        /// through their parent's ChildItems. operid, serviceFee and weightConfirm are passed
        /// through unchanged to ConvertToSaleItemDataDetail for every row.
        /// </summary>
        private List<SaleItemData> ConvertToSaleItemData(List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo, string operid = "", string serviceFee = "Y", string weightConfirm = "N")
        {
            List<SaleItemData> result = new List<SaleItemData>();
            try
            {
                // Rows are handled in ascending id order; both the suitParent tracking and the
                // result.LastOrDefault lookup below depend on earlier rows already having been
                // processed.
                List<selrofen_u_tmp_orderdish> listOrderSource = listDish.OrderBy(f => f.id).ToList();
                SaleItemData suitParent = null;
                // If the item cache is empty it is reloaded once; if it is still empty the
                // exception below is caught and rewrapped by the outer catch.
                if (SystemParmProxy.itemDataList == null || SystemParmProxy.itemDataList.Count == 0)
                {
                    SystemParmProxy.SetItemDataList();
                    if (SystemParmProxy.itemDataList == null || SystemParmProxy.itemDataList.Count == 0)
                    {
                        throw new Exception("线下不存在菜品数据，请在后台新增菜品数据，并在本客户端进行数据下传F4");
                    }
                }

                var _itemIdList = listOrderSource.Select(f => f.dishno);
                // Only cached items whose ItemId, as a string, appears among the order's dish
                // numbers are kept, so the per-row lookup searches a small list.
                var itemdataList = SystemParmProxy.itemDataList.FindAll(x => _itemIdList.Contains(x.ItemId.ToString()));
                // Hidden items are appended so that dishes not shown on the menu can still be
                // resolved to item data.
                if (SystemParmProxy.itemInVisibleDataList != null && SystemParmProxy.itemInVisibleDataList.Any())
                {
                    List<ItemData> _hideItemList = SystemParmProxy.itemInVisibleDataList.FindAll(x => _itemIdList.Contains(x.ItemId.ToString()));
                    if (_hideItemList != null && _hideItemList.Any())
                    {
                        itemdataList.AddRange(_hideItemList);
                    }
                }
                foreach (var _dish in listOrderSource)
                {
                    // A dish number such as "1001|7" carries a promotion id after the bar; it is
                    // split into dishno "1001" and ProId 7. A bar at position 0 is not split.
                    if (_dish.dishno.IndexOf("|") > 0)
                    {
                        string[] _d_ids = _dish.dishno.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        _dish.dishno = _d_ids[0];
                        _dish.ProId = Convert.ToInt32(_d_ids[1]);
                    }
                    SaleItemData saleItemData = new SaleItemData();
                    // A row flagged "P" becomes the current set-meal parent that later "Y" rows
                    // attach to.
                    if (_dish.suitflag == "P")
                    {
                        suitParent = saleItemData;
                    }
                    // Memo rows belong to a dish when bill number, table number and row id all
                    // match; a null memo list gives a null list here.
                    List<selrofen_u_orderdish_memo> dishMemoList = listMemo?.FindAll(f => f.billno == _dish.billno && f.tableno == _dish.tableno && f.id == _dish.id);
                    OrderFromType _fromType = _dish.original == "1" ? OrderFromType.WardCode : OrderFromType.邀约码;
                    // The detail result is only logged on error, so the row is still added below
                    // even if it was only partly filled.
                    var result1 = ConvertToSaleItemDataDetail(_fromType, saleItemData, _dish, dishMemoList, itemdataList, operid, serviceFee, weightConfirm);
                    if (!string.IsNullOrEmpty(result1.ErrMessage))
                    {
                        GLog.Instance.WriteLog($"{EnumRemarkAttribute.GetEnumRemark(_fromType)}{result1.ErrMessage}", GLogEnum.Error);
                    }
                    // This promotion is looked up by PromotionItemId and runs after the detail
                    // method, so when found it overrides the promotion fields and the
                    // PromotionAndMenberVipPrice reason set there.
                    if (_dish.ProId > 0)
                    {
                        RegularData regularData = SystemParmProxy.regularDataList.Find(f => f.PromotionItemId == _dish.ProId);
                        if (regularData != null)
                        {
                            saleItemData.DiscountReason = DiscountReason.H5MP;
                            saleItemData.DiscountType = regularData.DiscountType;
                            saleItemData.PromotionID = regularData.ProId;
                            saleItemData.PromotionName = regularData.Name;
                        }
                        //assign to its parent product.
                        //本行菜品 是组合商品的变价属性，特价后需把特价折扣也赋予组合商品
                        if (_dish.special == "P")
                        {
                            // The current row has not been added yet, so this is the previous
                            // top-level line, which the discount is copied onto when it has the
                            // same item id and the price differs from price_org.
                            SaleItemData psaleItemData = result.LastOrDefault();
                            if (psaleItemData != null)
                            {
                                //如果是组合商品下面同一个商品的单品后续附加
                                if (psaleItemData.ItemId.ToString() == _dish.dishno && _dish.price != _dish.price_org)
                                {
                                    psaleItemData.DiscountReason = saleItemData.DiscountReason;
                                    psaleItemData.DiscountType = saleItemData.DiscountType;
                                    psaleItemData.PromotionID = saleItemData.PromotionID;
                                    psaleItemData.PromotionName = saleItemData.PromotionName;
                                }
                            }
                        }
                    }

                    // A "Y" row is a set-meal child: it is never added to result directly, only to
                    // a parent's ChildItems.
                    if (_dish.suitflag == "Y")
                    {
                        // When the tracked parent does not match suitno, the latest line in result
                        // with the same bill number and item id is used instead; if none exists,
                        // the child row is dropped.
                        if (suitParent == null || suitParent.ItemId.ToString() != _dish.suitno)
                        {
                            //商品id有重复
                            suitParent = result.FindLast(f => f.OrderNo == _dish.billno && f.ItemId.ToString() == _dish.suitno);
                            if (suitParent == null)
                            {
                                continue;
                            }
                        }
                        if (suitParent.ChildItems == null)
                        {
                            suitParent.ChildItems = new List<SaleItemData>();
                        }

                        //套餐附加项-单价需重置为0,该单价不累计商品优惠
                        saleItemData.ParentNo = suitParent.RowNo;
                        // Zeroing the price on the child's own ItemData is safe for the cache
                        // because that object is a deep copy.
                        saleItemData.OriginalPrice = 0;
                        saleItemData.SalePrice = 0;
                        if (saleItemData.ItemData != null && saleItemData.ItemData.PriceData != null)
                        {
                            saleItemData.ItemData.PriceData.RetailPrice = 0;
                        }
                        if (_dish.amt_add > 0)
                        {
                            //外卖 加价不包含附加属性加价 需要减掉（正常来说 附加维料只能本地下载）
                            decimal _priceAdd = _dish.amt_add;
                            // The attach-property amount is subtracted only when it is positive
                            // and does not exceed the add-on: amt_add 5 with AttachAmount 2 adds 3
                            // to the parent, while amt_add 1 with AttachAmount 2 adds the full 1.
                            if (_priceAdd >= saleItemData.AttachAmount && saleItemData.AttachAmount > 0)
                                _priceAdd = _priceAdd - saleItemData.AttachAmount;
                            // Every parent price field is raised by the same amount, so the
                            // parent's totals include the add-on for its children.
                            suitParent.OriginalPrice += _priceAdd;
                            suitParent.SalePrice += _priceAdd;
                            suitParent.VipPrice += _priceAdd;
                            suitParent.ItemVipPrice += _priceAdd;

                            suitParent.PackageAddPrice += _priceAdd;
                            if (suitParent.ItemData != null)
                            {
                                suitParent.ItemData.VipPrice += _priceAdd;
                                if (suitParent.ItemData.PriceData != null)
                                {
                                    suitParent.ItemData.PriceData.RetailPrice += _priceAdd;
                                }
                            }

                            // The rate is recomputed as a percentage after the raise, for example
                            // SalePrice 33 over OriginalPrice 36 gives about 91.67.
                            suitParent.DiscountRate = suitParent.SalePrice / suitParent.OriginalPrice * 100;
                        }
                        suitParent.ChildItems.Add(saleItemData);
                    }
                    else
                    {
                        result.Add(saleItemData);
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner exception is replaced by a new one that carries only its message,
                // prefixed with FromTypeStr.
                throw new Exception($"下单转换{FromTypeStr}订单为本地订单异常:{ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// Fills one SaleItemData from one dish row; errors are caught and reported through
        /// ErrMessage with Data null instead of being thrown.
        /// </summary>
        private SQLResult<SaleItemData> ConvertToSaleItemDataDetail(OrderFromType orderType, SaleItemData saleItemData, selrofen_u_tmp_orderdish dish, List<selrofen_u_orderdish_memo> listMemo, List<ItemData> itemList, string operid = "", string serviceFee = "Y", string weightConfirm = "N")
        {
            SQLResult<SaleItemData> result = new SQLResult<SaleItemData>();
            try
            {
                long _itemId = 0;
                // A non-numeric dish number leaves _itemId at 0, which is later written back as
                // the item's ItemId.
                long.TryParse(dish.dishno, out _itemId);
                ItemData _item = null;
                //临时菜 
                if (dish.dishno == "DIS0002" || dish.dishno == "DIS0000" || dish.dishno == "LSC99")
                {
                    _itemId = -1;
                    _item = new ItemData();
                    _item.ItemCode = "-1";
                    _item.ItemId = -1;
                    _item.IsTempItem = "1";
                    _item.CategoryId = -1;
                    _item.CategoryName = "临时菜";
                    _item.ItemName = "临时菜";
                    //打印方案取协议参数printProjectId
                    _item.PrintOptionData = new ItemOptionPrintData() { PrinterNo = dish.printProjectId, LabelPrintOpened = "Y", IsCustom = true };
                    _item.IsPresented = dish.isProduced ? "Y" : "N";
                    _item.WarnOne = 5;
                    _item.WarnTwo = 10;
                    _item.WeightConfrim = "N";
                    if (dish.dishno == "DIS0002")
                    {
                        _item.ItemName = "餐盒费";
                        _item.CategoryName = "餐盒费";
                    }
                    if (dish.dishno == "DIS0000")
                    {
                        _item.ItemName = "配送费";
                        _item.CategoryName = "配送费";
                        _item.CategoryId = -3;
                    }
                }
                else
                {
                    var item1 = itemList.Find((x) => { return x.ItemId == _itemId; });
                    //从缓存中深度复制（省去施放空引用的逻辑，不然会施放掉缓存）
                    if (item1 != null)
                    {
                        // Everything below mutates _item (ItemId, ItemCode, PriceData,
                        // PrintOptionData), so without the copy those changes would land in the
                        // shared cache lists.
                        _item = Microsoft.Common.Serial.Copy(item1) as ItemData;
                    }
                }
                if (_item == null)
                {
                    // An unknown item still yields a line, priced at the dish price and printing
                    // on printer "1".
                    _item = new ItemData();
                    _item.VipPrice = dish.price;
                    saleItemData.PrinterNo = "1";
                    saleItemData.LabelPrint = "1";
                }
                saleItemData.ItemData = _item;
                saleItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                saleItemData.OrderNo = dish.billno;
                saleItemData.FromType = orderType;
                saleItemData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                saleItemData.UpdateTime = SysEnvironment.WorkTime;
                // CreateTime is kept when the passed-in SaleItemData already has one; only
                // UpdateTime is always refreshed.
                if (string.IsNullOrEmpty(saleItemData.CreateTime))
                {
                    saleItemData.CreateTime = SysEnvironment.WorkTime;
                }
                saleItemData.ServerRowNo = dish.id;
                saleItemData.SaleQuantity = dish.num;
                saleItemData.Memo = dish.memo;
                saleItemData.ActionType = SeleItemActionType.Addition;
                saleItemData.VipPrice = dish.price;
                saleItemData.ItemVipPrice = dish.price;
                // An attach-property error returns at once, leaving the remaining fields,
                // including prices and progress state, unset.
                SQLResult<List<AttachPropertyItemData>> result1 = ConvertToAttachProperty(saleItemData, _item.ItemId, dish.num, listMemo);
                if (!string.IsNullOrEmpty(result1.ErrMessage))
                {
                    result.ErrMessage = result1.ErrMessage;
                    return result;
                }
                if (result1.Data != null)
                {
                    saleItemData.AttachPropertyItemList.AddRange(result1.Data);
                }
                //菜品备注并转为附加属性 暂时菜带备注 传值用
                if (!string.IsNullOrWhiteSpace(dish.memo))
                {
                    SQLResult<List<AttachPropertyItemData>> result_auto_attach = ConvertToTempAttachProperty(dish);
                    if (!string.IsNullOrEmpty(result_auto_attach.ErrMessage))
                    {
                        result.ErrMessage = result_auto_attach.ErrMessage;
                        return result;
                    }
                    // The memo is cleared only when it was turned into attach properties, so the
                    // same text is not kept both as a memo and as a property.
                    if (result_auto_attach.Data != null)
                    {
                        saleItemData.Memo = "";
                        dish.memo = ""; //清空菜品备注
                        saleItemData.AttachPropertyItemList.AddRange(result_auto_attach.Data);
                    }
                }
                // This must run before the price lines below, which subtract OriginalSpecPrice and
                // SpecPrice from the dish prices.
                CalculateSpecPrice(saleItemData, dish);

                if (dish.price_org > 0)
                {
                    // The discount rate is a percentage of the original price: price 8 against
                    // price_org 10 gives 80. Without an original price the dish's own discount is
                    // used.
                    saleItemData.DiscountRate = dish.price / dish.price_org * 100;
                }
                else
                {
                    saleItemData.DiscountRate = (decimal)dish.discount;
                }
                saleItemData.TPPaidMeg = "";

                _item.ItemId = _itemId;
                if (string.IsNullOrEmpty(_item.ItemCode))
                {
                    _item.ItemCode = "-1";
                }

                if (_item.ItemId == -1)
                {
                    _item.CategoryId = -1;
                    _item.ItemCode = "-1";
                }

                // With price_org 10 and OriginalSpecPrice 2, both RetailPrice and OriginalPrice
                // become 8. A cached price is replaced whenever price_org is positive.
                if ((_item.PriceData == null || dish.price_org > 0))
                {
                    _item.PriceData = new ItemPriceData() { RetailPrice = dish.price_org - saleItemData.OriginalSpecPrice };
                }
                saleItemData.OriginalPrice = dish.price_org - saleItemData.OriginalSpecPrice;

                if (_item.PrintOptionData == null)
                {
                    _item.PrintOptionData = new ItemOptionPrintData();
                    _item.PrintOptionData.PrinterNo = "1";
                }

                // Items whose category is 0 have label printing turned off.
                if (_item.CategoryId == 0)
                {
                    _item.PrintOptionData.LabelPrintOpened = "N";
                }

                // This replaces the dish price set earlier with the item's VipPrice; for an
                // unknown item that value is still the dish price.
                saleItemData.VipPrice = _item.VipPrice;
                // Discount fields are reset before the promotion check, so a row with no matching
                // promotion ends with no discount type.
                saleItemData.DiscountType = DiscountType.none;
                saleItemData.DiscountReason = DiscountReason.None;

                if (dish.ProId > 0)
                {
                    RegularData regularData = SystemParmProxy.regularDataList.Find(f => f.ProId == dish.ProId);
                    if (regularData != null)
                    {
                        saleItemData.PromotionID = regularData.ProId;
                        saleItemData.PromotionName = regularData.Name;
                        saleItemData.DiscountType = regularData.DiscountType;
                        saleItemData.DiscountReason = DiscountReason.PromotionAndMenberVipPrice;
                    }
                }
                // A hung-up row is never weight-checked. For items needing weighing (WeightConfrim
                // null or "Y"): weightConfirm "Y" always waits for weight; otherwise dish.weigh
                // "Y" marks it confirmed and ready to make, and anything else waits for weight.
                if (dish.hangUp == "true")
                {
                    saleItemData.ProgressState = SaleItemProgressStatus.Hang;
                }
                else if (saleItemData.ItemData.WeightConfrim == null || saleItemData.ItemData.WeightConfrim.Equals("Y"))
                {
                    saleItemData.ProgressState = weightConfirm == "Y" ? SaleItemProgressStatus.WaitWeight : dish.weigh == "Y" ? SaleItemProgressStatus.ToMake : SaleItemProgressStatus.WaitWeight;
                    saleItemData.IsWeightConfrim = weightConfirm == "Y" ? false : dish.weigh == "Y" ? true : false;
                    saleItemData.WeightState = weightConfirm == "Y" ? SaleItemWeightStatus.Not : dish.weigh == "Y" ? SaleItemWeightStatus.Confirmed : SaleItemWeightStatus.Not;
                }
                else
                {
                    saleItemData.ProgressState = SaleItemProgressStatus.ToMake;
                }
                // Reserved rows always print labels; LSC99 additionally skips weighing and goes
                // straight to ToMake, overriding the state chosen above.
                if (dish.dishno == "DIS0002" || dish.dishno == "DIS0000" || dish.dishno == "LSC99") //餐盒和配送费
                {
                    _item.PrintOptionData.LabelPrintOpened = "Y";
                    saleItemData.LabelPrint = "Y";
                    if (dish.dishno == "LSC99")
                    {
                        saleItemData.ProgressState = SaleItemProgressStatus.ToMake;
                        saleItemData.WeightState = SaleItemWeightStatus.None;
                    }
                }
                // SalePrice excludes the spec price, so with price 10 and SpecPrice 2 the line
                // sells at 8.
                saleItemData.SalePrice = dish.price - saleItemData.SpecPrice;
                saleItemData.PackageAddPrice = dish.amt_add;
                //这里判断参数：服务费是否统计到服务人员
                if (serviceFee == "Y")
                {
                    saleItemData.WaiterId = Convert.ToInt32(operid);
                }
                saleItemData.ItemOperId = Convert.ToInt32(operid);
                saleItemData.WarnOne = _item.WarnOne; //预警时间暂定
                saleItemData.WarnTwo = _item.WarnTwo;
                saleItemData.IsPresented = _item.IsPresented;
                // A gift row keeps its prices elsewhere but sells at zero, and its discount type
                // overrides any promotion type set above.
                if (dish.presentFlag == "Y")
                {
                    saleItemData.DiscountType = DiscountType.FullSentOrExchange;
                    saleItemData.SalePrice = 0;
                    saleItemData.SaleAmount = 0;
                }
            }
            catch (Exception ex)
            {
                result.Data = null;
                result.ErrMessage = $"{FromTypeStr}转换订单异常:{ex.Message}";
            }

            return result;
        }
        #endregion
    }
}
