/*
 * Bank294 drives a native MIS-POS DLL with one fixed-layout request string and parses its reply by
 * byte offsets. CallMeth first fills every MIS_POS_STR field with a blank default and then
 * overrides the fields each transaction type needs. It concatenates the fields in struct order and
 * passes the result to MenuApp with a 512-character output buffer. The reply is read as GB2312
 * bytes at fixed positions. The Memo written on a successful sale is split on '/' by later cancels
 * and refunds, so both sides must keep the same field order.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// A bank adapter for code "294". All of its work is done through the native MenuApp entry
    /// point.
    /// </summary>
    public class Bank294 : BankBase
    {
        /// <summary>
        /// MenuApp takes the request string and fills ls_str_out with the reply. Its return value
        /// is not checked by the caller.
        /// </summary>
        [DllImport(@"C:\ricom\trans.dll", EntryPoint = "MenuApp")]
        private static extern uint MenuApp(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// NeedRefNo is false, so no reference number is required before a transaction.
        /// </summary>
        public Bank294()
        {
            BankCode = "294";
            BankName = "瑞康银商通MIS-POS V1.0.7";
            NeedRefNo = false;
        }



        /// <summary>
        /// 银行接口调用
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans share code "P". "Q" has no case in CallMeth, so
            // QueryLast returns the "no such transaction type" message.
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
                case TransType.QueryLast:
                    return CallMeth(input, "Q");
                case TransType.lookup:
                    return  CallMeth(input, "L");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }



        /// <summary>
        /// 银行接口调用
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return is a failure.
            BankParm ret = new BankParm();
            ret.Response = 0;
            string ls_fileName = @"C:\ricom\toprint.txt"; //打印文件名
            String apiOut = "";
            MIS_POS_STR rs = new MIS_POS_STR();

            // The amount is sent in cents. Convert.ToInt32 rounds half to even and throws when the
            // value exceeds int range. This line sits outside the try block, so that exception
            // reaches the caller.
            var tAmount = Convert.ToInt32(input.Amount * 100);
            rs.tr_amount = tAmount.ToString().fun(12, '0', true);
            // Only the amount, terminal and operator carry data by default. Every other field is
            // filled from an empty string, and the transaction cases override the fields they
            // need.
            rs.pos_client_no = input.PosID.fun(8, ' ', false);       //收银机号
            rs.oper_no = input.OperID.fun(8, ' ', false);       //操作员号
            rs.flow_no = ("").fun(16,' ',true);       //流水号
            rs.ref_no = ("").fun(12, ' ', true);;         //参考号
            rs.txn_date = ("").fun(8, ' ', true);;       //交易日期
            rs.termail_no = ("").fun(15, ' ', true);;      //终端号
            rs.mis_trade_number = ("").fun(6, ' ', true); ;     //麦收全系统流水号

            rs.ApprovalCode = ("").fun(6, ' ', true);;      //授权码

            rs.fenqi = ("").fun(2, ' ', true);;           //分期期数

            rs.old_flow_no = ("").fun(32, ' ', true);;      //原交易唯一流水号
            rs.qrcode = ("").fun(20, ' ', true);;        //平台二维码
            rs.store_id1 = ("").fun(20, ' ', true);;      //一级商户号
            rs.store_id2 = ("").fun(20, ' ', true);;      //二级终端号
            rs.orderinfo = ("").fun(64, ' ', true);;      //订单信息

            var payType = string.Empty;

            switch (ls_transType)
            {
                case "C"://消费           

                    ret.TransType = TransType.Pay;
                    // A sale with no PayCode is a card sale, type "05". A sale with a scanned code
                    // is type "27" and carries the code in the QR field.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        payType = "银联卡";
                        rs.txn_type = "05";
                    }
                    else
                    {
                        payType = "扫码付";
                        rs.txn_type = "27";
                        // Here the QR field is padded to 20 characters, the same width as its
                        // blank default, so a scan request is as long as a card request.
                        rs.qrcode = input.PayCode.Trim().fun(20, ' ', false);
                    }
                    break;

                case "D"://撤销
                case "R": //退货

                    // The refund Memo is the '/'-separated title written on success. Field 0 is
                    // the payment label and field 2 the original amount. Field 1 is the reference
                    // number for cards or the original flow number for scans. Field 3 is the
                    // terminal number, written only for cards.
                    if (input.Memo.Length <= 2)
                    {
                        ret.MessageText = "退货信息异常";
                        return ret;
                    }

                    var detail = input.Memo.Split('/');
                    payType = detail[0];
                    var realMoney = detail[2].ToString();
                    if (payType == "银联卡")
                    {
                        var curDate = DateTime.Now.Date;
                        var operDate = input.OperDate.Date;
                        var dayDiffer = (curDate - operDate).Days;


                        // A card refund on the same calendar day must be for the full amount and
                        // is sent as a cancel, type "07". A partial refund that day is rejected.
                        // For example, refunding 20.00 of a 50.00 sale today is refused, while the
                        // same refund on a later day goes out as type "08".
                        if ((dayDiffer >= 0) && (dayDiffer < 1))
                        {
                            if (input.Amount == Convert.ToDecimal(realMoney))
                            {
                                //当日撤销
                                GLog.WriteLog("调用银联卡撤销接口");
                                ret.TransType = TransType.Cancel;
                                rs.txn_type = "07";
                                rs.ref_no = detail[1].fun(12, ' ', false);
                            }
                            else
                            {
                                ret.MessageText = "银行卡当天只支持整单退款！";
                                return ret;
                            }

                        }
                        else
                        {
                            //退货
                            GLog.WriteLog("调用银联卡退货接口");
                            ret.TransType = TransType.Return;
                            rs.txn_type = "08";
                            rs.ref_no = detail[1].fun(12, ' ', false);

                            // Builds the original date as yyyyMMdd from the sale's OperDate,
                            // padding month and day to two digits.
                            var am = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                            rs.txn_date = am.fun(8, ' ', false);
                            rs.termail_no = detail[3].fun(15, ' ', false);

                        }

                    }
                    else
                    {
                        GLog.WriteLog("调用扫码退货接口");
                        // A scan refund is type "28" and identifies the sale by its original flow
                        // number. ret.TransType keeps the value it was constructed with.
                        rs.txn_type = "28";
                        rs.old_flow_no = detail[1].fun(32, ' ', false);
                    }



                    break;
                case "I":
                    ret.TransType = TransType.Query;
                    rs.txn_type = "06";

                    break;
                // Settle, print and sign-in all send type "ff". They differ only in the TransType
                // recorded on the result.
                case "0":
                    ret.TransType = TransType.Settle;
                    rs.txn_type = "ff";
                    break;
                case "P":
                    ret.TransType = TransType.PrintLast;
                    rs.txn_type = "ff";
                    break;

                case "A":
                    ret.TransType = TransType.SignIn;
                    rs.txn_type = "ff";
                    break;
                case "L":
                    ret.TransType = TransType.lookup;
                    rs.txn_type = "29";
                    break;

                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }

            // The concatenation order must stay the same as the MIS_POS_STR field order. Adding,
            // removing or resizing a field moves every later field in the request.
            apiOut = rs.txn_type + rs.tr_amount + rs.pos_client_no + rs.oper_no + rs.flow_no + rs.ref_no + rs.txn_date + rs.termail_no + rs.mis_trade_number + rs.ApprovalCode + rs.fenqi + rs.old_flow_no + rs.qrcode + rs.store_id1 + rs.store_id2 + rs.orderinfo;

            StringBuilder outStr = new StringBuilder(Util.Space(512)); //出参

            try
            {
                if (File.Exists(ls_fileName))
                {
                    File.Delete(ls_fileName);  //删除旧的文件
                }

                // IsCancelPay stays false only while MenuApp runs. It is set back to true after
                // the call, in the catch and in the finally block.
                Config.IsCancelPay = false;
                Config.topmost = false;

                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {
                    if (Config.topmost)
                    {
                        Action action = () =>
                                {
                                    FrmManager form = new FrmManager();
                                    form.ShowDialog();
                                };
                        action.BeginInvoke(null, null);
                    }
                }

                GLog.WriteLog("传入参数：" + apiOut);
                // The call blocks until the DLL returns, and the reply is taken only from outStr.
                MenuApp(apiOut, outStr);
                Config.IsCancelPay = true;
                GLog.WriteLog("传出参数：" + outStr.ToString().Trim());

            }
            catch (Exception ex)
            {
                ret.Response = 0;
                Config.IsCancelPay = true;
                ret.MessageText = "银联接口异常" + ex.Message;
                GLog.WriteLog("银联接口异常:" + ex.Message);
                return ret;
            }
            finally
            {
                Config.IsCancelPay = true;
            }

            string RetStr = outStr.ToString();
            // An empty or blank reply is a failure. The 512-space buffer trims to empty when the
            // DLL writes nothing.
            if (RetStr.Trim().Length < 1)
            {
                ret.MessageText = "银行返回的长度为0";
                return ret;
            }

            // The reply is turned into GB2312 bytes because the field positions count bytes.
            // Chinese characters take two bytes each, so character indices would drift. The return
            // code is the first two characters.
            Encoding gbk = Encoding.GetEncoding("GB2312");
            byte[] retBytes = gbk.GetBytes(RetStr);
            string retCode = RetStr.Substring(0, 2);

            if (retCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // A card reply holds the card number in bytes 14 to 32, the reference in bytes
                    // 33 to 44 and the terminal number in bytes 70 to 84. An empty card number
                    // becomes nineteen nines.
                    string CardNumber = gbk.GetString(retBytes, 14, 19).Trim();
                    if (CardNumber.Length <= 0)
                    {
                        CardNumber = ("9999999999999999999");
                    }

                    string title = "";
                    string CUPS = gbk.GetString(retBytes, 33, 12).Trim();
                    string TerminalNo = gbk.GetString(retBytes, 70, 15).Trim();

                    //支付方式 金额 商户单号
                    var moneyStr = (Math.Round(input.Amount.TryDec(),2)).TryStr();
                    // A scan sale takes its reference from bytes 151 to 182 and writes
                    // label/reference/amount. A card sale adds the terminal number as a fourth
                    // field, which a later card refund reads as field 3.
                    if (payType == "扫码付")
                    {
                        CUPS = gbk.GetString(retBytes, 151, 32).Trim();
                        title = payType + "/" + CUPS + "/" + moneyStr;
                    }
                    else
                    {
                        title = payType + "/" + CUPS + "/" + moneyStr + "/" + TerminalNo;
                    }

                    ret.Response = 1;
                    ret.CardNo = CardNumber;
                    // An empty reference is replaced by the fixed value "123456", so ReferenceNo
                    // is never blank on a money transaction.
                    if (string.IsNullOrEmpty(CUPS))
                    {
                        ret.ReferenceNo = "123456";
                    }
                    else
                    {
                        ret.ReferenceNo = CUPS;
                    }

                    ret.Amount = input.Amount;
                    ret.PrintFile = ls_fileName;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = title;
                    ret.MessageText = "";
                }
                else
                {
                    // Successful non-money operations return Response 1 with the placeholder card
                    // number and blank amount, reference and memo.
                    ret.Response = 1;
                    ret.CardNo = "9999999999999999999";

                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = ls_fileName;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            }
            else
            {
                ret.Response = 0;
                // On failure, the message text in bytes 119 to 150 is appended to the return code.
                var title = gbk.GetString(retBytes, 119, 32).Trim();
                ret.MessageText = "交易失败，返回码:" + retCode + title;
            }

            return ret;
        }






        /// <summary>
        /// 取字符串最后几位,不足num位，则取全部
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // If str is longer than num, keeps its last num characters: "ABCDEFG" with 3 gives
            // "EFG". Shorter strings are returned as they are.
            int startIndex = 0;
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }

            return str;
        }



        #region 结构体

        /// <summary>
        /// The request fields in the exact order they are concatenated into the DLL input. Every
        /// field is a string whose length sets its slice of the request.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string txn_type;      //交易类别POS传入：05发起交易26
            public string tr_amount;   //交易金额（POS传入）
            public string pos_client_no;        //商户号（POS传入）
            public string oper_no;      //操作员（POS传入）
            public string flow_no; //流水号（POS传入）
            public string ref_no;             //参考号（POS传入）
            public string txn_date;  //交易日期（POS传入）    
            public string termail_no;     //终端号（POS传入）
            public string mis_trade_number;  //麦收全系统流水号
            public string ApprovalCode;         //授权码
            public string fenqi;               //分期期数
            public string old_flow_no;        //原交易唯一流水号
            public string qrcode;             //POS传入扫码付的二维码
            public string store_id1;          //一级商户号
            public string store_id2;          //二级终端号
            public string orderinfo;          //订单信息
        };

        #endregion

    }
}
