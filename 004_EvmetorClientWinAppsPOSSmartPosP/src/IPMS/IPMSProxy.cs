/*
 * Posts XML requests to an external IPMS endpoint to look up a room's ralvibex account and its
 * limit, and to post charges to that account. Connection settings (URL, key, password, org unit)
 * are loaded once from IPMSService through the cached IPMSBingSouce property. Each business call
 * first obtains a security token via ApplySecurityToken. It wraps the token with the key and org
 * unit in an IntegratedRequest and serializes that and the parameter list to JSON. It then embeds
 * both in the XML built by GetRequestParam and parses the typed reply from
 * SysHttpHelper.RequestXmlPost. GetCustomerInfom chains two such calls: an account lookup by room
 * number, then a limit lookup by the returned ralvibexId.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.IPMS;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.IPMS
{
    public class IPMSProxy
    {
        /// <summary>
        /// Created in the constructor and used only to load the settings record.
        /// </summary>
        private IPMSService _IPMSService;
        private Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo.IPMSBingSouce _IPMSBingSouce = null;
        /// <summary>
        /// Loaded once and cached. A null service result leaves the cache empty and throws,
        /// so the next access retries. An error message, a non-zero code or an empty list throws
        /// instead, and only the first list entry is used.
        /// </summary>
        public Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo.IPMSBingSouce IPMSBingSouce
        {
            get
            {
                if (_IPMSBingSouce == null)
                {
                    var _soures = _IPMSService.GetIPMSBingSouces();
                    if (_soures == null)
                    {
                        throw new Exception("后台访问数据失败");
                    }
                    if (_soures != null)
                    {
                        if (!string.IsNullOrEmpty(_soures.Message))
                        {
                            throw new Exception(_soures.Message);
                        }
                        if (_soures.Code != 0)
                        {
                            throw new Exception("后台访问数据失败");
                        }
                        if (_soures.PartialEntityList==null||_soures.PartialEntityList.Count<1)
                        {
                            throw new Exception("配置信息为空");
                        }
                        _IPMSBingSouce = _soures.PartialEntityList[0];
                    }
                }
                return _IPMSBingSouce;
            }
        }

        public IPMSProxy()
        {
            _IPMSService = new IPMSService();
        }

        /// <summary>
        /// Returns null when either reply is null or has no results. It throws errText followed by
        /// errCode when errCode is not "0". For example, an unknown room gives an empty resultList
        /// and null, while a service error code raises an exception. Only the first entry of each
        /// list is used.
        /// </summary>
        public CustomerInfom GetCustomerInfom(string rmNo)
        {
            var ralvibexResult = QueryPostRalvibexList(new List<PostRalvibexRequest>() { new PostRalvibexRequest() { rmNo = rmNo } });
            if (ralvibexResult == null)
            {
                return null;
            }
            if (ralvibexResult.errCode!="0")//请求失败
            {
                throw new Exception(ralvibexResult.errText+ralvibexResult.errCode);
            }
            if (ralvibexResult.resultList==null||ralvibexResult.resultList.Count<1)
            {
                return null;
            }

            // The second query is keyed by the first result's ralvibexId, so it is sent only after
            // the lookup found at least one entry.
            var limitResult = QueryPostLimit(new List<PostLimitRequst>() { new PostLimitRequst() { ralvibexId = ralvibexResult.resultList[0].ralvibexId} });
            if (limitResult == null)
            {
                return null;
            }
            if (limitResult.errCode != "0")//请求失败
            {
                throw new Exception(limitResult.errText + limitResult.errCode);
            }
            if (limitResult.resultList == null || limitResult.resultList.Count < 1)
            {
                return null;
            }
            // Most fields come from the account entry; Tleft and PosLimit come from the limit
            // entry.
            return new CustomerInfom()
            {
                RalvibexId = ralvibexResult.resultList[0].ralvibexId,
                RmNo = ralvibexResult.resultList[0].rmNo,
                Gname = ralvibexResult.resultList[0].gstname,
                Balance = ralvibexResult.resultList[0].balance,
                arrDate = ralvibexResult.resultList[0].arrDate,
                DepDate = ralvibexResult.resultList[0].DepDate,
                Tleft = limitResult.resultList[0].timesLeft,
                PosLimit= limitResult.resultList[0].postLimit
            };
        }


        /// <summary>
        /// 查询挂账账户
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private IPMSResponse<PostRalvibexResponse> QueryPostRalvibexList(List<PostRalvibexRequest> param)
        {
            IPMSResponse<PostRalvibexResponse> result = new IPMSResponse<PostRalvibexResponse>();
            try
            {
                IPMSRequest request = new IPMSRequest();
                // Each call requests a fresh token through GetIntegratedRequest. One query
                // therefore costs two HTTP posts and a full GetCustomerInfom costs four, plus the
                // settings load on first use.
                request.integratedRequest = JsonConvert.SerializeObject(GetIntegratedRequest());
                request.queryParam = JsonConvert.SerializeObject(param);
                string bodyMsg = GetRequestParam("queryPostRalvibexList", request);
                return Evmetor.Client.WinApps.POS.Common.SysHttpHelper.RequestXmlPost<IPMSResponse<PostRalvibexResponse>>(IPMSBingSouce.RequestUrl, bodyMsg);
            }
            catch (Exception ex)
            {
                // Logs the first parameter's room number, or an empty string, then rethrows.
                // Token, settings and HTTP failures all pass through here.
                string rmNo = "";
                if (param != null && param.Count > 0)
                {
                    rmNo = param[0].rmNo;
                }
                GLog.Instance.WriteLog(string.Format("rmNo:{0}，查询挂账账户，提示：{1}", rmNo, ex.Message), GLogEnum.Exception);
                throw ex;
            }
        }

        /// <summary>
        /// 查询账户可用额度
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private IPMSResponse<PostLimitResponse> QueryPostLimit(List<PostLimitRequst> param)
        {
            IPMSResponse<PostLimitResponse> result = new IPMSResponse<PostLimitResponse>();
            try
            {
                IPMSRequest request = new IPMSRequest();
                request.integratedRequest = JsonConvert.SerializeObject(GetIntegratedRequest());
                request.queryParam = JsonConvert.SerializeObject(param);
                string bodyMsg = GetRequestParam("queryPostLimit", request);
                return Evmetor.Client.WinApps.POS.Common.SysHttpHelper.RequestXmlPost<IPMSResponse<PostLimitResponse>>(IPMSBingSouce.RequestUrl, bodyMsg);
            }
            catch (Exception ex)
            {
                // Logs the first parameter's ralvibexId, or 0 when the list is empty, then
                // rethrows.
                int ralvibexId = 0;
                if (param != null && param.Count > 0)
                {
                    ralvibexId = param[0].ralvibexId;
                }
                GLog.Instance.WriteLog(string.Format("ralvibexId:{0}，获取信用限额失败，提示：{1}", ralvibexId, ex.Message), GLogEnum.Exception);
                throw ex;
            }
        }

        /// <summary>
        /// 账户挂账
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BaseResponse DoRalvibexPost(DoRalvibexPostRequest param)
        {
            // The public overload wraps one request in a one-item list, because the request is
            // serialized as a JSON array like the query calls.
            return DoRalvibexPost(new List<DoRalvibexPostRequest> { param });
        }
        

        /// <summary>
        /// 账户挂账
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private BaseResponse DoRalvibexPost(List<DoRalvibexPostRequest> param)
        {
            BaseResponse result = new BaseResponse();
            try
            {
                IPMSRequest request = new IPMSRequest();
                request.integratedRequest = JsonConvert.SerializeObject(GetIntegratedRequest());
                request.queryParam = JsonConvert.SerializeObject(param);
                string bodyMsg = GetRequestParam("doRalvibexPost", request);
                // The reply is returned as is; unlike GetCustomerInfom, no error code is checked
                // here, so callers must inspect the BaseResponse.
                return Evmetor.Client.WinApps.POS.Common.SysHttpHelper.RequestXmlPost<BaseResponse>(IPMSBingSouce.RequestUrl, bodyMsg);
            }
            catch (Exception ex)
            {
                // Logs the first request's ralvibexId, or 0 for an empty list, then rethrows.
                int ralvibexId = 0;
                if (param != null && param.Count > 0)
                {
                    ralvibexId = param[0].ralvibexId;
                }
                GLog.Instance.WriteLog(string.Format("ralvibexId:{0}，挂账失败，提示：{1}", ralvibexId, ex.Message), GLogEnum.Exception);
                throw ex;
            }
        }

        /// <summary>
        /// 获取请求参数
        /// </summary>
        /// <param name="action"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        private string GetRequestParam(string action, IPMSRequest request)
        {
            // In string.Format, "{{" and "}}" produce literal braces, so the params value becomes
            // {"params":<queryParam JSON>}. logicSymbol and pageNum are not set in this class and
            // go in as IPMSRequest carries them.
            return string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Doc>"
                    + "<action>{0}</action>"
                    + "<item>"
                    + "<name>integratedRequest</name>"
                    + "<value>{1}</value>"
                    + "</item>"
                    + "<item>"
                    + "<name>params</name>"
                    + "<value>{{\"params\":{2}}}</value>"
                    + "</item>"
                    + "<item>"
                    + "<name>logicSymbol</name>"
                    + "<value>{3}</value>"
                    + "</item>"
                    + "<item>"
                    + "<name>pageNum</name>"
                    + "<value>{4}</value>"
                    + "</item>"
                    + "</Doc>", action, request.integratedRequest, request.queryParam, request.logicSymbol, request.pageNum);
        }

        /// <summary>
        /// 公共请求参数
        /// </summary>
        /// <returns></returns>
        private IntegratedRequest GetIntegratedRequest()
        {
            var securityRequest = ApplySecurityToken();
            // A null reply, a non-zero result or a blank token aborts the business call. The
            // calling method then logs the error and rethrows it.
            if (securityRequest==null||securityRequest.result!=0||string.IsNullOrWhiteSpace(securityRequest.securityToken))
            {
                throw new Exception("获取授权码失败");
            }
            return new IntegratedRequest()
            {
                userCode = IPMSBingSouce.RequestKey,
                securityToken = securityRequest.securityToken,
                orgUnitNo = IPMSBingSouce.OrgUnitNo
            };
        }


        /// <summary>
        /// 获取系统授权码接口
        /// </summary>
        /// <returns></returns>
        private SecurityTokenResponse ApplySecurityToken()
        {
            try
            {
                // The key sent is MD5(RequestKey + MD5(RequestPassword)), each hash as lowercase
                // hex. With password "p" and key "k", the hex digest of "p" is appended to "k" and
                // hashed again, so the raw password is never sent.
                string pswd = StringToMD5Hash(IPMSBingSouce.RequestPassword);
                pswd = StringToMD5Hash(IPMSBingSouce.RequestKey + pswd);
                string bodyMsg = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                    + "<Doc>"
                    + "<action>applySecurityToken</action>"
                    + "<item>"
                    + "<name>userCode</name><value>{0}</value></item>"
                    + "<item><name>key</name><value>{1}</value></item>"
                    + "</Doc>", IPMSBingSouce.RequestKey, pswd);
                return Evmetor.Client.WinApps.POS.Common.SysHttpHelper.RequestXmlPost<SecurityTokenResponse>(IPMSBingSouce.RequestUrl, bodyMsg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 字符串MD5
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        private string StringToMD5Hash(string inputString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // ASCII encoding turns each non-ASCII character into '?' before hashing, and a null
            // input makes GetBytes throw. Each of the 16 hash bytes becomes two lowercase hex
            // digits, giving 32 characters.
            byte[] encryptedBytes = md5.ComputeHash(Encoding.ASCII.GetBytes(inputString));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < encryptedBytes.Length; i++)
            {
                sb.AppendFormat("{0:x2}", encryptedBytes[i]);
            }
            return sb.ToString();
        }
    }
}
