/*
 * Runs card payments, voids, refunds and settlement through a native POS library, using one
 * fixed-width text request and a reply read at fixed positions. Request maps the transaction type
 * onto a one-letter code and passes it to CallMeth. CallMeth pads the terminal and operator IDs,
 * builds the request for that code, deletes the old print file, calls CreditTransABC and decodes
 * the reply as GB2312 bytes. For payments and refunds that succeed, it writes a slash-separated
 * Memo, and a later void or refund reads that Memo back from input.Memo. Failures set MessageText
 * and leave Response at 0.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;  
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank223 : BankBase
    {
        /// <summary>
        /// Native entry point: the request goes in as a string and the reply comes back in the
        /// StringBuilder buffer.
        /// </summary>
        [DllImport("c:\\gmc\\softpos.dll", EntryPoint = "CreditTransABC")]
        extern static uint CreditTransABC(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Holds the request fields. The struct is not passed to the DLL; its fields are joined in
        /// declaration order into the request string, and each SizeConst matches the padding used
        /// there: mis_yl 6 plus zk_amount 18 give the 24 blank characters, and ret_message gives
        /// the trailing 64.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_client_no;                // 终端号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string oper_no;                      // 操作员号
            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string txn_type;                     // 交易类型
            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]    
            public string tr_amount;                    // 交易金额
            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]     
            public string mis_zffs;                     // 支付方式

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]     
            public string mis_yl;                       // 预留

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]    
            public string zk_amount;                    // 折扣金额

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]    
            public string ret_message;                  // 交易相关信息
        }

        public Bank223() 
        {
            BankCode = "223";
            BankName = "SOFTPOS银石(ver:1.08)";
            NeedRefNo = false;
        }


        /// <summary>
        /// Settlement goes out as type "0"; query, sign-in and both reprints are reported as
        /// unsupported.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                // Cancel and Return both reach the same branch of CallMeth, where the original
                // transaction date, not this choice, decides between a void and a refund.
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return new BankParm { MessageText = "没有此接口" };
                case TransType.SignIn:
                    return new BankParm { MessageText = "没有此接口" };
                case TransType.PrintLast:
                    return new BankParm { MessageText = "没有此接口" };
                case TransType.PrintTheTrans:
                    return new BankParm { MessageText = "没有此接口" };
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Returns a new BankParm whose Response stays 0 unless the reply code is "00" or "OK".
        /// input.PosID and input.OperID must be non-null, and a void or refund needs a Memo with at
        /// least four slash-separated fields.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm outParm = new BankParm();
            MIS_POS_STR pos = new MIS_POS_STR();
            string ls_String = string.Empty; 
           
            outParm.Response = 0;
            string ls_Transtype = string.Empty;
            // Each trimmed ID is right-padded with spaces to 10 characters, so an ID must be at
            // most 10 characters after trimming; a negative count makes PadLeft inside Space
            // throw.
            string posid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            pos.pos_client_no = posid;
            pos.oper_no = operid;

            string filename = @"c:\gmc\toprint.txt";

            string tradeDate, ls_curr_date, ls_markId, ls_markNum, ls_str_in;
            StringBuilder ls_str_out;

            tradeDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_curr_date = tradeDate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            ls_markId = "".PadRight(12, '0');
            ls_markNum = "";
            // ls_str_out only seeds the buffer: sb is a separate StringBuilder that starts with
            // its contents, and sb is the buffer the DLL fills.
            ls_str_out = new StringBuilder(Util.Space(1024));

            StringBuilder sb = new StringBuilder();
            sb.Append(ls_str_out);

            pos.mis_zffs = "000";//支付方式001： 现金   002： 3R卡               000： 银行卡
            // Default pay-way code. A void or refund overwrites it from the stored Memo, and a
            // successful reply overwrites it again from the returned payment method.
            string payway = "00";//交易方式 3R、银联、支付宝、微信

            switch (ls_transType)
            {
 
                case "C":            //银行卡消费
                    outParm.TransType = TransType.Pay;
                    // The amount is sent in cents, zero-padded to 12 digits: 12.34 becomes 1234
                    // and then "000000001234".
                    int no = Convert.ToInt32(input.Amount * 100);
                    ls_Transtype = no.ToString().PadLeft(12, '0');
                    pos.txn_type = "C";
                    pos.tr_amount = ls_Transtype;
                    // Layout: terminal 10 + operator 10 + type 1 + amount 12 + pay mode 3 + 24
                    // reserved blanks + 64 blank message characters = 124 characters, the same
                    // length the void, refund and settlement branches build.
                    ls_str_in = pos.pos_client_no + pos.oper_no + pos.txn_type + pos.tr_amount + pos.mis_zffs + Space(24) + Space(64);
                    break;
                case "D":
                case "R":            //消费撤消
                    outParm.TransType = TransType.Cancel;
                    DateTime dtNow;;
                    dtNow = DateTime.Now.Date;
                    DateTime opdatetime = input.OperDate.Date;
                    tradeDate = opdatetime.Year.ToString() + opdatetime.Month.ToString().PadLeft(2, '0') + opdatetime.Day.ToString().PadLeft(2, '0');

                    ls_curr_date = tradeDate + opdatetime.Hour.ToString().PadLeft(2, '0') + opdatetime.Minute.ToString().PadLeft(2, '0') + opdatetime.Second.ToString().PadLeft(2, '0');

                    // iDay counts the whole days from the original transaction date to today. 0
                    // means the same day, which allows a void; any other value, including a future
                    // date, leads to a refund.
                    TimeSpan ts = dtNow - opdatetime;
                    int iDay = ts.Days;

                    int convertAMT = Convert.ToInt32(input.Amount * 100);   //上笔消费金额

                    ls_Transtype = convertAMT.ToString().PadLeft(12, '0');
                    // This is the Memo this class writes on success: [0] the returned 64-byte
                    // message, [1] the 12-digit original amount, [2] the display name, [3] the
                    // two-digit pay-way code.
                    string[] aMemo = input.Memo.Split('/');
                    payway = aMemo[3];

                    pos.mis_zffs = "000"; //支付方式001： 现金   002： 3R卡 000： 银行卡
                    // A same-day card sale (pay-way "01") can only be voided in full. The current
                    // amount, padded the same way, must equal the stored original amount, e.g.
                    // "000000001234"; otherwise the method returns with Response 0.
                    if (iDay >= 0 && iDay < 1)
                    {
                        //--判断是否是整单退货
                        if (aMemo[1] != ls_Transtype && payway == "01")
                        {
                            outParm.MessageText = "当天退货只支持按单全退";
                            return outParm;
                        }
                        else
                        {
                            outParm.TransType = TransType.Cancel;
                            pos.txn_type = "D";
                            pos.tr_amount = ls_Transtype;
                            // The stored reply message from Memo[0] goes back into the
                            // 64-character message field, trimmed and then space-padded to 64.
                            ls_str_in = pos.pos_client_no + pos.oper_no + pos.txn_type + pos.tr_amount + pos.mis_zffs + Space(24) + aMemo[0].ToString().Trim() + Space(64 - aMemo[0].Trim().Length);
                        }
                    }
                    else
                    {
                        outParm.TransType = TransType.Return;
                        pos.txn_type = "R";
                        pos.tr_amount = ls_Transtype;
                        ls_str_in = pos.pos_client_no + pos.oper_no + pos.txn_type + pos.tr_amount + pos.mis_zffs + Space(24) + aMemo[0].ToString().Trim() + Space(64 - aMemo[0].Trim().Length);
                    }
                    break;
                case "0":
                    outParm.TransType = TransType.Settle;
                    pos.txn_type = "0"; //结算
                    pos.tr_amount = "000000000000";
                    // The 88 blanks stand in for the 24 reserved and 64 message characters, which
                    // keeps the settlement request at 124 characters.
                    ls_str_in = pos.pos_client_no + pos.oper_no + pos.txn_type + pos.tr_amount + pos.mis_zffs + Space(88);
                    break;
                default:
                    outParm.MessageText = "没有此交易类型";
                    return outParm;
            }

            try
            {
                ls_String = "";
                //动态库调开始
                if (File.Exists(filename))
                {
                    // Deleting the print file first means any file found at this path afterwards
                    // was written after this call began. The success paths report this path in
                    // PrintFile.
                    File.Delete(filename);
                }
                GLog.WriteLog(ls_str_in.ToString());
                CreditTransABC(ls_str_in, sb); //交易
            }
            catch (Exception e)
            {
                string err = "连接银联pos失败:" + e.Message;
                // Besides returning the error, the catch shows it in a modal message box, so this
                // path blocks until the operator closes it.
                MessageBox.Show(err);
                outParm.MessageText = err;
                return outParm;
            }
            ls_String = sb.ToString();

            GLog.WriteLog(ls_String.ToString());
            // Only an empty reply is rejected here; a reply that is not empty goes on to the
            // offset reads below.
            if (ls_String.Length < 1)
            {
                outParm.MessageText = "返回的长度为0";
                return outParm;
            }
            //解码处理返回值  
            Encoding codeConvert = System.Text.Encoding.GetEncoding("GB2312");
            // Offsets below count bytes of the GB2312 encoding, not characters: card number 2..20,
            // reference 34..39, payment method 40..42, message 176..239.
            byte[] ucStr = codeConvert.GetBytes(ls_String);

            // The first two characters are the reply code; "00" and "OK" both count as success.
            string lsdata2 = ls_String.Substring(0, 2);

            if (lsdata2 == "00" || lsdata2 == "OK")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string lsCrtNo, lsMemo, lsPayName;
                    //银联卡号

                    lsCrtNo = (codeConvert.GetString(ucStr, 2, 19)).Trim().Replace(" ", "");
                    // A blank card-number field is replaced by a placeholder of twenty 9s.
                    if (lsCrtNo.Length == 0)
                    {
                        lsCrtNo = "99999999999999999999";
                    }
                    //交易参考号
                    string lsrefNo = codeConvert.GetString(ucStr, 34, 6); //参考号
                    string lsdate = codeConvert.GetString(ucStr, 176, 64).Trim();
                    //交易方式
                    string PayMethod = codeConvert.GetString(ucStr, 40, 3);//返回3位交易方式
                    string strShowPay = "";
                    // Payment methods 906 to 909 map to pay-way codes 02 to 05 and UnionPayType
                    // YL2 to YL5. Any other value is treated as a bank card: pay-way 01 and YL1.
                    if (PayMethod == "906")
                    {
                        payway = "02";
                        strShowPay = "支付宝";
                        outParm.payway = UnionPayType.YL2;
                        outParm.payname = "银联|支付宝";
                    }
                    else if (PayMethod == "907")
                    {
                        payway = "03";
                        strShowPay = "微信";
                        outParm.payway = UnionPayType.YL3;
                        outParm.payname = "银联|微信";
                    }
                    else if (PayMethod == "908")
                    {
                        payway = "04";
                        strShowPay = "银联码";
                        outParm.payway = UnionPayType.YL4;
                        outParm.payname = "银联|银联码";
                    }
                    else if (PayMethod == "909")
                    {
                        payway = "05";
                        strShowPay = "QQ钱包";
                        outParm.payway = UnionPayType.YL5;
                        outParm.payname = "银联|qq钱包";
                    }
                    else
                    {
                        payway = "01";
                        strShowPay = "银联卡";
                        outParm.payway = UnionPayType.YL1;
                        outParm.payname = "银联|银联卡";
                    }
                    // This message/amount/display name/pay-way layout is what the void and refund
                    // branch above splits on '/'.
                    lsMemo = lsdate + "/" + ls_Transtype + "/" + strShowPay + "/" + payway;
                    outParm.Response = 1;
                    outParm.CardNo = lsCrtNo; //银行卡号
                    outParm.Amount = input.Amount;   //此次交易退回金额
                    outParm.ReferenceNo = lsrefNo;  //交易参考号
                    outParm.PrintFile = filename;
                    outParm.OperID = input.OperID;
                    outParm.OperName = input.OperName;
                    outParm.Memo =lsMemo;
                    outParm.MessageText = "";
                }
                else
                {
                    // A successful settlement carries no card, amount or reference, only the print
                    // file path.
                    outParm.Response = 1;
                    outParm.CardNo = "";           //银行卡号
                    outParm.Amount = 0;             //此次交易退回金额
                    outParm.ReferenceNo = "";       //交易参考号
                    outParm.PrintFile = filename;
                    outParm.OperID = input.OperID;
                    outParm.OperName = input.OperName;
                    outParm.Memo = "";
                    outParm.MessageText = "";
                }
            }
            else
            {
                // Response stays 0, and the message shows the two-character reply code.
                outParm.MessageText = "交易失败，响应码：" + lsdata2;
            }
            return outParm;
        }



        #region  补空格右补空格的函数(需要String类型的变量、int类型变量)

        protected string Space(int count)
        {
            // PadLeft on an empty string gives count spaces. A count of 0 gives an empty string,
            // and a negative count throws.
            string retstr = (string.Empty).PadLeft(count, ' ');
            return retstr;
        }

        #endregion //补空格右补空格的函数

        #region   字符串截取右结尾指定位数的字符串(需要一个String类型变量,int类型的长度)

        /// <summary>
        /// Keeps the last num characters when str is longer and otherwise returns str unchanged:
        /// ("123456", 4) gives "3456".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int startpos = 0;
            if (str.Length > num)
            {
                startpos = str.Length - num;
                str = str.Substring(startpos, num);
            }
            return str;
        }

        #endregion //需要一个String类型变量返回String的函数
    }
}
