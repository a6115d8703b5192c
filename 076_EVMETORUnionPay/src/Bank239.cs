/*
 * Drives a bank POS terminal through an unmanaged DLL for payments, same-day cancels, later
 * refunds, queries, sign-in, reprints and settlement. Request turns the requested transaction type
 * into a one-letter code and hands it to CallMeth. CallMeth builds a fixed-order text request from
 * padded fields, shows dialogs when the cashier must choose a payment method or enter refund QR
 * data, calls the DLL's card_trans export, and decodes the reply from GB2312 byte offsets. A
 * successful pay writes a slash-separated Memo, and a later cancel or refund splits that Memo to
 * recover the original reference, time, amount and scan type.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using misDLL;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    //中原银行银联POS
    public class Bank239 : BankBase
    {
       
        /// <summary>
        /// Sets this bank's code and display name and turns NeedRefNo off for this terminal.
        /// </summary>
        public Bank239()
        {
            this.BankCode = "239";
            this.BankName = "中原银行";
            NeedRefNo = false;
        }
        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on, for example Pay to "C"
        /// and Settle to "0"; any other type returns a new BankParm that carries only an error
        /// message.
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
                    return CallMeth(input, "F");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Signature of the DLL's card_trans export: the request goes in the first builder and the
        /// terminal writes its reply into the second.
        /// </summary>
        public delegate int Compile(StringBuilder szSendStr, StringBuilder szReciveStr);
        /// <summary>
        /// 适用与调用Dll方法集合集合
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            // Response starts at 0, and only the two success branches near the end set it to 1, so
            // every early return reports failure with just MessageText filled.
            BankParm result;
            result = new BankParm();
            result.Response = 0;
            string ls_sndpkglen = "01";        //发送报文总长度
            string ls_sndpkgtype = Space(2);       //发送报文标识类型  --根据交易变化
            string ls_stan = Space(38);        //系统跟踪号
            string ls_msg = Space(108);        //Msg域
            string ls_amt = Space(12);         //交易金额
            string ls_voucherno = Space(6);    //交易凭证号
            string ls_transdate = Space(12);   //交易日期
            string ls_mac = Space(6);          //mac值
            string trace = Space(6);           //交易序号
            string ll_time = Space(6);         //交易时间
            string ls_posid = Space(6);        //终端号
            string TransIndex = Space(6);      //交易流水号
            string ls_transIndex = "010000";   //对应的pos交易流水号 用于查单
            string ls_payType = Space(40);     //收款方式



            // Pads the terminal id on the right to six characters, for example "A1" becomes "A1"
            // followed by four spaces.
            ls_posid = input.PosID.Trim() + Space(6 - input.PosID.Trim().Length);
            string ls_scan_type = "00";  //00银行卡、02支付宝 03微信 01银联码  这个参数要通过扫码枪扫描判断类型 
            // A cancel or refund takes the scan type from the last two characters of the original
            // Memo. The success path below ends Memo with "/" and this code, for example
            // ".../1234/03" gives "03".
            if (ls_transType == "D" || ls_transType == "R")
            {

                //退款原交易的类型
                ls_scan_type = GetLastStr(input.Memo, 2);

            }
            else if (ls_transType == "I" || ls_transType == "A" || ls_transType == "F")
            {
                 // Query, sign-in and last-receipt reprint always go as bank card, whatever the
                 // default was.
                 ls_scan_type = "00";
            }
            // Receipt file path that is returned in PrintFile; settlement switches it to
            // settle.txt below.
            string filename = @"c:\dat\PrintReceipt.txt";
            string req_buffer = "";
            // The reply buffer is filled with 1024 spaces so the DLL receives a 1024-character
            // buffer to write into.
            StringBuilder resp_buffer = new StringBuilder(1024);
            string respStr = Util.Space(1024);
            resp_buffer.Append(respStr);
            DateTime systime = DateTime.Now;
            #region 拼接发送报文
            // Two-digit year, then month and day, each zero-padded to two digits, giving six
            // characters.
            trace = systime.Year.ToString().Substring(2, 2) + systime.Month.ToString().PadLeft(2, '0') + systime.Day.ToString().PadLeft(2, '0');
            ll_time = systime.Hour.ToString().PadLeft(2, '0') + systime.Minute.ToString().PadLeft(2, '0') + systime.Second.ToString().PadLeft(2, '0');

            // Seconds since midnight, zero-padded to 6 digits, so 13:05:09 gives 47109, sent as
            // "047109". This reads systime, so it matches ll_time.
            int iTime = 0;
            iTime += systime.Hour * 3600;
            iTime += systime.Minute * 60;
            iTime += systime.Second;
            TransIndex = iTime.ToString().PadLeft(6, '0');
            #endregion

            #region 简单的交易报交易类型赋值
            switch (ls_transType)
            {
                case "C":   //消费        
                    result.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to twelve digits: 12.34 becomes 1234 and is
                    // sent as "000000001234".
                    int tempA = Convert.ToInt32(input.Amount * 100);
                    ls_amt = tempA.ToString().PadLeft(12, '0');

                    FrmBankchoose064 frmBc = new FrmBankchoose064();
                    frmBc.ShowDialog();
                    string str_payType = frmBc.bankNo;
                    // Closing the chooser without a choice leaves bankNo null or empty, and the
                    // method stops with Response 0.
                    if (str_payType == null || str_payType == "")
                    {
                        MessageBox.Show("未选择交易方式！");
                        return result;
                    }
                    // Only the exact text "银行卡01" counts as a bank card; any other choice must
                    // start with "POS".
                    if (str_payType == "银行卡01")
                    {
                        ls_scan_type = "00";
                        ls_sndpkgtype = "30";
                    }
                    else if (str_payType.Substring(0, 3) == "POS")
                    {
                        // For a "POS/..." choice, the piece after the first slash goes to
                        // Util.confirmPayType, and the name it returns picks scan code 02, 03 or
                        // 01. Any other name ends the call with an error.
                        string[] array = str_payType.Split('/');
                        string bankcard = array[1];
                        string typeName = Util.confirmPayType(bankcard);
                        
                        if (typeName == "支付宝")
                        {
                            ls_scan_type = "02";
                        }
                        else if (typeName == "微信")
                        {
                            ls_scan_type = "03";
                        }
                        else if (typeName == "银联码")
                        {
                            ls_scan_type = "01";
                        }
                        else
                        {
                            result.MessageText = "只支持微信支付宝银联二维码！";
                            return result;
                        }
                        // The trimmed piece after the slash is sent as the payment-method field,
                        // replacing the forty blank spaces.
                        ls_payType =bankcard.Trim();
                        ls_sndpkgtype = "11";
                    }
                    else
                    {
                        MessageBox.Show("未选择交易方式！");
                        return result;
                    }
                    break;
                case "D": //撤销
                case "R":
                    result.TransType = TransType.Cancel;
                    DateTime nowDate = DateTime.Now.Date;
                    DateTime inputDate = input.OperDate.Date;
                    // Expects the Memo layout that a successful pay writes below: scan name /
                    // reference number / time / amount in cents / scan code. Index 1 becomes the
                    // voucher number, index 2 the original index, and index 3 is compared with the
                    // refund amount.
                    string[] arrbc = input.Memo.Split('/');

                    //需要做当天退款交易
                    //接口需要的流水号 当前流水
                    //接口需要的参考号 pos交易流水号

                    if (arrbc.Length >= 5)
                    {
                        ls_voucherno = arrbc[1];
                        ls_transIndex = arrbc[2];
                    }
                    else
                    {
                        result.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return result;
                    }
                    // Both dates were cut to midnight, so Days is 0 only when the original
                    // transaction is from today.
                    TimeSpan ts = nowDate - inputDate;


                    // The same cents value is kept once unpadded, to compare with Memo's amount,
                    // and once padded to twelve digits for the amount field.
                    int tempB = Convert.ToInt32(input.Amount * 100);
                    req_buffer = tempB.ToString();
                    int tempC = Convert.ToInt32(input.Amount * 100);
                    ls_amt = tempC.ToString().PadLeft(12, '0');
                    
                    ls_mac = ls_transIndex;//退款交易流水号     

                    // QR refunds use packet type 21 and need QR data typed into a dialog. The 40
                    // and 60 types below apply only to bank cards, so 21 stays for QR codes.
                    if (ls_scan_type == "01" || ls_scan_type == "02" || ls_scan_type == "03") //二维码支付退款操作
                    {
                        ls_sndpkgtype = "21";//退款交易二维码
                        FrmBankchooseretinput057 frmInput = new FrmBankchooseretinput057();
                        frmInput.ShowDialog();
                        string str_temp = frmInput.retinfo;
                        if (str_temp == null||str_temp=="")
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return result;
                        }
                        ls_payType = str_temp;
                    }
                    // Same-day reversals become a Cancel. If the date is earlier, or later than
                    // today, they become a Return.
                    if (ts.Days >= 0 && ts.Days < 1)
                    {
                      
                        //当天非整单还需要将退款金额传入，2014-10-11
                        if(arrbc[3] != req_buffer)
                        {
                            result.MessageText = "当天非整单，请使用全退或第二天退货！";
                            return result;
                        }
                        result.TransType = TransType.Cancel;
                        if(ls_scan_type =="00")
                        {
                            ls_sndpkgtype = "40";
                        }
                    }
                    else
                    {
                        result.TransType = TransType.Return;
                        if(ls_scan_type == "00")
                        {
                            ls_sndpkgtype = "60";
                        }
                        
                    }

                    break;
                case "I"://查询
                    result.TransType = TransType.Query;
                    ls_sndpkgtype = "80";   //查询余额、明细
                    break;
                case "P":
                    result.TransType = TransType.PrintTheTrans;

                    ls_sndpkgtype = "70";
                    // Reprint needs a receipt number of exactly six characters. Both failure
                    // branches give the same message, and only that number and packet type 70 go
                    // out.
                    if (input.ReferenceNo.Length == 6 && input.ReferenceNo.Length > 0)
                    {
                        ls_voucherno = input.ReferenceNo.Substring(0, 6);
                    }
                    else
                    {
                        if(input.ReferenceNo.Length ==0)
                        {
                            result.MessageText = "请输入6位票据号进行打印!";
                            return result;
                        }
                        else
                        {
                            result.MessageText = "请输入6位票据号进行打印!";
                            return result;
                        }
                        
                    }
                    break;
                case "A":   //签到           
                    result.TransType = TransType.SignIn;
                    ls_sndpkgtype = "91";
                    break;

                
                case "F":
                    result.TransType = TransType.PrintLast;
                    ls_sndpkgtype = "93";
                    // Last-receipt reprint has the same six-character rule as above but sends
                    // packet type 93.
                    if (input.ReferenceNo.Length == 6 && input.ReferenceNo.Length > 0)
                    {
                        ls_voucherno = input.ReferenceNo.Substring(0, 6);
                    }
                    else
                    {
                        if(input.ReferenceNo.Length ==0)
                        {
                            result.MessageText = "请输入6位票据号进行打印!";
                            return result;
                        }
                        else
                        {
                            result.MessageText = "请输入6位票据号进行打印!";
                            return result;
                        }
                    }
                    break;
                case "0":
                    result.TransType = TransType.Settle;
                    ls_sndpkgtype = "92";
                    // Settlement uses its own output file, so the result's PrintFile points to the
                    // settlement report and not the receipt.
                    filename = @"c:\dat\settle.txt";
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;

            }
            #endregion


            #region 拼接发送报文
            try
            {

                // Deleting the file before the call means the file left at PrintFile cannot be a
                // receipt from an earlier transaction.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                // Fields are joined with no separators, so every field must keep its width. With
                // all defaults in place the request is 255 characters, but the voucher number and
                // payment method can change its length when they come from Memo or a dialog.
                req_buffer = ls_sndpkglen + //01 01           发送报文总长度
                             ls_sndpkgtype + // 02 02         发送报文标识类型  --根据交易变化
                             ls_stan + //03 38            系统跟踪号
                             ls_msg + //04 108            Msg域
                             ls_amt + //05 12             交易金额
                             ls_voucherno + //06 6         交易凭证号
                             ls_transdate + //07 12         交易日期
                             ls_mac + //08 6               mac值
                             trace + //09 6               交易序号 日期
                             ll_time + //10 6              交易时间
                             ls_posid + //15 6             终端号
                             TransIndex +  //取当前时间段为交易流水号
                               "010000" + //16 6             交易流水号
                             ls_payType;//28 40            收款方式

                GLog.WriteLog("请求入参:" + req_buffer.ToString());
            #endregion
                int l_length = req_buffer.Length;
                // The request is copied into a builder with capacity 1024 because the delegate's
                // parameters are StringBuilders.
                StringBuilder req_bufferMsg = new StringBuilder(req_buffer, 1024);

                try
                {
                    // Loads the DLL from a fixed path and binds card_trans to the Compile
                    // delegate. Any failure to load or call it is turned into a "connection
                    // failed" message with Response 0.
                    DllInvoke dll = new DllInvoke(@"c:\dat\DLL_MIS_PRJ.dll");
                    Bank239.Compile BnpostestApi = (Bank239.Compile)dll.Invoke("card_trans", typeof(Bank239.Compile));
                    BnpostestApi.Invoke(req_bufferMsg, resp_buffer);
                }
                catch (Exception ex)
                {
                    string retinfo = "连接银联pos失败:" + ex.Message;
                    result.MessageText = retinfo;
                    return result;
                }
                respStr = resp_buffer.ToString();
                GLog.WriteLog("返回出参:" + respStr.ToString());

            }
            catch (Exception ex)
            {
                string retinfo = "连接银联pos失败:" + ex.Message;
                result.MessageText = retinfo;
                return result;
            }

            //返回dll调用所有报文内容到respStr变量中，解析报文
            if (respStr.Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }
            //将返回的数据进行解码，由于返回中含有中文，dot.net平台下会出现解码异常，故用gb2312码解释
            Encoding gbk = Encoding.GetEncoding("GB2312");
            byte[] lBuf = gbk.GetBytes(respStr);
            // Bytes 4–5 hold the terminal's return code, and only "00" is treated as success.
            string rs = gbk.GetString(lBuf, 4, 2);//返回码
            if (rs == "00")
            {
                try
                {
                    #region 银联POS交易时返回的报文解码
                    // Pay, cancel and refund fill the full result. Any exception while slicing the
                    // reply, for example a reply that is too short, is caught below and reported
                    // as a failure.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {

                        string lscardno = string.Empty;
                        string lsrefno = string.Empty;
                        string lstime = string.Empty;
                        string scan_type = string.Empty;
                        // Card number is bytes 69–87. If it is blank it is replaced by twenty
                        // nines so CardNo is never empty on success.
                        lscardno = gbk.GetString(lBuf, 69, 19).Trim();//返回的卡号
                        if (lscardno.Trim().Length == 0)
                            lscardno = "99999999999999999999";

                        // Reference number is bytes 130–135 and transaction time is bytes 112–117
                        // of the reply.
                        lsrefno = gbk.GetString(lBuf, 130, 6);//返回的参考号
                        lstime = gbk.GetString(lBuf, 112, 6);//返回的交易时间
                        int tempA = Convert.ToInt32(input.Amount * 100);
                        string amt = tempA.ToString();

                        //对退款打二维码退款的情况进行处理
                        if( ls_scan_type == "00"){
                            scan_type = "银联|银联卡";
                        }
                        else if ( ls_scan_type == "02"){
                            scan_type = "银联|支付宝";
                        }

                        else if ( ls_scan_type == "03"){
                            scan_type = "银联|微信";
                        } 
                        else if ( ls_scan_type == "01")
                        {
                            scan_type = "银联|银联码";
                        } 
                        // Builds the Memo that a later cancel or refund splits on "/", for example
                        // "银联|微信/123456/130509/1234/03". The last field is the two-digit scan code
                        // that GetLastStr reads back.
                        string log = scan_type+"/" + lsrefno + "/" + lstime + "/" + amt + "/"+ls_scan_type;
                        result.Response = 1;
                        result.CardNo = lscardno;   //returned value;
                        result.Amount = input.Amount;
                        result.ReferenceNo = lsrefno;//returned value;
                        result.PrintFile = filename;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = log;
                        result.MessageText = "";
                        result.OperDate = DateTime.Now;
                    }
                    else
                    {
                        // Query, sign-in, reprint and settlement succeed with no card, reference
                        // or amount, and return only the file path and the operator.
                        result.Response = 1;
                        result.CardNo = "";   //returned value;
                        result.Amount = 0;
                        result.ReferenceNo = "";//returned value;
                        result.PrintFile = filename;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = "";

                    }
                    #endregion

                }
                catch (Exception ex)
                {
                    string retinfo = "连接银联pos失败:" + ex.Message;
                    result.MessageText = retinfo;
                    result.Response = 0;
                    return result;
                }
            }
            else
            {
                // On failure the message joins the return code with bytes 6–45 of the reply, which
                // hold the terminal's text.
                result.MessageText = "交易失败，响应码：" + rs + gbk.GetString(lBuf, 6, 40);
                return result;
            }
            return result;
        }

        #region 扩展方法
        /// <summary>
        /// 生成指定长度的空格字符串
        /// </summary>
        /// <param name="count">空格数</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Pads an empty string to count spaces, so Space(6) is six blanks. A negative count
            // makes PadLeft throw ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// 取字符串后几位
        /// </summary>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            // Strings no longer than num come back unchanged, so "02" stays "02" and "abc/02"
            // gives "02".
            if (str.Length > num)
            {
                start = str.Length - num;//startIndex
                str = str.Substring(start, num);//startIndex,Length
            }
            return str;
        }


        /// <summary>
        /// Joins the decimal value of each ASCII byte with no separator, so "AB" becomes "6566".
        /// Characters outside ASCII become 63, and an empty input returns null because the loop
        /// never runs.
        /// </summary>
        private string converttoacsstring(string str2)
        {
            byte[] Buf = System.Text.Encoding.ASCII.GetBytes(str2);//转换byte[] 
            string result = null;
            for (int i = 0; i < Buf.Length; i++)//逐字节变为十进制字符串 
            {
                int int32 = Buf[i];
                result += Convert.ToString(int32);
            }
            return result;
        }

        #endregion
    }
}
