/*
 * Sends HTTP POST requests and returns the response body as a string, in three forms. Post sends
 * form fields with URL-encoded values, PostUrl sends them as given and logs instead of throwing
 * once the response is requested, and for https it changes process-wide connection and certificate
 * settings. HttpReq sends a ready JSON string with a timeout in seconds. Callers can share one
 * object through Instance. The remaining classes are serializable models for pushed invoice
 * sheets, state replies, enterprise verification, upload results and a generic Response<T> that
 * starts out not ok.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Web;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using EvmeTor.Einvoice.Model;
using EvmeTor.Einvoice;

namespace EvmeTor.Einvoice.FP
{
    public class PFRequest
    {

        //发票唯一标识
        public string _KZNo;

        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static PFRequest instance;

        public PFRequest()
        {
        }
        /// <summary>
        /// The first read creates the object and later reads return that same one; the constructor
        /// is public, so other code can still create separate instances.
        /// </summary>
        public static PFRequest Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PFRequest();
                }
                return instance;
            }
        }
        /// <summary>
        /// Builds a form body from dic, URL-encoding each value as UTF-8 but leaving keys as they
        /// are; for {"a":"x y","b":"1&amp;2"} the body is a=x+y&amp;b=1%262. Errors while
        /// connecting, sending or receiving propagate to the caller, including error status codes,
        /// for which GetResponse throws WebException.
        /// </summary>
        public string Post(string url, Dictionary<string, string> dic)
        {
            string result = "";
        
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";

                StringBuilder builder = new StringBuilder();
                // i only records whether a pair has been written, so & appears between pairs and
                // never first; an empty dic gives an empty body and ContentLength 0.
                int i = 0;
                foreach (var item in dic)
                {
                    if (i > 0)
                        builder.Append("&");
                    builder.AppendFormat("{0}={1}", item.Key, HttpUtility.UrlEncode(item.Value, Encoding.UTF8));
                    i++;
                }
                byte[] data = Encoding.UTF8.GetBytes(builder.ToString());
                req.ContentLength = data.Length;
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(data, 0, data.Length);
                    reqStream.Close();
                }
                HttpWebResponse resp = req.GetResponse() as HttpWebResponse;

                Stream stream = resp.GetResponseStream();
                // The body is decoded as UTF-8 whatever charset the server declares.
                using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                {
                    result = sr.ReadToEnd();
                }
            
            return result;
        

        }
        /// <summary>
        /// Unlike Post, values are appended without URL-encoding, so callers must encode them; a
        /// raw value containing &amp; or = would reach the server as extra field boundaries. Errors
        /// while connecting or writing the body propagate, while those from GetResponse onward are
        /// logged and give an empty string.
        /// </summary>
        public string PostUrl(string url, Dictionary<string, string> dic)
        {
            HttpWebRequest httpWebRequest=null;
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                // ServicePointManager settings are global to the AppDomain, so this callback and
                // the settings below apply to every later HttpWebRequest in the process, not only
                // this one.
                ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                httpWebRequest.ProtocolVersion = HttpVersion.Version11;
                // KeepAlive false closes the connection after this response instead of keeping it
                // for reuse.
                httpWebRequest.KeepAlive = false;
                ServicePointManager.CheckCertificateRevocationList = true;
                ServicePointManager.DefaultConnectionLimit = 100;
                // With Expect100Continue off, the body is sent at once rather than after waiting
                // for a 100-Continue reply.
                ServicePointManager.Expect100Continue = false;

            }
            else
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            }  
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            httpWebRequest.Referer = null;
            httpWebRequest.AllowAutoRedirect = true;
            httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
            httpWebRequest.Accept = "*/*";

            StringBuilder builder = new StringBuilder();
            int i = 0;
            foreach (var item in dic)
            {
                if (i > 0)
                    builder.Append("&");
                builder.AppendFormat("{0}={1}", item.Key, item.Value);
                i++;
            }
            string sbody = builder.ToString();
            byte[] data = Encoding.UTF8.GetBytes(sbody.ToString());
            // The values are not encoded, so non-ASCII text makes the byte count exceed the
            // character count; a two-character Chinese value adds six UTF-8 bytes.
            httpWebRequest.ContentLength = data.Length;
            using (Stream reqStream = httpWebRequest.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
            }
            string result = string.Empty;

            // Only the response half is guarded: an error status, a timeout or a read failure
            // lands in the catch.
            try
            {
                HttpWebResponse resp = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream s = resp.GetResponseStream();
                // A StreamReader without an explicit encoding reads UTF-8 and switches only when
                // the stream starts with a byte order mark.
                using (StreamReader sr = new StreamReader(s))
                {
                    result = sr.ReadToEnd();
                }
                return result;

            }
            catch (Exception ex)
            {
                // The log carries the full exception, the url and the unencoded body; result is
                // still empty here, so callers get the same empty string for a failure as for an
                // empty reply.
                FPLog.Info(string.Format("调用出错：{0} \r\n url :{1} \r\n para:{2}", ex.ToString(), url, sbody));
                return result;
            }
        }
        /// <summary>
        /// Http请求--只支持POST--支持Json格式
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postStr"></param>
        /// <param name="htimeout">Http请求时长--(秒)</param>
        /// <returns></returns>
        public string HttpReq(string url, string postStr,int htimeout)
        {

            // postStr goes out unchanged as the JSON body and must already be serialized, since
            // this method does no JSON work itself.
            byte[] datas = System.Text.Encoding.UTF8.GetBytes(postStr);
            ////发起构造HttpWebRequest对象请求
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            ////超时时长
            request.Timeout = htimeout * 1000;
            // Timeout, set just above, covers obtaining the request stream and the response, while
            // ReadWriteTimeout covers each read or write on those streams; both turn seconds into
            // milliseconds, so 28 (GParam.httpTimeOut's default) becomes 28000.
            request.ReadWriteTimeout = htimeout * 1000;
            //请求类型的配置
            request.Method = "POST";
            // The connection is closed after the response rather than kept for reuse.
            request.KeepAlive = false;
            //数据流类型配置
            request.ContentType = "application/json;charset=utf-8";
            request.ContentLength = datas.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(datas, 0, datas.Length);
            }
            ////响应类型的处理实现

            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            byte[] buffer = new byte[800];
            using (Stream stream = response.GetResponseStream())
            {

                // Chunk size for copying the response into memory; it does not limit the response
                // length.
                int SIZE = 1024 * 1;
                using (MemoryStream ms = new MemoryStream())
                {
                    //定义一个缓冲区
                    byte[] sbuffer = new byte[SIZE];
                    //源流中读取一块内容，写入到目标流中。直至源流读取完毕。
                    int size;
                    // Copying stops when Read returns 0, the end of the stream; a 2500-byte reply
                    // might come as reads of 1024, 1024, 452 and 0 bytes, and the last zero-length
                    // Write adds nothing.
                    do
                    {
                        size = stream.Read(sbuffer, 0, SIZE);
                        ms.Write(sbuffer, 0, size);
                    } while (size > 0);

                    // buffer now holds the complete response bytes, replacing the array it held
                    // before.
                    buffer = ms.ToArray();//将内存转换成字节数组
                }


            }
            // Decoding the whole array at once keeps UTF-8 characters intact even when their bytes
            // were split across two 1024-byte reads.
            return Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reports no policy errors, so a name
        /// mismatch or untrusted chain makes an https request in PostUrl fail and be logged.
        /// </summary>
        private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }

    /// <summary>
    /// 推送到税控盘的开票实例
    /// </summary>
    [Serializable]
    public class PushModel
    {


        /// <summary>
        /// Entid, Data and Sign form the envelope; Data is typed object, so this class does not fix
        /// the payload type.
        /// </summary>
        [DataMember]
        public string Entid { get; set; }
        [DataMember]
        public object Data { get; set; }
        [DataMember]
        public string Sign { get; set; }//数据摘要 
    }

    /// <summary>
    /// 推送到税控盘的开票实例主体
    /// </summary>
    [Serializable]
    [DataContract]
    public class PushModel2<T>  where T :class
    {
        /// <summary>
        /// 密文数据
        /// </summary>
        [DataMember]
        public T data { get; set; }
    }

    /// <summary>
    /// Root body of one pushed sale or purchase-return sheet; sheetdetail and sheetpayment hold its
    /// goods and payment rows, each row numbered by rowno.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PushBodyModel
    {
        /// <summary>
        /// 销售或采购单的业务单号
        /// </summary>
        [DataMember]
        public string sheetid { get; set; }
        /// <summary>
        /// 单据类型:XS=销售单SalOut,CG=采购退货单PurRtn
        /// </summary>
        [DataMember]
        public string sheettype { get; set; }
        /// <summary>
        /// 门店识别码
        /// </summary>
        [DataMember]
        public string shopid { get; set; }
        /// <summary>
        /// 收银机识别码
        /// </summary>
        [DataMember]
        public string syjid { get; set; }
        /// <summary>
        /// 发票号
        /// </summary>
        [DataMember]
        public string billno { get; set; }
        /// <summary>
        /// 整数形式单据日期,yyyyMMddhh
        /// 比如,Int64 bizSheetInt64 = 2013032147;
        /// </summary>
        [DataMember]
        public long sdate { get; set; }

        /// <summary>
        /// 操作员工号
        /// </summary>
        [DataMember]
        public string editor { get; set; }
        /// <summary>
        /// 整张单金额
        /// </summary>
        [DataMember]
        public decimal amt { get; set; }
        /// <summary>
        /// 整张单折扣后金额
        /// </summary>
        [DataMember]
        public decimal zlamt { get; set; }
        /// <summary>
        /// 整张单实收金额
        /// </summary>
        [DataMember]
        public decimal sfamt { get; set; }
        /// <summary>
        /// 纳税单位名称
        /// </summary>
        [DataMember]
        public string taxtitle { get; set; }
        /// <summary>
        /// 纳税单位识别代码
        /// </summary>
        [DataMember]
        public string taxno { get; set; }
        /// <summary>
        /// 纳税单位地址
        /// </summary>
        [DataMember]
        public string taxaddr { get; set; }
        /// <summary>
        /// 纳税单位开户行+账号
        /// </summary>
        [DataMember]
        public string taxbank { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string remark { get; set; }
        /// <summary>
        /// 接受发票的邮箱
        /// </summary>
        [DataMember]
        public string recvemail { get; set; }
        /// <summary>
        /// 接受发票的手机号
        /// </summary>
        [DataMember]
        public string recvphone { get; set; }
        /// <summary>
        /// 0=否　1=是　自动开票标记
        /// </summary>
        [DataMember]
        public int isauto { get; set; }

        /// <summary>
        /// 商品明细集合
        /// </summary>
        [DataMember]
        public List<PushDetailModel> sheetdetail { get; set; }

        /// <summary>
        /// 支付明细集合
        /// </summary>
        [DataMember]
        public List<PushPaymentModel> sheetpayment { get; set; }
    }

    /// <summary>
    /// 推送到税控盘的开票实例主体detail模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class PushDetailModel
    {
        /// <summary>
        /// 单据中的第几行
        /// </summary>
        [DataMember]
        public int rowno { get; set; }
        /// <summary>
        /// 商品代码，一般一个业务单位商品代码都唯一
        /// </summary>
        [DataMember]
        public string itemid { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember]
        public string itemname { get; set; }
        /// <summary>
        /// 商品分类识别码
        /// </summary>
        [DataMember]
        public string categoryid { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [DataMember]
        public decimal qty { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        [DataMember]
        public string unit { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        [DataMember]
        public string spec { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        [DataMember]
        public decimal taxrate { get; set; }
        /// <summary>
        /// 商品总金额
        /// </summary>
        [DataMember]
        public decimal amt { get; set; }
        /// <summary>
        ///商品税收分类代码*12
        /// </summary>
        [DataMember]
        public string taxitemid { get; set; }
    }

    /// <summary>
    /// 推送到税控盘的开票实例主体--payment模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class PushPaymentModel
    {
        /// <summary>
        /// 单据中的第几行
        /// </summary>
        [DataMember]
        public int rowno { get; set; }
        /// <summary>
        /// 支付方式识别码
        /// </summary>
        [DataMember]
        public string payid { get; set; }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        [DataMember]
        public string payname { get; set; }
        /// <summary>
        /// 支付方式支付金额
        /// </summary>
        [DataMember]
        public decimal amt { get; set; }
    }

    /// <summary>
    /// 返回状态公用模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class FPStateModel
    {

        /// <summary>
        /// 单据同步状态:0=失败1=成功
        /// </summary>
        [DataMember]
        public int code { get; set; }
        /// <summary>
        /// 销售或采购单的业务单号
        /// </summary>
        [DataMember]
        public string sheetid { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [DataMember]
        public string message { get; set; }
    }


    /// <summary>
    /// 企业验证请求Model
    /// </summary>
    public class ValidModel
    {
        /// <summary>
        /// 组织企业标识码
        /// </summary>
        public string enterpid { get; set; }
    }

    /// <summary>
    /// 企业验证返回结果
    /// </summary>
    public class ValidResultModel
    {
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool used { get; set; }
        /// <summary>
        /// 组织企业标识码
        /// </summary>
        public string enterpid { get; set; }
        /// <summary>
        /// 摘要算法加密的企业标识码
        /// </summary>
        public string enterpval { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public string expired { get; set; }

        /// <summary>
        /// 企业账套
        /// </summary>
        public string initialcatalog { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string pcode { get; set; }
        /// <summary>
        /// 客户执照号
        /// </summary>
        public string licno { get; set; }
    }

    /// <summary>
    /// 响应类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Response<T> where T : class
    {
        /// <summary>
        /// ok starts false, so a Response whose ok is never assigned reads as a failure.
        /// </summary>
        public Response()
        {
            this.ok = false;
        }
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool ok { get; set; }
        /// <summary>
        /// 提示信息
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 企业关注的某些值
        /// </summary>
        public string serverid { get; set; }
        /// <summary>
        /// 企业关注的某些值
        /// </summary>
        public string acode { get; set; }

        /// <summary>
        /// 响应数据内容
        /// </summary>
        public T data { get; set; }
    }

    /// <summary>
    /// 上传服务器Model
    /// </summary>
    public class UploadModel
    {

        /// <summary>
        /// 企业账套
        /// </summary>
        public string InitialCatalog { get; set; }
        /// <summary>
        /// 组织企业标识码
        /// </summary>
        public string EnterprId { get; set; }
        /// <summary>
        /// 摘要算法加密的企业标识码
        /// </summary>
        public string EnterprIdSign { get; set; }
        /// <summary>
        /// 加密狗序列号
        /// </summary>
        public string SoftKeyCode { get; set; }
    }

    /// <summary>
    /// 返回结果Model
    /// </summary>
    public class FUploadResultModel
    {

        /// <summary>
        /// 商户号
        /// </summary>
        public string MerchantId { get; set; }
        /// <summary>
        /// 产品号
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 账套名
        /// </summary>
        public string InitialCatalog { get; set; }
        /// <summary>
        /// 代理商
        /// </summary>
        public string AgentCode { get; set; }
        /// <summary>
        /// 服务器Id
        /// </summary>
        public string ServerId { get; set; }
        /// <summary>
        /// 服务器Ip
        /// </summary>
        public string ServerIp { get; set; }
        /// <summary>
        /// 企业关注的某些值
        /// </summary>
        public string EnterprId { get; set; }
        /// <summary>
        /// 企业关注的某些值-加密过的
        /// </summary>
        public string EnterprIdSign { get; set; }

        /// <summary>
        /// 加密狗
        /// </summary>
        public string SoftKeyCode { get; set; }
        /// <summary>
        /// 屏蔽码
        /// </summary>
        public string MaskCode { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public string ExpiredTime { get; set; }
        /// <summary>
        /// 注册时间
        /// </summary>
        public string RegistTime { get; set; }
    }

}
