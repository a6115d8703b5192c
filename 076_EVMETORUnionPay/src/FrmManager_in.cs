/*
 * Runs one bank or wallet transaction (a payment, refund, cancel or query) inside a borderless,
 * topmost waiting dialog and reports the outcome through Ret. The constructor takes a BankParm and
 * presets Ret to status 03. The Load handler builds the bank-specific order number in input.FlowNo
 * and input.Memo, then passes input and PayCallBack to the PayOperation method picked by
 * input.bankcode and TransType. PayCallBack may arrive on another thread; it marshals itself onto
 * the UI thread, maps result codes onto Ret.status 01, 02 or 03 and, except on success, stops the
 * timer and disposes the form. Meanwhile timer1 counts cnt down from 120 once per second, shows a
 * query counter, enables cancelling after a bank-dependent delay and keeps the window in front,
 * while cancelling only raises the static Config.IsCancelPay and Config.CancelPay flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;



namespace EVMETOR.UnionPay
{
    public partial class FrmManager_in : Form
    {

        /// <summary>
        /// Win32 values used by the Load handler with EnableMenuItem: SC_CLOSE is the command
        /// identifier of the Close item in the window menu, and MF_GRAYED combined with MF_DISABLED
        /// both grays that item and stops it from being chosen.
        /// </summary>
        private const int SC_CLOSE = 0XF060;
        private const int MF_ENABLED = 0x00000000;
        private const int MF_GRAYED = 0x00000001;
        private const int MF_DISABLED = 0x00000002;

        /// <summary>
        /// FindWindow and SetForegroundWindow are called as a pair on every timer tick: the first
        /// looks up a top-level window by its title, here this.Text, with a null class name
        /// matching any class, and the second brings the window it found to the front.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// With bRevert 0, GetSystemMenu returns the handle of the window menu so its items can be
        /// changed; a nonzero value would reset the menu to its default instead.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);

        /// <summary>
        /// EnableMenuItem identifies the item by its command identifier when no by-position flag is
        /// included, which is how SC_CLOSE is passed in the Load handler.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "EnableMenuItem")]
        public static extern bool EnableMenuItem(IntPtr hMenu, int uIDEnableItem, int uEnable);

        /// <summary>
        /// Result handed back to the caller through Ret. The constructor sets status 03;
        /// PayCallBack sets 01 on success, 02 on failure and 03 while pending, and fills Msg, while
        /// the Load handler stores the generated order number in orderNo_SX and, for payments, the
        /// pay code in parCode.
        /// </summary>
        private commonRetParam ret;
        public commonRetParam Ret
        {
            get { return ret; }
            set { ret = value; }
        }

        /// <summary>
        /// Copy of input.PayCode taken in the constructor. It is passed as the code argument of
        /// most PayOperation calls, saved in Ret.parCode for payments and some queries, and written
        /// to the error logs by PayCallBack.
        /// </summary>
        private string _payCode;
        public string PayCode
        {
            set { _payCode = value; }
            get { return _payCode; }
        }

        /// <summary>
        /// Transaction parameters. The constructor replaces this initial instance with its
        /// argument; the Load handler then rewrites FlowNo and Memo for the chosen bank, and
        /// PayCallBack may rewrite Memo again from the reply text.
        /// </summary>
        private BankParm input = new BankParm();
        /// <summary>
        /// Seconds left on the countdown. timer1 fires every 1000 ms, so 120 ticks make two
        /// minutes; cnt stops at 0 and is compared against 105 and 116 to decide when cancelling
        /// becomes possible.
        /// </summary>
        private int cnt = 120;//最多等待2分钟

        /// <summary>
        /// The caller's FlowNo is kept in old_order before the Load handler overwrites
        /// input.FlowNo, so the logs written by PayCallBack carry the caller's order number. Status
        /// 03 is the default so that a form ending without any callback reports pending rather than
        /// success or failure.
        /// </summary>
        public FrmManager_in(BankParm bankParm)
        {
            InitializeComponent();
            input = bankParm;
            old_order = input.FlowNo;
            _payCode = input.PayCode;
            ret = new commonRetParam();
            ret.status = "03";
        }

        ///// <summary>
        ///// 不处理回车按键
        ///// </summary>
        ///// <param name="keyData"></param>
        ///// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks Enter as handled, so it never presses btnExit or any other
            // focused control. All other keys, Escape included, go through the base implementation
            // and on to FrmManager_in_KeyDown, which sees them first because KeyPreview is on.
            if (keyData == Keys.Enter) { return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // CreateParams is read when the window handle is created, so this extra class
                // style bit takes effect from the first show; the base parameters are kept and
                // only this bit is added.
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x0200;
                return cp;
            }
        }


        private void FrmManager_in_Load(object sender, EventArgs e)
        {
            // Grays out the Close item of the window menu so the form cannot be closed that way
            // while a transaction runs; this form disposes itself only from PayCallBack and from
            // the 295 case in timer1_Tick.
            IntPtr hMenu = GetSystemMenu(this.Handle, 0);
            EnableMenuItem(hMenu, SC_CLOSE, MF_GRAYED | MF_DISABLED);

            // label3 is the ESC cancel hint. These three codes are the same ones for which
            // btnExit_Click and FrmManager_in_KeyDown return at once, so the hint is hidden to
            // match.
            if (input.bankcode == "311" || input.bankcode == "327" || input.bankcode == "336") { label3.Visible = false; }  //这些方式不存在取消功能
            // The countdown starts before any PayOperation call is made, and TopMost keeps the
            // dialog above other windows while it waits.
            timer1.Enabled = true;
            this.TopMost = true;
            // btnExit stays hidden and disabled until timer1_Tick shows it once cnt drops below
            // the bank's threshold.
            btnExit.Visible = false;
            btnExit.Enabled = false;
            // Both static cancel flags are cleared so a cancel requested during an earlier
            // transaction does not carry over to this one.
            Config.IsCancelPay = false;
            Config.CancelPay = false;

            if (input.TransType == TransType.Pay)
            {
                // Builds a 10-digit random suffix; Random.Next(9) returns 0 to 8, so every
                // appended digit lies in that range.
                string orderno = string.Empty;
                Random rdNo = new Random();
                while (orderno.Length < 10)
                {
                    orderno += rdNo.Next(9).ToString();
                }
                // orderId is the 14-character local time stamp followed by the 10 random digits,
                // 24 characters in all. Most bank branches below use it unchanged as Memo.
                string dateStr = DateTime.Now.ToString("yyyyMMddHHmmss");
                string orderId = dateStr + orderno;
                // ret.orderNo_SX keeps this 24-character value unless a branch overwrites it, as
                // the 379, 385, 395 and 397 branches do; branches that build their own FlowNo
                // otherwise leave it unchanged.
                ret.orderNo_SX = orderId;
                ret.parCode = _payCode;//POS机支付时，Vpay存储的是条码

                // FlowNo now holds the generated id; several branches replace it again with their
                // own format before calling PayOperation.
                input.FlowNo = orderId;

                if (input.bankcode == "282")  //健行
                {

                    // For 282 the generated id is also sent as Memo, and the 282 query branch
                    // later copies Memo back into ret.orderNo_SX.
                    input.Memo = orderId;

                    PayOperation.NOCARDPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "284")   //GS
                {
                    PayOperation.bank284Pay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "286")      //SCB
                {
                    // The 286 order id is the mchtNo read from bankinfos.ini followed by a
                    // 17-digit stamp with milliseconds, so it differs from orderId. txnTime reuses
                    // the 14-digit dateStr, and Memo keeps both parts joined by ^ because the 286
                    // query branch splits Memo on ^ back into orderId and txnTime.
                    string mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\bankinfos.ini");
                    string datestr = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string orderid = mchtNo + datestr;
                    SICHUANSCANPAY.ACPParam acp = new SICHUANSCANPAY.ACPParam();
                    acp.txnAmt = input.Amount;
                    acp.qrcode = _payCode;
                    acp.orderId = orderid;
                    acp.txnTime = dateStr;
                    input.Memo = orderid + "^" + dateStr;

                    PayOperation.Consumption(acp, PayCallBack);
                }
                else if (input.bankcode == "277" || input.bankcode == "288" || input.bankcode == "296" || input.bankcode == "354" || input.bankcode == "429")    //温州瑞安农商银行
                {
                    // Five codes share the SwiftPassPay_NEW call. In the refund block 296 has its
                    // own branch that calls the same refund method, and the query block groups all
                    // five again.
                    input.Memo = orderId;
                    PayOperation.SwiftPassPay_NEW(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "290")   //乐清农商行
                {
                    // Like most branches, 290 sends orderId as Memo and leaves FlowNo holding the
                    // same 24-character id; the bank method receives both through input.
                    input.Memo = orderId;
                    PayOperation.NXPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "292")   //NB
                {
                    // NB scales the amount by 100 before SISString.TryInt, so an amount of 12.34
                    // becomes 1234, while the 286 branch passes the amount unscaled.
                    SICHUANSCANPAY.ACPParam acp = new SICHUANSCANPAY.ACPParam();
                    acp.txnAmt = SISString.TryInt(input.Amount * 100);
                    acp.qrcode = _payCode;

                    string mchtNo = "";
                    // The customer number prefix is read only when bankinfos.ini exists; otherwise
                    // mchtNo stays empty and the order id is just the 17-digit stamp. Memo keeps
                    // this id because the 292 query passes Memo alone.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))  //添加客户号
                    {
                        mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\bankinfos.ini");
                    }
                    acp.orderId = mchtNo + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    input.Memo = acp.orderId;
                    PayOperation.NBConsumption(acp, PayCallBack);
                }
                else if (input.bankcode == "293") //通联
                {
                    input.Memo = orderId;
                    PayOperation.allinpayPay_NEW(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "310" || input.bankcode == "361")  //银联HJ,国标扫码（银联）
                {
                    // sysid comes from bankinfos310.ini when that file exists and stays empty
                    // otherwise.
                    string sysid = string.Empty;
                    if (System.IO.File.Exists(Application.StartupPath + "\\bankinfos310.ini"))  //添加客户号
                    {
                        sysid = BankIniFileHelper.GetLocalSysParam("info", "sysid", "", Application.StartupPath + "\\bankinfos310.ini");
                    }
                    // Memo is at most the first 15 characters of sysid plus a 15-digit
                    // yyMMddHHmmssfff stamp. A 20-character sysid is cut to 15, giving 30
                    // characters; a 9-character sysid gives 24; with no file, Memo is just the
                    // stamp.
                    if (sysid.Length >= 15)
                    {
                        input.Memo = sysid.Substring(0, 15) + DateTime.Now.ToString("yyMMddHHmmssfff");
                    }
                    else
                    {
                        input.Memo = sysid + DateTime.Now.ToString("yyMMddHHmmssfff");
                    }
                    PayOperation.YLJHPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "323")  //MT
                {
                    // 323 builds Memo exactly as the 310 and 361 branch does and calls the same
                    // YLJHPay; the query block also handles 310, 323 and 361 together.
                    string sysid = string.Empty;
                    if (System.IO.File.Exists(Application.StartupPath + "\\bankinfos310.ini"))  //添加客户号
                    {
                        sysid = BankIniFileHelper.GetLocalSysParam("info", "sysid", "", Application.StartupPath + "\\bankinfos310.ini");
                    }
                    if (sysid.Length >= 15)
                    {
                        input.Memo = sysid.Substring(0, 15) + DateTime.Now.ToString("yyMMddHHmmssfff");
                    }
                    else
                    {
                        input.Memo = sysid + DateTime.Now.ToString("yyMMddHHmmssfff");
                    }
                    PayOperation.YLJHPay(_payCode, input, PayCallBack);
                }

                else if (input.bankcode == "311")
                {
                    // label3 is hidden again here, matching the Load-time rule that 311 has no
                    // cancel.
                    label3.Visible = false;
                    input.Memo = orderId;
                    PayOperation.jiujiangYHPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "315")
                {
                    input.Memo = orderId;
                    // confirmPayType classifies the pay code. When neither test below matches, no
                    // PayOperation call is made and only the countdown runs.
                    string payType = Util.confirmPayType(input.PayCode);
                    if (payType == "支付宝")
                    {
						// The Alipay path replaces FlowNo with an id from GenerateOutTradeNoZFB
						// and mirrors it in Memo, discarding the orderId that was set as Memo just
						// above.
						input.FlowNo = WxPayAPI.WxPayApi.GenerateOutTradeNoZFB();
						input.Memo = input.FlowNo;
						PayOperation.AliPay(_payCode, input, PayCallBack);
                    }
                    else if (payType == "微信" || input.PayCode.Substring(0, 1) == "L")
                    {
						// The WeChat path, also taken for a pay code whose first character is L,
						// uses GenerateOutTradeNo for FlowNo and Memo instead.
						input.FlowNo = WxPayAPI.WxPayApi.GenerateOutTradeNo();
						input.Memo = input.FlowNo;
						PayOperation.ZLWXPAY(_payCode, input, PayCallBack);
                    }
                }
                else if (input.bankcode == "322")  //MJ 新新
                {
                    input.Memo = orderId;
                    PayOperation.ZHPOSPay(input, PayCallBack);
                }

                else if (input.bankcode == "325")  //ICBC
                {
                    input.Memo = orderId;
                    PayOperation.ICBCPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "327" || input.bankcode == "336")  //ZS
                {
                    // Memo for 327 and 336 is terminalCode from bankinfos327.ini (empty when the
                    // file is missing), then a 15-digit stamp, then Random.Next(99999). That last
                    // value runs from 0 to 99998 without padding, so the Memo length varies by up
                    // to four characters.
                    string terminalCode = string.Empty;
                    if (System.IO.File.Exists(Application.StartupPath + "\\bankinfos327.ini"))
                    {
                        terminalCode = BankIniFileHelper.GetLocalSysParam("info", "terminalCode", "", Application.StartupPath + "\\bankinfos327.ini");
                    }
                    Random rdMemo = new Random();
                    input.Memo = string.Format("{0}{1}{2}", terminalCode, DateTime.Now.ToString("yyMMddHHmmssfff"), rdMemo.Next(99999));
                    label3.Visible = false;
                    PayOperation.POSTONGPay(input, PayCallBack);
                }
                else if (input.bankcode == "328")    //岁新
                {
                    // Memo is orderId, then ^, then the 14-digit dateStr, 39 characters in all;
                    // the 367 branch uses the same shape.
                    input.Memo = orderId + "^" + dateStr;
                    PayOperation.SUIXINPay(input, PayCallBack);
                }
                else if (input.bankcode == "329" || input.bankcode == "388")  //威有
                {
                    input.Memo = orderId;
                    PayOperation.WEIYOUPay(input, PayCallBack);
                }
                else if (input.bankcode == "335")   //闽侯农商联社
                {
                    input.Memo = orderId;
                    PayOperation.GALMEVIAPay(input, PayCallBack);
                }

                else if (input.bankcode == "337")   //浙商
                {
                    // FlowNo for 337 starts as a 15-digit stamp followed by Random.Next(9999), a
                    // value from 0 to 9998 without padding.
                    Random rdInfo = new Random();
                    input.FlowNo = string.Format("{0}{1}", DateTime.Now.ToString("yyMMddHHmmssfff"), rdInfo.Next(9999));

                    // The merchant number is forced to exactly 10 characters: PadLeft adds leading
                    // zeros to shorter values and Substring keeps the last 10 of longer ones. For
                    // example, 12345 becomes 0000012345 and 123456789012 becomes 3456789012. After
                    // PadLeft the length is at least 10, so the check always passes.
                    string mno = input.MerchantNo.PadLeft(10, '0');  //收款方10位（前补0）
                    if (mno.Length >= 10)
                    {
                        mno = mno.Substring(mno.Length - 10, 10);

                    }
                    // The final FlowNo is DSX, then the 10-character merchant number, then the
                    // stamp with its random suffix. Memo appends ^ and a 32-character GUID with
                    // its hyphens removed.
                    input.FlowNo = "DSX" + mno + input.FlowNo;

                    input.Memo = input.FlowNo + "^" + Guid.NewGuid().ToString().Replace("-", "");
                    PayOperation.ZLWXPAY_S(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "338")  //油宝
                {
                    string merno = string.Empty;
                    Random rd = new Random();
                    // FlowNo for 338 is a 15-digit stamp plus Random.Next(99), a value from 0 to
                    // 98 unpadded, prefixed by merno from bankinfos338.ini when that file exists.
                    input.FlowNo = string.Format("{0}{1}", DateTime.Now.ToString("yyMMddHHmmssfff"), rd.Next(99));
                    if (System.IO.File.Exists(Application.StartupPath + "\\bankinfos338.ini"))
                    {
                        merno = BankIniFileHelper.GetLocalSysParam("info", "merno", "", Application.StartupPath + "\\bankinfos338.ini");
                    }
                    input.FlowNo = merno + input.FlowNo;
                    input.Memo = input.FlowNo;
                    PayOperation.YOUYOUPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "340")  //翼支付
                {
                    input.Memo = orderId;
                    PayOperation.SwiftPassPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "341")   //平潭农商行
                {
                    // 341 reads firstno without a file check, using an empty default, and prefixes
                    // it to orderId; the 341 refund branch adds the same prefix to its new refund
                    // number.
                    string firstno = BankIniFileHelper.GetLocalSysParam("info", "firstno", "", Application.StartupPath + "\\bankinfos341.ini");
                    input.FlowNo = firstno + orderId;
                    input.Memo = input.FlowNo;
                    PayOperation.fuiouPay_new(_payCode, input, PayCallBack);

                }
                else if (input.bankcode == "342")  //长垦
                {
                    input.Memo = orderId;
                    PayOperation.CDbank_Pay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "345")   //常熟农商行
                {
                    input.Memo = orderId;
                    PayOperation.CS_Pay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "348")   //SDE
                {
                    input.Memo = orderId;
                    PayOperation.SHDE_Pay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "353")   //常熟农商行
                {
                    // 353 ignores orderId and uses a 15-digit stamp plus Random.Next(99999) as
                    // both FlowNo and Memo; its refund branch builds a fresh number the same way.
                    Random rdInfo = new Random();
                    input.FlowNo = string.Format("{0}{1}", DateTime.Now.ToString("yyMMddHHmmssfff"), rdInfo.Next(99999));
                    input.Memo = input.FlowNo;
                    PayOperation.CS_Pay2(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "356")   //广顺农商行（老版）
                {
                    input.Memo = orderId;
                    PayOperation.GSNXPay(input, PayCallBack);
                }
                else if (input.bankcode == "357")  //张家港农商行
                {
                    input.Memo = orderId;
                    PayOperation.ZRCCPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "358")  //贵阳农商行
                {
                    input.Memo = orderId;
                    PayOperation.GZNXPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "359")  //ICBC
                {
                    input.Memo = orderId;
                    PayOperation.ICBCCSPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "360" || input.bankcode == "387")   //XJ农商行
                {
                    input.Memo = orderId;
                    PayOperation.XJNXPay(input, PayCallBack);
                }
                else if (input.bankcode == "365")  //GYNSH
                {
                    input.Memo = orderId;
                    PayOperation.GYNSHPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "370")  //	YZF1
                {
                    input.Memo = orderId;
                    PayOperation.YZF1Pay(input, PayCallBack);
                }
                else if (input.bankcode == "371")  //YZYYF
                {
                    input.Memo = orderId;
                    // 371 builds a 20-character id, a 17-digit stamp with milliseconds plus a
                    // 3-character posno, and stores it in both Memo and FlowNo, replacing the
                    // orderId set just above.
                    string CurTime = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string FileName = Application.StartupPath + "\\YZYYF.ini";  //YZYYF特制
                    string mis_id = "";
                    string posno = string.Empty;
                    string iniPosno = BankIniFileHelper.GetLocalSysParam("info", "posno", "", FileName);
                    // posno from YZYYF.ini is used only when it is exactly three characters long.
                    // Anything else, empty included, is replaced by Random.Next(100, 999), which
                    // returns 100 to 998, so posno is always three digits.
                    if (!string.IsNullOrEmpty(iniPosno)
                        && iniPosno != "" &&
                        iniPosno.Length == 3)
                    { posno = iniPosno; }
                    else
                    {
                        Random rd = new Random();
                        int randomNum = rd.Next(100, 999);
                        posno = randomNum.ToString();
                    }
                    mis_id = CurTime + posno;
                    input.Memo = mis_id;
                    input.FlowNo = mis_id;
                    PayOperation.YZYYFPay(input, PayCallBack);
                }
                else if (input.bankcode == "366")  //YJCS
                {
                    input.Memo = orderId;
                    PayOperation.YJCSbank_Pay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "367")   //YI台字银行CZB
                {
                    input.Memo = orderId + "^" + dateStr;
                    PayOperation.YIBEIPay(input, PayCallBack);
                }
                else if (input.bankcode == "369")   //SXHLDZ-没有接口文档
                {
                }
                else if (input.bankcode == "374")   //NHCS
                {
                    input.Memo = orderId;
                    PayOperation.NHCSbank_Pay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "376")   //YNABC
                {
                    input.Memo = orderId;
                    PayOperation.YNABCPay(input, PayCallBack);
                }
                else if (input.bankcode == "379")     //HNRCU
                {
                    // The HNRCU trace number is 45, a 6-digit yyMMdd part, appCode from
                    // bankinfos.ini and a 9-digit HHmmssfff part. With the 11-character default
                    // appCode that makes 28 characters, and the result is copied into Memo, FlowNo
                    // and ret.orderNo_SX.
                    string appcode = "";
                    appcode = BankIniFileHelper.GetLocalSysParam("info", "appCode", "00000000003", Application.StartupPath + "\\bankinfos.ini");
                    string today = DateTime.Now.ToString("yyMMdd");
                    string times = DateTime.Now.ToString("HHmmssfff");
                    string tempTraceNo = "45" + today + appcode + times;
                    input.Memo = tempTraceNo;
                    ret.orderNo_SX = tempTraceNo;
                    input.FlowNo = tempTraceNo;
                    PayOperation.HNRCUPay(input, PayCallBack);
                }
                else if (input.bankcode == "381")  //GDNX
                {

                    string appSecret = "";
                    Random rdInfo = new Random();
                    // 381 uses appSecret from bankinfos381.ini, with a built-in default, followed
                    // by a 17-digit stamp and a 7-digit random number from 1000000 to 9999998. The
                    // 381 refund and query branches build a new number the same way.
                    appSecret = BankIniFileHelper.GetLocalSysParam("info", "appSecret", "04144705", Application.StartupPath + "\\bankinfos381.ini");
                    input.FlowNo = string.Format("{0}{1}{2}", appSecret, DateTime.Now.ToString("yyyyMMddHHmmssfff"), rdInfo.Next(1000000, 9999999));

                    input.Memo = input.FlowNo;
                    PayOperation.GDNXPay(input, PayCallBack);
                }
                else if (input.bankcode == "382")  //ICBC
                {
                    input.Memo = orderId;
                    PayOperation.ICBCCS382Pay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "383")  //XLbank
                {
                    input.Memo = orderId;
                    PayOperation.XLbank_Pay(input, PayCallBack);
                }
                else if (input.bankcode == "385")  //BOC
                {
                    string TraceNo = "";
                    string TermId = "";
                    // TraceNo and TermId are read from BOCPAY.ini; an empty TraceNo starts the
                    // sequence at 000001.
                    TraceNo = BankIniFileHelper.GetLocalSysParam("info", "TraceNo", "", Application.StartupPath + "\\BOCPAY.ini");
                    TermId = BankIniFileHelper.GetLocalSysParam("info", "TermId", "", Application.StartupPath + "\\BOCPAY.ini");
                    if (string.IsNullOrEmpty(TraceNo) || TraceNo == "")
                    {
                        TraceNo = "000001";
                    }
                    else
                    {
                        // A stored TraceNo is cut to its first 6 characters, parsed, incremented
                        // and then kept at six digits. For example, 000041 becomes 42 and is
                        // padded to 000042, while 999999 becomes 1000000 and is cut to 100000. A
                        // value that is not a number makes Convert.ToInt32 throw.
                        int tempNo = 0;
                        if (TraceNo.Length >= 6)
                        {
                            TraceNo = TraceNo.Substring(0, 6);
                        }
                        tempNo = Convert.ToInt32(TraceNo) + 1;
                        TraceNo = tempNo.ToString();
                        if (TraceNo.Length >= 6)
                        {
                            TraceNo = TraceNo.Substring(0, 6);
                        }
                        else
                        {
                            TraceNo = TraceNo.PadLeft(6, '0');
                        }
                    }
                    if (string.IsNullOrEmpty(TermId) || TermId == "")
                    {
                        TermId = "00000001";
                    }
                    // The BOC id is TermId, then a 14-digit stamp, then the 6-digit trace, giving
                    // 28 characters with the default 8-character TermId; it is copied into Memo,
                    // FlowNo and ret.orderNo_SX.
                    string today = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string tempTraceNo = TermId + today + TraceNo;
                    input.Memo = tempTraceNo;
                    ret.orderNo_SX = tempTraceNo;
                    input.FlowNo = tempTraceNo;
                    PayOperation.BOCPay(input, PayCallBack);
                }
                else if (input.bankcode == "389")  //LAKALA
                {
                    input.Memo = orderId;
                    PayOperation.LAKALAPay(input, PayCallBack);
                }
                else if (input.bankcode == "391")   //同ZS2无卡
                {
                    input.Memo = orderId;
                    PayOperation.PFNOCARDPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "393")     //ZJK
                {
                    input.Memo = orderId;
                    PayOperation.ZJKBankPay(input, PayCallBack);
                }
                else if (input.bankcode == "394")     //JSRC
                {
                    input.Memo = orderId;
                    PayOperation.JSRCBankPay(input, PayCallBack);
                }
                else if (input.bankcode == "395")     //CQRCB
                {
                    // CQRCB keeps only the first 20 characters of orderId (the 14-digit stamp and
                    // the first 6 random digits) and uses them for ret.orderNo_SX, FlowNo and
                    // Memo. The 395 refund truncates its refund number the same way.
                    string memo = orderId.Substring(0, 20);
                    ret.orderNo_SX = memo;
                    input.FlowNo = memo;
                    input.Memo = memo;
                    PayOperation.CQRCBankPay(input, PayCallBack);
                }
                else if (input.bankcode == "396")      //JLZF
                {
                    input.Memo = orderId;
                    PayOperation.JLZFPay(input, PayCallBack);
                }
                else if (input.bankcode == "397")      //XZRCB
                {
                    Random rd = new Random();
                    // XZRCB uses an 11-character id: minutes, seconds and milliseconds in mmssfff
                    // form, then a 4-digit number from 1000 to 9998. The id goes into
                    // ret.orderNo_SX, FlowNo and Memo alike.
                    string medmo = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), rd.Next(1000, 9999));
                    ret.orderNo_SX = medmo;
                    input.FlowNo = medmo;
                    input.Memo = medmo;
                    PayOperation.XZRCBankPay(input, PayCallBack);
                }
                else if (input.bankcode == "405")      //TrustPay
                {
                    string add = "";
                    if (System.IO.File.Exists(Application.StartupPath + "\\TrustPay.ini"))  //TrustPay特制
                    {
                        add = BankIniFileHelper.GetLocalSysParam("info", "branch_no", "", Application.StartupPath + "\\TrustPay.ini");
                    }
                    Random rd = new Random();
                    // This reassigns the local orderId, so ret.orderNo_SX still holds the earlier
                    // 24-character value. The new id is branch_no + "JALVINO" + 17-digit stamp + 7
                    // random digits.
                    orderId = string.Format("{0}{1}{2}", add + "JALVINO", DateTime.Now.ToString("yyyyMMddHHmmssfff"), rd.Next(1000000, 9999999));
                    input.FlowNo = orderId;
                    input.Memo = orderId;
                    PayOperation.TrustPay_API(input, PayCallBack);
                }
                else if (input.bankcode == "408")     //ZRCC
                {
                    input.Memo = orderId;
                    PayOperation.ZRCCPay_new(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "409")     //HRS(瀚润盛）
                {
                    input.Memo = orderId;
                    PayOperation.HZBankPay(input, PayCallBack);
                }
                else if (input.bankcode == "411")  //VF
                {
                    input.Memo = orderId;
                    PayOperation.VFPay(input, PayCallBack);
                }
                else if (input.bankcode == "412")	//海科
                {
                    input.Memo = orderId;
                    PayOperation.haikePay(input, PayCallBack);
                }
                else if (input.bankcode == "413")	//LZB
                {
                    // LZB prefixes SX, giving a 26-character FlowNo and Memo, while ret.orderNo_SX
                    // keeps the unprefixed 24 characters; the LZB refund adds the same prefix to
                    // its number.
                    orderId = "SX" + orderId;
                    input.FlowNo = orderId;
                    input.Memo = orderId;
                    PayOperation.LZBankPay(input, PayCallBack);
                }

                else if (input.bankcode == "414")	//LJNX乐金联商
                {
                    input.Memo = orderId;
                    PayOperation.LJNXPay(input, PayCallBack);
                }
                else if (input.bankcode == "415")	//ZFBPOS
                {
                    // ZFBPOS takes its Memo from the NO value in mis.txt, default 0, parsed with
                    // int.Parse, which throws on a non-numeric value. Passing through int also
                    // drops leading zeros, so 007 becomes 7.
                    string iniFile = Application.StartupPath + "\\mis.txt";
                    int iNo = int.Parse(BankIniFileHelper.GetLocalSysParam("Info", "NO", "0", iniFile));
                    input.Memo = iNo.ToString();
                    PayOperation.ConnPosPay(input, PayCallBack);
                }
                else if (input.bankcode == "416")	//嘉联
                {

                    input.Memo = orderId;
                    PayOperation.Pay_416(input, PayCallBack);
                }
                else if (input.bankcode == "418")	//TG
                {
                    input.Memo = orderId;
                    PayOperation.TGPay(input, PayCallBack);
                }
                else if (input.bankcode == "419")	//PSBCHQ
                {
                    input.Memo = orderId;
                    PayOperation.PSBCHQ_Pay(input, PayCallBack);
                }
                else if (input.bankcode == "420")   //YUNST
                {
                    input.Memo = orderId;
                    PayOperation.YUNST_Pay(input, PayCallBack);
                }
                else if (input.bankcode == "421")   //CMBJP
                {
                    input.Memo = orderId;
                    PayOperation.CMBJPPay(input, PayCallBack);
                }
                else if (input.bankcode == "422")  //fuiou
                {
                    string firstno = BankIniFileHelper.GetLocalSysParam("info", "firstno", "", Application.StartupPath + "\\bankinfos422.ini");
                    input.FlowNo = firstno + orderId;
                    input.Memo = input.FlowNo;
                    PayOperation.fuiouPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "423")  //CCB
                {
                    input.Memo = orderId;
                    PayOperation.CCBPay(input, PayCallBack);
                }
                else if (input.bankcode == "424")  //WLK
                {
                    input.Memo = orderId;
                    PayOperation.WLKV2Pay(input, PayCallBack);
                }
                else if (input.bankcode == "425")  //威富通
                {
                    input.Memo = orderId;
                    PayOperation.Pay_425(input, PayCallBack);
                }
                else if (input.bankcode == "427")  //HNCCB
                {
                    input.Memo = orderId;
                    PayOperation.HNCCBPay(input, PayCallBack);
                }
                else if (input.bankcode == "428")  //YUNJING
                {
                    // YUNJING keeps a Memo supplied by the caller. An empty or blank Memo becomes
                    // orderId; otherwise any PayRate: marker is removed, the rest is trimmed and
                    // orderId plus / is put in front. For example, a Memo of PayRate: 0.6 becomes
                    // orderId/0.6.
                    if (string.IsNullOrWhiteSpace(input.Memo))
                    {
                        input.Memo = orderId;
                    }
                    else
                    {
                        if (input.Memo.Contains("PayRate:"))
                        {
                            input.Memo = input.Memo.Replace("PayRate:", "").Trim();
                        }
                        input.Memo = orderId + "/" + input.Memo;
                    }

                    PayOperation.YUNJINGPay(input, PayCallBack);
                }
                else
                {
                    // Codes not matched above, 295 among them, fall through to DLLTestPay with the
                    // pay code and the 24-character id still in FlowNo.
                    PayOperation.DLLTestPay(_payCode, input, PayCallBack);
                }
            }
            else if (input.TransType == TransType.Return || input.TransType == TransType.Cancel)
            {
                // Refunds and cancels show refund texts and hide the password hints and label3.
                // btnExit is hidden here too, though timer1_Tick still shows it once cnt passes
                // the threshold for the code.
                lblMsg.Text = "退款正在进行中，请耐心等待...";
                lblCloseWhenPay.Text = "(退款完成后，本窗口会自动关闭！)";
                label1.Visible = false;
                label2.Visible = false;
                label3.Visible = false;//弹窗界面无法取消退款
                btnExit.Visible = false;

                //退款单号生成退款单号
                string refundoderno = string.Empty;
                Random rdNo = new Random();
                while (refundoderno.Length < 10)
                {
                    refundoderno += rdNo.Next(9).ToString();
                }
                string dateStr = DateTime.Now.ToString("yyyyMMddHHmmss");
                string orderId = dateStr + refundoderno;
                input.FlowNo = orderId;


                // Refund methods receive only input and PayCallBack. A code without a branch
                // below, for example 310 or 415, makes no refund call, and the form waits on its
                // countdown.
                if (input.bankcode == "282")
                {
                    PayOperation.NOCARDPayrefund(input, PayCallBack);
                }
                else if (input.bankcode == "284")
                {
                    PayOperation.bank284Refund(input, PayCallBack);
                }
                else if (input.bankcode == "286")
                {
                    SICHUANSCANPAY.ACPParam prpms = new SICHUANSCANPAY.ACPParam();
                    // For the 286 refund the whole Memo is taken as the original order id, whereas
                    // the 286 query splits Memo on ^ into its two parts.
                    prpms.origOrderId = input.Memo;
                    prpms.txnAmt = input.Amount;
                    PayOperation.ConsumptionRefund(prpms, PayCallBack);
                }
                else if (input.bankcode == "277" || input.bankcode == "288" || input.bankcode == "354" || input.bankcode == "429")
                {
                    PayOperation.SwiftPassrefund_NEW(input, PayCallBack);
                }
                else if (input.bankcode == "296")  //温州瑞安农商银行No password
                {
                    PayOperation.SwiftPassrefund_NEW(input, PayCallBack);
                }
                else if (input.bankcode == "290")  //乐清农商银行
                {
                    PayOperation.XNRefund(input, PayCallBack);
                }
                else if (input.bankcode == "292") //nb
                {
                    PayOperation.NBRefund(input, PayCallBack);
                }
                else if (input.bankcode == "293")//通联
                {
                    PayOperation.allinpayRefund(input, PayCallBack);
                }
                else if (input.bankcode == "311")   //JJYH
                {
                    PayOperation.jiujiangYHRefund(input, PayCallBack);
                }
                else if (input.bankcode == "315")
                {
                    // 315 expects Memo in the form kind/rest, where the first part chooses the
                    // method: 微信 selects the WeChat refund, and any other value, including a Memo
                    // with no /, selects the Alipay refund.
                    string[] payType = input.Memo.Split(new char[] { '/' });
                    if (payType[0].ToString() == "微信")
                    {
                        PayOperation.ZLWXRefundPAY(input, PayCallBack);
                    }
                    else
                    {
                        PayOperation.AliRefund(input, PayCallBack);
                    }
                }
                else if (input.bankcode == "322")//mj
                {
                    PayOperation.ZHPOSrefund(input, PayCallBack);
                }

                else if (input.bankcode == "325")//ICBC
                {
                    PayOperation.ICBCPayrefund(input, PayCallBack);
                }
                else if (input.bankcode == "327" || input.bankcode == "336")
                {
                    PayOperation.POSTONGrefund(input, PayCallBack);
                }

                else if (input.bankcode == "328")
                {
                    PayOperation.SUIXINrefund(input, PayCallBack);
                }
                else if (input.bankcode == "329" || input.bankcode == "388")
                {
                    PayOperation.WEIYOUrefund(input, PayCallBack);
                }
                else if (input.bankcode == "335")//GALMEVIA No password
                {
                    PayOperation.GALMEVIARefund(input, PayCallBack);
                }
                else if (input.bankcode == "338")
                {
                    PayOperation.YOUYOURPay(input, PayCallBack);
                }
                else if (input.bankcode == "340")
                {
                    PayOperation.SwiftPassrefund(input, PayCallBack);
                }
                else if (input.bankcode == "341")
                {
                    // The firstno prefix from the ini file is added to the new refund number,
                    // mirroring how the 341 payment id was built.
                    string firstno = BankIniFileHelper.GetLocalSysParam("info", "firstno", "", Application.StartupPath + "\\bankinfos341.ini");
                    input.FlowNo = firstno + input.FlowNo;
                    PayOperation.fuiouRefund_new(input, PayCallBack);
                }
                else if (input.bankcode == "342")
                {
                    PayOperation.CDbank_Refu(input, PayCallBack);
                }
                else if (input.bankcode == "345")
                {
                    PayOperation.CS_refundPay(input, PayCallBack);
                }
                else if (input.bankcode == "348")
                {
                    PayOperation.SHDE_refundPay(input, PayCallBack);
                }
                else if (input.bankcode == "353")
                {
                    Random rdInfo = new Random();
                    // 353 discards the generated refund number and uses a 15-digit stamp plus
                    // Random.Next(99999) instead.
                    input.FlowNo = string.Format("{0}{1}", DateTime.Now.ToString("yyMMddHHmmssfff"), rdInfo.Next(99999));
                    PayOperation.CS_refundPay2(input, PayCallBack);
                }
                else if (input.bankcode == "356")  //广顺（老版）
                {
                    PayOperation.GSNXRefund(input, PayCallBack);
                }
                else if (input.bankcode == "357")  //ZRCC
                {
                    PayOperation.ZRCCPayrefund(input, PayCallBack);
                }
                else if (input.bankcode == "358")  //GZNXPay
                {
                    PayOperation.GZNXPayrefund(input, PayCallBack);
                }
                else if (input.bankcode == "359")  //ICBCCS
                {
                    PayOperation.ICBCCSPayrefund(input, PayCallBack);
                }
                else if (input.bankcode == "360" || input.bankcode == "387")  //XJNX
                {
                    // XJNX is the only bank in this block that sends Cancel and Return to
                    // different methods; every other code treats both the same.
                    if (input.TransType == TransType.Cancel)  //撤销
                    {
                        PayOperation.XJNXCPay(input, PayCallBack);
                    }
                    else
                    {
                        PayOperation.XJNXRefund(input, PayCallBack);
                    }
                }
                else if (input.bankcode == "365")
                {
                    PayOperation.GYNSHPayrefund(input, PayCallBack);
                }
                else if (input.bankcode == "370")   //YZF1
                {
                    PayOperation.YZF1Refund(input, PayCallBack);
                }
                else if (input.bankcode == "371")
                {
                    PayOperation.YZYYFRefund(input, PayCallBack);
                }
                else if (input.bankcode == "366")
                {
                    PayOperation.YJCSbank_Refu(input, PayCallBack);
                }
                else if (input.bankcode == "367")
                {
                    PayOperation.YIBEIrefund(input, PayCallBack);
                }

                else if (input.bankcode == "374")
                {
                    PayOperation.NHCSbank_Refund(input, PayCallBack);
                }
                else if (input.bankcode == "376")
                {
                    PayOperation.YNABCRefund(input, PayCallBack);
                }
                else if (input.bankcode == "379")
                {
                    PayOperation.HNRCURefund(input, PayCallBack);
                }
                else if (input.bankcode == "381")
                {
                    string appSecret = "";
                    Random rdInfo = new Random();
                    appSecret = BankIniFileHelper.GetLocalSysParam("info", "appSecret", "04144705", Application.StartupPath + "\\bankinfos381.ini");
                    input.FlowNo = string.Format("{0}{1}{2}", appSecret, DateTime.Now.ToString("yyyyMMddHHmmssfff"), rdInfo.Next(1000000, 9999999));
                    PayOperation.GDNXrefundPay(input, PayCallBack);
                }
                else if (input.bankcode == "382")
                {
                    PayOperation.ICBCCS382Payrefund(input, PayCallBack);
                }
                else if (input.bankcode == "383")
                {
                    PayOperation.XLrefund(input, PayCallBack);
                }
                else if (input.bankcode == "385")
                {
                    PayOperation.BOCRefund(input, PayCallBack);
                }
                else if (input.bankcode == "389")
                {
                    PayOperation.LAKALARefund(input, PayCallBack);
                }
                else if (input.bankcode == "391")//同ZS无密码
                {
                    PayOperation.PFNOCARDPayrefund(input, PayCallBack);
                }
                else if (input.bankcode == "393")
                {
                    PayOperation.ZJKBankRefund(input, PayCallBack);
                }
                else if (input.bankcode == "394")
                {
                    PayOperation.JSRCBankRefund(input, PayCallBack);
                }
                else if (input.bankcode == "395")
                {
                    // Truncated to 20 characters, as in the 395 payment branch.
                    string refundno = orderId.Substring(0, 20);
                    input.FlowNo = refundno;
                    PayOperation.CQRCBankRefund(input, PayCallBack);
                }
                else if (input.bankcode == "396")
                {
                    PayOperation.JLZFPayrefund(input, PayCallBack);
                }
                else if (input.bankcode == "397")
                {
                    Random rd = new Random();
                    // Same 11-character mmssfff-plus-four-digit format as the 397 payment branch.
                    string memofund = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), rd.Next(1000, 9999));
                    input.FlowNo = memofund;
                    PayOperation.XZRCBankRefund(input, PayCallBack);
                }
                else if (input.bankcode == "405")
                {
                    string add = "";
                    if (System.IO.File.Exists(Application.StartupPath + "\\TrustPay.ini"))  //TrustPay特制
                    {
                        add = BankIniFileHelper.GetLocalSysParam("info", "branch_no", "", Application.StartupPath + "\\TrustPay.ini");
                    }
                    Random rd = new Random();
                    // Same branch_no plus JALVINO format as the 405 payment id.
                    string memofundno = string.Format("{0}{1}{2}", add + "JALVINO", DateTime.Now.ToString("yyyyMMddHHmmssfff"), rd.Next(1000000, 9999999));
                    input.FlowNo = memofundno;
                    PayOperation.Trustrefund_API(input, PayCallBack);
                }
                else if (input.bankcode == "408")
                {
                    PayOperation.ZRCCPayrefund_new(input, PayCallBack);
                }
                else if (input.bankcode == "409")  //瀚润盛（HRS）
                {
                    PayOperation.HZBankRefund(input, PayCallBack);
                }
                else if (input.bankcode == "411")  //VF
                {
                    PayOperation.VFPayRefund(input, PayCallBack);
                }
                else if (input.bankcode == "412")	//海科
                {
                    PayOperation.haikerefund(input, PayCallBack);
                }
                else if (input.bankcode == "413")	//LZB
                {
                    // SX prefix, matching the LZB payment id.
                    input.FlowNo = "SX" + input.FlowNo;
                    PayOperation.LZBankRefund(input, PayCallBack);
                }

                else if (input.bankcode == "414")	//LJNX乐金联商
                {
                    PayOperation.LJNXRefund(input, PayCallBack);
                }
                else if (input.bankcode == "416")	//嘉联
                {
                    PayOperation.Refund_416(input, PayCallBack);
                }
                else if (input.bankcode == "418")	//TG
                {
                    PayOperation.TGRefund(input, PayCallBack);
                }

                else if (input.bankcode == "419")	//PSBCHQ
                {
                    PayOperation.PSBCHQ_Refund(input, PayCallBack);
                }
                else if (input.bankcode == "420")   //YUNST
                {
                    PayOperation.YUNST_Refund(input, PayCallBack);
                }
                else if (input.bankcode == "421")   //CMBJP
                {
                    PayOperation.CMBJPRefund(input, PayCallBack);
                }
                else if (input.bankcode == "422")
                {
                    // 422 is the only refund branch that also stores its refund number in
                    // ret.orderNo_SX.
                    string firstno = BankIniFileHelper.GetLocalSysParam("info", "firstno", "", Application.StartupPath + "\\bankinfos422.ini");
                    input.FlowNo = firstno + input.FlowNo;
                    ret.orderNo_SX = input.FlowNo;
                    PayOperation.fuiouRefund(input, PayCallBack);
                }
                else if (input.bankcode == "423")  //CCB
                {
                    PayOperation.CCBRefund(input, PayCallBack);
                }
                else if (input.bankcode == "424")  //WLK
                {
                    PayOperation.WLKV2refund(input, PayCallBack);
                }
                else if (input.bankcode == "425")  //威富通
                {
                    PayOperation.Refund_425(input, PayCallBack);
                }
                else if (input.bankcode == "427")  //HNCCB
                {
                    PayOperation.HNCCBRefund(input, PayCallBack);
                }
                else if (input.bankcode == "428")  //YUNJING
                {
                    PayOperation.YUNJINGRefund(input, PayCallBack);
                }
            }
            else if (input.TransType == TransType.Query)
            {
                // Queries reuse the FlowNo and Memo the caller passes in rather than generating
                // new numbers, except 381, which builds a fresh FlowNo. A code without a branch
                // makes no query call.
                if (input.bankcode == "293")
                {
                    PayOperation.allinpayquery(input, PayCallBack);
                }
                else if (input.bankcode == "277" || input.bankcode == "288" || input.bankcode == "296" || input.bankcode == "354" || input.bankcode == "429")
                {
                    // Several query branches copy Memo into ret.orderNo_SX because Memo carries
                    // the order id that was used at payment time.
                    ret.orderNo_SX = input.Memo;
                    PayOperation.SwiftPassPayquery_NEW(input.PayCode, input, PayCallBack);
                }
                else if (input.bankcode == "286")
                {
                    SICHUANSCANPAY.ACPParam prpms = new SICHUANSCANPAY.ACPParam();
                    // At payment the 286 Memo was written as orderId^txnTime, and memo[0] and
                    // memo[1] depend on that two-part shape.
                    string[] memo = input.Memo.Split(new char[] { '^' });
                    prpms.txnAmt = input.Amount;
                    prpms.qrcode = _payCode;
                    prpms.orderId = memo[0];
                    prpms.txnTime = memo[1];
                    PayOperation.Consumptionquery(prpms, PayCallBack);
                }
                else if (input.bankcode == "282")
                {
                    // The 282 and 391 queries also put the pay code back into ret.parCode, so Ret
                    // looks like a payment result.
                    ret.orderNo_SX = input.Memo;
                    ret.parCode = _payCode;
                    PayOperation.NOCARDQPay(input.PayCode, input, PayCallBack);
                }
                else if (input.bankcode == "290")
                {
                    PayOperation.NXQPay(input, PayCallBack);
                }
                else if (input.bankcode == "292")
                {
                    // 292 passes only Memo, the order id built at payment time.
                    PayOperation.NBConsumptionquery(input.Memo, PayCallBack);
                }
                else if (input.bankcode == "310" || input.bankcode == "323" || input.bankcode == "361")
                {
                    // 310, 323 and 361 share one query method, which also receives the pay code
                    // separately from input.
                    PayOperation.YLJHQPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "311")
                {
                    PayOperation.jiujiangYHQPay(_payCode, input, PayCallBack);
                }
                else if (input.bankcode == "315")
                {
                    // Uses the same classification as the 315 payment but without the L-prefix
                    // fallback; only the two labels trigger a query.
                    string payType = Util.confirmPayType(input.PayCode);
                    if (payType == "支付宝")
                    {
                        PayOperation.AliQPay("", input, PayCallBack);  //查询方式可能不稳定
                    }
                    else if (payType == "微信")
                    {
                        PayOperation.ZLWXqueryPAY(input, PayCallBack, "");
                    }
                }
                else if (input.bankcode == "322")//mj
                {
                    PayOperation.ZHPOSQPay(input, PayCallBack);
                }
                else if (input.bankcode == "325")//ICBC
                {
                    PayOperation.ICBCQPay(input, PayCallBack);
                }
                else if (input.bankcode == "327" || input.bankcode == "336")
                {
                    label3.Visible = false;
                    PayOperation.POSTONGQuery(input, PayCallBack);
                }

                else if (input.bankcode == "328")
                {
                    PayOperation.SUIXINQPay(input, PayCallBack);
                }
                else if (input.bankcode == "329" || input.bankcode == "388")
                {
                    PayOperation.WEIYOUQPay(input, PayCallBack);
                }
                else if (input.bankcode == "335")
                {
                    PayOperation.FJNXQPay(input, PayCallBack);
                }
                else if (input.bankcode == "337")
                {
                    PayOperation.ZLWXqueryPAY_S(input, PayCallBack);
                }
                else if (input.bankcode == "338")
                {
                    PayOperation.YOUYOUQPay(input, PayCallBack);
                }
                else if (input.bankcode == "340")
                {
                    ret.orderNo_SX = input.Memo;
                    PayOperation.SwiftPassPayquery(input.PayCode, input, PayCallBack);
                }
                else if (input.bankcode == "341")
                {
                    PayOperation.fuiouquery_new(input, PayCallBack);
                }
                else if (input.bankcode == "342")
                {
                    PayOperation.CDbank_query(input, PayCallBack);
                }
                else if (input.bankcode == "345")
                {
                    PayOperation.CS_QPay(input, PayCallBack);
                }
                else if (input.bankcode == "348")
                {
                    PayOperation.SHDE_QPay(input, PayCallBack);
                }
                else if (input.bankcode == "353")
                {
                    PayOperation.CS_QPay2(input, PayCallBack);
                }
                else if (input.bankcode == "356")
                {
                    PayOperation.GSNXQPay(input, PayCallBack);
                }
                else if (input.bankcode == "359")  //ICBCCS
                {
                    PayOperation.ICBCCSQPay(input, PayCallBack);
                }
                else if (input.bankcode == "357")
                {
                    PayOperation.ZRCCQPay(input, PayCallBack);
                }
                else if (input.bankcode == "358")
                {
                    PayOperation.GZNXQPay(input, PayCallBack);
                }
                else if (input.bankcode == "359")  //ICBCCS
                {
                    PayOperation.ICBCCSQPay(input, PayCallBack);
                }
                else if (input.bankcode == "360" || input.bankcode == "387")
                {
                    PayOperation.XJNXQPay(input, PayCallBack);
                }
                else if (input.bankcode == "365")  //GYNSH
                {
                    PayOperation.GYNSHQPay(input, PayCallBack);
                }
                else if (input.bankcode == "370")   //YZF1
                {
                    PayOperation.YZF1QPay(input, PayCallBack);
                }
                else if (input.bankcode == "371")
                {
                    PayOperation.YZYYFQPay(input, PayCallBack);
                }
                else if (input.bankcode == "366")
                {
                    PayOperation.YJCSbank_query(input, PayCallBack);
                }
                else if (input.bankcode == "367")
                {
                    PayOperation.YIBEIQPay(input, PayCallBack);
                }
                else if (input.bankcode == "374")  //NHCSbank
                {
                    PayOperation.NHCSbank_query(input, PayCallBack);
                }
                else if (input.bankcode == "376")
                {
                    PayOperation.YNABCQPay(input, PayCallBack);
                }
                else if (input.bankcode == "379")
                {
                    PayOperation.HNRCUQPay(input, PayCallBack);
                }
                else if (input.bankcode == "381")  //GDNXQPay
                {
                    string appSecret = "";
                    Random rdInfo = new Random();
                    // A new 381 number is built exactly as in the payment branch.
                    appSecret = BankIniFileHelper.GetLocalSysParam("info", "appSecret", "04144705", Application.StartupPath + "\\bankinfos381.ini");
                    input.FlowNo = string.Format("{0}{1}{2}", appSecret, DateTime.Now.ToString("yyyyMMddHHmmssfff"), rdInfo.Next(1000000, 9999999));
                    PayOperation.GDNXQPay(input, PayCallBack);
                }
                else if (input.bankcode == "382")
                {
                    PayOperation.ICBCCS382QPay(input, PayCallBack);
                }
                else if (input.bankcode == "383")
                {
                    PayOperation.XLQPay(input, PayCallBack);
                }
                else if (input.bankcode == "385")
                {
                    PayOperation.BOCQPay(input, PayCallBack);
                }
                else if (input.bankcode == "389")
                {
                    PayOperation.LAKALAQPay(input, PayCallBack);
                }
                else if (input.bankcode == "391")//同ZS无密码
                {
                    ret.orderNo_SX = input.Memo;
                    ret.parCode = _payCode;
                    PayOperation.PFNOCARDQPay(input.PayCode, input, PayCallBack);
                }
                else if (input.bankcode == "393")
                {
                    PayOperation.ZJKBankQPay(input, PayCallBack);
                }
                else if (input.bankcode == "394")
                {
                    PayOperation.JSRCBankQPay(input, PayCallBack);
                }
                else if (input.bankcode == "395")
                {
                    PayOperation.CQRCBankQPay(input, PayCallBack);
                }
                else if (input.bankcode == "396")
                {
                    PayOperation.JLZFQPay(input, PayCallBack);
                }
                else if (input.bankcode == "397")
                {
                    PayOperation.XZRCBankQPay(input, PayCallBack);
                }
                else if (input.bankcode == "405")
                {
                    PayOperation.TrustQPay_API(input, PayCallBack);
                }
                else if (input.bankcode == "408")
                {
                    PayOperation.ZRCCQPay_new(input, PayCallBack);


                }
                else if (input.bankcode == "409")   //HRS
                {
                    PayOperation.HZBankQPay(input, PayCallBack);
                }
                else if (input.bankcode == "411")  //VF
                {
                    PayOperation.VFQPay(input, PayCallBack);
                }
                else if (input.bankcode == "412")  //海科
                {
                    PayOperation.haikeQPay(input, PayCallBack);
                }
                else if (input.bankcode == "413")  //LZB
                {
                    PayOperation.LZBankQPay(input, PayCallBack);
                }
                else if (input.bankcode == "414")  //LJNX
                {
                    PayOperation.LJNXQPay(input, PayCallBack);
                }
                else if (input.bankcode == "415")  //ZFBPOS
                {
                    PayOperation.ConnPosQPay(input, PayCallBack);
                }
                else if (input.bankcode == "416")  //嘉联
                {
                    PayOperation.QPay_416(input, PayCallBack);
                }
                else if (input.bankcode == "418")  //TG
                {
                    PayOperation.TGQPay(input, PayCallBack);
                }
                else if (input.bankcode == "419")  //PSBCHQ
                {
                    PayOperation.PSBCHQ_QPay(input, PayCallBack);
                }
                else if (input.bankcode == "420")  //YUNST
                {
                    PayOperation.YUNST_QPay(input, PayCallBack);
                }
                else if (input.bankcode == "421")  //CMBJP
                {
                    PayOperation.CMBJPQPay(input, PayCallBack);
                }
                else if (input.bankcode == "422")
                {
                    PayOperation.fuiouquery(input, PayCallBack);
                }
                else if (input.bankcode == "423")
                {
                    PayOperation.CCBQPay(input, PayCallBack);
                }
                else if (input.bankcode == "424")  //WLK
                {
                    PayOperation.WLKV2QPay(input, PayCallBack);
                }
                else if (input.bankcode == "425")  //威富通
                {
                    PayOperation.QPay_425(input, PayCallBack);
                }
                else if (input.bankcode == "427")  //HNCCB
                {
                    PayOperation.HNCCBQPay(input, PayCallBack);
                }
                else if (input.bankcode == "428")  //YUNJING
                {
                    PayOperation.YUNJINGQPay(input, PayCallBack);
                }
            }
        }



        /// <summary>
        /// 查询交易结果回调函数
        /// </summary>
        /// <param name="result">0:成功，1:失败,2:进行中</param>
        /// <param name="msg">查询回传消息,成功为订单号，失败则为错误提示信息</param>
        private void PayCallBack(int result, string msg)
        {
            // Callbacks can arrive after this method has already disposed the form, or before its
            // handle exists; this guard drops them instead of touching controls.
            if (this.Created && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    // Invoke runs this method again on the UI thread with the same arguments and
                    // blocks the calling thread until it finishes, so every control and Ret update
                    // below happens on the UI thread.
                    this.Invoke(new Act(PayCallBack), new object[] { result, msg });
                }
                else
                {
                    // Result 0 shows msg and marks Ret as 01; this branch neither stops timer1 nor
                    // disposes the form.
                    if (result == 0)
                    {

                        lblMsg.Text = msg;
                        ret.status = "01";

                    }
                    else if (result == 1)
                    {
                        // Result 1 marks Ret as 02 with msg as the message, after which a few
                        // banks replace Ret.Msg or Memo.
                        ret.status = "02";
                        ret.Msg = msg;

                        // For 325, 357 and 408, Ret.Msg carries the transaction number instead of
                        // the error text: FlowNo for payments and refunds, Memo for queries.
                        if (input.bankcode == "325" || input.bankcode == "357" || input.bankcode == "408")  //ICBC
                        {
                            ret.Msg = input.FlowNo;
                            if (input.TransType == TransType.Query)
                            {
                                ret.Msg = input.Memo;
                            }
                        }
                        else if (input.bankcode == "367")
                        {
                            // 367 appends the reply text to Memo after a ^, so a payment Memo of
                            // orderId^dateStr grows to three parts.
                            input.Memo = input.Memo + "^" + msg;
                        }
                        else if (input.bankcode == "385" || input.bankcode == "395" || input.bankcode == "397" || input.bankcode == "428")  //BOC  CQRCB XZRCB YUNJING
                        {
                            // For these four banks the reply text replaces Memo on payment and
                            // query failures.
                            if (input.TransType == TransType.Pay || input.TransType == TransType.Query)
                            {
                                input.Memo = msg;  //预下单、支付、查询返回二维码连接（支付时才会返回）
                            }
                        }

                        if (input.TransType == TransType.Pay)
                        {
                            // Failed payments are logged only when banksetquery.ini sets needquery
                            // to 1; the default of 0 skips logging.
                            string setquery = BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", Application.StartupPath + "\\banksetquery.ini");
                            if (setquery == "1")
                            {
                                // Listed codes are logged with WriteLog_error_new and any other
                                // code with WriteLog_error, each with old_order, the pay code,
                                // Memo and the amount to two decimals. The same list appears in
                                // the pending branch below, so a code added to one list should be
                                // added to the other.
                                if (input.bankcode == "282" || input.bankcode == "286" || input.bankcode == "288" || input.bankcode == "290" || input.bankcode == "292" || input.bankcode == "293" ||
                                input.bankcode == "310" || input.bankcode == "311" || input.bankcode == "322" || input.bankcode == "325" || input.bankcode == "327" || input.bankcode == "328" ||
                                input.bankcode == "329" || input.bankcode == "335" || input.bankcode == "336" || input.bankcode == "338" || input.bankcode == "340" || input.bankcode == "341" ||
                                input.bankcode == "342" || input.bankcode == "345" || input.bankcode == "348" || input.bankcode == "353" || input.bankcode == "354" || input.bankcode == "356" ||
                                input.bankcode == "357" || input.bankcode == "358" || input.bankcode == "359" || input.bankcode == "360" || input.bankcode == "361" || input.bankcode == "365" || input.bankcode == "370" ||
                                input.bankcode == "371" || input.bankcode == "366" || input.bankcode == "367" || input.bankcode == "374" || input.bankcode == "376" || input.bankcode == "378" ||
                                input.bankcode == "379" || input.bankcode == "381" || input.bankcode == "382" || input.bankcode == "383" || input.bankcode == "385" || input.bankcode == "387" ||
                                input.bankcode == "388" || input.bankcode == "389" || input.bankcode == "391" || input.bankcode == "393" || input.bankcode == "394" || input.bankcode == "395" || input.bankcode == "396" ||
                                input.bankcode == "397" || input.bankcode == "405" || input.bankcode == "408" || input.bankcode == "409" || input.bankcode == "411" || input.bankcode == "412" ||
                                input.bankcode == "413" || input.bankcode == "414" || input.bankcode == "415" || input.bankcode == "416" || input.bankcode == "418" || input.bankcode == "419" ||
                                input.bankcode == "420" || input.bankcode == "421" || input.bankcode == "422" || input.bankcode == "423" || input.bankcode == "424" || input.bankcode == "425" ||
                                input.bankcode == "427" || input.bankcode == "428" || input.bankcode == "429")
                                    GLog.WriteLog_error_new(old_order, _payCode, input.Memo, input.Amount.ToString("F2"));
                                else
                                    GLog.WriteLog_error(old_order, _payCode, input.Memo, input.Amount.ToString("F2"));
                            }
                        }

                        // The timer is stopped before Dispose so no further tick runs. Disposing
                        // also disposes timer1 through components and ends the dialog.
                        timer1.Enabled = false;
                        Dispose(true);
                    }
                    else if (result == 2 || result == 3)
                    {
                        // Result 2 or 3 is a pending outcome. For 367, the part of msg after /,
                        // when present, is appended to Memo after ^.
                        if (input.bankcode == "367")
                        {
                            string[] jh = msg.Split('/');
                            if (jh.Length > 1) { input.Memo = input.Memo + "^" + jh[1]; }
                        }
                        else if (input.bankcode == "385" || input.bankcode == "395" || input.bankcode == "397" || input.bankcode == "428")  //BOC  CQRCB XZRCB YUNJING
                        {
                            if (input.TransType == TransType.Pay)
                            {
                                // For these banks a pending payment reply has the form
                                // text|detail: text becomes Ret.Msg and detail replaces Memo
                                // before logging. A reply without | is used whole, and Memo is
                                // left unchanged.
                                string[] jh = msg.Split('|'); //写入详细文件另备后用
                                if (jh.Length > 1)
                                {
                                    msg = jh[0];
                                    input.Memo = jh[1];
                                }
                            }
                        }

                        if (input.TransType == TransType.Pay)
                        {
                            // Unlike failures, pending payments are logged regardless of the
                            // needquery setting.
                            if (input.bankcode == "282" || input.bankcode == "286" || input.bankcode == "288" || input.bankcode == "290" || input.bankcode == "292" || input.bankcode == "293" ||
                                input.bankcode == "310" || input.bankcode == "311" || input.bankcode == "322" || input.bankcode == "325" || input.bankcode == "327" || input.bankcode == "328" ||
                                input.bankcode == "329" || input.bankcode == "335" || input.bankcode == "336" || input.bankcode == "338" || input.bankcode == "340" || input.bankcode == "341" ||
                                input.bankcode == "342" || input.bankcode == "345" || input.bankcode == "348" || input.bankcode == "353" || input.bankcode == "354" || input.bankcode == "356" ||
                                input.bankcode == "357" || input.bankcode == "358" || input.bankcode == "359" || input.bankcode == "360" || input.bankcode == "361" || input.bankcode == "365" || input.bankcode == "370" ||
                                input.bankcode == "371" || input.bankcode == "366" || input.bankcode == "367" || input.bankcode == "374" || input.bankcode == "376" || input.bankcode == "378" ||
                                input.bankcode == "379" || input.bankcode == "381" || input.bankcode == "382" || input.bankcode == "383" || input.bankcode == "385" || input.bankcode == "387" ||
                                input.bankcode == "388" || input.bankcode == "389" || input.bankcode == "391" || input.bankcode == "393" || input.bankcode == "394" || input.bankcode == "395" || input.bankcode == "396" ||
                                input.bankcode == "397" || input.bankcode == "405" || input.bankcode == "408" || input.bankcode == "409" || input.bankcode == "411" || input.bankcode == "412" ||
                                input.bankcode == "413" || input.bankcode == "414" || input.bankcode == "415" || input.bankcode == "416" || input.bankcode == "418" || input.bankcode == "419" ||
                                input.bankcode == "420" || input.bankcode == "421" || input.bankcode == "422" || input.bankcode == "423" || input.bankcode == "424" || input.bankcode == "425" ||
                                input.bankcode == "427" || input.bankcode == "428" || input.bankcode == "429")
                                GLog.WriteLog_error_new(old_order, _payCode, input.Memo, input.Amount.ToString("F2"));
                            else
                                GLog.WriteLog_error(old_order, _payCode, input.Memo, input.Amount.ToString("F2"));
                        }

                        // Status 03 tells the caller the outcome is unknown; the form then stops
                        // its timer and disposes itself, as on failure.
                        ret.status = "03";
                        ret.Msg = msg;
                        timer1.Enabled = false;
                        Dispose(true);
                    }
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // The same three codes as in the Load handler, for which cancelling does not exist.
            if (input.bankcode == "311" || input.bankcode == "327" || input.bankcode == "336") { return; }  //这些方式不存在取消功能

            // The button acts only from the 16th tick for most banks (cnt below 105) and from the
            // 5th tick for 415 (below 116), matching when timer1_Tick shows it. Clicking does not
            // close the form; it shows cancel texts, raises both static cancel flags and sets
            // li_flag so the tick stops overwriting lblStatus.
            if (cnt < 105 && input.bankcode != "415")
            {
                lblMsg.Text = "正在尝试取消交易，请稍等...";
                lblStatus.Text = "操作员关闭了查询界面,请让用户取消付款...";
                lblCloseWhenPay.Visible = false;
                label1.Visible = false;
                label2.Visible = false;
                label3.Visible = false;
                Config.IsCancelPay = true;
                Config.CancelPay = true;
                li_flag = 1;
            }
            // The 415 block does the same work with the earlier threshold; the bankcode tests make
            // the two blocks exclusive.
            if (cnt < 116 && input.bankcode == "415")
            {
                lblMsg.Text = "正在尝试取消交易，请稍等...";
                lblStatus.Text = "操作员关闭了查询界面,请让用户取消付款...";
                lblCloseWhenPay.Visible = false;
                label1.Visible = false;
                label2.Visible = false;
                label3.Visible = false;
                Config.IsCancelPay = true;
                Config.CancelPay = true;
                li_flag = 1;
            }
        }

        /// <summary>
        /// Number of status queries shown in lblStatus. It rises every third tick, so it reaches 40
        /// by the time cnt hits 0.
        /// </summary>
        private int cnt1 = 0;
        /// <summary>
        /// Set to 1 by btnExit_Click so that timer1_Tick leaves the cancel message in lblStatus.
        /// </summary>
        private int li_flag = 0;
        /// <summary>
        /// The caller's original FlowNo, captured by the constructor and used as the order key in
        /// the payment logs.
        /// </summary>
        private string old_order = "";
        private void FrmManager_in_KeyDown(object sender, KeyEventArgs e)
        {
            // Codes without cancel ignore every key here.
            if (input.bankcode == "311" || input.bankcode == "327" || input.bankcode == "336") { return; } //这些方式不存在取消功能

            // Escape follows the same thresholds as btnExit, but instead of changing texts it
            // raises the cancel flags and stops timer1; the form stays open until PayCallBack
            // disposes it.
            if (e.KeyCode == Keys.Escape && cnt < 105 && input.bankcode != "415")
            {
                Config.IsCancelPay = true;
                Config.CancelPay = true;
                // Stopping timer1 freezes lblTick and ends the once-per-second foreground calls.
                timer1.Enabled = false;
            }
            if (e.KeyCode == Keys.Escape && cnt < 116 && input.bankcode == "415")
            {
                Config.IsCancelPay = true;
                Config.CancelPay = true;
                timer1.Enabled = false;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While cnt is above 0, each tick counts one query on every third second and
            // decrements cnt. On the first tick cnt is 120, which is divisible by 3, so cnt1
            // becomes 1 and lblStatus shows 1 before cnt drops to 119. At 0 the counting stops,
            // but the handler keeps refreshing lblTick, the button and the window focus.
            if (cnt != 0)
            {
                if (cnt % 3 == 0)
                {
                    cnt1 = cnt1 + 1;
                }
                if (li_flag != 1)
                {
                    lblStatus.Text = "正在查询交易状态(" + cnt1.ToString() + "次)";
                }
                cnt--;
            }
            // lblTick shows the seconds remaining, 0 once the countdown has run out.
            lblTick.Text = cnt.ToString();
            // For 295, the tick itself ends the form once IsCancelPay is set, stopping the timer
            // and disposing just as PayCallBack does.
            if (input.bankcode == "295" && Config.IsCancelPay)  //特殊
            {
                timer1.Enabled = false;
                Dispose(true);
            }
            // 415 shows the cancel button from cnt 115 onward, and other codes from cnt 104,
            // except 311, 327 and 336, which never show it. These checks run on every tick,
            // including refunds and queries.
            if (cnt < 116 && input.bankcode == "415")
            {
                btnExit.Enabled = true; btnExit.Visible = true;
            }
            if (cnt < 105 && input.bankcode != "415" && input.bankcode != "327" && input.bankcode != "311" && input.bankcode != "336")
            {
                btnExit.Enabled = true; btnExit.Visible = true;
            }
            try
            {
                // Pulls the dialog to the foreground once per second by looking it up by title;
                // any exception from the lookup is swallowed so the countdown continues.
                IntPtr ptr = FindWindow(null, this.Text);//要判断的窗体名字、如果不能实现操作把name为空
                SetForegroundWindow(ptr);//让句柄为ptr的窗体获得焦点
            }
            catch
            { }
        }

        #region 设计器生成的代码

        private IContainer components;
        private Panel pnlMain;

        private Label lblCloseWhenPay;
        private Label lblMsg;
        private Label lblStatus;
        private Label lblTick;
        /// <summary>
        /// Interval 1000 ms; it is created inside the components container, so Dispose below also
        /// disposes it.
        /// </summary>
        private Timer timer1;
        private PictureBox pictureBox1;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Hidden and disabled at load and shown by timer1_Tick; its Alt+N mnemonic still reaches
        /// btnExit_Click, which enforces the same thresholds.
        /// </summary>
        private Button btnExit;
        /// <summary>
        /// The ESC cancel hint, hidden for codes that have no cancel and for refunds.
        /// </summary>
        private Label label3;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // PayCallBack and the 295 case in timer1_Tick call Dispose(true) directly instead of
            // Close; components holds timer1, so the timer is disposed here before the base class
            // releases the window.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblCloseWhenPay = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTick = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            this.pnlMain.Controls.Add(this.label3);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.pictureBox1);
            this.pnlMain.Controls.Add(this.lblCloseWhenPay);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblStatus);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(640, 468);
            this.pnlMain.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("宋体", 16F);
            this.label3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Location = new System.Drawing.Point(64, 251);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 22);
            this.label3.TabIndex = 24;
            this.label3.Text = "(按ESC取消)";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(398, 332);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(83, 38);
            this.btnExit.TabIndex = 23;
            this.btnExit.Text = "取消(&N)";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("宋体", 16F);
            this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(63, 220);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(428, 22);
            this.label2.TabIndex = 21;
            this.label2.Text = "请与顾客确认支付结果！以支付结果为准！";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 16F);
            this.label1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(64, 196);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 22);
            this.label1.TabIndex = 20;
            this.label1.Text = "2、...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::EVMETOR.UnionPay.Properties.Resources.JALVINOPay;
            this.pictureBox1.Location = new System.Drawing.Point(21, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(168, 50);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // lblCloseWhenPay
            // 
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseWhenPay.Font = new System.Drawing.Font("宋体", 16F);
            this.lblCloseWhenPay.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblCloseWhenPay.Location = new System.Drawing.Point(64, 176);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new System.Drawing.Size(131, 22);
            this.lblCloseWhenPay.TabIndex = 14;
            this.lblCloseWhenPay.Text = "1、输入密码";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 16F);
            this.lblMsg.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblMsg.Location = new System.Drawing.Point(62, 154);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(527, 22);
            this.lblMsg.TabIndex = 17;
            this.lblMsg.Text = "顾客正在支付中，可能在进行如下操作，请耐心等待!";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("宋体", 16F);
            this.lblStatus.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblStatus.Location = new System.Drawing.Point(72, 105);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(186, 22);
            this.lblStatus.TabIndex = 15;
            this.lblStatus.Text = "正在查询交易状态";
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 16F);
            this.lblTick.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblTick.Location = new System.Drawing.Point(324, 105);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(21, 22);
            this.lblTick.TabIndex = 18;
            this.lblTick.Text = "0";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmManager_in
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(640, 468);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmManager_in";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmManager_in";
            this.Load += new System.EventHandler(this.FrmManager_in_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmManager_in_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
