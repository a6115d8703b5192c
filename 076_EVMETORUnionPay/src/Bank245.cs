/*
 * Sends a payment, cancellation, refund or receipt reprint to a card terminal through one native
 * library call and turns the reply into a BankParm. Request maps the caller's transaction type to
 * a one-letter code. CallMeth uses that code to lay out a 2048-byte request. Each field in it is
 * ended by the ASCII file-separator byte 0x1C, and empty fields are just a bare separator. After
 * the call, the reply is split on the same byte. A successful card trade is stored in Memo as
 * certificate/authorisation/batch, and a later cancel or refund splits that same Memo value to
 * rebuild its request.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
   /// <summary>
   /// Terminal adapter that sets its identity in the constructor and does all its work in Request
   /// and CallMeth.
   /// </summary>
   public class Bank245 : BankBase
    {
        /// <summary>
        /// Native entry point that takes the config path, the request buffer and a reply buffer,
        /// and returns 0 on success or an error code. The byte arrays are passed as pointers to
        /// their data, so bytes the library writes into the third array are visible in
        /// output_buffer after the call.
        /// </summary>
        [DllImport(@"c:\gmc\Proxydll.DLL")]
       private static extern int ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output);
       /// <summary>
       /// Only sets the code and display name inherited from BankBase.
       /// </summary>
       public Bank245()
        {
            this.BankCode = "245";
            this.BankName = "建行MISPOS(2016-04-07)";
        }
        /// <summary>
        /// Maps each supported transaction type to the letter that CallMeth switches on. Both print
        /// types share "P", so they build the same reprint request. Any other type returns a
        /// BankParm that carries only a message and makes no native call.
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
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
       /// <summary>
       /// Copies the string's in-memory UTF-16 code units, two bytes per character. For example,
       /// "AB" gives four bytes.
       /// </summary>
       private static byte[] GetBytes(string str)
       {
           byte[] bytes = new byte[str.Length * sizeof(char)];
           System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
           return bytes;
       }
       /// <summary>
       /// Builds the request for ls_transType, calls the terminal library, checks its return code,
       /// logs the reply and fills output from the reply fields. output.Response stays 0 on every
       /// failure path and is set to 1 only when the reply's first field is "00".
       /// </summary>
       public BankParm CallMeth(BankParm input, string ls_transType)
       {
           BankParm output = new BankParm();
           string Result = string.Empty;
           // 0 marks failure until a successful reply is parsed, so every early return reports
           // failure.
           output.Response = 0;
           string amount = string.Empty;
           // Pads the terminal id to 4 characters. A PosID longer than 4 characters after trimming
           // is kept as it is, with no padding added.
           string terminalID = input.PosID.Trim() + Space(Math.Max(0, 4 - input.PosID.Trim().Length));
           // Pads the operator id to 20 characters, with the same rule as PosID.
           string operatorID = input.OperID.Trim() + Space(Math.Max(0, 20 - input.OperID.Trim().Length));
           string config_file = @"c:\gmc\config.ini";
           string strprintFile = @"c:\gmc\template_print.txt";
           string flowNo = input.FlowNo.Trim().PadLeft(20, '0');
           string str_date;
           string str_time;
           str_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
           str_time = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

           //建行接口参数
           string str = string.Empty;
           string strErrMsg = string.Empty;
           // Buffers start as all zero bytes, so everything after the last written separator stays
           // zero and ends the request.
           byte[] input_buffer = new byte[2048];
           byte[] output_buffer = new byte[2048];
           // Field terminator byte 0x1C (ASCII file separator). It is written after every field,
           // including empty ones.
           byte[] tag = new byte[] { 0x1c };
           string TransType = string.Empty;      //交易类型
           string TraceType = string.Empty;      //凭条类型
           string PrintType = string.Empty;      //打印类型
           // These defaults are spaces at the fixed widths of the fields they fill: 6, 12 and 8
           // bytes.
           string OrgCertNO = Space(6);          //原交易凭证号
           string OrgAuthNo = Space(12);         //原交易授权码
           string OrgPreAuth = Space(8);         //原交易预授权码

           // Each case writes its own fixed byte layout. Offsets depend on the exact lengths of
           // the values copied before them, so a changed field width shifts every later offset in
           // that case.
           switch (ls_transType)
            {
               case "C":
                     
                       output.TransType = UnionPay.TransType.Pay;
                            // Amount in the smallest currency unit, rounded by Convert.ToInt32 and
                            // zero-padded to 12 digits. For example, 12.34 becomes 1234 and then
                            // "000000001234". Any value in Int32 range gives at most 11
                            // characters, so the 12-byte copy always has enough data. A value
                            // outside that range throws OverflowException here.
                            amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12,'0');        //交易金额     模板明细中N
                            TransType = "01";          //JY1.5   交易类型
                            PrintType = "1";           //P1 打印类型(1:不打印2:自动打印3:提示打印)
                            TraceType = "1";           //JY2.1 凭条类型(0:不打印 1:完整凭条 仅对消费撤消预授权完成预授权完成撤消退货生效)
                                                       //DD1.5 是否压缩(1:为压缩0:为不压缩)
                                                       //J111.5 交易流水号
                                                       //K111.5 原交易参考号(冲正、取消必须上送。退货，悠悠通通用取消时选填）
                                                       //MM 2.0 语言标识(0:中文1:英文)
                            //GP1.25 磁道标志(扣率表示激活密码键盘)
                            //PBV  Y  扩展区：公司标记(CCB)  公司标识 模板明细中A 
                            //      扣率比例（格式：XX.XX如：3.33）若该区段为空，则无扣率
                            //      商户编号

                            byte[] bTransType = Encoding.ASCII.GetBytes(TransType);
                            byte[] bPrintType = Encoding.ASCII.GetBytes(PrintType);
                            byte[] bTraceType = Encoding.ASCII.GetBytes(TraceType);
                            byte[] bDZB = Encoding.ASCII.GetBytes("");
                            byte[] bJSFS = Encoding.ASCII.GetBytes("");
                            byte[] bamount = Encoding.ASCII.GetBytes(amount);
                            byte[] bflowNo = Encoding.ASCII.GetBytes("");
                            byte[] borgCert = Encoding.ASCII.GetBytes("");
                            byte[] blanguage = Encoding.ASCII.GetBytes("");
                            byte[] bisPin = Encoding.ASCII.GetBytes("");
                            byte[] bPBV = Encoding.ASCII.GetBytes("");
                            byte[] bcompanyMark = Encoding.ASCII.GetBytes("");
                            byte[] brate = Encoding.ASCII.GetBytes("");
                            byte[] bstoreNo = Encoding.ASCII.GetBytes("");

                            // Pay layout: type "01" at 0-1, print flag at 3, receipt flag at 5,
                            // three empty fields ended at 6-8, then the amount at 9-20. The
                            // empty-string byte arrays above are never copied, so their fields
                            // show up only as bare separators.
                            Array.Copy(bTransType, 0, input_buffer, 0, 2);
                            Array.Copy(tag, 0, input_buffer, 2, 1);
                            Array.Copy(bPrintType, 0, input_buffer, 3, 1);
                            Array.Copy(tag, 0, input_buffer, 4, 1);
                            Array.Copy(bTraceType, 0, input_buffer, 5, 1);
                            Array.Copy(tag, 0, input_buffer, 6, 1);
                            Array.Copy(tag, 0, input_buffer, 7, 1);
                            Array.Copy(tag, 0, input_buffer, 8, 1);
                            // Copies exactly 12 bytes, which matches the 12-character padded
                            // amount.
                            Array.Copy(bamount, 0, input_buffer, 9, 12);
                            // Nine separators at 21-29 end the amount field and then eight empty
                            // trailing fields.
                            Array.Copy(tag, 0, input_buffer, 21, 1);
                            Array.Copy(tag, 0, input_buffer, 22, 1);
                            Array.Copy(tag, 0, input_buffer, 23, 1);
                            Array.Copy(tag, 0, input_buffer, 24, 1);
                            Array.Copy(tag, 0, input_buffer, 25, 1);
                            Array.Copy(tag, 0, input_buffer, 26, 1);
                            Array.Copy(tag, 0, input_buffer, 27, 1);
                            Array.Copy(tag, 0, input_buffer, 28, 1);
                            Array.Copy(tag, 0, input_buffer, 29, 1);
               break;
               case "D":
               case "R":
                            output.TransType = UnionPay.TransType.Cancel;
                            // Compares calendar dates only, so any time of day on the same date
                            // gives days == 0. An OperDate later than today gives a negative
                            // value.
                            DateTime dt_now = DateTime.Now.Date; 
                            DateTime dt_condition = input.OperDate.Date;
                            TimeSpan ts = dt_now - dt_condition;
                            int days = ts.Days;

                            // Same 12-digit amount rule as the pay case.
                            amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                            // Memo must hold at least three '/'-separated parts, in the
                            // certificate/authorisation/batch form written on a successful trade.
                            // Only the first three parts are used, and extra parts are ignored.
                            string[] para = input.Memo.Split('/');

                            if (para.Length > 2)
                            {
                                OrgCertNO = para[0].ToString();
                                OrgAuthNo = para[1].ToString();
                                OrgPreAuth = para[2].ToString();
                            }
                            else
                            {
                                // Shows a modal message box and returns with Response 0 and
                                // TransType already set to Cancel.
                                MessageBox.Show("退货失败,请确认单号!");
                                return output;
                            }

                            // A trade from today is sent as a cancellation ("02"). Any other day,
                            // including a future OperDate, falls to the refund branch ("03").
                            if (days >= 0 && days < 1) //当天有交易
                            {
                                output.TransType = UnionPay.TransType.Cancel;
                                TransType = "02";          //JY1.5   交易类型
                                PrintType = "1";           //P1 打印类型(1:不打印2:自动打印3:提示打印)
                                TraceType = "1";           //JY2.1 凭条类型(0:不打印 1:完整凭条 仅对消费撤消预授权完成预授权完成撤消退货生效)
                                                           //DD1.5 是否压缩(1:为压缩0:为不压缩)
                                                           //J111.5 交易流水号
                                                           //K111.5 原交易参考号(冲正、取消必须上送。退货，悠悠通通用取消时选填）
                                                           //MM 2.0 语言标识(0:中文1:英文)
                                                           //GP1.25 磁道标志(扣率表示激活密码键盘)
                                                           //PBV  Y  扩展区：公司标记(CCB)  公司标识 模板明细中A 
                                                           //      扣率比例（格式：XX.XX如：3.33）若该区段为空，则无扣率
                                                           //      商户编号
                                byte[] bTransType1 = Encoding.ASCII.GetBytes(TransType);
                                byte[] bPrintType1 = Encoding.ASCII.GetBytes(PrintType);
                                byte[] bTraceType1 = Encoding.ASCII.GetBytes(TraceType);
                                byte[] bDZB1 = Encoding.ASCII.GetBytes("");
                                byte[] bJSFS1 = Encoding.ASCII.GetBytes("");
                                byte[] bamount1 = Encoding.ASCII.GetBytes(amount);
                                byte[] borgCert1 = Encoding.ASCII.GetBytes(OrgCertNO);
                                byte[] blanguage1 = Encoding.ASCII.GetBytes("");
                                byte[] bisPin1 = Encoding.ASCII.GetBytes("");
                                byte[] bRERES1 = Encoding.ASCII.GetBytes("");
                                byte[] bPBV1 = Encoding.ASCII.GetBytes("");
                                byte[] bcompanyMark1 = Encoding.ASCII.GetBytes("");
                                byte[] brate1 = Encoding.ASCII.GetBytes("");
                                byte[] bstoreNo1 = Encoding.ASCII.GetBytes("");

                                // Cancellation layout matches pay up to the amount at 9-20. After
                                // the separator at 21, the original certificate number fills
                                // 22-27, then eight separators follow at 28-35.
                                Array.Copy(bTransType1, 0, input_buffer, 0, 2);
                                Array.Copy(tag, 0, input_buffer, 2, 1);
                                Array.Copy(bPrintType1, 0, input_buffer, 3, 1);
                                Array.Copy(tag, 0, input_buffer, 4, 1);
                                Array.Copy(bTraceType1, 0, input_buffer, 5, 1);
                                Array.Copy(tag, 0, input_buffer, 6, 1);
                                Array.Copy(tag, 0, input_buffer, 7, 1);
                                Array.Copy(tag, 0, input_buffer, 8, 1);
                                Array.Copy(bamount1, 0, input_buffer, 9, 12);
                                Array.Copy(tag, 0, input_buffer, 21, 1);
                                // Copies exactly 6 bytes, so the first Memo part must have at
                                // least 6 ASCII characters or Array.Copy throws. Characters beyond
                                // the sixth are dropped.
                                Array.Copy(borgCert1, 0, input_buffer, 22, 6);
                                Array.Copy(tag, 0, input_buffer, 28, 1);
                                Array.Copy(tag, 0, input_buffer, 29, 1);
                                Array.Copy(tag, 0, input_buffer, 30, 1);
                                Array.Copy(tag, 0, input_buffer, 31, 1);
                                Array.Copy(tag, 0, input_buffer, 32, 1);
                                Array.Copy(tag, 0, input_buffer, 33, 1);
                                Array.Copy(tag, 0, input_buffer, 34, 1);
                                Array.Copy(tag, 0, input_buffer, 35, 1);
                            }
                            else //当天无交易
                            {
                                // The refund layout leaves the certificate field empty and sends
                                // the authorisation and third Memo parts instead.
                                output.TransType = UnionPay.TransType.Return;
                                TransType = "03";          //JY1.5   交易类型
                                PrintType = "1";           //P1 打印类型(1:不打印2:自动打印3:提示打印)
                                TraceType = "1";           //JY2.1 凭条类型(0:不打印 1:完整凭条 仅对消费撤消预授权完成预授权完成撤消退货生效)
                                                           //DD1.5 是否压缩(1:为压缩0:为不压缩)
                                                           //J111.5 交易流水号
                                                           //K111.5 原交易参考号(冲正、取消必须上送。退货，悠悠通通用取消时选填）
                                                           //Z8.12 原授权码（退货必送）
                                                           //Z28.8 原受理日期（退货必须）
                                                           //MM 2.0 语言标识(0:中文1:英文)
                                                           //GP1.25 磁道标志(扣率表示激活密码键盘)
                                                           //PBV  Y  扩展区：公司标记(CCB)  公司标识 模板明细中A 
                                                           //      扣率比例（格式：XX.XX如：3.33）若该区段为空，则无扣率
                                                           //      商户编号
                                byte[] bTransType2 = Encoding.ASCII.GetBytes(TransType);
                                byte[] bPrintType2 = Encoding.ASCII.GetBytes(PrintType);
                                byte[] bTraceType2 = Encoding.ASCII.GetBytes(TraceType);
                                byte[] bDZB2 = Encoding.ASCII.GetBytes("");
                                byte[] bJSFS2 = Encoding.ASCII.GetBytes("");
                                byte[] bamount2 = Encoding.ASCII.GetBytes(amount);
                                byte[] bflowNo2 = Encoding.ASCII.GetBytes("");
                                byte[] borgCert2 = Encoding.ASCII.GetBytes("");
                                byte[] borgAuth2 = Encoding.ASCII.GetBytes(OrgAuthNo);
                                byte[] borgDate2 = Encoding.ASCII.GetBytes("");
                                byte[] borgPreAuth2 = Encoding.ASCII.GetBytes(OrgPreAuth);
                                byte[] blanguage2 = Encoding.ASCII.GetBytes("");
                                byte[] bisPin2 = Encoding.ASCII.GetBytes("");
                                byte[] bPBV2 = Encoding.ASCII.GetBytes("");

                                // Refund layout: amount at 9-20, separators at 21-23 (two empty
                                // fields), authorisation code at 24-35, separator at 36, one empty
                                // field ended at 37, third Memo part at 38-45, then separators at
                                // 46-49.
                                Array.Copy(bTransType2, 0, input_buffer, 0, 2);
                                Array.Copy(tag, 0, input_buffer, 2, 1);
                                Array.Copy(bPrintType2, 0, input_buffer, 3, 1);
                                Array.Copy(tag, 0, input_buffer, 4, 1);
                                Array.Copy(bTraceType2, 0, input_buffer, 5, 1);
                                Array.Copy(tag, 0, input_buffer, 6, 1);
                                Array.Copy(tag, 0, input_buffer, 7, 1);
                                Array.Copy(tag, 0, input_buffer, 8, 1);
                                Array.Copy(bamount2, 0, input_buffer, 9, 12);
                                Array.Copy(tag, 0, input_buffer, 21, 1);
                                Array.Copy(tag, 0, input_buffer, 22, 1);
                                Array.Copy(tag, 0, input_buffer, 23, 1);
                                // Needs at least 12 characters in the second Memo part. For
                                // example, "123456789012" fills 24-35 exactly, and anything
                                // shorter makes Array.Copy throw.
                                Array.Copy(borgAuth2, 0, input_buffer, 24, 12);
                                Array.Copy(tag, 0, input_buffer, 36, 1);
                                Array.Copy(tag, 0, input_buffer, 37, 1);
                                // Needs at least 8 characters in the third Memo part. The batch
                                // value saved on success is the first 8 characters of a reply
                                // field, so a Memo written by this method fits.
                                Array.Copy(borgPreAuth2, 0, input_buffer, 38, 8);
                                Array.Copy(tag, 0, input_buffer, 46, 1);
                                Array.Copy(tag, 0, input_buffer, 47, 1);
                                Array.Copy(tag, 0, input_buffer, 48, 1);
                                Array.Copy(tag, 0, input_buffer, 49, 1);
                            }
               break;
               case "P":
                            output.TransType = UnionPay.TransType.PrintLast;
                            // Reprint request "61" keyed by the first 6 characters of ReferenceNo,
                            // which success sets to the certificate number. An empty ReferenceNo
                            // sends "000000". A ReferenceNo of 1 to 5 characters makes Substring
                            // throw.
                            if (input.ReferenceNo.Length > 0)
                            {
                                OrgCertNO = input.ReferenceNo.Substring(0, 6);
                            }
                            else
                            {
                                OrgCertNO = "000000";
                            }
                            TransType = "61";
                            PrintType = "1";
                            TraceType = "1";
                            byte[] bTransType3 = Encoding.ASCII.GetBytes(TransType);
                            byte[] bPrintType3 = Encoding.ASCII.GetBytes(PrintType);
                            byte[] bTraceType3 = Encoding.ASCII.GetBytes(TraceType);
                            byte[] bDZB3 = Encoding.ASCII.GetBytes("");
                            byte[] bJSFS3 = Encoding.ASCII.GetBytes("");
                            byte[] bflowNo3 = Encoding.ASCII.GetBytes("");
                            byte[] borgCert3 = Encoding.ASCII.GetBytes(OrgCertNO);
                            byte[] blanguage3 = Encoding.ASCII.GetBytes("");
                            byte[] bisPin3 = Encoding.ASCII.GetBytes("");
                            byte[] bRERES3 = Encoding.ASCII.GetBytes("");
                            byte[] bPBV3 = Encoding.ASCII.GetBytes("");
                            byte[] bcompanyMark3 = Encoding.ASCII.GetBytes("");
                            byte[] brate3 = Encoding.ASCII.GetBytes("");
                            byte[] bstoreNo3 = Encoding.ASCII.GetBytes("");

                            // Reprint layout: separators at 6-9, with no amount field, then the
                            // certificate at 10-15 and eight separators at 16-23.
                            Array.Copy(bTransType3, 0, input_buffer, 0, 2);
                            Array.Copy(tag, 0, input_buffer, 2, 1);
                            Array.Copy(bPrintType3, 0, input_buffer, 3, 1);
                            Array.Copy(tag, 0, input_buffer, 4, 1);
                            Array.Copy(bTraceType3, 0, input_buffer, 5, 1);
                            Array.Copy(tag, 0, input_buffer, 6, 1);
                            Array.Copy(tag, 0, input_buffer, 7, 1);
                            Array.Copy(tag, 0, input_buffer, 8, 1);
                            Array.Copy(tag, 0, input_buffer, 9, 1);
                            Array.Copy(borgCert3, 0, input_buffer, 10, 6);
                            Array.Copy(tag, 0, input_buffer, 16, 1);
                            Array.Copy(tag, 0, input_buffer, 17, 1);
                            Array.Copy(tag, 0, input_buffer, 18, 1);
                            Array.Copy(tag, 0, input_buffer, 19, 1);
                            Array.Copy(tag, 0, input_buffer, 20, 1);
                            Array.Copy(tag, 0, input_buffer, 21, 1);
                            Array.Copy(tag, 0, input_buffer, 22, 1);
                            Array.Copy(tag, 0, input_buffer, 23, 1);
               break;
               // Reachable only when CallMeth is called directly with a letter other than C, D, R
               // or P. Request never passes one.
               default:
                            output.MessageText = "没有此交易类型";
                            return output;
           }

           //====调用接口====
           try
           {
               // Clears the receipt template path before the trade, so no leftover file from an
               // earlier call sits at the path later returned in PrintFile.
               if (File.Exists(strprintFile))
               {
                   File.Delete(strprintFile);
               }

               // The config path is passed as zero-terminated ASCII bytes.
               byte[] Config_File = Encoding.ASCII.GetBytes(config_file + "\0");
               // Blocking native call. Its reply lands in output_buffer, and only its return value
               // is checked before parsing.
               int result = ccbDoTradeSingle(Config_File, input_buffer, output_buffer);

               // Any non-zero code ends the call with Response 0. The code and its matching
               // message are put in MessageText, and the reply buffer is not read.
               if (result != 0)
               {
                   string ResInfo = string.Empty;
                   if (result == 1)
                   {
                       ResInfo = "入参问题，参数解析失败，检查参数格式";
                   }
                   else if (result == 3)
                   {
                       ResInfo = "入参问题，参数为NULL";
                   }
                   else if (result == 5)
                   {
                       ResInfo = "初始化失败，检查文件路径或串口配置";
                   }
                   else if (result == -5)
                   {
                       ResInfo = "当笔交易未完成，不能进行下一笔交易";
                   }
                   else if (result == -201)
                   {
                       ResInfo = "串口初始化失败，检查串口配置";
                   }
                   else if (result == -901)
                   {
                       ResInfo = "握手失败";
                   }
                   else if (result == -999)
                   {
                       ResInfo = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                   }
                   else
                   {
                       ResInfo = "系统错误，保存comf.log日志文件，联系相关人员";
                   }
                   // For example, a return of -999 gives the failure prefix, the number -999 and
                   // the timeout text.
                   output.MessageText = "交易失败，响应码：" + result + ": " + ResInfo;
                   return output;
               }
           }
           catch (System.Exception ec)
           {
               throw ec;
           }

           //==========  处理返回数据  ===========

               // 第一层分解
                   StringBuilder res = new StringBuilder();
                   // Walks the whole 2048-byte buffer, including trailing zero bytes. Separator
                   // bytes (28) become '|', so the field list can be split on that character. Each
                   // other byte is decoded alone as ASCII, so bytes above 0x7F appear as '?' in
                   // res.
                   foreach (byte data in output_buffer)
                   {
                        if (data == 28)
                            res.Append('|');
                        else
                           res.Append(fun_tran(data));

                   }

               // A second copy decoded as GB2312 keeps any double-byte text readable. It is used
               // only in the log file below.
               str = Encoding.GetEncoding("GB2312").GetString(output_buffer);
               // Field indexes used below count the separators in the reply. Because zero bytes
               // were kept, the last element carries the zero-filled tail of the buffer.
               string[] dataArr = res.ToString().Split('|');
               if (dataArr.Length == 0)
               {
                   output.MessageText = "交易失败，返回参数有问题!";
                   return output;
               }
               // Logs the ASCII view with '|' separators before any field is interpreted.
               GLog.WriteLog("返回" + res.ToString());
               // Both branches leave the two files holding only this call's reply, with the GB2312
               // text in the first file and the '|' view in the second.
               if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
               {
                   File.Delete(Application.StartupPath + "\\returnbank.txt");
                   File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str+"----建行百富MISPOS测试日志");
                   File.Delete(Application.StartupPath + "\\returnbank1.txt");
                   File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", res.ToString() + "----建行百富MISPOS测试日志");
               }
               else
               {
                   File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str + "----建行百富MISPOS测试日志");
                   File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", res.ToString() + "----建行百富MISPOS测试日志");
               }
           // 处理错误应答码

               string MesgId =dataArr[0];

                   // "00" in the first reply field means success. Any other value is passed back
                   // in MessageText with Response 0.
                   if(MesgId == "00")
                   {
                       // Card trades take card, certificate, authorisation and batch data from
                       // fixed reply field positions. Reprints read no reply fields.
                       if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") //消费和退货
                       {
                           // Takes the first 19 characters of field 10 and trims the padding.
                           // Field 10 must be at least 19 characters long, or Substring throws.
                           string cardNo = dataArr[10].Substring(0, 19).Trim();
                           // A blank card field is replaced with a 20-digit placeholder, so CardNo
                           // is never empty on a successful card trade.
                           if (cardNo.Length == 0)
                               cardNo = "99999999999999999999";

                           // Fields 15 and 18 are used whole. The reply must have at least 19
                           // fields, or the index throws.
                           string certNo = dataArr[15];
                           string authCode = dataArr[18];
                           // Only the first 8 characters of field 16 are kept, which matches the
                           // 8-byte field that a later refund copies from Memo.
                           string batch = dataArr[16].Substring(0, 8);

                           // This exact certificate/authorisation/batch form is what the cancel
                           // and refund cases split on '/', so changing the order or the separator
                           // breaks later reversals.
                           string refNo = certNo + "/" + authCode + "/" + batch;  

                           // The amount is echoed from the request, not read from the reply.
                           output.Response = 1;
                           output.CardNo = cardNo;
                           output.Amount = input.Amount;
                           output.ReferenceNo = certNo;
                           output.PrintFile = strprintFile;
                           output.OperID = input.OperID;
                           output.OperName = input.OperName;
                           output.Memo = refNo;
                           output.MessageText = "";

                       }
                       else //打印上笔和指定流水
                       {
                           // A successful reprint returns no card or reference data, only the
                           // receipt path and operator details.
                           output.Response = 1;
                           output.CardNo = "";
                           output.Amount = 0;
                           output.ReferenceNo = "";
                           output.PrintFile = strprintFile;
                           output.OperID = input.OperID;
                           output.OperName = input.OperName;
                           output.Memo = "";
                           output.MessageText = "";
                       }
                   }
                   else
                   {
                       // Response stays 0 here, so callers see failure together with the
                       // terminal's reply code.
                       output.MessageText = "交易失败，响应码：" + MesgId;
                   }

                   return output;
       }

       /// <summary>
       /// Returns a string of count spaces. PadLeft throws for a negative count, which is why
       /// callers clamp with Math.Max.
       /// </summary>
       protected string Space(int count)
       {
           string result = string.Empty.PadLeft(count, ' ');
           return result;
       }
       /// <summary>
       /// Decodes a single byte as ASCII. Values above 0x7F come back as "?" through the encoding's
       /// default replacement, and a zero byte comes back as the NUL character.
       /// </summary>
       private string fun_tran(byte str) 
       {
           byte[] bytestr = new byte[1];
           bytestr[0] = Convert.ToByte(str);
           return Convert.ToString(Encoding.ASCII.GetString(bytestr));

       }
    }
}
