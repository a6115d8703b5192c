/*
 * Takes payments and refunds through modal forms from the YouHuiPay namespace. Request maps Pay to
 * C and Return to R; CallMeth opens the matching form, takes the YouHuiPayRetParam it leaves
 * behind, and treats only status 02 as success. A refund reads the original transaction from
 * input.Memo, whose fourth field must be the marker YouHuiPayRetInfo. A successful call writes a
 * memo in that same layout, so it can feed a later refund. The returned payment code is classified
 * through Util.confirmPayType to set payway and payname. WritePrintFiles renders a GB2312 receipt
 * into BankPrint.txt.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank184 : BankBase
    {
        public Bank184()
            : base()
        {
            BankCode = "184";
            BankName = "邮惠付刷卡支付(V2.0)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Other transaction types return a new BankParm that sets only MessageText.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Return:
                    return CallMeth(input, "R");
                default:
                    return new BankParm
                    {
                        MessageText = "没有此接口"
                        
                    };
            }
        }

            /// <summary>
            /// The result starts as a failure with the caller's TransType. The try block turns any
            /// exception from the forms, the memo split or the code classification into Response 0
            /// with the exception text.
            /// </summary>
            public BankParm CallMeth(BankParm input,string ls_transType)
        {
            BankParm result=new BankParm();
            YouHuiPayRetParam ret = new YouHuiPayRetParam();
            result.Response = 0;
            result.TransType = input.TransType;
            try
            {

                switch (ls_transType)
                {
                    case "C":
                        result.TransType = TransType.Pay;
                        // The form runs modally inside using, and RetInfo is read before the form
                        // is disposed.
                        using (EVMETOR.UnionPay.YouHuiPay.FrmYouHuiPayInit fri = new YouHuiPay.FrmYouHuiPayInit(input))
                        {
                            fri.ShowDialog();
                            ret = fri.RetInfo;//支付成功返回
                        }
                        break;
                    case "R":
                        result.TransType = TransType.Return;
                        // Memo fields are payment code / order number / system id / marker. Fewer
                        // than four fields, or a wrong marker, fail before the refund form opens.
                        // A null Memo throws here and ends in the catch.
                        string[] parReq = input.Memo.Split('/');
                        string parCode = string.Empty, orderNo = string.Empty, orderNo_SX = string.Empty, memoType = string.Empty, sysId = string.Empty;
                        if (parReq.Length >= 4)
                        {
                            parCode = parReq[0]; orderNo_SX = parReq[1]; sysId = parReq[2]; memoType = parReq[3];
                            if (memoType != "YouHuiPayRetInfo")
                            {
                                result.MessageText = "退款信息有误!";
                                return result;
                            }
                        }
                        else
                        {
                            result.MessageText = "退款信息有误!";
                            return result;
                        }
                        // After the form closes, the payment code and order numbers taken from the
                        // memo overwrite the ones in the form's result. The success branch
                        // therefore reports the original transaction's identifiers.
                        using (YouHuiPay.FrmYouHuiPayManager m = new YouHuiPay.FrmYouHuiPayManager(input, string.Empty))
                        {
                            m.ShowDialog();
                            ret = m.Ret;
                        }
                        ret.parCode = parCode;
                        ret.orderNo = orderNo;
                        ret.orderNo_SX = orderNo_SX;
                        break;
                }


                
                #region 支付、退款统一处理
                // Status 02 is the only success. Any other status returns the form's Msg with
                // Response 0.
                if (ret.status == "02")
                {
                    // strAmt holds the amount in cents, so the memo's third field is in cents,
                    // while result.Amount stays in yuan.
                    string strAmt = SISString.TryStr(SISString.TryInt(input.Amount * 100));//元转分
                    result.Response = 1;
                    result.CardNo = "99999999999999999999";
                    result.Amount = input.Amount;
                    result.ReferenceNo = string.IsNullOrEmpty(ret.orderNo_SX) ? string.Empty : ret.orderNo_SX;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    // This builds the same four-field layout that the refund branch checks, with
                    // YouHuiPayRetInfo last, so a successful payment's memo can be fed straight
                    // into a refund.
                    result.Memo = ret.parCode + "/" + ret.orderNo_SX + "/" + strAmt + "/YouHuiPayRetInfo";
                    result.MessageText = result.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                     // parCode is trimmed before the emptiness test, so a null code throws and is
                     // reported through the catch. Two payment names map to YL2 and YL3; every
                     // other name maps to YL4.
                     if (!string.IsNullOrEmpty(ret.parCode.Trim()))
                    {
                        string payname = Util.confirmPayType(ret.parCode);
                        if (payname == "支付宝")
                        {
                            result.payway = UnionPayType.YL2;
                            result.payname = "银联|支付宝";
                        }
                        else if (payname == "微信")
                        {
                            result.payway = UnionPayType.YL3;
                            result.payname = "银联|微信";
                        }
                        else
                        {
                            result.payway = UnionPayType.YL4;
                            result.payname = "银联|银联码";
                        }
                    }
                     
                     
                }
                else
                {
                    result.MessageText = ret.Msg;
                    return result;
                }
                #endregion

            }
            catch (Exception e)
            {
                result.Response = 0;
                result.MessageText = "银联接口异常，" + e.Message;
            }

            return result;
        }

            /// <summary>
            /// 编辑印签单文件
            /// </summary>
            /// <param name="input">入参实体</param>
            /// <param name="param">支付返回参数</param>
            /// <returns></returns>
            private bool WritePrintFiles(BankParm input,YouHuiPayRetParam param)
            {
                // Builds the receipt text and returns false if anything throws, including a
                // missing ini key reader failure or a file error. Otherwise it returns true.
                try
                {

                    // The merchant number comes from ShouBeiPay.ini in the startup folder and is
                    // printed on the receipt's first field.
                    string mchno = BankIniFileHelper.GetLocalSysParam("info", "mchno", "", Application.StartupPath + "\\ShouBeiPay.ini");//收呗商户号
                    string strPrint = "\r\n\r\n";
                    string memo = string.Empty;
                    // The reference line shows the classified payment name. An empty code prints
                    // the same label as an unrecognised one.
                    if (!string.IsNullOrEmpty(param.parCode.Trim()))
                    {
                        string payname = Util.confirmPayType(param.parCode);//支付名称
                        if (payname == "支付宝")
                        {
                            memo = "支付宝";
                        }
                        else if (payname == "微信")
                        {
                            memo = "微信";
                        }
                        else
                        {
                            memo = "银联码";
                        }
                    }
                    else
                    {
                        memo = "银联码";
                    }
                    strPrint += "          银联签购单           \r\n";
                    strPrint += "------------------------------\r\n";
                    strPrint += "商户编号(TERMINAL NAME)：\r\n"; ;
                    strPrint += "　　" + mchno.ToString().Trim() + "\r\n";
                    strPrint += "操作员号(OPERATOR NO)：\r\n";
                    strPrint += "　　" + input.OperID + "\r\n";
                    strPrint += "交易类型(TRANS TYPE)：\r\n";
                    // Cancel and Return print the same refund label. Any other type prints a
                    // generic label.
                    if (input.TransType == TransType.Pay)
                    {
                        strPrint += "　　消费付款\r\n";
                    }
                    else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                    {
                        strPrint += "　　退款\r\n";
                    }
                    else
                    {
                        strPrint += "　　其它交易\r\n";
                    }
                    strPrint += "交易流水号(VOUCHER NO)：\r\n"; ;
                    strPrint += "　　" + param.orderNo_SX + "\r\n";
                    strPrint += "日期时间(DATE/TIME)：\r\n"; ;
                    // OperDate is printed with the current culture's default DateTime format.
                    strPrint += "　　" + input.OperDate + "\r\n";
                    strPrint += "金额(AMOUNT)：\r\n"; ;
                    strPrint += "　　" + input.Amount.ToString("0.00") + "\r\n";
                    strPrint += "备注(REFERENCE)：\r\n"; ;
                    strPrint += "　　" + memo + "\r\n";


                    strPrint += "\r\n";
                    strPrint += "------------------------------\r\n";
                    strPrint += "\r\n";
                    strPrint += "\r\n";
                    strPrint += "\r\n";
                    strPrint += "\r\n";
                    strPrint += "\r\n";
                    strPrint += "\r\n";

                    // This is a relative path, so the receipt lands in the current working
                    // directory, which need not be the startup folder used for the ini.
                    // FileMode.Create replaces any existing file.
                    string strTempPath = "BankPrint.txt";
                    FileStream fs = System.IO.File.Open(strTempPath, System.IO.FileMode.Create);
                    byte[] sendbyte = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strPrint);
                    fs.Write(sendbyte, 0, sendbyte.Length);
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
