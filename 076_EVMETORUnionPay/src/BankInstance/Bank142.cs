/*
 * Sends terminal transactions through the native DoTransJson call by serializing a BankInput
 * object to JSON and parsing the JSON reply. Request maps the POS type to a letter. CallMeth fills
 * BankInput from the amount and the POS and operator IDs, plus either the method picked in a modal
 * dialog (for payments) or the parts of the Memo an earlier payment wrote (for refunds). The
 * reply's RspCode decides success, and for payments and refunds its Channel value selects the pay
 * way, the pay name and the Memo layout that a later refund reads back.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank142 : BankBase
    {
        //MI-POS基础部分：
        // 使用银联传统接口进行交易
        [DllImport(@"c:\gmc\CCBCORE.dll", EntryPoint = "DoTransJson")]
        private static extern int DoTransJson(string requestMsgJson, StringBuilder responseMsgJson, string strParamFileName);

        //=MI-POS基础部分==========================结束==========================================

        public class BankInput
        {
            /// <summary>
            /// Every field starts as an empty string, so JsonConvert writes each one as "" rather
            /// than null. The request therefore always carries every field name as a key.
            /// </summary>
            public string TransType = ""; //交易类型
            public string MerchId = "";   //商户号
            public string TermId = "";    //终端号
            public string MerchCHName = "";//商户中文名
            public string MerchEnName = "";//商户英文名
            public string StageNo = "";   //期次
            public string Amount = "";    //金额
            public string OrgAmount = ""; //原交易金额
            public string OrgTermId = ""; //原交易终端号
            public string StagePiece = "";//分期期数
            public string RightScPeopleNo = "";
            public string OrgAuthCode = "";  //原授权码
            public string OrgTrace = "";     //原交易流水
            public string OrgRrn = "";       //原交易检索号
            public string OrgDate = "";      //原交易日期
            public string BatchNo = "";      //批次号
            public string SECOND_STRIPE = "";//第二磁道数据，用于接触式读卡器
            public string THIRD_STRIPE = "";//第三磁道数据，用于接触式读卡器
            //MI_POS由牡丹POS接口里面新增的参数
            public string EcrTid = "";
            public string EcrUid = "";
            public string EcrTraceNo = "";
            public string BarCode = "";
            public string OrderCode = "";
            public string CcbCounter = "";
            public string CcbOrder = "";
            public string PrintSwitch = "";
        }

        public Bank142()
        {
            BankCode = "142";
            BankName = "瑞柏MI-POS";
            NeedRefNo = false;
        }

        /// <summary>
        /// Both print types share code P. QueryLast (code Q) asks how many records in the current
        /// batch are still unsent.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.SettlePrint:
                    return CallMeth(input, "S");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.QueryLast://查看当前批次存在多少笔未同步流水
                    return CallMeth(input, "Q");
                case TransType.lookup:
                    return CallMeth(input, "L");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }

        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm outPut = new BankParm();
            outPut.Response = 0;

            // This is a relative name resolved against the working directory. It is deleted before
            // the call and returned as PrintFile.
            string lstrFile = "USER.PRINT";
            BankInput pInput = new BankInput();
            // The amount is converted to cents, with halves rounding to even, and passed to
            // Util.fun with width 12 and pad '0'. The POS and operator IDs are passed with width
            // 15 and pad ' '.
            pInput.Amount = Util.fun(Convert.ToInt32(input.Amount * 100).ToString(), 12, '0', true);
            pInput.EcrTid = Util.fun(input.PosID, 15, ' ', true);
            pInput.EcrUid = Util.fun(input.OperID, 15, ' ', true);
            pInput.CcbOrder = "";

            string ls_bankNo = string.Empty;
            switch (ls_transType)
            {
                //---支付
                case "C":
                    outPut.TransType = TransType.Pay;
                    // The dialog supplies the method label in bankNo, plus QrCode and Prefer. The
                    // dialog is disposed on each path out of this case.
                    FrmBankchoose142 cho = new FrmBankchoose142();
                    cho.ShowDialog();
                    ls_bankNo = cho.bankNo;
                    if (string.IsNullOrEmpty(ls_bankNo))
                    {
                        outPut.MessageText = "收银员取消交易!";
                        cho.Dispose();
                        return outPut;
                    }
                    // Each label picks a terminal transaction code. Scanned methods send QrCode as
                    // BarCode, and the discounted methods send Prefer as OrderCode.
                    switch (ls_bankNo)
                    {
                        case "聚合支付":
                            pInput.TransType = "92";
                            pInput.BarCode = cho.QrCode.Trim();
                            break;
                        case "银联钱包":
                            pInput.TransType = "85";
                            pInput.BarCode = cho.QrCode.Trim();
                            pInput.OrderCode = cho.Prefer.Trim();
                            break;
                        case "微信支付宝":
                            pInput.TransType = "74";
                            pInput.BarCode = cho.QrCode.Trim();
                            break;
                        case "立减微信支付宝":
                            pInput.TransType = "82";
                            pInput.BarCode = cho.QrCode.Trim();
                            pInput.OrderCode = cho.Prefer.Trim();
                            break;
                        case "立减银行卡刷卡或插卡":
                            pInput.TransType = "81";
                            pInput.OrderCode = cho.Prefer.Trim();
                            break;
                        case "立减银行卡挥卡":
                            pInput.TransType = "87";
                            pInput.OrderCode = cho.Prefer.Trim();
                            break;
                        case "银行卡":
                            pInput.TransType = "01";
                            break;
                        default:
                            outPut.MessageText = "未知交易方式!";
                            cho.Dispose();
                            return outPut;
                    }
                    cho.Dispose();
                    break;
                case "D":
                case "R":
                    // The first Memo part is the method label stored by the payment. The three
                    // card labels take the card path, the scan labels send their own refund codes
                    // and always report Return, and any other label is refused.
                    if (input.Memo.Length > 4)
                    {
                        string[] ls_parm = input.Memo.Split('/');
                        ls_bankNo = ls_parm[0];

                        if (ls_bankNo == "银行卡" || ls_bankNo == "立减银行卡刷卡或插卡" || ls_bankNo == "立减银行卡挥卡")
                        {
                            //退款交易，长度需要19
                            int days = (DateTime.Now.Date - input.OperDate.Date).Days;
                            // A same-day original sends void code 02 with the original trace taken
                            // from Memo part 2. This matches the YL layout label/RRN/trace that a
                            // card payment stores.
                            if (days >= 0 && days < 1)
                            {
                                outPut.TransType = TransType.Cancel;
                                pInput.TransType = "02";
                                pInput.OrgTrace = Util.fun(ls_parm[2], 6, '0', true);  //原交易终端流水

                            }
                            else
                            {
                                outPut.TransType = TransType.Return;
                                pInput.TransType = "03";
                                // A later refund sends code 03 with the original RRN from Memo
                                // part 1 and the original date as four-digit month and day taken
                                // from OperDate.
                                pInput.OrgRrn = Util.fun(ls_parm[1], 12, '0', true);       //原交易检索号
                                pInput.OrgDate = input.OperDate.ToString("MMdd");   //原交易日期

                            }
                        }
                        else if (ls_bankNo == "聚合支付")   //聚合支付
                        {
                            outPut.TransType = TransType.Return;
                            pInput.TransType = "94";                //交易类型
                            // Part 3 exists only in the default-channel layout
                            // label/RRN/trace/barcode, while the WX, ZFB and LZF layouts are
                            // label/barcode. Either way, the print barcode from the payment is
                            // sent.
                            pInput.BarCode = (ls_parm.Length > 3 ? ls_parm[3] : ls_parm[1]).Trim();     //原交易授权码
                        }
                        else if (ls_bankNo == "银联钱包")
                        {
                            outPut.TransType = TransType.Return;
                            pInput.TransType = "75";                //交易类型
                            pInput.BarCode = (ls_parm.Length > 3 ? ls_parm[3] : ls_parm[1]).Trim();     //原交易授权码
                        }
                        else if (ls_bankNo == "立减微信支付宝" || ls_bankNo == "微信支付宝")
                        {
                            outPut.TransType = TransType.Return;
                            pInput.TransType = "76";                //交易类型
                            pInput.BarCode = (ls_parm.Length > 3 ? ls_parm[3] : ls_parm[1]).Trim();     //原交易授权码
                        }
                        else
                        {
                            outPut.MessageText = string.Format("建设银行[{0}]不支持退货！", ls_bankNo);
                            return outPut;
                        }
                    }
                    else
                    {
                        outPut.MessageText = "退货信息异常";
                        return outPut;
                    }
                    break;
                case "I":
                    outPut.TransType = TransType.Query;
                    pInput.TransType = "04";//查询卡信息
                    break;
                case "L":
                    outPut.TransType = TransType.lookup;
                    pInput.TransType = "80";//查询交易信息
                    // Lookup, and the unsent-record query below, send ReferenceNo as BarCode only
                    // when one is given.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pInput.BarCode = input.ReferenceNo.Trim();
                    }
                    break;
                case "Q":
                    outPut.TransType = TransType.QueryLast;
                    pInput.TransType = "95";//交易流水未送状态查询功能
                    if (input.ReferenceNo.Length > 0)
                    {
                        pInput.BarCode = input.ReferenceNo.Trim();
                    }
                    break;
                case "0":
                    outPut.TransType = TransType.Settle;
                    pInput.TransType = "52";//结算交易
                    break;
                case "S":
                    outPut.TransType = TransType.SettlePrint;
                    pInput.TransType = "62";//结算打印交易
                    break;
                case "P":
                    outPut.TransType = TransType.PrintLast;
                    pInput.TransType = "61";//返回最后一笔小票打印报文
                    // The result is always reported as PrintLast. A given reference becomes
                    // OrgTrace (width 6, pad '0'); otherwise 000000 is sent.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pInput.OrgTrace = Util.fun(input.ReferenceNo, 6, '0', true);
                    }
                    else
                    {
                        pInput.OrgTrace = "000000";
                    }
                    break;
                case "A":
                    outPut.TransType = TransType.SignIn;
                    pInput.TransType = "51";//签到
                    break;
                default:
                    outPut.MessageText = "没有此交易类型";
                    return outPut;
            }

            // The builder starts with the text of Util.Space(1042), which serves as the reply
            // buffer for the native call.
            StringBuilder DownString = new StringBuilder(Util.Space(1042));
            JObject jsonObj;
            string responseCode;
            try
            {
                if (File.Exists(lstrFile)) { File.Delete(lstrFile); }

                // Public fields of BankInput become JSON keys with the same names.
                string strMIS = JsonConvert.SerializeObject(pInput);
                GLog.WriteLog("输入参数:\r\n" + strMIS);
                // The parameter file name is passed as null. The int return value is not read, so
                // success is judged only from the reply's RspCode.
                DoTransJson(strMIS, DownString, null);
                GLog.WriteLog("输出参数:\r\n" + DownString.ToString());
                jsonObj = JsonConvert.DeserializeObject<JObject>(DownString.ToString());
                if (jsonObj == null || jsonObj["RspCode"] == null)
                {
                    outPut.MessageText = "银联接口异常：" + DownString.ToString().Trim();
                    return outPut;
                }
                responseCode = jsonObj["RspCode"].ToString().Trim();
            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常：" + ex.Message);
                outPut.MessageText = "银联接口异常：" + ex.Message;
                return outPut;
            }

            // A reply that is not JSON, or has no RspCode, is reported by the try block above.
            if (responseCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // CardNo, OrderAmt, RRN, TraceNo, Channel, MerchId and TermId are read without
                    // a null check. An empty card number becomes nineteen 9s.
                    string tmpstr = jsonObj["CardNo"].ToString().Trim();
                    string lstrCardNo = tmpstr;						//卡号
					if (lstrCardNo.Length == 0)
                    {
                        lstrCardNo = "9999999999999999999";
                    }
                    string lstrAmount = jsonObj["OrderAmt"].ToString().Trim();	//交易金额


					string referenceNo = jsonObj["RRN"].ToString().Trim();
					string traceNo = jsonObj["TraceNo"].ToString().Trim();
					// PrintBarcode is optional and becomes an empty string when the reply lacks
					// it.
					string receiptNo = jsonObj["PrintBarcode"] == null ? "" : jsonObj["PrintBarcode"].ToString().Trim();	//条码串号

					string lstrMemo = "";																				//备注
					// Channel sets payway and payname and picks the Memo layout. The label in Memo
					// is the one chosen at payment, not the channel.
					string ls_wzt = jsonObj["Channel"].ToString().Trim();
                    switch (ls_wzt)
                    {
                        case "WX":
							lstrMemo = ls_bankNo + "/" + receiptNo;
							outPut.payway = UnionPayType.YL3;
                            outPut.payname = "银联|微信";
                            break;
                        case "ZFB":
							lstrMemo = ls_bankNo + "/" + receiptNo;
							outPut.payway = UnionPayType.YL2;
                            outPut.payname = "银联|支付宝";
                            break;
                        case "YL":
                            // The card channel stores label/RRN/trace, which the card refund path
                            // reads as parts 1 and 2.
                            lstrMemo = ls_bankNo + "/" + referenceNo + "/" + traceNo;
                            outPut.payway = UnionPayType.YL1;
                            outPut.payname = "银联|银联卡";
                            break;
                        case "LZF":
                            lstrMemo = ls_bankNo + "/" + receiptNo;
                            outPut.payway = UnionPayType.YL4;
                            outPut.payname = "银联|龙支付";
                            break;
                        default:
							// An unrecognised channel stores all three values, and refunds read
							// the barcode from part 3.
							lstrMemo = ls_bankNo + "/" + referenceNo + "/" + traceNo + "/" + receiptNo;
							outPut.payway = UnionPayType.YL5;
                            outPut.payname = "银联|未知";
                            break;
                    }

					outPut.Response = 1;
                    outPut.CardNo = lstrCardNo;
                    // The amount is parsed from the reply in cents. For example, 1234 becomes
                    // 12.34, rounded to two places with halves away from zero.
                    outPut.Amount = Math.Round(Convert.ToDecimal(lstrAmount) / 100, 2, MidpointRounding.AwayFromZero);
                    outPut.MerchantNo = jsonObj["MerchId"].ToString().Trim();
                    outPut.TerminalNo = jsonObj["TermId"].ToString().Trim();
                    // ReferenceNo carries the print barcode, not the RRN.
                    outPut.ReferenceNo = receiptNo;
                    outPut.PrintFile = lstrFile;
                    outPut.OperID = input.OperID;
                    outPut.OperName = input.OperName;
                    outPut.Memo = lstrMemo;
                    outPut.MessageText = "";
                }
                else
                {
                    outPut.Response = 1;
                    outPut.CardNo = "99999999999999999999";
                    outPut.Amount = 0;
                    outPut.ReferenceNo = "";
                    outPut.PrintFile = lstrFile;
                    outPut.OperID = input.OperID;
                    outPut.OperName = input.OperName;
                    outPut.Memo = "";
                    outPut.MessageText = "";
                }
            }
            else
            {
                outPut.Response = 0;
                // On failure, RspMsg supplies the detail text after the response code.
                outPut.MessageText = "返回码:" + responseCode + ",详细信息如下:\r\n" + jsonObj["RspMsg"].ToString().Trim();
            }
            return outPut;
        }
    }
}
