/*
 * Drives a MIS-POS terminal through a native DLL entry point and turns its fixed-position reply
 * into a BankParm. Request maps each TransType to a one-letter code, and CallMeth builds a
 * fixed-width request from that code, sends it with MenuApp and reads the reply by offset. Along
 * the way CallMeth may show dialogs: one to pick the payment kind, one to pick a logged order to
 * query again, and one that asks whether to resend a failed scan transaction. A sale writes its
 * Memo as "kind/reference/amount", and a later cancel or return splits that Memo to choose the
 * reversal code and the order to reverse. Response stays 0 on every failure path and is set to 1
 * only when the reply code is "00".
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalriNex;
using System.IO;
using System.Reflection;

namespace EVMETOR.UnionPay
{
    public class Bank406 : BankBase
    {
        /// <summary>
        /// 入参结构体
        /// </summary>
        public struct MIS_POS_STR
        {
            public string txn_type; //交易类型 [2]
            public string tr_amount; //交易金额 [12]
            public string pos_client_no; //收银机编号
            public string oper_no; //操作员号
            public string flow_no; //流水
            public string ref_no; //参考号 
            public string txn_date;
            public string termail_no; //终端号
            public string mis_trade_number; //授权码
            public string ApprovalCode; //批次号
            public string fenqi;
            public string qrcode; //二维码串 
            public string orderinfo; //二维码返回的信息 [35] 
        }
        /// <summary>
        /// The StringBuilder is marshalled as a writable buffer sized by its capacity, so callers
        /// pre-fill it with spaces (512 or 1024 here). The uint result is not used; the outcome is
        /// read from the buffer text.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"C:\ricom\trans.dll")]
        private static extern uint MenuApp(string ls_str_in, StringBuilder ls_str_out);
        public Bank406() 
        {
            BankCode = "406";
            BankName = "瑞康银商通MIS-POS V1.0.9";
            NeedRefNo = false;
        }
        /// <summary>
        /// 交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Print-last and print-this both send "P". Any type not listed returns a new BankParm
            // with only MessageText set.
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
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 特殊接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, and every early return below leaves it at 0.
            BankParm bpOut = new BankParm();
            bpOut.Response = 0;
            string outFile = @"C:\ricom\toprint.txt";
            string bankType = "";
            string moneychoice = "银联卡";

            FrmBankchoose146 chooseBank = null;
            //选择接口
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                // This runs only for a sale with AutoFlag "2". An empty choice cancels the sale.
                // "银行卡" clears PayCode so the card path is taken below, and any other choice takes
                // the scanned code from the dialog.
                chooseBank = new FrmBankchoose146(ls_transType == "C");
                chooseBank.ShowDialog();
                moneychoice = chooseBank.bankNo;
                if (string.IsNullOrEmpty(moneychoice)) { bpOut.MessageText = "收银员取消交易!"; return bpOut; }
                if (moneychoice == "银行卡")
                {
                    moneychoice = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = chooseBank.QrCode;
                }
            }
            #region//异常查询处理
            //2022-4-18异常订单处理，增加一个异常查询
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // This runs only for a sale whose PayCode is "11". The file name uses the UTC+8
                // date, so at 23:30 UTC the file for the following calendar day is looked up.
                DateTime nowdt = DateTime.UtcNow;
                DateTime dt = nowdt.AddHours(8);//转换为北京时间
                string filename = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                // The log folder is resolved next to this assembly's module, not from the working
                // directory.
                string dirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath = dirPath + @"\log\UnionPayHistoryOrder\" + filename;
                // If today's history file is missing, the code is refused as a wrong barcode.
                if (File.Exists(filePath))
                {
                    FormVerification ver = new FormVerification();
                    ver.ShowDialog();
                    string retinfo = ver.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo)) { bpOut.MessageText = "没有选择订单进行相应查询！"; return bpOut; }
                    // The chosen entry is separated by '|' and must have at least four parts. Part
                    // 0 is the order number kept in Memo, part 1 is the amount, and part 3 is the
                    // code put into PayCode.
                    string[] arrinfo = retinfo.Split('|');
                    // The amounts are compared as two-decimal text: an Amount of 12.5 gives
                    // "12.50", which must equal part 1 exactly. On a match the request becomes
                    // "M".
                    if (input.Amount.ToString("F2") == arrinfo[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrinfo[0];
                        input.PayCode = arrinfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else { bpOut.MessageText = "金额不一样，无需异常订单查询！"; return bpOut; }
                }
                else
                {
                    bpOut.MessageText = "输入条码错误！"; return bpOut;
                }
            }
            #endregion

            // For a sale or a re-query, an empty PayCode means card payment. Otherwise
            // Util.confirmPayType must classify the code, and an unclassified code ends the call.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    //只显示银联支付方式
                    bankType = "银联卡";
                }
                else
                {
                    bankType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(bankType) || bankType == "")
                    {
                        bpOut.MessageText = "只支持微信支付宝银联数字人民币二维码！"; return bpOut;
                    }
                }

                
            }

            MIS_POS_STR mis_pos_str = new MIS_POS_STR();
            // Util.fun fits each field to a fixed width. The amount is sent in cents, and
            // Convert.ToInt32 rounds half to even, so 12.34 becomes "1234" and 12.345 also becomes
            // "1234".
            mis_pos_str.tr_amount = Util.fun(Convert.ToInt32(input.Amount * 100).ToString(), 12, '0', true); //交易金额 [12]
            mis_pos_str.pos_client_no = Util.fun(input.PosID, 8, ' ', false); //只能的最大位数 长度为8 收银机编号 不足后面补空格
            mis_pos_str.oper_no = Util.fun(input.OperID, 8, ' ', false); //操作员号 长度为8 不足后面补空格
            // The fields from here on are sent empty, filled to their widths. Only qrcode and
            // orderinfo are set again below, for scan sales and scan refunds.
            mis_pos_str.flow_no = Util.fun("", 16, ' ', true); //流水
            mis_pos_str.ref_no = Util.fun("", 12, '0', true); //参考号
            mis_pos_str.txn_date = Util.fun("", 8, '0', true); //日期
            mis_pos_str.termail_no = Util.fun("", 15, '0', true); //终端号
            mis_pos_str.mis_trade_number = Util.fun("", 6, '0', true); //授权码
            mis_pos_str.ApprovalCode = Util.fun("", 6, '0', true); //批次号
            mis_pos_str.fenqi = Util.fun("", 2, '0', true); //分期付款 默认0
            mis_pos_str.qrcode = Util.fun("", 35, ' ', true); //二维码串 强扫时使用
            mis_pos_str.orderinfo = Util.fun("", 35, ' ', true); //主要是用于退款时使用

            // bankMenu names the payment kind. It becomes the first part of the success Memo and
            // decides whether the resend loop runs.
            string bankMenu = "";//银行接口名称    

            #region//消费与退货
            if (ls_transType == "C")
            {
                bpOut.TransType = TransType.Pay;//消费交易
                // A sale without a code asks the cashier for card or points: card sends "05" and
                // any other choice sends "12". A sale with a code sends "25" and places the code
                // in the 35-wide qrcode field.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    FrmBankchoose406 chooseBank406 = new FrmBankchoose406(ls_transType == "C");
                    chooseBank406.ShowDialog();
                    bankMenu = chooseBank406.bankNo;
                    if (string.IsNullOrEmpty(bankMenu)) { bpOut.MessageText = "收银员取消交易!"; return bpOut; }
                    if (bankMenu == "银联卡")
                    {
                        bankMenu = "银联卡";
                        mis_pos_str.txn_type = "05";//如果不写包验证时确认交易类型   写(05为银联消费，12为积分消费 25强扫
                    }
                    else
                    {
                        bankMenu = "积分付";
                        mis_pos_str.txn_type = "12";//如果不写包验证时确认交易类型   写(05为银联消费，12为积分消费 25强扫
                    }
                }
                else
                {
                    bankMenu = "扫码付";
                    mis_pos_str.txn_type = "25";//如果不写包验证时确认交易类型   写(05为银联消费，12为积分消费 25强扫
                    mis_pos_str.qrcode = Util.fun(input.PayCode, 35, ' ', false);//扫码消费的时候输入该参数
                }
            }
            else if (ls_transType == "D" || ls_transType == "R")
            {
                // Memo must be longer than 2 characters and split on '/' into at least three
                // parts: kind, reference and amount, in the form a successful sale writes them.
                if (input.Memo.Length > 2)
                {
                    string[] meminfo = input.Memo.Split('/');
                    bankMenu = meminfo[0];
                    string Amount = meminfo[2].ToString();
                    // Only the three kinds this class writes into Memo can be reversed. Any other
                    // kind is refused, and its name appears in the message.
                    if (bankMenu == "扫码付" || bankMenu == "银联卡" || bankMenu == "积分付")
                    {
                        // count is the number of whole calendar days between OperDate and today,
                        // so the test passes only for a sale made today. A same-day sale refunded
                        // for its full amount is cancelled; otherwise it is returned. For example,
                        // a 50.00 sale made today and refunded for 50.00 is cancelled, while the
                        // same sale refunded for 20.00 is returned.
                        DateTime nowTime = DateTime.Now;
                        DateTime nowDate = nowTime.Date;
                        DateTime OperDate = input.OperDate.Date;
                        TimeSpan ts = nowDate - OperDate;
                        int count = ts.Days;
                        if (count >= 0 && count < 1 && input.Amount == Convert.ToDecimal(Amount))
                        {
                            bpOut.TransType = TransType.Cancel;//撤销
                            if (bankMenu == "银联卡")
                            {
                                GLog.WriteLog("调用撤销接口");
                                mis_pos_str.txn_type = "07";//如果不写包验证时确认交易类型 写7为银联撤销
                            }
                            else if (bankMenu == "积分付")
                            {
                                GLog.WriteLog("调用积分撤销接口");
                                mis_pos_str.txn_type = "13";//如果不写包验证时确认交易类型 写13为积分撤销
                            }
                            else
                            {
                                // A scan-paid sale uses "26" for both cancel and return, with the
                                // stored reference (Memo part 1) sent as orderinfo.
                                mis_pos_str.txn_type = "26";//如果不写包验证时确认交易类型 写26调用银联二维码退款
                                mis_pos_str.orderinfo = Util.fun(meminfo[1], 35, ' ', false);
                            }
                        }
                        else
                        {
                            bpOut.TransType = TransType.Return;//退货
                            if (bankMenu == "银联卡")
                            {
                                GLog.WriteLog("调用退款接口");
                                mis_pos_str.txn_type = "08";//如果不写包验证时确认交易类型 写8为银联退款
                            }
                            else if (bankMenu == "积分付")
                            {
                                GLog.WriteLog("调用积分退款接口");
                                mis_pos_str.txn_type = "14";//如果不写包验证时确认交易类型 写14为积分退款
                            }
                            else
                            {
                                mis_pos_str.txn_type = "26";//如果不写包验证时确认交易类型 写26调用银联二维码退款
                                mis_pos_str.orderinfo = Util.fun(meminfo[1], 35, ' ', false);
                            }
                        }
                    }
                    else
                    {
                        bpOut.MessageText = string.Format("[{0}]不支持退货！", bankMenu);
                        return bpOut;
                    }
                }
                else { bpOut.MessageText = "退货信息异常"; return bpOut; }
            }
            #endregion
            else if (ls_transType == "I")//查询
            {
                bpOut.TransType = TransType.Query;
                mis_pos_str.txn_type = "06";//如果不写包验证时确认交易类型 写6为查询
            }
            else if (ls_transType == "0")//结算
            {
                bpOut.TransType = TransType.Settle;
                mis_pos_str.txn_type = "ff";//结算只能写ff
            }
            else if (ls_transType == "P")//打印末笔
            {
                bpOut.TransType = TransType.PrintLast;
                mis_pos_str.txn_type = "ff";//打印末笔也只能写ff
            }
            else if (ls_transType == "A")//工作密钥请求
            {
                bpOut.TransType = TransType.SignIn;
                mis_pos_str.txn_type = "ff";//工作密钥请求也只能写ff
            }
            else
            {
                // Any other code ends the call here without a DLL request.
                bpOut.MessageText = "没有此交易类型";
                return bpOut;
            }

            #region//拼接银行信息
            // The concatenation order defines the request layout. If every field comes out at its
            // fitted width the request is 165 characters, so reordering or resizing a field shifts
            // every field after it.
            string strInput = mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.pos_client_no +
                mis_pos_str.oper_no + mis_pos_str.flow_no + mis_pos_str.ref_no + mis_pos_str.txn_date + mis_pos_str.termail_no +
                mis_pos_str.mis_trade_number + mis_pos_str.ApprovalCode + mis_pos_str.fenqi + mis_pos_str.qrcode + mis_pos_str.orderinfo;//strInput正确的拼包顺序
            StringBuilder outdd = new StringBuilder(Util.Space(512));
            #endregion
            try
            {
                // The receipt file is deleted before each call, so no receipt from an earlier
                // transaction remains at the path returned as PrintFile.
                if (File.Exists(outFile))
                {
                    File.Delete(outFile);
                }
                GLog.WriteLog("传入参数：" + strInput);
                MenuApp(strInput, outdd);//成功返回 0 00 失败返回 1 其他数字交易失败
                GLog.WriteLog("传出参数：" + outdd.ToString().Trim());
            }
            catch (Exception ex)
            {
                // A failed DLL call, such as the library missing at its fixed path, returns here
                // with Response 0.
                bpOut.Response = 0;
                bpOut.MessageText = "银联接口异常" + ex.Message;
                GLog.WriteLog("银联接口异常:" + ex.Message);
                return bpOut;
            }
            string str = outdd.ToString();
            bool res = false;
            // res marks a failed first call: either a blank reply or a return code other than
            // "00". A non-"00" reply is also shown to the cashier.
            if (str.Trim().Length < 1)
            {
                res = true;
            }
            else
            {
                string retCode = str.Substring(0, 2);//获取返回码
                if (retCode != "00")
                {
                    res = true;
                    MessageBox.Show("银联接口返回:"+str);
                }
            }
            // The resend loop applies only to scan sales and scan refunds (bankMenu neither card
            // nor points) for C, D and R. Card and points failures go straight to the failure
            // result below.
            if (bankMenu != "银联卡" && bankMenu != "积分付")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Each pass waits half a second and then asks the cashier whether to continue;
                    // "否" gives up with Response 0. Otherwise the same fields are resent with type
                    // "27" into a fresh 1024-space buffer. The loop repeats until a reply starts
                    // with "00".
                    while (res)
                    {
                        System.Threading.Thread.Sleep(500);
                        dotNetPOS.FrmBankSelectquery305 con = new dotNetPOS.FrmBankSelectquery305();
                        con.ShowDialog();
                        string bankNo = con.bankNo;
                        con.Dispose();
                        if (bankNo == "否")
                        {
                            bpOut.MessageText = "银联卡类取消交易";
                            GLog.WriteLog(bpOut.MessageText);
                            MessageBox.Show("银联卡类取消交易,实际交易结果以机器为准！");
                            return bpOut;
                        }
                        mis_pos_str.txn_type = "27";//补录交易
                        strInput = mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.pos_client_no +
                        mis_pos_str.oper_no + mis_pos_str.flow_no + mis_pos_str.ref_no + mis_pos_str.txn_date + mis_pos_str.termail_no +
                        mis_pos_str.mis_trade_number + mis_pos_str.ApprovalCode + mis_pos_str.fenqi + mis_pos_str.qrcode + mis_pos_str.orderinfo;//strInput正确的拼包顺序
                        string blank = Util.Space(1024);
                        StringBuilder outdd1 = new StringBuilder();
                        outdd1.Append(blank);
                        GLog.WriteLog("补录信息" + strInput.ToString());
                        MenuApp(strInput, outdd1);//成功返回 0 00 失败返回 1 其他数字交易失败
                        str = outdd1.ToString();
                        GLog.WriteLog("补录结果：" + str.ToString());
                        if (str.Length < 1) { res = true; }
                        else
                        {
                            string reCode = str.Substring(0, 2);//获取返回码
                            if (reCode == "00")
                            {
                                res = false;
                            }
                            else
                            {
                                res = true;
                                MessageBox.Show("再次查询银联接口返回:"+str);
                            }

                        }
                    }
                }
            }
            // This point is reached after a success, or after a failure for which no resend was
            // offered. A blank reply is treated as a failure.
            if (str.Trim().Length < 1)
            {
                bpOut.MessageText = "银行返回的长度为0";
                return bpOut;
            }
            //方法二读取银行反馈信息
            System.Text.Encoding GB2312 = Encoding.GetEncoding("GB2312");
            // The reply is turned into GB2312 bytes so that fields are cut at byte offsets even
            // after double-byte text. The return code is bytes 0–1, the card number bytes 14–32,
            // the scan reference bytes 169–203, and the failure text bytes 119–150.
            byte[] b = GB2312.GetBytes(str);
            string resCode = GB2312.GetString(b, 0, 2);//获取返回码
            if (resCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardNo = GB2312.GetString(b, 14, 19).Trim();//卡号
                    // A blank card number is replaced by 19 nines.
                    if (cardNo.Length <= 0) { cardNo = "9999999999999999999"; }
                    string Memo = "";
                    // The amount is rounded to two decimals for the Memo. A later refund compares
                    // this third Memo part with its own amount to choose cancel or return.
                    string Amount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    // The card reference is taken by character index 33–44 of the string, while
                    // the scan reference is taken by byte offset. The Memo then reads, for
                    // example, "银联卡/123456789012/50.00".
                    string referenceNo = str.Substring(33, 12).Trim();
                    if (bankMenu == "扫码付")
                    {
                        referenceNo = GB2312.GetString(b, 169, 35).Trim();
                        Memo = bankMenu + "/" + referenceNo + "/" + Amount;
                    }
                    else
                    {
                        Memo = bankMenu + "/" + referenceNo + "/" + Amount;//备注
                    }

                    bpOut.Response = 1;
                    bpOut.CardNo = cardNo;
                    bpOut.Amount = input.Amount;
                    bpOut.ReferenceNo = referenceNo;//参考号
                    bpOut.PrintFile = outFile;//标贴印的路径
                    bpOut.OperID = input.OperID;
                    bpOut.OperName = input.OperName;
                    bpOut.Memo = Memo;
                    bpOut.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in succeed with a placeholder card number and
                    // zero amount, but PrintFile still points at the receipt file.
                    bpOut.Response = 1;
                    bpOut.CardNo = "9999999999999999999";
                    bpOut.Amount = 0;
                    bpOut.ReferenceNo = ""; //参考号
                    bpOut.PrintFile = outFile;//标贴印的路径
                    bpOut.OperID = input.OperID;
                    bpOut.OperName = input.OperName;
                    bpOut.Memo = "";
                    bpOut.MessageText = "";
                }
            }
            else
            {
                bpOut.Response = 0;
                // Every space is removed from the failure text, which is then appended after the
                // return code.
                string msg = GB2312.GetString(b, 119, 32).Trim().Replace(" ", "");
                bpOut.MessageText = "交易失败，返回码:" + resCode + msg;
            }

        return bpOut;

        }
        /// <summary>
        /// Keeps the last num characters: ("ABCDEF", 4) gives "CDEF". A string no longer than num
        /// is returned unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int len = 0;
            if (str.Length > num)
            {
                len = str.Length - num;
                str = str.Substring(len, num);
            }
            return str;
        }

    }
}
