/*
 * Bank186 turns the till's generic BankParm transactions into single-letter codes for the
 * ScanQRcodePay function in rcbpay.dll. Request picks the code and hands off to CallMeth, which
 * fills the fixed-width fields of an InputParam per code and joins them into one request string.
 * After the call, the reply is read by byte offsets in its GB2312 form. A "07" reply starts up to
 * fifteen query polls three seconds apart, and a "00" reply for pay, cancel or return stores the
 * reference and retrieval numbers in Memo as "refer/retrieval", the form a later cancel or return
 * splits apart.
 */
using System;
using System.Text;
using System.Data;
using System.Runtime;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.IO;


namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// Scan-to-pay bank adapter registered under code 186; all native work goes through the single
    /// ScanQRcodePay entry point.
    /// </summary>
    public class Bank186 : BankBase
    {
        #region 农行扫码支付接口
        /// <summary>
        /// 农行扫码支付接口
        /// 输入参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct InputParam
        {
            /// <summary>
            /// The struct is never marshalled itself: CallMeth concatenates its fields into one
            /// string, so these SizeConst values record the intended widths rather than enforce
            /// them. This field holds the operator ID produced by Util.fun with width 10.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string szOpenId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string szTransType;

            /// <summary>
            /// Amount in cents as 12 zero-padded digits, e.g. 12.34 becomes 1234 and then
            /// "000000001234"; zero-filled for non-money requests.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szAmount;

            /// <summary>
            /// Set to 38 characters for pay and return but to only 12 spaces for print, sign-in,
            /// settle and query, so those request strings are 26 characters shorter.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
            public string szOriSysNo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPayCode;

            /// <summary>
            /// Original trace number: return pads it on the right with '0', print pads it on the
            /// left.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szOriTraceNo;
        };

        /// <summary>
        /// 扫码支付函数
        /// </summary>
        [DllImport(@"c:\rcbpay\rcbpay.dll")]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern uint ScanQRcodePay(
            [MarshalAs(UnmanagedType.LPStr)] string ls_str_in,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder ls_str_out
            );
        /// <summary>
        /// Reset to "01" by every pay call in CallMeth.
        /// </summary>
        public string type = "01";
        #endregion

        #region 构造方法

        /// <summary>
        /// NeedRefNo is false, so callers need not supply a reference number to use this bank.
        /// </summary>
        public Bank186()
        {
            this.BankCode = "186";
            this.BankName = "农行扫码支付";

            //参考号是否必填
            this.NeedRefNo = false;
        }

        #endregion 构造方法

        #region Request接口函数

        /// <summary>
        /// Request接口函数
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <returns>返回输出参数</returns>
        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans both map to "P"; CallMeth then chooses between
            // last-receipt and specific-receipt reprint from ReferenceNo. CheckLink sends "L",
            // which CallMeth's switch does not handle, so it comes back with "没有此交易类型" and
            // Response 0.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");

                case TransType.Cancel:
                    return CallMeth(input, "D");

                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.SignIn:
                    return CallMeth(input, "A");

                case TransType.Settle:
                    return CallMeth(input, "0");

                case TransType.QueryLast:
                    return CallMeth(input, "Q");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");

                case TransType.CheckLink:
                    return CallMeth(input, "L");

                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        #endregion Request接口函数

        /// <summary>
        /// Builds the request for one letter code, calls the DLL, polls while the reply is "07",
        /// and copies reply fields into a new BankParm.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            #region 具体业务逻辑
            BankParm ls_result = new BankParm();
            // Response stays 0 unless the final response code is "00", so every early return and
            // every failure reports 0.
            ls_result.Response = 0;

            InputParam ls_Input = new InputParam();
            StringBuilder ls_Out = new StringBuilder();

            string ls_amount = string.Empty;

            // Any file at this path is deleted before each DLL call.
            string ls_fileName = "c:\\rcbpay\\toprint.txt";
            // Fourteen-digit local timestamp in yyyyMMddHHmmss form; for cancel and return it is
            // rebuilt from OperDate.
            string ls_CurDate = DateTime.Now.Year.ToString() 
                + System.DateTime.Now.Month.ToString().PadLeft(2, '0')
                + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_CurDate = ls_CurDate + System.DateTime.Now.Hour.ToString().PadLeft(2, '0')
                    + System.DateTime.Now.Minute.ToString().PadLeft(2, '0')
                    + System.DateTime.Now.Second.ToString().PadLeft(2, '0');



            // Both IDs go through Util.fun with width 10 and space fill; only the operator ID
            // enters the request.
            string ls_posNo = Util.fun(input.PosID.Trim(), 10, ' ', false);
            string ls_operId = Util.fun(input.OperID.Trim(), 10, ' ', false);

            // Blank defaults; only cancel and return replace them from Memo.
            string ls_refer = "".PadLeft(6, ' ');
            string ls_retriId = "".PadLeft(12, ' '); 

            string ls_filler = "".PadLeft(4, ' ');
            string ls_checkNum = String.Empty;
            string ls_refNo = String.Empty;

            string ls_ResponseCode = "00";
            string ls_ResponseMsg = String.Empty;

            string ls_message = "";

            // Memo is the "refer/retrieval" string stored on a successful sale, e.g. "000123/ABC"
            // gives refer "000123" and retrieval "ABC". Without a '/', refer stays blank and the
            // return branch below rejects the request.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] ls_Text_Array = input.Memo.Split('/');
                if (ls_Text_Array.Length > 1)
                {
                    ls_refer = ls_Text_Array[0].ToString();
                    ls_retriId = ls_Text_Array[1].ToString();
                }
            }
            #endregion 具体业务逻辑
            //判断支付、冲正、退货、签到、订单结算、查询、打印
            switch (ls_transType.ToString())
            {
                case "C":
                    {
                        ls_result.TransType = TransType.Pay;
                        // A sale without a scanned code shows "请扫码！" and returns with Response 0
                        // before the DLL is called.
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            System.Windows.Forms.MessageBox.Show("请扫码！");
                            return ls_result;
                        }
                        break;
                    }

                // Cancel and return both send request code "R"; ls_transType keeps "D" or "R",
                // which the success branch relies on.
                case "D":
                case "R":
                    {
                        //冲正

                        ls_result.TransType = TransType.Cancel;
                        DateTime time1 = System.DateTime.Now.Date;
                        DateTime time2 = input.OperDate.Date;

                        ls_CurDate = time2.Year.ToString()
                                               + time2.Month.ToString().PadLeft(2, '0')
                                               + time2.Day.ToString().PadLeft(2, '0');
                        ls_CurDate = ls_CurDate + time2.Hour.ToString().PadLeft(2, '0')
                               + time2.Minute.ToString().PadLeft(2, '0')
                               + time2.Second.ToString().PadLeft(2, '0');

                        int days = (time1 - time2).Days;

                        // Same cents conversion as a sale, e.g. 5.00 becomes "000000000500".
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // A blank refer (Memo without two parts) shows "退货失败,请确认单号!" and returns
                        // with Response 0.
                        if (ls_refer.Trim().Length > 0)
                        {
                            ls_result.TransType = TransType.Return;
                            ls_Input.szTransType = "R";
                            ls_Input.szAmount = ls_amount;
                            ls_Input.szOpenId = ls_operId;
                            // The retrieval number is padded with spaces to 38 characters and the
                            // trace with trailing '0' to 6, e.g. "12" becomes "120000".
                            ls_Input.szOriSysNo = ls_retriId.PadRight(38, ' ');
                            ls_Input.szOriTraceNo = ls_refer.PadRight(6, '0');
                            ls_Input.szPayCode = "".PadRight(32, ' ');
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("退货失败,请确认单号!");
                            return ls_result;
                        }
                    }
                    break;

                case "P":
                    {
                        //打印 判断是重印最近一笔还是重印某一笔交易

                        ls_result.TransType = TransType.PrintLast;
                        // A specific reprint uses the first 6 characters of ReferenceNo, or all
                        // of a shorter one. Without a reference, code T asks for the last receipt
                        // with trace "000000".
                        if (input.ReferenceNo.Length > 0)
                        {
                            ls_refer = input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length));
                            ls_Input.szTransType = "P";
                        }
                        else
                        {
                            ls_refer = "000000";
                            ls_Input.szTransType = "T";
                        }
                        ls_Input.szOpenId = ls_operId;
                        ls_Input.szAmount = "".PadLeft(12, '0');
                        // Left padding fills a short reference with leading zeros, e.g.
                        // ReferenceNo "42" becomes "000042"; the last-receipt case is already
                        // "000000".
                        ls_Input.szOriTraceNo = ls_refer.PadLeft(6, '0');
                        ls_Input.szOriSysNo = "".PadRight(12, ' ');
                        ls_Input.szPayCode = "".PadRight(32, ' ');
                    }
                    break;

                case "A":
                    {
                        //签到
                        ls_result.TransType = TransType.SignIn;

                        // Sign-in, settle and query send codes N, S and Y with a zeroed amount and
                        // trace and blank system number and pay code.
                        ls_Input.szTransType = "N";
                        ls_Input.szOpenId = ls_operId;
                        ls_Input.szAmount = "".PadLeft(12, '0');
                        ls_Input.szOriTraceNo = "".PadLeft(6, '0');
                        ls_Input.szOriSysNo = "".PadRight(12, ' ');
                        ls_Input.szPayCode = "".PadRight(32, ' ');
                    }
                    break;

                case "0":
                    {
                        //订单结算
                        ls_result.TransType = TransType.Settle;
                        ls_Input.szTransType = "S";
                        ls_Input.szOpenId = ls_operId;
                        ls_Input.szAmount = "".PadLeft(12, '0');
                        ls_Input.szOriTraceNo = "".PadLeft(6, '0');
                        ls_Input.szOriSysNo = "".PadRight(12, ' ');
                        ls_Input.szPayCode = "".PadRight(32, ' ');
                    }
                    break;

                case "Q":
                    {
                        //查询
                        ls_result.TransType = TransType.QueryLast;
                        ls_Input.szTransType = "Y";
                        ls_Input.szOpenId = ls_operId;
                        ls_Input.szAmount = "".PadLeft(12, '0');
                        ls_Input.szOriTraceNo = "".PadLeft(6, '0');
                        ls_Input.szOriSysNo = "".PadRight(12, ' ');
                        ls_Input.szPayCode = "".PadRight(32, ' ');
                    }
                    break;

                default:
                    {
                        // Reached by "L" from CheckLink; the DLL is not called.
                        ls_result.MessageText = "没有此交易类型";
                        return ls_result;
                    }
            }

            // The sale's fields are filled after the switch, which only checked PayCode. The pay
            // code is space-padded to 32 characters.
            if (ls_transType == "C")
            {
                ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                type = "01";
                ls_transType = "C";

                ls_Input.szOpenId = ls_operId;
                ls_Input.szTransType = ls_transType;
                ls_Input.szAmount = ls_amount;
                ls_Input.szOriSysNo = "".PadRight(38, ' ');
                ls_Input.szOriTraceNo = "".PadRight(6, '0');
                ls_Input.szPayCode = input.PayCode.PadRight(32, ' ');
            }
            // Output buffer initialised from Util.Space(200); the widest field read later ends at
            // byte 199.
            StringBuilder ls_Output = new StringBuilder(Util.Space(200));
            try
            {
                if (System.IO.File.Exists(ls_fileName))
                {
                    System.IO.File.Delete(ls_fileName);
                }

                // Field order of the request string: operator, type, amount, original system
                // number, pay code, original trace.
                string ls_Input_Detail = ls_Input.szOpenId + ls_Input.szTransType + ls_Input.szAmount + ls_Input.szOriSysNo +
                    ls_Input.szPayCode + ls_Input.szOriTraceNo;

                GLog.WriteLog("传入参数：" + ls_Input_Detail);
                // The returned uint is not examined; the outcome is taken from the first two bytes
                // of the output text.
                uint result = ScanQRcodePay(ls_Input_Detail, ls_Output);//调用rcbpay.dll
                GLog.WriteLog("传出参数：" + ls_Output.ToString());
            }

            catch (Exception ex)
            {
                throw ex;
            }
            // Offsets below count GB2312 bytes, not characters, so a Chinese character in the
            // reply takes two positions.
            Encoding ec = Encoding.GetEncoding("GB2312");
            byte[] ls_Output_Array = ec.GetBytes(ls_Output.ToString());
            ls_ResponseCode = ec.GetString(ls_Output_Array, 0, 2);
            // "00" means success and "07" means the transaction is still being processed; any
            // other code is a failure.
            if (ls_ResponseCode != "00")
            {
                if (ls_ResponseCode == "07")
                {
                    GLog.WriteLog("交易处理中，发起交易查询！");
                    // Waits 3 seconds before the first poll, and each poll waits another 3, so a
                    // reply still pending after all polls has taken about 48 seconds.
                    System.Threading.Thread.Sleep(3000);

                    int i = 0;
                    while (true)
                    {
                        // A fresh buffer for each poll keeps text from the previous reply out of
                        // the next one.
                        ls_Output = new StringBuilder(Util.Space(200));

                        // Polls send code "Q" with zeroed fields, while the Q transaction above
                        // sends "Y".
                        ls_Input.szTransType = "Q";
                        ls_Input.szOpenId = ls_operId;
                        ls_Input.szAmount = "".PadLeft(12, '0');
                        ls_Input.szOriTraceNo = "".PadLeft(6, '0');
                        ls_Input.szOriSysNo = "".PadRight(12, ' ');
                        ls_Input.szPayCode = "".PadRight(32, ' ');

                        string ls_strIn = ls_Input.szOpenId + ls_Input.szTransType + ls_Input.szAmount + ls_Input.szOriSysNo +
                         ls_Input.szPayCode + ls_Input.szOriTraceNo;

                        GLog.WriteLog("传入参数：" + ls_strIn);

                        // At most 15 polls. The loop stops early on any code other than "07"; if
                        // all 15 return "07", ls_ResponseCode stays "07", no MessageText is set,
                        // and Response remains 0.
                        if (i < 15)
                        {
                            System.Threading.Thread.Sleep(3000);
                            ScanQRcodePay(ls_strIn, ls_Output);//调用rcbpay.dll
                            GLog.WriteLog("第" + (i + 1).ToString() + "次轮询传出参数：" + ls_Output.ToString());

                            ls_Output_Array = ec.GetBytes(ls_Output.ToString());
                            ls_ResponseCode = ec.GetString(ls_Output_Array, 0, 2);
                            if (ls_ResponseCode != "07")
                            {
                                break;
                            }
                            i++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // The failure text is the 64 bytes after the response code, trimmed, e.g. code
                    // "05" with its message.
                    ls_result.MessageText = "交易失败，响应码：" + ls_ResponseCode + ",详细信息如下:\r\n" + ec.GetString(ls_Output_Array, 2, 64).Trim();
                }
            }
            #region 成功返回时信息获取

            // After polling, ls_Output_Array holds the last query reply, so a sale confirmed by
            // polling is read at the same offsets from that reply.
            if (ls_ResponseCode == "00")
            {
                // Reference number is bytes 79–84 and retrieval reference bytes 161–198; joined
                // with '/', they form the Memo that a later cancel or return splits.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                { 
                    string ls_ReferNo = ec.GetString(ls_Output_Array, 79, 6);
                    string ls_RetrivlRef = ec.GetString(ls_Output_Array, 161, 38);
                    string ls_Memo = ls_ReferNo + "/" + ls_RetrivlRef;
                    ls_result.Response = 1;
                    // The card number is a fixed string of twenty nines.
                    ls_result.CardNo = "99999999999999999999";
                    ls_result.Amount = input.Amount;
                    ls_result.ReferenceNo = ls_ReferNo;
                    ls_result.OperID = input.OperID;
                    ls_result.OperName = input.OperName;
                    ls_result.Memo = ls_Memo;
                    ls_result.MessageText = "";
                }
                else
                {
                    // Sign-in, settle, query and print successes report zero amount and empty
                    // reference, print file and memo.
                    ls_result.Response = 1;
                    ls_result.CardNo = "99999999999999999999";
                    ls_result.Amount = 0;
                    ls_result.ReferenceNo = "";
                    ls_result.PrintFile = "";
                    ls_result.OperID = input.OperID;
                    ls_result.OperName = input.OperName;
                    ls_result.Memo = "";
                    ls_result.MessageText = "";
                }
            }

            #endregion

            // On failure only TransType and possibly MessageText are set, with Response 0.
            return ls_result;
        }
    }
}
