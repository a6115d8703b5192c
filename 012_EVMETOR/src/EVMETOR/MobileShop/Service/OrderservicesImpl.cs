/*
 * Settles mobile-shop bills after payment, checks a bill and its table before payment, and moves
 * dishes between table bills. PayCallback matches the payer to a member by phone number, records
 * any dish-voucher usage through OrderDishDishFav, and fills the payment order's member and pay
 * fields. It then works out gift, discount and voucher amounts from the order lines and passes
 * them through CheckOutAll to CheckOutSum. CheckPay reads the temporary order and table tables in
 * PostgreSQL to check that the bill has items and its table is open and unlocked. ChangeDish,
 * ShareChangeDish and BatchChangeDish all use ChangeBillDish, which checks permissions and both
 * tables through _dbHelper and then sends the transfer to NORVANIXHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.MobileShop.Common;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 订单管理
    /// </summary>
    public partial class OrderServices : IOrderServices, IBaseBusiness
    {
        /// <summary>
        /// 通知结算
        /// </summary>
        /// <param name="sxid"></param>
        /// <param name="phoneno"></param>
        /// <param name="payCode"></param>
        /// <param name="total_cost"></param>
        /// <param name="mlje"></param>
        /// <param name="sorder"></param>
        /// <param name="pay_way"></param>
        /// <param name="afterPay"></param>
        /// <returns></returns>
        public APIResult PayCallback(string sxid, string phoneno, string payCode, decimal total_cost, decimal mlje, string pay_way, string afterPay, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount, List<OtherPayMode> otherPayModeInfo, ReturnPayOrder sorder, string miandanReason, bool isPrePay)
        {
            try
            {
                var isRetry = false;
                // A sxid of "retry", in any letter case, marks this call as a retry; the flag goes
                // to CheckOutAll as isRetry. Any other sxid value is not used after this point.
                if (!string.IsNullOrWhiteSpace(sxid) && sxid.ToLower() == "retry")
                {
                    isRetry = true;
                }
                Logger.WriteMobileShopLog("PayCallback:" + JsonConvert.SerializeObject(sorder));
                // If sorder is null this line throws a NullReferenceException, which the outer
                // catch logs and returns as a failed result.
                sorder.total_cost = total_cost;
                var memberService = new MemberServices();
                APIResult memberResult = null;
                if (!string.IsNullOrEmpty(phoneno))
                {
                    // Looks the member up only when a phone number is given; with no phone number,
                    // memberResult stays null and the payment is settled without a member.
                    memberResult = memberService.GetMember("", phoneno, "MemberNo");
                }
                MemberInfo member = null;
                List<OrderDishDishFav> orderDishDishFavs = new List<OrderDishDishFav>();
                List<CheckOutDishFavTicket> CheckOutDishFavTicket = new List<CheckOutDishFavTicket>();
                if (memberResult != null && memberResult.Data != null)
                {
                    try
                    {
                        // Data is serialized and then read back to turn the untyped result into a
                        // MemberInfo list. If that fails, the error is logged, member stays null,
                        // and the payment goes on as a non-member payment.
                        var members = JsonConvert.DeserializeObject<List<MemberInfo>>(JsonConvert.SerializeObject(memberResult.Data));
                        member = members.FirstOrDefault();
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteMobileShopLog("会员信息序列化失败！", ex);
                    }
                    // Voucher lines are only collected for a known member, because every record
                    // copies the member's number, name, type and phone.
                    if (member != null)
                    {
                        //菜品券点菜流水提交
                        var dishfavtickets = sorder.Details.Where(p => p.dishfavticket != null && !string.IsNullOrEmpty(p.dishfavticket.ch_dishfavno)).ToList();
                        dishfavtickets.ForEach(p =>
                        {
                            var ticket_amt = p.dishfavticket.num_amt;
                            // The voucher value is capped at the line's discounted price. For
                            // example, with num_price 30 and int_discount 80 the cap is 30 × 80 /
                            // 100 = 24, so a voucher worth 30 is recorded as 24.
                            if (ticket_amt > p.num_price * p.int_discount / 100)
                            {
                                ticket_amt = p.num_price * p.int_discount / 100;
                            }
                            orderDishDishFavs.Add(new OrderDishDishFav
                            {
                                memberno = member.memberNo,
                                billno = sorder.billno,
                                tableno = sorder.tableno,
                                int_id = p.int_id,
                                fav_type = p.dishfavticket.tickey_type,
                                ticket_amt = ticket_amt,
                                ch_dishfavno = p.dishfavticket.ch_dishfavno,
                                int_id_fav = p.dishfavticket.int_id,
                                num_buyprice = p.dishfavticket.num_buyprice,
                                membername = member.vip_name,
                                vch_typeno = member.typeno,
                                vch_typename = member.typename,
                                vch_tel = member.vch_tel,
                            });
                            CheckOutDishFavTicket.Add(new CheckOutDishFavTicket()
                            {
                                payno = sorder.payno,
                                memberno = member.memberNo,
                                ch_branchno = sorder.branchno,
                                ch_dishfavno = p.dishfavticket.ch_dishfavno,
                                al_flowid = p.int_flowid_tmp,
                                al_dishfavid = p.dishfavticket.int_id
                            });
                        });

                    }
                }
                // When there is voucher usage, it must be saved first. A null or failed reply
                // stops the callback here, before any payment fields are set and before checkout
                // is called.
                if (orderDishDishFavs.Count > 0)
                {
                    var favres = OrderDishDishFav(orderDishDishFavs);
                    if (favres == null)
                    {
                        return new APIResult
                        {
                            State = false,
                            Msg = "更新菜品券点菜流水失败",
                        };
                    }
                    else
                    {
                        if (!favres.State)
                        {
                            return new APIResult
                            {
                                State = false,
                                Msg = favres.Msg,
                            };
                        }
                    }
                }

                // Copies the member's number and their balances and points onto the order, so they
                // reach the checkout with the paid order.
                if (member != null)
                {
                    sorder.card_id = member.memberNo;
                    sorder.card_remain = member.amount;
                    sorder.card_realremain = member.realamount;
                    sorder.num_point_remain = member.point;
                }

                sorder.payflag = "Y";
                sorder.paymode = pay_way;

                Logger.WriteMobileShopLog("开始计算优惠：" + sorder.payno);

                // CheckOutAll reads member fields directly, so a payer with no member gets an
                // empty MemberInfo instead of null.
                if (member == null)
                {
                    member = new MemberInfo();
                }
                // This inner catch logs a checkout failure under its own message. Both catch
                // blocks return State false with the exception message added.
                try
                {
                    var present_amt = sorder.Details.Sum(p => p.present_amt);
                    //会员其他折扣
                    decimal discount_amt = 0;
                    // Only the first order line with ch_type "1" and one of the three discount
                    // codes counts. Any more lines of that kind are ignored, and when there is
                    // none the discount is 0.
                    var discountItem = sorder.Details.Where(p => (p.ch_dishno == "ZKJE" || p.ch_dishno == "MEMDIS" || p.ch_dishno == "DISCOUNTPRICE") && p.ch_type == "1").FirstOrDefault();
                    if (discountItem != null)
                    {
                        discount_amt = discountItem.num_amt;
                    }

                    // All lines with the MMCX code and ch_type "1" are added up. This sum goes to
                    // CheckOutAll as the mjje argument.
                    decimal ticket_discount = sorder.Details.Where(p => p.ch_dishno == "MMCX" && p.ch_type == "1").Sum(p => p.num_amt);
                    var i_time = sorder.operdate.ToString("yyyy-MM-dd HH:mm");

                    var firstDish = sorder.Details.Where(p => p.ch_type != "1").FirstOrDefault();
                    // Builds a short order summary from the first line that is not ch_type "1":
                    // the dish name, then its quantity, then the "份等" suffix. With no such line
                    // the summary is empty.
                    var vmodelcode = firstDish == null ? "" : firstDish.ch_dishname + firstDish.num_num + "份等";
                    var vvmodelcode = "";

                    // Here sorder.openid is passed as CheckOutAll's sxid and afterPay as its kind.
                    // The time and summary are passed as keyword2 and keyword3, and payCode is
                    // passed as out_trade_no.
                    return CheckOutAll(sorder.openid, afterPay, total_cost, sorder.ticketno, sorder.ticketamt, sorder.payno, sorder.personnum,
                         isRetry, sorder.shopid, sorder.branchno, sorder.tableno, sorder.billno, member, 0, present_amt, discount_amt, ticket_discount, mlje, i_time, vmodelcode,
                        sorder.orderno, pay_way, payCode, "", sorder.num_buyprice, sorder.wx_sub_openid, sorder.intducpoint, sorder.intducamt, vvmodelcode, operId, miandanAmount, voucherTicketNo, voucherTicketAmount, otherPayModeInfo, null, miandanReason);
                }
                catch (Exception ex)
                {
                    Logger.WriteMobileShopLog("通知结算失败！",ex);
                    return new APIResult
                    {
                        State = false,
                        Msg = "通知结算失败！" + ex.Message,
                    };
                }

            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("PayCallback:" , ex);
                return new APIResult
                {
                    State = false,
                    Msg = "通知结算失败！" + ex.Message,
                };
            }
        }

        /// <summary>
        /// 检查账单,桌台在支付前的状态
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="kind">生成订单方式 0：点餐直接买单</param>
        /// <returns></returns>
        public APIResult CheckPay(string billno, string tableno, string kind)
        {
            // The result starts as a failure. Every exit sets State and Msg, ends the transaction
            // and writes a WCT3 log line before returning.
            var res = new APIResult() { State = false };
            var pgHelper = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings);
            try
            {
                pgHelper.BeginTransaction();
                // The first check is that the bill has rows in the temporary order-dish table.
                // ExecuteScalar returns empty when there are none.
                var reader = pgHelper.ExecuteScalar<string>(string.Format(@"SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = '{0}'", EscapeSqlText(billno)));
                if (string.IsNullOrEmpty(reader))
                {
                    // When nothing is found, the first character of the bill number is replaced
                    // with "B" and the search is tried again; for example, "A1001" becomes
                    // "B1001". An empty or null billno throws here, and only the finally block
                    // runs.
                    billno = "B" + billno.Substring(1);
                    reader = pgHelper.ExecuteScalar<string>(string.Format(@"SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = '{0}'", EscapeSqlText(billno)));
                    if (string.IsNullOrEmpty(reader))
                    {
                        pgHelper.CompleteTransaction();
                        res.State = false;
                        res.Msg = "没有消费明细，请刷新后再试!";
                        Logger.WriteWCT3Log(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}",
                                                           billno, tableno, kind, res.State, res.Msg));
                        return res;
                    }
                }

                //通知叫号，传过来的桌台可能为空，不去判断桌台
                if (kind == "0")
                {
                    pgHelper.CompleteTransaction();
                    res.State = true;
                    res.Msg = "成功";
                    Logger.WriteWCT3Log(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}",
                                                           billno, tableno, kind, res.State, res.Msg));
                    return res;
                }
                // The table must have an open row (ch_state '1') for this bill and table number. A
                // count that is empty or parses to 0 means it is missing or not open.
                reader = pgHelper.ExecuteScalar<string>(string.Format(@"Select COUNT(ch_billno)
	                                                                from selrofen_u_tmp_table 
	                                                                where ch_billno = '{0}' AND ch_tableno = '{1}' and ch_state = '1'", EscapeSqlText(billno), EscapeSqlText(tableno)));
                if ( string.IsNullOrEmpty(reader) || reader.TryInt() == 0)
                {
                    pgHelper.CompleteTransaction();
                    res.State = false;
                    res.Msg = "指定桌台没有开台或者不存在";
                    Logger.WriteWCT3Log(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}",
                                                                              billno, tableno, kind, res.State, res.Msg));
                    return res;
                }
                // The lock flag is read from the same open table row. Only a flag of exactly "Y"
                // blocks payment.
                reader = pgHelper.ExecuteScalar<string>(string.Format(@"Select ch_lockflag
	                                                                from selrofen_u_tmp_table 
	                                                                where ch_billno = '{0}' AND ch_tableno = '{1}' and ch_state = '1'", EscapeSqlText(billno), EscapeSqlText(tableno)));
                if (!string.IsNullOrEmpty(reader) && reader == "Y")
                {
                    pgHelper.CompleteTransaction();
                    res.State = false;
                    res.Msg = "指定桌台已经锁定";
                    Logger.WriteWCT3Log(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}",
                                                                                billno, tableno, kind, res.State, res.Msg));
                    return res;
                }

                pgHelper.CompleteTransaction();
                res.State = true;
                res.Msg = "";
                Logger.WriteWCT3Log(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}",
                                                           billno, tableno, kind, res.State, res.Msg));
                return res;
            }
            finally
            {
                // The helper is disposed on every path, including when a query throws. Because
                // there is no catch here, such exceptions go on to the caller.
                pgHelper?.Dispose();
            }
        }

        /// <summary>
        /// 执行餐厅结账入口
        /// </summary>
        public APIResult CheckOutAll(string sxid, string kind, decimal amount, string ticketno, decimal ticketamt, string payno, int personnum, bool isRetry, string merchantNo, string branchNo, string tableno, string billno, MemberInfo member, decimal num_payrealamount, decimal present, decimal? discount, decimal mjje, decimal mlje, string keyword2, string keyword3, string orderno, string payway, string out_trade_no, string cancelmemdis, decimal num_buyprice, string wx_sub_openid, decimal intducpoint, decimal intducamt, string plusid, string operId, decimal miandanAmount, string voucherTicketNo, decimal voucherTicketAmount, List<OtherPayMode> otherPayModeInfo, MemberInfo secmember, string miandanReason = "")
        {
            // Takes the member's number, name, card, balance, points, type and phone out of the
            // MemberInfo and passes them to CheckOutSum, so member must not be null. A null
            // discount is sent as 0. CheckOutSum's result is returned as it is.
            var checkOutResult = CheckOutSum(billno, payno, tableno, kind, amount, present, discount ?? 0, member.memberNo,
                out_trade_no, member.vip_name, member.memberCard, payway, member.amount, member.point, personnum, mjje,
                ticketno, ticketamt, num_payrealamount, isRetry, sxid, cancelmemdis, mlje, member.vch_cardnumber,
                member.typeno, member.typename, num_buyprice, member.vch_tel, wx_sub_openid, intducpoint, intducamt, plusid, operId, miandanAmount, voucherTicketNo, voucherTicketAmount, otherPayModeInfo, secmember, miandanReason);

            return checkOutResult;
        }

        /// <summary>
        /// 菜品券点菜提交
        /// </summary>
        /// <returns></returns>
        public APIResult CheckOutDishFavTicketDo(List<CheckOutDishFavTicket> checkOutDishFavTicket)
        {
            var res = new APIResult();
            res.State = true;
            return res;
        }

        /// <summary>
        /// 菜品券点菜可用性检查
        /// </summary>
        /// <returns></returns>
        public APIResult DishFavTicketsCheckDo(List<DishFavTicketCheck> dishFavTicketChecks)
        {
            var res = new APIResult();
            res.State = true;
            return res;
        }

        /// <summary>
        /// 转菜
        /// </summary>
        /// <returns></returns>
        public APIResult ChangeDish(string uuid, string originalTableNo, string newTableNo, string dishIntId, string dishNo, string num, string operId)
        {
            // Passes empty way and bill numbers, so ChangeBillDish takes both bills from the open
            // rows of the two tables.
            return ChangeBillDish(originalTableNo, "", "", newTableNo, "", "", dishIntId, dishNo, num, operId);
        }

        /// <summary>
        /// 共享台单转菜：从台上一方的账单转到另一台(或同台另一方)的账单
        /// </summary>
        public APIResult ShareChangeDish(string uuid, string originalTableNo, string originalWayNo, string originalBillNo, string newTableNo, string newWayNo, string newBillNo, string dishIntId, string dishNo, string num, string operId)
        {
            // Passes the bill numbers given by the caller. This lets a dish move between two bills
            // on the same table, which ChangeBillDish allows when the bill numbers differ.
            return ChangeBillDish(originalTableNo, originalWayNo, originalBillNo, newTableNo, newWayNo, newBillNo, dishIntId, dishNo, num, operId);
        }

        /// <summary>
        /// 共享台单批量转菜：逐个菜品转，遇到失败即停
        /// </summary>
        public APIResult BatchChangeDish(BatchChangeDishModel model)
        {
            // A null model, or one with no dishes, is rejected before any permission or table
            // checks are made.
            if (model == null || model.Dishes == null || model.Dishes.Count == 0)
            {
                return new APIResult { State = false, Msg = "转菜失败，没有选择转菜菜品！" };
            }
            // Each dish goes through ChangeBillDish on its own, so permissions and tables are
            // checked again every time. The first failure is returned at once, and dishes already
            // moved are not moved back here.
            foreach (var dish in model.Dishes)
            {
                var result = ChangeBillDish(model.originalTableNo, model.OriginalWayNo, model.OriginalBillNo, model.NewTableNo, model.NewWayNo, model.NewBillNo, dish.disInitId, dish.dishno, dish.count, model.OperId);
                if (!result.State)
                {
                    return result;
                }
            }
            return new APIResult { State = true, Msg = "转菜成功" };
        }

        /// <summary>
        /// Checks each step in order (permission, same target, source table, target table, dish on
        /// the source bill) and returns a failed result at the first check that does not pass. Only
        /// when every check passes is the transfer sent.
        /// </summary>
        private APIResult ChangeBillDish(string originalTableNo, string originalWayNo, string originalBillNo, string newTableNo, string newWayNo, string newBillNo, string dishIntId, string dishNo, string num, string operId)
        {
            // Null bill numbers become empty strings, and an empty string later means "use the
            // table's open bill". The table, dish and quantity arguments are trimmed without a
            // null check, so null values throw.
            originalBillNo = (originalBillNo ?? "").Trim();
            newBillNo = (newBillNo ?? "").Trim();
            var fromTableNo = originalTableNo.Trim();
            var toTableNo = newTableNo.Trim();
            var intId = dishIntId.Trim();
            dishNo = dishNo.Trim();
            num = num.Trim();
            var printFlag = "false";

            //1.判断是否有转菜权限
            var verifySql = string.Format("Select coalesce(count(*),0)  from selrofen_sys_oper_purview where vch_operID = '{0}' and ch_purviewno = '0927' and ch_detailflag = 'Y'", EscapeSqlText(operId.Trim()));
            // The operator needs a row for permission code '0927' with ch_detailflag 'Y'. A null
            // result counts as 0, which means no permission.
            var val = _dbHelper.ExecuteQueryAsSingle(verifySql);
            var isModify = val == null ? 0 : Convert.ToInt32(val);
            if (isModify <= 0)
            {
                return new APIResult
                {
                    State = false,
                    Msg = "登录操作员无转菜权限！"
                };
            }
            // The move is refused only when both the tables and the given bill numbers match. For
            // example, table A1 to A1 with no bill numbers is refused, while A1 bill B1 to A1 bill
            // B2 is allowed.
            if (fromTableNo.Equals(toTableNo) && originalBillNo == newBillNo)
            {
                return new APIResult
                {
                    State = false,
                    Msg = "转菜失败，原餐桌和目标餐桌不能一样！"
                };
            }

            //校验
            //2.判断转出餐桌和转出账单是否锁定，开台状态
            var sql = string.Format(@"Select a.int_id as int_id, trim(b.ch_billno) as ch_billno,  trim(ch_typeno) as ch_typeno ,vch_tablename,
                a.ch_lockflag as ch_lockflag from selrofen_bt_table a,selrofen_u_tmp_table b where trim(b.ch_tableno) = '{0}' AND coalesce(a.ch_billno,'') = b.ch_billno 
                AND trim(a.ch_tableno) = trim(b.ch_tableno) AND a.ch_temp = 'N' and b.ch_state = '1' and coalesce( ch_payno,'') = ''", EscapeSqlText(fromTableNo));
            // Only the first matching row is used. The table must be open, not temporary, and have
            // no pay number. A missing row or an empty bill number means the table is not open.
            var dtOut = _dbHelper.ExecuteQueryAsDataTable(sql);
            if (dtOut == null || dtOut.Rows.Count <= 0 || string.IsNullOrEmpty(dtOut.Rows[0]["ch_billno"].ToString()))
            {
                return new APIResult
                {
                    State = false,
                    Msg = "转出餐桌不存在或此台未开！"
                };
            }
            if (dtOut.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper().Equals("Y"))
            {
                return new APIResult
                {
                    State = false,
                    Msg = "转菜失败，转出餐桌已锁！",
                };
            }
            // A bill number given by the caller takes priority over the one found on the table
            // row.
            var fromBillNo = originalBillNo == "" ? dtOut.Rows[0]["ch_billno"].ToString() : originalBillNo;

            //3.判断转入餐桌和转入账单是否锁定，开台状态
            sql = string.Format(@"Select a.int_id as int_id, trim(b.ch_billno) as ch_billno,  trim(ch_typeno) as ch_typeno ,vch_tablename,
                a.ch_lockflag as ch_lockflag from selrofen_bt_table a,selrofen_u_tmp_table b where trim(b.ch_tableno) = '{0}' AND coalesce(a.ch_billno,'') = b.ch_billno 
                AND trim(a.ch_tableno) = trim(b.ch_tableno) AND a.ch_temp = 'N' and b.ch_state = '1' and coalesce( ch_payno,'') = ''", EscapeSqlText(toTableNo));
            // The same checks as for the source table are made for the target table.
            var dtIn = _dbHelper.ExecuteQueryAsDataTable(sql);
            if (dtIn == null || dtIn.Rows.Count <= 0 || string.IsNullOrEmpty(dtIn.Rows[0]["ch_billno"].ToString()))
            {
                return new APIResult
                {
                    State = false,
                    Msg = "转入餐桌不存在或此台未开！"
                };
            }
            if (dtIn.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper().Equals("Y"))
            {
                return new APIResult
                {
                    State = false,
                    Msg = "转菜失败，转入餐桌已锁！",
                };
            }
            var toBillNo = newBillNo == "" ? dtIn.Rows[0]["ch_billno"].ToString() : newBillNo;


            //5.判断菜不否在原餐桌上，是否可以转出
            sql = $"select count(1) from selrofen_u_tmp_orderdish where ch_billno = '{EscapeSqlText(fromBillNo)}' and int_id = '{EscapeSqlText(intId)}' and trim(ch_dishno) = '{EscapeSqlText(dishNo.Trim())}' and num_num = '{EscapeSqlText(num.ToString())}'";
            var isflag = _dbHelper.ExecuteQueryAsSingle(sql);
            if (isflag.ToString() == "0")
            {
                return new APIResult
                {
                    State = false,
                    Msg = "转菜失败，原餐桌没有点转菜菜品！"
                };
            }
            // The transfer request is built as JSON. Way numbers that are null are sent as empty
            // strings, and PrintFlag is sent as a boolean.
            JObject ChangeDish = new JObject();
            ChangeDish.Add("FromTableNo", JToken.FromObject(fromTableNo));
            ChangeDish.Add("ToTableNo", JToken.FromObject(toTableNo));
            ChangeDish.Add("FromBillNo", JToken.FromObject(fromBillNo));
            ChangeDish.Add("FromWayNo", JToken.FromObject(originalWayNo ?? ""));
            ChangeDish.Add("ToBillNo", JToken.FromObject(toBillNo));
            ChangeDish.Add("ToWayNo", JToken.FromObject(newWayNo ?? ""));
            ChangeDish.Add("OperId", JToken.FromObject(operId));
            ChangeDish.Add("IntId", JToken.FromObject(intId));
            ChangeDish.Add("DishNo", JToken.FromObject(dishNo));
            ChangeDish.Add("Num", JToken.FromObject(num));
            ChangeDish.Add("PrintFlag", JToken.FromObject(Convert.ToBoolean(JToken.FromObject(printFlag).TryStr())));
            // NORVANIXHelper.ChangeDish returns an error text. Any non-empty text is returned as
            // the failure message, and an empty or null reply means the transfer succeeded.
            var res = NORVANIXHelper.ChangeDish(ChangeDish);
            if (!string.IsNullOrEmpty(res))
            {
                return new APIResult
                {
                    State = false,
                    Msg = res,
                };
            }
            return new APIResult
            {
                State = true,
                Msg = "转菜成功"
            };
        }
    }
}
