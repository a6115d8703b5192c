/*
 * Drives a MIS-POS V3.0 terminal through two native DLLs: one handles scanned QR payments and the
 * other handles card payments. Request maps each POS transaction kind to a one-letter code.
 * CallMeth combines that code with the cashier's choice in a dialog to build a fixed-layout
 * request string, calls the matching DLL, and cuts the reply apart by GB2312 byte offsets. A
 * successful payment stores a slash-separated memo of bank name, reference number, transaction
 * number and input mode. A later cancel or return must pass that memo back so CallMeth can rebuild
 * the original-transaction fields and pick the same DLL. Before each call the DLL's receipt file
 * is deleted, and its path is handed back in PrintFile.
 */
using System;
using System.Runtime.InteropServices; 
using System.Text;
using System.IO; 

namespace EVMETOR.UnionPay {

    //MIS-POS V3.0
    public class Bank254 : BankBase {

        /// <summary>
        /// PC机界面显示Dll 用于扫码支付或扫描支付二维码
        /// MIS-POS V3.0
        /// </summary>
        /// <param name="ls_str_in"></param>
        /// <param name="ls_str_out"></param>
        /// <returns></returns>
        [DllImport("C:\\AllPaySoftpos\\ScanPaySoftPos.dll")]
        private static extern uint ScanPayMain(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// PC机界面显示Dll 用于输入卡进行交易
        /// MIS-POS V3.0
        /// </summary>
        /// <param name="ls_str_in"></param>
        /// <param name="ls_str_out"></param>
        /// <returns></returns>
        [DllImport("C:\\AllPaySoftpos\\SoftPosAllPay.dll")]
        private static extern uint AllPaySoftposMain(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Holds the request fields in the order CallMeth concatenates them; every value is stored
        /// with one trailing space, so that space is part of the request layout.
        /// </summary>
        public struct MIS_POS_STR {
            public string Pos_Id;        //终端号
            public string OperNo;        //收款员
            public string TranType;      //交易类型
            public string TranAmt;       //交易金额
            public string OrgDate;       //原交易日期
            public string OrgTraceNo;    //原交易流水
            public string OrgReferNo;    //原交易检索号
            public string InputMode;     //输入模式1
            public string QRCodeInfo;    //二维码串
            public string LrcData;       //协议版本 UnionPayV10
            public string AppendData;    //上送最后一笔上笔撤销三要素 positon1-8 上次商户号；position10-17上次终端号；position19-28上次交易金额； position30-35上次流水号
        }

        public Bank254() {
            BankCode = "254";                   //bank code
            BankName = "MIS-POS V3.0";          //bank name
            NeedRefNo = false;
        }
        
        /// <summary>
        /// 银联类支付公共入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input) {
            // PrintLast and PrintTheTrans both map to P, so both print the transaction named by
            // input.ReferenceNo. Unmatched kinds return a new BankParm carrying only the message,
            // without calling CallMeth.
            switch (input.TransType) {
                case TransType.Pay:
                    return CallMeth(input, "C");      //消费
                case TransType.Cancel:
                    return CallMeth(input, "D");    //消费撤销  
                case TransType.Return:
                    return CallMeth(input, "R");    //退货
                case TransType.Query:
                    return CallMeth(input, "I");    //查询余额
                case TransType.SignIn:
                    return CallMeth(input, "A");    //签到
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");    //打印任意交易
                case TransType.Settle:
                    return CallMeth(input, "0");    //结算
                case TransType.QueryLast:
                    return CallMeth(input, "L");    //查询上笔（当前接口暂未开放）
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        ///调用银联类支付封装方法
        /// </summary>
        /// <param name="input">传入参数</param>
        /// <param name="ls_transType">交易类型</param>
        public BankParm CallMeth(BankParm input, string ls_transType) {
            // Every early return below leaves Response at 0; only a reply code of 00 sets it to 1.
            BankParm ret = new BankParm(); //返回对象
            ret.Response = 0; //默认返回未执行
            //打印文件路径
            string ls_path = @"C:\AllPaySoftpos\Scanreceipt.txt";

            //确定传送给银联接口的参数，并赋值给MIS_POS_STR结构体变量
            MIS_POS_STR Struct_In;
            // Each field is formatted by Util.fun and then followed by one space; these defaults
            // are overwritten below for each transaction kind.
            Struct_In.Pos_Id = Util.fun(input.PosID, 8, ' ', false) + " ";
            Struct_In.OperNo = Util.fun(input.OperID, 6, ' ', false) + " ";
            Struct_In.TranType = Util.fun("", 2, ' ', true) + " ";
            // The amount is sent in fen: 12.34 becomes 1234 before Util.fun pads it with '0'.
            Struct_In.TranAmt = Util.fun(System.Convert.ToInt32(input.Amount * 100).ToString(), 12, '0', true) + " ";
            Struct_In.OrgDate = Util.fun("", 8, ' ', true) + " ";
            Struct_In.OrgTraceNo = Util.fun("", 6, ' ', true) + " ";
            Struct_In.OrgReferNo = Util.fun("", 12, ' ', true) + " ";
            Struct_In.InputMode = Util.fun("1", 1, ' ', true) + " ";
            Struct_In.QRCodeInfo = Util.fun("", 30, ' ', true) + " ";
            Struct_In.LrcData = Util.fun("", 3, ' ', true) + " ";
            Struct_In.AppendData = Util.fun("", 300, ' ', true) + " ";

            String bankName = string.Empty;  //银行简码
            String scanCode = ""; //扫码取到的条码 
            // inputMode decides which DLL is called and which reply offsets are read: 02 takes the
            // scan path, and any other value, including an untouched 00, takes the card path.
            String inputMode = "00"; //输出模式（01:刷卡 02:扫码）
            if (ls_transType == "D" || ls_transType == "R") {
                // For cancel and return, the mode is recovered from the last two characters of the
                // memo written on success, whose final part is the input mode; a memo ending in
                // /01 gives 01.
                inputMode = GetLastStr(input.Memo, 2);
            } else if (ls_transType == "C") {
                dotNetPOS.FrmBankchoose064 fb = new dotNetPOS.FrmBankchoose064();
                fb.ShowDialog();
                string bankNo = fb.bankNo;
                // A cancelled dialog returns before any DLL call, with Response still 0.
                if(string.IsNullOrEmpty(bankNo)) {
                    System.Windows.Forms.MessageBox.Show("收银员取消交易!");
                    return ret;
                }
                if(bankNo == "银行卡01") {
                    bankName = "银联卡";
                    inputMode = "01";
                    Struct_In.InputMode = "1 ";
                } else if(bankNo.Substring(0,3) == "POS") {
                    inputMode = "02";
                    string[] arr = bankNo.Split('/');
                    scanCode = arr[1].Trim();
                    string kind = Util.confirmPayType(scanCode);
                    if(kind == "支付宝") {
                        bankName = "银联|支付宝"; //后续会用于统计
                    } else if (kind == "微信") {
                        bankName = "银联|微信";
                    } else if (kind == "银联码") {
                        bankName = "银联|云闪付";
                    } else {
                        bankName = "银联|其它扫码";
                    }
                    Struct_In.InputMode = "  ";
                    Struct_In.QRCodeInfo = Util.fun(scanCode, 30, ' ', false) + " ";
                }
            } else if (ls_transType == "L") {
                Struct_In.InputMode = "  ";
                inputMode = "02"; //查询上笔，当前接口暂未开放
            } else {
                // Query, sign-in, print and settle ask the cashier to choose card or scan with a
                // different dialog. A result other than the two named choices leaves inputMode at
                // 00, which takes the card path.
                FrmBankchoose141 fb = new FrmBankchoose141();
                fb.ShowDialog();
                string bankNo = fb.bankNo;
                if (string.IsNullOrEmpty(bankNo)) {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (bankNo == "银行卡") {
                    inputMode = "01";
                    Struct_In.InputMode = "1 ";
                } else if (bankNo == "扫码支付") {
                    inputMode = "02";
                    Struct_In.InputMode = "  ";
                }
            }

            switch (ls_transType) {
                case "C":
                    ret.TransType = TransType.Pay;
                    Struct_In.TranType = "00 ";
                    break;
                case "D":
                case "R": //先暂时使用去掉金额判断订单是否已退货
                    // The memo must have at least two characters because its last two were already
                    // read as the input mode.
                    if(input.Memo.Length < 2) {
                        ret.MessageText = "退货信息异常";
                        return ret;
                    }
                    String[] mm = input.Memo.Split('/');
                    // The first memo part is the bankName stored on success; only 银联卡 keeps the
                    // card input mode, and every other label is sent with a blank mode.
                    bankName = mm[0];
                    if(bankName == "银联卡") {
                        Struct_In.InputMode = "1 ";
                    } else {
                        Struct_In.InputMode = "  ";
                    }
                    DateTime mis = DateTime.Now.Date;
                    DateTime mas = input.OperDate.Date;
                    // comp is the number of whole days from the original transaction date to
                    // today. Only 0 counts as same-day, so a sale from yesterday (comp 1) or a
                    // future OperDate (negative) becomes a return.
                    int comp = (mis - mas).Days; //此时为正表示正常退货
                    if (comp >= 0 && comp < 1) {
                        ret.TransType = TransType.Cancel;
                        Struct_In.TranType = "01 ";
                        // A same-day cancel sends the original trace number, which is the second
                        // memo part, the reference read from the success reply.
                        Struct_In.OrgTraceNo = Util.fun(mm[1], 6, ' ', true) + " ";
                    } else {
                        ret.TransType = TransType.Return;
                        Struct_In.TranType = "02 ";
                        // A return instead sends the original date as yyyyMMdd and the third memo
                        // part as the original reference number.
                        Struct_In.OrgDate = Util.fun(input.OperDate.ToString("yyyyMMdd"), 8, ' ', true) + " ";
                        Struct_In.OrgReferNo = Util.fun(mm[2], 12, ' ', true) + " ";
                    }
                    break;
                case "I":
                    ret.TransType = TransType.Query;
                    Struct_In.TranType = "03 ";
                    break;
                case "0":
                    ret.TransType = TransType.Settle;
                    Struct_In.TranType = "06 ";
                    break;
                case "P":
                    ret.TransType = TransType.PrintLast;
                    Struct_In.TranType = "04 ";
                    // The print request names the transaction by its reference number left-padded
                    // with zeros, so 123 is sent as 000123.
                    Struct_In.OrgTraceNo = Util.fun(input.ReferenceNo.PadLeft(6,'0'), 6, ' ', true) + " ";
                    break;
                case "A":
                    ret.TransType = TransType.SignIn;
                    Struct_In.TranType = "05 ";
                    break;
                case "L":
                    ret.TransType = TransType.QueryLast;
                    Struct_In.TranType = "10 ";
                    break;
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }

            string ls_str = "";//传入参数
            // The builder is seeded from Util.Space(727) before the native call writes its reply
            // into it, and the reply is read back from the same builder.
            StringBuilder ls_str_out = new StringBuilder(Util.Space(727));
            try {
                if (inputMode == "02") { //扫码
                    // The receipt file is deleted first so that a receipt left by an earlier
                    // transaction is not handed back as this one's PrintFile.
                    ls_path = @"C:\AllPaySoftpos\Scanreceipt.txt";
                    if (System.IO.File.Exists(ls_path)) {
                        System.IO.File.Delete(ls_path); //清除打印信息
                    }
                    // The scan request includes QRCodeInfo; the card request below is the same
                    // concatenation without it.
                    ls_str = Struct_In.Pos_Id + Struct_In.OperNo + Struct_In.TranType + Struct_In.TranAmt + Struct_In.OrgDate + Struct_In.OrgTraceNo + Struct_In.OrgReferNo + Struct_In.InputMode + Struct_In.QRCodeInfo + Struct_In.LrcData + Struct_In.AppendData;
                    GLog.WriteLog("扫码传入参数：" + ls_str);
                    ScanPayMain(ls_str, ls_str_out);
                    GLog.WriteLog("扫码传出参数：" + ls_str_out.ToString().Trim());
                } else {
                    ls_path = @"C:\AllPaySoftpos\receipt.txt";
                    if (System.IO.File.Exists(ls_path)) {
                        System.IO.File.Delete(ls_path); //清除打印信息
                    }
                    ls_str = Struct_In.Pos_Id + Struct_In.OperNo + Struct_In.TranType + Struct_In.TranAmt + Struct_In.OrgDate + Struct_In.OrgTraceNo + Struct_In.OrgReferNo + Struct_In.InputMode + Struct_In.LrcData + Struct_In.AppendData;
                    GLog.WriteLog("银联卡传入参数：" + ls_str);
                    AllPaySoftposMain(ls_str, ls_str_out);
                    GLog.WriteLog("银联卡传出参数：" + ls_str_out.ToString().Trim());
                }
            } catch (Exception ex) {
                // Any exception from the file delete or the DLL call returns Response 0 with the
                // exception text.
                ret.Response = 0;
                ret.MessageText = "银联接口异常" + ex.Message;
                GLog.WriteLog("银联接口异常:" + ex.Message);
                return ret; //只能通过失败退款来处理退货
            }
            string ls_str_ret = ls_str_out.ToString(); //返回信息
            // A reply that is empty or only spaces counts as a failure.
            if (ls_str_ret.Trim().Length < 1) {
                ret.MessageText = "银行返回的长度为0";
                return ret;
            }
            ////////////////////////////////////////////
            // 处理返回信息
            Encoding encoding = Encoding.GetEncoding("GB2312");
            // Fields after the response code are taken by byte offset in GB2312, where each
            // Chinese character takes two bytes, so counting characters instead would shift every
            // later field.
            byte[] bytes = encoding.GetBytes(ls_str_ret);
            // The response code is the first two characters, and 00 is the only success code.
            string ls_respCode = ls_str_ret.Substring(0, 2); //返回码
            string ls_respReason = "";
            ////////////////////////////////////////////
            if (inputMode == "02") { // 扫码
                // The 40-byte reason starts at byte 23 in scan replies and at byte 49 in card
                // replies, and is appended to the failure message.
                ls_respReason = encoding.GetString(bytes, 23, 40).Trim();
            } else {
                ls_respReason = encoding.GetString(bytes, 49, 40).Trim();
            }
            if (ls_respCode == "00") {
                // Only payment, cancel and return produce card, reference and memo data; other
                // kinds succeed with Response 1, amount 0 and an empty memo.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") {
                    string respCard = "9999999999999999999";
                    string respRefNo = "";
                    string respMemo = "";
                    string respTran = "";
                    if (inputMode == "02") { // 扫码
                        // Scan replies carry no card number, so a 19-digit placeholder is used; a
                        // card reply with a blank card field gets a 20-digit placeholder instead.
                        respCard = "9999999999999999999";
                        respRefNo = encoding.GetString(bytes, 3, 6).Trim();
                        respTran = encoding.GetString(bytes, 96, 12).Trim();
                    } else {
                        respCard = encoding.GetString(bytes, 8, 20).Trim();
                        if (respCard.Length == 0) respCard = "99999999999999999999";
                        respRefNo = encoding.GetString(bytes, 29, 6).Trim();
                        respTran = encoding.GetString(bytes, 122, 12).Trim();
                    }
                    // A later cancel or return receives this memo: part 0 labels the payment, part
                    // 1 becomes OrgTraceNo, part 2 becomes OrgReferNo, and the last two characters
                    // pick the DLL, as in 银联卡/000123/123456789012/01.
                    respMemo = bankName + "/" + respRefNo + "/" + respTran + "/" + inputMode;
                    ret.Response = 1;
                    ret.CardNo = respCard;        // 卡号
                    ret.Amount = input.Amount; // 金额
                    if(string.IsNullOrEmpty(respRefNo)) {
                        // An empty reference falls back to 123456, so ReferenceNo is never empty
                        // on a successful payment, cancel or return.
                        ret.ReferenceNo = "123456";
                    } else {
                        ret.ReferenceNo = respRefNo;  // 交易参考号
                    }
                    ret.PrintFile = ls_path;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = respMemo;
                    ret.MessageText = "";
                } else {
                    ret.Response = 1;      // 交易
                    ret.CardNo = "9999999999999999999";        // 卡号
                    ret.Amount = 0; // 金额
                    ret.ReferenceNo = "";  // 交易参考号
                    ret.PrintFile = ls_path;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            } else {
                ret.Response = 0;
                ret.MessageText = @"交易失败，返回码:" + ls_respCode + ls_respReason;
            }
            return ret;
        }

        //拼接字符串
        protected string GetLastStr(string str, int num) {
            // Returns the last num characters; a string of num characters or fewer comes back
            // unchanged, so "01" stays "01" and "x/01" gives "01".
            int size = 0;
            if (str.Length > num) {
                size = str.Length - num;
                str = str.Substring(size, num);
            }
            return str;
        }
    }
}
