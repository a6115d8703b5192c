/*
 * Drives a bank card POS terminal and a WeChat/Alipay scan-payment library through two native
 * entry points. It turns a BankParm request into a fixed-width text message and the device reply
 * back into a BankParm result. Request maps the transaction type to a one-letter code and hands it
 * to CallMeth. CallMeth picks the card or scan path: from a payment-choice dialog for purchases,
 * or from the last three characters of the stored Memo for voids and refunds. Each path fills its
 * struct with space-padded fields, concatenates them, deletes the old print file, calls the DLL
 * and slices the reply by character or GB2312 byte offsets. On success Memo is written as
 * slash-separated values, which a later void or refund of the same record splits again to find the
 * original transaction.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank249 : BankBase
    {
        /// <summary>
        /// Card-request fields: CallMeth pads each to a fixed width and concatenates them in
        /// declaration order, giving 8+8+2+12+8+6+12+6+37+104+60+6+6+200+3 = 478 characters when
        /// every field keeps its width.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;        //终端号
            public string operid;       //操作员号
            public string trans;        //交易类型
            public string amount;       //交易金额
            public string old_date;     //原交易日期，采用yyyyMMdd格式
            public string old_time;     //原交易时间，采用hhmmss格式
            public string old_reference;    //原交易参考号
            public string old_voucher;      //原交易凭证号
            public string trk2;         //No.2磁道密文
            public string trk3;         //No.3磁道密文
            public string paycode;      //磁道加密后二次加密串
            public string old_trace;    //原交易系统跟踪号     冲正时使用
            public string old_auth;     //原交易授权号         冲正时使用
            public string extend;       //扩展字段
            public string lrc;          //校验和字符串
        };

        /// <summary>
        /// Scan-request fields, concatenated in declaration order into 3+32+15+32+32+1 = 115
        /// characters for the values CallMeth assigns.
        /// </summary>
        public struct MIS_POS_STR1
        {
            public string paytype;      //支付方式
            public string authcode;     //支付授权码
            public string trxamt;       //交易金额
            public string oldreqsn;     //原交易单号
            public string oldtrxid;     //原交易流水号
            public string positive;
        };


        /// <summary>
        /// Card-terminal entry point: it receives the request text and writes its reply into the
        /// caller's StringBuilder, which CallMeth presizes with 2024 spaces.
        /// </summary>
        [DllImport(@"c:\gmc\landi\MisPos.dll", EntryPoint = "BankTrans")]
        static extern uint BankTrans(String ls_str_in, StringBuilder ls_str_out);

        //扫码
        [DllImport(@"c:\gmc\tlScanDllV1.0.0.4Release\tlScan.dll", EntryPoint = "tlScanTrans")]
        static extern uint tlScanTrans(String ls_str_in, StringBuilder ls_str_out);

        public Bank249()
            : base()
        {
            this.BankCode = "249";
            this.BankName = "甘肃银行MISPOS(V1.0.2)";
            this.NeedRefNo = false;       //是否需要输入logNo和refNo
        }

        /// <summary>
        /// Maps the generic transaction type to the single-letter code that CallMeth switches on.
        /// Both print variants send "P", so they build the same card print request. Unlisted types
        /// return a new BankParm carrying only a message.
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
                    return CallMeth(input, "P");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }

        }


        /// <summary>
        /// Returns u with Response 1 only when the device reply code means success ("00" on the
        /// card path, "0000" on the scan path). Every other exit keeps the 0 assigned at the start.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm u;
            u = new BankParm();
            MIS_POS_STR ls_s;
            ls_s = new MIS_POS_STR();
            MIS_POS_STR1 ls_scan;
            ls_scan = new MIS_POS_STR1();
            u.Response = 0;
            string ls1 = string.Empty;
            // Pads the terminal and operator IDs to 8 characters, so "12" becomes "12" plus six
            // spaces. An ID longer than 8 after trimming gives Space a negative count, which
            // PadLeft rejects with ArgumentOutOfRangeException.
            String ls_str_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);   //终端号
            String ls_str_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);    //操作员号   
            string ls1Lrc = "";
            // Fills lrc with three random digits, each 0 to 8 because Random.Next(9) excludes 9,
            // so the field always has its 3-character width.
            Random rn = new Random();
            while (ls1Lrc.Length < 3)
                ls1Lrc += rn.Next(9).ToString();
            ls_s.lrc = ls1Lrc.ToString();

            ls_s.posid = ls_str_posid;
            ls_s.operid = ls_str_operid;
            String ls_settledata;
            // This path goes into PrintFile on card success. It is deleted before each device call
            // so that a file left by an earlier transaction is not returned for this one.
            ls_settledata = "c:\\gmc\\landi\\P_TackSingle.txt";
            String ls_date;
            ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_date = ls_date + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            String ls3, ls4;
            String ls_entry_mode = "".PadRight(12, '0');
            String ls_bankcard_num;

            ls3 = "";
            ls4 = Util.Space(1024);
            // Output buffer for the native call, starting as 2024 spaces.
            System.Text.StringBuilder ls_str_out = new System.Text.StringBuilder(Space(2024));

            // Every card field starts as spaces of its wire width, so unused fields still occupy
            // their positions. The switch below overwrites only the fields a given transaction
            // needs.
            ls_s.amount = Space(12).ToString();
            ls_s.old_date = Space(8).ToString();
            ls_s.old_time = Space(6).ToString();
            ls_s.old_reference = Space(12).ToString();
            ls_s.old_trace = Space(6).ToString();
            ls_s.old_auth = Space(6).ToString();
            ls_s.trk2 = Space(37).ToString();
            ls_s.trk3 = Space(104).ToString();
            ls_s.extend = Space(200).ToString();
            ls_s.paycode = Space(60).ToString();
            ls_s.old_voucher = Space(6).ToString();

            //===========================以上传统参数======================================

            string intype = "111";
            // intype selects the path: "000" card, "001" WeChat scan, "002" Alipay scan. Its
            // initial "111" survives only when a purchase choice matches none of these, and then
            // reaches the final else.
            string zftype = "";
            
            // Voids and refunds recover the path from the last three characters of the original
            // Memo, because both success branches end Memo with "/" plus intype. For example,
            // "银联卡/000123/456789/000" gives "000".
            if (ls_transType == "D" || ls_transType == "R")  //扫码冲正或撤销用     //传统
            {
                intype = GetLastStr(input.Memo, 3);
            }
            else if (ls_transType == "C")
            {
                // A purchase asks the cashier through a modal dialog. bankNo is "银行卡" for a card,
                // or "WX/<code>" or "ZF/<code>" for a scan. The part after the slash becomes
                // zftype, which is later padded into authcode.
                dotNetPOS.FrmBankchoose073 frm = new dotNetPOS.FrmBankchoose073();
                frm.ShowDialog();
                string memo = frm.bankNo;
                // An empty choice returns before any device call, with Response 0, no MessageText
                // and only the message box.
                if (string.IsNullOrEmpty(memo))//用户未选择任何交易
                {
                    MessageBox.Show("未选择交易方式！");
                    return u;
                }
                if (memo == "银行卡")
                {
                    intype = "000";
                }
                if (memo.Substring(0, 2) == "WX")//扫码得微信
                {
                    intype = "001";
                    string[] type;
                    type = memo.Split('/');
                    zftype = type[1];
                }
                if (memo.Substring(0, 2) == "ZF")//扫码得支付宝
                {
                    intype = "002";
                    string[] type;
                    type = memo.Split('/');
                    zftype = type[1];
                }
                
                
            }
            else{
                // Query, sign-in, print and settle always go through the card terminal.
                intype = "000";
            }


            if (intype == "000")
            {
                switch (ls_transType)
                {
                    case "C":  //消费          传统
                        u.TransType = TransType.Pay;
                        // Amount in cents, rounded to the nearest cent and zero-padded to 12
                        // characters: 12.34 gives 1234 and then "000000001234".
                        ls1 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        ls_s.amount = ls1;
                        ls_s.trans = "00";
                        break;
                    case "D":  //撤销            传统
                    case "R":  //冲正        
                        u.TransType = TransType.Cancel;
                        DateTime today;
                        DateTime operDay;
                        string day;
                        TimeSpan getDay;
                        Int32 intday;
                        today = DateTime.Now.Date;
                        operDay = input.OperDate.Date; //"yyyyMMdd"格式日期转DateTime类型
                        day = operDay.Year.ToString() + operDay.Month.ToString().PadLeft(2, '0') + operDay.Day.ToString().PadLeft(2, '0');
                        // The number of days between today and the original date picks the
                        // operation. A value of 0 means same day and sends a void ("01") keyed by
                        // the voucher in Memo field 1. Any other value, such as 1 for yesterday or
                        // a negative value for a future date, sends a refund ("02") keyed by Memo
                        // field 2 plus the original date.
                        getDay = today - operDay;
                        intday = getDay.Days;
                        ls1 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        string[] ls_memo_value = input.Memo.Split('/');
                        if (intday >= 0 && intday < 1)
                        {
                            u.TransType = TransType.Cancel;
                            ls1 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            ls_s.amount = ls1;
                            ls_s.trans = "01";
                            // Memo field 1 is the 6-byte sequence number that the card success
                            // branch stored, left-padded with zeros to 6.
                            ls_s.old_voucher = ls_memo_value[1].ToString().PadLeft(6, '0');
                        }
                        else
                        {
                            u.TransType = TransType.Return;
                            ls1 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            ls_s.amount = ls1;
                            ls_s.trans = "02";
                            // Memo field 2 is the authid that the card success branch stored,
                            // left-padded with zeros to 12.
                            ls_s.old_reference = ls_memo_value[2].ToString().PadLeft(12, '0');
                            ls_s.old_date = day;
                        }
                        break;
                    case "I":  //查询  传统
                        u.TransType = TransType.Query;
                        ls_s.trans = "03";
                        break;
                    case "0":
                        u.TransType = TransType.Settle;
                        ls_s.trans = "06";
                        break;
                    case "P":
                        u.TransType = TransType.PrintLast;     //传统
                        ls_s.trans = "04";
                        // A reprint uses ReferenceNo as the voucher to print; a card purchase sets
                        // ReferenceNo to the same sequence number it puts in Memo field 1.
                        ls_s.old_voucher = input.ReferenceNo.ToString().PadLeft(6, '0');
                        break;
                    case "A":
                        u.TransType = TransType.SignIn;
                        ls_s.trans = "05";
                        break;
                    default:
                        u.MessageText = "没有此交易类型";
                        return u;
                }
               

                string inputData;
                // Fixed-width request in field order. For a purchase of 12.34, characters 16..17
                // hold "00" and characters 18..29 hold "000000001234".
                inputData = ls_s.posid + ls_s.operid + ls_s.trans + ls_s.amount + ls_s.old_date + ls_s.old_time + ls_s.old_reference + ls_s.old_voucher + ls_s.trk2 + ls_s.trk3 + ls_s.paycode + ls_s.old_trace + ls_s.old_auth + ls_s.extend + ls_s.lrc;
                ls3 = inputData;
                try
                {
                    ls4 = "";
                    if (File.Exists(ls_settledata))
                    {
                        File.Delete(ls_settledata);
                    }
                    GLog.WriteLog("请求" + ls3);
                    BankTrans(ls3, ls_str_out);
                }   
                catch (Exception e)
                {
                    // Any exception thrown around the native call, such as a missing DLL, is shown
                    // to the user and returned as MessageText with Response 0.
                    String ls_s_e = "连接银联pos失败:" + e.Message;
                    System.Windows.Forms.MessageBox.Show(ls_s_e);
                    u.MessageText = ls_s_e;
                    return u;
                }

                ls4 = ls_str_out.ToString();
                GLog.WriteLog("返回" + ls4.ToString());

                String ls_response;      //返回值
                // The card reply starts with a two-character response code, and "00" means
                // success.
                ls_response = ls4.Substring(0, 2);

                // Later fields are sliced by byte offset in the GB2312 encoding of the reply. The
                // card number is the exception and uses a character index.
                Encoding gbk = Encoding.GetEncoding("GB2312");
                Byte[] encodedBytes1;
                encodedBytes1 = gbk.GetBytes(ls4);

                String ls_beizhu;
                ls_beizhu = gbk.GetString(encodedBytes1, 243, 40).Trim();

                if (ls_response == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // The card number sits at characters 46..65; a blank number is replaced by
                        // a 19-digit placeholder.
                        ls_bankcard_num = (ls4.Substring(46, 20)).Trim();
                        if (ls_bankcard_num.Trim() == "")
                        {
                            ls_bankcard_num = "9999999999999999999";
                        }
                        String ls_seq
                           , ls_authid;
                        // The sequence number (bytes 70..75) and authid (bytes 126..137) go into
                        // Memo as fields 1 and 2, with intype as field 3. These are exactly the
                        // fields the void/refund branch and GetLastStr read back.
                        ls_seq = gbk.GetString(encodedBytes1, 70, 6).Trim();
                        ls_authid = gbk.GetString(encodedBytes1, 126, 12).Trim();
                        string memo1 = "银联卡/" + ls_seq + "/" + ls_authid + "/" + intype;
                        u.Response = 1;
                        u.CardNo = ls_bankcard_num;
                        u.Amount = input.Amount;
                        u.ReferenceNo = ls_seq;
                        u.PrintFile = ls_settledata;
                        u.OperID = input.OperID;
                        u.OperName = input.OperName;
                        u.Memo = memo1;
                        u.MessageText = "";
                    }
                    else
                    {
                        // Non-payment card operations succeed with an empty card number, amount 0
                        // and a blank Memo, but PrintFile is still set to the print file path.
                        u.Response = 1;
                        u.CardNo = "";
                        u.Amount = 0;
                        u.ReferenceNo = "";
                        u.PrintFile = ls_settledata;
                        u.OperID = input.OperID;
                        u.OperName = input.OperName;
                        u.Memo = "";
                        u.MessageText = "";
                    }

                }
                else
                    u.MessageText = "交易失败，响应码：" + ls4;
                return u;


            }
            else if (intype == "001"||intype=="002")//扫码
            {
                // The scan path uses its own print file, deleted before each call in the same way
                // as on the card path.
                ls_settledata = "c:\\gmc\\tlScanDllV1.0.0.4Release\\P_TackSingleScan.txt";
                
                switch (ls_transType)
                {
                    case "C":  //消费          
                        u.TransType = TransType.Pay;
                        // Scan amounts are in cents, zero-padded to 15 characters: 12.34 gives
                        // "000000000001234".
                        ls1 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(15, '0');
                        ls_scan.trxamt = ls1;
                        if (intype == "001")
                        {
                            ls_scan.paytype = "W04";
                        }
                        else if (intype == "002")
                        {
                            ls_scan.paytype = "A04";
                        }
                        
                        // The scanned code is padded to 32 characters; a code longer than 32 makes
                        // Space throw.
                        ls_scan.authcode = zftype.Trim() + Space(32 - zftype.Trim().Length);
                        ls_scan.oldreqsn = Space(32);
                        ls_scan.oldtrxid = Space(32);
                        ls_scan.positive = "1";
                        break;
                    case "D":  //撤销            传统
                    case "R":  //冲正  
                        u.TransType = TransType.Cancel;
                        DateTime today;
                        DateTime operDay;
                        string day;
                        TimeSpan getDay;
                        Int32 intday;
                        today = DateTime.Now.Date;
                        operDay = input.OperDate.Date; //"yyyyMMdd"格式日期转DateTime类型
                        day = operDay.Year.ToString() + operDay.Month.ToString().PadLeft(2, '0') + operDay.Day.ToString().PadLeft(2, '0');
                        getDay = today - operDay;
                        intday = getDay.Days;
                        ls1 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(15, '0');
                        string[] ls_memo_value = input.Memo.Split('/');
                        // In the scan branch all voids and refunds are sent as refunds (positive
                        // "0") regardless of age, using the stored request serial (field1) and
                        // transaction id (field2) padded to 32.
                        ls_s.old_trace = ls_memo_value[1].ToString();
                        
                            u.TransType = TransType.Return;
                            ls1 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(15, '0');
                            ls_scan.trxamt = ls1;
                            ls_scan.paytype = "002";
                            ls_scan.authcode = Space(32);
                            // Memo fields 1 and 2 here were written by the scan success branch
                            // from reply bytes 145..176 and 177..208.
                            ls_scan.oldreqsn = ls_memo_value[1].ToString().Trim() + Space(32 - ls_memo_value[1].ToString().Trim().Length); ;
                            ls_scan.oldtrxid = ls_memo_value[2].ToString().Trim() + Space(32 - ls_memo_value[2].ToString().Trim().Length); ;
                            ls_scan.positive = "0";
                        
                        break;
                    
                    default:
                        u.MessageText = "没有此交易类型";
                        return u;
                }


                string inputData;
                // Fixed-width scan request of 115 characters.
                inputData = ls_scan.paytype + ls_scan.authcode + ls_scan.trxamt + ls_scan.oldreqsn + ls_scan.oldtrxid + ls_scan.positive;
                ls3 = inputData;
                try
                {

                    if (File.Exists(ls_settledata))
                    {
                        File.Delete(ls_settledata);
                    }
                    GLog.WriteLog("请求" + ls3);
                    tlScanTrans(ls3, ls_str_out);
                }
                catch (Exception e)
                {
                    String ls_s_e = "连接银联pos失败:" + e.Message;
                    System.Windows.Forms.MessageBox.Show(ls_s_e);
                    u.MessageText = ls_s_e;
                    return u;
                }
                ls4 = "";
                ls4 = ls_str_out.ToString();
                GLog.WriteLog("返回" + ls4.ToString());

                Encoding gbk = Encoding.GetEncoding("GB2312");
                Byte[] encodedBytes1;
                encodedBytes1 = gbk.GetBytes(ls4);

                String ls_response;      //返回值
                String ls_confresen;      //返回描述
                String ls_respseqn;
                String mess;
                // The scan reply code is the first 4 bytes, and "0000" means success. Bytes 4..103
                // give the text appended on failure; bytes 145..176 and 177..208 give the two
                // identifiers saved into Memo.
                ls_response = gbk.GetString(encodedBytes1, 0, 4).Trim();
                ls_confresen = gbk.GetString(encodedBytes1, 145, 32).Trim();
                ls_respseqn = gbk.GetString(encodedBytes1, 177, 32).Trim();
                mess = gbk.GetString(encodedBytes1, 4, 100).Trim();

                // When the first reply code is "3045", a second request is sent with paytype "003"
                // and the untrimmed bytes 145..176 as oldreqsn, with the other fields unchanged.
                // Its reply replaces all four parsed values, so the success test below judges the
                // second reply.
                if (ls_response == "3045")
                {
                    // Gives the second call a fresh 2024-space buffer instead of the first reply's
                    // contents.
                    ls_str_out = new System.Text.StringBuilder(Space(2024));
                    ls_scan.oldreqsn = gbk.GetString(encodedBytes1, 145, 32);
                    string inputData1;
                    inputData1 =  "003"+ ls_scan.authcode + ls_scan.trxamt + ls_scan.oldreqsn + ls_scan.oldtrxid + ls_scan.positive;
                    ls3 = inputData1;
                    try
                    {

                        if (File.Exists(ls_settledata))
                        {
                            File.Delete(ls_settledata);
                        }
                        GLog.WriteLog("查询请求" + ls3);
                        tlScanTrans(ls3, ls_str_out);
                        GLog.WriteLog("查询返回" + ls_str_out.ToString());
                    }
                    catch (Exception e)
                    {
                        String ls_s_e = "连接银联pos失败:" + e.Message;
                        System.Windows.Forms.MessageBox.Show(ls_s_e);
                        u.MessageText = ls_s_e;
                        return u;
                    }
                    ls4 = "";
                    ls4 = ls_str_out.ToString();
                    GLog.WriteLog(ls4.ToString());

                    Byte[] encodedBytes11;
                    encodedBytes11 = gbk.GetBytes(ls4);

                    ls_response = gbk.GetString(encodedBytes11, 0, 4).Trim();
                    ls_confresen = gbk.GetString(encodedBytes11, 145, 32).Trim();
                    ls_respseqn = gbk.GetString(encodedBytes11, 177, 32).Trim();
                    mess = gbk.GetString(encodedBytes11, 4, 100).Trim();

                }



             
              


                if (ls_response == "0000")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Scan success uses a 19-nine placeholder card number for both wallets and
                        // a fixed ReferenceNo of "111111". Memo gets the wallet name, the two
                        // reply identifiers, then intype.
                        ls_bankcard_num = "9999999999";
                        string jytype = "";
                        if (intype == "001")
                        {
                            jytype = "微信";
                            ls_bankcard_num = "9999999999999999999";
                        }
                        if(intype == "002")
                        {
                            jytype="支付宝";
                            ls_bankcard_num = "9999999999999999999";
                        }
                   
                        string memo1 = jytype + "/" + ls_confresen + "/" + ls_respseqn+"/"+intype;
                        u.Response = 1;
                        u.CardNo = ls_bankcard_num;
                        u.Amount = input.Amount;
                        u.ReferenceNo = "111111";
                        u.PrintFile = ls_settledata;
                        u.OperID = input.OperID;
                        u.OperName = input.OperName;
                        u.Memo = memo1;
                        u.MessageText = "";


                    }
                    else
                    {
                        u.Response = 1;
                        u.CardNo = "";
                        u.Amount = 0;
                        u.ReferenceNo = "";
                        u.PrintFile = ls_settledata;
                        u.OperID = input.OperID;
                        u.OperName = input.OperName;
                        u.Memo = "";
                        u.MessageText = "";
                    }

                }
                else
                    u.MessageText = "交易失败，响应码：" + ls4 + mess;
                return u;
            }
            else
            {
                // Reached when the purchase dialog returned something other than "银行卡" or a value
                // starting with WX or ZF.
                u.MessageText = "未选择交易！";
            }
            return u;

        }

        /// <summary>
        /// Returns count spaces; 0 gives an empty string, and a negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string sr = String.Empty.PadLeft(count, ' ');
            return sr;
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num. For
        /// example, ("ab", 3) gives "ab" and ("x/123/000", 3) gives "000".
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
}//namespace EVMETOR
