/*
 * Connects the POS bank-payment base class to a native card terminal call and to a scan-to-pay
 * dialog. Request turns each TransType into a one-letter code and passes it to CallMeth. CallMeth
 * picks a sub-type: "00" for card, "01" for scan, or the default "11". For a payment it comes from
 * a selection dialog; for a void or refund it is the last two characters of the stored memo. Card
 * work sends a fixed-width string built from MIS_POS_STR through BankTrans and cuts the reply at
 * fixed byte offsets, while scan work reads the result fields of FrmPayFlb117. Both paths store a
 * '/'-separated memo that ends with the sub-type, so a later void or refund takes the same path,
 * and scan results also get a slip from WritePrintFiles.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using GalriNex;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联商务MIS系统的接口
    /// </summary>
    public class Bank202 : BankBase
    {
        /// <summary>
        /// Native entry point for card transactions: the request goes in as one fixed-width string,
        /// and the reply is written into the StringBuilder. With no CharSet given, the strings are
        /// marshalled as ANSI. The uint return value is ignored by CallMeth, which judges success
        /// only from the first two characters of the reply.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll")]
        private static extern uint BankTrans(
            //规定OCX中execute()中的入口参数
            string ls_str_in, StringBuilder ls_str_out
            );

        /// <summary>
        /// Win32 INI reader used by IniReadValue; it copies the value, or the given default, into
        /// retVal, up to intSize characters.
        /// </summary>
        [DllImport("kernel32")]
        //引入动态链接库
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// Win32 INI writer used by IniWriteValue; the return value is not checked.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public Bank202()
        {
            // The bank code "202" and the display name identify this adapter to the BankBase
            // machinery.
            this.BankCode = "202";
            this.BankName = "MISPOS(Ver1.0.8)&银联商务扫码";
            this.NeedRefNo = false;
        }
        /// <summary>
        ///  从INI文件中读取指定的字段的值
        /// Section:节点名
        /// Key:配置项名
        /// filepath: 配置文件位置
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters, so longer INI values come back cut short; a missing
            // section or key yields the empty default.
            StringBuilder temp = new StringBuilder(255);
            // The character count returned in i is not used; the result is read only from the
            // buffer.
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        ///  保存指定的字段的值到INI文件中
        /// Section:节点名
        /// Key:配置项名
        /// Value: 配置项的值
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            //section=配置节，Key=键名，Value=键值，path=路径
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }

        /// <summary>
        /// 银联商务接口的请求入口
        /// </summary>
        /// <param name="input">
        /// input.OperID=操作员号，input.PosID=终端号
        /// </param>
        public override BankParm Request(BankParm input)
        {
            // Each TransType maps to the one-letter code that CallMeth switches on. Both print
            // types share "P", and any unmapped type returns a BankParm whose only content is an
            // error message, with Response left at its default.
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
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 银联商务统一接口入口
        /// </summary>
        /// <param name="input">
        /// input=交易数据结构
        /// ls_transType=交易类型
        /// </param>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // output.Response stays 0 on every early return and on any failed reply. Only a reply
            // whose code starts with "00" sets it to 1.
            BankParm output = new BankParm();
            MIS_POS_STR PosStr = new MIS_POS_STR();
            string pos_str_out = string.Empty;

            output.Response = 0;

            string ls_str_amount = string.Empty;

            // Terminal and operator numbers are right-padded to exactly 8 characters, because the
            // native request is read by position. For example, "T01" becomes "T01" plus five
            // spaces. An ID longer than 8 characters makes Space get a negative count, and that
            // throws.
            string ls_str_terno = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_str_openo = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string str1 = "";
            Random ranObj = new Random();
            // Fills the 3-character lrc field with three random single digits, each 0 to 8 from
            // Random.Next(9), such as "507".
            while (str1.Length < 3)
            {
                str1 = str1 + ranObj.Next(9);
            }
            PosStr.lrc = str1.ToString();
            PosStr.posid = ls_str_terno;
            PosStr.operid = ls_str_openo;

            string ls_pos_str_in = string.Empty;
            string ls_pos_outstr = Util.Space(1024); ;

            // This is the card-path print file, deleted just before the native call. The scan path
            // swaps it for D:\BankPrint.txt.
            string path = @"c:\gmc\P_TackSingle.txt";
            // Sets strTime to the current time as yyyyMMddHHmmss. For voids and refunds it is
            // rebuilt from the sale date, and on the scan path it is then replaced by the stored
            // order number.
            string strTime = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            strTime += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') +
                       DateTime.Now.Second.ToString().PadLeft(2, '0');
            string lrc = "".PadRight(12, '0');

            string ls_str_in = "";
            string ls_str_out = Space(1024);

            // Preloading 1024 spaces gives the native call an output buffer of at least that
            // capacity to write its reply into.
            StringBuilder ls_pos_str_out = new StringBuilder(Space(1024));

            //TransType就是操作类型，比如C是付款，D是撤销交易
            //初始化结构体
            PosStr.amount = Space(12).ToString(); ;
            PosStr.old_date = Space(8).ToString(); ;
            PosStr.old_reference = Space(12).ToString();
            PosStr.old_trace = Space(6).ToString();
            PosStr.old_batch = Space(6).ToString();
            PosStr.old_auth = Space(6).ToString();
            PosStr.old_terno = Space(8).ToString();
            PosStr.szFenqiNum = Space(2).ToString();
            PosStr.szServiceNum = Space(2).ToString();
            PosStr.szGoodsNo = Space(12).ToString();
            PosStr.trk2 = Space(37).ToString();
            PosStr.trk3 = Space(104).ToString();
            PosStr.szOrderTrace = Space(20).ToString();
            PosStr.szPrefer = Space(50).ToString();
            PosStr.szRsv = Space(300).ToString();

            // "11" is the fallback sub-type. It is kept when a payment's dialog returns an
            // unrecognised choice, and for query, settle, print and sign-in, all of which then
            // take the card path.
            string s_subType = "11";

            if (ls_transType == "D" || ls_transType == "R")
            {
                // Voids and refunds recover the sub-type from the end of the sale's memo. Both
                // memo layouts end in "/00" or "/01", so the last two characters route the
                // reversal back to card or scan.
                s_subType = GetLastStr(input.Memo, 2);
            } //支付方式
            else if (ls_transType == "C")
            {
                //选择交易方式
                
                FrmBankSelect060 selBank = new FrmBankSelect060();
                // The dialog is modal, so bankNo is read only after the cashier closes it. An
                // empty choice aborts with Response 0.
                selBank.ShowDialog();
                string bankNo = selBank.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }
                if (bankNo == "银行卡")
                {
                    s_subType = "00";
                }
                else if (bankNo == "扫码支付")
                {
                    s_subType = "01";
                }
                
            }

            string retFlag = "";
            string retOrderNo = "";
            string szRetType = "";
            string szRetReturnmsg = "";

            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;

                    // The amount is sent in cents as 12 zero-padded digits. For example, 12.34
                    // becomes 1234, then "000000001234".
                    ls_str_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    PosStr.amount = ls_str_amount;
                    PosStr.trans = "00";

                    //扫码支付
                    if (s_subType == "01")
                    {
                        // Turns off WinForms cross-thread call checks for the whole application
                        // before the scan dialog opens.
                        Control.CheckForIllegalCrossThreadCalls = false;
                        ls_str_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // The scan dialog does the payment itself and gets the positive amount.
                        // Its result code, order number, type and message are copied out for the
                        // shared result handling after the switch.
                        FrmPayFlb117 bank117Pay = new FrmPayFlb117(input.Amount);
                        bank117Pay.ShowDialog();
                        GLog.WriteLog("返回结果" + bank117Pay.str_outputret.rescode);

                        retFlag = bank117Pay.str_outputret.rescode;
                        retOrderNo = bank117Pay.str_outputret.orderno;
                        szRetType = bank117Pay.str_outputret.type;
                        szRetReturnmsg = bank117Pay.str_outputret.returnmsg;
                    }
                    break;
                case "D":
                case "R":
                    // Voids and refunds start out as Cancel. The card branch below may change this
                    // to Return, depending on the sale's age.
                    output.TransType = TransType.Cancel;

                    DateTime nowDate = DateTime.Now.Date;
                    // Only calendar dates are compared, so dif_day is whole days. A sale made
                    // today gives 0, and yesterday's gives 1. Because operDate is already
                    // truncated to midnight, strTime here always ends in 000000.
                    DateTime operDate = input.OperDate.Date;
                    string strDate = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                    strTime = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                    strTime += operDate.Hour.ToString().PadLeft(2, '0') + operDate.Minute.ToString().PadLeft(2, '0') +
                               operDate.Second.ToString().PadLeft(2, '0');
                    int dif_day = (nowDate - operDate).Days;
                    ls_str_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // The memo split follows the layout written at the time of the sale. A scan
                    // memo is type/orderno/subtype, and a card memo is
                    // trace/reference/auth/fenqi/subtype.
                    string[] memos = input.Memo.Split('/');

                    //扫码交易
                    if (s_subType == "01")
                    {
                        // With fewer than two memo parts, the dialog is skipped and retCode stays
                        // empty. The result handling then returns Response 0 with an empty
                        // message.
                        if (memos.Length < 2) break;


                        // The original order number and a refund type are stored in bankinfos.ini
                        // under section "info" before the refund dialog opens.
                        IniWriteValue("info", "refundno", memos[1]);
                        if (dif_day >= 0 && dif_day < 1)
                        {
                            IniWriteValue("info", "refundtype", "2");
                        }
                        else
                        {
                            IniWriteValue("info", "refundtype", "2");
                        }

                        // The dialog gets the negated amount for a reversal. For example, 12.34 is
                        // passed as -12.34.
                        FrmPayFlb117 tcancelmje = new FrmPayFlb117(0-input.Amount);
                        tcancelmje.ShowDialog();

                        // The original memo's first two parts are kept. On success, the new memo
                        // is rebuilt as memos[0]/memos[1]/"01", so the reversal carries the sale's
                        // order number.
                        ls_str_in = memos[0];
                        strTime = memos[1];


                        GLog.WriteLog("返回结果" + tcancelmje.str_outputret.rescode);

                        retFlag = tcancelmje.str_outputret.rescode;
                        retOrderNo = tcancelmje.str_outputret.orderno;
                        szRetType = tcancelmje.str_outputret.type;
                        szRetReturnmsg = tcancelmje.str_outputret.returnmsg;


                        break;
                    } //其他POS交易
                    else
                    {
                        // A card void must be on the same day as the sale (dif_day 0) and sends
                        // the old trace number, memos[0], as trans "01". Any other day difference,
                        // including a negative one, sends a refund as trans "02" with the old
                        // reference number, memos[1], and the sale date.
                        if (dif_day >= 0 && dif_day < 1)
                        {
                            output.TransType = TransType.Cancel;
                            PosStr.amount = ls_str_amount;
                            PosStr.trans = "01";
                            PosStr.old_trace = memos[0].ToString();
                        }
                        else
                        {
                            output.TransType = TransType.Return;
                            PosStr.amount = ls_str_amount;
                            PosStr.trans = "02";
                            PosStr.old_reference = memos[1].ToString();
                            // The original date is taken from the sale's OperDate as yyyyMMdd.
                            PosStr.old_date = strDate;
                        }
                        break;
                    }

                case "I":
                    output.TransType = TransType.Query;
                    PosStr.trans = "03";

                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    PosStr.trans = "06";
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    PosStr.trans = "04";
                    // Reprint sends the given reference number as the old trace. An empty one
                    // keeps the 6-space placeholder.
                    if (input.ReferenceNo.Length > 0)
                    {
                        PosStr.old_trace = input.ReferenceNo;
                    }
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    PosStr.trans = "05";
                    break;
                // Not reachable from Request, which only passes the codes handled above. It covers
                // direct callers passing any other code.
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            string retCode = "";
            string retMsg = "";
            string orderno = "";

            try
            {
                ls_pos_outstr = "";
                if (s_subType == "01")
                {
                    // Any earlier scan slip is deleted so a failed or non-paying scan leaves no
                    // stale D:\BankPrint.txt behind. On success it is rewritten by
                    // WritePrintFiles.
                    path = @"D:\BankPrint.txt";
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    // The dialog results are used only when bankinfos.ini exists beside the
                    // executable. Otherwise retCode stays empty and the length check below returns
                    // Response 0.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {
                        // 1、解析交易参数
                        retCode = retFlag;
                        orderno = retOrderNo;
                        pos_str_out = szRetType;
                        retMsg = szRetReturnmsg;

                        // For reversals, the memo's type and order number stand in for the
                        // dialog's values, because strTime now holds memos[1].
                        if (ls_transType == "D" || ls_transType == "R")
                        {
                            pos_str_out = ls_str_in;
                            orderno = strTime;
                        }
                    }

                    // A code shorter than two characters cannot be checked for "00", so the
                    // dialog's message is returned with Response 0.
                    if (retCode.Length < 2)
                    {
                        output.MessageText = retMsg;
                        return output;
                    }

                    if (retCode.Substring(0, 2) == "00")
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            output.Response = 1;
                            // Scan payments have no card number, so a fixed 20-digit placeholder
                            // of nines is reported.
                            output.CardNo = "99999999999999999999";
                            output.Amount = input.Amount;
                            output.ReferenceNo = orderno;
                            output.PrintFile = path;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            // The memo ends in "/01", which lets a later void or refund find the
                            // scan path through GetLastStr.
                            output.Memo = pos_str_out + "/" + orderno + "/" + s_subType;
                            output.MessageText = "";

                            // PrintFile already names D:\BankPrint.txt from the path set above. If
                            // writing the slip fails, no file exists there, because it was deleted
                            // earlier.
                            if (WritePrintFiles(input, output.Memo))
                            {
                                output.PrintFile = @"D:\BankPrint.txt";
                            }                  // 银联扫码-主扫商户刷卡
                            output.payway = UnionPayType.YL4;
                            output.payname = "银联|联合支付";
                        }
                        else
                        {
                            output.Response = 1;
                            output.CardNo = "";
                            output.Amount = 0;
                            output.ReferenceNo = "";
                            output.PrintFile = path;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = "";
                            output.MessageText = "";
                        }
                    }
                    else
                    {
                        output.MessageText = "交易失败，响应码：" + retMsg;
                    }

                    return output;
                }
                else //POS交易
                {
                    // The request is the plain concatenation of the struct fields in declared
                    // order. At their documented widths, that is 606 characters, and the native
                    // side reads each field by position, so any field whose length changes shifts
                    // every field after it.
                    ls_pos_str_in = PosStr.posid + PosStr.operid + PosStr.trans + PosStr.amount + PosStr.old_date + PosStr.old_reference
                                    + PosStr.old_trace + PosStr.old_batch + PosStr.old_auth + PosStr.old_terno + PosStr.szFenqiNum
                                    + PosStr.szServiceNum + PosStr.szGoodsNo + PosStr.trk2 + PosStr.trk3 + PosStr.lrc + PosStr.szOrderTrace + PosStr.szPrefer
                                    + PosStr.szRsv;
                    ls_str_in = ls_pos_str_in;

                    // Deletes the previous card slip before the call, so the file at the reported
                    // PrintFile path belongs only to this transaction.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    GLog.WriteLog("请求信息" + ls_str_in);
                    StringBuilder ls_str_outbuff = new StringBuilder(ls_str_in);
                    BankTrans(ls_str_in, ls_pos_str_out);
                    ls_str_out = ls_pos_str_out.ToString();
                    GLog.WriteLog("返回信息" + ls_str_out.ToString());
                    // Reply offsets count GB2312 bytes, not characters, so the reply is encoded
                    // first. Any Chinese text in it takes two bytes per character. The slices read
                    // here go up to byte 227, and GetString throws if the reply's bytes end before
                    // a slice does.
                    Encoding GB2312 = Encoding.GetEncoding("GB2312");
                    byte[] bytes = GB2312.GetBytes(ls_str_out);
                    string resp = GB2312.GetString(bytes, 0, 2);
                    // Bytes 127 to 176 hold the reply's message text, appended to the response
                    // code when the transaction fails.
                    string text = GB2312.GetString(bytes, 127, 50).Trim();
                    if (resp == "00")
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            string szCardNo = GB2312.GetString(bytes, 6, 30).Trim();
                            // An empty card number or an all-F field is replaced with a 19-digit
                            // placeholder of nines.
                            if (szCardNo.Length == 0 || szCardNo == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                            {
                                szCardNo = "9999999999999999999";
                            }

                            // Card numbers are capped at 20 characters to fit CardNo. For example,
                            // a 25-digit value keeps its first 20 digits.
                            if (szCardNo.Length >= 20)
                            {
                                szCardNo = szCardNo.Substring(0, 20).Trim();
                            }
                            // Fixed reply fields: date at bytes 40 to 51, trace at 52 to 57,
                            // reference at 58 to 69, authorization at 82 to 95, and instalment
                            // info at 177 to 226.
                            string szDate = GB2312.GetString(bytes, 40, 12).Trim();
                            string szTrace = GB2312.GetString(bytes, 52, 6).Trim();
                            string szReference = GB2312.GetString(bytes, 58, 12).Trim();
                            string szAuthno = GB2312.GetString(bytes, 82, 14).Trim();
                            string szFenqiInfo = GB2312.GetString(bytes, 177, 50).Trim();
                            decimal amt = Math.Round(Convert.ToDecimal(ls_str_amount) / 100m, 2);

                            // This gives the card memo layout trace/reference/auth/fenqi/subtype.
                            // A same-day void reads memos[0], and a refund reads memos[1].
                            string memo = szTrace + "/" + szReference + "/" + szAuthno + "/" + szFenqiInfo + "/" + s_subType;
                            output.Response = 1;
                            output.CardNo = szCardNo;
                            output.Amount = input.Amount;
                            // The trace number is returned as ReferenceNo, which the print path
                            // ("P") sends back as old_trace.
                            output.ReferenceNo = szTrace;
                            output.PrintFile = @"c:\gmc\P_TackSingle.txt";
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = memo;
                            output.MessageText = "";
                            // 银联卡交易
                            output.payway = UnionPayType.YL1;
                            output.payname = "银联|银联卡";
                        }
                        else
                        {
                            // Successful query, settlement, print and sign-in return no card,
                            // amount or memo. Only the card slip path is reported.
                            output.Response = 1;
                            output.CardNo = "";
                            output.Amount = 0;
                            output.ReferenceNo = "";
                            output.PrintFile = @"c:\gmc\P_TackSingle.txt";
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = "";
                            output.MessageText = "";
                        }
                    }
                    else
                    {
                        // The failure message joins the 2-character response code and the trimmed
                        // reply text.
                        output.MessageText = "交易失败，响应码：" + resp + text;
                    }
                    return output;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// 字符串长度补全
        /// </summary>
        protected string Space(int count)
        {
            // Returns count spaces. A count of zero gives an empty string, and a negative count
            // makes PadLeft throw ArgumentOutOfRangeException.
            string ret = string.Empty.PadLeft(count, ' ');
            return ret;
        }

        /// <summary>
        /// 获取字符串截取右边的固定长度
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <param name="num">截取长度</param>
        /// <returns>目标字符串</returns>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            // Strings no longer than num come back unchanged. For example, "5/A/01" gives "01",
            // and "1" gives "1". A null str throws when its Length is read.
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }

        //构造打印文件

        /// <summary>
        /// 生成银联打印文件
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            //生成签购单内容
            string strSignTxt = "\r\n\r\n";

            // memos[1] is the order or voucher number. CallMeth always passes a three-part memo,
            // but a string with no '/' would make memos[1] throw outside the try block.
            string[] memos = strPrint.Split('/');

            //银联签购单
            strSignTxt = strSignTxt + "          银联签购单           \r\n";
            strSignTxt = strSignTxt + "------------------------------\r\n";
            strSignTxt = strSignTxt + "商户编号(TERMINAL NAME)：\r\n";
            // The merchant code is read from bankinfos.ini, section "info"; a missing key prints
            // an empty line.
            strSignTxt = strSignTxt + "　　" + IniReadValue("info", "merchantCode", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            strSignTxt = strSignTxt + "操作员号(OPERATOR NO)：\r\n";
            strSignTxt = strSignTxt + "　　" + input.OperID + "\r\n";
            strSignTxt = strSignTxt + "交易类型(TRANS TYPE)：\r\n";
            // The slip label comes from the caller's TransType, so voids and refunds print the
            // same reversal label.
            if (input.TransType == TransType.Pay)
            {
                strSignTxt = strSignTxt + "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                strSignTxt = strSignTxt + "　　取消付款\r\n";
            }
            else
            {
                strSignTxt = strSignTxt + "　　其它交易\r\n";
            }

            strSignTxt = strSignTxt + "交易流水号(VOUCHER NO)：\r\n";

            strSignTxt = strSignTxt + "　　" + memos[1] + "\r\n";
            strSignTxt = strSignTxt + "日期时间(DATE/TIME)：\r\n";
            // OperDate is printed with DateTime's default ToString, so its format follows the
            // current culture.
            strSignTxt = strSignTxt + "　　" + input.OperDate + "\r\n";
            strSignTxt = strSignTxt + "金额(AMOUNT)：\r\n";
            // The amount is printed with two decimals. For example, 12.5 prints as "12.50".
            strSignTxt = strSignTxt + "　　" + input.Amount.ToString("0.00") + "\r\n";
            strSignTxt = strSignTxt + "备注(REFERENCE)：\r\n";
            strSignTxt = strSignTxt + "　　联合支付\r\n";
            strSignTxt = strSignTxt + "------------------------------\r\n";
            strSignTxt = strSignTxt + "\r\n";
            
            //打印
            try
            {
                // FileMode.Create overwrites any existing slip. The text is written as GB2312
                // bytes so the Chinese labels and full-width indent spaces keep their encoding.
                using (FileStream fs = File.Open(@"D:\BankPrint.txt", FileMode.Create))
                {
                    Encoding GB2312 = Encoding.GetEncoding("GB2312");
                    byte[] bytes = GB2312.GetBytes(strSignTxt);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception)
            {
                // Any failure while opening, encoding or writing the slip is logged and reported
                // as false. CallMeth keeps the transaction result either way.
                GLog.WriteLog("生成打印文件异常.");

                return false;
            }

            return true;
        }

        #region POS交易结构

        /// <summary>
        /// Holds the card request fields with their fixed widths. CallMeth never marshals it; it
        /// builds the request by concatenating the fields in declared order, so the field order is
        /// the wire order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            /// <summary>
            ///  终端号  [char] 8
            /// </summary>
            public string posid;

            /// <summary>
            ///  操作员 [char] 8
            /// </summary> 
            public string operid;

            /// <summary>
            ///  交易类型 [char] 2
            /// </summary>
            public string trans;

            /// <summary>
            ///  金额 [char] 12
            /// </summary>
            public string amount;

            /// <summary>
            ///  原始交易日期 [char] 8
            /// </summary>
            public string old_date;

            /// <summary>
            ///  原始参考号 [char] 12
            /// </summary>
            public string old_reference;

            /// <summary>
            ///  原始交易跟踪号 [char] 6
            /// </summary>
            public string old_trace;

            /// <summary>
            ///  原始批次号 [char] 6
            /// </summary>
            public string old_batch;

            /// <summary>
            ///  原始授权号 [char] 6
            /// </summary>
            public string old_auth;

            /// <summary>
            ///  原始终端号 [char] 8
            /// </summary>
            public string old_terno;

            /// <summary>
            ///  分期期数 [char] 2
            /// </summary> 
            public string szFenqiNum;

            /// <summary>
            ///  [char] 2
            /// </summary> 
            public string szServiceNum;

            /// <summary>
            ///  商品编号 [char] 12
            /// </summary>
            public string szGoodsNo;

            /// <summary>
            /// 二磁道 [char] 37
            /// </summary> 
            public string trk2;

            /// <summary>
            /// 三磁道 [char] 104
            /// </summary>
            public string trk3;

            /// <summary>
            /// LRC校验 [char] 3
            /// </summary>
            public string lrc;

            /// <summary>
            /// 订单流水号 [char] 20
            /// </summary>
            public string szOrderTrace;

            /// <summary>
            /// 兼容微信支付宝优惠信息 [char] 50
            /// </summary>
            public string szPrefer;

            /// <summary>
            /// 微信支付宝备用域 [char] 300
            /// </summary>
            public string szRsv;
        }
        #endregion
    }
}
