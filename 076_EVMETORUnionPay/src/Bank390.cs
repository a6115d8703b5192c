/*
 * Runs transactions on a terminal library through the single native entry MenuApp. MenuApp takes
 * one fixed-width request string and fills a buffer pre-filled with 512 spaces. CallMeth fills
 * MIS_POS_STR field by field and sets txn_type from the transaction letter. For cancel or return,
 * txn_type also depends on the Memo an earlier purchase wrote. All fields are then concatenated in
 * declaration order. For non-card purchase, cancel and return, a failed reply starts a loop of
 * cashier dialog and follow-up request that ends on success or cancellation. The reply's first two
 * characters decide success, and card, reference and error text are cut from fixed byte offsets of
 * its GB2312 form.
 */
using System;
using dotNetPOS;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Drawing.Printing;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 甲安
    /// </summary>
    public class Bank390 : BankBase
    {
        //初始化
        [DllImport("C:\\ricom\\trans.dll", EntryPoint = "MenuApp")]
        private static extern uint MenuApp(string ls_str_in, StringBuilder ls_str_out);

        public Bank390()
        {
            this.BankCode = "390";
            this.BankName = "瑞康银商通MIS-POS V1.0.7(2019-03-13)";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// QueryLast maps to "Q" and lookup maps to "L". Neither letter has a case in CallMeth, so
        /// both end at its default and return 没有此交易类型.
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
                case TransType.QueryLast:
                    return CallMeth(input, "Q");
                case TransType.lookup:
                    return CallMeth(input, "L");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        //定义结构
        public struct MIS_POS_STR
        {
            public String txn_type;              //交易类型
            public String tr_amount;             //交易金额
            public String pos_client_no;         //POS终端号
            public String oper_no;               //收银员号
            public String flow_no;               //交易流水
            public String ref_no;                //系统参考号
            public String txn_date;              //交易日期
            public String termail_no;            //商户终端
            public String mis_trade_number;      //MIS交易流水号
            public String ApprovalCode;          //交易批准码
            public String fenqi;                 //分期付款期数
            public String qrcode;                //扫码枪扫描二维码   
            public String orderinfo;             //支付页面传入的订单信息 退款时使用
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            //初始化
            ret.Response = 0;
            string lPrnFile = @"C:\ricom\toprint.txt";
            //将输入 结构体化
            MIS_POS_STR misPosstr = new MIS_POS_STR();

            // Amount is sent as integer cents, so 12.34 gives 1234. The widths passed to Util.fun
            // here (12, 8, 8, 16, 12, 8, 15, 6, 6, 2, 35, 35) lay out the request segments.
            int nPayAmount = Convert.ToInt32(input.Amount * 100);
            string n_tr_amount = Util.fun(nPayAmount.ToString(), 12, '0', true);  //金额                           
            misPosstr.tr_amount = n_tr_amount;
            misPosstr.pos_client_no = Util.fun(input.PosID, 8, ' ', false);      //终端号               
            misPosstr.oper_no = Util.fun(input.OperID, 8, ' ', false);           //操作员工号       
            misPosstr.flow_no = Util.fun("", 16, ' ', true);                     //Pos交易流水    
            misPosstr.ref_no = Util.fun("", 12, '0', true);                      //参考号             
            misPosstr.txn_date = Util.fun("", 8, '0', true);                     //交易日期                 
            misPosstr.termail_no = Util.fun("", 15, '0', true);                  //商户终端            
            misPosstr.mis_trade_number = Util.fun("", 6, '0', true);             //MIS交易流水号       
            misPosstr.ApprovalCode = Util.fun("", 6, '0', true);                 //交易批准码            
            misPosstr.fenqi = Util.fun("", 2, '0', true);                        //分期付款          
            misPosstr.qrcode = Util.fun("", 35, ' ', true);                      // 扫码枪扫描二维码   
            misPosstr.orderinfo = Util.fun("", 35, ' ', true);                   // 支付页面传入的订单信息 退款时使用     

            string payType = string.Empty;

            //交易处理
            switch (ls_transType)
            {

                //消费
                case "C":
                    ret.TransType = TransType.Pay;
                    // With no PayCode the purchase goes as a card transaction ("05"). Otherwise it
                    // goes as scanned-code ("25"), with the code placed in the qrcode segment.
                    if (string.IsNullOrEmpty(input.PayCode)){
                        //判断二维码交易
                        payType = "银联卡";
                        misPosstr.txn_type = "05";                          //交易类型                       
                        break;
                    }else{
                        // qrcode有赋值时，走扫码付                    
                        payType = "扫码付";
                        misPosstr.txn_type = "25";                         //交易类型                       
                        misPosstr.qrcode = Util.fun(input.PayCode, 35, ' ', false);                      // 扫码枪扫描二维码   
                        break;
                    }                    
                //撤销和退货
                case "D":
                case "R":
                    // Memo is read as payType/order info/amount, the shape a successful purchase
                    // writes. Index 2 holds the stored amount, even though the variable is called
                    // workRefNo. A Memo longer than two characters but with fewer than three
                    // segments throws IndexOutOfRangeException outside any try.
                    if (input.Memo.Length > 2)
                    {
                        string[] arrTmp = input.Memo.Split('/');
                        payType = arrTmp[0];
                        var workRefNo = arrTmp[2].ToString();
                        if (payType == "扫码付" || payType == "银联卡")
                        {

                            DateTime dtEndTime = DateTime.Now.Date;//结束日期
                            DateTime dtBeginTime = input.OperDate.Date;
                            TimeSpan ts = dtEndTime - dtBeginTime;
                            int days = ts.Days;
                            // Cancellation is chosen only when OperDate falls on today's date and
                            // the amount equals the stored one. For example, a 12.34 sale made
                            // today and refunded in full gives Cancel, while yesterday's sale or a
                            // partial amount gives Return. Scanned-code refunds send "26" with the
                            // stored order info either way.
                            if (days >= 0 && days < 1 && input.Amount == Convert.ToDecimal(workRefNo))
                            {
                                ret.TransType = TransType.Cancel;
                                if (payType == "银联卡")
                                {
                                    GLog.WriteLog("调用撤销接口");
                                    misPosstr.txn_type = "07";                      //交易类型 消费撤销(银行卡)
                                }
                                else
                                {
                                    misPosstr.txn_type = "26";                      //交易类型  消费撤销（扫码付）                
                                    misPosstr.orderinfo = Util.fun(arrTmp[1], 35, ' ', false);  //退款时填入交易时候传入的订单信息
                                }
                            }
                            else
                            {
                                ret.TransType = TransType.Return;
                                if (payType == "银联卡")
                                {
                                    GLog.WriteLog("调用退款接口");
                                    misPosstr.txn_type = "08";                      //交易类型 退货(银行卡)
                                }
                                else
                                {
                                    misPosstr.txn_type = "26";                      //交易类型  消费撤销（扫码付）                
                                    misPosstr.orderinfo = Util.fun(arrTmp[1], 35, ' ', false);  //退款时填入交易时候传入的订单信息
                                }
                            }
                        }
                        else
                        {
                            ret.MessageText = string.Format("[{0}]不支持退货！", payType);
                            return ret;
                        }
                    }
                    else
                    {
                        ret.MessageText = "退货信息异常";
                        return ret;
                    }
                    break;
                //查询
                case "I":
                    ret.TransType = TransType.Query;
                    misPosstr.txn_type = "06";                      //交易类型
                    break;

                //日结
                case "0":
                    ret.TransType = TransType.Settle;
                    // Settle, PrintLast and SignIn all send "ff". They differ only in the
                    // TransType set on ret.
                    misPosstr.txn_type = "ff";                      //交易类型
                    break;

                //打印上一笔
                case "P":
                    ret.TransType = TransType.PrintLast;
                    misPosstr.txn_type = "ff";                      //交易类型
                    break;

                //签到
                case "A":
                    ret.TransType = TransType.SignIn;
                    misPosstr.txn_type = "ff";                      //交易类型 
                    break;
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }

            //定义信息结构体 返回串
            string sMIS_POS_STR = misPosstr.txn_type + misPosstr.tr_amount + misPosstr.pos_client_no + misPosstr.oper_no +
                                  misPosstr.flow_no + misPosstr.ref_no + misPosstr.txn_date + misPosstr.termail_no +
                                  misPosstr.mis_trade_number + misPosstr.ApprovalCode + misPosstr.fenqi + misPosstr.qrcode +
                                  misPosstr.orderinfo;

            // The output buffer starts as 512 spaces.
            StringBuilder s_out = new StringBuilder(Util.Space(512));
            //金额调用瑞康接口
            try
            {

                if (System.IO.File.Exists(lPrnFile))
                    System.IO.File.Delete(lPrnFile);

                GLog.WriteLog("传入参数：" + sMIS_POS_STR);
                MenuApp(sMIS_POS_STR, s_out);
                GLog.WriteLog("传出参数：" + s_out.ToString().Trim());
            }
            catch (Exception ex)
            {
                // A native failure does not return here. It logs, and s_out stays all spaces, so
                // the trimmed-length check further down returns with this message kept.
                ret.Response = 0;
                ret.MessageText = "银联接口异常" + ex.Message;
                GLog.WriteLog("银联接口异常:" + ex.Message);
            }
            string sRet = s_out.ToString();
            var isBankErr = false;

            if (sRet.Trim().Length < 1)
            {
                isBankErr = true;
            }
            else
            {
                // Any code other than "00" marks the reply as a bank error and shows the raw reply
                // to the cashier.
                string pCode = sRet.Substring(0, 2);
                if (pCode != "00")
                {
                    isBankErr = true;
                    MessageBox.Show("银联接口返回:" + sRet);
                }


            }


            // The loop runs only for non-card purchase, cancel and return. For cancel and return,
            // payType comes from Memo segment 0. A card reply that failed falls through to the
            // failure branch below.
            if (payType != "银联卡" && (ls_transType == "C" || ls_transType == "D" || ls_transType == "R"))
            {
                // Each pass waits 500 ms and shows the dialog. The answer "否" abandons the
                // transaction; otherwise the same fields are resent with txn_type "27" into a
                // fresh 1024-space buffer. The loop ends as soon as a reply starts with "00".
                while (isBankErr)
                {
                    Thread.Sleep(500);
                    FrmBankSelectquery305 frmBankSelectquery = new FrmBankSelectquery305();
                    frmBankSelectquery.ShowDialog();
                    string bankType = frmBankSelectquery.bankNo;
                    frmBankSelectquery.Dispose();
                    if (bankType == "否")
                    {
                        ret.MessageText = "银联卡类取消交易";
                        GLog.WriteLog(ret.MessageText);
                        MessageBox.Show("银联卡类取消交易,实际交易结果以机器为准！");
                        // The return leaves Response at the 0 set at the start, with the
                        // cancellation message.
                        return ret;
                    }
                    misPosstr.txn_type = "27";                      //交易类型
                    sMIS_POS_STR = misPosstr.txn_type + misPosstr.tr_amount + misPosstr.pos_client_no + misPosstr.oper_no +
                                  misPosstr.flow_no + misPosstr.ref_no + misPosstr.txn_date + misPosstr.termail_no +
                                  misPosstr.mis_trade_number + misPosstr.ApprovalCode + misPosstr.fenqi + misPosstr.qrcode +
                                  misPosstr.orderinfo;
                    var sBuffer = Util.Space(1024);
                    //金额调用瑞康接口
                    StringBuilder sBuilder = new StringBuilder();
                    sBuilder.Append(sBuffer);
                    GLog.WriteLog("补录信息" + sMIS_POS_STR.ToString());
                    MenuApp(sMIS_POS_STR, sBuilder);
                    sRet = sBuilder.ToString();
                    GLog.WriteLog("补录结果：" + sRet.ToString());
                    // A one-character reply would make Substring(0, 2) throw, and this loop is not
                    // inside a try.
                    if (sRet.Length < 1) isBankErr = true;
                    else
                    if (sRet.Substring(0, 2) == "00") isBankErr = false;
                    else
                    {
                        isBankErr = true;
                        MessageBox.Show("再次查询银联接口返回:" + sRet);
                    }

                }
            }

            // The check trims first, so an all-space buffer counts as empty, as it is after
            // MenuApp throws. An exception message set earlier is kept.
            if (sRet.Trim().Length < 1)
            {
                if (string.IsNullOrEmpty(ret.MessageText)) ret.MessageText = "银行返回的长度为0";
                return ret;
            }

            //银行返回后处理

            Encoding resEncode = Encoding.GetEncoding("GB2312");
            // The card, scanned-code reference and error fields are read at byte offsets of the
            // GB2312 form. The card reference below is taken by character index from sRet, and the
            // two agree only when the first 33 characters are single-byte.
            byte[] gb2312flow = resEncode.GetBytes(sRet);
            string pCode1 = resEncode.GetString(gb2312flow, 0, 2);

            if (pCode1 == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Bytes 14 to 32 hold the card number. A blank field becomes nineteen 9s.
                    string payCard = resEncode.GetString(gb2312flow, 14, 19).Trim();
                    if (payCard.Length <= 0) payCard = "9999999999999999999";
                    var bankxye = "";
                    // This rounded request amount becomes Memo's third segment. A later cancel or
                    // return compares against it.
                    var orderAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    string workRefNo = sRet.Substring(33, 12).Trim();
                    if (payType == "扫码付")
                    {
                        // For scanned-code payments the reference is bytes 163 to 197. It becomes
                        // Memo's middle segment and is sent back as orderinfo on refund.
                        workRefNo = resEncode.GetString(gb2312flow, 163, 35).Trim();
                        // For example, a scanned payment of 12.34 gives "扫码付/<order info>/12.34".
                        // A card payment has the same shape, with the card reference in the
                        // middle.
                        bankxye = payType + "/" + workRefNo + "/" + orderAmount;
                    }
                    else
                    {
                        bankxye = payType + "/" + workRefNo + "/" + orderAmount;
                    }

                    ret.Response = 1;
                    ret.CardNo = payCard;
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = workRefNo;
                    ret.PrintFile = lPrnFile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = bankxye;
                    ret.MessageText = "";
                }
                else
                {
                    ret.Response = 1;
                    ret.CardNo = "9999999999999999999";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = lPrnFile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            }
            else
            {
                ret.Response = 0;
                // Error text comes from bytes 119 to 150 with every space removed, and is appended
                // directly after the return code.
                string bankErr = resEncode.GetString(gb2312flow, 119, 32).Trim().Replace(" ", "");
                ret.MessageText = "交易失败，返回码:" + pCode1 + bankErr;
            }

            return ret;
        }
        /// <summary>
        ///  字符串截取几个长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int star = 0;
            if (str.Length > num)
            {
                star = str.Length - num;
                str = str.Substring(star, num);
            }

            return str;

        }
    }
}
