/*
 * Drives a MIS-POS payment terminal for bank code 238 through the native MenuApp export of
 * trans.dll. Request turns a TransType into a one-letter code. CallMeth turns that code into a
 * two-character transaction type plus fixed-width fields, joins them into one request string,
 * calls MenuApp, and reads the status, card, reference and QR flow numbers from fixed offsets in
 * the reply. For a sale, the cashier picks the payment method in a dialog. A cancel or return
 * takes its method and original number by splitting the Memo that an earlier successful sale
 * stored. Before each call the receipt file at a fixed path is deleted.
 */
using dotNetPOS;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 瑞康银商通
    /// 指令格式：消费交易类型+金额+收银员编号+备注信息
    /// </summary>
    public class Bank238 : BankBase
    {
        public Bank238()
        {
            BankCode = "238";
            BankName = "瑞康银商通MIS-POS V1.0.7";
            NeedRefNo = false;
        }

        #region 银联交易处理方法
        /// <summary>
        /// Request fields in wire order: CallMeth joins them in exactly this declaration order, so
        /// reordering or resizing a field shifts every field after it.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string txn_type;       //交易类型
            public string tr_amount;      //交易金额
            public string pos_client_no;  //终端号
            public string oper_no;        //操作号
            public string flow_no;        //流水号
            public string ref_no;         //检索号，退货授权码撤销时必输
            public string txn_date;       //交易日期
            public string termail_no;     //终端sn码,退货授权码撤销时可输，可不用输
            public string mis_trade_number;       //mis系统流水号
            public string ApprovalCode;      //授权码
            public string fenqi; //"00"-"12"分期交易时使用
            public string old_flow_no;        //原系统流水号(银行卡预授权完成，预授权撤销，扫码付退货，扫码付撤消使用)
            public string qrcode; //扫码交易，退货撤消时，上送二维码
            public string store_id1;  //门店号-客户端输入（为空则仅支持银行卡交易）
            public string store_id2;  //门店号-商户端输入
            public string orderinfo;  //订单信息
        }

        /// <summary>
        /// Native entry point that takes the whole request string and writes its reply into the
        /// StringBuilder; the return value is not read, so success is judged only from the reply
        /// text.
        /// </summary>
        [DllImport(@"C:\ricom\trans.dll", EntryPoint = "MenuApp", ExactSpelling = false)]
        static extern uint MenuApp(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// 按交易类型调用银联接口
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            // Maps each supported TransType to the one-letter code that CallMeth switches on;
            // PrintLast and PrintTheTrans share P, and any other type gets a new BankParm carrying
            // only an error message.
            switch (input.TransType)
            {
                //1付款 退货 撤销
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");//签到
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");//打印最后一笔交易
                case TransType.Settle:
                    return CallMeth(input, "0");//结算
                case TransType.QueryLast:
                    return CallMeth(input, "Q");//上笔
                case TransType.lookup:
                    return CallMeth(input, "L");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }

        }
        #endregion

        /// <summary>
        /// Builds, sends and parses one terminal transaction; every early return leaves Response at
        /// 0, and only the cashier-cancel return has no MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            MIS_POS_STR mis_pos_str = new MIS_POS_STR();
            BankParm output = new BankParm();
            string printfile = @"C:\ricom\toprint.txt";//打印指令输出到指定文件

            // Response stays 0 unless a reply starting with 00 is parsed further down.
            output.Response = 0;
            #region  参数初始化
            // The amount goes out in cents, passed to Util.fun with width 12 and fill '0', e.g.
            // 12.34 becomes 1234 before filling.
            mis_pos_str.tr_amount = Util.fun(Convert.ToInt32(input.Amount * 100).ToString(), 12, '0', true); ;//交易金额
            mis_pos_str.pos_client_no = Util.fun(input.PosID, 8, ' ', false);//机构号
            mis_pos_str.oper_no = Util.fun(input.OperID, 8, ' ', false);//收银员编号
            // Fields with no value for this request are still filled to their width so that later
            // fields stay at fixed offsets in the request.
            mis_pos_str.flow_no = Util.fun("", 16, ' ', true);//流水号
            mis_pos_str.ref_no = Util.fun("", 12, '0', true);//检索号
            mis_pos_str.txn_date = Util.fun("", 8, '0', true);//交易日期
            mis_pos_str.termail_no = Util.fun("", 15, '0', true);//终端设备号
            mis_pos_str.mis_trade_number = Util.fun("", 6, '0', true);//MIS系统流水号
            mis_pos_str.ApprovalCode = Util.fun("", 6, '0', true);//授权码
            mis_pos_str.fenqi = Util.fun("", 2, '0', true);//分期期数
            mis_pos_str.old_flow_no = Util.fun("", 32, ' ', true);//原MIS系统流水。扫码退货、消费撤销及重打印上一笔交易必传
            mis_pos_str.qrcode = Util.fun("", 20, ' ', true);//退货或消费撤消上一笔时，上送二维码（20）
            mis_pos_str.store_id1 = Util.fun("", 20, ' ', true);//门店号
            mis_pos_str.store_id2 = Util.fun("", 20, ' ', true);
            mis_pos_str.orderinfo = Util.fun("", 64, ' ', true);


            #endregion

            #region 交易类型
            // This local hides the inherited BankName; it holds the payment-method label, 银联卡 or
            // 扫码付, that ends up in the result Memo.
            string BankName = string.Empty;
            string barCode = "";
            switch (ls_transType)
            {
                case "C"://付款
                    output.TransType = TransType.Pay;

                    // The cashier picks the method in a dialog: bankNo is 银行卡01 for a card, or
                    // text starting with POS followed by '/' and the code sent as qrcode.
                    FrmBankchoose064 fbc1 = new FrmBankchoose064();
                    fbc1.ShowDialog();
                    string memotmp = fbc1.bankNo;
                    // An empty choice is treated as a cancelled dialog and returns with Response 0
                    // and no MessageText.
                    if (string.IsNullOrEmpty(memotmp))
                    {
                        MessageBox.Show("收银员取消交易!");
                        return output;
                    }

                    if (memotmp == "银行卡01")
                    {
                        BankName = "银联卡";
                        mis_pos_str.txn_type = "05";
                    }

                    else if (memotmp.Substring(0, 3) == "POS")
                    {
                        BankName = "扫码付";
                        mis_pos_str.txn_type = "27";
                        // For "POS/123" Split gives ["POS","123"], and the trimmed second part
                        // becomes barCode.
                        string[] info = memotmp.Split('/');
                        barCode = info[1].Trim();
                        // The QR field is padded to 20 characters here, the same width as the
                        // default, so every field that follows it keeps its position in the
                        // request.
                        mis_pos_str.qrcode = Util.fun(barCode, 20, ' ', false);
                    }
                    break;

                case "D"://撤销
                case "R"://退货
                    // Memo comes from a prior successful sale as label/number, e.g. 银联卡/reference
                    // number or 扫码付/flow number; a Memo of two characters or fewer is rejected.
                    if (input.Memo.Length > 2)
                    {
                        string[] oldOrderInfo = input.Memo.Split('/');
                        BankName = oldOrderInfo[0];
                        if (BankName == "扫码付" || BankName == "银联卡")
                        {
                            //过了0点只能退款
                            TimeSpan tskDays = System.DateTime.Now.Date - input.OperDate.Date;
                            int days = tskDays.Days;
                            if (days >= 0 && days < 1)
                            {
                                output.TransType = TransType.Cancel;
                                if (BankName == "银联卡")
                                {
                                    mis_pos_str.txn_type = "07";
                                }
                                else
                                {
                                    mis_pos_str.txn_type = "28";
                                    // For QR the original flow number saved in Memo is sent as
                                    // old_flow_no; card cancels and returns send only the type.
                                    mis_pos_str.old_flow_no = Util.fun(oldOrderInfo[1], 32, ' ', false);
                                }
                            }
                            else
                            {
                                output.TransType = TransType.Return;
                                if (BankName == "银联卡")
                                {
                                    mis_pos_str.txn_type = "08";
                                }
                                else
                                {
                                    mis_pos_str.txn_type = "28";
                                    mis_pos_str.old_flow_no = Util.fun(oldOrderInfo[1], 32, ' ', false);
                                }
                            }
                        }
                        else
                        {
                            output.MessageText = string.Format("[{0}]不支持退货！", BankName);
                            return output;
                        }
                    }
                    else
                    {
                        output.MessageText = "退货信息异常";
                        return output;
                    }

                    break;

                     case "I"://查询
                    output.TransType = TransType.Query;
                    mis_pos_str.txn_type = "06";
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    mis_pos_str.txn_type = "ff";
                    break;

                case "P"://重打印
                    output.TransType = TransType.PrintLast;
                    mis_pos_str.txn_type = "ff";//后台说不用上送
                    break;

                case "A"://签到
                    output.TransType = TransType.SignIn;
                    mis_pos_str.txn_type = "ff";
                    break;

                case "L"://客户端无此功能
                    output.TransType = TransType.lookup; ;
                    mis_pos_str.txn_type = "29";
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            #endregion

            // One string of fixed-width fields with no separators, so the terminal can only find
            // each field by its offset.
            string sConetent = mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.flow_no + mis_pos_str.ref_no + mis_pos_str.txn_date + mis_pos_str.termail_no + mis_pos_str.mis_trade_number + mis_pos_str.ApprovalCode + mis_pos_str.fenqi + mis_pos_str.old_flow_no + mis_pos_str.qrcode + mis_pos_str.store_id1 + mis_pos_str.store_id2 + mis_pos_str.orderinfo;

            // Reply buffer handed to MenuApp; its starting content comes from Util.Space(512).
            StringBuilder OUTPUT = new StringBuilder(Util.Space(512));
            try
            {
                // Deleting the receipt file first means any file present after the call was
                // written by this transaction.
                if (System.IO.File.Exists(printfile))//将打印文件输出到指定文件，传参时路径存在问题，目前只能这样解决
                {
                    System.IO.File.Delete(printfile);
                }
                GLog.WriteLog("传入参数：" + sConetent);
                // Exceptions here, for example a DllNotFoundException when the library is absent
                // at its fixed path, are caught below and returned as an interface error with
                // Response 0.
                MenuApp(sConetent, OUTPUT);
                GLog.WriteLog("传出参数：" + OUTPUT.ToString().Trim());
            }
            catch (Exception e)
            {
                output.Response = 0;
                output.MessageText = "银联接口异常" + e.Message;
                GLog.WriteLog("银联接口异常:" + e.Message);
                return output;
            }

            string ls_out = OUTPUT.ToString();
            // A blank reply is rejected before any Substring runs, since the status is read from
            // the first two characters.
            if (ls_out.Trim().Length < 1)
            {
                output.MessageText = "银行返回的长度为0";
                return output;
            }

            string restult = ls_out.Substring(0, 2);//交易状态

            // 00 in the first two characters means success; any other code is reported in
            // MessageText.
            if (restult == "00")
            {
                if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                {
                    // Reply layout used here: 0–1 status, 2–13 amount, 14–32 card number, 33–44
                    // reference number, 151–182 QR flow number; a blank card number becomes the
                    // placeholder 9999999999999999999.
                    string cardNo = ls_out.Substring(14, 19).Trim();
                    if (cardNo.Length <= 0) { cardNo = "9999999999999999999"; }
                    string memo = "";
                    string tunnelNo = ls_out.Substring(2, 12);//金额

                    string RefNo = ls_out.Substring(33, 12).Trim();//参考号

                    // Memo is saved as label/number, and a later cancel or return splits it on
                    // '/', so for QR the number at offset 151 becomes that request's old_flow_no.
                    if (BankName == "扫码付")
                    {
                        memo = BankName + "/" + ls_out.Substring(151, 32).Trim();
                    }
                    else
                    {
                        memo = BankName + "/" + RefNo;
                    }
                    output.Response = 1;
                    output.CardNo = cardNo;
                    // The amount is echoed from input, not taken from the reply's amount field.
                    output.Amount = input.Amount;
                    output.ReferenceNo = RefNo;
                    output.PrintFile = printfile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;
                    output.MessageText = "";
                }
                else
                {
                    // Query, settle, print, sign-in and lookup succeed with a placeholder card
                    // number and a zero amount.
                    output.Response = 1;
                    output.CardNo = "9999999999999999999";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = printfile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                output.Response = 0;
                output.MessageText = "交易失败，返回码:" + restult;
            }
            return output;
        }

        /// <summary>
        /// Returns the last num characters of str, e.g. ("123456", 4) gives "3456"; a string of num
        /// characters or fewer comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int ilen = 0;
            if (str.Length > num)
            {
                ilen = str.Length - num;
                str = str.Substring(ilen, num);
            }
            return str;
        }
    }
}
