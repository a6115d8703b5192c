/*
 * Handles QR payment, refund, cancel and recovery lookups for this bank. It hands the work to the
 * modal FrmManager_in dialog and turns the dialog's commonRetParam into a BankParm. Request maps
 * the caller's TransType to a one-letter code. CallMeth may first ask the operator for a pay
 * method. For a pay code of "11" it picks a past order from the day's history file and switches to
 * the "M" lookup path. A status of "02" counts as success; WritePrintFiles then writes a GB2312
 * receipt to BankPrint.txt, and that name is returned as PrintFile.
 */
namespace EVMETOR.UnionPay
{
    using global::ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;

    public class Bank381 : BankBase
    {
        public Bank381()
        {
            this.BankCode = "381";
            this.BankName = "广东农信";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps TransType to CallMeth's code; unlisted types return only a message, with Response
        /// at its default.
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
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// pm starts with Response 0 and the caller's TransType, and the cases below may overwrite
        /// the TransType. input itself is changed (PayCode, Memo, TransType) before it is handed to
        /// the dialog.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm pm = new BankParm();
            commonRetParam struc_return = new commonRetParam();
            pm.Response = 0;
            pm.TransType = input.TransType;
            string str = "";
            string proName = "银联卡";
            // With AutoFlag "2" on a payment the operator chooses first, and an empty choice
            // cancels the call. "银行卡" clears PayCode; any other choice takes the dialog's QrCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 jh = new FrmBankchoose146(ls_transType == "C");
                jh.ShowDialog();
                proName = jh.bankNo;
                if (string.IsNullOrEmpty(proName))
                {
                    pm.MessageText = "收银员取消交易!";
                    return pm;
                }
                if (proName == "银行卡")
                {
                    proName = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = jh.QrCode;
                }
            }
            FrmManager_in jhm;
            //扫码
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // A pay code of "11" on a payment recovers an earlier order. The history file is
                // named by today's date at UTC+8, as UnionPayHistoryOrder_yyyy-MM-dd.txt under
                // log\UnionPayHistoryOrder next to the executing assembly. Without that file the
                // call stops with an error.
                DateTime nowtime = DateTime.UtcNow;//东八区时间
                nowtime = nowtime.AddHours(8);//加上8小时
                string normalfilename = "UnionPayHistoryOrder_" + nowtime.ToString("yyyy-MM-dd") + ".txt";
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filename = path + "\\log\\UnionPayHistoryOrder\\" + normalfilename;
                if (File.Exists(filename))
                {
                    // FormVerification returns the chosen record as one '|'-joined string; an
                    // empty result ends the call.
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    string retinfo = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        pm.MessageText = "没有选择订单进行相应查询！";
                        return pm;
                    }
                    //订单号|金额|扫码解释|授权码|商户名
                    string[] info = retinfo.Split('|');
                    // The record is used only if its amount equals input.Amount with two decimals,
                    // so 12.5 must be stored as "12.50". The call then becomes an "M" lookup, with
                    // the stored order number in Memo and the stored authorization code in
                    // PayCode.
                    if (input.Amount.ToString("F2") == info[1])
                    {
                        ls_transType = "M";
                        input.Memo = info[0];
                        input.PayCode = info[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        pm.MessageText = "金额不一样，无需异常订单查询！";
                        return pm;
                    }
                }
                else
                {
                    pm.MessageText = "输入条码错误！";
                    return pm;
                }
            }
            // Payments and lookups need a PayCode that Util.confirmPayType recognises. The
            // pay-type label is kept in str and becomes the first Memo field.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    pm.MessageText = "请扫码交易!";
                    return pm;
                }
                string patyType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(patyType) || patyType == "")
                {
                    pm.MessageText = "只支持微信支付宝银联二维码！";
                    return pm;
                }
                str = patyType;
            }
            switch (ls_transType)
            {
                // FrmManager_in carries out the transaction while it is shown modally. Its Ret
                // holds the status and message, and "02" is the only status treated as success.
                case "C":
                    jhm = new FrmManager_in(input);
                    jhm.ShowDialog();
                    struc_return = jhm.Ret;
                    if (struc_return.status == "02")
                    {
                        pm.Response = 1;
                        pm.OperDate = input.OperDate;
                        pm.Amount = input.Amount;
                        // Card number and reference are fixed placeholders. Memo is the pay type,
                        // "/", then the dialog's message, which is the layout the refund path
                        // splits.
                        pm.CardNo = "9999999999999999999";
                        pm.OperID = input.OperID;
                        pm.MerchantNo = input.MerchantNo;
                        pm.ReferenceNo = "123456";
                        pm.Memo = str + "/" + struc_return.Msg;
                    }
                    else
                    {
                        pm.Response = 0;
                        pm.MessageText = struc_return.Msg;
                    }
                    break;
                case "R":
                case "D":
                    // Refund and cancel take the pay type from the first Memo field and need at
                    // least one '/'. Both are passed to the dialog as Return.
                    string[] strings = input.Memo.Split(new char[] { '/' });
                    if (strings.Length <= 1)
                    {
                        pm.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        pm.MessageText = "Memo信息有误";
                        return pm;
                    }
                    str = strings[0];
                    pm.TransType = TransType.Return;
                    input.TransType = TransType.Return;
                    jhm = new FrmManager_in(input);
                    jhm.ShowDialog();
                    struc_return = jhm.Ret;
                    if (struc_return.status == "02")
                    {
                        pm.Response = 1;
                        pm.OperDate = input.OperDate;
                        pm.Amount = input.Amount;
                        pm.CardNo = "9999999999999999999";
                        pm.OperID = input.OperID;
                        pm.MerchantNo = input.MerchantNo;
                        pm.ReferenceNo = "123456";
                        pm.Memo = str + "/" + struc_return.Msg;
                    }
                    else
                    {
                        pm.Response = 0;
                        pm.MessageText = struc_return.Msg;
                    }
                    break;
                case "M":
                    // The lookup is handed to the dialog as a Query, with Memo and PayCode taken
                    // from the history record.
                    pm.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    jhm = new FrmManager_in(input);
                    jhm.ShowDialog();
                    struc_return = jhm.Ret;
                    if (struc_return.status == "02")
                    {
                        pm.Response = 1;
                        pm.OperDate = input.OperDate;
                        pm.Amount = input.Amount;
                        pm.CardNo = "9999999999999999999";
                        pm.OperID = input.OperID;
                        pm.MerchantNo = input.MerchantNo;
                        pm.ReferenceNo = "123456";
                        pm.Memo = str + "/" + struc_return.Msg;
                    }
                    else
                    {
                        pm.Response = 0;
                        pm.MessageText = struc_return.Msg;
                    }
                    break;
                default:
                    pm.Response = 0;
                    pm.MessageText = "不支持此交易类型";
                    return pm;
            }

            #region 凭条
            // A receipt is written only after success, and PrintFile is set only if the write
            // succeeded.
            if (pm.Response == 1 && this.WritePrintFiles(pm)) pm.PrintFile = "BankPrint.txt";

            #endregion

            return pm;
        }
        /// <summary>
        ///  写凭条信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input)
        {
            // The name is relative, so the receipt is created in the process's current directory;
            // CallMeth returns this same name as PrintFile.
            string filename = @"BankPrint.txt";
            if (File.Exists(filename)) File.Delete(filename);
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n\r\n");
            sb.Append("          云闪付签购单           \r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：\r\n");
            // The type label comes from TransType, with a generic label for any other type.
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
            // The text is written as GB2312 bytes with FileMode.Create, which replaces any
            // existing file. Any exception during the write returns false.
            try
            {
                //将凭条写入文件
                FileStream fs = File.Open(filename, FileMode.Create);
                byte[] by = Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                fs.Write(by, 0, by.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
