/*
 * Turns a generic bank request into a fixed-width command string for the CardTrans DLL, sends it,
 * and reads the reply back into a BankParm by fixed byte positions. Request maps each TransType to
 * a one-letter code. CallMeth builds the command for that code. For a purchase it first asks the
 * cashier for a payment method in FrmBankchoose145. For a cancel or return it reads the
 * slash-separated Memo that an earlier successful purchase wrote. The reply is decoded as GB2312,
 * and a return code of "000000" means success. Every early exit leaves Response at 0 with
 * MessageText explaining why.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 新利RUNPOS-MISPOS(2.4.1)
    /// </summary>
    class Bank145 : BankBase
    {
        /// <summary>
        /// Sets the identity fields. NeedRefNo is false because a cancel or return finds the
        /// original transaction through Memo, not ReferenceNo.
        /// </summary>
        public Bank145()
        {
            this.BankCode = "145";
            this.BankName = "新利RUNPOS-MISPOS(Ver2.4.1)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P"; CallMeth tells them apart by whether
        /// ReferenceNo is empty. An unmapped type gets a new BankParm with only MessageText set.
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
                case TransType.lookup: return this.CallMeth(input, "F"); // 通讯查询
                default: return new BankParm { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm pBankParm = new BankParm();
            // Response starts at 0 so that every early return reports failure; only the success
            // branch of the parsing step sets it to 1.
            pBankParm.Response = 0;

            //打印
            string ls_printfilename;
            // This file is deleted before the DLL call and handed back in PrintFile. Settlement
            // switches it to a different file.
            ls_printfilename = "C:\\RPC\\bank\\Receipt.txt";

            //输入的参数
            string ls_amount;                   //12位金额 左边补0
            int li_amount;
            // Converts yuan to cents, e.g. 12.34 becomes 1234, which the amount field carries as
            // twelve digits, "000000001234".
            li_amount = Convert.ToInt32(input.Amount * 100);
            ls_amount = Util.fun(li_amount.ToString(), 12, '0', true);
            string ls_PosID = Util.fun(input.PosID.Trim(), 10, ' ', false);
            string ls_OperID = Util.fun(input.OperID.Trim(), 10, ' ', false);

            string ls_Com;          //发送数据串
            string ls_bankNo = "";  //银行卡 聚合支付  立减银行卡 银联二维码 微信支付宝  银联码

            #region 先进行支付方式选择
            // Each branch either assigns ls_Com and breaks or returns. That is what lets ls_Com be
            // used after the switch without an initial value.
            switch (ls_transType)
            {
                case "C": //消费交易
                    pBankParm.TransType = TransType.Pay;
                    //选择支付方式
                    var frm = new FrmBankchoose145();
                    // ShowDialog blocks until the cashier closes the form. An empty bankNo means
                    // the cashier cancelled.
                    frm.ShowDialog();
                    ls_bankNo = frm.bankNo;
                    if (string.IsNullOrEmpty(ls_bankNo))
                    {
                        pBankParm.MessageText = "收银员取消交易!";
                        frm.Dispose();
                        return pBankParm;
                    }
                    // The method label picks the two-character command prefix. QR-based methods
                    // send flag "U" and the scanned QrCode padded to 219. Card-based methods send
                    // "H" and spaces. In each branch the tail after FlowNo is 256 characters: 37
                    // plus 219, or 256.
                    switch (ls_bankNo)
                    {
                        case "聚合支付":
                            // Space(37) fills the slot where the discount methods below put
                            // frm.Prefer.
                            ls_Com = "72" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "U" + input.FlowNo.PadRight(76, ' ') + Space(37) + frm.QrCode.PadRight(219, ' ');
                            break;
                        case "立减银联二维码":
                            ls_Com = "67" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "U" + input.FlowNo.PadRight(76, ' ') + frm.Prefer.PadRight(37, ' ') + frm.QrCode.PadRight(219, ' ');
                            break;
                        case "立减云闪付":
                            ls_Com = "66" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "U" + input.FlowNo.PadRight(76, ' ') + frm.Prefer.PadRight(37, ' ') + frm.QrCode.PadRight(219, ' ');
                            break;
                        case "立减微信支付宝":
                            ls_Com = "59" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "U" + input.FlowNo.PadRight(76, ' ') + frm.Prefer.PadRight(37, ' ') + frm.QrCode.PadRight(219, ' ');
                            break;
                        case "立减银行卡":
                            ls_Com = "58" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + frm.Prefer.PadRight(37, ' ') + Space(219);
                            break;
                        case "分期付款":
                            // For instalments, Prefer goes into a 6-character slot inside the
                            // 29-character gap the other branches leave blank (15 + 6 + 8 = 29).
                            ls_Com = "19" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(15) + frm.Prefer.PadRight(6, ' ') + Space(8) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                            break;
                        case "银行卡":
                            ls_Com = "01" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                            break;
                        default:
                            pBankParm.MessageText = "未知交易方式!";
                            frm.Dispose();
                            return pBankParm;
                    }
                    frm.Dispose();
                    break;
                // "D" and "R" share one branch. Whether a cancel or a return is sent depends on
                // the original date, not on which of the two was requested.
                case "D"://退货
                case "R"://退货
                    // Memo is expected in the slash format built by the success path below, e.g.
                    // "银行卡/trace/serial". This check only requires more than four characters.
                    if (input.Memo.Length > 4)   //className nowFlowId memo
                    {
                        string[] memoArr = input.Memo.Split('/'); //0是付款方式 1是交易流水号 2是呼叫流水号 3是分期付款的期别数
                        ls_bankNo = memoArr[0];
                        switch (ls_bankNo)
                        {
                            case "银行卡":
                            case "立减银行卡":
                            case "分期付款":
                                // If the original OperDate is today (0 days), the code sends a
                                // cancel using the stored trace number memoArr[1]. If it is an
                                // earlier day, it sends a return with the stored reference
                                // memoArr[2] and the original date as yyyyMMdd. A future OperDate
                                // gives negative days and also falls to the return branch.
                                TimeSpan ts = DateTime.Now.Date - input.OperDate.Date;//天数
                                int tsDays = ts.Days;
                                if (tsDays >= 0 && tsDays < 1)
                                {
                                    pBankParm.TransType = TransType.Cancel;
                                    // Instalment commands also carry memoArr[3], the two-byte
                                    // period field saved from reply offset 159.
                                    if (ls_bankNo == "分期付款")//分期付款撤销
                                        ls_Com = "25" + ls_amount + memoArr[1] + ls_PosID + ls_OperID + Space(15) + Util.fun(memoArr[3], 6, ' ', false) + Space(8) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                                    else //银行卡 立减银行卡
                                        ls_Com = "02" + ls_amount + memoArr[1] + ls_PosID + ls_OperID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                                }
                                else
                                {
                                    pBankParm.TransType = TransType.Return;
                                    if (ls_bankNo == "分期付款")   //分期退货
                                        ls_Com = "29" + ls_amount + Space(6) + ls_PosID + ls_OperID + Util.fun(memoArr[2], 15, ' ', false) + Util.fun(memoArr[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                                    else //银行卡退货
                                        ls_Com = "09" + ls_amount + Util.fun(memoArr[1], 6, ' ', false) + ls_PosID + ls_OperID + Util.fun(memoArr[2], 15, ' ', false) + Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                                }
                                break;
                            // memoArr[1] here is the 96-byte reply field from offset 273 saved at
                            // purchase time, re-padded to 219. Every QR-style label produces the
                            // same "73" command.
                            case "聚合支付"://聚合支付
                                pBankParm.TransType = TransType.Return;
                                ls_Com = "73" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "U" + input.FlowNo.PadRight(76, ' ') + Space(37) + Util.fun(memoArr[1], 219, ' ', false);
                                break;
                            case "立减微信支付宝"://立减微信支付宝
                            case "立减银联二维码"://银联二维码
                            case "立减云闪付"://银联二维码
                                pBankParm.TransType = TransType.Return;
                                ls_Com = "73" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "U" + input.FlowNo.PadRight(76, ' ') + Space(37) + Util.fun(memoArr[1], 219, ' ', false);
                                break;
                            default:
                                pBankParm.MessageText = string.Format("[{0}]不支持退货！", ls_bankNo);
                                return pBankParm;
                        }
                        break;
                    }
                    else
                    {
                        pBankParm.MessageText = "退货信息异常";
                        return pBankParm;
                    }
                case "I": //查询
                    pBankParm.TransType = TransType.Query;
                    // Commands that carry no money send twelve spaces as the amount. In place of
                    // FlowNo they send the current time as yyyyMMddHHmmssffff (18 characters)
                    // padded to 76.
                    ls_Com = "03" + Space(12) + Space(6) + ls_PosID + ls_OperID + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                case "0": //结算
                    pBankParm.TransType = TransType.Settle;
                    ls_Com = "14" + Space(12) + Space(6) + ls_PosID + ls_OperID + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    // Settlement totals go to their own file, which is deleted and returned in the
                    // same way as the receipt.
                    ls_printfilename = "C:\\RPC\\bank\\transtotal.txt";//结帐打印文件名
                    break;
                case "P":
                    pBankParm.TransType = TransType.PrintTheTrans;
                    // An empty ReferenceNo means "print last". The code writes "000000" back into
                    // input.ReferenceNo, so the caller's object is changed.
                    if (input.ReferenceNo.Length == 0)
                    {
                        input.ReferenceNo = "000000";
                        pBankParm.TransType = TransType.PrintLast;
                    }
                    ls_Com = "12" + Space(12) + Util.fun(input.ReferenceNo, 6, '0', true) + ls_PosID + ls_OperID + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                case "F": //通讯查询 
                    // With a ReferenceNo, "F" sends it in the 37-character slot. Without one, that
                    // slot is spaces.
                    if (input.ReferenceNo.Length == 0)
                    {
                        pBankParm.TransType = TransType.lookup;
                        ls_Com = "74" + Space(67) + "U" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    }
                    else
                        ls_Com = "74" + Space(67) + "U" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + input.ReferenceNo.PadRight(37, ' ') + Space(219);
                    break;
                case "A":
                    ls_Com = "35" + Space(18) + ls_PosID + ls_OperID + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                default: pBankParm.MessageText = "没有此交易类型";
                    return pBankParm;
            }
            #endregion

            #region 发送交易
            StringBuilder strBuilder;
            // The builder is pre-filled with 1024 spaces so the native side has room to write its
            // reply. CardTrans's int return value is ignored; the outcome is read only from the
            // buffer text.
            strBuilder = new StringBuilder(Util.Space(1024));
            try
            {
                // Removing the old file first means the file returned in PrintFile can only have
                // been written by this call.
                if (File.Exists(ls_printfilename))//先把不用的文件删除掉 防止串到新文件上
                    File.Delete(ls_printfilename);
                GLog.WriteLog("传入参数：" + ls_Com);
                CardTrans(ls_Com, strBuilder);
                GLog.WriteLog("传出参数：" + strBuilder.ToString());
            }
            catch (Exception ex)
            {
                // DLL load or entry-point failures and file I/O errors land here and become a
                // failed BankParm.
                GLog.WriteLog("银联接口异常：" + ex.Message);
                pBankParm.MessageText = "银联接口异常：" + ex.Message;
                return pBankParm;
            }
            #endregion

            #region 数据解析
            //针对GB2312编码 一个中文占2个字节，纯英文占1个字节
            Encoding GB2312 = Encoding.GetEncoding("GB2312");
            // The reply is re-encoded to GB2312 bytes because the offsets count bytes. A Chinese
            // character takes two bytes, so character indexes would drift.
            byte[] buffer = GB2312.GetBytes(strBuilder.ToString());
            // The first six bytes hold the return code.
            string strRecode = GB2312.GetString(buffer, 0, 6).Trim(); //返回码
            if (strRecode == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//消费 撤销 退货
                {
                    // The card number is in bytes 64–82. A blank one is replaced by a 19-digit
                    // placeholder so CardNo is never empty on success.
                    string strCardNo = GB2312.GetString(buffer, 64, 19).Trim();      //P3
                    if (strCardNo.Trim() == "") strCardNo = "9999999999999999999";   //卡号

                    string ls_memo = "";
                    // Bytes 131–142 hold the amount in cents, which is converted to yuan below.
                    string ls_jyrq = GB2312.GetString(buffer, 131, 12).Trim(); //交易金额 
                    string ls_jylsh = GB2312.GetString(buffer, 46, 6).Trim();//交易流水号
                    string ls_serial = GB2312.GetString(buffer, 89, 12).Trim();//POS端POS交易流水号
                    #region 备注进行拼装
                    // These memo formats are the ones the cancel/return branch splits. Instalment
                    // memos are label/trace/serial/period, card memos are label/trace/serial, and
                    // QR memos are label/offset-273 field. A label not listed leaves Memo empty.
                    if (ls_bankNo == "分期付款")
                    {
                        ls_memo = ls_bankNo + "/" + ls_jylsh + "/" + ls_serial + "/" + GB2312.GetString(buffer, 159, 2);
                    }
                    else if (ls_bankNo == "聚合支付")
                    {
                        ls_memo = ls_bankNo + "/" + GB2312.GetString(buffer, 273, 96).Trim();
                    }
                    else if (ls_bankNo == "银行卡" || ls_bankNo == "立减银行卡")
                    {
                        ls_memo = ls_bankNo + "/" + ls_jylsh + "/" + ls_serial;
                    }
                    else if (ls_bankNo == "立减微信支付宝" || ls_bankNo == "立减银联二维码" || ls_bankNo == "立减云闪付")
                    {
                        ls_memo = ls_bankNo + "/" + GB2312.GetString(buffer, 273, 96).Trim();
                    }
                    #endregion

                    #region 生成特定的支付方式
                    // The two-byte field at offset 270 chooses payway. Any value other than "0" to
                    // "3", including blank, falls through to YL1.
                    string ls_paykind = GB2312.GetString(buffer, 270, 2).Trim();
                    if (ls_paykind == "0")
                    {
                        pBankParm.payway = UnionPayType.YL4;
                        pBankParm.payname = "银联|银联码";
                    }
                    else if (ls_paykind == "1")
                    {
                        pBankParm.payway = UnionPayType.YL3;
                        pBankParm.payname = "银联|微信";
                    }
                    else if (ls_paykind == "2")
                    {
                        pBankParm.payway = UnionPayType.YL2;
                        pBankParm.payname = "银联|支付宝";
                    }
                    else if (ls_paykind == "3")
                    {
                        pBankParm.payway = UnionPayType.YL5;
                        pBankParm.payname = "银联|龙支付";
                    }
                    else
                    {
                        pBankParm.payway = UnionPayType.YL1;
                        pBankParm.payname = "银联|银联卡";
                    }
                    #endregion

                    //返回出去的信息
                    pBankParm.Response = 1;
                    pBankParm.CardNo = strCardNo;
                    // Converts cents to yuan, e.g. "000000001234" gives 12.34. A non-numeric field
                    // makes Convert.ToDecimal throw here, outside the try, so the exception
                    // reaches the caller.
                    pBankParm.Amount = Math.Round(Convert.ToDecimal(ls_jyrq) / 100, 2, MidpointRounding.AwayFromZero); //交易金额
                    pBankParm.MerchantNo = GB2312.GetString(buffer, 101, 15).Trim();
                    pBankParm.TerminalNo = GB2312.GetString(buffer, 116, 15).Trim();
                    // The six-byte trace number is also the second part of Memo, which a later
                    // cancel sends back as memoArr[1].
                    pBankParm.ReferenceNo = ls_jylsh;      //refNo是在sisPayNO中用
                    pBankParm.PrintFile = ls_printfilename; //打印日志名        
                    pBankParm.OperID = input.OperID;       //收银员
                    pBankParm.OperName = input.OperName;
                    pBankParm.Memo = ls_memo;
                    pBankParm.MessageText = "";
                }
                else //结算 打印
                {
                    // Settlement, print, query and sign-in succeed without card data; only the
                    // print file matters to the caller.
                    pBankParm.Response = 1;
                    pBankParm.CardNo = "";
                    pBankParm.Amount = 0;      //金额
                    pBankParm.ReferenceNo = "";   //refno是在mis中会用      
                    pBankParm.PrintFile = ls_printfilename; //打印日志名        
                    pBankParm.OperID = input.OperID;    //收银员
                    pBankParm.OperName = input.OperName;
                    pBankParm.Memo = "";
                    pBankParm.MessageText = "";
                }
            }
            else
            {
                pBankParm.Response = 0;
                // A failure shows the return code followed by the whole trimmed reply.
                pBankParm.MessageText = "返回码:" + strRecode + ",详细信息如下:\r\n" + strBuilder.ToString().Trim();
            }
            #endregion

            return pBankParm;
        }

        /// <summary>
        /// 银联接口函数 参数为数据串 
        /// 链接的既是银联接口DLL
        /// </summary>
        /// <param name="str_input"></param>
        /// <param name="str_output"></param>
        /// <returns></returns>
        [DllImport(@"C:\RPC\sldll.dll")]
        private static extern int CardTrans(string str_input, StringBuilder str_output);


        /// <summary>
        /// Returns count spaces; 0 gives an empty string, and a negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string strResult = string.Empty.PadLeft(count, ' ');
            return strResult;
        }
    }
}
