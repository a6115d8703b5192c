/*
 * Builds one record from a list of payment rows plus app, lock, machine and customer values, and
 * sends it to a remote address. setData returns a new ActionCode and does not store it; doWork
 * sends whatever has been assigned to the static ACode field. doWork serializes ACode to JSON,
 * passes it through simEncrypt and sends it as a query parameter with an HTTP GET. simDecrypt
 * undoes simEncrypt.
 */
using System;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using System.Collections.Generic;
using System.Text;
using System.Net;
using Newtonsoft.Json;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using System.Windows.Forms;
namespace EVMETOR.FOOD.Client.Common
{
    /// <summary>
    /// 行为记录类
    /// </summary>
    public class ActionCodeWork
    {
        /// <summary>
        /// 准备好的数据
        /// </summary>
        public static ActionCode ACode = null;
        /// <summary>
        /// 设置数据,准备好之后待发送
        /// </summary>
        /// <param name="payList">付款信息表</param>
        public static ActionCode setData(List<EVMETOR.FOOD.Base.t_rm_payflow> payList)
        {
            // This local shadows the static ACode, so the result reaches the static field only
            // through the caller.
            ActionCode ACode = new ActionCode();
            int iCount = 0;
            ACode.product = EVMETOR.Renbenor.Util.SIString.GetString(AppInfo.AppName, 30);
            // Each empty source value becomes "" rather than null, so the serialized JSON carries
            // empty strings.
            if (!string.IsNullOrEmpty(LockInfo.LockNo)) ACode.no = LockInfo.LockNo;
            else ACode.no = "";
            if (!string.IsNullOrEmpty(SysEnvironment.MachineIP))
                ACode.ip = SysEnvironment.MachineIP;
            else ACode.ip = "";
            if (!string.IsNullOrEmpty(GPAR2.Cus_Name))
                ACode.user_name = EVMETOR.Renbenor.Util.SIString.GetString(GPAR2.Cus_Name, 30);
            else ACode.user_name = "";
            if (!string.IsNullOrEmpty(GPAR2.Cus_Address))
                ACode.province = EVMETOR.Renbenor.Util.SIString.GetString(GPAR2.Cus_Address, 40);
            else ACode.province = "";
            foreach (var p in payList)
            {
                // Rows with pay way "CHG" are skipped and do not count toward the two payment
                // slots.
                if (p.pay_way == "CHG") continue;
                iCount += 1;
                // Amount, sheet number and date are overwritten by each counted row, so the last
                // counted row (at most the second) wins.
                ACode.amount = p.sale_amount;
                if (!string.IsNullOrEmpty(p.flow_no))
                    ACode.sheetno = p.flow_no;
                else ACode.sheetno = "";
                ACode.oper_date = p.oper_date;
                // The first counted row fills pay1/flag1, and the second fills pay2/flag2. For
                // example, RMB 50, CHG, ZFB 30 gives pay1=50, flag1="1", pay2=30, flag2="4".
                if (iCount == 1)
                {
                    ACode.pay1 = p.pay_amount;
                    switch (p.pay_way)
                    {
                        case "RMB": ACode.flag1 = "1"; break;
                        case "CRD": ACode.flag1 = "2"; break;
                        case "WXZ": ACode.flag1 = "3"; break;
                        case "ZFB": ACode.flag1 = "4"; break;
                        case "SAV": ACode.flag1 = "5"; break;
                        case "SHP": ACode.flag1 = "6"; break;
                        default: ACode.flag1 = "0"; break;
                    }
                    continue;
                }
                ACode.pay2 = p.pay_amount;
                switch (p.pay_way)
                {
                    case "RMB": ACode.flag2 = "1"; break;
                    case "CRD": ACode.flag2 = "2"; break;
                    case "WXZ": ACode.flag2 = "3"; break;
                    case "ZFB": ACode.flag2 = "4"; break;
                    case "SAV": ACode.flag2 = "5"; break;
                    case "SHP": ACode.flag2 = "6"; break;
                    default: ACode.flag2 = "0"; break;
                }
                // iCount is always 2 or more here because the first row continued above, so the
                // loop stops after the second counted row.
                if (iCount >= 2) break;
            }
            // With no counted rows flag1 is still null, so this resets pay1 to 0 and flag1 to "".
            // With one counted row the same happens for pay2/flag2 below.
            if (string.IsNullOrEmpty(ACode.flag1))
            {
                ACode.pay1 = 0;
                ACode.flag1 = "";
            }
            if (string.IsNullOrEmpty(ACode.flag2))
            {
                ACode.pay2 = 0;
                ACode.flag2 = "";
            }
            if (string.IsNullOrEmpty(ACode.sheetno))
                ACode.sheetno = "";
            return ACode;
        }
        /// <summary>
        /// 发送行为记录
        /// </summary>
        public static void doWork()
        {
            // Without a prepared record this does nothing.
            if (ACode != null)
            {
                try
                {
                    //得到JSON数据并加密
                    string enUrl = string.Empty;
                    string sendJson = JsonConvert.SerializeObject(ACode);
                    enUrl = ActionCodeWork.simEncrypt(sendJson);
                    if (enUrl.Length > 0)
                    {
                        // The hex output holds only 0-9 and A-F, so it is appended to the URL
                        // without escaping.
                        string enPar = GPAR2.UpUrl + "?Action_Code=" + enUrl;
                        using (WebClient client = new WebClient())
                        {
                            client.Headers["Content-Type"] = "application/json";
                            client.Encoding = Encoding.UTF8;
                            client.DownloadString(enPar);
                        }
                    }
                    // This is reached only if the request did not throw. On an exception the empty
                    // catch leaves ACode set, so a later call sends it again.
                    ACode = null;
                }
                catch (Exception)
                {
                    
                }
            }
        }
        /// <summary>
        /// 行为码加密
        /// </summary>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public static string simEncrypt(string strSource)
        {
            // An empty string returns "" before the reversal.
            if (strSource.Length == 0) return "";
            char[] data = strSource.ToCharArray();
            // Swapping each first-half char with its mirror reverses the array. An odd-length
            // middle char stays put.
            for (int i = 0; i < data.Length; i++)
            {
                if (i <= data.Length / 2 - 1)
                {
                    char temp = data[i];
                    data[i] = data[data.Length - 1 - i];
                    data[data.Length - 1 - i] = temp;
                }
            }
            StringBuilder Ssr = new StringBuilder();
            string newStr = new string(data);
            byte[] sourData = Encoding.GetEncoding("gb2312").GetBytes(newStr);
            for (int i = 0; i < sourData.Length; i++)
            {
                // Each GB2312 byte becomes two uppercase hex digits. For example, "abc" reverses
                // to "cba" and yields "636261".
                Ssr.AppendFormat("{0:X2}", sourData[i]);
            }
            return Ssr.ToString();
        }
        /// <summary>
        /// 行为码解密
        /// </summary>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public static string simDecrypt(string strSource)
        {
            if (strSource.Length == 0) return "";
            int len = strSource.Length;
            StringBuilder Ssr = new StringBuilder();
            // An odd trailing hex digit is dropped by the integer division.
            len = strSource.Length / 2;
            byte[] data = new byte[len];
            for (int i = 0; i < len; i++)
            {
                // Non-hex characters make Convert.ToInt32 throw.
                int mitn = Convert.ToInt32(strSource.Substring(i * 2, 2), 16);
                data[i] = (byte)mitn;
            }
            char[] sourData = Encoding.GetEncoding("gb2312").GetChars(data);
            for (int i = 0; i < sourData.Length; i++)
            {
                // The same mirror swap as in simEncrypt restores the original order. For example,
                // "636261" gives "cba" and then "abc".
                if (i <= sourData.Length / 2 - 1)
                {
                    char temp = sourData[i];
                    sourData[i] = sourData[sourData.Length - 1 - i];
                    sourData[sourData.Length - 1 - i] = temp;
                }
            }
            return new string(sourData);
        }
    }
} 
