/*
 * Handles payments, returns and order verification for a QR-only cloud checkout. Each transaction
 * runs inside the FrmManager_in dialog, and its outcome is read back from the dialog's Ret.
 * CallMeth may let the cashier pick a method, may turn a "11" payment into verification of an
 * order from today's history file, and checks the scanned code's length and platform before
 * opening the dialog. A status of "02" counts as success and gives a Memo of platform and message,
 * which a later return splits to recover the platform. WritePrintFiles separately writes a
 * plain-text receipt.
 */
using System;
using System.IO;
using System.Text;
using COM.CCB.EnDecryptAlgorithm;
using EVMETOR.BankLink;
using EVMETOR.BankLink.WebApi;
using EVMETOR.UnionPay.WebApi;
using Quaderia.SisPay.Core;

namespace EVMETOR.UnionPay
{
    public class Bank414 : BankBase
    {
        public Bank414()
        {
            BankCode = "414";
            BankName = "示例银行云收银统一支付V1.0.6";
            NeedRefNo = false;
        }


        /// <summary>
        /// Query maps to "Q", which has no case in CallMeth's switch, so it ends with the
        /// unsupported-type message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "Q");

                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.Cancel:
                    return CallMeth(input, "D"); 

                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Every path returns Response 0 with a message unless FrmManager_in reports status "02".
        /// output.TransType starts as the input's type and is overwritten for returns and
        /// verification.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            #region 聚合扫码
            commonRetParam retParam = new commonRetParam();

            output.Response = 0;

            output.TransType = input.TransType;

            string Paltform = "银联卡";
            #endregion

            // The dialog choice here only sets PayCode. Picking the bank card clears it, so the
            // length check below then rejects the payment with the scan prompt.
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
                        Paltform = "银联卡";
                        input.PayCode = "";
                    }
                    else
                    {
                        input.PayCode = frm.QrCode;
                    }
                }
            }

            // This block runs before the platform check, so "11" never reaches confirmPayType.
            // After the switch to "M", the stored pay code from field 3 must itself pass the
            // length check below.
            if (input.PayCode == "11" && ls_transType == "C")//付款：判断条形码历史记录
            {
                //读取历史订单列表，判断是否已经存在扫码支付异常但流水接口成功的订单。
                string fileName = "UnionPayHistoryOrder_" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd") + ".txt";
                string curDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fileLocation = curDirectory + "\\log\\UnionPayHistoryOrder\\" + fileName;

                if (File.Exists(fileLocation))
                {
                    FormVerification sf = new FormVerification();
                    sf.ShowDialog();
                    string retinfo = sf.retinfo;//选中的订单详情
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
                        input.Memo = orderInfo[0];//上送核销用到的流水号    
                        input.PayCode = orderInfo[3];

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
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
            if (ls_transType == "C" || ls_transType == "M")
            {
                // Only codes of 13 to 24 characters are accepted: the untrimmed length must exceed
                // 12 and the trimmed length must be under 25. An 18-digit code passes; "11" fails.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    output.MessageText = "请扫码交易!";
                    return output;
                }
                Paltform = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(Paltform) || Paltform == "")
                {
                    output.MessageText = "只支持微信支付宝银联二维码！";
                    return output;
                }
            }




            #region 聚合云收银
            switch (ls_transType)//根据交易类型分支
            {
                case "C"://付款
                    // The dialog receives the whole input and carries out the payment. Success
                    // reports a CardNo of nineteen nines and ReferenceNo "123456", and stores
                    // platform + "/" + the dialog's message as Memo.
                    FrmManager_in frm = new FrmManager_in(input);
                    frm.ShowDialog();
                    retParam = frm.Ret;
                    if (retParam.status == "02")
                    {
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";

                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";

                        output.Memo = Paltform + "/" + retParam.Msg;
                    }
                    else
                    {
                        output.Response = 0;
                        output.MessageText = retParam.Msg;
                    }
                    break;

                case "R":// 退货
                case "D":// 取消原交易
                    // The Memo needs at least two '/' fields, and its first field is the platform
                    // written by the payment. Both cancel and return go through as a return,
                    // because input.TransType is set to Return before the dialog opens.
                    if (input.Memo.Split(new char[] { '/' }).Length > 1)
                    {
                        Paltform = input.Memo.Split(new char[] { '/' })[0];
                        
                        output.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in frmReturn = new FrmManager_in(input);
                        frmReturn.ShowDialog();
                        retParam = frmReturn.Ret;
                        if (retParam.status == "02")
                        {
                            output.Response = 1;
                            output.OperDate = input.OperDate;
                            output.Amount = input.Amount;
                            output.CardNo = "9999999999999999999";

                            output.OperID = input.OperID;
                            output.MerchantNo = input.MerchantNo;
                            output.ReferenceNo = "123456";
                            output.Memo = Paltform + "/" + retParam.Msg;
                        }
                        else
                        {
                            output.Response = 0;
                            output.MessageText = retParam.Msg;
                        }
                    }
                    else
                    {
                        output.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        output.MessageText = "Memo信息有误";
                        return output;
                    }

                    break;

                case "M":   //核销
                     // Sets input.TransType to Query so the dialog looks up the order; a success
                     // is reported with the same fields as a payment.
                     output.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frmquery = new FrmManager_in(input);
                    frmquery.ShowDialog();
                    retParam = frmquery.Ret;
                    if (retParam.status == "02")
                    {
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";

                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = Paltform+"/" + retParam.Msg;
                    }
                    else
                    {
                        output.Response = 0;
                        output.MessageText = retParam.Msg;
                    }              

                    break;

                default:
                    output.Response = 0;
                    output.MessageText = "不支持此交易类型";
                    return output;
            }
            #endregion

            return output;
        }



        #region 兼容性方法
        /// <summary>
        /// 生成文本文字的更新文件，目前门店收银台只支持文本文字的打印
        /// </summary>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input)
        {
            // Uses BankPrint.txt in the current working directory: any old copy is removed and a
            // receipt is rebuilt from input.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            //有写死代码，写文本打印文件到STPAY根目录
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n\r\n");
            sb.Append("          签购单           \r\n");
            sb.Append("------------------------------\r\n");

            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：\r\n");

            // Types other than pay, cancel, return and query print a generic label.
            if (input.TransType == TransType.Pay)
            {
                sb.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                sb.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                sb.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                sb.Append("　　交易查询\r\n");
            }
            else
            {
                sb.Append("　　其它交易\r\n");
            }

            sb.Append("交易流水号(VOUCHER NO)：\r\n");
            sb.Append("　　" + input.ReferenceNo + "\r\n");
            sb.Append("日期时间(DATE/TIME)：\r\n");
            sb.Append("　　" + input.OperDate + "\r\n");
            sb.Append("金额(AMOUNT)：\r\n");
            sb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            sb.Append("备注(REFERENCE)：\r\n");
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("\r\n");
            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                // The text is encoded as GB2312 and written with FileMode.Create. Any exception,
                // whether from the encoding lookup or the file, returns false instead of
                // propagating.
                byte[] bArr = Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                fs.Write(bArr, 0, bArr.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        #endregion

    }
}
