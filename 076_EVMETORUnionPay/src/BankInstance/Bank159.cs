/*
 * Builds fixed-width request records for a native card terminal library and parses its
 * fixed-offset replies. For aggregated (QR-style) payments and refunds, it instead collects the
 * result from dialog forms. Request maps each TransType to a one-letter code for CallMeth.
 * CallMeth picks the card path or the aggregated path, sends and logs the record or reads the form
 * result, and fills a BankParm. On a successful payment, the '/'-separated Memo it writes is the
 * one a later cancel or return must supply, because the refund branch splits Memo on '/' and reads
 * it by position.
 */
using System;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TrustPayClient;
using System.Data;
using System.IO;

namespace EVMETOR.UnionPay.BankInstance {
    /// <summary>
    /// Registers itself under bank code 159 with NeedRefNo false, so the base layer does not ask
    /// the operator for a reference number.
    /// </summary>
    public class Bank159 : BankBase {

        /// <summary>
        /// The native call takes the whole request record as one string and writes the reply into
        /// the StringBuilder, whose 1024-space initial content in CallMeth sets the buffer size it
        /// receives.
        /// </summary>
        [DllImport("sldll.dll")]
        private static extern int CardTrans(string str_input,  StringBuilder str_output);

        public Bank159()
        {
            BankCode = "159";
            BankName = "信合MIS、甘肃银行聚合支付";
            NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans share "P". SignIn maps to "A", which CallMeth's switch
            // sends to its default branch, so it returns the "no such transaction type" message
            // without calling the terminal. Any other TransType gets the "no such interface"
            // message here.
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
                    return new BankParm() { MessageText = "没有此接口" };
             
            }
        }
        //截取信合的参考号
        protected string GetLastStr(string str,int num)
        {
            // Keeps only the last num characters, for example "ABCDEFGH" with num 4 gives "EFGH".
            // A string no longer than num is returned unchanged.
            int itemp = 0;
            if (str.Length > num) 
            {
                itemp = str.Length - num;
                str = str.Substring(itemp, num);
            }
            return str;
        }


        /// <summary>
        /// type is an instance field that selects the card path ("01") or the aggregated path
        /// ("02"). It keeps its value between calls; I, 0 and P always set the card path.
        /// </summary>
        public string type ="01";
        /// <summary>
        /// Every exit returns the same result object. Response stays 0 unless a success branch sets
        /// it to 1, so each early return before that is a failure that carries only MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType) {
            BankParm result = new BankParm();

            XinHeMis.RetParam Ret = new XinHeMis.RetParam();

            string cardnoNew = string.Empty;
            result.Response = 0;

            string lsAmtT     =string.Empty;
            // Pads the POS and operator IDs to exactly ten characters for their fixed fields. An
            // ID longer than ten gives a negative count, which PadLeft rejects with an exception.
            string lspos      = string.Concat(input.PosID.Trim(), Space(10 - input.PosID.Trim().Length));
            string lsoper     = string.Concat(input.OperID.Trim(), Space(10 - input.OperID.Trim().Length));
            string ls_PrintFileName = string.Format(@"bank\Receipt.txt");


            //获取时间戳
            string ls_tranTime = DateTime.Now.Year.ToString() +DateTime.Now.Month.ToString().PadLeft(2, '0')+
                                 DateTime.Now.Day.ToString().PadLeft(2, '0')+
                                 DateTime.Now.Hour.ToString().PadLeft(2, '0')+
                                 DateTime.Now.Minute.ToString().PadLeft(2, '0')+
                                 DateTime.Now.Second.ToString().PadLeft(2, '0');


            // lsVis and ls_tranTime are built here but are not placed in any request record below.
            string lsVis = "".PadRight(12, '0');

            string lsBankCardNop ="";
            // sendinfo is sized with 1024 spaces before the native call writes into it. sRet is
            // overwritten with the reply later, so its initial padding has no effect.
            string sRet = Util.Space(1024);
            StringBuilder sendinfo = new StringBuilder(Space(1024));
            // payorreturn becomes the last Memo field. Only the "C" branch changes it, so a cancel
            // or return writes "00" there.
            string payorreturn = "00";//支付或退货类型 00默认 01银联卡 02聚合支付
            string CRN ="";
            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    // The amount in fen is zero-padded to 12 digits, for example 12.34 becomes
                    // 1234 and then "000000001234".
                    lsAmtT = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    FrmBankchoose159 frmbankChoose = new FrmBankchoose159();
                    frmbankChoose.ShowDialog();
                    string banktemp = frmbankChoose.bankNo;
                    // An empty choice, such as closing the form without picking, returns with
                    // Response 0 before anything is sent.
                    if (string.IsNullOrEmpty(banktemp))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return result;
                    }

                    if (banktemp == "01银联消费")
                    {
                        type = "01";
                        payorreturn = "01";
                        string lsTransCode1 = "01";
                        // The record layout is a 2-char code, 12-digit amount, 6 spaces, 10-char
                        // POS, 10-char operator, 29 spaces, "H", a 76-char flow number, then 256
                        // spaces: 402 characters in all when the flow number fits in 76.
                        lsBankCardNop = lsTransCode1 + lsAmtT + Space(6) + lspos + lsoper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    }
                    else
                    {
                        type = "02";
                        payorreturn = "02";
                        FrmPayFlb159 PayFlg = new FrmPayFlb159(input);
                        PayFlg.ShowDialog();
                        // The aggregated payment is carried out by the FrmPayFlb159 dialog. Only
                        // its RetInfo is used afterwards; nothing is sent through CardTrans on
                        // this path.
                        Ret = PayFlg.RetInfo;
                        
                    }
               
                    break;
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    DateTime tranTime = DateTime.Now.Date;
                    DateTime operTime = input.OperDate.Date;

                    // Memo is expected in the layout a successful payment wrote, for example
                    // "000123/123456789012//01" splits into four parts. Part 3 ("01" card, "02"
                    // aggregated) picks the branch, and parts 0 and 1 supply the original trace
                    // and reference numbers.
                    string[] strReturn = input.Memo.Split('/');
                    string strRefTemp = string.Empty;
                    string cardTypeReturn = string.Empty;
                    string cardNoReturn = string.Empty;
                    string refNo = string.Empty;
                    string cardnoFour = string.Empty;
                    if (strReturn.Length >= 4)
                    {
                        cardTypeReturn = strReturn[0].Trim();
                        cardNoReturn = strReturn[1].Trim();
                        refNo = strReturn[2].Trim();
                        cardnoFour = strReturn[3].Trim();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return result;
                    }

                  
                    // The card memo's first field is the payment's trace number, used here as the
                    // 6-char original-transaction field. The second is the reference number,
                    // padded to 15 for the trace field of the "09" record.
                    if (cardnoFour == "01")
                    {
                        type = "01";
                        string strTransDate = cardTypeReturn.Trim().PadRight(6, '0');
                        string strTraceNo = cardNoReturn.Trim().PadRight(15, '0');
                        string strTranTemp = operTime.Year.ToString() + operTime.Month.ToString().PadLeft(2, '0') +
                                                          operTime.Day.ToString().PadLeft(2, '0');
                        int disTimes = (tranTime - operTime).Days;

                        string Amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // Only a sale dated today (difference 0) is voided with code "02". A sale
                        // from an earlier day, or one dated after today, goes to the "09" record.
                        // That record replaces the 29 spaces with the 15-char reference, 6 spaces
                        // and the 8-digit yyyyMMdd sale date, so the record length is unchanged.
                        if (disTimes >= 0 && disTimes < 1)//判断交易与当前日期差值。天数
                        {

                            result.TransType = TransType.Cancel;
                            string lsTransCode2 = "02";
                            lsBankCardNop = lsTransCode2 + Amt + strTransDate + lspos + lsoper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                        else
                        {
                            result.TransType = TransType.Return;

                            string lsTransCode2 = "09";
                            lsBankCardNop = lsTransCode2 + Amt + Space(6) + lspos + lsoper + strTraceNo + Space(6) + strTranTemp + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                    }

                    if (cardnoFour == "02")
                    {
                        type = "02";
                        // Memo is split again with the same result as above. For an aggregated
                        // sale, parts 0 and 1 are the parCode and orderNo_SX saved by the payment.
                        string[] Returninfo = input.Memo.Split('/');
                        string ls_RetorderNo = string.Empty;
                        string ls_parCode = string.Empty;
                        string ls_refererNo = string.Empty;
                        string ls_transOut = string.Empty;
                        if (Returninfo.Length >= 4)
                        {
                            ls_RetorderNo = Returninfo[0];
                            ls_parCode = Returninfo[1];
                            ls_refererNo = Returninfo[2];
                            ls_transOut = Returninfo[3];//识别支付方式
                            if (ls_transOut != "02")
                            {
                                result.MessageText = "退款信息有误!";
                                return result;
                            }
                        }
                        else
                        {
                            result.MessageText = "退款信息有误!";
                            return result;
                        }
                        //退款流程
                        FrmWaitFlb159 Frewait = new FrmWaitFlb159(input, "");
                        Frewait.ShowDialog();
                        Ret = Frewait.Ret;
                        // The saved identifiers are copied back onto the returned Ret after the
                        // dialog closes, so the result Memo and ReferenceNo are rebuilt from the
                        // original payment's values.
                        Ret.parCode = ls_RetorderNo;
                        Ret.orderNo_SX = ls_parCode;
                    }
                    break;
                    
   
                case "I":
                    result.TransType = TransType.Query;
                    type = "01";

                    string lsTransCode3 = "03";
                    // Query and settle send blank amount and original-trace fields and differ only
                    // in the leading code ("03" versus "14").
                    lsBankCardNop = lsTransCode3 + Space(12) + Space(6) + lspos + lsoper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "0":
                    result.TransType = TransType.Settle;
                    type = "01";

                    string lsTransCode4 = "14";
                    lsBankCardNop = lsTransCode4 + Space(12) + Space(6) + lspos + lsoper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);

                    break;
                case "P":
                    result.TransType = TransType.PrintLast;
                    type = "01";

                    string lsTransCode5 = "12";
                    // An empty reference becomes "000000". Any other value is left-padded and cut
                    // to six characters, for example "42" gives "000042" and "1234567" gives
                    // "123456".
                    if (input.ReferenceNo.Length <= 0)
                    {
                        input.ReferenceNo = "000000";
                    }
                    lsBankCardNop = lsTransCode5 + Space(12) + input.ReferenceNo.PadLeft(6, '0').Substring(0, 6) + lspos + lsoper + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);

                    break;
                case "A":
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
             
            }
            //银联支付
            if (type == "01")
            {

                try
                {
                    sRet = "";

                    // Removing the old receipt first means any receipt file at that path after the
                    // call was not left over from an earlier transaction.
                    if (File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, ls_PrintFileName)))
                    {
                        File.Delete(Path.Combine(System.Windows.Forms.Application.StartupPath, ls_PrintFileName));
                    }
                    CardTrans(lsBankCardNop, sendinfo);
                }
                catch (Exception eee)
                {
                    // Any exception from the file delete or the native call is passed on to the
                    // caller, so no result is returned.
                    throw (eee);
                }
            }
          

            if (type == "01")
            {
                sRet = sendinfo.ToString();
                //1、交易响应码
                string lsReturnCode = sRet.Substring(0, 6);
                //2、交易响应信息
                Encoding utf8 = Encoding.GetEncoding("GB2312");
                byte[] encodedBytes = utf8.GetBytes(sRet);
                string lsReturnDesc = utf8.GetString(encodedBytes, 6, 40).Trim();

                // Both branches leave returnbank.txt holding only the latest reply. WriteAllText
                // replaces the contents either way, and the branches differ only in the trailing
                // line break.
                if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + @"\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + @"\returnbank.txt", sRet + "示例测试日志\r\n");
                }
                else {
                    File.WriteAllText(Application.StartupPath + @"\returnbank.txt", sRet + "示例测试日志");
                }
                

                //打log日志
                string _Path;
                FileStream fs = null;
                StreamWriter sw = null;
                if (!Directory.Exists(Application.StartupPath + "\\banklog"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\banklog");
                }
                // Each reply is also appended to a per-day file banklog\yyyy-MM-dd.txt between
                // START and END marker lines.
                _Path = Application.StartupPath + "\\banklog\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                fs = new FileStream(_Path, FileMode.Append, FileAccess.Write);

               
                sw = new StreamWriter(fs);
                sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START --------------------------");
                sw.WriteLine(sRet);
                sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END --------------------------\r\n");
                sw.Close();
                fs.Close();

                if (lsReturnCode == "000000")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string lsCardNo = "";
                        string lsTraceNo = "";
                        string lsAmt = "";
                        string lsRefno = "";
                        try
                        {
                            // The byte offsets used are card number 64 (19 bytes), trace 46 (6),
                            // reference 89 (12) and amount 131 (12). A reply too short for these
                            // ranges throws, which is reported as a conversion failure with
                            // Response still 0.
                            lsCardNo = utf8.GetString(encodedBytes, 64, 19).Trim();

                            lsAmt = utf8.GetString(encodedBytes, 131, 12);
                            lsTraceNo = utf8.GetString(encodedBytes, 46, 6);
                            lsRefno = utf8.GetString(encodedBytes, 89, 12);
                            if (lsCardNo.Trim() == "")
                            {
                                // A blank card number is replaced by a fixed run of nines, so
                                // CardNo is never empty on a successful card transaction.
                                lsCardNo = "9999999999999999999";
                            }
                            decimal lamt = Math.Round(Convert.ToDecimal(lsAmt) / 100, 2);
                        }
                        catch (Exception ex)
                        {
                            result.MessageText = "转换截取失败：" + ex.Message;
                            return result;
                        }
                        // This Memo, trace/reference/empty/payorreturn, is exactly what the
                        // "D"/"R" branch later splits on '/'. Its four parts keep the Length >= 4
                        // check satisfied.
                        string _result = lsTraceNo + "/" + lsRefno + "/" + CRN + "/" + payorreturn;
                        result.Response = 1;
                        result.CardNo = lsCardNo;
                        result.Amount = input.Amount;
                        // ReferenceNo takes the trace number, not the 12-char reference, and
                        // Amount echoes the input rather than the parsed reply amount.
                        result.ReferenceNo = lsTraceNo;
                        result.PrintFile = ls_PrintFileName;//打印小票路口
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = _result;
                        result.MessageText = "";
                        result.payway = UnionPayType.YL1;
                        result.payname = "银联|银联卡";
                      
                    }
                    else
                    {
                        // Query, settle and print succeed with no card data, and the raw reply
                        // text is returned in MessageText.
                        result.Response = 1;
                        result.CardNo = "";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = ls_PrintFileName;//打印小票路口
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = sRet;

                    }
                }
                else
                {
                    result.MessageText ="交易失败，响应码："+lsReturnCode+ lsReturnDesc;
                }
            }
            else {
                // On the aggregated path, only status "02" counts as success. Any other status
                // returns the form's message with Response 0.
                if (Ret.status != "02")
                {
                    result.MessageText = Ret.Msg;
                }
                else
                {
                    // The amount stored in Memo is input.Amount passed through SISString.TryInt
                    // and then TryStr.
                    string _addmount = SISString.TryStr(SISString.TryInt(input.Amount));
                    result.Response = 1;
                    result.CardNo = "99999999999999999999";
                    result.Amount = input.Amount;
                    result.ReferenceNo = string.IsNullOrEmpty(Ret.orderNo_SX) ? string.Empty : Ret.orderNo_SX;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    // The Memo layout parCode/orderNo_SX/amount/payorreturn is what the aggregated
                    // refund branch reads back, taking parts 0 and 1 as the identifiers and
                    // requiring part 3 to be "02".
                    string strret = Ret.parCode + "/" + Ret.orderNo_SX + "/" + _addmount  + "/" +payorreturn;
                    result.Memo =strret;
                    // The refund branch sets TransType to Cancel, so only a payment gets the
                    // payment message and every other case gets the refund message.
                    result.MessageText = result.TransType==TransType.Pay?"付款成功！":"退款成功！";
                    if (!string.IsNullOrEmpty(Ret.parCode.Trim()))
                    {
                        // The wallet label returned for parCode chooses payway. Any label other
                        // than the first two falls through to YL5.
                        string _payway = Util.confirmPayType(Ret.parCode);
                        if (_payway== "支付宝")
                        {                           
                            result.payway = UnionPayType.YL2;
                            result.payname = "银联|支付宝"; 

                        }
                        else if (_payway== "微信")
                        {
                            result.payway = UnionPayType.YL3;
                            result.payname = "银联|微信";                         
                        }
                        else
                        {
                            result.payway = UnionPayType.YL5;
                            result.payname = "银联|翼支付";
                        }
                    }
                }
            }
            return result;
        }
       

        protected string Space(int count)
        {
            // Returns count spaces, for example Space(3) gives three blanks. A negative count
            // throws ArgumentOutOfRangeException from PadLeft.
            string ls_space = string.Empty.PadLeft(count, ' ');
            return ls_space;
        }
    }
}
