/*
 * Plain data types for a face-token query and a smile-pay initialize exchange. They cover the
 * request parts (ftoken, biz_type, ext_info with query_type), the response bodies, and result
 * wrappers that pair a response with its sign string and a CheckSignSuccess flag. The face-token
 * response takes code, msg, sub_code, sub_msg and sign from alipay_v2_base_response, while the
 * smile-pay response declares its own code fields and has no sign. There is no logic beyond
 * property storage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace ObneNex
{
    public class FTokenQueryResult
    {
        public zoloz_authentication_customer_ftoken_query_response zoloz_authentication_customer_ftoken_query_response { get; set; }
        //将 FTokenQueryResult 排序处理后【不进行urlencode】
        public string sign { set; get; }

        /// <summary>
        /// Starts true, so a result reads as signature-checked until something sets
        /// CheckSignSuccess to false.
        /// </summary>
        private bool _checkSignSuccess = true;

        //加密后的返回数据
        public string rsp_aes_data { set; get; }


        public bool CheckSignSuccess
        {
            set
            {
                _checkSignSuccess = value;
            }
            get
            {
                return _checkSignSuccess;
            }
        }


    }



    public class biz_content_ftoken_query
    {
        //evmetorFace内部ftoken
        public string ftoken { set; get; }
        //业务类型
        public string biz_type { set; get; }

        public FaceExtInfo ext_info { set; get; }

    }
    public class FaceExtInfo
    {
        //查询类型
        public string query_type { set; get; }
    }

    public class zoloz_authentication_customer_ftoken_query_response : alipay_v2_base_response
    {

        //帐户ID
        public string uid { get; set; }

        //被摄照片的BASE64编码
        public string authimg_base_64 { get; set; }

        //返回照片对应用的手机号与ID结果
        public List<ZhubUidTelPair> uid_tel_pair_list { get; set; }
    }

    public class ZhubUidTelPair
    {
        //帐户ID
        public string user_id { get; set; }
        //手机号
        public string phone { get; set; }

    }

    /// <summary>
    /// Marked [Serializable], as is AlipayV2SmilepayInitResult, the wrapper that holds this
    /// response in the other file.
    /// </summary>
    [Serializable]
    public class zoloz_authentication_customer_smilepay_initialize_response
    {
        //代码CODE
        public string code { set; get; }

        //返回消息
        public string msg { set; get; }

        public string sub_code { set; get; }

        public string sub_msg { set; get; }

        //返回值 交给客户端
        public string result { set; get; }
    }

    public class TestBeforePay
    {
        //request_timestamp
        public string req_time { set; get; }

        //response_timestamp
        public string rsp_time { set; get; }
    }
}
