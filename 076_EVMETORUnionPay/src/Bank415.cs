/*
 * Handles a sale, or a re-check of an abnormal order, for bank code 415 by talking to a POS
 * terminal through the native ConnPos library and then handing the transaction to a modal dialog.
 * Request forwards only Pay to CallMeth. CallMeth first lets pay code "11" turn a sale into a
 * query for an order picked from today's history file. It then reads the COM port and a running
 * sequence number from mis.txt, opens the port and requires a handshake status of "9000" before
 * any dialog runs. A dialog status of "02" marks success, and the port is closed in a finally
 * block on every exit path.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 中行四川被动扫码支付
    /// </summary>
    public class Bank415 : BankBase
    {
        //打开端口  
        [DllImport("ConnPos.dll")]
        private static extern int POS_OpenPort(int nCommPort);
        //关闭端口  
        [DllImport("ConnPos.dll")]
        private static extern int POS_ClosePort();
        //POS握手  
        [DllImport("ConnPos.dll")]
        public static extern int POS_Handshake(StringBuilder outResult);
        //读卡  
        [DllImport("ConnPos.dll")]
        public static extern int POS_ReadCard(StringBuilder outResult);
        //支付请求  
        [DllImport("ConnPos.dll")]
        public static extern int POS_PayRequest(StringBuilder str_input, StringBuilder outResult);
        //查询请求  
        [DllImport("ConnPos.dll")]
        public static extern int POS_PayQuery(StringBuilder str_input, StringBuilder outResult);
        //撤销请求  
        [DllImport("ConnPos.dll")]
        public static extern int POS_PayCancel(StringBuilder str_input, StringBuilder outResult);
        //退 货请求  
        [DllImport("ConnPos.dll")]
        public static extern int POS_GetBackRequest(StringBuilder str_input, StringBuilder outResult);
        //退货查询请求  
        [DllImport("ConnPos.dll")]
        public static extern int POS_GetBackQuery(StringBuilder str_input, StringBuilder outResult);

        /// <summary>
        /// Sets the bank code and display name that identify this handler.
        /// </summary>
        public Bank415()
        {
            BankCode = "415";
            BankName = "ConnPos支付接口";
        }

        /// <summary>
        /// Only TransType.Pay is mapped, to the sale code "C". Every other transaction type gets
        /// back a BankParm that carries only the "no such interface" message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                default: return new BankParm { MessageText = "没有此接口" };

            }
        }

        /// <summary>
        /// Returns a BankParm whose Response is 1 only when the transaction dialog reports status
        /// "02"; each failure path sets MessageText instead. ls_transType arrives as "C" and is
        /// switched to "M" (query) inside the method for an abnormal-order re-check. Any exception
        /// is caught and reported as "交易异常" followed by the exception message. Examples are a
        /// non-numeric value in mis.txt or a handshake reply that is not valid JSON.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm returnparm = new BankParm();
            commonRetParam ret = new commonRetParam();
            try
            {
                // Pay code "11" on a sale asks to re-check an abnormal order instead of paying.
                // This branch either turns the call into a query or returns with a message.
                if (input.PayCode == "11" && ls_transType == "C")
                {
                    DateTime dtNow = DateTime.UtcNow;// 当前时间  
                    // The history file is named by the date at UTC+8 rather than by the machine's
                    // local zone. The file name, with its yyyy-MM-dd part, is therefore the same
                    // whichever time zone the till uses.
                    DateTime dt = dtNow.AddHours(8);//转换为北京时间(北京时间=UTC时间+8小时)  
                    string fileName = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                    string txtRoot = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    // The file is looked up under log\UnionPayHistoryOrder next to the executing
                    // assembly, not in the working directory. Without it there is no order to
                    // pick, so the call ends here.
                    string path = txtRoot + @"\log\UnionPayHistoryOrder\" + fileName;

                    if (System.IO.File.Exists(path) == true)
                    {
                        FormVerification fv = new FormVerification();
                        fv.ShowDialog();

                        // retinfo holds the order picked in the verification dialog as
                        // '|'-separated fields: field 0 is the order number and field 1 the
                        // amount.
                        string retinfo = fv.retinfo;
                        GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                        if (string.IsNullOrEmpty(retinfo))
                        {
                            returnparm.MessageText = "没有选择订单进行相应查询！";
                            return returnparm;
                        }
                        string[] arrRetCode = retinfo.Split(new char[] { '|' });
                        // The pick is accepted only when field 1 equals the current amount
                        // formatted with two decimals. For example, an Amount of 12.5 formats as
                        // "12.50" and must match that text exactly. On a match the call goes on as
                        // query "M", with the order number in input.Memo for the query dialog.
                        if (input.Amount.ToString("F2") == arrRetCode[1])
                        {
                            ls_transType = "M";
                            input.Memo = arrRetCode[0];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            returnparm.MessageText = "金额不一样，无需异常订单查询！";
                            return returnparm;
                        }
                    }
                    else
                    {
                        returnparm.MessageText = "只能输入11进行异常订单查询！";
                        return returnparm;
                    }
                }

                string sign = string.Empty; //待签名串 
                //打印用获取返回数据  
                string StrSend = Util.Space(1024);//POS端命令字节流（待发送数据）  
                // Psend is pre-filled with 1024 characters from Util.Space so that the native
                // handshake has a buffer to write into. The reply is read back from this same
                // StringBuilder.
                StringBuilder Psend = new StringBuilder();
                Psend.Append(StrSend);
                string StrRev = Util.Space(1024);
                StringBuilder Pread = new StringBuilder();
                Pread.Append(StrRev);

                //打开串口  
                int comPort = -1;
                // comPort stays -1 and no stays 0 when mis.txt is missing. That case is only
                // logged, and POS_OpenPort is then tried with -1.
                int no = 0;
                string iniPath = Application.StartupPath + "\\mis.txt";
                if (System.IO.File.Exists(iniPath))
                {
                    // Both values come from the Info section, with defaults "1" and "0". int.Parse
                    // throws on non-numeric text, and the outer catch turns that into a failed
                    // result.
                    comPort = int.Parse(BankIniFileHelper.GetLocalSysParam("Info", "COMPORT", "1", iniPath));
                    no = int.Parse(BankIniFileHelper.GetLocalSysParam("Info", "NO", "0", iniPath));
                }
                else
                {
                    GLog.WriteLog(string.Format("初始化接口时银联配置文件不存在{0}", iniPath));
                }

                GLog.WriteLog("打开端口:" + comPort.ToString());
                int openRet = POS_OpenPort(comPort);
                Thread.Sleep(100);
                GLog.WriteLog(string.Format("打开端口,返回状态{0}", openRet));
                // Any nonzero return from POS_OpenPort counts as a failure to open the port.
                if (openRet != 0)
                {
                    returnparm.MessageText = "打开串口失败！";
                    return returnparm;
                }

                //握手  
                GLog.WriteLog("握手:");
                openRet = POS_Handshake(Psend);
                Thread.Sleep(100);
                GLog.WriteLog(string.Format("握手,返回{0}", Psend.ToString()));
                // The handshake reply must parse as a JSON object whose "status" is "9000". A
                // reply with no "status" key, or a failing reply with no "msg" key, throws when
                // read and ends in the catch block.
                JObject retobj = JObject.Parse(Psend.ToString());
                if (retobj["status"].ToString() != "9000")
                {
                    returnparm.MessageText = "握手失败！" + retobj["status"].ToString() + retobj["msg"].ToString();
                    return returnparm;
                }

                switch (ls_transType)
                {
                    ///////支付
                    case "C":  
                            //消费  
                            {
                                returnparm.TransType = TransType.Pay;
                                // The sequence number runs from 1 to 65535 and wraps. A stored
                                // 65534 becomes 65535, while a stored 65535 is reset to 0 and then
                                // becomes 1. It is written back to mis.txt before the dialog
                                // opens, so a sale that later fails still uses up a number.
                                if (no == 65535)
                                {
                                    no = 0;
                                }
                                no = System.Convert.ToInt32(no) + 1;
                                BankIniFileHelper.SetLocalSysParam("info", "NO", no.ToString(), iniPath);

                                // FrmManager_in performs the transaction from input while it is
                                // shown modally. Its Ret holds the outcome, and status "02" is the
                                // only value treated as success.
                                FrmManager_in fm = new FrmManager_in(input);
                                fm.ShowDialog();
                                ret = fm.Ret;

                                if (ret.status == "02")
                                {

                                    returnparm.Response = 1;
                                    returnparm.OperDate = input.OperDate;
                                    returnparm.Amount = input.Amount;
                                    // CardNo and ReferenceNo are fixed literals, not values taken
                                    // from the reply. The dialog's message becomes Memo.
                                    returnparm.CardNo = "9999999999999999999";
                                    returnparm.OperID = input.OperID;
                                    returnparm.MerchantNo = input.MerchantNo;
                                    returnparm.ReferenceNo = "123456";
                                    returnparm.Memo = ret.Msg;

                                }
                                else
                                {
                                    returnparm.Response = 0;
                                    returnparm.MessageText = ret.Msg;
                                }

                                break;
                            }

                    //查询  
                    case "M":
                            {
                                // Both the result and input are marked as Query, so the dialog,
                                // which receives input, queries the order number placed in
                                // input.Memo above.
                                returnparm.TransType = TransType.Query;
                                input.TransType = TransType.Query;
                                FrmManager_in fm = new FrmManager_in(input);
                                fm.ShowDialog();
                                ret = fm.Ret;

                                if (ret.status == "02")
                                {
                                    returnparm.Response = 1;
                                    returnparm.OperDate = input.OperDate;
                                    returnparm.Amount = input.Amount;
                                    returnparm.CardNo = "9999999999999999999";
                                    returnparm.OperID = input.OperID;
                                    returnparm.MerchantNo = input.MerchantNo;
                                    returnparm.ReferenceNo = "123456";
                                    returnparm.Memo = ret.Msg;
                                }
                                else
                                {
                                    returnparm.Response = 0;
                                    returnparm.MessageText = ret.Msg;
                                }

                                break;
                            }

                    // Request only ever passes "C", which may become "M", so this is reached only
                    // by a direct caller using another code.
                    default:
                        returnparm.MessageText = "没有此交易类型";
                        return returnparm;
                }





                return returnparm;
            }
            catch (Exception ex)
            {
                returnparm.MessageText = "交易异常" + ex.Message;
                return returnparm;
            }
            finally
            {
                // Runs after every return from the try block and after exceptions. This includes
                // early returns made before POS_OpenPort was called.
                POS_ClosePort();
            }
        }



    }
}
