/*
 * Drives a card and QR-code payment terminal through the CardTrans entry point of sldll.dll.
 * Request maps each transaction type to a one-letter code. CallMeth builds a fixed-width request
 * string for that code, deletes the old receipt file, calls the DLL, and reads the reply at fixed
 * GB2312 byte offsets into a BankParm. For a sale, a chooser dialog supplies the payment method
 * and any QR code or discount data. A successful sale writes the method and voucher/reference data
 * into Memo, which a later cancel or return splits on '/' to rebuild its request.
 */
using System;
using System.IO;
using System.Text;

namespace EVMETOR.UnionPay
{
    using System.Runtime.InteropServices;
    using TrustPay.Client;
    using TrustPay.Common;

    class Bank253 : BankBase
    {
        /// <summary>
        /// Sends the request string and fills str_output with the reply. The int result is not
        /// read; CallMeth takes the outcome from the first six bytes of str_output.
        /// </summary>
        [DllImport(@"C:\RPC\sldll.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int CardTrans(string str_input, StringBuilder str_output);

        public Bank253()
        {
            this.BankCode = "253";
            this.BankName = "新利RUNPOS-MISPOS(Ver2.5.1)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P", and CallMeth tells them apart by whether
        /// ReferenceNo is empty. Any type not listed gets a BankParm with only a message, and no
        /// DLL call is made.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费付款
                    return CallMeth(input, "C");

                case TransType.Cancel: //消费撤销
                    return CallMeth(input, "D");

                case TransType.Return: //退货
                    return CallMeth(input, "R");

                case TransType.Query: //查询余额
                    return CallMeth(input, "I");

                case TransType.SignIn:  //签到
                    return CallMeth(input, "A");

                case TransType.PrintLast:  //打印最近一笔
                case TransType.PrintTheTrans:  //打印最近的交易
                    return CallMeth(input, "P");

                case TransType.Settle: //结算
                    return CallMeth(input, "0");
                case TransType.lookup: //查询交易
                    return CallMeth(input, "F");              
                default:
                    BankParm output = new BankParm();
                    output.MessageText = "没有此接口";
                    return output;
            }
        }

        /// <summary>
        /// 交易方式
        /// 银行卡、立减银行卡、分期付款、聚合支付、立减微信支付宝、立减银联二维码、立减云闪付
        /// </summary>
        /// <param name="ls_transType">交易方式：A-签到,C-消费,D-消费撤销,R-退货,I-查询,P-重印,0-结算,F-查询交易</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return reports failure. Only the success
            // branches below set it to 1.
            BankParm output = new BankParm();
            output.Response = 0;
            // Default receipt file. Settlement switches it to transtotal.txt. Whichever file is
            // chosen is deleted before the DLL call and returned as PrintFile.
            string BankPrintFiles = @"C:\RPC\bank\Receipt.txt";

            // Converts the amount to cents, e.g. 12.34 becomes 1234, which Util.fun then fits into
            // the 12-character amount field.
            Int32 amt = Convert.ToInt32(input.Amount * 100); //POS送过来的交易金额
            string strAmt = Util.fun(amt.ToString(), 12, '0', true);

            //终端编号 (10)
            string posno = Util.fun(input.PosID.Trim(), 10, ' ', false);

            //操作员号 (10)
            string operno = Util.fun(input.OperID.Trim(), 10, ' ', false);

            string ls_in = "";
            string type = "";                     //交易方式

            //商户订单号：时间戳 + 12位随机数
            string rnd = string.Empty;
            // The merchant order number is the 18-character yyyyMMddHHmmssffff timestamp plus 12
            // random digits, so 30 characters, later padded to 76. A new Random is created on each
            // call.
            Random random = new Random();
            while (rnd.Length < 12)
            {
                rnd = rnd + random.Next(9).ToString();
            }
            string timestamp = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            string orderno = timestamp + rnd;

            // Each branch builds one positional request, so field widths must stay aligned. When
            // every part is at its stated width the total is 402 characters, e.g.
            // 2+12+6+10+10+29+1+76+37+219 for the QR sales. The first two characters select the
            // operation. The single marker after the 29-character block is "U" for QR-code methods
            // and "H" for card methods.
            switch (ls_transType)
            {
                case "C": //消费
                    {
                        output.TransType = TransType.Pay;
                        // The dialog supplies bankNo (the method name), QrCode and Prefer. An
                        // empty bankNo means the cashier closed it without choosing, and no
                        // request is sent.
                        FrmBankchoose145 frm = new FrmBankchoose145();
                        frm.ShowDialog();
                        type = frm.bankNo;
                        if (string.IsNullOrEmpty(type))
                        {
                            output.MessageText = "收银员取消交易!";
                            return output;
                        }

                        switch (type)
                        {
                            case "聚合支付":
                                // Aggregate payment leaves the 37-character block blank; the
                                // discount methods below put frm.Prefer there.
                                ls_in = "72" + strAmt + Space(6) + posno + operno + Space(29) + "U" + orderno.PadRight(76, ' ') + Space(37) + frm.QrCode.PadRight(219, ' ');
                                break;
                            case "立减银联二维码":
                                ls_in = "67" + strAmt + Space(6) + posno + operno + Space(29) + "U" + orderno.PadRight(76, ' ') + frm.Prefer.PadRight(37, ' ') + frm.QrCode.PadRight(219, ' ');
                                break;
                            case "立减云闪付":
                                ls_in = "66" + strAmt + Space(6) + posno + operno + Space(29) + "U" + orderno.PadRight(76, ' ') + frm.Prefer.PadRight(37, ' ') + frm.QrCode.PadRight(219, ' ');
                                break;
                            case "立减微信支付宝":
                                ls_in = "59" + strAmt + Space(6) + posno + operno + Space(29) + "U" + orderno.PadRight(76, ' ') + frm.Prefer.PadRight(37, ' ') + frm.QrCode.PadRight(219, ' ');
                                break;
                            case "立减银行卡":
                                ls_in = "58" + strAmt + Space(6) + posno + operno + Space(29) + "H" + orderno.PadRight(76, ' ') + frm.Prefer.PadRight(37, ' ') + Space(219);
                                break;
                            case "分期付款":
                                // For instalments, Prefer goes into a 6-character slot inside the
                                // 29-character block (15+6+8=29), and the 37+219 tail becomes 256
                                // spaces.
                                ls_in = "19" + strAmt + Space(6) + posno + operno + Space(15) + frm.Prefer.PadRight(6, ' ') + Space(8) + "H" + orderno.PadRight(76, ' ') + Space(256);
                                break;
                            case "银行卡":
                                ls_in = "01" + strAmt + Space(6) + posno + operno + Space(29) + "H" + orderno.PadRight(76, ' ') + Space(256);
                                break;
                            default:
                                output.MessageText = "未知交易方式!";
                                return output;
                        }
                    }
                    break;

                case "D": //消费撤销
                case "R": //退货退款
                    {
                        // Memo comes from an earlier successful sale, as
                        // "method/voucher/reference" or "method/order number", plus an instalment
                        // field for instalments. The length guard rejects a bare method name such
                        // as "银行卡" (3 characters).
                        if (input.Memo.Length > 4)
                        {
                            string[] arry = input.Memo.Split('/');
                            type = arry[0];
                            if (type == "银行卡" || type == "立减银行卡" || type == "分期付款")
                            {
                                // sj is the number of whole days from the original OperDate to
                                // today. For 0 (same day) a cancel is sent with the voucher. A
                                // past date gives a positive value and a future date a negative
                                // one; both take the return branch, with the reference number and
                                // the original date.
                                DateTime currentDate = DateTime.Now;
                                DateTime currentyyDate = currentDate.Date;
                                DateTime inytymd = input.OperDate.Date;
                                TimeSpan ts2 = currentyyDate - inytymd;
                                int sj = ts2.Days;
                                if (sj >= 0 && sj < 1) //当天撤销
                                {
                                    output.TransType = TransType.Cancel;
                                    if (type == "分期付款")
                                    {
                                        // Instalment cancel: arry[1] is the voucher and arry[3] is
                                        // the two-byte instalment field that was stored at sale
                                        // time.
                                        ls_in = "25" + strAmt + Util.fun(arry[1], 6, ' ', false) + posno + operno + Space(15) + Util.fun(arry[3], 6, ' ', false) + Space(8) + "H" + orderno.PadRight(76, ' ') + Space(256);
                                    }
                                    else
                                    {
                                        ls_in = "02" + strAmt + Util.fun(arry[1], 6, ' ', false) + posno + operno + Space(29) + "H" + orderno.PadRight(76, ' ') + Space(256);
                                    }
                                }
                                else
                                {
                                    output.TransType = TransType.Return;
                                    if (type == "分期付款")
                                    {
                                        // Instalment return: arry[2] is the reference number in
                                        // the 15-character slot. The original date (yyyyMMdd)
                                        // fills the 8-character slot.
                                        ls_in = "29" + strAmt + Space(6) + posno + operno + Util.fun(arry[2], 15, ' ', false) + Util.fun(arry[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + orderno.PadRight(76, ' ') + Space(256);
                                    }
                                    else
                                    {
                                        ls_in = "09" + strAmt + Util.fun(arry[1], 6, ' ', false) + posno + operno + Util.fun(arry[2], 15, ' ', false) + Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + orderno.PadRight(76, ' ') + Space(256);
                                    }
                                }
                            }
                            else if (type == "聚合支付")
                            {
                                output.TransType = TransType.Return;
                                // For QR-code sales, arry[1] is the order number stored at sale
                                // time. It goes into the 219-character field where the sale
                                // carried the QR code.
                                ls_in = "73" + strAmt + Space(6) + posno + operno + Space(29) + "U" + orderno.PadRight(76, ' ') + Space(37) + Util.fun(arry[1], 219, ' ', false);
                            }
                            else if (type == "立减微信支付宝" || type == "立减银联二维码" || type == "立减云闪付")
                            {
                                output.TransType = TransType.Return;
                                // The discount QR methods send the same "73" request layout as
                                // aggregate payment.
                                ls_in = "73" + strAmt + Space(6) + posno + operno + Space(29) + "U" + orderno.PadRight(76, ' ') + Space(37) + Util.fun(arry[1], 219, ' ', false);
                            }
                            else
                            {
                                output.MessageText = string.Format("[{0}]不支持退货！", type);
                                return output;
                            }
                        }
                        else
                        {
                            output.MessageText = "退货信息异常";
                            return output;
                        }
                    }
                    break;

                case "I": //查询余额
                    output.TransType = TransType.Query;
                    // Balance query sends 12 spaces instead of an amount.
                    ls_in = "03" + Space(12) + Space(6) + posno + operno + Space(29) + "H" + orderno.PadRight(76, ' ') + Space(256);
                    break;

                case "0": //结算
                    output.TransType = TransType.Settle;
                    ls_in = "14" + Space(12) + Space(6) + posno + operno + Space(29) + "H" + orderno.PadRight(76, ' ') + Space(256);

                    // A settlement returns this totals file as PrintFile instead of Receipt.txt.
                    BankPrintFiles = @"C:\RPC\bank\transtotal.txt";
                    break;

                case "P": //打印最近一笔
                    {
                        output.TransType = TransType.PrintTheTrans;
                        // With an empty ReferenceNo, the voucher "000000" is sent and the type
                        // becomes PrintLast; otherwise the given voucher is reprinted. This writes
                        // back into the caller's input object.
                        if (input.ReferenceNo.Length == 0)
                        {
                            input.ReferenceNo = "000000";
                            output.TransType = TransType.PrintLast;
                        }
                        ls_in = "12" + Space(12) + Util.fun(input.ReferenceNo, 6, '0', true) + posno + operno + Space(29) + "H" + orderno.PadRight(76, ' ') + Space(256);
                    }
                    break;

                case "F": //查询交易
                    // With no ReferenceNo only the new order number is sent. Otherwise ReferenceNo
                    // fills the 219-character field used for order numbers in QR requests.
                    if (input.ReferenceNo.Length == 0)
                    {
                        output.TransType = TransType.lookup;
                        ls_in = "74" + Space(67) + "U" + orderno.PadRight(76, ' ') + Space(256);
                    }
                    else
                    {
                        ls_in = "74" + Space(67) + "U" + orderno.PadRight(76, ' ') + Space(37) + input.ReferenceNo.PadRight(219, ' ');
                    }
                    break;

                case "A": //签到
                    ls_in = "35" + Space(18) + posno + operno + Space(29) + "H" + orderno.PadRight(76, ' ') + Space(256);
                    break;

                default:
                    output.MessageText = "没有此交易类型";
                    return output;

            }

            //------------------
            StringBuilder out_str = new StringBuilder(Util.Space(1024));

            // Deleting the old receipt first means its presence after the call shows the DLL wrote
            // a new one; the check below relies on that.
            try
            {
                //如果文件存在,则删除打印文件
                if (System.IO.File.Exists(BankPrintFiles))
                {
                    System.IO.File.Delete(BankPrintFiles);
                }
                GLog.WriteLog("传入参数：" + ls_in);
                // Failures to load or call the DLL surface as exceptions, and are returned as a
                // message with Response 0.
                CardTrans(ls_in, out_str);
                GLog.WriteLog("传出参数：" + out_str.ToString());
            }
            catch (Exception e1)
            {
                GLog.WriteLog("银联接口异常：" + e1.Message);
                output.MessageText = "银联接口异常：" + e1.Message;
                return output;
            }

            // The reply is re-encoded as GB2312 and the offsets below count bytes. Each
            // double-byte character before a field therefore moves that field one byte later than
            // its character position.
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("GB2312");
            byte[] encodebyte = encode.GetBytes(out_str.ToString());

            // The return code is the first six bytes; "000000" means success.
            string bankreturn = encode.GetString(encodebyte, 0, 6).Trim();   //返回码

            // A successful sale, cancel or return with no receipt file is still reported with
            // Response 0, and the message says the interface itself succeeded.
            if (!File.Exists("C:\\RPC\\bank\\Receipt.txt"))
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    if (bankreturn == "000000")
                    {
                        GLog.WriteLog("生成打印文件异常.");
                        output.MessageText = "生成打印文件异常.接口返回结果成功";
                        return output;
                    }
                }
            }
            if (bankreturn == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is bytes 64–82. A blank one is replaced by nineteen 9s, so
                    // CardNo is never empty on success.
                    string outcardno = encode.GetString(encodebyte, 64, 19).Trim();  //卡号
                    if (outcardno.Trim() == "")
                    {
                        outcardno = "9999999999999999999";
                    }
                    string outputorderno = "";
                    encode.GetString(encodebyte, 131, 12).Trim();
                    // Voucher bytes 46–51 and reference bytes 89–100 are what the cancel and
                    // return branches later read back as arry[1] and arry[2].
                    string outpotrack = encode.GetString(encodebyte, 46, 6).Trim();  //凭证号
                    string outcode = encode.GetString(encodebyte, 89, 12).Trim();    //参考号

                    // Builds the Memo that the "D"/"R" branch splits. Instalments add the two
                    // bytes at offset 159 as arry[3]. QR methods store the order number this call
                    // generated. For cancels and returns, type comes from the old Memo, so the
                    // same layout is kept.
                    if (type == "分期付款")
                    {
                        outputorderno = type + "/" + outpotrack + "/" + outcode + "/" + encode.GetString(encodebyte, 159, 2);
                    }
                    else if (type == "聚合支付")
                    {
                        outputorderno = type + "/" + orderno.Trim();
                    }
                    else if (type == "银行卡" || type == "立减银行卡")
                    {
                        outputorderno = type + "/" + outpotrack + "/" + outcode;
                    }
                    else if (type == "立减微信支付宝" || type == "立减银联二维码" || type == "立减云闪付")
                    {
                        outputorderno = type + "/" + orderno.Trim();
                    }
                    output.Response = 1;
                    output.CardNo = outcardno;
                    output.Amount = input.Amount;
                    output.MerchantNo = encode.GetString(encodebyte, 101, 15).Trim();
                    output.TerminalNo = encode.GetString(encodebyte, 116, 15).Trim();
                    // When the reply has no voucher, the fixed "123456" is returned as
                    // ReferenceNo.
                    if (string.IsNullOrEmpty(outpotrack))
                    {
                        output.ReferenceNo = "123456";
                    }
                    else
                    {
                        output.ReferenceNo = outpotrack;
                    }

                    output.PrintFile = BankPrintFiles;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = outputorderno;
                    output.MessageText = "";
                }
                else
                {
                    // Query, settlement, print, sign-in and lookup report success without card,
                    // amount or Memo.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = BankPrintFiles;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                output.Response = 0;
                // The failure message includes the return code and the full raw reply.
                output.MessageText = "返回码:" + bankreturn + ",详细信息如下:\r\n" + out_str.ToString().Trim();
            }

            return output;
        }

        /// <summary>
        /// Returns count spaces; 0 gives an empty string, and a negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');

            return s;
        }
    }
}
