/*
 * Talks to a card terminal through the native card_trans function on a serial port, which is read
 * from pos.ini or chosen in a dialog. Request maps each TransType to a letter. CallMeth fills a
 * TransUp with fixed-width fields, joins them into a 90-character request, calls the terminal, and
 * slices the reply at GB2312 byte offsets that match the field sizes declared in TransDown.
 * Padding and truncation to each width go through fun. A successful sale, cancel or return yields
 * a five-part slash-separated Memo, which a later cancel or return reads back to fill its original
 * trace number and reserved area.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 没有一体机的银联接口类
    /// </summary>
    public class Bank161:BankBase
    {
        /// <summary>
        /// 上送格式
        /// </summary>
        public struct TransUp
        {
            /// <summary>
            /// Fields are joined into the request in declaration order, each fitted by fun: 2 + 2 +
            /// 2 + 6 + 6 + 12 + 6 + 6 + 48 = 90 characters.
            /// </summary>
            public string OperateType;         // (string)操作类型
            public string TransType;           // (string)交易类型（交易码）
            public string CardType;            // (string)卡类型
            public string CashRegNo;           // (string)收银机号
            public string CasherNo;            // (string)操作员号
            public string Amount;              // (string)交易金额
            public string CashTraceNo;         // (string)本方流水号（客户订单号）
            public string OriginTraceNo;       // (string)本方原始流水号
            public string Reserved;            // (string)保留
        }

        /// <summary>
        /// 下载格式
        /// </summary>
        public struct TransDown
        {
            /// <summary>
            /// The SizeConst values give the reply layout, and their running sums are the byte
            /// offsets CallMeth reads. For example, 2 + 2 + 2 = 6 puts ResponseCode at bytes 6-7
            /// and ResponseMsg at 8-47. The whole record is 274 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string OperateType;         // (string)操作类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string TransType;           // (string)交易类型（交易码）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string CardType;            // (string)卡类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string ResponseCode;        // (string)交易响应码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ResponseMsg;         // (string)交易响应信息
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string CashRegNo;           // (string)收银机号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string CasherNo;            // (string)操作员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Amount;              // (string)交易金额
            /// <summary>
            /// SellteNum starts at byte 72, right after Amount at bytes 60-71, and CallMeth reads
            /// that amount into a variable named batchNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string SellteNum;           // (string)批次号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string MerchantID;          // (string)商户号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string MerchantName;        // (string)商户名
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string TerminalID;          // (string)终端号
            /// <summary>
            /// CardNo begins at byte 141, which is TerminalID's start at 133 plus its 8 bytes;
            /// CallMeth reads the card number from there.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
            public string CardNo;              // (string)主账号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string Exp_Date;            // (string)有效期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string BankNo;              // (string)发卡机构标识码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string TransDate;           // (string)银行交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string TransTime;           // (string)银行交易时间
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string Auth_Code;           // (string)授权号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string SysRefNo;            // (string)银行检索参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string CashTraceNo;         // (string)本方流水号（客户订单号）（成功后返回）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string OriginTraceNo;       // (string)本方原始流水号（成功后返回）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string SysTracdNo;          // (string)银行系统跟踪号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string OriginSysTraceNo;    // (string)原银行系统跟踪号（冲正、退货时填写）
            /// <summary>
            /// Reserved begins at byte 226, where CallMeth looks for a "tag10" marker.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
            public string Reserved;            // (string)保留
        }

        #region DLL声明

        // 接口动态链接库
        [DllImport(@"C:\gmc\LibSand.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern void card_trans(int com, string str_in, StringBuilder str_out);

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank161()
        {
            // Sets only the three BankBase identity properties. CallMeth reads the serial port
            // from pos.ini on every call rather than storing it here.
            this.BankCode = "161";
            this.BankName = "杉德POS一体机接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 调用其他方法的接口
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            // Cancel and Return get separate letters, but CallMeth handles them together.
            // TransType values without a case, such as lookup, return a message without calling
            // the terminal.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.SignIn:
                    return CallMeth(input, "I");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.Settle:
                    return CallMeth(input, "S");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 调用一体机方法
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;

            // 读取POS机的COM口
            int com = 0;
            // Reads the "COM"/"com" setting from pos.ini in the startup folder, with an empty
            // default.
            string str_com = BankIniFileHelper.GetLocalSysParam("COM", "com", "", Application.StartupPath + @"\pos.ini");
            // A missing or non-numeric value asks the user for a port. Cancelling that dialog ends
            // the call with a message and Response 0.
            if (!int.TryParse(str_com, out com))
            {
                FrmCom frmCom = new FrmCom();
                frmCom.ShowDialog();
                if (frmCom.DialogResult == DialogResult.OK)
                {
                    com = frmCom.com;
                    frmCom.Dispose();
                }
                else
                {
                    frmCom.Dispose();
                    output.MessageText = "获取POS机的COM口失败,请联系IT管理人员！";
                    return output;
                }
            }

            // 上送数据
            TransUp trans_up = new TransUp();
            // Amount in hundredths, kept or left-padded by fun to 12 digits: 12.34 becomes "1234"
            // and then "000000001234". Amounts above 21474836.47 overflow Convert.ToInt32.
            string fmtAmt = Convert.ToInt32(input.Amount * 100m).ToString();
            fmtAmt = fun(fmtAmt, 12, '0');                         //金额
            // fun keeps the last six characters or left-pads with '0', so "12" becomes "000012"
            // and "POS1234" becomes "OS1234".
            trans_up.CashRegNo = fun(input.PosID.Trim(), 6, '0');  //上传收银机号
            trans_up.CasherNo = fun(input.OperID.Trim(), 6, '0');  //上传操作员号
            trans_up.Amount = fmtAmt;                         //交易金额
            // Only the last six characters of FlowNo are sent; for example, "ABCD123456" goes out
            // as "123456".
            trans_up.CashTraceNo = fun(input.FlowNo, 6, '0');      //本方流水号（客户订单号）
            // OriginTraceNo and Reserved start as 6 and 48 spaces and are filled only by cancel,
            // return and reprint.
            trans_up.OriginTraceNo = fun("", 6, ' ');         //本方原始流水号
            trans_up.Reserved = fun("", 48, ' ');             //保留
            trans_up.CardType = "00";                         //卡类型
            // cardType is tested again after the reply to decide how txndate is built.
            string cardType = "01";
            switch (ls_transType)
            {
                // 消费
                case "C":

                    // A sale sends operate type "A0" with transaction code "30", and CardType
                    // stays "00".
                    trans_up.OperateType = "A0";
                    trans_up.TransType = "30";

                    output.TransType = TransType.Pay;

                    break;
                // 消费撤销 或 退货
                case "D":
                case "R":
                    // An empty Memo fails early with Response 0; a null Memo throws
                    // NullReferenceException at Length instead.
                    if (input.Memo.Length == 0)
                    {
                        output.Response = 0;
                        output.MessageText = "Memo信息有误";
                        return output;
                    }

                    // Memo is read in the five-part shape this method writes on success,
                    // label/trace/extra/authCode/refNo, as returnList[0] to [4]. Indexing past the
                    // parts present throws IndexOutOfRangeException, which this method does not
                    // catch.
                    string[] returnList = input.Memo.Split('/');
                    DateTime currDate = System.DateTime.Now.Date;
                    DateTime orgDate = input.OperDate.Date;
                    TimeSpan sp = currDate - orgDate;

                    // 消费撤销
                    if (sp.Days >= 0 && sp.Days < 1)
                    {
                        // Same-day originals (day difference 0) are cancelled with code "40";
                        // older or future-dated ones take the return path with code "50".
                        trans_up.OperateType = "A0";
                        trans_up.TransType = "40";
                        // The original trace comes from Memo part 1, kept or padded to six digits.
                        trans_up.OriginTraceNo = fun(returnList[1], 6, '0'); //原交易16位单号

                        // The two labels compared here are the ones stored in Memo for cardOrg
                        // "K5" and for the fallback case. Any other label keeps CardType "00".
                        if (returnList[0] == "银联码" || returnList[0] == "银联")
                        {
                            cardType = "01";

                            //新增银联码类型
                            if (returnList[2].Length > 7 && ((returnList[2]).Substring(0, 5) == "tag10"))
                            {
                                // Part 2 has the form "tag10" + two-digit length + payload. For
                                // "tag1004ABCD", lenY is 4 and "ABCD" is right-padded to 48 for
                                // Reserved. A length beyond the text throws in Substring, and a
                                // non-numeric length throws in Convert.ToInt32.
                                int lenY = Convert.ToInt32(returnList[2].Substring(5, 2));
                                trans_up.Reserved = fun(returnList[2].Substring(7, lenY), 48, ' ', false);                                
                            }

                            trans_up.CardType = cardType;

                        }

                        output.TransType = TransType.Cancel;
                    }
                    // 消费退货
                    else
                    {
                        trans_up.OperateType = "A0";
                        trans_up.TransType = "50";
                        if (returnList[0] == "银联码" || returnList[0] == "银联")
                        {
                            cardType = "01";
                            //新增银联码类型
                            if (returnList[2].Length > 7 && ((returnList[2]).Substring(0, 5) == "tag10"))
                            {
                                // The tag10 form of a return changes the code from "50" to "FA".
                                trans_up.TransType = "FA";
                                int lenY = Convert.ToInt32(returnList[2].Substring(5, 2));
                                trans_up.Reserved = fun(returnList[2].Substring(7, lenY), 48, ' ', false);                                
                            }
                            else
                            {
                                // Without tag10 data, Reserved is the reference from part 4, cut
                                // or right-padded to 12, then four characters from position 4 of
                                // part 3, then 32 spaces: 12 + 4 + 32 = 48. A part 3 shorter than
                                // eight characters throws.
                                trans_up.Reserved =string.Join("" , fun(returnList[4], 12,' ',false), returnList[3].Substring(4, 4), fun("", 32, ' ', true));
                            }
                            trans_up.CardType = cardType;

                        }
                        output.TransType = TransType.Return;
                    }

                    break;
                // 签到
                case "I":
                    // Sign-in "91", card-type query "80", settlement "92" and reprint "10" send
                    // only the common fields.
                    trans_up.OperateType = "A0";
                    trans_up.TransType = "91";

                    output.TransType = TransType.SignIn;

                    break;
                // 查询卡类型
                case "Q":
                    trans_up.OperateType = "A0";
                    trans_up.TransType = "80";

                    output.TransType = TransType.Query;

                    break;
                // 日结
                case "S":
                    trans_up.OperateType = "A0";
                    trans_up.TransType = "92";

                    output.TransType = TransType.Settle;

                    break;
                // 补打
                case "P":
                    trans_up.OperateType = "A0";
                    trans_up.TransType = "10";

                    output.TransType = TransType.PrintLast;
                    // An empty ReferenceNo is sent as "000000", and a null one throws inside fun.
                    trans_up.OriginTraceNo = fun(input.ReferenceNo, 6, '0');

                    break;
                default:
                    // Unknown letters return before the terminal is contacted.
                    output.MessageText = "不支持此交易类型";
                    return output;
            }
            // The request is the fields in this exact order. OriginTraceNo for reprint is
            // ReferenceNo fitted to 6 characters, so the layout stays fixed.
            string errInfo = trans_up.OperateType + trans_up.TransType + trans_up.CardType +
                               trans_up.CashRegNo + trans_up.CasherNo + trans_up.Amount +
                               trans_up.CashTraceNo + trans_up.OriginTraceNo + trans_up.Reserved;//发送数据

            // The full request is logged before the call and the raw reply after it, so both sides
            // of a failed exchange appear in the log.
            GLog.WriteLog("输入数据:" + errInfo);

            // Reply buffer pre-filled with 500 spaces. A reply too short for the offsets read
            // below makes the parse throw, and the second try turns that into a failure message.
            StringBuilder str_out = new StringBuilder(fun("", 500, ' '));   //返回数据         
            try
            {
                // An exception from the native call, such as the library failing to load from its
                // fixed path, is logged and returned as a failure rather than passed up.
                card_trans(com, errInfo, str_out);
            }
            catch (Exception err)
            {
                GLog.WriteLog(err.Message);
                output.MessageText = "银联接口异常，" + err.Message;
                return output;
            }
            try
            {
                // 信息转换和拼装
                Encoding ascci = System.Text.Encoding.GetEncoding("GB2312");
                byte[] encodedBytes;
                // Offsets below count GB2312 bytes, where a Chinese character takes two bytes, so
                // the reply is re-encoded before slicing.
                encodedBytes= ascci.GetBytes(str_out.ToString());

                GLog.WriteLog("输出数据:" + str_out.ToString());

                // Bytes 6-7 hold the two-character response code, and "00" means success.
                string resCode = ascci.GetString(encodedBytes, 6, 2);
                if (resCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Card number from bytes 141-159; a blank one becomes nineteen 9s.
                        string cardNo = ascci.GetString(encodedBytes, 141, 19);//卡号
                        if (cardNo.Trim().Length == 0)
                        {
                            cardNo = "9999999999999999999";
                        }
                        // batchNo receives bytes 60-71, the 12-digit amount in hundredths, which
                        // is parsed into output.Amount below.
                        string batchNo = ascci.GetString(encodedBytes, 60, 12);//交易金额
                        string terminalID = ascci.GetString(encodedBytes, 133, 8);//终端号
                        // Bytes 214-219 become traceNo. It is stored as Memo part 1 and sent back
                        // as OriginTraceNo for a same-day cancel.
                        string traceNo = ascci.GetString(encodedBytes, 214, 6);//交易流水号
                        string txndate = "";

                        if (cardType=="01")
                        {
                          // When the reserved area at byte 226 starts with "tag10", bytes 231-232
                          // give the payload length. txndate then takes marker, length and payload
                          // together (lenY + 7 bytes), the same shape the return branch parses
                          // from Memo part 2. Otherwise txndate stays empty.
                          if( ascci.GetString(encodedBytes, 226, 5)=="tag10")
                          {
                             int lenY=Convert.ToInt32(ascci.GetString(encodedBytes, 231, 2));
                                  txndate =ascci.GetString(encodedBytes, 226,lenY+7);
                          }
                        }
                        else
                        {
                              txndate = terminalID.Substring(0, 4) + cardNo.Substring(3, 16);
                        }

                        // authCode takes bytes 170-177 and refNo bytes 190-201. Both go into Memo,
                        // and refNo also goes into ReferenceNo.
                        string authCode = ascci.GetString(encodedBytes, 170, 8);//授权码 
                        string refNo = ascci.GetString(encodedBytes, 190, 12);//检索参考号

                        // 直接返回卡联协会类型
                        string cardOrg = ascci.GetString(encodedBytes, 4, 2);
                        // Bytes 4-5 select the wallet: each listed code maps to a label, a payway
                        // value and a display name, and any unlisted code falls back to the card
                        // case. The label becomes Memo part 0, which a refund compares against.
                        if (cardOrg == "L2" || cardOrg == "F8")
                        {
                            cardOrg = "支付宝";
                            output.payway = UnionPayType.YL2;
                            output.payname = "银联|支付宝";
                        }
                        else if (cardOrg == "L3" || cardOrg == "G2")
                        {
                            cardOrg = "微信";
                            output.payway = UnionPayType.YL3;
                            output.payname = "银联|微信";
                        }
                        else if (cardOrg == "93")
                        {
                            cardOrg = "翼支付";
                            output.payway = UnionPayType.YL5;
                            output.payname = "银联|翼支付";
                        }
                        else if (cardOrg == "K5")
                        {
                            cardOrg = "银联码";
                            output.payway = UnionPayType.YL4;
                            output.payname = "银联|银联码";
                        }
                        else
                        {
                            cardOrg = "银联";
                            output.payway = UnionPayType.YL1;
                            output.payname = "银联|银联卡";
                        }

                        output.Response = 1;
                        output.CardNo = cardNo;
                        // "000000001234" parses to 1234 and divides to 12.34. A non-numeric field
                        // throws, and the catch below reports it.
                        output.Amount = Math.Round(Convert.ToDecimal(batchNo) / 100m, 2, MidpointRounding.AwayFromZero);
                        output.ReferenceNo = refNo;
                        // Merchant number from bytes 78-92.
                        output.MerchantNo = ascci.GetString(encodedBytes, 78, 15);
                        output.TerminalNo = terminalID;
                        output.PrintFile = "";
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        // Five parts, for example label/000123//authCode/refNo when no tag10 data
                        // came back. The refund branch above splits this same string.
                        output.Memo = cardOrg + "/" + traceNo + "/" + txndate + "/" + authCode + "/" + refNo;
                        output.MessageText = "";
                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        // A non-sale success echoes the requested amount and leaves the card
                        // fields empty.
                        output.Amount = input.Amount;
                        output.ReferenceNo = "";
                        output.PrintFile = "";
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    output.Response = 0;
                    // Failure shows the code followed by bytes 8-47, the 40-byte message field.
                    output.MessageText = "返回码:" + resCode + ",详细信息如下:\r\n" + ascci.GetString(encodedBytes, 8, 40);
                }
            }
            catch (Exception err)
            {
                // Any slicing or parsing error, such as a reply too short for an offset, ends as
                // Response 0 with the exception text.
                GLog.WriteLog("解析返回数据异常:" + err.Message);
                output.Response = 0;
                output.MessageText = "解析返回数据异常:" + err.Message;
                return output;
            }

            return output;
        }

        /// <summary>
        /// 实现左/右对齐截取字符串
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <param name="len">截取长度</param>
        /// <param name="ch">填充字符</param>
        /// <param name="isLeft"></param>
        /// <returns></returns>
        private string fun(string str,int len, char ch,bool isLeft=true)
        {
            // With isLeft true, keeps the rightmost len characters or left-pads with ch:
            // ("12345678", 6, '0') gives "345678" and ("42", 6, '0') gives "000042". The result is
            // exactly len characters, and a null str throws.
            if (isLeft==true)
            {
                if (str.Length >= len)
                    return str.Substring(str.Length - len, len);
                else
                    return str.PadLeft(len, ch);                
            }
            else
            {
                // With isLeft false, keeps the leftmost len characters or right-pads, so ("ab", 4,
                // ' ', false) gives "ab" plus two spaces.
                if (str.Length >= len)
                    return str.Substring(0, len);
                else
                    return str.PadRight(len, ch);     
            }   
        }
    }
}
