/*
 * Drives a card terminal through a native library and, for scanned codes, a separate payment
 * dialog, turning the host's BankParm requests into transactions. Request maps each TransType to a
 * one-letter code, and CallMeth does the work. CallMeth may first show a dialog to choose the
 * channel or to pick an earlier order for re-query, then uses the pay code or the stored memo to
 * decide whether the card path or the code path runs. The card path builds a fixed-width request
 * string, calls bankall, and cuts fields from the GB2312 bytes of the reply. Both paths put the
 * pay type first in the returned Memo, and later cancels and returns split that Memo on '/' to
 * find the original sale.
 */
using System;
using System.Text;
using System.IO;
using System.Web;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    public class Bank327 : BankBase
    {
        public Bank327()
        {
            BankCode = "327";
            BankName = "智能终端MISPOSV1.1&&POS通营销";
            NeedRefNo = false;
        }

        /// <summary>
        /// Translates the host transaction type into the one-letter code CallMeth switches on.
        /// Cancel and Return keep separate codes, but CallMeth treats D and R alike and picks
        /// cancel or return by date and amount. Both print types share P. Any other type gets a
        /// fresh BankParm carrying only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                //退款改成撤销
                case TransType.Cancel:
                    return CallMeth(input, "D");
                //退款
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
                    BankParm errr = new BankParm();
                    errr.MessageText = "没有此接口";
                    return errr;
            }
        }

        /// <summary>
        /// Only its string fields are used, as holders for values concatenated into the request
        /// text. The struct itself is never passed to native code, and its SizeConst widths match
        /// the slot widths of that text.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string txn_type;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string mis_no;
        };

        /// <summary>
        /// Both buffers are marshalled as strings: the first carries the request and the second
        /// receives the terminal's reply.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Success sets Response to 1, and every early exit leaves it at 0 with the reason in
        /// MessageText. Order matters: the dialogs at the top may rewrite ls_transType, PayCode and
        /// Memo before payType is decided, and payType alone chooses the card or code path.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            string req_str;
            MIS_POS_STR InSide_POS = new MIS_POS_STR();
            output.Response = 0;

            // Matters only when a sale with AutoFlag 2 shows the channel dialog. An empty choice
            // means the cashier cancelled, choosing the bank card clears PayCode to force the card
            // path, and any other choice takes the code the dialog read.
            string bankNo = "银行卡";
            //指定点二维码或指定点系统打印二维码
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                //选择哪个点：微信、支付宝、银联卡、银联二维码
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                bankNo = frm.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                else
                {
                    if (bankNo == "银行卡")
                    {
                        //强制银联
                        input.PayCode = "";

                    }
                    else {
                        input.PayCode = frm.QrCode;
                    }
                }
            }
            //异常数据查询
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // A pay code of 11 on a sale means re-query of an earlier order, allowed only if
                // today's history file exists. The date in its name is taken at UTC+8, so at 17:00
                // UTC the name already carries the next day.
                DateTime logTime = DateTime.UtcNow.AddHours(8);
                string logFileName = "UnionPayHistoryOrder_" + logTime.ToString("yyyy-MM-dd") + ".txt";
                string applicationPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string logfilePath = applicationPath + "\\log\\UnionPayHistoryOrder\\" + logFileName;
                //如果历史文件中没有这笔交易直接返回,避免出现订单不是银联接口调用的.
                if (File.Exists(logfilePath))
                {

                    FormVerification form = new FormVerification();
                    form.ShowDialog();
                    // The selected row is '|'-separated: part 1 must equal the sale amount in
                    // two-decimal text (12.5 is compared as "12.50"), part 0 becomes Memo and part
                    // 3 becomes PayCode.
                    string retinfo = form.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);

                    if (string.IsNullOrEmpty(retinfo))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    else
                    {
                        //查询跳转当前订单
                        string[] arr_retinfo = retinfo.Split('|');
                        //需要判断金额是否一样
                        if (input.Amount.ToString("F2") == arr_retinfo[1])
                        {
                            // A matching amount turns the sale into re-query M, which the code
                            // path below sends to its dialog as a Query.
                            ls_transType = "M";
                            input.Memo = arr_retinfo[0];
                            input.PayCode = arr_retinfo[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                        }
                        else {
                            output.MessageText = "金额不一样，无需异常订单查询！";
                            return output;
                        }
                    }
                }
                else { 
                    output.MessageText = "输入条码错误！";
                    return output;
                }
               
            }
            // Starts as the bank card. For C and M a non-empty PayCode is classified by
            // Util.confirmPayType, and an unrecognised code becomes the 'other' type. Only the
            // bank card value leads to the terminal; every other value, including 'other', takes
            // the code path.
            string payType = "银联卡";
            string result;
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payType = "银联卡";
                }
                else
                {
                    //判断码类型 微信 支付宝 银联二维码
                    payType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payType) || payType == "")
                    {
                        payType = "其它";
                    }

                }

            }
            if (ls_transType == "D" || ls_transType == "R")
            {
                //退款 取消取支付码类型 撤销用支付码类型
                string[] list_memo = input.Memo.Split('/');
                // For D and R the first '/' segment of the stored Memo decides the path, so a
                // refund follows whichever path took the original sale.
                payType = list_memo[0];
            }

            if (payType == "银联卡")
            {
                //Variable
                string file_result = @"c:\gmc\bank\receipt.txt";
                string str_appdata = "";

                // The reply buffer starts as 1024 spaces so the native call has room to write into
                // it.
                string appdata = Space(1024);
                StringBuilder outStr = new StringBuilder();
                outStr.Append(appdata);
                string userquery = "";
                // Fills the 3-character slot of each request with random digits 0 to 8. The loop
                // runs exactly three times because rd.Next(9) always yields one digit.
                Random rd = new Random();//创建随机数
                while (userquery.Length < 3)
                {
                    userquery += rd.Next(9);
                }


                // Every request shares one layout of 145 characters: 4-character type,
                // 12-character amount, 8-character date, 12-character reference, 6-character trade
                // number, the 3 random digits and 100 trailing spaces. Slots a transaction does
                // not use are filled with spaces.
                switch (ls_transType)
                {
                    //消费
                    case "C":
                        output.TransType = TransType.Pay;
                        // Amount in cents, zero-padded to 12 characters: 12.34 becomes 1234 and
                        // then "000000001234".
                        string strTranAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        InSide_POS.txn_type = "0400";//交易类型码
                        InSide_POS.tr_amount = strTranAmount;//交易金额
                        str_appdata = InSide_POS.txn_type
                                + InSide_POS.tr_amount
                                + Space(8)
                                + Space(12)
                                + Space(6)
                                + userquery
                                + Space(100);
                        break;
                    //撤销
                    //退款，判断如果当天撤销
                    case "D":
                    case "R":
                        output.TransType = TransType.Cancel;
                        // The original Memo supplies the sequence number (segment 1), reference
                        // number (segment 2) and sale amount (segment 3). A refund of the full
                        // amount on the sale's own date goes out as a cancel with the sequence
                        // number. An earlier sale or a partial amount goes out as a return
                        // carrying the sale date as yyyyMMdd and its reference number.
                        DateTime OperDate = DateTime.Now.Date;
                        DateTime AppOperDate = input.OperDate.Date;
                        string OperDateStr = AppOperDate.Year + AppOperDate.Month.ToString().PadLeft(2, '0') + AppOperDate.Day.ToString().PadLeft(2, '0');
                        // days is 0 only when the sale date is today; a later sale date gives a
                        // negative count and also takes the return branch.
                        int days = (OperDate - AppOperDate).Days;
                        strTranAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        string[] arr_Memo = input.Memo.Split('/');
                        InSide_POS.mis_trade_number = arr_Memo[1].ToString();
                        InSide_POS.ref_no = arr_Memo[2].ToString();
                        string query_amount = arr_Memo[3].ToString();
                        //当天退款
                        if (days >= 0 && days < 1 && input.Amount == Convert.ToDecimal(query_amount))
                        {
                            GLog.WriteLog("当天整单退款调用撤销接口");
                            output.TransType = TransType.Cancel;
                            InSide_POS.txn_type = "0001";//交易类型码
                            InSide_POS.tr_amount = strTranAmount;//交易金额
                            str_appdata = InSide_POS.txn_type
                                      + InSide_POS.tr_amount
                                      + Space(8)
                                      + Space(12)
                                      + InSide_POS.mis_trade_number
                                      + userquery
                                      + Space(100);
                        }
                        else
                        {
                            GLog.WriteLog("调用退货接口");
                            output.TransType = TransType.Return;

                            InSide_POS.txn_type = "0002";//交易类型码
                            InSide_POS.tr_amount = strTranAmount;//交易金额
                            str_appdata = InSide_POS.txn_type
                                      + InSide_POS.tr_amount
                                      + OperDateStr
                                      + InSide_POS.ref_no
                                      + Space(6)
                                      + userquery
                                      + Space(100);

                        }
                        break;
                    case "I":
                        output.TransType = TransType.Query;
                        InSide_POS.txn_type = "0003";//交易类型码
                        str_appdata = InSide_POS.txn_type
                                + Space(12)
                                + Space(8)
                                + Space(12)
                                + Space(6)
                                + userquery
                                + Space(100);
                        break;
                    case "0":
                        output.TransType = TransType.Settle;
                        InSide_POS.txn_type = "0008";//交易类型码
                        str_appdata = InSide_POS.txn_type
                                 + Space(12)
                                 + Space(8)
                                 + Space(12)
                                 + Space(6)
                                 + userquery
                                 + Space(100);
                        break;
                    case "P":
                        output.TransType = TransType.PrintLast;
                        InSide_POS.txn_type = "0004";//交易类型码
                        // A non-empty ReferenceNo reprints that earlier transaction, left-padded
                        // into the 6-character slot so 123 becomes 000123. The break skips the
                        // all-blank layout below, which reprints the last transaction.
                        if (input.ReferenceNo.Length > 0)
                        {
                            str_appdata = InSide_POS.txn_type
                            + Space(12)
                            + Space(8)
                            + Space(12)
                            + input.ReferenceNo.ToString().PadLeft(6, '0')//历史订单号
                            + userquery
                            + Space(100);
                            break;

                        }
                        str_appdata = InSide_POS.txn_type
                              + Space(12)
                              + Space(8)
                              + Space(12)
                              + Space(6)
                              + userquery
                              + Space(100);
                        break;
                    case "A":
                        output.TransType = TransType.SignIn;
                        InSide_POS.txn_type = "0005";//交易类型码
                        str_appdata = InSide_POS.txn_type
                              + Space(12)
                              + Space(8)
                              + Space(12)
                              + Space(6)
                              + userquery
                              + Space(100);
                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }
                try
                {
                    result = "";
                    // Removes a receipt left by an earlier call, so an old receipt is not handed
                    // back in PrintFile by this one.
                    if (File.Exists(file_result))
                    {
                        File.Delete(file_result);
                    }
                    GLog.WriteLog("请求" + str_appdata.ToString());
                    StringBuilder intStr = new StringBuilder(str_appdata);
                    // The return value is not read; the outcome comes only from the text written
                    // into outStr. An exception here, for example when the library cannot be
                    // loaded, is reported as a connection failure.
                    bankall(intStr, outStr);
                }
                catch (Exception e)
                {
                    string err_info = "连接银联pos失败:" + e.Message;
                    output.MessageText = err_info;
                    return output;
                }
                result = outStr.ToString();
                GLog.WriteLog("返回" + result.ToString());
                //返回交易状态
                if (result.Length < 1)
                {
                    output.MessageText = "返回的长度为0";
                    return output;
                }

                // Fields are cut by byte offset after re-encoding as GB2312, so a Chinese
                // character counts as two bytes. The first 2 bytes are the status, and 00 means
                // success.
                Encoding encode = Encoding.GetEncoding("GB2312");
                byte[] data = encode.GetBytes(result);

                string erro_no = encode.GetString(data, 0, 2);

                if (erro_no == "00")
                {
                    //银联消费，撤销，退款
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // For a successful sale, cancel or return, the card number comes from
                        // bytes 10 to 29, falling back to 20 nines when blank. The sequence number
                        // comes from bytes 30 to 35 and the reference number from bytes 127 to
                        // 138.
                        string cardno = encode.GetString(data, 10, 20).Trim();
                        if(cardno.Length==0)
                        {
                            cardno = "99999999999999999999";
                        }
                        string seq = encode.GetString(data, 30, 6);
                        string refno = encode.GetString(data, 127, 12);

                        string amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                        // Stored as payType/seq/refno/amount, the four segments a later cancel or
                        // return splits to rebuild its request and to run the same-day full-amount
                        // check.
                        string memo = payType + "/" + seq + "/" + refno + "/" + amt;

                        //回传给本地系统库的
                        output.Response = 1;
                        output.CardNo = cardno;
                        output.Amount = input.Amount;
                        output.ReferenceNo = seq;
                        output.PrintFile = file_result;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = memo;
                        output.MessageText = "";
                        return output;
                    }
                    else
                    {
                        //其它
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = file_result;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                        return output;
                    }
                }
                else
                {
                    // On failure the 40 bytes from offset 48 are appended to the status code as
                    // the message.
                    string memoStr = encode.GetString(data, 48, 40).Trim();

                    output.MessageText = "交易失败，响应信息：" + erro_no + memoStr;
                    return output;
                }
            }
            else
            {
                //微信、支付宝、银联二维码相关交易
                commonRetParam ret = new commonRetParam();
                string responseBody = string.Empty;
                output.Response = 0;
                //终端号

                string termno = string.Concat(input.PosID.Trim(),Space(Math.Max(0, 10 - input.PosID.Trim().Length)));
                string operatid = string.Concat(input.OperID.Trim(), Space(Math.Max(0, 10 - input.OperID.Trim().Length)));
                //回参.
                string memo = string.Empty;
                string printfile_qrcode = "";
                switch (ls_transType)
                {
                    case "C":
                        output.TransType = TransType.Pay;
                        FrmManager_in frm = new FrmManager_in(input);
                        frm.ShowDialog();
                        ret = frm.Ret;
                        memo = ret.Msg;
                        break;
                    case "D":
                    case "R":
                        output.TransType = TransType.Return;
                        //增加交易类型
                        input.TransType = TransType.Return;
                        FrmManager_in frm1 = new FrmManager_in(input);
                        frm1.ShowDialog();
                        ret = frm1.Ret;
                        memo = ret.Msg;
                        break;
                    case "M":
                        output.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frm2 = new FrmManager_in(input);
                        frm2.ShowDialog();
                        ret = frm2.Ret;
                        memo = ret.Msg;
                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                // Status 02 is the only success value. Memo becomes payType/message/amount, with
                // the dialog's message in place of the card path's sequence and reference numbers,
                // while card and reference numbers get fixed values.
                if (ret.status == "02")
                {
                    string amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    //回传给本地系统库的
                    output.Response = 1;
                    output.CardNo = "99999999999999999999";
                    output.Amount = input.Amount;
                    output.ReferenceNo = "123456";
                    output.OperID = input.OperID;
                    output.PrintFile = printfile_qrcode;
                    output.OperName = input.OperName;
                    output.Memo = payType + "/" + memo + "/" + amt;
                    output.MessageText = "成功！";
                }
                else
                {
                    output.MessageText = ret.Msg;
                }

                return output;
            }
                        


        }
        /// <summary>
        /// Returns count spaces; a negative count throws, which is why callers guard lengths with
        /// Math.Max.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }

        /// <summary>
        /// Keeps the last num characters, so ("ABCDEFG", 3) gives "EFG"; a string of num characters
        /// or fewer comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int i = 0;
            if (str.Length > num)
            {
                i = str.Length - num;
                str = str.Substring(i, num);
            }
            return str;
        }
    }

}
