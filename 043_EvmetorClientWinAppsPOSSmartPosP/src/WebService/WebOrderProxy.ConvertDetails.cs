/*
 * Turns locally stored order records into the property, member and order-detail shapes that the
 * web order proxy sends and receives. Memo rows become taste or condiment entries by matching them
 * against the item's property groups from AttachPropertyDao. A single memo or spec string becomes
 * a one-entry property list. A SaleOrderData becomes a flat list of ReturnOrderDetailInfo rows,
 * with set-meal children placed after their parent and an attachment summary used as each row's
 * dish memo. Most failures come back as an ErrMessage on an SQLResult, or as a logged null row,
 * rather than as a thrown exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using selrofen_u_tmp_orderdish = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.selrofen_u_tmp_orderdish;
using selrofen_u_orderdish_memo = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.selrofen_u_orderdish_memo;
using ReturnOrderDetailInfo = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ReturnOrderDetailInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using System.Data;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartLog;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 点餐单网络处理类
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 将本地数据结果转成属性做法
        /// </summary>
        /// <returns></returns>
        private SQLResult<List<AttachPropertyItemData>> ConvertToAttachProperty(
            SaleItemData saleItemData,
            long _itemId,
            decimal _itemNum,
            List<selrofen_u_orderdish_memo> listMemo)
        {
            // Every exit returns this same result object, so callers check ErrMessage instead of
            // catching exceptions.
            SQLResult<List<AttachPropertyItemData>> rev = new SQLResult<List<AttachPropertyItemData>>();
            try
            {
                // With no memo rows there is nothing to match, so an empty list is returned
                // without querying the property table.
                if (listMemo == null || listMemo.Count() == 0)
                {
                    rev.Data = new List<AttachPropertyItemData>();
                    return rev;
                }

                AttachPropertyQuery attachQuery = new AttachPropertyQuery();
                // When saleItemData is null, the query keeps its default brand and item values.
                if (saleItemData != null)
                {
                    attachQuery.BrandId = saleItemData.BranchId;
                    attachQuery.ItemId = saleItemData.ItemId;
                }
                var odda = new AttachPropertyDao();
                var propertyResult = odda.Select(attachQuery);
                // A lookup error is rethrown so that the catch below turns it into this method's
                // ErrMessage.
                if (!string.IsNullOrEmpty(propertyResult.ErrMessage))
                {
                    throw new Exception(propertyResult.ErrMessage);
                }

                var properties = propertyResult.Data;
                // If the item has no property groups, Data is never assigned here.
                if (properties != null && properties.Any())
                {
                    var subItems = new List<AttachPropertyItemData>();
                    foreach (var item in listMemo)
                    {
                        long itemSpecNameID = 0;
                        // A memo number that does not parse leaves itemSpecNameID at 0. For
                        // example, "12" gives 12 and "abc" gives 0.
                        long.TryParse(item.no, out itemSpecNameID);
                        var _item = new AttachPropertyItemData();
                        // A dish quantity of 0 is treated as 1 so that the per-dish division below
                        // never divides by zero.
                        if (_itemNum == 0)
                        {
                            _itemNum = 1;
                        }
                        // This quantity is a placeholder; each branch below overwrites it.
                        _item.Quantity = item.num;//口味数量
                        _item.Price = item.price;
                        _item.PropertyId = 0;
                        // "Y" and "K" rows become condiments. "K" stores a total that is divided
                        // per dish: num 6 with a dish quantity of 3 gives 2, while "Y" keeps 6.
                        if (item.qtyflag == "Y" || item.qtyflag == "K")
                        {
                            _item.Quantity = item.num;
                            if (item.qtyflag == "K")
                            {
                                _item.Quantity = item.num / _itemNum;
                            }

                            _item.PropertyCode = "condiments";
                        }
                        else
                        {
                            // Any other flag, including null, becomes a single taste entry.
                            _item.Quantity = 1;
                            _item.PropertyCode = "taste";
                        }
                        // Takes the first group that has a non-empty Properties list and the same
                        // code as the entry being built.
                        var _aspd = properties.FirstOrDefault(c => c.Properties.Any() && c.PropertyCode == _item.PropertyCode);
                        if (_aspd != null)
                        {
                            AttachPropertyItemData _aspid = null;

                            // Searches the group's property items for one whose PropertyItemId
                            // equals the number parsed from the memo.
                            foreach (var _p in _aspd.Properties)
                            {
                                foreach (var _i in _p.Items)
                                {
                                    if (_i.PropertyItemId == itemSpecNameID)
                                    {
                                        _aspid = _i;
                                        break;
                                    }
                                    if (_aspid != null) { break; }
                                }
                            }

                            // Without a match, PropertyId stays 0 and Checked is never set, but
                            // the entry is still added below.
                            if (_aspid != null)
                            {
                                _item.PropertyId = _aspid.PropertyId;
                                _item.NotItemNumEqual = _aspid.NotItemNumEqual;
                                _item.Checked = "1";
                            }
                        }
                        _item.ItemId = _itemId;
                        _item.PropertyItemId = itemSpecNameID;
                        _item.PropertyItemCode = "";
                        _item.PropertyItemName = item.print_memo;
                        subItems.Add(_item);
                    }
                    rev.Data = subItems;
                }
            }
            catch (Exception ex)
            {
                rev.ErrMessage = string.Format("error from MobileProxy.ConvertToSaleFlowIngredientData():{0}", ex.Message);
            }
            return rev;
        }

        /// <summary>
        /// 将本地数据结果转成性质做法
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        private SQLResult<List<AttachPropertyItemData>> ConvertToTempAttachProperty(selrofen_u_tmp_orderdish dish)
        {
            // Wraps a dish's free-text memo as a single checked taste entry with fixed ids. A null
            // dish throws inside the try and is reported through ErrMessage.
            SQLResult<List<AttachPropertyItemData>> rev = new SQLResult<List<AttachPropertyItemData>>();

            try
            {
                List<AttachPropertyItemData> nvalue = new List<AttachPropertyItemData>();
                AttachPropertyItemData attachPropertyItemData = new AttachPropertyItemData();

                attachPropertyItemData.PropertyId = -100;
                attachPropertyItemData.NotItemNumEqual = 0;
                attachPropertyItemData.IsRelatedKitchen = false;
                attachPropertyItemData.Checked = "1";
                attachPropertyItemData.TempKitchen = "";

                // The memo's price surcharge is used as both the normal price and the member
                // price.
                attachPropertyItemData.Price = dish.memo_price_add;
                attachPropertyItemData.VipPrice = dish.memo_price_add;

                // The quantity is fixed at 1, whatever the dish's own quantity is.
                attachPropertyItemData.Quantity = 1;
                attachPropertyItemData.IsEditPrice = false;

                attachPropertyItemData.ItemId = -100;
                attachPropertyItemData.PropertyItemId = 100;
                attachPropertyItemData.PropertyItemCode = "lskw";
                attachPropertyItemData.PropertyCode = "taste";
                attachPropertyItemData.PropertyItemName = dish.memo;

                nvalue.Add(attachPropertyItemData);
                rev.Data = nvalue;
            }
            catch (Exception ex)
            {
                rev.ErrMessage = string.Format("error from MobileProxy.ConvertToTempAttachProperty():{0}", ex.Message);
            }
            return rev;
        }
        /// <summary>
        /// Looks up a member by a number that may be either a member code or a phone number, with
        /// offline lookup allowed.
        /// </summary>
        public SQLResult<MemberData> ConvertToMember(string memberNo)
        {
            SQLResult<MemberData> rev = new SQLResult<MemberData>();
            MemberData nvalue = new MemberData();
            try
            {
                // An empty or null number returns a result with neither Data nor ErrMessage set.
                if (string.IsNullOrEmpty(memberNo))
                {
                    return rev;
                }
                var query = new MemberQuery();
                // The same trimmed text fills both the code and the phone fields, so either kind
                // of identifier can find the member.
                query.MemberCode = memberNo.Trim();
                query.Phone = memberNo.Trim();
                query.IsSupportBreakNetwork = true;
                var memberData = m_memberproxy.SelectById(query);
                // An error and data are copied independently, so a result can carry both at once.
                if (!string.IsNullOrEmpty(memberData.ErrMessage))
                {
                    rev.ErrMessage = memberData.ErrMessage;
                }
                if (memberData.Data != null)
                {
                    rev.Data = memberData.Data;
                }
            }
            catch (Exception ex)
            {
                rev.ErrMessage = string.Format("转换会员数据[{0}]失败，原因:{1}", memberNo, ex.Message);
            }
            return rev;
        }

        /// <summary>
        /// 将字符串转成属性对象
        /// </summary>
        /// <param name="_ItemSpecName"></param>
        /// <returns></returns>
        private List<AttachPropertyItemData> ToItemSpecNameData(string _ItemSpecName, decimal _Price = 0, decimal vipPrice = -9997m, long _specId = 0)
        {
            // Builds a one-entry "spec" property list from a spec name; an empty or null name
            // gives an empty list.
            if (string.IsNullOrEmpty(_ItemSpecName))
            {
                return new List<AttachPropertyItemData>();
            }
            // Negative prices are clamped to 0 before the member-price fallback is applied.
            if (_Price < 0)
            {
                _Price = 0;
            }
            // -9997 marks "no member price given", in which case the member price follows the
            // clamped price. For example, a price of -5 gives Price 0 and VipPrice 0. Any other
            // negative member price is kept as passed.
            if (vipPrice == -9997m)
            {
                vipPrice = _Price;
            }
            AttachPropertyItemData _specItem = new AttachPropertyItemData();
            List<AttachPropertyItemData> _listSpec = new List<AttachPropertyItemData>();
            _specItem.PropertyItemId = _specId;
            _specItem.PropertyItemName = _ItemSpecName;
            _specItem.Price = _Price;
            _specItem.VipPrice = vipPrice;
            _specItem.Quantity = 1;
            _specItem.PropertyCode = "spec";
            _specItem.Checked = "1";
            _listSpec.Add(_specItem);
            return _listSpec;
        }

        /// <summary>
        /// 订单保存到后台转换
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        protected SQLResult<List<ReturnOrderDetailInfo>> ConvertToReturnOrderDetailInfoResult(SaleOrderData saleOrderData)
        {
            // Flattens an order into detail rows: each top-level item becomes one row, followed by
            // rows for its set-meal children.
            SQLResult<List<ReturnOrderDetailInfo>> result = new SQLResult<List<ReturnOrderDetailInfo>>();

            try
            {
                // A null order is reported as an error rather than as an empty list.
                if (saleOrderData == null)
                {
                    result.ErrMessage = string.Format("订单保存数据到本地返回值为null");
                    return result;
                }
                List<ReturnOrderDetailInfo> nvalue = new List<ReturnOrderDetailInfo>();
                if (saleOrderData.ItemList != null)
                {
                    // The sequence number starts at 1 and advances for every top-level item, even
                    // when its row fails to convert. For example, items A and B give int_id 1 and
                    // 2, and A's children get 0.
                    int tmp_num = 1;
                    foreach (var item in saleOrderData.ItemList)
                    {
                        ReturnOrderDetailInfo info = DeConvertToReturnOrderDetailInfo(saleOrderData, item, tmp_num);
                        // Items whose Memo is "LowConsumerItem" are reported with the dish number
                        // "LowCons" instead of their item id.
                        if (info != null && item.Memo == "LowConsumerItem")
                        {
                            info.ch_dishno = "LowCons";
                        }
                        if (info != null)
                        {
                            nvalue.Add(info);
                        }
                        tmp_num += 1;

                        //码单套餐转换
                        if (item.ChildItems != null && item.ChildItems.Count > 0)
                        {

                            foreach (var childItem in item.ChildItems)
                            {
                                // Child rows are converted with sequence number 0, which keeps
                                // them out of the parent numbering.
                                ReturnOrderDetailInfo childInfo = DeConvertToReturnOrderDetailInfo(saleOrderData, childItem, 0);
                                if (childInfo != null)
                                {
                                    // Children are tagged with a "[套]" name prefix, and their
                                    // amounts are zeroed, so their value is only reported on the
                                    // parent row.
                                    childInfo.ch_dishname = "[套]" + childInfo.ch_dishname;
                                    childInfo.num_amt_org = 0;
                                    childInfo.num_amt = 0;
                                    nvalue.Add(childInfo);
                                }
                            }
                        }
                    }
                }
                result.Data = nvalue;
            }
            catch (Exception ex)
            {
                // Only the exception message is kept, and Data stays unset.
                result.ErrMessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// Builds a detail row that sums the item's own attachments, its children's attachments and
        /// its children's add-on prices. DeConvertToReturnOrderDetailInfo only reads its
        /// ch_dishname to use as a dish memo.
        /// </summary>
        protected ReturnOrderDetailInfo AttachPriceConvertToReturnOrderDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData)
        {
            ReturnOrderDetailInfo data = new ReturnOrderDetailInfo();
            try
            {
                data.iscanusedishticket = false;
                data.ch_consult = "";
                data.int_flowid_tmp = 0;
                data.int_id = 0;
                data.present_amt = decimal.Zero;
                data.kd_date = saleorderdata.CreateTime;
                data.ch_type = "2";
                data.int_person = saleorderdata.ConsumerCount;
                data.dishmemo = "";
                data.int_discount = decimal.Zero;
                data.num_price_add = decimal.Zero;
                // The unit price is the sum of the current attachment amounts, and the quantity is
                // the item's sale quantity.
                data.num_price = saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                data.num_num = saleItemData.SaleQuantity;
                data.ch_seriesno = string.Empty;
                data.vch_seriesname = string.Empty;
                data.ch_typeno = saleItemData.ItemCategoryId.ToString();
                data.vch_typename = saleItemData.ItemCategoryName;
                // The attachment text has its line breaks removed so that it fits on one line.
                data.ch_dishname = saleItemData.AttachTastConItems.Replace("\n", "");
                data.ch_dishno = "DISHBE";
                data.ch_tableno = saleorderdata.CardNo;
                // Item-level order numbers take precedence, and the order's own number is the
                // fallback.
                if (string.IsNullOrEmpty(saleItemData.OrderNo))
                {
                    data.ch_billno = saleorderdata.OrderNo;
                }
                else
                {
                    data.ch_billno = saleItemData.OrderNo;
                }
                data.vch_billmemo = "";
                data.ret_message = "OK";
                data.issuccess = "Y";
                data.payno = "";
                data.dish_must = false;
                data.dishfavticket = null;
                // The original amount adds the three original attachment amounts. The sale amount
                // below adds the current ones and rounds to 2 places away from zero, so 2.345
                // becomes 2.35.
                data.num_amt_org = saleItemData.OriginalAttcahAmount + saleItemData.OriginalChildAttcahAmount + saleItemData.OriginalChildddPriceAmount;
                data.num_amt = Math.Round(saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount, 2, MidpointRounding.AwayFromZero);
                data.disfav = "0";
                data.ticket_amt = "0";
            }
            catch (Exception ex)
            {
                // Any failure, such as a null argument, is logged and yields null, which callers
                // treat as "no row".
                GLog.Instance.WriteLog(string.Format("转成桌位费失败,原因:{0}", ex.Message), GLogEnum.PRO_LOG);
                return null;
            }
            return data;
        }

        /// <summary>
        /// 点餐，销售退单，点餐单
        /// </summary>
        /// <param name="saleorderdata"></param>
        /// <returns></returns>
        protected ReturnOrderDetailInfo DeConvertToReturnOrderDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData, int i = 0)
        {
            // Converts one sale item into a detail row. The order supplies the header fields and i
            // supplies the sequence number (0 for set-meal children).
            ReturnOrderDetailInfo data = new ReturnOrderDetailInfo();
            try
            {
                data.iscanusedishticket = false;
                // This value is overwritten with "1" further down, once the amounts are set.
                data.disfav = "0";
                data.ch_consult = "";
                data.int_flowid_tmp = 0;
                data.int_id = i;
                data.present_amt = decimal.Zero;
                data.kd_date = saleorderdata.CreateTime;
                data.ch_type = "2";
                data.int_person = saleorderdata.ConsumerCount;
                data.dishmemo = "";
                // An attachment memo is only built when the item has property entries and
                // non-blank printed attachment text. A null PrintAttachroperty throws here and the
                // row becomes null.
                if (saleItemData.AttachPropertyItemList.Count > 0 && !string.IsNullOrEmpty(saleItemData.PrintAttachroperty.Trim()))
                {
                    var addmemo = AttachPriceConvertToReturnOrderDetailInfo(saleorderdata, saleItemData);
                    if (addmemo != null)
                    {
                        data.dishmemo = addmemo.ch_dishname;
                    }
                }
                data.int_discount = saleItemData.DiscountRate;
                data.num_price_add = 0;
                // The unit price adds the spec surcharge to the original price.
                data.num_price = saleItemData.OriginalPrice + saleItemData.SpecPrice;
                data.num_num = saleItemData.SaleQuantity;
                // The first "spec" property entry supplies the spec name, and vch_spec stays unset
                // when there is none.
                AttachPropertyItemData specProperty = saleItemData.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
                if (specProperty != null)
                {
                    data.vch_spec = specProperty.PropertyItemName;
                }
                data.ch_seriesno = string.Empty;
                data.vch_seriesname = string.Empty;
                data.ch_typeno = saleItemData.ItemCategoryId.ToString();
                data.vch_typename = saleItemData.ItemCategoryName;
                string strState = "";
                //目前小票修改，增加了退菜标记
                if (saleorderdata.ProgressState != SaleItemProgressStatus.Refund)
                {
                    strState = SaleOrderTool.GetDisocuntText(saleItemData);
                    if (!string.IsNullOrWhiteSpace(strState))
                    {
                        strState = "[" + strState + "]";
                    }
                    else if (saleItemData.ProgressState == SaleItemProgressStatus.Refund)
                    {
                        strState = "[退]";
                    }
                }
                else
                {
                    strState = "";
                }

                // The prefix goes directly in front of the item name, for example "[退]" plus the
                // name.
                data.ch_dishname = strState + saleItemData.ItemName;

                data.ch_dishno = saleItemData.ItemId.ToString();
                data.ch_tableno = saleorderdata.CardNo;
                if (string.IsNullOrEmpty(saleItemData.OrderNo))
                {
                    data.ch_billno = saleorderdata.OrderNo;//账单号
                }
                else
                {
                    data.ch_billno = saleItemData.OrderNo;//账单号
                }

                data.vch_billmemo = saleorderdata.Memo;
                data.ret_message = "OK";
                data.issuccess = "Y";
                data.payno = "";
                data.dish_must = false;
                data.dishfavticket = null;
                // The original amount covers only the item and its spec. The sale amount below
                // also includes the attachment and child amounts, rounded to 2 places away from
                // zero.
                data.num_amt_org = saleItemData.OriginalRealAmount + saleItemData.SpecAmount;
                data.num_amt = Math.Round(saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount, 2, MidpointRounding.AwayFromZero);
                data.disfav = "1";
                // The coupon amount is filled in only when item data exists and IsCashCoupon is
                // anything other than "N". It uses the same sum as num_amt, formatted to two
                // decimals.
                if (saleItemData.ItemData != null && saleItemData.ItemData.IsCashCoupon != "N")
                {
                    data.ticket_amt = ((decimal)(saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount)).ToString("0.00");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with FromTypeStr, the source type, and a null row is
                // returned, which the caller skips.
                GLog.Instance.WriteLog(string.Format("{0}转成线上结账信息失败,原因:{1}", FromTypeStr, ex.Message), GLogEnum.PRO_LOG);
                return null;
            }
            return data;
        }

        /// <summary>
        /// Sets the item's progress state and saves it through the sale-order proxy.
        /// </summary>
        private SQLResult<bool> UpdateProgressState(SaleItemData _saleItemData, SaleItemProgressStatus _state)
        {
            SQLResult<bool> rs = new SQLResult<bool>();
            // The in-memory state changes before the save, so it keeps the new value even if the
            // save fails.
            _saleItemData.ProgressState = _state;
            var result = m_saleorderproxy.UpdateItemProgressState(_saleItemData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                rs.ErrMessage = result.ErrMessage;
                return rs;
            }
            // The progress time is stamped in local time only after a successful save.
            _saleItemData.ProgressTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return rs;
        }


    }
}
