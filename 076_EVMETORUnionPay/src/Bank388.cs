/*
 * Bank388 is a BankBase implementation in which Request turns each supported TransType into a
 * one-letter code and hands it to CallMeth, which does all the work. CallMeth may first show a
 * payment-choice dialog, may replace a "11" pay code with an order picked from today's history
 * log, and then classifies the pay code. QR-style payments, queries and refunds of non-card sales
 * then run through the modal FrmManager_in dialog, while every other transaction drives COM
 * objects created from ProgIDs through PutValue, TransProcess and GetValue. Each result comes back
 * in a new BankParm whose slash-separated Memo is what later refunds split to find the original
 * numbers.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
namespace EVMETOR.UnionPay
{
    /**
     * 通联聚合支付（微邮付）银联接口
     */
    public class Bank388 : BankBase
    {
        /// <summary>
        /// Win32 INI reader: copies at most intSize characters of the value into retVal, uses
        /// strDef when the key is absent, and returns the number of characters copied.
        /// </summary>
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// Win32 INI writer used by IniWriteValue to store a key under a section.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="WritePrivateProfileString")]
        static extern long WritePrivateProfileString(string section,string key,string val,string filePath);
        /// <summary>
        /// Reads through a 255-character buffer, so a longer value comes back cut short and a
        /// missing key yields the empty default.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        /// <summary>
        /// Always writes to bankinfos.ini beside the executable, unlike IniReadValue, which takes
        /// the file path as an argument.
        /// </summary>
        public void IniWriteValue(string Section,string Key,string Value){
            WritePrivateProfileString(Section,Key,Value,System.Windows.Forms.Application.StartupPath +@"\bankinfos.ini");
        }
        /// <summary>
        /// Sets the identity fields inherited from BankBase that tell callers which bank this
        /// handler serves.
        /// </summary>
        public Bank388()
        {
            BankCode = "388";
            BankName = "微邮付 通联聚合支付";
            //这个字段用不到银行参考号(NeedRefNo=false)
            NeedRefNo = false;
        }
 

        /// <summary>
        /// 用于交易请求
        /// </summary>
        /// <param name="input">输入参数，结构在 BankParm 中定义，POS号操作员号可以直接用userInfo</param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Codes used by CallMeth: C pay, D cancel, R return, Q query, A sign-in, L print last,
            // T print a transaction, S settle, P settle print, M query last. T and P reach the COM
            // branch of CallMeth, whose switch has no case for them, so they end with "没有此接口".
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "T");
                case TransType.Settle:
                    return CallMeth(input, "S");
                case TransType.SettlePrint:
                    return CallMeth(input, "P");
                case TransType.QueryLast:
                    return CallMeth(input, "M");
                // Types outside the mapping get a new BankParm with only MessageText set.
                default:
                    return new BankParm() { MessageText = "不支持此接口" };
            }

        }


        /// <summary>
        /// Runs one transaction for a code from Request and always answers with a new BankParm,
        /// never with input. It may rewrite input.PayCode, input.Memo and input.TransType before
        /// they reach the dialog or the COM request.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Every early return keeps Response at 0, so only the success branches set it to 1.
            BankParm ret = new BankParm();
            ret.Response = 0;
            // The COM branch expects its receipt in this fixed file; the file is deleted before
            // each call and its existence is checked afterwards.
            string printFile = @"C:\ALLINPAY\ALLINPAY\Print.txt";
            // Defaults to card; later steps replace it with the card-refund label, the dialog's
            // choice, or the value from Util.confirmPayType.
            string payCode = "银联卡";

            // Only a pay with AutoFlag "2" shows the choice dialog; its bankNo decides the method
            // and its QrCode becomes the pay code.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                //数字键盘交易弹出界面
                FrmBankchoose146 ns = new FrmBankchoose146(ls_transType == "C");
                ns.ShowDialog();
                payCode = ns.bankNo;
                // An empty bankNo means the cashier closed the dialog without choosing, so nothing
                // is sent.
                if (string.IsNullOrEmpty(payCode))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                // Clearing PayCode here sends the pay down the card (COM) branch, because the
                // dialog branch needs a non-empty PayCode for a pay.
                if (payCode == "银行卡")
                {
                    payCode = "银联卡";
                    input.PayCode = ""; //置空已输入的二维码参考号内容,后面继续判断选银行卡或按扫码获取不同参考号
                }
                else
                {
                    input.PayCode = ns.QrCode; //获取输入的二维码内容
                }
            }
            //--接异常订单查询银联聚合未回冲订单接口、交易下订单后切换到查询
            if (input.PayCode == "11" && ls_transType == "C")   //输入是否查询支付标识
            {
                // The date in the history file name uses UTC+8 in yyyy-MM-dd form, so the file
                // follows that zone's calendar day whatever the PC's time zone.
                DateTime beijingTime = DateTime.UtcNow.AddHours(8);
                string TempStr = "UnionPayHistoryOrder_" + beijingTime.ToString("yyyy-MM-dd") + ".txt";
                // The log folder is located beside the executing assembly's module, not the
                // current working directory.
                string BaseDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string dataPath = BaseDir + @"\log\UnionPayHistoryOrder\" + TempStr;
                // Without today's history file the "11" code is refused as a wrong barcode.
                if (File.Exists(dataPath))
                {
                    //有历史订单文件返回要求收银员选中订单刷新信息
                    FormVerification ns = new FormVerification();
                    ns.ShowDialog();
                    string retinfo = ns.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // The chosen line is split on '|' and must have at least four fields: field 0
                    // becomes the order number in Memo, field 1 must match the amount, and field 3
                    // becomes the pay code.
                    string[] listinfos = retinfo.Split('|');
                    // The comparison is textual at two decimals: an amount of 12.5 gives "12.50",
                    // which must appear exactly, so "12.5" in the file would not match.
                    if (input.Amount.ToString("F2") != listinfos[1])
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }else{
                        // Switching to "M" turns the pay into the query flow below, and the pay
                        // code taken from field 3 is then validated like a scanned code.
                        ls_transType="M";
                        input.Memo = listinfos[0];
                        input.PayCode=listinfos[3]; //赋值给input参数，下面公用交易时可以判断个数限制查询日期
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }

            }

            // The card branch writes 银联卡支付 or 银联卡退货 as the first Memo field, so a Memo containing
            // 银联卡 marks a card sale, and its cancel or return is labelled as a card refund and
            // kept on the COM branch.
            if(input.Memo.Contains("银联卡")){
                if(ls_transType=="D" || ls_transType=="R") {
                    payCode="银联卡退货";
                }
            }
            // For pay and query, an empty PayCode means card. Otherwise the code must be longer
            // than 12 characters untrimmed and shorter than 25 trimmed: a 12-character code is
            // refused, while an 18-character code goes to Util.confirmPayType, whose empty result
            // also rejects it.
            if(ls_transType=="C" || ls_transType=="M"){
                if(string.IsNullOrEmpty(input.PayCode)){ 
                    payCode="银联卡";
                }else{
                    if(input.PayCode.Length<=12 || input.PayCode.Trim().Length>=25){
                        ret.MessageText = "请扫码交易!";
                        return ret;
                    }
                    payCode=Util.confirmPayType(input.PayCode);
                    if(string.IsNullOrEmpty(payCode) || payCode==""){
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }
            // Branch choice: the dialog handles C or M with a pay code, and D or R whose Memo did
            // not mark a card sale. Everything else, including Q, A, L, S and a C or M with an
            // empty pay code, goes to COM, where an M falls to the default and returns "没有此接口".
            if ((!string.IsNullOrEmpty(input.PayCode) && (ls_transType == "C" || ls_transType == "M"))
                || (payCode != "银联卡退货" && (ls_transType == "D" || ls_transType == "R")))
            {
                commonRetParam rrr = new commonRetParam();
                string status = string.Empty; ;
                ret.Response = 0; string Referrence_Code = string.Empty;
                string pos = string.Concat(input.PosID.Trim(),Space(10 - input.PosID.Trim().Length));
                string oper = string.Concat(input.OperID.Trim(), Space(10 - input.OperID.Trim().Length));
                string str = string.Empty;
                switch (ls_transType)
                {
                    // Each dialog case passes input to FrmManager_in, shows it modally and counts
                    // only status "02" as success. A success carries placeholder card and
                    // reference numbers and a Memo of the pay code plus the dialog message.
                    case "C":
                        FrmManager_in ff_pay=new FrmManager_in(input);
                        ff_pay.ShowDialog();
                        rrr=ff_pay.Ret;
                        if (rrr.status == "02")
                        {
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            // This "payCode/Msg" Memo is what the R/D case later splits on '/',
                            // taking field 0 back as the pay code.
                            ret.Memo = payCode + "/" + rrr.Msg;
                            break;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = rrr.Msg;
                            break;
                        }
                    case "R":
                    case "D":
                        // A Memo without '/' is logged and refused. Both ret and input are forced
                        // to Return, so a cancel also reaches the dialog as a return.
                        string[] Memo = input.Memo.Split('/');
                        if (Memo.Length > 1)
                        {
                            payCode=Memo[0];
                            ret.TransType = TransType.Return;
                            input.TransType=TransType.Return;
                            FrmManager_in ff_return=new FrmManager_in(input);
                            ff_return.ShowDialog();
                            rrr=ff_return.Ret;
                            if (rrr.status == "02")
                            {
                                string orderId = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                                ret.Response = 1;
                                ret.OperDate = input.OperDate;
                                ret.Amount = input.Amount;
                                ret.CardNo = "9999999999999999999";
                                ret.OperID = input.OperID;
                                ret.MerchantNo = input.MerchantNo;
                                ret.ReferenceNo = "123456";
                                ret.Memo = payCode + "/" + rrr.Msg;
                                break;
                            }
                            else
                            {
                                ret.Response = 0;
                                ret.MessageText = rrr.Msg;
                                break;
                            }
                        }
                        else
                        {
                            ret.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            ret.MessageText = "Memo信息有误";
                            return ret;
                        }
                    case "M":
                        //公用接口主类型需要转换内部子类型查询
                        ret.TransType = TransType.Query;
                        // input.TransType is changed before the dialog is built, so FrmManager_in
                        // sees Query rather than QueryLast.
                        input.TransType=TransType.Query;
                        FrmManager_in ff_cx=new FrmManager_in(input);
                        ff_cx.ShowDialog();
                        rrr=ff_cx.Ret;
                        if (rrr.status == "02")
                        {
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = payCode + "/" + rrr.Msg;
                            break;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = rrr.Msg;
                            break;
                        }
                    default:
                        ret.Response = 0;
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }
            }
            else
            {
                printFile = @"C:\ALLINPAY\ALLINPAY\Print.txt"; //操作完成后自动初始化打印文件路径
                Type objAllInPayRequestType = null;
                Type objAllInPayResponseType = null;
                Type objAllInPayPosCtrlType = null;
                object objAllInPayRequest = null;
                object objAllInPayResponse = null;
                object objAllInPayPosCtrl = null;
                string cardType;              //插补卡方式

                try
                {
                    // The classes are looked up by ProgID. An unregistered one makes
                    // GetTypeFromProgID return null and CreateInstance throw, which the catch
                    // turns into a "银联接口异常" message.
                    objAllInPayRequestType = Type.GetTypeFromProgID("ALLINPAY.RequestData");
                    objAllInPayResponseType = Type.GetTypeFromProgID("ALLINPAY.ResponseData");
                    objAllInPayPosCtrlType = Type.GetTypeFromProgID("ALLINPAY.MisPos");

                    objAllInPayRequest = Activator.CreateInstance(objAllInPayRequestType);
                    objAllInPayResponse = Activator.CreateInstance(objAllInPayResponseType);
                    objAllInPayPosCtrl = Activator.CreateInstance(objAllInPayPosCtrlType);

                    // The amount is sent in cents: 12.34 becomes 1234, which is then passed to
                    // Util.fun with width 12 and '0' to build the Amount field.
                    int payAmt = Convert.ToInt32(input.Amount * 100);
                    string sig = Util.fun(payAmt.ToString(), 12, '0', true);

                    // Every field is set by invoking PutValue through the MisPos type on the
                    // request object. TransCheck carries the local time down to ten-thousandths of
                    // a second.
                    objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransCheck", DateTime.Now.ToString("yyyyMMddHHmmssffff") });
                    objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "PosNumber", input.PosID });
                    objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "Operator", input.OperID });
                    cardType = "01";
                    objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "CardType", cardType });  //肯定要上送的  奇怪	

                    switch (ls_transType)
                    {
                        case "C":  //消费
                            ret.TransType = TransType.Pay;
                            objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransType", "2" });
                            objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "Amount", sig });
                            break;
                        case "D": //消费撤销
                        case "R":   //退货
                            // A Memo shorter than 4 characters is refused. Otherwise fields 1 and
                            // 2 of the '/' split are used, matching the card branch's
                            // "label/trace/serial" layout.
                            if (input.Memo.Length < 4)
                            {
                                ret.MessageText = "退货信息异常";
                                return ret;
                            }
                            string[] tempInfos = input.Memo.Split('/');
                            int to;
                            // The day difference decides the request. A sale dated today gives 0
                            // and is sent as TransType "3" with the original trace number. Any
                            // other value, for example 1 for yesterday or a negative number for a
                            // future OperDate, is sent as "4" with the original MMdd date and host
                            // serial number.
                            var fromdate = System.DateTime.Now.Date;
                            var todate = input.OperDate.Date;
                            TimeSpan span = fromdate - todate;
                            to = span.Days;
                            objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "CardType", "01" });
                            if (to >= 0 && to < 1)
                            {
                                ret.TransType = TransType.Cancel;
                                objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransType", "3" });
                                objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "OldTraceNumber", Util.fun(tempInfos[1], 6, '0', true) });   //原交易流水号
                                objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "Amount", sig });  //交易金额
                            }
                            else
                            {
                                //0925修改为退货交易
                                ret.TransType = TransType.Return;
                                objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransType", "4" });
                                objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransDate", input.OperDate.ToString("MMdd") });  //交易日期
                                objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "HostserialNumber", Util.fun(tempInfos[2], 12, '0', true) });   //原交易流水号
                                objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "Amount", sig });  //交易金额
                            }
                            break;
                        case "Q":  //查询类型
                            ret.TransType = TransType.Query;
                            objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransType", "18" });
                            break;
                        case "A":  //签到
                            ret.TransType = TransType.SignIn;
                            objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransType", "1" });
                            break;
                        case "L":  //打印上笔交易
                            ret.TransType = TransType.PrintLast;
                            objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransType", "16" });
                            break;
                        case "S":
                            //结算交易
                            ret.TransType = TransType.Settle;
                            objAllInPayPosCtrlType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, objAllInPayRequest, new object[] { "TransType", "14" });
                            break;

                        default:
                            return new BankParm() { MessageText = "没有此接口" };
                    }

                    // Removing the old receipt first means the existence check after TransProcess
                    // can only see a file written by this call.
                    if (File.Exists(printFile))
                    {
                        File.Delete(printFile);
                    }
                    // TransProcess executes the request and fills the response object. Its Rejcode
                    // "00" is the only value treated as success.
                    objAllInPayPosCtrlType.InvokeMember("TransProcess", BindingFlags.InvokeMethod, null, objAllInPayPosCtrl, new object[] { objAllInPayRequest, objAllInPayResponse });
                    string Rejcode = objAllInPayResponseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objAllInPayResponse, new object[] { "Rejcode" }).ToString();

                    //签到，和明细打印不会打印.txt需单独处理
                    bool fileExists = System.IO.File.Exists("C:\\ALLINPAY\\ALLINPAY\\Print.txt");
                    // For pay, cancel and return, a "00" without a receipt file is still reported
                    // as failure with Response 0, though the message says the interface succeeded.
                    // Sign-in and the other types are exempt because they write no file.
                    if (!fileExists)
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            if (Rejcode == "00")
                            {
                                GLog.WriteLog("生成打印文件异常.");
                                ret.MessageText = "生成打印文件异常.接口返回结果成功";
                                return ret;
                            }
                        }
                    }
                    if (Rejcode == "00")
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        { //明细打印从打印文件转化信息不同
                            string CardNo = objAllInPayResponseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objAllInPayResponse, new object[] { "CardNumber" }).ToString().Trim();//卡号
                            // An empty card number becomes the 19-nines placeholder, and one of 20
                            // or more characters is cut to its first 20.
                            if (CardNo.Length == 0)
                            {
                                CardNo = "9999999999999999999";
                            }
                            if (CardNo.Trim().Length >= 20)
                            {
                                CardNo = CardNo.Trim().Substring(0, 20);
                            }
                            string Memo = "";
                            string SerialNo = objAllInPayResponseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objAllInPayResponse, new object[] { "HostSerialNumber" }).ToString().Trim();//文件中的字符串
                            objAllInPayResponseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objAllInPayResponse, new object[] { "CUPS" }).ToString().Trim();
                            if (ls_transType == "C")
                            {
                                Memo = "银联卡支付";
                            }
                            else
                            {
                                Memo = "银联卡退货";
                            }
                            string TraceNo = objAllInPayResponseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objAllInPayResponse, new object[] { "PosTraceNumber" }).ToString().Trim();//文件中的字符串
                            ret.Response = 1;                     //只有交易成功才弹出提示
                            ret.CardNo = CardNo;                    //卡号
                            ret.Amount = input.Amount;
                            ret.ReferenceNo = SerialNo;                 //参考号
                            ret.PrintFile = printFile;
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            // This "label/trace/serial" Memo is what a later cancel or return
                            // splits, reading the trace from field 1 and the serial from field 2.
                            ret.Memo = Memo + "/" + TraceNo + "/" + SerialNo;   //文件中的字符串，参考号，流水
                            ret.MessageText = "";
                        }
                        else
                        {//签到，和明细打印不会打印.txt需单独处理
                            // Other successful COM transactions return an empty card, zero amount
                            // and empty Memo, but still the print file path.
                            ret.Response = 1;
                            ret.CardNo = "";
                            ret.Amount = 0;
                            ret.ReferenceNo = "";                 //参考号
                            ret.PrintFile = printFile;
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            ret.Memo = "";
                            ret.MessageText = "";
                        }
                    }
                    else
                    {
                        // The failure text joins the reject code with the response's
                        // RejCodeExplain field.
                        ret.Response = 0;
                        ret.MessageText = "返回码:" + Rejcode + ",详细信息如下:\r\n" + objAllInPayResponseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, objAllInPayResponse, new object[] { "RejCodeExplain" }).ToString().Trim();
                    }
                }
                catch (Exception e1)
                {
                    // Exceptions from ProgID lookup, COM invocation, or ToString on a null
                    // GetValue result all end here as Response 0, and the message is logged.
                    ret.Response = 0;
                    ret.MessageText = "银联接口异常" + e1.Message;
                    GLog.WriteLog("银联接口异常:" + e1.Message);
                }
                finally
                {
                    // Only the local references are dropped here; nothing else is done to the COM
                    // objects.
                    objAllInPayRequest = null;
                    objAllInPayResponse = null;
                    objAllInPayPosCtrl = null;
                    objAllInPayRequestType = null;
                    objAllInPayResponseType = null;
                    objAllInPayPosCtrlType = null;
                }
                return ret;
            }
            // Reached after a dialog case breaks out of its switch with ret already filled.
            return ret;
        }
    


        /// <summary>
        /// Returns the last num characters: ("abcdef", 3) gives "def", and a string no longer than
        /// num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str,int num){
            int start=0;//要删除字符串的起始位置
            if(str.Length>num){
                start=str.Length-num;
                str=str.Substring(start,num);
            }
            return str ;
        }
        /// <summary>
        /// Returns count spaces, so 0 gives an empty string. A negative count makes PadLeft throw
        /// ArgumentOutOfRangeException, which happens when a trimmed ID passed in by CallMeth is
        /// longer than 10 characters.
        /// </summary>
        protected string Space(int count) {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
    }
}
