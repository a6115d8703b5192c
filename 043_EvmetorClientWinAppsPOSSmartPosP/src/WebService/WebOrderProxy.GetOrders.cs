/*
 * Turns a table's or bill's local sale orders into the flat list of detail rows and totals that
 * GetOrders returns, and offers two smaller lookups on the same order data. GetOrders finds the
 * table's unpaid orders and rejects orders with held or unweighed items. It can apply member
 * pricing and recalculate mlje, saves changed orders, and then adds rows for items, gift children
 * and per-order summaries. ComputerSaleAmount is the shared step that refreshes an order's
 * SaleAmount before rounding, totals or pre-settlement figures read it. GetOrderIntId gives the
 * next item row number for a bill, and GetSaleInformation builds a pre-settlement summary with
 * payments and deposits; all three lookups catch exceptions and report failure through ErrMessage
 * on their SQLResult.
 */
using Microsoft.Common;
using Microsoft.AjaxJsonEx;
using Newtonsoft.Json;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using ReturnOrderDetailInfo = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ReturnOrderDetailInfo;
using MemberInfo = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.MemberInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using ObneNex;
using GalriNex;
using DalreVo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Security;
using System.Web;
using System.Windows.Forms;
using System.Security.Policy;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 	云端远程点菜
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        #region 获取订单悦享通支付信息
        /// <summary>
        /// 获取线下点菜悦享通明细
        /// </summary>
        public SQLResult<ReturnPayOrder> GetOrders(string evmetor_uuid, string billno, string tableno, string kind, string memberJson, bool isDiscount, bool isFast, string operId)
        {
            // The result carries either Data or ErrMessage; every early return leaves Data unset,
            // so callers should test ErrMessage first.
            SQLResult<ReturnPayOrder> sr = new SQLResult<ReturnPayOrder>();
            try
            {
                string tenantId = evmetor_uuid;
                DeskData deskData = new DeskData();
                List<SaleOrderData> saleList = new List<SaleOrderData>();
                // Orders are loaded from the table only when kind is "1" or no billno is given.
                // Otherwise saleList stays empty, no rows are added, and the method ends at the
                // "no dishes" check further down.
                if (kind == "1" || string.IsNullOrWhiteSpace(billno))
                {
                    // GetTableByCardNo is asked for desks matching tableno within this tenant;
                    // finding no desk stops the call before any order is touched.
                    var deskList = GetTableByCardNo(tableno, tenantId, "0");
                    if (deskList == null || !deskList.Any())
                    {
                        sr.ErrMessage = string.Format("没有找到桌位的信息");
                        return sr;
                    }
                    //桌位拼台时会存在多个桌位对对应同一个订单的情况，这里需要桌位，订单去重处理下
                    List<SaleOrderData> unionList = new List<SaleOrderData>();
                    // Merges the desks' orders into one list. A desk without orders adds a new
                    // SaleOrderData holding just that desk. An order shared by several joined
                    // desks is added once, matched by OrderNo: desks A and B both carrying order
                    // 1001 yield a single 1001 entry.
                    foreach (var desk in deskList)
                    {
                        if (desk.OrderList.Count == 0)
                        { //表示没有订单，将页面上的订单设置为空订单
                            SaleOrderData saleOrderData = new SaleOrderData();
                            saleOrderData.DeskList.Add(desk);
                            unionList.Add(saleOrderData);
                            continue;
                        }
                        else
                        {
                            foreach (var dditem in desk.OrderList)
                            {
                                if (!unionList.Any(c => c.OrderNo == dditem.OrderNo))
                                {
                                    unionList.Add(dditem);
                                }
                            }
                        }
                    }
                    if (!unionList.Any())
                    {
                        sr.ErrMessage = string.Format("没有找到桌位的订单信息");
                        return sr;
                    }
                    //过滤未完全支付的订单
                    saleList = unionList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && (f.PayState != OrderPayState.Paid));//已完全支付的订单或部分支付的订单，不接收扫码点餐请求
                }
                //检测桌位是否存在挂起菜品

                foreach (var item in saleList)
                {
                    // Every order is checked before any is changed, so a rejection here leaves all
                    // orders unsaved. Tag 100 sets the held-item case apart from the
                    // unweighed-item case.
                    if (item.ItemList.Exists(x => x.ProgressState == SaleItemProgressStatus.Cook))
                    {
                        sr.ErrMessage = string.Format("存在挂起菜品，不允许结账!");
                        sr.Tag = 100;
                        return sr;
                    }
                    // Any item with IsWeightConfrim false blocks the bill the same way, but no Tag
                    // is set.
                    if (item.ItemList.Exists(x => !x.IsWeightConfrim))
                    {
                        sr.ErrMessage = string.Format("存在未称重菜品，不允许结账，请先到购物车列表处进行称重确认!");
                        return sr;
                    }
                }
                List<ReturnOrderDetailInfo> returnOrderDetailInfoList = new List<ReturnOrderDetailInfo>();
                decimal monthHadAmt = (decimal)0.00;
                decimal totalAmt = (decimal)0.00;
                decimal countDzqCanPayAmt = (decimal)0.00;
                List<SubdData> Subds = new List<SubdData>();

                // Subds collects every subcategory from the cached category list, so each item's
                // SubdId can later be matched to see whether its subcategory has IsCoupon "Y". The
                // list is rebuilt on every call.
                SystemParmProxy.itemCategoryDataList.ForEach(x =>
                {
                    Subds.AddRange(x.Subds);
                });

                // Member stays null unless an order with a member takes the else branch below.
                // With several orders, the object built for the last such order is the one that
                // lands in the result.
                object Member = new object();
                Member = null;
                foreach (var item in saleList)
                {
                    // isAgain marks an order whose pricing or mlje changed and must be saved.
                    // roundAmountnew is reset for each order, so the MLJE summary row shows only
                    // the current order's value.
                    bool isAgain = false;
                    decimal roundAmountnew = (decimal)0.00;
                    if (item.ItemList != null)
                    {
                        if ((kind.Equals("1") || kind.Equals("0")) || isFast)
                        {
                            // Member JSON from the caller is applied only when it is present and
                            // the order's hands value is neither empty nor "1". Otherwise the
                            // order's existing member, if any, is exported as Member.
                            if (!string.IsNullOrEmpty(memberJson) && !string.IsNullOrEmpty(item.hands) && item.hands != "1")
                            {
                                // A memberJson that fails to parse throws, and the outer catch
                                // reports it.
                                var memInfo = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                                if (memInfo != null && !string.IsNullOrEmpty(memInfo.memberCard))
                                {
                                    // A lookup error ends the whole call. A lookup that returns no
                                    // Data keeps whatever member the order already had.
                                    var imemberinfo = ConvertToMember(memInfo.memberCard);//根据会员卡号查询线下会员信息
                                    if (!string.IsNullOrEmpty(imemberinfo.ErrMessage))
                                    {
                                        sr.ErrMessage = imemberinfo.ErrMessage;
                                        return sr;
                                    }
                                    if (imemberinfo.Data != null)
                                    {
                                        item.MemberInfo = imemberinfo.Data;
                                    }
                                }
                                if (item.MemberInfo != null)
                                {
                                    // Promotion is recalculated whenever the order ends up with a
                                    // member, whether it came from the JSON or was already on the
                                    // order. The order is then flagged for saving.
                                    var sqlResult = CalculatePromotion(item);
                                    if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                                    {
                                        sr.ErrMessage = sqlResult.ErrMessage;
                                        return sr;
                                    }
                                    isAgain = true;
                                }
                            }
                            else
                            {
                                //如果有会员则带会员信息数据
                                if (item.MemberInfo != null)
                                {
                                    var imemberinfo1 = item.MemberInfo;
                                    // Anonymous shape built from the order's member, with many
                                    // fields set to constants. isHandCard is "2" when IsSaving is
                                    // "1", else "1". birthDay falls back to "2000-01-01" when
                                    // empty or the text "null". expireDate is reformatted to
                                    // yyyy-MM-dd when it parses, else "2999-01-01". checkStatus
                                    // maps Stauts 1 to "3", 2 to "2" and anything else to "1".
                                    // Reading MemberTypeData requires it to be set.
                                    Member = new
                                    {
                                        memberId = imemberinfo1.MemberId,
                                        memberCode = imemberinfo1.MemberCode,
                                        memberCardNo = imemberinfo1.MemberCode,
                                        memberType = imemberinfo1.MemberTypeData.MemberTypeId.ToString(),
                                        memberTypeName = imemberinfo1.MemberTypeData.MemberTypeName,
                                        balancePoint = imemberinfo1.RemainScore,
                                        balaceAmount = imemberinfo1.RemainAmount,
                                        balanceMonthAmount = imemberinfo1.RemainAmount,
                                        amountLimit = 0,
                                        discountLimit = 0,
                                        auditStatus = 4,
                                        status = 1,
                                        memberName = imemberinfo1.MemberName,
                                        memberFaceUrl = "",
                                        isHandCard = imemberinfo1.MemberTypeData.IsSaving == "1" ? "2" : "1",
                                        birthDay = string.IsNullOrEmpty(imemberinfo1.Birthday) || imemberinfo1.Birthday.ToLower() == "null" ? "2000-01-01" : imemberinfo1.Birthday,
                                        isIDCard = 1,
                                        wechatReceive = 0,
                                        isOpenAccount = "N",
                                        groupTypeIDs = "0",
                                        isAnonymous = 0,
                                        isAliReceive = 0,
                                        isuploadwx = 0,
                                        amountReceived = "",
                                        expireDate = DateTime.TryParse(imemberinfo1.ExpireDate, out DateTime expireDate) ? expireDate.ToString("yyyy-MM-dd") : "2999-01-01",
                                        sex = imemberinfo1.Sex,
                                        address = "",
                                        saleType = "0",
                                        email = imemberinfo1.Email,
                                        telephone = imemberinfo1.Email,
                                        cardId = imemberinfo1.MemberId,
                                        memo = imemberinfo1.Memo,
                                        checkStatus = imemberinfo1.Stauts == 1 ? "3" : imemberinfo1.Stauts == 2 ? "2" : "1",
                                        isOpenAccountArea = "0",

                                        openCardMode = "",
                                        openCardModeName = "",
                                        approvalBy = "",
                                        approvalByName = "",
                                        approvalTime = "",
                                        isMemberPage = "1",
                                        belongBranchNo = "0",
                                        operBranchNo = "0",
                                        updateTime = imemberinfo1.UpdateTime,
                                        password = string.IsNullOrEmpty(imemberinfo1.Password) ? "" : imemberinfo1.Password,
                                    };
                                }
                            }
                        }
                        // xvh numbers this order's top-level detail rows from 1. It advances for
                        // every top-level item even when no row comes back for it, and gift
                        // children are passed 0.
                        int xvh = 1;
                        // SaleAmount is refreshed before rounding because the mlje calculation and
                        // the totals below both read it.
                        ComputerSaleAmount(item);
                        // mlje is recalculated only when the order has a pay list and a zero
                        // RoundAmount. Example: SaleAmount 123.456 rounds to 123.46; if
                        // GetTrimOddAmount returns 123.00, roundAmountnew is 0.46, and any
                        // difference from the stored mlje flags the order for saving.
                        if (item != null && item.PayList != null && item.RoundAmount == (decimal)0.00)
                        {
                            var saleamtx = Math.Round(item.SaleAmount, 2);
                            roundAmountnew = saleamtx - GetTrimOddAmount(saleamtx);
                            if (roundAmountnew != item.mlje)
                            {
                                item.mlje = roundAmountnew;
                                isAgain = true;
                            }
                        }
                        if (isAgain == true)//又进行优惠再算
                        {
                            if (null != item)
                            {
                                // The changed order is written back through m_saleorderdao.Update
                                // before its rows are built. A failed save ends the call with its
                                // message, and orders saved earlier in this loop stay saved.
                                SQLResult<SaleOrderData> sqlOrderDataResultAgn = m_saleorderdao.Update(item, null, null, null, null, true);//更新保存订单
                                if (!string.IsNullOrEmpty(sqlOrderDataResultAgn.ErrMessage))
                                {
                                    sr.ErrMessage = sqlOrderDataResultAgn.ErrMessage;
                                    return sr;
                                }
                            }
                        }

                        // Runs only for kind "1" outside fast mode. When IsAccordLowConsumer
                        // returns true, mlje is recomputed the same way. This happens after the
                        // save above, so this value reaches the result but is not written back
                        // here.
                        if (kind == "1" && !isFast && new DeskAreaProxy().IsAccordLowConsumer(item, out decimal lowConsumerAmount, out string _, true, true, false))
                        {
                            if (item != null && item.PayList != null && item.RoundAmount == (decimal)0.00)
                            {
                                var saleamtx = Math.Round(item.SaleAmount, 2);
                                roundAmountnew = saleamtx - GetTrimOddAmount(saleamtx);
                                if (roundAmountnew != item.mlje)
                                {
                                    item.mlje = roundAmountnew;
                                }
                            }
                        }
                        foreach (var _item in item.ItemList)
                        {
                            //返回线下点菜明细
                            ReturnOrderDetailInfo returnOrderDetailInfo = DeConvertToReturnOrderDetailInfo(item, _item, xvh);
                            // Rows for items whose Memo is "LowConsumerItem" get ch_dishno
                            // "LowCons". A null row from the conversion is skipped.
                            if (returnOrderDetailInfo is not null && _item.Memo == "LowConsumerItem")
                            {
                                returnOrderDetailInfo.ch_dishno = "LowCons";
                            }
                            if (returnOrderDetailInfo is not null)
                                returnOrderDetailInfoList.Add(returnOrderDetailInfo);

                            xvh++;
                            //返回线下点菜明细最后赠菜
                            if (_item.ChildItems != null && _item.ChildItems.Count > 0)
                            {
                                foreach (var citem in _item.ChildItems)
                                {
                                    // Gift child rows follow their parent with row number 0 and a
                                    // zeroed add-on price and amount, so they add nothing to the
                                    // amounts listed.
                                    ReturnOrderDetailInfo childreturnOrderDetailInfo = DeConvertToReturnOrderDetailInfo(item, citem, 0);
                                    if (childreturnOrderDetailInfo is not null)
                                    {
                                        childreturnOrderDetailInfo.num_price_add = 0;
                                        childreturnOrderDetailInfo.num_amt = 0;
                                        returnOrderDetailInfoList.Add(childreturnOrderDetailInfo);
                                    }
                                }
                                // For package-discounted parents with children, SalePrice is
                                // raised by PackageAddPrice only in memory. This happens after the
                                // save and after this item's row was built.
                                if (_item.DiscountType == DiscountType.IsPackageDiscount)
                                {
                                    _item.SalePrice += _item.ItemData.PackageAddPrice;
                                }
                            }
                            // Items in a subcategory with IsCoupon "Y" add their SaleRealAmount to
                            // countDzqCanPayAmt, which keeps growing across orders.
                            var subdItem = Subds.Where(x => x.SubdId == _item.ItemData.SubdId).FirstOrDefault();
                            if (subdItem != null && subdItem.IsCoupon == "Y")
                            {
                                countDzqCanPayAmt = countDzqCanPayAmt + _item.SaleRealAmount;
                            }
                        }
                    }
                    // monthHadAmt sums each order's unpaid part and becomes total_cost; for
                    // example, SaleAmount 80 with PayAmount 20 adds 60.
                    monthHadAmt += (item.SaleAmount - item.PayAmount);
                    totalAmt += item.SaleAmount;
                    // Summary rows are appended after each order's items, and totalAmt is a
                    // running total across orders. With orders of 50 and 30, the first
                    // DzqCanPayAmt row carries 50 and the second 80. No such row is added while
                    // the running total is zero or below.
                    if (totalAmt > 0)
                    {
                        //线下单据，确定是在本餐厅消费的，并且是还没确认账单的，在APP端可以结算
                        returnOrderDetailInfoList.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "Y",
                            ret_message = "OK",
                            ch_tableno = tableno,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = totalAmt * 1,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 1,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ch_dishno = "DzqCanPayAmt",
                            ch_dishname = "满券金额",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                    }
                    // The MLJE row carries only this order's roundAmountnew and is skipped when
                    // that is zero; its kd_date is left empty.
                    if (roundAmountnew != (decimal)0.00)
                    {
                        //线下单据，确定是在本餐厅消费的，并且是还没确认账单的，在APP端可以结算
                        returnOrderDetailInfoList.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "Y",
                            ret_message = "OK",
                            ch_tableno = tableno,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = roundAmountnew * 1,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 1,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = "",
                            ch_dishno = "MLJE",
                            ch_dishname = "抹零",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = "",
                        });
                    }
                    // The DzqUseAmt row uses the same running-total guard but reports the coupon
                    // amount summed so far across orders.
                    if (totalAmt > 0)
                    {
                        //线下单据，确定是在本餐厅消费的，并且是还没确认账单的，在APP端可以结算
                        returnOrderDetailInfoList.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "Y",
                            ret_message = "OK",
                            ch_tableno = tableno,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = countDzqCanPayAmt * 1,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 1,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ch_dishno = "DzqUseAmt",
                            ch_dishname = "可用金额",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                    }
                }
                // An empty list means no order produced any row, which includes the case where no
                // orders were loaded.
                if (returnOrderDetailInfoList.Count < 1)
                {
                    sr.ErrMessage = string.Format("桌位还未点菜，不能结账!");
                    return sr;
                }
                // Header fields are copied from the first row, so billno, operdate, memo and
                // person count follow whichever row was added first.
                var firstOD = returnOrderDetailInfoList.FirstOrDefault();
                ReturnPayOrder returnPayOrder = new ReturnPayOrder();
                returnPayOrder.tableno = tableno;
                returnPayOrder.shopid = "";
                // Branch comes from the logged-in operator, while shopid is left empty.
                returnPayOrder.branchno = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                returnPayOrder.Details = returnOrderDetailInfoList;
                returnPayOrder.billno = firstOD.ch_billno;
                returnPayOrder.operdate = Convert.ToDateTime(firstOD.kd_date);
                returnPayOrder.memo = firstOD.dishmemo;
                returnPayOrder.personnum = firstOD.int_person;
                returnPayOrder.total_cost = monthHadAmt;
                returnPayOrder.MemberInfo = Member;
                if (isDiscount)
                {
                    // saleList holds at least one order here, since every detail row comes from
                    // its loop, so index 0 exists. payno takes that order's number only when
                    // isDiscount is set.
                    returnPayOrder.payno = saleList[0].OrderNo;
                }

                // Data is set only at the end, so a failure partway through never returns a
                // partial result.
                sr.Data = returnPayOrder;
            }
            catch (Exception E)
            {
                // Any exception, including one from the data layer, comes back as a prefixed
                // message with no Data set.
                sr.ErrMessage = "获取线下点菜明细失败:" + E.Message;
            }
            return sr;
        }
        /// <summary>
        /// 计算当前订单的应收金额
        /// </summary>
        /// <param name="_order"></param>
        public void ComputerSaleAmount(SaleOrderData _order)
        {
            // SaleAmount is rebuilt from scratch, so calling this twice gives the same value.
            decimal _salesAmt = 0;
            var _orderInfos = _order.ItemList;
            if (_orderInfos != null)
            {
                // Only top-level lines count: ParentNo must be 0 or less, and Voided or Clean
                // lines are left out.
                var _orderInfos1 = _orderInfos.Where(x => x.ProgressState != SaleItemProgressStatus.Voided && x.ProgressState != SaleItemProgressStatus.Clean && x.ParentNo <= 0);
                decimal _salesAmtDiscount = _orderInfos1.Where(f => f.OriginalAmount == 0 || (f.OriginalAmount != 0 && f.DiscountType != DiscountType.NotDiscount)).Sum(x => ((x.OriginalPrice * x.SaleQuantity) + x.OriginalAttcahAmount + x.OriginalChildAttcahAmount));
                decimal _salesAmtNormal = _orderInfos1.Where(f => f.OriginalAmount != 0 && f.DiscountType == DiscountType.NotDiscount).Sum(x => (x.OriginalAmount + x.OriginalAttcahAmount + x.OriginalChildAttcahAmount));
                decimal _currDiscount = _salesAmtDiscount + _salesAmtNormal;
                // Each line adds SaleRealAmount plus AttachAmount plus ChildAttachAmount. Example:
                // lines of 20+2+0 and 15+0+3 total 40, while a voided line of 10 is ignored.
                _salesAmt = _orderInfos1.Sum(x => ((x.SaleRealAmount) + x.AttachAmount + x.ChildAttachAmount));
                // ItemSaleQty is reset to 0 whenever the order has an item list.
                _order.ItemSaleQty = 0;
            }
            // A null item list leaves the running sum at 0, so SaleAmount becomes 0.
            _order.SaleAmount = _salesAmt;
        }
        #endregion

        /// <summary>
        /// 根据账单号获取Itemno
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public SQLResult<int> GetOrderIntId(string billno, string tableno)
        {
            SQLResult<int> sr = new SQLResult<int>();
            try
            {
                // The next row number is the highest RowNo plus one, or 1 when the order has no
                // items; RowNos 1, 2 and 5 give 6.
                int ItemNo = 0;
                var sale = m_saleorderproxy.SelectByOrderNo(billno, false);
                // The proxy's error is copied first, and Data is filled only when that error is
                // empty.
                sr.ErrMessage = sale.ErrMessage;
                if (string.IsNullOrEmpty(sale.ErrMessage))
                {
                    if (sale.Data != null && sale.Data.ItemList != null && sale.Data.ItemList.Count > 0)
                    {
                        ItemNo = sale.Data.ItemList.Select(f => f.RowNo).Max();
                    }
                    ItemNo += 1;
                    sr.Data = ItemNo;
                }
            }
            catch (Exception E)
            {
                sr.ErrMessage = E.Message;
            }
            return sr;
        }
        /// <summary>
        /// 获取预计算账信息
        /// </summary>
        public SQLResult<object> GetSaleInformation(string billno, string tableno, string cardno)
        {
            SQLResult<object> _sqlResult = new SQLResult<object>();
            try
            {
                SaleOrderData _order = new SaleOrderData();
                // With no billno, the order comes from the first desk matched by tableno with an
                // empty tenant id. It must be the only unpaid order on that desk; two or more are
                // rejected, because the else-if condition comes down to Count > 1.
                if (string.IsNullOrEmpty(billno))
                {
                    var deskData = GetTableByCardNo(tableno, "", "0").FirstOrDefault();
                    if (deskData == null)
                    {
                        _sqlResult.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableno);
                        return _sqlResult;
                    }
                    List<SaleOrderData> _orders = deskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && (f.PayState != OrderPayState.Paid));//已完全支付的订单或部分支付的订单，不接收扫码点餐请求
                    if (_orders == null || _orders.Count == 0)
                    {
                        _sqlResult.ErrMessage = string.Format("桌位[{0}]不存在未付款订单", tableno);
                        return _sqlResult;
                    }
                    else if (_orders != null && _orders.Count > 1 && _orders.Count != 1)//存在多个未拼票的SaleOrderData
                    {
                        _sqlResult.ErrMessage = string.Format("桌位[{0}]存在拼桌存在[{1}]张订单", tableno, _orders.Count);
                        return _sqlResult;
                    }
                    else
                    {
                        _order = _orders[0];
                    }
                }
                else
                {
                    // With a billno, the order is read by number. If it is missing, the proxy's
                    // error is reported, or a not-found message naming the bill when the proxy
                    // gave none.
                    var sqlOrder = m_saleorderproxy.SelectByOrderNo(billno, false);
                    if (sqlOrder.Data == null)
                    {
                        _sqlResult.ErrMessage = sqlOrder.ErrMessage;
                        if (string.IsNullOrEmpty(_sqlResult.ErrMessage)) _sqlResult.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", billno);
                        return _sqlResult;
                    }
                    else
                    {
                        _order = sqlOrder.Data;
                    }
                }
                List<object> ReceivedList = new List<object>();
                // Each existing payment becomes an entry with DepositMode "0". Deposit entries
                // added below use "1", so ReceivedList keeps the two kinds apart.
                _order.PayList.ToList<PayItemData>().ForEach(s =>
                {
                    var paydata = new
                    {
                        PayMode = s.PayMode.PayModeCode,
                        Name = s.PayMode.PayModeName,
                        Amount = s.PayAmount,
                        DepositMode = "0",
                    };
                    ReceivedList.Add(paydata);
                });
                //计算订单价格
                ComputerSaleAmount(_order);

                //将本地订单数据转成需要的接口数据
                var _depositAmount = 0.0m;
                //查询预收留作宴会单支付的情况
                DepositInfoProxy depositInfoProxy = new DepositInfoProxy();
                // Deposits are queried with action "transfer" for this order's number and tenant.
                // Their amounts are summed into _depositAmount and added to ReceivedList.
                DepositInfoQuery depositInfoQuery = new DepositInfoQuery();
                depositInfoQuery.Action = "transfer";
                depositInfoQuery.BillNo = _order.OrderNo;
                depositInfoQuery.TenantId = _order.TenantId;

                SQLResult<List<DepositInfoData>> depositInfoDatas = depositInfoProxy.Select(depositInfoQuery);
                if (depositInfoDatas.Data != null && depositInfoDatas.Data.Count > 0)
                {
                    depositInfoDatas.Data.ForEach(s =>
                    {
                        var paydata = new
                        {
                            PayMode = s.PaymentCode,
                            Name = s.PaymentName,
                            Amount = s.Amount,
                            DepositMode = "1",
                        };
                        _depositAmount += s.Amount;
                        ReceivedList.Add(paydata);
                    });
                }
                // ActualAmount is SaleAmount plus DiscountAmount, PaidAmount is PayAmount plus
                // deposits, DiscountAmount is DiscountAmount plus mlje, and AvoidAmount is
                // DiscountAmount minus RoundAmount and RewardAmount. Example: SaleAmount 1200,
                // DiscountAmount 34.5 and mlje 0.5 give "1,234.50" and "35.00" under a culture
                // that groups with commas. ServiceAmount, AvoidAmount and ROUNDAMOUNT stay plain
                // decimals.
                var _data = new
                {
                    ActualAmount = ((_order.SaleAmount + _order.DiscountAmount).ToString(",##0.00")),
                    PaidAmount = ((_order.PayAmount + _depositAmount).ToString(",##0.00")),
                    DiscountAmount = ((_order.DiscountAmount + _order.mlje).ToString(",##0.00")),
                    ServiceAmount = _order.RewardAmount,
                    MinimumAmount = 0,
                    AvoidAmount = _order.DiscountAmount - _order.RoundAmount - _order.RewardAmount,
                    ROUNDAMOUNT = _order.mlje,
                    ReceivedList = ReceivedList
                };
                // Data is set only after every figure is built, so an exception earlier leaves it
                // unset.
                _sqlResult.Data = _data;
            }
            catch (Exception E)
            {
                // Errors are returned as the raw exception message, without the prefix GetOrders
                // adds.
                _sqlResult.ErrMessage = E.Message;
            }
            return _sqlResult;
        }

    }
}
