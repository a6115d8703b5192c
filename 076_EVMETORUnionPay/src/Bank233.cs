/*
 * Translates a BankParm request into one call on the PaxPosDll native library and turns its
 * fixed-width text reply into a BankParm result. Request maps each TransType to a one-letter code.
 * CallMeth then chooses between the card channel "01" and the QR channel "02", asking the cashier
 * through dialogs where needed. It builds a fixed-width input string, deletes the configured print
 * file and calls the matching native function. The reply is read as GB2312 bytes at fixed offsets,
 * and a successful pay stores label/voucher/reference/amount/payType in Memo, which a later cancel
 * or return splits on '/' to rebuild its own request.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank233 : BankBase
    {
       
        #region Pax SDK声明
        /// <summary>
        /// The declarations bind by absolute path, so the DLL must exist under c:\gmc. Each
        /// function writes its text reply into the caller's StringBuilder; DoLogon, DoQuery and
        /// DoSettle take no input string, while the others do.
        /// </summary>
        [DllImport(@"c:\gmc\PaxPosDll.dll")]
        private static extern UInt32 DoSale(string ls_str_in, StringBuilder ls_str_out);

        [DllImport(@"c:\gmc\PaxPosDll.dll")]
        private static extern UInt32 DoRefund(string ls_str_in, StringBuilder ls_str_out); 

        [DllImport(@"c:\gmc\PaxPosDll.dll")]
        private static extern UInt32 DoGrTui(string ls_str_in, StringBuilder ls_str_out); 

        [DllImport(@"c:\gmc\PaxPosDll.dll")]
        private static extern UInt32 DoLogon( StringBuilder ls_str_out);

        [DllImport(@"c:\gmc\PaxPosDll.dll")]
        private static extern UInt32 DoQuery(  StringBuilder ls_str_out);
      
        [DllImport(@"c:\gmc\PaxPosDll.dll")]
        private static extern UInt32 DoReprint(string ls_str_in, StringBuilder ls_str_out);

        [DllImport(@"c:\gmc\PaxPosDll.dll")]
        private static extern UInt32 DoSettle(StringBuilder ls_str_out);
        #endregion
   
     

        public Bank233()
            : base()
        {
            this.BankCode = "233";
            this.BankName = "农行MIS_POS接口";
            this.NeedRefNo = false; 
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P", and only input.ReferenceNo, checked in
        /// CallMeth, tells them apart. Any other TransType returns a BankParm holding only a
        /// message and the default Response.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast: //打印上一笔交易
                case TransType.PrintTheTrans://打印指定交易
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }


        /// <summary>
        /// Response becomes 1 only when the device reply starts with "00"; every early exit leaves
        /// Response 0 and puts the reason in MessageText. ls_wx_ali holds the payment label stored
        /// first in Memo, and ls_wx_ali01 holds the channel: "01" for card, "02" for QR code.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret_value = new BankParm();
            string ls_wx_ali = string.Empty;
            ret_value.Response = 0;


            string ls_wx_ali01 = "";
            string BankNO = string.Empty;
            // When AutoFlag is "2" on a pay, the cashier picks the payment means in
            // FrmBankchoose146. Choosing "银行卡" clears PayCode so the card branch below is taken;
            // any other choice replaces PayCode with the dialog's QrCode.
            if (
                   (ls_transType == "C")
                 &&input.AutoFlag=="2")
            {
                FrmBankchoose146 UnionPayManageKhForm = new FrmBankchoose146(ls_transType == "C");

                UnionPayManageKhForm.ShowDialog();

                BankNO = UnionPayManageKhForm.bankNo;
                string ls_qrcode = UnionPayManageKhForm.QrCode;
                UnionPayManageKhForm.Dispose();

                // An empty bankNo means the dialog closed without a choice, so the call ends
                // before the device is touched.
                if (string.IsNullOrEmpty(BankNO))
                {
                    ret_value.MessageText = "收银员取消交易!";
                    return ret_value;
                }

                if (BankNO == "银行卡")//银行卡
                {
                    input.PayCode = "";
                    ls_wx_ali01 = "01";
                }
                else
                {
                    input.PayCode = ls_qrcode;
                    ls_wx_ali01 = "02";
                }

            }
            // An empty or null PayCode means a card swipe. Otherwise Util.confirmPayType must
            // classify the code, and an empty or null classification rejects the payment before
            // any device call.
            if (ls_transType == "C" || ls_transType == "M")
            {

                if (input.PayCode == "" || input.PayCode == null) // 为空 刷卡
                {


                    ls_wx_ali = "银联卡";
                    ls_wx_ali01 = "01";
                }
                else// 不为空 扫码   
                {


                    ls_wx_ali01 = "02";
                    ls_wx_ali = Util.confirmPayType(input.PayCode);

                    if (ls_wx_ali == null || ls_wx_ali == "")
                    {
                        ret_value.MessageText = "只支持微信支付宝银联二维码！";
                        return ret_value;
                    }

                }

            }




            // Cancel and return recover the channel from the Memo of the original payment, whose
            // first '/' field is the label written at the end of this method. Only the three QR
            // labels select channel "02", and anything else is treated as card. Memo must not be
            // null here.
            if (ls_transType == "D" || ls_transType == "R") // 
            {

                string[] ls_str = input.Memo.Split('/');


                if (ls_str[0] == "微信" || ls_str[0] == "支付宝" || ls_str[0] == "银联码")// 扫码   
                {
                    ls_wx_ali01 = "02";
                    ls_wx_ali = ls_str[0];

                }
                else // 刷卡
                {
                    ls_wx_ali01 = "01"; //扫码不同接口
                    ls_wx_ali = "银联卡";
                }
            }

            // Sign-in, settlement, reprint and query always use the card channel.
            if (ls_transType == "A" || ls_transType == "0" || ls_transType == "P" || ls_transType == "I")
            {
                ls_wx_ali01 = "01";
            }

            // PayCode "11" on a pay starts a lookup of an earlier order instead of a new payment.
            // The record chosen in FormVerification is split on '|', and its field 1 must equal
            // the amount formatted with two decimals. After that, field 0 becomes Memo and field 3
            // becomes PayCode.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                //收款码查询 返回交易流水 

                DateTime utcTime = DateTime.UtcNow;

              

                // The log name uses the UTC+8 calendar date whatever the machine's time zone, so
                // it need not match DateTime.Now's date.
                DateTime localTime = utcTime.AddHours(8);


                //查询订单
                string logName = "UnionPayHistoryOrder_" + localTime.ToString("yyyy-MM-dd") + ".txt";
                string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string logFile = appPath + "\\" + @"log\UnionPayHistoryOrder\" + logName;
                // Without today's history log there is nothing to pick from, and the call ends.
                if (File.Exists(logFile) == true)
                {
                    FormVerification frm = new FormVerification();
                    frm.ShowDialog();

                    string ret = frm.retinfo;
                    frm.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + ret);
                    if (string.IsNullOrEmpty(ret))
                    {
                        ret_value.MessageText = "没有选择订单进行相应查询！";
                        return ret_value;
                    }

                    string[] arrRet = ret.Split('|');

                    // Example: Amount 12.5 formats as "12.50", so the record's field 1 must be
                    // exactly "12.50"; "12.5" would be refused.
                    if (input.Amount.ToString("F2") == arrRet[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrRet[0];
                        input.PayCode = arrRet[3];

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);


                        // An empty field 3 marks a card order, which this lookup refuses.
                        if (string.IsNullOrEmpty(arrRet[3]))
                        {
                            ls_wx_ali01 = "01"; //扫码不同接口
                            ret_value.MessageText = "刷卡不支持核销！";
                            return ret_value;
                        }
                        else
                        {
                            ls_wx_ali01 = "02"; //扫码不同接口
                        }

                    }
                    else
                    {
                        ret_value.MessageText = "金额不一样，无需异常订单查询！";
                        return ret_value;
                    }

                }
                else
                {
                    ret_value.MessageText = "输入条码错误！";
                    return ret_value;
                }



            }






            string ls_amt = string.Empty; // 交易金额
            string ls_inpu_str = string.Empty; // 输入字符串

            // PosID and OperID must be at most eight characters after trimming. A longer value
            // gives Space a negative count, and PadLeft then throws outside the try block below.
            string pos_id = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string oper_id = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);//格式化

            string prinfilepath = string.Empty;

            // The path comes from key printfile in section info of pay233.ini beside the
            // executable; an empty value falls back to c:\gmc\template_print.txt.
            string printfile = BankIniFileHelper.GetLocalSysParam("info", "printfile", "", Application.StartupPath + @"\pay233.ini");

            if (string.IsNullOrEmpty(printfile))
            {
                prinfilepath = @"c:\gmc\template_print.txt";
            }
            else
            {
                prinfilepath = printfile;
            }
            string ls_local_refno = "";

            // The builder starts with 1024 spaces so the native function has that much capacity
            // for its reply.
            StringBuilder ls_str_out1 = new StringBuilder(Space(1024));//[1024]
            // Fourteen digits yyyyMMddHHmmss of local time plus five digits from Random.Next(9)
            // give a 19-character local reference, which the sale request pads to 20.
            string now = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string uuid = "";
            Random r = new Random();
            while (uuid.Length < 5)
            {
                uuid += r.Next(9);
            }
            ls_local_refno = (now + uuid.Substring(0, 5));

            string cardtype = "0";
            switch (ls_transType)
            {
                case "C":
                    ret_value.TransType = TransType.Pay;
                    // Example: Amount 6.42 becomes 642 and then "000000000642"; Convert.ToInt32
                    // rounds any fraction of a cent to an integer.
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (!string.IsNullOrEmpty(input.PayCode))
                    {
                        // A QR sale sends reference (20) + amount (12) + code padded with '\0' to
                        // 40, which is 72 characters for a code of at most 40 characters. A card
                        // sale sends only the first 32.
                        ls_inpu_str = ls_local_refno.PadRight(20, ' ') + ls_amt + input.PayCode.Trim().PadRight(40, '\0');
                    }
                    else
                    {
                        ls_inpu_str = ls_local_refno.PadRight(20, ' ') + ls_amt;
                    }
                 
                    cardtype = "1";
                    break;
                case "D":
                case "R":
                    // TransType is overwritten with Return a few lines below, so both cancel and
                    // return report Return.
                    ret_value.TransType = TransType.Cancel;
                    DateTime preDate = DateTime.Now.Date;
                    DateTime postDate = input.OperDate.Date; // 天数计算用支付时间
                    int dateDiff = (preDate - postDate).Days;

                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // The indexes follow the Memo layout written on success,
                    // label/voucher/reference/amount/payType. str[2] is the 12-character reference
                    // number and str[4] the QR pay type, so a QR Memo needs five fields and a card
                    // Memo three.
                    string[] str = input.Memo.Split('/');

                    ret_value.TransType = TransType.Return;

                    cardtype = "4";

                    if (ls_wx_ali01 == "02")
                    {
                        ls_inpu_str = ls_amt + str[2] + str[4].Trim().PadRight(40, '\0');

                    }
                    else
                    {
                        ls_inpu_str = ls_amt + str[2];
                    }

                    break;
            


                case "I":
                    ret_value.TransType = TransType.Query;
                    cardtype = "7";
                    break;
                case "0":
                    ret_value.TransType = TransType.Settle;
                    cardtype = "8";
                    break;
                case "P":
                    ret_value.TransType = TransType.PrintLast;
                    cardtype = "9";
                    // A reprint accepts an empty ReferenceNo, sent as six spaces, or exactly six
                    // characters; any other length ends the call.
                    if (input.ReferenceNo.Length == 0)
                    {
                        ls_inpu_str = Space(6);
                    }
                    else if (input.ReferenceNo.Length == 6)
                    {
                        ls_inpu_str = input.ReferenceNo;
                    }
                    else if (input.ReferenceNo.Length != 6)
                    {
                        ret_value.MessageText = "请输入6位原交易终端凭证号！";
                        return ret_value;
                    }

                    break;
                case "A":
                    ret_value.TransType = TransType.SignIn;
                    cardtype = "10";
                    break;
                default:
                    ret_value.MessageText = "没有此交易类型";
                    return ret_value;
            }
            try
            {
                // The old print file is deleted before the device call, so PrintFile does not
                // point at a receipt left from an earlier transaction.
                if (!string.IsNullOrEmpty(prinfilepath) && File.Exists(prinfilepath))
                { //删除文件
                    File.Delete(prinfilepath);
                }


                GLog.WriteLog("银联接口入参:" + ls_inpu_str);

                // cardtype picks the native entry point, and everything afterwards is decided from
                // the text written into ls_str_out1.
                switch (cardtype)
                {
                    case "1":
                        DoSale(ls_inpu_str, ls_str_out1);
                        break;
                    case "3":
                        DoRefund(ls_inpu_str, ls_str_out1);
                        break;
                    case "4":
                        DoGrTui(ls_inpu_str, ls_str_out1);
                        break;
                    case "7":
                        DoQuery(ls_str_out1);
                        break;
                    case "8":
                        DoSettle(ls_str_out1);
                        break;
                    case "9":
                        DoReprint(ls_inpu_str, ls_str_out1);
                        break;
                    case "10":
                        DoLogon(ls_str_out1);
                        break;

                }

                 GLog.WriteLog("银联接口出参:" + ls_str_out1.ToString());

            }
            catch (Exception e)
            {
                // A native exception ends the call with Response 0, and its message is both logged
                // and returned.
                ret_value.MessageText = "银联接口异常，" + e.Message;
                GLog.WriteLog("银联接口异常，" + e.Message);

                return ret_value;
            }

            // The reply is re-encoded as GB2312 so the offsets below count bytes, where a Chinese
            // character takes two, rather than characters.
            Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");

            // 将string 转成 Bate[]
            Byte[] bytedata = encoding.GetBytes(ls_str_out1.ToString());
            // Byte[] 转成 String   编码返回码
            string ret_code = encoding.GetString(bytedata, 0, 2);
            string str_s;

            // Only reply code "00" is success; any other code returns the whole reply text in
            // MessageText with Response 0.
            if (ret_code == "00")
            {

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Bytes 2–23 hold the card number. A blank field becomes 19 nines, and a value
                    // of 19 or more characters loses its inner spaces and is cut to 19.
                    str_s = encoding.GetString(bytedata, 2, 22).Trim();

                    //9999999999999999999 补位

                    if (str_s.Trim().Length == 0)
                    {
                        str_s = "9999999999999999999";
                    }
                    if (str_s.Trim().Length >= 19)
                    {
                        str_s = str_s.Replace(" ", "");
                        str_s = str_s.Substring(0, Math.Min(19, str_s.Length));

                    }
          
                    //截取凭证号 42 6
                    string pz_no = encoding.GetString(bytedata, 42, 6);
                        //refer
                        string ref_no = encoding.GetString(bytedata, 79, 12);

                        string payType = string.Empty;
                        if (ls_transType == "C")
                        {
                            if (ls_wx_ali == "微信" || ls_wx_ali == "支付宝" || ls_wx_ali == "银联码")
                            {
                                // Only a QR pay reads the 32-byte field at offset 97, so such
                                // replies must be at least 129 bytes long.
                                payType = encoding.GetString(bytedata, 97, 32).Trim();
                            }
                            else
                            {
                                payType = "";
                            }
                        }
                        else
                        {
                            payType = "";
                        }

                        string settleDate = "";

                        // Example: a WeChat sale of 6.42 gives
                        // "微信/<voucher>/<reference>/000000000642/<payType>", the layout the cancel
                        // and return branch splits.
                        settleDate = ls_wx_ali + "/" + pz_no + "/" + ref_no + "/" + ls_amt + "/" + payType;

                        ret_value.Response = 1;
                        ret_value.CardNo = str_s;
                        ret_value.Amount = input.Amount;
                        ret_value.ReferenceNo = pz_no;
                        ret_value.PrintFile = prinfilepath;
                        ret_value.OperID = input.OperID;
                        ret_value.OperName = input.OperName;
                        ret_value.Memo = settleDate;
                        ret_value.MessageText = "";
                    }
                    else
                    {
                        // Non-payment transactions succeed with empty card, reference and Memo and
                        // a zero amount; only PrintFile and the operator fields are filled.
                        ret_value.Response = 1;
                        ret_value.CardNo = "";
                        ret_value.Amount = 0;
                        ret_value.ReferenceNo = "";
                        ret_value.PrintFile = prinfilepath;
                        ret_value.OperID = input.OperID;
                        ret_value.OperName = input.OperName;
                        ret_value.Memo = "";
                        ret_value.MessageText = "";
                    }

                }
                else
                {
                    ret_value.MessageText = "银联返回信息：" + ls_str_out1.ToString();
                }

                return ret_value;
        
        }


     
        /// <summary>
        /// Returns count spaces; zero gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected String Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }


    }
}
