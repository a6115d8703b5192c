/*
 * Drives a bank card terminal through a native entry point. Each request is packed into a fixed
 * 1729-byte buffer, and the reply is unpacked from a second buffer of the same size. Request maps
 * the caller's transaction kind to a two-character code and writes INPUT_STRUCT fields at fixed
 * byte offsets; for refunds and cancellations it first checks a slash-separated Memo against the
 * current amount. When no error text has been set, it deletes any old print file, calls the native
 * function, logs the request and a masked copy of the reply, then reads OUTPUT_STRUCT fields back.
 * A successful reply produces a Memo in the same four-part form that a later refund or
 * cancellation must pass back in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.UnionPay;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// The only instance state is the print-file path plus the base-class properties set in the
    /// constructor, so each Request call builds fresh request and reply buffers and shares nothing
    /// else with earlier calls.
    /// </summary>
    public class Bank133 : BankBase
    {
        /// <summary>
        /// Takes the request buffer and a reply buffer that the caller allocates; in Request both
        /// are 1729 bytes. Byte arrays are blittable, so they are pinned and the native side writes
        /// into the reply array in place. Request ignores the int result and judges success only by
        /// the reply's return-code field.
        /// </summary>
        [DllImport("KeeperClient.dll")]
        public static extern int MisPosInterface(byte[] input,byte[] output);

        /// <summary>
        /// BankCode is the text put into every log line and exception message of this class, and
        /// BankName is passed to the FrmDR dialog shown before refunds and cancellations.
        /// </summary>
        public Bank133()
        {
            this.BankCode = "133";
            this.BankName = "北京捷文科技工行接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Print file in the application startup folder. Request deletes it before each terminal
        /// call and, after a successful reply, returns its path as PrintFile only if the file
        /// exists again. This keeps a file from an earlier transaction from being returned with a
        /// new one, unless the deletion itself failed.
        /// </summary>
        string prtTxtFile = Path.Combine(Application.StartupPath,"ICBCPRTTKT.txt");

        /// <summary>
        /// Always returns a new BankParm and leaves input unchanged. Response stays 0 unless the
        /// terminal answers with return code 00. Any MessageText set before the terminal call, by
        /// validation or an unknown kind, means the native function is not called at all.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            INPUT_STRUCT objInput = new INPUT_STRUCT();
            BankParm output = new BankParm();
            // Starts as failure and is set to 1 only inside the success branch, so every early
            // return and every error path reports 0.
            output.Response = 0;
            output.FlowNo = input.FlowNo;
            output.OperID = input.OperID;
            output.OperName = input.OperName;
            output.PosID = input.PosID;
            // Local time of the request on this machine, not the transaction date the terminal
            // reports.
            output.OperDate = DateTime.Now;
            // Setters ignore null or empty values and copy at most 20 ASCII bytes, so a longer
            // PosID or OperID is cut to its first 20 characters.
            objInput.platId = input.PosID;
            objInput.operId = input.OperID;
            // Codes written to the first two bytes: SignIn 09, Query 10, Pay 05, Return and Cancel
            // 04, PrintLast and PrintTheTrans 13, Settle 15. Any other kind falls to default and
            // never reaches the terminal.
            switch (input.TransType)
            {
                case TransType.SignIn:
                    {
                        output.TransType = TransType.SignIn;
                        objInput.TransType = "09";
                        objInput.platId = input.PosID;
                        objInput.operId = input.OperID;
                        break;
                    }
                case TransType.Query:
                    {
                        output.TransType = TransType.Query;
                        objInput.TransType = "10";
                        objInput.platId = input.PosID;
                        objInput.operId = input.OperID;
                        break;
                    }
                case TransType.Pay:
                    {
                        output.TransType = TransType.Pay;
                        objInput.TransType = "05";
                        // Encoded as cents in 12 zero-padded digits, e.g. 12.34 becomes
                        // "000000001234". The conversion runs here, outside the try block, so an
                        // amount whose cents exceed Int32.MaxValue throws OverflowException
                        // straight to the caller.
                        objInput.Amount = input.Amount;
                        objInput.platId = input.PosID;
                        objInput.operId = input.OperID;
                        break;
                    }
                case TransType.Return:
                case TransType.Cancel:
                    {
                        // Output keeps the caller's kind, so Return and Cancel differ only in the
                        // returned BankParm; the request buffer carries the same code for both.
                        output.TransType = input.TransType;
                        // Memo must hold four slash-separated parts in the order a successful
                        // Request writes them: reference number, terminal number, original amount,
                        // original date. Each check below returns early with the same
                        // parameter-error message and Response 0, before any dialog or terminal
                        // call.
                        if (string.IsNullOrEmpty(input.Memo))
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        // Any Memo that splits into fewer or more than four parts fails here.
                        // Empty parts are kept by Split, so "a//b/c" still counts as four parts
                        // and is rejected by the emptiness checks that follow.
                        string[] param = input.Memo.Split('/');
                        if(param.Length!=4)
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        if(string.IsNullOrEmpty(param[0].Trim()))//交易参考号
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        string terminalNo=param[1].Trim();//终端号
                        if (string.IsNullOrEmpty(terminalNo))
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        decimal oldAmount = 0m;
                        // Parsed with the current culture, the same culture that turned the amount
                        // into text when the Memo was built.
                        if(!decimal.TryParse(param[2].Trim(),out oldAmount))//原交易金额
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        DateTime oldDate;//原交易日期
                        if(!DateTime.TryParse(param[3].Trim(),out oldDate))
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        // Only a refund of the full original amount passes. For example, 12.34
                        // against an original 12.34 passes, while 12.00 against 12.34 is rejected
                        // with a message quoting both amounts. Decimal equality ignores trailing
                        // zeros, so 12.340 equals 12.34.
                        if(input.Amount != oldAmount)
                        {
                            StringBuilder builder = new StringBuilder();
                            builder.Append("当前退款金额[");
                            builder.Append(input.Amount);
                            builder.Append("]不等于原付款金额[");
                            builder.Append(oldAmount);
                            builder.Append("]不能进行银联卡退款");
                            output.MessageText = builder.ToString();
                            return output;
                        }
                        // ShowDialog blocks until the dialog closes. If its Result is anything but
                        // Cancel, the terminal number from Memo is written into the buffer;
                        // otherwise that field stays as zero bytes. The terminal call below goes
                        // ahead in both cases.
                        FrmDR frm = new FrmDR(this.BankName);
                        frm.ShowDialog();
                        if (frm.Result != TransType.Cancel)
                        {
                            objInput.TerminalId = terminalNo;
                        }
                        frm.Dispose();
                        // Return and Cancel both send code "04". The original date comes from the
                        // Memo, and so does the reference number.
                        objInput.TransType = "04";
                        objInput.Amount = input.Amount;
                        // ReferNo is left-padded with '0' to eight characters, so "1234" is sent
                        // as "00001234". A longer value is cut to its first eight characters.
                        objInput.ReferNo = param[0].Trim();
                        // Written as yyyyMMdd into the eight date bytes; the time of day from the
                        // Memo is dropped.
                        objInput.TransDate = oldDate;
                        objInput.platId = input.PosID;
                        objInput.operId = input.OperID;
                        break;
                    }
                case TransType.PrintLast:
                    {
                        output.TransType = TransType.PrintLast;
                        objInput.TransType = "13";
                        objInput.platId = input.PosID;
                        objInput.operId = input.OperID;
                        break;
                    }
                case TransType.PrintTheTrans:
                    {
                        output.TransType = TransType.PrintLast;
                        objInput.TransType = "13";
                        // Passes the caller's reference number so one specific transaction is
                        // reprinted. If it is null or empty, the field stays zero and the request
                        // matches a PrintLast request except for the reported kind.
                        objInput.ReferNo = input.ReferenceNo;
                        objInput.platId = input.PosID;
                        objInput.operId = input.OperID;
                        break;
                    }
                case TransType.Settle:
                    {
                        output.TransType = TransType.Settle;
                        objInput.TransType = "15";
                        objInput.platId = input.PosID;
                        objInput.operId = input.OperID;
                        break;
                    }
                default:
                    {
                        // Response is already 0. Setting MessageText is what keeps the terminal
                        // call below from running for an unsupported kind.
                        output.Response = 0;
                        output.MessageText = "没有此接口";
                        break;
                    }
            }
            // Single gate for both outcomes. Every validation failure and the default case leave
            // text here, and only an empty MessageText lets the terminal be called.
            if (string.IsNullOrEmpty(output.MessageText))
            {
                try
                {
                    // Clears the previous print file so that a file present after the call can be
                    // taken as belonging to this transaction.
                    if (File.Exists(prtTxtFile))
                    {
                        File.Delete(prtTxtFile);
                    }
                }
                catch (Exception ex)
                {
                    // A failed delete is only logged and the call still proceeds; in that case the
                    // old file may be returned with this transaction.
                    GLog.WriteLog(ex.Message);
                }
                // A fresh reply buffer is all zero bytes, so any field the native side leaves
                // unwritten reads as an empty string or amount 0, or as DateTime.Now for
                // TransDate.
                OUTPUT_STRUCT objOutput = new OUTPUT_STRUCT();
                try
                {
                    GLog.WritePULog(this.BankCode, true, input);
                    // The request is logged as plain text without masking. None of the cases above
                    // writes card number or track data into it.
                    GLog.WriteLog("133下发数据：\r\n" + Encoding.Default.GetString(objInput.BaseData));
                    // Failures such as a missing library or entry point surface here as exceptions
                    // and are handled by the catch below instead of reaching the caller.
                    MisPosInterface(objInput.BaseData, objOutput.BaseData);
                    // Only a masked copy is logged. The real reply buffer stays intact, so the
                    // card number can still be read from it below.
                    GLog.WriteLog("133返回数据：\r\n" + Encoding.Default.GetString(MaskCardData(objOutput.BaseData)));
                    if (ContextSetting.GetContextSetting().IsWriteBusinessData)
                    {
                        GLog.WriteUBLog(this.BankCode, false, MaskCardData(objOutput.BaseData));
                    }
                    // An untouched reply decodes to an empty return code, so it falls into the
                    // failure branch rather than counting as success.
                    if (objOutput.ReturnCode == "00")
                    {
                        output.CardNo = objOutput.CardNo;
                        // Taken from the reply after division by 100, not from the request, so the
                        // caller sees the amount the terminal reports.
                        output.Amount = objOutput.Amount;

                        output.ReferenceNo = objOutput.ReferNo;
                        output.MessageText = objOutput.Message;
                        // Builds the Memo in the exact order the Return and Cancel case splits it:
                        // reference, terminal, amount, date. With reply amount "000000001234" and
                        // reference "00001234", it begins "00001234/<terminal>/12.34/", followed
                        // by the date in the current culture's default text.
                        StringBuilder memoBuilder = new StringBuilder();
                        memoBuilder.Append(output.ReferenceNo);
                        memoBuilder.Append('/');
                        memoBuilder.Append(objOutput.TerminalId);
                        memoBuilder.Append('/');
                        memoBuilder.Append(output.Amount);
                        memoBuilder.Append('/');
                        memoBuilder.Append(objOutput.TransDate);
                        output.Memo = memoBuilder.ToString();
                        output.Response = 1;
                        // Waits 100 milliseconds before checking for the print file, which gives
                        // the file time to appear after the native call returns.
                        System.Threading.Thread.Sleep(100);
                        if (File.Exists(prtTxtFile))
                        {
                            output.PrintFile = prtTxtFile;
                        }
                    }
                    else
                    {
                        // Shows the terminal's two-character code together with its own reason
                        // text, which is decoded from the Message field.
                        output.MessageText = "交易失败 代码: " + objOutput.ReturnCode + " 原因：" + objOutput.Message;
                    }
                }
                catch (Exception ex)
                {
                    // Dumps both buffers as comma-separated decimal byte values, with the reply
                    // masked. This dump has its own try so that a failure while logging cannot
                    // replace the original exception's message set below.
                    try
                    {
                        StringBuilder message = new StringBuilder();
                        message.Append("\r\n---------------------------------\r\n");
                        message.Append("调用");
                        message.Append(this.BankCode);
                        message.Append("号银联接口发生异常！\r\n异常信息：");
                        message.Append(ex.Message);
                        message.Append("\r\n");
                        message.Append(this.BankCode);
                        message.Append("下发数据：\r\n");
                        foreach (byte b in objInput.BaseData)
                        {
                            message.Append(b);
                            message.Append(",");
                        }
                        // Always true here because the header text was appended first; it removes
                        // the comma after the last byte.
                        if (message.Length > 0)
                        {
                            message.Remove(message.Length - 1, 1);
                        }
                        message.Append("\r\n\r\n");

                        message.Append(this.BankCode);
                        message.Append("返回数据：\r\n");
                        foreach (byte b in MaskCardData(objOutput.BaseData))
                        {
                            message.Append(b);
                            message.Append(",");
                        }
                        // Same trimming for the reply dump, which also ends with a comma after its
                        // last byte.
                        if (message.Length > 0)
                        {
                            message.Remove(message.Length - 1, 1);
                        }
                        message.Append("\r\n---------------------------------\r\n");

                        GLog.WriteLog(message.ToString());
                    }
                    catch (Exception)
                    {

                    }
                    // The user-facing text carries only the exception message and none of the byte
                    // dump; Response stays 0.
                    StringBuilder errorMessage = new StringBuilder();
                    errorMessage.Append("调用");
                    errorMessage.Append(this.BankCode);
                    errorMessage.Append("号银联接口发生异常！\r\n异常信息：");
                    errorMessage.Append(ex.Message);
                    output.MessageText = errorMessage.ToString();
                }
            }
            return output;
        }

        /// <summary>
        /// 返回数据副本，卡号、卡失效日期及磁道数据以*代替
        /// </summary>
        private static byte[] MaskCardData(byte[] data)
        {
            // Works on a copy because the reply buffer is still read after logging; masking it in
            // place would blank CardNo before it is copied to the result.
            byte[] masked = (byte[])data.Clone();
            // Indices 2 to 20 are the card number, and 71 to 215 are expiry date, Track2 and
            // Track3 in the reply layout. Indices 21 to 70 (amounts, numbers, time and date) stay
            // readable. Zero bytes are left as they are, so the log still shows how much of each
            // masked field was filled.
            for (int i = 2; i < 216 && i < masked.Length; i++)
            {
                if ((i < 21 || i >= 71) && masked[i] != 0)
                {
                    masked[i] = (byte)'*';
                }
            }
            return masked;
        }

        /// <summary>
        /// Read-only view over the reply buffer. Each property decodes its fixed slice on every
        /// access, so the values always reflect the buffer's current bytes. Fields run contiguously
        /// from offset 0 to 1646 and from 1665 to 1728; no property reads bytes 1647 to 1664.
        /// </summary>
        private class OUTPUT_STRUCT
        {
            /// <summary>
            /// 1729 bytes is where the last field, operId at offset 1709 with width 20, ends. It is
            /// the same size as INPUT_STRUCT's buffer.
            /// </summary>
            private byte[] _baseData = new byte[1729];
            public byte[] BaseData
            {
                get { return _baseData; }
                set
                {
                    if (value != null &&value.Length> 1729)
                    {
                        _baseData = value;
                    }
                }
            }
            public string TransType
            {
                get
                {
                    // Unlike most getters, this one neither replaces nul bytes nor trims, so an
                    // unfilled field comes back as two nul characters.
                    return Encoding.ASCII.GetString(_baseData, 0, 2);
                }
            }
            /// <summary>
            /// 卡号 char 19
            /// </summary>
            public string CardNo
            {
                get
                {
                    // Nul padding is turned into spaces and then trimmed away, so an all-zero
                    // field reads as an empty string. Most getters below follow the same pattern.
                    return Encoding.ASCII.GetString(_baseData, 2, 19).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 金额 char 12
            /// </summary>
            public decimal Amount
            {
                get
                {
                    decimal dAmount = 0;
                    // Twelve ASCII digits in cents: "000000001234" gives 12.34. Nul bytes are not
                    // whitespace, so an unfilled field fails to parse and yields 0.
                    if (decimal.TryParse(Encoding.ASCII.GetString(_baseData, 21, 12), out dAmount))
                    {
                        dAmount = dAmount / 100;
                    }
                    else
                    {
                        dAmount = 0;
                    }
                    return dAmount;
                }
            }
            /// <summary>
            /// 小费 char 12
            /// </summary>
            public decimal Tip
            {
                get
                {
                    decimal dTip = 0;
                    if (decimal.TryParse(Encoding.ASCII.GetString(_baseData, 33, 12), out dTip))
                    {
                        dTip = dTip/100;
                    }
                    else
                    {
                        dTip = 0;
                    }
                    return dTip;
                }
            }
            /// <summary>
            /// 流水号 char 6
            /// </summary>
            public string MisBatchNo
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 45, 6).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 小票号 char 6
            /// </summary>
            public string MisTraceNo
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 51, 6).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 交易时间 char 6
            /// </summary>
            public string TransTime
            {
                get
                {
                    StringBuilder builder = new StringBuilder();
                    // Produces " HH:mm:ss", with a leading space, from the six bytes at offset 57.
                    // Nothing is trimmed, so unfilled bytes appear as nul characters between the
                    // colons.
                    builder.Append( " "+Encoding.ASCII.GetString(_baseData, 57, 2));
                    builder.Append(":" + Encoding.ASCII.GetString(_baseData, 59, 2));
                    builder.Append(":" + Encoding.ASCII.GetString(_baseData, 61, 2));
                    return builder.ToString();
                }
            }
            /// <summary>
            /// 交易日期 char 8
            /// </summary>
            public DateTime TransDate
            {
                get
                {
                    // Rebuilds yyyy-MM-dd from the eight bytes at offset 63. If the text does not
                    // parse, for example because the field is all zeros, the current local time is
                    // returned instead, and that value then goes into the Memo.
                    StringBuilder builder = new StringBuilder();
                    builder.Append(Encoding.ASCII.GetString(_baseData, 63, 4));
                    builder.Append("-");
                    builder.Append(Encoding.ASCII.GetString(_baseData, 67, 2));
                    builder.Append("-");
                    builder.Append(Encoding.ASCII.GetString(_baseData, 69, 2));
                    DateTime tmpDate = new DateTime();
                    if(!DateTime.TryParse(builder.ToString(),out tmpDate))
                    {
                        tmpDate = DateTime.Now;
                    }
                    return tmpDate;
                }
            }
            /// <summary>
            /// 卡失效日期 char 4
            /// </summary>
            public string ExpDate
            {
                get
                {
                    return Encoding.ASCII.GetString(_baseData, 71, 4).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// Track 2 char 37
            /// </summary>
            public string Track2
            {
                get {
                    // Track data and the other free-text fields are decoded as GB2312, while codes
                    // and numbers use ASCII.
                    return Encoding.GetEncoding("GB2312").GetString(_baseData, 75, 37).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// Track 3 char 104
            /// </summary>
            public string Track3
            {
                get { return Encoding.GetEncoding("GB2312").GetString(_baseData, 112, 104).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 交易参考号 char 8
            /// </summary>
            public string ReferNo
            {
                get{
                    return Encoding.ASCII.GetString(_baseData, 216, 8).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 授权码 char 6
            /// </summary>
            public string AuthNo
            {
                get{
                    return Encoding.ASCII.GetString(_baseData, 224, 6).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 交易返回码 char 2
            /// </summary>
            public string ReturnCode
            {
                // Request treats "00" as the only success value.
                get { return Encoding.ASCII.GetString(_baseData, 230, 2).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 终端号 char 15
            /// </summary>
            public string TerminalId
            {
                // Feeds the second part of the Memo, which a later refund or cancellation sends
                // back as the terminal number.
                get { return Encoding.ASCII.GetString(_baseData, 232, 15).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 商户号 char 12
            /// </summary>
            public string MerchantId
            {
                get { return Encoding.ASCII.GetString(_baseData, 247, 12).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 银联商户号 char 15
            /// </summary>
            public string YLMerchantId
            {
                get{
                    return Encoding.ASCII.GetString(_baseData, 259, 15).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 分期付款期数 char 2
            /// </summary>
            public string InstallmentTimes
            {
                get { return Encoding.ASCII.GetString(_baseData, 274, 2).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// TC char 16
            /// </summary>
            public string TC
            {
                get { return Encoding.GetEncoding("GB2312").GetString(_baseData, 276, 16).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 原始交易日期 char 8
            /// </summary>
            public string OldAuthDate
            {
                get
                {
                    // Returned as text without parsing or trimming, so an unfilled field reads as
                    // nul characters around the two dashes.
                    StringBuilder builder = new StringBuilder();
                    builder.Append(Encoding.ASCII.GetString(_baseData, 292, 4));
                    builder.Append("-");
                    builder.Append(Encoding.ASCII.GetString(_baseData, 296, 2));
                    builder.Append("-");
                    builder.Append(Encoding.ASCII.GetString(_baseData, 298, 2));
                    return builder.ToString();
                }
            }
            /// <summary>
            /// 英文商户名 char 50
            /// </summary>
            public string MerchantNameEng
            {
                get { return Encoding.GetEncoding("GB2312").GetString(_baseData, 300, 50).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 中文商户名 char 40
            /// </summary>
            public string MerchantNameChs
            {
                get { return Encoding.GetEncoding("GB2312").GetString(_baseData, 350, 40).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 终端流水号 char 6
            /// </summary>
            public string TerminalTraceNo
            {
                get { return Encoding.ASCII.GetString(_baseData, 390, 6).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 终端批次号 char 6
            /// </summary>
            public string TerminalBatchNo
            {
                get { return Encoding.ASCII.GetString(_baseData, 396, 6).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// IC 卡应用 APPID char 4
            /// </summary>
            public string IcCardId
            {
                get { return Encoding.ASCII.GetString(_baseData, 402, 4).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 卡类型 char 20
            /// </summary>
            public string CardType
            {
                get { return Encoding.GetEncoding("GB2312").GetString(_baseData, 406, 20).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 交易名称 char 20
            /// </summary>
            public string TransName
            {
                get { return Encoding.GetEncoding("GB2312").GetString(_baseData, 426, 20).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 关账信息 char 800
            /// </summary>
            public string TotalInfo
            {
                // The largest field, 800 bytes, filling offsets 446 to 1245.
                get { return Encoding.GetEncoding("GB2312").GetString(_baseData, 446, 800).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 设备初始化标志 char 1
            /// </summary>
            public string DeviceInitFlag
            {
                get {
                    return Encoding.GetEncoding("GB2312").GetString(_baseData, 1246, 1).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 交易失败原因提示 char 100
            /// </summary>
            public string Message
            {
                get
                {
                    // Used both as MessageText on success and as the reason text in the failure
                    // message.
                    return Encoding.GetEncoding("GB2312").GetString(_baseData, 1247, 100).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 备注 char 300
            /// </summary>
            public string Remark
            {
                get
                {
                    return Encoding.GetEncoding("GB2312").GetString(_baseData, 1347, 300).Replace('\0', ' ').Trim();
                }
            }
            /// <summary>
            /// 境外卡系统跟踪号 char 24
            /// </summary>
            public string ForeignCardTraceNo
            {
                // Begins after the 18 bytes that no property reads.
                get { return Encoding.GetEncoding("GB2312").GetString(_baseData, 1665, 24).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 平台标识 char 20
            /// </summary>
            public string platId
            {
                get { return Encoding.ASCII.GetString(_baseData, 1689, 20).Replace('\0', ' ').Trim(); }
            }
            /// <summary>
            /// 操作员标识 char 20
            /// </summary>
            public string operId
            {
                // Last field of the layout; it ends exactly at the buffer's final byte.
                get { return Encoding.ASCII.GetString(_baseData, 1709, 20).Replace('\0', ' ').Trim(); }
            }
        }

        /// <summary>
        /// Write-only builder over the request buffer, using the same offsets as OUTPUT_STRUCT.
        /// String setters encode as ASCII, so non-ASCII characters become '?'. They copy at most
        /// the field width, starting from the left, and leave the rest of the field as it was,
        /// which is zero in a fresh instance. Null or empty values leave the field untouched.
        /// </summary>
        private class INPUT_STRUCT
        {
            private byte[] _baseData = new byte[1729];
            public byte[] BaseData
            {
                get { return _baseData; }
                set
                {
                    if (value != null && value.Length > 1729)
                    {
                        _baseData = value;
                    }
                }
            }
            /// <summary>
            /// 交易类型
            /// </summary>
            public string TransType
            {
                set {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // Copies at most two bytes, so a value such as "0905" would be stored as
                        // "09".
                        Array.Copy(tmpData, 0, _baseData, 0, tmpData.Length > 2 ? 2 : tmpData.Length);
                    } 
                }
            }
            /// <summary>
            /// 卡号
            /// </summary>
            public string CardNo
            {
                set {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 2, tmpData.Length > 19 ? 19 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 金额
            /// </summary>
            public decimal Amount
            {
                set
                {
                    decimal dAmount = 0m;
                    // Zero and negative amounts are both sent as "000000000000".
                    if (value > 0m)
                    {
                        dAmount = value;
                    }
                    // Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going
                    // to the even one. So 12.345 becomes 1234 cents and 12.355 becomes 1236. Cents
                    // above Int32.MaxValue throw OverflowException.
                    byte[] tmpData = Encoding.ASCII.GetBytes(Convert.ToInt32(dAmount * 100).ToString().PadLeft(12, '0'));
                    // The padded text is always at least 12 characters for non-negative values up
                    // to Int32.MaxValue, so copying exactly 12 bytes stays in range.
                    Array.Copy(tmpData, 0, _baseData, 21, 12);
                }
            }
            /// <summary>
            /// 小费金额
            /// </summary>
            public decimal Tip
            {
                set
                {
                    decimal dTip = 0m;
                    if (value > 0m)
                    {
                        dTip = value;
                    }
                    // Same cents encoding and the same rounding and overflow behavior as Amount,
                    // at offset 33.
                    byte[] tmpData = Encoding.ASCII.GetBytes(Convert.ToInt32(dTip * 100).ToString().PadLeft(12, '0'));
                    Array.Copy(tmpData, 0, _baseData, 33, 12);
                }
            }
            /// <summary>
            /// 原流水号
            /// </summary>
            public string MisBatchNo
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Left-padded with '0', so "42" is stored as "000042". A value longer than
                        // six characters keeps only its first six.
                        byte[] tmpData = Encoding.ASCII.GetBytes(value.PadLeft(6, '0'));
                        Array.Copy(tmpData, 0, _baseData, 45, 6);
                    }  
                }
            }
            /// <summary>
            /// 原小票号
            /// </summary>
            public string MisTraceNo
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Same padding and truncation as MisBatchNo, at offset 51.
                        byte[] tmpData = Encoding.ASCII.GetBytes(value.PadLeft(6, '0'));
                        Array.Copy(tmpData, 0, _baseData, 51, 6);
                    }
                }
            }
            /// <summary>
            /// 原交易时间
            /// </summary>
            public string TransTime
            {
                set
                {
                    StringBuilder tmpBuilder = new StringBuilder();
                    string tmp = value.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    tmp = value.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    tmp = value.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    byte[] tmpData = Encoding.ASCII.GetBytes(tmpBuilder.ToString());
                    Array.Copy(tmpData, 0, _baseData, 57, 6);
                }
            }
            /// <summary>
            /// 原交易日期
            /// </summary>
            public DateTime TransDate
            {
                set
                {
                    StringBuilder tmpBuilder = new StringBuilder();
                    string tmp;
                    // Year is padded to four digits, month and day to two, giving eight ASCII
                    // digits with no separators.
                    tmp = value.Year.ToString().PadLeft(4, '0');
                    tmpBuilder.Append(tmp);
                    tmp = value.Month.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    tmp = value.Day.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    byte[] tmpData = Encoding.ASCII.GetBytes(tmpBuilder.ToString());
                    Array.Copy(tmpData, 0, _baseData, 63, 8);
                }
            }
            /// <summary>
            /// 卡失效日期
            /// </summary>
            public DateTime ExpDate
            {
                set
                {
                    StringBuilder tmpBuilder = new StringBuilder();
                    string tmp;
                    // Writes the month and then the day of the given date as four digits; the year
                    // is not written.
                    tmp = value.Month.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    tmp = value.Day.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    byte[] tmpData = Encoding.ASCII.GetBytes(tmpBuilder.ToString());
                    Array.Copy(tmpData, 0, _baseData, 71, 4);
                }
            }
            /// <summary>
            /// Track 2
            /// </summary>
            public string Track2
            {
                set { 
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // Up to 37 ASCII bytes at offset 75. Longer data is cut, and shorter data
                        // leaves trailing zero bytes.
                        Array.Copy(tmpData, 0, _baseData, 75, tmpData.Length > 37 ? 37 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// Track 3
            /// </summary>
            public string Track3
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 112, tmpData.Length > 104 ? 104 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 原交易参考号
            /// </summary>
            public string ReferNo
            {
                set {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Left-padded with '0' to eight characters; a value longer than eight
                        // keeps only its first eight characters.
                        byte[] tmpData = Encoding.ASCII.GetBytes(value.PadLeft(8, '0'));
                        Array.Copy(tmpData, 0, _baseData, 216, 8);
                    }
                }
            }
            /// <summary>
            /// 授权码
            /// </summary>
            public string AuthNo
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 224, tmpData.Length > 6 ? 6 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 交易返回码
            /// </summary>
            public string ReturnCode
            {
                set {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 230, tmpData.Length > 2 ? 2 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 终端号
            /// </summary>
            public string TerminalId
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // Up to 15 bytes. In Request, this is written only on the refund and
                        // cancellation path, and only when the dialog result is not Cancel.
                        Array.Copy(tmpData, 0, _baseData, 232, tmpData.Length > 15 ? 15 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 商户号
            /// </summary>
            public string MerchantId
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 247, tmpData.Length > 12 ? 12 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 银联商户号
            /// </summary>
            public string YLMerchantId
            {
                set {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Left-padded with '0' to fifteen characters; a longer value keeps only
                        // its first fifteen.
                        byte[] tmpData = Encoding.ASCII.GetBytes(value.PadLeft(15,'0'));
                        Array.Copy(tmpData, 0, _baseData, 259, 15);
                    }
                }
            }
            /// <summary>
            /// 分期付款期数
            /// </summary>
            public string InstallmentTimes
            {
                set {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Left-padded to two characters, so "3" is stored as "03".
                        byte[] tmpData = Encoding.ASCII.GetBytes(value.PadLeft(2,'0'));
                        Array.Copy(tmpData, 0, _baseData, 274, 2);
                    }
                }
            }
            /// <summary>
            /// 原 TC
            /// </summary>
            public string TC
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 276, tmpData.Length > 16 ? 16 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 原交易授权日期
            /// </summary>
            public DateTime OldAuthDate
            {
                set
                {
                    StringBuilder tmpBuilder = new StringBuilder();
                    string tmp;
                    // Same yyyyMMdd encoding as TransDate, written to offset 292.
                    tmp = value.Year.ToString().PadLeft(4, '0');
                    tmpBuilder.Append(tmp);
                    tmp = value.Month.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    tmp = value.Day.ToString().PadLeft(2, '0');
                    tmpBuilder.Append(tmp);
                    byte[] tmpData = Encoding.ASCII.GetBytes(tmpBuilder.ToString());
                    Array.Copy(tmpData, 0, _baseData, 292, 8);
                }
            }
            /// <summary>
            /// 英文商户名
            /// </summary>
            public string MerchantNameEng
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 300, tmpData.Length > 50 ? 50 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 中文商户名
            /// </summary>
            public string MerchantNameChs
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 350, tmpData.Length > 40 ? 40 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 终端流水号
            /// </summary>
            public string TerminalTraceNo
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 390, tmpData.Length > 6 ? 6 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 终端批次号
            /// </summary>
            public string TerminalBatchNo
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 396, tmpData.Length > 6 ? 6 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 卡应用 ICCARID
            /// </summary>
            public string IcCardId
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 402, tmpData.Length > 4 ? 4 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 卡类型
            /// </summary>
            public string CardType
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 406, tmpData.Length > 20 ? 20 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 交易名称
            /// </summary>
            public string TransName
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 426, tmpData.Length > 20 ? 20 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 关账信息
            /// </summary>
            public string TotalInfo
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // Up to 800 bytes at offset 446; longer text is cut at 800.
                        Array.Copy(tmpData, 0, _baseData, 446, tmpData.Length > 800 ? 800 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 设备初始化标志
            /// </summary>
            public string DeviceInitFlag
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // A single byte; only the first character of the value is kept.
                        Array.Copy(tmpData, 0, _baseData, 1246, tmpData.Length > 1 ? 1 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 交易失败原因提示
            /// </summary>
            public string Message
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // Up to 100 bytes at offset 1247, the same slice OUTPUT_STRUCT reads as
                        // the terminal's reason text.
                        Array.Copy(tmpData, 0, _baseData, 1247, tmpData.Length > 100 ? 100 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 备注
            /// </summary>
            public string Remark
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        Array.Copy(tmpData, 0, _baseData, 1347, tmpData.Length > 300 ? 300 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 境外卡
            /// </summary>
            public string ForeignCardTraceNo
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // Written at offset 1665, after the 18 bytes that neither struct maps.
                        Array.Copy(tmpData, 0, _baseData, 1665, tmpData.Length > 24 ? 24 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 平台标识
            /// </summary>
            public string platId
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // Request sets this from PosID, and the operId setter below takes OperID,
                        // the same way.
                        Array.Copy(tmpData, 0, _baseData, 1689, tmpData.Length > 20 ? 20 : tmpData.Length);
                    }
                }
            }
            /// <summary>
            /// 操作员标识
            /// </summary>
            public string operId
            {
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte[] tmpData = Encoding.ASCII.GetBytes(value);
                        // Final field, offsets 1709 to 1728. It fills the buffer up to its last
                        // byte.
                        Array.Copy(tmpData, 0, _baseData, 1709, tmpData.Length > 20 ? 20 : tmpData.Length);
                    }
                }
            }
        }
    }
}
