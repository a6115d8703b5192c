/*
 * Turns a point-of-sale payment request into fixed-width text frames for a native card-transaction
 * library and parses the reply back into a BankParm. Request maps each TransType to a one-letter
 * code. CallMeth builds the frame for that code, calls CardTrans, and reads the reply by byte
 * offsets. For card and scan payments it also builds a slash-separated memo, which a later cancel
 * or refund splits again to rebuild the original transaction. Unless the reply starts with
 * "000000", a scan payment with a merchant number keeps re-querying its own order until it
 * succeeds or the operator stops it from a dialog. During the call, the shared Config.IsCancelPay
 * flag is false.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using dotNetPOS;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Terminal adapter for bank code "362"; the constructor fixes the identity fields that
    /// BankBase exposes, and all transaction work goes through Request and CallMeth.
    /// </summary>
    class Bank362 :BankBase
    {

        /// <summary>
        /// NeedRefNo is false, so callers are told this bank does not require a reference number up
        /// front.
        /// </summary>
        public Bank362()
        {
            BankCode = "362";
            BankName = "新利农信聚合精简版";
            NeedRefNo = false;
        }

        /// <summary>
        /// CardTrans接口
        /// </summary>
        /// <param name="str_input"></param>
        /// <param name="str_output"></param>
        /// <returns></returns>
        [DllImport("C:\\RPC\\sldll.dll", EntryPoint = "CardTrans")]
        static extern int CardTrans(string str_input, StringBuilder str_output);


        /// <summary>
        /// Each supported TransType maps to one code that CallMeth switches on. PrintLast and
        /// PrintTheTrans both map to "P", and CallMeth later tells them apart by whether
        /// ReferenceNo is empty. Unsupported types return a new BankParm with only a message, and
        /// CardTrans is not called.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.lookup:
                    return CallMeth(input, "F");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Output starts with Response 0 and becomes 1 only when the reply code is "000000". Every
        /// early return before the native call leaves it at 0 and fills only MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;
           
            string ReceiptFile = "C:\\RPC\\bank\\Receipt.txt";

            // The amount is sent in cents, for example 12.34 becomes 1234, before Util.fun turns
            // it into a 12-character field.
            int amount = Convert.ToInt32(input.Amount * 100);
            string ls_amount = Util.fun(amount.ToString(), 12, '0', true);

            string ls_posId = input.PosID.Trim();
            ls_posId = Util.fun(ls_posId, 10, ' ', false);

            string ls_operId = input.OperID.Trim();
            ls_operId = Util.fun(ls_operId, 10, ' ', false);

            string originalAmount = "";
            string originalAuthCode = "";

            string ks = "";

            string sendStr = "";

            string randomDigits = string.Empty;
            // Two calls to Next(9) build a two-character suffix, each character a single digit
            // from 0 to 8.
            System.Random rd = new System.Random();
            while (randomDigits.Length < 2)
            {
                randomDigits += rd.Next(9);
            }
          
            DateTime curTime = DateTime.Now;
            
          
            // The order id is 16 characters: two-digit year, month, day, hour, minute, second and
            // four fractional-second digits.
            string orderId = curTime.ToString("yyMMddHHmmssffff");
            string wsnm = string.Empty;///银联收单结构化数据
            if (!string.IsNullOrEmpty(input.MerchantNo))
            {
                // When MerchantNo has at least 12 characters, this gives 12 + 16 + 2 = 30
                // characters, which every frame then pads to 76. With no merchant number, wsnm
                // stays empty and the field is all spaces.
                wsnm = GetLastStr(input.MerchantNo,12).ToString() + orderId + randomDigits;///银联收单机构编号（12）+ 支付订单号(16)+随机数（2）
            }

            switch (ls_transType)
            {
                case "C": // 消费                       
                    output.TransType = TransType.Pay;
                    #region 银行卡


                    // No PayCode means a card payment. With a PayCode the frame starts with "72"
                    // instead of "01", uses marker "U", and carries the code padded to 219
                    // characters after 37 spaces.
                    if (String.IsNullOrEmpty(input.PayCode))
                    {
                        ks = "银行卡";
                        sendStr = "01" + ls_amount + Space(6) + ls_posId + ls_operId + Space(29) + "H" + wsnm.PadRight(76, ' ') + Space(256);
                    }

                    #endregion
                    #region 扫码收款

                    else
                    {
                        ks = "聚合支付";
                        sendStr = "72" + ls_amount + Space(6) + ls_posId + ls_operId + Space(29) + "U" + wsnm.PadRight(76, ' ') + Space(37) + input.PayCode.PadRight(219, ' ');
                    }

                    #endregion
                   
                    break;



                case "D":  // 撤销
                case "R":  // 退货
                    #region 添加退货
                    // Memo is the string that a successful payment stored. Its first part is the
                    // payment kind, which chooses the frame layout below. A memo of four
                    // characters or fewer is rejected before any split.
                    if (input.Memo.Length > 4)
                    {
                        string[] memo = input.Memo.Split(new char[] { '/' });
                        ks = memo[0];
                        if (ks == "银行卡" || ks == "立减银行卡" || ks=="分期付款" || ks== "立减银行卡挥卡")
                        {
                            // For card kinds, memo[3] is the original amount and memo[4] is the
                            // auth code, which matches the "kind/refno/czckh/amount/authCode"
                            // layout written on success.
                            output.TransType = TransType.Return;

                            originalAmount = memo[3];
                            originalAuthCode = memo[4];
                            //退货消费金额和原交易消费金额相同，且原交易存在授权码
                            if (ls_amount == originalAmount && !string.IsNullOrEmpty(originalAuthCode))
                            {
                                // For a full refund with a known auth code, the auth code takes
                                // the leading field where the amount otherwise goes. Installments
                                // use code "29" and send memo[3] after the 15-character field;
                                // other card kinds use "09" and send memo[1] before the terminal
                                // and operator ids.
                                if (ks == "分期付款")
                                {
                                    sendStr = "29" + originalAuthCode + Space(6) + ls_posId + ls_operId + Util.fun(memo[2], 15, ' ', false) + Util.fun(memo[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + wsnm.PadRight(76, ' ') + Space(256);
                                }
                                else
                                {
                                    sendStr = "09" + originalAuthCode + Util.fun(memo[1], 6, ' ', false) + ls_posId + ls_operId + Util.fun(memo[2], 15, ' ', false) + Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + wsnm.PadRight(76, ' ') + Space(256);
                                }
                            }
                            else
                            {
                                if (ks == "分期付款")
                                {
                                    sendStr = "29" + ls_amount + Space(6) + ls_posId + ls_operId + Util.fun(memo[2], 15, ' ', false) + Util.fun(memo[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + wsnm.PadRight(76, ' ') + Space(256);
                                }
                                else
                                {
                                    sendStr = "09" + ls_amount + Util.fun(memo[1], 6, ' ', false) + ls_posId + ls_operId + Util.fun(memo[2], 15, ' ', false) + Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + wsnm.PadRight(76, ' ') + Space(256);
                                }
                            }

                        }
                        else if (ks == "聚合支付" )
                        {
                            // Scan-payment memos are "kind/wsnm/amount/authCode", so the indexes
                            // here are one lower than for cards. memo[1] is the original order
                            // string, sent in the 219-character tail.
                            originalAmount = memo[2];
                            originalAuthCode = memo[3];
                            output.TransType = TransType.Return;
                            if (ls_amount == originalAmount && !string.IsNullOrEmpty(originalAuthCode))
                            {
                                
                                sendStr = "73" + originalAuthCode + Space(6) + ls_posId + ls_operId + Space(29) + "U" + wsnm.PadRight(76, ' ') + Space(37) + Util.fun(memo[1], (38 + 181), ' ', false);
                            }
                            else
                            {
                              
                                sendStr = "73" + ls_amount + Space(6) + ls_posId + ls_operId + Space(29) + "U" + wsnm.PadRight(76, ' ') + Space(37) + Util.fun(memo[1], (38 + 181), ' ', false);
                            }
                        }
                        else if (ks=="立减聚合支付")
                        {
                            // This kind always sends the current amount and uses marker "H" rather
                            // than "U"; it never sends the auth code.
                            output.TransType = TransType.Return;
                            sendStr = "73" + ls_amount + Space(6) + ls_posId + ls_operId + Space(29) + "H" + wsnm.PadRight(76, ' ') + Space(37) + Util.fun(memo[1], (38 + 181), ' ', false);
                        }
                        else 
                        {
                            // Any other kind stored in the memo, for example "分期付款" mistyped, ends
                            // here without a native call.
                            output.MessageText = string.Format("[{0}]不支持退货！",ks);
                            return output;
                        }
                    }
                    else
                    {
                        output.MessageText = "退货信息异常";
                        return output;
                    }
                    #endregion
                    break;
                case "P": // 打印签购单
                    output.TransType = TransType.PrintTheTrans;
                    // An empty ReferenceNo turns a reprint of a given transaction into a reprint
                    // of the last one, with "000000" sent as the reference. The caller's input
                    // object is changed too.
                    if (input.ReferenceNo.Length == 0)
                    {
                        input.ReferenceNo = "000000";
                        output.TransType = TransType.PrintLast;
                    }

                    #region 查询参考号
                    sendStr = "12" + Space(12) + Util.fun(input.ReferenceNo, 6, '0', true) + ls_posId + ls_operId + Space(29) + "H" + wsnm.PadRight(76, ' ') + Space(256);
                    #endregion
                    break;
                case "I": // 查询
                    output.TransType = TransType.Query;
                    sendStr = "03" + Space(12) + Space(6) + ls_posId + ls_operId + Space(29) + "H" + wsnm.PadRight(76, ' ') + Space(256);
                    break;
                case "0": // 结算
                    output.TransType = TransType.Settle;
                    sendStr = "14" + Space(12) + Space(6) + ls_posId + ls_operId + Space(29) + "H" + wsnm.PadRight(76, ' ') + Space(256);
                    break;
                case "F":  //流水单号查询
                    output.TransType = TransType.lookup;
                    // Without a reference number the lookup frame ends in 256 spaces. With one,
                    // the reference is padded to 219 characters in the same tail position that the
                    // scan query below uses for the original order string.
                    if (input.ReferenceNo.Length == 0)
                    {
                        sendStr = "74" + Space(67) + "U" + wsnm.PadRight(76, ' ') + Space(256);
                    }
                    else 
                    {
                        sendStr = "74" + Space(67) + "U" + wsnm.PadRight(76, ' ') + Space(37) + input.ReferenceNo.PadRight(219,' ');
                    }
                    break;
                // Sign-in sends only the terminal and operator ids after 18 spaces, and leaves
                // output.TransType unset.
                case "A":
                    sendStr = "35" + Space(18) + ls_posId + ls_operId + Space(29) + "H" + wsnm.PadRight(76, ' ') + Space(256);
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            // The native side writes its reply into this buffer, which starts as 1024 spaces so
            // the marshaller passes at least that much room.
            StringBuilder ls_outdata = new StringBuilder(Util.Space(1024));
            try
            {
                // The receipt path is always returned as PrintFile, so an earlier receipt is
                // removed first and cannot pass as this call's output.
                if (File.Exists(ReceiptFile))
                    File.Delete(ReceiptFile);

                // The flag is false only while CardTrans runs. The catch and finally both set it
                // back, so an exception cannot leave it false.
                Config.IsCancelPay = false;
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {
                    // BeginInvoke runs the dialog on a thread-pool thread. It is shown only for
                    // scan payments and does not block the CardTrans call that follows.
                    Action act = () =>
                    {
                        FrmManager frmTips = new FrmManager();
                        frmTips.ShowDialog();
                    };
                    act.BeginInvoke(null, null);
                }

                GLog.WriteLog("传入参数：" + sendStr);
                
                CardTrans(sendStr, ls_outdata);

                Config.IsCancelPay = true;

                GLog.WriteLog("传出参数：" + ls_outdata.ToString());

            }
            catch (Exception e)
            {
                Config.IsCancelPay = true;
                GLog.WriteLog("银联接口异常：" + e.Message);
                output.MessageText = ("银联接口异常：" + e.Message);
                return output;
            }
            finally
            {
                Config.IsCancelPay = true;
            }


            // The first six characters are the reply code. Only "000000" counts as success below.
            string ls_response = ls_outdata.ToString().Substring(0, 6);
            string isQuery = "是";
            //聚合支付返回未知，查询交易
            if (ls_response != "000000" && ks == "聚合支付" && ls_response!="P000X9" && !string.IsNullOrEmpty(input.MerchantNo))
            {
                // Each query gets a fresh 30-character order string, and the original wsnm goes in
                // the tail to identify the payment being looked up. The loop ends only on a
                // "000000" reply or when the operator answers "否".
                bool lq = true;
                while (lq)
                {
                    if (isQuery == "是")
                    {
                        string queryRandomDigits = string.Empty;
                        System.Random rd1 = new System.Random();
                        while (queryRandomDigits.Length < 2)
                        {
                            queryRandomDigits += rd1.Next(9);
                        }

                        DateTime curTime1 = DateTime.Now;


                        string orderId1 = curTime1.ToString("yyMMddHHmmssffff");
                        string wsnm1 = GetLastStr(input.MerchantNo, 12).ToString() + orderId1 + queryRandomDigits;///银联收单机构编号（12）+ 支付订单号(16)+随机数（2）

                        // This frame has the same layout as the "F" lookup frame, with the
                        // original order string in place of a reference number.
                        string sendStr1 = "74" + Space(67) + "U" + wsnm1.PadRight(76, ' ') + Space(37) + wsnm.PadRight(219, ' ');
                        GLog.WriteLog("查询传入参数：" + sendStr1);
                        ls_outdata = new StringBuilder(Util.Space(1024));
                        CardTrans(sendStr1, ls_outdata);
                        GLog.WriteLog("查询传出参数：" + ls_outdata.ToString());
                        if (ls_outdata.Length < 1)
                        {
                            lq = true;
                        }
                        else
                        {
                            ls_response = ls_outdata.ToString().Substring(0, 6);
                            if (ls_response != "000000")
                            {
                                lq = true;
                            }
                            else
                            {
                                lq = false;
                                break;
                            }
                        }
                    }
                    // After each failed query the operator is asked whether to continue. "是"
                    // queries again after a one-second pause, "否" returns a failure, and any other
                    // value loops back to this dialog without querying.
                    FrmBankSelectquery0981 frmTime = new FrmBankSelectquery0981();
                    frmTime.ShowDialog();
                    isQuery = frmTime.bankNo;
                    frmTime.Dispose();
                    if (isQuery == "否")
                    {
                        output.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
                        GLog.WriteLog(output.MessageText);
                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return output;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }

            // The reply is converted back to GB2312 bytes, so the offsets below count bytes: a
            // Chinese character takes two bytes there but only one char in the string.
            Encoding eco = Encoding.GetEncoding("GB2312");
            byte[] result = eco.GetBytes(ls_outdata.ToString());
            ls_response = eco.GetString(result, 0, 6).Trim();
            if (ls_response == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    //银行卡号
                    string cardId = eco.GetString(result, 64, 19).Trim();

                    // An empty card field is replaced by nineteen 9s, so callers always get a
                    // non-empty CardNo.
                    if (cardId.Trim() == "")
                    {
                        cardId = "9999999999999999999";
                    }
                    //备注
                    string ls_cardMemo = "";

                    string authCode = eco.GetString(result, 183, 12).Trim(); //授权码 


                    string ls_refno = eco.GetString(result, 46, 6).Trim(); //系统参考号(退货检索参考号)
                    string ls_czckh = eco.GetString(result, 89, 12).Trim(); //银联返回信息(交易金额)

                    if (ks == "分期付款")
                    {
                        // Each memo layout must match what the cancel and refund branches split.
                        // For example, a scan payment stores "聚合支付/<order>/000000001234/<auth>",
                        // and a refund later reads memo[1], memo[2] and memo[3].
                        ls_cardMemo = ks + "/" + ls_refno + "/" + ls_czckh + "/" + eco.GetString(result, 159, 2) + "/" + ls_amount + "/" + authCode;
                    }
                    else if (ks == "聚合支付")
                    {
                        // On success the order string is replaced by the 32 bytes at offset 273 of
                        // the reply, so a later refund references the value that was returned
                        // rather than the one sent.
                        wsnm = eco.GetString(result, 273, 32).Trim();
                        ls_cardMemo = ks + "/" + wsnm.Trim() + "/" + ls_amount + "/" + authCode;
                    }
                    else if (ks == "银行卡" || ks == "立减银行卡"|| ks == "立减银行卡挥卡")
                    {
                        ls_cardMemo = ks + "/" + ls_refno + "/" + ls_czckh + "/" + ls_amount + "/" + authCode;
                    }
                    else if (ks == "立减聚合支付")
                    {
                        wsnm = eco.GetString(result, 273, 32).Trim();
                        ls_cardMemo = ks + "/" + wsnm.Trim() + "/" + ls_amount + "/" + authCode;
                    }
                    // The amount is copied from the input rather than parsed from the reply. The
                    // merchant and terminal numbers come from fixed 15-byte fields.
                    output.Response = 1;
                    output.CardNo = cardId;
                    output.Amount = input.Amount;
                    output.MerchantNo = eco.GetString(result, 101, 15).Trim();
                    output.TerminalNo = eco.GetString(result, 116, 15).Trim();
                    //银行交易参考号
                    if (string.IsNullOrEmpty(ls_refno))
                    {
                        // An empty reference number becomes "123456", so ReferenceNo is never
                        // empty on a successful payment, cancel or refund.
                        output.ReferenceNo = "123456";
                    }
                    else
                    {
                         output.ReferenceNo = ls_refno;
                    }
                   
                    output.PrintFile = ReceiptFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = ls_cardMemo;
                    output.MessageText = "";
                }
                else
                {
                    // Successful query, settle, print, lookup and sign-in results carry no card
                    // data. Only the receipt path and operator fields are filled.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ReceiptFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo ="";
                    output.MessageText = "";
                }
            }
            else
            {
                output.Response = 0;
                // On failure the message holds the trimmed reply code and the whole trimmed reply,
                // separated by a line break.
                output.MessageText = "返回码:" + ls_response + ",详细信息如下:" + "\r\n" + ls_outdata.ToString().Trim();
            }
            return output;
        }


        /// <summary>
        /// PadLeft on an empty string returns count spaces, for example Space(3) is "   ", and
        /// Space(0) is empty.
        /// </summary>
        protected string Space(int count)
        {
            string blank = string.Empty;
            blank = blank.PadLeft(count, ' ');
            return blank;
        }
        /// <summary>
        /// 根据字符串长度进行截取
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Keeps the last num characters. For example, a 14-character string with num 12 starts
            // at index 2. Strings of num characters or fewer are returned unchanged.
            int startIndex = 0;
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }
    }
}
