/*
 * Settles a paid takeaway order sent by an online ordering channel and answers the related voucher
 * and pre-checkout calls. Most voucher, ticket and pre-checkout methods return a fixed success
 * result without touching data. CheckOutSum does the real work. It returns early on a saved
 * success for the same bill and payment number, then looks up the member and builds a
 * CheckoutMasterModel, which it hands to FinishPay by reference. After a successful payment it
 * plays a sound and prints in the background and may create a delivery order. Every result is
 * saved for the duplicate check, and on any failure the finally block deletes the bill's temporary
 * takeaway rows.
 */
using AutoMapper;
using Dapper;
using Newtonsoft.Json;
using Npgsql;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.DaDaServices;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.PGSQLServer;
using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class WMOrderClientServiceForWCT : BaseService, IWMOrderClientService
    {
        /// <summary>
        /// 查菜品券
        /// </summary>
        /// <param name="checkOutDishFavTicket"></param>
        /// <returns></returns>
        public APIResult CheckOutDishFavTicket(List<CheckOutDishFavTicket> checkOutDishFavTicket)
        {
            // Always reports success with Data 0; the list is never read, so a null or empty list
            // gets the same answer.
            return new APIResult()
            {
                State = true,
                Data = 0
            };
        }

        public APIResult GetSaleTicketUseType(string aa)
        {
            // Returns null for every input instead of an APIResult, so a caller must check for
            // null before reading State.
            return null;
        }

        public APIResult CheckOutPay(string payno, decimal amt, string memberJson, string branchno)
        {
            // Always reports success with Data 0; payno, amount, member JSON and branch are not
            // read.
            return new APIResult()
            {
                State = true,
                Data = 0
            };
        }

        public APIResult CheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno)
        {

            // Always reports success with no Data, whatever ticket or amount is passed.
            return new APIResult()
            {
                State = true
            };

        }

        /// <summary>
        ///  菜品券验证
        /// </summary>
        /// <param name="dishFavTicketChecks"></param>
        /// <returns></returns>
        public APIResult DishFavTicketsCheck(List<DishFavTicketCheck> dishFavTicketChecks)
        {

            // Always reports success; the checks list is not inspected, so null or empty lists
            // pass the same way.
            return new APIResult()
            {
                State = true
            };
        }

        public APIResult SaleFirstSendTicket(string memberno, string billno, string tableno, string payno, string branchNo)
        {
            // Always reports success with no Data; no ticket is issued here.
            return new APIResult()
            {
                State = true
            };
        }

        public APIResult SaleFirstSendTicketCheck(string memberno, string billno)
        {
            // Always reports success with Data "N" for every member and bill, so callers that
            // branch on Data always take the "N" path.
            return new APIResult()
            {
                State = true,
                Data = "N"
            };
        }

        public APIResult SaleSendTicket(string memberno, string billno, string tableno, string payno, string branchNo, decimal idec_gift)
        {
            // Always reports success; idec_gift and the other arguments are not read.
            return new APIResult()
            {
                State = true
            };
        }

        // The voucher sales of a bill are kept by the helper's head-office procedures; the branch
        // till answers them as SaleSendTicket does.
        public APIResult SaleTicketGetDepositNo(string memberno, string branchNo)
        {
            // Always reports success with no Data, so callers get no deposit number here.
            return new APIResult() { State = true };
        }

        public APIResult SaleTicketDishTypeAmt(TicketDishTypeAmt model)
        {
            // Data is a new empty list rather than null, so a caller that iterates it sees zero
            // items.
            return new APIResult() { State = true, Data = new List<TicketDishTypeAmt>() };
        }

        public APIResult SaleTicketTask(List<TicketDishTypeAmt> models)
        {
            // Always reports success; the models list is not read.
            return new APIResult() { State = true };
        }

        public APIResult SaleSendTicketProd()
        {
            return new APIResult() { State = true };
        }

        /// <summary>
        /// 微餐厅预结帐
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public APIResult CheckPay(string billno, string tableno, string kind)
        {

            // The result starts as failed and is set to success on the next line, so every call
            // succeeds; the log line records the bill, table, kind and that result.
            var resp = new APIResult { State = false };

            resp.State = true;
            resp.Msg = "成功";
            Logger.WriteWCT3WMLog($"CheckPay '{billno}','{tableno}','{kind}' 结果：retcode:{resp.State}:message:{resp.Msg}");
            return resp;
        }

        /// <summary>
        /// 微餐厅订单结账
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="cost"></param>
        /// <param name="present"></param>
        /// <param name="discount"></param>
        /// <param name="memberno"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="membername"></param>
        /// <param name="cardno"></param>
        /// <param name="paymode"></param>
        /// <param name="card_remain"></param>
        /// <param name="card_point"></param>
        /// <param name="personnum"></param>
        /// <param name="MJJE"></param>
        /// <param name="ticketno"></param>
        /// <param name="ticketamt"></param>
        /// <param name="num_payrealamount"></param>
        /// <returns></returns>
        public APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount, string memberno, string out_trade_no, string membername, string cardno,
                                            string paymode, decimal card_remain, decimal card_point, int personnum, decimal MJJE, string ticketno, decimal ticketamt, decimal num_payrealamount = 0, bool isRetry = false, string addRessType = "", string sxid = "", string cancelmemdis = "", decimal mlje = 0, string vch_cardnumber = "", string typeno = "", string typename = "", decimal num_buyprice = 0, string vch_tel = "", string wx_sub_openid = "", decimal intducpoint = 0, decimal intducamt = 0, string plusid = "", MemberInfo secmember = null, decimal memamt = 0,decimal dishticketamt=0)
        {

            // Created before the try so that the finally block can use the same helper for the
            // cleanup queries.
            var client = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            // Declared outside the try so that finally can read State; starting at false means any
            // exit before a successful result triggers the cleanup of the takeaway rows.
            var resp = new APIResult { State = false };


            try
            {
                Logger.WriteWCT3WMLog($"收到一条微餐厅3外卖订单结账{Environment.NewLine}" +
                      $"单号：[{billno}]付款单号：[{payno}]桌号：[{tableno}]线上支付：[{kind}]" +
                      $"消费：[{cost}]赠送：[{present}]折扣：[{discount}]" +
                      $"会员号：[{memberno}]交易凭证：[{out_trade_no}]会员：[{membername}]卡号：[{cardno}]" +
                      $"付款方式：[{paymode}]消费前余额：[{card_remain}]消费前积分：[{card_point}]" +
                      $"人数：[{personnum}]满减：[{MJJE}]券号：[{ticketno}]券额：[{ticketamt}]会员实付：[{num_payrealamount}]plusid:[{plusid}]关联卡：[{(secmember == null || secmember.memberNo == null ? "" : secmember.memberNo)}]的通知");
                // Math.Round on a decimal rounds half to even, for example 10.125 becomes 10.12
                // and 10.135 becomes 10.14.
                cost = Math.Round(cost, 2);


                Logger.WriteWCT3WMLog($"收到一条微餐厅3外卖订单结账 保留两位小数后 cost:{cost}");

                // ExsitWCTPush fills this by ref with the saved JSON result when a record exists
                // for the key.
                var tempreturnResult = string.Empty;
                // Duplicate guard keyed on "billno-payno" with the tag "CheckOutSum". If a successful
                // result was saved earlier, it is returned at once, so nothing is paid, printed or
                // uploaded twice. A saved failure is settled again.
                bool exsitWCTPush = Wct3BusinessService.ExsitWCTPush($"{billno}-{payno}", "CheckOutSum", ref tempreturnResult);

                if (exsitWCTPush == true)
                {
                    try
                    {
                        Logger.WriteWCT3WMLog($"存在推送数据：{billno}-{payno},{tempreturnResult}");
                        var stored = JsonConvert.DeserializeObject<APIResult>(tempreturnResult);
                        // The return assigns resp so that the finally block sees State true and
                        // skips cleanup; a null deserialization result is treated as success.
                        if (stored == null || stored.State)
                            return resp = stored ?? new APIResult { State = true };
                    }
                    catch (Exception ex)
                    {
                        // Saved text that cannot be parsed counts as a success, and the raw text
                        // is returned in Msg, so the bill is not settled again.
                        Logger.WriteWCT3WMLog($"CheckOutSum转换模型失败：{tempreturnResult}\r\n{ex.ToStr()}");
                        return resp = new APIResult
                        {
                            State = true,
                            Msg = tempreturnResult
                        };
                    }
                }

                // The operator's VchOperID is stamped on both the order model and the payment
                // model.
                var currentOperator = GetWct3Operator(); //获得操作人

                var payInfo = new CheckoutMasterModel();//付款信息

                // Dining time defaults to now; if the query or the conversion throws, the
                // exception is swallowed and the current time is kept.
                var diningtime = DateTime.Now;
                try
                {
                    diningtime = Convert.ToDateTime(client.ExecuteQueryAsSingle("select dt_diningtime from selrofen_u_togo where ch_billno = @billno", CommandType.Text, CreateBillnoParameters(billno)));
                }
                catch (Exception)
                {

                }
                var currentOrder = new OrderMasterModel //当前订单信息
                {
                    OperDate = DateTime.Now,
                    OperID = currentOperator.VchOperID,
                    Billno = billno,
                    Diningtime = diningtime
                };
                VipMemberModel vipmember = null;
                // With an empty member number no lookup is made; vipmember stays null and
                // secMemberNo later becomes "".
                if (!String.IsNullOrEmpty(memberno))
                {   
                    // The offline check comes before the remote call; the failed result makes the
                    // finally block clean up the bill's rows.
                    if (ClientConfig.Current.IsOnLine == false)
                    {
                        Logger.WriteWCT3Log("门店没有联网不能完成付款，请联系服务员！");
                        resp.State = false;
                        resp.Msg = "门店没有联网不能完成付款，请联系服务员！";
                        return resp;
                    }
                    // Looks the member up on the server for the owner branch; when several members
                    // come back, only the first one is used.
                    var vipMembers = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).GetMultMember(memberno.ToString(), ClientConfig.Current.OwnerBranch.ChBranchno, true);
                    if (vipMembers != null && vipMembers.Count > 0)
                    {
                        //获取付款信息中的会员
                        vipmember = vipMembers[0];
                        Logger.WriteWCT3WMLog($"存在会员：{memberno}");
                    }
                    else
                    {
                        Logger.WriteWCT3Log($"未能找到对应的会员：{memberno}");
                        resp.State = false;
                        resp.Msg = $"未能找到对应的会员：{memberno}";
                        return resp;
                    }


                }

                // Cost adds the voucher amount and the absolute full-reduction amount back onto
                // the paid cost. For example, cost 50, ticketamt 10 and MJJE -5 give 50 + 10 + 5 =
                // 65. Because of Math.Abs, the sign of MJJE does not change the total.
                payInfo = new CheckoutMasterModel //付款信息
                {
                    Cost = cost + ticketamt + Math.Abs(MJJE),
                    Billno = billno,
                    Payno = payno,
                    Tableno = tableno,
                    MemberNo = memberno,
                    Hq = "Y",
                    VipMember = vipmember,
                    OperID = currentOperator.VchOperID,
                    DtOperdate = DateTime.Now,
                    Discount = discount,
                    Present = present,
                    PayDiscount = decimal.Zero,
                    State = "Y",
                    Computer = "微餐厅3:WCT3WM",
                    PosNo = ClientConfig.Current.PosNo,
                    Gift = 0,
                    Giftflag = "N",
                    Upflag = "N",
                    SxId = sxid,
                    DtDate = ClientConfig.Current.CurrentSettime
                };
                // The linked member number is kept only when a main member was found and secmember
                // carries a non-empty number.
                payInfo.secMemberNo = payInfo.VipMember == null ? "" : (secmember == null || string.IsNullOrEmpty(secmember.memberNo) ? "" : secmember.memberNo);

                // FinishPay receives payInfo and currentOrder by ref, so everything below reads
                // them as FinishPay left them.
                resp = FinishPay(cost, paymode, num_payrealamount, out_trade_no, personnum, MJJE, ticketno, ticketamt, ref payInfo, ref currentOrder, addRessType, wx_sub_openid, intducpoint, intducamt, cancelmemdis);
                Logger.WriteWCT3WMLog($"结账完成：{resp.State}");
                if (resp.State)
                {
                    // Both models are turned into bytes now and rebuilt inside the task, so the
                    // background work uses new objects taken from their state at this point.
                    var checkoutData = SerializationHelper.SerializeObjectToBytes(payInfo);
                    var currentOrderData = SerializationHelper.SerializeObjectToBytes(currentOrder);
                    Task.Factory.StartNew(() =>
                    {
                        var taskPayInfo = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(checkoutData);
                        var taskOrder = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(currentOrderData);
                         // The sound plays before printing on the same background thread;
                         // VoiceAlert catches its own errors, so printing still runs after a sound
                         // failure.
                         VoiceAlert();
                        PosPrint(taskOrder, taskPayInfo);
                    });
                    // 外卖自动配送: the paid order (under the bill number FinishPay saved it with)
                    // goes to Dada when the cashier setting is on.
                    if (CommFunc.GetCashierSetting(ClientConfig.Current.PosNo).IsDaDaSend)
                    {
                        // Runs on the request thread right after the print task is started, using
                        // the bill number and cost as FinishPay left them.
                        CeateDaDaDeliverOrder(payInfo.Billno, payInfo.Cost);
                    }
                }

                // Runs whether resp.State is true or false, so a failed result is stored under the
                // same key as a success. The guard above returns a stored success and settles a
                // stored failure again.
                Task.Factory.StartNew(() =>
                {
                    // The whole APIResult is saved as JSON, which is the form the duplicate guard
                    // deserializes on the next call with the same key.
                    Wct3BusinessService.SaveWCTPush($"{billno}-{payno}", "CheckOutSum", JsonConvert.SerializeObject(resp));
                });

                // Sold-out data is uploaded synchronously after every successful or failed payment
                // that passes the duplicate guard. An exception here is only logged and does not
                // change the response.
                try
                {
                    // A new upload service is built for each settlement; an exception from it is
                    // caught below.
                    var service = new UploadDataServiceForWCT();
                    service.UploadWran();
                    Logger.WriteWCT3WMLog($"上传估清数据完成");
                }
                catch (Exception uploadEx)
                {
                    Logger.ErrorLog("微餐厅外卖：上传估清数据出错", uploadEx);
                }
                return resp;
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed result carrying the exception message, which also
                // makes the finally block run the cleanup.
                Logger.ErrorLog("微餐厅外卖：CheckOutSum 发生异常！", ex);
                resp.State = false;
                resp.Msg = ex.Message;
                return resp;
            }
            finally
            {
                // Runs on every failed exit, including the early returns for an offline store or
                // an unknown member and the catch branch. Any selrofen_u_togo rows for this bill are
                // removed with their selrofen_bt_wct3_deliver_other rows, so a retry starts clean.
                // Errors here are only logged, so cleanup never replaces the result already
                // returned.
                if (resp.State == false)
                {
                    // Logs the full failed result as JSON before cleaning up.
                    Logger.WriteWCT3WMLog($"结账失败:{JsonConvert.SerializeObject(resp)}");

                    try
                    {
                        // The rows are counted first, so the deletes run only when the bill has at
                        // least one row.
                        var sql = " SELECT COUNT(0) FROM selrofen_u_togo WHERE ch_billno = @billno ";
                        var count = client.ExecuteQueryAsSingle(sql, CommandType.Text, CreateBillnoParameters(billno)).TryInt();
                        if (count >= 1)
                        {
                            Logger.WriteWCT3WMLog($"删除新生成的临时togo表数据:{billno}");
                            sql = "delete FROM selrofen_u_togo WHERE ch_billno = @billno";
                            client.ExecuteNonQuery(sql, CommandType.Text, CreateBillnoParameters(billno));

                            // The second delete is only attempted when the bill's takeaway rows
                            // existed.
                            client.ExecuteNonQuery("delete from selrofen_bt_wct3_deliver_other where ch_billno=@billno", CommandType.Text, CreateBillnoParameters(billno));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteWCT3WMLog($"删除临时togo数据出错:{ex.ToString()}");
                    }


                }
            }
        }

        /// <summary>
        /// 单号查询参数
        /// </summary>
        private static DbParameter[] CreateBillnoParameters(string billno)
        {
            // A null bill number is sent as an empty string rather than a database NULL. The
            // parameter name matches @billno in every query above, and each call builds a new
            // array.
            return new DbParameter[] { new NpgsqlParameter("billno", billno ?? string.Empty) };
        }

        /// <summary>
        /// 语音提醒
        /// </summary>
        private void VoiceAlert()
        {
            try
            {

                // The path is built from the startup folder with a backslash separator; when the
                // file is missing, nothing plays and no error is raised.
                if (File.Exists(Application.StartupPath + @"\sound\你有新的微餐厅订单请及时处理.wav"))
                {
                    WavPlayer.sndPlay(Application.StartupPath + @"\sound\你有新的微餐厅订单请及时处理.wav");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller's print step in the same task
                // still runs.
                Logger.WriteWCT3Log("微餐厅3外卖接单语音提醒出错", ex);
            }
        }
    }

}
