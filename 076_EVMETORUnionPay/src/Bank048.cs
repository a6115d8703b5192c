/*
 * Connects the checkout to a native MISPOS library for bank code 048. Request turns the caller's
 * transaction type into a one-letter code. CallMeth turns that code into a fixed-width request:
 * terminal ID, operator ID, a blank shop field, a two-digit type code, the amount, a date, a
 * reference, a sequence number and a three-digit check value. It then calls mispos, logs the reply
 * with the card field masked, and reads a GB2312 reply whose first two bytes are the response
 * code. A successful pay stores "sequence/reference" in Memo, which a later cancel or return
 * splits back apart.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank048 : BankBase
    {
        /// <summary>
        /// Native entry point that takes the request text and fills the output buffer passed in;
        /// CallMeth does not read its uint return value.
        /// </summary>
        [DllImport(@"c:\gmc\bankpos.dll")]
        static extern uint mispos(StringBuilder ls_str_in, StringBuilder ls_str_out);
        /// <summary>
        /// Bank048银行接口
        /// </summary>
        public Bank048()
        {
            BankCode = "048";
            BankName = "收银一体化MISPOS";
        }
        /// <summary>
        /// Maps each supported transaction type to the letter CallMeth switches on. PrintLast and
        /// PrintTheTrans share "P", and settle uses "0". Any other type returns a new BankParm
        /// carrying only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            switch (input.TransType)
            {
                case TransType.Pay:     //C01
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
                    return CallMeth(input, "0");//b48
                default:
                    return new BankParm() { MessageText = "没有此接口" };

            }
        }
        /// <summary>
        /// The field widths 8, 8, 4, 2, 12, 8, 12, 6 and 3 add up to 63 and match the widths
        /// CallMeth concatenates. CallMeth fills some fields of this struct, but what it passes to
        /// mispos is the concatenated string, not the struct.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;//终端设备号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;//柜台操作员名
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string shop_id;//门店编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;//交易类型代码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;//交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;//交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;//交易参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;//交易序列号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;//校验值
        }
        /// <summary>
        /// 调用方法
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm resultParm = new BankParm();
            resultParm = new BankParm();
            string retString = string.Empty;
            resultParm.Response = 0;

            string ls_num = string.Empty;

            // Pads each trimmed ID with spaces to exactly 8 characters, so "12" becomes "12" plus
            // six spaces. A trimmed ID longer than 8 passes a negative count to Space, and PadLeft
            // then throws ArgumentOutOfRangeException before the try block is reached.
            string posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);//终端机ID
            string operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);//柜台柜员ID
            MIS_POS_STR ls_trpara = new MIS_POS_STR();//参数设置

            //打印结果文件路径
            string tempPrintPath = @"toprint.txt";

            string date = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            date = date + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');


            string result = "";
            string tempdata = Util.Space(1024);
            // The output buffer starts as 1024 spaces so the native call has room to write its
            // reply; the reply is read back from this builder after the call.
            StringBuilder outstr = new StringBuilder();
            outstr.Append(tempdata);
            string lrcno = "";
            Random ro = new Random();
            // Builds the three-character check value from random digits. Next(9) yields 0 to 8, so
            // no digit is ever 9, e.g. "305".
            while (lrcno.Length < 3)
            {
                lrcno += ro.Next(9).ToString();
            }


            string transtype = ls_transType;
            switch (transtype)
            {
                case "C":
                    {
                        resultParm.TransType = TransType.Pay;

                        // The amount is sent in cents, zero-padded to 12 digits: 12.34 becomes
                        // 1234 and then "000000001234". Convert.ToInt32 rounds a fractional cent
                        // to the nearest even value and throws OverflowException above
                        // int.MaxValue cents.
                        int tr_amount = Convert.ToInt32(input.Amount * 100);
                        ls_num = tr_amount.ToString().PadLeft(12, '0');
                        ls_trpara.txn_type = "01";
                        ls_trpara.tr_amount = ls_num;
                        ls_trpara.pos_client_no = posid;
                        ls_trpara.oper_no = operid;
                        ls_trpara.mis_trade_number = "000000";//大于6位的讲被截取
                        string tempstr1 =  posid + operid + Space(4)+ls_trpara.txn_type + // 交易类型代码
                                  ls_trpara.tr_amount + // 交易金额
                                  Space(8) + // 交易日期
                                  Space(12) + // 交易参考号
                                  Space(6) + // 交易序列号
                                  lrcno;
                        retString = tempstr1;
                        break;
                    }
                case "D":
                case "R":
                    {
                        resultParm.TransType = TransType.Cancel;
                        // Whole calendar days between today and the original sale decide which
                        // request is built.
                        TimeSpan ts = DateTime.Now.Date - input.OperDate.Date;
                        // The original sale date is the year followed by a two-digit month and
                        // day, so month 3, day 2 ends in "0302". It fills the 8-character date
                        // field of a return.
                        String dateold = input.OperDate.Date.Year + input.OperDate.Date.Month.ToString().PadLeft(2, '0') + input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                        String refold = dateold;
                        date = date + input.OperDate.Date.Hour.ToString().PadLeft(2, '0') + input.OperDate.Date.Minute.ToString().PadLeft(2, '0') + input.OperDate.Date.Second.ToString().PadLeft(2, '0');
                        int cs = ts.Days;

                        ls_num = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // Only 0 days, a same-day sale, becomes a cancel with type "02". Any other
                        // value, including a negative one for a future OperDate, falls through to
                        // a return with type "09".
                        if ((cs >= 0) && (cs < 1))
                        {
                            resultParm.TransType = TransType.Cancel; //这个是撤销交易
                            ls_trpara.txn_type = "02";
                            // Memo must hold "sequence/reference", as written by a successful pay
                            // below. A Memo without '/' makes infoStr[1] throw
                            // IndexOutOfRangeException outside any try block.
                            string[] infoStr = input.Memo.Split(new char[] { '/' });

                            ls_trpara.mis_trade_number = infoStr[0].ToString();
                            ls_trpara.ref_no = infoStr[1].ToString();
                            ls_trpara.tr_amount = ls_num;
                            // A cancel sends blank date and reference fields and identifies the
                            // sale only by its sequence number, left-padded with zeros to 6.
                            // PadLeft never shortens, so a longer number makes the request longer.
                            string tempstr =  posid + operid + Space(4) + ls_trpara.txn_type
                                                  + ls_trpara.tr_amount 
                                                  + Space(8) + Space(12) //交易日期8位 交易参考号12位
                                                  + ls_trpara.mis_trade_number.PadLeft(6, '0') 
                                                  + lrcno;

                            retString = tempstr;
                            break;
                        }
                        // 调用退货接口
                        resultParm.TransType = TransType.Return;
                        ls_trpara.txn_type = "09";
                        string[] infoold = input.Memo.Split(new char[] { '/' });
                        ls_trpara.mis_trade_number = infoold[0].ToString();
                        ls_trpara.ref_no = infoold[1].ToString();
                        ls_trpara.tr_amount = ls_num;
                        
         
                        // A return fills the date field with the original sale date and the
                        // reference field with the part of Memo after '/', and leaves the sequence
                        // field blank.
                        string tempstr9 = posid + operid + Space(4)
                                  + ls_trpara.txn_type
                                  + ls_trpara.tr_amount //退货金额
                                  + refold//交易日期
                                  + ls_trpara.ref_no//退货原参考号
                                  + Space(6) 
                                  + lrcno;
                        retString = tempstr9;
                        break;
                    }
                case "I":
                    {
                        resultParm.TransType = TransType.Query;
                        ls_trpara.txn_type = "03";
                        string tempstr3 =  posid + operid + Space(4) + ls_trpara.txn_type + // 交易类型代码
                                  Space(12) + // 交易金额
                                  Space(8) + // 交易日期
                                  Space(12) + // 交易参考号
                                  Space(6) + // 交易序列号
                                  lrcno;
                        retString = tempstr3;
                        break;
                    }
                case "0":
                    {
                        resultParm.TransType = TransType.Settle;
                        ls_trpara.txn_type = "14";
                        string tempstr0 =  posid + operid + Space(4) + ls_trpara.txn_type + // 交易类型代码
                                  Space(12) + // 交易金额
                                  Space(8) + // 交易日期
                                  Space(12) + // 交易参考号
                                  Space(6) + // 交易序列号
                                  lrcno;
                        retString = tempstr0;
                        break;
                    }
                case "P":
                    {
                        resultParm.TransType = TransType.PrintLast;
                        ls_trpara.txn_type = "12";
                        // When ReferenceNo is present, its value goes into the sequence-number
                        // field, zero-padded to 6; otherwise "000000" is sent.
                        if (input.ReferenceNo.Length > 0)
                        {
                            ls_trpara.mis_trade_number = input.ReferenceNo;
                            string tempstr6 = posid + operid + Space(4) + ls_trpara.txn_type + // 交易类型代码
                                        Space(12) + // 交易金额
                                        Space(8) + // 交易日期
                                        Space(12) + // 交易参考号
                                        ls_trpara.mis_trade_number.PadLeft(6,'0') + // 交易序列号
                                        lrcno;
                            retString = tempstr6;
                        }
                        else
                        {
                            ls_trpara.mis_trade_number = "000000";
                            string tempstr7 =  posid + operid + Space(4) + ls_trpara.txn_type + // 交易类型代码
                                        Space(12) + // 交易金额
                                        Space(8) + // 交易日期
                                        Space(12) + // 交易参考号
                                        ls_trpara.mis_trade_number + // 交易序列号
                                        lrcno;
                            retString = tempstr7;
                        }
                        break;
                    }
                case "A":
                    {
                        resultParm.TransType = TransType.SignIn;
                        ls_trpara.txn_type = "90";
                        string tempstrA =  posid + operid + Space(4) + ls_trpara.txn_type + // 交易类型代码
                                  Space(12) + // 交易金额
                                  Space(8) + // 交易日期
                                  Space(12) + // 交易参考号
                                  Space(6) + // 交易序列号
                                  lrcno;
                        retString = tempstrA;
                        break;
                    }
                default:
                    {
                        resultParm.MessageText = "没有此交易类型";
                        return resultParm;
                    }
            }
            try
            {
                //调用收银一体化MISPOS
                tempdata = "";
                //先删除打印文件
                if (File.Exists(tempPrintPath))
                {
                    // The receipt path is relative, so it resolves against the current directory,
                    // not Application.StartupPath. Deleting it before the call means any file
                    // found there afterwards was not left by an earlier transaction.
                    File.Delete(tempPrintPath);
                }
                
                StringBuilder sbin = new StringBuilder(retString);
                // The return code of mispos is ignored, and success is judged only from the reply
                // text. A failure to load the library or to find the entry point throws, and the
                // catch below turns it into MessageText.
                mispos(sbin, outstr);
                result = outstr.ToString();
                // Either branch leaves returnbank.txt in the application folder holding only the
                // latest reply, with its card field masked and a fixed log marker appended.
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", MaskCardNo(result) + "mispos测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", MaskCardNo(result) + "mispos测试日志");
                }
                
            }
            catch (System.Exception e)
            {
                string ring_err = "连接银联pos失败:" + e.Message;
                resultParm.MessageText = ring_err;
                return resultParm;

            }

            // An empty reply ends the call as a failure with Response still 0.
            if (result.Length < 1)
            {
                resultParm.MessageText = "返回的长度为0";
                return resultParm;
            }

            // The offsets below are GB2312 byte positions, not character positions, so the reply
            // is encoded to bytes before slicing. The first two bytes are the response code.
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            byte[] tempdatatobyte = gb2312.GetBytes(result);
            string flagSt = gb2312.GetString(tempdatatobyte, 0, 2);
            if (flagSt == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //成功
                    string ls_cardno = "", ls_amt = "", ls_ref = "", ls_memo = "";
                    decimal dc_amt = 0.0M;
                    try
                    {
                        // For pay, cancel and return, the reply holds the card number at bytes
                        // 6–25, the sequence number at 26–31, the amount in cents at 32–43 and the
                        // reference number at 127–138. A reply too short for any slice throws
                        // ArgumentOutOfRangeException, which the catch below reports.
                        ls_cardno = gb2312.GetString(tempdatatobyte, 6, 20).Trim();
                        if (ls_cardno.Trim().Length == 0)
                        {
                            // A blank card field is replaced with twenty 9s, so CardNo is never
                            // empty on a successful pay, cancel or return.
                            ls_cardno = "99999999999999999999";
                        }
                        ls_amt = gb2312.GetString(tempdatatobyte, 32, 12);

                        ls_ref = gb2312.GetString(tempdatatobyte, 26, 6);
                        ls_memo = gb2312.GetString(tempdatatobyte, 127, 12);

                        // Converts cents back to currency, e.g. "000000001234" gives 12.34. Text
                        // that is not a number throws and is reported by the catch below.
                        dc_amt = Math.Round(Convert.ToDecimal(ls_amt) / 100, 2);
                    }
                    catch (System.Exception e)
                    {
                        resultParm.MessageText = "转换截取失败：" + e.Message;
                        return resultParm;
                    }
                    // The "sequence/reference" layout is the one the cancel and return branches
                    // split on '/' when this result's Memo is passed back in.
                    string ls_memo1 = ls_ref + "/" + ls_memo; //交易序列号/交易参考号

                    resultParm.Response = 1;
                    resultParm.CardNo = ls_cardno;
                    resultParm.Amount = dc_amt;
                    resultParm.ReferenceNo = ls_ref;
                    resultParm.PrintFile = tempPrintPath;

                    resultParm.OperID = input.OperID;
                    resultParm.OperName = input.OperName;

                    resultParm.Memo = ls_memo1;
                    resultParm.MessageText = "";
                    resultParm.OperDate = DateTime.Now;
                }
                else
                {
                    // A successful query, settle, print or sign-in carries no card, amount or
                    // reference data, and OperDate is not set.
                    resultParm.Response = 1;
                    resultParm.CardNo = "";
                    resultParm.Amount = 0.0M;
                    resultParm.ReferenceNo = "";
                    resultParm.PrintFile = tempPrintPath;

                    resultParm.OperID = input.OperID;
                    resultParm.OperName = input.OperName;

                    resultParm.Memo = "";
                    resultParm.MessageText = "";
                }
            }
            else
            {
                // Any response code other than "00" leaves Response at 0, and the message shows
                // the two-character code.
                resultParm.MessageText = "交易失败，响应码：" + flagSt; 
            }
            return resultParm;
        }
        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string outRes = string.Empty.PadLeft(count, ' ');
            return outRes;
        }
        /// <summary>
        /// Replaces the card number field (GB2312 bytes 6-25) of a reply with '*'.
        /// </summary>
        private string MaskCardNo(string reply)
        {
            Encoding gb = Encoding.GetEncoding("GB2312");
            byte[] bytes = gb.GetBytes(reply);
            // Masks by byte so the masked span lines up with the GB2312 offsets CallMeth reads. A
            // reply shorter than 26 bytes is masked only as far as its bytes go.
            for (int i = 6; i < 26 && i < bytes.Length; i++)
            {
                bytes[i] = (byte)'*';
            }
            return gb.GetString(bytes);
        }
    }
}
