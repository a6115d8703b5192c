/*
 * Routes point-of-sale requests either to a QR-wallet dialog or to a native card-terminal library,
 * and turns each outcome into a BankParm. Request maps the transaction type to a one-letter code,
 * and CallMeth does all the work. CallMeth first picks a pay type, "02" for scanned codes or "01"
 * for cards, from the pay code, the cashier's choice or the memo of the original sale. The "02"
 * branch hands the input to FrmManager_in and copies its status and message; the "01" branch
 * serializes a jsonsaleinfo, calls trans_proc and deserializes the reply into retinfo. Success
 * memos are slash-separated text whose first part is the bank code, and later cancels and returns
 * read that part back to choose their branch.
 */
using System;
using System.Text;
using TrustPay;
using BankUtil;
using dotNet_GetCode.NetPosSDKDotNet;
using dotNet_GetCode.HttpPost;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Newtonsoft.Json;
using System.Reflection;

namespace EVMETOR.UnionPay
{   
    public class Bank423 : BankBase
    {
        /// <summary>
        /// Native entry point of the terminal library: the first builder carries the serialized
        /// request and the second receives the reply text. CallMeth treats a return value of 0 as
        /// success and any other value as failure.
        /// </summary>
        [DllImport("syjdll.dll")]
        private static extern int trans_proc(StringBuilder ls_str_in, StringBuilder loca_res);
        public Bank423()
        {
            this.BankCode = "423";
            this.BankName = "建行被扫接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Translates the caller's TransType into the single-letter code that CallMeth dispatches
        /// on; PrintLast and PrintTheTrans get different codes ("L" and "P"). An unmapped type
        /// returns a fresh BankParm with only MessageText set, so its Response keeps the BankParm
        /// default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://支付
                    return CallMeth(input, "C");
                case TransType.Query://查询
                    return CallMeth(input, "Q");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://打印重打
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans://打印重打
                    return CallMeth(input, "P");
                case TransType.Settle://结算
                    return CallMeth(input, "0");
                default:
                    BankParm bitemp = new BankParm();
                    bitemp.MessageText = "没有此接口";
                    return bitemp;
            }
        }
        /// <summary>
        /// The response is built in bi, which starts with Response 0, so every early return is a
        /// failure carrying only MessageText. The steps run in a fixed order: pick the pay type,
        /// possibly redirect a pay to an order lookup, then run the wallet or card branch. Later
        /// steps read ls_pay_type and ls_bank_code as set by earlier ones, and input.PayCode, Memo
        /// and TransType may be rewritten along the way.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bi = new BankParm();
            commonRetParam ret = new commonRetParam();
            bi.Response = 0;
            bi.TransType = input.TransType;
            string ls_bank_code = "";
            string ls_pay_type = "";
            string bankNo = string.Empty;
            // With AutoFlag "2" the cashier picks the method in a dialog; closing it without a
            // choice leaves bankNo empty and cancels the pay.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 bank = new FrmBankchoose146(ls_transType == "C");
                bank.ShowDialog();
                bankNo = bank.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    bi.MessageText = "收银员取消交易!";
                    return bi;
                }

                // Choosing the bank-card entry clears PayCode, so the next block classifies the
                // pay as a card; any other choice takes the code scanned in the dialog.
                if (bankNo == "银行卡")
                {
                    input.PayCode = "";
                    ls_pay_type = "01";
                }
                else
                {
                    input.PayCode = bank.QrCode;
                    ls_pay_type = "02";
                }
            }
            // For a pay, an empty PayCode means card. Otherwise Util.confirmPayType classifies the
            // code into a bank name, and an empty result rejects the transaction before any device
            // is touched.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_bank_code = "银联卡";
                    ls_pay_type = "01";
                }
                else
                {
                    ls_pay_type = "02";
                    ls_bank_code = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_bank_code) || ls_bank_code == "")
                    {
                        bi.MessageText = "只支持微信支付宝银联数字人民币二维码！";
                        return bi;
                    }
                }
            }

            // Cancels and returns recover the bank code from the first slash-separated part of the
            // original memo. A memo of "银联卡/000123/456789/000000001000" gives "银联卡" and the card
            // branch, while one of the four names listed here gives the "02" branch. Memo must not
            // be null here, since Split is called on it directly.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] ls_memos = input.Memo.Split('/');
                ls_bank_code = ls_memos[0];
                if (ls_bank_code == "支付宝" || ls_bank_code == "微信" || ls_bank_code == "银联码" || ls_bank_code == "数字人民币")
                {
                    ls_pay_type = "02";
                }
                else
                {
                    ls_pay_type = "01";
                }

            }
            // "I" is never produced by Request. Query arrives as "Q" and print-last as "L", and
            // both are sent to the card branch here.
            if (ls_transType == "I" || ls_transType == "Q" || ls_transType == "L" || ls_transType == "0" || ls_transType == "P" || ls_transType == "A")//查询 打印交易,结算,签到
            {
                // These codes carry no pay code, so the card branch is always taken for them,
                // overriding anything set above.
                ls_pay_type = "01";
            }


            // A pay code of "11" turns the pay into a lookup of an earlier order. It needs today's
            // history file under the log folder beside the assembly, named with the date as
            // yyyy-MM-dd in UTC+8. If that file is absent, the pay is rejected as a wrong code.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime time = DateTime.UtcNow.AddHours(8);
                string filename = "UnionPayHistoryOrder_" + time.ToString("yyyy-MM-dd") + ".txt";
                string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fullpath = path + @"\log\UnionPayHistoryOrder\" + filename;
                if (File.Exists(fullpath))
                {
                    // FormVerification returns the chosen order as '|'-separated text: field 0 is
                    // used as the order number, field 1 as the amount and field 3 as the pay code.
                    // A reply with fewer than two fields throws at the amount check, and one with
                    // fewer than four throws after it.
                    FormVerification ver = new FormVerification();
                    ver.ShowDialog();
                    string retinfo = ver.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        bi.MessageText = "没有选择订单进行相应查询！";
                        return bi;
                    }
                    else
                    {
                        string[] infos = retinfo.Split('|');
                        // The amount is compared as text with two decimals, so an input of 12.5
                        // matches only a field of "12.50".
                        if (input.Amount.ToString("F2") == infos[1])
                        {
                            // Switching to "M" sends the wallet branch down its query case with
                            // the stored order number in Memo. A blank stored pay code marks a
                            // card order, which this path turns away.
                            ls_transType = "M";
                            input.Memo = infos[0];
                            input.PayCode = infos[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                            if (string.IsNullOrEmpty(infos[3]))
                            {
                                ls_pay_type = "01";
                                bi.MessageText = "刷卡不支持核销！";
                                return bi;
                            }
                            else
                            {
                                ls_pay_type = "02";
                            }

                        }
                        else
                        {
                            bi.MessageText = "金额不一样，无需异常订单查询！";
                            return bi;
                        }
                    }
                }
                else
                {
                    bi.MessageText = "输入条码错误！";
                    return bi;
                }

            }


            //调用第三方支付
            #region 第三方支付
            if (ls_pay_type == "02")
            {
                // Only C, R, D and M can reach this switch, because the other codes were forced to
                // "01" above. In each case FrmManager_in runs modally, a Ret status of "02" is the
                // only success value, and anything else copies Ret.Msg into MessageText.
                switch (ls_transType)
                {
                    case "C":
                        FrmManager_in frmmanager = new FrmManager_in(input);
                        frmmanager.ShowDialog();
                        ret = frmmanager.Ret;
                        frmmanager.Dispose();
                        if (ret.status == "02")
                        {
                            bi.Response = 1;
                            bi.OperDate = input.OperDate;
                            bi.Amount = input.Amount;
                            // Card and reference numbers are fixed literals in this branch; only
                            // the memo carries data from the dialog.
                            bi.CardNo = "9999999999999999999";
                            bi.OperID = input.OperID;
                            bi.MerchantNo = input.MerchantNo;
                            bi.ReferenceNo = "123456";
                            // The memo joins the bank code and the dialog's message with '/'.
                            // Cancels and returns split this text again, so its first part must
                            // stay the bank code.
                            bi.Memo = ls_bank_code + "/" + ret.Msg;
                        }
                        else
                        {
                            bi.Response = 0;
                            bi.MessageText = ret.Msg;
                        }
                        break;
                    case "R":
                    case "D":
                        string strCancleinfo = input.Memo;
                        string[] retinfos = strCancleinfo.Split('/');
                        // A memo with no '/' is rejected before any dialog opens.
                        if (retinfos.Length <= 1)
                        {
                            bi.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            bi.MessageText = "Memo信息有误";
                            return bi;
                        }
                        else
                        {
                            ls_bank_code = retinfos[0];
                            // Both cancel and return are sent to the dialog as a Return, and the
                            // response reports Return too, whichever one the caller asked for.
                            input.TransType = TransType.Return;
                            bi.TransType = TransType.Return;
                            frmmanager = new FrmManager_in(input);
                            frmmanager.ShowDialog();
                            ret = frmmanager.Ret;
                            frmmanager.Dispose();
                            if (ret.status == "02")
                            {
                                string ls_amount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                                bi.Response = 1;
                                bi.OperDate = input.OperDate;
                                bi.Amount = input.Amount;
                                bi.CardNo = "9999999999999999999";
                                bi.OperID = input.OperID;
                                bi.MerchantNo = input.MerchantNo;
                                bi.ReferenceNo = "123456";
                                bi.Memo = ls_bank_code + "/" + ret.Msg;
                            }
                            else
                            {
                                bi.Response = 0;
                                bi.MessageText = ret.Msg;
                            }
                        }
                        break;
                    case "M":
                        // The order lookup prepared by the "11" path runs as a Query in the
                        // dialog, with the stored order number in input.Memo.
                        bi.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        frmmanager = new FrmManager_in(input);
                        frmmanager.ShowDialog();
                        ret = frmmanager.Ret;
                        frmmanager.Dispose();
                        if (ret.status == "02")
                        {
                            bi.Response = 1;
                            bi.OperDate = input.OperDate;
                            bi.Amount = input.Amount;
                            bi.CardNo = "9999999999999999999";
                            bi.OperID = input.OperID;
                            bi.MerchantNo = input.MerchantNo;
                            bi.ReferenceNo = "123456";
                            bi.Memo = ls_bank_code + "/" + ret.Msg;
                        }
                        else
                        {
                            bi.Response = 0;
                            bi.MessageText = ret.Msg;
                        }
                        break;
                    default:
                        bi.Response = 0;
                        bi.MessageText = "不支持此交易类型";
                        return bi;
                }


            }
            #endregion
            else if (ls_pay_type == "01")//银联
            {
                #region 调用建行EDC
                // Card branch: the response starts as a failure, and the bank code is fixed to the
                // card name, which becomes the first part of the success memo.
                bi.Response = 0;
                ls_bank_code = "银联卡";

                String ls_card_no = String.Empty;
                string ls_amount = String.Empty;
                // The print file name is relative, so it resolves against the current working
                // directory. It is deleted before each call and handed back in PrintFile.
                string ls_printfile = "toprint.txt";
                string ls_ref_no = String.Empty;
                string ls_request = Util.Space(1024);
                // The native call writes its reply into this builder, which starts with 1024
                // spaces so it already has that much room.
                StringBuilder ls_receive = new StringBuilder(Space(1024));

                string ls_res = "";

                // Each code becomes a jsonsaleinfo with its own type value, and amounts are sent
                // in cents, zero-padded to 12 digits.
                switch (ls_transType)
                {
                    case "C":
                        bi.TransType = TransType.Pay;
                        // For example, 12.34 becomes 1234 and then "000000001234". Convert.ToInt32
                        // rounds any fraction of a cent and throws above the Int32 range.
                        int amount = Convert.ToInt32(input.Amount * 100);
                        ls_amount = amount.ToString().PadLeft(12, '0');
                        jsonsaleinfo jsdata = new jsonsaleinfo() { type = "01", amount = ls_amount };
                        ls_res = HttpClient.SerializeObject_new(jsdata);
                        break;

                    // Cancel and return share one request with type "02" and the refund amount,
                    // and both report TransType.Cancel.
                    case "D":
                    case "R":

                        int refundamt = Convert.ToInt32(input.Amount * 100); //退货金额
                        ls_amount = refundamt.ToString().PadLeft(12, '0');//退货金额
                        bi.TransType = TransType.Cancel;
                        ls_res = HttpClient.SerializeObject_new(new jsonsaleinfo() { type = "02", amount = ls_amount});
                        break;
                    // Reprinting a given transaction needs input.ReferenceNo; without it the
                    // cashier is told and a failure is returned. The request itself is built after
                    // this switch.
                    case "P":
                        bi.TransType = TransType.PrintLast;
                        if (string.IsNullOrEmpty(input.ReferenceNo))
                        {
                            MessageBox.Show("银行卡重打印指定一笔请输入银行卡原交易流水号,微信支付宝重打印指定一笔请输入手机支付成功的商户单号！");
                            return bi;
                        }
                        break;

                    case "L":
                        bi.TransType = TransType.PrintLast;
                        //打印最近一笔
                        ls_res = HttpClient.SerializeObject_new(new jsonsaleinfo() { type = "19"});
                        break;
                    case "Q":
                        bi.TransType = TransType.Query;
                        ls_res = HttpClient.SerializeObject_new(new jsonsaleinfo() { type = "17"});
                        break;
                    case "A":
                        bi.TransType = TransType.SignIn;
                        ls_res = HttpClient.SerializeObject_new(new jsonsaleinfo() { type = "12"});
                        break;

                    case "0":
                        bi.TransType = TransType.Settle;
                        ls_res = HttpClient.SerializeObject_new(new jsonsaleinfo() { type = "05"});
                        break;
                    default:
                        bi.MessageText = "没有此交易类型";
                        return bi;
                }

                // The cashier enters the original order as '/'-separated text whose first part is
                // its amount; an amount that does not parse becomes 0, giving "000000000000". The
                // request reuses type "19" with that amount and with ReferenceNo in addi.
                if(ls_transType== "P")
                {
                    jsonsaleinfo remodel = new jsonsaleinfo();
                    dotNetPOS.FrmBankchooseretinput289 frmbankretinput = new dotNetPOS.FrmBankchooseretinput289();
                    frmbankretinput.ShowDialog();
                    ls_ref_no = frmbankretinput.retinfo;
                    if (string.IsNullOrEmpty(ls_ref_no))
                    {
                        MessageBox.Show("订单信息为空,不能重打印指定一笔！");
                        return bi;
                    }
                    string[] infos = ls_ref_no.Split('/');
                    decimal.TryParse(infos[0], out decimal temp);
                    ls_amount = Convert.ToInt32(temp*100).ToString().PadLeft(12, '0');
                    remodel.type = "19";
                    remodel.amount = ls_amount ;
                    remodel.addi = input.ReferenceNo;
                    ls_res = HttpClient.SerializeObject_new(remodel);

               }

                String ret_code = String.Empty;

                try
                {

                    // 如果临时文件存在 删除
                    if (File.Exists(ls_printfile)) File.Delete(ls_printfile);

                    // Config.IsCancelPay is false only while trans_proc runs. It is set back to
                    // true after the call, in the catch and in finally, so every exit leaves it
                    // true.
                    Config.IsCancelPay = false;
                    GLog.WriteLog("传入参数为：" + ls_res);
                    var prv = new StringBuilder(ls_res);
                    var status = trans_proc(prv, ls_receive);
                    Config.IsCancelPay = true;
                    GLog.WriteLog("输出参数为：" + ls_receive.ToString());
                    // A non-zero status or a blank reply ends the call as a failure before any
                    // parsing.
                    if (status != 0)//接口调用错误
                    {

                        bi.MessageText = "交易失败，银联调用异常! 返回值" + (status).ToString();
                        return bi;
                    }
                    else
                    {
                        if (ls_receive.ToString().Trim().Length < 1)
                        {
                            bi.MessageText = "返回数据异常";
                            return bi;
                        }
                    }

                }
                catch (Exception ex)
                {
                    string msg = "连接银联pos失败:" + ex.Message;
                    bi.MessageText =  msg; 
                    GLog.WriteLog("银联接口异常："+ex.Message);
                    Config.IsCancelPay = true;
                    return bi;
                }               
                finally
                {
                    Config.IsCancelPay = true;
                }
                //解析返回的数据内容
                retinfo retjson = JsonConvert.DeserializeObject<retinfo>(ls_receive.ToString());
                // The reply is deserialized outside the try block, so text that is not valid JSON
                // throws out of CallMeth; a null result is reported as a data error.
                if (retjson == null)
                {
                    bi.MessageText = "返回数据异常";
                    GLog.WriteLog("返回数据异常");
                    return bi;
                }
                // Only a trimmed ret_code of "00" counts as success, and any other code is copied
                // into the failure message.
                ret_code = retjson.ret_code.Trim();
                if (ret_code == "00")
                {
                    // Pay, cancel and return fill card and trace data from the reply; the other
                    // types succeed with empty fields and a zero amount.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        ls_card_no = "";
                        string ls_trace_no = "";
                        string auth_no = "";

                        // A missing pan, trace_no or retr_num makes Trim throw, and the catch
                        // turns that into a failure with Response still 0.
                        try
                        {
                            ls_card_no = retjson.pan.Trim();
                            if (ls_card_no.Trim().Length == 0)
                            {
                                // A blank card number is replaced by a fixed filler of nines.
                                ls_card_no = "99999999999999999999";
                            }
                            ls_trace_no = retjson.trace_no.Trim();
                            auth_no = retjson.retr_num.Trim();
                        }
                        catch( Exception ex)
                        {
                            bi.MessageText = "转换失败："+ ex.Message;
                            return bi;
                        }
                       
                        // The memo layout is bank/trace/retrieval/amount, for example
                        // "银联卡/000123/456789/000000001234" with the 12-digit cent amount; cancels
                        // and returns read the first part back.
                        string ret_memo = ls_bank_code + "/" + ls_trace_no + "/" + auth_no + "/" + ls_amount;

                        bi.Response = 1;
                        bi.CardNo = ls_card_no;
                        bi.Amount = input.Amount;
                        bi.ReferenceNo = ls_trace_no;
                        bi.PrintFile = ls_printfile;
                        bi.OperID = input.OperID;
                        bi.OperName = input.OperName;
                        bi.Memo = ret_memo;
                        bi.MessageText = "";

                    }
                    else
                    {
                        bi.Response = 1;
                        bi.CardNo = "";
                        bi.Amount = 0;
                        bi.ReferenceNo = "";
                        bi.PrintFile = ls_printfile;
                        bi.OperID = input.OperID;
                        bi.OperName = input.OperName;
                        bi.Memo = "";
                        bi.MessageText = "";
                    }
                }
                else
                {
                    bi.MessageText = "交易失败，响应码：" + ret_code;
                }
                #endregion
            }



            return bi;
        }

        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// Request shape passed to HttpClient.SerializeObject_new before trans_proc. CallMeth fills
        /// type, amount and, for a reprint of a given transaction, addi.
        /// </summary>
        public class jsonsaleinfo
        {
            public string type { get; set; }

            public string amount { get; set; }
            public string track2 { get; set; }
            public string track3 { get; set; }
            public string addi { get; set; }
        }
        /// <summary>
        /// Reply shape deserialized from trans_proc's output; CallMeth reads only ret_code, pan,
        /// trace_no and retr_num.
        /// </summary>
        public class retinfo
        {
            public string type { get; set; }
            public string ret_code { get; set; }
            public string amount { get; set; }
            public string pan { get; set; }
            public string shop_no { get; set; }
            public string terminal { get; set; }
            public string settle_date { get; set; }
            public string translate_time { get; set; }
            public string exp_date { get; set; }
            public string trace_no { get; set; }
            public string auth_code { get; set; }
            public string batch { get; set; }
            public string retr_num { get; set; }
            public string bank_message { get; set; }
            public string card_type { get; set; }
            public string people_id { get; set; }
            public string addi_data { get; set; }
            public string memo { get; set; }
        }
    }
}
