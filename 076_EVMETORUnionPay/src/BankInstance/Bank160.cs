/*
 * Drives a card terminal through the native CardTrans entry point. Request maps each TransType to
 * a one-letter code, and CallMeth turns that code and the BankParm input into a fixed-width
 * request, calls the terminal and parses the reply. When its variable fields fit their widths,
 * each request is 402 characters: a two-character transaction code, fixed slots, an end marker, a
 * 76-character flow number and a 256-character scan area. Every sale opens a mode dialog, and some
 * refunds open a dialog for extra return data. The raw reply goes to returnbank.txt and a dated
 * log, and its first six characters decide success. A successful sale returns a slash-separated
 * Memo that a later cancel or return reads back as input.Memo.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using Newtonsoft.Json;
using TrustPayClient;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Drawing.Imaging;
using System.Web;
using System.Xml.Serialization;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 建设银行银联一体机类
    /// </summary>
    public class Bank160:BankBase
    {        
     
        /// <summary>
        /// 一体机接口
        /// </summary>
        /// <param name="str_input"></param>
        /// <param name="str_output"></param>
        /// <returns></returns>
        [DllImport("sldll.dll")]
        private static extern int CardTrans(
            String str_input,
            StringBuilder str_output
            );

        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank160()
        {
            // These three BankBase properties are the only state the constructor sets. CallMeth
            // keeps no fields, so each call builds its request from scratch.
            this.BankCode = "160";
            this.BankName = "建行银行MIS";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 调用其他方法的接口
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            // Maps the caller's TransType to the letter CallMeth switches on; for example, Pay
            // goes out as "C" and Settle as "0". Cancel and Return pass different letters, but
            // CallMeth handles "D" and "R" in one branch and picks cancel or return itself from
            // the original sale date.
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
                    // Reprinting the last receipt and reprinting a specific transaction share one
                    // code; CallMeth tells them apart by whether input.ReferenceNo is empty.
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.lookup:
                    return CallMeth(input, "F");
                default:
                    // Unknown types return a fresh BankParm that carries only a message, and the
                    // terminal is not called.
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is not longer than num:
        /// ("abcdef", 4) gives "cdef" and ("abc", 4) gives "abc". A null str throws at Length.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int startPos = 0;
            if (str.Length > num)
            {
                startPos = str.Length - num;
                str = str.Substring(startPos, num);
            }
            return str;
        }

        /// <summary>
        /// 调用一体机方法
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            // Response stays 0 on every early return and failure path; only the two success
            // branches near the end set it to 1.
            output.Response = 0;

            string fmtAmt = "";
            
            // Pads the trimmed PosID with spaces to exactly 10 characters, so "P01" becomes "P01"
            // plus seven spaces. A trimmed ID longer than 10 gives Space a negative count, and
            // PadLeft then throws ArgumentOutOfRangeException. The operator ID on the next line
            // follows the same rule.
            string posId = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);          // 上传收银机号
            string cashierId = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);    // 上传操作员号
            
            string refNumber;      //本地交易参考号    
                        
            DateTime currData = System.DateTime.Now;
            refNumber = currData.Year.ToString() +
                        currData.Month.ToString().PadLeft(2, '0') +
                        currData.Day.ToString().PadLeft(2, '0');
            refNumber += currData.Hour.ToString().PadLeft(2, '0') +
                         currData.Minute.ToString().PadLeft(2, '0') +
                         currData.Second.ToString().PadLeft(2, '0');

            //--------------------构造 input 开始--------------------
            //发送部分
            string strInput = "";
            //接收部分
            string strOutput = Util.Space(1024);

            // Output buffer handed to CardTrans, pre-filled with 1024 spaces so it already has
            // that length and capacity when the native code writes into it.
            StringBuilder retStr = new StringBuilder(Space(1024)); 
            //--------------------构造 input 结束--------------------

            //N.交易响应码
            string transType = "00";
            //交易相关信息
            string InfoTrans = "";

            // Receipt path relative to the startup folder. It is deleted before each terminal call
            // and returned as PrintFile on success.
            string hlp_point = @"bank\Receipt.txt";

            // Each branch fills strInput and sets output.TransType. Fields are concatenated in a
            // fixed order, so changing one width shifts every later field in the request.
            switch (ls_transType)
            {
                // 消费
                case "C":   
                    output.TransType = TransType.Pay;
                    // Converts the amount to hundredths and left-pads it to 12 digits: 12.34
                    // becomes 1234 and then "000000001234". Convert.ToInt32 rounds a fractional
                    // hundredth to the nearest integer with ties to even, and any amount above
                    // 21474836.47 overflows and throws.
                    fmtAmt = Convert.ToInt32(input.Amount * 100m).ToString().PadLeft(12, '0');

                    // Blocks on a modal dialog that returns the chosen payment mode in bankNo; the
                    // form is disposed right after that value is read.
                    FrmBankchoose160 frm = new FrmBankchoose160();
                    frm.ShowDialog();
                    string mode = frm.bankNo;
                    frm.Dispose();
                    // Closing the dialog without a choice leaves bankNo empty, so the sale ends
                    // here with Response 0 and nothing is sent.
                    if (string.IsNullOrEmpty(mode))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }
                    // Mode "01" sends transaction code "01" and records "01" in transType. That
                    // value becomes the fourth Memo part, which a later return uses to pick its
                    // request layout.
                    if (mode == "01")
                    {
                        transType = "01";
                        strInput = "01";//交易代码
                        strInput = strInput + fmtAmt;//金额
                        strInput = strInput + Space(6);//交易凭证号
                        strInput = strInput + posId;//收银机号
                        strInput = strInput + cashierId;//操作员
                        strInput = strInput + Space(29);//参考号
                        strInput = strInput + "H";//结束符
                        // PadRight only lengthens: a FlowNo longer than 76 characters is sent
                        // whole and moves the scan field further along, and a null FlowNo throws.
                        strInput = strInput + input.FlowNo.PadRight(76, ' ');//原交易请求流水号
                        strInput = strInput + Space(256);//扫描端口输入
                    }
                    else if (mode == "03")
                    {
                        // Mode "03" uses code "75" with the same layout as mode "01". Its
                        // transType "03" sends a later refund down the "73" path, because that
                        // path runs for any method other than "01".
                        transType = "03";
                        strInput = "75";//交易代码
                        strInput = strInput + fmtAmt;//金额
                        strInput = strInput + Space(6);//交易凭证号
                        strInput = strInput + posId;//收银机号
                        strInput = strInput + cashierId;//操作员
                        strInput = strInput + Space(29);//参考号
                        strInput = strInput + "H";//结束符
                        strInput = strInput + input.FlowNo.PadRight(76, ' ');//原交易请求流水号
                        strInput = strInput + Space(256);//扫描端口输入
                    }
                    else
                    {
                        // Any other mode is expected as text containing '/', and the part after
                        // the first '/' becomes InfoTrans. A mode with no '/' makes modeInfo[1]
                        // throw IndexOutOfRangeException, which this method does not catch.
                        transType = "02";
                        string[] modeInfo = mode.Split('/');
                        InfoTrans = modeInfo[1];
                        strInput = "72";//交易代码
                        strInput = strInput + fmtAmt;//金额
                        strInput = strInput + Space(6);//交易凭证号
                        strInput = strInput + posId;//收银机号
                        strInput = strInput + cashierId;//操作员
                        strInput = strInput + Space(29);//参考号
                        strInput = strInput + "H";//结束符
                        strInput = strInput + input.FlowNo.PadRight(76, ' ');//原交易请求流水号
                        // The 256-character scan area is split into 37 spaces and InfoTrans padded
                        // to 219, so the request keeps the same length as the other sale modes
                        // when InfoTrans fits.
                        strInput = strInput + Space(37);//扫描端口输入
                        strInput = strInput + InfoTrans.PadRight(219, ' ');//扫描端口输入
                    }
                    break;
                case "D":
                case "R": //退货交易
                    // Starts as Cancel and is reassigned below once the day difference decides
                    // between cancel and return.
                    output.TransType = TransType.Cancel;
                    DateTime currDate = System.DateTime.Now.Date;
                    DateTime orgDate = input.OperDate.Date;
                    // Memo is read in the shape this method writes after a successful sale,
                    // voucher/reference/InfoTrans/transType, for example
                    // "000123/123456789012//01". Part 0 is the voucher, part 1 the reference and
                    // part 3 the payment method. A null Memo throws here.
                    string[] orgInfo = input.Memo.Split('/');
                    string returninfo = string.Empty;
                    string orgTraceNo;
                    string orgSeqNo;
                    string pay_method;
                    // A Memo with fewer than four parts has no index 3, so the refund stops with a
                    // message and Response 0.
                    if (orgInfo.Length > 3)
                    {
                        orgTraceNo = orgInfo[0].Trim();
                        orgSeqNo = orgInfo[1].Trim();
                        pay_method = orgInfo[3].Trim();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return output;
                    }
                    // Method "02" needs extra return data typed into a dialog, and an empty entry
                    // stops the refund before any request is built. For other methods returninfo
                    // stays empty and pads to 256 spaces.
                    if (pay_method == "02")
                    {
                        dotNetPOS.FrmBankchooseretinput092 retinput = new dotNetPOS.FrmBankchooseretinput092();
                        retinput.ShowDialog();
                        returninfo = retinput.retinfo;
                        if (string.IsNullOrEmpty(returninfo))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return output;
                        }
                    }
                    // PadRight with '0' appends zeros, so "123" becomes "123000".
                    string origl_traceno = orgTraceNo.Trim().PadRight(6, '0');//原凭证号
                    // The reference is padded the same way to 15 characters; a 12-character
                    // reference gains three trailing zeros.
                    string origl_seqno = orgSeqNo.Trim().PadRight(15, '0');//参考号
                    // Original sale date as yyyyMMdd, with month and day each padded to two
                    // digits.
                    string txndate = orgDate.Year.ToString() + orgDate.Month.ToString().PadLeft(2, '0') + orgDate.Day.ToString().PadLeft(2, '0');//交易日期
                    // Whole days between today and the original sale date, both cut to midnight. A
                    // sale from earlier today gives 0 and one from yesterday gives 1.
                    int mins = (currDate - orgDate).Days;//相隔天数              
                    fmtAmt = Convert.ToInt32(input.Amount * 100m).ToString().PadLeft(12, '0');  
                                   
                    // Only a same-day original (difference 0) is cancelled by voucher. An older
                    // original, or one dated in the future with a negative difference, goes to the
                    // return branch.
                    if (mins >= 0 && mins < 1) //直接使用原系统跟踪号进行撤销
                    {
                        output.TransType = TransType.Cancel;//整笔交易撤销
                        if (pay_method == "01")
                        {
                            // Card cancel code "02" puts the original voucher in the six-character
                            // voucher slot and leaves the reference slot blank.
                            strInput = "02";//交易代码
                            strInput = strInput + fmtAmt;//金额
                            strInput = strInput + origl_traceno;//原凭证号
                            strInput = strInput + posId;//收银机号
                            strInput = strInput + cashierId;//操作员
                            strInput = strInput + Space(29);//参考号
                            strInput = strInput + "H";//结束符
                            strInput = strInput + input.FlowNo.PadRight(76, ' ');//原交易请求流水号
                            strInput = strInput + Space(256);//扫描端口输入                               
                        }
                        else
                        {
                            // In the non-card cancel, the 55 spaces cover voucher, register,
                            // operator and reference (6 + 10 + 10 + 29). The "H" marker therefore
                            // still sits at character 69 as in the card layouts, and the scan area
                            // carries returninfo.
                            strInput = "73";//交易代码
                            strInput = strInput + fmtAmt;//金额
                            strInput = strInput + Space(55);//交易凭证号
                            strInput = strInput + "H";//结束符
                            strInput = strInput + input.FlowNo.PadRight(76, ' ');//原交易请求流水号
                            strInput = strInput + returninfo.PadRight(256, ' ');//扫描端口输入
                            // returnbank_ex.txt in the startup folder ends up holding only this
                            // request followed by a fixed text suffix.
                            if (File.Exists(Application.StartupPath + @"\returnbank_ex.txt"))
                            {
                                File.Delete(Application.StartupPath + @"\returnbank_ex.txt");
                                File.WriteAllText(Application.StartupPath + @"\returnbank_ex.txt", strInput + @"样例测试日志");
                            }
                            else
                            {
                                File.WriteAllText(Application.StartupPath + @"\returnbank_ex.txt", strInput + @"样例测试日志");
                            }
                        }
                    }
                    else //按原系统单号退货
                    {
                        output.TransType = TransType.Return;//按原系统单号
                        if (pay_method == "01")
                        {
                            // Card return code "09" fills the 29-character reference area with the
                            // 15-character reference, a 6-space authorization slot and the 8-digit
                            // original date (15 + 6 + 8 = 29), which keeps the 402-character
                            // layout.
                            strInput = "09";//交易代码
                            strInput = strInput + fmtAmt;//金额
                            strInput = strInput + Space(6);//原交易凭证号
                            strInput = strInput + posId;//收银机号
                            strInput = strInput + cashierId;//操作员
                            strInput = strInput + origl_seqno;//参考号
                            strInput = strInput + Space(6);//授权号
                            strInput = strInput + txndate;//原交易日期yyyymmdd
                            strInput = strInput + "H";//结束符
                            strInput = strInput + input.FlowNo.PadRight(76, ' ');//原交易请求流水号
                            strInput = strInput + Space(256);//扫描端口输入                                
                        }
                        else
                        {
                            // Matches the same-day non-card request exactly; only output.TransType
                            // differs, Return here instead of Cancel.
                            strInput = "73";//交易代码
                            strInput = strInput + fmtAmt;//金额
                            strInput = strInput + Space(55);//交易凭证号
                            strInput = strInput + "H";//结束符
                            strInput = strInput + input.FlowNo.PadRight(76, ' ');//原交易请求流水号
                            strInput = strInput + returninfo.PadRight(256, ' ');//扫描端口输入
                            if (File.Exists(Application.StartupPath + @"\returnbank_ex.txt"))
                            {
                                File.Delete(Application.StartupPath + @"\returnbank_ex.txt");
                                File.WriteAllText(Application.StartupPath + @"\returnbank_ex.txt", strInput + @"样例测试日志");
                            }
                            else
                            {
                                File.WriteAllText(Application.StartupPath + @"\returnbank_ex.txt", strInput + @"样例测试日志");
                            }
                        }
                    }
                    break;
                //查询交易
                case "I":
                    // Query code "03" sends 12 spaces for the amount and no voucher.
                    output.TransType = TransType.Query;
                    strInput = "03";//交易代码
                    strInput = strInput + Space(12); ;//金额
                    strInput = strInput + Space(6);//交易凭证号
                    strInput = strInput + posId;//收银机号
                    strInput = strInput + cashierId;//操作员
                    strInput = strInput + Space(29);//参考号
                    strInput = strInput + "H";//结束符
                    // With no original flow number, the current time down to ten-thousandths of a
                    // second (18 characters) fills the flow field and is padded to 76.
                    strInput = strInput + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ');//原交易请求流水号
                    strInput = strInput + Space(256);//扫描端口输入 
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    // Settlement code "14" uses the same blank layout as the query and differs
                    // only in the code.
                    strInput = "14";//交易代码
                    strInput = strInput + Space(12); ;//金额
                    strInput = strInput + Space(6);//交易凭证号
                    strInput = strInput + posId;//收银机号
                    strInput = strInput + cashierId;//操作员
                    strInput = strInput + Space(29);//参考号
                    strInput = strInput + "H";//结束符
                    strInput = strInput + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ');//原交易请求流水号
                    strInput = strInput + Space(256);//扫描端口输入 
                    break;
                // 补打
                case "P":
                    // Starts as PrintTheTrans and becomes PrintLast when ReferenceNo is empty; a
                    // null ReferenceNo throws at Length.
                    output.TransType = TransType.PrintTheTrans;
                    if (input.ReferenceNo.Length == 0)
                    {
                        output.TransType = TransType.PrintLast;
                        strInput = "12";//交易代码
                        strInput = strInput + Space(12);//金额
                        strInput = strInput + "".PadRight(6, ' ');//交易凭证号
                        strInput = strInput + posId;//收银机号
                        strInput = strInput + cashierId;//操作员
                        strInput = strInput + Space(29);//参考号
                        strInput = strInput + "H";//结束符
                        strInput = strInput + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ');//原交易请求流水号
                        strInput = strInput + Space(256);//扫描端口输入 
                    }

                    strInput = "12";//交易代码
                    strInput = strInput + Space(12); ;//金额
                    // Voucher number is the last 6 characters of ReferenceNo, or left-padded with
                    // '0' if shorter.
                    strInput = strInput + Util.fun(input.ReferenceNo, 6, '0', true);//交易凭证号
                    strInput = strInput + posId;//收银机号
                    strInput = strInput + cashierId;//操作员
                    strInput = strInput + Space(29);//参考号
                    strInput = strInput + "H";//结束符
                    strInput = strInput + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ');//原交易请求流水号
                    strInput = strInput + Space(256);//扫描端口输入 
                    break;
                case "F":
                    // Code "74" uses 67 spaces where other layouts hold amount, voucher, register,
                    // operator and reference (12 + 6 + 10 + 10 + 29), and ends that header with
                    // "U" instead of "H". With a ReferenceNo, the reference fills the first 37
                    // characters of the scan area.
                    if (input.ReferenceNo.Length == 0)
                    {
                        output.TransType = TransType.lookup;
                        strInput = "74";//交易代码
                        strInput = strInput + Space(67);//金额
                        strInput = strInput + "U";//结束符
                        strInput = strInput + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ');//原交易请求流水号
                        strInput = strInput + Space(256);//扫描端口输入 
                    }
                    else
                    {
                        strInput = "74";//交易代码
                        strInput = strInput + Space(67);//金额
                        strInput = strInput + "U";//结束符
                        strInput = strInput + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ');//原交易请求流水号
                        strInput = strInput + input.ReferenceNo.PadRight(37, ' ');//扫描端口输入(原系统参考号)
                        strInput = strInput + Space(219);//扫描端口输入 
                    }
                    break;
                default:
                    // Letters not listed above end the call before any file is touched.
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                strOutput = "";

                // Removes any receipt left by an earlier call before CardTrans runs.
                if (File.Exists(Application.StartupPath + @"\" + hlp_point))
                {
                    File.Delete(Application.StartupPath + @"\" + hlp_point);
                }
                // Synchronous native call. Success is judged below from the reply text in retStr,
                // not from the int it returns.
                CardTrans(strInput, retStr);

             
            }
            catch (System.Exception exp)
            {
                // Any exception from the native call goes to the caller, and none of the logging
                // below runs for it.
                throw exp;
            }

            strOutput = retStr.ToString();

            //应答码
            string resCode = strOutput.Substring(0, 6);
            // Reply fields are located by byte position in GB2312, where a Chinese character takes
            // two bytes. The reply is therefore re-encoded and sliced by bytes rather than by
            // string index. A reply shorter than six characters has already thrown at the
            // Substring above.
            Encoding ascci = System.Text.Encoding.GetEncoding("GB2312");
            byte[] encodedBytes = ascci.GetBytes(strOutput);
            // Bytes 6 to 45 hold the terminal's message text, which is added to the failure
            // message. A reply that encodes to fewer than 46 bytes throws
            // ArgumentOutOfRangeException here, before anything is logged.
            string errinfo = ascci.GetString(encodedBytes, 6, 40).Trim();
            // returnbank.txt is replaced by the raw reply plus a fixed suffix on every call that
            // gets this far.
            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", strOutput + @"样例测试日志" + "\r\n");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", strOutput + @"样例测试日志");
            }


            #region 记录日志



            System.IO.FileStream fStream = null;
            System.IO.StreamWriter fos = null;
            // The banklog folder is created when missing. Each day gets its own file named by
            // date, and each call appends one START/END block holding the raw reply.
            if (!Directory.Exists(Application.StartupPath + @"\banklog"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\banklog");
            }
            fStream = new System.IO.FileStream(Application.StartupPath + @"\banklog\" + System.DateTime.Now.ToString("yyyy-MM-dd") + ".txt", System.IO.FileMode.Append, System.IO.FileAccess.Write);
            fos = new System.IO.StreamWriter(fStream);

            fos.WriteLine("--------------------------" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START --------------------------");
            fos.WriteLine(strOutput);
            fos.WriteLine("--------------------------" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END --------------------------\r\n");
            fos.Close();
            fStream.Close();

            #endregion

            // "000000" is the only success code; anything else returns Response 0 with the code
            // and message text.
            if (resCode == "000000")
            {
                // Only sale, cancel and return extract card data and build a Memo. Every other
                // successful transaction returns the raw reply as its message.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //卡号
                    string cardNo = "";
                    //签购单打印参数
                    string trace_no = "";
                    string date_txn = "";
                    string aqsn = "";
                    string amt_txn = "";
                    try
                    {
                        // Byte slices: card number 64-82, amount 131-142, voucher 46-51, reference
                        // 89-100. The voucher and reference become the first two Memo parts that a
                        // later refund reads.
                        cardNo = ascci.GetString(encodedBytes, 64, 19).Trim();
                        //交易金额
                        amt_txn = ascci.GetString(encodedBytes, 131, 12);
                        //16位单号
                        trace_no = ascci.GetString(encodedBytes, 46, 6);
                        //参考号
                        aqsn = ascci.GetString(encodedBytes, 89, 12);
                        
                        // A blank card field is replaced by nineteen 9s, so CardNo is not empty on
                        // this success path.
                        if (cardNo.Trim() == "")
                        {
                            cardNo = "9999999999999999999";
                        }

                        // Convert.ToDecimal throws on a non-numeric amount field, which sends
                        // control to the catch below and fails the call with Response 0.
                        Math.Round(Convert.ToDecimal(amt_txn) / 100m, 2);

                    }
                    catch (Exception err)
                    {
                        output.MessageText = "转换截取失败：" + err.Message;
                        return output;
                    }
                    //退货时返回时一下几个消息
                    string memo = trace_no + "/" + aqsn + "/" + InfoTrans + "/" + transType;

                    // ReferenceNo receives the six-character voucher, the same value stored first
                    // in Memo.
                    output.Response = 1;
                    output.CardNo = cardNo;
                    // Amount echoes the requested amount rather than the amount sliced from the
                    // reply.
                    output.Amount = input.Amount;
                    output.ReferenceNo = trace_no;
                    output.PrintFile = hlp_point;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;
                    output.MessageText = "";
                }
                else
                {
                    // Other successful transactions return zero amount and empty card fields, with
                    // the whole raw reply in MessageText.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0m;
                    output.ReferenceNo = "";
                    output.PrintFile = hlp_point;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = strOutput;
                }
            }
            else
            {

                // Failure keeps Response 0, and the message joins the six-character code with the
                // trimmed text from bytes 6-45.
                output.MessageText = "交易失败，响应码：" + resCode + errinfo;
            }
            return output;
        }

      
        /// <summary>
        /// 补充字符串为固定长度(右补空格)
        /// </summary>
        /// <param name="str"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces: 0 gives an empty string, and a negative count throws
            // ArgumentOutOfRangeException. Most blank fixed-width slots in CallMeth are built with
            // it.
            return "".PadLeft(count, ' ');
        }

    }
}
