/*
 * Drives a bank card terminal through the native BankTrans call. Request maps a TransType to a
 * one-letter code, and CallMeth turns that code into a fixed-width request string, calls the DLL,
 * writes the raw reply to returnbank.txt and parses the reply into a BankParm. A sale first asks
 * the cashier in a dialog which payment route to use, and the two-character route flag ends the
 * memo returned on success. A later cancel or return reads that flag and the slash-separated
 * fields back out of the memo, so the memo written on success and the indexes read for refunds
 * must stay in step. Response becomes 1 only when the reply starts with "00".
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 055MISPOS类
    /// </summary>
    public class Bank055 : BankBase
    {
        #region MISPOS接口
        /// <summary>
        /// Native entry point loaded from a fixed absolute path: ls_str_in carries the whole
        /// request and the DLL writes its reply into the StringBuilder; CallMeth ignores the uint
        /// return and judges the result from the reply text alone.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll", EntryPoint = "BankTrans")]
        private static extern uint BankTrans(
                string ls_str_in,
                StringBuilder ls_str_out
                );
        /// <summary>
        /// Holds the request fields; the fields carry no width of their own, since CallMeth pads
        /// each one and then concatenates them in declaration order.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;               //终端号
            public string operid;              //操作员号
            public string trans;                   //交易类型
            public string amount;                  //交易金额
            public string old_date;                //原交易日期
            public string old_reference;               //原系统参考号
            public string old_trace;               //原交易凭证号
            public string old_batch;               //原交易批次号
            public string old_auth;                    //原授权号
            public string old_terno;                   //原终端流水号
            public string szFenqiNum;          //分期付款期数
            public string szServiceNum;               //手续费期数
            public string szGoodsNo;               //商品代码
            public string trk2;                    //二磁道
            public string trk3;                    //三磁道
            public string lrc;                         //校验码
            public string szOrderTrace;          //订单流水号
            public string szRsv;                   //保留
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank055()
        {
            // Identifies this implementation to the BankBase machinery by bank code and display
            // name.
            this.BankCode = "055";
            this.BankName = "MISPOS(Ver1.0.5)";
        }

        #endregion
        #region 实现基类成员
        /// <summary>
        /// 应用程序接口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>   
        public override BankParm Request(BankParm input)
        {
            BankParm parm=new BankParm();
            // Each supported TransType becomes the single-letter code that CallMeth switches on;
            // the BankParm returned is whatever CallMeth built.
            switch (input.TransType)
            {
                case TransType.Pay:             //消费
                    parm = CallMeth(input, "C");
                    break;
                case TransType.Cancel:          //消费撤销
                    parm = CallMeth(input, "D");
                    break;
                case TransType.Return:          //退货
                    parm = CallMeth(input, "R");

                    break;
                case TransType.Query:           //交易查询
                    parm = CallMeth(input, "I");
                    break;
                case TransType.SignIn:          //签到
                    parm = CallMeth(input, "A");
                    break;
                case TransType.PrintLast:          //打印上一笔交易
                // Both print requests share code "P", so CallMeth reports either of them back as
                // PrintLast; which transaction is reprinted depends only on input.ReferenceNo.
                case TransType.PrintTheTrans:     //按接收参考号打印交易
                    parm = CallMeth(input, "P");
                    break;
                case TransType.Settle:          //结算
                    parm = CallMeth(input, "0"); 
                    break;
                // An unsupported type never reaches the terminal; the caller gets a fresh BankParm
                // carrying only this message.
                default:
                    parm.MessageText = "没有此接口";
                    break;

            }
            return parm;

        }
        #endregion

        #region 功能函数

        /// <summary>
        /// 交易公共入口
        /// </summary>
        /// <param name="input">参数</param>
        /// <param name="ls_transType">交易类型=[C消费, D撤销, R退货, I查询, 0结算, P打印, A签到]</param>
        /// <returns>返回参数</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            MIS_POS_STR misposInfo = new MIS_POS_STR();
            int iResult = 0;

            string ls_amt = string.Empty;
            // Every early return and every non-"00" reply leaves this value at 0, so callers see
            // failure unless the reply parsing below completes.
            parm.Response = 0;                       //初始化成功标志为失败
            string ls_cardamt = string.Empty;
            string ls_mac = string.Empty;

            // Terminal and operator IDs are right-padded with spaces to 8 characters; a trimmed ID
            // longer than 8 makes Space receive a negative count, and PadLeft then throws
            // ArgumentOutOfRangeException.
            string lp_comm_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string lp_trans_id = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string rrn = "";

            // Random的默认构造函数使用当前时间为种子 
            Random rd = new Random();
            // Builds three random digits, each from 0 to 8 because Next(9) excludes 9, which fill
            // the 3-character lrc slot.
            while (rrn.Length < 3)
                rrn += rd.Next(9).ToString();

            misposInfo.lrc= rrn.ToString();
            
            misposInfo.posid = lp_comm_no;
            misposInfo.operid = lp_trans_id;
            string PrintFile = "P_TackSingle.txt";
            string TerTermID = DateTime.Now.Year.ToString()+DateTime.Now.Month.ToString().PadLeft(2,'0') + DateTime.Now.Day.ToString().PadLeft(2,'0');

            TerTermID = TerTermID + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string ExtInfo = "".PadRight(12, '0');
            string str_in = "", str_out = "", str_out1 = "";
            
            // The reply buffer starts as 1024 spaces, and the DLL writes the reply into it.
            StringBuilder ls_str_out = new StringBuilder(Space(1024));

            // Default every slot to spaces of its fixed width; with a two-character trans code the
            // request is 556 characters long, and the reply offsets parsed later assume this
            // layout.
            misposInfo.amount = Space (12).ToString();
            misposInfo.old_date = Space (8).ToString();
            misposInfo.old_reference = Space (12).ToString();
            misposInfo.old_trace = Space (6).ToString();
            misposInfo.old_batch = Space (6).ToString();
            misposInfo.old_auth = Space (6).ToString();
            misposInfo.old_terno = Space (8).ToString();
            misposInfo.szFenqiNum = Space (2).ToString();
            misposInfo.szServiceNum = Space (2).ToString();
            misposInfo.szGoodsNo = Space (12).ToString();
            misposInfo.trk2 = Space (37).ToString();
            misposInfo.trk3 = Space (104).ToString();
            misposInfo.szOrderTrace = Space (20).ToString();
            misposInfo.szRsv = Space (300).ToString();

            #region 是否选择招行一网通
            string transtype_flag = "00";
            string ccb_flag = "";
            // Only a sale shows the route dialog; for every other code transtype_flag stays "00"
            // until a cancel or return overwrites it from the memo.
            if (ls_transType == "C")
            {
                FrmBankchoose029 frmBankchoose = new FrmBankchoose029();
                frmBankchoose.ShowDialog();
                string bankNo = frmBankchoose.bankNo;
                // Closing the dialog without a choice aborts before the terminal is called,
                // returning Response 0 with no message text.
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return parm;
                }
                if (bankNo == "普通支付01")
                {
                    transtype_flag = "01";
                }
                else
                {
                    transtype_flag = "02";
                    // Any choice other than the plain-payment one must contain a '/', because the
                    // part after the first slash becomes ccb_flag; without one, bankNos[1] throws
                    // IndexOutOfRangeException.
                    string[] bankNos = bankNo.Split(new char[] { '/' });
                    ccb_flag = bankNos[1];
                }
            }
            #endregion
            switch (ls_transType)
            {
                case "C":		/* pay */
                    #region 消费
                    parm.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12 digits, e.g. 12.34 becomes 1234 and then
                    // "000000001234"; Convert.ToInt32 rounds half-cents to even and throws
                    // OverflowException above int.MaxValue cents.
                    iResult = Convert.ToInt32(input.Amount * (decimal)100);
                    ls_amt = iResult.ToString().PadLeft(12, '0');
                    misposInfo.amount = ls_amt;

                    if (transtype_flag == "01")
                    {
                        //一网通业务
                        misposInfo.trans = "00";
                    }
                    else
                    {
                        misposInfo.trans = "70";
                        // Route "02" sends trans "70" and carries the chosen ccb_flag in the
                        // 300-character reserved field.
                        misposInfo.szRsv = ccb_flag.PadRight(300, ' ');
                    }
                    #endregion
                    break;

                case "D":		/* refund */
                // "D" and "R" share one path: the date of the original sale, not the requested
                // code, decides between cancel and return.
                case "R":
                    #region 撤销或者退货
                    int dif_date;
                    DateTime curdatetiem, old_date;
                    parm.TransType = TransType.Cancel;
                    //原交易日期与当日相同是消费撤销，否则是退货
                    curdatetiem = DateTime.Now.Date;
                    old_date = input.OperDate.Date;
                    string l_date = old_date.Year.ToString() + (old_date.Month).ToString().PadLeft(2, '0') + (old_date.Day).ToString().PadLeft(2, '0');
                    l_date = l_date + (old_date.Hour).ToString().PadLeft(2, '0') + (old_date.Minute).ToString().PadLeft(2, '0') + (old_date.Second).ToString().PadLeft(2, '0');
                    // Both sides are whole dates, so Days counts calendar days: an original dated
                    // today gives 0 and a cancel, yesterday gives 1 and a return, and a future
                    // date gives a negative count and also a return.
                    TimeSpan ts=curdatetiem - old_date;
                    dif_date = ts.Days;
                                      
                    iResult = Convert.ToInt32(input.Amount * (decimal)100);
                    ls_amt = iResult.ToString().PadLeft(12, '0');
                    // The original sale's route flag is the last two characters of its memo, e.g.
                    // "123456/.../01" yields "01".
                    transtype_flag = GetLastStr(input.Memo, 2);
                    if (dif_date < 0 || dif_date >= 1)
                    {
                        //退货
                        
                        parm.TransType = TransType.Return;

                        iResult = Convert.ToInt32(input.Amount * (decimal)100);
                        ls_amt = iResult.ToString().PadLeft(12, '0');
                        misposInfo.amount = ls_amt;
                        // Memo fields as written on success: [0] reference number, [1] auth ID,
                        // [2] 14-character date, [3] bank text, [4] route flag; a memo with fewer
                        // parts throws IndexOutOfRangeException here.
                        string[] bankMemos = input.Memo.Split(new char[] { '/' });
                        if (transtype_flag == "01")
                        {
                            misposInfo.trans = "02";
                            // The 12-character auth-ID slot fills old_reference, and the first 8
                            // characters of the stored date fill old_date.
                            misposInfo.old_reference = bankMemos[1].ToString();
                            misposInfo.old_date = bankMemos[2].ToString().Substring(0,8);
                        }
                        else if (transtype_flag == "02")
                        {
                            misposInfo.trans = "71";
                            // Route "02" sends trans "71" for both return and cancel, with the
                            // stored bank text in the reserved field.
                            misposInfo.szRsv = bankMemos[3].ToString().PadRight(300, ' ');
                        }
                    }
                    else
                    {
                        //消费撤销

                        parm.TransType = TransType.Cancel;
                        iResult = Convert.ToInt32(input.Amount * (decimal)100);
                        ls_amt = iResult.ToString().PadLeft(12, '0');
                        misposInfo.amount = ls_amt;
                        string[] bankMemos = input.Memo.Split(new char[] { '/' });

                        if (transtype_flag == "01")
                        {
                            misposInfo.trans = "01";
                            // A same-day cancel on route "01" sends the stored 6-character
                            // reference number as the original trace.
                            misposInfo.old_trace = bankMemos[0].ToString();
                        }
                        else if (transtype_flag == "02")
                        {
                            misposInfo.trans = "71";
                            misposInfo.szRsv = bankMemos[3].ToString().PadRight(300, ' ');
                        }
                    }
                    #endregion
                    break;
                case "I":		/* query */
                    #region 查询
                    parm.TransType = TransType.Query;
                    misposInfo.trans = "03";
                    #endregion
                    break;
                case "0":		/* balance */
                    #region 结算
                    parm.TransType = TransType.Settle;
                    misposInfo.trans = "06";
                    #endregion
                    break;
                case "P":       /* printlast */
                    #region 打印交易
                    parm.TransType = TransType.PrintLast;
                    misposInfo.trans = "04";
                    // A non-empty ReferenceNo is sent in the original trace field, the same
                    // field a void uses for the stored reference, so the terminal reprints that transaction.
                    if(input.ReferenceNo.Length>0)
                        misposInfo.old_trace = input.ReferenceNo.PadRight(6, ' ');
                   
                    #endregion
                    break;
                case "A":		/* signin */
                    #region 签到
                    parm.TransType = TransType.SignIn;
                    misposInfo.trans = "05";
                    #endregion
                    break;
                default:
                    #region 未获取交易类型
                    parm.MessageText = "没有此交易类型";                  

                    return parm;
                    #endregion
            }

            // Concatenation order fixes the wire layout; changing a field's width or this order
            // shifts every later field.
            str_in = misposInfo.posid + misposInfo.operid + misposInfo.trans + misposInfo.amount + misposInfo.old_date + misposInfo.old_reference + misposInfo.old_trace + misposInfo.old_batch + misposInfo.old_auth + misposInfo.old_terno + misposInfo.szFenqiNum + misposInfo.szServiceNum + misposInfo.szGoodsNo + misposInfo.trk2 + misposInfo.trk3 + misposInfo.lrc + misposInfo.szOrderTrace + misposInfo.szRsv;
            try
            {
                str_out = "";
              
                // Any P_TackSingle.txt left in the current working directory is deleted before the
                // call; the same relative name is returned as PrintFile on success.
                if (File.Exists(PrintFile))
                {
                    File.Delete(PrintFile);
                }
                BankTrans(str_in,ls_str_out);                
            }
            catch (Exception error)
            {
                // Exceptions from the file delete or the native call propagate to the caller, and
                // parm is discarded.
                throw error;
            }
            str_out = ls_str_out.ToString();
            // The first two reply characters are the response code; "00" is the only success
            // value.
            str_out1 = str_out.Substring(0, 2);
            // Both branches leave returnbank.txt in the startup folder holding just this call's
            // raw reply plus a fixed suffix, replacing any earlier content.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str_out + "MISPOS1.05测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str_out + "MISPOS1.05测试日志");
            }
            if (str_out1 == "00")
            {

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    #region 数据库保存
                    // Fixed reply offsets: card number at 6 to 36, amount at 40 to 52, reference
                    // number at 52 to 58, auth ID at 58 to 70, date at 82 to 96 and bank text at
                    // 177 to 227; a reply shorter than 227 characters makes Substring throw.
                    string TransNo = str_out.Substring(6, 30).Trim();
                    if (TransNo.Length == 0)
                        TransNo = "9999999999999999999";
                    string amt = str_out.Substring(40, 12);
                    string RRN = str_out.Substring(52, 6);
                    string authID = str_out.Substring(58, 12);
                    string date = str_out.Substring(82, 14);
                    string bank = str_out.Substring(177, 50).Trim();

                    // The amount reported back is the one sent in the request, not the reply's
                    // amount field, e.g. "000000001234" gives 12.34.
                    decimal dResult = Math.Round(Convert.ToDecimal(ls_amt) / 100, 2);
                    // The memo format must match what the refund path reads back: the route flag
                    // last for GetLastStr and the other fields at split indexes 0 to 3.
                    string dMemo = RRN + "/" + authID + "/" + date + "/" + bank + "/" + transtype_flag;

                    #region 输出参数
                    parm.Response = 1;
                    parm.CardNo = TransNo;						
                    parm.Amount = dResult;
                    parm.ReferenceNo = RRN;
                    parm.PrintFile = PrintFile;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = dMemo;
                    parm.MessageText = "";
                    #endregion
                    #endregion
                }
                else
                {
                    // Query, settle, print and sign-in carry no card data, so success returns
                    // empty fields and only the print file name.
                    parm.Response = 1;
                    parm.CardNo = "";
                    parm.Amount = 0;
                    parm.ReferenceNo = "";
                    parm.PrintFile = PrintFile;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            else
            {
                // A failure leaves Response at 0 and reports the terminal's two-character code.
                parm.MessageText = "交易失败，响应码：" + str_out1;
            }
            return parm;

        }

        #endregion

        #region 辅助函数
        /// <summary>
        /// 获取空格字符
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces; 0 gives an empty string, and a negative count makes PadLeft
            // throw ArgumentOutOfRangeException.
            string space = string.Empty.PadLeft(count, ' ');

            return space;
        }

        /// <summary>
        /// 取字符串末尾指定长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int startIndex = 0;
            // Strings no longer than num come back unchanged, e.g. "01" with num 2 stays "01"; a
            // null str throws NullReferenceException.
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }

            return str;
        }
        #endregion
    }
}
