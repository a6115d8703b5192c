/*
 * Implements a bank interface that sends a fixed-width text request and decodes a GB2312 response
 * by byte position. Request maps TransType to a code, and CallMeth first requires bank062.ini in
 * the startup folder and reads serial settings from its COM section. The request is built from the
 * public fields, which each call overwrites and which hold the last request built. Response bytes
 * are read at fixed offsets, which CreatePrint labels: type 0–1, code 2–3, card 4–13, reference
 * 24–35, date-time 36–45, amount 46–57, trace 58–63, authorization 64–69. On code "00" for a
 * payment, cancel or return, CreatePrint writes toprint.txt, and Memo stores four response fields
 * joined by '/', which a later cancel or return splits into the original-transaction fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using EVMETOR.UnionPay;

namespace EVMETOR.UnionPay
{
    public class Bank062:BankBase
    {
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// Returns an empty string when the key or file is missing. At most 254 characters come
        /// back, because the 255-character buffer includes the terminator.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        
        /// <summary>
        /// Request fields, each a fixed width in the message: type 2, amount 12, POS 8, operator 4,
        /// time 10, order 20, old trace 6, old date-time 10, old authorization 6, old reference 12,
        /// remark 20. Together they make 110 characters.
        /// </summary>
        public string lsTransType = "";
        public string Amount = "";
        public string POSID = "";
        public string OperatorID = "";
        public string TransTime = "";
        public string OrderID = "";
        public string Remark = "";
        public string Old_trace = "";
        public string Old_DateTime = "";
        public string Old_authcode = "";
        public string Old_Refno = "";

        public Bank062()
        {
            base.BankCode = "062";
            base.BankName = "快钱支付固网vpos";
        }


        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                case TransType.Cancel: //取消
                    return CallMeth(input, "D");
                case TransType.Return: //退款
                    return CallMeth(input, "R");
                case TransType.Query: //查询
                    return CallMeth(input, "I");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P"); //打印最近最后一笔
                case TransType.Settle: //签退
                    return CallMeth(input, "0");
                default:    //没有此类
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Reads the INI settings, builds outSend for the chosen transaction, then decodes outRev
        /// by byte offsets into result. Response stays 0 unless the decoded code is "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();

            int result_int;

            // The three COM values are parsed with Convert. An empty or non-numeric value throws
            // FormatException out of CallMeth.
            if (File.Exists(Application.StartupPath + "\\bank062.ini") == true)
            {
                 int comPort = Convert.ToInt32(IniReadValue("COM", "COMPORT", Application.StartupPath + "\\bank062.ini"));
                 UInt32 nBaudRate = Convert.ToUInt32(IniReadValue("COM", "BAUDRATE", Application.StartupPath + "\\bank062.ini"));  //115200; 
                 int nTimeout = Convert.ToInt32(IniReadValue("COM", "TIMEOUT", Application.StartupPath + "\\bank062.ini"));

                 result_int = 0;
                 if (result_int != 1)
                 {
                     MessageBox.Show("开启端口失败");
                     return result; 
                 }
            }
            else
            {
                MessageBox.Show("无本地银联接口配置端口文件bank062.ini.");
                return result;
            }

            result.Response = 0;

            String lsAmount = "";
            
            
            // The POS ID is padded to 8 characters and the operator ID to 4. A longer trimmed ID
            // makes Space throw ArgumentOutOfRangeException.
            string ls_platid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(4 - input.OperID.Trim().Length);   


            string printFile = Application.StartupPath + "\\toprint.txt";


            string timestamp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            //过滤“-” ":"
            timestamp = timestamp + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            string filledString = "".PadRight(12, '0');
            string outputData = Util.Space(1024);
            string outSend = "";
            StringBuilder restemp = new StringBuilder();
            restemp.Append(outputData);
            string outRev= "";
            int msgLength = 0;

            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    String amountCents = Convert.ToInt32(input.Amount * 100).ToString();

                    lsAmount = amountCents.PadLeft(12, '0');

                    // Type codes sent: "00" payment, "02" cancel, "20" return. CreatePrint prints
                    // the same three codes back as 消费, 撤销 and anything else as 退货.
                    lsTransType = "00"; //非接交易暂时为退款的“20”
                    //操作关联数据内容
                    Amount = lsAmount; //订单金额
                    POSID = ls_platid; //pos终端号   
                    OperatorID = ls_operid; //操作员号
                    TransTime = DateTime.Now.ToString("MMddHHmmss");
                    // Two copies of MMddHHmmss fill the 20-character order number, for example
                    // 03151430050315143005.
                    OrderID = DateTime.Now.ToString("MMddHHmmss") + DateTime.Now.ToString("MMddHHmmss");
                    Remark = "                    ";
                    //以下参数暂时不送
                    Old_trace = "      ";
                    Old_DateTime = "          ";
                    Old_authcode = "      ";
                    Old_Refno = "            ";

                    outSend = lsTransType +
                        Amount + POSID + OperatorID + TransTime + OrderID + Old_trace +
                        Old_DateTime + Old_authcode + Old_Refno + Remark;

                    break;
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    //撤销需要把原交易信息传进去
                    DateTime today = DateTime.Now.Date;
                    DateTime operDate = input.OperDate.Date;
                    //过滤“-” ":"
                    timestamp = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                    //过滤“-” ":"
                    timestamp = timestamp + operDate.Hour.ToString().PadLeft(2, '0') + operDate.Minute.ToString().PadLeft(2, '0') + operDate.Second.ToString().PadLeft(2, '0');

                    // The OperDate and today values are both taken at midnight, so days counts
                    // calendar days. Only 0 (same day) sends a cancel. Earlier days, and a future
                    // OperDate giving a negative count, send a return.
                    int days = (today - operDate).Days;

                    //金额
                    lsAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Memo must have at least four '/'-separated parts, or the indexing below
                    // throws IndexOutOfRangeException. Part 1 is the 10-byte response field at
                    // offset 36, which CreatePrint prints as date-time, so it goes to
                    // Old_DateTime. Part 2 is the 12-byte field at offset 24, which CreatePrint
                    // prints as the reference, so it goes to Old_Refno.
                    string[] lsMemo = input.Memo.Split('/');

                    if (days >= 0 && days < 1)
                    {
                        result.TransType = TransType.Cancel;

                        lsTransType = "02";

                        //操作关联数据内容
                        Amount = lsAmount; //订单金额
                        POSID = ls_platid; //pos终端号                   
                        OperatorID = ls_operid; //操作员号
                        TransTime = DateTime.Now.ToString("MMddHHmmss"); 
                        OrderID = DateTime.Now.ToString("MMddHHmmss") + DateTime.Now.ToString("MMddHHmmss");
                        Remark = "                    ";
                        Old_trace = lsMemo[0].ToString(); //原始交易订单号
                        Old_DateTime = lsMemo[1].ToString();//原始交易时间
                        Old_authcode = lsMemo[3].ToString(); //原始交易授权信息
                        Old_Refno = lsMemo[2].ToString(); //原始交易参考号

                        outSend = lsTransType +
                            Amount + POSID + OperatorID + TransTime + OrderID + Old_trace +
                            Old_DateTime + Old_authcode + Old_Refno + Remark;


                        break;
                    }
                    else
                    {
                        result.TransType = TransType.Return;

                        lsTransType = "20";

                        //操作关联数据内容
                        Amount = lsAmount; //订单金额
                        POSID = ls_platid; //pos终端号
                        OperatorID = ls_operid; //操作员号
                        TransTime = DateTime.Now.ToString("MMddHHmmss");
                        OrderID = DateTime.Now.ToString("MMddHHmmss") + DateTime.Now.ToString("MMddHHmmss");
                        Remark = "                    ";
                        Old_trace = lsMemo[0].ToString(); //原始交易订单号
                        Old_DateTime = lsMemo[1].ToString();//原始交易时间
                        Old_authcode = lsMemo[3].ToString(); //原始交易授权信息
                        Old_Refno = lsMemo[2].ToString(); //原始交易参考号

                        outSend = lsTransType +
                            Amount + POSID + OperatorID + TransTime + OrderID + Old_trace +
                            Old_DateTime + Old_authcode + Old_Refno + Remark;

                        break;
                    }

                // Query and sign-in are rejected before any file or terminal work.
                case "I":
                    result.TransType = TransType.Query;

                    result.MessageText = "没有此交易类型";
                    return result;

                case "A":
                    result.TransType = TransType.SignIn;

                    result.MessageText = "没有此交易类型";
                    return result;

                default:
                    result.MessageText = "没有此交易类型";
            return result;
            }


            try
            {

                outputData = "";

                // Deletes the previous receipt so a failed transaction leaves no stale toprint.txt
                // behind.
                if (File.Exists(printFile))
                {
                    File.Delete(printFile);
                }


                msgLength = outSend.Length;
                int tempmsgLength = int.Parse(msgLength.ToString());

                // Overwrites returnbank.txt with the received text plus a fixed label.
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", outRev + "快钱支付测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", outRev + "快钱支付测试日志");
                }

            }
            catch (Exception e)
            {
                String msg = "连接银联pos失败:" + e.Message;
                MessageBox.Show(msg);
                result.MessageText = msg;
                return result;
            }

            outputData = outRev.ToString();
            // An empty reply returns before any byte offsets are read.
            if (outputData.Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }

            // Offsets below are byte positions in the GB2312 bytes, not character positions, so a
            // multi-byte character earlier in the reply does not move later fields.
            System.Text.Encoding encGB = System.Text.Encoding.GetEncoding("GB2312");//取得GB2312编码对象

            byte[] newoutputData = encGB.GetBytes(outputData);

            // Bytes 2–3 hold the response code. This read is outside any try, so a reply shorter
            // than 4 bytes throws ArgumentOutOfRangeException out of CallMeth.
            string strRes = encGB.GetString(newoutputData, 2, 2);

            if (strRes == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    String strPan = ""; //发卡方标识码 4-13 （10 bytes）  缩略卡号10
                    String strSystrace = ""; // 交易凭证号 58-63 (6 bytes）  交易流水号 
                    String strRef_No = ""; //系统参考号 22-23（14 bytes） 
                    String stTxn_time = ""; //交易时间 23-31 日期时间 31-37
                    String strinfo = ""; //授权号 64-69（6 bytes）
                    Decimal decAmount = 0;

                    // A reply shorter than 70 bytes makes one of these reads throw. The catch
                    // turns that into a "转换截取失败" message with Response 0.
                    try
                    {
                        strPan = encGB.GetString(newoutputData, 4, 10).Trim();     //对应“交易日志文件”里的订单号	
                        if (strPan.Length == 0)
                            strPan = "9999999999999999999";
                        strSystrace = encGB.GetString(newoutputData, 58, 6); ;    //对应响应文件的原交易日志文件标识号	
                        strRef_No = encGB.GetString(newoutputData, 36, 10);         //对应响应文件的参考号      
                        stTxn_time = encGB.GetString(newoutputData, 24, 12);         //交易时间 23-31 日期时间 31-37      
                        strinfo = encGB.GetString(newoutputData, 64, 6);
                        // The amount comes from the request string, not from the response:
                        // "000000001234" gives 12.34.
                        decAmount = Math.Round(Convert.ToDecimal(lsAmount) / 100, 2);
                    }
                    catch (Exception e)
                    {
                        result.MessageText = "转换截取失败：" + e.Message;
                        return result;
                    }

                    // Receipt errors, such as a non-numeric amount field, are not caught here and
                    // leave CallMeth as exceptions.
                    CreatePrint(Application.StartupPath + "\\toprint.txt", newoutputData, ls_platid, ls_operid);
                    // Produces "trace/offset-36 field/offset-24 field/authorization", for example
                    // "000045/0315143005/123456789012/A1B2C3". This is the four-part form the
                    // cancel and return branch splits.
                    String strMemo = strSystrace + "/" + strRef_No + "/" + stTxn_time + "/" + strinfo;
                    result.Response = 1;
                    result.CardNo = strPan;
                    result.Amount = decAmount;
                    result.ReferenceNo = strSystrace;
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = strMemo;
                    result.MessageText = "";
                     // OperDate is set only here, so the day count of a later cancel or return is
                     // measured from the moment this succeeded.
                     result.OperDate = DateTime.Now;
                }
                else
                {
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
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
                result.MessageText = "交易失败，响应码：" + strRes;
            }

            result_int = 0;
            if (result_int != 1)
            {
                MessageBox.Show("端口关闭失败");
            }
            return result;
        }


        //补空格
        protected String Space(int count)
        {
            string lsTemp = string.Empty;
            lsTemp = string.Empty.PadLeft(count, ' ');
            return lsTemp;
        }

        /// <summary>
        /// Writes a plain-text sales slip from the raw reply bytes, using the same offsets as
        /// CallMeth. The file is deleted first, so opening it in Append mode still starts it empty.
        /// </summary>
        public void CreatePrint(string filename, byte[] outDatas, string ls_platid, string ls_operid)
        {
            string sline = string.Empty;

            System.Text.Encoding encGB = System.Text.Encoding.GetEncoding("GB2312");


            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            using (FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write))
            {
                StreamWriter sw = new StreamWriter(fs, Encoding.Default);

                sline = "签购单请妥善保管2年";
                sw.WriteLine(sline);
                sw.WriteLine();
                sline = "POS签购单";
                sw.WriteLine(sline);
                sline = "商户/个人存根";
                sw.WriteLine(sline);


                sline = "商户终端号:" + ls_platid;
                sw.WriteLine(sline);
                sline = "操作员号:" + ls_operid;
                sw.WriteLine(sline);

                string getStr = encGB.GetString(outDatas, 4, 10).Trim();     //对应“交易日志文件”里的订单号
                if (getStr.Length == 0)
                    getStr = "9999999999999999999";
                sline = "缩略卡号:" + getStr;
                sw.WriteLine(sline);
                // The 10 bytes at offset 36 are read as MMddHHmmss: "0315143005" prints as "03/15
                // 14:30:05". Fewer than 10 characters make Substring throw.
                getStr = encGB.GetString(outDatas, 36, 10);         //交易时间 23-31 日期时间 31-37 
                getStr = getStr.Substring(0, 2) + "/" + getStr.Substring(2, 2) + " " + getStr.Substring(4, 2) + ":" + getStr.Substring(6, 2) + ":" + getStr.Substring(8, 2);
                sline = "日期/时间:" + getStr;
                sw.WriteLine(sline);


                
                 getStr = encGB.GetString(outDatas, 58, 6); 
                sline = "交易凭证号:" + getStr;
                sw.WriteLine(sline);
                getStr = encGB.GetString(outDatas, 64, 6); 
                sline = "交易授权号:" + getStr;
                sw.WriteLine(sline);
                 getStr = encGB.GetString(outDatas, 24, 12); 
                sline = "系统参考号:" + getStr;
                sw.WriteLine(sline);

               
                getStr = encGB.GetString(outDatas, 0, 2); 
                // Type "00" prints as payment and "02" as cancel. Every other value prints as
                // return.
                sline = "交易类型:" + (getStr == "00" ? "消费" : getStr == "02" ? "撤销" : "退货");
                sw.WriteLine(sline);


                // The 12-digit cents field at offset 46 is divided by 100, so "000000001234"
                // prints as RMB 12.34. A non-numeric field makes Convert.ToDecimal throw.
                getStr = encGB.GetString(outDatas, 46, 12); 
                sline = "金额(AMOUNT):RMB " + Math.Round((Convert.ToDecimal(getStr.ToString()) / 100), 2);
                sw.WriteLine(sline);

                sline = "备注:";
                sw.WriteLine(sline);
                sw.WriteLine();
                sline = "持卡人签名:";
                sw.WriteLine(sline);
                sw.WriteLine();

                sw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Creates the file, section or key as needed. A null key or value deletes entries,
        /// following WritePrivateProfileString.
        /// </summary>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// Unlike IniReadValue, a caller-supplied default is returned when the key is absent. The
        /// value is limited to 254 characters.
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(section, key, def, temp, 255, filePath);
            return temp.ToString();
        }

    }
}
