/*
 * Client for the remote card service. The constructor writes host, port, operator id and key into
 * Globle's shared fields. Query and Business then serialize the request envelope, prepend a
 * signature made from the key and the JSON body, and POST the result. Query decodes a typed reply
 * and logs each step; Business decodes only Code and Message.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using EVMETOR.SelviRio.Models;
using System.Security;

namespace EVMETOR.SelviRio
{
    public class SelviRioManager
    {
        /// <summary>
        /// Captured once from the unformatted template, so a second constructor formats fresh
        /// values instead of an already-filled URL.
        /// </summary>
        private static readonly string baseUrlTemplate = Globle.BaseURL;

        public SelviRioManager(string ipAddress, string port, string operId, string key)
        {
            Globle.BaseURL = string.Format(baseUrlTemplate, ipAddress, port, operId);
            Globle.Key = key;
            Globle.OperId = operId;
        }

        /// <summary>
        /// 查询报表
        /// </summary>
        public ResponseModel<TResponse> Query<TResponse, TRequest>(RequestModel<TRequest> request)
        {
            string url = Globle.BaseURL + Globle.ReportQuery;
            Logger.WriteLog("商慧一卡通调用地址：" + url);

            String requestJsonStr = WebHelper.ObjectToJsonString(request);
            Logger.WriteLog("商慧一卡通调用参数：" + requestJsonStr);

            String md5Key = GetMd5Key(requestJsonStr);
            // The signature is not a header; its 16 characters are concatenated directly in front
            // of the JSON in the body.
            String responseStr = WebHelper.InovkeQuery(md5Key + requestJsonStr, url, "post");
            Logger.WriteLog("商慧一卡通请求返回：" + responseStr);

            return WebHelper.JsonToObject<ResponseModel<TResponse>>(responseStr);
        }


        public ResponseModel Business<TRequest>(String businessUrl, RequestModel<TRequest> request)
        {
            string url = Globle.BaseURL + businessUrl;

            String requestJsonStr = WebHelper.ObjectToJsonString(request);

            String md5Key = GetMd5Key(requestJsonStr);
            String responseStr = WebHelper.InovkeQuery(md5Key + requestJsonStr, url, "post");

            return WebHelper.JsonToObject<ResponseModel>(responseStr);
        }


        /// <summary>
        /// Hashes "key=" + Key + json through Globle.GetMd5. The 16 bytes are ASCII hex digits, so
        /// decoding them with Encoding.Default yields the same 16-character string.
        /// </summary>
        public string GetMd5Key(string json)
        {
            Byte[] md5Resule = new byte[16];


            Byte[] sourceByte = System.Text.Encoding.UTF8.GetBytes("key=" + Globle.Key + json);

            md5Resule = Globle.GetMd5(sourceByte);


            return System.Text.Encoding.Default.GetString(md5Resule);
        }
    }
}
