/*
 * Handles QR-code payments and refunds without a card terminal by opening the NOCARDPay forms and
 * reading their result object. Request sends payments as C and sends both cancels and returns as
 * R. For refunds, CallMeth parses the memo of the earlier payment and uses the same-day rule to
 * decide whether the form is asked to cancel or refund; status 02 from the form counts as success.
 * A successful call writes a slash-separated memo ending in NOCARDPayRetInfo, the marker a later
 * refund checks for. WritePrintFiles builds a GB2312 receipt text from an input and a result and
 * writes it to BankPrint.txt.
 */
using System; 
using System.Text; 
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance {
    /// <summary>
    /// 扫码支付
    /// </summary>
    public class Bank255 : BankBase {

        public Bank255() {
            BankCode = "255";                   //bank code
            BankName = "扫码支付";              //bank name
            NeedRefNo = false;
        }

        /// <summary>
        /// "银联类二维码支付"公共入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input) {

            // Cancel and Return both map to R; CallMeth itself turns a same-day refund into a
            // cancel.
            switch (input.TransType) {
                case TransType.Pay:
                    return CallMeth(input, "C");        //消费
                case TransType.Cancel:
                    return CallMeth(input, "R");        //消费撤销  
                case TransType.Return:
                    return CallMeth(input, "R");        //退货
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
            BankParm ret = new BankParm(); //返回对象
            NOCARDPayRetParam retPayParam = new NOCARDPayRetParam();
            ret.Response = 0; //默认返回未执行
            // ret.TransType starts as the requested kind and is overwritten with Pay or Return by
            // the branch taken.
            ret.TransType = input.TransType;

            try {
                switch (ls_transType) {
                    case "C":
                        ret.TransType = TransType.Pay;
                        // The payment form is shown modally, and its RetInfo supplies the status,
                        // parCode, orderNo_SX and Msg used below.
                        NOCARDPay.FrmNOCARDPayInit frm1 = new NOCARDPay.FrmNOCARDPayInit(input);
                        frm1.ShowDialog();
                        retPayParam = frm1.RetInfo;
                        break;
                    case "R":
                        ret.TransType = TransType.Return;
                        String[] arrMemo = input.Memo.Split('/');
                        string parCode = string.Empty;  //银行简码                  
                        string orderNo = string.Empty;  //订单编号
                        string orderNo_SX = string.Empty;//订单编号（商户传入)
                        string amount = string.Empty;   //金额
                        string transType = string.Empty; //当前交易类型（支付宝/微信/点卡）
                        // The marker is read from the last part, so both the five-part payment memo
                        // (marker at index 4) and the four-part refund memo (marker at index 3)
                        // written below are accepted.
                        if (arrMemo.Length >= 4) {
                            // Part 0 is the pay code and part 1 the merchant order number written
                            // by a successful payment; part 2 holds the amount in fen.
                            parCode = arrMemo[0].ToString();                                                   
                            orderNo_SX = arrMemo[1];
                            amount = arrMemo[2];
                            transType = arrMemo[arrMemo.Length - 1];
                            if (transType != "NOCARDPayRetInfo") {
                                ret.MessageText = "退款信息有误!";
                                return ret;
                            }
                        }else {
                            ret.MessageText = "退款信息有误!";
                            return ret;
                        }

                        DateTime mis = DateTime.Now.Date;
                        DateTime mas = input.OperDate.Date;
                        int comp = (mis - mas).Days; //此时为正表示正常退货                       
                        // Only a refund dated today (comp 0) sets input.TransType to Cancel before
                        // the input is handed to the manager form; any other day keeps the
                        // requested kind.
                        if (comp >= 0 && comp < 1) {
                            input.TransType = TransType.Cancel;
                        }
                        NOCARDPay.FrmNOCARDPayManager frm = new NOCARDPay.FrmNOCARDPayManager(input,"");
                        frm.ShowDialog();
                        retPayParam = frm.Ret;
                        // The form's result then has its pay code and merchant order number
                        // replaced by those from the memo, and orderNo set to the empty string, so
                        // the refund memo repeats the original identifiers.
                        retPayParam.parCode = parCode;
                        retPayParam.orderNo = orderNo;
                        retPayParam.orderNo_SX = orderNo_SX;
                        break;
                    default:
                        break;
                }

                // Status 02 is the only success value; any other status returns Response 0 with
                // the form's Msg as the message.
                if (retPayParam.status == "02") {
                    // The memo amount is in fen: 12.34 becomes 1234.
                    string amt = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    ret.Response = 1;
                    ret.CardNo = "99999999999999999999";
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = string.IsNullOrEmpty(retPayParam.orderNo_SX) ? string.Empty : retPayParam.orderNo_SX;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    if (ls_transType == "C") {
                        // The payment memo has five parts, with Msg in the fourth; the refund memo
                        // has four. Both end with NOCARDPayRetInfo, so either passes the refund
                        // check above.
                        ret.Memo = retPayParam.parCode + "/" + retPayParam.orderNo_SX + "/" + amt + "/" + retPayParam.Msg + "/NOCARDPayRetInfo";
                    } else {
                        ret.Memo = retPayParam.parCode + "/" + retPayParam.orderNo_SX + "/" + amt + "/NOCARDPayRetInfo";
                    }
                    // The message follows ret.TransType, which is Return for every R call, so a
                    // same-day cancel also reports 退款成功.
                    ret.MessageText = (ret.TransType == TransType.Pay ? "付款成功！" : "退款成功！");
                } else {
                    ret.MessageText = retPayParam.Msg;
                }

            } catch (Exception ex) {
                ret.Response = 0;
                ret.MessageText = "银联接口异常，" + ex.Message;
            }
            return ret;

        }


        /// <summary>
        /// 记录打印信息 
        /// </summary>
        /// <param name="input"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool WritePrintFiles(BankParm input,NOCARDPayRetParam param) {
            try {
                // The merchant number is read from NOCARDPay.ini in the application's startup
                // folder.
                string mchNo = BankIniFileHelper.GetLocalSysParam("info", "mchno", "", Application.StartupPath + @"\NOCARDPay.ini");
                string strLogText = "\r\n\r\n";
                string payname = string.Empty;
                // The pay code decides the receipt label: 支付宝 and 微信 are named, and any other
                // code, or an empty one, is labelled 银联码.
                if(!string.IsNullOrEmpty(param.parCode.Trim())) {
                    string payType = Util.confirmPayType(param.parCode);
                    if(payType == "支付宝") {
                        payname = "支付宝";
                    } else if(payType == "微信") {
                        payname = "微信";
                    } else {
                        payname = "银联码";
                    }
                } else {
                    payname = "银联码";
                }
                strLogText += "          银联签购单           " + "\r\n";
                strLogText += "------------------------------" + "\r\n";
                strLogText += "商户编号(TERMINAL NAME)：" + "\r\n";
                strLogText += "　　" + mchNo.ToString().Trim() + "\r\n";
                strLogText += "操作员号(OPERATOR NO)：" + "\r\n";
                strLogText += "　　" + input.OperID + "\r\n";
                strLogText += "交易类型(TRANS TYPE)：" + "\r\n";
                if(input.TransType == TransType.Pay) {
                    strLogText += "　　消费付款" + "\r\n";
                } else if(input.TransType == TransType.Cancel || input.TransType == TransType.Return) {
                    strLogText += "　　退款" + "\r\n";
                } else {
                    strLogText += "　　其它交易" + "\r\n";
                }
                strLogText += "交易流水号(VOUCHER NO)：" + "\r\n";
                strLogText += "　　" + param.orderNo_SX + "\r\n";
                strLogText += "日期时间(DATE/TIME)：" + "\r\n";
                strLogText += "　　" + input.OperDate + "\r\n";
                strLogText += "金额(AMOUNT)：" + "\r\n";
                strLogText += "　　" + input.Amount.ToString("0.00") + "\r\n";
                strLogText += "备注(REFERENCE)：" + "\r\n";
                strLogText += "　　" + payname + "\r\n";
                strLogText += "\r\n";
                strLogText += "------------------------------" + "\r\n";

                FileStream fs;
                // FileMode.Create replaces any earlier BankPrint.txt in the current directory, and
                // the text is written as GB2312 bytes.
                fs = System.IO.File.Open("BankPrint.txt", FileMode.Create);
                byte[] m_cByte = Encoding.GetEncoding("GB2312").GetBytes(strLogText);
                fs.Write(m_cByte, 0, m_cByte.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
                return true;
            } catch(Exception) {
                // Any failure while reading the ini, building the text or writing the file returns
                // false instead of throwing.
                return false;
            }
        }
    }
}
