/*
 * Looks up a room's guest account and credit limit in an external property service, and posts
 * charges to that account, by sending JSON-in-XML documents. Every business call first applies for
 * a fresh security token. It hashes the configured password with MD5, then hashes the request key
 * followed by that hex digest, and posts both in an applySecurityToken document. The token, key
 * and org unit form an IntegratedRequest. That object is serialized to JSON with the business
 * parameters and placed in an XML Doc carrying an action name, logic symbol and page number.
 * Connection settings come from IPMSBingSouce, which is cached after the first successful fetch
 * and shared by every request. Failures are logged with the room or account and rethrown.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.IPMS;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.IPMS
{
    /// <summary>
    /// 账户查询入参
    /// </summary>
    public class PostLimitRequst
    {
        /// <summary>
        /// itemCode starts as an empty string, so a request that sets only ralvibexId, as
        /// GetCustomerInfom does, serializes "" for it instead of null.
        /// </summary>
        public PostLimitRequst()
        {
            itemCode = "";
        }

        /// <summary>
        /// 账户号
        /// </summary>
        public int ralvibexId { get; set; }
        /// <summary>
        /// 限额代码
        /// </summary>
        public string itemCode { get; set; }
    }

    /// <summary>
    /// 账户查询入参
    /// </summary>
    public class PostRalvibexRequest
    {
        /// <summary>
        /// gstStat starts as "I", so GetCustomerInfom, which sets only rmNo, queries accounts in
        /// that guest status.
        /// </summary>
        public PostRalvibexRequest()
        {
            gstStat = "I";
        }

        /// <summary>
        /// 房号
        /// </summary>
        public string rmNo { get; set; }
        /// <summary>
        /// 客人状态，S：结账，I：入住，C：离店
        /// </summary>
        public string gstStat { get; set; }
    }


    /// <summary>
    /// 请求系统入参
    /// </summary>
    public class IntegratedRequest
    {
        /// <summary>
        /// 3.6rc4 版本引入的扩展登录参数
        /// </summary>
        public string optCode = "demoopr";
        /// <summary>
        /// 3.6rc4 版本引入的扩展登录参数
        /// </summary>
        public string hostName = "demoopr-PC";
        /// <summary>
        /// 3.6rc4 版本引入的扩展登录参数
        /// </summary>
        public string lang = "CN";
        /// <summary>
        /// 用户提供的key
        /// </summary>
        public string userCode { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string securityToken { get; set; }
        /// <summary>
        /// 营业点编码
        /// </summary>
        public string orgUnitNo { get; set; }
    }

    /// <summary>
    /// 请求参数。
    /// </summary>
    public class IPMSRequest
    {
        /// <summary>
        /// GetRequestParam writes this value into the XML as is, without escaping; none of the
        /// requests built in this proxy sets it, so every request sends "{}".
        /// </summary>
        private string _logicSymbol = "{}";
        /// <summary>
        /// Sent as the pageNum item; it stays at -1 for every request built here, because none of
        /// them sets it.
        /// </summary>
        private int _pageNum = -1;

        /// <summary>
        /// Ipms统一请求头
        /// </summary>
        public string integratedRequest { get; set; }
        /// <summary>
        /// 业务接口请求数据
        /// </summary>
        public string queryParam { get; set; }
        /// <summary>
        /// 请求参数动态条件关系
        /// </summary>
        public string logicSymbol
        {
            get
            {
                return _logicSymbol;
            }
            set
            {
                _logicSymbol = value;
            }
        }
        /// <summary>
        /// 查询分页号
        /// </summary>
        public int pageNum
        {
            get
            {
                return _pageNum;
            }
            set
            {
                _pageNum = value;
            }
        }
    }

    /// <summary>
    /// 客人信息
    /// </summary>
    public class CustomerInfom
    {
        /// <summary>
        /// 账户ID
        /// </summary>
        public int RalvibexId { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string RmNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Gname { get; set; }
        /// <summary>
        /// 剩余次数
        /// </summary>
        public int Tleft { get; set; }
        /// <summary>
        /// Filled from the limit query's postLimit, not from the account query, so it is the
        /// posting limit rather than a balance.
        /// </summary>
        public decimal PosLimit { get; set; }
        /// <summary>
        /// 本账户余额
        /// </summary>
        public decimal Balance { get; set; }
        /// <summary>
        /// 入住日期 YYYYMMDD
        /// </summary>
        public string arrDate { get; set; }
        /// <summary>
        /// 预计离店日期 YYYYMMDD
        /// </summary>
        public string DepDate { get; set; }
    }

    /// <summary>
    /// 请求授权响应
    /// </summary>
    public class SecurityTokenResponse
    {
        /// <summary>
        /// 请求结果
        /// </summary>
        public int result { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string securityToken { get; set; }
        /// <summary>
        /// 错误日志
        /// </summary>
        public string errText { get; set; }
    }

    /// <summary>
    /// 账户信息响应
    /// </summary>
    public class PostRalvibexResponse
    {
        /// <summary>
        /// 房号
        /// </summary>
        public string rmNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string gstname { get; set; }
        /// <summary>
        /// 账户ID
        /// </summary>
        public int ralvibexId { get; set; }
        /// <summary>
        /// 本账户余额
        /// </summary>
        public decimal balance { get; set; }
        /// <summary>
        /// 账户类型：0房1宾2单
        /// </summary>
        public int ralvibexType { get; set; }
        /// <summary>
        /// 账户名称
        /// </summary>
        public string accmemo { get; set; }
        /// <summary>
        /// 入住日期 YYYYMMDD
        /// </summary>
        public string arrDate { get; set; }
        /// <summary>
        /// 预计离店日期 YYYYMMDD
        /// </summary>
        public string DepDate { get; set; }
    }

    /// <summary>
    /// IPMS 响应，V1.33.0 开始统一新响应结构
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class IPMSResponse<T> : BaseResponse
    {
        ///<summary>
        ///业务调用结果列表
        ///</summary>
        public List<T> resultList { get; set; }
    }

    /// <summary>
    /// IPMS 响应基类
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// 业务编号，用于跟踪调用请求（如果支持）
        /// </summary>
        public string transId { get; set; }
        /// <summary>
        /// 0 成功
        /// < 0 系统错误
        /// > 0 业务错误
        /// </summary>
        public string errCode { get; set; }
        /// <summary>
        /// 失败时，这里返回错误原因，请注意，老接口失败时（即result小于0，相当于没有登录成功），shtoken也是空
        /// </summary>
        public string errText { get; set; }
    }

    /// <summary>
    /// 用户挂账限制查询出参
    /// </summary>
    public class PostLimitResponse
    {
        /// <summary>
        /// 挂账限额
        /// </summary>
        public decimal postLimit { get; set; }
        /// <summary>
        /// 单笔挂账限额
        /// </summary>
        public decimal perPost { get; set; }
        /// <summary>
        /// 允许挂账的剩余次数
        /// </summary>
        public int timesLeft { get; set; }
        /// <summary>
        /// 已用挂账额
        /// </summary>
        public decimal used { get; set; }
        /// <summary>
        /// 可用挂账额，表示总挂账额
        /// </summary>
        public decimal sumamt { get; set; }
    }
    /// <summary>
    /// 执行挂账操作 入参
    /// </summary>
    public class DoRalvibexPostRequest
    {
        /// <summary>
        /// 账户号
        /// </summary>
        public int ralvibexId { get; set; }
        /// <summary>
        /// 挂账项目编码
        /// </summary>
        public string itemCode { get; set; }
        /// <summary>
        /// 挂账额,不能为负数
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 参考号
        /// </summary>
        public string refno { get; set; }
        /// <summary>
        /// 外部系统附加挂账点名称，本系统在插入账单时，会自动附加此值
        /// </summary>
        public string outlet { get; set; }
        /// <summary>
        /// 房号，和accId参数二选一，若accId不为空，则优先
        /// </summary>
        public string rmNo { get; set; }
        /// <summary>
        /// 挂帐操作人
        /// </summary>
        public string inputer { get; set; }
        /// <summary>
        /// 挂账摘要
        /// </summary>
        public string descript { get; set; }
    }

    /// <summary>
    /// IPMS 场所访问代理
    /// </summary>
    public class IPMSProxy
    {
        /// <summary>
        /// Supplies the connection settings read by IPMSBingSouce; the constructor creates it.
        /// </summary>
        private IPMSService _IPMSService = null;
        /// <summary>
        /// Cache behind IPMSBingSouce; it stays null until a fetch succeeds.
        /// </summary>
        private ServiceMode.BaseInfo.IPMSBingSouce _IPMSBingSouce = null;

        /// <summary>
        /// Loaded from the service on first use and cached for the life of this proxy. A null reply,
        /// a service message, a non-zero Code or an empty list each throws, and nothing is cached,
        /// so the next access fetches again.
        /// </summary>
        public ServiceMode.BaseInfo.IPMSBingSouce IPMSBingSouce
        {
            get
            {
                if (_IPMSBingSouce == null)
                {
                    ServiceMode.BaseInfo.IPMSBingSouceDowns bingSouce = _IPMSService.GetIPMSBingSouces();
                    if (bingSouce == null)
                    {
                        throw new Exception("后台访问数据失败");
                    }
                    if (bingSouce != null)
                    {
                        if (!string.IsNullOrEmpty(bingSouce.Message))
                        {
                            throw new Exception(bingSouce.Message);
                        }
                        if (bingSouce.Code != 0)
                        {
                            throw new Exception("后台访问数据失败");
                        }
                        if (bingSouce.PartialEntityList == null || bingSouce.PartialEntityList.Count < 1)
                        {
                            throw new Exception("配置信息为空");
                        }
                        // Only the first configuration entry is used; any further entries are
                        // ignored.
                        _IPMSBingSouce = bingSouce.PartialEntityList[0];
                    }
                }
                return _IPMSBingSouce;
            }
        }

        /// <summary>
        /// Only creates the service; the settings are not fetched until the first request reads
        /// IPMSBingSouce.
        /// </summary>
        public IPMSProxy()
        {
            _IPMSService = new IPMSService();
        }

        /// <summary>
        /// 根据房间号查客人信息
        /// </summary>
        /// <param name="rmNo"></param>
        /// <returns></returns>
        public CustomerInfom GetCustomerInfom(string rmNo)
        {
            // Two queries run in order, because the account query by room number yields the
            // ralvibexId that the limit query needs. Each query also applies for its own token
            // first, so one lookup makes four posts: token, account, token, limit.
            IPMSResponse<PostRalvibexResponse> respRalvibexList = QueryPostRalvibexList(new List<PostRalvibexRequest> { new PostRalvibexRequest { rmNo = rmNo } });
            // A null reply from either query gives null rather than an exception, the same as an
            // empty result list.
            if (respRalvibexList == null) return null;
            // errCode is compared as the string "0", so any other value, including null, throws
            // with the text and code joined; for example, errText "no room" and errCode "5" give
            // "no room5".
            if (respRalvibexList.errCode != "0")
            {
                throw new Exception(respRalvibexList.errText + respRalvibexList.errCode);
            }
            // No matching account means no guest, so the caller gets null and the limit query is
            // not sent.
            if (respRalvibexList.resultList == null || respRalvibexList.resultList.Count < 1)
            {
                return null;
            }

            // When the room returns several accounts, only the first one's id is used for the
            // limit lookup.
            IPMSResponse<PostLimitResponse> resoPostLimit = QueryPostLimit(new List<PostLimitRequst>() { new PostLimitRequst() { ralvibexId = respRalvibexList.resultList[0].ralvibexId } });
            if (resoPostLimit == null) return null;
            if (resoPostLimit.errCode != "0")
            {
                throw new Exception(resoPostLimit.errText + resoPostLimit.errCode);
            }
            if (resoPostLimit.resultList == null || resoPostLimit.resultList.Count < 1)
            {
                return null;
            }

            // Account fields come from the first account entry, and the remaining count and
            // posting limit come from the first limit entry; perPost, used and sumamt are not
            // carried over.
            return new CustomerInfom()
            {
                RalvibexId = respRalvibexList.resultList[0].ralvibexId,
                RmNo = respRalvibexList.resultList[0].rmNo,
                Gname = respRalvibexList.resultList[0].gstname,
                Balance = respRalvibexList.resultList[0].balance,
                arrDate = respRalvibexList.resultList[0].arrDate,
                DepDate = respRalvibexList.resultList[0].DepDate,
                Tleft = resoPostLimit.resultList[0].timesLeft,
                PosLimit = resoPostLimit.resultList[0].postLimit
            };
        }

        /// <summary>
        /// 查询房账户
        /// </summary>
        /// <param name="param">PostRalvibexRequest</param>
        /// <returns>PostRalvibexResponse</returns>
        private IPMSResponse<PostRalvibexResponse> QueryPostRalvibexList(List<PostRalvibexRequest> param)
        {
            IPMSResponse<PostRalvibexResponse> response = new IPMSResponse<PostRalvibexResponse>();
            try
            {
                // Both parts are JSON text; building integratedRequest calls GetIntegratedRequest,
                // which posts the token request before this query is sent.
                IPMSRequest request = new IPMSRequest
                {
                    integratedRequest = Newtonsoft.Json.JsonConvert.SerializeObject(GetIntegratedRequest()),
                    queryParam = Newtonsoft.Json.JsonConvert.SerializeObject(param)
                };

                // The action name goes into the XML action element; the reply is deserialized into
                // the generic response with its result list.
                string sPostStr = GetRequestParam("queryPostRalvibexList", request);
                return SysHttpHelper.RequestToThird<IPMSResponse<PostRalvibexResponse>>(IPMSBingSouce.RequestUrl, sPostStr);
            }
            catch (Exception ex)
            {
                // Only the first request's room number is logged; it is empty when the list is
                // null or empty.
                string strRmNo = "";
                if(param != null && param.Count > 0)
                {
                    strRmNo = param[0].rmNo;
                }
                GLog.Instance.WriteLog(string.Format("rmNo:{0}，查询挂账账户，提示：{1}", strRmNo, ex.Message), GLogEnum.Error);
                // The error is rethrown after logging, so GetCustomerInfom does not return and its
                // caller receives the exception.
                throw ex;
            }
        }

        /// <summary>
        /// 查询入账账户挂账额度
        /// </summary>
        /// <param name="param">PostLimitRequst</param>
        /// <returns>PostLimitResponse</returns>
        private IPMSResponse<PostLimitResponse> QueryPostLimit(List<PostLimitRequst> param)
        {
            IPMSResponse<PostLimitResponse> response = new IPMSResponse<PostLimitResponse>();
            try
            {
                IPMSRequest request = new IPMSRequest
                {
                    integratedRequest = Newtonsoft.Json.JsonConvert.SerializeObject(GetIntegratedRequest()),
                    queryParam = Newtonsoft.Json.JsonConvert.SerializeObject(param)
                };

                // Same request shape as the account query, with only the action name and the
                // parameter type changed.
                string sPostStr = GetRequestParam("queryPostLimit", request);
                return SysHttpHelper.RequestToThird<IPMSResponse<PostLimitResponse>>(IPMSBingSouce.RequestUrl, sPostStr);
            }
            catch (Exception ex)
            {
                // The ralvibexId of the first request, or 0 when there is none, identifies the
                // failed lookup in the log.
                int row = 0;
                if (param != null && param.Count > 0)
                {
                    row = param[0].ralvibexId;
                }
                GLog.Instance.WriteLog(string.Format("ralvibexId:{0}，获取信用限额失败，提示：{1}", row, ex.Message), GLogEnum.Error);
                throw ex;
            }
        }

        /// <summary>
        /// doRalvibexPost 挂单账户
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BaseResponse DoRalvibexPost(DoRalvibexPostRequest param)
        {
            // Wraps the single request in a one-element list, because GetRequestParam places
            // queryParam as the params array. Unlike GetCustomerInfom, this path does not check
            // errCode, so the caller must inspect the returned BaseResponse.
            return DoRalvibexPost(new List<DoRalvibexPostRequest> { param });
        }
        private BaseResponse DoRalvibexPost(List<DoRalvibexPostRequest> param)
        {
            BaseResponse response = new BaseResponse();
            try
            {
                IPMSRequest request = new IPMSRequest
                {
                    integratedRequest = Newtonsoft.Json.JsonConvert.SerializeObject(GetIntegratedRequest()),
                    queryParam = Newtonsoft.Json.JsonConvert.SerializeObject(param)
                };

                string sPostStr = GetRequestParam("doRalvibexPost", request);
                return SysHttpHelper.RequestToThird<BaseResponse>(IPMSBingSouce.RequestUrl, sPostStr);
            }
            catch (Exception ex)
            {
                int row = 0;
                // This also guards against a null first element, because the public overload wraps
                // whatever it receives, including null.
                if (param != null && param.Count > 0 && param[0] != null)
                {
                    row = param[0].ralvibexId;
                }
                GLog.Instance.WriteLog(string.Format("ralvibexId:{0}，挂账失败，提示：{1}", row, ex.Message), GLogEnum.Error);
                throw ex;
            }
        }

        /// <summary>
        /// 拼获入参内容
        /// </summary>
        /// <param name="action">请求动作</param>
        /// <param name="request">请求内容</param>
        /// <returns></returns>
        private string GetRequestParam(string action, IPMSRequest request)
        {
            // The params value is wrapped as {"params":[...]}. The doubled braces are
            // string.Format escapes for literal braces. The JSON is XML-escaped before insertion,
            // so "<" or "&" in any field stays as text in the document.
            return string.Format(@"<?xml version=""1.0"" encoding=""UTF-8""?><Doc><action>{0}</action><item><name>integratedRequest</name><value>{1}</value></item><item><name>params</name><value>{{""params"":{2}}}</value></item><item><name>logicSymbol</name><value>{3}</value></item><item><name>pageNum</name><value>{4}</value></item></Doc>",
action, XmlEscape(request.integratedRequest), XmlEscape(request.queryParam), request.logicSymbol, request.pageNum);
        }

        /// <summary>
        /// Replaces &amp; first, so the ampersands added by &amp;lt; and &amp;gt; are not escaped
        /// again; for example, "a&lt;b&amp;c" becomes "a&amp;lt;b&amp;amp;c". Quotes are kept,
        /// since values go into element text rather than attributes. Null stays null, and
        /// string.Format writes a null argument as empty.
        /// </summary>
        private static string XmlEscape(string value)
        {
            return value == null ? null : value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// 获取行动入参
        /// </summary>
        /// <returns></returns>
        private IntegratedRequest GetIntegratedRequest()
        {
            // A token is applied for on every call, so each business request costs two posts. A
            // null reply, a non-zero result or a blank token throws before the business call is
            // sent.
            SecurityTokenResponse securityTokenResponse = ApplySecurityToken();
            if (securityTokenResponse == null || securityTokenResponse.result != 0 || string.IsNullOrWhiteSpace(securityTokenResponse.securityToken))
            {
                throw new Exception("获取授权码失败");
            }
            // optCode, hostName and lang keep their field initializers; only these three values
            // come from the settings and the token.
            return new IntegratedRequest
            {
                userCode = IPMSBingSouce.RequestKey,
                securityToken = securityTokenResponse.securityToken,
                orgUnitNo = IPMSBingSouce.OrgUnitNo
            };
        }

        /// <summary>
        /// 重新请求身份验证
        /// </summary>
        /// <returns>SecurityTokenResponse</returns>
        private SecurityTokenResponse ApplySecurityToken()
        {
            try
            {
                // The key is MD5(RequestKey + MD5(RequestPassword)), with each digest written as
                // 32 lowercase hex characters. With key K and password P, the inner hash of P
                // becomes hex text h, and the key is the hex MD5 of K followed by h.
                string md5Pwg = StringToMD5Hash(IPMSBingSouce.RequestPassword);
                md5Pwg = StringToMD5Hash(IPMSBingSouce.RequestKey + md5Pwg);
                // The key value is a hex digest, which contains no characters that need XML
                // escaping.
                string receiverResult = string.Format(@"<?xml version=""1.0"" encoding=""UTF-8""?><Doc><action>applySecurityToken</action><item><name>userCode</name><value>{0}</value></item><item><name>key</name><value>{1}</value></item></Doc>",
                    IPMSBingSouce.RequestKey, md5Pwg);
                // Posted to the same RequestUrl as the business calls; GetIntegratedRequest
                // accepts the reply only when result is 0.
                return SysHttpHelper.RequestToThird<SecurityTokenResponse>(IPMSBingSouce.RequestUrl, receiverResult);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 字符串进行md5
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        private string StringToMD5Hash(string inputString)
        {
            byte[] bs;
            using (MD5CryptoServiceProvider x = new MD5CryptoServiceProvider())
            {
                // ASCII encoding turns each non-ASCII character into '?', so inputs that differ
                // only in such characters hash the same; a null input makes GetBytes throw.
                bs = Encoding.ASCII.GetBytes(inputString);
                bs = x.ComputeHash(bs);
            }
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < bs.Length; i++)
            {
                // x2 gives two lowercase hex digits per byte, so the 16-byte digest becomes 32
                // characters; byte 0x0A becomes "0a".
                s.AppendFormat("{0:x2}", bs[i]);
            }
            return s.ToString();
        }
    }
}
