/*
 * Settles a 微餐厅3 (WCT3) scan-to-order checkout for one bill and one payment number, and returns an
 * APIResult. Checkouts that share a key are run one at a time through a lock object kept per key
 * in _wct_checkout_locks. A billno-payno pair that already succeeded is answered from its stored
 * result. Otherwise the method checks the bill and the members, builds a CheckoutMasterModel and
 * hands it to FinishPay. On success it refreshes the table screen and prints in the background.
 * The result is then saved for later retries, and the sold-out (估清) data is uploaded.
 */
using AutoMapper;
using Dapper;
using Newtonsoft.Json;
using Npgsql;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;

using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.Client;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.ClientService.Services;

using EVMETOR.PGSQLServer;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService
    {
        /// <summary>
        /// Most parameters go straight into the checkout model or to FinishPay. The trailing
        /// optional ones default to empty strings, zero or null, so callers can leave them out.
        /// </summary>
        public APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount, string memberno, string out_trade_no, string membername, string cardno, string paymode, decimal card_remain, decimal card_point, int personnum, decimal MJJE, string ticketno, decimal ticketamt, decimal num_payrealamount, bool isRetry, string sxid = "", string cancelmemdis = "", decimal mlje = 0m, string vch_cardnumber = "",string typeno="",string typename="",decimal num_buyprice=0m,string vch_tel="",string wx_sub_openid="", decimal intducpoint=0m, decimal intducamt =0m,string plusid="",MemberInfo secmember=null, decimal memamt = 0m, decimal dishticketamt = 0m, ThirdPlatformCoupons thirdplatformcoupons = null, decimal czmdamt = 0m)
        {
            // This only logs the incoming values. The linked card number is read in a null-safe
            // way, so a null secmember or a null memberNo logs as an empty string.
            Logger.WriteWCT3Log($"CheckOutSum---收到一条微餐厅3订单结账 单号：[{billno }]付款单号：[{payno }]桌号：[{tableno }]标识线上支付：[{kind }]消费：[{cost }]赠送：[{present }]折扣：[{discount }]会员号：[{memberno }]付款凭证：[{out_trade_no }]会员名称：[{membername }]卡号：[{cardno }]付款方式：[{paymode }]\r\n" +
                $"                    消费前余额：[{card_remain }]消费前积分：[{card_point }]人数：[{personnum }]满减：[{MJJE }]券号：[{ticketno }]券额：[{ticketamt }]会员实付：[{num_payrealamount }]是否重发：[{isRetry }]sxid:[{sxid}]取消会员优惠(1取消)：[{cancelmemdis}]抹零：[{mlje }]\r\n" +
                $"                    无用：[{vch_cardnumber }]无用：[{typeno }]无用:[{typename }]购券额：[{num_buyprice }]手机号：[{vch_tel }]wx_sub_openid：[{wx_sub_openid }]积分付款积分：[{intducpoint }]积分付款金额：[{intducamt }]PLUSID:[{plusid}]关联卡：[{((secmember==null||secmember.memberNo==null)?"":secmember.memberNo)}]组合支付会员付款：[{memamt}]的通知");
            Logger.WriteWCT3Log($"dishticketamt:{dishticketamt }");
            Logger.WriteWCT3Log($"czmdamt:{czmdamt }");
            Logger.WriteWCT3Log($"thirdplatformcoupons:{(thirdplatformcoupons == null ? "" : JsonConvert.SerializeObject(thirdplatformcoupons))}");

            Logger.WriteWCT3WMLog($"收到一条微餐厅3订单结账 #1 memamt:{memamt}");

            //金额保留两位小数
            cost = Math.Round(cost, 2);
            // Math.Round with no mode rounds half to even, so a cost of 10.125 becomes 10.12,
            // while 10.135 becomes 10.14.
            Logger.WriteWCT3WMLog($"收到一条微餐厅3订单结账 保留两位小数后 #2 cost:{cost}");
            // This starting failure is what gets returned if the lock below is not taken within 15
            // seconds. In that case nothing is settled or saved, and Msg stays empty.
            APIResult result = new APIResult
            {
                State = false,
            };

            // A negative member payment is set to 0 before it is added into the checkout Cost and
            // passed to FinishPay.
            if (memamt < 0)
            {
                Logger.WriteWCT3Log($"memamt小于0, 直接改成0 :{memamt}");
                memamt = 0;
            }

            // For billno "B001" on table "T5" the key is "B001_T5". With wct3_shopmode and
            // wct3_paymode both "1" it becomes "zcxj_T5", so every checkout on that table queues
            // on one lock, whatever the bill.
            string devol_key = $"{billno}_{tableno}";
            if (ClientConfig.Current.wct3_shopmode == "1" && ClientConfig.Current.wct3_paymode == "1")
                devol_key = $"zcxj_{tableno}";

            object __lockObj;
            // The dictionary itself is locked so that two threads with a new key cannot both add
            // an entry.
            lock (_wct_checkout_locks)
            {
                if (!_wct_checkout_locks.ContainsKey(devol_key))
                {
                    Logger.WriteWCT3Log($"【CheckOutSum #001】 KEY：{devol_key}");
                    // The stored value is a fresh GUID string, and that string instance is the
                    // object Monitor locks on. Its text has no other use here.
                    _wct_checkout_locks.Add(devol_key, Guid.NewGuid().ToString());
                }
                // Every caller with the same key gets the same object reference, which is what
                // makes the Monitor call below serialize them.
                __lockObj = _wct_checkout_locks[devol_key];
            }
            bool __isLock = false;
            try
            {
                // This waits at most 15000 ms. __isLock turns true only if the lock was actually
                // taken, and the finally block depends on that flag.
                Monitor.TryEnter(__lockObj, 15000, ref __isLock);
                if (__isLock)
                {
                    Logger.WriteWCT3Log($"【CheckOutSum #002】结账加锁，超时时间15秒，KEY：{devol_key}");
                    string errorInfo = string.Empty;
                    // This is the de-duplication check. The same billno-payno pair sent again, for
                    // example as a retry, is answered with the result saved further down when it
                    // succeeded; a saved failure is settled again.
                    if (Wct3BusinessService.ExsitWCTPush(billno + "-" + payno, "CheckOutSum", ref errorInfo))
                    {
                        try
                        {
                            Logger.WriteWCT3Log($"【CheckOutSum #003】存在推送数据：{billno}-{payno},{errorInfo}");
                            // The stored text is the serialized APIResult written by SaveWCTPush
                            // at the end of an earlier call for the same billno-payno pair.
                            var stored = JsonConvert.DeserializeObject<APIResult>(errorInfo);
                            // If the stored text deserializes to null, the method reports success
                            // with a blank result and does not settle again.
                            if (stored == null || stored.State)
                                return stored ?? new APIResult() { State = true };
                        }
                        catch (Exception ex)
                        {
                            // Text that cannot be turned into an APIResult ends the call as a
                            // failure, with the raw stored text as Msg. No new settlement is
                            // tried.
                            Logger.WriteWCT3Log($"【CheckOutSum #004】CheckOutSum转换模型失败：{errorInfo}\r\n{ex.ToStr()}");
                            return new APIResult() { State = false, Msg = errorInfo };
                        }
                    }

                    //检查当前账单是否存在时间项目，押金项目是否正在进行中 [只在台位模式下有效]
                    #region 检查当前账单是否存在时间项目，押金项目是否正在进行中
                    if (!ClientConfig.Current.IsOpenCheckoutBeforeEat 
                        && ClientConfig.Current.SaleMode.ToUpper()== "TABLE")
                    {
                        try
                        {
                            // These two checks run only in table sale mode when
                            // checkout-before-eating is off. Either check that finds rows blocks
                            // the checkout.
                            var pgHelp = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
                            string sql = $@"
                                SELECT count(1)
                                FROM selrofen_u_funitem_time AS a
                                    LEFT JOIN selrofen_bt_table AS b
                                        ON a.ch_tableno = b.ch_tableno
                                    LEFT JOIN selrofen_bt_funitem c
                                        ON a.ch_funno = c.ch_funno
                                WHERE 1= 1 and a.ch_state != '4' and a.ch_billno = @billno ";

                            // A timed item counts when its ch_state is not '4'. A null billno is
                            // sent as an empty string, and TryInt turns the count into an int for
                            // the comparison.
                            if (pgHelp.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("@billno", billno ?? string.Empty) }).TryInt() > 0)
                            {
                                var msg = "结账失败，线下存在计时项目正在进行中，请先处理！";
                                return new APIResult() { State = false, Msg = msg };
                            }

                            // A deposit row with ch_flag '1' on this bill blocks the checkout
                            // until staff handle it at the till.
                            sql = "select count(1) from selrofen_u_deposit where ch_flag = '1' and ch_billno = @billno";
                            if (pgHelp.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("@billno", billno ?? string.Empty) }).TryInt() > 0)
                            {
                                var msg = "结账失败，线下存在押金收取，请先处理押金！";
                                return new APIResult() { State = false, Msg = msg };
                            }

                        }
                        catch (Exception ex)
                        {
                            // A database error in these checks is only logged, and the checkout
                            // goes on as if nothing blocking was found.
                            Logger.Error($"【CheckOutSum #005】扫码点餐发起结账[{billno}]判断计时项目出错:{ex.ToString()}");
                        }
                    }
                    #endregion

                    CheckoutMasterModel ChkOutMst;
                    OrderMasterModel OrderMst;
                    // The same operator ID is written to both the order master and the checkout
                    // master.
                    var Operator = GetWct3Operator();

                    ChkOutMst = new CheckoutMasterModel();
                    OrderMst = new OrderMasterModel()
                    {
                        OperDate = DateTime.Now,
                        OperID = Operator.VchOperID,
                        Billno = billno,
                    };

                    VipMemberModel VipMember = null;
                    // One proxy serves both the main and the linked member lookups.
                    var GetEntry = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                    if (!string.IsNullOrEmpty(memberno))
                    {
                        // The online check applies only when a member number was given. A payment
                        // with no member goes ahead even when the store is offline.
                        if (!ClientConfig.Current.IsOnLine)
                        {
                            Logger.WriteWCT3Log($"【CheckOutSum #006】门店没有联网不能完成付款，请联系服务员！");
                            return new APIResult()
                            {
                                State = false,
                                Msg = $"门店没有联网不能完成付款，请联系服务员！",
                            };
                        }
                        // When several members match, the first entry is the one used for the
                        // checkout.
                        List<VipMemberModel> vips = GetEntry.GetMultMember(memberno.ToString(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);

                        if (vips != null && vips.Count > 0)
                        {
                            //检查会员卡
                            VipMember = vips[0];
                            Logger.WriteWCT3Log($"存在会员：{memberno}");
                        }
                        else
                        {
                            Logger.WriteWCT3Log($"【CheckOutSum #007】未能找到对应的会员：{memberno}");
                            return new APIResult()
                            {
                                State = false,
                                Msg = $"未能找到对应的会员：{memberno}",
                            };
                        }
                    }

                    //关联卡会员检查
                    if (secmember != null && !string.IsNullOrEmpty(secmember.memberNo))
                    {
                        // The linked member is only checked to exist. The lookup result is not
                        // kept, and only its number is used below.
                        List<VipMemberModel> vips = GetEntry.GetMultMember(secmember.memberNo.ToString(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                        if (vips != null && vips.Count > 0)
                        {
                            Logger.WriteWCT3Log($"【CheckOutSum #008】存在关联卡会员：{secmember.memberNo}");
                        }
                        else
                        {
                            Logger.WriteWCT3Log($"【CheckOutSum #009】未能找到对应的会员：{secmember.memberNo}");
                            return new APIResult()
                            {
                                State = false,
                                Msg = $"未能找到对应的会员：{secmember.memberNo}",
                            };
                        }
                    }

                    // This replaces the empty model made earlier. The total adds back the member
                    // payment, the coupon amount and the full-reduction amount, whatever its sign.
                    // For example, cost 80, memamt 20, ticketamt 10 and MJJE -5 give a Cost of
                    // 115.
                    ChkOutMst = new CheckoutMasterModel()
                    {
                        Cost = cost + memamt + ticketamt + Math.Abs(MJJE),
                        Billno = billno,
                        Payno = payno,
                        Tableno = tableno,
                        MemberNo = memberno,
                        Hq = "Y",
                        VipMember = VipMember,
                        OperID = Operator.VchOperID,
                        DtOperdate = DateTime.Now,
                        Discount = discount,
                        Present = present,
                        PayDiscount = 0,
                        State = "Y",
                        Computer = "微餐厅3:WCT3",
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0,
                        Giftflag = "N",
                        Upflag = "N",
                        SxId = sxid,
                        DtDate = ClientConfig.Current.CurrentSettime,
                    };
                    // The linked member number is recorded only when the main member was found.
                    // With no main member it stays empty even if secmember was given.
                    ChkOutMst.secMemberNo = ChkOutMst.VipMember == null ? "" : (secmember == null || string.IsNullOrEmpty(secmember.memberNo) ? "" : secmember.memberNo);
                    //公共的付款方法
                    result = this.FinishPay(cost, paymode, num_payrealamount, out_trade_no, personnum, MJJE, ticketno, ticketamt, ref ChkOutMst, ref OrderMst, isRetry, cancelmemdis, num_buyprice, wx_sub_openid, intducpoint, intducamt, memamt, dishticketamt, thirdplatformcoupons, czmdamt);
                    // FinishPay takes ChkOutMst and OrderMst by ref, so the printing below works
                    // on whatever state they hold after that call.
                    Logger.WriteWCT3Log($"【CheckOutSum #010】结账完成：{(result.State)}");
                    if (result.State)
                    {
                        // This runs in the background without being awaited. A failed table
                        // refresh is logged and does not change the returned result.
                        Task.Factory.StartNew(() => {
                            try
                            {
                                if (Wct3BusinessService.RefreshFrmTable != null)
                                {
                                    Logger.LogSystem("【CheckOutSum #011】微餐厅3 扫码点餐结账后刷新 餐桌界面", false);
                                    Wct3BusinessService.RefreshFrmTable();
                                }
                            }
                            catch (Exception x)
                            {
                                Logger.ErrorLog($"【CheckOutSum #012】微餐厅3：扫码点餐结账后刷新 餐桌界面 异常！", x);
                            }
                        });

                        // Both models are serialized here, on the request thread, so the print
                        // task works on its own deserialized copies rather than on the objects the
                        // rest of this method still uses.
                        String checkout_json = JsonConvert.SerializeObject(ChkOutMst);
                        String ordermaster_json = JsonConvert.SerializeObject(OrderMst);
                        Task.Factory.StartNew(() => {

                            try
                            {
                                var _checkou_mast = JsonConvert.DeserializeObject<CheckoutMasterModel>(checkout_json);
                                var _order_mast = JsonConvert.DeserializeObject<OrderMasterModel>(ordermaster_json);

                                // 打印逻辑
                                PosPrint(_order_mast, _checkou_mast);
                                // 厨房总打印
                                KC_PrintTotal(_order_mast);
                                //多人付款且开启【结账总单打印控制参数】时，额外打印一张结账总单方便核对
                                if (_order_mast.IsMultPay && CommFunc.GetCashierSetting(ClientConfig.Current.PosNo).IsPrintTotalPrePay)
                                {
                                    // For the extra total bill, the order and checkout are
                                    // reloaded from the order master service by bill number and
                                    // payment number, not taken from the in-memory copies.
                                    IOrderMasterService _orderMasterService = ServiceProxy.Create<IOrderMasterService>();

                                    var _orderMaster = _orderMasterService.GetOrderMasterModelByBillNo(_order_mast.Billno);
                                    var _checkOutMaster = _orderMasterService.GetCheckOutMaster(_checkou_mast.Payno);
                                    // IsPrintMultBill is a shared setting that stays set only for
                                    // the length of this extra total print. A finally block resets
                                    // it even if printing throws.
                                    ClientConfig.Current.IsPrintMultBill = true;
                                    try
                                    {
                                        // The total bill prints only if the printer for the first
                                        // table of the reloaded order starts up.
                                        if (GPosDevice.InitPrinter(false, true, false, _orderMaster.Tables[0].TableNo, "1", "", 0))
                                        {
                                            // The table number is cleared on the reloaded checkout
                                            // before it is printed as 结账总单.
                                            _checkOutMaster.Tableno = string.Empty;
                                            GPosDevice.PrintData(_orderMaster, _checkOutMaster, "结账总单");
                                        }
                                    }
                                    finally
                                    {
                                        ClientConfig.Current.IsPrintMultBill = false;
                                    }
                                }
                            }
                            catch (Exception x)
                            {
                                // Any print error, including one from the extra total bill, is
                                // logged here and does not reach the caller.
                                Logger.ErrorLog($"【CheckOutSum #013】微餐厅3：扫码点餐结账后刷新 打印时发生 异常！", x);
                            }
                        });
                    }
                    //增加微餐厅推送成功付款数据
                    Wct3BusinessService.SaveWCTPush(billno + "-" + payno, "CheckOutSum", JsonConvert.SerializeObject(result));
                    // The result has just been stored under billno-payno whether it succeeded or
                    // failed. The sold-out data is uploaded in both cases, inside the lock.
                    var srs = new UploadDataServiceForWCT();
                    srs.UploadWran();
                    Logger.WriteWCT3Log($"【CheckOutSum #014】上传估清数据完成");
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere after the lock was requested becomes a failed result with
                // the exception text. That result is not saved for retries.
                Logger.ErrorLog($"【CheckOutSum #015】 结账处理发生异常！",ex);
                result.State = false;
                result.Msg = "结账失败！原因：" + ex.Message;
            }
            finally
            {
                // The key is kept after the unlock, so every checkout for the same key waits on
                // the same lock object.
                if (__isLock)
                {
                    // The lock is released only when TryEnter succeeded. Calling Monitor.Exit
                    // without owning the lock would throw.
                    Logger.WriteWCT3Log($"【CheckOutSum #016】结账执行完成，解锁，KEY：{devol_key}");
                    Monitor.Exit(__lockObj);
                }

            }
            // The caller gets the stored, validation, FinishPay or exception result, or the
            // untouched starting failure when the lock timed out.
            return result;
        }
    }
}
