/*
 * Runs terminal transactions through the native function Mis_Jhzf_Trade, sending one fixed-width
 * text record and reading the reply by byte position. Request maps each TransType to a letter.
 * CallMeth fills MIS_POS_STR with space-padded fields, sets a two-character transaction code for
 * that letter and joins the fields in declaration order. It then calls the DLL and decodes the
 * reply as GB2312. For "2" and "3" sales whose return code is "01" or "03", it sends a second
 * request with code "29" and takes that reply instead. On "00", sales, cancels and refunds return
 * a Memo whose parts and last character later cancel and refund calls read back.
 */
using dotNetPOS;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Terminal adapter registered under code "087"; all work happens in CallMeth.
    /// </summary>
    public class Bank087 : BankBase
    {
        /// <summary>
        /// Takes the request record as an ANSI string and writes the reply into str_output, whose
        /// capacity the caller sets; CallMeth ignores the returned number and judges the result
        /// only from the reply text.
        /// </summary>
        [DllImport("C:\\TYD_MIS_POS\\TydMisJhzf.dll", EntryPoint ="Mis_Jhzf_Trade", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint Mis_Jhzf_Trade(string str_input, StringBuilder str_output);
        public Bank087()
        {
            BankCode = "087";
            BankName = "通银达聚合支付";

        }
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
                case TransType.cardquery:
                    return CallMeth(input, "X");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, '\0').ToCharArray();
        }

        /// <summary>
        /// Request/reply record; fields are concatenated with no separators, so each must be
        /// exactly its bracketed width. Summing the widths gives the byte offsets read back from
        /// the reply: retcode 166, retmessage 168, TransDate 288, card 422, MisTrace 448, ckTrace
        /// 454.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string transType;   //交易类型                [2]     
            public string transAmount;  //交易金额 传正整数      左对齐  [12]    
            public string transAmount1;  //交易金额              [12]    
            public string cashierNum;    //操作员代码,为前台收银   [30]
            public string cashPcNum;    //工作站代码              [30]
            public string orderTrace;    //订单跟踪号              [40]
            public string orderTrace1;    //订单跟踪号              [40]
            public string retcode;   //返回值      左对齐    [2]
            public string retmessage; //返回信息,左对齐  [120]
            public string TransDate;     //交易日期 YYYYMMDD       左对齐 [8]   
            public string TransTime;     //交易时间 HHMMSS         左对齐 [6]   
            public string printfile;     //广告存放文件名          左对齐 [120]
            public string card;  //卡号                  [20]
            public string pcTrace;		 //工作站流水号            [6] 
            public string MisTrace;      //MIS平台流水号           [6]   
            public string ckTrace;       //参考号                  [12]   
            public string txm;   //条码或物品检索号        [30]  
            public string ptddcard;      //平台订单对话号          [40]
            public string ptTrace;       //平台交易流水号          [40]
            public string itemid;    //物品代码                [40]    
            public string itemname;  //名称,UTF8编码          [120]
            public string itemnum;    //数量                    [5]     
            public string yhgz;      //享受优惠规则步骤号      [4]     
            public string yhcs;      //享受优惠次数            [4]     
            public string byzd;   //身份证号，处方号等等  
        }
        /// <summary>
        /// Builds the record, calls the DLL (twice for some pending "2"/"3" sales), and maps the
        /// reply into a BankParm; Response stays 0 unless the return code is "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            string com_str = "";
            string amount_str = "";
            ret.Response = 0;
            MIS_POS_STR pos;
            pos = new MIS_POS_STR();
            string cur_name = string.Empty;
            // PadRight only pads, so a PosID or OperID longer than 30 characters would push every
            // later field off its offset.
            string Terminal_Num = input.PosID.PadRight(30, ' ');
            string cashier_num = input.OperID.PadRight(30, ' ');
            string ckTrace = input.FlowNo.Trim().PadRight(40, ' ');
            pos.cashPcNum = Terminal_Num;
            pos.cashierNum = cashier_num;
            pos.transType = Space(2).ToString();
            pos.transAmount = Space(12).ToString();
            pos.transAmount1 = Space(12).ToString();
            pos.orderTrace = Space(40).ToString();
            pos.orderTrace1 = Space(40).ToString();
            pos.retcode = Space(2).ToString();
            pos.retmessage = Space(120).ToString();
            pos.TransDate = Space(8).ToString();
            pos.TransTime = Space(6).ToString();
            pos.printfile = Space(120).ToString();
            pos.card = Space(20).ToString();
            pos.pcTrace = Space(6).ToString();
            pos.MisTrace = Space(6).ToString();
            pos.ckTrace = Space(12).ToString();
            pos.txm = Space(30).ToString();
            pos.ptddcard = Space(40).ToString();
            pos.ptTrace = Space(40).ToString();
            pos.itemid = Space(40).ToString();
            pos.itemname = Space(120).ToString();
            pos.itemnum = Space(5).ToString();
            pos.yhgz = Space(4).ToString();
            pos.yhcs = Space(4).ToString();
            pos.byzd = Space(20).ToString();
            string card_no = Util.Space(1024);
            // Starts with 1024 spaces so the builder's capacity gives the DLL room for the reply
            // record.
            StringBuilder retCode = new StringBuilder(Space(1024));
            string checktype = "0";
            string txm = Space(64);
            // Cancels and refunds read checktype from the last character of Memo; "2" and "3" are
            // refused here, so only card transactions are reversed.
            if (ls_transType == "D" || ls_transType == "R")
            {
                checktype = GetLastStr(input.Memo, 1);
                if (checktype == "2" || checktype == "3")
                {
                    ret.MessageText = "没有此交易类型";
                    MessageBox.Show("没有此交易类型！");
                    return ret;
                }

            }
            else if(ls_transType == "C")
            { 
                FrmBankchoose073 dialog = new FrmBankchoose073();
                dialog.ShowDialog();
                string bankNo = dialog.bankNo;
                dialog.Dispose();
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return ret;
                }
                if (bankNo == "银行卡")
                {
                    checktype = "1";
                }
                if (bankNo.Substring(0,2) == "WX")
                {
                    checktype = "2";
                    string[] array = bankNo.Split('/');
                    txm = array[1];
                }
                if (bankNo.Substring(0,2) == "ZF")
                {
                    checktype = "3";
                    string[] array = bankNo.Split('/');
                    txm = array[1];
                }
            }
            // Fixed print-file path returned as PrintFile; it is deleted before each call.
            string logfilename = @"C:\TYD_MIS_POS\TYD_CONFIG\print\print.txt";
            // Today as eight digits (year, two-digit month, two-digit day), used only by the
            // follow-up "29" request.
            string loadtime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string neirong = "".PadRight(12, '0');
            switch (ls_transType)
            {
                case "C":
                    ret.TransType = TransType.Pay;
                    // Amount in cents, rounded to an integer and zero-padded to 12, e.g. 12.34
                    // gives "000000001234".
                    amount_str = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                    // Card sale uses code "2 "; "2" and "3" switch to "21" or "22" and also send
                    // the barcode and FlowNo in both order-trace fields.
                    pos.transType = "2 ";
                    pos.transAmount = amount_str;
                    if(checktype == "2")
                    {
                        pos.transType = "21";
                        pos.txm = txm.PadRight(30, ' ');
                        pos.orderTrace = ckTrace;
                        pos.orderTrace1 = ckTrace;
                    }
                    if (checktype == "3")
                    {
                        pos.transType = "22";
                        pos.txm = txm.PadRight(30, ' ');
                        pos.orderTrace = ckTrace;
                        pos.orderTrace1 = ckTrace;
                    }
                    break;
                case "D":
                case "R":
                    ret.TransType = TransType.Cancel;
                    DateTime dt_sys = DateTime.Now.Date;
                    DateTime dt_old = input.OperDate.Date;
                    int i = (dt_sys - dt_old).Days;
                    amount_str = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    string[] array1 = input.Memo.Split('/');

                    // Same day (i == 0) cancels with code "3 " using the first 6 characters of
                    // ReferenceNo; any other day refunds with code "4 " using Memo parts 1 and 2.
                    if (i < 0 || i >= 1)
                    {
                        ret.TransType = TransType.Return;
                        pos.transType = "4 ";
                        pos.transAmount = amount_str;
                        pos.ckTrace=array1[1].Trim();
                        pos.TransDate = array1[2].Trim();
                    }
                    else
                    {
                        ret.TransType = TransType.Cancel;
                        pos.transType = "3 ";
                        pos.transAmount = amount_str;
                        pos.MisTrace = input.ReferenceNo.Substring(0, 6);
                    }
                    break;
                // Remaining codes: query "5 ", settle "6 ", reprint "7 ", sign-in "1 ", card query
                // "92".
                case "I":
                    ret.TransType = TransType.Query;
                    pos.transType = "5 ";
                    break;
                case "0":
                    ret.TransType = TransType.Settle;
                    pos.transType = "6 ";
                    break;
                case "P":
                    ret.TransType = TransType.PrintLast;
                    pos.transType = "7 ";
                    // Reprint sends the stored 6-character trace, or "000000" when none is given.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pos.MisTrace = input.ReferenceNo.Substring(0, 6);
                    }
                    else
                    {
                        pos.MisTrace = "000000";
                    }
                    break;
                case "A":
                    ret.TransType = TransType.Query;
                    pos.transType = "1 ";
                    break;
                case "X":
                    ret.TransType = TransType.Query;
                    pos.transType = "92";
                    break;
                    
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }
            try
            {
                if (File.Exists(logfilename))
                {
                    File.Delete(logfilename);
                }
                // Field order here must match the struct order, since the reply offsets below
                // depend on it.
                com_str = pos.transType + pos.transAmount + pos.transAmount1 + pos.cashierNum + pos.cashPcNum + pos.orderTrace + pos.orderTrace1
                + pos.retcode + pos.retmessage + pos.TransDate + pos.TransTime + pos.printfile + pos.card + pos.pcTrace + pos.MisTrace + pos.ckTrace
                + pos.txm + pos.ptddcard + pos.ptTrace + pos.itemid + pos.itemname + pos.itemnum + pos.yhgz + pos.yhcs + pos.byzd;
                
                GLog.WriteLog(com_str.ToString());
                uint inrt = Mis_Jhzf_Trade(com_str, retCode);
                card_no = retCode.ToString();
                GLog.WriteLog(card_no.ToString());


            }
            catch (Exception ret_ex)
            {
                throw ret_ex;
            }
            if (card_no.Trim().Length < 1)
            {
                ret.MessageText = "返回的长度为0";
                return ret;
            }
            // Offsets are byte positions, so the reply is turned back into GB2312 bytes before
            // slicing.
            Encoding gb = System.Text.Encoding.GetEncoding("GB2312");
            byte[] buffer11 = gb.GetBytes(card_no);
            if(ls_transType == "X")
            {
                // Card query success needs a non-blank card field at bytes 422–441.
                string schx_card_no = gb.GetString(buffer11, 422, 20).Trim();
                if (schx_card_no.Length > 0)
                {
                    ret.Response = 1;
                    ret.CardNo = schx_card_no;
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = logfilename;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                    return ret;
                }
                else
                {
                    ret.MessageText = "返回的卡号信息失败";
                    return ret;
                }
            }
            // Two-byte return code at 166 and the 120-byte message after it, at 168.
            string retByteCode = gb.GetString(buffer11, 166, 2).Trim();
            string retMessage = gb.GetString(buffer11, 168, 120).Trim();
            // For "2" and "3" sales, codes "01" and "03" trigger a "29" request that reuses the
            // whole record with only the code and date changed; its reply replaces the first one.
            if (retByteCode == "01" || retByteCode == "03")
            {
                if(checktype =="2" || checktype =="3")
                {
                    pos.transType = "29";
                    // The 8-digit date goes in the 8-wide TransDate field.
                    pos.TransDate = loadtime;
                    com_str = pos.transType + pos.transAmount + pos.transAmount1 + pos.cashierNum + pos.cashPcNum + pos.orderTrace + pos.orderTrace1
                    + pos.retcode + pos.retmessage + pos.TransDate + pos.TransTime + pos.printfile + pos.card + pos.pcTrace + pos.MisTrace + pos.ckTrace
                    + pos.txm + pos.ptddcard + pos.ptTrace + pos.itemid + pos.itemname + pos.itemnum + pos.yhgz + pos.yhcs + pos.byzd;

                    uint inrt = Mis_Jhzf_Trade(com_str, retCode);
                    card_no = retCode.ToString();
                    GLog.WriteLog("订单查询结果:" + card_no.ToString());

                    if (card_no.Trim().Length < 1)
                    {
                        ret.MessageText = "返回的长度为0";
                        return ret;
                    }
                    buffer11 = gb.GetBytes(card_no);
                    retByteCode = gb.GetString(buffer11, 166, 2).Trim();
                    retMessage = gb.GetString(buffer11, 168, 120).Trim();

                }
            }
            // returnbank.txt is rewritten on every call with the raw reply text and a fixed tag.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", retCode + "----通银达聚合支付测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", retCode + "----通银达聚合支付测试日志");
            }

            if (retByteCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Card number from bytes 422–441, or a placeholder of 20 nines when blank.
                    string strcardNo = gb.GetString(buffer11, 422, 20).Trim();
                    if (strcardNo.Length == 0)
                    {
                        strcardNo = "99999999999999999999";
                    }
                    // Amount from bytes 2–13 in cents, e.g. "000000001234" gives 12.34; the
                    // returned Amount still comes from input.Amount.
                    string stramount = gb.GetString(buffer11, 2, 12).Trim();
                    if (stramount.Trim() == "")
                    {
                        stramount = "000000000000";
                    }
                    // strRefNo is the MisTrace slot (448), strsjno the ckTrace slot (454),
                    // stratuhNo the TransDate slot (288).
                    string strRefNo = gb.GetString(buffer11, 448, 6).Trim();
                    string strsjno = gb.GetString(buffer11, 454, 12).Trim();
                    string stratuhNo = gb.GetString(buffer11, 288, 8).Trim();
                    decimal amount = Math.Round(Convert.ToDecimal(stramount) / 100, 2);
                    // Later refunds read parts 1 and 2 of this Memo and its last character as
                    // checktype; ReferenceNo holds the trace used by same-day cancels and
                    // reprints.
                    string strMemo = strRefNo + "/" + strsjno + "/" +stratuhNo + "/" + checktype;
                    ret.Response = 1;
                    ret.CardNo = strcardNo;
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = strRefNo;
                    ret.PrintFile = logfilename;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = strMemo;
                    ret.MessageText = "";
                }
                else
                {
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = logfilename;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }

            }
            else
            {
                ret.MessageText = "交易失败,响应码：" + retByteCode + ",返回信息：" + retMessage;
                return ret;
            }
            return ret;
        }
        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
        /// <summary>
        /// Returns the last num characters, or str unchanged when it is not longer than num.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int l = 0;
            if (str.Length > num)
            {
                l = str.Length - num;
                str = str.Substring(l, num);
            }
            return str;
        }
    }
}
