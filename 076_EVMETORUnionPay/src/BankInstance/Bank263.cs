/*
 * Sends card transactions to a native POS DLL through its CARDPAY export as fixed-width text, and
 * reads back a reply whose first bytes hold a status code and a message. Request maps each
 * TransType to a three-letter code. Cancel and Return both go to "V01", where a dialog lets the
 * cashier choose between a full void and a return. CallMeth builds the request, deletes any old
 * receipt file, logs both directions and parses the reply by GB2312 byte offsets. When the reply
 * carries a marker, it also takes the reference, time and bank number from a pipe-separated tail.
 * A successful payment, void or return stores "reference/bank number/amount/time/app name" in
 * Memo, and the V01 path expects exactly these five parts back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using dotNetPOS;
namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 农业银行银联(创识POS-收银接口V4.9)
    /// </summary>
    public class Bank263 : BankBase
    {
        /// <summary>
        /// The DLL name has no extension, so the Windows loader's default extension handling
        /// applies. The request is passed as an ANSI string, and the reply is written into the
        /// builder.
        /// </summary>
        [DllImport("c:\\gmc\\sPosDll", EntryPoint = "CARDPAY", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int CARDPAY(string strIn, StringBuilder sbOut);

        public Bank263()
        {
            BankCode = "263";

            BankName = "农业银行银联(创识POS-收银接口V4.9)";

            //无需输入交易参考号
            NeedRefNo = false;
        }
        public override BankParm Request(BankParm input)
        {
            // Return and Cancel both map to "V01"; the dialog in CallMeth decides which request is
            // actually sent.
            switch (input.TransType)
            {
                case TransType.Pay://付款
                    return CallMeth(input, "S01");
                case TransType.PrintLast://打印最近一笔
                    return CallMeth(input, "P01");
                case TransType.PrintTheTrans://打印指定凭证
                    return CallMeth(input, "P02");
                case TransType.Query://查询
                    return CallMeth(input, "B01");
                case TransType.Settle://银行卡结算
                    return CallMeth(input, "ST1");
                case TransType.SignIn://签到
                    return CallMeth(input, "C02");
                case TransType.Return:
                case TransType.Cancel://撤消
                    return CallMeth(input, "V01");
                default:
                    return new BankParm() { Response = 0, MessageText = "没有此接口" };
            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            StringBuilder sbIn = new StringBuilder();
            BankParm parm = new BankParm();
            parm.Response = 0;
            string appName = "";
            //组装发送串
            //2-10 操作员号以下去除 
            DateTime dt=DateTime.Now;
            // Order number taken from the current time in yyyyMMddHHmmssffff, which is 18
            // characters, padded to 20 in payment requests.
            string orderNumber = dt.ToString("yyyyMMddHHmmssffff");
            // Relative path, resolved against the process's current directory.
            string printFile = "toprint.txt";

            //农业POS交易数据录入数据格式 票据号|原POS交易终端交易参考号（当冲正和撤销时此字段必填）|原POS交易日期(当冲正和撤销时此字段必填）|原交易日期获取方式（1：手动录入 2：刷卡获取）（当冲正和撤销时此字段必填）|原POS交易金额明文(当冲正和撤销时此字段必填）
            int FStr_amount = Convert.ToInt32(input.Amount * 100);
            string ls_amt = FStr_amount.ToString().PadLeft(12, '0');


            switch (ls_transType)
            {
                //3消费
                //1农行消费
                //S01  |000000020000|||||||||||||||||||||||||||||||||||||||||||||||||||
                case "S01":
                    parm.TransType = TransType.Pay;
                    appName = "银联";
                    // Payment layout: code 3, amount 12, 18 blanks, POS number padded to 10,
                    // operator to 6, order number to 20, then 40 blanks, giving 109 characters
                    // when the IDs fit. PadRight never cuts, so a longer POS or operator number
                    // shifts every later field.
                    sbIn.Append("S01" + ls_amt + Util.Space2(18) + input.PosID.Trim().PadRight(10,' ') + input.OperID.Trim().PadRight(6, ' ') + orderNumber.PadRight(20, ' ') + Util.Space2(40));
                    break;
                //P打印最近一笔
                //2P01  |000000000000|||||||||||||||||||||||||||||||||||||||||||||||||||
                case "P01":
                    parm.TransType = TransType.PrintLast;
                    // Non-payment requests use the same layout with a zero amount, and 60 blanks
                    // in place of the order number and trailing blanks.
                    sbIn.Append("P01" + "000000000000" + Util.Space2(18) + input.PosID.Trim().PadRight(10, ' ') + input.OperID.Trim().PadRight(6, ' ') + Util.Space2(60));
                    break;
                //3P02  |000000000000|||||||||||||||||||||||||||||||||||||||||||||||||||
                case "P02"://打印指定凭证
                    parm.TransType = TransType.PrintTheTrans;
                    sbIn.Append("P02" + "000000000000" + Util.Space2(18) + input.PosID.Trim().PadRight(10, ' ') + input.OperID.Trim().PadRight(6, ' ') + Util.Space2(60));
                    break;
                //4B01  |000000000000|||||||||||||||||||||||||||||||||||||||||||||||||||
                case "B01"://查询
                    parm.TransType = TransType.Query;
                    sbIn.Append("B01" + "000000000000" + Util.Space2(18) + input.PosID.Trim().PadRight(10, ' ') + input.OperID.Trim().PadRight(6, ' ') + Util.Space2(60));
                    break;
                //5结算 ST1|000000000000|||||||||||||||||||||||||||||||||||||||||||||||||||    
                case "ST1"://银行卡结算  
                    parm.TransType = TransType.Settle;
                    
                    sbIn.Append("ST1" + "000000000000" + Util.Space2(18) + input.PosID.Trim().PadRight(10, ' ') + input.OperID.Trim().PadRight(6, ' ') + Util.Space2(60));
                    break;
                //6签到C02|000000000000|||||||||||||||||||||||||||||||||||||||||||||||||||    
                case "C02"://签到
                    parm.TransType = TransType.SignIn;
                   
                    sbIn.Append("C02" + "000000000000" + Util.Space2(18) + input.PosID.Trim().PadRight(10, ' ') + input.OperID.Trim().PadRight(6, ' ') + Util.Space2(60));
                    break;
                //7退货退款撤销
                case "V01"://农行退货退款撤销
                    parm.TransType = TransType.Cancel;
                    //原系统单号/参照号/金额/日期/支付方式
                    //撤销：按原系统单号撤销，金额必须全退
                    //退货退款：按原参照号、原日期和金额退货
                    if (string.IsNullOrEmpty(input.Memo))
                    {
                        parm.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return parm;
                    }
                    string[] arr1 = input.Memo.Split('/');//memo中已包含原系统单号/参照号/金额/日期/支付方式
                    string systemNumber; //原系统单号
                    string oldReferNo;   //原参照号
                    decimal oldMoney;    //原金额
                    DateTime oldDate;    //原日期
                    if (arr1.Length == 5)
                    {
                        // Parts used: 0 is the reference stored on success, 1 the bank number, 2
                        // the original amount, 3 the original time, and 4 the app name, which is
                        // carried into the new Memo. An original without a reference or bank
                        // number cannot be processed here.
                        appName = arr1[4];
                        systemNumber = arr1[0].Trim();
                        oldReferNo = arr1[1].Trim();
                        if (string.IsNullOrEmpty(systemNumber) || string.IsNullOrEmpty(oldReferNo))
                        {
                            parm.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return parm;
                        }
                        if (!decimal.TryParse(arr1[2].Trim(), out oldMoney) || !DateTime.TryParse(arr1[3].Trim(), out oldDate))
                        {
                            parm.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return parm;
                        }
                    }
                    else
                    {
                        parm.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return parm;
                    }

                    //对比销售退款金额和撤销原金额
                    if (input.Amount > oldMoney)
                    {
                        StringBuilder sbMsg = new StringBuilder();
                        sbMsg.Append("当前退货金额[");
                        sbMsg.Append(input.Amount);
                        sbMsg.Append("]大于原付款金额[");
                        sbMsg.Append(oldMoney);
                        sbMsg.Append("]不能进行银联卡退款");
                        parm.MessageText = sbMsg.ToString();
                        return parm;
                    }
                     
                    // A dialog Result of Cancel selects a void; any other result, including
                    // closing the dialog, sends a return.
                    FrmDR frmTrans = new FrmDR(this.BankName);
                    frmTrans.ShowDialog();
                    bool isVoid = frmTrans.Result == TransType.Cancel;
                    frmTrans.Dispose();

                    if (isVoid)
                    {
                        // A void must be for the full original amount. With an original of 80, a
                        // void of 50 is refused, while a return of 50 goes ahead.
                        if (oldMoney > input.Amount)
                        {
                            parm.MessageText = "撤消银联卡付款，必须全退！";
                            return parm;
                        }
                        // Void layout: "V01", the 12-digit amount, the original reference padded
                        // to 6, then POS, operator and 60 blanks.
                        sbIn.Append("V01");
                        sbIn.Append((Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0'));
                        sbIn.Append(systemNumber.PadRight(6, ' '));
                    }
                    else
                    {
                        // Return layout: "R01", the 12-digit amount, the original bank number
                        // padded to 12, and the original month and day as two digits each, then
                        // POS, operator and 60 blanks.
                        sbIn.Append("R01");
                        sbIn.Append((Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0'));
                        sbIn.Append(oldReferNo.PadRight(12, ' '));
                        sbIn.Append(oldDate.Month.ToString().PadLeft(2, '0'));
                        sbIn.Append(oldDate.Day.ToString().PadLeft(2, '0'));
                    }
                    sbIn.Append(input.PosID.Trim().PadRight(10, ' '));
                    sbIn.Append(input.OperID.Trim().PadRight(6, ' '));
                    sbIn.Append("".PadRight(60, ' '));
                    break;
                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
            // Removes any receipt left by an earlier call before the DLL runs.
            if (File.Exists(printFile))
            {
                File.Delete(printFile);
            }

            // CallMeth has no try block, so exceptions from the file deletion, the native call or
            // the parsing reach the caller.
            GLog.WriteLog("请求数据：" + sbIn.ToString());
            // The reply builder starts as 1024 spaces so the DLL gets a buffer of that size, which
            // is why the emptiness test below is made after Trim.
            StringBuilder Rets = new StringBuilder(string.Empty.PadRight(1024, ' '));
            CARDPAY(sbIn.ToString(), Rets);
            string FStr_bufremit = Rets.ToString();
            GLog.WriteLog("返回数据：" + FStr_bufremit);
            if (FStr_bufremit.Trim().Length < 1)
            {
                parm.MessageText = "返回的长度为0";
                return parm;
            }

            Encoding StrEncode = Encoding.GetEncoding("GB2312");
            byte[] bytes_in = StrEncode.GetBytes(FStr_bufremit);

            // The status is bytes 0–1 and the message bytes 2–41 of the GB2312 reply; a reply
            // shorter than 42 bytes makes GetString throw.
            string FStr_RetStatue = StrEncode.GetString(bytes_in, 0, 2);
            string FStr_RetMessage = StrEncode.GetString(bytes_in, 2, 40).Trim();
            string Retrefnumber = string.Empty;
            string RetbankNumber = string.Empty;
            DateTime RetbankDate = DateTime.Now;

            if (FStr_RetStatue == "00")
            {
                if (ls_transType == "S01" || ls_transType == "V01")
                {  
                    // The card number is bytes 57–75. An empty or all-F value is treated as a
                    // placeholder.
                    string Retcardnumber = StrEncode.GetString(bytes_in, 57, 19).Trim();
                    if (Retcardnumber.Length == 0 || Retcardnumber.Trim('F').Length == 0)
                    {
                        Retcardnumber = "9999999999999999999";
                    }
                    if (Retcardnumber.Length >= 20)
                    {
                        Retcardnumber = Retcardnumber.Substring(0, 20).Trim();
                    }
                    //第 2 个字符为 V 则代表交易为银行卡光票类交易，反之则代表交易为随行拿或银行卡带票交易
                    string optFlag = bytes_in.Length >= 91 ? StrEncode.GetString(bytes_in, 88, 3) : string.Empty;
                    if (optFlag == "VOU" || optFlag == "NVL")
                    {
                        int len = bytes_in.Length - 88;
                        string strResult = StrEncode.GetString(bytes_in, 88, len);
                        string[] arrs = strResult.Split('|');
                        // The tail must have at least 15 fields: field 11 is the reference, 12 the
                        // bank time and 14 the bank number.
                        if (arrs.Length > 14)
                        {
                            Retrefnumber = arrs[11];//参考号
                            // The time is given as MMddHHmmss and is rebuilt as yyyy-MM-dd
                            // HH:mm:ss using the current year. It falls back to now when it does
                            // not parse.
                            if (arrs[12].Length > 9)
                            {
                                StringBuilder sbDate = new StringBuilder();
                                sbDate.Append(DateTime.Now.Year);
                                sbDate.Append("-");
                                sbDate.Append(arrs[12].Substring(0, 2));
                                sbDate.Append("-");
                                sbDate.Append(arrs[12].Substring(2, 2));
                                sbDate.Append(" ");
                                sbDate.Append(arrs[12].Substring(4, 2));
                                sbDate.Append(":");
                                sbDate.Append(arrs[12].Substring(6, 2));
                                sbDate.Append(":");
                                sbDate.Append(arrs[12].Substring(8, 2));
                                if (!DateTime.TryParse(sbDate.ToString(), out RetbankDate))
                                {
                                    RetbankDate = DateTime.Now;
                                }
                            }
                            RetbankNumber = arrs[14];
                        }
                    }
                    parm.CardNo = Retcardnumber;
                    parm.Amount = input.Amount;

                    // Without a reference, "123456" is stored in ReferenceNo, while Memo keeps the
                    // empty reference, so a later V01 using that Memo is rejected.
                    if (string.IsNullOrEmpty(Retrefnumber))
                    {
                        parm.ReferenceNo = "123456";
                    }
                    else
                    {
                        parm.ReferenceNo = Retrefnumber;
                    }

                    parm.MessageText = FStr_RetMessage;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.OperDate = DateTime.Now;
                    parm.PosID = input.PosID;
                    // TransType echoes the input, so Return and Cancel keep the type the caller
                    // asked for, whichever request the dialog chose.
                    parm.TransType = input.TransType;
                    parm.Response = 1;
                    // The Memo order here is what the V01 path splits: reference, bank number,
                    // amount, time as yyyy-MM-dd HH:mm:ss, and app name. The app name is the label
                    // set in the payment case or the one carried over from the original Memo.
                    StringBuilder sbMemo = new StringBuilder();
                    sbMemo.Append(Retrefnumber);
                    sbMemo.Append('/');
                    sbMemo.Append(RetbankNumber);
                    sbMemo.Append('/');
                    sbMemo.Append(input.Amount);
                    sbMemo.Append('/');
                    sbMemo.Append(RetbankDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    sbMemo.Append('/');
                    sbMemo.Append(appName);
                    parm.Memo = sbMemo.ToString();
                    parm.PrintFile = printFile;
                }
                else//打印最近交易和指定交易无任何输出
                {
                    // Other successful types return only the receipt path, with empty details.
                    parm.Response = 1;
                    parm.CardNo = "";
                    parm.Amount = 0;
                    parm.ReferenceNo = "";
                    parm.PrintFile = printFile;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            else
            {
                // The failure message combines the status code with the trimmed reason from bytes
                // 2–41.
                parm.MessageText = "交易失败 代码: " + FStr_RetStatue + " 原因：" + FStr_RetMessage;
            }
            return parm;
        }
    }
}
