/*
 * Runs transactions on a second MISPOS terminal through the native LKLBankCashier export. Request
 * maps each transaction kind to a one-letter code. CallMeth fills fixed-width fields, picks a
 * two-character type code, concatenates the fields, calls the DLL and parses the reply at fixed
 * byte offsets. A successful sale, void or return writes a six-part Memo (pay
 * mode/trace/terminal/reference/remark/mode code), and a later void or return needs that Memo to
 * rebuild the original transaction's fields. Native call errors and empty replies come back as
 * messages with Response 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using dotNetPOS;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 拉卡拉MISPOS
    /// </summary>
    public class Bank143 : BankBase
    {   
        /// <summary>
        /// Holds request fields as plain strings. CallMeth concatenates them in declaration order,
        /// with the type code after the operator, so this order fixes the request offsets.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string pos_client_no;//MISPOS终端号
            public string oper_no;//操作员号
            public string txn_type;//交易类型
            public string tr_amount;//交易金额
            public string txn_date;
            public string ref_no;
            public string mis_trade_number;
            public string reference;
            
        };
        public Bank143()
        {
            this.BankCode = "143";
            this.BankName = "拉卡拉MISPOS(V2.0)";
        }
        /// <summary>
        /// The request goes in as a string, and the reply is written into the StringBuilder. The
        /// returned value is not read.
        /// </summary>
        [DllImport("LakalaCashierPos.dll", EntryPoint = "LKLBankCashier")]
        static extern uint LKLBankCashier(string ls_str_in, StringBuilder ls_str_out);      
       
        #region 接入公用接口库
        /// <summary>
        /// 接入公用接口库
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Both print kinds share code P. Unmapped kinds return a BankParm carrying only a
            // message.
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
                case TransType.lookup:
                    return this.CallMeth(input, "L");
                case TransType.QueryLast:
                    return this.CallMeth(input, "Q");
                case TransType.SignOut:
                    return this.CallMeth(input, "B");
                case TransType.cardquery:
                    return this.CallMeth(input, "H");
                case TransType.CheckLink:
                    return this.CallMeth(input, "T");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                case TransType.SettlePrint:
                    return this.CallMeth(input, "S");
                default:
                    return new BankParm { MessageText = "没有此接口" };

            }
        }
        /// <param name="input"></param>
        /// <param name="ls_transType">C:消费 D:取消(最近一次交易) R:退货 I:查询MISPOS余额 A:签到 P：打印 0:结算</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankResult = new BankParm();
            // Response stays 0 unless the reply starts with "00", so every early return reports
            // failure.
            bankResult.Response = 0;

            string transLogName;
            string barCodeMod = "00";
            transLogName = "toprint.txt";
            MIS_POS_STR misposstr = new MIS_POS_STR();
            string strTransAmt = string.Empty;//交易金额
            
            //必须传
            misposstr.pos_client_no = Util.fun(input.PosID, 8, ' ', false);
            misposstr.oper_no =  Util.fun(input.OperID, 8, ' ', false);
          
            strTransAmt = Convert.ToInt32(input.Amount * 100).ToString();//交易金额
            misposstr.tr_amount = Util.fun(strTransAmt, 12, '0', true);
            misposstr.txn_date = Util.fun("", 8, ' ', true);
            misposstr.ref_no = Util.fun("", 12, ' ', true);
            misposstr.mis_trade_number = Util.fun("", 12, ' ', true);
            misposstr.reference = Util.fun("", 44, ' ', true);
            // Card mode 01 is the default. A sale may switch it through the dialog, and a void or
            // return takes it from the original Memo.
            barCodeMod = "01";//01刷卡  02扫码
            switch (ls_transType)
            {
                //交易  成功：00 失败：01
                case "C":
                    bankResult.TransType = TransType.Pay;//消费
                    // The dialog choice sets mode and type: card gives 01/00, scan gives 02/40 and
                    // the third option gives 03/48. An empty choice returns with a
                    // cashier-cancelled message.
                    FrmBankSelect060 f = new FrmBankSelect060();
                    f.ShowDialog();
                    string paytype = f.bankNo;
                    if (string.IsNullOrEmpty(paytype))
                    {
                        bankResult.MessageText = "收银员取消交易!";
                        return bankResult;
                    }
                    if (paytype == "银行卡")
                    {
                        barCodeMod = "01";
                        misposstr.txn_type = "00";//消费交易类型
                    }
                    else if (paytype == "扫码支付")
                    {
                        barCodeMod = "02";
                        misposstr.txn_type = "40";//消费交易类型
                    }
                    else if (paytype == "主扫支付")
                    {
                        barCodeMod = "03";
                        misposstr.txn_type = "48";//消费交易类型
                    }
                    break;
                case "D":
                case "R":
                    // The Memo must be longer than four characters. It is split as a success wrote
                    // it, so parts 1–5 are trace, terminal, reference, remark and mode code.
                    if (input.Memo.Length > 4)
                    {
                        string[] splits = input.Memo.Split('/');
                        barCodeMod = splits[5];
                        DateTime currentDate = DateTime.Now.Date;
                        DateTime transDate = input.OperDate.Date;
                        // Days since the original transaction. Zero selects a same-day void; any
                        // other count, negative included, selects a return.
                        int days = (currentDate - transDate).Days;
                        if (days >= 0 && days < 1)
                        {//当天撤销
                            bankResult.TransType = TransType.Cancel;
                            if (barCodeMod == "01")
                            {
                                misposstr.txn_type = "01";
                                // Joins the original terminal and trace numbers and widens the
                                // result to 12 with '0'; for example "000123" and "000045" give
                                // "000123000045".
                                misposstr.mis_trade_number = Util.fun(splits[2] + splits[1], 12, '0', true);
                            }
                            else
                            {
                                // A non-card void (type 41) also sends the original remark in the
                                // 44-character reference field.
                                misposstr.txn_type = "41";
                                misposstr.mis_trade_number = Util.fun(splits[2] + splits[1], 12, '0', true);
                                // This call passes its arguments in the same order as the
                                // Util.fun(value, width, ...) calls around it.
                                misposstr.reference = Util.fun(splits[4], 44, ' ', false);
                            }
                        }
                        else
                        {//退货
                            bankResult.TransType = TransType.Return;
                            // The return type follows the original mode: 02 for card, 46 for mode
                            // 02 and 47 for any other mode. Non-card returns add the remark, and
                            // every return sends the original date as yyyyMMdd and the original
                            // reference widened to 12.
                            if (barCodeMod == "01")
                            {
                                misposstr.txn_type = "02";
                            }
                            else if (barCodeMod == "02")
                            {
                                misposstr.txn_type = "46";
                                misposstr.reference = Util.fun(splits[4], 44, ' ', false);
                            }
                            else
                            {
                                misposstr.txn_type = "47";
                                misposstr.reference = Util.fun(splits[4], 44, ' ', false);
                            }
                            misposstr.txn_date = transDate.ToString("yyyyMMdd");
                            misposstr.ref_no = Util.fun(splits[3], 12, '0', true);
                        }
                    }
                    else
                    {
                        bankResult.MessageText = "退货信息异常";
                        return bankResult;
                    }
                    break;
                case "I":
                    // The remaining kinds set only a type code; amount and the blank fields keep
                    // the values filled above.
                    bankResult.TransType = TransType.Query;//查询
                    misposstr.txn_type = "03";
                    break;
                
                case "L":
                    bankResult.TransType = TransType.lookup;//认证
                    misposstr.txn_type = "42";
                    break;
                case "Q":
                    bankResult.TransType = TransType.QueryLast;//查询
                    misposstr.txn_type = "49";
                    break;
                case "B":
                    bankResult.TransType = TransType.SignOut;//签退
                    misposstr.txn_type = "45";
                    break;
                
                case "H":
                    bankResult.TransType = TransType.cardquery;//卡查询
                    misposstr.txn_type = "55";
                    break;
                case "T":
                    bankResult.TransType = TransType.CheckLink;//链路检测
                    misposstr.txn_type = "28";
                    break;
                
                case "0":
                    bankResult.TransType = TransType.Settle;//结算
                    misposstr.txn_type = "44";
                    break;
                case "S":
                    bankResult.TransType = TransType.SettlePrint;//结算打印
                    misposstr.txn_type = "07";
                    break;
                case "P":
                    bankResult.TransType = TransType.PrintLast;//打印
                    // A given reference number selects reprint type 04 and goes into ref_no
                    // unwidened, so its length shifts the fields after it.
                    if (input.ReferenceNo.Length > 0)
                    {
                        misposstr.ref_no = input.ReferenceNo;
                        misposstr.txn_type = "04";
                    }
                    break;
                case "A":
                    bankResult.TransType = TransType.SignIn;//签到
                    misposstr.txn_type = "05";
                    break;
                default:
                    bankResult.MessageText = "没有此交易类型";
                    return bankResult;
            }

            // The type code sits between the operator ID and the amount.
            string strPayCardT = misposstr.pos_client_no + misposstr.oper_no +
                        misposstr.txn_type +
                        misposstr.tr_amount +
                        misposstr.txn_date +
                        misposstr.ref_no +
                        misposstr.mis_trade_number +
                        misposstr.reference;
            
            // The 1024 spaces give the reply buffer its capacity.
            StringBuilder retStr = new StringBuilder(Util.Space(1024));
            try
            {
                // The previous toprint.txt in the current directory is removed before the call,
                // since PrintFile names that file.
                if (File.Exists(transLogName))
                {
                    File.Delete(transLogName);
                }
                GLog.WriteLog("传入参数：" + strPayCardT);
                // Exceptions from loading or calling the DLL are logged and returned as a message
                // with Response 0.
                LKLBankCashier(strPayCardT, retStr);
                GLog.WriteLog("传出参数：" + retStr.ToString());

            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常："+ex.Message);
                bankResult.MessageText = "银联接口异常：" + ex.Message;
                return bankResult;
            }

            // A reply that trims to empty counts as failure.
            if (retStr.ToString().Trim().Length <= 0)
            {
                bankResult.MessageText = "拉卡卡拉接口返回数据为空";
                return bankResult;
            }

            //将返回信息转换为字符型数据
            Encoding ascii = Encoding.GetEncoding("GB2312");
            // Offsets are GB2312 byte offsets. A reply shorter than an offset makes GetString
            // throw, and this parsing is outside the try block, so the exception reaches the
            // caller.
            byte[] posresult = ascii.GetBytes(retStr.ToString());
            string resultCode = ascii.GetString(posresult, 0, 2);
            if (resultCode == "00")//交易  成功：00 失败：01
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply layout read here: card number at bytes 6–25 (blank becomes twenty 9s),
                    // trace at 26–31, amount in cents at 32–43, terminal at 107–112, reference at
                    // 123–134, remark at 145–188 and pay mode at 149–150.
                    string cardNo = ascii.GetString(posresult, 6, 20).Trim();
                    if (cardNo.Length == 0)
                    {
                        cardNo = "99999999999999999999";
                    }
                    string amount = ascii.GetString(posresult, 32, 12).Trim();
                    string traceCode = ascii.GetString(posresult, 26, 6).Trim();//商户流水号
                    string terminal = ascii.GetString(posresult, 107, 6).Trim();
                    string refNo = ascii.GetString(posresult, 123, 12).Trim();//12位参考号
                    string remark = ascii.GetString(posresult, 145, 44).Trim();//44位备注
                    string payMode = "其它";
                    string payModeCode = ascii.GetString(posresult, 149, 2).Trim();//2位交易方式
                    // After Trim, codes 0 to 5 map to payment mode names; any other value gives
                    // the generic label.
                    switch (payModeCode)
                    {
                        case "0":
                            payMode = "银行卡";
                            break;
                        case "1":
                            payMode = "微信";
                            break;
                        case "2":
                            payMode = "支付宝";
                            break;
                        case "3":
                            payMode = "银联钱包";
                            break;
                        case "4":
                            payMode = "百度钱包";
                            break;
                        case "5":
                            payMode = "京东钱包";
                            break;
                        default:
                            payMode = "其它";
                            break;
                    }
                    bankResult.Response = 1;
                    bankResult.CardNo = cardNo;
                    // Converts cents to currency; for example "000000001234" becomes 12.34,
                    // rounded to two places away from zero.
                    bankResult.Amount = Math.Round(Convert.ToDecimal(amount) / 100, 2, MidpointRounding.AwayFromZero);
                    // Merchant number is read from bytes 124–138 and terminal number from 139–146.
                    bankResult.MerchantNo = ascii.GetString(posresult, 124, 15).Trim();
                    bankResult.TerminalNo = ascii.GetString(posresult, 139, 8).Trim();
                    bankResult.ReferenceNo = refNo;
                    bankResult.PrintFile = transLogName;
                    bankResult.OperID = input.OperID;
                    bankResult.OperName = input.OperName;
                    // The sixth Memo part is the mode code, so a later void or return picks the
                    // type code matching how the original was paid.
                    bankResult.Memo = payMode + "/" + traceCode + "/" + terminal + "/" + refNo + "/" + remark + "/" + barCodeMod;
                    bankResult.MessageText = "";
                }
                else
                {
                    bankResult.Response = 1;
                    // Other successful kinds report a placeholder card number and a zero amount.
                    bankResult.CardNo = "99999999999999999999";
                    bankResult.Amount = 0M;
                    bankResult.ReferenceNo = "";
                    bankResult.PrintFile = transLogName;
                    bankResult.OperID = input.OperID;
                    bankResult.OperName = input.OperName;
                    bankResult.Memo = "";
                    bankResult.MessageText = "";
                }
            }
            else
            {
                bankResult.Response = 0;
                // On failure, bytes 84–123 hold the detail text, which is shown after the result
                // code.
                string info = ascii.GetString(posresult, 84, 40).Trim();
                bankResult.MessageText =  "返回码:"+resultCode +",详细信息如下:\r\n"+ info;
            }
            return bankResult;
        }
        #endregion
    }
}
