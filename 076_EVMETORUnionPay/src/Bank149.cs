/*
 * Drives a native call, BankTrans, that takes one fixed-width request string and writes its reply
 * into a buffer. Request maps TransType to a one-letter code for CallMeth. CallMeth pads the
 * fields of MIS_POS_STR, concatenates them, makes the call and slices the reply by GB2312 byte
 * offsets. A random three-digit check value sent in the request must come back at bytes 231 to
 * 233, alongside a "00" response code, before the reply is accepted. The Memo written after a
 * successful payment is parsed again later to cancel or return that payment.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    ///  联迪科技建行MIS刷卡接口
    /// </summary>
    public class Bank149 : BankBase
    {

        /// <summary>
        /// Holds the request fields as strings and is never passed to native code itself. CallMeth
        /// concatenates the fields, so the order of that concatenation, not the order here, sets
        /// each field's position.
        /// </summary>
        public struct MIS_POS_STR
        {
            public String posid;
            public String operid;
            public String trans;
            public String amount;
            public String old_date;
            public String old_reference;
            public String old_trace;
            public String old_batch;
            public String old_auth;
            public String old_terno;
            public String szFenqiNum;
            public String szServiceNum;
            public String szGoodsNo;
            public String trk2;
            public String trk3;
            public String lrc;
            public String szOrderTrace;
            public String szPrefer;
            public String szRsv;
        };




        /// <summary>
        /// Sends the request as an ANSI string and lets the library write the reply into the
        /// StringBuilder. The uint result is not read; the reply's first two bytes act as the
        /// response code.
        /// </summary>
        [DllImport("C:\\landi\\MisPos.dll", EntryPoint = "BankTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        public Bank149()
        {
            BankCode = "149";  //接口编码
            BankName = "联迪建行MISPOS刷卡接口(V1.0.7)"; //接口名称
            NeedRefNo = false;  //不需要参考号
        }

        /// <summary>
        /// 刷卡请求操作
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <returns>输出参数</returns>
        public override BankParm Request(BankParm input)
        {
            // Same mapping as the other interfaces: both print kinds share "P", and an unsupported
            // TransType gets only a MessageText.
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                case TransType.Cancel: //撤销
                    return CallMeth(input, "D");
                case TransType.Return: //退货
                    return CallMeth(input, "R");
                case TransType.Query: //查询
                    return CallMeth(input, "I");
                case TransType.SignIn: //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast: //打印
                case TransType.PrintTheTrans: //打印指定交易
                    return CallMeth(input, "P");
                case TransType.Settle: //结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm()
                    {
                        MessageText = "没有此接口"
                    };
            }

        }


        /// <summary>
        /// 调用刷卡接口
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <param name="ls_transType">接口交易类型</param>
        /// <returns>输出参数</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR struIn = new MIS_POS_STR();
            // Response stays 0 on every path except the accepted-reply branches.
            output.Response = 0;





            // Receipt file, deleted before each call and returned in PrintFile on success.
            string s_printFileName = @"C:\landi\P_TackSingle.txt";
            string p_rfid = "";
            // Builds a three-digit check value such as "307". Random.Next(9) returns 0 to 8, so
            // each digit falls in that range.
            Random rd = new Random();



            while (p_rfid.Length < 3)
            {
                p_rfid = p_rfid + rd.Next(9);
            }



            // The check value is compared with the reply's bytes 231 to 233 after the call.
            struIn.lrc = p_rfid.ToString();
            struIn.posid = Util.fun(input.PosID.Trim(), 8, ' ', false);   //终端号             
            struIn.operid = Util.fun(input.OperID.Trim(), 8, ' ', false);  //操作员号
            // Minor units, e.g. 12.34 becomes 1234. Convert.ToInt32 rounds half to even and throws
            // OverflowException above int range, here outside the try block.
            int int_tmp = Convert.ToInt32(input.Amount * 100);
            struIn.amount = Util.fun(int_tmp.ToString(), 12, '0', true);
            // Every optional field starts at its full width of spaces, so the concatenated string
            // keeps one layout for all transactions. The switch then overwrites only the fields a
            // transaction needs.
            struIn.old_date = Util.fun("", 8, ' ', true);
            struIn.old_reference = Util.fun("", 12, ' ', true);
            struIn.old_trace = Util.fun("", 6, ' ', true);
            struIn.old_batch = Util.fun("", 6, ' ', true);
            struIn.old_auth = Util.fun("", 6, ' ', true);
            struIn.old_terno = Util.fun("", 8, ' ', true);
            struIn.szFenqiNum = Util.fun("", 2, ' ', true);
            struIn.szServiceNum = Util.fun("", 2, ' ', true);
            struIn.szGoodsNo = Util.fun("", 12, ' ', true);
            struIn.trk2 = Util.fun("", 37, ' ', true);
            struIn.trk3 = Util.fun("", 104, ' ', true);
            struIn.szOrderTrace = Util.fun("", 20, ' ', true);
            struIn.szPrefer = Util.fun("", 50, ' ', true);
            struIn.szRsv = Util.fun("", 300, ' ', true);




            string payTypeName = "银联卡";
            switch (ls_transType)
            {
                //消费
                case "C":
                    payTypeName = "银联卡";
                    output.TransType = TransType.Pay;
                    struIn.trans = "00";
                    break;
                //撤销。当天是撤销，不当天是退货
                case "D"://撤销
                case "R"://退货
                    // Memo is expected as pay type, trace and reference, the form written after a
                    // successful payment. The pay type is trimmed before it is compared.
                    if (input.Memo.Length > 0)
                    {
                        String[] strAry = input.Memo.Split(new char[] { '/' });
                        payTypeName = strAry[0].Trim();
                        if (payTypeName == "银联卡")
                        {
                            DateTime nowDate = DateTime.Now.Date;
                            DateTime operDate = (input.OperDate).Date;
                            int Span = (nowDate - operDate).Days;
                            // A same-day original (Span 0) sends a cancel, quoting the memo's
                            // second part as old_trace. Any other span, including a future date,
                            // sends a return, quoting the third part as old_reference and the
                            // original date as yyyyMMdd. A memo with fewer parts than the chosen
                            // branch reads throws outside the try block.
                            if (Span >= 0 && Span < 1)
                            {
                                output.TransType = TransType.Cancel;
                                struIn.trans = "01";
                                struIn.old_trace = Util.fun(strAry[1], 6, '0', true);
                            }
                            else
                            {
                                output.TransType = TransType.Return;
                                struIn.trans = "02";
                                struIn.old_reference = Util.fun(strAry[2], 12, '0', true);
                                struIn.old_date = input.OperDate.ToString("yyyyMMdd");
                            }

                        }
                        else
                        {
                            GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                            output.MessageText = "Memo信息解析有误";
                            return output;
                        }

                    }
                    else
                    {
                        GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                        output.MessageText = "退货信息有误";
                        return output;
                    }
                    break;
                //查询
                case "I":
                    output.TransType = TransType.Query;
                    struIn.trans = "03";
                    break;
                //结算
                case "0":
                    output.TransType = TransType.Settle;
                    struIn.trans = "06";
                    break;
                //分两种打印，一种打印上一笔，一种打印指定交易
                case "P":
                    struIn.trans = "04";
                    // A non-empty ReferenceNo is sent as a 6-char old_trace to reprint that
                    // transaction; otherwise old_trace is all zeros.
                    if (input.ReferenceNo.Length > 0)
                    {
                        output.TransType = TransType.PrintTheTrans;
                        struIn.old_trace = Util.fun(input.ReferenceNo, 6, '0', true);
                    }
                    else
                    {
                        output.TransType = TransType.PrintLast;
                        struIn.old_trace = "000000";
                    }
                    break;
                //签到
                case "A":
                    output.TransType = TransType.SignIn;
                    struIn.trans = "05";
                    break;
                // Request only passes handled codes, so this branch matters only when CallMeth is
                // called directly.
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }


            // Fields are joined with no separators, so each field's width and this order set its
            // position. If Util.fun returns each field at the width it is given, the string is 606
            // chars and lrc starts at char 233.
            string strInTemp = struIn.posid +
                struIn.operid +
                struIn.trans +
                 struIn.amount +
                 struIn.old_date +
                 struIn.old_reference +
                 struIn.old_trace +
                 struIn.old_batch +
                 struIn.old_auth +
                 struIn.old_terno +
                 struIn.szFenqiNum +
                 struIn.szServiceNum +
                 struIn.szGoodsNo +
                 struIn.trk2 +
                 struIn.trk3 +
                 struIn.lrc +
                 struIn.szOrderTrace +
                 struIn.szPrefer +
                 struIn.szRsv;

            // Starts as 1024 spaces so the buffer has room for the reply.
            StringBuilder str_out = new StringBuilder(Util.fun("", 1024, ' ', true));

            try
            {
                if (File.Exists(s_printFileName))
                {
                    File.Delete(s_printFileName);
                }

                GLog.WriteLog("输入数据:" + strInTemp.ToString());
                BankTrans(strInTemp, str_out);
                GLog.WriteLog("输出数据: " + str_out.ToString());
            }
            catch (Exception ee)
            {
                output.Response = 0;
                output.MessageText = "向银行发送请求异常：" + ee.Message;
                GLog.WriteLog("向银行发送请求异常：" + ee.Message);
                return output;
            }

            // The reply is read as GB2312 bytes at fixed byte offsets, because Chinese text takes
            // two bytes per char and char positions would drift. A reply shorter than 234 bytes
            // makes the check-value read throw outside the try block.
            Encoding he = System.Text.Encoding.GetEncoding("GB2312");
            byte[] ShowMsg = he.GetBytes(str_out.ToString()); //解码
            string l_rspCode = he.GetString(ShowMsg, 0, 2).Trim();
            string lrc_chk = he.GetString(ShowMsg, 231, 3).Trim();
            // Success needs both the "00" code and the echoed check value. A "00" with a different
            // check value is reported as a mismatch.
            if (l_rspCode == "00")
            {
                if (lrc_chk == p_rfid)
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string card_no = he.GetString(ShowMsg, 6, 30);
                        // An empty card field or 30 'F's is replaced by the 19-digit placeholder
                        // of nines.
                        if (card_no.Trim().Length == 0 || card_no == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                        {
                            card_no = "9999999999999999999";
                        }
                        // A 30-byte ASCII field decodes to 30 chars, so this keeps and trims the
                        // first 20. The 19-char placeholder is shorter and passes through
                        // unchanged.
                        if (card_no.Length >= 20)
                        {
                            card_no = card_no.Substring(0, 20).Trim();
                        }
                        // Success reply layout by byte offset: amount at 40 (12), referenceNo at
                        // 52 (6), posCode at 58 (12), merchant at 96 (15), terminal at 111 (8).
                        string ls_amount = he.GetString(ShowMsg, 40, 12).Trim();
                        string referenceNo = he.GetString(ShowMsg, 52, 6).Trim();
                        string posCode = he.GetString(ShowMsg, 58, 12).Trim();
                        output.Response = 1;
                        output.CardNo = card_no;
                        // The amount comes back in minor units: "000000001234" gives 12.34. A
                        // non-numeric field throws FormatException outside the try block.
                        output.Amount = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2, MidpointRounding.AwayFromZero);
                        // ReferenceNo takes posCode. The Memo keeps referenceNo second and posCode
                        // third, the parts a later cancel or return reads as old_trace and
                        // old_reference.
                        output.ReferenceNo = posCode;
                        output.PrintFile = s_printFileName;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.TerminalNo = he.GetString(ShowMsg, 111, 8).Trim(); ;
                        output.MerchantNo = he.GetString(ShowMsg, 96, 15).Trim(); ;
                        output.Memo = payTypeName + "/" + referenceNo + "/" + posCode;
                        output.MessageText = "";
                        //银联类型接口

                        output.payway = UnionPayType.YL1;
                        output.payname = "银联|银联卡";
                    }
                    else
                    {
                        // Query, settle, print and sign-in keep the caller's amount and return an
                        // empty card number.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = input.Amount;
                        output.ReferenceNo = "";
                        output.PrintFile = s_printFileName;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }

                }
                else
                {
                    output.Response = 0;
                    output.MessageText = "传入数据和传出数据的校验码不一致";
                }
            }
            else
            {
                output.Response = 0;
                // On failure the 50-byte message at offset 127 is shown with the response code.
                output.MessageText = "返回码:" + l_rspCode + ",详细信息如下:\r\n" + he.GetString(ShowMsg, 127, 50).Trim();
            }

            return output;
        }

    }
}
