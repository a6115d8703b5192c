/*
 * Card-only variant of the fixed-width CardTrans protocol. It uses the same DLL, reply offsets and
 * print files as the multi-method version, but shows no payment-method dialog and labels every
 * purchase "银联". Request has no lookup mapping, so a lookup falls to the default error. A
 * successful purchase, cancel or return writes a five-part Memo
 * "label/trace/serial/sentAmount/replyAmount". A later cancel or return must split that Memo into
 * more than four parts to be accepted.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 新利RUNPOS-MISPOS 刷卡
    /// </summary>
    public class Bank147 : BankBase
    {
        public Bank147()
        {
            this.BankCode = "147";
            this.BankName = "新利RUNPOS-MISPOS刷卡接口(Ver2.4.1)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Lookup is not mapped here and returns "没有此接口".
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
                default: return new BankParm { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm pBankParm = new BankParm();
            pBankParm.Response = 0;


            //打印
            string ls_printfilename;
            ls_printfilename = "C:\\RPC\\bank\\Receipt.txt";

            //输入的参数
            string ls_amount;                   //12位金额 左边补0
            int li_amount;
            // Converts yuan to cents, e.g. 100.00 becomes 10000, carried as "000000010000".
            li_amount = Convert.ToInt32(input.Amount * 100);
            ls_amount = Util.fun(li_amount.ToString(), 12, '0', true);
            string ls_PosID = Util.fun(input.PosID.Trim(), 10, ' ', false);
            string ls_OperID = Util.fun(input.OperID.Trim(), 10, ' ', false);

            string ls_Com;          //发送数据串
            string ls_bankNo = "";  //银行卡 聚合支付  立减银行卡 银联二维码 微信支付宝  银联码

            #region 直接进行支付方式选择
            switch (ls_transType)
            {
                case "C": //消费交易
                    pBankParm.TransType = TransType.Pay;
                    // The fixed label is what the refund branch below accepts.
                    ls_bankNo = "银联";
                    ls_Com = "01" + ls_amount + Space(6) + ls_PosID + ls_OperID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "D"://退货
                case "R"://退货
                    // Requires the five-part memo written by the success path. Older or shorter
                    // memos are rejected with "退货信息异常".
                    if (input.Memo.Split('/').Length > 4)   //className nowFlowId memo
                    {
                        string[] memoArr = input.Memo.Split('/'); //0是付款方式 1是交易流水号 2是POS交易流水号 3是发送金额 4是返回金额
                        ls_bankNo = memoArr[0];
                        // Despite their names, these hold memo parts 3 and 4: the 12-digit amount
                        // sent at purchase and the amount the terminal reported back.
                        string strCardNo = memoArr[3];
                        string ls_userCardNo = memoArr[4];
                        if (ls_bankNo == "银联")
                        {
                            TimeSpan ts = DateTime.Now.Date - input.OperDate.Date;//天数
                            int tsDays = ts.Days;
                            // If the refund amount equals the amount originally sent, the
                            // terminal's reported amount is sent instead. For example, with a memo
                            // holding 000000010000 and 000000009500, a refund of 100.00 sends
                            // 000000009500. Any other amount is sent as typed.
                            if (ls_amount == strCardNo) ls_amount = ls_userCardNo;
                            // If the original date is today, the code sends a cancel with the
                            // stored trace. If it is an earlier day, it sends a return with the
                            // stored reference and the original date.
                            if (tsDays >= 0 && tsDays < 1)
                            {
                                pBankParm.TransType = TransType.Cancel;
                                //银行卡 立减银行卡
                                ls_Com = "02" + ls_amount + memoArr[1] + ls_PosID + ls_OperID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                            }
                            else
                            {
                                pBankParm.TransType = TransType.Return;
                                //银行卡退货
                                ls_Com = "09" + ls_amount + Util.fun(memoArr[1], 6, ' ', false) + ls_PosID + ls_OperID
                                    + Util.fun(memoArr[2], 15, ' ', false) + Space(6) + input.OperDate.ToString("yyyyMMdd") + "H"
                                    + input.FlowNo.PadRight(76, ' ') + Space(256);
                            }
                        }
                        else
                        {
                            // Only the "银联" label is accepted for refunds.
                            pBankParm.MessageText = string.Format("[{0}]不支持退货！", ls_bankNo);
                            return pBankParm;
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
                    ls_Com = "03" + Space(12) + Space(6) + ls_PosID + ls_OperID + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                case "0": //结算
                    pBankParm.TransType = TransType.Settle;
                    ls_Com = "14" + Space(12) + Space(6) + ls_PosID + ls_OperID + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    ls_printfilename = "C:\\RPC\\bank\\transtotal.txt";//结帐打印文件名
                    break;
                case "P":
                    pBankParm.TransType = TransType.PrintTheTrans;
                    if (input.ReferenceNo.Length == 0)
                    {
                        input.ReferenceNo = "000000";
                        pBankParm.TransType = TransType.PrintLast;
                    }
                    ls_Com = "12" + Space(12) + Util.fun(input.ReferenceNo, 6, '0', true) + ls_PosID
                        + ls_OperID + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                case "A":
                    ls_Com = "35" + Space(18) + ls_PosID + ls_OperID + Space(29) + "H"
                        + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                default: pBankParm.MessageText = "没有此交易类型";
                    return pBankParm;
            }
            #endregion

            #region 发送交易
            StringBuilder strBuilder;
            // The 1024-space buffer gives the native call room to write its reply. Its int result
            // is ignored.
            strBuilder = new StringBuilder(Util.Space(1024));
            try
            {
                // Deleting the old file ensures PrintFile refers to output from this call.
                if (File.Exists(ls_printfilename))//先把不用的文件删除掉 防止串到新文件上
                    File.Delete(ls_printfilename);
                GLog.WriteLog("传入参数：" + ls_Com);
                CardTrans(ls_Com, strBuilder);
                GLog.WriteLog("传出参数：" + strBuilder.ToString());
            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常：" + ex.Message);
                pBankParm.MessageText = "银联接口异常：" + ex.Message;
                return pBankParm;
            }
            #endregion

            #region 数据解析
            //针对GB2312编码 一个中文占2个字节，纯英文占1个字节
            Encoding GB2312 = Encoding.GetEncoding("GB2312");
            // Offsets count GB2312 bytes, so the reply is re-encoded before slicing.
            byte[] buffer = GB2312.GetBytes(strBuilder.ToString());
            string strRecode = GB2312.GetString(buffer, 0, 6).Trim(); //返回码
            if (strRecode == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//消费 撤销 退货
                {

                    string strCardNo = GB2312.GetString(buffer, 64, 19).Trim();      //P3
                    if (strCardNo.Trim() == "") strCardNo = "9999999999999999999";   //卡号
                    string ls_jyrq = GB2312.GetString(buffer, 131, 12).Trim(); //交易金额 
                    string ls_jylsh = GB2312.GetString(buffer, 46, 6).Trim();//交易流水号
                    string ls_serial = GB2312.GetString(buffer, 89, 12).Trim();//POS端POS交易流水号

                    //返回出去的信息
                    pBankParm.Response = 1;
                    pBankParm.CardNo = strCardNo;
                    // Amount is copied from the request rather than parsed. The terminal's amount
                    // is kept only as the fifth memo part.
                    pBankParm.Amount = input.Amount; //交易金额
                    pBankParm.MerchantNo = GB2312.GetString(buffer, 101, 15).Trim();
                    pBankParm.TerminalNo = GB2312.GetString(buffer, 116, 15).Trim();
                    pBankParm.ReferenceNo = ls_jylsh;      //refNo是在sisPayNO中用
                    pBankParm.PrintFile = ls_printfilename; //打印日志名        
                    pBankParm.OperID = input.OperID;       //收银员
                    pBankParm.OperName = input.OperName;
                    // For a cancel or return, ls_amount is the possibly substituted amount, so the
                    // memo records what was actually sent.
                    pBankParm.Memo = ls_bankNo + "/" + ls_jylsh + "/" + ls_serial + "/" + ls_amount + "/" + ls_jyrq;
                    pBankParm.MessageText = "";
                }
                else //结算 打印
                {
                    pBankParm.Response = 1;
                    // Non-money requests report success with the 19-digit placeholder card number.
                    pBankParm.CardNo = "9999999999999999999";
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
                // A failure shows the return code and the whole trimmed reply.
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
        /// Returns count spaces; 0 gives an empty string, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string strResult = string.Empty.PadLeft(count, ' ');
            return strResult;
        }
    }
}
