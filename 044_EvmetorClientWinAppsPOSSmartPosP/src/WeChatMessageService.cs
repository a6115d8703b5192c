/*
 * Sends WeChat template messages, SMS and subscription messages to server endpoints and turns each
 * reply into a SQLResult<bool>. Every public method follows the same order: it copies the message
 * object's fields into a JObject, adds tenant data from the logged-in operator, lets
 * RequestService.SetApiRequst add the common parameters, posts the serialized body with
 * SysHttpHelper.Post, and screens the raw reply. The reply then goes to one of two private
 * converters that differ only in the Code value they accept as success: "200" for ToResponseCode
 * and "0" for ToWkbResponseCode. The class keeps no fields of its own; the URLs come from
 * SysConfig and the tenant data from SysEnvironment.LoginData at call time. Each public method
 * catches its own exceptions and reports them through ErrMessage with Data set to false.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL
{
    /// <summary>
    /// 微信消息服务类
    /// </summary>
    public class WeChatMessageService
    {
        # region 微信模板消息
        /// <summary>
        /// 发送微信模板消息
        /// </summary>
        /// <param name="_weChatMessage"></param>
        /// <returns></returns>
        public SQLResult<bool> SendWeChatMessage_Renbenor(WeChatMessage _weChatMessage)
        {
            // Data is not set on the early-return error path below, so there it keeps whatever a
            // new SQLResult<bool> holds by default; callers should check ErrMessage as well as
            // Data.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // This endpoint's reply is judged by ToResponseCode, so success needs Code "200"
                // in the response JSON.
                string url = SysConfig.API_SENDWECHATMESSAGE;
                JObject postBody = new JObject();
                postBody["ExpDate"] = _weChatMessage.ExpDate;
                postBody["First"] = _weChatMessage.First;
                postBody["gTime"] = _weChatMessage.gTime;
                postBody["Keyword1"] = _weChatMessage.Keyword1;
                postBody["Keyword2"] = _weChatMessage.Keyword2;
                postBody["Keyword3"] = _weChatMessage.Keyword3;
                postBody["Keyword4"] = _weChatMessage.Keyword4;
                postBody["Keyword5"] = _weChatMessage.Keyword5;
                postBody["Keyword6"] = _weChatMessage.Keyword6;
                postBody["Keyword7"] = _weChatMessage.Keyword7;
                postBody["Keyword8"] = _weChatMessage.Keyword8;
                postBody["Keyword9"] = _weChatMessage.Keyword9;
                postBody["MemberId"] = _weChatMessage.MemberId;
                postBody["Name"] = _weChatMessage.Name;
                postBody["Remark"] = _weChatMessage.Remark;
                postBody["StoreName"] = _weChatMessage.StoreName;
                postBody["TemplateType"] = _weChatMessage.TemplateType;
                postBody["Title"] = _weChatMessage.Title;
                postBody["tName"] = _weChatMessage.tName;
                postBody["Url"] = _weChatMessage.Url;
                // Tenant fields are read from the current login session on every call; if
                // LoginData or OperatorData is null, the member access throws and the catch below
                // turns it into ErrMessage.
                postBody["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                postBody["TenantCode"] = SysEnvironment.LoginData.OperatorData.TenantCode;

                //增加公共参数
                RequestService.SetApiRequst(postBody);

                // The body is serialized here, after SetApiRequst has added the common parameters,
                // so anything added to postBody after this line would not be sent.
                HttpResult postResult = SysHttpHelper.Post(url, postBody.ToString(), true);
                // A non-empty ErrorMessage counts as a failed request: it is logged with the URL,
                // title and template type and returned without parsing the reply.
                if (!string.IsNullOrEmpty(postResult.ErrorMessage))
                {
                    result.ErrMessage = postResult.ErrorMessage;
                    GLog.Instance.WriteLog($"发送微信模板消息请求{url}_{_weChatMessage.Title}_{_weChatMessage.TemplateType}:，返回{postResult.ErrorMessage}", GLogEnum.Error);
                    return result;
                }
                // Even with no ErrorMessage, ToResponseCode still checks HttpResult.Error before
                // it parses Data.
                result = ToResponseCode(postResult);
            }
            catch (Exception ex)
            {
                // This catch only covers exceptions; it writes no log, unlike the error path
                // above.
                result.ErrMessage = "error from WeChatMessageService.SendWeChatMessage():" + ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// 发送微信模板消息 消息模板新版
        /// </summary>
        /// <param name="_weChatMessage"></param>
        /// <returns></returns>
        public SQLResult<bool> SendWeChatMessage(WeChatMessage _weChatMessage)
        {
            // Same flow as SendWeChatMessage_Renbenor, but it posts to a different endpoint and
            // the reply is judged by ToWkbResponseCode, where success is Code "0".
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // The body carries the typed fields (thing, time, amount, character_string,
                // short_thing, phrase) followed by the same older fields that
                // SendWeChatMessage_Renbenor sends.
                string url = SysConfig.API_SENDWECHATMSG;
                JObject postBody = new JObject();
                postBody["ExpDate"] = _weChatMessage.ExpDate;
                // A second assignment to the same JObject key replaces the value, so "thing1"
                // appears once in the posted JSON.
                postBody["thing1"] = _weChatMessage.thing1;
                postBody["thing1"] = _weChatMessage.thing1;
                postBody["thing2"] = _weChatMessage.thing2;
                postBody["thing3"] = _weChatMessage.thing3;
                postBody["thing4"] = _weChatMessage.thing4;
                postBody["thing5"] = _weChatMessage.thing5;
                postBody["time2"] = _weChatMessage.time2;
                postBody["time5"] = _weChatMessage.time5;
                postBody["time6"] = _weChatMessage.time6;
                postBody["amount1"] = _weChatMessage.amount1;
                postBody["amount2"] = _weChatMessage.amount2;
                postBody["amount3"] = _weChatMessage.amount3;
                postBody["amount4"] = _weChatMessage.amount4;
                postBody["amount3a"] = _weChatMessage.amount3a;
                postBody["amount5"] = _weChatMessage.amount5;
                postBody["character_string1"] = _weChatMessage.character_string1;
                postBody["character_string2"] = _weChatMessage.character_string2;
                postBody["character_string5"] = _weChatMessage.character_string5;
                postBody["character_string6"] = _weChatMessage.character_string6;
                postBody["character_string12"] = _weChatMessage.character_string12;
                postBody["short_thing3"] = _weChatMessage.short_thing3;
                postBody["short_thing5"] = _weChatMessage.short_thing5;
                postBody["phrase11"] = _weChatMessage.phrase11;
                 
                // From here on the fields and tenant data match SendWeChatMessage_Renbenor key for
                // key.
                postBody["First"] = _weChatMessage.First;
                postBody["gTime"] = _weChatMessage.gTime;
                postBody["Keyword1"] = _weChatMessage.Keyword1;
                postBody["Keyword2"] = _weChatMessage.Keyword2;
                postBody["Keyword3"] = _weChatMessage.Keyword3;
                postBody["Keyword4"] = _weChatMessage.Keyword4;
                postBody["Keyword5"] = _weChatMessage.Keyword5;
                postBody["Keyword6"] = _weChatMessage.Keyword6;
                postBody["Keyword7"] = _weChatMessage.Keyword7;
                postBody["Keyword8"] = _weChatMessage.Keyword8;
                postBody["Keyword9"] = _weChatMessage.Keyword9;
                postBody["MemberId"] = _weChatMessage.MemberId;
                postBody["Name"] = _weChatMessage.Name;
                postBody["Remark"] = _weChatMessage.Remark;
                postBody["StoreName"] = _weChatMessage.StoreName;
                postBody["TemplateType"] = _weChatMessage.TemplateType;
                postBody["Title"] = _weChatMessage.Title;
                postBody["tName"] = _weChatMessage.tName;
                postBody["Url"] = _weChatMessage.Url;
                postBody["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                postBody["TenantCode"] = SysEnvironment.LoginData.OperatorData.TenantCode;

                //增加公共参数
                RequestService.SetApiRequst(postBody);

                HttpResult postResult = SysHttpHelper.Post(url, postBody.ToString(), true);
                if (!string.IsNullOrEmpty(postResult.ErrorMessage))
                {
                    result.ErrMessage = postResult.ErrorMessage;
                    GLog.Instance.WriteLog($"发送微信模板消息请求{url}_{_weChatMessage.Title}_{_weChatMessage.TemplateType}:，返回{postResult.ErrorMessage}", GLogEnum.Error);
                    return result;
                }
                // Code "200" counts as failure in this converter, so a reply in the older format
                // would report Data false.
                result = ToWkbResponseCode(postResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from WeChatMessageService.SendWeChatMessage():" + ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// 发送微信模板消息 消息模板类目新版
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> SendWeChatCategoryMsg(WeChatMessage _weChatMessage)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // Apart from this URL, the body and reply handling are the same as in
                // SendWeChatMessage: the same keys in the same order and the same "0" success
                // code.
                string url = SysConfig.API_SENDWECHATCategoryMSG;
                JObject postBody = new JObject();
                
                postBody["ExpDate"] = _weChatMessage.ExpDate;
                postBody["thing1"] = _weChatMessage.thing1;
                postBody["thing1"] = _weChatMessage.thing1;
                postBody["thing2"] = _weChatMessage.thing2;
                postBody["thing3"] = _weChatMessage.thing3;
                postBody["thing4"] = _weChatMessage.thing4;
                postBody["thing5"] = _weChatMessage.thing5;
                postBody["time2"] = _weChatMessage.time2;
                postBody["time5"] = _weChatMessage.time5;
                postBody["time6"] = _weChatMessage.time6;
                postBody["amount1"] = _weChatMessage.amount1;
                postBody["amount2"] = _weChatMessage.amount2;
                postBody["amount3"] = _weChatMessage.amount3;
                postBody["amount4"] = _weChatMessage.amount4;
                postBody["amount3a"] = _weChatMessage.amount3a;
                postBody["amount5"] = _weChatMessage.amount5;
                postBody["character_string1"] = _weChatMessage.character_string1;
                postBody["character_string2"] = _weChatMessage.character_string2;
                postBody["character_string5"] = _weChatMessage.character_string5;
                postBody["character_string6"] = _weChatMessage.character_string6;
                postBody["character_string12"] = _weChatMessage.character_string12;
                postBody["short_thing3"] = _weChatMessage.short_thing3;
                postBody["short_thing5"] = _weChatMessage.short_thing5;
                postBody["phrase11"] = _weChatMessage.phrase11;
                postBody["First"] = _weChatMessage.First;
                postBody["gTime"] = _weChatMessage.gTime;
                postBody["Keyword1"] = _weChatMessage.Keyword1;
                postBody["Keyword2"] = _weChatMessage.Keyword2;
                postBody["Keyword3"] = _weChatMessage.Keyword3;
                postBody["Keyword4"] = _weChatMessage.Keyword4;
                postBody["Keyword5"] = _weChatMessage.Keyword5;
                postBody["Keyword6"] = _weChatMessage.Keyword6;
                postBody["Keyword7"] = _weChatMessage.Keyword7;
                postBody["Keyword8"] = _weChatMessage.Keyword8;
                postBody["Keyword9"] = _weChatMessage.Keyword9;
                postBody["MemberId"] = _weChatMessage.MemberId;
                postBody["Name"] = _weChatMessage.Name;
                postBody["Remark"] = _weChatMessage.Remark;
                postBody["StoreName"] = _weChatMessage.StoreName;
                postBody["TemplateType"] = _weChatMessage.TemplateType;
                postBody["Title"] = _weChatMessage.Title;
                postBody["tName"] = _weChatMessage.tName;
                postBody["Url"] = _weChatMessage.Url;
                postBody["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                postBody["TenantCode"] = SysEnvironment.LoginData.OperatorData.TenantCode;

                //增加公共参数
                RequestService.SetApiRequst(postBody);

                // The result is posted and screened exactly as in SendWeChatMessage, with the same
                // log text.
                HttpResult postResult = SysHttpHelper.Post(url, postBody.ToString(), true);
                if (!string.IsNullOrEmpty(postResult.ErrorMessage))
                {
                    result.ErrMessage = postResult.ErrorMessage;
                    GLog.Instance.WriteLog($"发送微信模板消息请求{url}_{_weChatMessage.Title}_{_weChatMessage.TemplateType}:，返回{postResult.ErrorMessage}", GLogEnum.Error);
                    return result;
                }
                result = ToWkbResponseCode(postResult);
            }
            catch (Exception ex)
            {
                // The exception text names SendWeChatMessage, so log readers cannot tell this
                // method's errors from that one's by this string.
                result.ErrMessage = "error from WeChatMessageService.SendWeChatMessage():" + ex.Message;
                result.Data = false;
            }
            return result;
        }

        #endregion

        #region 短信
        /// <summary>
        /// /发送自定义短信
        /// </summary>
        /// <param name="_message"></param>
        /// <returns></returns>
        public SQLResult<bool> SendSMS(SmsMessage  _message)
        {
            // SMS bodies send BranchId where the WeChat methods send TenantCode.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // Custom-content SMS; the reply is judged by ToResponseCode, so success needs Code
                // "200".
                string url = SysConfig.API_SENDSMS;
                JObject postBody = new JObject();
                postBody["Phone"] = _message.Phone;
                postBody["Content"] = _message.Content;
                postBody["SendTitle"] = _message.SendTitle;
                postBody["Remark"] = _message.Remark;
                postBody["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                postBody["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;

                //增加公共参数
                RequestService.SetApiRequst(postBody);

                HttpResult postResult = SysHttpHelper.Post(url, postBody.ToString(), true);
                // Failure here is found by the text "失败" in the raw reply body, not by
                // ErrorMessage. A null Data skips this check and goes to ToResponseCode, which
                // handles a non-null Error.
                if (postResult.Data != null && postResult.Data.Contains("失败"))
                {
                    // The text that matched is in Data, not ErrorMessage, so ErrMessage may not
                    // contain it; the full HttpResult is serialized into the log to keep the whole
                    // reply.
                    result.ErrMessage = postResult.ErrorMessage;
                    GLog.Instance.WriteLog($"发送短信请求" + url + "_" + _message .Phone+ "_" +_message.SendTitle + ":，返回" + JsonConvert.SerializeObject(postResult), GLogEnum.Error);
                    return result;
                }
                // A reply without "失败" still has to be a JSON object with a Code of "200" to count
                // as success.
                result = ToResponseCode(postResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from WeChatMessageService.SendSMS():" + ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// 发送模板短信
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> SendSMSForTemplate(SmsMsgSend _message)
        {
            // Template SMS: the server builds the text from SMSCode and the Data fields instead of
            // receiving the content.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                string url = SysConfig.API_SENDSMSFORTEMPLATE;
                JObject postBody = new JObject();
                postBody["Phone"] = _message.Phone;
                postBody["MemberId"] = _message.MemberId;
                postBody["SMSCode"] = _message.SMSCode;
                postBody["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                postBody["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // Data is serialized and parsed back so it nests as a JSON object under "Data".
                // JObject.Parse throws if it serializes to anything but an object, such as null or
                // a list, and the catch below logs that.
                postBody["Data"] = JObject.Parse(JsonConvert.SerializeObject(_message.Data));
                //增加公共参数
                RequestService.SetApiRequst(postBody);

                HttpResult postResult = SysHttpHelper.Post(url, postBody.ToString(), true);

                // This check runs before the "失败" check, so a reply containing both phrases is
                // reported as reminder-disabled. That case returns a fixed ErrMessage, writes no
                // log and leaves Data unset.
                if (postResult.Data != null && postResult.Data.Contains("提醒未开启"))
                {
                    result.ErrMessage = "提醒未开启";
                    return result;
                }
                else if (postResult.Data != null && postResult.Data.Contains("失败"))
                {
                    // As in SendSMS, ErrMessage is copied from ErrorMessage while the matched text
                    // is in Data; the log keeps the serialized HttpResult.
                    result.ErrMessage = postResult.ErrorMessage;
                    GLog.Instance.WriteLog($"发送短信(模板)请求" + url + "_" + _message.Phone + "_" + _message.SMSCode + ":，返回" + JsonConvert.SerializeObject(postResult), GLogEnum.Error);
                    return result;
                }
                // Remaining replies are judged by ToResponseCode, so Code "200" means sent.
                result = ToResponseCode(postResult);
            }
            catch (Exception ex)
            {
                // This is the only catch in the class that writes a log, with the full exception
                // including its stack trace.
                GLog.Instance.WriteLog($"发送短信请求异常_{_message.Phone}_{_message.MemberId}_{_message.SMSCode}:，异常{ex.ToString()}", GLogEnum.Error);
                result.ErrMessage = "error from WeChatMessageService.SendSMSForTemplate():" + ex.Message;
                result.Data = false;
            }
            return result;
        }
        #endregion

        #region 微客宝订阅消息
        /// <summary>
        /// 发送微客宝订阅消息
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> SendWkbSubMessage(WkbSubMessage _wkbSubMessage)
        {
            // Subscription messages use lower-case keys for tenant, branch, member and bill,
            // unlike the capitalised keys of the WeChat template methods.
            SQLResult<bool> result = new SQLResult<bool>();
            
            try
            {
                string url = SysConfig.API_SENDWKBSUBMSG;
                JObject postBody = new JObject();
                postBody["tenantid"] = SysEnvironment.LoginData.OperatorData.TenantId;
                postBody["branchid"] = SysEnvironment.LoginData.OperatorData.BranchId;
                postBody["memberid"] = _wkbSubMessage.MemberId;
                postBody["billno"] = _wkbSubMessage.BillNo;
                // The template type is cast to int so it is sent as a JSON number.
                postBody["wkbTemplateType"] = (int)_wkbSubMessage.WkbTemplateType;
                postBody["thing2"] = _wkbSubMessage.thing2;
                postBody["time7"] = _wkbSubMessage.time7;
                postBody["amount4"] = _wkbSubMessage.amount4;
                postBody["thing5"] = _wkbSubMessage.thing5;
                postBody["character_string4"] = _wkbSubMessage.character_string4;
                postBody["thing11"] = _wkbSubMessage.thing11;
                postBody["thing1"] = _wkbSubMessage.thing1;
                postBody["character_string6"] = _wkbSubMessage.character_string6;

                //增加公共参数
                RequestService.SetApiRequst(postBody);

                // Posted and screened like the WeChat methods: a non-empty ErrorMessage is logged
                // with the bill number and template type and returned unparsed.
                HttpResult postResult = SysHttpHelper.Post(url, postBody.ToString(), true);
                if (!string.IsNullOrEmpty(postResult.ErrorMessage))
                {
                    result.ErrMessage = postResult.ErrorMessage;
                    GLog.Instance.WriteLog($"发送微客宝订阅消息请求{url}_{_wkbSubMessage.BillNo}_{_wkbSubMessage.WkbTemplateType}，返回{postResult.ErrorMessage}", GLogEnum.Error);
                    return result;
                }
                // Success needs Code "0", the same rule as the newer WeChat template methods.
                result = ToWkbResponseCode(postResult);
            }
            catch (Exception ex)
            {
                // Exceptions are reported with Data false and are not logged.
                result.ErrMessage = "error from WeChatMessageService.SendWkbSubMessage():" + ex.Message;
                result.Data = false;
            }
            return result;
        }
        #endregion

        #region 
        /// <summary>
        /// 转换请求
        /// </summary>
        /// <param name="_result"></param>
        /// <returns></returns>
        private SQLResult<bool> ToResponseCode(HttpResult _result)
        {
            // Turns an HttpResult into the bool result for endpoints that report success as Code
            // "200".
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // A transport-level Error is copied into ErrMessage and returned. Data is not set
                // on this path, and the body is not parsed.
                if (_result.Error != null)
                {
                    result.ErrMessage = _result.Error.Message;
                    return result;
                }
                // A body that is not a JSON object fails the parse or the cast, and the catch
                // keeps only the exception message.
                JObject modelResult = (JObject)JsonConvert.DeserializeObject(_result.Data);
                // Code is compared as text, so {"Code":200} and {"Code":"200"} both give Data
                // true, while {"Code":500,"Message":"x"} gives Data false and ErrMessage "x". A
                // missing Code throws, and the catch handles it.
                if (modelResult["Code"].ToString().Equals("200"))
                {
                   result.Data = true;
                }
                else
                {
                    result.Data = false;
                    // If a failure reply has no Message, this line throws after Data was already
                    // set to false, and ErrMessage becomes the exception text.
                    result.ErrMessage = modelResult["Message"].ToString();
                }
                return result;
            }
            catch (Exception ex)
            {
                // Data is not changed here: it stays false if the Message lookup threw, and
                // otherwise keeps its default.
                result.ErrMessage = ex.Message;
            }
            return result;
        }

          /// <summary>
        /// 转换请求
        /// </summary>
        /// <param name="_result"></param>
        /// <returns></returns>
        private SQLResult<bool> ToWkbResponseCode(HttpResult _result)
        {
            // Same steps as ToResponseCode; only the accepted success code differs.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                if (_result.Error != null)
                {
                    result.ErrMessage = _result.Error.Message;
                    return result;
                }
                JObject modelResult = (JObject)JsonConvert.DeserializeObject(_result.Data);
                // {"Code":0} and {"Code":"0"} both succeed here, while {"Code":200} fails, so
                // swapping the two converters would reverse how replies are judged.
                if (modelResult["Code"].ToString().Equals("0")) //(‘0’是成功
                {
                   result.Data = true;
                }
                else
                {
                    result.Data = false;
                    // As in ToResponseCode, a failure reply without Message throws and the catch
                    // below keeps the exception text instead.
                    result.ErrMessage = modelResult["Message"].ToString();
                }
                return result;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        #endregion
    }
}
