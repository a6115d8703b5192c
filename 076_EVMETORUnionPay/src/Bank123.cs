/*
 * Drives a payment terminal through the native Yada_Mpos function in c:\bmp\posinf.dll. Request
 * maps each transaction type to a one-letter code, and CallMeth turns that code into a fixed-width
 * request string, calls the DLL once and reads the reply at fixed offsets. For a pay, a dialog
 * first chooses card or QR code, and the chosen method label is kept in instance fields and placed
 * at the head of a slash-separated Memo. Voids and returns split that Memo again to rebuild the
 * original transaction's details. Field values persist on the instance between calls, and any
 * exception in CallMeth's body becomes a failed result carrying the exception message.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.IO;
using dotNetPOS;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联接口:123
    /// </summary>
    public class Bank123 : BankBase
    {
        /// <summary>
        /// Native entry point: the request goes in through ls_str_in and the reply comes back in
        /// ls_str_out. CallMeth ignores the int it returns and judges success only from the reply
        /// text.
        /// </summary>
        [DllImport("c:\\bmp\\posinf.dll", EntryPoint = "Yada_Mpos")]
        private static extern int Yada_Mpos(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Request fields rebuilt on each call. szPackType selects the operation, per the comments
        /// at each assignment: 00 pay, 01 void, 05 return, 02 query, 15 print last, 18 settle.
        /// </summary>
        string szPackType = string.Empty;//
        string szAmount = string.Empty;//
        string szDesktopNo = string.Empty;//
        string szOperator = string.Empty;//

        /// <summary>
        /// szQRInfo holds the scanned code text and szTranFlag the payment-method label. Only the
        /// pay path sets these two and isQRInfo, and they persist on the instance, so a later void
        /// or return builds its success Memo with whatever label the last pay left.
        /// </summary>
        string szQRInfo = string.Empty;//
        string szTranFlag = string.Empty;//

        /// <summary>
        /// Reply fields copied out of a successful pay, void or return and joined into the Memo;
        /// the print path also sets szSeqNo from the reference number.
        /// </summary>
        string szCardNo = string.Empty;//
        string szChargeDateTime = string.Empty;//
        string szAuthId = string.Empty;//
        string szTraceNo = string.Empty;//
        string szSeqNo = string.Empty;//
        string szTranPayNo = string.Empty;//
        
        bool isQRInfo = false;

        public Bank123()
        {
            this.BankCode = "123";
            this.BankName = "北京亚大MIS接口Ver1.62 2018";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 银联接口-123
        /// </summary>
        /// <param name="input">参数列表</param>
        /// <returns>返回列表</returns>
        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans both map to P, which always sends the print-last packet.
            // Any other type returns a result whose Response stays at its default, with a message
            // saying there is no such interface.
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return this.CallMeth(input, "C");
                    }
                case TransType.Cancel:
                    {
                        return this.CallMeth(input, "D");
                    }
                case TransType.Return:
                    {
                        return this.CallMeth(input, "R");
                    }
                case TransType.Query:
                    {
                        return this.CallMeth(input, "I");
                    }
                case TransType.SignIn:
                    {
                        return this.CallMeth(input, "A");
                    }
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    {
                        return this.CallMeth(input, "P");
                    }
                case TransType.Settle://签退需要前台平账
                    {
                        return this.CallMeth(input, "0");
                    }
                default:
                    {
                        return new BankParm { MessageText = "没有此接口" };
                    }
            };
        }

        #region 相关接口方法
        /// <summary>
        /// Builds the request for ls_transType, calls the DLL once and fills a new BankParm.
        /// Response becomes 1 only when the reply code is 00; every early exit leaves it at 0, with
        /// MessageText saying why.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm BankInfo = new BankParm();

            BankInfo.Response = 0;
            string szSendInfo = "";
            // Output buffer for the DLL, with room for 1024 characters; the reply fields read
            // below reach byte 267.
            StringBuilder receiveBuffer = new StringBuilder(1024);
            // This receipt path is returned as PrintFile on every successful reply.
            string szfile = "c:\\bmp\\receipt.txt";
            try
            {
                if (ls_transType == "C")
                {
                    // Pay only: a modal dialog returns bankNo, and a null or empty value ends the
                    // pay with Response 0 before any packet is built.
                    FrmBankchoose064 frmBankchoose064 = new FrmBankchoose064();
                    frmBankchoose064.ShowDialog();
                    string bankNo = frmBankchoose064.bankNo;
                    frmBankchoose064.Dispose();
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        BankInfo.MessageText = "未选择交易方式！";
                        return BankInfo;
                    }
                    else
                    {
                        // A choice starting with POS carries the scanned code after a slash, so
                        // POS/<code> puts <code> into szQRInfo; any other choice is treated as a
                        // bank card. A bankNo shorter than three characters throws here and ends
                        // in the catch.
                        if (bankNo.Substring(0, 3) == "POS")
                        {
                            string[] arr = bankNo.Split('/');
                            this.szQRInfo = arr[1];
                            this.isQRInfo = true;
                            // Only the Alipay, WeChat and UnionPay-code results of
                            // Util.confirmPayType are accepted. The UnionPay code is stored under
                            // the label 银联二维码, which the refund switch later matches.
                            string w = Util.confirmPayType(this.szQRInfo);
                            if (!string.IsNullOrEmpty(w) && w != "")
                            {
                                if (w == "支付宝")
                                {
                                    this.szTranFlag = "支付宝";
                                }
                                else if (w == "微信")
                                {
                                    this.szTranFlag = "微信";
                                }
                                else if (w == "银联码")
                                {
                                    this.szTranFlag = "银联二维码";
                                }
                                else
                                {
                                    BankInfo.MessageText = "只支持微信支付宝银联二维码！";
                                    return BankInfo;
                                }
                            }
                            else
                            {
                                BankInfo.MessageText = "只支持微信支付宝银联二维码！";
                                return BankInfo;
                            }
                        }
                        else
                        {
                            this.isQRInfo = false;
                            this.szTranFlag = "银联卡";
                        }

                    }
                }
                switch (ls_transType)
                {
                    case "C":
                        {
                            if (this.isQRInfo)
                            {
                                BankInfo.TransType = TransType.Pay;     //交易类型
                                this.szPackType = "00";                 //消费
                                // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234
                                // after Convert.ToInt32 rounds, and is sent as 000000001234.
                                this.szAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');       //消费金额
                                // PadLeft only lengthens, so the terminal ID fills 8 characters
                                // with leading zeros; a longer ID makes the packet longer.
                                this.szDesktopNo = input.PosID.PadLeft(8, '0');   //终端号
                                // The operator ID is trimmed and followed by Util.Space2 of its
                                // shortfall from 9, sizing it against a 9-character slot.
                                this.szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);       //操作员号
                                // QR layout: pack type 2 + amount 12 + Space2(61) puts the
                                // terminal ID at offset 75. Then come the operator, Space2(45) and
                                // the code in a 64-character slot. Since 45 + 64 equals the 109
                                // that closes the card packet, both layouts keep the same counts.
                                szSendInfo = this.szPackType + this.szAmount + Util.Space2(61) + this.szDesktopNo + this.szOperator + Util.Space2(45) + this.szQRInfo.Trim() + Util.Space2(64 - this.szQRInfo.Trim().Length);
                            }
                            else
                            {
                                BankInfo.TransType = TransType.Pay;     //交易类型
                                this.szPackType = "00";                 //消费
                                this.szAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');       //消费金额
                                this.szDesktopNo = input.PosID.PadLeft(8, '0');   //终端号
                                this.szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);       //操作员号
                                // Card layout has the same prefix and ends with Space2(109) in
                                // place of the code: 2 + 12 + 61 + 8 + 9 + 109 = 201 characters.
                                szSendInfo = this.szPackType + this.szAmount + Util.Space2(61) + this.szDesktopNo + this.szOperator + Util.Space2(109);
                            }
                            break;
                        }
                    case "D":
                    case "R":
                        {
                            // Void and return share this branch. The packet is chosen from the
                            // stored method label and the order's age, not from whether D or R was
                            // requested.
                            BankInfo.TransType = TransType.Cancel;     //交易类型

                            // Both dates are cut to midnight, so the gap counts calendar days:
                            // paid at 23:50 and refunded at 00:10 the next day gives 1.
                            DateTime currentTime = DateTime.Now;
                            DateTime TOrderTime = currentTime.Date;
                            DateTime OrderTime = input.OperDate.Date;
                            string szAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//付款金额

                            // Memo must be the six-part string built on payment success:
                            // flag/auth/trace/seq/payNo/datetime. Fewer than six parts throws, and
                            // the catch reports it. Index 3, the seq number, is used here as the
                            // ticket number of a same-day void.
                            string[] strArr = input.Memo.Split('/');		// 1014为主扫支付方式
                            // By the order of the success Memo, strSeqNo here receives the trace
                            // number and strFpNo the seq number.
                            string strPayFlag = strArr[0].ToString().Trim();    //交易方式
                            string strPayMem = strArr[1].ToString().Trim();    //授权号
                            string strSeqNo = strArr[2].ToString().Trim();    //流水号
                            string strFpNo = strArr[3].ToString().Trim();    //票据号
                            string strtranPayNo = strArr[4].ToString().Trim();    //付款凭证号
                            // Drops the first five characters of the voucher number: ABCDE12345
                            // becomes 12345. Exactly five characters leave an empty string, and
                            // shorter values are kept whole.
                            if (strtranPayNo.Length >= 5)
                            {
                                strtranPayNo = strtranPayNo.Substring(5, strtranPayNo.Length - 5);
                            }
                            // The card and UnionPay-code return packets send the first 8 and the
                            // next 6 characters of this value, so it must have at least 14; the
                            // reply's date-time field is 14 bytes.
                            string strInpDate = strArr[5].ToString().Trim();     //交易日期
                            LogWriter.WriteLog("交易方式：" + strPayFlag + " |授权号：" + strPayMem + " |流水号：" + strSeqNo + " |票据号：" + strFpNo + " |付款凭证号" + strtranPayNo + " |交易日期" + strInpDate, false);
                            this.szPackType = "01";                 //退消费
                            this.szAmount = szAmount;   //退消费金额
                            this.szDesktopNo = input.PosID.PadLeft(8, '0');   //终端号
                            this.szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);       //操作员号
                            int ref_date = 0;

                            // Any label other than the cases below returns Response 0 without
                            // calling the DLL.
                            switch (strPayFlag)
                            {
                                case "银联卡":
                                    {
                                        ref_date = TOrderTime.Subtract(OrderTime).Days;
                                        // Only a gap of 0 days, the same calendar day, sends a
                                        // void (01), which refers to the original by strFpNo
                                        // padded to 6. A gap of one or more days, or an OperDate
                                        // in the future, sends a return (05).
                                        if (ref_date >= 0 && ref_date < 1)
                                        {
                                            this.szPackType = "01";          //退消费
                                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(23) + strFpNo.PadLeft(6, '0') + Util.Space2(32) + this.szDesktopNo + this.szOperator + Util.Space2(109);
                                        }
                                        else
                                        {
                                            this.szPackType = "05";          //退货交易
                                            // Card return: the trace number, auth code, Space2(12)
                                            // and the 14-character date time take the place of the
                                            // void's Space2(32). With a 6-character auth code, 6 +
                                            // 12 + 14 = 32, so the fields after it stay aligned.
                                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(23) + strSeqNo.PadLeft(6, '0') + strPayMem + Util.Space2(12) + strInpDate.Substring(0, 8) + strInpDate.Substring(8, 6) + this.szDesktopNo + this.szOperator + Util.Space2(109);
                                        }
                                        break;
                                    }
                                case "支付宝":
                                case "微信":
                                    {
                                        ref_date = TOrderTime.Subtract(OrderTime).Days;
                                        if (ref_date >= 0 && ref_date < 1)
                                        {
                                            this.szPackType = "01";          //退消费
                                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(23) + strFpNo.PadLeft(6, '0') + Util.Space2(32) + this.szDesktopNo + this.szOperator + Util.Space2(109);
                                        }
                                        else
                                        {
                                            this.szPackType = "05";          //退货交易
                                            // Wallet return keeps the void's Space2(32). After the
                                            // operator ID come Space2(12), the voucher in a
                                            // 33-character slot and Space2(64): 12 + 33 + 64 =
                                            // 109, the same tail length as the other packets.
                                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(23) + strSeqNo.PadLeft(6, '0') + Util.Space2(32) + this.szDesktopNo + this.szOperator + Util.Space2(12) + strtranPayNo + Util.Space2(33 - strtranPayNo.Length) + Util.Space2(64);
                                        }
                                        break;
                                    }
                                case "银联二维码":
                                    {
                                        ref_date = TOrderTime.Subtract(OrderTime).Days;
                                        if (ref_date >= 0 && ref_date < 1)
                                        {
                                            this.szPackType = "01";          //退消费
                                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(23) + strFpNo.PadLeft(6, '0') + Util.Space2(32) + this.szDesktopNo + this.szOperator + Util.Space2(109);
                                        }
                                        else
                                        {
                                            this.szPackType = "05";          //退货交易
                                            // UnionPay-code return combines the card return's date
                                            // block with the wallet return's voucher tail.
                                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(23) + strSeqNo.PadLeft(6, '0') + strPayMem + Util.Space2(12) + strInpDate.Substring(0, 8) + strInpDate.Substring(8, 6) + this.szDesktopNo + this.szOperator + Util.Space2(12) + strtranPayNo + Util.Space2(33 - strtranPayNo.Length) + Util.Space2(64);

                                        }
                                        break;
                                    }
                                default:
                                    {
                                        BankInfo.MessageText = "交易类型不正确！";
                                        return BankInfo;
                                    }
                            }

                            break;
                        }
                    case "A":
                        {
                            // Sign-in never reaches the DLL; it only returns a message that the
                            // client signs in automatically on the first transaction of each day,
                            // and Response stays 0.
                            BankInfo.MessageText = "每日首次交易，客户端会产生自动签到!";
                            return BankInfo;
                        }
                    case "P":
                        {
                            BankInfo.TransType = TransType.PrintLast;     //交易类型
                            this.szPackType = "15";                 //打印上笔
                            this.szAmount = "000000000000";       //消费金额
                            this.szDesktopNo = input.PosID.PadLeft(8, '0');   //终端号
                            this.szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);       //操作员号
                            // A non-empty ReferenceNo must have at least 6 characters, because its
                            // first 6 fill the seq slot; an empty one sends 000000. A value of 1
                            // to 5 characters throws and ends in the catch.
                            if (input.ReferenceNo.Length > 0)
                            {
                                this.szSeqNo = input.ReferenceNo.Substring(0, 6);//交易流水号
                            }
                            else
                            {
                                this.szSeqNo = "000000";//交易流水号
                            }
                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(23) + this.szSeqNo + Util.Space2(32) + this.szDesktopNo + this.szOperator + Util.Space2(109);
                            break;
                        }
                    case "I":              //上笔结果无法处理的前台给的自创交易状态
                        {
                            // Query sends pack type 02 with a zero amount in the card-pay layout.
                            BankInfo.TransType = TransType.Query;
                            this.szPackType = "02";
                            this.szAmount = "000000000000";
                            this.szDesktopNo = input.PosID.PadLeft(8, '0');   //终端号
                            this.szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);       //操作员号
                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(61) + this.szDesktopNo + this.szOperator + Util.Space2(109);
                            break;
                        }
                    case "0":
                        {
                            // Settle sends pack type 18 with a zero amount in the card-pay layout.
                            BankInfo.TransType = TransType.Settle;     //交易类型
                            this.szPackType = "18";                 //签退
                            this.szAmount = "000000000000";       //消费金额
                            this.szDesktopNo = input.PosID.PadLeft(8, '0');   //终端号
                            this.szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);       //操作员号
                            szSendInfo = this.szPackType + this.szAmount + Util.Space2(61) + this.szDesktopNo + this.szOperator + Util.Space2(109);
                            break;
                        }
                    default:
                        {
                            BankInfo.MessageText = "没有此交易类型";
                            return BankInfo;
                        }
                }

                // Removed before the call so a receipt left from an earlier transaction is not
                // handed back as this one's PrintFile.
                if (File.Exists(szfile) == true)
                {
                    File.Delete(szfile);
                }
                LogWriter.WriteLog("银联接口请求参数:" + szSendInfo, false);
                StringBuilder receiveBuffer2 = new StringBuilder(szSendInfo);
                Yada_Mpos(receiveBuffer2, receiveBuffer);
                string result = receiveBuffer.ToString();
                LogWriter.WriteLog("银联接口返回参数:" + result, false);

                // An empty reply fails here. A reply of 1 to 3 characters passes this check but
                // throws at the Substring below and ends in the catch.
                if (result.Length < 1)
                {
                    BankInfo.MessageText = "银联接口返回信息为空！";
                    return BankInfo;
                }

                // Characters 2 and 3 hold the reply code; the message is read as 40 bytes from
                // byte 4.
                string responseCode = result.Substring(2, 2);                  //返回码
                Encoding gb = Encoding.GetEncoding("GB2312");
                // From here on, offsets count GB2312 bytes, in which each Chinese character takes
                // two, so Chinese message text keeps the later fields at fixed byte positions.
                byte[] bufferData = gb.GetBytes(result);
                string responseMsg = gb.GetString(bufferData, 4, 40).Trim();         //返回信息

                if (responseCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // The card number is 19 bytes at offset 44; an empty one is replaced by a
                        // placeholder of 20 nines.
                        this.szCardNo = gb.GetString(bufferData, 44, 19).Trim();  //卡号
                        if (this.szCardNo.Length <= 0)
                        {
                            this.szCardNo = "99999999999999999999";
                        }
                        // The other fields by byte offset: date time 14 at 142, auth 6 at 168,
                        // trace 6 at 174, seq 6 at 180, voucher 33 at 234. A reply shorter than
                        // 267 bytes throws and is reported by the catch.
                        this.szChargeDateTime = gb.GetString(bufferData, 142, 14).Trim(); //交易时间
                        this.szAuthId = gb.GetString(bufferData, 168, 6).Trim(); //授权码
                        this.szTraceNo = gb.GetString(bufferData, 174, 6).Trim(); ; //跟踪号            
                        this.szSeqNo = gb.GetString(bufferData, 180, 6).Trim();          //流水号
                        this.szTranPayNo = gb.GetString(bufferData, 234, 33).Trim();//付款凭证号

                        BankInfo.Response = 1;
                        BankInfo.CardNo = szCardNo;//虚拟卡号
                        BankInfo.Amount = input.Amount;
                        BankInfo.ReferenceNo = ("");
                        BankInfo.PrintFile = (szfile);
                        BankInfo.OperID = (input.OperID);
                        BankInfo.OperName = (input.OperName);
                        // This six-part Memo is what the void and return branch splits. Its first
                        // part comes from the instance, not from the reply.
                        BankInfo.Memo = szTranFlag + "/" + szAuthId + "/" + szTraceNo + "/" + szSeqNo + "/" + szTranPayNo + "/" + szChargeDateTime;
                        BankInfo.MessageText = "";

                    }
                    else
                    {
                        // Print, query and settle succeed with no card number and an amount of 0;
                        // only PrintFile and the operator data are filled.
                        BankInfo.Response = 1;
                        BankInfo.CardNo = "";
                        BankInfo.Amount = 0;
                        BankInfo.ReferenceNo = ("");
                        BankInfo.PrintFile = (szfile);
                        BankInfo.OperID = (input.OperID);
                        BankInfo.OperName = (input.OperName);
                        BankInfo.Memo = "";
                        BankInfo.MessageText = "";
                    }
                }
                else
                {
                    // Any code other than 00 leaves Response at 0 and shows the reply's message
                    // text.
                    BankInfo.MessageText = "交易失败，响应信息：" + responseMsg;
                }
            }
            catch (Exception ex)
            {
                // Short replies, malformed Memo values and short reference numbers all end here,
                // with Response still 0.
                BankInfo.MessageText = "银联接口异常:" + ex.Message;
                return BankInfo;
            }

            return BankInfo;
        }
        #endregion
    }
}
