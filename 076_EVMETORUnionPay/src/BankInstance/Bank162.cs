/*
 * Drives a payment terminal through the native trans_proc export. Request maps each TransType to a
 * one-letter code. CallMeth builds a fixed-width, space-padded request for that code, calls the
 * DLL and reads the reply by GB2312 byte offsets. Each CallMeth run first sends two fixed test
 * requests, plus a sign-in request for "A", through the same export and reply buffer, so only the
 * last call decides the outcome. Pay and refund may block on modal dialogs. A successful pay, void
 * or refund stores four '/'-separated slots in Memo, the same layout the void/refund branch splits
 * from input.Memo.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank162 : BankBase
    {
        /// <summary>
        /// The DLL is loaded from this fixed absolute path on first use. The request goes in as a
        /// string, and the reply is read back from the StringBuilder passed second.
        /// </summary>
        [DllImport("C:\\mistest\\syjdll.dll", EntryPoint = "trans_proc")] //拉起windows32底层的DLL
        static extern int trans_proc(string loca_req, StringBuilder loca_res);
        /// <summary>
        /// Instance state that starts at 1 and is overwritten by every trans_proc call in CallMeth.
        /// Only the value left by the final transaction call is checked, and it must be 0 for
        /// success.
        /// </summary>
        int flag = 1;

        public Bank162()
        {
            this.BankCode = "162";
            this.BankName = "建行MISPOS";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 根据交易类型调用不同的方法
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Both print types share "P", so CallMeth cannot tell them apart. Any type without a
            // case returns a new BankParm carrying only the message text, without calling the DLL.
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                case TransType.Cancel: //消费撤销
                    return CallMeth(input, "D");
                case TransType.Return: //退货
                    return CallMeth(input, "R");
                case TransType.SignIn: //签到
                    return CallMeth(input, "A");
                case TransType.Query: //查询余额
                    return CallMeth(input, "Q");
                case TransType.PrintLast: //打印上一笔
                case TransType.PrintTheTrans: //打印指定笔
                    return CallMeth(input, "P");
                case TransType.SignOut:// 签退
                    return CallMeth(input, "S");
                case TransType.Settle: //结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        #region 银行交易

        /// <summary>
        /// 调用相应方法
        /// </summary>
        /// <param name="ls_transType">交易类型:C为消费,D为消费撤销,R为退货,A为签到,Q为查询,P为打印</param>
        /// <returns>1为成功,0为失败</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return reports failure. Only the success branch
            // sets it to 1.
            BankParm result = new BankParm();
            
            string ls_amount = string.Empty;
            result.Response = 0;
                
            // Trimmed IDs are right-padded with spaces to 10 characters, e.g. " 1234 " becomes
            // "1234" plus 6 spaces. An ID longer than 10 gives Space a negative count, which
            // throws. The later PadRight(8) calls never shorten these, so requests carry all 10
            // characters.
            string ls_posid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);


            //打印凭证文件
            string ls_printFile = "C:\\mistest\\toprint.txt";

            //连外系统参数
            String loca_req = "";
            String loca_code = Util.Space(1024);
            // Pre-filled with 1024 spaces so the native call has at least that much room to write
            // into. This one builder receives the reply of every trans_proc call in the method.
            System.Text.StringBuilder loca_er = new System.Text.StringBuilder(Space(1024)); //此处必须引入

            string response;
            string yearYMD = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') 
                + DateTime.Now.Day.ToString().PadLeft(2, '0');
            response = yearYMD 
                + DateTime.Now.Hour.ToString().PadLeft(2, '0') 
                + DateTime.Now.Minute.ToString().PadLeft(2, '0') 
                + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string trans_flag = "";//交易标识
            // Stays "00" unless the pay or void/refund branch sets it. On success, any value other
            // than 02 to 05 is reported as the card payway.
            string bankno = "00";//支付方式码
            string barcode = "";//二维码信息

            //签到
            if (ls_transType == "A")
            {
                // This fixed sign-in request goes first. The "A" case below then builds and sends
                // a second one with trans code 12.
                loca_req = "20000000000000" + Space(1) + Space(38) + Space(105) + Space(50);                
                flag = trans_proc(loca_req, loca_er);
            }

            //进行测试
            loca_req = "98000000000000" + Space(1) + Space(38) + Space(105) + Space(50);
            // Both test requests are sent before every transaction type. Their return values in
            // flag are replaced by the final call.
            flag = trans_proc(loca_req, loca_er);
            
            loca_req = "99000000000000" + Space(1) + Space(38) + Space(105) + Space(50);
            flag = trans_proc(loca_req, loca_er);  

            //消费
            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    // The amount is converted to cents and left-padded to 12 digits: 12.34 gives
                    // 1234, then "000000001234". Convert.ToInt32 rounds any fraction of a cent to
                    // the nearest whole value.
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // The channel dialog is modal, and its bankNo is read after it closes. An
                    // empty choice shows a message and returns with Response 0 before the
                    // transaction request is sent.
                    FrmBankchoose162 fc = new FrmBankchoose162();
                    fc.ShowDialog();
                    string bankchoose = fc.bankNo; ;
                    fc.Dispose();
                    if (string.IsNullOrEmpty(bankchoose))
                    {
                        System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                        return result;
                    }

                    // The 01 choice leaves the 105-character code field blank. The layout is:
                    // 2-char code, 12-digit amount, 1 space, a 38-char field, a 105-char field, a
                    // 20-char FlowNo, 11 spaces, POS ID, operator ID and 3 spaces.
                    if (bankchoose == "普通支付01")
                    {
                        bankno = "01";
                        trans_flag = "01";
                        loca_req = trans_flag + ls_amount + Space(1) + Space(38) + Space(105)
                             + input.FlowNo.PadRight(20, ' ') + Space(10) + Space(1) + ls_posid.PadRight(8, ' ') +
                             ls_operid.PadRight(8, ' ') + Space(3);
                        break;
                    }

                    // Every other choice must have the form label/code, where choose[0] picks the
                    // channel and choose[1] is the scanned code. A value without '/' makes
                    // choose[1] throw IndexOutOfRangeException.
                    string[] choose = bankchoose.Split('/');
                    barcode = choose[1];
                    string strcode = "";
                    // Each label sets bankno and a three-letter prefix placed before the code. If
                    // no label matches, strcode stays empty and bankno stays "00".
                    if (choose[0] == "银联扫码02")
                    {
                        bankno = "04";
                        strcode = "YLM" + barcode;
                    }
                    if (choose[0] == "微信支付宝03")
                    {
                        // Util.confirmPayType classifies the scanned code, and the result sets
                        // bankno 02 or 03 along with the payway. If it returns neither name,
                        // bankno stays "00" but the prefix is still applied.
                        string payname = Util.confirmPayType(barcode);
                        if (payname == "支付宝") { bankno = "02"; result.payway = UnionPayType.YL2; result.payname = "银联|支付宝"; }
                        if (payname == "微信") { bankno = "03"; result.payway = UnionPayType.YL3; result.payname = "银联|微信"; }
                        strcode = "HDQ" + barcode;
                    }
                    if (choose[0] == "龙支付04")
                    {
                        bankno = "05";
                        strcode = "LZF" + barcode;
                    }
                    trans_flag = "01";
                    // PadRight only pads, so the code field is exactly 105 wide only when prefix
                    // plus code is at most 105 characters.
                    loca_req = trans_flag + ls_amount + Space(1) + Space(38) + strcode.PadRight(105, ' ')
                      + input.FlowNo.PadRight(20, ' ') + Space(10) + Space(1) + ls_posid.PadRight(8, ' ') +
                      ls_operid.PadRight(8, ' ') + Space(3);

                    break;
                //退货
                case "D": //冲正
                case "R"://退货
                    // Void and refund share one branch. Which one is sent depends on the age of
                    // the original operation, not on whether "D" or "R" was requested.
                    result.TransType = TransType.Cancel;

                    DateTime currentDate = DateTime.Now.Date;
                    DateTime fDate = input.OperDate.Date;
                    // Memo needs at least four slots, read as trace, reference, an old reference
                    // and the channel code. Fewer slots shows a message and returns with Response
                    // 0.
                    string[] memo = input.Memo.Split('/');
                    string bankrefno = string.Empty;
                    if (memo.Length >= 4)
                    {
                        string trace = memo[0].Trim();
                        string reference = memo[1].Trim();
                        string oldrefer = memo[2].Trim();
                        bankno= memo[3].Trim();// 银行返回码 银联02 或者扫码支付01
                        // Pads on the right with zeros, so trace "123" becomes "123000". A trace
                        // longer than 6 passes through at full length.
                        trace = trace.Trim().PadRight(6, '0');
                        reference = reference.Trim().PadRight(12, '0');
                        string str_date1 = fDate.Month.ToString().PadLeft(2, '0') + fDate.Day.ToString().PadLeft(2, '0');
                        // Counts whole days between today and the original date. Only 0 sends a
                        // void with code 02. One or more days, or a negative count from a future
                        // date, sends a refund with code 30.
                        int ll_days = (currentDate - fDate).Days;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        //消费撤销
                        if (ll_days >= 0 && ll_days < 1)
                        {
                            result.TransType = TransType.Cancel;
                            trans_flag = "02";

                            // The void puts the 6-character trace where other types carry FlowNo,
                            // followed by 24 spaces, and leaves the code field blank.
                            loca_req = trans_flag + ls_amount + Space(1) + Space(38) + Space(105) + trace + Space(24) +
                                       Space(1) + ls_posid.PadRight(8, ' ') + ls_operid.PadRight(8, ' ') + Space(3);
                            break;
                        }
                        else//退货
                        {
                            result.TransType = TransType.Return;
                            trans_flag = "30";
                            // A channel 01 refund puts "THM", the trace and the two-digit month
                            // and day into the 38-character field. Every other channel needs a
                            // code typed into a dialog.
                            if (bankno == "01")
                            {
                                loca_req = trans_flag + ls_amount + Space(1) + ("THM" + trace + str_date1).PadRight(38, ' ') + Space(105)
                               + input.FlowNo.PadRight(20, ' ') + Space(10) + Space(1) + ls_posid.PadRight(8, ' ') +
                               ls_operid.PadRight(8, ' ') + Space(3);
                            }
                            else
                            {
                                dotNetPOS.FrmBankchooseretinput092 frmret = new dotNetPOS.FrmBankchooseretinput092();
                                frmret.ShowDialog();
                                bankrefno = frmret.retinfo;
                                frmret.Dispose();
                                // An empty entry stops the refund with a message and Response 0.
                                if (string.IsNullOrEmpty(bankrefno))
                                {
                                    System.Windows.Forms.MessageBox.Show("二维码信息为空,不能退货！");
                                    return result;
                                }
                                if (bankno == "02")
                                {
                                    // The refund prefixes match the prefixes used on payment.
                                    bankrefno = "HDQ" + bankrefno;
                                }
                                if (bankno == "03")
                                {
                                    bankrefno = "HDQ" + bankrefno;
                                }
                                if (bankno == "04")
                                {
                                    bankrefno = "YLM" + bankrefno;
                                }
                                if (bankno == "05")
                                {
                                    bankrefno = "LZF" + bankrefno;
                                }
                                // Uses the same layout as the channel 01 refund, but with the
                                // prefixed code in the 105-character field.
                                loca_req = trans_flag + ls_amount + Space(1) + ("THM" + trace + str_date1).PadRight(38, ' ') + bankrefno.PadRight(105, ' ')
                               + input.FlowNo.PadRight(20, ' ') + Space(10) + Space(1) + ls_posid.PadRight(8, ' ') +
                               ls_operid.PadRight(8, ' ') + Space(3);
                            }

                            break;
                        }
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return result;
                    }

                //查询余额
                case "Q":
                    result.TransType = TransType.Query;
                    trans_flag = "17";
                    // The balance query sends 12 spaces in place of the amount and leaves the
                    // trailing fields blank.
                    loca_req = trans_flag + Space(12) + Space(1) + Space(38) + Space(105) + Space(50);
                    break;
                //打印签到
                case "A":
                    result.TransType = TransType.SignIn;
                    trans_flag = "12";
                    loca_req = trans_flag + "000000000000" + Space(1) + Space(38) + Space(105) + Space(50);
                    break;
                //打印
                case "P":
                    result.TransType = TransType.PrintLast;
                    trans_flag = "19";
                    if (input.ReferenceNo.Length <= 0)
                    {
                        input.ReferenceNo = "";
                    }
                    // Print sends code 19 with "HDQ" plus FlowNo in the 105-character field and
                    // ReferenceNo padded to 20.
                    loca_req = trans_flag + Space(12) + Space(1) + Space(38) + ("HDQ" + input.FlowNo).PadRight(105, ' ') + input.ReferenceNo.PadRight(20, ' ') + Space(10) + Space(1) + ls_posid.PadRight(8, ' ') + ls_operid.PadRight(8, ' ') + Space(3);
                    break;

                //结算
                case "0":
                    result.TransType = TransType.Settle;
                    trans_flag = "05";
                    loca_req = trans_flag + "000000000000" + Space(1) + Space(38) + Space(105) + Space(50);
                    break;
            }

            try
            {
                loca_code = "";
                // Removes any voucher file left by an earlier call. The same path is returned as
                // PrintFile.
                if (System.IO.File.Exists(ls_printFile))
                {
                    System.IO.File.Delete(ls_printFile);
                }
                GLog.WriteLog("传入参数为："+loca_req);
                flag = trans_proc(loca_req, loca_er);
                GLog.WriteLog("输出参数为：" + loca_er);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            loca_code = loca_er.ToString();
            // This read needs a reply of at least 206 characters, or Substring throws. Its result
            // is replaced by a byte read, because GB2312 stores non-ASCII characters as two bytes.
            // Character and byte offsets therefore differ once the reply holds such text.
            string isSuccess = loca_code.Substring(204, 2);
            Encoding utf8 = Encoding.GetEncoding("GB2312");
            byte[] encBytes = utf8.GetBytes(loca_code);
            isSuccess = utf8.GetString(encBytes, 204, 2);//获取返回码
            GLog.WriteLog("函数返回值："+flag.ToString()+"返回码:"+isSuccess);
            // Both checks must pass: a "00" reply with a nonzero DLL return still counts as
            // failure.
            if (flag == 0 && isSuccess == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    #region 上传银行成功
                    string cardno = "";
                    string ref1 = "";
                    string batchno = "";
                    string banktime = "";

                    try
                    {
                        // Reads byte slices: card number at 38–56, ref1 at 3–14, batch at 75–80
                        // and bank time at 93–104. A blank card number becomes 19 nines.
                        cardno = utf8.GetString(encBytes, 38, 19).Trim();
                        ref1 = utf8.GetString(encBytes, 3, 12);
                        batchno = utf8.GetString(encBytes, 75, 6);
                        banktime = utf8.GetString(encBytes, 93, 12);
                        if (cardno.Trim() == "") { cardno = "9999999999999999999"; }
                        // ref1 must parse as a decimal. If it doesn't, or a slice runs past the
                        // reply, the catch returns a message with Response still 0, even though
                        // the terminal replied "00".
                        decimal ll_amount = Math.Round(Convert.ToDecimal(ref1) / 100, 2);
                    }
                    catch (Exception ex)
                    {
                        result.MessageText = "转换截取失败：" + ex.Message;
                        return result;
                    }

                    // Channels 01 and the default 00 both fall to the card payway.
                    if(bankno =="04"){ result.payway = UnionPayType.YL4; result.payname = "银联|银联码"; }
                    else if (bankno == "02") { result.payway = UnionPayType.YL2; result.payname = "银联|支付宝"; }
                    else if (bankno == "03") { result.payway = UnionPayType.YL3; result.payname = "银联|微信"; }
                    else if (bankno == "05") { result.payway = UnionPayType.YL5; result.payname = "银联|龙支付"; }
                    else
                    {
                        result.payway = UnionPayType.YL1; result.payname = "银联|银联卡";
                    }

                    // For example, batch "000123" with an empty barcode and bankno "01" gives
                    // "000123/<bank time>//01". Split keeps empty slots, so this still yields
                    // four.
                    string ls_bankDate = batchno + "/" + banktime + "/" + barcode + "/" + bankno;

                    result.Response = 1;
                    result.CardNo = cardno;
                    result.Amount = input.Amount; ;
                    // ReferenceNo carries the batch number, not ref1.
                    result.ReferenceNo = batchno;
                    result.PrintFile = ls_printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = ls_bankDate;
                    result.MessageText = "";

                    #endregion
                }
                else
                {
                    // Non-money transactions report success and return the raw reply as
                    // MessageText.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = ls_printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = loca_code;
                }
            }
            else
            {
                result.MessageText = "交易失败，响应码：" + isSuccess;
            }
            return result;
        }


        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // A count of 0 yields "". A negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        #endregion

    }
}
