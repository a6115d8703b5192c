/*
 * Sends positional request strings to the native trans_proc function and reads its reply by GB2312
 * byte offsets into a BankParm. Request maps each TransType to a letter, and CallMeth first sends
 * commands "98" and "99" through the same reply buffer; sign-in sends "20" before these. It then
 * builds and sends the real request. A transaction succeeds only when trans_proc returns 0 and the
 * reply code at byte 204 is "00". Successful sales, cancels and returns give a Memo whose first
 * and fourth segments a later cancel or return reads back.
 */
using System;
using System.Text;
using dotNetPOS;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 建行POS 接口类
    /// </summary>
    public class Bank221 : BankBase
    {        
        /// <summary>
        /// Instance field overwritten by every trans_proc call, the preliminary ones included, so
        /// only the last call's return value is tested.
        /// </summary>
        int flag = 1;//动态链接函数的返回值
        /// <summary>
        /// Writes the reply into the caller's StringBuilder; an int result of 0 is required for
        /// success.
        /// </summary>
        [DllImport(@"C:\mistest\syjdll.dll", EntryPoint = "trans_proc")]
        static extern int trans_proc(string loca_req, StringBuilder loca_res);//声明dll中的方法

        public Bank221()
        {
            this.BankCode = "221";
            this.BankName = "建行MISPOS";
            this.NeedRefNo = false;

        }
        /// <summary>
        /// 银行接口入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>      
        public override BankParm Request(BankParm input)
        {
            // Query uses "Q" and SignOut uses "S"; Settle has no case here and gets only a
            // message.
            switch (input.TransType)
            {
                case TransType.Pay: //消费接口
                    return CallMeth(input, "C");
                case TransType.Cancel: //消费撤销接口
                    return CallMeth(input, "D");
                case TransType.Return://退货接口
                    return CallMeth(input, "R");
                case TransType.SignIn://签到接口
                    return CallMeth(input, "A");
                case TransType.Query: //余额查询接口
                    return CallMeth(input, "Q");
                case TransType.PrintLast: //最后一笔交易返回所有数据
                case TransType.PrintTheTrans://只返回参考号的金额，不杀终端
                    return CallMeth(input, "P");
                case TransType.SignOut://签退
                    return CallMeth(input, "S");
                default:
                    return new BankParm() { MessageText = "没有此接口" };

            }
        }
        public BankParm CallMeth(BankParm input,string ls_transType)
        {
            BankParm output = new BankParm(); //返回数据
            string Oplrc = string.Empty; //业务流水号：8位
            output.Response = 0;
            string trans_amount = string.Empty;  //交易金额
            // PosID and OperID must be at most 10 characters after trimming, or Space throws.
            // Their later PadRight(8) calls never shorten them, so each takes 10 characters in the
            // request.
            string posid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);//终端节点 不足10位后补空格
            string operid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);//操作员号 不足10位后补空格
            string PosPrint_File = "C:\\mistest\\toprint.txt"; //小票路径
            string t_in;//输入给SyJDLL.dll的值
            string t_out; //  SyJDLL.dll返回的值
            string trans_cmd;     //交易具体代码
            string pay_type;  //支付类型 00－银行卡 01－扫码
            string scan; //扫码信息
            t_in = "";
            t_out = Util.Space(1024);
            StringBuilder t_result_token = new StringBuilder(Space(1024));
            trans_cmd = "";
            pay_type = "00";
            scan = "";

            // Each of these preliminary requests is 2+12+1+38+105+50 = 208 characters; their
            // replies are not parsed, and the later call overwrites the shared buffer.
            if (ls_transType == "A")
            {
                t_in = "20" + "000000000000" + Space(1) + Space(38) + Space(105) + Space(50);
                flag = trans_proc(t_in, t_result_token);
            }

            t_in = "98" + "000000000000" + Space(1) + Space(38) + Space(105) + Space(50);
            flag = trans_proc(t_in, t_result_token);
            t_in = "99" + "000000000000" + Space(1) + Space(38) + Space(105) + Space(50);
            flag = trans_proc(t_in, t_result_token);
            switch (ls_transType)
            {
                case "C": //支付
                    output.TransType = TransType.Pay;
                    // Cents, zero-padded to 12 digits: 5.00 becomes "000000000500".
                    int num =Convert.ToInt32(input.Amount * 100);
                    trans_amount = num.ToString().PadLeft(12, '0');
                    FrmBankchoose064 frmbankchoose = new FrmBankchoose064();
                    frmbankchoose.ShowDialog();
                    string payType = frmbankchoose.bankNo;
                    frmbankchoose.Dispose();
                    if (string.IsNullOrEmpty(payType))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }
                    if (payType == "银行卡01")
                    {
                        pay_type = "00";
                        trans_cmd = "01";
                        // Card sale layout: command, amount, 1 space, 38 spaces, 105 spaces,
                        // FlowNo padded to 20, then 10 spaces, 1 space, terminal, operator and 3
                        // spaces. A FlowNo longer than 20 is not cut.
                        t_in = trans_cmd + trans_amount + Space(1) + Space(38) + Space(105) + input.FlowNo.PadRight(20, ' ')
                              + Space(10) + Space(1) + posid.PadRight(8, ' ') + operid.PadRight(8, ' ') + Space(3);
                    }
                    else if (payType.Substring(0, 3) == "POS")//扫码
                    {
                        string[] arr = payType.Split(new char[] { '/' });
                        scan = arr[1];
                        // The scanned code goes with an "HDQ" prefix into the 105-character field.
                        string scanCode = "HDQ" + scan;
                        pay_type = "01";
                        trans_cmd = "01";
                        t_in = trans_cmd + trans_amount + Space(1) + Space(38) + scanCode.PadRight(105, ' ') + input.FlowNo.PadRight(20, ' ')
                              + Space(10) + Space(1) + posid.PadRight(8, ' ') + operid.PadRight(8, ' ') + Space(3);
                    }
                    break;
                case "D"://撤销
                case "R"://退货
                    output.TransType = TransType.Cancel;
                    DateTime now = DateTime.Now.Date;
                    DateTime oldDeta = input.OperDate.Date;
                    string[] memos = input.Memo.Split(new char[] { '/' });
                    string no = string.Empty;
                    string orderId;
                    // Memo needs at least four '/' segments. Segment 0 is the note number of the
                    // original sale and segment 3 its payment type.
                    if (memos.Length >= 4)
                    {
                        orderId = memos[0].Trim();
                        pay_type = memos[3].Trim();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return output;
                    }

                    // Pads with '0' on the right to six characters, e.g. "123" becomes "123000".
                    orderId = orderId.Trim().PadRight(6, '0');
                    string months = oldDeta.Month.ToString().PadLeft(2, '0');
                    string days = oldDeta.Day.ToString().PadLeft(2, '0');
                    // Month and day of the original sale, e.g. 5 March gives "0305".
                    string oldRefNo = months + days;             
                    int days1 = (now - oldDeta).Days;
                    trans_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // A same-day sale is cancelled with "02"; an earlier one, or a future
                    // OperDate, goes to return "30".
                    if (days1 >= 0 && days1 < 1)//消费撤消
                    {
                        output.TransType = TransType.Cancel;
                        //消费撤消
                        trans_cmd = "02";
                        // The six-character orderId plus 24 spaces fills the 30 characters that
                        // FlowNo and the 10 spaces take in other requests.
                        t_in = trans_cmd + trans_amount + Space(1) + Space(38) + Space(105) 
                              + orderId + Space(24) + Space(1) + posid.PadRight(8, ' ') + operid.PadRight(8, ' ') + Space(3);
                    }
                    else//退货
                    {
                        output.TransType = TransType.Return;
                        //退货单
                        trans_cmd = "30";
                        // A scan return carries "THM", orderId and MMDD in the 38-character field.
                        // The other path asks the operator for text, prefixes it with "HDQ" and
                        // aborts when it is empty.
                        if (pay_type == "01")
                        {
                            t_in = trans_cmd + trans_amount + Space(1) + ("THM" + orderId + oldRefNo).PadRight(38, ' ') + Space(105)
                                  + input.FlowNo.PadRight(20, ' ') + Space(10) + Space(1) + posid.PadRight(8, ' ') + operid.PadRight(8, ' ') + Space(3);
                        }
                        else
                        {
                            FrmBankchooseretinput092 frmRetInput = new FrmBankchooseretinput092();
                            frmRetInput.ShowDialog();
                            no = frmRetInput.retinfo;
                            frmRetInput.Dispose();
                            if (string.IsNullOrEmpty(no))
                            {
                                MessageBox.Show("二维码信息为空,不能退货！");
                                return output;
                            }
                            no = "HDQ" + no;
                            t_in = trans_cmd + trans_amount + Space(1) + ("THM" + orderId + oldRefNo).PadRight(38, ' ') + no.PadRight(105, ' ')
                                  + input.FlowNo.PadRight(20, ' ') + Space(10) + Space(1) + posid.PadRight(8, ' ') + operid.PadRight(8, ' ') + Space(3);
                        }
                    }
                    break;
                case "Q"://查询
                    output.TransType = TransType.Query;
                    trans_cmd = "17";//查询
                    t_in = trans_cmd + Space(12) + Space(1) + Space(38) + Space(105) + Space(50);
                    break;
                case "P"://重打印
                    output.TransType = TransType.PrintLast;
                    trans_cmd = "19";
                    if (input.ReferenceNo.Length <= 0)
                        input.ReferenceNo = "";
                    // Reprint sends FlowNo with an "HDQ" prefix and ReferenceNo, which must not be
                    // null, padded to 20.
                    t_in = trans_cmd + Space(12) + Space(1) + Space(38) + ("HDQ" + input.FlowNo).PadRight(105, ' ') + input.ReferenceNo.PadRight(20, ' ')
                          + Space(10) + Space(1) + posid.PadRight(8, ' ') + operid.PadRight(8, ' ') + Space(3);
                    break;
                case "A"://签到
                    output.TransType = TransType.SignIn;
                    trans_cmd = "12";
                    // Sign-in "12" is sent after "20", "98" and "99".
                    t_in = trans_cmd + "000000000000" + Space(1) + Space(38) + Space(105) + Space(50);

                    break;
                default:
                    // For "S" or other letters t_in still holds the "99" request, and that is what
                    // the final call sends.
                    break;
            }
            try
            {
                t_out = "";
                // The receipt file from an earlier call is removed before the native call.
                if (File.Exists(PosPrint_File)) File.Delete(PosPrint_File);
                GLog.WriteLog("传入参数为：" + t_in);
                flag = Bank221.trans_proc(t_in, t_result_token);
                GLog.WriteLog("输出参数为：" + t_result_token);
            }catch(Exception ex)
            {
                throw ex;
            }
            //3、返回参数
            t_out = t_result_token.ToString();
            //获取报文体:返回码
            string ls_return = t_out.Substring(204, 2);
            Encoding encoding = Encoding.GetEncoding("GB2312");
            byte[] byRsp_Msg = encoding.GetBytes(t_out);
            ls_return = encoding.GetString(byRsp_Msg, 204, 2);
            GLog.WriteLog("函数返回值：" + flag + "返回码:" + ls_return);
            // A successful trans_proc result alone is not enough; the reply code must also be
            // "00".
            if (flag == 0 && ls_return == "00")//交易成功
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //获取输出的结果
                    string ret_card_no = "", //输出卡号[19 bytes]
                           ret_bank_noteno = "", //银行单号[6 bytes]
                           ret_ref_num = ""; //参考号[12 bytes]
                    // Card bytes 38–56 are trimmed, note bytes 75–80 and reference bytes 93–104
                    // are kept untrimmed. A short reply gives an error message instead of an
                    // exception.
                    try
                    {
                        ret_card_no = encoding.GetString(byRsp_Msg, 38, 19).Trim();//卡号
                        ret_bank_noteno = encoding.GetString(byRsp_Msg, 75, 6);
                        ret_ref_num = encoding.GetString(byRsp_Msg, 93, 12);
                        if (ret_card_no.Trim() == "")
                        {
                            ret_card_no = "9999999999999999999";
                        }
                    }
                    catch (Exception ex)
                    {
                        output.MessageText = "转换截取失败：" + ex.Message;
                        return output;
                    }

                    // pay_type comes from the sale dialog or from segment 3 of the old Memo; other
                    // values leave payway unset.
                    if (pay_type == "00")
                    {
                        output.payway = UnionPayType.YL1;
                        output.payname = "银联|银联卡";
                    }
                    else if (pay_type == "01")
                    {
                        output.payway = UnionPayType.YL2;
                        output.payname = "银联|扫码";
                    }
                    // scan is filled only by a scan sale, so card sales, cancels and returns leave
                    // segment 2 empty.
                    string memo = ret_bank_noteno + "/" + ret_ref_num + "/" + scan + "/" + pay_type;

                    output.Response = 1;//成功
                    output.CardNo = ret_card_no;//卡号
                    output.Amount = input.Amount;//金额
                    output.ReferenceNo = ret_bank_noteno;//银行单号
                    output.PrintFile = PosPrint_File; //小票路径
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;//退货的时候会用到
                    //银行单号ret_bank_noteno会自动保存数据库tsales.banksale
                    output.MessageText = "";
                }
                else//无返回输出 签到
                {
                    // Other successful commands return the whole reply text as MessageText.
                    output.Response = 1;//成功
                    output.CardNo = "";//卡号
                    output.Amount = new decimal(0);//金额
                    output.ReferenceNo = "";//银行单号
                    output.PrintFile = PosPrint_File; //小票路径
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = t_out;
                }



            }
            else//交易失败
            {                
                    output.MessageText = "交易失败，响应码：" + ls_return;               

            }
            return output;
        }
        protected string Space(int count)
        {
            // Returns count spaces; 0 gives an empty string and a negative count throws
            // ArgumentOutOfRangeException.
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
        
    }
}
