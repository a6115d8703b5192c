/*
 * Turns a bank transaction result into a flow record and posts it to a remote endpoint without
 * blocking the caller. UpJalvinoFlow1 builds the record on the calling thread and queues
 * UpJalvinoFlow2 on the thread pool. That method adds a send time and random value, serializes the
 * record to JSON, AES-encrypts it, wraps the Base64 text in a data field and POSTs that JSON.
 * Progress, the response body and any exception message go to GLog, and nothing comes back to the
 * original caller.
 */
using System;
using System.Text;
using System.Web;
using System.Net;
using System.IO;
using System.Threading;
using Newtonsoft.Json;

namespace VallaTec
{
    public class UpJalvinoFlow
    {

        public static void UpJalvinoFlow1(EVMETOR.UnionPay.BankParm output)
        {
            string fm = "yyyy-MM-dd HH:mm:ss";
            // UTC plus eight hours gives a fixed UTC+8 clock whatever the machine's time zone.
            DateTime tempTime = DateTime.UtcNow.AddHours(8);


            FlowReqModel reqdata = new FlowReqModel();
            reqdata.trade_time = tempTime.ToString(fm);
            // Appending the time down to the millisecond makes the flow number differ between
            // calls for one softdog_id.
            reqdata.flow_no = output.softdog_id + tempTime.ToString("yyyyMMddHHmmssfff");
            reqdata.softdog_id = output.softdog_id;
            // Returns and cancels go out as negative amounts, so a return of 50 is sent as -50;
            // all other types keep their sign.
            if (output.TransType == EVMETOR.UnionPay.TransType.Return || output.TransType == EVMETOR.UnionPay.TransType.Cancel)
            {
                reqdata.amount = -output.Amount;
            }else{
                reqdata.amount = output.Amount;
            }
            reqdata.bank_name = "[" + output.bankcode + "]" + output.bank_name;
            reqdata.mch_name = output.branch_name;
            reqdata.pay_way = "CRD";

            // 异步处理上传流水数据
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(UpJalvinoFlow2), reqdata);
 
        }


        public static void UpJalvinoFlow2(object obj)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
                // Any other object type throws InvalidCastException, which lands in the catch
                // below and is only logged.
                FlowReqModel reqdata = (FlowReqModel)obj;

                string fm = "yyyy-MM-dd HH:mm:ss";
                DateTime tempTime = DateTime.UtcNow.AddHours(8);

                reqdata.z_time = tempTime.ToString(fm);
                // These two fields are set at send time on the worker thread, not when the record
                // was built; the N format gives 32 hex digits without dashes.
                reqdata.z_random = Guid.NewGuid().ToString("N");

                GLog.WLog("Serializer 1");
                string str1 = JsonConvert.SerializeObject(reqdata);
                GLog.WLog("AES 1");
                string str2 = JalvinoFlowUp_AES.Encrypt(str1);


                UpReqModel backUp = new UpReqModel();
                backUp.data = str2;

                GLog.WLog("Serializer 2");
                string postData = JsonConvert.SerializeObject(backUp);
                Encoding encode = Encoding.UTF8;


                GLog.WLog("START ");

                #region  //HttpWebRequest
                byte[] data = encode.GetBytes(postData);
                int saveTimeOut = 30;

                String url = "http://bankflow.example/flow/up";
                request = (HttpWebRequest)WebRequest.Create(url);
                // Both timeouts are in milliseconds, so 30 gives 30000 ms for the whole request
                // and for each read or write.
                request.Timeout = saveTimeOut * 1000;
                request.ReadWriteTimeout = saveTimeOut * 1000;
                request.Method = "POST";
                request.KeepAlive = false;
                request.ContentType = "application/json;charset=utf-8";
                request.ServicePoint.Expect100Continue = false;

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                // GetResponse throws WebException on error status codes, so such replies reach the
                // catch and are logged by message only.
                response = request.GetResponse() as HttpWebResponse;
                string responseText = "";
                using (Stream responseStream = response.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(responseStream))
                {
                    responseText = streamReader.ReadToEnd();
                }

                GLog.WLog("UpJalvinoFlow：" + responseText);

                #endregion

            }
            catch (Exception e)
            {
                GLog.WLog("UpJalvinoFlow ex：" + e.Message);
            }
            finally
            {
                // The finally runs on success and failure alike, so the response is closed even
                // when reading it throws.
                if (response != null)
                {
                    response.Close();
                }

                if (request != null)
                {
                    request.Abort();
                }

            }
        }

    }
}
