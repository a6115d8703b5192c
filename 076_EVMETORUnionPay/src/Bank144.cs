/*
 * Exchanges pipe-delimited request and reply strings with a terminal through the native Abmcs
 * call. Request maps the POS transaction type to a letter. CallMeth builds the request from that
 * letter, the amount in cents, the operator ID and a POS ID read from chase.ini, then splits the
 * reply on '|' and reads fields by index. A successful payment stores the reply's reference after
 * a fixed prefix in Memo, and a later refund reads it back as the second slash-separated part.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{   
    //农行BMP终端通讯接口
    public class Bank144 : BankBase
    {
        // 使用银联传统接口进行交易
        [DllImport("C:\\chase\\ChaseInterface.dll", EntryPoint = "Abmcs")]
        static extern uint Abmcs(string str_input, StringBuilder str_output);

        public Bank144()
        {
            BankCode = "144";
            BankName = "BMP农行接口(Ver2.14)";
            NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans share code P. CallMeth tells them apart by whether
        /// ReferenceNo is set.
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
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.lookup:
                    return CallMeth(input, "L");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }

        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm outPut = new BankParm();
            outPut.Response = 0; 

            // Settlement switches this to settle.txt. Whichever name is chosen is deleted before
            // the call and returned as PrintFile.
            string lstrFile = "C:\\chase\\print.txt";
            string strMIS = "";
                     
            // The amount is converted to cents, with Convert.ToInt32 rounding halves to even, so
            // 1.005 gives 100. The result is passed to Util.fun with width 12 and pad '0'.
            int iAmount = Convert.ToInt32(input.Amount * 100); 
            string str_Amount = Util.fun(iAmount.ToString(), 12, '0', true);
            // The POS ID is read from key chaseNo in section chase of chase.ini in the application
            // folder, with 123456 as the default argument. Like the operator ID, it is passed to
            // Util.fun with width 16 and pad ' '.
            string str_chaseNo = BankIniFileHelper.GetLocalSysParam("chase", "chaseNo", "123456", Application.StartupPath + "\\chase.ini");
            string str_PosID = Util.fun(str_chaseNo.Trim(), 16, ' ', false);
            string str_OperID = Util.fun(input.OperID.Trim(), 16, ' ', false);
            strMIS = "";

            switch (ls_transType)
            {
                //---支付
                case "C":
                    outPut.TransType = TransType.Pay;
                    // Split on '|', index 0 is the transaction code, 1 the amount, 2 the operator,
                    // 4 the original reference (empty for a payment) and 5 the POS ID. For
                    // example: 0|<amount>|<operator>|||<posid>|.
                    strMIS = "0" + "|" + str_Amount +  "|" + str_OperID + "|||" + str_PosID + "|";
                    break;
                case "D":
                case "R":
                    // Memo is expected as prefix/reference, as written after a successful payment,
                    // and part 1 is sent as the original reference at index 4.
                    if (input.Memo.Length > 4)
                    {
                        string[] ls_parm = input.Memo.Split('/');                        

                        //退款交易，长度需要19
                        int days = (DateTime.Now.Date - input.OperDate.Date).Days;
                        // A same-day original (gap 0) sends code 5 and reports Cancel. Any other
                        // gap, including a negative one, sends code 4 and reports Return.
                        if (days >= 0 && days < 1)
                        {
                            outPut.TransType = TransType.Cancel;
                            strMIS = "5" + "|" + str_Amount + "|" + str_OperID + "||" + Util.fun(ls_parm[1], 12, ' ', false) + "|" + str_PosID + "|";
                        }
                        else
                        {
                            outPut.TransType = TransType.Return;
                            strMIS = "4" + "|" + str_Amount + "|" + str_OperID + "||" + Util.fun(ls_parm[1], 12, ' ', false) + "|" + str_PosID + "|";
                        }
                    }
                    else
                    {
                        outPut.MessageText = "退货信息异常";
                        return outPut;
                    }
                    break;
                // Card query sends a zero amount, since no money moves.
                case "I"://查询卡信息
                    outPut.TransType = TransType.Query;
                    strMIS = "7" + "|" + "000000000000" + "|" + str_OperID + "|||" + str_PosID + "|";
                    break;
                case "P"://重打印
                    // With a reference, code 8 reprints that transaction. Without one, code D
                    // reprints the last slip.
                    if (input.ReferenceNo.Length > 0)
                    {
                        strMIS = "8" + "|" + "000000000000" + "|" + str_OperID + "||" + Util.fun(input.ReferenceNo, 12, ' ', false) + "|" + str_PosID + "|";
                        outPut.TransType = TransType.PrintTheTrans;
                    }
                    else
                    {
                        strMIS = "D" + "|" + "000000000000" + "|" + str_OperID + "|||" + str_PosID + "|";
                        outPut.TransType = TransType.PrintLast;
                    }
                    break;
                case "A": //签到
                    outPut.TransType = TransType.SignIn;
                    strMIS = "L" + "|" + "000000000000" + "|" + str_OperID + "|||" + str_PosID + "|";
                    break;
                // Settlement and lookup send the same request string with an empty amount field.
                // Only the reported type and the print file name differ.
                case "0": //	日结
                    outPut.TransType = TransType.Settle;
                    lstrFile = "C:\\chase\\settle.txt";   //结算单文件
                    strMIS = "9" + "||" + str_OperID + "|||" + str_PosID + "|"; 
                    break;
                case "L"://查询交易信息
                    outPut.TransType = TransType.lookup;
                    strMIS = "9" + "||" + str_OperID + "|||" + str_PosID + "|"; 
                    break;
                default:
                    outPut.MessageText = "没有此交易类型";
                    return outPut;
            }
            // The builder starts with the text of Util.Space(512), which serves as the buffer the
            // native call writes into.
            StringBuilder DownString = new StringBuilder(Util.Space(512));
            try
            {
                if (File.Exists(lstrFile)) { File.Delete(lstrFile); }
                GLog.WriteLog("输入参数：" + strMIS);
                Abmcs(strMIS, DownString);
                GLog.WriteLog("输出参数：" + DownString.ToString());

            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常：" + ex.Message);
                outPut.MessageText = "银联接口异常：" + ex.Message;
                return outPut;
            }
            // Trim(new char[1]) strips NUL characters from both ends before the reply is split on
            // '|'.
            string[] aa = DownString.ToString().Trim(new char[1]).Split('|');
            
            // Index 0 of the reply is the response code, and only 00 counts as success.
            if (aa[0].Trim() == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    // On success, index 2 is the card number, 3 the amount in cents, 4 the
                    // reference, 10 the merchant and 11 the terminal number.
                    string tmpstr = aa[2].Trim();
                    string lstrCardNo = tmpstr;						//卡号
                    if (lstrCardNo.Length == 0)
                    {
                        // An empty card number is replaced by a placeholder of twenty 9s.
                        lstrCardNo = "99999999999999999999";
                    }
                    string lstrAmount = aa[3].Trim();	//交易金额
                    string lstrMemo = aa[4].Trim();									//备注					

                    outPut.Response =1;
                    outPut.CardNo = lstrCardNo;
                    // The amount comes from the reply, not the request. For example, 000000001234
                    // gives 1234 / 100 = 12.34, rounded to two places with halves away from zero.
                    outPut.Amount = Math.Round(Convert.ToDecimal(lstrAmount) / 100, 2, MidpointRounding.AwayFromZero);
                    outPut.TerminalNo = aa[11].Trim();
                    outPut.MerchantNo = aa[10].Trim();
                    outPut.ReferenceNo = lstrMemo;
                    outPut.PrintFile = lstrFile;
                    outPut.OperID = input.OperID;
                    outPut.OperName = input.OperName;
                    // For example, Memo becomes prefix/123456789012, so a later refund finds the
                    // reference as part 1 after splitting on '/'.
                    outPut.Memo = "银联/" + lstrMemo;
                    outPut.MessageText = "";
                    // OperDate is echoed from the input rather than taken from the clock.
                    outPut.OperDate = input.OperDate;
                }
                else
                {
                    outPut.Response = 1;
                    outPut.CardNo = "99999999999999999999";
                    outPut.Amount = 0;
                    outPut.ReferenceNo = "";
                    outPut.PrintFile = lstrFile;
                    outPut.OperID = input.OperID;
                    outPut.OperName = input.OperName;
                    outPut.Memo = "";
                    outPut.MessageText = "";
                }
            }
            else
            {
                outPut.Response = 0;
                // Index 8 supplies the failure text when the reply has more than eight fields;
                // otherwise the message ends after the code.
                outPut.MessageText = "返回码:" + aa[0].Trim() + ",详细信息如下:\r\n" + (aa.Length > 8 ? aa[8].Trim() : "");
            }
            return outPut;
        }
    }
}
