/*
 * Takes a store-card payment through two modal dialogs. Settings loaded from Settings.properties
 * go to a confirmation form, and that form's search result goes with the same settings to a
 * payment form. Only Pay reaches CallMeth. The first form must report TradeStatus true before the
 * second is shown, and the ErrMsg of whichever form fails becomes the message.
 */
using System;
using System.Collections.Generic;
using EVMETOR.UnionPay.SelneRelPay;
using EVMETOR.UnionPay;

namespace EVMETOR.UnionPay
{
    /// <summary>
    ///        万景卡支付接口
    /// </summary>
    public class Bank140 : BankBase
    {
        public Bank140()
        {
            this.BankCode = "140";
            this.BankName = "万景卡支付接口 v1.0";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Every type other than Pay gets a BankParm with only a message set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            //Receipt parameter
            BankParm tr = new BankParm();

            tr.Response = 0;

            switch (ls_transType)
            {
                case "C":       //消费
                    FrmWJConfirm fw1 = null;
                    FrmSelneRelPay fw2 = null;
                    try
                    {
                        tr.TransType = TransType.Pay;
                        Dictionary<string, string> map = new Dictionary<string, string>();
                        // loadCfg replaces the empty dictionary created on the previous line.
                        map = Util.loadCfg("Settings.properties");

                        fw1 = new FrmWJConfirm(input,map);
                        fw1.ShowDialog();

                        // If the confirmation fails or is closed, the call stops here with its
                        // error and the payment form is never shown.
                        if (!fw1.TradeStatus)
                        {
                            tr.Response = 0;
                            tr.MessageText = fw1.ErrMsg;
                            return tr;
                        }

                        WJSearchParm1<WJSearchParm2> oo = fw1.SearchParm;

                        fw2 = new FrmSelneRelPay(oo, input, map);
                        fw2.ShowDialog();
                        // The card and reference numbers are fixed placeholder values, and Memo
                        // "SelneRelPay" marks the payment as a store-card payment.
                        if (fw2.TradeStatus)
                        {
                            tr.Response = 1;
                            tr.CardNo = "99999999999999999999";
                            tr.Amount = input.Amount;
                            tr.ReferenceNo = "88888888";
                            tr.OperID = input.OperID;
                            tr.OperName = input.OperName;
                            tr.Memo = "SelneRelPay";
                            tr.MessageText ="";
                        }
                        else
                        {
                            // A failed payment keeps Response 0 and carries the form's error text.
                            tr.MessageText = fw2.ErrMsg;
                        }


                        return tr;

                    }
                    catch (Exception ex)
                    {
                        // Any exception from loading settings or from either form becomes a failed
                        // result instead of propagating. The finally block still disposes
                        // whichever forms were created.
                        tr.Response = 0;
                        tr.MessageText = "异常:" + ex.Message;
                        return tr;
                    }
                    finally
                    {
                        if (fw1 != null) fw1.Dispose();
                        if (fw2 != null) fw2.Dispose();
                    }
                // Request never sends other codes, so this returns Response 0 with no message.
                default:
                    return tr;
            }


        }
    }
}
