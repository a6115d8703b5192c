/*
 * Runs card, scan-to-pay and refund transactions for a checkout through three channels: a native
 * terminal DLL, an external scan-payment program that reports back through an INI file, and an
 * XML-over-TCP platform used to refund online payments. Request turns the caller's TransType into
 * a one-letter code. CallMeth builds the matching request, sends it and turns the reply into a
 * BankParm whose Response is 1 only on success. Card requests are byte buffers of ASCII fields
 * separated by 0x1C and share one send-and-parse tail, while the online paths return early with
 * their own results. The Memo written on a successful sale is what a later refund splits on '/' to
 * pick its channel and recover the original references, and WritePrintFiles turns a two-part Memo
 * into the BankPrint.txt receipt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行MISPOS
    /// </summary>
    public class Bank303 : BankBase
    {

 
        #region Dll引用
        /// <summary>
        /// ccbDoTradeSingle takes a NUL-terminated config path, the request buffer and an output
        /// buffer owned by the caller; CallMeth passes 2048-byte arrays for both, treats a return
        /// of 0 as success and reads the reply from str_output afterwards.
        /// </summary>
        [DllImport("c:\\gmc\\Proxydll.DLL", EntryPoint = "ccbDoTradeSingle", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output);
        #endregion

        /// <summary>
        /// Win32 INI writer, used through SetLocalSysParam to blank keys in bankinfos.ini before
        /// the scan program runs.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        /// <summary>
        /// Win32 INI reader; when the key is absent it copies strDef into retVal, cut to fit iSize
        /// characters.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);


        /// <summary>
        /// Only sets the identity fields inherited from BankBase; no file, port or connection is
        /// touched until a request is made.
        /// </summary>
        public Bank303()
        {
            this.BankCode = "303";
            this.BankName = "建行MISPOS(V1.0.9)+互联网被扫支付(V1.8)+外联平台(V5.6)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the code CallMeth switches on: Pay C, Cancel D, Return
        /// R, Query I, SignIn A, both print types P and Settle 0. For card payments Cancel and
        /// Return share one path in CallMeth, where the age of the original sale, not this choice,
        /// decides whether a void or a return is sent.
        /// </summary>
        public override EVMETOR.UnionPay.BankParm Request(EVMETOR.UnionPay.BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    // An unsupported type gets a fresh BankParm whose only set field is the
                    // message text.
                    return new BankParm { MessageText = "没有此接口" };
            }
        }


 



        //统一发报文
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // CallMeth starts from a result with Response 0, so every early return is a failure
            // that carries only MessageText; Response becomes 1 only on the success paths.
            BankParm ret = new BankParm();
            ret.Response = 0;

            string ls_amount = string.Empty;
            string ls_PosID = input.PosID.Trim() + Space(4 - input.PosID.Trim().Length);
            string ls_OpeId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            string ConfigFile = "c:\\gmc\\config.ini";
            string toPrint = "c:\\gmc\\toprint.txt";
            string ls_FlowNo = input.FlowNo.Trim().PadLeft(20, '0'); // L3流水号
            string operdate = string.Empty;
            string _CISnumber = string.Empty; //CIS卡号
            string sendMsg = string.Empty;


            // Request buffer for the terminal; bytes that are never written stay 0, so a request
            // is its fields up to the last separator followed by NUL padding, which the request
            // log trims off.
            byte[] inpdata = new byte[2048]; //请求报文
            // Reply buffer filled during the DLL call; all 2048 bytes are parsed later, trailing
            // zeros included.
            byte[] outdata = new byte[2048];

            // 0x1C separates fields in both directions; an empty field is simply two separators in
            // a row.
            byte[] split = new byte[1] { 0x1C };
            string transtype = string.Empty;
            string cycle = string.Empty;
            string isneedprint = string.Empty;
            string amount = string.Empty;
            string chequeno = string.Empty;
            // refno and authno start as 12 and 8 spaces and are replaced from the Memo on card
            // refunds.
            string refno = Space(12);
            string authno = Space(8);
            // banktype defaults to the card channel; a sale replaces it with the cashier's choice
            // and a refund with the value recovered from the Memo.
            string banktype = "银联卡"; //银联扫 微信  支付宝

            #region 报文赋值


            operdate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0'); //记录交易时间

            string RRN = "".PadRight(12, '0'); //销售点输入方式码
            string Note = string.Empty; // 备注
            string _receiptno = string.Empty; // 签购单流水号
            #endregion

            switch (ls_transType)
            {
                case "C": // 消费
                    #region C-消费

                    // Amount in cents, rounded to the nearest whole cent and left-padded to 12
                    // digits: 12.34 becomes 1234 and then "000000001234". An amount above
                    // int.MaxValue cents makes Convert.ToInt32 throw.
                    int amt = Convert.ToInt32(input.Amount*100);
                    amount = amt.ToString().PadLeft(12, '0'); 
                    ret.TransType = TransType.Pay;

                    //选择付款方式
                    FrmBankchoose224 f = new FrmBankchoose224();
                    // The dialog blocks until it is closed; its bankNo then selects the channel,
                    // and an empty or null value means the cashier backed out, which ends the sale
                    // with Response 0 before anything is sent.
                    f.ShowDialog();
                    banktype = f.bankNo;
                    if (string.IsNullOrEmpty(banktype))
                    {
                        ret.MessageText ="收银员取消交易";
                        return ret;
                    }

                    // The four card-style choices go to the terminal DLL, the three online choices
                    // go to the external scan program, and any other value fails.
                    if (banktype == "银联卡" || banktype=="银联" || banktype=="立减银行卡" || banktype=="立减二维码")
                    {

                    #region 卡支付（V1.0.9）


                    // Sale request with cycle "01", transtype "1" and print flag "1"; apart from
                    // these three values only the amount carries data, and every other field of
                    // the request is left empty.
                    cycle = "01";
                    transtype = "1";
                    isneedprint = "1";
                    byte[] _bcycle = System.Text.Encoding.ASCII.GetBytes(cycle);
                    byte[] _btranstype = System.Text.Encoding.ASCII.GetBytes(transtype);
                    byte[] _bisneedprint = System.Text.Encoding.ASCII.GetBytes(isneedprint);
                    byte[] _bep1storefile = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bep1tagfile = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bamount = System.Text.Encoding.ASCII.GetBytes(amount);
                    byte[] _bchequeno = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bcardno = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bcardno_hash = System.Text.Encoding.ASCII.GetBytes(""); ;
                    byte[] _binterorgcode = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bpurcardno = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bmarkipassword = System.Text.Encoding.ASCII.GetBytes(""); //如果不是明文传密码，赋空，POS输入密码
                    byte[] _bcardno_en = System.Text.Encoding.ASCII.GetBytes("");


                    // Layout written here: cycle at bytes 0-1, transtype at 3, print flag at 5,
                    // separators at 2, 4 and 6-8, the 12-digit amount at 9-20, then nine
                    // separators at 21-29 for the empty trailing fields.
                    Array.Copy(_bcycle, 0, inpdata, 0, 2);
                    Array.Copy(split, 0, inpdata, 2, 1);
                    Array.Copy(_btranstype, 0, inpdata, 3, 1);
                    Array.Copy(split, 0, inpdata, 4, 1);
                    Array.Copy(_bisneedprint, 0, inpdata, 5, 1);
                    Array.Copy(split, 0, inpdata, 6, 1); //ep1storefile

                    Array.Copy(split, 0, inpdata, 7, 1); //ep1tagfile

                    Array.Copy(split, 0, inpdata, 8, 1); //amount
                    // Copies exactly 12 bytes, which the 12-digit padding above always supplies
                    // because an int has at most 10 digits.
                    Array.Copy(_bamount, 0, inpdata, 9, 12);

                    Array.Copy(split, 0, inpdata, 21, 1);//chequeno
                    Array.Copy(split, 0, inpdata, 22, 1); //cardno
                    Array.Copy(split, 0, inpdata, 23, 1);//cardno_hash
                    Array.Copy(split, 0, inpdata, 24, 1);//interorgcode
                    Array.Copy(split, 0, inpdata, 25, 1);//cupsbridgetype
                    Array.Copy(split, 0, inpdata, 26, 1);//purcardno
                    Array.Copy(split, 0, inpdata, 27, 1);//markipassword
                    Array.Copy(split, 0, inpdata, 28, 1); //cardno_en
                    Array.Copy(split, 0, inpdata, 29, 1);//rs_flag
               

                    #endregion

                    }
                    else if (banktype == "聚合支付" || banktype == "微信"  || banktype == "支付宝")
                    {
                        #region 互联网扫A（V1.8）

                            // Makes sure bankinfos.ini exists next to the executable; the four
                            // result keys are then blanked so that values left by an earlier
                            // payment cannot be read back as this payment's result.
                            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini") == false)
                            {
                                // File.Create returns an open stream, which is closed at once so
                                // the INI calls below can open the file.
                                System.IO.File.Create(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini").Close();
                            }
                            SetLocalSysParam("info", "jg", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                            SetLocalSysParam("info", "orderno", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                            SetLocalSysParam("info", "type", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                            SetLocalSysParam("info", "returnmsg", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                            // This sets a process-wide WinForms flag that turns off cross-thread
                            // control checks for every form, not only for this call.
                            Control.CheckForIllegalCrossThreadCalls = false;
                            string filepath = Application.StartupPath + "\\sissylpay.exe";
                            // Without sissylpay.exe in the program folder the sale fails before
                            // any process is started.
                            if (!File.Exists(filepath))
                            {
                                ret.MessageText = "缺少sissylpay.exe文件";
                                return ret;
                            }
                            ProcessStartInfo p = new ProcessStartInfo();
                            p.FileName = filepath;
                            // The amount is the only argument, in yuan with two decimals, so 12.5
                            // is passed as "12.50".
                            p.Arguments = input.Amount.ToString("0.00");
                            Process in_ = new Process();
                            in_.StartInfo = p;
                            in_.Start();
                            // WaitForExit has no timeout here: the calling thread, and the UI if
                            // it is the caller, waits until the scan program exits.
                            in_.WaitForExit();



                            // The scan program reports through the same four keys: jg as result
                            // code, orderno, type as payment kind and returnmsg as error text; a
                            // key it did not write reads back as "".
                            string isOK = GetLocalSysParam("info", "jg", "", Application.StartupPath + "\\bankinfos.ini");
                            string orderno = GetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                            string paytype = GetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                            string returnmsg = GetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");
                            // Success needs jg to start with "00"; a blank jg, as when the program
                            // wrote nothing, fails here and the caller gets returnmsg, which may
                            // itself be empty.
                            if (isOK.Length < 2 || isOK.Substring(0, 2) != "00")
                            {
                                ret.MessageText = returnmsg;
                                return ret;
                            }

                            if (ls_transType == "C")
                            {
                                ret.Response = 1;
                                // Online sales carry no card number, so a fixed 19-digit
                                // placeholder is returned in its place.
                                ret.CardNo =  "8888888888888888888";
                                ret.Amount = input.Amount;
                                ret.ReferenceNo = orderno;
                                ret.PrintFile = "";
                                ret.OperID = input.OperID;
                                ret.OperName = input.OperName;
                                // This two-part Memo, channel name then order number, is what a
                                // later refund splits: part 0 routes it to the online platform and
                                // part 1 becomes the ORDER to refund.
                                ret.Memo = banktype + "/" + orderno;
                                ret.MessageText = "";


                                GLog.WriteLog("记录付款方式:" + paytype);
                                // type "1", "2" and "3" map to YL4, YL3 and YL2; any other value,
                                // blank included, maps to YL1.
                                if (paytype == "1")
                                {
                                    ret.payway = UnionPayType.YL4;
                                }
                                else if (paytype == "2")
                                {
                                    ret.payway = UnionPayType.YL3;
                                }
                                else if (paytype == "3")
                                {
                                    ret.payway = UnionPayType.YL2;
                                }
                                else 
                                {
                                    ret.payway = UnionPayType.YL1;
                                }

                                // The receipt prints Memo part 1 as the voucher number and part 0
                                // as the reference; PrintFile stays "" if writing the file fails.
                                if (WritePrintFiles(input, ret.Memo))
                                {
                                    ret.PrintFile = "BankPrint.txt";
                                }
                            }
                            else {
                                ret.Response = 1;
                                ret.CardNo = "8888888888888888888";
                                ret.Amount = input.Amount;
                                ret.ReferenceNo ="";
                                ret.PrintFile = "";
                                ret.OperID = input.OperID;
                                ret.OperName = input.OperName;
                                ret.Memo ="";
                                ret.MessageText = "";

                            }
                            return ret;
                        

                        #endregion
                    }
                    else
                    {

                       // An unrecognised choice from the dialog fails without contacting any
                       // channel.
                       GLog.WriteLog("未知交易方式:"+banktype);
                        ret.MessageText = "交易方式解析有误";
                        return ret;
                    }

                    #endregion
                    break;
                case "D":
                case "R":
                    #region 退货 , 撤销

                    // An empty Memo gives nothing to route on, so the refund fails at once.
                    if (input.Memo.Length > 0)
                    {
                           string[] arrMemo = input.Memo.Split('/');
                        // A three-part Memo comes from a card sale and goes to the terminal;
                        // otherwise part 0 decides whether it goes to the online platform.
                        banktype = arrMemo.Length == 3 ? "银联卡" : arrMemo[0].Trim();
                    if (banktype == "银联卡" || banktype == "银联" || banktype == "立减银行卡" || banktype == "立减二维码")
                    {
                        #region  统一退款
                        ret.TransType = TransType.Cancel;
                        DateTime t = DateTime.Now.Date;
                        DateTime t1 = input.OperDate.Date;
                        operdate = t1.Year.ToString() + t1.Month.ToString().PadLeft(2, '0') + t1.Day.ToString().PadLeft(2, '0') + t1.Hour.ToString().PadLeft(2, '0') +
              t1.Minute.ToString().PadLeft(2, '0') + t1.Second.ToString().PadLeft(2, '0'); //记录交易时间

                        // Both dates are cut to midnight, so days counts calendar days: a sale at
                        // 23:59 refunded at 00:01 the next day gives 1 and is sent as a return,
                        // not a void.
                        int days = (t - t1).Days;


                        // Refund amount in cents, padded to 12 digits in the same way as a sale.
                        int amount1 = Convert.ToInt32(input.Amount * 100);  //退款金额
                        amount = amount1.ToString().PadLeft(12, '0');
                        // This branch reads parts 0, 1 and 2, so it needs the three-part Memo a
                        // card sale writes: part 0 is the reference a void sends, part 1 the value
                        // a return copies to bytes 24-35, and part 2 the 8 characters a return
                        // copies to bytes 38-45.
                        string[] arrMemo1 = input.Memo.Split('/');
                        if (arrMemo1.Length > 0)
                        {
                            refno = arrMemo1[0].ToString();
                            _CISnumber = arrMemo1[1].ToString();
                            authno = arrMemo1[2].ToString();
                        }
                        else
                        {
                            MessageBox.Show("退货失败,请确认单号!");
                            return ret;
                        }

                        // A same-day refund (days 0) is sent as cycle "02"; older ones, and any
                        // whose original date lies after today (negative days), go to the return
                        // request below.
                        if (days >= 0 && days < 1)
                        {
                            ret.TransType = TransType.Cancel;
                            cycle = "02";
                            transtype = "1";
                            isneedprint = "1";
                            byte[] _bcycle = System.Text.Encoding.ASCII.GetBytes(cycle);
                            byte[] _btranstype = System.Text.Encoding.ASCII.GetBytes(transtype);
                            byte[] _bisneedprint = System.Text.Encoding.ASCII.GetBytes(isneedprint);
                            byte[] _bep1storefile = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bep1tagfile = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bamount = System.Text.Encoding.ASCII.GetBytes(amount);
                            byte[] _brefno = System.Text.Encoding.ASCII.GetBytes(refno);
                            byte[] _bchequeno = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bcardno = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bcardno_hash = System.Text.Encoding.ASCII.GetBytes(""); ;
                            byte[] _binterorgcode = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bpurcardno = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bmarkipassword = System.Text.Encoding.ASCII.GetBytes(""); //如果不是明文传密码，赋空，POS输入密码
                            byte[] _bcardno_en = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bca_number = System.Text.Encoding.ASCII.GetBytes(authno);


                            // Void layout: the same header and amount as a sale, the reference at
                            // bytes 22-27, then separators at 28-35.
                            Array.Copy(_bcycle, 0, inpdata, 0, 2);
                            Array.Copy(split, 0, inpdata, 2, 1);
                            Array.Copy(_btranstype, 0, inpdata, 3, 1);
                            Array.Copy(split, 0, inpdata, 4, 1);
                            Array.Copy(_bisneedprint, 0, inpdata, 5, 1);
                            Array.Copy(split, 0, inpdata, 6, 1); //ep1storefile

                            Array.Copy(split, 0, inpdata, 7, 1); //ep1tagfile

                            Array.Copy(split, 0, inpdata, 8, 1); //amount
                            Array.Copy(_bamount, 0, inpdata, 9, 12);

                            Array.Copy(split, 0, inpdata, 21, 1);//chequeno
                            // Only the first 6 bytes of the reference are sent; a reference
                            // shorter than 6 ASCII bytes makes Array.Copy throw, and the exception
                            // leaves CallMeth because no try encloses this step.
                            Array.Copy(_brefno, 0, inpdata, 22, 6);
                            Array.Copy(split, 0, inpdata, 28, 1);//cardno_hash
                            Array.Copy(split, 0, inpdata, 29, 1);//interorgcode
                            Array.Copy(split, 0, inpdata, 30, 1);//cupsbridgetype
                            Array.Copy(split, 0, inpdata, 31, 1);//purcardno
                            Array.Copy(split, 0, inpdata, 32, 1);//markipassword
                            Array.Copy(split, 0, inpdata, 33, 1); //cardno_en
                            Array.Copy(split, 0, inpdata, 34, 1);//rs_flag
                            Array.Copy(split, 0, inpdata, 35, 1);
                 
                        }
                        else
                        {
                            #region 退货交易
                            ret.TransType = TransType.Return;

                            // Return request with cycle "03"; Memo parts 1 and 2 are copied at
                            // fixed lengths of 12 and 8 bytes, so shorter parts make Array.Copy
                            // throw out of CallMeth.
                            cycle = "03";
                            transtype = "1";
                            isneedprint = "1";
                            byte[] _bcycle = System.Text.Encoding.ASCII.GetBytes(cycle);
                            byte[] _btranstype = System.Text.Encoding.ASCII.GetBytes(transtype);
                            byte[] _bisneedprint = System.Text.Encoding.ASCII.GetBytes(isneedprint);
                            byte[] _bep1storefile = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bep1tagfile = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bamount = System.Text.Encoding.ASCII.GetBytes(amount);
                            byte[] _bchequeno = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bcardno = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bcardno_hash = System.Text.Encoding.ASCII.GetBytes(""); 
                            byte[] _binterorgcode = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bpurcardno = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bmarkipassword = System.Text.Encoding.ASCII.GetBytes(""); //如果不是明文传密码，赋空，POS输入密码
                            byte[] _bcardno_en = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bpan = System.Text.Encoding.ASCII.GetBytes(_CISnumber);
                            byte[] _border = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _brefno1 = System.Text.Encoding.ASCII.GetBytes(authno);
                            byte[] _bold_cardno_type = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bold_chequeno = System.Text.Encoding.ASCII.GetBytes("");
                            byte[] _bnext_opr_code = System.Text.Encoding.ASCII.GetBytes("");

                            Array.Copy(_bcycle, 0, inpdata, 0, 2);
                            Array.Copy(split, 0, inpdata, 2, 1);
                            Array.Copy(_btranstype, 0, inpdata, 3, 1);
                            Array.Copy(split, 0, inpdata, 4, 1);
                            Array.Copy(_bisneedprint, 0, inpdata, 5, 1);
                            Array.Copy(split, 0, inpdata, 6, 1); //ep1storefile

                            Array.Copy(split, 0, inpdata, 7, 1); //ep1tagfile

                            Array.Copy(split, 0, inpdata, 8, 1); //amount
                            Array.Copy(_bamount, 0, inpdata, 9, 12);

                            Array.Copy(split, 0, inpdata, 21, 1);//chequeno
                            Array.Copy(split, 0, inpdata, 22, 1);//cardno
                            Array.Copy(split, 0, inpdata, 23, 1);//cardno_hash
                            Array.Copy(_bpan, 0, inpdata, 24, 12);//interorgcode
                            Array.Copy(split, 0, inpdata, 36, 1);//cupsbridgetype
                            Array.Copy(split, 0, inpdata, 37, 1);//purcardno
                            Array.Copy(_brefno1, 0, inpdata, 38, 8);//markipassword
                            Array.Copy(split, 0, inpdata, 46, 1); //cardno_en
                            Array.Copy(split, 0, inpdata, 47, 1);//rs_flag
                            Array.Copy(split, 0, inpdata, 48, 1);//涉及到退货时，填写原交易状态
                            Array.Copy(split, 0, inpdata, 49, 1);//保留域

                            #endregion
                        }
                        #endregion

                    }
                    else if (banktype=="聚合支付" || banktype == "微信" || banktype == "支付宝")
                    {
                        #region 互联网退款(V5.6)
                        // Online refunds always report TransType Return and never call the
                        // terminal DLL.
                        ret.TransType = TransType.Return;
                        //外联平台请求服务对象
                        TcpClient client = new TcpClient();
                        try
                        {
                            GLog.WriteLog("----------外联平台扫码退款开始----------------");
                            Dictionary<String, String> pros = new Dictionary<String, String>();
                            // Memo part 1 is the order number stored by the online sale; a
                            // one-part Memo throws here and is reported through the catch below.
                            string ls_yyzd = arrMemo[1].ToString().Trim();
                            // Settings.properties must supply ip, port, CUST_ID, USER_ID and
                            // PASSWORD; a missing key throws and ends in the catch below.
                            pros = Util.loadCfg("Settings.properties");
                     

                            //连接服务器
                            client.Connect(pros["ip"].ToString().Trim(), Convert.ToInt32(pros["port"].ToString().Trim()));

                            //判断是否连接
                            if (!client.Connected)
                            {
                                GLog.WriteLog("建立Socket通信失败！");
                                ret.MessageText="建立Socket通信失败！";
                                GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                return ret;
                            }

                            //获得流
                            NetworkStream ns = client.GetStream();
                            // Both variables hold the stream of the same connection; one is used
                            // for writing and the other for reading.
                            NetworkStream ns1 = client.GetStream();

                            //创建请求报文
                            StringBuilder buf = new StringBuilder();
                            // Values are inserted into the XML as they are, without escaping;
                            // MONEY is the refund in yuan with two decimals and ORDER the original
                            // order number.
                            buf.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                            buf.Append("<TX>");
                            // REQUEST_SN is the current time in yyyyMMddHHmmss form, so two
                            // requests within the same second share one value.
                            buf.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                            buf.Append("<CUST_ID>" + pros["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                            buf.Append("<USER_ID>" + pros["USER_ID"].ToString().Trim() + "</USER_ID>");
                            buf.Append("<PASSWORD>" + pros["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                            buf.Append("<TX_CODE>5W1004</TX_CODE>");
                            buf.Append("<LANGUAGE>CN</LANGUAGE>");
                            buf.Append("<TX_INFO>");
                            buf.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");//格式填写万元，分
                            buf.Append("<ORDER>" + ls_yyzd + "</ORDER>");
                            buf.Append("</TX_INFO>");
                            buf.Append("</TX>");
                            // The password element is replaced with asterisks by exact string
                            // match before the request is logged.
                            GLog.WriteLog("向服务发送消息：" + buf.ToString().Replace("<PASSWORD>" + pros["PASSWORD"].ToString().Trim() + "</PASSWORD>", "<PASSWORD>******</PASSWORD>"));

                            //发送请求
                            Byte[] bytes = System.Text.Encoding.GetEncoding("GB2312").GetBytes(buf.ToString());
                            // SendTimeout is in milliseconds, so a write that cannot finish within
                            // 1 s throws and ends in the catch.
                            client.SendTimeout = 1000;
                            ns.Write(bytes, 0, bytes.Length);

                            //接收服务器响应
                            Byte[] outbyte = new Byte[1024];
                            // Reads chunks of up to 1024 bytes, each waiting at most 10 s, until
                            // the reply ends with </TX> or the server closes the connection.
                            ns1.ReadTimeout = 10000;
                            MemoryStream respStream = new MemoryStream();
                            int z1;
                            while ((z1 = ns1.Read(outbyte, 0, 1024)) > 0)
                            {
                                respStream.Write(outbyte, 0, z1);
                                // The whole buffer received so far is decoded again after each
                                // chunk, so the end marker is found even when </TX> is split
                                // across two reads.
                                if (System.Text.Encoding.GetEncoding("GB2312").GetString(respStream.ToArray()).TrimEnd().EndsWith("</TX>", StringComparison.Ordinal))
                                {
                                    break;
                                }
                            }
                            // The connection is closed once the reply is complete or the server
                            // has closed it; a read that times out throws instead, and the catch
                            // closes it.
                            client.Close();

                            //响应数据必须为GBK编码
                            string msg = System.Text.Encoding.GetEncoding("GB2312").GetString(respStream.ToArray());
                            GLog.WriteLog("服务响应数据：" + msg);

                            XmlDocument doc = new XmlDocument();
                            // A null XmlResolver stops LoadXml from fetching external DTDs or
                            // entities named in the reply.
                            doc.XmlResolver = null;
                            doc.LoadXml(msg);
                            XmlNode node = doc.SelectSingleNode("TX/RETURN_CODE");
                            // RETURN_CODE "000000" is success, and any other code returns the
                            // server's RETURN_MSG; a reply lacking either node gives a null node,
                            // and the resulting exception lands in the catch.
                            if (node.InnerText != "000000")
                            {
                                node = doc.SelectSingleNode("TX/RETURN_MSG");
                                GLog.WriteLog("单笔退款失败，原因：" + node.InnerText);
                                ret.MessageText = "单笔退款失败，原因：" + node.InnerText;
                                GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                return ret;
                            }

                            // ORDER_NUM from the reply becomes both ReferenceNo and Memo part 1,
                            // so the refund receipt prints the refund's own number.
                            node = doc.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                            _receiptno = node.InnerText;

                            ret.Response = 1;
                            ret.CardNo = "8888888888888888888";
                            ret.Amount = input.Amount;
                            ret.ReferenceNo = _receiptno;
                            ret.PrintFile = "";
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            ret.Memo = banktype  + "/" + _receiptno;
                            ret.MessageText = "";
                            if (WritePrintFiles(input, ret.Memo))
                            {
                                ret.PrintFile = "BankPrint.txt";
                            }
                            return ret;

                        }
                        catch (Exception oe)
                        {
                            // Any failure in this branch, whether from the config, the connection,
                            // the stream or the XML, is returned as a failed result carrying the
                            // exception message.
                            if (client != null)
                            {
                                client.Close();
                            }
                            GLog.WriteLog("退款异常！" + oe.Message.ToString());
                            ret.MessageText = "退款异常！" + oe.Message.ToString();
                            GLog.WriteLog("----------外联平台扫码退款结束----------------");
                            return ret;
                        }
                        #endregion
                    }
                    else
                    {
                        // A part-0 value that names no known channel fails without contacting
                        // anything.
                        GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                        ret.MessageText = "Memo信息解析有误";
                        return ret;
                    }
                    }
                    else
                    {
                        GLog.WriteLog("Memo信息解析有误:"+input.Memo);
                        ret.MessageText = "Memo信息解析有误";
                        return ret;
                    }
                    #endregion
                    break;
                case "I":
                    #region 余额查询
                    ret.TransType = TransType.Query;
                    //余额查询
                    cycle = "04";
                    transtype = "1";
                    isneedprint = "1";
                    byte[] _bcycle1 = System.Text.Encoding.ASCII.GetBytes(cycle);
                    byte[] _btranstype1 = System.Text.Encoding.ASCII.GetBytes(transtype);
                    byte[] _bisneedprint1 = System.Text.Encoding.ASCII.GetBytes(isneedprint);


                    Array.Copy(_bcycle1, 0, inpdata, 0, 2);
                    Array.Copy(split, 0, inpdata, 2, 1);
                    Array.Copy(_btranstype1, 0, inpdata, 3, 1);
                    Array.Copy(split, 0, inpdata, 4, 1);
                    Array.Copy(_bisneedprint1, 0, inpdata, 5, 1);
                    Array.Copy(split, 0, inpdata, 6, 1);

                    Array.Copy(split, 0, inpdata, 7, 1);

                    Array.Copy(split, 0, inpdata, 8, 1);

                    Array.Copy(split, 0, inpdata, 9, 1);
                    Array.Copy(split, 0, inpdata, 10, 1);
                    Array.Copy(split, 0, inpdata, 11, 1);

                    Array.Copy(split, 0, inpdata, 12, 1);
                    Array.Copy(split, 0, inpdata, 13, 1);
                    Array.Copy(split, 0, inpdata, 14, 1);
                    Array.Copy(split, 0, inpdata, 15, 1);
                    Array.Copy(split, 0, inpdata, 16, 1);
                    Array.Copy(split, 0, inpdata, 17, 1);

                    #endregion
                    break;
                case "0":
                    #region 结算

                    ret.TransType = TransType.Settle;

                    // Settlement uses cycle "52" with the same header-only layout as the balance
                    // query.
                    cycle = "52";
                    transtype = "1";
                    isneedprint = "1";
                    byte[] _bcycle2 = System.Text.Encoding.ASCII.GetBytes(cycle);
                    byte[] _btranstype2 = System.Text.Encoding.ASCII.GetBytes(transtype);
                    byte[] _bisneedprint2 = System.Text.Encoding.ASCII.GetBytes(isneedprint);


                    Array.Copy(_bcycle2, 0, inpdata, 0, 2);
                    Array.Copy(split, 0, inpdata, 2, 1);
                    Array.Copy(_btranstype2, 0, inpdata, 3, 1);
                    Array.Copy(split, 0, inpdata, 4, 1);
                    Array.Copy(_bisneedprint2, 0, inpdata, 5, 1);
                    Array.Copy(split, 0, inpdata, 6, 1);

                    Array.Copy(split, 0, inpdata, 7, 1);

                    Array.Copy(split, 0, inpdata, 8, 1);

                    Array.Copy(split, 0, inpdata, 9, 1);
                    Array.Copy(split, 0, inpdata, 10, 1);
                    Array.Copy(split, 0, inpdata, 11, 1);

                    Array.Copy(split, 0, inpdata, 12, 1);
                    Array.Copy(split, 0, inpdata, 13, 1);
                    Array.Copy(split, 0, inpdata, 14, 1);
                    Array.Copy(split, 0, inpdata, 15, 1);
                    Array.Copy(split, 0, inpdata, 16, 1);
                    Array.Copy(split, 0, inpdata, 17, 1);
                    #endregion
                    break;

                case "P":
                    #region 重打印
                    ret.TransType = TransType.PrintLast;
                    // The first 6 characters of ReferenceNo select the receipt to reprint; a
                    // non-empty ReferenceNo shorter than 6 makes Substring throw out of CallMeth,
                    // and an empty one sends "000000".
                    if (input.ReferenceNo.Length > 0)
                    {
                        _receiptno = input.ReferenceNo.Substring(0, 6);
                    }
                    else
                    {
                        _receiptno = "000000";
                    }


                    // Reprint uses cycle "61"; the 6-character number goes at bytes 10-15, after
                    // separators at 6-9 and before separators at 16-23.
                    cycle = "61";
                    transtype = "1";
                    isneedprint = "1";
                    byte[] _bcycle3 = System.Text.Encoding.ASCII.GetBytes(cycle);
                    byte[] _btranstype3 = System.Text.Encoding.ASCII.GetBytes(transtype);
                    byte[] _bisneedprint3 = System.Text.Encoding.ASCII.GetBytes(isneedprint);
                    byte[] _bchequeno1 = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bcardno1 = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bcardno_hash1 = System.Text.Encoding.ASCII.GetBytes(""); ;
                    byte[] _brefno2 = System.Text.Encoding.ASCII.GetBytes(_receiptno);
                    byte[] _binterorgcode1 = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bcupsbridgetype1 = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bpurcardno1 = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bmarkipassword1 = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _bcardno_en1 = System.Text.Encoding.ASCII.GetBytes("");
                    byte[] _brs_flag1 = System.Text.Encoding.ASCII.GetBytes("");


                    Array.Copy(_bcycle3, 0, inpdata, 0, 2);
                    Array.Copy(split, 0, inpdata, 2, 1);
                    Array.Copy(_btranstype3, 0, inpdata, 3, 1);
                    Array.Copy(split, 0, inpdata, 4, 1);
                    Array.Copy(_bisneedprint3, 0, inpdata, 5, 1);

                    Array.Copy(split, 0, inpdata, 6, 1);
                    Array.Copy(split, 0, inpdata, 7, 1);
                    Array.Copy(split, 0, inpdata, 8, 1);
                    Array.Copy(split, 0, inpdata, 9, 1);
                    Array.Copy(_brefno2, 0, inpdata, 10, 6);

                    Array.Copy(split, 0, inpdata, 16, 1);
                    Array.Copy(split, 0, inpdata, 17, 1);
                    Array.Copy(split, 0, inpdata, 18, 1);
                    Array.Copy(split, 0, inpdata, 19, 1);
                    Array.Copy(split, 0, inpdata, 20, 1);
                    Array.Copy(split, 0, inpdata, 21, 1);
                    Array.Copy(split, 0, inpdata, 22, 1);
                    Array.Copy(split, 0, inpdata, 23, 1);
                    #endregion
                    break;

                case "A":
                    #region 签到
                    ret.TransType = TransType.SignIn;

                    // Sign-in uses cycle "51" with the header-only layout.
                    cycle = "51";
                    transtype = "1";
                    isneedprint = "1";
                    byte[] _bcycle4 = System.Text.Encoding.ASCII.GetBytes(cycle);
                    byte[] _btranstype4 = System.Text.Encoding.ASCII.GetBytes(transtype);
                    byte[] _bisneedprint4 = System.Text.Encoding.ASCII.GetBytes(isneedprint);


                    Array.Copy(_bcycle4, 0, inpdata, 0, 2);
                    Array.Copy(split, 0, inpdata, 2, 1);
                    Array.Copy(_btranstype4, 0, inpdata, 3, 1);
                    Array.Copy(split, 0, inpdata, 4, 1);
                    Array.Copy(_bisneedprint4, 0, inpdata, 5, 1);
                    Array.Copy(split, 0, inpdata, 6, 1);

                    Array.Copy(split, 0, inpdata, 7, 1);

                    Array.Copy(split, 0, inpdata, 8, 1);

                    Array.Copy(split, 0, inpdata, 9, 1);
                    Array.Copy(split, 0, inpdata, 10, 1);
                    Array.Copy(split, 0, inpdata, 11, 1);

                    Array.Copy(split, 0, inpdata, 12, 1);
                    Array.Copy(split, 0, inpdata, 13, 1);
                    Array.Copy(split, 0, inpdata, 14, 1);
                    Array.Copy(split, 0, inpdata, 15, 1);
                    Array.Copy(split, 0, inpdata, 16, 1);
                    Array.Copy(split, 0, inpdata, 17, 1);

                    #endregion
                    break;
                default:
                    // Codes other than the seven handled above end here with Response 0 and
                    // nothing sent.
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }

   
            try
            {
                // The receipt path is cleared before the call so that a file left by an earlier
                // transaction is not handed back as this one's PrintFile.
                if (File.Exists(toPrint))
                {
                    File.Delete(toPrint);
                }
                GLog.WriteLog("请求" + Encoding.ASCII.GetString(inpdata).TrimEnd('\0'));
                // The config path is passed as ASCII with an explicit terminating NUL because the
                // import takes raw bytes rather than a string.
                byte[] bb = System.Text.Encoding.ASCII.GetBytes(ConfigFile + "\0");
                int result = ccbDoTradeSingle(bb, inpdata, outdata);
                // Any nonzero code stops here with the code and a matching explanation; codes not
                // listed get the generic system-error text.
                if (result != 0)
                {
                    string errinfo;
                    if(result==1){    errinfo = "入参问题，参数解析失败，检查参数格式";}
                    else if(result==3){    errinfo = "入参问题，参数为NULL";}
                    else if(result==5){       errinfo = "初始化失败，检查文件路径或串口配置";}
                    else if (result == -5)
                    {
                        errinfo = "当笔交易未完成，不能进行下一笔交易";
                    }
                    else if (result == -201)
                    {
                        errinfo = "串口初始化失败，检查串口配置";
                    }
                    else if (result == -901)
                    {
                        errinfo = "握手失败";
                    }
                    else if (result == -999)
                    {
                        errinfo = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                    }
                    else 
                    {
                        errinfo = "系统错误，保存comf.log日志文件，联系相关人员";
                    }

                    ret.MessageText = "交易失败，响应码：" + result.ToString() + ": " + errinfo;
                    return ret;
                }
            }
            catch (Exception ioe)
            {
                // An exception here is logged and reported, and the response is not parsed.
                GLog.WriteLog("交易异常，信息:" + ioe.Message);              
                ret.MessageText = "交易异常，信息:" + ioe.Message;
                return ret;
            }




            // Each of the 2048 reply bytes becomes one character: 0x1C becomes '|', and other
            // bytes go through fun_tran, so the string keeps trailing NULs and shows bytes above
            // 0x7F as '?'.
            StringBuilder resBuf = new StringBuilder();
            byte[] s8_readbuf = outdata;
            Encoding srcENC = Encoding.GetEncoding("GB2312");
            foreach (byte b in s8_readbuf)
            {
                if (b == 0x1C)//分隔符
                    resBuf.Append('|');
                else
                    resBuf.Append((fun_tran(b)));
            }

            // The GB2312 decode of the whole buffer keeps Chinese text but goes only to the
            // returnbank.txt dump; the parsed fields come from resBuf.
            sendMsg = srcENC.GetString(outdata, 0, outdata.Length);
            // Splitting on '|' yields the reply fields in order; a literal '|' byte inside a field
            // would split it as well, because it cannot be told apart from a converted separator.
            string[] arrstr = resBuf.ToString().Split('|');
            if (arrstr.Length == 0)
            {
                ret.MessageText = "交易失败，返回参数有问题!";
                return ret;
            }
            GLog.WriteLog("返回" + resBuf.ToString());

            // Each call overwrites returnbank.txt with the raw decoded reply and returnbank1.txt
            // with the '|' form, both in the program folder.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", sendMsg + "----建行百富MISPOS测试日志");
                File.Delete(Application.StartupPath + "\\returnbank1.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", resBuf.ToString() + "----建行百富MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", sendMsg + "----建行百富MISPOS测试日志");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", resBuf.ToString() + "----建行百富MISPOS测试日志");
            }
            string respCode = arrstr[0];
            // "00" in field 0 is success; any other value is returned as a failure carrying that
            // code.
            if (respCode == "00")
            {
                // Only card sales, voids and returns get here, because the online branches
                // returned earlier. The reply needs at least 19 fields, with field 10 at least 19
                // characters long and field 16 at least 8, or the parsing throws out of CallMeth.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string pan;
                    string refno1;
                    string refno2;
                    string sj1;
                    string auth;
                    // The card number is the first 19 characters of field 10, trimmed; an
                    // all-blank value is replaced by twenty 9s.
                    pan = arrstr[10].Substring(0, 19).Trim();
                    if(pan.Length==0){
                        pan = "99999999999999999999";
                    }
                    // Field 15 becomes ReferenceNo and Memo part 0, the same value a same-day void
                    // later sends as its 6-byte reference.
                    refno1 = arrstr[15];
                    refno2 = arrstr[18];
                    sj1 = arrstr[16].Substring(0, 8);
                    // The three-part Memo, field 15 / field 18 / first 8 characters of field 16,
                    // is what a later refund recognises by its three parts and splits back into
                    // refno, _CISnumber and authno.
                    string memo = refno1 + "/" + refno2 + "/" + sj1;
                    ret.Response = 1;
                    ret.CardNo = pan;
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = refno1;
                    // PrintFile names the fixed toprint.txt path, which was deleted just before
                    // the DLL call.
                    ret.PrintFile = toPrint;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = memo;
                    ret.MessageText = "";
                }
                else
                {
                    // Query, settlement, sign-in and reprint succeed with no card, amount 0 and an
                    // empty Memo, but still return the toprint.txt path.
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = toPrint;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";

                  }
            }
            else
            {
                ret.MessageText = "交易失败，响应码：" + respCode;               
            }
            return ret;
        }


        /// <summary>
        /// 写小票文件
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            //生成签购单
            if (File.Exists("BankPrint.txt"))
            {
                // BankPrint.txt is a relative path, so it is deleted and rewritten in the current
                // working directory, which is also where the returned PrintFile name points.
                File.Delete("BankPrint.txt");
            }
            string strTemp = "\r\n\r\n";
            // strPrint is expected as channel/number: part 1 prints as the voucher number and part
            // 0 as the reference, so a value without a '/' throws below, outside the try.
            string[] arr = strPrint.Split('/');

            strTemp += "          银联签购单           \r\n";
            strTemp += "------------------------------\r\n";
            strTemp += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant number comes from key sysid of bankinfos.ini in the program folder; if
            // the file or the key is missing the line stays blank.
            strTemp += "　　" + GetLocalSysParam("info", "sysid", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            strTemp += "操作员号(OPERATOR NO)：\r\n";
            strTemp += "　　" + input.OperID + "\r\n";

            strTemp += "交易类型(TRANS TYPE)：\r\n";
            // Pay prints as a payment, Cancel and Return both print as a refund, and any other
            // type prints as other.
            if (input.TransType == TransType.Pay)
            {
                strTemp += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                strTemp += "　　退款\r\n";
            }
            else
            {
                strTemp += "　　其它交易\r\n";
            }
            strTemp += "交易流水号(VOUCHER NO)：\r\n";
            strTemp += "　　" + arr[1] + "\r\n";
            strTemp += "日期时间(DATE/TIME)：\r\n";
            // OperDate is printed with the default DateTime format of the current culture.
            strTemp += "　　" + input.OperDate + "\r\n";
            strTemp += "金额(AMOUNT)：\r\n";
            strTemp += "　　" + input.Amount.ToString("0.00") + "\r\n";
            strTemp += "备注(REFERENCE)：\r\n";
            strTemp += "　　" + arr[0] + "\r\n";
            strTemp += "\r\n";
            strTemp += "------------------------------\r\n";
            // Only errors while opening or writing the file return false, and the callers then
            // leave PrintFile empty; exceptions from the deletion or the Memo split above
            // propagate to the caller.
            try
            {
                // FileMode.Create truncates any existing file, and the text is encoded as GB2312
                // so the Chinese labels survive.
                FileStream fwrite = System.IO.File.Open("BankPrint.txt", FileMode.Create);
                byte[] buffer_f;
                buffer_f = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strTemp);
                fwrite.Write(buffer_f, 0, buffer_f.Length);
                fwrite.Flush();
                fwrite.Close();
                fwrite.Dispose();
            }
            catch (Exception e1)
            {
                return false;
            }
            return true;

        }

        private string fun(string str, int len, char ch, bool isLeft = true)
        {
            if (isLeft)
            {
                return str.Length >= len ? str.Substring(str.Length - len, len) : str.PadLeft(len, ch);
            }
            else
            {
                return str.Length >= len ? str.Substring(0, len) : str.PadRight(len, ch);
            }

        }
        #region 本地参数
        /// <summary>
        /// Thin wrapper over WritePrivateProfileString; CallMeth calls it with empty values to
        /// blank keys before the scan program starts.
        /// </summary>
        public static long SetLocalSysParam(string section, string key,string value,string filePath)
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }
        /// <summary>
        /// Returns def when the file does not exist, and GetPrivateProfileString also yields def
        /// when the key is absent; longer values are cut to fit the 32767-character buffer.
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string  def , string filePath)
        {
            if (File.Exists(filePath) == false)// 要求是文件存在先，否则返回默认值
                return def;
            StringBuilder sb = new StringBuilder(32767);
            GetPrivateProfileString(section, key, def, sb, 32767, filePath);
            return sb.ToString();
        } 

        #endregion



        /// <summary>
        /// 空格补齐
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(Int32 count)
        {
            // Returns count spaces; a negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
         /// <summary>
         /// Decodes one byte as ASCII: bytes 0x00-0x7F map to the same character, and higher bytes,
         /// such as halves of GB2312 characters, become '?'.
         /// </summary>
         private string fun_tran(byte str)
        {

            Byte[] bbb = new Byte[1];
            bbb[0] = Convert.ToByte(str);
            return System.Convert.ToString(System.Text.Encoding.ASCII.GetString(bbb));
        }


       


    }
}
