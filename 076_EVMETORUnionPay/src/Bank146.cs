/*
 * Builds pipe-separated commands for one of two native DLLs, one for cards and one for scanned
 * codes, sends the command, and splits the pipe-separated reply into a BankParm. Request maps each
 * TransType to a letter code. CallMeth shows FrmBankchoose146 for every code except "I" and "L" to
 * choose between card and scan. It reads the merchant number, and for scans the store number, from
 * bmp.ini in the startup folder. It then builds the command and calls Abmcs or Abmcsqr according
 * to that choice. The return code sits in field 0 for card replies and field 1 for scan replies,
 * and "00" means success. Successful purchases, cancels and returns write a Memo "label/trace"
 * that later cancels and returns split.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// BMP客户端和条码支付农行接口(SMP-X3500/苹果平板)
    /// </summary>
    public class Bank146 : BankBase
    {
        public Bank146()
        {
            this.BankCode = "146";
            this.BankName = "BMP客户端和条码支付农行接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Unlike the fixed-width variants, lookup maps to "L" here. Both print types map to "P".
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return this.CallMeth(input, "C");     //消费  
                case TransType.Cancel: return this.CallMeth(input, "D");  //撤销  
                case TransType.Return: return this.CallMeth(input, "R");  //退货
                case TransType.Query: return this.CallMeth(input, "I");   //余额
                case TransType.SignIn: return this.CallMeth(input, "A");  //签到
                case TransType.PrintLast: return this.CallMeth(input, "P");//打印最后交易
                case TransType.PrintTheTrans: return this.CallMeth(input, "P");//打印任意交易
                case TransType.Settle: return this.CallMeth(input, "0");  //结帐
                case TransType.lookup: return this.CallMeth(input, "L"); // 通讯查询
                default: return new BankParm { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm pBankParm = new BankParm();
            // Response starts at 0, so every early return is a failure.
            pBankParm.Response = 0;
            //打印
            string ls_printfilename;
            // Deleted before the call and returned in PrintFile; card settlement switches it to
            // settle.txt.
            ls_printfilename = "C:\\chase\\print.txt";
            //输入参数
            string ls_bankNo = "银行卡";    //银行卡 扫码支付
            string payKind = string.Empty;  //扫码支付采用哪种支付方式
            string authCode = string.Empty; //扫描之后的二维码
            #region 支付方式选择 只做消费 退货 结算使用
            if (ls_transType != "I" && ls_transType != "L")
            {
                // The constructor argument is true only for a purchase.
                var frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                ls_bankNo = frm.bankNo;
                if (string.IsNullOrEmpty(ls_bankNo))
                {
                    pBankParm.MessageText = "收银员取消交易!";
                    frm.Dispose();
                    return pBankParm;
                }
                // The store number is read only for scans. It fills the 10-character payKind slot
                // in scan commands.
                if (ls_bankNo == "扫码支付")
                {
                    authCode = frm.QrCode;
                    //门店号规则： 五位收银机号+五位门店号
                    //获取门店号和收银机
                    payKind = BankIniFileHelper.GetLocalSysParam("BMP", "StoreNo", "0000000000", Application.StartupPath + "\\bmp.ini");
                }
                // The form is disposed on both the normal and the cancel path.
                frm.Dispose();
            }
            #endregion

            //获取配置文件中的商户号
            string merchant;
            // The merchant number is read on every call and fills the 16-character slot of every
            // command.
            merchant = BankIniFileHelper.GetLocalSysParam("BMP", "ChaseNo", "123456", Application.StartupPath + "\\bmp.ini");

            #region 输入的参数
            string ls_amount;                   //12位金额 左边补0
            int li_amount;
            // Converts yuan to cents, e.g. 5.00 becomes 500, carried in a 12-digit field.
            li_amount = Convert.ToInt32(input.Amount * 100);
            ls_amount = Util.fun(li_amount.ToString(), 12, '0', true);

            string ls_Chase;//商户号
            ls_Chase = Util.fun(merchant.Trim().Trim(), 16, ' ', false);

            string ls_operID = Util.fun(input.OperID.Trim(), 16, ' ', false);
            string ls_Com = ""; //发送数据串
            #endregion

            #region 交易类型
            switch (ls_transType)
            {
                case "C": //消费交易
                    pBankParm.TransType = TransType.Pay;
                    // A card purchase leaves the reference fields empty ("|||"). A scan purchase
                    // adds payKind and the scanned authCode padded to 30.
                    if (ls_bankNo == "银行卡")
                        ls_Com = "0|" + ls_amount + "|" + ls_operID + "|||" + ls_Chase + "|";
                    else if (ls_bankNo == "扫码支付")
                        ls_Com = "1|" + ls_amount + "|" + ls_operID + "|||" + ls_Chase + "|" +
                            Util.fun(payKind, 10, '0', true) + "|" + Util.fun(authCode, 30, ' ', false) + "|";
                    else
                    {
                        pBankParm.MessageText = string.Format("[{0}]未知交易类型!", ls_bankNo);
                        return pBankParm;
                    }
                    break;
                case "D":   //退货
                case "R":   //退货
                    // The memo label overrides the dialog choice and decides which DLL the request
                    // goes to. "银联" means card; any other label is treated as a scan.
                    if (input.Memo.Length > 4)   
                    {
                        string[] memoArr = input.Memo.Split('/'); //0是付款方式 1是交易流水号
                        if (memoArr[0] == "银联")//银行卡交易 新利的
                        {
                            TimeSpan ts = DateTime.Now.Date - input.OperDate.Date;
                            int tsDays = ts.Days;
                            ls_bankNo = "银行卡";
                            // Same-day card requests send cancel code "5". Earlier days send
                            // return code "4". Both carry the stored trace padded to 12.
                            if (tsDays >= 0 && tsDays < 1)//撤销
                            {
                                pBankParm.TransType = TransType.Cancel;
                                ls_Com = "5|" + ls_amount + "|" + ls_operID + "||" + Util.fun(memoArr[1], 12, ' ', false) + "|" + ls_Chase + "|";
                            }
                            else
                            {
                                pBankParm.TransType = TransType.Return;
                                ls_Com = "4|" + ls_amount + "|" + ls_operID + "||" + Util.fun(memoArr[1], 12, ' ', false) + "|" + ls_Chase + "|";
                            }
                        }
                        else  //扫码支付
                        {
                            // Scan refunds always send "5" with the trace padded to 40, and are
                            // recorded as Return whatever the date.
                            ls_bankNo = "扫码支付";
                            payKind = BankIniFileHelper.GetLocalSysParam("BMP", "StoreNo", "0000000000", Application.StartupPath + "\\bmp.ini");
                            pBankParm.TransType = TransType.Return;
                            ls_Com = "5|" + ls_amount + "|" + ls_operID + "||" + Util.fun(memoArr[1], 40, ' ', false)
                                + "|" + ls_Chase + "|" + Util.fun(payKind, 10, '0', true) + "||";
                        }
                    }
                    else
                    {
                        pBankParm.MessageText = "退货信息异常";
                        return pBankParm;
                    }
                    break;
                case "I": //查询
                    pBankParm.TransType = TransType.Query;
                    ls_Com = "7|000000000000|" + ls_operID + "|||" + ls_Chase + "|";
                    break;
                case "P": //打印交易
                    // Print codes differ by DLL. With a reference, the card DLL gets "8" and the
                    // scan DLL gets "9". Without one, the card DLL gets "D" and the scan DLL gets
                    // "8".
                    if (input.ReferenceNo.Length > 0)
                    {
                        if (ls_bankNo != "扫码支付")
                            ls_Com = "8|000000000000|" + ls_operID + "||" + Util.fun(input.ReferenceNo, 12, ' ', false) + "|" + ls_Chase + "|";
                        else
                            ls_Com = "9|000000000000|" + ls_operID + "||" + Util.fun(input.ReferenceNo, 12, ' ', false)
                                + "|" + ls_Chase + "|" + Util.fun(payKind, 10, '0', true) + "||";
                        pBankParm.TransType = TransType.PrintTheTrans;
                    }
                    else
                    {
                        pBankParm.TransType = TransType.PrintLast;
                        if (ls_bankNo != "扫码支付")
                            ls_Com = "D|000000000000|" + ls_operID + "|||" + ls_Chase + "|";
                        else
                            ls_Com = "8|000000000000|" + ls_operID + "|||" + ls_Chase + "|" + Util.fun(payKind, 10, '0', true) + "||";
                    }
                    break;
                case "A": //签到
                    pBankParm.TransType = TransType.SignIn;
                    // Sign-in uses "L" for both DLLs; only the scan form adds payKind.
                    if (ls_bankNo == "扫码支付")
                        ls_Com = "L|000000000000|" + ls_operID + "|||" + ls_Chase + "|" + Util.fun(payKind, 10, '0', true) + "||";
                    else
                        ls_Com = "L|000000000000|" + ls_operID + "|||" + ls_Chase + "|";
                    break;
                case "0": //结算交易
                    pBankParm.TransType = TransType.Settle;
                    // Only card settlement switches the print file to settle.txt. Scan settlement
                    // keeps print.txt.
                    if (ls_bankNo == "扫码支付")
                        ls_Com = "S|000000000000|" + ls_operID + "|||" + ls_Chase + "|" + Util.fun(payKind, 10, '0', true) + "||";
                    else
                    {
                        ls_Com = "9||" + ls_operID + "|||" + ls_Chase + "|";
                        ls_printfilename = "C:\\chase\\settle.txt";
                    }
                    break;
                case "L": //一致性验证  
                    pBankParm.TransType = TransType.lookup;
                    // The consistency check sends the same text as card settlement.
                    ls_Com = "9||" + ls_operID + "|||" + ls_Chase + "|";
                    break;
                default: pBankParm.MessageText = "没有此交易类型";
                    return pBankParm;
            }
            #endregion

            #region 发送交易
            StringBuilder strBuilder;
            // A 512-space buffer receives the reply. The uint result of either DLL call is
            // ignored.
            strBuilder = new StringBuilder(Util.Space(512));
            try
            {
                if (File.Exists(ls_printfilename))//先把不用的文件删除掉 防止串到新文件上
                    File.Delete(ls_printfilename);
                // ls_bankNo chooses the DLL. Both imports share the entry point name and
                // signature.
                if (ls_bankNo == "扫码支付")
                {
                    GLog.WriteLog("扫码输入参数：" + ls_Com);
                    Abmcsqr(ls_Com, strBuilder);
                    GLog.WriteLog("扫码输出参数：" + strBuilder.ToString().Trim());
                }
                else
                {
                    GLog.WriteLog("刷卡输入参数：" + ls_Com);
                    Abmcs(ls_Com, strBuilder);
                    GLog.WriteLog("刷卡输出参数：" + strBuilder.ToString().Trim());
                }
                // An empty reply is treated as a failure before any field is indexed.
                if (strBuilder.ToString().Trim().Length <= 0)
                {
                    pBankParm.MessageText = "BMP接口返回信息为空!";
                    return pBankParm;
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常：" + ex.Message);
                pBankParm.MessageText = "银联接口异常：" + ex.Message;
                return pBankParm;
            }
            #endregion

            #region 数据解析
            // Trim('\0') strips only null characters from the ends. Remaining spaces stay in the
            // fields, so each field is trimmed on its own.
            string[] list = strBuilder.ToString().Trim('\0').Split('|');
            // Card replies carry the return code in field 0. Scan replies carry it in field 1,
            // because field 0 there holds the scan type.
            string strRecode = ls_bankNo == "银行卡" ? list[0].Trim() : list[1].Trim();
            if (strRecode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string strCardNo = "";      //银行卡号
                    string ls_jylsh = "";       //交易流水号
                    string ls_amt = "";         //交易金额
                    string ls_memo = "";        //备注
                    if (ls_bankNo == "银行卡")
                    {
                        // Card replies give card number, amount and trace in fields 2–4. The memo
                        // label "银联" is what the refund branch checks for.
                        strCardNo = list[2].Trim();      //P3
                        ls_amt = list[3].Trim();    //交易金额
                        ls_jylsh = list[4].Trim();        //交易流水号
                        ls_memo = "银联/" + ls_jylsh;
                    }
                    else if (ls_bankNo == "扫码支付")
                    {
                        // Scan replies give amount and trace in fields 4 and 5. Field 0 maps to a
                        // label, e.g. "2" gives "支付宝/trace". Since none of these labels is "银联", a
                        // later refund takes the scan path.
                        ls_amt = list[4].Trim();
                        ls_jylsh = list[5].Trim();
                        if (list[0].Trim() == "1")
                        {
                            ls_memo = "微信/" + ls_jylsh;
                        }
                        else if (list[0].Trim() == "2")
                        {
                            ls_memo = "支付宝/" + ls_jylsh;
                        }
                        else if (list[0].Trim() == "3")
                        {
                            ls_memo = "QQ钱包/" + ls_jylsh;
                        }
                        else if (list[0].Trim() == "4")
                        {
                            ls_memo = "银联码/" + ls_jylsh;
                        }
                        else
                        {
                            ls_memo = "其他/" + ls_jylsh;
                        }
                    }
                    //针对没有卡号进行判断
                    if (strCardNo.Length == 0) strCardNo = "99999999999999999999";
                    //返回出去的信息
                    pBankParm.Response = 1;
                    pBankParm.CardNo = strCardNo;
                    // Converts cents to yuan, e.g. "500" gives 5.00. A non-numeric amount throws
                    // here, outside the try.
                    pBankParm.Amount = Math.Round(Convert.ToDecimal(ls_amt) / 100, 2, MidpointRounding.AwayFromZero); //交易金额
                    pBankParm.ReferenceNo = ls_jylsh;      //refno是在sisPayNO中用
                    pBankParm.PrintFile = ls_printfilename; //打印日志名        
                    pBankParm.OperID = input.OperID;       //收银员编号
                    pBankParm.OperName = input.OperName;
                    // Fields 10 and 11 are read for both DLLs. A reply with fewer than 12 fields
                    // throws IndexOutOfRangeException to the caller.
                    pBankParm.TerminalNo = list[11].Trim();
                    pBankParm.MerchantNo = list[10].Trim();
                    pBankParm.Memo = ls_memo;
                    pBankParm.MessageText = "";  //空白信息
                    pBankParm.OperDate = input.OperDate;
                }
                else
                {
                    pBankParm.Response = 1;
                    pBankParm.CardNo = "99999999999999999999";
                    pBankParm.Amount = 0;
                    pBankParm.ReferenceNo = "";
                    pBankParm.PrintFile = ls_printfilename;
                    pBankParm.OperID = input.OperID;
                    pBankParm.OperName = input.OperName;
                    pBankParm.Memo = "";
                    pBankParm.MessageText = "";
                }
            }
            else
            {
                pBankParm.Response = 0;
                // The error text comes from field 8 for card replies and field 9 for scan replies.
                // It is empty when the reply is too short to hold that field.
                pBankParm.MessageText = "返回码:" + strRecode + ",详细信息如下:\r\n" + (ls_bankNo == "银行卡" ? (list.Length > 8 ? list[8].Trim() : "") : (list.Length > 9 ? list[9].Trim() : ""));
            }
            #endregion

            return pBankParm;
        }

        /// <summary>
        /// 收单接口
        /// </summary>
        /// <param name="str_input"></param>
        /// <param name="str_output"></param>
        /// <returns></returns>
        [DllImport(@"C:\chase\ChaseInterface.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "Abmcs")]
        private static extern uint Abmcs(string str_input, StringBuilder str_output);

        /// <summary>
        /// Same entry point name, but in a separate DLL used only for scan payments.
        /// </summary>
        [DllImport(@"C:\chase\chaseinterfaceqr.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "Abmcs")]
        private static extern uint Abmcsqr(string str_input, StringBuilder str_output);
    }
}
