/*
 * Drives a card-and-QR payment terminal through one native call, DoBankTrans, from NlMisPos.dll.
 * Request maps each POS transaction type to a one-letter code and hands it to CallMeth. CallMeth
 * decides card or QR (payType "01" or "02") and may turn a scanned "11" payment into verification
 * "M" of an earlier order. It then builds the tagged TvValue request in Nl_MIS_POS_STR, makes the
 * call and reads the reply from Nl_MIS_POS_RESTR. A successful pay, cancel or return yields a Memo
 * of trace/reference/time/platform/serial, which a later cancel or return splits back apart by
 * position, so both ends must keep that field order.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO.Ports;

namespace EVMETOR.UnionPay
{
    public class Bank410 : BankBase
    {
        /// <summary>
        /// Request block passed by reference to the native call. With the default sequential layout
        /// and ANSI string marshaling, each ByValTStr field becomes an inline character buffer
        /// sized by its SizeConst, so field order and sizes must match what the native side
        /// expects. TvValue carries the request as three-digit tags, each followed by its value and
        /// usually closed by '|'.
        /// </summary>
        public struct Nl_MIS_POS_STR
        {
            //--应用版本号 8583 1983
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string AppId;
            //--交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string TransType;
            //--商户ID
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string PersonNo;
            //--终端ID
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string SerialNo;
            //--Tag+长度+值，
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string TvValue;

            //--备注
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string Note;
        }

        /// <summary>
        /// Reply block filled by the native call. Its buffers come back padded with NUL characters,
        /// which is why RespCode is trimmed of '\0' before it is compared. CallMeth finds reply
        /// fields in TvValue by searching for "|011", "|012", "|002" and "|037".
        /// </summary>
        public struct Nl_MIS_POS_RESTR
        {
            //--应用版本号 8583 1983
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string AppId;
            //--交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string TransType;
            //--应答码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string RespCode;
            //--应答码信息
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 0x41)]
            public string RespMsg;
            //--Tag+长度+值，
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string TvValue;
            //--打印模板
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public string PrintFile;

            //--备注
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string Note;
        }

        /// <summary>
        /// The DLL is loaded from this fixed path, and a missing DLL surfaces as an exception that
        /// CallMeth catches. The UInt32 result is not read; success is judged only by RespCode.
        /// </summary>
        [DllImport("C:\\gmc\\NlMisPos.dll")]
        private static extern UInt32 DoBankTrans(ref Nl_MIS_POS_STR str_input, ref Nl_MIS_POS_RESTR str_output);

        public Bank410()
        {
            BankCode = "410";
            BankName = "新大陆MISPOS(ver1.0)";
            NeedRefNo = false;

        }
        /// <summary>
        /// Cancel and Return get different codes but reach the same branch of CallMeth, where a
        /// card refund is re-decided by the age of the original transaction. Both print types map
        /// to "P", and there ReferenceNo chooses between them. Any other type returns a BankParm
        /// carrying only a message.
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
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds and sends one terminal transaction for a code from Request, or "M" when a payment
        /// is diverted into verification. Every early exit returns output with Response 0 and a
        /// MessageText; Response becomes 1 only when the terminal answers "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            Nl_MIS_POS_STR str_input = new Nl_MIS_POS_STR();
            Nl_MIS_POS_RESTR str_output = new Nl_MIS_POS_RESTR();

            output.Response = 0;

            string Paltform = "银联卡";
            // "01" marks card handling and "02" QR. The refund branch and the failure logging both
            // depend on it, so each path below sets it before the switch.
            string payType = "";//ls_transType=="M"的情况，需确认交易类型


           

            // With AutoFlag "2" the cashier picks the method in a dialog. An empty choice cancels,
            // the bank-card choice clears PayCode, and anything else takes the QR code read by the
            // dialog. The next block then re-derives Paltform and payType from the resulting
            // PayCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                string bankNo = frm.bankNo;

                if (string.IsNullOrEmpty(bankNo))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;

                }
                else
                {
                    if (bankNo == "银行卡")
                    {
                        input.PayCode = "";
                        payType = "01";
                    }
                    else
                    {
                        input.PayCode = frm.QrCode;
                        payType = "02";
                    }
                }
            }



            // A non-empty PayCode is a QR payment whose platform comes from Util.confirmPayType,
            // and an empty result rejects the code. This check runs before the "11" block below,
            // so PayCode "11" only gets there when confirmPayType returns a platform for it.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (!string.IsNullOrEmpty(input.PayCode))
                {
                    payType = "02";


                    Paltform = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(Paltform) || Paltform == "")
                    {
                        output.MessageText = "只支持微信支付宝银联数字人民币二维码！";
                        return output;
                    }
                }
                else
                {
                    Paltform = "银联卡";
                    payType = "01";
                }
            }




            // Refunds read the platform from the fourth '/' field of the original Memo. The four
            // QR platform names select QR handling; anything else is treated as card. A Memo with
            // fewer than four fields throws IndexOutOfRangeException here.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] metemp = input.Memo.Split(new char[] { '/' });
                Paltform = metemp[3];//退款撤销时的支付平台

                if (Paltform == "支付宝" || Paltform == "微信" || Paltform == "银联二维码" || Paltform == "数字人民币")
                {
                    payType = "02";
                }
                else
                {
                    payType = "01";
                }
            }

            // Balance query, settlement, printing and sign-in are always sent as card operations.
            if (ls_transType == "I" || ls_transType == "0" || ls_transType == "P" || ls_transType == "A")//查询
            {
                payType = "01";
            }

            // On a payment, PayCode "11" reopens an earlier QR order from today's history file,
            // named by the UTC+8 calendar day, in log\UnionPayHistoryOrder beside the assembly.
            // The chosen line splits on '|' into serial (0), amount (1) and pay code (3). It
            // proceeds only if the amount matches to two decimals (Amount 12.5 formats as
            // "12.50"), then becomes "M" with the old serial in Memo. No file, no selection, a
            // different amount or an empty stored pay code each end with a message.
            if (input.PayCode == "11" && ls_transType == "C") { //码并且交易类型为收款
                //读取历史订单列表，判断是否已经存在扫码支付异常但流水接口成功的订单。
                string fileName = "UnionPayHistoryOrder_" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd") + ".txt";
                string curDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fileLocation = curDirectory + "\\log\\UnionPayHistoryOrder\\" + fileName;

                if (File.Exists(fileLocation))
                {
                    FormVerification sf = new FormVerification();
                    sf.ShowDialog();
                    string retinfo = sf.retinfo; //选中的订单详情
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }

                    string[] orderInfo = retinfo.Split('|');

                    if (input.Amount.ToString("F2") == orderInfo[1])
                    {
                        ls_transType = "M";
                        input.Memo = orderInfo[0];  //上送核销用到的流水号    
                        input.PayCode = orderInfo[3];

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                        if (string.IsNullOrEmpty(orderInfo[3]))
                        {
                            payType = "01";

                            output.MessageText = "刷卡不支持核销！";
                            return output;

                        }
                        else
                            payType = "02";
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
            // The request serial is the local time as yyyyMMddHHmmss followed by ten random
            // digits, 24 characters in all. It is sent under tag 709, stored as the last Memo
            // field and used as the key in failure records.
            string serNoRd = string.Empty;
            //随机数做流水号末十位
            Random rand = new Random();
            while (serNoRd.Length < 10)
            {
                serNoRd += rand.Next(9);
            }
            string serNoTmpA = DateTime.Now.ToString("yyyyMMddHHmmss");
            string serNo = serNoTmpA + serNoRd;


            string textAmount = string.Empty;

            // Pads the trimmed POS and operator IDs to 13 characters with Space, so "P01" becomes
            // "P01" plus ten spaces. An ID longer than 13 makes the count negative, and PadLeft
            // then throws ArgumentOutOfRangeException. Only sign-in uses the padded operator ID.
            string cashier = input.PosID.Trim() + Space(13 - input.PosID.Trim().Length);
            string cashiercheck = input.OperID.Trim() + Space(13 - input.OperID.Trim().Length);
            str_input.PersonNo = cashier;//商户号

            //打印文件初始设置
            string filePath = ".\\printbill\\nlprt.fmt";

            //定义交易金额
            string amount = "".PadRight(12, '0');
            str_input.AppId = "01";

            // Memo is split for every transaction type, so it must not be null even where its
            // fields go unused. Card refunds read the trace from field 0, the reference from 1 and
            // the time from 2; QR refunds read the serial from field 4.
            string[] aMemo = input.Memo.Split(new char[] { '/' });
            switch (ls_transType)//根据交易类型分支
            {
                case "C"://付款
                    output.TransType = TransType.Pay;
                    // Converts yuan to whole fen padded to 12 digits: 12.34 gives 1234 and then
                    // "000000001234". Convert.ToInt32 rounds the product to the nearest integer,
                    // halves to even.
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    textAmount = amount; //金额
                    #region 上下文扫码写死
                    // A card payment is type 22 with only the amount (004) and the serial (709).
                    if (string.IsNullOrEmpty(input.PayCode))//柜台刷卡付款
                    {
                        filePath = ".\\printbill\\receipt22.fmt";
                        str_input.TransType = "22";
                        str_input.TvValue = "004" + textAmount + "|" + "709" + serNo + "|";
                    }
                    else//收银台扫码自动
                    {
                        // A QR payment needs pay410.ini in the startup folder with a non-empty SN
                        // under [info]. It is sent as type 80, adding the scanned code (702) and
                        // that SN (703).
                        if (!File.Exists(Application.StartupPath + "\\pay410.ini"))
                        {
                            output.MessageText = "扫码付款失败！前台POS目录无接口配置文件pay410.ini ！";
                            return output;
                        }
                        string Sn = BankIniFileHelper.GetLocalSysParam("info", "SN", "", Application.StartupPath + "\\pay410.ini");

                        if (string.IsNullOrEmpty(Sn))
                        {
                            output.MessageText = "扫码付款失败！前台POS目录接口配置文件pay410.ini 的扫码枪SN码为空！";
                            return output;
                        }

                        str_input.TransType = "80";
                        str_input.TvValue = "004" + textAmount + "|" + "709" + serNo + "|" + "702" + input.PayCode + "|" + "703" + Sn + "|";

                    }
                    #endregion

                    str_input.PersonNo = cashier;
                    str_input.Note = "";
                    break;

                case "D":// 取消原交易
                case "R":// 退货
                    output.TransType = TransType.Cancel;
                    DateTime dtNow = DateTime.Now;
                    DateTime dt1, dt2;
                    dt1 = dtNow.Date;
                    dt2 = input.OperDate.Date;
                    // Counts the calendar days between today and OperDate. For a card refund, 0
                    // (same day) voids the original trace as type 23. Any other count, including a
                    // negative one from a future OperDate, becomes a type 25 return carrying the
                    // amount, the original time and the reference.
                    TimeSpan dtR = dt1 - dt2;
                    int date = dtR.Days;
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (payType == "01")
                    {
                        filePath = ".\\printbill\\receipt23.fmt";
                        if (date >= 0 && date < 1)
                        {
                            output.TransType = TransType.Cancel;
                            str_input.TransType = "23";
                            str_input.TvValue = "801" + aMemo[0] + "|" + "711非税凭条打印自定义区域";

                        }
                        else
                        {
                            output.TransType = TransType.Return;
                            str_input.TransType = "25";
                            str_input.TvValue = "004" + amount + "|" + "803" + aMemo[2] + "|" + "802" + aMemo[1] + "|" + "711非税凭条打印自定义区域";
                        }
                    }
                    else
                    {
                        // A QR refund is always type 82, with the amount and the original request
                        // serial taken from Memo field 4.
                        output.TransType = TransType.Return;
                        str_input.TransType = "82";
                        str_input.TvValue = "004" + amount + "|" + "709" + aMemo[4];
                    }
                    break;

                case "I"://查询余额
                    output.TransType = TransType.Query;
                    str_input.TransType = "03";
                    break;

                case "0"://结算0
                    output.TransType = TransType.Settle;
                    str_input.TransType = "02";
                    break;

                case "P"://打印凭条
                    // With an empty ReferenceNo this reprints the last receipt as type B0;
                    // ReferenceNo must not be null here.
                    output.TransType = TransType.PrintLast;//打印上笔
                    str_input.TransType = "B0";
                    filePath = ".\\printbill\\receiptB0.fmt";
                    // A non-empty reference number selects a reprint of that transaction; only its
                    // first 6 characters are sent, so anything shorter is refused.
                    if (input.ReferenceNo.Length > 0)
                    {
                        if (input.ReferenceNo.Length < 6)
                        {
                            output.MessageText = "参考号无效";
                            return output;
                        }
                        output.TransType = TransType.PrintTheTrans;
                        filePath = ".\\printbill\\receiptB1.fmt";
                        str_input.TransType = "B1";
                        str_input.TvValue = "801" + input.ReferenceNo.Substring(0, 6) + "|";
                    }
                    break;

                case "A":  // 签到
                    // Sign-in sends the padded operator ID under tag 904 and leaves PersonNo
                    // empty.
                    output.TransType = TransType.SignIn;
                    str_input.TransType = "00";
                    str_input.TvValue = "904" + cashiercheck + "|";
                    str_input.PersonNo = "";
                    str_input.Note = "";
                    break;

                case "M":   //核销
                     // Verifies an earlier QR order as type 81, sending the amount and, under 709,
                     // the serial taken from the history file. The result is reported as a Query.
                     output.TransType = TransType.Query;
                     amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                     str_input.TransType = "81";
                     str_input.TvValue = "004" + amount + "|" + "709" + input.Memo;             

                    break;

                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            //调用银联DLL
            try
            {
                // The receipt file is deleted before the call, so any file at filePath afterwards
                // was written during this transaction. On success PrintFile is set to this path
                // whether or not the file exists.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                GLog.GetTData(str_input, "传入数据:");
                DoBankTrans(ref str_input, ref str_output);
                GLog.GetTData(str_output, "传出数据:");
            }
            catch (Exception ex)
            {
                #region 异常交易流水记录
                // Only QR payments are recorded through WriteLog_error_new, with serial, pay code
                // and amount. The same record is written below when the terminal answers with a
                // code other than "00".
                if (ls_transType == "C" && payType == "02")  //付款交易 
                {
                    GLog.WriteLog_error_new(serNo, input.PayCode, serNo, input.Amount.ToString("F2"));
                }
                #endregion
                string msg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msg);
                output.MessageText = msg;
                return output;
            }

            // "00" is the only response code treated as success.
            var respCode = str_output.RespCode.ToString().TrimEnd('\0');
            if (respCode == "00")
            {

                // Only pay, cancel and return copy card, reference and Memo details from the
                // reply. Other successful types return empty details and Amount 0, including
                // verification "M".
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    // Reads fixed-width fields after each tag marker: 011 trace (6), 012 time (6),
                    // 002 card number (16), 037 reference (12). A missing tag leaves its field
                    // empty.
                    string Retmsg = str_output.TvValue.ToString();
                    // A tag that is present but followed by fewer characters than the field width
                    // makes Substring throw.
                    int index1 = Retmsg.IndexOf("|011");
                    string mTraceNo = index1 < 0 ? "" : Retmsg.Substring(index1 + 4, 6);
                    int index2 = Retmsg.IndexOf("|012");
                    string mTraceTime = index2 < 0 ? "" : Retmsg.Substring(index2 + 4, 6);
                    int index3 = Retmsg.IndexOf("|002");
                    string mPAN = index3 < 0 ? "" : Retmsg.Substring(index3 + 4, 16);
                    int index4 = Retmsg.IndexOf("|037");
                    string mSysRef = index4 < 0 ? "" : Retmsg.Substring(index4 + 4, 12);
                    string tempAmount = amount;
                    if (tempAmount.Trim() == "")
                        tempAmount = "000000000000";
                    // When the reply has no tag 002, CardNo is reported as twenty nines.
                    if (mPAN.Trim().Length == 0)
                        mPAN = "99999999999999999999";
                    // This field order is what a later refund reads back by position: trace 0,
                    // reference 1, time 2, platform 3, serial 4.
                    string mMemo = mTraceNo + "/" + mSysRef + "/" + mTraceTime + "/" + Paltform + "/" + serNo;
                    output.Response = 1;
                    output.CardNo = mPAN;
                    output.Amount = input.Amount;
                    output.ReferenceNo = mSysRef;
                    output.PrintFile = filePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;

                    output.Memo = mMemo;
                    output.MessageText = "";
                }
                else
                {
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = filePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;

                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                string responseCode = respCode.TrimEnd('\0');
                // On failure Response stays 0 and the message carries the terminal's code.
                output.MessageText = "交易失败，银行响应码：" + responseCode;
                #region 异常交易流水记录
                if (ls_transType == "C" && payType == "02")  //付款交易 
                {
                    GLog.WriteLog_error_new(serNo, input.PayCode, serNo, input.Amount.ToString("F2"));
                }
                #endregion
            }

            return output;
        }

        /// <summary>
        /// Builds a string of count spaces; zero gives an empty string.
        /// </summary>
        protected string Space(int count)
        {
            string strResult = string.Empty;
            strResult = string.Empty.PadLeft(count, ' ');
            return strResult;
        }

    }
}
