/*
 * Settles a bill's checkout idempotently, keyed by bill number and payment number joined with a
 * hyphen. A saved response for that key is replayed when it succeeded. Otherwise the method
 * resolves the operator and optional member and builds a checkout master record. It then hands the
 * payment list to FinishPay, which fills the checkout and order records through ref parameters. On
 * success it prints receipts, and it always saves the final result under the same key for later
 * replays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using AutoMapper;
using Newtonsoft.Json;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using JALVINO.BCP;
using Business = EVMETOR.Client.Common.Business;

namespace EVMETOR.KZService.Service
{
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService, ISocketServiceBase
    {
        #region 结账

        public APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost,
            decimal serviceamt,
            decimal present, decimal discount, string memberno, string out_trade_no, string membername,
            string cardno,
            List<PayMethodInfo> paymodeList, decimal card_remain, decimal card_point,
            int personnum, decimal MJJE, string ticketno,
            decimal ticketamt, string kzorderno, string getfoodno, string shopmode,
            decimal num_payrealamount = 0, string fPaySource = "0", string fOperID = "",string fRemark="", string fEatModel="",string fScheduledTime="")
        {
            // Only the payment list is serialised to JSON; the other arguments go in as text, and
            // serviceamt, discount, membername and shopmode are not part of the log line.
            Logger.KZLog(string.Format(
                "CheckOutSum付款 billno：{0}\r\n payno:{1}\r\n tableno:{2}\r\n kind:{3}\r\n cost:{4}\r\n present:{5}\r\n  discount:{6}\r\n memberno:{7}\r\n out_trade_no:{8}\r\n membername:{9}\r\n cardno:{10}\r\n paymode:{11}\r\n card_remain:{12}\r\n card_point:{13}\r\n personnum:{14}\r\n MJJE:{15}\r\n ticketno:{16}\r\n ticketamt:{17}\r\n kzorderno:{18}\r\n getfoodno:{19}\r\n num_payrealamount:{20}\r\n fRemark:{21} fOperID:{22}",
                billno,
                payno,
                tableno,
                kind,
                cost,
                present,
                discount,
                memberno,
                out_trade_no,
                membername,
                cardno,
                JsonConvert.SerializeObject(paymodeList),
                card_remain,
                card_point,
                personnum,
                MJJE,
                ticketno,
                ticketamt,
                kzorderno,
                getfoodno,num_payrealamount, fRemark,fOperID));

            string json = string.Empty;
            // When ExsitWCTPush reports a stored entry, json holds the response saved earlier by
            // SaveWCTPush at the end of this method.
            if (Business.Wct3BusinessService.ExsitWCTPush(billno + "-" + payno, "CheckOutSum", ref json))
            {
                try
                {                    
                    Logger.KZLog("存在推送数据：" + billno + "-" + payno + "," + json);
                    var stored = JsonConvert.DeserializeObject<APIResult>(json);
                    // Only a successful or null stored response is replayed. A stored failure
                    // falls through so the checkout is attempted again with the same key.
                    if (stored == null || stored.State)
                        return stored ?? new APIResult() { State = true,};
                }
                catch (Exception ex)
                {
                    // If the stored text cannot be parsed, the call still reports success, with
                    // the raw stored text as the message, and does not redo the payment.
                    Logger.KZLog("CheckOutSum转换模型失败：" + json + "\r\n" + ex.ToStr());
                    return new APIResult() { State = true,Msg=json};
                }
            }

            var result = new APIResult() { State = false };
            // The operator comes from the first available of the context operator, the singleton
            // instance, or a model built from the global operator ID and name.
            var oper = KZAppContext.Operator ?? Core.Singleton<OperatorModel>.Instance ??
                       new OperatorModel() { VchOperID = KZGlobalStore.__OperatorID, VchOperator = KZGlobalStore.__OperatorName };
            var checkoutmExt = new CheckoutMasterModel();
            var orderM = new OrderMasterModel() { OperDate = DateTime.Now,OperID=oper.VchOperID,Billno=billno };


            VipMemberModel vipModel = null;
            if (!string.IsNullOrEmpty(memberno))
            {
                // Only the first matching member is used. If the lookup returns null or an empty
                // list, vipModel stays null and the checkout proceeds without member data.
                var members = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).GetMultMember(memberno.ToString(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                if (members != null && members.Count > 0)
                {
                    vipModel = members[0];
                    
                    Logger.KZLog(string.Format("存在会员：{0}", memberno));
                }
            }

            // This replaces the empty instance created above. Cost adds the ticket amount and the
            // absolute value of MJJE back onto cost, so cost 100, ticketamt 10 and MJJE -5 give
            // 115.
            checkoutmExt = new CheckoutMasterModel
            {
                Cost = cost + ticketamt+Math.Abs(MJJE),
                Billno = billno,
                Payno = payno,
                Tableno = tableno,
                MemberNo = memberno,
                Hq = "Y",
                VipMember = vipModel,
                OperID = oper.VchOperID,
                DtOperdate = DateTime.Now,
                Discount = 0M,
                Present = present,
                PayDiscount = 0M,
                State = "Y",
                Computer = vchComputer,
                PosNo = ClientConfig.Current.PosNo,
                Gift = 0,
                Giftflag = "N",
                Upflag = "N",
                GetFoodNo=getfoodno,
                DtDate= ClientConfig.Current.CurrentSettime
            };

            // FinishPay receives checkoutmExt and orderM by ref, and the printing below relies on
            // the values it leaves in them.
            result = FinishPay(kzorderno, kind, cost, paymodeList, num_payrealamount, out_trade_no, personnum, MJJE, ticketno,
                ticketamt, shopmode, fPaySource,fRemark,fEatModel,fScheduledTime,ref checkoutmExt, ref orderM);

            Logger.KZLog(string.Format("CheckOutSum结账完成：{0}", JsonConvert.SerializeObject(result)));

            if (result.State)
            {
                // Receipts are printed only when the payment succeeded; a failed result skips
                // straight to saving.
                PosPrint(orderM, checkoutmExt);

                KC_PrintTotal(orderM);

                // The total slip for split payments is printed only when the order is marked
                // multi-pay and the cashier setting for this POS enables it.
                if (orderM.IsMultPay && CommFunc.GetCashierSetting(ClientConfig.Current.PosNo).IsPrintTotalPrePay)
                {
                    var orderService = ServiceProxy.Create<IOrderMasterService>();
                    // The order and checkout are reloaded from the server by bill number and
                    // payment number, so the slip reflects the stored records rather than the
                    // local ones.
                    OrderMasterModel orderter = orderService.GetOrderMasterModelByBillNo(orderM.Billno);
                    CheckoutMasterModel ckm = orderService.GetCheckOutMaster(checkoutmExt.Payno);
                    // IsPrintMultBill is a shared setting that stays true only while the total
                    // slip prints. A finally block resets it even if printing throws.
                    ClientConfig.Current.IsPrintMultBill = true;
                    try
                    {
                        // The printer is set up with the first table's number, and the slip prints
                        // only if setup returns true.
                        if (GPosDevice.InitPrinter(false, true, false, orderter.Tables[0].TableNo, "1", "", 0F))
                        {
                            GPosDevice.PrintData(orderter, ckm, "结账总单", null, null);
                        }
                    }
                    finally
                    {
                        ClientConfig.Current.IsPrintMultBill = false;
                    }
                }
            }

            // The result is saved whether it succeeded or failed. A later call with the same key
            // replays only a success, as checked above.
            Business.Wct3BusinessService.SaveWCTPush(billno + "-" + payno, "CheckOutSum",
              JsonConvert.SerializeObject(result));

            return result;
        }
        #endregion
    }
}
