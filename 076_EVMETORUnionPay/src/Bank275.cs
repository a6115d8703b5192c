/*
 * Runs bank card and QR payments through a native library. Request turns a transaction type into a
 * one-letter code. CallMeth builds one request string from MIS_POS_STR, passes it with a
 * space-filled reply buffer to MenuApp, and reads the reply by position. A payment asks the
 * cashier for the pay method in a dialog, while a cancel or return recovers it from the Memo that
 * an earlier successful payment stored as pay type, reference and amount separated by slashes.
 * When a QR transaction does not come back with code 00, the cashier is asked again and again
 * whether to send a follow-up request, until one succeeds or they decline.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using EVMETOR;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using dotNetPOS;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 瑞康银商通MIS-POS V1.0.7
    /// </summary>
    public class Bank275 : BankBase
    {
        /// <summary>
        /// MenuApp takes the whole request as one string and writes its reply into the
        /// StringBuilder; CallMeth fills every builder with spaces before the call and never reads
        /// the returned uint.
        /// </summary>
        [DllImport(@"C:\ricom\trans.dll", EntryPoint = "MenuApp")]
        static extern uint MenuApp(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Fields of one request; CallMeth joins them in declaration order, from txn_type through
        /// orderinfo, so the order here is the request layout and a field added in the middle
        /// shifts everything after it.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string txn_type;
            public string tr_amount;
            public string pos_client_no;
            public string oper_no;
            public string flow_no;
            public string ref_no;
            public string txn_date;
            public string termail_no;
            public string mis_trade_number;
            public string ApprovalCode;
            public string fenqi;
            /// <summary>
            /// On a QR payment this carries the trimmed scanned code; in every other request it
            /// stays as the blank default.
            /// </summary>
            public string qrcode;
            /// <summary>
            /// On a QR cancel or return this carries the reference part of the original payment's
            /// Memo; elsewhere it stays as the blank default.
            /// </summary>
            public string orderinfo;
        }

        public Bank275()
        {
            this.BankCode = "275";
            this.BankName = "瑞康银商通MIS-POS V1.0.7";
            this.NeedRefNo = false;
        }
        #region 公共方法与属性------------------------
        #region 请求交易
        /// <summary>
        /// Maps the caller's transaction type to the letter CallMeth switches on; PrintLast and
        /// PrintTheTrans share P, and any unmapped type gets a fresh BankParm carrying only the
        /// no-interface message.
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
                case TransType.QueryLast:
                    return CallMeth(input, "Q");
                case TransType.lookup:
                    return CallMeth(input, "L");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        #endregion
        #region 交易处理
        /// <summary>
        /// Steps run in a fixed order: default fields, type code chosen by letter, the call, an
        /// optional retry loop, then parsing. Response stays 0 on every early exit and becomes 1
        /// only when the reply begins with 00.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();//交易返回参数
            result.Response = 0;//交易返回码默认为失败
            // Receipt path handed back in PrintFile on success; the file is deleted before the
            // call so that one left by an earlier transaction is not reported again.
            string ls_printfile = @"C:\ricom\toprint.txt";//打印小票文件路径

            MIS_POS_STR mStr = new MIS_POS_STR();
            // The amount is sent in hundredths, so 12.34 becomes 1234, and is passed to Util.fun
            // with width 12 and fill 0.
            int examt = Convert.ToInt32(input.Amount * 100);
            mStr.tr_amount = Util.fun(examt.ToString(), 12, '0', true);
            mStr.pos_client_no = Util.fun(input.PosID, 8, ' ', false);
            mStr.oper_no = Util.fun(input.OperID, 8, ' ', false);
            // The remaining fields start from an empty value with their own width and fill; only
            // txn_type, qrcode and orderinfo are changed further down, so the others always go out
            // as their defaults.
            mStr.flow_no = Util.fun("", 16, ' ', true);
            mStr.ref_no = Util.fun("", 12, '0', true);
            mStr.txn_date = Util.fun("", 8, '0', true);
            mStr.termail_no = Util.fun("", 15, '0', true);
            mStr.mis_trade_number = Util.fun("", 6, '0', true);
            mStr.ApprovalCode = Util.fun("", 6, '0', true);
            mStr.fenqi = Util.fun("", 2, '0', true);
            mStr.qrcode = Util.fun("", 35, ' ', true);
            mStr.orderinfo = Util.fun("", 35, ' ', true);
            string PayType = string.Empty;
            string qrcode = "";
            // Declared outside the switch because the pay branch below reads frm.QrCode after the
            // dialog has closed; it stays null for every letter but C.
            FrmBankchoose146 frm = null;
            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    frm = new FrmBankchoose146(true);//弹出窗口支付方式
                    frm.ShowDialog();
                    // The dialog's bankNo is the chosen pay method, and an empty value is treated
                    // as the cashier cancelling.
                    PayType = frm.bankNo;
                    if (string.IsNullOrEmpty(PayType))
                    {
                        result.MessageText = "收银员取消交易!";
                        return result;
                    }
                    break;
                case "D":
                case "R":
                    #region 退货&撤销再分解
                    // Memo comes from an earlier successful payment as payType/reference/amount
                    // (see the Memo built near the end); a Memo of two characters or fewer is
                    // rejected, and a longer one must still split into at least three parts for
                    // strTemp[2].
                    if (input.Memo.Length > 2)
                        {
                            string[] strTemp = input.Memo.Split('/');
                            PayType = strTemp[0];
                            string tradeNo = strTemp[2].ToString();
                            // Only the two pay methods this class writes into Memo are accepted;
                            // any other is reported back by name with Response 0.
                            if (PayType == "扫码支付" || PayType == "银行卡")
                            {
                                DateTime now = DateTime.Now.Date;//当天日期
                                DateTime dt = input.OperDate.Date;//原交易日期

                                // Whole-day difference between today's date and the original date:
                                // 0 for a same-day refund, and negative if the original date lies
                                // ahead, which sends it to the return branch.
                                TimeSpan ts = now - dt;
                                int differenceInDays = ts.Days;
                                // A cancel needs both a same calendar day and a refund equal to
                                // the stored amount. Example: a 12.34 payment stored as .../12.34
                                // and refunded in full the same day is a cancel, while refunding
                                // 5.00, or refunding 12.34 the next day, is a return.
                                if (differenceInDays >= 0 && differenceInDays < 1
                                    && input.Amount == Convert.ToDecimal(tradeNo))//撤销退货金额一样
                                {
                                    result.TransType = TransType.Cancel;
                                    if (PayType == "银行卡")
                                    {
                                        GLog.WriteLog("调用撤销接口");
                                        mStr.txn_type = "07";
                                    }
                                    else
                                    {
                                        mStr.txn_type = "26";//撤销退款
                                        // QR cancel and QR return both send code 26 and differ
                                        // only in result.TransType; orderinfo, filled from the
                                        // Memo's reference part, names the original order.
                                        mStr.orderinfo = Util.fun(strTemp[1], 35, ' ', false);//MIS-POS交易订单号
                                    }
                                }
                                else
                                {
                                    result.TransType = TransType.Return;
                                    if (PayType == "银行卡")
                                    {
                                        GLog.WriteLog("调用退款接口");
                                        mStr.txn_type = "08";
                                    }
                                    else
                                    {
                                        mStr.txn_type = "26";//退款
                                        mStr.orderinfo = Util.fun(strTemp[1], 35, ' ', false);//MIS-POS交易订单号
                                    }
                                }
                               
                            }
                            else
                            {
                                result.MessageText = string.Format("[{0}]不支持退货！", PayType);
                                return result;
                            }
                        }
                        else
                        {
                            result.MessageText = "退货信息异常";
                            return result;
                        }
                    #endregion
                    break;
                // Query has its own type code, while Settle, PrintLast and SignIn below all send
                // ff and are told apart only by result.TransType.
                case "I":
                    result.TransType = TransType.Query;
                    mStr.txn_type = "06";
                    break;
                case "0":
                    result.TransType = TransType.Settle;
                    mStr.txn_type = "ff";
                    break;
                case "P":
                    result.TransType = TransType.PrintLast;
                    mStr.txn_type = "ff";
                    break;
                case "A":
                    result.TransType = TransType.SignIn;
                    mStr.txn_type = "ff";
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }
            // For a payment the type code follows the dialog's choice: QR sends the trimmed
            // scanned code in qrcode, and card sends only the amount and ids.
            if (result.TransType == TransType.Pay)
            {
                if (PayType == "扫码支付")
                {
                    GLog.WriteLog("二维码：" + frm.QrCode.Trim());
                    mStr.txn_type = "25";
                    qrcode = frm.QrCode.Trim();
                    mStr.qrcode = Util.fun(qrcode, 35, ' ', false);
                }
                else if (PayType == "银行卡")
                {
                    GLog.WriteLog("银行卡：");
                    mStr.txn_type = "05";
                }
                else
                {
                    result.MessageText = "未知支付方式";
                    return result;
                }
            }

            //请求数据
            string data = mStr.txn_type + mStr.tr_amount + mStr.pos_client_no + mStr.oper_no + mStr.flow_no + mStr.ref_no + mStr.txn_date + mStr.termail_no + mStr.mis_trade_number + mStr.ApprovalCode + mStr.fenqi + mStr.qrcode + mStr.orderinfo;

            // Reply buffer of 512 spaces; if the call throws, the buffer keeps those spaces, so
            // the check below treats the reply as empty.
            StringBuilder sb = new StringBuilder(Util.Space(512));//接口返回参数

            try
            {
                if (System.IO.File.Exists(ls_printfile))
                {
                    System.IO.File.Delete(ls_printfile);
                }
                GLog.WriteLog("传入参数：" + data);
                MenuApp(data, sb);
                GLog.WriteLog("传出参数：" + sb.ToString().Trim());
            }
            catch (Exception e)
            {
                result.Response = 0;
                result.MessageText = "银联接口异常" + e.Message;
                GLog.WriteLog("银联接口异常:" + e.Message);
            }
            // isOrNot marks a reply that is blank or does not begin with 00, and it drives the
            // retry loop below.
            string readHorData = sb.ToString();
            bool isOrNot = false;
            if (readHorData.Trim().Length < 1)
            {
                isOrNot = true;
            }
            else
            {
                // The first two characters of the reply are its code; any code but 00 is shown to
                // the cashier in a message box.
                string resultCode = readHorData.Substring(0, 2);
                if(resultCode!="00")
                {
                    isOrNot = true;
                    MessageBox.Show("银联接口返回:" + readHorData);
                }
            }
            // The retry loop applies only to pay, cancel and return with a non-card method, which
            // for these letters means QR; card failures go straight to the parsing below.
            if (PayType != "银行卡")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Each pass waits half a second and asks the cashier through a dialog, and an
                    // answer of 否 ends the method with Response 0. Any other answer resends the
                    // request with type code 27, and the loop ends only on a reply starting with
                    // 00.
                    while (isOrNot)
                    {
                        Thread.Sleep(500);
                        FrmBankSelectquery305 FrmQuery = new FrmBankSelectquery305();
                        FrmQuery.ShowDialog();
                        string selValue = FrmQuery.bankNo;
                        FrmQuery.Dispose();
                        if (selValue == "否")
                        {
                            result.MessageText = "银行卡类取消交易";
                            GLog.WriteLog(result.MessageText);
                            MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                            return result;
                        }


                        // Only txn_type changes; amount, ids, qrcode and orderinfo are the values
                        // from the first request.
                        mStr.txn_type = "27";
                        data = mStr.txn_type + mStr.tr_amount + mStr.pos_client_no + mStr.oper_no + mStr.flow_no + mStr.ref_no + mStr.txn_date + mStr.termail_no + mStr.mis_trade_number + mStr.ApprovalCode + mStr.fenqi + mStr.qrcode + mStr.orderinfo;
                        // Each attempt gets a fresh 1024-space buffer, so the text read afterwards
                        // comes from this call or is blank.
                        string ls_buff = Util.Space(1024);//字符串空格处理
                        StringBuilder retryReply = new StringBuilder();//定义StringBuilder
                        retryReply.Append(ls_buff);//Append方法
                        GLog.WriteLog("补录信息" + data.ToString());
                        try
                        {
                            MenuApp(data, retryReply);
                        }
                        catch (Exception ex)
                        {
                            GLog.WriteLog("银联接口异常:" + ex.Message);
                        }
                        readHorData = retryReply.ToString();
                        GLog.WriteLog("补录结果：" + readHorData.ToString());
                        if (readHorData.Length < 1)
                        {
                            isOrNot = true;
                        }
                        else
                        {
                            string resultCode = readHorData.Substring(0, 2);
                            if (resultCode == "00")
                            {
                                isOrNot = false;
                            }
                            else
                            {
                                isOrNot = true;
                                MessageBox.Show("再次查询银联接口返回:" + readHorData);
                            }
                        }
                    }
                }
            }
            // Reached after the loop or directly; a blank reply ends here with Response 0 and
            // keeps any message the catch above already set.
            if (readHorData.Trim().Length < 1)
            {
                if (string.IsNullOrEmpty(result.MessageText))
                    result.MessageText = "银行返回的长度为0";
                return result;
            }
            // Despite the variable name this is the GB2312 encoding; after conversion to bytes
            // every offset below is a byte position, where one GB2312 Chinese character takes two
            // bytes.
            Encoding utf8 = Encoding.GetEncoding("GB2312");
            byte[] bytes = utf8.GetBytes(readHorData);
            if (readHorData.Trim().Length >= 1)
            {
                string responseCode = utf8.GetString(bytes, 0, 2);//响应码
                if (responseCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Bytes 14 to 32 give the value put into CardNo; a blank one becomes
                        // nineteen 9s, so CardNo is never empty on success.
                        string retrievalRefNo = utf8.GetString(bytes, 14, 19).Trim();//检索参考号(银行卡返回的为检索参考号，微信支付宝可能返回内部订单号)
                        if (retrievalRefNo.Length <= 0)
                        {
                            retrievalRefNo = "9999999999999999999";
                        }
                        string srr = "";
                        // Original amount rounded to two decimals and appended to the Memo; a
                        // later refund compares against it to choose between cancel and return.
                        string benjin = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        // Characters 33 to 44 of the reply string give the card reference; for QR
                        // it is replaced by 35 bytes from offset 169, which a later QR cancel or
                        // return copies into orderinfo.
                        string referenceNo = readHorData.Substring(33, 12).Trim();//用于交易撤销/退货时指定原交易的23域中部分信息
                        if (PayType == "扫码支付")
                        {
                            referenceNo = utf8.GetString(bytes, 133 + 36, 35).Trim();
                            // The Memo becomes payType/reference/amount, e.g. 银行卡/R/12.34 for a
                            // 12.34 card payment with reference R, which is the shape the D and R
                            // branch splits.
                            srr = PayType + "/" + referenceNo + "/"+benjin;
                        }
                        else
                        {
                            srr = PayType + "/" + referenceNo + "/" + benjin;
                        }
                        result.Response = 1;
                        result.CardNo = retrievalRefNo;

                        result.Amount = input.Amount;
                        result.ReferenceNo = referenceNo;
                        result.PrintFile = ls_printfile;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = srr;
                        result.MessageText = "";
                    }
                    else
                    {
                        // Non-money operations succeed with the nineteen-9 card number, zero
                        // amount, empty reference and empty Memo.
                        result.Response = 1;
                        result.CardNo = "9999999999999999999";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = ls_printfile;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = "";
                    }
                }
                else
                {
                    result.Response = 0;
                    // The failure text is the 32 bytes from offset 119 with all spaces removed,
                    // appended after the response code.
                    string responseText = utf8.GetString(bytes, 119, 32).Trim().Replace(" ", "");
                    result.MessageText = "交易失败，返回码:" + responseCode + responseText;
                }
            }


            return result;
        }
        #endregion
        #endregion

        #region 私有方法-----------------------------
        /// <summary>
        /// 截取字符串右边
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, or the string unchanged when it has num or fewer;
            // e.g. abcdef with 3 gives def, and ab with 3 gives ab.
            int leftnum = 0;
            if (str.Length > num)
            {
                leftnum = str.Length - num;
                str = str.Substring(leftnum, num);
            }
            return str;
        }
        #endregion

    }
}
