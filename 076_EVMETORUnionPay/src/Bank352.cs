/*
 * Bank352 turns each generic transaction request into a JSON-style request object, sends it
 * through the native APOSBankTrans entry point and converts the reply into a BankParm. Request
 * maps the transaction type to a one-letter code. CallMeth fills a Pay352info from that code and
 * the input, serializes it, calls the native function and deserializes the reply into ret352info.
 * For scan payments that get no reply or a non-"00" code, the cashier is asked in a loop whether
 * to query the same generated order number again. Successful payments write a '/'-separated Memo.
 * The cancel and return paths later split that Memo to find the original trace number, reference
 * number or order number.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CommonUtils;




namespace EVMETOR.UnionPay
{
    public class Bank352 : BankBase
    {
        public Bank352()
        {
            BankCode = "352";
            BankName = "建行智能POS支付V1.3";
            NeedRefNo = false;
        }
        /// <summary>
        /// The native call receives ANSI strings. The reply is written into the second
        /// StringBuilder, which CallMeth pre-fills with 2048 spaces so that the marshaled buffer
        /// has room for it.
        /// </summary>
        [DllImport(@"c:\gmc\BlueComClient.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        extern static UInt32 APOSBankTrans(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// 输入参数
        /// </summary>
        public class Pay352info
        {
            public string transId { get; set; }         //交易类型
            /// <summary>
            /// CallMeth fills this with the amount in cents, left-padded with zeros to 12 digits;
            /// for example, 12.34 is sent as 000000001234.
            /// </summary>
            public string amount { get; set; }          //金额
            public string isNeedPrintReceipt { get; set; }  //	是否打印小票1： 打印 0： 不打印
            /// <summary>
            /// CallMeth builds this from a millisecond timestamp plus a random number. The retry
            /// loop reuses the same value to query the payment it just attempted.
            /// </summary>
            public string lsOrderNo { get; set; }         //流水号上层保证唯一
            public string inputRemarkInfo { get; set; }   //监管方备注
            /// <summary>
            /// For scan payments this holds the trimmed scanned code. For scan refunds it holds
            /// segment 1 of the stored Memo, which is the order number saved at payment time.
            /// </summary>
            public string qrCodeParam { get; set; }            //二维码扫描值
            public string traceNo { get; set; }           //批次号 重打印使用
            public string orgTraceNo { get; set; }        //原交易凭证号 撤销使用
            public string orgRefNo { get; set; }          //原交易参考号 退货使用
            public string transDate { get; set; }         //原交易日期   退货时传入原日期 非必填字段
        }
        /// <summary>
        /// 返回参数
        /// </summary>
        public class ret352info
        {
            /// <summary>
            /// CallMeth treats only "00" as success. For scan payments, any other value starts the
            /// cashier-driven retry loop.
            /// </summary>
            public string resCode { get; set; }         //响应码
            public string resMsg { get; set; }          //响应码描述
            /// <summary>
            /// traceNo, refNo and cardNo are read only on the bank-card path, where they become
            /// Memo segments and the returned card number.
            /// </summary>
            public string traceNo { get; set; }         //凭证号
            public string refNo { get; set; }         //参考号
            public string cardNo { get; set; }         //卡号
        }







        /// <summary>
        /// PrintLast and PrintTheTrans share code "P". CallMeth tells them apart by whether
        /// ReferenceNo is blank. Unmapped types get a BankParm carrying only a message, with
        /// Response left at its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle: return CallMeth(input, "0");
                case TransType.QueryLast: return CallMeth(input, "Q");
                default: return new BankParm { MessageText = "没有此接口" };
            }

        }

        /// <summary>
        /// Pads the string on the right with spaces to len characters. A string already longer than
        /// len is returned whole, not cut.
        /// </summary>
        private char[] fun(int len, string str)
        {

            return str.PadRight(len, ' ').ToCharArray();

        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            string r = Util.Space(1024);
            // This 2048-space builder is the reply buffer for APOSBankTrans. Its trimmed content
            // is later copied into r.
            StringBuilder r1 = new StringBuilder(Space(2048));
            // Response stays 0 (failure) on every early return. It is set to 1 only in the "00"
            // success branches.
            ret.Response = 0;
            string amount = string.Empty;
            string retPrint = string.Empty;
            Pay352info ret352Pay = new Pay352info();
            string paymethod = "";
            //每次随机其流水号
            Random random = new Random();
            // The order number is a 17-digit timestamp (yyyyMMddHHmmssfff) followed by
            // Next(9999999), which yields 0 to 9999998 with no padding. The total length therefore
            // runs from 18 to 24 characters.
            string lsOrderNo = string.Format("{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), random.Next(9999999));
            ret352Pay.lsOrderNo = lsOrderNo;
            ret352Pay.inputRemarkInfo = "示例收银";

            if (ls_transType == "C")
            {
                // With AutoFlag "2" the cashier picks the source in a dialog. An empty choice
                // cancels. "银行卡" clears PayCode so the bank-card branch below is taken. Any other
                // choice uses the scanned code from the dialog.
                if (input.AutoFlag == "2")
                {
                    FrmBankchoose146 f = new FrmBankchoose146(ls_transType=="C");
                    f.ShowDialog();
                    string bankChoose = f.bankNo;
                    if (string.IsNullOrEmpty(bankChoose))
                    {
                        ret.MessageText = "收银员取消交易!";
                        return ret;
                    }

                    else if (bankChoose == "银行卡")
                    {
                        input.PayCode = "";
                    }
                    else
                    {
                        input.PayCode = f.QrCode;
                    }

                }
            }



            // A PayCode of "11" on a payment starts recovery of an earlier order. It runs only if
            // today's history file exists; otherwise the code is rejected as a wrong barcode.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The date is UTC plus eight hours, so the history file name follows that clock
                // rather than the machine's local time zone.
                DateTime dt = DateTime.UtcNow.AddHours(8);
                var filename = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                string Localpath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                var filenewpath = Localpath + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (File.Exists(filenewpath))
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    string retinfo = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // The selected record is '|'-separated. Field 0 is the order number, field 1
                    // is the amount with two decimals, and field 3 is the pay code.
                    string[] wantinfo = retinfo.Split('|');
                    // The match is a text comparison. An input of 12.5 formats as "12.50" and must
                    // equal field 1 exactly before the query code "M" replaces the payment.
                    if (input.Amount.ToString("F2") == wantinfo[1])
                    {
                        ls_transType = "M";
                        input.Memo = wantinfo[0];
                        input.PayCode = wantinfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }
                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }
            }
            switch (ls_transType)
            {
                case "C":
                    ret.TransType = TransType.Pay;
                    // Convert.ToInt32 on a decimal rounds to the nearest integer. For example,
                    // 12.34 × 100 gives 1234, which is padded to 000000001234.
                    int i = Convert.ToInt32(input.Amount * 100);
                    amount = i.ToString().PadLeft(12, '0');
                    ret352Pay.amount = amount;
                    //银行卡
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        paymethod = "银联卡";
                        ret352Pay.transId = "消费";
                        break;
                    }
                    //扫码支付
                    else
                    {
                        // A scanned code is accepted only if its raw length exceeds 12 and its
                        // trimmed length is under 25; an 18-digit code passes, a 12-character one
                        // does not. Util.confirmPayType must then return a non-empty method name.
                        if (input.PayCode.Length > 12 && input.PayCode.Trim().Length < 25)
                        {
                            paymethod = Util.confirmPayType(input.PayCode);
                            if (string.IsNullOrEmpty(paymethod) || paymethod == "")
                            {
                                ret.MessageText = "只支持微信支付宝银联二维码！";
                                return ret;
                            }
                            ret352Pay.transId = "聚合扫码支付";
                            ret352Pay.qrCodeParam = input.PayCode.Trim();
                            break;
                        }
                        else
                        {
                            ret.MessageText = "请扫码交易!";
                            return ret;
                        }
                    }
                // Both the cancel and return codes land here. Whether a void or a refund is sent
                // depends on the stored Memo, the date gap and the amount, not on which code was
                // requested.
                case "D":
                case "R":

                    ret.TransType = TransType.Cancel;
                    //获得交易日期和现在日期的差值
                    DateTime dtDate = DateTime.Now.Date;
                    DateTime dtOldDate = input.OperDate.Date;
                    int dtYear = dtOldDate.Year;
                    // The original date is built as four-digit year plus zero-padded month and day
                    // (yyyyMMdd). It is sent only with card refunds.
                    string dtOldDateSX_422 = dtYear.ToString() + dtOldDate.Month.ToString().PadLeft(2, '0') + dtOldDate.Day.ToString().PadLeft(2, '0');
                    // Both dates are truncated to midnight, so the gap counts calendar days; a
                    // payment made earlier today gives 0.
                    int paytimeapart = (dtDate - dtOldDate).Days;
                    i = Convert.ToInt32(input.Amount * 100);
                    amount = i.ToString().PadLeft(12, '0');
                    // The Memo follows the format written on success: "银联卡/trace/ref/amount" for
                    // cards and "method/orderNo/amount" for scans. The indexes used below depend
                    // on those positions.
                    string[] retflowcode = input.Memo.Split('/');
                    paymethod = retflowcode[0];
                    string cancelMoney = "";
                    if (paymethod == "银联卡")
                    {
                        {
                            cancelMoney = retflowcode[3].ToString();
                        }
                        // A card payment made today and cancelled for its full amount is voided
                        // with its trace number. For example, 100.00 paid today and cancelled for
                        // 100.00 is a void. A partial amount or an earlier day gives a refund with
                        // the reference number and original date.
                        if ((paytimeapart >= 0) && (paytimeapart < 1) && input.Amount == Convert.ToDecimal(cancelMoney))
                        {
                            GLog.WriteLog("调用银联卡撤销接口");
                            ret.TransType = TransType.Cancel;
                            ret352Pay.transId = "撤销";
                            ret352Pay.amount = amount;
                            ret352Pay.orgTraceNo = retflowcode[1].ToString();
                            break;
                        }
                        else
                        {
                            GLog.WriteLog("调用银联卡退货接口");
                            ret.TransType = TransType.Return;
                            ret352Pay.transId = "退货";
                            ret352Pay.amount = amount;
                            ret352Pay.orgRefNo = retflowcode[2].ToString();
                            ret352Pay.transDate = dtOldDateSX_422;
                            break;
                        }
                    }
                    else
                    {
                        // Scan payments are always refunded by order number, whatever the date or
                        // amount.
                        ret.TransType = TransType.Cancel;
                        ret352Pay.transId = "聚合扫码退货";
                        ret352Pay.amount = amount;
                        ret352Pay.qrCodeParam = retflowcode[1].ToString();
                        break;
                    }
                case "I":
                    ret.TransType = TransType.Query;
                    ret352Pay.transId = "余额查询";
                    break;
                case "0":
                    ret.TransType = TransType.Settle;
                    ret352Pay.transId = "结算";
                    break;
                case "P":
                    ret.TransType = TransType.PrintLast;
                    // A blank ReferenceNo reprints the last receipt. Otherwise the value is sent
                    // as a trace number padded to six digits; for example, "123" becomes "000123".
                    if (string.IsNullOrEmpty(input.ReferenceNo.Trim()))
                    {
                        ret352Pay.transId = "重打印上笔";
                    }
                    else
                    {
                        ret352Pay.transId = "重打印任意一笔";
                        ret352Pay.traceNo = input.ReferenceNo.ToString().PadLeft(6, '0');
                    }
                    break;
                case "A":
                    ret.TransType = TransType.SignIn;
                    ret352Pay.transId = "签到";
                    break;
                // The history record's order number replaces the generated one. The payment method
                // is recomputed from the stored pay code, so the success Memo names the right
                // method.
                case "M":
                    ret.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    ret352Pay.transId = "聚合支付异常订单查询";
                    ret352Pay.lsOrderNo = input.Memo;
                    paymethod = Util.confirmPayType(input.PayCode);
                    break;
                default: ret.MessageText = "没有此交易类型"; return ret;
            }
            try
            {
                if (System.IO.File.Exists(retPrint))
                {
                    System.IO.File.Delete(retPrint);
                }
                // Any exception from serialization or from the native call ends the method with
                // the message and Response 0.
                string a = HttpClient.SerializeObject(ret352Pay);
                GLog.WriteLog("传入参数：" + a.ToString());
                StringBuilder str = new StringBuilder(a);
                APOSBankTrans(str, r1);
                GLog.WriteLog("传出参数：" + r1.ToString());
            }
            catch (Exception e)
            {
                GLog.WriteLog("银联接口异常，" + e.Message);
                ret.MessageText = "银联接口异常，" + e.Message;
                return ret;
            }
            string ret352_resCode = "";
            string ret352_resMsg = "";
            bool dowork = false;
            r = r1.ToString().Trim();
            // An empty reply is treated as an unknown outcome. For scan payments the order details
            // are logged through WriteLog_error_new, and dowork marks the payment for the retry
            // loop.
            if (r.Length < 1)
            {
                dowork = true;
                if (ls_transType == "C" && paymethod != "银联卡")
                {
                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode, lsOrderNo, input.Amount.ToString("F2"));
                }
            }
            else
            {
                ret352info retInfo = HttpClient.DeserializeObject<ret352info>(r.ToString());
                if (retInfo == null)
                {
                    ret.MessageText = "返回数据异常";
                    return ret;
                }
                ret352_resCode = retInfo.resCode.Trim();
                // A non-"00" card reply does not enter the loop. It falls through to the final
                // check, which reports the code and message as a failure.
                if (ret352_resCode != "00" && paymethod != "银联卡")
                {
                    dowork = true;
                    ret352_resMsg = retInfo.resMsg.Trim();
                    System.Windows.Forms.MessageBox.Show("银联接口返回:" + ret352_resMsg);
                    if (ls_transType == "C" && paymethod != "银联卡")
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, lsOrderNo, input.Amount.ToString("F2"));
                    }
                }
            }

            // This loop runs only for scan payments. Each round waits 500 ms and asks the cashier.
            // An answer of "否" or an empty answer gives up with Response 0, and the message warns
            // that the terminal's own result is authoritative.
            if (ls_transType == "C" && paymethod != "银联卡")
            {
                while (dowork == true)
                {
                    Thread.Sleep(500);
                    dotNetPOS.FrmBankSelectquery0981 fs = new dotNetPOS.FrmBankSelectquery0981();
                    fs.ShowDialog();
                    string returninfo = fs.bankNo;
                    if (returninfo == "否" || returninfo == "")
                    {
                        ret.MessageText = "扫码类取消交易";
                        GLog.WriteLog(ret.MessageText);
                        MessageBox.Show("扫码类类取消交易,实际交易结果以机器为准！");
                        return ret;
                    }
                    else
                    {
                        try
                        {
                            // Switches the same request object to an order query. Amount and
                            // qrCodeParam stay as set for the payment, and lsOrderNo is reset to
                            // the number generated at the top.
                            ret352Pay.transId = "聚合支付异常订单查询";
                            ret352Pay.lsOrderNo = lsOrderNo;
                            string a = HttpClient.SerializeObject_new(ret352Pay);
                            GLog.WriteLog("补录传入参数为：" + a);
                            StringBuilder str = new StringBuilder(a);
                            Util.Space(1024);
                            StringBuilder str_abc = new StringBuilder(Space(2048));
                            APOSBankTrans(str, str_abc);
                            r = str_abc.ToString().Trim();
                            GLog.WriteLog("补录传出参数为：" + r.ToString());
                            // An empty or unparseable query reply keeps dowork true. The cashier
                            // is asked again on the next round.
                            if (r.Length < 1)
                            {
                                dowork = true;
                                continue;
                            }
                            else
                            {
                                ret352info retInfo = HttpClient.DeserializeObject<ret352info>(r);
                                if (retInfo == null)
                                {
                                    dowork = true;
                                    continue;
                                }
                                ret352_resCode = retInfo.resCode.Trim();
                                if (ret352_resCode == "00")
                                {
                                    dowork = false;
                                    break;
                                }
                                else
                                {
                                    dowork = true;
                                    ret352_resMsg = retInfo.resMsg.Trim();
                                    System.Windows.Forms.MessageBox.Show("银联接口返回:" + ret352_resMsg);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            string error1 = "连接银联pos失败:" + e.Message;
                            System.Windows.Forms.MessageBox.Show(error1);
                            GLog.WriteLog("银联接口异常：" + error1);

                            // Exceptions during a query round are shown and logged, then the loop
                            // asks the cashier again rather than failing the payment.
                            continue;
                        }

                    }

                }
            }

            //银联卡或者上面的扫码被扫成功跳出循环会返回下面值
            //返回的r直接用于反序列化
            ret352info old_ret352body = HttpClient.DeserializeObject<ret352info>(r.ToString());
            if (old_ret352body == null)
            {
                ret.MessageText = "返回数据异常";
                return ret;
            }
            ret352_resCode = old_ret352body.resCode.Trim();
            if (ret352_resCode == "00")
            {
                // Payments, cancels, returns and recovered queries return Memo and reference data.
                // Balance query, settlement, reprint and sign-in succeed with empty fields.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
                {
                    // Scan payments report a card number of twenty 9s; the card path replaces it
                    // with the card number from the reply.
                    string resString = "99999999999999999999";
                    string refString = string.Empty;
                    string QRcodeinfo = string.Empty;
                    string reqString = string.Empty;

                    // The amount is rounded to two decimals and stored as the last Memo segment.
                    // The card cancel path reads it back with Convert.ToDecimal to decide between
                    // void and refund.
                    string resString_SX = SISString.TryStr(System.Math.Round(SISString.TryDec(input.Amount), 2));
                    if (paymethod == "银联卡")
                    {
                        reqString = old_ret352body.traceNo.Trim();
                        refString = old_ret352body.refNo.Trim();
                        resString = old_ret352body.cardNo.Trim();
                        // Card Memo: the method marker, the trace number, the reference number and
                        // the amount. Positions 1, 2 and 3 are read by the cancel and return
                        // branches.
                        QRcodeinfo = paymethod + "/" + reqString + "/" + refString + "/" + resString_SX;
                    }
                    else
                    {
                        // Scan Memo: the method, the order number and the amount. A recovered
                        // order keeps the history file's order number, so a later refund targets
                        // that order.
                        refString = ls_transType == "M" ? input.Memo : lsOrderNo;
                        QRcodeinfo = paymethod + "/" + refString + "/" + resString_SX;
                    }
                    ret.Response = 1;
                    ret.CardNo = resString;

                    ret.Amount = input.Amount;
                    // Card payments return the terminal trace number. Scan payments have no trace
                    // number and return the literal "123456".
                    if (string.IsNullOrEmpty(reqString))
                    {
                        ret.ReferenceNo = "123456";
                    }
                    else
                    {
                        ret.ReferenceNo = reqString;
                    }
                    ret.PrintFile = retPrint;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = QRcodeinfo;
                    ret.MessageText = "";
                }
                //查询和打印上一笔
                else
                {
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = retPrint;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
                return ret;
            }
            else
            {
                ret352_resMsg = old_ret352body.resMsg.Trim();
                // The failure text joins the response code directly with its description.
                ret.MessageText = "交易失败，响应码：" + ret352_resCode + ret352_resMsg;
            }
            return ret;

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
        /// <summary>
        /// Keeps the last num characters; for example, ("12345678", 4) gives "5678". Strings no
        /// longer than num are returned unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);

            }
            return str;



        }
    }
}
