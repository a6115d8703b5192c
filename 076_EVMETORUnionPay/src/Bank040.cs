/*
 * Wraps a native payment terminal call behind BankBase: Request maps each TransType to a
 * one-letter code, and CallMeth turns that code into a fixed-layout MIS_POS_STR and passes it by
 * reference to misposTrans. The native call fills MIS_POS_RESTR, whose response code decides the
 * result. A response code of "00" gives Response 1. For pay, cancel and return, the card number,
 * amount and a "voucher/host trace" Memo are also copied into the returned BankParm. A later
 * cancel or return reads that same Memo back. CallMeth deletes the print file before the call and
 * rewrites returnbank.txt after it.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
namespace EVMETOR.UnionPay

{
    public class Bank040 : BankBase
    {
        public Bank040()
        {
            this.BankCode = "040";
            this.BankName = "北京捷文科技建行MIS接口总行版2015.11";
        }
        //输入参数数据结构
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Each ByValTStr field is marshalled as a fixed ANSI buffer of SizeConst bytes, laid
            /// out in declaration order, so field order and sizes must match the native structure.
            /// One byte is kept for the terminating null, so a field holds at most SizeConst-1
            /// characters; for example, transAmount carries 12 digits and cashPcNum 15 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string transType; //交易类型 byte *3,char默认占用一个字节
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string transAmount;     //交易金额totalAmount,char类型的数组，数组名总字节数为13
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string InstallmentTimes; //分期付款期数
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string oldPostrace;     //原凭证号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string oldHostTrace;    //原交易流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string oldTransDate;    //原交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string oldAuthNo;       //原交易授权号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string ProjectCode;     //代理机构码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string PersonNum;       //分期付款人数
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string OldTerminalNum;  //原终端编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string OldBatchNum;     //原批次号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
            public string Track2;          //二磁道
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 105)]
            public string Track3;          //三磁道
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string MerchantNum;     //商户编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string TerminalNum;     //终端编号  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string MerchantNameCH;  //商户中文名称
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string MerchantNameEN;  //商户英文名称
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string CashTraceNum;    //收银流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cashPcNum;    //收银PC编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cashierNum;    //收银员号
        };
        //输出数据结构
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// misposTrans fills this structure in place. Each buffer comes back as a string cut at
            /// its first null, so any space padding remains, which is why CardNum is trimmed before
            /// use.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string TransType;    //交易类型 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string RspCode;     //响应码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string RspMessage;  //中文响应显示信息
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string MerchantNum;  //商户编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string TerminalNum;  // 终端编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string MerchantNameCH; //商户中文名称
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string MerchantNameEN; //商户英文名称
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string AcquirerCode;  //收单行
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string Issuer;      //发卡行
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string PosCenter;      //第三方机构
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string CardNum;      //卡号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string OperID;       //操作员号 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string OldTranType;  //原交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string ExpDate;    //卡有效期 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string BatchNum;     //批次号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string PosTraceNum;    //凭证号 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string TransDateTime;   // 交易时间 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string AuthorNum;     //授权号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string HostTrace;   // 主机跟踪号 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string TransAmount;   //交易金额totalAmount,char类型的数组，数组名总字节数为13
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string TipsAmount;    //小费金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string SumAmount;     //合计金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string TotalAmount;    //预授权完成 总计金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string ForeignCardCPCode; //外卡交易货币
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string CardHoldAmount;  //卡持卡人扣账金额  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string OfflineFlag;  //离线标志
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string CashPcNum;    //引用增值性服务的平台的PC编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string CashierNum;    //引用增值性服务的平台的收银员编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string CashTraceNum;  //引用增值性服务的平台的收银交易流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string TransName;  // 交易的中文名称 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)]
            public string Sigfre;  // 老R9电子签名数据  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1001)]
            public string ESignData; // 新R9电子签名数据 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1001)]
            public string Remark; //备注信息  
        };

        /// <summary>
        /// Both structures go by ref, so the native side reads InVar and writes OutVar directly.
        /// The uint it returns is stored in flag in CallMeth, and success is judged by RspCode.
        /// </summary>
        [DllImport("KeeperClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input,
            ref MIS_POS_RESTR ls_strout);


        public override BankParm Request(BankParm input)
        {

            // PrintLast and PrintTheTrans both map to "P". Any other TransType returns a BankParm
            // with only MessageText set, without calling the terminal.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }

        }

        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            // Response stays 0 unless the terminal answers "00", so every early return and failure
            // path reports 0.
            BankParm aps_output = new BankParm();
            MIS_POS_STR InVar = new MIS_POS_STR();
            MIS_POS_RESTR OutVar = new MIS_POS_RESTR();
            string ls_AppName = string.Empty;//应用名称
            aps_output.Response = 0;
            String ls_Amount = string.Empty;

            // The values are left-justified and padded with spaces to 15 characters to fill the
            // 16-byte buffers. A trimmed PosID or OperID longer than 15 gives Space a negative
            // count, and PadLeft then throws ArgumentOutOfRangeException before the terminal is
            // called.
            String ls_MerTel = input.PosID.Trim() + Space(15-input.PosID.Trim().Length);         //POS号转成15位string
            String ls_CasTel = input.OperID.Trim() + Space(15-input.OperID.Trim().Length);       //操作员号转成15位string
            InVar.cashPcNum = ls_MerTel;
            InVar.cashierNum = ls_CasTel;
            // This is a relative name, so it resolves against the current working directory,
            // unlike returnbank.txt, which is built from Application.StartupPath.
            string ls_filename="xyprint.txt";            
            string ls_time;
            // Builds a yyyyMMddHHmmss timestamp. Only the cancel/return branch sends ls_time, and
            // that branch first replaces it with the original date as MMdd.
            ls_time = DateTime.Now.Year.ToString();
            ls_time += DateTime.Now.Month.ToString().PadLeft(2, '0');
            ls_time += DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_time += DateTime.Now.Hour.ToString().PadLeft(2, '0');
            ls_time += DateTime.Now.Minute.ToString().PadLeft(2, '0');
            ls_time += DateTime.Now.Second.ToString().PadLeft(2, '0');
            // The default of twelve zeros stays in place for transactions without an amount. On
            // success it is the source of the amount reported for pay, cancel and return.
            string ls_tmp = "".PadRight(12, '0');
            // Non-amount transactions send twelve spaces in the 13-byte amount buffer.
            InVar.transAmount = Space(12).ToString();
            // Padded to 20 characters for the 21-byte buffer. A trimmed FlowNo longer than 20
            // throws in the same way as PosID.
            InVar.CashTraceNum = input.FlowNo.Trim() + Space(20-input.FlowNo.Trim().Length);


            switch (ls_transType)
            {
                case "C":   //消费
                    aps_output.TransType = TransType.Pay;
                    // The amount is sent in cents, padded with zeros on the left to 12 digits:
                    // 12.34 becomes 1234 and then "000000001234". Convert.ToInt32 rounds any
                    // fraction of a cent.
                    ls_Amount = Convert.ToInt32(input.Amount * 100).ToString();
                    ls_tmp = ls_Amount.ToString().PadLeft(12, '0');//左补零
                    InVar.transAmount = ls_tmp;//
                    InVar.transType = "01";


                    break;
                case "D":   //撤消
                case "R":   //退货
                    // This sets a provisional type only; the date test below decides cancel or
                    // return regardless of whether "D" or "R" was asked for.
                    if (ls_transType == "D")
                        aps_output.TransType = TransType.Cancel;
                    else
                        aps_output.TransType = TransType.Return;

                    // Days are counted between calendar dates. A transaction from today gives 0
                    // and becomes a cancel. One from 5 March, seen on 7 March, gives 2 and becomes
                    // a return with oldTransDate "0305". A future OperDate gives a negative count
                    // and also becomes a return.
                    DateTime ld_Now = DateTime.Now.Date;
                    DateTime ld_Date = input.OperDate.Date;
                    ls_time = ld_Date.Month.ToString().PadLeft(2, '0') + ld_Date.Day.ToString().PadLeft(2, '0');//
                    int ll_Days = (ld_Now - ld_Date).Days;

                    ls_Amount = Convert.ToInt32(input.Amount * 100).ToString();
                    ls_tmp = ls_Amount.ToString().PadLeft(12, '0');//左补零
                    InVar.transAmount = ls_tmp;
                    //取得交易凭证号和主机跟踪号
                    string[] vals = input.Memo.Split('/');
                    if (ll_Days >= 0 && ll_Days < 1)
                    {
                        aps_output.TransType = TransType.Cancel;
                        InVar.transType = "02";
                        InVar.oldPostrace = vals[0].ToString();            //原凭证号
                    }
                    else    
                    {
                        aps_output.TransType = TransType.Return;
                        InVar.transType = "03";
                        InVar.oldHostTrace = vals[1].ToString();          //主机跟踪号
                        InVar.oldTransDate = ls_time;                     //原交易日期
                    }
                    break;
                case "I":   //查询
                    aps_output.TransType = TransType.Query;
                    InVar.transType = "04";
                    break;
                case "0":   //统计
                    aps_output.TransType = TransType.Settle;
                    InVar.transType = "52";
                    break;
                case "P":   //打印
                    aps_output.TransType = TransType.PrintLast;
                    InVar.transType = "61";
                    // A non-empty ReferenceNo is sent as the voucher number of the slip to print.
                    // When it is empty, oldPostrace is not set.
                    if (input.ReferenceNo.Length > 0)
                    {
                        InVar.oldPostrace = input.ReferenceNo;
                    }
                    break;
                case "A":	//签到
                    aps_output.TransType = TransType.SignIn;
                    InVar.transType = "51";
                    break;
                default:    //不支持的交易
                    aps_output.MessageText = "没有此交易类型";
                    return aps_output;
            }

            //  调用POS主程序
            try
            {

                // Deleting the slip file first keeps a file from an earlier transaction from being
                // reported as this one's PrintFile.
                if (File.Exists(ls_filename))
                    File.Delete(ls_filename);
                // This call blocks until the native side returns and has written OutVar.
                UInt32 flag = misposTrans(ref InVar, ref OutVar);
                //将交易的返回结果写到运行目录下returnbank.txt文件中
                String returnbank = OutVar.RspCode.ToString();
                String returnbank1 = OutVar.RspMessage.ToString();
                if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");  //如果文件存在则就删除，然后再添加
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", returnbank1 + "LANDICCBMISPOS测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", returnbank1 + "LANDICCBMISPOS测试日志");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The response code is compared exactly, so "00" is the only success value.
            string retCode = OutVar.RspCode.ToString(); //响应码
            string retMessage = OutVar.RspMessage.ToString(); //响应信息

            if (retCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//消费撤销退货交易，取出以下数据
                {


                    // Card numbers are cut to 20 characters. A blank card number is replaced by
                    // twenty 9s so that CardNo is never empty on success.
                    string temp_P_Account = OutVar.CardNum.ToString().Trim();
                    if (temp_P_Account.Length > 20)
                        temp_P_Account = temp_P_Account.Substring(0, 20);
                    string ailsPoscode = OutVar.PosTraceNum.ToString();
                    string ls_P_Refno = OutVar.HostTrace.ToString();
                    if (temp_P_Account.Trim().Length == 0)
                    {
                        temp_P_Account = "99999999999999999999";
                    }
                    decimal temp_Amount = 0;
                    // The amount is recovered from the padded string that was sent, not from the
                    // reply: "000000001234" / 100 gives 12.34.
                    temp_Amount = Math.Round(Convert.ToDecimal(ls_tmp) / (decimal)100, 2);//发送的时候取整了，接收是也转成浮点余落


                    // This Memo is what a later cancel or return splits on '/' to find the voucher
                    // and host trace numbers.
                    string temp_Memo = ailsPoscode + "/" + ls_P_Refno;   //记录的凭证号和主机跟踪号




                    aps_output.Response = 1;
                    aps_output.CardNo = temp_P_Account;//卡号
                    aps_output.Amount = temp_Amount;
                    aps_output.ReferenceNo = ailsPoscode;//应该是凭证号
                    aps_output.PrintFile = ls_filename;
                    aps_output.OperID = input.OperID;
                    aps_output.OperName = input.OperName;
                    aps_output.Memo = temp_Memo;
                    aps_output.MessageText = "";


                }
                else//其他交易只要取得返回正确的结果码和过程码就返回
                {

                    // Query, settle, print and sign-in report success with empty card, amount,
                    // reference and memo fields.
                    aps_output.Response = 1;
                    aps_output.CardNo = "";//卡号
                    aps_output.Amount = 0;
                    aps_output.ReferenceNo = "";
                    aps_output.PrintFile = ls_filename;
                    aps_output.OperID = input.OperID;
                    aps_output.OperName = input.OperName;
                    aps_output.Memo = "";
                    aps_output.MessageText = "";


                }

            }
            else
            {
                // Only the code is reported; RspMessage is written to returnbank.txt but is not
                // passed back.
                aps_output.MessageText = "交易失败，响应码：" + retCode;
            }

            return aps_output;
        }
        /// <summary>
        /// 返回指定长度的空格
        /// </summary>
        /// <param name="count">指定的长度</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string yields exactly count spaces, so 0 gives "" and a negative
            // count throws ArgumentOutOfRangeException.
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }

    }
}
