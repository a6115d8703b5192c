/*
 * Handles card and code payments for one bank code by routing each request to one of two back
 * ends. Request turns the caller's TransType into a one-letter code and passes it to CallMeth.
 * When the pay code is "00" and the letter is not "M", CallMeth drives a COM device by late
 * binding: it fills a request object, calls TransProcess and reads fields back from a response
 * object. Every other case opens FrmWaitFlb188 and reads its RetParam. Both paths fill a BankParm
 * result and log it with GLog.WritePULog. Text from the Memo of an earlier successful sale is
 * parsed again to drive a later cancel or return.
 */
using dotNetPOS;
using global::ICSharpCode.SharpZipLib.Zip;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using EVMETOR.UnionPay.XinHeMis;

namespace EVMETOR.UnionPay
{
    public class Bank246 : BankBase
    {
        /// <summary>
        /// Win32 INI reader used by IniReadValue; it copies the value, or the given default, into
        /// the caller's buffer.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// Win32 INI writer used by IniWriteValue; it creates the section or key when either is
        /// absent.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.None, EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Reads one key from the INI file at filepath. The buffer holds 255 characters, so longer
        /// values come back cut short. A missing key returns the empty default.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder stringBuilder = new StringBuilder(255);
            // The integer return value, the number of characters copied, is ignored; the
            // StringBuilder holds the result.
            GetPrivateProfileString(Section, Key, "", stringBuilder, 255, filepath);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Always writes to bankinfos.ini in the application's startup folder. WritePrintFiles
        /// reads from a different file under D:\ALLINPAY, so a value written here is not seen
        /// there.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }

        /// <summary>
        /// Sets the bank code and display name that identify this adapter, and sets NeedRefNo to
        /// false.
        /// </summary>
        public Bank246()
        {
            BankCode = "246";
            BankName = "通联支付MISPOS V5.0.1";
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the one-letter code that CallMeth switches on.
        /// PrintTheTrans ("T") and SettlePrint ("P") are accepted here, but the device switch in
        /// CallMeth has no case for them, so they end in its default message.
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
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "T");
                case TransType.Settle:
                    return CallMeth(input, "S");
                case TransType.SettlePrint:
                    return CallMeth(input, "P");
                case TransType.QueryLast:
                    return CallMeth(input, "M");
                // Any other TransType returns a fresh BankParm with only MessageText set, and
                // CallMeth is never called.
                default:
                    return new BankParm
                    {
                        MessageText = "不支持此接口"
                    };
            }
        }

        /// <summary>
        /// Returns a BankParm whose Response is 1 on success and 0 otherwise. The pay code decides
        /// the back end: "00" (card) goes to the COM device unless the letter is "M", and anything
        /// else goes to FrmWaitFlb188. For "C" the code comes from the user's choice in
        /// FrmBankchoose064. For "D" and "R" it comes from the tail of the earlier sale's Memo.
        /// Every other letter uses "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            result.Response = 0;
            string payCode = "00";
            string authCode = "";
            string printFile = "";
            // A successful sale stores a Memo ending in "/" plus the two-character pay code, so a
            // cancel or return recovers it. For example, "name/000123/456789012345/00" gives "00"
            // and goes back to the device path.
            if (ls_transType == "D" || ls_transType == "R")
            {
                payCode = GetLastStr(input.Memo, 2);
            }
            else if (ls_transType == "C")
            {
                // The dialog is modal, so control stays here until the user picks a payment method
                // or closes the dialog. A closed dialog leaves bankNo empty, and the method
                // returns with Response 0.
                FrmBankchoose064 frmBankchoose = new FrmBankchoose064();
                frmBankchoose.ShowDialog();
                string bankNo = frmBankchoose.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return result;
                }
                // Mapping from the dialog's value: "银行卡01" gives card "00". A value starting with
                // "POS" is a scanned code, which Util.confirmPayType classifies into "02", "03" or
                // "04". Any other value gives "11".
                if (bankNo == "银行卡01")
                {
                    payCode = "00";
                }
                else if (bankNo.Substring(0, 3) == "POS")
                {
                    // The part after the first '/' is the scanned code. It is kept in authCode and
                    // later handed to FrmWaitFlb188 for the payment.
                    string[] bankNoParts = bankNo.Split(new char[]
                    {
                        '/'
                    });
                    authCode = bankNoParts[1];
                    string payType = Util.confirmPayType(authCode);
                    if (payType == "支付宝")
                    {
                        payCode = "02";
                    }
                    else if (payType == "微信")
                    {
                        payCode = "03";
                    }
                    else
                    {
                        payCode = "04";
                    }
                }
                else
                {
                    // This code is not "00", so the choice is routed to the FrmWaitFlb188 path.
                    // There, a non-empty parCode in a successful reply can replace it with "02",
                    // "03" or "04".
                    payCode = "11";
                }
            }
            else
            {
                payCode = "00";
            }
            // Only card transactions other than "M" use the COM device. "M" (QueryLast) goes to
            // FrmWaitFlb188 even though its pay code is "00".
            if (payCode == "00" && ls_transType != "M")
            {
                printFile = "C:\\ALLINPAY\\ALLINPAY\\Print.txt";
                // The three COM classes are found by ProgID at run time. If one is not registered,
                // the type is null and the CreateInstance call below throws, which the catch turns
                // into an error message.
                Type requestType = Type.GetTypeFromProgID("ALLINPAY.RequestData");
                Type responseType = Type.GetTypeFromProgID("ALLINPAY.ResponseData");
                Type misPosType = Type.GetTypeFromProgID("ALLINPAY.MisPos");
                object request = null;
                object response = null;
                object misPos = null;
                string cardType = "01";
                try
                {
                    request = Activator.CreateInstance(requestType);
                    response = Activator.CreateInstance(responseType);
                    misPos = Activator.CreateInstance(misPosType);
                    // The amount is sent in integer hundredths. For example, 12.34 gives 1234.
                    // Convert.ToInt32 rounds decimal halves to even, so 12.345 gives 1234. Amounts
                    // above Int32 range throw OverflowException, which the catch reports.
                    int amountFen = Convert.ToInt32(input.Amount * 100m);
                    // The hundredths text goes through Util.fun with width 12 and '0'. The result
                    // is reused as the Amount field for "C", "D" and "R".
                    string amountText = Util.fun(amountFen.ToString(), 12, '0', true);
                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                    {
                        "TransCheck",
                        DateTime.Now.ToString("yyyyMMddHHmmssffff")
                    });
                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                    {
                        "PosNumber",
                        input.PosID
                    });
                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                    {
                        "Operator",
                        input.OperID
                    });
                    // CardType is set to "01" for every device transaction. The cancel/return
                    // branch sets it again to the same value.
                    cardType = "01";
                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                    {
                        "CardType",
                        cardType
                    });
                    // Each letter sets its own device TransType value and, where needed, the extra
                    // fields. The result's TransType is recorded as well so the caller can tell
                    // which operation ran.
                    switch (ls_transType)
                    {
                        case "C":
                            {
                                result.TransType = TransType.Pay;
                                misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                {
                                    "TransType",
                                    "2"
                                });
                                misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                {
                                    "Amount",
                                    amountText
                                });
                                break;
                            }
                        case "D":
                        case "R":
                            {
                                // The Memo must come from a successful sale on this path, in the
                                // form name/trace/hostSerial/payCode. A Memo shorter than four
                                // characters is rejected before any index is read.
                                if (input.Memo.Length < 4)
                                {
                                    result.MessageText = "退货信息异常";
                                    return result;
                                }
                                string[] memoParts = input.Memo.Split(new char[]
                                {
                                    '/'
                                });
                                // Comparing calendar dates picks the operation. A sale from today
                                // (days == 0) is voided by its trace number. An older sale, or an
                                // OperDate in the future (negative days), becomes a return. For
                                // example, a sale dated yesterday gives days = 1 and goes to the
                                // return branch.
                                DateTime today = DateTime.Now.Date;
                                DateTime operDate = input.OperDate.Date;
                                int days = (today - operDate).Days;
                                misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                {
                                    "CardType",
                                    "01"
                                });
                                if (days >= 0 && days < 1)
                                {
                                    result.TransType = TransType.Cancel;
                                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                    {
                                        "TransType",
                                        "3"
                                    });
                                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                    {
                                        "OldTraceNumber",
                                        Util.fun(memoParts[1], 6, '0', true)
                                    });
                                }
                                else
                                {
                                    result.TransType = TransType.Return;
                                    // A return identifies the original sale by its MMdd date and
                                    // its host serial number, which is the third Memo part. A
                                    // same-day cancel uses the trace number, which is the second
                                    // part.
                                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                    {
                                        "TransType",
                                        "4"
                                    });
                                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                    {
                                        "TransDate",
                                        input.OperDate.ToString("MMdd")
                                    });
                                    misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                    {
                                        "HostserialNumber",
                                        Util.fun(memoParts[2], 12, '0', true)
                                    });
                                }
                                misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                {
                                    "Amount",
                                    amountText
                                });
                                break;
                            }
                        case "Q":
                            {
                                result.TransType = TransType.Query;
                                misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                {
                                    "TransType",
                                    "18"
                                });
                                break;
                            }
                        case "A":
                            {
                                result.TransType = TransType.SignIn;
                                misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                {
                                    "TransType",
                                    "1"
                                });
                                break;
                            }
                        case "L":
                            {
                                result.TransType = TransType.PrintLast;
                                misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                {
                                    "TransType",
                                    "16"
                                });
                                break;
                            }
                        case "S":
                            {
                                result.TransType = TransType.Settle;
                                misPosType.InvokeMember("PutValue", BindingFlags.InvokeMethod, null, request, new object[]
                                {
                                    "TransType",
                                    "14"
                                });
                                break;
                            }
                        // Letters without a device mapping, such as "T", "P" and "D"-type variants
                        // not listed, return here without calling TransProcess or writing the
                        // result log.
                        default:
                            return new BankParm
                            {
                                MessageText = "没有此接口"
                            };
                    }
                    // The old slip is deleted first, so a Print.txt that exists after TransProcess
                    // must have been written by this transaction.
                    if (System.IO.File.Exists(printFile))
                    {
                        System.IO.File.Delete(printFile);
                    }
                    // This is the blocking device call. It reads the request fields set above and
                    // fills the response object that the GetValue calls read below.
                    misPosType.InvokeMember("TransProcess", BindingFlags.InvokeMethod, null, misPos, new object[]
                    {
                        request,
                        response
                    });
                    GLog.WritePULog("246", true, input);
                    // The reply code "00" means success. Any other value is reported together with
                    // the device's explanation text.
                    string rejCode = responseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, response, new object[]
                    {
                        "Rejcode"
                    }).ToString();
                    // For a successful sale, cancel or return, a missing slip turns the result
                    // into a failure. Response stays 0 even though the device approved the
                    // transaction.
                    if (!System.IO.File.Exists("C:\\ALLINPAY\\ALLINPAY\\Print.txt"))
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            if (rejCode == "00")
                            {
                                GLog.WriteLog("生成打印文件异常.");
                                result.MessageText = "生成打印文件异常.接口返回结果成功";
                                return result;
                            }
                        }
                    }
                    if (rejCode == "00")
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            string cardNo = responseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, response, new object[]
                            {
                                "CardNumber"
                            }).ToString().Trim();
                            // An empty card number is replaced by nineteen '9's, and numbers of 20
                            // or more characters are cut to 20, so CardNo is never empty and never
                            // longer than 20.
                            if (cardNo.Length == 0)
                            {
                                cardNo = "9999999999999999999";
                            }
                            // This also keeps exactly 20 characters when the trimmed number is
                            // exactly 20 long.
                            if (cardNo.Trim().Length >= 20)
                            {
                                cardNo = cardNo.Trim().Substring(0, 20);
                            }
                            string traceNo = "";
                            string hostSerialNo = "";
                            string transName = "";
                            hostSerialNo = responseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, response, new object[]
                            {
                                "HostSerialNumber"
                            }).ToString().Trim();
                            responseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, response, new object[]
                            {
                                "CUPS"
                            }).ToString().Trim();
                            if (ls_transType == "C")
                            {
                                transName = "银联卡支付";
                            }
                            else
                            {
                                transName = "银联卡退货";
                            }
                            traceNo = responseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, response, new object[]
                            {
                                "PosTraceNumber"
                            }).ToString().Trim();
                            result.Response = 1;
                            result.CardNo = cardNo;
                            result.Amount = input.Amount;
                            result.ReferenceNo = hostSerialNo;
                            result.PrintFile = printFile;
                            result.OperID = input.OperID;
                            result.OperName = input.OperName;
                            // This Memo format is what a later "D" or "R" parses: part [1] is the
                            // trace number, part [2] the host serial, and the last two characters
                            // the pay code.
                            result.Memo = transName + "/" + traceNo + "/" + hostSerialNo + "/" + payCode;
                            result.MessageText = "";
                        }
                        else
                        {
                            // Operations that move no money (query, sign-in, print last, settle)
                            // still succeed with empty card, reference and Memo. They point
                            // PrintFile at whatever slip the device wrote.
                            result.Response = 1;
                            result.CardNo = "";
                            result.Amount = 0m;
                            result.ReferenceNo = "";
                            result.PrintFile = printFile;
                            result.OperID = input.OperID;
                            result.OperName = input.OperName;
                            result.Memo = "";
                            result.MessageText = "";
                        }
                    }
                    else
                    {
                        // Failure text is built from the reply code and the "RejCodeExplain"
                        // response value.
                        result.Response = 0;
                        result.MessageText = string.Concat(new string[]
                        {
                            "返回码:",
                            rejCode,
                            ",详细信息如下:\r\n",
                            responseType.InvokeMember("GetValue", BindingFlags.InvokeMethod, null, response, new object[]
                            {
                                "RejCodeExplain"
                            }).ToString().Trim()
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while creating the COM objects, setting fields or reading the
                    // response ends here with Response 0 and the exception message.
                    result.Response = 0;
                    result.MessageText = "银联接口异常" + ex.Message;
                    GLog.WriteLog("银联接口异常:" + ex.Message);
                }
                finally
                {
                    // Dropping the references does not call Marshal.ReleaseComObject. The COM
                    // objects stay alive until the runtime collects their wrappers.
                    request = null;
                    response = null;
                    misPos = null;
                    requestType = null;
                    responseType = null;
                    misPosType = null;
                }
                GLog.WritePULog("246", false, result);
                return result;
            }
            // From here on is the code-payment path, plus "M" for card. Its result comes only from
            // the RetParam that FrmWaitFlb188 exposes after its modal run.
            XinHeMis.RetParam retParam = new XinHeMis.RetParam();
            result.Response = 0;
            // The padded IDs are ten wide. An ID longer than ten characters makes the count
            // negative, and PadLeft in Space throws ArgumentOutOfRangeException, which is not
            // caught here.
            string posId = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string operId = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            // This path uses a different slip file from the device path. It is the same file
            // WritePrintFiles writes, and deleting it first means a stale slip is never returned.
            printFile = "D:\\BankPrint.txt";
            if (System.IO.File.Exists(printFile))
            {
                System.IO.File.Delete(printFile);
            }
            // Only "C", "D", "R" and "M" are handled on this path. Other letters return a message
            // without opening the form.
            switch (ls_transType)
            {
                case "C":
                    {
                        result.TransType = TransType.Pay;
                        FrmWaitFlb188 ip = new FrmWaitFlb188(input, authCode);
                        ip.ShowDialog();
                        retParam = ip.Ret;
                        break;
                    }
                case "D":
                case "R":
                    {
                        result.TransType = TransType.Return;
                        DateTime today = DateTime.Now.Date;
                        DateTime operDate = input.OperDate.Date;
                        int days = (today - operDate).Days;
                        // On this path the Memo was written by a successful result below, in the
                        // form trxidNo/orderNo_SX/amount/payCode.
                        string[] memoParts = input.Memo.Split(new char[]
                        {
                            '/'
                        });
                        string oldParCode = string.Empty;
                        string oldOrderNo = string.Empty;
                        string oldAmount = string.Empty;
                        // At least four parts are needed. The first three are kept so the original
                        // identifiers and amount can be restored after the form returns.
                        if (memoParts.Length >= 4)
                        {
                            oldParCode = memoParts[0];
                            oldOrderNo = memoParts[1];
                            oldAmount = memoParts[2];
                        }
                        else
                        {
                            result.MessageText = "退款信息有误!";
                            return result;
                        }
                        // A same-day refund of the full amount is a Cancel. Any other amount, or a
                        // sale from an earlier day, is a Return. For example, an old amount of
                        // "50.00" refunded today with Amount 20 becomes a Return. The choice is
                        // written into the caller's own input object, which the form receives.
                        if (days >= 0 && days < 1)
                        {
                            input.TransType = TransType.Cancel;
                            // oldAmount comes from text written by SISString.TryStr. A value
                            // Convert.ToDecimal cannot parse throws, and nothing here catches it.
                            if (input.Amount != Convert.ToDecimal(oldAmount))
                            {
                                input.TransType = TransType.Return;
                            }
                        }
                        else
                        {
                            input.TransType = TransType.Return;
                        }
                        // An empty authCode is passed because a refund works from the original
                        // order rather than a fresh scan.
                        FrmWaitFlb188 pd = new FrmWaitFlb188(input, "");
                        pd.ShowDialog();
                        retParam = pd.Ret;
                        // The form's returned parCode and orderNo_SX are overwritten with the
                        // parts saved from the Memo, so the result and its new Memo refer to the
                        // original sale.
                        retParam.parCode = oldParCode;
                        retParam.orderNo_SX = oldOrderNo;
                        break;
                    }
                case "M":
                    {
                        result.TransType = TransType.QueryLast;
                        FrmWaitFlb188 pi = new FrmWaitFlb188(input, input.ReferenceNo);
                        pi.ShowDialog();
                        retParam = pi.Ret;
                        break;
                    }
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }
            // Status "02" is the only success value checked. Any other status returns Response 0
            // with the form's message.
            if (retParam.status == "02")
            {
                // The amount is rounded to two decimals as text. It becomes the third Memo part
                // that a later refund compares against.
                string amountText = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                result.Response = 1;
                result.CardNo = "99999999999999999999";
                result.Amount = input.Amount;
                result.ReferenceNo = (string.IsNullOrEmpty(retParam.orderNo_SX) ? string.Empty : retParam.orderNo_SX);
                result.OperID = input.OperID;
                result.PrintFile = printFile;
                result.OperName = input.OperName;
                // Only a sale ("C") takes its pay code from the classified parCode. Refunds and
                // "M" keep the code they already had, which for a refund is the tail of the
                // original Memo.
                if (!string.IsNullOrEmpty(retParam.parCode.Trim()))
                {
                    string payType = Util.confirmPayType(retParam.parCode);
                    if (payType == "支付宝")
                    {
                        if (ls_transType == "C")
                        {
                            payCode = "02";
                        }
                    }
                    else if (payType == "微信")
                    {
                        if (ls_transType == "C")
                        {
                            payCode = "03";
                        }
                    }
                    else if (ls_transType == "C")
                    {
                        payCode = "04";
                    }
                }
                // This Memo is the form that the "D"/"R" branch above splits. If orderNo_SX or
                // trxidNo were null, string.Concat treats them as empty.
                result.Memo = string.Concat(new string[]
                {
                    retParam.trxidNo,
                    "/",
                    retParam.orderNo_SX,
                    "/",
                    amountText,
                    "/",
                    payCode
                });
                // The message follows the TransType recorded in the result. Cancel and Return both
                // take the refund text because the "D"/"R" case records Return.
                result.MessageText = ((result.TransType == TransType.Pay) ? "付款成功！" : ((result.TransType == TransType.QueryLast) ? "查询成功！" : "退款成功！"));
            }
            else
            {
                // On failure Response stays 0 and the card, amount and reference fields keep their
                // defaults.
                result.MessageText = retParam.Msg;
            }
            GLog.WritePULog("246", false, result);
            return result;
        }

        /// <summary>
        /// Returns the last num characters of str. For example, "a/b/c/02" with 2 gives "02". A
        /// string no longer than num comes back unchanged, and a null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int startIndex = 0;
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }

        /// <summary>
        /// Builds a string of count spaces. Zero gives an empty string, and a negative count makes
        /// PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }

        /// <summary>
        /// Writes a text slip for a code-payment transaction to D:\BankPrint.txt and returns false
        /// if the file cannot be written. The remark line depends on how Util.confirmPayType
        /// classifies parCode, and it stays blank when parCode is empty after trimming.
        /// </summary>
        public bool WritePrintFiles(BankParm input, XinHeMis.RetParam RetInfo)
        {
            string content = "\r\n\r\n";
            string remark = "";
            // A null parCode would throw here, because Trim is called before the emptiness check.
            if (!string.IsNullOrEmpty(RetInfo.parCode.Trim()))
            {
                string payType = Util.confirmPayType(RetInfo.parCode);
                if (payType == "支付宝")
                {
                    remark = "银联|支付宝";
                }
                else if (payType == "微信")
                {
                    remark = "银联|微信";
                }
                else
                {
                    remark = "银联|银联码";
                }
            }
            content += "          银联签购单           \r\n";
            content += "------------------------------\r\n";
            content += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant number comes from the "cusid" key in D:\ALLINPAY\bankinfos.ini. If the
            // key is missing, the line is empty.
            content = content + "　　" + IniReadValue("info", "cusid", "D:\\ALLINPAY\\bankinfos.ini") + "\r\n";
            content += "操作员号(OPERATOR NO)：\r\n";
            content = content + "　　" + input.OperID + "\r\n";
            content += "交易类型(TRANS TYPE)：\r\n";
            if (input.TransType == TransType.Pay)
            {
                content += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                content += "　　取消付款\r\n";
            }
            else
            {
                content += "　　其它交易\r\n";
            }
            content += "交易单号(VOUCHER NO)：\r\n";
            content = content + "　　" + RetInfo.trxidNo + "\r\n";
            content += "交易流水号(VOUCHER NO)：\r\n";
            content = content + "　　" + RetInfo.orderNo_SX + "\r\n";
            content += "日期时间(DATE/TIME)：\r\n";
            content = content + "　　" + input.OperDate + "\r\n";
            content += "金额(AMOUNT)：\r\n";
            // For QueryLast, the amount is taken from the reply in hundredths and written back
            // into the caller's input. For example, a trxamt of "1234" gives 12.34.
            if (input.TransType == TransType.QueryLast)
            {
                input.Amount = Math.Round(Convert.ToDecimal(RetInfo.trxamt) / 100m, 2);
            }
            content = content + "　　" + input.Amount.ToString("0.00") + "\r\n";
            content += "备注(REFERENCE)：\r\n";
            content = content + "　　" + remark + "\r\n";
            content += "------------------------------\r\n";
            content += "\r\n";
            try
            {
                // FileMode.Create replaces any earlier slip. The text is encoded as GB2312, and
                // any exception from opening, encoding or writing is logged and turned into a
                // false return.
                FileStream fileStream = System.IO.File.Open("D:\\BankPrint.txt", FileMode.Create);
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(content);
                fileStream.Write(bytes, 0, bytes.Length);
                fileStream.Flush();
                fileStream.Close();
                fileStream.Dispose();
            }
            catch (Exception)
            {
                GLog.WriteLog("生成打印文件异常.");
                return false;
            }
            return true;
        }
    }
}
