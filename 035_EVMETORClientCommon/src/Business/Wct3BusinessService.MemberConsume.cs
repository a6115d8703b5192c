/*
 * Settles a checkout against a member card and keeps WCT push records in a local PostgreSQL
 * database. SaveMemberConsume works out points and uses, collects card payment lines (PayModeNo
 * "02") and dish vouchers into one parameter model, uploads voucher sale rows as SQL text, then
 * has the member service charge the card and copies the returned balances onto the checkout. The
 * push methods share wct_pushorder: ExsitWCTPush claims a key and type with an empty result,
 * SaveWCTPush stores the real result, DeleteWCTPush reads and removes it. ExsitWCTOrderConfirmPush
 * uses its own table to turn away repeated confirmations.
 */
using Npgsql;
using NpgsqlTypes;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.PGSQLServer;
using EVMETOR.Win;
using EVMETOR.Win.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.Client.Common.Business
{
    public partial class Wct3BusinessService
    {
        /// <summary>
        /// WCT3支付会员卡
        /// </summary>
        public static bool SaveMemberConsume(OrderMasterModel order, CheckoutMasterModel checkout, ref string errMsg)
        {
            // consumeTicks and consumeScore stay 0 when the checkout has no member; decAmount adds
            // up the card payment amounts and feeds only the success log.
            decimal consumeTicks, consumeScore, decAmount;
            var memberConsumeService = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);
            var memberConsumeParametes = new SaveMemberConsumeParameterModel();
            // Set only at the end of the member branch; it decides whether the card charge is
            // sent, so a checkout without a member always ends with false.
            bool coverFlag = false;

            // These fields are filled on every call, but they reach the server charge only when
            // coverFlag is set.
            memberConsumeParametes.PayNo = checkout.Payno;
            memberConsumeParametes.BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno;
            memberConsumeParametes.OperId = checkout.OperID;
            memberConsumeParametes.Checkout = checkout;
            memberConsumeParametes.SaleType = checkout.State;

            consumeScore = 0;
            consumeTicks = 0;
            decAmount = 0;

            //会员卡支付
            if (checkout.VipMember != null)
            {

                //计算会员积分               
                var memberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                var member = checkout.VipMember;

                var svr = new EVMETOR.Client.Common.Business.Pos.OrderMasterService();

                // The connection state is checked after this call: if the proxy reports it is not
                // connected, a reconnect is started and false is returned with errMsg unchanged,
                // before anything has been charged.
                var memberCalcs = memberConsumeService.GetAllMemberCalc("");
                if (!ServiceProxy.IsConnected)
                {
                    ServiceProxy.Connect();
                    return false;
                }
                // Stays null when no rules come back, and CountConsumeTicks then receives null.
                VipMemberCalcModel memberCalcModel = null;

                if (memberCalcs == null)
                {
                    consumeScore = 0;
                }
                else
                {
                    // Matches the member's type number with spaces trimmed on both sides;
                    // SingleOrDefault gives null when no rule matches and throws if two rules
                    // share a type number.
                    memberCalcModel = memberCalcs.Where(c => c.Typeno.Trim().Equals(member.MType.Typeno.Trim())).SingleOrDefault();
                    consumeScore = svr.CalcuateMemberPoint(order, checkout, memberCalcModel);

                }




                //计算会员使用次数
                if (checkout.State == "T")
                {
                    // For sale type "T" the count comes from the first table only: each dish
                    // flagged "Y" adds its NumMcount and each flagged "C" subtracts it. Example:
                    // "Y" dishes of 1 and 2 and a "C" dish of 1 give 1 + 2 - 1 = 2 uses.
                    order.Tables[0].OrderDishes.ToList().FindAll(x => x.ChMcountflag == "Y").ForEach(d =>
                    {
                        consumeTicks = consumeTicks + d.NumMcount.TryDec();
                    });


                    order.Tables[0].OrderDishes.ToList().FindAll(x => x.ChMcountflag == "C").ForEach(d =>
                    { consumeTicks = consumeTicks - d.NumMcount.TryDec(); });
                }
                else
                {
                    // Other sale types let OrderMasterService derive the count from the order, the
                    // matched rule and the member.
                    consumeTicks = svr.CountConsumeTicks(order, memberCalcModel, member);
                }


                #region 计算会员还款金额
                decimal payRepayAmt = checkout.Details.Where(d => d.PayModeNo.Equals("02")).Sum(d => d.RealAmount);

                #endregion

                #region 在线充值还款，支持卡号
                // Takes the ticket number of every payment line that has one; these drive the
                // voucher sale upload further down.
                var inputCardLists = checkout.Details.Where(d => !string.IsNullOrEmpty(d.TicketNo)).Select(d => d.TicketNo).ToList();


                #endregion

                // Written onto the checkout before the charge, so callers see these figures even
                // when the charge later fails.
                checkout.ConsumeScore = consumeScore;
                checkout.ConsumeTicks = consumeTicks;


                //保存会员消费
                memberConsumeParametes.ConsumeMember = member;
                memberConsumeParametes.Count = consumeTicks;
                memberConsumeParametes.Score = consumeScore;
                memberConsumeParametes.FlowAmt = checkout.Cost;
                memberConsumeParametes.UsedTickets = inputCardLists;
                memberConsumeParametes.PayNo = checkout.Payno;
                // The later assignment wins, so the flow amount sent is the cost of the first
                // table rather than checkout.Cost.
                memberConsumeParametes.FlowAmt = order.Tables[0].Cost;

                //保存会员卡支付金额
                if (!ServiceProxy.IsConnected)
                {
                    // A second connection check just before the card lines are built; a lost
                    // connection again returns false before anything is saved.
                    ServiceProxy.Connect();
                    return false;
                }
                // Without a linked card number every card payment line is charged to the checkout
                // member.
                if (string.IsNullOrEmpty(checkout.secMemberNo))
                {
                    checkout.Details.Where(d => d.PayModeNo.Equals("02")).ToList().ForEach(d =>
                    {
                        member.Computer = ClientConfig.Current.PosNo;// 存放支付终端
                        d.CardPoint = member.MCurAmount?.Point ?? 0; // 本次积分
                        d.CardRemain = member.Num_Amount; //卡内余额
                        d.Point = consumeScore;
                        // One MemberPayModel per payment line, so a member paying on two card
                        // lines gets two entries; the amount matching after the charge relies on
                        // this.
                        memberConsumeParametes.PayCards.Add(new MemberPayModel { PayMember = member, PayAmount = d.RealAmount, Memo = d.Memo, StatusModel = d.StatusModel });
                        decAmount += d.RealAmount;

                        if (d.StatusModel != null)
                        {
                            // Copies the line's pay number into its status record so the saved
                            // status is tied to this payment.
                            d.StatusModel.Payno = d.Payno;
                        }
                    });
                }
                else
                {
                    // Loads the linked card member by secMemberNo for the own branch; only the
                    // first result is used below.
                    List<VipMemberModel> secmembers = memberService.GetMultMember(checkout.secMemberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                    // A missing linked member stops the payment with an error message before any
                    // charge.
                    if (secmembers == null || secmembers.Count <= 0)
                    {
                        errMsg = "关联卡会员不存在";
                        return false;
                    }
                    //关联卡会员需要保存储值统计表信息
                    checkout.Details.Where(d => d.PayModeNo.Equals("02")).ToList().ForEach(d =>
                    {
                        // Lines that carry a StatusModel are charged to the checkout member
                        // itself, as in the unlinked case.
                        if (d.StatusModel != null)
                        {
                            member.Computer = ClientConfig.Current.PosNo;// 存放支付终端
                            d.CardPoint = member.MCurAmount?.Point ?? 0; // 本次积分
                            d.CardRemain = member.Num_Amount; //卡内余额
                            d.Point = consumeScore;
                            memberConsumeParametes.PayCards.Add(new MemberPayModel { PayMember = member, PayAmount = d.RealAmount, Memo = d.Memo, StatusModel = d.StatusModel });
                            decAmount += d.RealAmount;
                            d.StatusModel.Payno = d.Payno;
                        }                        
                        else
                        {//结算关联卡
                            // Lines without a StatusModel are charged to the linked member, while
                            // CardPoint and CardRemain still take the checkout member's figures.
                            member.Computer = ClientConfig.Current.PosNo;// 存放支付终端
                            d.CardPoint = member.MCurAmount?.Point ?? 0; // 本次积分
                            d.CardRemain = member.Num_Amount; //卡内余额
                            d.Point = consumeScore;

                            memberConsumeParametes.PayCards.Add(new MemberPayModel { PayMember = secmembers[0], PayAmount = d.RealAmount, Memo = d.Memo, StatusModel = d.StatusModel });
                            decAmount += d.RealAmount;
                        }
                    });
                }



                //保存抵扣券
                List<VipDishTicketModel> dishFavList = new List<VipDishTicketModel>();

                // The order-level voucher, if any, is listed ahead of the vouchers found on
                // dishes.
                if (order.CurUseVipDishTicketModel != null)
                {
                    dishFavList.Add(order.CurUseVipDishTicketModel);
                }

                // Scans every table, not only the first, for dishes that used a voucher.
                foreach (var t in order.Tables)
                {
                    foreach (var x in t.OrderDishes)
                    {
                        if (x.VipDishTicket != null)
                        {
                            List<DbParameter> gDbParameter = new List<DbParameter>();
                            // The parameter type must match the local database engine chosen by
                            // configuration, SQLite or PostgreSQL.
                            if (!ClientConfig.Current.IsSqlite)
                            {
                                gDbParameter.Add(new NpgsqlParameter("@UUID", x.UUID) { Size = 32, DbType = DbType.Guid });
                            }
                            else
                            {
                                gDbParameter.Add(new System.Data.SQLite.SQLiteParameter("@UUID", x.UUID) { Size = 32, DbType = DbType.Guid });
                            }
                            // A repository on the local item data file is opened for each voucher
                            // dish.
                            var gMasterRepository = new LocalRepository<UTogo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                            // Looks up the saved dish row by UUID to take its flow id and dish id;
                            // SingleOrDefault throws if the UUID occurs more than once.
                            var dbOrderDish = gMasterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(
                            "select * from selrofen_u_orderdish where UUID = @UUID", CommandType.Text, gDbParameter.ToArray()).SingleOrDefault();

                            // When the dish is not found locally the voucher keeps its existing
                            // ids and is still listed.
                            if (dbOrderDish != null)
                            {
                                x.VipDishTicket.FlowId = dbOrderDish.IntFlowID;
                                x.VipDishTicket.DishIntId = dbOrderDish.IntId;
                            }
                            dishFavList.Add(x.VipDishTicket);
                        }
                    }
                }

                // dishFavList is never null here, so this only leaves ListDishTicket unset when no
                // vouchers were found.
                if (dishFavList != null && dishFavList.Count > 0)
                {
                    memberConsumeParametes.ListDishTicket = dishFavList;
                }

                // Reached only when no step above returned early or threw.
                coverFlag = true;
            }

            // Set on every checkout; without a member it is 0.
            checkout.TotalPoint = consumeScore;

            //针对储值券深度优化  begin

            Dictionary<string, DbParameter[]> newSqlParams = new Dictionary<string, DbParameter[]>();

            #region 上传会员电子券消费


            // Voucher sale rows are sent inside their own try block: any failure is logged and the
            // card charge below still goes ahead.
            try
            {
                var svr = ServiceProxy.Create<IVipMemberCuramount>(ClientConfig.Current.ServerAddress);
                // UsedTickets and ListDishTicket are set only in the member branch above, and the
                // statements below read ConsumeMember, which is also set only there.
                if (memberConsumeParametes.UsedTickets != null)
                {
                    if (memberConsumeParametes.UsedTickets.Count > 0)
                    {
                        foreach (var item in memberConsumeParametes.UsedTickets)
                        {
                            decimal price = 0;
                            decimal add = 0;

                            //使用的储值券数量
                            var amt = checkout.Details.Where(o => o.PayModeNo == "WW" && o.TicketNo == item).FirstOrDefault();
                            // Only a payment line with mode "WW" and this ticket number supplies
                            // the figures; with none, add stays 0 and no row is written.
                            if (amt != null)
                            {
                                price = amt.Payamount;
                                // BusAmt goes into num_buyprice and Payamount into num_ticketamt
                                // in the statement below.
                                add = Convert.ToDecimal(amt.BusAmt);


                            }

                            if (add > 0)
                            {
                                // Type '1' rows are upserted by branch, member and voucher number
                                // and marked uploaded with ch_upflag 'Y'. Text values pass through
                                // SqlText, while the two decimals are formatted straight into the
                                // SQL.
                                string mySql = string.Format(@"if exists(select 1 from cyhq_u_ticket_sale_list where ch_branchno = '{0}' and vch_memberno = '{1}' and voucherno = '{2}')

                                                                 begin
                                                                 
                                                                     update cyhq_u_ticket_sale_list set ch_upflag = 'Y', ch_payno = '{4}', ch_billno = '{3}', dt_operdate = GETDATE()
                                                                 
                                                                     where ch_branchno = '{0}' and vch_memberno = '{1}' and voucherno = '{2}'
                                                                 
                                                                 end
		                                                         else
                                                                 
                                                                 begin
                                                                 
                                                                     insert into cyhq_u_ticket_sale_list(ch_branchno, ch_billno, ch_payno, vch_memberno, vch_member, vch_tel, int_flowid_order,
                                                                                 vch_type, voucherno, ch_upflag, num_buyprice, num_ticketamt, dt_operdate, hq_flag,vch_state)
                                                                                 values('{0}', '{3}', '{4}', '{1}', '{5}', '{6}', 0,'1', '{2}', 'Y',{7},{8},GETDATE(),'Y','Y')
		                                                         END ",
                                                            SqlText(ClientConfig.Current.BranchNo),
                                                            SqlText(memberConsumeParametes.ConsumeMember.Memberno),
                                                            SqlText(item),
                                                            SqlText(checkout.Billno),
                                                            SqlText(checkout.Payno),
                                                            SqlText(memberConsumeParametes.ConsumeMember.Member),
                                                            SqlText(string.IsNullOrEmpty(memberConsumeParametes.ConsumeMember.Tel) ? memberConsumeParametes.ConsumeMember.Handtel : memberConsumeParametes.ConsumeMember.Tel),
                                                            add,
                                                            price);
                                // The SQL text itself is the dictionary key, with no parameters;
                                // two identical statements, such as one ticket number on two
                                // payment lines, make Add throw, and the catch then skips the
                                // whole upload.
                                newSqlParams.Add(mySql, null);
                            }

                        }
                    }

                }
                if (memberConsumeParametes.ListDishTicket != null)
                {
                    if (memberConsumeParametes.ListDishTicket.Count > 0)
                    {
                        foreach (var item in memberConsumeParametes.ListDishTicket)
                        {
                            // Dish vouchers are written only when their purchase price is above 0.
                            decimal price = item.NumBuyprice;

                            if (price > 0)
                            {
                                // Type '2' rows store the dish id in int_flowid_order and the
                                // voucher's int_id in int_id_fav, and use ch_upflag 'N', unlike
                                // the type '1' rows above.
                                string mySql = string.Format(@"IF EXISTS (SELECT 1 from cyhq_u_ticket_sale_list where ch_branchno = '{0}' and vch_memberno = '{1}' and voucherno = '{2}')
                                                                 BEGIN
                                                                    update cyhq_u_ticket_sale_list set ch_upflag = 'N',ch_payno = '{4}',ch_billno = '{3}',dt_operdate = getdate()
                                                                     WHERE ch_branchno = '{0}' and vch_memberno = '{1}' and voucherno = '{2}'
                                                                 END
                                                                 ELSE
                                                                 BEGIN
                                                                   	insert into cyhq_u_ticket_sale_list(ch_branchno,ch_billno,ch_payno,vch_memberno,vch_member,vch_tel,int_flowid_order,
                                                                 				vch_type,voucherno,ch_upflag,num_buyprice,num_ticketamt,dt_operdate,int_id_fav,hq_flag,vch_state)
                                                                 	       VALUES('{0}','{3}','{4}','{1}','{5}','{6}','{7}',
                                                                 		  '2','{2}','N',{8},{9},GETDATE(),'{10}','Y','Y')
                                                                 end",
                                                                 SqlText(ClientConfig.Current.BranchNo),
                                                                SqlText(memberConsumeParametes.ConsumeMember.Memberno),
                                                                SqlText(item.DishfavNo),
                                                                SqlText(checkout.Billno),
                                                                SqlText(checkout.Payno),
                                                                SqlText(memberConsumeParametes.ConsumeMember.Member),
                                                                SqlText(string.IsNullOrEmpty(memberConsumeParametes.ConsumeMember.Tel) ? memberConsumeParametes.ConsumeMember.Handtel : memberConsumeParametes.ConsumeMember.Tel),
                                                                SqlText(Convert.ToString(item.DishIntId)),
                                                                 price,
                                                                 item.Amount,
                                                                SqlText(Convert.ToString(item.int_id)));
                                newSqlParams.Add(mySql, null);
                            }
                        }

                    }

                }

                // All statements go to the server in one call, and only when at least one was
                // built.
                if (newSqlParams.Count > 0)
                {
                    svr.SaveMemberTicketSale(newSqlParams);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            #endregion

            //针对储值券深度优化 end

            #region 会员卡扣款处理
            if (coverFlag)
            {
                var svr = ServiceProxy.Create<IVipMemberCuramount>(ClientConfig.Current.ServerAddress);
                // The parameter model is passed by ref, so the server call can hand back a
                // different one; everything below reads the returned model, including PayCards and
                // Checkout.VipMember.
                bool flag = svr.SaveMemberConsume(ref memberConsumeParametes, ref errMsg);




                #region 更改POS本地会员相关数据
                try
                {
                    if (flag)
                    {
                        if (memberConsumeParametes.ConsumeMember != null)
                        {
                            // Success log with the card amount, points, uses and number of
                            // point-redeemed dishes taken from the returned model.
                            string logstr = "会员：" + memberConsumeParametes.ConsumeMember.Memberno + "结算成功，会员卡付款：" + decAmount.ToString() + "，消费积分：" + memberConsumeParametes.Score.ToString() + ",次数：" + memberConsumeParametes.Count.ToString() + ",积分换菜个数：" + memberConsumeParametes.PointDishs.Count.ToString();
                            Logger.WriteWCT3Log(logstr);
                        }

                        //结算电子券
                        if (checkout.VipMember != null && checkout.SaleTicket != null && checkout.SaleTicket.Count > 0)
                        {
                            Logger.WriteWCT3Log(string.Format("会员电子券数据处理"));
                            // Tickets sold in this checkout are saved only after a successful
                            // charge; a failed save is logged and does not change the returned
                            // result.
                            var setnoservice = ServiceProxy.Create<IMemberTicketService>(ClientConfig.Current.ServerAddress);
                            bool isSucceed = setnoservice.Save(checkout.SaleTicket, checkout.Payno, ClientConfig.Current.BranchNo, checkout.VipMember.Memberno, checkout.OperID);
                            if (!isSucceed)
                            {
                                string logstr = "会员：" + memberConsumeParametes.ConsumeMember.Memberno + "结算成功，但是电子券发放失败！";
                                Logger.WriteWCT3Log(logstr);
                            }
                        }

                    }
                    else
                    {
                        // On failure errMsg holds the message set by the server call, which is
                        // logged with the member number.
                        if (memberConsumeParametes.ConsumeMember != null)
                        {
                            string logstr = "会员：" + memberConsumeParametes.ConsumeMember.Memberno + "结算失败：" + errMsg;
                            Logger.WriteWCT3Log(logstr);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the logging or ticket saving are caught here, so they cannot
                    // change the charge result.
                    Logger.WriteWCT3Log("保存会员结账信息错误： " + ex.Message);
                }
                #endregion 保存会员结账信息

                #region 
                try
                {
                    // Each card payment line with a card number gets the amount actually taken
                    // from the matching pay entry.
                    foreach (var detail in checkout.Details)
                    {
                        if (detail.PayModeNo.Equals("02") && !string.IsNullOrEmpty(detail.Cardno))
                        {
                            var cardPays = memberConsumeParametes.PayCards.Where(x => x.PayMember != null && detail.Cardno.Equals(x.PayMember.Memberno)).ToList();
                            // Entries for the same card are matched by amount first, then by
                            // position. Example: a card paid 30 and 50 on two lines; the 50 line
                            // takes the entry with PayAmount 50, while a line of 40 would fall
                            // back to the 30 entry.
                            MemberPayModel memberPayModels = cardPays.FirstOrDefault(x => x.PayAmount == detail.RealAmount) ?? cardPays.FirstOrDefault();
                            if (memberPayModels != null)
                            {
                                detail.PayRealAmount = memberPayModels.PayRealyAmt;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteWCT3Log("结算明细赋值错误： " + ex.Message);
                }
                #endregion 

                #region 把会员卡账户额度返回给前台

                // Balances are copied field by field from the checkout the server returned, so the
                // front end shows the new points, count and amounts.
                if (flag && checkout.VipMember != null)
                {
                    checkout.VipMember.Point = memberConsumeParametes.Checkout.VipMember.Point;
                    checkout.VipMember.Mcount = memberConsumeParametes.Checkout.VipMember.Mcount;
                    checkout.VipMember.MCurAmount = memberConsumeParametes.Checkout.VipMember.MCurAmount;
                    checkout.VipMember.Num_Amount = memberConsumeParametes.Checkout.VipMember.Num_Amount;
                    checkout.VipMember.RealAmount = memberConsumeParametes.Checkout.VipMember.RealAmount;
                    checkout.VipMember.Vch_Amount = memberConsumeParametes.Checkout.VipMember.Vch_Amount;
                    checkout.VipMember.Vch_RealAmount = memberConsumeParametes.Checkout.VipMember.Vch_RealAmount;
                }
                #endregion
                // True only when the server charge succeeded.
                return flag;
            }
            else
            {
                // Without a member nothing is charged and false is returned, the same value as a
                // failure.
                return false;
            }
            #endregion
        }


        /// <summary>
        /// Doubles single quotes for the SQL literals built above, so a'b becomes a''b; null stays
        /// null, which string.Format prints as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region WCT推送通讯

        /// <summary>
        /// 存在推送
        /// </summary>
        /// <param name="key">顾客Code</param>
        /// <param name="type">顾客支付方式</param>
        /// <param name="msg">顾客支付结果</param>
        public static bool ExsitWCTPush(string key, string type, ref string msg)
        {
            // Each call opens its own helper and transaction on the configured PostgreSQL
            // connection.
            using (var help = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                msg = string.Empty;
                try
                {
                    help.BeginTransaction();

                    // A row for this key and type means the push was already claimed; its stored
                    // result goes into msg and true is returned.
                    var result = help.Query<WCTPushModel>("select * from wct_pushorder where key = @0 and type = @1", key, type);
                    WCTPushModel wctPush = result.FirstOrDefault();
                    if (wctPush != null)
                    {
                        msg = wctPush.result;
                        help.CompleteTransaction();
                        return true;
                    }

                    // The first call inserts a placeholder with an empty result and returns false,
                    // so the next call with the same key and type returns true, with msg empty
                    // until SaveWCTPush stores a result.
                    help.Execute("insert  into wct_pushorder(key,type,result) values(@0,@1,@2)",
                        key, type, "");

                    help.CompleteTransaction();
                }
                catch
                {
                    // On any error the transaction is rolled back and false is returned, which
                    // reads the same as a new key.
                    help.AbortTransaction();
                    return false;
                }
            }

            return false;
        }


        /// <summary>
        /// WCT 订单确认请求去重检查
        /// </summary>
        public static bool ExsitWCTOrderConfirmPush(string billno, string tableno, string uid)
        {
            // True means the confirmation is new and has been recorded; false means the same bill,
            // table and uid was seen before.
            bool result = true;
            using (var help = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    help.BeginTransaction();
                    // Null arguments are searched as empty strings.
                    object count = help.ExecuteQueryAsSingle(
                     "select count(1) from wct_push_confirm_order where ch_billno = @billno and ch_tableno = @tableno and uid = @uid",
                     CommandType.Text,
                     new DbParameter[]
                     {
                         new NpgsqlParameter("@billno", billno ?? string.Empty),
                         new NpgsqlParameter("@tableno", tableno ?? string.Empty),
                         new NpgsqlParameter("@uid", uid ?? string.Empty)
                     });
                    if (Convert.ToInt32(count.ToString()) > 0)
                    {
                        result = false;
                    }
                    else
                    {
                        // The timestamp is local time formatted into the SQL text; the three keys
                        // are passed as parameters.
                        help.Execute(string.Format("insert  into wct_push_confirm_order(ch_billno,ch_tableno,uid,dt_operdate) values(@0,@1,@2,'{0}')",
                       DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), billno, tableno, uid);
                    }
                    help.CompleteTransaction();
                }
                catch
                {
                    // A failure only rolls back; result keeps its value, so a failed check before
                    // any duplicate is found still reports the request as new.
                    help.AbortTransaction();

                }
            }

            return result;
        }



        /// <summary>
        /// 删除推送
        /// </summary>
        /// <param name="key">顾客Code</param>
        /// <param name="type">顾客支付方式</param>
        /// <param name="msg">顾客支付结果</param>
        public static bool DeleteWCTPush(string key, string type, ref string msg)
        {
            using (var help = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                msg = string.Empty;
                try
                {
                    help.BeginTransaction();

                    // Returns true and the stored result only when a row for this key and type
                    // exists, deleting it in the same transaction.
                    var result = help.Query<WCTPushModel>("select * from wct_pushorder where key = @0 and type = @1", key, type);

                    WCTPushModel wctPush = result.FirstOrDefault();

                    if (wctPush != null)
                    {
                        help.Execute("delete from wct_pushorder where key=@0 and type=@1",
                       key, type);

                        msg = wctPush.result;

                        help.CompleteTransaction();

                        return true;
                    }
                }
                catch
                {
                    help.AbortTransaction();
                    return false;
                }
            }

            // Reached when no row matched; msg stays empty and nothing is deleted.
            return false;
        }


        /// <summary>
        /// 保存推送
        /// </summary>
        /// <param name="key">顾客Code</param>
        /// <param name="type">顾客支付方式</param>
        /// <param name="msg">顾客支付结果</param>
        public static bool SaveWCTPush(string key, string type, string msg)
        {
            using (var help = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    help.BeginTransaction();

                    // Removes every row for the key whatever its type, so afterwards the key has
                    // only the new row with the given type and result.
                    help.Execute("delete from  wct_pushorder where  key = @0", key);

                    help.Execute("insert  into wct_pushorder(key,type,result) values(@0,@1,@2)",
                    key, type, msg);

                    help.CompleteTransaction();
                }
                catch
                {
                    help.AbortTransaction();
                    // Any failure rolls back both steps, leaving the earlier row in place, and
                    // false is returned.
                    return false;
                }
            }

            return true;
        }
        #endregion

    }
}
