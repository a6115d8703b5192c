/*
 * Drives a native card and QR terminal library for one bank. Request maps each TransType to a
 * one-letter code, and CallMeth turns that code and the BankParm input into a fixed-width request
 * string, passes it to the native CardTrans, and parses the reply into a new BankParm. Reply
 * fields are sliced at fixed byte offsets after GB2312 encoding. For unconfirmed QR payments the
 * method keeps sending a lookup for the original order until it succeeds or the operator declines
 * in a dialog. Refunds and cancels read the slash-separated Memo that a successful payment writes,
 * so the writing and the parsing must stay in step.
 */
namespace EVMETOR.UnionPay
{
    using dotNetPOS;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    internal class Bank368 : BankBase
    {
        private static Action lp;

        /// <summary>
        /// Native entry point loaded from a fixed path; the request goes in as a string and the
        /// reply is written into the caller's StringBuilder, whose capacity must cover the reply.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"C:\RPC\sldll.dll", EntryPoint = "CardTrans")]
        private static extern int CardTrans(string str_input, System.Text.StringBuilder str_output);

        public Bank368()
        {
            this.BankCode = "368";
            this.BankName = "新利建行聚合精简版";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps the caller's TransType to the code that CallMeth switches on; both print types
        /// share "P", and any other type returns a BankParm that carries only a message, so
        /// Response keeps its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");

                case TransType.Cancel:
                    return this.CallMeth(input, "D");

                case TransType.Return:
                    return this.CallMeth(input, "R");

                case TransType.Query:
                    return this.CallMeth(input, "I");

                case TransType.SignIn:
                    return this.CallMeth(input, "A");

                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");

                case TransType.Settle:
                    return this.CallMeth(input, "0");

                case TransType.lookup:
                    return this.CallMeth(input, "F");
            }
            return new BankParm { MessageText = "没有此接口" };
        }

        /// <summary>
        /// Builds one request, runs it through CardTrans and converts the reply. Response stays 0
        /// on every early return and is set to 1 only when the reply's first six bytes are
        /// "000000". The returned BankParm is new, but input can be changed too (ReferenceNo for
        /// printing).
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm pm = new BankParm();
            pm.Response = 0;
            string receiptFileName = @"C:\RPC\bank\Receipt.txt";
            // Amount in cents: 12.34 becomes "1234". Convert.ToInt32 on a decimal rounds half to
            // even, so 12.345 gives 1234.5, which becomes 1234. Util.fun then fits the result to
            // 12 characters with '0'.
            string amoutStr = Convert.ToInt32((decimal)(input.Amount * 100M)).ToString();
            amoutStr = Util.fun(amoutStr, 12, '0', true);
            // PosID and OperID are trimmed and fitted to 10 characters each with spaces; most
            // request layouts below place them side by side.
            string posid = Util.fun(input.PosID.Trim(), 10, ' ', false);
            string bankUserNo = Util.fun(input.OperID.Trim(), 10, ' ', false);
            string reqMsg = "";
            string merchantNo = "";
            string pNewRandom = string.Empty;
            // Two random digits, each from 0 to 8 because Next(9) excludes 9, lower the chance
            // that two order numbers built in the same timestamp match.
            Random r = new Random();
            while (pNewRandom.Length < 2)
                pNewRandom = pNewRandom + r.Next(9);
            string uuid = DateTime.Now.ToString("yyMMddHHmmssffff");
            string orderNo = string.Empty;
            // Order number is the last 12 characters of MerchantNo, then the 16 timestamp digits,
            // then the two random digits, at most 30 characters. For example, MerchantNo
            // "123456789012345" contributes "456789012345". Without a MerchantNo, orderNo stays
            // empty and is padded to 76 spaces in every request.
            if (!string.IsNullOrEmpty(input.MerchantNo))
                orderNo = GetLastStr(input.MerchantNo,12) + uuid + pNewRandom;
            // Each branch builds reqMsg from a two-character code followed by fixed-width fields.
            // The widths and padding counts decide where the other side finds each field, so they
            // must not drift.
            switch (ls_transType)
            {
                case "C":
                    pm.TransType = TransType.Pay;
                    // No PayCode means a card payment. merchantNo holds the channel label that
                    // later starts the Memo and is tested again by the query loop and by the reply
                    // parsing.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        merchantNo = "银联|刷卡";
                        reqMsg = "01" + amoutStr + Space(6) + posid + bankUserNo + Space(29) + "H" + orderNo.PadRight(76, ' ')  + Space(256);
                    }
                    else
                    {
                        // A QR payment needs Util.confirmPayType to recognise the code, and an
                        // empty result stops with Response 0. The recognised type chooses the
                        // label.
                        string patyType = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(patyType) || patyType == "")
                        {
                            pm.MessageText = "只支持微信支付宝银联二维码！";
                            return pm;
                        }
                        if (patyType == "支付宝")
                        {
                            merchantNo = "银联|支付宝";
                        }
                        else if (patyType == "微信")
                        {
                            merchantNo = "银联|微信";
                        }
                        else if (patyType == "银联码")
                        { 
                            // Within the UnionPay QR type, a code whose characters 3 to 6 are
                            // "0105" gets its own label.
                            if (input.PayCode.Substring(3, 4) == "0105")
                                merchantNo = "银联|龙支付";
                            else
                                merchantNo = "银联|银联码";
                        }
                        else
                        {
                            merchantNo = "银联|其它";
                        }
                        // The QR tail of 37 spaces plus the PayCode padded to 219 adds up to the
                        // card request's 256 spaces, so both payment requests have the same length
                        // when PayCode fits in 219 characters.
                        reqMsg = "72" + amoutStr + Space(6) + posid + bankUserNo + Space(29) + "H" + orderNo.PadRight(76, ' ') + Space(37) + input.PayCode.PadRight(219, ' ');
                    }
                    break;
                case "R":
                case "D":
                    // Refund and cancel both become a Return and rebuild the request from the Memo
                    // that a successful payment saved, split on '/'. Memo must be longer than 4
                    // characters, or the call returns an error with Response 0.
                    string[] transSpt;
                    if (input.Memo.Length > 4)
                    {
                        transSpt = input.Memo.Split(new char[] { '/' });
                        merchantNo = transSpt[0];
                        // The card Memo layout written in the success branch below is
                        // label/reference/date/amount/field at offset 183, so transSpt[3] is the
                        // stored amount string and transSpt[4] is the last field.
                        if (merchantNo == "银联|刷卡")
                        {
                            pm.TransType = TransType.Return;
                            string OriRefNo = transSpt[3], OriTransAmt = transSpt[4];

                            // When the current amount string equals the stored one and the last
                            // field is non-empty, that last field goes into the amount position of
                            // the request in place of amoutStr.
                            if (amoutStr == OriRefNo && !string.IsNullOrEmpty(OriTransAmt))
                            {
                                if (merchantNo == "分期付款")
                                {
                                    reqMsg = "29" + OriTransAmt + Space(6) + posid + bankUserNo + Util.fun(transSpt[2], 15, ' ', false) + Util.fun(transSpt[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + orderNo.PadRight(76, ' ') + Space(256);
                                    break;
                                }

                                reqMsg = "09" + OriTransAmt + Util.fun(transSpt[1], 6, ' ', false) +
                                         posid + bankUserNo +
                                         Util.fun(transSpt[2], 15, ' ', false) + Space(6) +
                                         input.OperDate.ToString("yyyyMMdd") + "H" + orderNo.PadRight(76, ' ')  + Space(256);
                                break;
                            }

                            if (merchantNo == "分期付款")
                            {
                                reqMsg = "29" + amoutStr + Space(6) + posid + bankUserNo + Util.fun(transSpt[2], 15, ' ', false) + Util.fun(transSpt[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + orderNo.PadRight(76,' ') + Space(256);
                                break;
                            }

                            reqMsg = "09" + amoutStr + Util.fun(transSpt[1], 6, ' ', false) +
                                     posid + bankUserNo +
                                     Util.fun(transSpt[2], 15, ' ', false) + Space(6) +
                                     input.OperDate.ToString("yyyyMMdd") + "H" + orderNo.PadRight(76, ' ')  + Space(256);
                            break;
                        }

                        // The QR Memo layout is label/pay agent/amount/field at offset 183, so
                        // each index is one lower than in the card layout. The pay-agent field,
                        // transSpt[1], is sent in the 219-character tail, with the same
                        // substitution rule for the amount position.
                        string OriRefNo1, OriTransAmt1;
                        OriRefNo1 = transSpt[2];
                        OriTransAmt1 = transSpt[3];
                        pm.TransType = TransType.Return;
                        if (amoutStr == OriRefNo1 && !string.IsNullOrEmpty(OriTransAmt1))
                        {
                            reqMsg = "73" + OriTransAmt1 + Space(6) + posid + bankUserNo + Space(29) + "H" + orderNo.PadRight(76, ' ') + Space(37) + Util.fun(transSpt[1], 219, ' ', false);
                            break;
                        }
                        reqMsg = "73" + amoutStr + Space(6) + posid + bankUserNo + Space(29) + "H" + orderNo.PadRight(76, ' ') + Space(37) + Util.fun(transSpt[1], 219, ' ', false);
                    }
                    else
                    {
                        pm.MessageText = "退货信息异常";
                        return pm;
                    }
                    break;
                case "I":
                    pm.TransType = TransType.Query;
                    reqMsg = "03" + Space(12) + Space(6) + posid + bankUserNo + Space(29) + "H" + orderNo.PadRight(76, ' ') + Space(256);
                    break;
                case "0":
                    pm.TransType = TransType.Settle;
                    reqMsg = "14" + Space(12) + Space(6) + posid + bankUserNo + Space(29) + "H" + orderNo.PadRight(76, ' ') + Space(256);
                    break;
                case "P":
                    pm.TransType = TransType.PrintTheTrans;
                    // Without a reference number the request uses "000000" and reports PrintLast.
                    // This also writes "000000" back into input.ReferenceNo.
                    if (input.ReferenceNo.Length == 0)
                    {
                        input.ReferenceNo = "000000";
                        pm.TransType = TransType.PrintLast;
                    }
                    reqMsg = "12" + Space(12) + Util.fun(input.ReferenceNo, 6, '0', true) + posid + bankUserNo + Space(29) + "H" + orderNo.PadRight(76, ' ')  + Space(256);
                    break;
                case "F":
                    pm.TransType = TransType.lookup;
                    // The lookup puts the reference number in the 219-character tail when one is
                    // given; otherwise the tail is 256 spaces, the same total of 37 plus 219.
                    if (input.ReferenceNo.Length == 0)
                    {
                        reqMsg = "74" + Space(67) + "H" + orderNo.PadRight(76, ' ') + Space(256);

                    }
                    else
                    {
                        reqMsg = "74" + Space(67) + "H" + orderNo.PadRight(76, ' ')  + Space(37) + input.ReferenceNo.PadRight(219, ' ');
                    }
                    break;
                case "A":
                    reqMsg = "35" + Space(18) + posid + bankUserNo + Space(29) + "H" + orderNo.PadRight(76, ' ')  + Space(256);
                    break;
                default:
                    pm.MessageText = "没有此交易类型";
                    return pm;
            }

            // The reply buffer is pre-filled by Util.Space(1024), which gives the native call a
            // StringBuilder with room for its reply.
            var sb = new StringBuilder(Util.Space(1024));
            try 
            {
                // Deleting the old receipt first means a file left by an earlier transaction is
                // not handed back as this transaction's PrintFile.
                if (File.Exists(receiptFileName)) File.Delete(receiptFileName);
                // IsCancelPay is false only while the native call runs; the normal path, the catch
                // and the finally all set it back to true.
                Config.IsCancelPay = false;
                // For QR payments with a MerchantNo, FrmManager is shown modally on a thread-pool
                // thread via delegate BeginInvoke, so it can stay open while CardTrans blocks this
                // thread.
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode) && !string.IsNullOrEmpty(input.MerchantNo))
                {
                    new Action(() =>
                    {
                        FrmManager pg = new FrmManager();
                        pg.ShowDialog();
                    }).BeginInvoke(null, null);
                }
                   
                GLog.WriteLog("传入参数：" + reqMsg);
                CardTrans(reqMsg, sb);
                Config.IsCancelPay = true;
                GLog.WriteLog("传出参数：" + sb.ToString());
            }
            catch (Exception ex)
            {
                // An exception from the delete or the native call is logged and returned as the
                // message with Response 0.
                Config.IsCancelPay = true;
                GLog.WriteLog("银联接口异常：" + ex.Message);
                pm.MessageText = "银联接口异常：" + ex.Message;
                return pm;
            }
            finally
            {
                Config.IsCancelPay = true;
            }
            // The first six characters of the reply are the return code. A shorter reply is
            // returned as an error.
            if (sb.ToString().Length < 6)
            {
                pm.MessageText = "银联接口异常：" + sb.ToString().Trim();
                return pm;
            }
            var returnCode = sb.ToString().Substring(0, 6);
            var confirms = "是";
            // A QR payment whose code is neither "000000" nor "P000X9" enters a loop that asks the
            // terminal for the state of the original order. This needs a non-card label and a
            // MerchantNo.
            if (returnCode != "000000" && merchantNo != "银联|刷卡" && returnCode != "P000X9" && !string.IsNullOrEmpty(input.MerchantNo) && !string.IsNullOrEmpty(merchantNo))
            {
                #region 联网查询
                bool flag = true;
                while (flag)
                {
                    // A lookup is sent on the first pass and after each "是" answer. It uses a
                    // fresh order number and puts the original orderNo in the tail. A "000000"
                    // reply leaves the loop with that reply kept in sb for the parsing below.
                    if (confirms == "是")
                    {
                        string pNewRandom1 = string.Empty;
                        Random r1 = new Random();
                        while (pNewRandom1.Length < 2)
                            pNewRandom1 = pNewRandom1 + r1.Next(9);
                        string uuid1 = DateTime.Now.ToString("yyMMddHHmmssffff");
                        string orderNo1 = GetLastStr(input.MerchantNo, 12) + uuid1 + pNewRandom1;
                        reqMsg = "74" + Space(67) + "H" + orderNo1.PadRight(76, ' ')  + Space(37) + orderNo.PadRight(219, ' ');
                        GLog.WriteLog("查询传入参数：" + reqMsg);
                        sb = new StringBuilder(Util.Space(1024));
                        CardTrans(reqMsg, sb);
                        GLog.WriteLog("查询传出参数：" + sb.ToString());
                        if (sb.Length < 1)
                        {
                            flag = true;
                        }
                        else
                        {
                            returnCode = sb.ToString().Substring(0, 6);
                            if (returnCode != "000000")
                            {
                                flag = true;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                        }
                    }
                    // After a failed lookup the operator is asked again. "否" returns Response 0
                    // with a message. Any other answer waits one second and loops, but the lookup
                    // is repeated only if the answer was "是".
                    FrmBankSelectquery0981 jh = new FrmBankSelectquery0981();
                    jh.ShowDialog();
                    confirms = jh.bankNo;
                    jh.Dispose();
                    if (confirms == "否")
                    {
                        pm.MessageText = @"操作员人工取消交易查询结果,实际交易结果以机器为准！";
                        GLog.WriteLog(pm.MessageText);
                        MessageBox.Show(@"银行卡类取消交易,实际交易结果以机器为准！");
                        return pm;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                #endregion
            }
            // The reply is encoded as GB2312 so offsets count bytes, not characters. Each Chinese
            // character in the reply takes two bytes and would shift offsets counted in
            // characters.
            Encoding gb = Encoding.GetEncoding("GB2312");
            byte[] code = gb.GetBytes(sb.ToString());
            returnCode = gb.GetString(code, 0, 6).Trim();
            if (returnCode == "000000")
            {
                // Only payment, cancel and refund replies are parsed for card and reference data;
                // other successful types take the branch that returns blank fields.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string Tracts = gb.GetString(code, 64, 19).Trim();
                    // A blank card field becomes 19 nines, so CardNo is never empty here.
                    if (Tracts.Trim() == "") Tracts = "9999999999999999999";
                    string OriTransDate = "";
                    string OriRefNo = gb.GetString(code, 183, 12).Trim();
                    string refStr = gb.GetString(code, 46, 6).Trim();
                    string date = gb.GetString(code, 89, 12).Trim();
                    // Memo is written in exactly the layouts that the refund branch splits on '/'.
                    // Card: label/reference/date/amount/field at 183. QR: label/pay
                    // agent/amount/field at 183.
                    if (merchantNo == "银联|刷卡")
                    {
                        OriTransDate = merchantNo + "/" + refStr + "/" + date + "/" + amoutStr + "/" + OriRefNo;
                    }
                    else
                    {
                        string Payagent = gb.GetString(code, 273, 32).Trim();
                        OriTransDate = merchantNo + "/" + Payagent.Trim() + "/" + amoutStr + "/" + OriRefNo;
                    }
                    pm.Response = 1;
                    pm.CardNo = Tracts;
                    pm.Amount = input.Amount;
                    pm.MerchantNo = gb.GetString(code, 101, 15).Trim();
                    pm.TerminalNo = gb.GetString(code, 116, 15).Trim();
                    // A blank reference falls back to "123456", so ReferenceNo is never empty on
                    // success.
                    if (string.IsNullOrEmpty(refStr))
                    {
                        pm.ReferenceNo = "123456";
                    }
                    else
                    {
                        pm.ReferenceNo = refStr;
                    }
                    pm.PrintFile = receiptFileName;
                    pm.OperID = input.OperID;
                    pm.OperName = input.OperName;
                    pm.Memo = OriTransDate; 
                    pm.MessageText = "";
                }
                else
                {
                    // Successful query, settle, print, lookup and sign-in calls return Response 1
                    // with blank card, amount and reference.
                    pm.Response = 1;
                    pm.CardNo = "";
                    pm.Amount = 0;
                    pm.ReferenceNo = "";
                    pm.PrintFile = receiptFileName;
                    pm.OperID = input.OperID;
                    pm.OperName = input.OperName;
                    pm.Memo = "";
                    pm.MessageText = "";
                }
            }
            else
            {
                // A failure keeps Response 0 and shows the return code plus the whole trimmed
                // reply.
                pm.Response = 0;
                pm.MessageText = "返回码:" + returnCode + ",详细信息如下:\r\n" + sb.ToString().Trim();
            }
            return pm;
        }

        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count,' ');
            return str;
        }

        /// <summary>
        /// Keeps the last num characters: "ABCDEFGHIJKLMNOP" with 12 gives "EFGHIJKLMNOP". Strings
        /// of num characters or fewer come back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int ls_len = 0;
            if (str.Length > num)
            {
                ls_len = str.Length - num;
                str = str.Substring(ls_len, num);
            }
            return str;
        }
    }
}
