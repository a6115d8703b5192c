/*
 * Drives a card terminal through the native BankTrans export of MisPos.dll. Request maps each
 * TransType to a one-letter code. CallMeth fills fixed-width string fields, asks the operator to
 * pick a payment method through dialogs and concatenates the fields into one request, sent with a
 * 1024-space output buffer. For payment method 60, an unsuccessful reply leads to an
 * operator-confirmed loop of status queries. The reply is decoded as GB2312 bytes at fixed
 * offsets, and on code 00 the trace, reference and related values are packed into a memo, ending
 * in the method code, that a later cancel or return reads back.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System;
using System.Text;
using dotNetPOS;


namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank158 : BankBase
    {
        /// <summary>
        /// Native entry point: the request goes in as a string and the reply is written into the
        /// StringBuilder, which the callers pre-fill with 1024 spaces.
        /// </summary>
        [DllImportAttribute(@"c:\gmc\MisPos.dll", EntryPoint = "BankTrans")]
        private static extern uint BankTrans(string ls_str_in, System.Text.StringBuilder ls_str_out);
        public Bank158()
        {
            BankCode = "158";
            BankName = "联迪支付接口（甘肃建行）V1.0.9";
        }
        //bank pay interface----------------------------------------------------------
        public override BankParm Request(BankParm input)
        {
            // Maps each TransType to CallMeth's code letter; both print types use P, and any
            // unlisted type returns a message without reaching the terminal.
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
                case TransType.PrintTheTrans:
                case TransType.PrintLast:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    BankParm output = new BankParm();
                    output.MessageText = "没有此接口";
                    return output;
            }
        }
        //call bank method------------------------------------------------------------
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            #region 
            BankParm output = new BankParm();
            MIS_POS_STR parameters = new MIS_POS_STR();
            string result = string.Empty;           
            // Response stays 0 unless a 00 reply is parsed, so each early return reports failure.
            output.Response = 0;            
            string cPrintFile = string.Empty;
            // Pads the trimmed IDs to 8 characters; Space throws on a negative count, so an ID
            // longer than 8 raises an exception here, outside any try.
            string cPosID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string cOperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string retReferno = "";
                        
            // lrc gets three random digits, each 0 to 8 because Random.Next(9) excludes 9.
            Random rd = new Random();
            while (retReferno.Length < 3)
            {
                retReferno = retReferno + rd.Next(9).ToString();
            }
            parameters.lrc = retReferno.ToString();
            parameters.posid = cPosID;
            parameters.operid = cOperID;
            // Receipt path handed back in PrintFile; any existing file there is deleted before the
            // terminal call.
            cPrintFile = @"c:\gmc\P_TackSingle.txt";

            string ruk_str;
            ruk_str = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ruk_str += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string cAmount = "".PadRight(12, '0');
            string cDate = "";
            string tstr_in = Util.Space(1024);

            // Reply buffer pre-filled with 1024 spaces so the native side has room to write.
            System.Text.StringBuilder ls_str = new StringBuilder(Space(1024));
            // Each field starts as blanks of its width, so the concatenated request keeps fixed
            // offsets for fields a transaction never sets; with every field at its width the
            // request is 606 characters.
            parameters.amount = Space(12).ToString();
            parameters.old_date = Space(8).ToString();
            parameters.old_reference = Space(12).ToString();
            parameters.old_trace = Space(6).ToString();
            parameters.old_batch = Space(6).ToString();
            parameters.old_auth = Space(6).ToString();
            parameters.old_terno = Space(8).ToString();
            parameters.szFenqiNum = Space(2).ToString();
            parameters.szServiceNum = Space(2).ToString();
            parameters.szGoodsNo = Space(12).ToString();
            parameters.trk2 = Space(37).ToString();
            parameters.trk3 = Space(104).ToString();
            parameters.szOrderTrace = Space(20).ToString();
            parameters.szPrefer = Space(50).ToString();
            parameters.szRsv = Space(300).ToString();
            // Payment method code; it defaults to 00 and becomes the last memo field on success.
            string ePayWay = "00";
            string ePayYye = "";
            string ePayYue = "";
            if (ls_transType == "D" || ls_transType == "R")
            {
                // Cancel and return recover the method from the last two characters of the stored
                // memo: a memo ending /60 yields 60.
                ePayWay = GetLastStr(input.Memo, 2);
            }
            else if (ls_transType == "C")
            {
                // Payment asks the operator for a method; an empty choice ends the call with
                // Response 0 and no terminal call.
                FrmBankchoose158 getBank = new FrmBankchoose158();                
                getBank.ShowDialog();
                string bankChoose = getBank.bankNo;
                if (string.IsNullOrEmpty(bankChoose))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }

                // The first two characters of the choice pick the method: 01 sends a plain card
                // payment under code 00, and 02 uses code 60 with the second '/' part of the
                // choice padded into szRsv.
                if (bankChoose.Substring(0, 2) == "01")  //银行卡
                {
                    ePayWay = "00";
                    parameters.trans = "00";
                }
                else if (bankChoose.Substring(0, 2) == "02")//卡计划
                {
                    ePayWay = "60";
                    parameters.trans = "60";
                    ePayYue = bankChoose.Split('/')[1];
                    parameters.szRsv = ePayYue.PadRight(300, ' ');
                }
                else if (bankChoose.Substring(0, 2) == "03")//银联绿色通道
                {
                    // 03 opens a second dialog, and only a second choice starting with YL sets
                    // code 94, putting the first choice's second part in szPrefer and the second
                    // choice's in szRsv. Both choices need a second '/' part or the indexing
                    // throws.
                    string[] bcStr = bankChoose.Split('/');
                    ePayYue = bcStr[1];
                    FrmBankchoose153new getbank153 = new FrmBankchoose153new();
                    getbank153.ShowDialog();
                    string bankChoose153 = getbank153.bankNo;
                    if (string.IsNullOrEmpty(bankChoose153))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }
                  
                    string[] bc153 = bankChoose153.Split('/');
                    ePayYye = bc153[1];
                    if (bankChoose153.Substring(0, 2) == "YL")  //绿色通道
                    {
                        ePayWay = "94";
                        parameters.trans = "94";
                        parameters.szPrefer = ePayYue.PadRight(50, ' ');//券编码
                        parameters.szRsv = ePayYye.PadRight(300, ' ');//指令号
                    }
                }
                else if (bankChoose.Substring(0, 2) == "04")//惠聚计划
                {
                    // 04 and 05 use codes 90 and 95, with the second part of the choice in
                    // szPrefer.
                    ePayWay = "90";
                    parameters.trans = "90";
                    string[] bcStr = bankChoose.Split('/');
                    ePayYue = bcStr[1];
                    parameters.szPrefer = ePayYue.PadRight(50, ' ');//券编码
                }
                else if (bankChoose.Substring(0, 2) == "05")//合兜圈计划
                {
                    ePayWay = "95";
                    parameters.trans = "95";
                    string[] bcStr = bankChoose.Split('/');
                    ePayYue = bcStr[1];
                    parameters.szPrefer = ePayYue.PadRight(50, ' ');//券编码
                }

            }
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Amount goes in cents as 12 zero-padded digits: 12.34 becomes 000000001234.
                    int iEnterAmount = Convert.ToInt32(input.Amount * 100);
                    cAmount = iEnterAmount.ToString().PadLeft(12, '0');
                    parameters.amount = cAmount;
                    break;
                case "D":
                case "R":
                    DateTime currdate;
                    DateTime originDate; //原交易时间
                    // Cancel and return share this case, and the requested letter does not decide
                    // between them: the age of the original transaction does.
                    output.TransType = TransType.Cancel;

                    currdate = DateTime.Now;
                    // Both dates are truncated to midnight, so Days counts calendar days: 0 for an
                    // original from today selects cancel, while 1 or more, or a negative count,
                    // selects return.
                    currdate = currdate.Date;
                    originDate = input.OperDate.Date; //原交易时间
                    cDate = originDate.Year.ToString() + originDate.Month.ToString().PadLeft(2, '0') + originDate.Day.ToString().PadLeft(2, '0');
                    cDate += originDate.Hour.ToString().PadLeft(2, '0') + originDate.Minute.ToString().PadLeft(2, '0') + originDate.Second.ToString().PadLeft(2, '0');
                    TimeSpan ts = currdate - originDate;  //2022-07-04 与2022-07-05相差1天
                    int differenceInDays = ts.Days;
                    iEnterAmount = Convert.ToInt32(input.Amount * 100);
                    cAmount = iEnterAmount.ToString().PadLeft(12, '0');
                    // Payments made under 90, 94 or 95 are refused before anything is sent.
                    if (ePayWay == "90" || ePayWay == "94" || ePayWay == "95")
                    {
                        MessageBox.Show("惠兜圈类交易不支持撤销或退货！");
                        output.MessageText = "惠兜圈类交易不支持撤销或退货！";
                        return output;
                    }
                    if (differenceInDays >= 0 && differenceInDays < 1)
                    {
                        GLog.WriteLog("调用撤销接口");
                        output.TransType = TransType.Cancel;
                        parameters.amount = cAmount;
                        // Memo parts come from a successful payment: [0] trace, [1] reference, [2]
                        // the 14-byte value whose first 8 characters become old_date, [3] the
                        // 50-byte field from the reply.
                        string[] arrInput = input.Memo.Split('/');
                        if (ePayWay == "00")  //01银行卡交易
                        {
                            // Card cancel sends code 01 with the original trace padded to 6.
                            parameters.trans = "01";
                            parameters.old_trace = arrInput[0].ToString().PadRight(6, ' ');
                        }
                        else if (ePayWay == "60")   //绿色通道
                        {
                            // Method 60 sends code 62 with memo part 3 in szRsv, both here and in
                            // the return branch.
                            parameters.trans = "62";
                            parameters.szRsv = arrInput[3].ToString().PadRight(300, ' ');
                        }

                    }
                    else
                    {
                        GLog.WriteLog("调用退货接口");
                        output.TransType = TransType.Return;
                        parameters.amount = cAmount;
                        string[] arrInput = input.Memo.Split('/');
                        if (ePayWay == "00")  //01银行卡交易
                        {
                            // Card return sends code 02 with the original reference and date.
                            parameters.trans = "02";
                            parameters.old_reference = arrInput[1].ToString();
                            parameters.old_date = arrInput[2].ToString().Substring(0, 8);
                        }
                        else if (ePayWay == "60")   //绿色通道
                        {
                            parameters.trans = "62";
                            parameters.szRsv = arrInput[3].ToString().PadRight(300, ' ');
                        }
                    }

                    break;
                case "I":
                    output.TransType = TransType.Query;
                    parameters.trans = "03";
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    parameters.trans = "06";
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    parameters.trans = "04";
                    // Reprint targets the trace derived from ReferenceNo by Util.fun when one is
                    // given, otherwise trace 000000.
                    if (input.ReferenceNo.Length > 0)
                        parameters.old_trace = Util.fun(input.ReferenceNo, 6, '0', true);
                    else
                        parameters.old_trace = "000000";

                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    parameters.trans = "05";
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            // The request is the fields joined in a fixed order, and that order and the field
            // widths set the offsets the terminal reads.
            string tstr_inS = parameters.posid + parameters.operid
                + parameters.trans
                + parameters.amount
                + parameters.old_date
                + parameters.old_reference
                + parameters.old_trace
                + parameters.old_batch
                + parameters.old_auth
                + parameters.old_terno
                + parameters.szFenqiNum
                + parameters.szServiceNum
                + parameters.szGoodsNo
                + parameters.trk2
                + parameters.trk3
                + parameters.lrc
                + parameters.szOrderTrace
                + parameters.szPrefer
                + parameters.szRsv;
            tstr_in = tstr_inS.ToString();
            //call method
            try
            {
                // Removes any receipt left from an earlier call before the terminal runs.
                if (System.IO.File.Exists(cPrintFile))
                {
                    System.IO.File.Delete(cPrintFile);
                }
                GLog.WriteLog(tstr_in.ToString());
                BankTrans(tstr_in, ls_str);
                GLog.WriteLog(ls_str.ToString());
            }
            catch (System.Exception ex)
            {
                // Exceptions from the file delete or the native call go to the caller instead of
                // becoming a message.
                throw ex;
            }
            result = ls_str.ToString();
            bool result2 = false;
            string ret = "";
            // An all-blank reply or any code other than 00 marks the result as unsuccessful.
            if (result.Trim().Length < 1)
                result2 = true;
            else
            {
                ret = result.Substring(0, 2);
                if (ret != "00")
                    result2 = true;
            }
            // Only method 60 retries. While the result is unsuccessful the operator is asked
            // whether to query: 否 returns with a message and Response 0, 是 resends the same fields
            // as code 72 and rechecks the reply, and any other answer shows the dialog again.
            if (ePayWay == "60")
            {
                while (result2)
                {
                    FrmBankSelectquery0981 yn = new FrmBankSelectquery0981();
                    yn.ShowDialog();
                    string yn_str = yn.bankNo;
                    if (yn_str == "否")
                    {
                        output.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
                        GLog.WriteLog(output.MessageText);
                        System.Windows.Forms.MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return output;
                    }
                    else if (yn_str == "是")
                    {
                        parameters.trans = "72";
                        tstr_in = parameters.posid + parameters.operid
                            + parameters.trans
                            + parameters.amount
                            + parameters.old_date
                            + parameters.old_reference
                            + parameters.old_trace
                            + parameters.old_batch
                            + parameters.old_auth
                            + parameters.old_terno
                            + parameters.szFenqiNum
                            + parameters.szServiceNum
                            + parameters.szGoodsNo
                            + parameters.trk2
                            + parameters.trk3
                            + parameters.lrc
                            + parameters.szOrderTrace
                            + parameters.szPrefer
                            + parameters.szRsv;
                        // Each query gets a fresh buffer of 1024 spaces, and result is replaced so
                        // the parse below uses the latest reply.
                        string aString = Util.Space(1024);
                        System.Text.StringBuilder bString = new StringBuilder();
                        bString.Append(aString);
                        GLog.WriteLog("请求查询：" + tstr_in.ToString());
                        BankTrans(tstr_in, bString);
                        result = bString.ToString();
                        GLog.WriteLog("查询结果：" + result.ToString());
                        if (result.Length < 1)  //2022-07-01 增加空判断
                            result2 = true;
                        else
                        {
                            ret = result.Substring(0, 2);
                            if (ret != "00")
                                result2 = true;
                            else
                                result2 = false;
                        }
                    }
                }
            }

            System.Text.Encoding encoding2 = System.Text.Encoding.GetEncoding("GB2312");
            // Offsets below count GB2312 bytes. A shorter reply is padded with blanks to the 227
            // bytes they read.
            byte[] bytes = encoding2.GetBytes(result.PadRight(227, ' '));
          

            // Response code from bytes 0 to 1 and error text from bytes 127 to 176.
            ret = encoding2.GetString(bytes, 0, 2).Trim();
            string err_msg = encoding2.GetString(bytes, 127, 50).Trim();
            // The raw reply plus a fixed suffix goes to returnbank.txt in the startup folder,
            // replacing any earlier file.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", result + "MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", result + "MISPOS测试日志");
            }
            if (ret == "00")  //交易成功
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Card number from bytes 6 to 35; a blank value or thirty F characters becomes
                    // nineteen 9s, and a value of 20 or more characters is cut to its first 20.
                    string stmp = encoding2.GetString(bytes, 6, 30).Trim();
                    if (stmp.Length == 0 || stmp == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF") stmp = "9999999999999999999";
                    if (stmp.Length >= 20)
                        stmp = stmp.Substring(0, 20).Trim();
                    string ctmp1 = encoding2.GetString(bytes, 40, 12).Trim();
                    // Trace from bytes 52 to 57, reference from 58 to 69, the 14-byte value from
                    // 82 to 95 and the 50-byte field from 177 to 226.
                    string ctmp2 = encoding2.GetString(bytes, 52, 6).Trim();
                    string ctmp3 = encoding2.GetString(bytes, 58, 12).Trim();
                    string ctmp4 = encoding2.GetString(bytes, 82, 14).Trim();
                    string ctmp5 = encoding2.GetString(bytes, 177, 50).Trim();
                    decimal ctmp6 = System.Math.Round(Convert.ToDecimal(cAmount) / 100, 2);
                    // Memo is trace/reference/value/field/method, the layout the cancel and return
                    // branches split and GetLastStr reads; a trace 000123 under method 00 gives a
                    // memo that starts 000123/ and ends /00.
                    string ctmp = ctmp2 + "/" + ctmp3 + "/" + ctmp4 + "/" + ctmp5 + "/" + ePayWay;
                    output.Response = 1;
                    output.CardNo = stmp;
                    output.Amount = input.Amount;
                    output.ReferenceNo = ctmp2;
                    output.PrintFile = cPrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = ctmp;
                    output.MessageText = "";
                }
                else
                {
                    // Non-money transactions report success with blank card data and a zero
                    // amount.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = cPrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // The failure message joins the response code and error text; Response stays 0.
                output.MessageText = "交易失败，响应码：" + ret + err_msg;
            }
            return output;
            #endregion
        }
        //------------------------------------
        protected string Space(int count)
        {
            // Returns count spaces; PadLeft throws ArgumentOutOfRangeException when count is
            // negative.
            string Spaces = string.Empty.PadLeft(count, ' ');
            return Spaces;
        }
        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it has num characters or
        /// fewer: ("a/b/60", 2) gives "60" and ("6", 2) gives "6". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int iLenth = 0;
            if (str.Length > num)
            {
                iLenth = str.Length - num;
                str = str.Substring(iLenth, num);
            }
            return str;
        }
        #region 定义结构及函数调用
        /// <summary>
        /// Request fields that CallMeth joins in declaration order; their widths come from the
        /// values CallMeth assigns, and together they total 606 characters.
        /// </summary>
        public struct MIS_POS_STR
        {   
            /// <summary>
            /// 8 characters each, padded by CallMeth.
            /// </summary>
            public string posid;
            public string operid;
            public string trans;    // 00 消费; 01 消费撤消--IC卡 ；02 退货；  03 查资料 ; 04- 重打印; 05 签到
            //                          06 签退
            public string amount;		     
            /// <summary>
            /// old_date 8, old_reference 12 and old_trace 6 characters.
            /// </summary>
            public string old_date;          
            public string old_reference;     
            public string old_trace;         
            public string old_batch;         
            public string old_auth;          
            public string old_terno;         
            public string szFenqiNum;
            public string szServiceNum;
            public string szGoodsNo;
            /// <summary>
            /// trk2 is 37 and trk3 104 characters of blanks.
            /// </summary>
            public string trk2;
            public string trk3;
            /// <summary>
            /// Three random digits set per call.
            /// </summary>
            public string lrc;
            public string szOrderTrace;
            /// <summary>
            /// szPrefer is 50 and szRsv 300 characters, carrying the method-specific values chosen
            /// for payment or read from the memo.
            /// </summary>
            public string szPrefer;
            public string szRsv;
            
        }
        #endregion 定义结构及函数调用
    }
}
