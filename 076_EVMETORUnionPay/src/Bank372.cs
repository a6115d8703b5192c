/*
 * Drives a native MIS POS library through one BankTrans call, sending a fixed-width text request
 * and reading a reply at fixed byte offsets. Request maps each TransType to a letter. CallMeth
 * then picks the card path ("01") or the QR path ("02"), fills MIS_POS_STR with fields padded by
 * fun, adds a random three-digit check code and calls the library. A reply counts as successful
 * only when it starts with "00" and echoes the same check code at byte 622. Purchases and refunds
 * then get account, reference and merchant fields plus a slash-joined Memo, and a later refund or
 * cancel splits that Memo to fill its request.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行
    /// 
    /// V1.1.2 20181120 版本
    /// </summary>
    public class Bank372 : BankBase
    {
        /// <summary>
        /// P/Invoke binding to the library at a fixed path, using stdcall and ANSI strings. The
        /// library writes its reply into ls_str_out, so the caller must give it enough capacity
        /// (1024 characters below). CallMeth judges the outcome from the reply text and does not
        /// read the returned uint.
        /// </summary>
        [DllImport(@"C:\landi\ccbdll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "BankTrans")]
        public static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);


        /// <summary>
        /// Request fields held as strings. The struct is never marshaled; its fields are only
        /// joined in declaration order into one string, and fun keeps each field at the bracketed
        /// width. With every field at its width the request is 690 characters.
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary> P[8] : 机具号(必须要设置为：999987639999); </summary>
            public string posid;
            /// <summary> O[8] : 操作号，必须要设置为：9999ZA09 </summary>
            public string operid;
            /// <summary> T[2] : 消费 00， 预授权 01   </summary>
            public string trans;
            /// <summary> M[12] : 交易金额，  12位，使用金融填充。 </summary>
            public string amount;
            /// <summary> D[8] : 原交易日期，4位年 + 2位月 + 2位日，格式 YYYYMMDD </summary>
            public string old_date;
            /// <summary> R[12] : 原交易参考号，前3位为机具号后面9位。 </summary>
            public string old_reference;
            /// <summary> F[6] : 原交易流水号 </summary>
            public string old_trace;
            /// <summary> B[0+6] : 原交易批次号 </summary>
            public string old_batch;
            /// <summary> H[6] : 原授权号 </summary>
            public string old_auth;
            /// <summary> Q[8] : 原机具号（设为空）  </summary>
            public string old_terno;
            /// <summary> W[2] : 期数 前补空。 </summary>
            public string szFenqiNum;
            /// <summary> Z[2] : 服务费期数 前补空。 </summary>
            public string szServiceNum;
            /// <summary> Q[12] : 币种代码，长度42，为1码，内存左对齐，空位补0x20 </summary>
            public string szGoodsNo;
            /// <summary> K[37] : 二磁道信息，长度42，为1码，内存左对齐，空位补0x20 </summary>
            public string trk2;
            /// <summary> C[104] : 三磁道信息，长度42，为1码，内存左对齐，空位补0x20 </summary>
            public string trk3;
            /// <summary> [3] : 校验码 </summary>
            public string lrc;
            /// <summary> V[20] : 商户订单号 , 如 XA_YYYYMMDDHHMMSS_KKKK_20180622202452，交易类型_交易日期时间_9999ZA09_20180622202452。有传入，会向上位机返回此订单号，如无传入，会自动生产此类型的订单号。 </summary>
            public string szOrderTrace;
            /// <summary> U[0] : 二次消费优惠, 目前可传入G (优惠).U[50] : 营销检索号，反查二次消费交易,  二次消费时使用 </summary>
            public string szPrefer;
            /// <summary> J[50] : 扫码支付时二维码数据。 </summary>
            public string szQrCodeInfo;
            /// <summary> [4] : 序列号 </summary>
            public string szCounterSn;
            /// <summary> [30] : 银行无效、银行支付交易返回、支持MISPOS不同晚灰度版本机器兼容，银行支付交易发送和云闪付交易直接为空。银行支付交易返回订单号是实际返回的订单号，是32字节的空值。 </summary>
            public string szOrderNo;
            /// <summary> 填充保留字段 </summary>
            public string reserve;
        }

        /// <summary>
        /// Sets the code and display name this handler reports and clears NeedRefNo.
        /// </summary>
        public Bank372()
        {
            BankCode = "372";
            BankName = "建行MISPOS(V1.1.2)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Pay maps to C, Cancel to D, Return to R, Query to I, SignIn to A, both print types to P
        /// and Settle to "0". Any other type gets a BankParm carrying only a message.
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
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Decides payType first, builds the request for that path, calls the library, then parses
        /// the reply. ret starts as a failure (Response 0) and is returned as is on every early
        /// exit.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            ret.Response = 0;
            //默认路径
            string path = @"C:\landi\P_TackSingle.txt";
            string payType = "";
            string cardNo = "";
            string bankNo = string.Empty;
            // An empty choice cancels. The card choice clears PayCode, and a QR choice takes the
            // scanned code. QrCode is read before Dispose.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose bankForm = new FrmBankchoose(ls_transType == "C");
                bankForm.ShowDialog();
                bankNo = bankForm.bankNo;
                string qrCode = bankForm.QrCode;
                bankForm.Dispose();
                if (string.IsNullOrEmpty(bankNo))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (bankNo == "银行卡")
                {
                    input.PayCode = "";
                    payType = "01";
                }
                else
                {
                    input.PayCode = qrCode;
                    payType = "02";
                }
            }
            // For a purchase, an empty PayCode means a card ("01"). A non-empty code means QR
            // ("02") and must be recognised by confirmPayType.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    cardNo = "银联卡";
                    payType = "01";
                }
                else
                {
                    payType = "02";
                    cardNo = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(cardNo) || cardNo == "")
                    {
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }
            // For refund or cancel, the first Memo segment decides the path: either card label
            // gives "01", anything else gives "02".
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] vs = input.Memo.Split('/');
                cardNo = vs[0];
                if (cardNo == "银联卡" || cardNo == "银行卡")
                {
                    payType = "01";
                }
                else
                {
                    payType = "02";
                }
            }
            // Sign-in, settle, print and query always use the card path. Any other letter leaves
            // payType empty, so neither branch below runs and the initial failure result comes
            // back.
            if (ls_transType == "A" || ls_transType == "0" || ls_transType == "P" || ls_transType == "I")
            {
                payType = "01";
            }
            MIS_POS_STR pos = new MIS_POS_STR();

            // Builds the check code from three digits, each 0 to 8 because of Next(9); for example
            // "507". It is sent as lrc, and the device must echo it at byte 622.
            string zhonghs = "";
            Random ra = new Random();
            while (zhonghs.Length < 3)
            {
                zhonghs += ra.Next(9);
            }
            pos.lrc = zhonghs.ToString();

            // PosID and OperID are trimmed and right-padded to 8: "1234" becomes "1234    ", and a
            // longer value keeps its first 8 characters.
            pos.posid = fun(input.PosID.Trim(), 8, ' ', false);
            pos.operid = fun(input.OperID.Trim(), 8, ' ', false);
            // The amount goes in as cents, zero-padded on the left to 12: 12.34 becomes 1234 and
            // then "000000001234". A value over Int32.MaxValue cents throws OverflowException, and
            // nothing here catches it.
            pos.amount = fun(Convert.ToInt32(input.Amount * 100).ToString(), 12, '0', true);
            // Unused fields are still filled with blanks to their widths so that every later field
            // keeps its offset in the request.
            pos.old_date = fun("", 8, ' ', true);
            pos.old_reference = fun("", 12, ' ', true);
            pos.old_trace = fun("", 6, ' ', true);
            pos.old_batch = fun("", 6, ' ', true);
            pos.old_auth = fun("", 6, ' ', true);
            pos.old_terno = fun("", 8, ' ', true);
            pos.szFenqiNum = fun("", 2, ' ', true);
            pos.szServiceNum = fun("", 2, ' ', true);
            pos.szGoodsNo = fun("", 12, ' ', true);
            pos.trk2 = fun("", 37, ' ', true);
            pos.trk3 = fun("", 104, ' ', true);
            pos.szOrderTrace = fun("", 20, ' ', true);
            pos.szPrefer = fun("", 50, ' ', true);
            pos.szQrCodeInfo = fun("", 50, ' ', true);
            pos.szCounterSn = fun("", 4, ' ', true);
            pos.szOrderNo = fun("", 30, ' ', true);
            pos.reserve = fun("", 300, ' ', true);

            // Card path. Transaction codes: purchase "00" (or "60" when a code is present), refund
            // or cancel "02", query "03", print "04", sign-in "05", settle "06".
            if (payType == "01")
            {
                path = @"C:\landi\P_TackSingle.txt";
                switch (ls_transType)
                {
                    case "C":
                        ret.TransType = TransType.Pay;
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            bankNo = "银行卡";
                            pos.trans = "00";
                        }
                        else
                        {
                            string type = Util.confirmPayType(input.PayCode);
                            if (string.IsNullOrEmpty(type) || type == "")
                            {
                                ret.MessageText = "只支持微信支付宝银联二维码！";
                                return ret;
                            }
                            bankNo = type;
                            pos.trans = "60";
                        }
                        break;
                    case "D":
                    case "R":
                        // A card refund needs a Memo with at least four '/'-separated parts. vs[3]
                        // is right-aligned and zero-padded into old_reference (12), and vs[2] is
                        // left-aligned and zero-filled into old_date (8). The break inside the if
                        // skips the error lines, so an empty Memo or a non-card first segment ends
                        // with the parse-error message.
                        if (input.Memo.Length > 0)
                        {
                            string[] vs = input.Memo.Split('/');
                            bankNo = vs[0].Trim();
                            if (bankNo == "银联卡" || bankNo == "银行卡")
                            {
                                ret.TransType = TransType.Return;
                                pos.trans = "02";
                                pos.old_reference = fun(vs[3].Trim(), 12, '0', true);
                                pos.old_date = fun(vs[2].Trim(), 8, '0', false);
                                break;
                            }
                        }
                        GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                        ret.MessageText = "Memo信息解析有误";
                        return ret;
                    case "I":
                        ret.TransType = TransType.Query;
                        pos.trans = "03";
                        break;
                    case "0":
                        ret.TransType = TransType.Settle;
                        pos.trans = "06";
                        break;
                    case "P":
                        pos.trans = "04";
                        // A non-empty ReferenceNo reprints that trace, using its last six
                        // characters zero-padded ("123" becomes "000123"). An empty one sends
                        // "000000" to print the last transaction.
                        if (input.ReferenceNo.Length > 0)
                        {
                            ret.TransType = TransType.PrintTheTrans;
                            pos.old_trace = fun(input.ReferenceNo, 6, '0', true);
                        }
                        else
                        {
                            ret.TransType = TransType.PrintLast;
                            pos.old_trace = "000000";
                        }
                        break;
                    case "A":
                        ret.TransType = TransType.SignIn;
                        pos.trans = "05";
                        break;
                    default:
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }

                // The joining order must match the library's request layout; it follows the
                // struct's declaration order.
                string data = pos.posid + pos.operid + pos.trans + pos.amount + pos.old_date + pos.old_reference + pos.old_trace + pos.old_batch + pos.old_auth + pos.old_terno + pos.szFenqiNum + pos.szServiceNum + pos.szGoodsNo + pos.trk2 + pos.trk3 + pos.lrc + pos.szOrderTrace + pos.szPrefer + pos.szQrCodeInfo + pos.szCounterSn + pos.szOrderNo + pos.reserve;
                // A 1024-space StringBuilder gives the library room for its reply.
                StringBuilder ls_str_out = new StringBuilder(fun("", 1024, ' '));
                try
                {
                    // Removing the old file first means any print file found afterwards came from
                    // this call. Load failures such as DllNotFoundException become a failure
                    // message.
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    GLog.WriteLog("输入数据:" + data.ToString());
                    BankTrans(data, ls_str_out);
                    GLog.WriteLog("输出数据: " + ls_str_out.ToString());
                }
                catch (Exception ce)
                {
                    ret.Response = 0;
                    GLog.WriteLog("银联接口异常：" + ce.Message);
                    ret.MessageText = "银联接口异常：" + ce.Message;
                    return ret;
                }
                // Offsets below count bytes of the reply re-encoded as GB2312, where a Chinese
                // character takes two bytes. The check-code read needs at least 625 bytes.
                Encoding encod = Encoding.GetEncoding("GB2312");
                byte[] ls_str_out_bytes = encod.GetBytes(ls_str_out.ToString());

                // A return code of "00" at bytes 0–1 means success, and bytes 622–624 must equal
                // the check code that was sent.
                string ret_code = encod.GetString(ls_str_out_bytes, 0, 2).Trim();
                string sCheckCode = encod.GetString(ls_str_out_bytes, 622, 3).Trim();
                if (ret_code == "00")//成功
                {
                    if (sCheckCode == zhonghs)
                    {
                        try
                        {
                            // Purchase, cancel and refund parse the reply fields. Query, settle,
                            // print and sign-in succeed with blank card, reference and Memo.
                            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                            {
                                // The account is read from bytes 32–61. A blank value or thirty
                                // 'F's becomes nineteen 9s, which is too short to be cut. A real
                                // 30-byte value is cut to its first 20 characters and trimmed.
                                string acnt_no = encod.GetString(ls_str_out_bytes, 32, 30);
                                if (acnt_no.Trim().Length == 0 || acnt_no == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                                {
                                    acnt_no = "9999999999999999999";
                                }
                                if (acnt_no.Length >= 20)
                                {
                                    acnt_no = acnt_no.Substring(0, 20).Trim();
                                }
                                // The reply gives date (78–83), reference (84–95), RespDesOne
                                // (108–121) and RespDesTwo (213–262). With bankNo B these join as
                                // "B/date/one/ref/two". A later card refund reads parts 2 and 3 of
                                // that Memo, and a QR refund reads part 4.
                                string ls_date = encod.GetString(ls_str_out_bytes, 78, 6).Trim();
                                string ls_ref_no = encod.GetString(ls_str_out_bytes, 84, 12).Trim();
                                string RespDesOne = encod.GetString(ls_str_out_bytes, 108, 14).Trim();
                                string RespDesTwo = encod.GetString(ls_str_out_bytes, 213, 50).Trim();
                                string retValue = bankNo + "/" + ls_date + "/" + RespDesOne + "/" + ls_ref_no + "/" + RespDesTwo;
                                ret.Response = 1;
                                ret.CardNo = acnt_no;
                                ret.Amount = input.Amount;
                                ret.ReferenceNo = ls_ref_no;
                                ret.PrintFile = path;
                                ret.OperID = input.OperID;
                                ret.OperName = input.OperName;
                                // Terminal number comes from bytes 147–154 and merchant number
                                // from bytes 122–146.
                                ret.TerminalNo = encod.GetString(ls_str_out_bytes, 147, 8).Trim();
                                ret.MerchantNo = encod.GetString(ls_str_out_bytes, 122, 25).Trim();
                                ret.Memo = retValue;
                                ret.MessageText = "";
                            }
                            else
                            {
                                ret.Response = 1;
                                ret.CardNo = "";
                                ret.Amount = input.Amount;
                                ret.ReferenceNo = "";
                                ret.PrintFile = path;
                                ret.OperID = input.OperID;
                                ret.OperName = input.OperName;
                                ret.Memo = "";
                                ret.MessageText = "";
                            }
                        }
                        catch (Exception we)
                        {
                            ret.Response = 0;
                            ret.MessageText = "返回数据解析异常：" + we.Message;
                            GLog.WriteLog("返回数据解析异常：" + we.Message);
                        }
                    }
                    else
                    {
                        // A check-code mismatch fails even when the return code is "00", and the
                        // message shows both codes.
                        ret.Response = 0;
                        ret.MessageText = "传入数据[" + zhonghs + "]和传出数据的校验码[" + sCheckCode + "]不一致";
                    }
                }
                else
                {
                    // Any other return code fails, and the message shows the code and 50 bytes of
                    // text from offset 163.
                    ret.Response = 0;
                    ret.MessageText = "返回码:" + ret_code + ",详细信息如下:\r\n" + encod.GetString(ls_str_out_bytes, 163, 50).Trim();
                }
                return ret;
            }
            else if (payType == "02")
            {
                // QR path. A purchase without a code is rejected. Otherwise it uses "60" and puts
                // PayCode into szQrCodeInfo without fun, so that field is as wide as the code
                // itself.
                switch (ls_transType)
                {
                    case "C":
                        ret.TransType = TransType.Pay;
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            bankNo = "银行卡";
                            ret.MessageText = "只支持微信支付宝银联二维码！";
                            return ret;
                        }
                        else
                        {
                            string type = Util.confirmPayType(input.PayCode);
                            if (string.IsNullOrEmpty(type) || type == "")
                            {
                                ret.MessageText = "只支持微信支付宝银联二维码！";
                                return ret;
                            }
                            bankNo = type;
                            pos.trans = "60";
                            pos.szQrCodeInfo = input.PayCode;
                        }
                        break;
                    case "D":
                    case "R":
                        // A QR refund needs a non-card first segment and at least five Memo parts.
                        // vs[4] becomes the QR data, and the transaction code is "62".
                        if (input.Memo.Length > 0)
                        {
                            string[] vs = input.Memo.Split('/');
                            bankNo = vs[0].Trim();
                            if (bankNo != "银联卡" && bankNo != "银行卡")
                            {
                                ret.TransType = TransType.Return;
                                pos.trans = "62";
                                pos.szQrCodeInfo = vs[4].Trim();
                            }
                            else
                            {
                                GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                                ret.MessageText = "Memo信息解析有误";
                                return ret;
                            }
                        }
                        else
                        {
                            GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                            ret.MessageText = "Memo信息解析有误";
                            return ret;
                        }
                        break;
                    default:
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }

                string data = pos.posid + pos.operid + pos.trans + pos.amount + pos.old_date + pos.old_reference + pos.old_trace + pos.old_batch + pos.old_auth + pos.old_terno + pos.szFenqiNum + pos.szServiceNum + pos.szGoodsNo + pos.trk2 + pos.trk3 + pos.lrc + pos.szOrderTrace + pos.szPrefer + pos.szQrCodeInfo + pos.szCounterSn + pos.szOrderNo + pos.reserve;
                StringBuilder ls_str_out = new StringBuilder(fun("", 1024, ' '));

                try
                {
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    GLog.WriteLog("输入数据:" + data.ToString());
                    BankTrans(data, ls_str_out);
                    GLog.WriteLog("输出数据: " + ls_str_out.ToString());
                }
                catch (Exception ce)
                {
                    ret.Response = 0;
                    GLog.WriteLog("银联接口异常：" + ce.Message);
                    ret.MessageText = "银联接口异常：" + ce.Message;
                    return ret;
                }

                Encoding encod = Encoding.GetEncoding("GB2312");
                byte[] ls_str_out_bytes = encod.GetBytes(ls_str_out.ToString());

                string ret_code = encod.GetString(ls_str_out_bytes, 0, 2).Trim();
                string sCheckCode = encod.GetString(ls_str_out_bytes, 622, 3).Trim();

                if (ret_code == "00")//成功
                {
                    if (sCheckCode == zhonghs)
                    {
                        try
                        {
                            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                            {
                                string acnt_no = encod.GetString(ls_str_out_bytes, 32, 30);
                                if (acnt_no.Trim().Length == 0 || acnt_no == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                                {
                                    acnt_no = "9999999999999999999";
                                }
                                if (acnt_no.Length >= 20)
                                {
                                    acnt_no = acnt_no.Substring(0, 20).Trim();
                                }
                                string ls_date = encod.GetString(ls_str_out_bytes, 78, 6).Trim();
                                string ls_ref_no = encod.GetString(ls_str_out_bytes, 84, 12).Trim();
                                string RespDesOne = encod.GetString(ls_str_out_bytes, 108, 14).Trim();
                                string RespDesTwo = encod.GetString(ls_str_out_bytes, 213, 50).Trim();
                                string retValue = bankNo + "/" + ls_date + "/" + RespDesOne + "/" + ls_ref_no + "/" + RespDesTwo;

                                ret.Response = 1;
                                ret.CardNo = acnt_no;
                                ret.Amount = input.Amount;
                                ret.ReferenceNo = ls_ref_no;
                                // A QR-path success returns an empty PrintFile, unlike the card
                                // path.
                                ret.PrintFile = "";
                                ret.OperID = input.OperID;
                                ret.OperName = input.OperName;
                                ret.TerminalNo = encod.GetString(ls_str_out_bytes, 147, 8).Trim();
                                ret.MerchantNo = encod.GetString(ls_str_out_bytes, 122, 25).Trim();
                                ret.Memo = retValue;
                                ret.MessageText = "";
                            }
                            else
                            {
                                ret.Response = 1;
                                ret.CardNo = "";
                                ret.Amount = input.Amount;
                                ret.ReferenceNo = "";
                                ret.PrintFile = "";
                                ret.OperID = input.OperID;
                                ret.OperName = input.OperName;
                                ret.Memo = "";
                                ret.MessageText = "";
                            }
                        }
                        catch (Exception we)
                        {
                            ret.Response = 0;
                            ret.MessageText = "返回数据解析异常：" + we.Message;
                            GLog.WriteLog("返回数据解析异常：" + we.Message);
                        }
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = "传入数据[" + zhonghs + "]和传出数据的校验码[" + sCheckCode + "]不一致";
                    }
                }
                else
                {
                    ret.Response = 0;
                    ret.MessageText = "返回码:" + ret_code + ",详细信息如下:\r\n" + encod.GetString(ls_str_out_bytes, 163, 50).Trim();
                }
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// 对字符串进行补齐 没有足够长度则补足，有则截取
        /// </summary>
        /// <param name="str">待处理字符串</param>
        /// <param name="len">指定长度</param>
        /// <param name="ch">待补充的字符</param>
        /// <returns></returns>
        private string fun(string str, int len, char ch, bool isLeft = true)
        {
            // With isLeft, the value keeps its rightmost len characters or is padded on the left:
            // ("1234",6,'0') gives "001234" and ("12345678",6,'0') gives "345678". Otherwise it
            // keeps its leftmost len characters or is padded on the right.
            if (isLeft)
            {
                if (str.Length >= len)
                    return str.Substring(str.Length - len, len);

                return str.PadLeft(len, ch);
            }
            else
            {
                if (str.Length >= len)
                    return str.Substring(0, len);

                return str.PadRight(len, ch);
            }
        }
    }
}
