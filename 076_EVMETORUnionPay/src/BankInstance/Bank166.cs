/*
 * Wraps a native card and scan-payment terminal library behind the BankBase request contract.
 * Request maps each supported TransType to a one-letter code, and CallMeth turns that code into a
 * fixed-width pReq record. CallMeth then calls the native entry point and maps its return value
 * and the pRsp reply into a BankParm. A successful pay, cancel or return stores a slash-separated
 * record in Memo, and later cancels and returns parse that same text back to find the original
 * transaction. Response stays 0 on every failure path and is set to 1 only when the terminal
 * answers with code "00".
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank166 : BankBase
    {
        /// <summary>
        /// Native entry point. It reads the configuration file at pConfigPath, consumes the request
        /// record and fills the reply record in place, returning 0 on success or an error code
        /// otherwise.
        /// </summary>
        [DllImport(@"c:\gmc\Proxydll.DLL", EntryPoint = "PAXPAY_Trans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int PAXPAY_Trans(string pConfigPath, ref pReq pReq, ref pRsp pRsp);

        public Bank166()
            : base()
        {
            BankCode = "166";
            BankName = "九江银行接口";
            // Cancels and returns identify the original sale from the Memo text instead of a
            // separately entered reference number.
            NeedRefNo = false;
        }

        /// <summary>
        /// Translates the POS transaction type into the one-letter code that CallMeth switches on.
        /// Cancel and Return both reach the same cancel/return path, where the date of the original
        /// sale picks the type actually sent.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input,"C"); 

                case TransType.Cancel:
                    return CallMeth(input,"D");

                case TransType.Return:
                    return CallMeth(input,"R");

                case TransType.SignIn:
                    return CallMeth(input, "A"); 

                case TransType.Settle:
                    return CallMeth(input, "0"); 
                    
                // "Q" has no case in CallMeth's switch, so a query ends in its default branch with
                // the "no such transaction type" message.
                case TransType.Query:
                    return CallMeth(input, "Q");

                // Both print requests send the same reprint code.
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");

                // Any other type returns a fresh BankParm with Response 0 and a "no such
                // interface" message.
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds the request for one transaction code, calls the native library, and interprets
        /// the result. Pay and reprint use the input's Amount, FlowNo and ReferenceNo, and
        /// cancel/return also use Memo and OperDate. Every early return leaves Response at 0.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            pReq pReq = new pReq();
            pRsp Rsp = new pRsp();
            // The default result is failure, so every early return below reports a failed
            // transaction.
            parm.Response = 0;

            StringBuilder stringBuilder = new StringBuilder();
            string ls_Amount = string.Empty;
            string config_path = @"c:\gmc\config.ini";
            string fileName = @"paxPrint.txt";
            string TransDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string TranTime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            // For a sale this becomes "01" or "02" and is copied into the saved Memo. A later
            // cancel or return reads it back as bankType.
            string OriTransType = "00";
            string RefNo = "".PadLeft(6, ' '); //原系统参考号
            string OriSysNo = "".PadLeft(12, ' ');
            string OriTransDate = "".PadRight(4, ' ');
            string OriAuthNo = "";
            string transType = string.Empty;
            string bankType = string.Empty;
            string VoidFlag = "00";
            string bankNo = "";
            string sOriScanOrderId = "";
            // For a sale, the operator picks the payment method in a modal dialog before anything
            // is sent to the terminal.
            if (ls_transType == "C")
            {
                FrmBankchoose029 ch = new FrmBankchoose029();
                ch.ShowDialog();

                bankNo = ch.bankNo;

                // Closing the dialog without a choice aborts the sale with Response 0.
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！", "提示");
                    return parm;
                }
                else if (bankNo == "普通支付01")
                {
                    OriTransType = "01";
                    VoidFlag = "02";
                }
                else
                {
                    OriTransType = "02";
                    VoidFlag = "21";
                    string[] bb = bankNo.Split('/');
                    sOriScanOrderId = bb[1];
                }
            }
            else if (ls_transType == "D" || ls_transType == "R")
            {
                // Memo is expected to hold the record written by a successful sale:
                // trace/reference/date/reqtype/oritranstype. Index 0 gives the trace number, index
                // 1 the system reference number, characters 4–7 of the YYYYMMDD date give MMDD,
                // and index 4 gives the saved OriTransType.
                string refnum = input.Memo;
                string[] ststus = refnum.Split('/');
                if (ststus.Length > 0)
                {
                    RefNo = ststus[0].ToString();
                    OriSysNo = ststus[1].ToString();
                    OriTransDate = ststus[2].Substring(4, 4).ToString();
                    string xu = ststus[3].ToString();
                    bankType = ststus[4].ToString();
                }
            }
            switch (ls_transType)
            {
                case "C":
                    parm.TransType = TransType.Pay;
                    // The amount is sent in minor units as 12 zero-padded digits; for example
                    // 12.34 becomes 1234 and then "000000001234".
                    ls_Amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    pReq.szPosAppName = "MIS".PadRight(30, ' ');
                    pReq.szTransType = VoidFlag;
                    pReq.cPayType = "0";
                    pReq.szAmount = ls_Amount;
                    pReq.szOriTraceNo = "".PadRight(6, '0');
                    pReq.szOriSysNo = "".PadRight(12, ' ');
                    pReq.szOriTransDate = "".PadRight(4, ' ');
                    pReq.szOriAuthNo = "".PadLeft(6, ' ');
                    // Each field is padded to the width its marshalling attribute declares, so the
                    // fields line up with the native record layout.
                    pReq.szTransCheck = input.FlowNo.PadRight(20, ' ');
                    pReq.szOriScanOrderId = "".PadRight(40, ' ');
                    pReq.szReqType = "".PadLeft(2, '0');
                    break;
                case "D":
                case "R":
                    // This is set provisionally and may be changed to Return below.
                    parm.TransType = TransType.Cancel;
                    DateTime NowTime = DateTime.Now;
                    DateTime OldDate = NowTime.Date;
                    DateTime TransDa = input.OperDate.Date;
                    TransDate = TransDa.Year.ToString() + TransDa.Month.ToString().PadLeft(2, '0') + TransDa.Day.ToString().PadLeft(2, '0');
                    TranTime = TransDa.Hour.ToString().PadLeft(2, '0') + TransDa.Minute.ToString().PadLeft(2, '0') + TransDa.Second.ToString().PadLeft(2, '0');
                    // The whole-day difference between today and the original sale's date. For
                    // example, a sale dated yesterday gives 1 and one dated today gives 0.
                    TimeSpan spant = OldDate - input.OperDate.Date;
                      int dayscha = spant.Days;
                   
                    ls_Amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (RefNo.Length <= 0)
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return parm;
                    }

                    // A sale from the same day is cancelled by its trace number, the first six
                    // characters of input.ReferenceNo. Any other difference, including a negative
                    // one, takes the return branch below, which sends the original trace,
                    // reference number and MMDD date parsed from Memo.
                    if (dayscha >= 0 && dayscha < 1)
                    {
                        parm.TransType = TransType.Cancel;
                        // A saved type of "01" (the ordinary-payment sale) selects one cancel
                        // code, and anything else selects the other. The branch below follows the
                        // same pattern with the return codes.
                        if (bankType == "01") { OriTransType = "03"; }
                        else { OriTransType = "04"; }
                        pReq.szPosAppName = "MIS".PadRight(30, ' ');
                        pReq.szTransType = OriTransType;
                        pReq.cPayType = "0";
                        pReq.szAmount = ls_Amount;
                        pReq.szOriTraceNo = input.ReferenceNo.Substring(0, 6);
                        pReq.szOriSysNo = "".PadRight(12, ' ');
                        pReq.szOriTransDate = "".PadRight(4, ' ');
                        pReq.szOriAuthNo = "".PadRight(6, ' ');
                        pReq.szTransCheck = input.FlowNo.PadRight(20, ' ');
                        pReq.szOriScanOrderId = "".PadRight(40, ' ');
                        // The cancel request echoes the saved sale type in the request-type field,
                        // while the return branch sends "00".
                        pReq.szReqType = bankType;
                    }
                    else
                    {
                        parm.TransType = TransType.Return;
                        if (bankType == "01") { OriTransType = "22"; }
                        else { OriTransType = "24"; }
                        pReq.szPosAppName = "MIS".PadRight(30, ' ');
                        pReq.szTransType = OriTransType;
                        pReq.cPayType = "0";
                        pReq.szAmount = ls_Amount;
                        pReq.szOriTraceNo = RefNo.Substring(0, 6);
                        pReq.szOriSysNo = OriSysNo.PadRight(12, ' ');
                        pReq.szOriTransDate = OriTransDate.PadRight(4, ' ');
                        pReq.szOriAuthNo = "".PadLeft(6, ' ');
                        pReq.szTransCheck = input.FlowNo.PadRight(20, ' ');
                        pReq.szOriScanOrderId = "".PadRight(40, ' ');
                        pReq.szReqType = "".PadLeft(2, '0');
                    }
                    break;
                case "P":
                    parm.TransType = TransType.PrintLast;
                    // Reprint uses at most the first six characters of ReferenceNo, left-padded
                    // with zeros, so "123" becomes "000123". An empty value asks for trace
                    // "000000".
                    if (input.ReferenceNo.Length > 0)
                    {
                        RefNo = input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length));
                    }
                    else
                    {
                        RefNo = "000000";
                    }
                    pReq.szPosAppName = "MIS".PadRight(30, ' ');
                    pReq.szTransType = "10";
                    pReq.cPayType = "0";
                    pReq.szAmount = "".PadLeft(12, '0');
                    pReq.szOriTraceNo = RefNo.PadLeft(6, '0');
                    pReq.szOriSysNo = "".PadRight(12, ' ');
                    pReq.szOriTransDate = "".PadRight(4, ' ');
                    pReq.szOriAuthNo = "".PadLeft(6, ' ');
                    pReq.szTransCheck = input.FlowNo.PadRight(20, ' ');
                    pReq.szOriScanOrderId = "".PadRight(40, ' ');
                    pReq.szReqType = "".PadLeft(2, '0');
                    break;
                case "A":
                    parm.TransType = TransType.SignIn;
                    pReq.szPosAppName = "MIS".PadRight(30, ' ');
                    pReq.szTransType = "01";
                    pReq.cPayType = "0";
                    pReq.szAmount = "".PadLeft(12, '0');
                    pReq.szOriTraceNo = "".PadLeft(6, '0');
                    pReq.szOriSysNo = "".PadRight(12, ' ');
                    pReq.szOriTransDate = "".PadRight(4, ' ');
                    pReq.szOriAuthNo = "".PadRight(6, ' ');
                    // Sign-in uses no FlowNo. Its check field is a 14-character timestamp followed
                    // by a 6-character time, which fills all 20 positions.
                    pReq.szTransCheck = DateTime.Now.ToString("yyyyMMddHHmmss") + DateTime.Now.ToString("HHmmss");
                    pReq.szOriScanOrderId = "".PadRight(40, ' ');
                    pReq.szReqType = "".PadLeft(2, '0');
                    break;
                case "0":
                    parm.TransType = TransType.Settle;
                    pReq.szPosAppName = "MIS".PadRight(30, ' ');
                    pReq.szTransType = "0E";
                    pReq.cPayType = "0";
                    pReq.szAmount = "".PadLeft(12, '0');
                    pReq.szOriTraceNo = "".PadLeft(6, '0');
                    pReq.szOriSysNo = "".PadRight(12, ' ');
                    pReq.szOriTransDate = "".PadRight(4, ' ');
                    pReq.szOriAuthNo = "".PadLeft(6, ' ');
                    pReq.szTransCheck = input.FlowNo.PadRight(20, ' ');
                    pReq.szOriScanOrderId = "".PadRight(40, ' ');
                    pReq.szReqType = "".PadLeft(2, '0');
                    break;
                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
           
            try
            {
                // Deletes any receipt file left from an earlier call before the native call runs.
                // The same relative file name is returned in PrintFile afterwards.
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                
                // Logs the request exactly as the fields are concatenated, in the same order as
                // the pReq layout.
                string csh = pReq.szPosAppName + pReq.szTransType + pReq.cPayType + pReq.szAmount + pReq.szOriTraceNo + pReq.szOriSysNo + pReq.szOriTransDate + pReq.szOriAuthNo + pReq.szTransCheck + pReq.szOriScanOrderId + pReq.szReqType;
                GLog.WriteLog("传入参数："+csh);
                int ret = 0;
                ret = PAXPAY_Trans(config_path, ref pReq, ref Rsp);

                // A nonzero return means the call itself failed, so the reply record is not
                // inspected. Each known code is mapped to a readable reason, and any other value
                // gets the generic system-error text.
                if (ret != 0)
                {
                    string msg; 
                    if (ret==1)
                    {
                        msg = "入参问题，参数解析失败，检查参数格式";
                    }
                    else if (ret==3)
                    {
                        msg="入参问题，参数为NULL";
                    }
                    else if(ret==5)
                    {
                        msg="初始化失败，检查文件路径或串口配置";
                    }
                    else if(ret==-5)
                    {
                        // -5 means an earlier transaction is still unfinished on the terminal.
                        msg="当笔交易未完成，不能进行下一笔交易";
                    }
                    else if(ret==-201)
                    {
                        msg="串口初始化失败，检查串口配置";
                    }
                    else if(ret==-901)
                    {
                        msg="握手失败";
                    }
                    else if(ret==-999)
                    {
                        // After a timeout the outcome is unknown, so the message asks the operator
                        // to check the terminal's last transaction.
                        msg="交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                    }
                    else 
                    {
                        msg="系统错误，保存comf.log日志文件，联系相关人员";
                    }
                    parm.MessageText = "交易失败，响应码：" + ret.ToString() + ": "+msg;
                    return parm;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            string msg202 = (string)Rsp.szRspDes;
            GLog.WriteLog(msg202.ToString());
            string retCode = (string)Rsp.szRspCode;
            // Only the terminal's "00" answer counts as success. Any other code is reported in
            // MessageText, and Response stays 0.
            if (retCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_CardNo = (string)Rsp.szCardNo;

                    // An empty card number from the terminal is replaced by twenty 9s, so CardNo
                    // is never blank on a successful card transaction.
                    if (ls_CardNo.Length == 0)
                    {
                        ls_CardNo = "99999999999999999999";
                    }

                    string TraceNo = (string)Rsp.szTraceNo;
                    string sReferenceNo = (string)Rsp.szReferenceNo;
                    string sTransDate = (string)Rsp.szTransDate;
                    string szReqType = (string)Rsp.szReqType;


                    // This is the record that later cancels and returns split on '/'. Its fifth
                    // part is the OriTransType chosen for this call.
                    string sMerchantNo = TraceNo + "/" + sReferenceNo + "/" + sTransDate + "/" + szReqType + "/" + OriTransType;


                    // The file in the application start-up folder is overwritten on every
                    // successful pay, cancel or return, so it only ever holds the latest record.
                    if (System.IO.File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                    {
                      System.IO.File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                      System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", sMerchantNo + "----百富MISPOS测试日志");
                    }
                    else
                    {
                        System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", sMerchantNo + "----百富MISPOS测试日志");
                    }
                    parm.Response = 1;
                    parm.CardNo = ls_CardNo;
                    parm.Amount = input.Amount; 
                    // The terminal's trace number becomes ReferenceNo, which a same-day cancel
                    // later cuts to six characters.
                    parm.ReferenceNo = TraceNo.ToString();
                    parm.PrintFile = fileName;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = sMerchantNo;
                    parm.MessageText = "";
                }
                else
                {
                    parm.Response = 1;
                    parm.CardNo = "";
                    parm.Amount = 0;
                    parm.ReferenceNo = "";
                    parm.PrintFile = fileName;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            else
            {
                parm.MessageText = "交易失败，响应码：" + retCode;
                return parm;
            }
            return parm;
        }

        /// <summary>
        /// The request record passed by reference to the native call. Field order and each
        /// SizeConst width must match the native layout, because the marshaller copies every string
        /// into a fixed-size character buffer.
        /// </summary>
        public struct pReq
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string szPosAppName; //上送MIS，无则填空格

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szTransType; //交易类型码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string cPayType; //支付类型

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szAmount; //交易金额

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szOriTraceNo; //原POS流水号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szOriSysNo; //原系统参考号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szOriTransDate; //原交易日期，查询小票时必填

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szOriAuthNo; //原授权码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)] 
            public string szTransCheck; //流水号MIS

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string szOriScanOrderId; //原平台交易号，查询小票时必填

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szReqType;      //扫描网关模式
        }

        /// <summary>
        /// The reply record filled by the native call. Only the trace number, reference number,
        /// date, request type, card number, response code and description are read back; the other
        /// fields are declared so the layout matches the native side.
        /// </summary>
        public struct pRsp
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string szPosAppName; //上送MIS，无则填空格

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szTransType; //交易类型码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string cPayType; //支付类型

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szAmount; //交易金额

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string szMerchantNo; //商户号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string szTerminalNo; //终端号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string szCardNo; //卡号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szTraceNo; //POS流水号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szReferenceNo; //人行交易参考号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szAuthNo; //授权码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string szTransDate; //交易日期

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szTransTime; //交易时间

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szRspCode; //应答码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string szRspDes; //应答描述

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string szAcquirerNo; //收单行名称

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string szIssuerNo; //发卡行名称

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szScanOrderId; //平台交易号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szOriScanOrderId; //原平台交易号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szScanUserId; //付款方账号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string cScanType; //扫码方式，钱包支付类型

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string szOriTransCheck; //原POS流水号MIS

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string szTransCheck; //流水号MIS

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szReturnCount; //当日退货次数

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szReqType; //扫描网关模式

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szOriTransType; //原交易类型
        }
    }
}
