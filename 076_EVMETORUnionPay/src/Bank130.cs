/*
 * Sends payment, cancel, return, query, sign-in and settlement requests to a card terminal through
 * the native card_trans function on a COM port, and turns its reply into a BankParm. Request maps
 * the generic transaction type to a one-letter code and passes it to CallMeth. CallMeth gets the
 * port from pos.ini or from a dialog, builds a 90-character fixed-width request from TransUp
 * fields padded by fun, and calls the terminal. It then reads the reply by GB2312 byte offsets
 * that follow the TransDown layout. The Memo written after a successful payment is the same
 * slash-separated text that cancel and return later split to find the original transaction.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace EVMETOR.UnionPay {
    public class Bank130 : BankBase {
        /// <summary>
        /// Fixed-width layout of the terminal reply. CallMeth reads the reply by byte offset rather
        /// than through this struct, and its offsets are the running sums of these sizes:
        /// ResponseCode starts at 6, Amount at 60, MerchantID at 78, TerminalID at 133, CardNo at
        /// 141, TransDate at 170, SysRefNo at 190, SysTracdNo at 214 and Reserved at 226, for 426
        /// bytes in total.
        /// </summary>
        public struct TransDown {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string OperateType;      //操作范围类别
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string TransType;        //交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string CardType;        //卡种
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string ResponseCode;     //应答码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ResponseMsg;      //返回信息
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string CashRegNo;        //POS机号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string CasherNo;         //收银员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Amount;          //交易金额 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string SellteNum;        //结算总笔数
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string MerchantID;       //商户号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string MerchantName;     //商户名称
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string TerminalID;       //终端编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
            public string CardNo;           //卡号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string Exp_Date;         //有效期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string BankNo;          //发卡行号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string TransDate;        //交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string TransTime;        //交易时间
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string Auth_Code;        //授权号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string SysRefNo;         //系统参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string CashTraceNo;      //收银员流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string OriginTraceNo;    //原交易收银员流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string SysTracdNo;       //系统跟踪号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string OriginSysTraceNo; //原交易系统跟踪号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)]
            public string Reserved;            //特殊域
        }
        /// <summary>
        /// Request fields that CallMeth joins in this order without separators. Their padded widths
        /// are 2+2+2+6+6+12+6+6+48, so the request is 90 characters whenever each field has the
        /// expected length.
        /// </summary>
        public struct TransUp {
            public string OperateType;      //操作范围类别
            public string TransType;        //交易类型
            public string CardType;        //卡种
            public string CashRegNo;        //POS机号
            public string CasherNo;         //收银员号
            public string Amount;          //交易金额 
            public string CashTraceNo;      //收银员流水号
            public string OriginTraceNo;    //原交易收银员流水号
            public string Reserved;            //特殊域
        }

        #region 接口定义===================================================================
        //******** 金融POS接口 ********//
        [DllImport(@"C:\gmc\LibSand.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern void card_trans(int com, string str_in, StringBuilder str_out);
        #endregion==========================================================================


        public Bank130() {
            BankCode = "130";
            BankName = "杉德金融POS机接口";
            NeedRefNo = false;
        }

        #region 请求
        /// <summary>
        /// Print requests map to "P", which CallMeth answers with "不支持此交易类型". Any type not listed
        /// returns a new BankParm that carries only a message.
        /// </summary>
        public override BankParm Request(BankParm input) {
            switch (input.TransType) {
                case TransType.Pay://支付
                    return CallMeth(input, "C");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Query://查询
                    return CallMeth(input, "Q");
                case TransType.SignIn://签到
                    return CallMeth(input, "I");
                case TransType.Settle://结算
                    return CallMeth(input, "S");
                case TransType.PrintLast://打印，上笔交易
                case TransType.PrintTheTrans://打印指定交易
                    return CallMeth(input, "P");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 调用
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType">C 消费  D 撤销  R 退货  Q 查询  I 签到  S 结算  P 打印</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType) {
            BankParm output = new BankParm();//定义输出
            // Response 0 is the failure result that every early return keeps; only a reply code of
            // "00" sets it to 1.
            output.Response = 0;
            Int32 PosCom = 0;//Com口

            #region 初始化配置文件
            //**************金融POS机COM口配置****************
            string posCom = BankIniFileHelper.GetLocalSysParam("COM", "com", "", Application.StartupPath + "\\pos.ini");//获取配置文件信息
            // When the pos.ini value is not an integer, the cashier picks a port in FrmCom.
            // Cancelling that dialog ends the call before the terminal is touched.
            if (!int.TryParse(posCom, out PosCom)) {//转换COM口出错
                FrmCom frmCom = new FrmCom();
                frmCom.ShowDialog();//选择
                if (frmCom.DialogResult == DialogResult.OK) {
                    PosCom = frmCom.com;
                    frmCom.Dispose();
                } else {
                    frmCom.Dispose();
                    output.MessageText = "获取金融POS机的COM口失败,请联系IT管理人员！";
                    return output;
                }
            }
            #endregion

            #region 初始化
            TransUp transUp = new TransUp();//定义请求结构体
            // The amount becomes integer cents, so 12.34 gives 1234 and then "000000001234" after
            // padding to 12 digits.
            int amount = Convert.ToInt32(input.Amount * 100);
            string money = fun(amount.ToString(), 12, '0');//金额转为分
            transUp.CashRegNo = fun(input.PosID.Trim(), 6, '0');//设备编码,6位，前补“0”
            transUp.CasherNo = fun(input.OperID.Trim(), 6, '0');//收银员号 6位，前补“0”
            transUp.Amount = money;//交易金额,分，12位，前补“0” 
            transUp.CashTraceNo = fun(input.FlowNo, 6, '0');//收银员流水号
            // The original trace number stays six spaces, and Reserved stays 48 spaces, unless
            // cancel or return fills them below.
            transUp.OriginTraceNo = fun("", 6, ' ');//原收银员流水号
            transUp.Reserved = fun("", 48, ' ');//特殊域，做撤销时不同卡类型和交易要传的值,不足48补空格
            transUp.CardType = "00";//卡种
            string CardType = "00";//银行卡种
            string QrCode = "";
            // Each branch sets the operation range, the terminal transaction code and
            // output.TransType. Only C, D and R also fill CardType and Reserved.
            switch (ls_transType) {
                case "C":
                    transUp.OperateType = "A0";//交易范围类别,标准POS
                    transUp.TransType = "30";//交易类型，消费
                    #region 页面选择扫码类型
                    FrmBankchoose130 frm1 = new FrmBankchoose130();
                    frm1.ShowDialog();
                    QrCode = frm1.QrCode;//QR码
                    string chosenBankNo = frm1.bankNo;
                    frm1.Dispose();
                    // The dialog's bankNo of "0", "1" or "2" selects card type 01, M2 or L3. Any
                    // other value, including an empty result from closing the dialog, is treated
                    // as the cashier cancelling.
                    switch (chosenBankNo) {
                        case "0"://银联
                            CardType = "01";
                            break;
                        case "1"://支付宝
                            CardType = "M2";
                            break;
                        case "2"://微信
                            CardType = "L3";
                            break;
                        default://取消
                            output.MessageText = "收银员取消交易";
                            return output;
                    }
                    #endregion

                    transUp.CardType = CardType;
                    // A scanned code fills Reserved with 48 characters: the code cut or
                    // right-padded with '\0' to 32, then "bkzk", then 12 '\0'.
                    if (!string.IsNullOrEmpty(QrCode)) {//微信支付宝
                        transUp.Reserved = fun(QrCode, 32, '\0', false) + "bkzk" + fun("", 12, '\0');//特殊域
                    }
                    output.TransType = TransType.Pay;
                    break;
                case "D"://撤销
                case "R"://退货
                    // Memo is the text that parsing writes after a payment: card-type name / six
                    // characters from reply offset 214 / authCode / eight characters from offset
                    // 170 / twelve characters from offset 190. The indexing below assumes all of
                    // these parts are present.
                    if (input.Memo.Length > 0) {
                        string[] memo = input.Memo.Split('/');//拆分memo='卡类型/ccb信用卡'，memo=原交易参考号
                        DateTime nowDate = DateTime.Now.Date; ;
                        DateTime operDate = input.OperDate.Date;
                        // Only whole calendar days count. A payment made today gives 0 and is
                        // cancelled with code "40". Any other difference, including a negative one
                        // from a future OperDate, is sent as a return with code "50".
                        int datediff = (nowDate - operDate).Days;
                        if (datediff >= 0 && datediff < 1) {//消费撤销
                            transUp.OperateType = "A0";//交易范围类别,标准POS
                            transUp.TransType = "40";//交易类型，撤销
                            transUp.OriginTraceNo = fun(memo[1], 6, '0');//原收银员流水号
                            if (memo[0] == "银联码" || memo[0] == "银联") {
                                CardType = "01";
                                // Stored text such as "tag1005abcde" has a two-digit length after
                                // "tag10". The code reads i = 5 and takes the 5 characters from
                                // index 7 ("abcde"), then right-pads them with spaces to 48.
                                if (memo[2].Length > 7 && memo[2].Substring(0, 5) == "tag10") {
                                    int i = Convert.ToInt32(memo[2].Substring(5, 2));
                                    transUp.Reserved = fun(memo[2].Substring(7, i), 48, ' ', false);//特殊域
                                }
                                transUp.CardType = CardType;
                            } else {
                                CardType = "L3";
                                transUp.CardType = CardType;
                                transUp.Reserved = fun(memo[2], 48, ' ', false);//特殊域
                            }
                            output.TransType = TransType.Cancel;
                        } else {//退货
                            transUp.OperateType = "A0";//交易范围类别,标准POS
                            transUp.TransType = "50";//交易类型，退货
                            if (memo[0] == "银联码" || memo[0] == "银联") {
                                CardType = "01";
                                // A stored tag10 value switches the transaction code from "50" to
                                // "FA" and sends the tagged data as the special field, using the
                                // same length parsing as cancel.
                                if (memo[2].Length > 7 && memo[2].Substring(0, 5) == "tag10") {//获取不了原交易信息
                                    transUp.TransType = "FA";
                                    int i = Convert.ToInt32(memo[2].Substring(5, 2));
                                    transUp.Reserved = fun(memo[2].Substring(7, i), 48, ' ', false);//特殊域
                                } else {
                                    // Without tag10, Reserved is the 12-character reference from
                                    // memo[4], then the last four characters of the 8-character
                                    // value at offset 170, then 32 spaces, which is 48 characters
                                    // in all.
                                    transUp.Reserved = fun(memo[4], 12, ' ', false) + memo[3].Substring(4, 4) + fun("", 32, ' ');

                                }
                                transUp.CardType = CardType;
                            } else {
                                CardType = "L3";
                                transUp.CardType = CardType;
                                transUp.OriginTraceNo = fun(memo[1], 6, '0');//原收银员流水号
                                transUp.Reserved = fun(memo[2], 48, ' ', false);//特殊域
                            }
                            output.TransType = TransType.Return;
                        }

                    } else {
                        output.Response = 0;
                        output.MessageText = "Memo信息有误";
                        return output;
                    }
                    break;
                case "Q"://查询
                    transUp.OperateType = "A0";//交易范围类别,标准POS
                    transUp.TransType = "80";//交易类型，查询
                    output.TransType = TransType.Query;
                    break;
                case "I"://签到
                    transUp.OperateType = "A0";//交易范围类别,标准POS
                    transUp.TransType = "91";//交易类型，签到
                    output.TransType = TransType.SignIn;
                    break;
                case "S"://结算
                    transUp.OperateType = "A0";//交易范围类别,标准POS
                    transUp.TransType = "92";//交易类型，结算
                    output.TransType = TransType.Settle;
                    break;
                case "P"://打印
                    output.TransType = input.TransType;
                    output.MessageText = "不支持此交易类型";
                    return output;
                default:
                    output.MessageText = "不支持此交易类型";
                    return output;
            }

            // The parts are joined with no delimiters, so every field must already have its exact
            // width. The terminal can only tell the fields apart by position.
            string sendContent = transUp.OperateType + transUp.TransType + transUp.CardType + transUp.CashRegNo + transUp.CasherNo + transUp.Amount + transUp.CashTraceNo + transUp.OriginTraceNo + transUp.Reserved;
            GLog.WriteLog("输入数据:" + sendContent);
            // Filling the builder with 500 spaces gives the native call an output buffer of at
            // least 500 characters to write the reply into.
            StringBuilder resultText = new StringBuilder(fun("", 500, ' '));
            #endregion

            #region 调用银联支付接口
            // An exception from the native call is logged and returned as the message, and
            // Response stays 0. This includes the DLL failing to load from its fixed path.
            try {
                card_trans(PosCom, sendContent, resultText);
            } catch (Exception ex) {
                GLog.WriteLog(ex.Message);
                output.MessageText = "银联接口异常，" + ex.Message;
                return output;
            }
            #endregion

            #region 解析
            try {
                Encoding enc = Encoding.GetEncoding("gb2312");// 包装
                // The reply is encoded back to GB2312 bytes because every offset below counts
                // bytes. A Chinese character in an earlier field takes two bytes.
                Byte[] result = enc.GetBytes(resultText.ToString());
                GLog.WriteLog("输出数据:" + resultText.ToString());
                // Bytes 6–7 hold the reply code. Any value other than "00" returns the 40-byte
                // message from offset 8.
                string response_code = enc.GetString(result, 6, 2);//应答码
                if (response_code == "00") {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") {
                        string cardNo = enc.GetString(result, 141, 19);//卡号
                        // When the card number is blank, it is replaced by nineteen 9s, so the
                        // Substring(3, 16) below still has enough characters.
                        cardNo = cardNo.Trim().Length == 0 ? "9999999999999999999" : cardNo;
                        string backMoney = enc.GetString(result, 60, 12);//交易金额
                        string termianlID = enc.GetString(result, 133, 8);//终端编号
                        // Despite the variable name, these six bytes come from offset 214, the
                        // SysTracdNo slot of TransDown. They become memo[1] and later serve as the
                        // original cashier trace number for cancel and return.
                        string expDate = enc.GetString(result, 214, 6);//应收明细条数
                        string authCode = "";
                        if (CardType == "01") {//银联
                            // The reply's Reserved area starts at 226. When it begins with
                            // "tag10", authCode takes the 7-byte prefix plus the length written at
                            // 231–232, so the tag can be parsed again on cancel.
                            if (enc.GetString(result, 226, 5) == "tag10") {
                                int i = Convert.ToInt32(enc.GetString(result, 231, 2));
                                authCode = enc.GetString(result, 226, i + 7);//优惠信息
                            }
                        } else {
                            // For non-01 requests, authCode is 20 characters: the first 4 of the
                            // terminal ID plus the last 16 of the 19-character card number. The
                            // local CardType checked here is the one chosen for the request, not
                            // the type in the reply.
                            authCode = termianlID.Substring(0, 4) + cardNo.Substring(3, 16);//原支付信息流水号
                        }
                        // This reads the 8-byte TransDate slot, whose last four characters go into
                        // a non-tag10 return. Offset 190 below is the 12-byte SysRefNo slot.
                        string bankno = enc.GetString(result, 170, 8);//系统参考号，参考23 要退费的系统参考号
                        string payNo = enc.GetString(result, 190, 12);//系统跟踪号，撤销退货时用
                        string cardType = enc.GetString(result, 4, 2);//卡种，查具体的银联卡种类

                        // The reply's two-character card type selects payway and payname. Codes
                        // not listed count as a bank card, 银联. The Chinese name replaces the code
                        // in cardType so it can become memo[0].
                        switch (cardType) {
                            case "L2":
                            case "F8":
                                cardType = "支付宝";
                                output.payway = UnionPayType.YL2;
                                output.payname = "银联|支付宝";
                                break;
                            case "L3":
                            case "G2":
                                cardType = "微信";
                                output.payway = UnionPayType.YL3;
                                output.payname = "银联|微信";
                                break;
                            case "93":
                                cardType = "翼支付";
                                output.payway = UnionPayType.YL5;
                                output.payname = "银联|翼支付";
                                break;
                            case "K5":
                                cardType = "银联码";
                                output.payway = UnionPayType.YL4;
                                output.payname = "银联|银联码";
                                break;
                            default:
                                cardType = "银联";
                                output.payway = UnionPayType.YL1;
                                output.payname = "银联|银联卡";
                                break;
                        }
                        output.Response = 1;
                        output.CardNo = cardNo;
                        // The reply amount is in cents, so "000000001234" becomes 12.34.
                        output.Amount = Math.Round(Convert.ToDecimal(backMoney) / 100, 2, MidpointRounding.AwayFromZero); ;
                        output.ReferenceNo = payNo;
                        output.MerchantNo = enc.GetString(result, 78, 15);
                        output.TerminalNo = termianlID;
                        output.PrintFile = "";
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        // Cancel and return split this string on '/'. None of the five parts may
                        // contain a '/' without shifting the indexes they read.
                        output.Memo = cardType + "/" + expDate + "/" + authCode + "/" + bankno + "/" + payNo;
                        output.MessageText = "";


                    } else {
                        // Query, sign-in and settlement return no card data. They echo the input
                        // amount and operator and leave the reference number and Memo empty.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = input.Amount;
                        output.ReferenceNo = "";
                        output.PrintFile = "";
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                } else {
                    output.Response = 0;
                    output.MessageText = "返回码:" + response_code + ",详细信息如下:\r\n" + enc.GetString(result, 8, 40);
                    return output;
                }


            } catch (Exception ex) {
                GLog.WriteLog("解析返回数据异常:" + ex.Message);
                output.Response = 0;
                output.MessageText = "解析返回数据异常:" + ex.Message;
            }
            #endregion
            return output;
        }
        #endregion
        /// <summary>
        /// Fits str to exactly len characters. Left mode keeps the last len characters or
        /// left-pads, so fun("1234567", 6, '0') gives "234567" and fun("12", 6, '0') gives
        /// "000012". Right mode keeps the first len characters or right-pads.
        /// </summary>
        private string fun(string str, int len, char ch, bool isLeft = true) {
            if (isLeft) {
                if (str.Length >= len) {
                    return (str.Substring(str.Length - len, len));
                } else {
                    return str.PadLeft(len, ch);
                }
            } else {
                if (str.Length >= len) {
                    return (str.Substring(0, len));
                } else {
                    return str.PadRight(len, ch);
                }
            }
        }

    }



}
