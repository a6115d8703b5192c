/*
 * Runs bank terminal trades (sale, void, refund, reprint, sign-in, settlement, query, link check)
 * and scan-code payments. Request maps each TransType to a one-letter code for CallMeth. CallMeth
 * works out the payment kind, fills a pReq with fixed-width fields and, when the instance field
 * type is "01", joins them into one string for the native psjrDoTradeSingle call. When type is
 * "02", a FrmManager_in dialog performs the trade and returns a commonRetParam. A successful card
 * reply is sliced at byte offsets that follow the pRsp layout, and WritePrintFiles saves its
 * receipt text. Card, trace, reference and date go into Memo, which later voids and refunds split
 * back apart.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using Newtonsoft.Json;
using TrustPayClient;
using System.Web.Script.Serialization;
using COM.CCB.EnDecryptAlgorithm;
using BankUtil;
using EVMETOR.UnionPay.BankInstance;
using System.Reflection;
using LibUISBank;
using mts.WebLogic.UnionPay;


namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 九江银行
    /// </summary>
    public class Bank311 : BankBase
    {
        #region 接口结构体
        /// <summary>
        /// Acts as a holder for request fields that CallMeth joins by plain string concatenation,
        /// so the MarshalAs widths are not applied there and each assignment must already produce
        /// its exact width. With the widths shown, the joined request is 2+1+1+12+4+6+12+6+8+8+50 =
        /// 110 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]//紧凑方式布局
        public struct pReq
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szTransType;//交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string szPosAppType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string cPrintType;//打印类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szAmount;//交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szOriTransDate;//原交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szOriTraceNo;//原交易凭证号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szOriSysNo;//原交易系统参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szOriAuthNo;//原交易授权号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string szPosId;//pos终端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string szOperId;//POS操作员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string szRsv;//备用域
        }

        /// <summary>
        /// The response is never marshaled into this struct, but its field order and widths give
        /// the byte offsets CallMeth reads from the reply. Summing the widths puts szCardNo at 82,
        /// szTraceNum at 112, szTransDate at 187, szSysNo at 207, szResult at 254 and szRspMsg at
        /// 256, and the receipt text begins right after szRspMsg at 296.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]//紧凑方式布局
        public struct pRsp
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] szPosAppType;//POS应用类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] cPrintType;//打印类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] szPosId;//POS终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] szOperId;//操作员号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szTransType;//交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] szRsv;//备用域
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] szAmount;//交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] szCardNo;//卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] szCardType;//卡类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] szCardValid;//卡有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szBatchNum;//终端批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szTraceNum;//终端本地流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szOldTraceNum;//原交易终端本地流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] szMerchantName;//商户名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] szMerchant;//商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] szTermId;//终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] szTransDate;//交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szTransTime;//交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szAuthNo;//授权码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] szSysNo;//系统参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public char[] szLogo;//发卡行标识
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szBankName;//发卡行名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szCrdIdx;//IC卡应用索引
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] OfflineFlag;//是否离线订单 Y或者空
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szResult;//响应码  00表示成功
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] szRspMsg;//中文的返回信息
        }
        #endregion

        #region "DLL文件声明"

        /// <summary>
        /// 九江银行封装DLL功能接口 - 执行交易
        /// </summary>
        /// <param name="pReq">交易请求结构,输入参数</param>
        /// <param name="ls_str_out">交易接收返回信息,输出参数</param>
        /// <returns></returns>
        [DllImport("c:\\gmc\\Proxydll.DLL")]
        private static extern int psjrDoTradeSingle(string pConfigPath, string pReq, System.Text.StringBuilder ls_str_out);

        #endregion "DLL"

        /// <summary>
        /// Chooses the path in CallMeth: "01" sends the trade to the native DLL, "02" lets a
        /// FrmManager_in dialog handle it. CallMeth resets it to "01" at the start of every call,
        /// so a previous call's choice does not carry over.
        /// </summary>
        public string type = "01";
        #region "全局变量,初始化状态"        
        /// <summary>
        /// 接口单位初始化信息
        /// </summary>
        public Bank311()
        {
            this.BankCode = "311";
            this.BankName = "九江银行MisPos + 扫码支付";
            this.NeedRefNo = false;
        }

        #endregion "端口变量,初始化装态"
        /// <summary>
        /// 接口交易函数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Translates the caller's TransType into the letter code CallMeth switches on.
            // PrintLast and PrintTheTrans share "P", and CallMeth tells them apart by whether
            // ReferenceNo is empty. Any other TransType returns a fresh BankParm carrying only a
            // message.
            switch (input.TransType)
            {
                //消费交易
                case TransType.Pay:
                    return CallMeth(input, "C");
                //撤销 
                case TransType.Cancel:
                    return CallMeth(input, "D");
                //退货                    
                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.SignIn:

                    return CallMeth(input, "A");
                //结算交易
                case TransType.Settle:
                    return CallMeth(input, "0");
                //查询交易
                case TransType.Query:
                    return CallMeth(input, "Q");
                //打印交易
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                //签到
                case TransType.CheckLink:
                    return CallMeth(input, "L");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        #region "交易调用结构"
        /// <summary>
        /// ls_transType="C",
        /// </summary>
        /// <param name="input">交易输入参数</param>
        /// <param name="ls_transType">C 消费。D 撤销。R 退货。P 打印。A 签到。0 结算。Q 查询</param>     
        /// <returns>BankParm</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return below reports failure. Only the success
            // branches near the end set it to 1.
            commonRetParam commonRetObj = new commonRetParam();
            BankParm output = new BankParm();
            output.Response = 0;
            // Resets the shared type field, because later branches read it to pick between the
            // native call and the dialog path.
            type = "01";
            pReq pReq = new pReq();
            string i;
            System.Text.StringBuilder ls_str_out = new System.Text.StringBuilder();
            i = string.Empty;
            //接口配置文件路径
            string ls_configFile = @"c:\gmc\config.ini";
            string ls_date, pid, oid, transNo, crdIndex, rsv;
            pid = Util.fun(input.PosID.Trim(), 8, ' ', false);
            oid = Util.fun(input.OperID.Trim(), 8, ' ', false);
            // These defaults hold for trades that have no original transaction. For a card void or
            // refund they are replaced by the memo segments: transNo takes the trace, rsv the
            // system reference and crdIndex the date.
            rsv = "".PadRight(6, ' ');
            transNo = "".PadRight(12, ' ');
            crdIndex = "".PadRight(4, ' ');
            string ls_batchNo = string.Empty;
            string ls_transTypeTemp = "00";
            string nbvalue;
            string payType = "银行卡";
            string BillFilePath = "BankPrint.txt";
            string payInfo = "";
            string payMsg = string.Empty;
            payInfo = "";
            // An automatic sale with AutoFlag "2" first lets the cashier choose how to pay. An
            // empty choice cancels the trade. The card choice clears PayCode so the card path is
            // taken below, and any other choice takes the scanned code from the form.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frmb = new FrmBankchoose146(ls_transType == "C");
                frmb.ShowDialog();
                payType = frmb.bankNo;
                if (string.IsNullOrEmpty(payType))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                if (payType == "银行卡")
                {
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frmb.QrCode;
                }
            }
            // Pay code "11" on a sale starts a lookup of an earlier order instead of a new
            // payment. It needs the history-order log for the current day; without that file the
            // code is rejected.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The file name uses the date at UTC+8 computed from UtcNow, so the machine's own
                // time zone does not change which daily log is opened.
                DateTime dateTime1 = DateTime.UtcNow;
                DateTime dateTime = dateTime1.AddHours(8);
                string tradefilename = "UnionPayHistoryOrder_" + dateTime.ToString("yyyy-MM-dd") + ".txt";
                string FilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);//设置路径
                string strfilename = FilePath + @"\log\UnionPayHistoryOrder" + @"\" + tradefilename;//设置文件名
                if (File.Exists(strfilename))
                {

                    FormVerification frmO = new FormVerification();
                    frmO.ShowDialog();
                    string info = frmO.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + info);
                    if (string.IsNullOrEmpty(info))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    // The chosen order arrives as '|'-separated parts: [0] order number, [1]
                    // amount, [2] date-time with '-' separators, [3] pay code. For a date-time
                    // shaped yyyy-MM-dd HH..., joining the first two parts with the first two
                    // characters of the third gives yyyyMMdd.
                    string[] infoArr = info.Split('|');
                    // The comparison is on text, so an amount of 12.5 must match the stored
                    // "12.50" exactly. On a match the call switches to code "M", and Memo carries
                    // orderNo/yyyyMMdd for the query dialog.
                    if (input.Amount.ToString("F2") == infoArr[1])
                    {
                        string[] fileDataArr = infoArr[2].Split('-');
                        String txndate = fileDataArr[0] + fileDataArr[1] + fileDataArr[2].Substring(0, 2);
                        ls_transType = "M";
                        input.Memo = infoArr[0] + "/" + txndate;
                        input.PayCode = infoArr[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        output.MessageText = "金额不一样，无需异常订单查询！";
                        return output;
                    }

                }
                else
                {
                    output.MessageText = "输入条码错误！";
                    return output;
                }
            }

            //消费交易        
            if (ls_transType == "C" || ls_transType == "M")
            {
                // An empty PayCode means a card sale on the native path. Otherwise
                // Util.confirmPayType must name a supported code kind, or the sale is refused
                // before any device or dialog is used.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payInfo = "银联卡";
                    type = "01";
                }
                else
                {
                    type = "02";
                    payInfo = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payInfo) || payInfo == "")
                    {
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                }
            }
            else if (ls_transType == "D" || ls_transType == "R")
            {
                // Splits the memo written by an earlier successful sale: segment 0 is the payment
                // kind, followed for card sales by trace, system reference and date.
                string[] returnInfo = input.Memo.Split('/');

                payInfo = returnInfo[0];
                // Only the card label keeps the native path. Every other label sends the void or
                // refund through the dialog.
                if (payInfo == "银联卡")
                {
                    type = "01";
                    if (returnInfo.Length > 0)
                    {
                        transNo = returnInfo[1].ToString();
                        rsv = returnInfo[2].ToString();
                        crdIndex = returnInfo[3].ToString();
                    }
                }
                else
                {
                    type = "02";
                }
            }

            // Only the card paths and the no-original trades fill pReq here. Branches that end
            // with type "02" get their result from the dialog's commonRetParam instead.
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // The amount is sent in minor units as 12 zero-padded digits. For example,
                    // 12.34 becomes 1234 and then "000000001234".
                    nbvalue = Convert.ToInt32(input.Amount * 100).ToString();
                    i = nbvalue.PadLeft(12, '0');
                    if (type == "01")
                    {
                        // Reaching this branch means type is already "01". Request code "10" is
                        // the sale.
                        type = "01";
                        ls_transTypeTemp = "10";
                        pReq.szTransType = ls_transTypeTemp; //交易类型
                        pReq.szPosAppType = "1";
                        pReq.cPrintType = "1";
                        pReq.szAmount = i;// 
                        pReq.szOriTransDate = "".PadRight(4, ' ');//原交易日期
                        pReq.szOriTraceNo = "".PadRight(6, '0');//原交易凭证号
                        pReq.szOriSysNo = "".PadRight(12, ' ');//原交易系统参考号
                        pReq.szOriAuthNo = "".PadLeft(6, ' ');
                        pReq.szPosId = pid;// 
                        pReq.szOperId = oid;
                        pReq.szRsv = "".PadRight(50, ' ');//备用域
                    }
                    else
                    {
                        type = "02";
                        // Scan-code sales run entirely inside FrmManager_in, and its Ret object
                        // decides the outcome in the status check below.
                        FrmManager_in frm = new FrmManager_in(input);
                        frm.ShowDialog();
                        commonRetObj = frm.Ret;

                        payMsg = commonRetObj.Msg;
                    }
                    break;
                case "D":
                case "R":
                    // Starts as Cancel for both D and R. The card branch below changes it to
                    // Return when the sale is from an earlier day.
                    output.TransType = TransType.Cancel;
                    // Whole days between today and the original operation date. A same-day sale
                    // gives 0 and is voided with request code "11". Anything else, for example 1
                    // for yesterday or a negative value for a later OperDate, becomes a refund
                    // with code "12".
                    TimeSpan ts = DateTime.Now.Date - input.OperDate.Date;
                    int i1 = ts.Days;
                    //退款，当前操作日期与当前日期相同
                    nbvalue = Convert.ToInt32(input.Amount * 100).ToString();
                    i = nbvalue.PadLeft(12, '0');
                    // For non-card memos transNo keeps its 12-space default, so this check passes
                    // and the dialog branch runs. It fails only when a card memo's trace segment
                    // is empty.
                    if (transNo.Length > 0)
                    {
                        if (payInfo == "银联卡")
                        {


                            if (i1 >= 0 && i1 < 1)
                            {
                                output.TransType = TransType.Cancel;
                                pReq.szTransType = "11"; //交易类型
                                pReq.szPosAppType = "1";
                                pReq.cPrintType = "1";
                                pReq.szAmount = i;// 
                                pReq.szOriTransDate = "".PadRight(4, ' ');//原交易日期
                                // A same-day void takes the original trace from ReferenceNo rather
                                // than from the memo, so the stored ReferenceNo must begin with
                                // the 6-character trace.
                                pReq.szOriTraceNo = input.ReferenceNo.Substring(0, 6);//原交易凭证号，上送交易小票上的原交易凭证号（本地流水）
                                pReq.szOriSysNo = "".PadRight(12, ' ');//原交易系统参考号
                                pReq.szOriAuthNo = "".PadRight(6, ' ');
                                pReq.szPosId = pid;// 
                                pReq.szOperId = oid;
                                pReq.szRsv = "".PadRight(50, ' ');//备用域
                            }
                            else
                            {
                                output.TransType = TransType.Return;
                                pReq.szTransType = "12"; //交易类型
                                pReq.szPosAppType = "1";
                                pReq.cPrintType = "1";
                                pReq.szAmount = i;// 
                                // A refund rebuilds the original date and reference from the memo
                                // segments: the MMdd of the stored yyyyMMdd date fills the
                                // 4-character field, and the reference is padded to 12.
                                pReq.szOriTransDate = crdIndex.PadRight(8, ' ').Substring(4, 4);//原交易日期
                                pReq.szOriTraceNo = transNo.Substring(0, 6);//原交易凭证号，上送交易小票上的原交易凭证号（本地流水）
                                // The system reference from the memo is padded to the 12-character
                                // field width.
                                pReq.szOriSysNo = rsv.PadRight(12, ' ');//原交易系统参考号
                                pReq.szOriAuthNo = "".PadLeft(6, ' ');
                                pReq.szPosId = pid;// 
                                pReq.szOperId = oid;
                                pReq.szRsv = "".PadRight(50, ' ');//备用域
                            }
                        }
                        else
                        {

                            // For scan-code returns the second memo segment is kept in payMsg. It
                            // is written back into the new memo when the dialog reports success,
                            // so the original order detail travels on.
                            string[] arr = input.Memo.Split('/');
                            ls_date = string.Empty;
                            nbvalue = string.Empty;
                            pid = string.Empty;
                            if (arr.Length >= 2)
                            {
                                payMsg = arr[1];
                                payInfo = arr[0];
                            }
                            else
                            {
                                output.MessageText = "退款信息有误!";
                                return output;
                            }

                            // The dialog receives the full input, including Memo and TransType,
                            // and performs the return itself.
                            FrmManager_in frm = new FrmManager_in(input);
                            frm.ShowDialog();
                            commonRetObj = frm.Ret;

                        }
                    }
                    else
                    {
                        // Returns with Response still 0 after showing the message, so the caller
                        // sees a failed trade.
                        MessageBox.Show("退货失败,请确认单号!");
                        return output;
                    }

                    break;
                case "P":
                    //打印最后交易
                    output.TransType = TransType.PrintLast;
                    if (input.ReferenceNo.Length > 0)
                    {
                        // A ReferenceNo shorter than 6 characters is left-padded with zeros first.
                        transNo = input.ReferenceNo.PadLeft(6, '0').Substring(0, 6);
                        // Code "91" reprints the receipt of the given trace, and "90" in the else
                        // branch reprints the most recent one.
                        pReq.szTransType = "91"; //交易类型
                    }
                    else
                    {
                        transNo = "000000";
                        pReq.szTransType = "90"; //交易类型
                    }
                    pReq.szPosAppType = "1";
                    pReq.cPrintType = "1";
                    pReq.szAmount = "".PadLeft(12, '0');
                    pReq.szOriTransDate = "".PadRight(4, ' ');//原交易日期
                    // transNo is already 6 characters in both branches, so this padding leaves it
                    // unchanged.
                    pReq.szOriTraceNo = transNo.PadLeft(6, '0');//原交易凭证号
                    pReq.szOriSysNo = "".PadRight(12, ' ');//原交易系统参考号
                    pReq.szOriAuthNo = "".PadLeft(6, ' ');
                    pReq.szPosId = pid;// 
                    pReq.szOperId = oid;
                    pReq.szRsv = "".PadRight(50, ' ');//备用域
                    break;
                case "A":
                    //签到
                    output.TransType = TransType.SignIn;
                    // Sign-in, settlement, query and link check send no amount or original data.
                    // Only the request code differs: "01", "03", "04" and "53".
                    pReq.szTransType = "01"; //交易类型
                    pReq.szPosAppType = "1";
                    pReq.cPrintType = "1";
                    pReq.szAmount = "".PadLeft(12, '0');
                    pReq.szOriTransDate = "".PadRight(4, ' ');//原交易日期
                    pReq.szOriTraceNo = "".PadLeft(6, '0');//原交易凭证号
                    pReq.szOriSysNo = "".PadRight(12, ' ');//原交易系统参考号
                    pReq.szOriAuthNo = "".PadRight(6, ' ');
                    pReq.szPosId = pid;// 
                    pReq.szOperId = oid;
                    pReq.szRsv = "".PadRight(50, ' ');//备用域
                    break;
                case "0":
                    //结算
                    output.TransType = TransType.Settle;
                    pReq.szTransType = "03"; //交易类型
                    pReq.szPosAppType = "1";
                    pReq.cPrintType = "1";
                    pReq.szAmount = "".PadLeft(12, '0');
                    pReq.szOriTransDate = "".PadRight(4, ' ');//原交易日期
                    pReq.szOriTraceNo = "".PadLeft(6, '0');//原交易凭证号
                    pReq.szOriSysNo = "".PadRight(12, ' ');//原交易系统参考号
                    pReq.szOriAuthNo = "".PadLeft(6, ' ');
                    pReq.szPosId = pid;// 
                    pReq.szOperId = oid;
                    pReq.szRsv = "".PadRight(50, ' ');//备用域
                    break;
                case "Q":
                    //查询
                    output.TransType = TransType.Query;
                    pReq.szTransType = "04"; //交易类型
                    pReq.szPosAppType = "1";
                    pReq.cPrintType = "1";
                    pReq.szAmount = "".PadLeft(12, '0');
                    pReq.szOriTransDate = "".PadRight(4, ' ');//原交易日期
                    pReq.szOriTraceNo = "".PadLeft(6, '0');//原交易凭证号
                    pReq.szOriSysNo = "".PadRight(12, ' ');//原交易系统参考号
                    pReq.szOriAuthNo = "".PadRight(6, ' ');
                    pReq.szPosId = pid;// 
                    pReq.szOperId = oid;
                    pReq.szRsv = "".PadRight(50, ' ');//备用域
                    break;
                case "L":
                    //签到
                    output.TransType = TransType.CheckLink;
                    pReq.szTransType = "53"; //交易类型
                    pReq.szPosAppType = "1";
                    pReq.cPrintType = "1";
                    pReq.szAmount = "".PadLeft(12, '0');
                    pReq.szOriTransDate = "".PadRight(4, ' ');//原交易日期
                    pReq.szOriTraceNo = "".PadLeft(6, '0');//原交易凭证号
                    pReq.szOriSysNo = "".PadRight(12, ' ');//原交易系统参考号
                    pReq.szOriAuthNo = "".PadRight(6, ' ');
                    pReq.szPosId = pid;// 
                    pReq.szOperId = oid;
                    pReq.szRsv = "".PadRight(50, ' ');//备用域
                    break;
                // Reached only from the order lookup above. It marks both input and output as
                // Query before opening the dialog, so the dialog sees a query and the success
                // message below reads as a payment.
                case "M"://异常订单查询
                    output.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frmQuery = new FrmManager_in(input);
                    frmQuery.ShowDialog();
                    commonRetObj = frmQuery.Ret;
                    payMsg = commonRetObj.Msg;
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }


            // Native path: the request is joined in pReq declaration order with no separators,
            // logged, sent to the DLL, and the reply is parsed by byte position.
            if (type == "01")
            {
                // The reply buffer is pre-filled with 3000 spaces so the DLL has room to write the
                // full response, including the receipt text that follows the fixed fields.
                StringBuilder szPosTrade = new System.Text.StringBuilder(Util.Space(3000));
                try
                {
                    // Removing the old receipt file first means a failed trade cannot leave the
                    // previous receipt behind. This relative path must stay the same as the name
                    // WritePrintFiles writes.
                    if (File.Exists(BillFilePath))
                    {
                        File.Delete(BillFilePath);
                    }
                    int intResult = 0;
                    string post = pReq.szTransType +
                          pReq.szPosAppType +
                          pReq.cPrintType +
                          pReq.szAmount +
                          pReq.szOriTransDate +
                          pReq.szOriTraceNo +
                          pReq.szOriSysNo +
                          pReq.szOriAuthNo +
                          pReq.szPosId +
                          pReq.szOperId +
                          pReq.szRsv;
                    GLog.WriteLog("传入参数：" + post);

                    intResult = psjrDoTradeSingle(ls_configFile, post, szPosTrade);

                    GLog.WriteLog("传出参数：" + szPosTrade.ToString());

                    // A non-zero DLL result means the trade never reached a host answer. Each
                    // known code is turned into a readable reason, and any other value gets the
                    // generic system-error text.
                    if (intResult != 0)
                    {
                        String strFailMsg;

                        if (intResult == 1)
                        {
                            strFailMsg = "入参问题，参数解析失败，检查参数格式";
                        }
                        else if (intResult == 3)
                        {
                            strFailMsg = "入参问题，参数为NULL";

                        }
                        else if (intResult == 5)
                        {
                            strFailMsg = "初始化失败，检查文件路径或串口配置";

                        }
                        else if (intResult == -5)
                        {
                            strFailMsg = "当笔交易未完成，不能进行下一笔交易";
                        }
                        else if (intResult == -201)
                        {
                            strFailMsg = "串口初始化失败，检查串口配置";

                        }
                        else if (intResult == -303)
                        {
                            strFailMsg = "银行前置网络初始化失败";

                        }
                        else if (intResult == -901)
                        {
                            strFailMsg = "握手失败";

                        }
                        else if (intResult == -999)
                        {
                            strFailMsg = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";

                        }
                        else
                        {
                            strFailMsg = "系统错误，保存comf.log日志文件，联系相关人员";

                        }

                        output.MessageText = "交易失败，响应码：" + intResult.ToString() + ": " + strFailMsg;
                        return output;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // The reply is re-encoded to GB2312 bytes because the offsets count bytes.
                // Double-byte text such as the merchant name would shift character-based
                // positions.
                System.Text.Encoding glEncoder = System.Text.Encoding.GetEncoding("GB2312");
                byte[] bytes = glEncoder.GetBytes(szPosTrade.ToString());
                // Offset 254, 2 bytes, is szResult in the pRsp layout. Only "00" is treated as
                // success.
                string code = glEncoder.GetString(bytes, 254, 2);
                GLog.WriteLog("返回码：" + code);
                string memo;
                if (code == "00")
                {
                    // Only trades that produce a card, trace and receipt (sale, void, refund,
                    // reprint, settlement) copy reply fields and save a receipt. Sign-in, query
                    // and link check succeed with empty values.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "P" || ls_transType == "0")
                    {
                        // Offset 82, 19 bytes, is szCardNo in the pRsp layout.
                        pid = glEncoder.GetString(bytes, 82, 19);
                        if (pid.Length == 0)
                        {
                            pid = "99999999999999999999";
                        }
                        // The 6 bytes at 112 are stored as ReferenceNo; a later void sends the
                        // first 6 characters of ReferenceNo as the original trace number, so this
                        // slice and that Substring(0, 6) must stay in step.
                        oid = glEncoder.GetString(bytes, 112, 6);
                        // Offsets 207 and 187 are szSysNo (12 bytes) and szTransDate (8 bytes).
                        // These become the reference and date segments that a later refund reads
                        // back.
                        nbvalue = glEncoder.GetString(bytes, 207, 12);//系统参考号
                        ls_date = glEncoder.GetString(bytes, 187, 8);//交易日期
                        // The memo is split on '/' when the same sale is voided or refunded, so
                        // its field order (pay kind, trace, system reference, date) is part of
                        // that contract.
                        memo = payInfo + "/" + oid + "/" + nbvalue + "/" + ls_date;
                        output.Response = 1;
                        output.CardNo = pid;
                        output.Amount = input.Amount;
                        output.ReferenceNo = oid;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = memo;
                        output.MessageText = "";
                        // Everything after the 40-byte message field at 256 is treated as receipt
                        // text. PrintFile is set only when the file was written.
                        if (WritePrintFiles(input, glEncoder.GetString(bytes, 296, bytes.Length - 296)))
                        {
                            output.PrintFile = BillFilePath;
                        }
                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = "";
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    // On a host refusal, the 40-byte szRspMsg at offset 256 is trimmed and shown
                    // with the response code.
                    output.MessageText = "交易失败，响应码：" + code + ",详细信息如下:\r\n" + glEncoder.GetString(bytes, 256, 40).Trim();
                }
            }
            else if (commonRetObj.status == "02")
            {
                SISString.TryStr(SISString.TryInt(input.Amount));
                output.Response = 1;
                output.CardNo = "99999999999999999999";
                output.Amount = input.Amount;
                // Uses the order number returned by the dialog as the reference, or an empty
                // string when none came back.
                output.ReferenceNo = string.IsNullOrEmpty(commonRetObj.orderNo_SX) ? string.Empty : commonRetObj.orderNo_SX;
                output.OperID = input.OperID;
                output.OperName = input.OperName;
                // The memo keeps the payment kind first, the same first segment the D/R branch
                // checks, so a scan-code sale is later returned through the dialog and not the
                // DLL.
                output.Memo = payInfo + "/" + payMsg;
                // Queries and sales both show the payment-success text. Every other trade through
                // this path shows the refund-success text.
                output.MessageText = input.TransType == TransType.Query ? "付款成功！" : output.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                // Under these conditions the payment kind also sets payway and payname. The
                // default case covers every kind other than the two named ones.
                if (input.jalvinoPayType == 3 || input.softdog_id == "80614049" || input.softdog_id == "80611988" || input.softdog_id == "80628024")
                {
                    switch (payInfo)
                    {
                        case "微信":
                            output.payway = UnionPayType.YL3;
                            output.payname = "银联|微信";
                            break;
                        case "支付宝":
                            output.payway = UnionPayType.YL2;
                            output.payname = "银联|支付宝";
                            break;
                        default:
                            output.payway = UnionPayType.YL4;
                            output.payname = "银联|银联码";
                            break;
                    }
                }
            }
            else
            {
                output.MessageText = commonRetObj.Msg;
            }

            return output;
        }
        #endregion

        /// <summary>
        /// 将小票内容输出到打印机
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        private bool WritePrintFiles(BankParm input, string strPrint)
        {
            // Writes the receipt text as GB2312 bytes to BankPrint.txt in the working directory,
            // truncating any existing file. Any exception is logged and turned into false, so
            // CallMeth leaves PrintFile unset without failing the trade.
            try
            {
                GLog.WriteLog("获取小票内容：" + strPrint);
                String ls_temp = "\r\n\r\n";
                ls_temp = strPrint;
                // This literal name must match BillFilePath in CallMeth, which deletes the same
                // file before each native trade and reports it as the print file.
                FileStream fs1 = System.IO.File.Open("BankPrint.txt", FileMode.Create);
                byte[] by2 = System.Text.Encoding.GetEncoding("GB2312").GetBytes(ls_temp);
                fs1.Write(by2, 0, by2.Length);
                fs1.Flush();
                fs1.Close();
                fs1.Dispose();
            }
            catch (Exception ex)
            {
                GLog.WriteLog(ex.Message);
                return false;
            }
            return true;
        }
    }
}
