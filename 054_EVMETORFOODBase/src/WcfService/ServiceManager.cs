/*
 * Talks to a remote service by HTTP POST, using a base address read from AppInfo.WcfAddress in the
 * constructor. CheckWcfConnect posts an empty body to a check path. SaveSaleData posts sale,
 * payment and member account data to an upload path, serialized as JSON with Json.NET. Both
 * methods read the whole reply as text, strip backslashes and a leading and a trailing quote, and
 * report success when the text contains the character 1. Any exception during a request gives
 * false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Base.WcfService
{
    /// <summary>
    /// 服务管理类
    /// </summary>
    public class ServiceManager
    {
        /// <summary>
        /// Public and set once from AppInfo.WcfAddress. Service paths are added by plain
        /// concatenation, so any separator between the address and the path must already end this
        /// value.
        /// </summary>
        public string _wcfAddress = string.Empty;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ServiceManager()
        {
            _wcfAddress = AppInfo.WcfAddress;
        }

        #endregion

        #region 检测服务器连接是否正常

        /// <summary>
        /// 检测服务器连接是否正常
        /// </summary>
        /// <returns>true</returns>
        public bool CheckWcfConnect()
        {
            // An empty or null address gives false without sending any request.
            if (string.IsNullOrEmpty(_wcfAddress))
            {
                return false;
            }

            try
            {
                // The check sends an empty body, so its byte length is 0.
                string param = "";
                byte[] bs = Encoding.UTF8.GetBytes(param);
                string requsrtString = _wcfAddress + "CommonService/CheckWcfService";
                HttpWebRequest req = WebRequest.Create(requsrtString) as HttpWebRequest;
                req.Method = "POST";
                req.KeepAlive = true;
                req.Referer = _wcfAddress;
                req.Headers.Add("ContentLength", bs.Length.ToString());
                req.ContentType = "application/text";
                Stream newStream = req.GetRequestStream();
                using (StreamWriter writer = new StreamWriter(newStream))
                {
                    writer.Write(param);
                }
                HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                Stream stream = response.GetResponseStream();
                string retString = "";
                using (StreamReader reader = new StreamReader(stream))
                {
                    retString = reader.ReadToEnd();
                }
                // The reply is cleaned as if it were a quoted JSON string: after removing
                // backslashes and the outer quotes, a body of "1" becomes 1 and gives true, while
                // "0" gives false.
                retString = retString.Replace(@"\", "");
                if (retString.StartsWith(@""""))
                {
                    retString = retString.Substring(1);
                }
                if (retString.EndsWith(@""""))
                {
                    retString = retString.Substring(0, retString.Length - 1);
                }
                return retString.Contains("1");
            }
            catch (WebException ex)
            {
                // An error reply is closed before returning false, so its response is released.
                if (ex.Response != null)
                    ex.Response.Close();
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 保存销售数据(WCF方式)
        /// </summary>
        /// <returns></returns>
        public bool SaveSaleData(List<t_rm_saleflow> saleDt, List<t_rm_payflow> payDt, t_rm_vip_acclist ralvibexList)
        {
            // Counts the records to send. For example, 3 sale rows, 2 payment rows and one account
            // record give 5; with nothing to send, the method returns false before any request.
            int ncount = 0;
            if (saleDt != null && saleDt.Count > 0)
                ncount += saleDt.Count;
            if (payDt != null && payDt.Count > 0)
                ncount += payDt.Count;
            if (ralvibexList != null)
                ncount += 1;
            if (ncount == 0)
                return false;

            try
            {
                // Null lists are still placed in the model and serialize as null.
                TransferUpModel model = new TransferUpModel();
                model.SaleData = saleDt;
                model.PayData = payDt;
                model.RalvibexList = ralvibexList;

                string param = JsonConvert.SerializeObject(model);

                byte[] bs = Encoding.UTF8.GetBytes(param);

                string requsrtString = _wcfAddress + "TransferService/UpPosData";
                HttpWebRequest req = WebRequest.Create(requsrtString) as HttpWebRequest;
                req.Method = "POST";
                req.KeepAlive = true;
                req.Referer = _wcfAddress;
                req.Headers.Add("ContentLength", bs.Length.ToString());
                req.ContentType = "application/text";
                Stream newStream = req.GetRequestStream();
                using (StreamWriter writer = new StreamWriter(newStream))
                {
                    writer.Write(param);
                }
                HttpWebResponse response = req.GetResponse() as HttpWebResponse;
                Stream stream = response.GetResponseStream();
                string retString = "";
                using (StreamReader reader = new StreamReader(stream))
                {
                    retString = reader.ReadToEnd();
                }
                retString = retString.Replace(@"\", "");
                if (retString.StartsWith(@""""))
                {
                    retString = retString.Substring(1);
                }
                if (retString.EndsWith(@""""))
                {
                    retString = retString.Substring(0, retString.Length - 1);
                }
                // The reply is handled as in CheckWcfConnect: true only when the cleaned text
                // contains 1.
                return retString.Contains("1");
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                    ex.Response.Close();
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
