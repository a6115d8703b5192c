/*
 * Turns a point-of-sale request into one call on the native BankTrans entry point and maps its
 * fixed-width reply back into a BankParm. Request picks a one-letter code per TransType and hands
 * it to CallMeth. CallMeth fills a MIS_POS_STR with space-padded fields, asks the cashier through
 * dialogs how a sale is paid, joins the fields into one request string and calls the DLL. It then
 * cuts the reply at fixed GB2312 byte offsets. On success it joins reference fields into a
 * slash-separated Memo, which a later cancel or return reads back to find the original transaction
 * and its payment kind.
 */
using System;
using System.Text;
using dotNetPOS;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank204 : BankBase
    {
        /// <summary>
        /// CharSet.None marshals the request as an ANSI string; the reply is written into the
        /// caller's StringBuilder, whose capacity must hold it.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll", CharSet = CharSet.None)]
        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        
        public Bank204()
        {
            BankCode = "204";
            BankName = "MISPOS(Ver1.0.9)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the one-letter code CallMeth switches on; both print
        /// types share "P", so they build the same request. Any other type gets a fresh BankParm
        /// carrying only an error text, and the terminal is not called.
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
                case TransType.PrintLast: return CallMeth(input, "P");
                case TransType.PrintTheTrans: return CallMeth(input, "P");
                case TransType.Settle: return CallMeth(input, "0");
                default:
                    BankParm noparm = new BankParm();
                    noparm.MessageText = "没有此接口";
                    return noparm;
            }
        }
        /// <summary>
        /// Builds, sends and decodes one terminal transaction. Response stays 0 unless the reply
        /// code is "00"; the early returns (no payment choice, unrecognised QR data, cancel of a 9x
        /// kind) also leave it 0. Fields that a code does not use are sent as spaces of their fixed
        /// width.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankreturn = new BankParm();

            MIS_POS_STR MIS_POS_st = new MIS_POS_STR(); ;
            string amountstr = String.Empty;
            bankreturn.Response = 0;
            // Pads the ids to 8 columns. An id longer than 8 after trimming gives a negative
            // count, and PadLeft then throws ArgumentOutOfRangeException; a null PosID or OperID
            // throws on Trim.
            string i_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string i_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            string strpos = "";
            // Builds the three-character lrc field; Next(9) yields 0 to 8, so each character is
            // one of those digits, e.g. "507".
            Random respos = new Random();
            while (strpos.Length < 3)
            {
                strpos = strpos + respos.Next(9); //respos.Next() 生成： 0<=整数值
            }
            MIS_POS_st.lrc = strpos.ToString();
            MIS_POS_st.posid = i_posid;
            MIS_POS_st.operid = i_operid;
            // 打印文件
            string tmp_PrintFile;
            // The file is deleted just before the DLL call and returned as PrintFile, so a file
            // left at this path after the call was not carried over from an earlier one.
            tmp_PrintFile = @"c:\gmc\P_TackSingle.txt";

            string tmp_InParameter;
            string tmp_OutParameter;
            StringBuilder tmp_OutParameter2;

            tmp_InParameter = "";
            // 出参（Response）
            tmp_OutParameter = Util.Space(1024);
            // 1024 spaces give the reply buffer its length and capacity before marshaling; the
            // parsing below reads no further than byte 226.
            tmp_OutParameter2 = new StringBuilder(Space(1024));

            // Every field starts as spaces of its fixed width so the joined request keeps its
            // layout; with trans at 2 and lrc at 3 characters, the whole record is 606 characters.
            MIS_POS_st.amount = Space(12).ToString();
            MIS_POS_st.old_date = Space(8).ToString();
            MIS_POS_st.old_reference = Space(12).ToString();
            MIS_POS_st.old_trace = Space(6).ToString();
            MIS_POS_st.old_batch = Space(6).ToString();
            MIS_POS_st.old_auth = Space(6).ToString();
            MIS_POS_st.old_terno = Space(8).ToString();
            MIS_POS_st.szFenqiNum = Space(2).ToString();
            MIS_POS_st.szServiceNum = Space(2).ToString();
            MIS_POS_st.szGoodsNo = Space(12).ToString();
            MIS_POS_st.trk2 = Space(37).ToString();
            MIS_POS_st.trk3 = Space(104).ToString();
            MIS_POS_st.szOrderTrace = Space(20).ToString();
            MIS_POS_st.szPrefer = Space(50).ToString();
            MIS_POS_st.szRsv = Space(300).ToString();

            


            string trantype = "00";//所选银行的方式
            string pay_Type = "";  //传给数据库的支付方式
            string rsv = "";       //二维码数据

            // For cancel and return, the original kind is read from the tail of the Memo built by
            // an earlier successful call, which ends in pay_Type followed by trantype. E.g. Memo
            // "A/B/C/D260" gives trantype "60" and pay_Type "2".
            if (ls_transType == "D" || ls_transType == "R")
            {
                trantype = GetLastStr(input.Memo, 2);
                pay_Type = GetLastStr(input.Memo, 3).Substring(0, 1);
            }
            else if (ls_transType == "C")
            {
                // The dialog's bankNo starts with two characters that pick the payment kind. For
                // kinds 02 to 06, the part after the first '/' carries the scanned or entered
                // data, so a choice without '/' makes the [1] index throw.
                FrmBankchoose204 payway = new FrmBankchoose204();
                payway.ShowDialog();
                string strbankseqno = payway.bankNo;
                payway.Dispose();
                if (string.IsNullOrEmpty(strbankseqno))
                {
                    MessageBox.Show("未选择交易方式！");
                    return bankreturn;
                }

                if (strbankseqno.Substring(0, 2) == "01")
                {
                    trantype = "00";
                    MIS_POS_st.trans = "00";
                    pay_Type = "0";
                }
                else if (strbankseqno.Substring(0, 2) == "02")//二维码
                {
                    trantype = "60";
                    MIS_POS_st.trans = "60";

                    // The QR data is padded into szRsv to 300 characters; PadRight never shortens,
                    // so longer data widens the record.
                    string[] forms = strbankseqno.Split('/');
                    rsv = forms[1];

                    MIS_POS_st.szRsv = rsv.PadRight(300, ' ');

                    //扫到的二维码是什么支付方式的,9：未知
                    string tmpstr = Util.confirmPayType(rsv);

                    // An empty classification stops the sale here, with Response still 0.
                    if (string.IsNullOrEmpty(tmpstr)|| tmpstr == "")
                    {
                        bankreturn.MessageText = "只支持微信支付宝银联二维码！";
                        return bankreturn;
                    }
                    if (tmpstr== "支付宝")
                    {
                        pay_Type = "1";
                    }
                    else if (tmpstr == "微信")
                    {
                        pay_Type = "2";
                    }
                    // 银联二维码
                    if (rsv.Substring(0,2)=="62")
                    {
                        pay_Type = "3";
                    }
                }
                else if (strbankseqno.Substring(0, 2) == "03")//惠兜圈
                {
                    // Kind 03 sends its data in the 50-column szPrefer rather than in szRsv, and
                    // records pay_Type "0".
                    trantype = "90";
                    MIS_POS_st.trans = "90";
                    string[] choiceParts = strbankseqno.Split('/');
                    rsv = choiceParts[1];
                    MIS_POS_st.szPrefer = rsv.PadRight(50, ' ');
                    pay_Type = "0";
                }
                else if (strbankseqno.Substring(0, 2) == "04" || strbankseqno.Substring(0, 2) == "06")//余额支付 和 预约充值
                {
                    string[] choiceParts = strbankseqno.Split('/');
                    rsv = choiceParts[1];
                    // Kinds 04 and 06 open a second dialog. Its choice starts with YL, ZF or WX
                    // and carries an account value after '/'. That value goes into szRsv, while
                    // the first dialog's data goes into szPrefer.
                    FrmBankchoose204new walletDialog = new FrmBankchoose204new();
                    walletDialog.ShowDialog();
                    string walletChoice = walletDialog.bankNo;
                    if (string.IsNullOrEmpty(walletChoice))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return bankreturn;
                    }
                    // walletChoice must contain a "/", or str[1] throws.
                    string[] str = walletChoice.Split('/');
                    string pacc = str[1];
                    // The three prefix tests are independent ifs; a choice with none of them
                    // leaves trans unset and pay_Type empty.
                    if (walletChoice.Substring(0, 2) == "YL")
                    {
                        trantype = "94";
                        MIS_POS_st.trans = "94";
                        MIS_POS_st.szPrefer = rsv.PadRight(50, ' ');
                        MIS_POS_st.szRsv = pacc.PadRight(300, ' ');

                        pay_Type = "3"; //银联余额支付

                    }
                    if (walletChoice.Substring(0, 2) == "ZF")
                    {
                        trantype = "91";
                        MIS_POS_st.trans = "91";
                        MIS_POS_st.szPrefer = rsv.PadRight(50, ' ');
                        MIS_POS_st.szRsv = pacc.PadRight(300, ' ');

                        pay_Type = "1";//支付宝余额支付
                    }
                    if (walletChoice.Substring(0, 2) == "WX")
                    {
                        trantype = "91";
                        MIS_POS_st.trans = "91";
                        MIS_POS_st.szPrefer = rsv.PadRight(50, ' ');
                        MIS_POS_st.szRsv = pacc.PadRight(300, ' ');

                        pay_Type = "2";//微信余额支付
                    }
                }
                else if (strbankseqno.Substring(0, 2) == "05")//电子优惠券
                {
                    // Kind 05 is handled like kind 03 except that trans is "95".
                    trantype = "95";
                    MIS_POS_st.trans = "95";
                    string[] choiceParts = strbankseqno.Split('/');
                    rsv = choiceParts[1];
                    MIS_POS_st.szPrefer = rsv.PadRight(50, ' ');
                    pay_Type = "0";
                }
            }


            switch (ls_transType)
            {
                case "C":
                    bankreturn.TransType = TransType.Pay;
                    // Sends the amount in cents as 12 zero-padded digits: 12.34 becomes 1234, then
                    // "000000001234". Convert.ToInt32 rounds any fraction of a cent and throws
                    // OverflowException above Int32.MaxValue cents.
                    int Intamount = Convert.ToInt32(input.Amount * 100);
                    amountstr = Intamount.ToString().PadLeft(12, '0');
                    MIS_POS_st.amount = amountstr;
                    break;
                case "D":
                case "R":
                    bankreturn.TransType = TransType.Cancel;
                    DateTime today, operDate;
                    today = DateTime.Now.Date;
                    operDate = input.OperDate.Date;
                    // Whole calendar days between the original operation and today choose the
                    // message. A value of 0 means the same day and gives a void (trans "01", or
                    // "62" for non-card kinds). Any other value, including a negative one from a
                    // future OperDate, gives a return (trans "02" or "62").
                    int time_cha = (today - operDate).Days;//获取两个系统时间之间相差几天；
                    Intamount = Convert.ToInt32(input.Amount * 100);
                    amountstr = Intamount.ToString().PadLeft(12, '0');
                    // Kinds 90, 91, 94 and 95, as read back from the Memo, are refused with a
                    // message box before the amount is set.
                    if (trantype == "90" || trantype == "91" || trantype == "94" || trantype == "95")
                    {
                        MessageBox.Show("惠兜圈类交易不支持撤销或退货！");
                        bankreturn.MessageText = "惠兜圈类交易不支持撤销或退货！";
                        return bankreturn;
                    }
                    if (time_cha >= 0 && time_cha < 1)
                    {
                        bankreturn.TransType = TransType.Cancel;
                        MIS_POS_st.amount = amountstr;
                        // Splitting the Memo on '/' gives [0] reference, [1] trade number, [2]
                        // time and [3] merchant number, with pay_Type and trantype attached
                        // because no '/' separates them. A same-day card void sends [0] as
                        // old_trace. Other kinds send the whole of [3] in szRsv, e.g. "D260".
                        string[] concellstr = input.Memo.Split('/');
                        if (trantype == "00")
                        {
                            MIS_POS_st.trans = "01";
                            MIS_POS_st.old_trace = concellstr[0].ToString();
                        }
                        else
                        {
                            MIS_POS_st.trans = "62";
                            MIS_POS_st.szRsv = concellstr[3].ToString().PadRight(300, ' ');
                        }
                    }
                    else
                    {
                        bankreturn.TransType = TransType.Return;
                        MIS_POS_st.amount = amountstr;
                        string[] retunstr = input.Memo.Split('/');
                        if (trantype == "00")
                        {
                            MIS_POS_st.trans = "02";
                            // A card return sends the trade number as old_reference and the first
                            // 8 characters of the time field as old_date; a time shorter than 8
                            // characters throws.
                            MIS_POS_st.old_reference = retunstr[1].ToString();
                            MIS_POS_st.old_date = retunstr[2].ToString().Substring(0, 8);
                        }
                        else
                        {
                            MIS_POS_st.trans = "62";
                            MIS_POS_st.szRsv = retunstr[3].ToString().PadRight(300, ' ');
                        }
                    }
                    break;
                case "I":
                    bankreturn.TransType = TransType.Query;
                    MIS_POS_st.trans = "03";
                    break;
                case "0":
                    bankreturn.TransType = TransType.Settle;
                    MIS_POS_st.trans = "06";
                    break;
                case "P":
                    bankreturn.TransType = TransType.PrintLast;
                    MIS_POS_st.trans = "04";
                    // ReferenceNo selects the trace to reprint, left-padded with zeros to 6, e.g.
                    // "42" becomes "000042"; an empty one sends "000000", and a null one throws on
                    // Length.
                    if (input.ReferenceNo.Length > 0)
                    {
                        MIS_POS_st.old_trace = input.ReferenceNo.PadLeft(6, '0');
                    }
                    else
                    {
                        MIS_POS_st.old_trace = "000000";
                    }
                    break;
                case "A":
                    bankreturn.TransType = TransType.SignIn;
                    MIS_POS_st.trans = "05";
                    break;
                default:
                    bankreturn.MessageText = "没有此交易类型";
                    return bankreturn;
            }
            // Joins the fields in the fixed order the terminal reads them. Widths come only from
            // the padding above, so a field longer than its width shifts every later field.
            tmp_InParameter = MIS_POS_st.posid + MIS_POS_st.operid + MIS_POS_st.trans + MIS_POS_st.amount + MIS_POS_st.old_date + MIS_POS_st.old_reference + MIS_POS_st.old_trace + MIS_POS_st.old_batch + MIS_POS_st.old_auth + MIS_POS_st.old_terno
                + MIS_POS_st.szFenqiNum + MIS_POS_st.szServiceNum + MIS_POS_st.szGoodsNo + MIS_POS_st.trk2 + MIS_POS_st.trk3 + MIS_POS_st.lrc + MIS_POS_st.szOrderTrace + MIS_POS_st.szPrefer + MIS_POS_st.szRsv;


            try
            {
                if (System.IO.File.Exists(tmp_PrintFile))
                {
                    System.IO.File.Delete(tmp_PrintFile);
                }
                // The request and the raw reply are both logged around the native call.
                GLog.WriteLog(tmp_InParameter.ToString());
                BankTrans(tmp_InParameter, tmp_OutParameter2);
                GLog.WriteLog(tmp_OutParameter2.ToString());
            }
            catch (Exception ex)
            {
                // Because the catch only rethrows, any file or DLL error reaches the caller of
                // Request, and no reply parsing happens.
                throw ex;
            }


            tmp_OutParameter = tmp_OutParameter2.ToString();

            string returnstr = "";

            // utf8 holds GB2312. The reply is turned back into GB2312 bytes so that the fixed
            // offsets below count bytes, with each two-byte character taking two positions.
            Encoding utf8 = Encoding.GetEncoding("GB2312");


            byte[] encodedBytes = utf8.GetBytes(tmp_OutParameter);
            // Bytes 0–1 are the reply code; bytes 127–176 are an error text, which is read only
            // into the failure message.
            returnstr = utf8.GetString(encodedBytes, 0, 2).Trim();
            string errCmeth = utf8.GetString(encodedBytes, 127, 50).Trim();

            // Whatever the outcome, every call that gets this far replaces returnbank.txt beside
            // the executable with the full reply plus a fixed marker.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", tmp_OutParameter + "MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", tmp_OutParameter + "MISPOS测试日志");
            }

            // Only code "00" sets Response to 1; any other code leaves it at 0 and puts the code
            // and error text in MessageText.
            if (returnstr == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number comes from bytes 6–35. A blank value or the all-F value is
                    // replaced by a fixed placeholder of nineteen nines, and a trimmed value of 20
                    // or more characters is cut to its first 20.
                    string cardNo = utf8.GetString(encodedBytes, 6, 30).Trim();
                    
                    
                    
                    if (cardNo.Length == 0 || cardNo == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        cardNo = "9999999999999999999";
                    }
                    if (cardNo.Length >= 20)
                    {
                        cardNo = cardNo.Substring(0, 20).Trim();
                    }

                    string referenceNo = utf8.GetString(encodedBytes, 52, 6).Trim();
                    string itradeNo = utf8.GetString(encodedBytes, 58, 12).Trim();
                    string timeNo = utf8.GetString(encodedBytes, 82, 14).Trim();
                    string merchantNo = utf8.GetString(encodedBytes, 177, 50).Trim();
                    // A later cancel or return parses this Memo: four '/'-joined reply fields,
                    // then pay_Type and trantype with no separator. E.g. fields A, B, C, D with
                    // pay_Type "2" and trantype "60" give "A/B/C/D260".
                    string memo = referenceNo + "/" + itradeNo + "/" + timeNo + "/" + merchantNo + "/" + pay_Type + trantype;
                    bankreturn.Response = 1;
                    bankreturn.CardNo = cardNo;
                    bankreturn.Amount = input.Amount;
                    bankreturn.ReferenceNo = referenceNo;
                    bankreturn.PrintFile = tmp_PrintFile;
                    bankreturn.OperID = input.OperID;
                    bankreturn.OperName = input.OperName;
                    bankreturn.Memo = memo;

                    bankreturn.MessageText = "";

                    // pay_Type "0" to "3" picks payway YL1 to YL4; an empty pay_Type sets neither
                    // payway nor payname.
                    if (pay_Type == "0")
                    {
                        bankreturn.payway = UnionPayType.YL1;
                        bankreturn.payname = "银联|银联卡";
                    }
                    else if (pay_Type == "1")
                    {
                        bankreturn.payway = UnionPayType.YL2;
                        bankreturn.payname = "银联|支付宝";
                    }
                    else if (pay_Type == "2")
                    {
                        bankreturn.payway = UnionPayType.YL3;
                        bankreturn.payname = "银联|微信";
                    }
                    else if(pay_Type == "3")
                    {
                        bankreturn.payway = UnionPayType.YL4;
                        bankreturn.payname = "银联|银联码";
                    }
          
                }
                else
                {
                    // Query, settlement, reprint and sign-in succeed without card data: Response
                    // is 1, the fields are blank and the amount is zero, but PrintFile is still
                    // set.
                    bankreturn.Response = 1;
                    bankreturn.CardNo = "";
                    bankreturn.Amount = 0.00M;
                    bankreturn.ReferenceNo = "";
                    bankreturn.PrintFile = tmp_PrintFile;
                    bankreturn.OperID = input.OperID;
                    bankreturn.OperName = input.OperName;
                    bankreturn.Memo = "";
                    bankreturn.MessageText = "";
                }
            }
            else
            {
                bankreturn.MessageText = "交易失败，响应码：" + returnstr + errCmeth;
            }
            return bankreturn;
        }
        //'**************************************************************
        //'   *功能:字符个数的空格
        //'   *输入:count 空格的个数
        //'   *返回值:n个空格组成的字符串
        //'**************************************************************
        protected string Space(int count)
        {
            string tStr = String.Empty.PadLeft(count, ' ');
            return tStr;
        }
        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is not longer than num;
        /// e.g. ("D260", 3) gives "260". A null str throws.
        /// </summary>
        protected String GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }

        /// <summary>
        /// CallMeth joins these fields in declaration order, so each must already hold its fixed
        /// width before the join.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;
            public string operid;
            public string trans;
            public string amount;
            public string old_date;
            public string old_reference;
            public string old_trace;
            public string old_batch;
            public string old_auth;
            public string old_terno;
            public string szFenqiNum;
            public string szServiceNum;
            public string szGoodsNo;
            public string trk2;
            public string trk3;
            public string lrc;
            public string szOrderTrace;
            public string szPrefer;
            public string szRsv;
        }

    }

}
