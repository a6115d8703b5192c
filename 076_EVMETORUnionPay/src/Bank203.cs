/*
 * Drives a card and QR-code payment terminal through one native call, misposTrans. Request turns a
 * BankParm transaction type into a one-letter code. CallMeth then fills a fixed-width input
 * struct, makes the call, and reads the fixed-width output struct back into a BankParm. Text
 * crosses the boundary as space-padded char arrays built by fun and Space, and results are decoded
 * by trimming trailing NUL characters. A successful payment returns a slash-separated Memo that a
 * later cancel or return must pass back in, so that format links the two calls. CallMeth also
 * shows dialogs, deletes and writes files, and logs through GLog.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Every transaction reaches the terminal through CallMeth; Request only chooses the code, and
    /// the two nested structs fix the byte layout exchanged with the native library.
    /// </summary>
    public class Bank203 : BankBase
    {
        //调用pos接口
        [DllImport(@"c:\gmc\KeeperClient.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Sets the inherited BankCode and BankName; nothing else is initialised here.
        /// </summary>
        public Bank203()
        {
            this.BankCode = "203";
            this.BankName = "华星数码工行接口V3.10";
        }

        /// <summary>
        /// 根据交易类型发出交易
        /// </summary>
        /// <param name="input">交易输入参数</param>
        /// <returns>交易输出参数</returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType maps to a one-letter code that CallMeth switches on.
            // PrintLast and PrintTheTrans share P and differ only by whether input.ReferenceNo is
            // filled. Any other type returns a new BankParm carrying only a message, without
            // calling the terminal.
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
                case TransType.SignIn://签到
                    return this.CallMeth(input, "A");
                case TransType.PrintLast://打印上笔交易
                case TransType.PrintTheTrans://打印指定交易
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    BankParm UndefinedTrans = new BankParm();
                    UndefinedTrans.MessageText = "没有此接口";
                    return UndefinedTrans;
            }
        }

        /// <summary>
        /// Pads str on the right with spaces to len characters and returns the chars, giving the
        /// fixed-width text the struct fields expect: fun(12, "1234") yields 1234 followed by eight
        /// spaces. A longer string is returned at full length, not cut.
        /// </summary>
        private char[] fun(int len, String str)
        {
            String padded = str.PadRight(len, ' ');
            return padded.ToCharArray();
        }


        /// <summary>
        /// POS调用
        /// </summary>
        /// <param name="input">交易输入参数</param>
        /// <param name="ls_transType">交易类型代码</param>
        /// <returns>交易输出参数</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // outputParm starts with Response 0, so every early return below reports failure; only
            // the success branch near the end sets Response to 1.
            BankParm outputParm = new BankParm();
            MIS_POS_STR str_input = new MIS_POS_STR();
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();
            String ls_amount = string.Empty;                // 交易金额
            outputParm.Response = 0;
            String ls_pos = string.Empty;
            String ls_oper = string.Empty;
            string fileName = @"c:\gmc\ICBCPRTTKT.txt";
            
            
            // IDs are trimmed and right-padded to 20 characters before being copied into platId
            // and operId. An ID longer than 20 after trimming gives Space a negative count, and
            // the call throws.
            ls_pos = input.PosID.Trim() + this.Space(20 - input.PosID.Trim().Length);
            ls_oper = input.OperID.Trim() + this.Space(20 - input.OperID.Trim().Length);
            str_input.platId = new char[20];
            str_input.platId = fun(20, ls_pos);
            str_input.operId = new char[20];
            str_input.operId = fun(20, ls_oper);

            String ls_today;
            ls_today = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_today = ls_today + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            ls_amount = "".PadRight(12, '0');

            // ls_pay becomes the fourth Memo field on success: 01 for an ordinary payment, 02 to
            // 04 for QR payments. Cancel and return never change it, so their Memo carries the
            // default 00.
            String ls_pay = "00";
            String des = "";

            switch (ls_transType)
            {
                case "C":   // 消费
                    outputParm.TransType = TransType.Pay;
                    // 交易金额
                    int amountvalue1 = Convert.ToInt32(input.Amount * 100);
                    // Amount is sent in cents as 12 zero-padded digits: 12.34 becomes 1234 and
                    // then 000000001234.
                    ls_amount = amountvalue1.ToString().PadLeft(12, '0');

                    // Code 05 is used for the ordinary payment choice; the QR branch below
                    // replaces it with 46.
                    str_input.transType = fun(2, "05");
                    str_input.transAmount = fun(12, ls_amount);

                    // The dialog asks the operator how to pay. An empty bankNo means nothing was
                    // chosen, and that case returns after a message box, leaving MessageText
                    // empty.
                    FrmBankchoose029 frmbankchoose029 = new FrmBankchoose029();
                    frmbankchoose029.ShowDialog();
                    string aaa = frmbankchoose029.bankNo;
                    if (string.IsNullOrEmpty(aaa))
                    {
                        MessageBox.Show("未选择交易方式！");

                        return outputParm;


                    }

                    // The ordinary-payment choice keeps code 05 with tag 01 and skips all QR
                    // handling.
                    if (aaa == "普通支付01")
                    {
                        ls_pay = "01";

                        str_input.transType = fun(2, "05");

                        break;
                    }


                    // Any other choice is read as text with the scanned code after the first
                    // slash, and bb[1] is that code.
                    ls_pay = "02";
                    string[] bb = aaa.Split('/');
                    des = bb[1];


                    // The code is trimmed and padded to 50 characters for QRCardNo, and code 46
                    // marks the request as a QR payment.
                    str_input.QRCardNo = fun(50, des.Trim() + this.Space(50 - des.Trim().Length)); ;

                    str_input.transType = fun(2, "46");

                    // Util.confirmPayType classifies the scanned code. An empty result ends the
                    // call with a message, while 支付宝, 微信 and 银联码 set tags 02, 03 and 04. Any other
                    // non-empty result keeps the preset 02.
                    string business = Util.confirmPayType(des);
                    if (string.IsNullOrEmpty(business) || business == "")
                    {
                        outputParm.MessageText = "只支持微信支付宝银联二维码！";

                        return outputParm;
                    }
                    if (business == "支付宝")
                    {
                        ls_pay = "02";
                    }

                    if (business == "微信")
                    {
                        ls_pay = "03";
                    }
                    if (business == "银联码")
                    {
                        ls_pay = "04";
                    }


                    break;
                // Cancel and return share one path. Which of them is sent is decided further down
                // from the age of the original transaction, not from the code passed in.
                case "D":   // 取消
                case "R":   // 退货
                    outputParm.TransType = TransType.Cancel;



                    ls_today = input.OperDate.Date.Year.ToString() + input.OperDate.Date.Month.ToString().PadLeft(2, '0') + input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                    ls_today = ls_today + input.OperDate.Date.Hour.ToString().PadLeft(2, '0') + input.OperDate.Date.Minute.ToString().PadLeft(2, '0') + input.OperDate.Date.Second.ToString().PadLeft(2, '0');
                    // Counts whole days between today and OperDate: 0 for a same-day transaction,
                    // 1 or more for earlier ones, and a negative number if OperDate lies in the
                    // future.
                    int ld_day = (DateTime.Now.Date - input.OperDate.Date).Days;

                    int amountsvalue = Convert.ToInt32(input.Amount * 100);
                    // The refund amount is encoded like the payment, as cents in 12 zero-padded
                    // digits.
                    ls_amount = amountsvalue.ToString().PadLeft(12, '0');

                    // Memo is the reference/date/terminal/pay string produced by a successful
                    // payment at line 424. A memo with fewer than four parts is rejected with an
                    // error message.
                    String[] strqr22 = input.Memo.Split('/');
                    if (strqr22.Length < 4)
                    {
                        outputParm.MessageText = "请确认您是否输入有误!";
                        return outputParm;
                    }
                    // The fourth Memo field is the tag stored by the original payment. Tags 02, 03
                    // and 04 take the QR refund with code 47. Any other value, including 01 and
                    // the 00 of a cancel or return Memo, uses code 04 with no extra input.
                    object biaoshi = strqr22[3].Trim();
                    if (biaoshi.ToString() == "02" || biaoshi.ToString() == "03" || biaoshi.ToString() == "04")
                    {
                        // The operator must type the QR refund details; an empty entry stops the
                        // call after a message box.
                        FrmBankchooseretinput029 frmbankchooseretinput029 = new FrmBankchooseretinput029();
                        frmbankchooseretinput029.ShowDialog();
                        string qrstr = frmbankchooseretinput029.retinfo;
                        if (string.IsNullOrEmpty(qrstr))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");

                            return outputParm;


                        }

                        // The QR refund input must be "card/order". Input with no '/' is rejected
                        // with a message.
                        String[] qrstr1 = qrstr.Split('/');
                        if (qrstr1.Length < 2)
                        {
                            MessageBox.Show("请确认您是否输入有误!");
                            return outputParm;
                        }

                        // QRCardNo and QROrderNo take the two parts of the operator input, each
                        // padded to 50 characters.
                        str_input.transType = fun(2, "47");
                        str_input.QRCardNo = fun(50, qrstr1[0]);
                        str_input.QROrderNo = fun(50, qrstr1[1]);


                    }
                    else
                    {
                        str_input.transType = fun(2, "04");
                    }
                    // 交易金额

                    if (ld_day >= 0 && ld_day < 1)
                    {
                        // A same-day transaction is sent as Cancel, with the original reference
                        // and date taken from the Memo.
                        outputParm.TransType = TransType.Cancel;

                        str_input.transAmount = fun(12, ls_amount);
                        // The Memo must be longer than 18 characters. An eight-character
                        // reference, a slash, an eight-character date and a slash already use 18,
                        // so a shorter Memo cannot hold the fields read here.
                        if (input.Memo.Length > 18)
                        {
                            str_input.ReferNo = fun(8, strqr22[0].ToString());
                            str_input.TransDate = fun(8, strqr22[1].ToString());
                        }
                        else
                        {
                            outputParm.MessageText = "请确认您是否输入有误!";
                            return outputParm;
                        }
                    }
                    else
                    {
                        // Older and future-dated transactions are sent as Return. A return also
                        // carries the original terminal number from the third Memo field.
                        outputParm.TransType = TransType.Return;

                        str_input.transAmount = fun(12, ls_amount);
                        if (input.Memo.Length > 18)
                        {
                            str_input.ReferNo = fun(8, strqr22[0].ToString());
                            str_input.TransDate = fun(8, strqr22[1].ToString());
                            str_input.TerminalId = fun(15, strqr22[2].ToString());
                        }
                        else
                        {
                            outputParm.MessageText = "请确认您是否输入有误!";
                            return outputParm;
                        }
                    }

                    break;

                // A balance query sends code 10; apart from the two IDs, no other input field is
                // set.
                case "I":   // 余额查询
                    outputParm.TransType = TransType.Query;
                    str_input.transType = fun(2, "10");
                    break;
                // Settlement sends code 15 with only the IDs.
                case "0":   // 结算
                    outputParm.TransType = TransType.Settle;
                    str_input.transType = fun(2, "15");
                    break;
                // Printing sends code 13. When ReferenceNo is empty, ReferNo is left unset.
                case "P":   // 打印
                    outputParm.TransType = TransType.PrintLast;
                    str_input.transType = fun(2, "13");
                    if (input.ReferenceNo.Length > 0)
                    {
                        // Only the first 8 characters are sent. A shorter ReferenceNo is sent
                        // padded with spaces.
                        str_input.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                    }
                    break;
                // Sign-in sends code 09, and its result is labelled TransType.Query.
                case "A":
                    outputParm.TransType = TransType.Query;
                    str_input.transType = fun(2, "09");
                    break;
                // Reached only when CallMeth is called directly with a code that Request never
                // passes.
                default:
                    outputParm.MessageText = "没有此交易类型";
                    return outputParm;
            }



            try
            {
                // The receipt file is removed before the call, so a file found at fileName
                // afterwards was not left over from an earlier transaction. This same path is
                // returned as PrintFile.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }


                // Both structs are marshaled in and out by reference. Exceptions from the file
                // delete or from loading the native library land in the catch, which ends the call
                // with the error text.
                misposTrans(ref str_input, ref str_output);
            }
            catch(Exception ex)
            {
                string strerror000 = "连接银联pos失败:" + ex.Message;
                outputParm.MessageText = strerror000;



                return outputParm;
            }



            string RETURN_MESSAGE, Response_Code, ls_cardNo, ls_amount1, ls_referenceNo, ls_date, ls_terminalId,qrcardNo1;


            // new char[1] is a single NUL, so TrimEnd strips the NUL padding of the fixed-size
            // buffer, and Trim then removes spaces.
            String rspMessage = new String(str_output.RspMessage);
            RETURN_MESSAGE = rspMessage.TrimEnd(new char[1]).Trim();
            GLog.WriteLog(RETURN_MESSAGE.ToString());
            String rspCode = new String(str_output.RspCode);
            Response_Code = rspCode.TrimEnd(new char[1]).Trim();


            // Both branches log the same parsed fields; only the success branch turns an empty
            // amount into twelve zeros. The logged amount is the one sent in str_input, not one
            // returned by the terminal.
            if (Response_Code == "00")
            {


                string cardNo = new String(str_output.CardNo);
                ls_cardNo = cardNo.TrimEnd(new char[1]).Trim();

                string transAmount = new String(str_input.transAmount);
                ls_amount1 = transAmount.TrimEnd(new char[1]).Trim();
                if (ls_amount1.Trim() == "")
                {
                    ls_amount1 = "000000000000";
                }

                string referNo = new String(str_output.ReferNo);
                // The reference is padded with zeros to eight characters, so 1234 becomes 12340000
                // and an empty reference becomes 00000000.
                ls_referenceNo = referNo.TrimEnd(new char[1]).Trim().PadRight(8, '0');


                string transDate = new String(str_output.transdate);
                ls_date = transDate.TrimEnd(new char[1]).Trim();

                string terminalId = new String(str_output.TerminalId);
                ls_terminalId = terminalId.TrimEnd(new char[1]).Trim();


                string qrCardNo = new String(str_output.QRCardNo);
                // Only the last four characters of the QR card number and of the card number reach
                // the log.
                qrcardNo1 = GetLastStr(qrCardNo.TrimEnd(new char[1]), 4);



                GLog.WriteLog(
                    " 参数1：" + Response_Code +
                    " 参数2：" + RETURN_MESSAGE +
                    " 参数3：" + GetLastStr(ls_cardNo, 4) +
                    " 参数4：" + ls_amount1 +
                    " 参数5：" + ls_referenceNo +
                    " 参数6：" + ls_date +
                    " 参数7：" + ls_terminalId +
                    " 参数8：" + qrcardNo1);
            }
            else
            {

                // Parsing here matches the success branch, so failure log lines have the same
                // layout.
                string cardNo = new String(str_output.CardNo);
                ls_cardNo = cardNo.TrimEnd(new char[1]).Trim();

                string transAmount = new String(str_input.transAmount);
                ls_amount1 = transAmount.TrimEnd(new char[1]).Trim();

                string referNo = new String(str_output.ReferNo);
                ls_referenceNo = referNo.TrimEnd(new char[1]).Trim().PadRight(8, '0');


                string transDate = new String(str_output.transdate);
                ls_date = transDate.TrimEnd(new char[1]).Trim();



                string terminalId = new String(str_output.TerminalId);
                ls_terminalId = terminalId.TrimEnd(new char[1]).Trim();


                string qrCardNo = new String(str_output.QRCardNo);
                qrcardNo1 = GetLastStr(qrCardNo.TrimEnd(new char[1]), 4);


                GLog.WriteLog(
                    " 参数1：" + Response_Code +
                    " 参数2：" + RETURN_MESSAGE +
                    " 参数3：" + GetLastStr(ls_cardNo, 4) +
                    " 参数4：" + ls_amount1 +
                    " 参数5：" + ls_referenceNo +
                    " 参数6：" + ls_date +
                    " 参数7：" + ls_terminalId +
                    " 参数8：" + qrcardNo1);
            }

            // returnbank.txt beside the executable is overwritten with the latest response message
            // on every call that gets past the terminal call, whether or not it succeeded.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", RETURN_MESSAGE + "----华星数码建行测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", RETURN_MESSAGE + "----华星数码建行测试日志");
            }



            // Response code 00 is the only outcome treated as success.
            if (Response_Code == "00")
            {

                // Payment, cancel and return hand back transaction details. Query, settlement,
                // printing and sign-in report success with an empty card number, reference and
                // Memo and an amount of 0.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardNo = new String(str_output.CardNo);
                    ls_cardNo = cardNo.TrimEnd(new char[1]).Trim();

                    string transAmount = new String(str_input.transAmount);
                    ls_amount1 = transAmount.TrimEnd(new char[1]).Trim();
                    if (ls_amount1.Trim() == "")
                    {
                        ls_amount1 = "000000000000";
                    }

                    string referNo = new String(str_output.ReferNo);
                    ls_referenceNo = referNo.TrimEnd(new char[1]).Trim().PadRight(8, '0');


                    string transDate = new String(str_output.transdate);
                    ls_date = transDate.TrimEnd(new char[1]).Trim();

                    // An empty card number from the terminal is replaced with nineteen nines.
                    if (ls_cardNo.Trim() == "")
                    {
                        ls_cardNo = "9999999999999999999";
                    }
                    string terminalId = new String(str_output.TerminalId);
                    ls_terminalId = terminalId.TrimEnd(new char[1]).Trim();


                    string qrCardNo = new String(str_output.QRCardNo);


                    decimal ss = Math.Round(Convert.ToDecimal(ls_amount1) / 100, 2);


                    // The Memo is reference/date/terminal/tag/999. A later cancel or return splits
                    // it on slashes and reads the first four parts, so changing this order, or a
                    // slash inside a field, breaks that lookup.
                    string data = ls_referenceNo + "/" + ls_date + "/" + ls_terminalId + "/" + ls_pay + "/" + "999";


                    outputParm.Response = 1; // 交易成功
                    outputParm.CardNo = ls_cardNo;  // 卡号
                    // The amount returned is the requested input.Amount, not the amount parsed
                    // from the response.
                    outputParm.Amount = input.Amount;// 金额
                    outputParm.ReferenceNo = ls_referenceNo;  // 参考号
                    outputParm.PrintFile = fileName;// 小票存放路径
                    outputParm.OperID = input.OperID;    //操作员号
                    outputParm.OperName = input.OperName;   // 操作员姓名
                    outputParm.Memo = data;   // 备注
                    outputParm.MessageText = "";    // 前台界面作为显示的金额不足，显示0的请定义为空  
                }
                else
                {
                    outputParm.Response = 1; // 交易成功
                    outputParm.CardNo = "";  // 卡号
                    outputParm.Amount = 0;// 金额
                    outputParm.ReferenceNo = "";  // 参考号
                    outputParm.PrintFile = fileName;// 小票存放路径
                    outputParm.OperID = input.OperID;    //操作员号
                    outputParm.OperName = input.OperName;   // 操作员姓名
                    outputParm.Memo = "";   // 备注
                    outputParm.MessageText = "";    // 前台界面作为显示的金额不足，显示0的请定义为空  
                }
            }
            else
            {
                // Failure keeps Response 0 and puts the response code followed by the terminal
                // message into MessageText.
                outputParm.MessageText = "交易失败，响应码：" + Response_Code + RETURN_MESSAGE;
            }

            return outputParm;
        }
        /// <summary>
        /// Builds a string of count spaces. Zero gives an empty string, and a negative count makes
        /// PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            String str = string.Empty.PadLeft(count, ' ');
            return str;

        }

        /// <summary>
        /// 方法-取后几位数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters: GetLastStr("ABCDEFGH", 4) gives EFGH. A string of
            // num characters or fewer comes back unchanged.
            int lennum = 0;
            if (str.Length > num)
            {
                lennum = str.Length - num;
                str = str.Substring(lennum, num);
            }



            return str;
        }

        #region 调用Dll接口使用的结构体
        /// <summary>
        /// 返回参数结构体
        //  MIS_POS_RESTR
        ///@brief 返回参数结构，函数返回值定义参考函数返回值部分。
    ///typedef struct __MIS_POS_RESTR
    ///{
    ///	//交易类型
    ///	char TransType[2];
    ///	// 卡号
    ///	char CardNo[19];
    ///	// 交易金额，单位分
    ///	char TransAmount[12];
    ///	//小费金额，作废
    ///	char TipAmount[12];
    ///	//交易时间HHMMSS
    ///	char transTime[6];
    ///	//交易日期 YYYYMMDD
    ///	char transdate[8];
    ///	//卡有效期 YYMM
    ///	char ExpDate[4];
    ///	//2磁道数据
    ///	char track2[37];
    ///	//3磁道数据
    ///	char track3[104];
    ///	//自定义系统参考号
    ///	char ReferNo[8];
    ///	//授权号
    ///	char AuthNo[6];
    ///	//响应码
    ///	char RspCode[2];
    ///	//自定义终端号
    ///	char TerminalId[15];
    ///	//自定义商户号
    ///	char MerchantId[12];
    ///	//银联商户号
    ///	char YLMerchantId[15];
    ///	//分期期数
    ///	char InstallmentTimes[2];
    ///	//二维码标签数据
    ///	char TCData[256];
    ///	//商户 英文名称，用于打印
    ///	char MerchantNameEng[50];
    ///	//商户 中文名称，用于打印
    ///	char MerchantNameChs[40];
    ///	//终端柜员号
    ///	char TerminalTraceNo[6];
    ///	//终端批次号，当终端批次号变化时、表示进行了计算机结算
    ///	char TerminalBatchNo[6];
    ///	//iic卡ID，银联卡固定填写为 “0050”
    ///	char IcCardId[4];
    ///	//发卡行名称
    ///	char BankName[20];
    ///	//交易类型名称
    ///	char TransName[20];
    ///	//卡类型名称
    ///	char CardType[20];
    ///	//交易的 tlv或者tag数据，8583的55域。
    ///	//（交易成功情况下返回此字段，其它情况下返回不正确的tlv数据特继续存储此字段主要为了能够根据交易的详细信息查询交易金额等情况下用）
    ///	char TotalInfo[800];
    ///	//交易的返回消息
    ///	char RspMessage[100];
    ///	//备注信息，用于得到电子签购单的扩展信息
    ///	char Remark[300];
    ///	//原始交易查询号 char WTrace[24];
    ///	//交易发起时刷卡机的AIDDAT
    ///	char AIDDAT[34];
    ///	//交易发起时刷卡机的APPLBL
    ///	char APPLBL[20];
    ///	//交易发起时刷卡机的APPNAM
    ///	char APPNAM[20];
    ///	//电子签名返回消息 长度为32
    ///	char ElecTotal[32];
    ///	//利润返佣后实际的交易金额
    ///	char SettleAmount[12];
    ///	//二维码卡号
    ///	char QRCardNo[50];
    ///	//对账信息
    ///	char QRMemo[300];
    ///	//包名（作保留字用 发卡机构服务用于确认唯一性，用户最好自定义）
    ///	char platId[20];
    ///	//用户名（作保留字用）
    ///	char operId[20];
    ///}MIS_POS_RESTR;
        /// </summary>

        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// Fields are marshaled in declaration order as fixed arrays of SizeConst characters,
            /// matching the C layout in the summary, so their order and sizes must stay in step
            /// with it. CallMeth reads RspCode, RspMessage, CardNo, ReferNo, transdate, TerminalId
            /// and QRCardNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]//2
            public char[] TransType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]//19
            public char[] CardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]//12
            public char[] TransAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]//12
            public char[] TipAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]//6
            public char[] transTime;

            /// <summary>
            /// transdate becomes the second Memo field, which a later cancel or return sends back
            /// as TransDate.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]//8
            public char[] transdate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]//4
            public char[] ExpDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]//37
            public char[] track2;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]//104
            public char[] track3;

            /// <summary>
            /// ReferNo becomes the first Memo field and the returned ReferenceNo after zero-padding
            /// to eight characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]//8
            public char[] ReferNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]//6
            public char[] AuthNo;

            /// <summary>
            /// RspCode 00 is the only value CallMeth accepts as success.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]//2
            public char[] RspCode;

            /// <summary>
            /// TerminalId becomes the third Memo field, which a later return sends back.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]//15
            public char[] TerminalId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]//12
            public char[] MerchantId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]//15
            public char[] YLMerchantId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]//2
            public char[] InstallmentTimes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]//256
            public char[] TCData;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]//50
            public char[] MerchantNameEng;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]//40
            public char[] MerchantNameChs;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]//6
            public char[] TerminalTraceNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]//6
            public char[] TerminalBatchNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]//4
            public char[] IcCardId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] BankName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] TransName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] CardType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]//800
            public char[] TotalInfo;

            /// <summary>
            /// RspMessage is logged, written to returnbank.txt and, on failure, appended to
            /// MessageText.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]//100
            public char[] RspMessage;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]//300
            public char[] Remark;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]//24
            public char[] WTrace;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]//34
            public char[] AIDDAT;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] APPLBL;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] APPNAM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]//32
            public char[] ElecTotal;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]//12
            public char[] SettleAmount;

            /// <summary>
            /// Only the last four characters of QRCardNo are logged.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]//50
            public char[] QRCardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]//300
            public char[] QRMemo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] platId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] operId;

        }

        /// <summary>
        /// 输入参数结构体
        /// MIS_POS_STR
        ///@brief 输入参数结构。
    ///typedef struct __MIS_POS_STR {
    ///	//交易类型
    ///	char transType[2];
    ///	//功能码
    ///	char funcid[4];
    ///	//交易金额（单位分）
    ///	char transAmount[12];
    ///	//小费金额（未启用，忽略）
    ///	char TipAmount[12];
    ///	//交易日期YYYYMMDD
    ///	char TransDate[8];
    ///	//原交易系统参考号
    ///	char MisTraceno[6];
    ///	//卡号（未启用，忽略）
    ///	char CardNo[19];
    ///	//卡有效期
    ///	char ExpDate[4];
    ///	//2磁道（未启用，忽略）
    ///	char track2[37];
    ///	//3磁道号（未启用，忽略）
    ///	char track3[104];
    ///	//系统参考号
    ///	char ReferNo[8];
    ///	//授权号
    ///	char AuthNo[6];
    ///	//原交易银行参考号
    ///	char Multild[12];
    ///	//终端号
    ///	char TerminalId[15];
    ///	//分期付款标志（未启用，忽略）
    ///	char InstallmentTimes[2];
    ///	//输入参数数据（用于交易类型内包含PreInput类型，预览上笔交易收单信息）
    ///	char PreInput[256];
    ///	//附加数据，单双倍积分时填入积分商户号（用于交易类型内包含双倍积分用户录入的商户号）
    ///	char AddDatas[256];
    ///	//二维码卡号，用户输入的二维码
    ///	char QRCardNo[50];
    ///	//二维码支付方待支付编码（帮商户进行服务器查单使用）
    ///	char QROrderNo[50];
    ///	//包名（发卡机构服务用于确认唯一性，用户自定义）
    ///	char platId[20];
    ///	//用户名
    ///	char operId[20];
    ///} MIS_POS_STR;
        /// </summary>
        public struct MIS_POS_STR
        {

            /// <summary>
            /// Uses the same marshaling rules as the output struct. CallMeth sets transType on
            /// every path that reaches the call. It sets the other fields only for the cases that
            /// need them.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]//2
            public char[] transType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]//4
            public char[] funcid;

            /// <summary>
            /// Amount in cents as 12 zero-padded digits, set only for payment, cancel and return.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]//12
            public char[] transAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]//12
            public char[] TipAmount;

            /// <summary>
            /// Carries the second Memo field for cancel and return.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]//8
            public char[] TransDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]//6
            public char[] MisTraceno;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]//19
            public char[] CardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]//4
            public char[] ExpDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]//37
            public char[] track2;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]//104
            public char[] track3;

            /// <summary>
            /// Carries the first Memo field for cancel and return, or the reference to print for
            /// code 13.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]//8
            public char[] ReferNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]//6
            public char[] AuthNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]//12
            public char[] Multild;

            /// <summary>
            /// Filled only for a return, from the third Memo field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]//15
            public char[] TerminalId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]//2
            public char[] InstallmentTimes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]//256
            public char[] PreInput;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]//256
            public char[] AddDatas;

            /// <summary>
            /// Holds the scanned code for a QR payment, or the part before the slash in the
            /// operator's refund input.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]//50
            public char[] QRCardNo;

            /// <summary>
            /// Filled only for a QR refund, from the part after the slash.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]//50
            public char[] QROrderNo;

            /// <summary>
            /// platId and operId carry PosID and OperID, each padded to 20 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] platId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]//20
            public char[] operId;
        }
        #endregion
    }
}
