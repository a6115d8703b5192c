/*
 * Builds the payable view of one sale order for the mini-program side. The order is found through
 * the table when kind is "1" or no bill number is given, and by bill number otherwise. Orders with
 * suspended or unweighed items are refused; a member may be attached and priced, amounts are
 * recomputed, and the trimmed odd amount is stored and saved when it changes. Items and their
 * child items are then flattened into ReturnOrderDetailInfo rows, per-row amounts are written back
 * to SaleFlows when their sum differs from the order total, and synthetic summary rows are
 * appended. Every failure returns a SQLResult with ErrMessage set, and exceptions are folded into
 * that message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using ReturnOrderDetailInfo = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ReturnOrderDetailInfo;
using MemberInfo = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.MemberInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// <functiondesc>小程序接口-业务处理类</functiondesc>
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// kind "1" selects the table lookup and the low-consumption check (skipped when isFast).
        /// Member handling runs for kind "0", kind "1" or isFast. memberJson is read as a
        /// MemberInfo, and isDiscount decides whether the order number is returned as payno.
        /// </summary>
        public SQLResult<ReturnPayOrder> GetOrder(string evmetor_uuid, string billno, string tableno, string kind, string memberJson, bool isDiscount, bool isFast, string operId)
        {
            SQLResult<ReturnPayOrder> result = new SQLResult<ReturnPayOrder>();
            try
            {
                // The uuid serves as the seat id used to pick one order out of several unpaid
                // orders on a shared table.
                string viewSeatId = evmetor_uuid;
                DeskData deskData = new DeskData();
                SaleOrderData orderdata = new SaleOrderData();
                // The table path wins whenever kind is "1", even if a bill number is also
                // supplied; a bill number is only used for other kinds.
                if (kind == "1" || string.IsNullOrEmpty(billno))
                {
                    // Only the first desk returned for the table number is considered.
                    deskData = GetTableByCardNo(tableno, viewSeatId, "0").FirstOrDefault();
                    if (deskData == null)
                    {
                        result.ErrMessage = $"没有找到桌位的信息";
                        return result;
                    }
                    // An order counts as unpaid when it has no recorded payments and its pay state
                    // is not PaySucess.
                    List<SaleOrderData> orderlist = deskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && !(f.PayState == OrderPayState.PaySucess));
                    if (orderlist == null || orderlist.Count == 0)
                    {
                        result.ErrMessage = $"桌位不存在未付款订单";
                        return result;
                    }
                    else if (orderlist != null && orderlist.Count > 1)
                    {
                        // Narrowing by sxid happens only when a seat id was given; with an empty
                        // seat id the count stays above one and the shared-table error is
                        // returned. Example: three unpaid orders with two matching sxid gives the
                        // error with [2].
                        if (!string.IsNullOrEmpty(viewSeatId)) orderlist = orderlist.FindAll(f => viewSeatId.Equals(f.sxid));
                        if (orderlist.Count != 1)
                        {
                            result.ErrMessage = $"桌位存在拼桌存在[{orderlist.Count}]张订单";
                            return result;
                        }
                    };
                    orderdata = orderlist[0];
                }
                else
                {
                    // Any error message or a null result from the lookup is reported as an unknown
                    // bill number.
                    SQLResult<SaleOrderData> preCssoResult = m_orderProxy.SelectSaleOrderData(billno);
                    if (!string.IsNullOrEmpty(preCssoResult.ErrMessage) || preCssoResult.Data == null)
                    {
                        result.ErrMessage = $"没有找到对应的单号！";
                        return result;
                    }
                    orderdata = preCssoResult.Data;
                }
                if (orderdata.ItemList.Exists(x => x.ProgressState == SaleItemProgressStatus.Suspend))
                {
                    result.ErrMessage = $"存在挂起菜品，不允许结账!";
                    // Tag 100 lets the caller tell the suspended-item refusal apart from the other
                    // errors, which leave Tag unset.
                    result.Tag = 100;
                    return result;
                }
                if (orderdata.ItemList.Exists(x => !x.IsWeightConfrim))
                {
                    result.ErrMessage = $"存在未称重菜品，不允许结账，请先到购物车列表处进行称重确认!";
                    return result;
                }
                List<ReturnOrderDetailInfo> details = new List<ReturnOrderDetailInfo>();
                decimal returnTotalAmount = 0.00M;
                decimal returnSaleAmount = 0.00M;
                decimal canUseMemberAmount = 0.00M;
                List<SubdData> Subds = new List<SubdData>();
                // All subcategories of the cached item categories are gathered into one list so
                // each item's SubdId can be matched later for coupon eligibility.
                SystemParmProxy.itemCategoryDataList.ForEach(x => { Subds.AddRange(x.Subds); });
                object member = new object();
                // member stays null unless the order already carries a member and the memberJson
                // branch is not taken; in that case it becomes the anonymous object sent to the
                // app.
                member = null;
                var saleorder = orderdata;
                // IsSave collects the reasons to persist the order: a member promotion was
                // applied, or the stored trim amount changed.
                bool IsSave = false;
                // MLJE is the trimmed odd amount; it stays zero when the order has no PayList or
                // already has a RoundAmount.
                decimal MLJE = 0.00m;
                if (saleorder.ItemList != null)
                {
                    if (kind.Equals("1") || kind.Equals("0") || isFast)
                    {
                        // A member from memberJson is applied only when hands is set and is not
                        // "1"; otherwise an existing member on the order is mapped for the
                        // response instead.
                        if (!string.IsNullOrEmpty(memberJson) && (!string.IsNullOrEmpty(orderdata.hands) && orderdata.hands != "1"))
                        {
                            var m = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                            if (m != null && !string.IsNullOrEmpty(m.memberCard))
                            {
                                // A conversion error aborts the whole request; a missing member
                                // without an error leaves the order's current member in place.
                                var memberDataQuery = ConvertToMember(m.memberCard);
                                if (!string.IsNullOrEmpty(memberDataQuery.ErrMessage))
                                {
                                    result.ErrMessage = memberDataQuery.ErrMessage;
                                    return result;
                                }
                                if (memberDataQuery.Data != null)
                                {
                                    saleorder.MemberInfo = memberDataQuery.Data;
                                }
                            }
                            // The promotion runs for a newly attached member and also for one
                            // already on the order, and in either case the order is marked for
                            // saving.
                            if (saleorder.MemberInfo != null)
                            {
                                var memberCalculation = CalculatePromotion(saleorder);
                                if (!string.IsNullOrEmpty(memberCalculation.ErrMessage))
                                {
                                    result.ErrMessage = memberCalculation.ErrMessage;
                                    return result;
                                }
                                IsSave = true;
                            }
                        }
                        else if (saleorder.MemberInfo != null)
                        {
                            var detail = saleorder.MemberInfo;
                            // The member object uses fixed defaults where the order holds no data.
                            // An empty or "null" birthday becomes "2000-01-01", and an unparsable
                            // expiry becomes "2999-01-01". isSaving maps "1" to "2" and anything
                            // else to "1". issueState maps Stauts 1 to "3", 2 to "2" and any other
                            // value to "1".
                            member = new
                            {
                                memberId = detail.MemberId,
                                MemberCode = detail.MemberCode,
                                card_id = detail.MemberCode,
                                level_id = detail.MemberTypeData.MemberTypeId.ToString(),
                                levelname = detail.MemberTypeData.MemberTypeName,
                                total_point = detail.RemainScore,
                                total_quota = detail.RemainAmount,
                                total_limit = detail.RemainAmount,
                                total_use_times = 0,
                                int_type = 0,
                                int_discount = 4,
                                int_state = 1,
                                vchlkname = detail.MemberName,
                                MobileTel = "",
                                isSaving = detail.MemberTypeData.IsSaving == "1" ? "2" : "1",
                                birtday = string.IsNullOrEmpty(detail.Birthday) || detail.Birthday.ToLower() == "null" ? "2000-01-01" : detail.Birthday,
                                int_month_bir = 1,
                                int_integral_disable = 0,
                                ch_accept_direct = "N",
                                isAcceptDirect = "0",
                                accept_discount_num = 0,
                                accept_direct_num = 0,
                                accept_disable_num = 0,
                                accum_type = "",
                                dt_expire_date = DateTime.TryParse(detail.ExpireDate, out DateTime expireDate) ? expireDate.ToString("yyyy-MM-dd") : "2999-01-01",
                                sex = detail.Sex,
                                salesman = "",
                                isPrefer = "0",
                                mail = detail.Email,
                                clerkmail = detail.Email,
                                consumption = detail.MemberId,
                                memo = detail.Memo,
                                issueState = detail.Stauts == 1 ? "3" : (detail.Stauts == 2 ? "2" : "1"),
                                pointOrMoney = "0",
                                m_sUserSourceType = "",
                                m_sIdentityCard = "",
                                m_sEducation = "",
                                m_sIndustry = "",
                                m_sWorkinfo = "",
                                ssyhszq = "1",
                                parentcard = "0",
                                hesitateaccount = "0",
                                udayh_date = detail.UpdateTime,
                                password = ""
                            };
                        }
                    }
                    // Top-level items are numbered from 1 in list order; child items get row 0.
                    int rowno = 1;
                    #region 重新计算订单
                    // Amounts are recomputed before the trim step so that SaleAmount reflects the
                    // current items and any promotion just applied.
                    ComputerSaleAmount(saleorder);
                    #endregion

                    if (saleorder != null && saleorder.PayList != null && saleorder.RoundAmount == 0)
                    {
                        decimal SaleAmount = Math.Round(saleorder.SaleAmount, 2);
                        // The trim is the rounded sale amount minus whatever GetTrimOddAmount
                        // keeps. For example, a sale amount of 123.456 rounds to 123.46; if 123.00
                        // were kept, MLJE would be 0.46.
                        MLJE = SaleAmount - GetTrimOddAmount(SaleAmount);

                        // The comparison uses the rounded trim, so differences below a cent do not
                        // trigger a save.
                        if (Math.Round(MLJE, 2) != saleorder.mlje)
                        {
                            saleorder.mlje = MLJE;
                            IsSave = true;
                        }
                    }
                    if (IsSave)
                    {
                        // A single update persists both the member changes and the new trim
                        // amount; a failed save returns before any response rows are built.
                        var saveResult = m_saleorderdao.Update(saleorder);
                        if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                        {
                            result.ErrMessage = saveResult.ErrMessage;
                            return result;
                        }
                    }
                    if (kind == "1" && !isFast)
                    {
                        // For table orders, a satisfied low-consumption rule recomputes the trim
                        // after the save step, so this value only reaches the response and the
                        // totals below.
                        var islessCon = new DeskAreaProxy().IsAccordLowConsumer(saleorder, out decimal disCount, out string memcode, true, true, false);
                        if (islessCon && saleorder != null && saleorder.PayList != null && saleorder.RoundAmount == 0)
                        {
                            decimal SaleAmount = Math.Round(saleorder.SaleAmount, 2);
                            MLJE = SaleAmount - GetTrimOddAmount(SaleAmount);

                            if (MLJE != saleorder.mlje)
                            {
                                saleorder.mlje = MLJE;
                            }
                        }
                    }
                    // SaleItemAmount sums the original amounts of the top-level rows only; child
                    // rows are not added.
                    decimal SaleItemAmount = 0.00M;

                    foreach (var _item in saleorder.ItemList)
                    {
                        ReturnOrderDetailInfo detail = DeConvertToReturnOrderDetailInfo(saleorder, _item, rowno);
                        SaleItemAmount += detail.num_amt_org;
                        // Low-consumption filler items are marked with ch_dishno "LowCons", which
                        // also keeps them from matching in the reconciliation loop below.
                        if (detail != null && _item.Memo == "LowConsumerItem") detail.ch_dishno = "LowCons";
                        if (detail != null) details.Add(detail);
                        rowno++;
                        if (_item.ChildItems != null && _item.ChildItems.Count > 0)
                        {
                            foreach (var _or in _item.ChildItems)
                            {
                                // Child rows get row number 0 and have their add price and amount
                                // zeroed, so only the parent row carries money.
                                ReturnOrderDetailInfo ordet = DeConvertToReturnOrderDetailInfo(saleorder, _or, 0);
                                if (ordet != null)
                                {
                                    ordet.num_price_add = 0.00M;
                                    ordet.num_amt = 0.00M;
                                    details.Add(ordet);
                                }
                            }
                            // For ComponentStep discounts the package add price is added to the
                            // parent's SalePrice after its row has already been built, so the
                            // row's amounts are unaffected.
                            if (_item.DiscountType == DiscountType.ComponentStep) _item.SalePrice += _item.ItemData.PackageAddPrice;
                        }
                        var subd = Subds.Where(x => x.SubdId == _item.ItemData.SubdId).FirstOrDefault();

                        // Only items whose subcategory is flagged IsCoupon "Y" count toward the
                        // amount on which coupons may be used.
                        if (subd != null && subd.IsCoupon == "Y") canUseMemberAmount += _item.SaleRealAmount;
                    }
                    if (saleorder.SaleAmount != SaleItemAmount && saleorder != null && saleorder.ItemList != null && saleorder.ItemList.Any())
                    {
                        // 采用 去四舍五入方式
                        decimal difAmount = Math.Round(saleorder.SaleAmount, 2, MidpointRounding.AwayFromZero) - Math.Round(SaleItemAmount, 2);
                        SaleOrderDao saleorderdao = new SaleOrderDao();
                        var lastitme = saleorder.ItemList.LastOrDefault();
                        List<(string, Type, object)> wheels = new List<(string, Type, object)>();
                        foreach (var itm in saleorder.ItemList)
                        {
                            // Rows are matched by item id and row number; rows renamed to
                            // "LowCons" find no match and are skipped.
                            var objtitm = details.FirstOrDefault(a => a.ch_dishno == itm.ItemId.ToString() && a.int_id == itm.RowNo);

                            if (objtitm != null)
                            {
                                // The column list is reused for each item, so it is cleared before
                                // each item's value is added.
                                wheels.Clear();
                                // 因为笔数前端显示时采用的是 明细: 单笔金额【 num_amt】* 数量
                                // 故在修改订单明细表时，可能会存在修改的后的金额【salemoney】会比原来的计算多或少 0.01，这里进行处理，正在差差异时 差异处理到最后一行
                                if (ReferenceEquals(lastitme, itm))
                                {
                                    // Only the last item absorbs the difference, and both the
                                    // database value and the returned row are changed so that they
                                    // stay equal.
                                    decimal difftote = objtitm.num_amt + difAmount;
                                    wheels.Add(("salemoney", typeof(decimal), difftote));
                                    objtitm.num_amt = difftote;
                                }
                                else
                                {
                                    wheels.Add(("salemoney", typeof(decimal), objtitm.num_amt));
                                }
                                // Each matched item's salemoney is written to SaleFlows by its
                                // SaleItemId. The first failure returns at once, and items updated
                                // before it keep their new values.
                                var updateRt = saleorderdao.UpdateTable(itm.SaleItemId.ToString(), "SaleFlows", wheels);
                                if (!string.IsNullOrEmpty(updateRt.ErrMessage))
                                {
                                    result.ErrMessage = updateRt.ErrMessage;
                                    return result;
                                }
                            }
                        }
                    }
                }
                // total_cost is what is still owed. Example: a sale of 100.46 with 20.00 paid and
                // a 0.46 trim gives 80.00.
                returnTotalAmount += saleorder.SaleAmount - saleorder.PayAmount - MLJE;
                returnSaleAmount += saleorder.SaleAmount;
                // This row carries the whole sale amount under "DzqCanPayAmt" and is added only
                // when that amount is positive.
                if (returnSaleAmount > 0.00M)
                {
                    // 因为 APP端 会把 第一个作为 满券金额去掉 且优惠范围用整笔订单进行计算
                    details.Add(new ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "Y",
                        ret_message = "OK",
                        ch_tableno = tableno,
                        num_num = 0.00M,
                        num_price = 0.00M,
                        num_price_add = 0.00M,
                        int_discount = 0.00M,
                        num_amt = 1.00m * returnSaleAmount,
                        num_amt_org = 0.00M,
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
                // The trim row is added only when a trim exists and, unlike the other summary
                // rows, has no date.
                if (MLJE != 0.00m)
                {
                    details.Add(new ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "Y",
                        ret_message = "OK",
                        ch_tableno = tableno,
                        num_num = 0.00M,
                        num_price = 0.00M,
                        num_price_add = 0.00M,
                        int_discount = 0.00M,
                        num_amt = 1.00m * MLJE,
                        num_amt_org = 0.00M,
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
                        vch_typename = ""
                    });
                }
                // This row carries the coupon-eligible item total under "DzqUseAmt", with the same
                // positive-sale condition as the first summary row.
                if (returnSaleAmount > 0.00M)
                {
                    // 因为 APP端 会把 第一个作为 满券金额去掉 且优惠范围用整笔订单进行计算
                    details.Add(new ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "Y",
                        ret_message = "OK",
                        ch_tableno = tableno,
                        num_num = 0.00M,
                        num_price = 0.00M,
                        num_price_add = 0.00M,
                        int_discount = 0.00M,
                        num_amt = 1.00m * canUseMemberAmount,
                        num_amt_org = 0.00M,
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
                // The list can be empty only when the order has no items and its sale amount is
                // not positive.
                if (details.Count < 1)
                {
                    result.ErrMessage = $"桌位还未点菜，不能结账!";
                    return result;
                }
                // Bill number, date, memo and person count for the header come from the first row,
                // which is the first item row whenever the order has items.
                var r = details.FirstOrDefault();
                ReturnPayOrder po = new ReturnPayOrder();
                po.tableno = tableno;
                po.shopid = "";
                // The branch comes from the logged-in operator rather than from the order.
                po.branchno = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                po.Details = details;
                po.billno = r.ch_billno;
                // The date string parsed here is the first row's kd_date.
                po.operdate = Convert.ToDateTime(r.kd_date);
                po.memo = r.dishmemo;
                po.personnum = r.int_person;
                po.total_cost = returnTotalAmount;
                po.MemberInfo = member;
                // payno is filled only when isDiscount is set; otherwise it stays at its default.
                if (isDiscount)
                    po.payno = orderdata.OrderNo;
                result.Data = po;
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by a lookup or save, is reported as a
                // failure to read the offline order details, followed by the exception text.
                result.ErrMessage = "获取线下点菜明细失败:" + ex.Message;
                return result;
            }
        }
    }
}
