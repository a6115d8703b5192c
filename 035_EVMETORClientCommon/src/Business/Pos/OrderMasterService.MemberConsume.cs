/*
 * Settles the member-related part of a POS checkout and reports whether the online save succeeded.
 * SaveMemberConsume builds one SaveMemberConsumeParameterModel from the order and checkout,
 * covering pay hangs, earned and spent points, consumption counts, paying members and dish
 * tickets. It then sends ticket-sale upsert statements through the IVipMemberCuramount service.
 * After that it submits the whole parameter model with a configurable timeout and copies the
 * returned amounts and points back onto the checkout. It relies on the partial class's
 * _memberCalcService, _serverService, _masterRepository and retPayNo, on ClientConfig.Current, and
 * on the shared ServiceProxy connection state. The ticket-sale statements are sent before, and
 * regardless of, the main consumption upload.
 */
using AutoMapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using QRCoder;
using EVMETOR.Core;
using EVMETOR.Hardware;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Vip.MemberHang;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Win;
using EVMETOR.Win.Controls;
using JalviNo.Dinner.KZClient;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.WCT3.KZClientService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderMasterService: IOrderMasterService
    {
        /// <summary>
        /// Returns true when there was nothing to upload or when the upload succeeded and the paid
        /// amounts reconcile. errMsg carries a failure text or the string handed back by the
        /// service. memberCheckout receives the submitted parameter model, or null when nothing was
        /// uploaded. The checkout is changed in place: pay hangs, ConsumeScore, ConsumeTicks,
        /// TotalPoint, detail points and paid amounts, and the member's Point and Mcount.
        /// </summary>
        public bool SaveMemberConsume(OrderMasterModel order, CheckoutMasterModel checkout, ref string errMsg, ref SaveMemberConsumeParameterModel memberCheckout)
        {
            try
            {
                // While the rollback thread flag is set, the method waits one second and checks
                // again. If the flag is still set, the member data may be changing underneath, so
                // it fails and asks the operator to swipe the card again instead of saving stale
                // balances.
                if (ClientConfig.Current.IsOpenVipChargeExceptionDataRollBack && ClientConfig.Current.IsRunVipRollBackThread)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (ClientConfig.Current.IsRunVipRollBackThread)
                    {
                        errMsg = "会员信息有变动，请重新刷卡！";
                        return false;
                    }
                }

                Logger.LogCheckout(string.Format("开始进行线上数据处理"));

                // A fresh flow number is made per call. It is attached to ConsumeMember only when
                // an upload actually happens.
                var cardFlowNo = System.Guid.NewGuid().ToString();

                // memberCheckout is reset here so callers never see an earlier call's data. It is
                // replaced at the end by the submitted model or by null.
                var memberConsumeParametes = new SaveMemberConsumeParameterModel();
                memberCheckout = new SaveMemberConsumeParameterModel();

                // Any pay hang, any detail with pay mode "88", or any VIP member on the checkout
                // sets this flag. When it stays false nothing is submitted and the method returns
                // true.
                bool uploadConsumePayment = false;

                

                // State "T" is a reverse checkout. Each detail with pay mode "01" becomes a hang
                // record that carries its own negated amount, so the charge-account entry is
                // offset rather than repeated.
                if (checkout.State == "T")
                {
                    var todayRollBackCheckouts = checkout.Details.ToList().FindAll(x => x.PayModeNo.Equals("01"));
                    if (todayRollBackCheckouts != null && todayRollBackCheckouts.Count > 0)
                    {
                        checkout.ListPayHang = new List<PayHangModel>();
                        foreach (var rollBackCheckout in todayRollBackCheckouts)
                        {
                            var payHang = new PayHangModel
                            {
                                Hangno = rollBackCheckout.MemberNo,
                                Cardno = rollBackCheckout.Cardno,
                                Branchno = ClientConfig.Current.OwnerBranch.ChBranchno,
                                Paymodeno = rollBackCheckout.PayModeNo,
                                Payflag = "N",
                                Pay = rollBackCheckout.RealAmount,
                                OperID = Singleton<OperatorModel>.Instance.VchOperID,
                                Operdate = DateTime.Now,
                                Memo = "挂帐会员反结账",
                                Amount = -rollBackCheckout.RealAmount,
                                No = rollBackCheckout.TicketNo
                            };
                            checkout.ListPayHang.Add(payHang);
                        }
                    }
                    // The previous pay number is needed later in the reverse path, to look up how
                    // many points the original sale earned.
                    memberConsumeParametes.OldPayNo = retPayNo;
                }

                // Every pay hang, including the reverse ones built above, is stamped with the
                // current pay number before it is queued for upload.
                if (checkout.ListPayHang != null && checkout.ListPayHang.Count > 0)
                {
                    checkout.ListPayHang.ForEach(x =>
                    {
                        x.Payno = checkout.Payno;
                        memberConsumeParametes.PayHangs.Add(x);
                    });
                    uploadConsumePayment = true;
                }
                if (checkout.Details.Any(x => x.PayModeNo == "88"))
                {
                    uploadConsumePayment = true;
                }
                memberConsumeParametes.PayNo = checkout.Payno;
                memberConsumeParametes.BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno;
                memberConsumeParametes.OperId = checkout.OperID;
                memberConsumeParametes.Checkout = checkout;
                memberConsumeParametes.SaleType = checkout.State;//交易类型是否反结账
                memberConsumeParametes.Tables = order.Tables;
                // These accumulators stay zero when there is no VIP member, so TotalPoint becomes
                // 0 for a non-reverse checkout without a member.
                decimal consumeScore = default(decimal);
                decimal consumeTicks = default(decimal);
                decimal decPoint = default(decimal);
                decimal decCount = default(decimal);
                //付款
                decimal decAmount = default(decimal);




                if (checkout.VipMember != null)
                {
                    Logger.LogCheckout(string.Format("存在会员信息：{0}", checkout.VipMember.Memberno));

                    var vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);

                    var member = checkout.VipMember;
                    IList<VipMemberCalcModel> memberCalcs = _memberCalcService.GetAllMemberCalc("");
                    Logger.LogCheckout(string.Format("查询会员积分规则信息完成"));

                    // The connection is tested only after the calc rules were queried. On failure
                    // a reconnect is started and the checkout is aborted rather than saved with
                    // partial member data.
                    if (!ServiceProxy.IsConnected)
                    {
                        Logger.LogCheckout(string.Format("服务未连上，本次计算终止"));
                        ServiceProxy.Connect();
                        return false;
                    }

                    #region 活动计算积分

                    VipMemberCalcModel _calc = null;

                    // A plus-member rule takes precedence over the rule for the member's type. It
                    // is flagged and given the member's PMID so that CalcuateMemberPoint can tell
                    // it apart.
                    var _pCalc = _memberCalcService.GetPlusMemberCalc(member.PMID, member.Memberno);

                    if (memberCalcs == null && _pCalc == null)
                    {
                        consumeScore = 0;
                        Logger.LogCheckout(string.Format("未查询到积分规则，本次积分为0"));
                    }
                    else
                    {
                        if (_pCalc != null)
                        {
                            _calc = _pCalc;
                            _calc.isPlusProject = true;
                            _calc.PMID = member.PMID;
                        }
                        else
                        {
                            // SingleOrDefault throws if two rules share the trimmed type number,
                            // which ends in the outer catch returning false. No match leaves _calc
                            // null. _calc is also null when neither rule source returned anything,
                            // and it is passed on as null to CountConsumeTicks.
                            _calc = memberCalcs.Where(c => c.Typeno.Trim().Equals(member.MType.Typeno.Trim())).SingleOrDefault();
                        }


                        consumeScore = CalcuateMemberPoint(order, checkout, _calc);
                        Logger.LogCheckout(string.Format("计算本次消费积分:{0}", consumeScore));
                    }
                    #endregion

                    #region 计算本次消费的累计次数
                    //笔数 换菜
                    if (checkout.State == "T")
                    {
                        // For a reverse checkout the points earned by the original pay number must
                        // still be present to be taken back. Example: current point 30 and
                        // original earned 50 gives -20, so the reversal is refused. If the
                        // member's current point is null, the difference is null and the check
                        // does not fail.
                        var tempScore = _memberCalcService.Getpoint(memberConsumeParametes.BranchNo, checkout.VipMember.Memberno, memberConsumeParametes.OldPayNo);
                        var temp = checkout.VipMember.MCurAmount.Point - Convert.ToInt32(tempScore);
                        if (temp < 0)
                        {
                            errMsg = "当前操作不够积分返还，可能之前用积分做了其他操作！";
                            return false;
                        }
                        // In the reverse path counts are rebuilt from the dishes: flag "Y" adds
                        // NumMcount and flag "C" subtracts it. Example: a "Y" dish with 2 and a
                        // "C" dish with 1 gives 1.
                        order.Tables.ToList().ForEach(r => r.OrderDishes.ToList().FindAll(x => x.ChMcountflag == "Y").ForEach(d =>
                        {
                            consumeTicks = consumeTicks + d.NumMcount.TryDec();
                        }));
                        order.Tables.ToList().ForEach(r => r.OrderDishes.ToList().FindAll(x => x.ChMcountflag == "C").ForEach(d =>
                        {
                            consumeTicks = consumeTicks + -d.NumMcount.TryDec();
                        }));
                    }
                    else
                    {
                        consumeTicks = CountConsumeTicks(order, _calc, member);
                        Logger.LogCheckout(string.Format("计算本次消费累计次数：{0} ", consumeTicks));
                    }
                    #endregion

                    #region 18.07.25 使用省钱卡 电子券 优惠券
                    decimal DmonCardAmt = 0;
                    // Every detail with a ticket number is collected, whatever its pay mode, and
                    // duplicates are kept. Only tickets that also match a "WW" detail with a
                    // positive amount produce a sale record later.
                    List<string> usedTickets = new List<string>();
                    foreach (CheckoutDetailModel detail in checkout.Details)
                    {
                        if ("02".Equals(detail.PayModeNo))
                        {
                            decimal moneyCardAmt = detail.RealAmount;
                            DmonCardAmt += moneyCardAmt;
                        }
                        if (!string.IsNullOrEmpty(detail.TicketNo))
                        {
                            usedTickets.Add(detail.TicketNo);
                        }
                    }
                    #endregion

                    #region 做法换菜
                    // Points spent on point dishes are summed into decPoint, and the dishes
                    // themselves are queued for upload.
                    if (checkout.ListPointDish != null && checkout.ListPointDish.Count > 0)
                    {
                        checkout.ListPointDish.ForEach(x =>
                        {
                            memberConsumeParametes.PointDishs.Add(x);
                            decPoint = decPoint + x.TotalPoint;
                        });
                        Logger.LogCheckout(string.Format("存在积分换菜，此时累计使用积分：{0} ", decPoint));
                    }
                    // This is a deferred query, evaluated again by Count, ToList and Contains
                    // below. It selects details of the checkout's own member whose memo holds the
                    // point-payment marker.
                    var detailPointNo = checkout.Details.Where(x => !string.IsNullOrEmpty(x.Memo) && x.Memo.Contains("积分付款") && x.MemberNo == checkout.MemberNo);
                    if (detailPointNo != null && detailPointNo.Count() > 0)
                    {
                        detailPointNo.ToList().ForEach(x =>
                        {   
                            if(x.StatusModel != null)
                            {
                                decPoint += x.StatusModel.Point;
                            }
                            else
                            {
                                // Without a status model, the spent points are parsed from the
                                // memo text after removing the prefix. Example: a memo of
                                // "积分付款:120" adds 120.
                                decPoint += x.Memo.Replace("积分付款:", "").TryDec().TryDec();
                            }
                            
                        });
                        Logger.LogCheckout(string.Format("存在积分付款，此时累计使用积分：{0} ", decPoint));
                    }
                        #endregion

                        #region 如果消费积分大于上限 按上限计算
                        bool maxpoint = false;
                    decimal maxvalue = 0;
                    var vip_is_maxpoint = _serverService.GetSingleVipServerParameter("vip_is_max_point");
                    var vip_maxpoint = _serverService.GetSingleVipServerParameter("vip_max_point");
                    if (vip_is_maxpoint != null)
                    {
                        // The cap applies only when the server parameter is exactly "1" after
                        // trimming and the parsed limit is positive.
                        maxpoint = vip_is_maxpoint.VchValue.Trim().Equals("1");
                    }
                    if (vip_maxpoint != null)
                    {
                        maxvalue = vip_maxpoint.VchValue.Trim().TryDec();
                    }
                    decimal scoreOnline = 0;
                    // Only the first detail that has a status model adds to scoreOnline, and
                    // decPoint is then added on top. A status-model point payment already counted
                    // in decPoint above is not added again.
                    var aa = checkout.Details.ToList().Find(x => x.StatusModel != null);
                    if (aa != null && !detailPointNo.Contains(aa))
                    {
                        scoreOnline += aa.StatusModel.Point;
                    }
                    scoreOnline += decPoint;

                    if (consumeScore > 0)
                    {
                        if (maxpoint && maxvalue > 0)
                        {
                            // Points already spent in this checkout are subtracted before
                            // comparing with the cap. Example: cap 1000, balance 900, earned 300,
                            // spent 0 gives 1200 > 1000, so earned becomes 100. With 50 spent it
                            // is 1150 > 1000, so earned becomes 1000 - 900 + 50 = 150. Negative
                            // results are clamped to 0.
                            if (consumeScore + member.Point - scoreOnline > maxvalue)
                            {
                                decimal maxvalue1 = (maxvalue - member.Point) > 0 ? (maxvalue - member.Point) : 0;
                                string strMsg = @"会员积分上限[{3}]
剩余积分[{0}]
本次积分[{1}]
由于：剩余积分+本次积分>积分上限[{3}]
故：调整本次积分为[{2}]
注意：客户积分已经封顶请及时兑换！";
                                string errMsg1 = string.Format(strMsg, member.Point.ToString("0.00"), consumeScore.ToString("0.00"), (maxvalue1).ToString("0.00"), maxvalue.ToString("0.00"));
                                if (scoreOnline > 0)
                                {
                                    maxvalue1 = (maxvalue - member.Point + scoreOnline) > 0 ? (maxvalue - member.Point + scoreOnline) : 0;
                                    string strMsg1 = @"会员积分上限[{3}]
剩余积分[{0}]
本次积分[{1}]
消费积分[{4}]
由于：剩余积分+本次积分-消费积分>积分上限[{3}]
故：调整本次积分为:[{2}]
注意：客户积分已经封顶请及时兑换！";
                                    errMsg1 = string.Format(strMsg1, member.Point.ToString("0.00"), consumeScore.ToString("0.00"), (maxvalue1).ToString("0.00"), maxvalue.ToString("0.00"), scoreOnline.ToString("0.00"));
                                }
                                // The operator is shown the adjustment through MsgBox.Information
                                // before the reduced score is used.
                                EVMETOR.Win.MsgBox.Information(errMsg1, "");
                                consumeScore = maxvalue1;
                                Logger.LogCheckout(string.Format("消费积分达到上限上限：{0} ", errMsg1));
                            }
                        }
                    }
                    #endregion
                    #region 根据优惠条件计算积分
                    // ConsumeTicks on the checkout keeps the value before count-dish deductions.
                    // Only the parameter model's Count is reduced further below.
                    checkout.ConsumeScore = consumeScore;
                    //计算累计次数
                    checkout.ConsumeTicks = consumeTicks;

                    #endregion

                    memberConsumeParametes.ConsumeMember = member;
                    memberConsumeParametes.Count = consumeTicks;
                    memberConsumeParametes.Score = consumeScore;
                    memberConsumeParametes.FlowAmt = checkout.Cost;
                    memberConsumeParametes.UsedTickets = usedTickets;
                    #region 添加更新条件参数
                    Logger.LogCheckout(string.Format("开始生成线上结账数据信息 "));

                    

                    // The paying member is the checkout's own member when the numbers match;
                    // otherwise it is fetched by GetMultMember. The return statements only leave
                    // this lambda, so a detail whose member can't be loaded is skipped. It then
                    // adds nothing to PayCards or decAmount, which the reconciliation further down
                    // turns into a failed result.
                    checkout.Details
                        .Where(d => d.PayModeNo.Equals("02")).ToList()
                        .ForEach(d =>
                        {
                            VipMemberModel payMember = null;
                            if (checkout.VipMember.Memberno == d.MemberNo)
                            {
                                payMember = checkout.VipMember;
                            }
                            else
                            {
                                var checkoutPayMembers = vipMemberService.GetMultMember(d.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true);
                                if (!ServiceProxy.IsConnected)
                                {
                                    return;
                                }
                                if (checkoutPayMembers == null || checkoutPayMembers.Count == 0)
                                {
                                    return;
                                }
                                payMember = checkoutPayMembers.FirstOrDefault(p => p.Memberno.Equals(d.MemberNo));
                            }
                            if (payMember != null)
                            {
                                payMember.Computer = ClientConfig.Current.PosNo;
                                //上传主副卡当前积分和本金额剩余
                                d.CardPoint = payMember.MCurAmount == null || payMember.MCurAmount.Point == null ? 0 : payMember.MCurAmount.Point.Value;
                                d.CardRemain = payMember.Num_Amount;
                                // Each pay detail records the same earned score together with the
                                // card's current point and remaining amount at the time of
                                // payment.
                                d.Point = consumeScore;
                                memberConsumeParametes.PayCards.Add(new MemberPayModel
                                {
                                    PayMember = payMember,
                                    PayAmount = d.RealAmount,
                                    Memo = d.Memo,
                                    StatusModel = d.StatusModel
                                });
                                decAmount = decAmount + d.RealAmount;

                                if (d.StatusModel != null)
                                {
                                    // A status model attached to a pay detail is tied to the
                                    // detail's pay number so that the server can link it.
                                    d.StatusModel.Payno = d.Payno;
                                }
                            }
                        });
                    #endregion


                    Logger.LogCheckout(string.Format("生成线上结账数据信息完成"));

                    //若当时连接则会员相关内容及时处理
                    if (!ServiceProxy.IsConnected)
                    {
                        Logger.LogCheckout(string.Format("服务未连上，本次计算终止"));
                        ServiceProxy.Connect();
                        return false;
                    }
                    if (checkout.ListCountDish != null && checkout.ListCountDish.Count > 0)
                    {
                        checkout.ListCountDish.ForEach(x =>
                        {
                            decCount = decCount + x.TotalAmount;
                            memberConsumeParametes.CountDishs.Add(x);
                        });
                        // Count dishes reduce the uploaded count by their total. Example: 5
                        // counted ticks and count dishes totalling 2 upload 3.
                        memberConsumeParametes.Count = memberConsumeParametes.Count - decCount;
                        Logger.LogCheckout(string.Format("存在数量换菜，累计消费次数更新：{0}", memberConsumeParametes.Count));
                    }

                    uploadConsumePayment = true;
                }
                if (!checkout.State.Equals("T"))
                {
                    // TotalPoint is the net change, earned minus spent. Example: 100 earned and 30
                    // spent gives 70. Reverse checkouts leave TotalPoint as it was.
                    checkout.TotalPoint = consumeScore - decPoint;
                }
                #region 菜品券
                List<VipDishTicketModel> listdt = new List<VipDishTicketModel>();
                foreach (OrderTableModel table in order.Tables)
                {
                    foreach (OrderDishModel orderDish in table.OrderDishes)
                    {
                        if (orderDish.VipDishTicket != null)
                        {
                            #region update intflowID
                            // The parameter type follows the local database engine, Npgsql for
                            // PostgreSQL or SQLite. The UUID is bound as a Guid.
                            List<DbParameter> dbUodParms = new List<DbParameter>();
                            if (!ClientConfig.Current.IsSqlite)
                            {
                                dbUodParms.Add(new NpgsqlParameter("@UUID", orderDish.UUID) { Size = 32, DbType = DbType.Guid });
                            }
                            else
                            {
                                dbUodParms.Add(new SQLiteParameter("@UUID", orderDish.UUID) { Size = 32, DbType = DbType.Guid });
                            }
                            // The local order-dish row supplies the flow id and dish id that the
                            // ticket-sale record needs. If no row matches, the ticket is still
                            // queued without those ids.
                            OrderDish od = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>
                                ("select * from selrofen_u_orderdish where UUID = @UUID", CommandType.Text, dbUodParms.ToArray()).SingleOrDefault();
                            if (od != null)
                            {
                                orderDish.VipDishTicket.FlowId = od.IntFlowID;
                                orderDish.VipDishTicket.DishIntId = od.IntId;
                            }
                            #endregion
                            listdt.Add(orderDish.VipDishTicket);
                        }
                    }
                }
                if (listdt != null && listdt.Count > 0)
                {
                    memberConsumeParametes.ListDishTicket = listdt;
                }
                #endregion
                Logger.LogCheckout(string.Format("菜品券处理"));

                //把电子券 省钱卡 优惠卷 使用情况处理
                try
                {
                    // Ticket-sale recording has its own try. A failure is only logged, and the
                    // checkout continues to the main upload.
                    var vipMemberConsumeService = ServiceProxy.Create<IVipMemberCuramount>(ClientConfig.Current.ServerAddress);
                    Dictionary<string, DbParameter[]> ticketSaleList = new Dictionary<string, DbParameter[]>();
                    string hqUploadFlag = "Y";
                    if (checkout.State.Equals("T"))
                    {
                        // This flag only reaches the update branch of the statements below. The
                        // insert branches always write 'Y' for vch_state.
                        hqUploadFlag = "N";
                    }
                    if (memberConsumeParametes.UsedTickets != null)
                    {
                        if (memberConsumeParametes.UsedTickets.Count > 0)
                        {
                            foreach (string item in memberConsumeParametes.UsedTickets)
                            {
                                decimal BuyPrice = 0;
                                BuyPrice = 0;
                                decimal TicketAmt = 0;
                                TicketAmt = 0;
                                // A ticket's buy price and face amount come from the "WW" detail
                                // carrying the same ticket number. Without such a detail, the
                                // amount stays 0 and no statement is produced.
                                var details = checkout.Details.FirstOrDefault(o => o.PayModeNo == "WW" && o.TicketNo == item);
                                if (details != null)
                                {
                                    BuyPrice = details.Payamount;
                                    TicketAmt = Convert.ToDecimal(details.BusAmt);
                                }
                                if (TicketAmt > 0)
                                {
                                    // The statement is T-SQL (IF EXISTS, GETDATE). It upserts one
                                    // row keyed by branch, member and voucher number, with upload
                                    // flag 'Y' and type '1'. String values go through
                                    // EscapeSqlText, and the numeric values are formatted
                                    // directly.
                                    string sql = string.Format(@"if exists(select 1 from cyhq_u_ticket_sale_list where ch_branchno = '{0}' and vch_memberno = '{1}' and voucherno = '{2}')

                                                                 begin
                                                                 
                                                                     update cyhq_u_ticket_sale_list set ch_upflag = 'Y', ch_payno = '{4}', ch_billno = '{3}', dt_operdate = GETDATE(),vch_state='{9}'  where ch_branchno = '{0}' and vch_memberno = '{1}' and voucherno = '{2}'
                                                                 
                                                                 end
		                                                         else
                                                                 
                                                                 begin
                                                                 
                                                                     insert into cyhq_u_ticket_sale_list(ch_branchno, ch_billno, ch_payno, vch_memberno, vch_member, vch_tel, int_flowid_order,
                                                                                 vch_type, voucherno, ch_upflag, num_buyprice, num_ticketamt, dt_operdate, hq_flag,vch_state)
                                                                                 values('{0}', '{3}', '{4}', '{1}', '{5}', '{6}', 0,'1', '{2}', 'Y',{7},{8},GETDATE(),'Y','Y')
		                                                         END ",
                                    EscapeSqlText(ClientConfig.Current.BranchNo),
                                    EscapeSqlText(memberConsumeParametes.ConsumeMember.Memberno),
                                    EscapeSqlText(item),
                                    EscapeSqlText(checkout.Billno),
                                    EscapeSqlText(checkout.Payno),
                                    EscapeSqlText(memberConsumeParametes.ConsumeMember.Member),
                                    EscapeSqlText(string.IsNullOrEmpty(memberConsumeParametes.ConsumeMember.Tel) ? memberConsumeParametes.ConsumeMember.Handtel : memberConsumeParametes.ConsumeMember.Tel),
                                    BuyPrice,
                                    TicketAmt,
                                    hqUploadFlag);
                                    // The statement text is the dictionary key. A repeated ticket
                                    // number yields an identical key, so Add throws, the catch
                                    // below logs it, and no statements are sent.
                                    ticketSaleList.Add(sql, null);
                                }
                            }
                        }
                    }
                    if (memberConsumeParametes.ListDishTicket != null)
                    {
                        if (memberConsumeParametes.ListDishTicket.Count > 0)
                        {
                            foreach (VipDishTicketModel item in memberConsumeParametes.ListDishTicket)
                            {
                                decimal ticketbuy = 0;
                                ticketbuy = 0;
                                ticketbuy = item.NumBuyprice;
                                if (ticketbuy > 0)
                                {
                                    // Dish tickets use upload flag 'N' and type '2' and also store
                                    // the flow id and favour id. The member values are
                                    // null-guarded because dish tickets can exist on a checkout
                                    // without a member.
                                    string sql = string.Format(@"IF EXISTS (SELECT 1 from cyhq_u_ticket_sale_list where ch_branchno = '{0}' and vch_memberno = '{1}' and voucherno = '{2}')
                                                                 BEGIN
                                                                    update cyhq_u_ticket_sale_list set ch_upflag = 'N',ch_payno = '{4}',ch_billno = '{3}',dt_operdate = getdate(),vch_state='{11}'  WHERE ch_branchno = '{0}' and vch_memberno = '{1}' and voucherno = '{2}'
                                                                 END
                                                                 ELSE
                                                                 BEGIN
                                                                   	insert into cyhq_u_ticket_sale_list(ch_branchno,ch_billno,ch_payno,vch_memberno,vch_member,vch_tel,int_flowid_order,
                                                                 			vch_type,voucherno,ch_upflag,num_buyprice,num_ticketamt,dt_operdate,int_id_fav,hq_flag,vch_state)
                                                                 	       VALUES('{0}','{3}','{4}','{1}','{5}','{6}','{7}',
                                                                 		  '2','{2}','N',{8},{9},GETDATE(),'{10}','Y','Y')
                                                                 end",
                                    EscapeSqlText(ClientConfig.Current.BranchNo),
                                    EscapeSqlText(memberConsumeParametes.ConsumeMember == null ? null : memberConsumeParametes.ConsumeMember.Memberno),
                                    EscapeSqlText(item.DishfavNo),
                                    EscapeSqlText(checkout.Billno),
                                    EscapeSqlText(checkout.Payno),
                                    EscapeSqlText(memberConsumeParametes.ConsumeMember == null ? null : memberConsumeParametes.ConsumeMember.Member),
                                    EscapeSqlText(memberConsumeParametes.ConsumeMember == null ? null : (string.IsNullOrEmpty(memberConsumeParametes.ConsumeMember.Tel) ? memberConsumeParametes.ConsumeMember.Handtel : memberConsumeParametes.ConsumeMember.Tel)),
                                    item.DishIntId,
                                    ticketbuy,
                                    item.Amount,
                                    item.int_id,
                                    hqUploadFlag);
                                    ticketSaleList.Add(sql, null);
                                }
                            }
                        }
                    }
                    if (ticketSaleList.Count > 0)
                    {
                        // All collected statements are sent in one call.
                        vipMemberConsumeService.SaveMemberTicketSale(ticketSaleList);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, true);
                }

                if (uploadConsumePayment)
                {
                    decimal needPayMoney;
                    bool vipConsumeSaveSuccessed = false;

                    if (memberConsumeParametes.ConsumeMember != null)
                    {
                        memberConsumeParametes.ConsumeMember.FlowNo_UUID = cardFlowNo;
                    }
                    string outOfTimeMsg = "会员数据处理超时";
                    bool result;
                    try
                    {
                        var vipMemberConsumeService = ServiceProxy.Create<IVipMemberCuramount>(ClientConfig.Current.ServerAddress);
                        //会员数据超时改为可设置兼容老版本
                        if (!(checkout.CheckoutTime > 0))
                        {
                            // A non-positive checkout timeout falls back to 15 seconds. Example:
                            // 15 becomes 15000 ms for the wait below.
                            checkout.CheckoutTime = 15;
                        }
                        var saveCheckoutTimeout = checkout.CheckoutTime * 1000;
                        Logger.LogCheckout(string.Format("[vip]开始进行线上数据，超时时间设置：{0}", saveCheckoutTimeout));
                        // Wait returns after the timeout even if the call is still running, and
                        // its return value is ignored. On timeout the success flag is still false,
                        // and the background task may keep running and change the captured locals
                        // later. The ref argument lets the service hand back the parameter object
                        // that the later steps read.
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                string ip = "";
                                Logger.LogCheckout(string.Format("[vip]开始进行线上数据提交"));
                                vipConsumeSaveSuccessed = vipMemberConsumeService.SaveMemberConsume(ref memberConsumeParametes, ref ip);
                                // The string returned by the service replaces the timeout text, so
                                // errMsg carries it on success as well. The timeout text remains
                                // only if the call did not return in time.
                                outOfTimeMsg = ip;
                                Logger.LogCheckout(string.Format("[vip]线上数据处理完成，返回结果：{0} {1}", vipConsumeSaveSuccessed, ip));
                            }
                            catch (Exception errr)
                            {
                                Logger.LogCheckout(string.Format("[VIP--vipMemberConsumeService.SaveMemberConsume]线上数据处理过程中发生异常。异常信息：{0}！", errr));
                                vipConsumeSaveSuccessed = false;
                            }
                        }).Wait(saveCheckoutTimeout);

                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, true);
                        outOfTimeMsg = ex.Message;
                    }
                    result = vipConsumeSaveSuccessed;
                    errMsg = outOfTimeMsg;
                    needPayMoney = 0;

                    #region 判断支付的金额 是否等于会员付款

                    checkout.Details
                        .Where(d => d.PayModeNo.Equals("02")).ToList()
                        .ForEach(d =>
                        {
                            needPayMoney = needPayMoney + d.RealAmount;
                        });
                    // The sum of "02" details is compared with what was actually attached to pay
                    // cards. Example: details of 50 and 30 where the second member could not be
                    // loaded give 80 against 50, so the result fails even if the server succeeded.
                    if (needPayMoney != decAmount)
                    {
                        result = false;
                    }
                    #endregion

                    try
                    {
                        // The business log entry is written for both outcomes. Errors here only go
                        // to the info log and do not change the result.
                        if (memberConsumeParametes.ConsumeMember != null)
                        {
                            if (result)
                            {
                                string memo = "会员：" + memberConsumeParametes.ConsumeMember.Memberno + "结算成功，会员卡付款：" +
                                              decAmount + "，消费积分：" + memberConsumeParametes.Score + ",次数：" + memberConsumeParametes.Count
                                              + ",积分换菜个数：" + memberConsumeParametes.PointDishs.Count;
                                CommonService.SaveSystemLog("前台营业日志", "埋单", memo, "消费单", checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
                                Logger.LogCheckout(string.Format(memo));
                            }
                            else
                            {
                                string memo = "会员：" + memberConsumeParametes.ConsumeMember.Memberno + "结算失败：" + errMsg;
                                CommonService.SaveSystemLog("前台营业日志", "埋单", memo, "消费单", checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
                                Logger.LogCheckout(string.Format(memo));
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.Info("保存会员结账信息错误： " + ex.Message);
                    }

                    try
                    {
                        #region 更新明细内会员卡的实际付款金额信息
                        Logger.LogCheckout(string.Format("更新结账明细的会员实际付款金额记录"));
                        // Pay cards already matched are remembered so that the server's real paid
                        // amounts are spread over the details one-to-one.
                        var usedPayCards = new List<MemberPayModel>();
                        foreach (CheckoutDetailModel detail in checkout.Details)
                        {
                            if (detail.PayModeNo.Equals("02") && !string.IsNullOrEmpty(detail.Cardno))
                            {
                                // Cardno is matched against the member number of each pay card.
                                // A card used by several details is matched to its pay cards in
                                // order, each pay card only once.
                                var PayCard = memberConsumeParametes.PayCards
                                    .Where(x => x.PayMember != null && detail.Cardno.Equals(x.PayMember.Memberno) && !usedPayCards.Contains(x))
                                    .FirstOrDefault();
                                if (PayCard != null)
                                {
                                    usedPayCards.Add(PayCard);
                                    detail.PayRealAmount = PayCard.PayRealyAmt;
                                }
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        Logger.Info("结算明细赋值错误： " + ex.Message);
                    }

                    Logger.LogCheckout(string.Format("刷新会员资料数据"));
                    // The balances are refreshed only on success, from the Checkout object inside
                    // whatever parameter model the service call left behind.
                    if (result && checkout.VipMember != null)
                    {
                        checkout.VipMember.Point = memberConsumeParametes.Checkout.VipMember.Point;
                        checkout.VipMember.Mcount = memberConsumeParametes.Checkout.VipMember.Mcount;
                    }
                    // The parameter model is handed out even on failure, so callers can inspect
                    // what was sent.
                    memberCheckout = memberConsumeParametes;
                    return result;
                }
                else
                {
                    memberCheckout = null;
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Single quotes are doubled so a value stays inside its quoted SQL literal. Example: a'b
        /// becomes a''b. Null stays null, which string.Format renders as an empty literal.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
