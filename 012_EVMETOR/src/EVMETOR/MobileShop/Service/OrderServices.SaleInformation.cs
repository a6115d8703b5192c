/*
 * Provides two checkout operations for the mobile ordering service: applying a voucher to a bill,
 * and building the bill summary for a table. UseVoucher finds the voucher type among those usable
 * at the branch and validates the entered number or count with CheckVoucherTicketNo or
 * CheckVoucherTicketCnt. It then returns a payment line without adding it to the checkout.
 * GetSaleInformation loads the open order and copies it into an OrderMasterModel. It applies one
 * discount source (bill-level cache, member, or marketing plan), runs the checkout calculation and
 * promotion, and returns formatted totals. Validation changes the shared GenTicketModel (prefix,
 * real number, quantity), so it must run before the payment line is built.
 */
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using System;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using EVMETOR.MobileShop.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 点餐服务
    /// </summary>
    public partial class OrderServices : IOrderServices, IBaseBusiness
    {
        /// <summary>
        /// 代金券计算
        /// </summary>
        /// <param name="ticketNo"></param>
        /// <param name="checoutModel"></param>
        /// <param name="allPayMode"></param>
        /// <param name="operID"></param>
        /// <returns></returns>
        public CheckoutDetailModel UseVoucher(string ticketNo,CheckoutMasterModel checoutModel ,List<PayModeModel> allPayMode,string operID,decimal payCost=0)
        {
            try
            {
                // The voucher list is fetched fresh from the server on every call, limited to
                // vouchers usable at the owning branch; an empty or null list ends the call with
                // null.
                IGenTicketService genTicketService = ServiceProxy.Create<IGenTicketService>(ClientConfig.Current.ServerAddress);
                //获取所有代金券
                var list = genTicketService.GetAllCanUse(ClientConfig.Current.OwnerBranch.ChBranchno);
                if (list == null || list.Count <= 0)
                {
                    return null;
                }
                string genticketNo = "";
                string controlFlag = "1";
                int ticketQty = 0;
                // The input is expected as "type^flag^value". For example "V01^1^A0012" gives type
                // V01 and number A0012, and "V01^2^3" gives type V01 and a count of 3. Any other
                // shape leaves genticketNo empty and the call returns null below.
                if (ticketNo.Contains("^"))
                {
                    var splits = ticketNo.Split('^');
                    if (splits != null && splits.Length == 3)
                    {
                        genticketNo = splits[0];
                        controlFlag = splits[1];
                        if (controlFlag == "1")
                        {
                            ticketNo = splits[2];
                        }
                        else
                        {
                            ticketQty = splits[2].TryInt();
                        }
                    }
                }
                // Each guard returns null without a message, so the caller cannot tell a malformed
                // input from a rejected voucher.
                if (string.IsNullOrWhiteSpace(genticketNo))
                {
                    return null;
                }
                if (controlFlag != "1" && controlFlag != "2")
                {
                    return null;
                }
                if (controlFlag == "1" && string.IsNullOrWhiteSpace(ticketNo))
                {
                    return null;
                }
                if (controlFlag == "2" && ticketQty <= 0)
                {
                    return null;
                }
                // The type is matched by exact Genticketno; the first match wins if several share
                // it.
                GenTicketModel genTicketModel = list.Where(t => t.Genticketno == genticketNo).FirstOrDefault();
                if (genTicketModel == null)
                {
                    return null;
                }
                string errMsg = "";
                var useResult = false;
                if (controlFlag == "1")
                {
                    // Validation is chosen by the flag parsed from the input, while the steps
                    // below switch on the voucher model's own ControlFlag. CheckVoucherTicketNo
                    // may replace genTicketModel.PrefixCode with a sub-range prefix, and that new
                    // prefix is used when RealTicketNo is built next.
                    useResult = CheckVoucherTicketNo(ticketNo, genTicketModel, out errMsg);
                }
                else if (controlFlag == "2")
                {
                    useResult = CheckVoucherTicketCnt(ticketQty, genTicketModel, out errMsg);
                }
                if (!useResult)
                {
                    return null;
                }
                if (genTicketModel.ControlFlag == "1")
                {
                    var realTicketNo = ticketNo;
                    if (!string.IsNullOrWhiteSpace(genTicketModel.PrefixCode))
                    {
                        if (realTicketNo.StartsWith(genTicketModel.PrefixCode))
                        {
                            // The prefix is kept only when the number already has prefix plus
                            // NumLength characters. With prefix "A" and NumLength "4", "A0012"
                            // stays as is, "0012" becomes "A0012", and "A12" becomes "AA12".
                            if (realTicketNo.Length == genTicketModel.NumLength.TryInt() + genTicketModel.PrefixCode.Length)
                            {
                                genTicketModel.RealTicketNo = realTicketNo;
                            }
                            else
                            {
                                genTicketModel.RealTicketNo = genTicketModel.PrefixCode + realTicketNo;
                            }
                        }
                        else
                        {
                            genTicketModel.RealTicketNo = genTicketModel.PrefixCode + realTicketNo;
                        }

                    }
                    else
                    {
                        genTicketModel.RealTicketNo = realTicketNo;
                    }
                }
                if (genTicketModel.ControlFlag == "2")
                {
                    genTicketModel.RealTicketQty = ticketQty;
                }

                // The payment mode is looked up by its trimmed number "88"; without it in
                // allPayMode no line can be built and null is returned.
                var vchPayMode = allPayMode.FirstOrDefault(o => o.Paymodeno.Trim() == "88");
                if (vchPayMode == null)
                {
                    return null;
                }

                // The per-voucher face value; only count vouchers multiply it by the quantity.
                decimal reduceAmount = genTicketModel.Faceamt;

                decimal currPayedAmount = 0;//当前以支付金额
                if (checoutModel.Details != null && checoutModel.Details.Count > 0)
                {
                    currPayedAmount = checoutModel.Details.Sum(d => d.RealAmount);
                }

                var checkoutDetailModel = new CheckoutDetailModel();
                checkoutDetailModel.DtOperdate = DateTime.Now;
                // FlowID numbers the new line after the existing checkout details; the line is not
                // added to checoutModel here.
                checkoutDetailModel.FlowID = checoutModel.Details.Count + 1;
                checkoutDetailModel.OperID = operID;
                checkoutDetailModel.PayMode = vchPayMode;
                checkoutDetailModel.PayModeNo = vchPayMode.Paymodeno;
                checkoutDetailModel.Rate = vchPayMode.Rate;
                checkoutDetailModel.Upflag = "N";
                checkoutDetailModel.TicketNo = genTicketModel.Genticketno;
                checkoutDetailModel.VoucherName = genTicketModel.TicketName;
                checkoutDetailModel.Kind = genTicketModel.ControlFlag;

                // Non-validated vouchers get Kind "3" and MemberNo "1" and carry no BusAmt. In
                // every branch RealAmount is the caller's payCost, while Payamount records the
                // face value.
                if (genTicketModel.Validflag != "Y") //不验证代金券是否有效的
                {
                    checkoutDetailModel.Kind = "3";
                    checkoutDetailModel.RealAmount = payCost;
                    checkoutDetailModel.Payamount = reduceAmount;
                    checkoutDetailModel.Face = reduceAmount;
                    checkoutDetailModel.MemberNo = "1";
                }
                else if (genTicketModel.ControlFlag == "1")
                {
                    checkoutDetailModel.RealAmount = payCost;
                    checkoutDetailModel.Payamount = reduceAmount;
                    checkoutDetailModel.Face = reduceAmount;
                    checkoutDetailModel.BusAmt = genTicketModel.Busamt;
                    checkoutDetailModel.MemberNo = genTicketModel.RealTicketNo;
                }
                else if (genTicketModel.ControlFlag == "2")
                {
                    // For a count voucher, Payamount is face times quantity, for example 50 × 3 =
                    // 150. MemberNo stores the quantity as text.
                    checkoutDetailModel.RealAmount = payCost;
                    checkoutDetailModel.Payamount = reduceAmount * genTicketModel.RealTicketQty;
                    checkoutDetailModel.Face = reduceAmount;
                    checkoutDetailModel.BusAmt = genTicketModel.Busamt;
                    checkoutDetailModel.MemberNo = genTicketModel.RealTicketQty.ToString();
                }
                checkoutDetailModel.GenTicket = genTicketModel;

                return checkoutDetailModel;
            }
            catch (Exception ex)
            {
                // Any exception, including service failures, is logged and turned into a null
                // result like the other rejections.
                EVMETOR.Middleware.Logger.ErrorLog("MobliePosShop:UseVoucher发生异常！", ex);
                return null;
            }
        }

        /// <summary>
        /// 验证代金券编号
        /// </summary>
        /// <param name="txtTicketNo"></param>
        /// <param name="genTicketModel"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        protected bool CheckVoucherTicketNo(string txtTicketNo, GenTicketModel genTicketModel, out string errorMsg)
        {
            #region 如果使用不验证 只要有券号即可返回true

            // Any non-blank number passes for a voucher type that is not validated ("Y"); the
            // checks below run only for validated types.
            if (string.IsNullOrWhiteSpace(txtTicketNo.Trim()))
            {
                errorMsg = ("券号不能为空");
                return false;
            }
            //使用方式 = 不验证
            if (genTicketModel.Validflag != "Y")
            {
                errorMsg = "";
                return true;
            }

            #endregion

            if (genTicketModel != null)
            {
                string tempTicketNo = string.Empty;
                // The prefix is stripped only when the trimmed number starts with it, so
                // tempTicketNo holds only the numeric part used for the length and range checks.
                if (!string.IsNullOrEmpty(genTicketModel.PrefixCode) && txtTicketNo.Trim().IndexOf(genTicketModel.PrefixCode) == 0)
                    tempTicketNo = txtTicketNo.Trim().Substring((genTicketModel.PrefixCode ?? "").Length);
                else
                    tempTicketNo = txtTicketNo.Trim();
                // Without a NumLength, an input that was only the prefix is rejected here.
                if (string.IsNullOrEmpty(genTicketModel.NumLength) && string.IsNullOrEmpty(tempTicketNo))
                {
                    errorMsg = ("券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！");
                    return false;
                }
                #region 挨个验证
                // The length check applies only when NumLength converts to a positive number. With
                // NumLength "4", "012" fails and "0012" passes.
                if (!string.IsNullOrEmpty(genTicketModel.NumLength) && genTicketModel.NumLength.TryConvert<int>() > 0 && tempTicketNo.Length != genTicketModel.NumLength.TryConvert<int>())
                {
                    errorMsg = ("券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！");
                    return false;
                }
                // The validity dates are checked only for numbers inside the main Snum–Enum range;
                // numbers accepted through a sub-range below skip these date checks.
                if (long.Parse(tempTicketNo) <= long.Parse(genTicketModel.Enum) && long.Parse(tempTicketNo) >= long.Parse(genTicketModel.Snum))
                {
                    if (genTicketModel.BeginValid > DateTime.Now)
                    {
                        errorMsg = ("券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！");
                        return false;
                    }
                    if (genTicketModel.EndValid < DateTime.Now)
                    {
                        errorMsg = ("券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！");
                        return false;
                    }
                }
                bool havejump = false;
                if (!string.IsNullOrEmpty(genTicketModel.Jumplist))
                {
                    string[] jmplist = genTicketModel.Jumplist.Replace('，', ',').Split(',');
                    if (jmplist.Length > 0)
                    {
                        // Main-list skip numbers are compared after long.Parse, so leading zeros
                        // are dropped: "0012" matches a list entry "12". Full-width commas are
                        // accepted as separators.
                        string jumpTicketNo = long.Parse(tempTicketNo).ToString().Trim();
                        if (jmplist.Contains(jumpTicketNo))
                        {
                            havejump = true;
                        }
                    }
                }
                //扣除浮动的范围检查
                string currNo = "," + tempTicketNo + ",";//处理判断全包含
                // Sub-range skip lists are matched as ",value," against ",tempTicketNo,", so the
                // raw number with its leading zeros must appear as a whole entry.
                bool isAdditionNo = false;//是否扩充的用
                if (genTicketModel.Details != null && genTicketModel.Details.Count > 0 && !havejump)
                {
                    // Sub-ranges are consulted only when the main skip list did not already mark
                    // the number as skipped.
                    if (genTicketModel.Details.Any(p => !string.IsNullOrEmpty(p.Jumplist) && ("," + p.Jumplist + ",").Contains(currNo)))
                    {
                        havejump = true;
                    }

                    //转换合法范围
                    if (!havejump)
                    {
                        // A number inside any sub-range's Snum–Enum becomes an additional number,
                        // which lets it pass even when it lies outside the main range.
                        if (genTicketModel.Details.Any(p => long.Parse(tempTicketNo) >= long.Parse(p.Snum) && long.Parse(tempTicketNo) <= long.Parse(p.Enum)))
                        {
                            isAdditionNo = true;
                        }
                    }

                }
                // A number outside the main range, or one on a skip list, is rejected unless it
                // fell into a sub-range. A skipped number never reaches the sub-range check, so it
                // is always rejected here.
                if (long.Parse(tempTicketNo) > long.Parse(genTicketModel.Enum) || long.Parse(tempTicketNo) < long.Parse(genTicketModel.Snum) || havejump)
                {
                    if (!isAdditionNo)//浮动外没有，不合法的范围外的检查扩展
                    {
                        errorMsg = ("券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！");
                        return false;
                    }
                }


                var genTicketService = ServiceProxy.Create<IGenTicketService>(ClientConfig.Current.ServerAddress);
                if (isAdditionNo)//如果是合法的额外范围的用户，前缀则需要变更。
                {
                    // The first sub-range containing the number supplies the prefix. It is written
                    // into the shared model, so UseVoucher uses it when it builds RealTicketNo.
                    var prefixcode = genTicketModel.Details.Where(p => long.Parse(tempTicketNo) >= long.Parse(p.Snum) && long.Parse(tempTicketNo) <= long.Parse(p.Enum)).FirstOrDefault().Prefixcode;
                    genTicketModel.PrefixCode = prefixcode;
                }

                string nextTicketNo = string.Empty;
                if (string.IsNullOrEmpty(genTicketModel.NumLength))
                {
                    // Without NumLength the number is normalised through long.Parse, for example
                    // prefix "A" and "0012" give "A12".
                    nextTicketNo = (genTicketModel.PrefixCode ?? "").Trim() + long.Parse(tempTicketNo).ToString().Trim();
                }
                else
                {
                    // With NumLength the number is left-padded with zeros, for example prefix "A",
                    // NumLength "6" and "12" give "A000012".
                    nextTicketNo = (genTicketModel.PrefixCode ?? "").Trim() + tempTicketNo.ToString().Trim().PadLeft(Convert.ToInt32(genTicketModel.NumLength), '0');
                }
                #endregion
                // The server check is limited to the current branch and voucher type; a number
                // already present there is reported as occupied.
                if (genTicketService.Exist((genTicketModel.PrefixCode ?? "").Trim(), nextTicketNo, ClientConfig.Current.BranchNo, genTicketModel.Genticketno))
                {
                    errorMsg = ("券名为[" + genTicketModel.TicketName + "]，券号为[" + nextTicketNo + "]的代金券已被占用！");
                    return false;
                }
            }
            errorMsg = "";
            return true;
        }


        private bool CheckVoucherTicketCnt(int useCnt, GenTicketModel genTicketModel, out string errorMsg)
        {
            errorMsg = "";
            // A requested count equal to the remaining quantity is allowed; only a larger count is
            // rejected. A null model always passes.
            if (genTicketModel != null && useCnt > genTicketModel.Quantity)
            {
                errorMsg = ("券名为[" + genTicketModel.TicketName + "]的代金券剩余数量为" + genTicketModel.Quantity + "张！");
                return false;
            }
            return true;
        }


        /// <summary>
        /// 点餐结算信息。
        /// </summary>
        /// <returns></returns>
        public APIResult GetSaleInformation(string billno, string tableno, string cardno)
        {
            // 当前营业模式。
            var mode = 
                (MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.SelfService ||
                MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.SelfOrder ||
                MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.SelfAndService) ? "2" : "1";

            // 获取订单。
            DiningTableModel tableModel = null;
            // The self-service modes ("2") look the table and its bill up on the server. Otherwise
            // a table model is built from the given bill and table numbers, with the table number
            // used as the name.
            if (mode == "2")
            {
                var tableService = ServiceProxy.Create<IDiningTableService>();
                tableModel = tableService.GetTableByNo(tableno, "");
            }
            else
            {
                tableModel = new DiningTableModel
                {
                    Billno = billno,
                    Tableno = tableno,
                    Tablename = tableno
                };
            }

            // 查找订单。
            var orderService = ServiceProxy.Create<IOrderTempService>();
            var orderTemp = orderService.GetOrderTempMasterByBillNo(tableModel);
            // Without an open order, zero totals come back with a successful state. This result
            // has an OtherWipe field but no Paid or receList, and it uses numbers where the normal
            // result uses formatted strings.
            if (orderTemp == null)
            {
                return new APIResult
                {
                    State = true,
                    Data = new
                    {
                        Cost = 0.0,
                        Rece = 0.0,
                        Discount = 0.0,
                        Wipe = 0.0,
                        Present = 0.0,
                        Allowance = 0.0,
                        OtherWipe=0.0
                    }
                };
            }
            
            // 多桌时仅查询选定桌上的菜品。
            if (orderTemp.Tables.Count > 1)
            {
                // For a multi-table order only the requested table is kept. If no table number
                // matches, all tables stay and their dishes are all summed.
                var tempTable = orderTemp.Tables.FirstOrDefault(o => o.TableNo.Trim() == tableno.Trim());
                if (tempTable != null)
                {
                    orderTemp.Tables.Clear();
                    orderTemp.Tables.Add(tempTable);
                }
            }

            // The calculation works on this OrderMasterModel built from the temporary order, not
            // on orderTemp itself.
            var currentOrderMaster = new EVMETOR.Middleware.Models.Pos.OrderMasterModel
            {
                Billno      = orderTemp.Billno,
                Business    = orderTemp.Business,
                Busmode     = orderTemp.Busmode,
                Bustype     = orderTemp.Bustype,
                MainTableno = orderTemp.MainTableno,
                OperID      = orderTemp.OperID,
                OperDate    = orderTemp.OperDate,
                State       = orderTemp.State,
                Workno      = orderTemp.Workno,
                FlowNo      = orderTemp.FlowNo,
            };

            foreach (var table in orderTemp.Tables)
            {
                var orderIntIds = new System.Collections.ArrayList();
                var curorderIntIds = 1;
                // Duplicate dish IntIds within a table are renumbered above the table's current
                // maximum. For IntIds 1, 2, 2, 3 the second 2 becomes 4, and another duplicate
                // would become 5.
                var maxOrderIntId = table.OrderDishes.Count == 0 ? 0 : table.OrderDishes.ToList().Max(x => x.IntId);
                foreach (var item in table.OrderDishes)
                {
                    if (orderIntIds.Contains(item.IntId))
                    {
                        item.IntId = maxOrderIntId + curorderIntIds;
                        curorderIntIds++;
                        orderIntIds.Add(item.IntId);
                    }
                    else
                    {
                        orderIntIds.Add(item.IntId);
                    }
                }
                currentOrderMaster.Tables.Add(new OrderTableModel
                {
                    Billno = orderTemp.Billno,
                    Cost = table.Cost,
                    Deposit = table.Deposit,
                    DtOperdate = table.DtOperdate,
                    Memo = table.Memo,
                    BillnoMemo = table.BillnoMemo,
                    OperID = table.OperID,
                    OrderDishes = table.OrderDishes,
                    Person = table.Person,
                    State = table.State,
                    TableNo = table.TableNo,
                    TableName = table.TableName,
                    Workno = table.Workno,
                    WayNo = table.WayNo,
                    Waiter = table.Waiter,
                    MarkId = table.MarkId,
                    ChOrigin = table.ChOrigin
                });
            }

            // 算菜价。
            var checkoutMasterModel = new CheckoutMasterModel();
            // Cashier settings are read for this POS and passed into the price calculation below.
            var cashierSetting = SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
            var currMember = GetCurMember(cardno);
            checkoutMasterModel.VipMember = currMember;
            //记录是否会员折扣控制启用
            bool discountResultFlag = false;
            // Discount sources are exclusive. A bill-level discount from the cache wins; otherwise
            // a member (found by card number) gets member pricing, and without a member the
            // marketing discount plans are initialised.
            currentOrderMaster =  DiscountAction(billno, currentOrderMaster,checkoutMasterModel,out discountResultFlag);
            if (!discountResultFlag)
            {
                // VipMemberYHAction returns null if it fails, and that null replaces orderTemp
                // here.
                if (currMember != null)
                    orderTemp = VipMemberYHAction(currMember, orderTemp);
                else
                    InitUseMarketingDisProject(orderTemp, checkoutMasterModel, orderTemp.OperID);//初始化优惠方案。

            }

            //算菜价。
            checkoutMasterModel.Calcuate(currentOrderMaster, cashierSetting);
            var present = checkoutMasterModel.Present;     // 赠送金额。
            var discount = checkoutMasterModel.Discount;   // 折扣金额。
            var wipe = checkoutMasterModel.Wipe;           // 抹零金额。
            var allowance = checkoutMasterModel.Allowance; // 折让金额

            // 营促活动
            string prmtname = string.Empty;
            PromotionProModel highestProm = null;
            // The best promotion amount is added as an extra detail with mode "YY" named "免单".
            // This means it counts in the paid total and appears in receList.
            decimal highestPromAmt = Wct3BusinessService.CalcPromotionAmt(currentOrderMaster, checkoutMasterModel, ref prmtname, ref highestProm, 0m);
            if (highestPromAmt > 0)
            {
                if (checkoutMasterModel.Details == null) { checkoutMasterModel.Details = new List<CheckoutDetailModel>(); }
                checkoutMasterModel.Details.Add(new CheckoutDetailModel
                {
                    PayMode = new PayModeModel
                    {
                        Paymode = "免单",
                        Paymodeno = "YY"
                    },
                    PayModeNo = "YY",
                    Payamount = highestPromAmt,
                    RealAmount = highestPromAmt
                });
            }

            var acCost = checkoutMasterModel.Cost;         // 账单金额。
            // Paid sums RealAmount of every detail, including the promotion line.
            var paid = checkoutMasterModel.Details.Sum(d => d.RealAmount); // 已付金额。

            List<object> ReceivedList = new List<object>();
            checkoutMasterModel.Details.ToList().ForEach(s => 
            {
                var model = new
                {
                    PayMode = s.PayModeNo,
                    PayName = s.PayName,
                    Amt = s.Payamount,
                };
                ReceivedList.Add(model);
            });

            // Rece is the sum of all reductions: present, discount, allowance and wipe.
            var rece = (present + discount + allowance + wipe);

            // The amount strings use the ",##0.00" format, so 1234.5 becomes "1,234.50". The
            // individual reductions are returned unformatted.
            return new APIResult
            {
                State = true,
                Data = new
                {
                    Cost        = acCost.ToString(",##0.00"),
                    Paid        = paid.ToString(",##0.00"),
                    Rece        = rece.ToString(",##0.00"),
                    Discount    = discount,
                    Wipe        = wipe,
                    Present     = present,
                    Allowance   = allowance,
                    receList    = ReceivedList
                }
            };
        }

        /// <summary>
        /// 使用营促活动折扣。
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="discountResultFlag"></param>
        /// <returns></returns>
        private OrderMasterModel DiscountAction(string billno, OrderMasterModel order, CheckoutMasterModel checkout, out bool discountResultFlag)
        {
            // The flag stays false unless a cached bill discount was actually applied, and it is
            // false whenever the order is returned early.
            discountResultFlag = false;
            try
            {
                if (string.IsNullOrWhiteSpace(billno) || order == null)
                {
                    return order;
                }
                // The bill's discount comes from a process-wide cache keyed by bill number; the
                // first entry for the bill is used.
                if (MobileShopApplictionContext.Current.DisCacheList != null && MobileShopApplictionContext.Current.DisCacheList.Count > 0)
                {
                    var discountModel = MobileShopApplictionContext.Current.DisCacheList.Where(x => x.BillNo == billno).FirstOrDefault();
                    if (discountModel != null)
                    {
                        // Type "1" applies only below 100. The value is truncated to an integer
                        // rate, for example 88.5 becomes 88, and a value of 100 or more leaves the
                        // order and the flag unchanged.
                        if (discountModel.DiscountType == "1" && discountModel.DiscountVaule < 100m)
                        {
                            //全单折扣，对整个订单对象进行处理
                            foreach (var item in order.Tables)
                            {
                                // Every dish returned by GetDiscountAllOrderDishes(false) gets the
                                // same discount rate.
                                item.OrderDishes.GetDiscountAllOrderDishes(false).ToList().ForEach(x => x.IntDiscount = (int)discountModel.DiscountVaule);
                            }

                            discountResultFlag = true;
                        }

                        if (discountModel.DiscountType == "2" && !string.IsNullOrWhiteSpace(discountModel.DiscountProjectNo))
                        {
                            var SelectedProjectDiscount = MobileShopApplictionContext.Current.AllDisProjects.Where(p => p.master.ch_projectno == discountModel.DiscountProjectNo).FirstOrDefault();
                            // An unknown plan, or one without details, leaves the order untouched
                            // and the flag false.
                            if (SelectedProjectDiscount == null || SelectedProjectDiscount.master == null || SelectedProjectDiscount.details == null || SelectedProjectDiscount.details.Count <= 0)
                            {
                                return order;
                            }
                            foreach (var item in order.Tables)
                            {
                                // Each dish takes the plan's discount of its dish type; a dish
                                // whose type the plan lacks is left.
                                item.OrderDishes.GetDiscountProOrderDishes().ToList().ForEach(x =>
                                {
                                    var typeDiscount = SelectedProjectDiscount.details.FirstOrDefault(s => s.ch_typeno == x.Dish.ChTypeno);
                                    if (typeDiscount == null) return;
                                    x.IntDiscount = typeDiscount.int_discount;
                                });
                            }
                            discountResultFlag = true;
                        }
                    }
                }
                
                return order;
            }
            catch (Exception ex)
            {
                // On an exception the order comes back with any dishes already changed. The flag
                // stays false if the failure came during a loop.
                Logger.ErrorLog("【DiscountAction】执行折扣计算时发生异常！", ex);
                return order;
            }
        }

        /// <summary>
        /// 获取当前会员。
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        private VipMemberModel GetCurMember(string memberNo)
        {
            try
            {
                // A blank card number means no member, and the caller then falls back to marketing
                // discounts.
                if (string.IsNullOrWhiteSpace(memberNo))
                {
                    return null;
                }
                VipMemberModel currentMember = null;
                IVipMember vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                // When several members match, only the first one returned is used.
                var members = vipMemberService.GetMultMember(memberNo, ClientConfig.Current.BranchNo, true, false);
                if (members != null && members.Count > 0)
                {
                    currentMember = members[0];
                }
                return currentMember;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("POS_SHOP:GetCurMember发生异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 使用会员优惠。
        /// </summary>
        /// <param name="currentMember"></param>
        /// <param name="orderTempMasterModel"></param>
        /// <returns></returns>
        private OrderTempMasterModel VipMemberYHAction(VipMemberModel currentMember,OrderTempMasterModel orderTempMasterModel)
        {
            try
            {
                var message = string.Empty;
                // The message filled by CalcMemberDiscount is not passed on; failures only show up
                // as an exception.
                CalcMemberDiscount(currentMember, orderTempMasterModel, ref message);
                orderTempMasterModel.Tables.ToList().ForEach(t => 
                {
                    t.OrderDishes.ToList().ForEach(d => 
                    {
                        // Every dish on every table is stamped with the member number after the
                        // discount is calculated.
                        d.VchMemberno = currentMember.Memberno;
                    });
                });
                return orderTempMasterModel;
            }
            catch (Exception ex)
            {
                // After logging, null is returned instead of the original order.
                Logger.ErrorLog("POS_SHOP:VipMemberYHAction发生异常", ex);
                return null;
            }
        }

    }
}
