/*
 * Handles QR payments through the modal form FrmManager_in, which receives the input BankParm and
 * returns a status and a message, where status "02" means success. Request maps Pay, Query, Return
 * and Cancel to one-letter codes. CallMeth runs the same card-or-scan chooser and the same PayCode
 * "11" history-order lookup as the card-terminal class, then requires a recognised QR code for
 * sales and order queries before opening the form. Cancel and return both run the form as a return
 * after reading the payment method from Memo. WritePrintFiles separately writes a plain-text
 * receipt for a BankParm to BankPrint.txt.
 */
using dotNetPOS;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank code 325 implementation of BankBase; it has no native library and no card path of its
    /// own.
    /// </summary>
    public class Bank325 : BankBase
    {
        public Bank325()
        {
            this.BankCode = "325";
            this.BankName = "工银二维码扫码付";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// Types other than the four listed return a message-only BankParm without reaching
        /// CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Query:
                    return this.CallMeth(input, "Q");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                default:
                    return new BankParm
                    {
                        MessageText = "没有此接口"
                    };
            }
        }

        /// <summary>
        /// 方法调用
        /// </summary>
        /// <param name="input">传入参数实体类</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            #region 变量定义
            BankParm ret = new BankParm();
            commonRetParam exRet = new commonRetParam();  // 公共类返回结果

            // ret starts as a failure carrying the caller's TransType; the return and query
            // branches below overwrite TransType.
            ret.Response = 0;
            ret.TransType = input.TransType;

            // A blank merchant number is filled from SICHUANSCANPAY.SDKConfig.MerId. Because input
            // itself is changed, both the form and the caller see that value.
            if (string.IsNullOrEmpty(input.MerchantNo))
            {
                input.MerchantNo = SICHUANSCANPAY.SDKConfig.MerId;
            }

            string ls_payMethod = ""; // 支付方式

            string buttontype = "银联卡"; // 判定 刷卡 扫码


            #region 轮询扫码选框
            // Choosing card here clears PayCode, and an empty PayCode makes the scan check below
            // reject the sale, because this class only handles scanned codes.
            if (ls_transType.Equals("C") && input.AutoFlag == "2")
            {
                FrmBankchoose146 frmBankchoose146 = new FrmBankchoose146(ls_transType.Equals("C"));
                frmBankchoose146.ShowDialog();
                string bankNo = frmBankchoose146.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (bankNo == "银行卡")
                {
                    buttontype = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frmBankchoose146.QrCode;
                }
            }
            #endregion


            #region 交易类型为 【00系统查询接口】时判断
            // Unlike in the card-terminal class, this lookup runs before any barcode check, so
            // "11" reaches it without passing through confirmPayType. The file date is UTC plus
            // eight hours.
            if (input.PayCode == "11" && ls_transType == "C")
            {

                string fileFullName;

                DateTime nowtime = DateTime.UtcNow;
                DateTime ss = nowtime.AddHours(8);

                fileFullName = "UnionPayHistoryOrder_" + ss.ToString("yyyy-MM-dd") + ".txt";

                // 1. 获取当前程序集所在文件夹
                string programDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);


                // 2.拆分两个文件夹  log 文件夹, Orders 文件夹
                string logDirPath = programDirPath + "\\log\\UnionPayHistoryOrder\\";


                // 3.获取当前日期(日期格式yyyy-MM-dd),  获取同级目录下日志文件

                var existsFilePath = logDirPath + fileFullName;


                // 4.判断订单记录文件是否存在
                if (File.Exists(existsFilePath))
                {


                    // 4.1 弹出选择打印订单 选择框
                    FormVerification fvfm = new FormVerification();
                    // retinfo must have at least four '|'-separated fields: order number [0],
                    // amount [1] and barcode [3].
                    fvfm.ShowDialog();
                    string retinfo = fvfm.retinfo;

                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);

                    // 4.3 没有选择订单，提示 没有选择
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // 4.2 选中订单，取选中订单 订单编号
                    string[] info = retinfo.Split('|');//  选中的订单对应的金额
                    // Amounts are compared as two-decimal text, so 8 is formatted as "8.00". A
                    // match turns the sale into an "M" order query with the stored order number in
                    // Memo and the stored barcode in PayCode. An empty stored barcode is not
                    // refused here; the scan check below rejects it.
                    if (input.Amount.ToString("F2") == info[1])
                    {
                        // 金额验证通过 走 00接口
                        ls_transType = "M";

                        input.Memo = info[0]; // 修改 memo 字段为 订单编号
                        input.PayCode = info[3];// 对应的条码
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }

                }
                else


                {
                    ret.MessageText = "输入条码错误！";
                    return ret;

                }

            }
            #endregion

            #region 交易类型为扫码类交易
            // Sales and order queries need a PayCode that confirmPayType maps to a method; that
            // method becomes the first part of the Memo written on success.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                ls_payMethod = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(ls_payMethod) || ls_payMethod == "")
                {
                    ret.MessageText = "只支持微信支付宝银联二维码！";
                    return ret;
                }
            }
            #endregion

            #endregion


            #region 交易类型 对应信息
            switch (ls_transType)
            {
                case "C": // 消费类交易(扫码类交易单独处理)
                    {
                        // The form performs the transaction, and only its Ret is read here. Status
                        // "02" fills a success result with fixed card and reference values and a
                        // Memo of method/message; any other status returns the form's message as a
                        // failure.
                        FrmManager_in exInput = new FrmManager_in(input);

                        exInput.ShowDialog();

                        exRet = exInput.Ret;

                        if (exRet.status == "02")
                        {

                            string m_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = ls_payMethod + "/" + exRet.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = exRet.Msg;
                        }

                        break;
                    }
                case "R":  // 退货只会涉及到管理界面的窗口类交易
                case "D":     // 消费类交易，需要判断是何种消费(扫码类交易单独处理)
                    {
                        // Memo needs at least two '/'-separated parts. Only the first, the method,
                        // is used, and it becomes the first part of the new Memo.
                        string[] ss = input.Memo.Split('/');
                        if (ss.Length <= 1)
                        {
                            ret.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            ret.MessageText = "Memo信息有误";

                            return ret;
                        }
                        ls_payMethod = ss[0];  // 精准判定消费类类型

                        DateTime ret_sysdate = DateTime.Now.Date;

                        DateTime dtIn = input.OperDate.Date;

                        int xdate = (ret_sysdate - dtIn).Days;

                        #region 调用扫码类撤销
                        {
                            // Cancel and return are both sent as Return. input.TransType is
                            // changed so the form sees Return, and the caller's BankParm keeps
                            // that change.
                            ret.TransType = TransType.Return;
                            input.TransType = TransType.Return;
                            FrmManager_in exInput = new FrmManager_in(input);

                            exInput.ShowDialog();

                            exRet = exInput.Ret;

                            if (exRet.status == "02")
                            {

                                string m_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));


                                ret.Response = 1;
                                ret.OperDate = input.OperDate;
                                ret.Amount = input.Amount;
                                ret.CardNo = "9999999999999999999";
                                ret.OperID = input.OperID;
                                ret.MerchantNo = input.MerchantNo;
                                ret.ReferenceNo = "123456";
                                ret.Memo = ls_payMethod + "/" + exRet.Msg;
                            }
                            else
                            {
                                ret.Response = 0;
                                ret.MessageText = exRet.Msg;
                            }

                        }
                        #endregion
                    }
                    break;
                case "M":
                    {
                        // The order query runs the same form with TransType set to Query on both
                        // ret and input, and a success result is filled the same way as for a
                        // sale.
                        ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in exInput = new FrmManager_in(input);

                        exInput.ShowDialog();

                        exRet = exInput.Ret;

                        if (exRet.status == "02")
                        {

                            string m_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = ls_payMethod + "/" + exRet.Msg;


                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = exRet.Msg;
                        }

                    }
                    break;
                default:
                    {
                        // Codes without a case end here as a failure without opening the form.
                        ret.Response = 0;
                        ret.MessageText = "不支持此交易类型";

                        return ret;
                    }
            }
            #endregion



            return ret;
        }

        /// <summary>
        /// Writes a GB2312 receipt to BankPrint.txt in the current working directory, because the
        /// path is relative, and returns false if building the encoding or writing throws. Pay,
        /// Cancel, Return and Query get their own type labels, and every other type is labelled as
        /// other. The Exists/Delete step sits outside the try, so an exception there propagates
        /// instead of returning false.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            StringBuilder sbFiles = new StringBuilder();
            sbFiles.Append("\r\n\r\n");
            sbFiles.Append("          签购单           \r\n");
            sbFiles.Append("------------------------------\r\n");
            sbFiles.Append("商户编号(TERMINAL NAME)：\r\n");
            sbFiles.Append("　　" + input.MerchantNo + "\r\n");
            sbFiles.Append("操作员号(OPERATOR NO)：\r\n");
            sbFiles.Append("　　" + input.OperID + "\r\n");
            sbFiles.Append("交易类型(TRANS TYPE)：\r\n");
            if (input.TransType == TransType.Pay)
            {
                sbFiles.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                sbFiles.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                sbFiles.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                sbFiles.Append("　　交易查询\r\n");
            }
            else
            {
                sbFiles.Append("　　其它交易\r\n");
            }
            sbFiles.Append("交易流水号(VOUCHER NO)：\r\n");
            sbFiles.Append("　　" + input.ReferenceNo + "\r\n");
            sbFiles.Append("日期时间(DATE/TIME)：\r\n");
            sbFiles.Append("　　" + input.OperDate + "\r\n");
            sbFiles.Append("金额(AMOUNT)：\r\n");
            sbFiles.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            sbFiles.Append("备注(REFERENCE)：\r\n");
            sbFiles.Append(input.Memo + "\r\n");
            sbFiles.Append("------------------------------\r\n");
            sbFiles.Append("\r\n");
            try
            {
                // FileMode.Create truncates any file that already exists. The stream is closed
                // even if Write throws.
                using (FileStream fs = File.Open("BankPrint.txt", FileMode.Create))
                {
                // Encoding.GetEncoding throws if the GB2312 code page is unavailable; that
                // exception is caught below and turns into a false result.
                byte[] data = Encoding.GetEncoding("GB2312").GetBytes(sbFiles.ToString());
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }



    }
}
