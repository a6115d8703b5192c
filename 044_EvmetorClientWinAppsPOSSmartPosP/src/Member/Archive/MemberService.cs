/*
 * Sends member, stored-value, score, card, password and ticket write-off requests to the cloud API
 * and turns the JSON replies into the POS's own data objects. Each public method follows the same
 * path: a private builder fills a JObject body, SysHttpHelper.Post sends it, a non-empty
 * ErrorMessage stops the call early, and a converter from the "对象转换" region reads the reply. In
 * that reply a Code of "1", or for yes/no replies any Code other than "0", means failure, and
 * Message holds the reason. Member lookups also store each member they build in the local database
 * through MemberDao, in the "缓存" region. Failures come back in the returned SQLResult's
 * ErrMessage, caught exceptions included, except in SaveExist, which reports them as 0.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.ServiceMode.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member.Archive
{
    /// <summary>
    /// Has no fields and keeps no state between calls, so one instance can serve many requests. The
    /// ticket request builders read the logged-in operator's TenantId and BranchId from
    /// SysEnvironment. The member converters stamp the tenant id from SysEnvironment.TenantData.
    /// </summary>
    public class MemberService
    {
        #region 构造方法
        public MemberService()
        { 

        }
        #endregion 构造方法

        #region 接口公共函数 
        /// <summary>
        /// 根据查询条件获取单个会员数据
        /// </summary>
        /// <param name="_memberQuery"></param>
        /// <returns></returns>
        public SQLResult<MemberData> SelectById(MemberQuery _memberQuery)
        {
            // Starts with no Data and no ErrMessage. Data is set only when ToMemberData fully
            // builds a member.
            SQLResult<MemberData> result = new SQLResult<MemberData>();
            try
            {
                string apiUrl = SysConfig.API_GET_MEMBER;
                // MemberCode, Phone, MemberId and QueryType all go into the body, so the server
                // decides which of them the lookup uses.
                JObject formData = GetMember(_memberQuery);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                // A transport failure returns here before any JSON is parsed, with Data still
                // null, so nothing is cached.
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // The converter's result replaces the empty one. When the server replies with Code
                // "1", Data stays null and ErrMessage holds the server's Message.
                result = this.ToMemberData(httpResult);
                // Only a fully built member is written to the local store. A failed or partial
                // conversion leaves Data null and skips caching.
                if (result.Data != null)
                {
                    // InsertMember throws when the local save fails, and the catch below then
                    // overwrites ErrMessage. result.Data still holds the member, so a caller can
                    // get back both a member and an error message.
                    this.InsertMember(_memberQuery, result.Data);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.SelectById():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 根据查询条件获取会员数据
        /// </summary>
        /// <param name="_memberQuery"></param>
        /// <returns></returns>
        public SQLResult<List<MemberData>> SelectByLike(MemberQuery _memberQuery)
        {
            SQLResult<List<MemberData>> result = new SQLResult<List<MemberData>>();
            try
            {
                string apiUrl = SysConfig.API_GET_MEMBERLIST;
                // Uses the same body builder as SelectById but posts to the list endpoint, so the
                // same fields act as a looser search.
                JObject formData = GetMember(_memberQuery);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }
                // ToMemberListDataNew always starts from an empty list. On a server error Data is
                // an empty list rather than null, and the ForEach below does nothing.
                result = this.ToMemberListDataNew(httpResult);
                if (result.Data != null)
                {
                    // Members are cached in list order. The first failed save throws out of
                    // ForEach, so members after it are not cached while those before it stay
                    // saved, and the catch below sets ErrMessage.
                    result.Data.ForEach(m => InsertMember(_memberQuery, m));
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.SelectByLike():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 上云判断单据是否存在
        /// </summary>
        public int SaveExist(MemberQuery _memberQuery)
        {
            // Returns 1 only when the post succeeds, the body's Code is not "1" and its Message is
            // not "0". Transport errors, server errors, a Message of "0" and any exception all
            // give 0, so a caller cannot tell "not found" from "request failed".
            SQLResult<MemberData> result = new SQLResult<MemberData>();
            try
            {
                string apiUrl = SysConfig.API_MEMBER_EXISTSAVE;

                JObject formData = new JObject();
                // A MemberId of 0 is sent as an empty string. Any other id goes as decimal text,
                // for example 1024 becomes "1024", not hex.
                formData["MemberId"] = _memberQuery.MemberId == 0 ? string.Empty : _memberQuery.MemberId.ToString();
                RequestService.SetApiRequst(formData);

                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return 0;
                }

                // If the body has no Code or Message key, the indexer yields null, ToString
                // throws, and the catch below leads to the return of 0.
                JObject jObject = (JObject)JsonConvert.DeserializeObject(httpResult.Data);
                if (jObject["Code"].ToString() == "1")
                {
                    result.ErrMessage = jObject["Message"].ToString();
                    return 0;
                }
                //0 不存在 ,1 存在
                if (jObject["Message"].ToString() == "0")
                {
                    return 0;
                }
                else
                {
                    return 1;
                }

            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.SaveExist():" + ex.Message;
            }

            // Reached only after an exception, because every path through the try returns.
            return 0;
        }



        public SQLResult<List<MemberTypeData>> SelectMemberType(MemberQuery _memberQuery)
        {
            SQLResult<List<MemberTypeData>> result = new SQLResult<List<MemberTypeData>>();
            try
            {
                string apiUrl = SysConfig.API_DOWN_MEMBERCATEGORIES;
                // The body holds the same fixed zeros for StartId, ValueType and RequestCount on
                // every call, whatever the query holds.
                JObject formData = GetHttpMemberTypeQuery(_memberQuery);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // The converter reads the category array from the reply's PartialEntityList key.
                result = this.ToMemberCategoryData(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.SelectMemberCategory():" + ex.Message;
            }

            return result;
        }

        public SQLResult<bool> Insert(MemberData _memberData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                string apiUrl = SysConfig.API_MEMBER_UPDATE;
                // Posts the full member record, nested under a "Member" key, to the update
                // endpoint. Data is true only when the server's Code is exactly "0".
                JObject formData = MemberUpdate(_memberData);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                result = this.ToResponseCode(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.AddMember():" + ex.Message;
            }

            return result;
        }

        public SQLResult<MemberData> Update(MemberData _memberData)
        {
            SQLResult<MemberData> result = new SQLResult<MemberData>();
            try
            {
                string apiUrl = SysConfig.API_GET_MEMBER;


            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.Insert():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 核销抖音菜品券（分享券）
        /// </summary>
        /// <param name="ticketNo"></param>
        /// <returns></returns>
        public SQLResult<TikTokTicket> WriteOffTikTokTicket(string ticketNo)
        {
            SQLResult<TikTokTicket> result = new SQLResult<TikTokTicket>();
            try
            {
                ///核销抖音分享券
                string apiUrl = SysConfig.API_WriteOffTikTokTicket;
                // The builder sends the input as TicketShortCode when it contains "http" and as
                // TicketCode otherwise.
                JObject formData = RequesWriteOffTikTokTicket(ticketNo);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                // The whole HttpResult is serialized into the log before the error check, so
                // failed responses are logged too.
                GLog.Instance.WriteLog($"核销抖音菜品券WriteOffTikTokTicket，ticketNo：{ticketNo}返回:" + JsonConvert.SerializeObject(httpResult), GLogEnum.Info);
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // On success Data holds the first ticket in ObjectData. When the list is empty,
                // Data is a blank ticket object rather than null, so callers must check its
                // fields, not null, to detect "no ticket".
                result = this.ToTikTokTicketData(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.WriteOffTikTokTicket():" + ex.Message;
                GLog.Instance.WriteLog($"核销抖音菜品券WriteOffTikTokTicket，ticketNo：{ticketNo}, 异常:" + ex.ToString(), GLogEnum.Error);
            }

            return result;
        }

        /// <summary>
        /// 获取抖音现金卷下拉列表
        /// </summary>
        /// <param name="ticketNo"></param>
        /// <returns></returns>
        public SQLResult<List<TikTokCashTicketListData>> TikTokCashTicketList(string ticketNo)
        {
            SQLResult<List<TikTokCashTicketListData>> result = new SQLResult<List<TikTokCashTicketListData>>();
            try
            {
                string apiUrl = SysConfig.API_TikTokCashTicketList;
                // Reuses the single-ticket builder, so the same "http" rule decides whether the
                // input goes as TicketCode or TicketShortCode.
                JObject formData = RequesWriteOffTikTokTicket(ticketNo);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                GLog.Instance.WriteLog($"获取抖音现金券列表TikTokCashTicketList，ticketNo：{ticketNo},返回:" + JsonConvert.SerializeObject(httpResult), GLogEnum.Info);
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // Data is an empty list rather than null when the server returns no entries or a
                // failure Code.
                result = this.ToTikTokCashTicketData(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.TikTokCashTicketList():" + ex.Message;
                GLog.Instance.WriteLog($"获取抖音现金券列表TikTokCashTicketList，ticketNo：{ticketNo}, 异常:" + ex.ToString(), GLogEnum.Error);
            }

            return result;
        }

        /// <summary>
        /// 核销抖音现金券
        /// </summary>
        /// <param name="verifyToken"></param>
        /// <param name="encryptedCode"></param>
        /// <returns></returns>
        public SQLResult<List<TikTokCashTicketVerifyData>> WriteOffTikTokCashTicket(string verifyToken, string encryptedCode)
        {
            SQLResult<List<TikTokCashTicketVerifyData>> result = new SQLResult<List<TikTokCashTicketVerifyData>>();
            try
            {
                string apiUrl = SysConfig.API_WriteOffTikTokCashTicket;
                JObject formData = RequesWriteOffTikTokCashTicket(verifyToken, encryptedCode);
                // The token and code are logged before posting, so the request is on record even
                // if Post throws.
                GLog.Instance.WriteLog($"核销抖音现金券WriteOffTikTokCashTicket请求，{verifyToken}，{encryptedCode}", GLogEnum.Info);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                GLog.Instance.WriteLog($"核销抖音现金券WriteOffTikTokCashTicket，{verifyToken}，{encryptedCode}返回:" + JsonConvert.SerializeObject(httpResult), GLogEnum.Info);
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // A successful reply with an empty ObjectData list still gives an empty, non-null
                // list.
                result = this.ToTikTokCashTicketVerifyData(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.WriteOffTikTokCashTicket():" + ex.Message;
                GLog.Instance.WriteLog($"核销抖音现金券WriteOffTikTokCashTicket，verifyToken：{verifyToken},encryptedCode:{encryptedCode}，异常:" + ex.ToString(), GLogEnum.Error);
            }

            return result;
        }

        /// <summary>
        /// 取消核销抖音现金券
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public SQLResult<bool> CancleWriteOffTikTokTicket(string flowId)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                string apiUrl = SysConfig.API_CancleWriteOffTikTokTicket;
                // The body carries only the tenant, the branch and the FlowId identifying the
                // earlier write-off.
                JObject formData = RequesCancleWriteOffTikTokTicket(flowId);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                GLog.Instance.WriteLog($"取消核销抖音现金券CancleWriteOffTikTokTicket，flowId：{flowId}返回:" + JsonConvert.SerializeObject(httpResult), GLogEnum.Info);
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // Success is taken from the server's Code in the body.
                result = this.ToResponseCode(httpResult);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"取消核销抖音现金券CancleWriteOffTikTokTicket，flowId：{flowId}，异常:" + ex.ToString(), GLogEnum.Error);
                result.ErrMessage = "error from MemberService.CancleWriteOffTikTokTicket():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 更新会员密码
        /// </summary>
        /// <param name="_hexid"></param>
        /// <param name="OldPass"></param>
        /// <param name="NewPassword"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateMemberPassword(string _hexid, string OldPass, string NewPassword)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                string apiUrl = SysConfig.API_MEMBER_PASSWORD_UPDATE;
                // The member id goes as HexMemberId exactly as the caller passed it, and both
                // passwords are sent as given.
                JObject formData = MemberPasswordUpdate(_hexid, OldPass, NewPassword);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }
                result = this.ToResponseCode(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.UpdateMemberPassword():" + ex.Message;
            }

            return result;
        }


        public SQLResult<MemberData> UpdateFields(MemberData _memberData)
        {
            SQLResult<MemberData> result = new SQLResult<MemberData>();

            return result;
        }

        public SQLResult<bool> ChangeCardNo(MemberQuery _query)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                string apiUrl = SysConfig.API_MEMBER_CHANGECARDNO;
                // With IsNewCode true the API_MEMBER_CHANGECARDNO endpoint is kept. With IsNewCode
                // false the call goes to API_MEMBER_NEWCHANGECARDNO. The request body is the same
                // either way.
                if (!_query.IsNewCode)
                {
                    apiUrl = SysConfig.API_MEMBER_NEWCHANGECARDNO;
                }
                // OldCarNo carries the query's MemberId and NewMemberCode carries NewCode.
                JObject formData = this.RequestChangeCardNoData(_query);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                result = this.ToResponseCode(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.ChangeCardNo():" + ex.Message;
            }
            return result;
        }


        public SQLResult<bool> UpdataMemberStatic(MemberData _data)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                string apiUrl = SysConfig.API_MEMBER_UPDATAMEMBERSTATIC;
                // Only the member's Id and its Stauts value (as Status) are sent, nested under
                // "Member". No other member field changes.
                JObject formData = this.RequestUpdataMemberStatic(_data);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                result = this.ToResponseCode(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.UpdataMemberStatic():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 储值充值
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public SQLResult<bool> Recharge(StoredValueData _data, string kind = "0")
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try {
                string apiUrl = SysConfig.API_MEMBER_SAVING;
                // The deposit-only endpoint is chosen only when nothing is saved and a deposit is
                // given. For example, SavingAmount 0 with DepositAmount 50 goes deposit-only,
                // while SavingAmount 100 with DepositAmount 50, or both 0, goes to the saving
                // endpoint.
                if((_data.SavingAmount == 0)&&(_data.DepositAmount != 0))
                {
                    apiUrl= SysConfig.API_MEMBER_DEPOSITONLY; }
                // kind "1" makes the builder add a fixed AppName. Any other kind, including the
                // default "0", leaves the body without it.
                JObject formData = this.RequestMemberSaving(_data, kind);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString(), true, true);
                // Unlike most calls here, this uses IsNullOrWhiteSpace, so an error message of
                // only spaces also stops the call.
                if (!string.IsNullOrWhiteSpace(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // ToResponseRecharge works like ToResponseCode but rewrites the server's
                // arithmetic-overflow message into a shorter one for the operator.
                result = this.ToResponseRecharge(httpResult);
            }
            catch (Exception ex) {
                result.ErrMessage = "error from MemberService.Recharge():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 消费
        /// </summary>
        /// <param name="_memberId"></param>
        /// <param name="_payModeCode"></param>
        /// <param name="_amount"></param>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<bool> Consume(long _memberId, string _payModeCode, decimal _amount, string _billNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try {
                // A member id of 0 or less sends nothing and returns the empty result, with no
                // error message set by this method.
                if (_memberId > 0) {
                    var formData = new JObject();
                    RequestService.SetApiRequst(formData);

                    // The id goes as lowercase hex, for example 255 becomes "ff" and 4096 becomes
                    // "1000".
                    formData["HexMemberId"] = String.Format("{0:x}", _memberId);
                    formData["PaymentCode"] = _payModeCode;
                    //用于积点与积分等保持值长度一致
                    if (_payModeCode == "SCO")
                    {
                        // The cast truncates toward zero before encryption, so 12.9 is sent as
                        // "12" and -7.5 as "-7".
                        formData["RealAmount"] = CloudUtil.Encrypt(((int)_amount).ToString());
                    }
                    else {
                        // Other payment codes keep the decimal's own scale and the current
                        // culture's format, so 12.50m is sent as the encrypted form of "12.50".
                        formData["RealAmount"] = CloudUtil.Encrypt(_amount.ToString());
                    }
                    
                    formData["BillNo"] = _billNo;

                    var httpResponse = SysHttpHelper.Post(SysConfig.API_MEMBER_MEMBERCONSUME,formData.ToString());
                    if (!String.IsNullOrEmpty(httpResponse.ErrorMessage))
                    {
                        result.ErrMessage = httpResponse.ErrorMessage;
                        return result;
                    }

                    // Reached only when the post reported no error message. Data becomes true only
                    // for a body Code of "0".
                    result = this.ToResponseCode(httpResponse);
                }
            }
            catch(Exception ex){
                result.ErrMessage = "error from MemberService.Consume():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 积分变更
        /// </summary>
        /// <param name="_memberId"></param>
        /// <param name="_score"></param>
        /// <param name="_memo"></param>
        /// <returns></returns>
        public SQLResult<bool> ScoreChange(long _memberId,int _score,string _memo)
        {
            // Data is preset to false, so a skipped call, where the member id is 0 or less,
            // returns false.
            SQLResult<bool> result = new SQLResult<bool>(){Data = false};

            try {
                if (_memberId > 0)
                {
                    var formData = new JObject();
                    RequestService.SetApiRequst(formData);

                    // Unlike Consume, the member id is sent as a plain number, not hex, and the
                    // score goes unencrypted.
                    formData["MemberId"] = _memberId;
                    formData["CurrentScore"] = _score;
                    formData["Memo"] = _memo;

                    var httpResponse = SysHttpHelper.Post(SysConfig.API_ADJUSTMEMBERSCORE, formData.ToString());

                    // The post's ErrorMessage is not checked here, so success depends only on
                    // HttpResult.Error and the body's Code. A missing body makes the parse throw,
                    // and the catch below sets ErrMessage.
                    result = this.ToResponseCode(httpResponse);
                }
            }
            catch (Exception ex) {
                result.ErrMessage = "error from MemberService.ScoreChange():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 储值查询
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <param name="_lastSaving"></param>
        /// <returns></returns>
        public SQLResult<StoredValueData> SelectStoredValueData(StoredValueQuery _storedValueQuery, bool _lastSaving = false)
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();

            try {
                var apiUrl = SysConfig.API_MEMBER_SAVINGDETAIL;
                // The builder sends MemberId unchanged as HexMemberId, along with TenantId,
                // TransType and the _lastSaving flag.
                var formData = this.RequestStoredValueData(_storedValueQuery, _lastSaving);
                var httpResult = SysHttpHelper.Post(apiUrl, formData.ToString(), true, true);
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // A null body gives null Data with no ErrMessage, the same as a reply without a
                // record.
                if (httpResult.Data == null)
                {
                    result.Data = null;
                }
                else
                {
                    // The server's Code is not checked on this path. The record is read straight
                    // from the "Data" key, and a missing key makes ToString throw into the catch
                    // below.
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(httpResult.Data);

                    var jsonSetting = new JsonSerializerSettings();
                    // With Ignore, JSON nulls are skipped, so those properties keep whatever value
                    // a new StoredValueData starts with instead of being set to null.
                    jsonSetting.NullValueHandling = NullValueHandling.Ignore;

                    result.Data = JsonConvert.DeserializeObject<StoredValueData>(jObject["Data"].ToString(), jsonSetting);
                }
            }
            catch(Exception ex){
                result.ErrMessage = "error from MemberService.SelectStoredValueData():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 储值查询
        /// </summary>
        /// <param name="_storedListQuery"></param>
        /// <returns></returns>
        public SQLResult<List<StoredValueData>> SelectOnlineStoredList(StoredListQuery _storedListQuery)
        {
            SQLResult<List<StoredValueData>> result = new SQLResult<List<StoredValueData>>();

            try
            {
                var apiUrl = SysConfig.API_MEMBER_ONLINESAVINGDETAIL;
                var formData = this.RequestStoredList(_storedListQuery);
                // Posted without the extra flags that SelectStoredValueData passes.
                var httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                if (httpResult.Data == null)
                {
                    result.Data = null;
                }
                else
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(httpResult.Data);

                    // As in SelectStoredValueData, no Code check is made. The rows come from the
                    // "Data" key of the reply.
                    result.Data = JsonConvert.DeserializeObject<List<StoredValueData>>(jObject["Data"].ToString());
                    if (result.Data != null) {
                        // Each row's server Id is copied to OnlineId, and its UploadState is
                        // forced to None, overriding any value in the JSON.
                        result.Data.ForEach(data => {
                            //数据唯一编号
                            data.OnlineId = data.Id;
                            //补上传
                            data.UploadState = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.UploadState.None;
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.SelectOnlineStoredList():" + ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 清除非常单
        /// </summary>
        /// <param name="_billNo"></param>
        public SQLResult<bool> ErrorBillReturn(string _billNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                string apiUrl = SysConfig.API_MEMBER_ERRORBILLRETURN;
                var formData = new JObject();
                RequestService.SetApiRequst(formData);
                // Only the bill number identifies what to clear. It is added after SetApiRequst,
                // unlike most builders here, which add their fields first.
                formData["BillNo"] = _billNo;
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }
                result = this.ToResponseCode(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.ErrorBillReturn():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 计算会员产生的积点数
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<int> ComputeMemberPoint(SaleOrderData _saleOrderData)
        {
            SQLResult<int> result = new SQLResult<int>();
            try
            {
                string apiUrl = SysConfig.API_MEMBER_COMPUTEMEMBERPOINT;

                // The body comes from SaleOrderService.ReqCommitData with both flags false and no
                // extra data, so the point calculation receives the same order body builder as the
                // sale-order code.
                var formData = new SaleOrderService().ReqCommitData(_saleOrderData, false, false, null);
                HttpResult httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                // The converter turns ObjectData into an int and falls back to 0 when it is
                // missing or not an integer.
                result = this.ToComputeMemberPointData(httpResult);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.ComputeMemberPoint():" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 会员储值明细列表
        /// </summary>
        /// <param name="_storedValueQuery"></param>
        /// <returns></returns>
        public SQLResult<List<StoredValueData>> GetMemberSavingList(StoredValueQuery _storedValueQuery)
        {
            SQLResult<List<StoredValueData>> result = new SQLResult<List<StoredValueData>>();

            try
            {
                string apiUrl = SysConfig.API_MEMBER_GETMEMBERSAVINGLIST;
                var formData = new JObject();
                // MemberId is converted with Convert.ToInt64 and sent as hex, for example "4096"
                // becomes 4096 and then "1000". A null id becomes 0 and is sent as "0", and
                // non-numeric text throws FormatException into the catch.
                formData["HexMemberId"] = String.Format("{0:x}", System.Convert.ToInt64(_storedValueQuery.MemberId));
                formData["PayCardNo"] = _storedValueQuery.PayCardNo;
                formData["BillNo"] = _storedValueQuery.BillNo;
                formData["TransType"] = _storedValueQuery.TransType;
                RequestService.SetApiRequst(formData);

                var httpResult = SysHttpHelper.Post(apiUrl, formData.ToString());
                if (!string.IsNullOrWhiteSpace(httpResult.ErrorMessage))
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    return result;
                }

                if (httpResult.Data == null)
                {
                    result.Data = null;
                }
                else
                {
                    ApiResponse response = JsonConvert.DeserializeObject<ApiResponse>(httpResult.Data);
                    // A Code of 1 counts as failure only when a Message is present. Code 1 with a
                    // blank Message falls through and ObjectData is still read.
                    if (response.Code == 1 && !string.IsNullOrWhiteSpace(response.Message))
                    {
                        result.ErrMessage = response.Message;
                        return result;
                    }
                    // A missing ObjectData leaves Data null without an error. JSON nulls inside
                    // the list are skipped, as in SelectStoredValueData.
                    if (response.ObjectData != null)
                    {
                        var jsonSetting = new JsonSerializerSettings();
                        jsonSetting.NullValueHandling = NullValueHandling.Ignore;

                        result.Data = JsonConvert.DeserializeObject<List<StoredValueData>>(response.ObjectData.ToString(), jsonSetting);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MemberService.GetMemberSavingList():" + ex.Message;
            }

            return result;
        }
        #endregion 接口公共函数 

        #region 私有函数

        ///<summary>
        /// 获取会员信息
        ///</summary>
        private JObject GetMember(MemberQuery _memberQuery)
        {
            // MemberCode and Phone are copied as given, null included, so the server sees every
            // search field on each query.
            var formData = new JObject
            {
                ["MemberCode"] = _memberQuery.MemberCode,
                ["Phone"] = _memberQuery.Phone,
            };
            // 0 means "no id" and is sent as an empty string. Other ids go as decimal text.
            formData["MemberId"] = _memberQuery.MemberId == 0 ? string.Empty : _memberQuery.MemberId.ToString();
            // The enum goes as its integer value, not its name.
            formData["QueryType"] = (int)_memberQuery.QueryType;
            RequestService.SetApiRequst(formData);

            return formData;
        }

        private JObject GetHttpMemberTypeQuery(MemberQuery _memberQuery)
        {
            // All three values are fixed at 0 for every request, so the body never changes between
            // calls.
            var formData = new JObject
            {
                ["StartId"] = 0,
                ["ValueType"] = 0,
                ["RequestCount"] = 0
            };
            RequestService.SetApiRequst(formData);

            return formData;
        }

        ///<summary>
        /// 会员更新
        ///</summary>
        private JObject MemberUpdate(MemberData _memberdata)
        {
            // The member fields sit in a nested "Member" object, with the common request setup
            // applied to the outer object. The MemberData names map to the server's names, for
            // example MemberTypeId to CategoryId and MemberName to Name.
            var formData = new JObject();
            var member = new JObject();
            member["Id"] = _memberdata.MemberId;
            member["CategoryId"] = _memberdata.MemberTypeId;
            member["Phone"] = _memberdata.Phone;
            member["Sex"] = _memberdata.Sex;
            member["Name"] = _memberdata.MemberName;
            member["Birthday"] = _memberdata.Birthday;
            member["Code"] = _memberdata.MemberCode;
            member["Password"] = _memberdata.Password;
            member["Memo"] = _memberdata.Memo;
            member["BookUpAmount"] = _memberdata.BookUpAmount;
            member["MarketerId"] = _memberdata.MarketerId;
            member["ExpireDate"] = _memberdata.ExpireDate;
            formData["Member"] = member;
            RequestService.SetApiRequst(formData);

            return formData;
        }

        ///<summary>
        /// 会员改密
        ///</summary>
        private JObject MemberPasswordUpdate(string _hexid, string OldPass, string NewPassword)
        {
            var formData = new JObject
            {
                ["HexMemberId"] = _hexid,
                ["OldPass"] = OldPass,
                ["NewPass"] = NewPassword
            };
            RequestService.SetApiRequst(formData);

            return formData;
        }

        private JObject RequestChangeCardNoData(MemberQuery _query)
        {
            // The key OldCarNo takes the query's MemberId, not a card number field.
            var formData = new JObject {
                ["OldCarNo"] =_query.MemberId,
                ["NewMemberCode"]= _query.NewCode
            };
            RequestService.SetApiRequst(formData);

            return formData;
        }

        private JObject RequestUpdataMemberStatic(MemberData _query)
        {
            var formData = new JObject();
            var member = new JObject();
            // Only Id and Status are set, so the server receives no other member field from this
            // body.
            member["Id"] = _query.MemberId;
            member["Status"] = _query.Stauts;
            formData["Member"] = member;
            RequestService.SetApiRequst(formData);

            return formData;
        }

        private JObject RequestMemberSaving(StoredValueData _data, string kind = "0")
        {
            var formData = new JObject();
            // Lowercase hex of the member id, for example 255 becomes "ff".
            formData["HexMemberId"] = String.Format("{0:x}", _data.MemberId);
            formData["PaymentId"] = _data.PaymentId;
            formData["DepositPaymentId"] = _data.DepositPaymentId;
            formData["PayCardNo"] = _data.PayCardNo;

            // Each amount is the decimal's current-culture text passed through CloudUtil.Encrypt.
            // The SavingRemainAmt key carries SavingAmount, not a remaining balance.
            formData["RealAmount"] = CloudUtil.Encrypt(_data.RealAmount.ToString());
            formData["SavingRemainAmt"] = CloudUtil.Encrypt(_data.SavingAmount.ToString());
            formData["RewardAmount"] = CloudUtil.Encrypt(_data.RewardAmount.ToString());
            formData["RewardScore"] = CloudUtil.Encrypt(_data.RewardScore.ToString());
            formData["DepositAmount"] = CloudUtil.Encrypt(_data.DepositAmount.ToString());
            // A null RewardCoupon is sent as an empty string rather than a JSON null.
            formData["RewardCoupon"] = _data.RewardCoupon == null ? "" : _data.RewardCoupon;
            formData["GUID"] = _data.Guid;

            formData["BillNo"] = _data.BillNo;
            formData["Operid"] = _data.OperId;
            formData["Id"] = _data.Id;
            formData["ClearAllowance"] = _data.ClearAllowance;
            formData["SavingType"] = _data.SavingType;
            formData["Price"] = CloudUtil.Encrypt(_data.Price.ToString());
            formData["MemberPackId"] = _data.MemberPackId;

            RequestService.SetApiRequst(formData);
            // Only kind "1" adds the fixed AppName, and it is added after the common request
            // setup.
            if (kind == "1")
            {
                formData["AppName"] = "cloud.pos.cy.android.v2";
            }

            return formData;
        }

        private JObject RequestStoredValueData(StoredValueQuery _data, bool _lastSaving)
        {
            // MemberId is placed as HexMemberId unchanged, with no hex formatting in this method.
            var formData = new JObject {
                ["HexMemberId"] = _data.MemberId,
                ["TenantId"] = _data.TenantId,
                ["TransType"] =_data.TransType,
                ["LastSaving"] = _lastSaving
            };
            RequestService.SetApiRequst(formData);

            return formData;
        }

        private JObject RequestStoredList(StoredListQuery _data)
        {
            var formData = new JObject {
                ["OperId"] =_data.OperId,
            };
            // The 24-hour "HH" pattern means 2:05 PM is written as "14:05:00". Both bounds use the
            // same pattern.
            formData["BeginTime"] = _data.BeginTime.ToString("yyyy-MM-dd HH:mm:ss");
            formData["EndTime"] = _data.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            RequestService.SetApiRequst(formData);

            return formData;
        }

        private JObject RequesWriteOffTikTokTicket(string ticketNo)
        {
            var formData = new JObject();
            // Reads the logged-in operator from SysEnvironment, so calling this before login
            // throws. The exception is caught by the public caller.
            formData["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
            formData["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
            // Contains is ordinal and case-sensitive, so input starting with "HTTP" in capitals is
            // sent as TicketCode. A null ticketNo throws here, inside the caller's try.
            if (!ticketNo.Contains("http"))
            {
                //条码
                formData["TicketCode"] = ticketNo;
            }
            else
            {
                //短码
                formData["TicketShortCode"] = ticketNo;

            }

            RequestService.SetApiRequst(formData);

            return formData;
        }

        private JObject RequesCancleWriteOffTikTokTicket(string flowId)
        {
            // Tenant and branch come from the logged-in operator, as in the other ticket builders.
            var formData = new JObject
            {
                ["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId,
                ["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId,
                ["FlowId"] = flowId
            };

            RequestService.SetApiRequst(formData);

            return formData;
        }

        private JObject RequesWriteOffTikTokCashTicket(string verifyToken, string encryptedCode)
        {
            // The token and the encrypted code are forwarded exactly as received, so the write-off
            // depends on values the earlier ticket list call returned.
            var formData = new JObject
            {
                ["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId,
                ["BranchId"] = SysEnvironment.LoginData.OperatorData.BranchId,
                ["EncryptedCode"] = encryptedCode,
                ["VerifyToken"] = verifyToken
            };

            RequestService.SetApiRequst(formData);

            return formData;
        }

        #endregion 私有函数

        #region 对象转换

        /// <summary>
        /// 获取会员基本信息
        /// </summary>
        /// <param name="_httpResult"></param>
        /// <returns></returns>
        private SQLResult<MemberData> ToMemberData(HttpResult _httpResult)
        {
            SQLResult<MemberData> result = new SQLResult<MemberData>();

            try{
                // Checks both error forms. When only Error is set, ErrMessage receives the empty
                // ErrorMessage, so a caller can get null Data with a blank message.
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null){
                    result.ErrMessage = _httpResult.ErrorMessage;
                    return result;
                }

                // Only Code "1" is treated as failure here. Any other Code goes on to read the
                // member.
                var jObject = (JObject)JsonConvert.DeserializeObject(_httpResult.Data);
                if (jObject["Code"].ToString() == "1"){
                    result.ErrMessage = jObject["Message"].ToString();
                    return result;
                }

                //优惠券列表
                var couponList = JsonConvert.DeserializeObject<List<MemberCoupon>>(jObject["CouponList"].ToString());
                //会员类型
                var memberCategory = JsonConvert.DeserializeObject<MemberCategory>(jObject["MemberCategory"].ToString());
                //会员基本信息
                var member = JsonConvert.DeserializeObject<ServiveMember>(jObject["Member"].ToString());
                MemberData memberData = new MemberData();

                // The tenant id comes from the local environment, not from the reply.
                memberData.TenantId = SysEnvironment.TenantData.TenantId;
                memberData.MemberId = member.Id;
                memberData.Memo = member.Memo;
                // The balance arrives as Base64 of UTF-32 text, which is decoded and then parsed
                // with decimal.Parse. Unlike the list converter there is no blank check, so an
                // empty SavingRemainAmt makes decimal.Parse throw and the whole member is dropped.
                memberData.RemainAmount = decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.SavingRemainAmt)));
                // Only an exact empty string counts as zero here. A null BookUpAmount reaches
                // Convert.FromBase64String and throws.
                memberData.BookUpAmount = member.BookUpAmount == "" ? 0.00M : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.BookUpAmount)));
                memberData.Stauts = member.Status;
                // Missing scores become 0 rather than failing.
                memberData.RemainScore = member.RemainScore ?? 0;
                memberData.AccountScore = member.AccountScore ?? 0;
                memberData.Email = member.Email;
                memberData.Phone = member.Phone;
                memberData.Birthday = member.Birthday;
                // A Sex of "W" maps to 男 and any other non-null value to 女. A null Sex leaves the
                // field unset.
                if (member.Sex != null){
                    memberData.Sex = member.Sex.Equals("W") ? "男" : "女";
                }
                memberData.MemberTypeId = memberCategory.Id;
                // "Y" flags become "1" or 1, and anything else becomes "0" or 0. A null flag, or a
                // null DiscountWay read through .Value, throws into the catch.
                memberData.MemberTypeData = new MemberTypeData(){
                    IsSaving = memberCategory.IsSaving.Equals("Y") ? "1" : "0",
                    MemberTypeName = memberCategory.Name,
                    IsCountScore = memberCategory.IsCountScore.Equals("Y") ? 1 : 0,
                    DiscountRate = memberCategory.DiscountRate,
                    MemberDayDiscount = memberCategory.MemberDayDiscount == 0 ? 100 : memberCategory.MemberDayDiscount,
                    MemberTypeId = memberCategory.Id,
                    DiscountWay = (DiscountWay)(int)memberCategory.DiscountWay.Value,
                    IsBookOpen = memberCategory.IsBookOpen.Equals("Y") ? 1 : 0,
                    DepositAmt = memberCategory.DepositAmt,
                    NonReturn = memberCategory.NonReturn,
                };
                memberData.CreateTime = member.OperDate;
                memberData.UpdatorId = member.OperId;
                memberData.MemberName = member.Name;
                memberData.CardNo = member.CardNo;
                memberData.MemberCode = member.Code;
                memberData.Password = member.Password;
                memberData.CouponList = couponList;
                memberData.MarketerId = member.MarketerId;
                memberData.IsFirstRecharge = member.IsFirstRecharge;
                memberData.ExpireDate = member.ExpireDate;
                // Blank or missing amounts become 0. Other values are decoded the same way as the
                // balance.
                memberData.DepositAmt = string.IsNullOrWhiteSpace(member.DepositAmt) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.DepositAmt)));
                memberData.AllowanceAmt = string.IsNullOrWhiteSpace(member.AllowanceAmt) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.AllowanceAmt)));
                memberData.Principal = string.IsNullOrWhiteSpace(member.Principal) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Principal)));

                result.Data = memberData;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 转换为统一的数据格式
        /// </summary>
        /// <param name="_httpResult"></param>
        /// <returns></returns>
        private SQLResult<List<MemberData>> ToMemberListData(HttpResult _httpResult)
        {
            SQLResult<List<MemberData>> result = new SQLResult<List<MemberData>>();
            result.Data = new List<MemberData>();

            try
            {
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    result.ErrMessage = _httpResult.ErrorMessage;
                    return result;
                }
                var jObject = (JObject)JsonConvert.DeserializeObject(_httpResult.Data);
                if (jObject["Code"].ToString() == "1")
                {
                    result.ErrMessage = jObject["Message"].ToString();
                    return result;
                }

                //获取数据列表
                var serviceMemberList = JsonConvert.DeserializeObject<ServiceMemberList>(jObject.ToString());

                foreach (var member in serviceMemberList.MemberInfoList)
                {
                    //构造会员数据对象
                    MemberData memberData = new MemberData();
                    memberData.TenantId = SysEnvironment.TenantData.TenantId;
                    memberData.MemberId = member.Member.Id;
                    memberData.Memo = member.Member.Memo;
                    memberData.RemainAmount = string.IsNullOrWhiteSpace(member.Member.SavingRemainAmt) ? 0.00M : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.SavingRemainAmt)));
                    memberData.BookUpAmount = string.IsNullOrWhiteSpace(member.Member.BookUpAmount) ? 0.00M : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.BookUpAmount)));
                    memberData.Stauts = member.Member.Status;
                    memberData.RemainScore = member.Member.RemainScore ?? 0;
                    memberData.AccountScore = member.Member.AccountScore ?? 0;
                    memberData.Email = member.Member.Email;
                    memberData.Phone = member.Member.Phone;
                    memberData.Birthday = member.Member.Birthday;
                    if (member.Member.Sex != null)
                    {
                        memberData.Sex = member.Member.Sex.Equals("W") ? "男" : "女";
                    }
                    memberData.MemberTypeId = member.MemberCategory.Id;
                    memberData.MemberTypeData = new MemberTypeData()
                    {
                        IsSaving = member.MemberCategory.IsSaving.Equals("Y") ? "1" : "0",
                        MemberTypeName = member.MemberCategory.Name,
                        IsCountScore = member.MemberCategory.IsCountScore.Equals("Y") ? 1 : 0,
                        DiscountRate = member.MemberCategory.DiscountRate,
                        MemberDayDiscount =member.MemberCategory.MemberDayDiscount == 0? 100: member.MemberCategory.MemberDayDiscount,
                        MemberTypeId = member.MemberCategory.Id,
                        DiscountWay = (DiscountWay)(int)member.MemberCategory.DiscountWay.Value,
                        IsBookOpen = member.MemberCategory.IsBookOpen.Equals("Y") ? 1:0,
                        DepositAmt = member.MemberCategory.DepositAmt
                    };
                    memberData.MemberName = member.Member.Name;
                    memberData.CardNo = member.Member.CardNo;
                    memberData.MemberCode = member.Member.Code;
                    memberData.Password = member.Member.Password;
                    memberData.CouponList = member.CouponList;
                    memberData.MarketerId = member.Member.MarketerId;
                    memberData.IsFirstRecharge = member.Member.IsFirstRecharge;
                    memberData.ExpireDate = member.Member.ExpireDate;
                    memberData.DepositAmt = string.IsNullOrWhiteSpace(member.Member.DepositAmt) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.DepositAmt)));
                    memberData.AllowanceAmt = string.IsNullOrWhiteSpace(member.Member.AllowanceAmt) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.AllowanceAmt)));
                    memberData.Principal = string.IsNullOrWhiteSpace(member.Member.Principal) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.Principal)));


                    result.Data.Add(memberData);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<List<MemberData>> ToMemberListDataNew(HttpResult _httpResult)
        {
            SQLResult<List<MemberData>> result = new SQLResult<List<MemberData>>();
            // Data starts as an empty list, so every early return and exception still hands back a
            // non-null list.
            result.Data = new List<MemberData>();

            try
            {
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    result.ErrMessage = _httpResult.ErrorMessage;
                    return result;
                }
                var jObject = (JObject)JsonConvert.DeserializeObject(_httpResult.Data);
                if (jObject["Code"].ToString() == "1")
                {
                    result.ErrMessage = jObject["Message"].ToString();
                    return result;
                }

                //获取数据列表
                var serviceMemberList = JsonConvert.DeserializeObject<ServiceMemberList>(jObject.ToString());

                foreach (var member in serviceMemberList.MemberInfoList)
                {
                    //构造会员数据对象
                    MemberData memberData = new MemberData();
                    memberData.TenantId = SysEnvironment.TenantData.TenantId;
                    memberData.MemberId = member.Member.Id;
                    memberData.Memo = member.Member.Memo;
                    // Unlike ToMemberData, blank balances here become 0.00 instead of throwing.
                    memberData.RemainAmount = string.IsNullOrWhiteSpace(member.Member.SavingRemainAmt) ? 0.00M : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.SavingRemainAmt)));
                    memberData.BookUpAmount = string.IsNullOrWhiteSpace(member.Member.BookUpAmount) ? 0.00M : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.BookUpAmount)));
                    memberData.Stauts = member.Member.Status;
                    memberData.RemainScore = member.Member.RemainScore ?? 0;
                    memberData.AccountScore = member.Member.AccountScore ?? 0;
                    memberData.Email = member.Member.Email;
                    memberData.Phone = member.Member.Phone;
                    memberData.Birthday = member.Member.Birthday;
                    if (member.Member.Sex != null)
                    {
                        // Same mapping as ToMemberData: "W" gives 男 and any other non-null value
                        // gives 女.
                        memberData.Sex = member.Member.Sex.Equals("W") ? "男" : "女";
                    }
                    memberData.MemberTypeId = member.MemberCategory.Id;
                    memberData.MemberTypeData = new MemberTypeData()
                    {
                        IsSaving = member.MemberCategory.IsSaving.Equals("Y") ? "1" : "0",
                        MemberTypeName = member.MemberCategory.Name,
                        IsCountScore = member.MemberCategory.IsCountScore.Equals("Y") ? 1 : 0,
                        DiscountRate = member.MemberCategory.DiscountRate,
                        MemberDayDiscount = member.MemberCategory.MemberDayDiscount == 0 ? 100 : member.MemberCategory.MemberDayDiscount,
                        MemberTypeId = member.MemberCategory.Id,
                        DiscountWay = (DiscountWay)(int)member.MemberCategory.DiscountWay.Value,
                        IsBookOpen = member.MemberCategory.IsBookOpen.Equals("Y") ? 1 : 0,
                        DepositAmt = member.MemberCategory.DepositAmt,
                        NonReturn = member.MemberCategory.NonReturn
                    };

                    #region 优惠券
                    // The server groups coupons, and each group lists several coupon ids with
                    // matching coupon numbers. This block expands every group into one
                    // MemberCoupon per id. For example, a group with Ids [7, 8] and CouponNos
                    // ["A", "B"] gives two coupons, 7/"A" and 8/"B", that share all other fields.
                    var memberCouponList = new List<MemberCoupon>();
                    if (member.CouponList != null && member.CouponList.Any())
                    {

                        foreach (var item in member.CouponList)
                        {
                            // Groups whose MemberId differs from this member's Id are skipped, so
                            // a member gets only its own coupons.
                            if (item.MemberId == member.Member.Id)
                            {
                                // Ids and CouponNos are read by the same index. If CouponNos is
                                // shorter, the index throws, the catch ends the whole conversion,
                                // and only the members already added stay in Data.
                                for (int i = 0; i < item.Ids.Count; i++)
                                {
                                    memberCouponList.Add(new MemberCoupon
                                    {
                                        Id = item.Ids[i],
                                        CouponNo = item.CouponNos[i],
                                        CreateTime = item.CreateTime,
                                        CreateOper = item.CreateOper,
                                        CouponType = item.CouponType,
                                        CouponTotal = item.CouponTotal,
                                        CouponStatus = item.CouponStatus,
                                        ApplyCommodity = item.ApplyCommodity,
                                        AttachPrice = item.AttachPrice,
                                        AuxData = item.AuxData,
                                        AuxState = new AuxState { Checked = "0" },
                                        BranchCode = item.BranchCode,
                                        BranchId = item.BranchId,
                                        BranchList = item.BranchList,
                                        CheckNum = item.CheckNum,
                                        CouponChannel = item.CouponChannel,
                                        CouponId = item.CouponId,
                                        CouponName = item.CouponName,
                                        DispensedNum = item.DispensedNum,
                                        IsCode = item.IsCode,
                                        IsCouponMiniConsume = item.IsCouponMiniConsume,
                                        IsDisabled = item.IsDisabled,
                                        IsDoubleUse = item.IsDoubleUse,
                                        IsTotdayUse = item.IsTotdayUse,
                                        ItemList = item.ItemList,
                                        LimitCollar = item.LimitCollar,
                                        MemberId = item.MemberId,
                                        MiniConsume = item.MiniConsume,
                                        OperId = item.OperId,
                                        PlanId = item.PlanId,
                                        PlanName = item.PlanName,
                                        RowIndex = item.RowIndex,
                                        Status = item.Status,
                                        StockNum = item.StockNum,
                                        Tag = item.Tag,
                                        TenantCode = item.TenantCode,
                                        TenantId = item.TenantId,
                                        TenantName = item.TenantName,
                                        UpdateTime = item.UpdateTime,
                                        UsableBeginDate = item.UsableBeginDate,
                                        UsableEndDate = item.UsableEndDate,
                                        UsableType = item.UsableType,
                                        UseText = item.UseText,
                                        ValidBeginDate = item.ValidBeginDate,
                                        ValidDay = item.ValidDay,
                                        ValidityType = item.ValidityType,
                                        ValidEndDate = item.ValidEndDate,
                                        ValidTime = item.ValidTime,
                                        Value = item.Value,
                                        IncomeValue = item.IncomeValue,
                                        VerificateNum = item.VerificateNum,
                                        Week = item.Week,
                                    });
                                }
                            }
                        }
                    }

                    memberData.MemberName = member.Member.Name;
                    memberData.CardNo = member.Member.CardNo;
                    memberData.MemberCode = member.Member.Code;
                    memberData.Password = member.Member.Password;
                    // The expanded list replaces the server's grouped list. A member with no
                    // matching groups gets an empty list, not null.
                    memberData.CouponList = memberCouponList;
                    memberData.MarketerId = member.Member.MarketerId;
                    memberData.IsFirstRecharge = member.Member.IsFirstRecharge;
                    memberData.ExpireDate = member.Member.ExpireDate;
                    memberData.DepositAmt = string.IsNullOrWhiteSpace(member.Member.DepositAmt) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.DepositAmt)));
                    memberData.AllowanceAmt = string.IsNullOrWhiteSpace(member.Member.AllowanceAmt) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.AllowanceAmt)));
                    memberData.Principal = string.IsNullOrWhiteSpace(member.Member.Principal) ? decimal.Zero : decimal.Parse(Encoding.UTF32.GetString(Convert.FromBase64String(member.Member.Principal)));
                    memberData.CreateTime = member.Member.OperDate;
                    memberData.UpdatorId = member.Member.OperId;

                    #endregion
                    result.Data.Add(memberData);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 利用httpResult.Data里的属性转换为响应值
        /// </summary>
        /// <param name="_result"></param>
        /// <returns></returns>
        private SQLResult<bool> ToResponseCode(HttpResult _result)
        {
            // Only HttpResult.Error is checked here, not ErrorMessage. Callers check ErrorMessage
            // before calling.
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                if (_result.Error != null)
                {
                    result.ErrMessage = _result.Error.Message;
                    return result;
                }

                var jObject = (JObject)JsonConvert.DeserializeObject(_result.Data);
                // Only a Code of exactly "0" means success. Any other value, such as "1" or "2",
                // gives false with the server's Message.
                if (jObject["Code"].ToString().Equals("0"))
                {
                    result.Data = true;
                }
                else
                {
                    result.Data = false;
                    // If Message is missing, ToString throws after Data is already false, and the
                    // catch stores the exception text instead.
                    result.ErrMessage = jObject["Message"].ToString();
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<List<MemberTypeData>> ToMemberCategoryData(HttpResult _httpResult)
        {
            SQLResult<List<MemberTypeData>> result = new SQLResult<List<MemberTypeData>>();

            try
            {
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    result.ErrMessage = _httpResult.ErrorMessage;
                    return result;
                }
                var jObject = (JObject)JsonConvert.DeserializeObject(_httpResult.Data);
                if (jObject["Code"].ToString() == "1")
                {
                    result.ErrMessage = jObject["Message"].ToString();
                    return result;
                }
                // Categories come from the reply's PartialEntityList key. A missing key throws
                // into the catch and leaves Data null.
                var memberCategoryList = JsonConvert.DeserializeObject<List<MemberCategory>>(jObject["PartialEntityList"].ToString());

                var data = new List<MemberTypeData>();

                foreach (var memberCategory in memberCategoryList)
                {
                    MemberTypeData memberTypeData = new MemberTypeData();
                    memberTypeData.MemberTypeName = memberCategory.Name;
                    memberTypeData.MemberTypeId = memberCategory.Id;
                    // IsSaving is copied as the server sends it, while the member converters turn
                    // "Y" into "1".
                    memberTypeData.IsSaving = memberCategory.IsSaving;
                    memberTypeData.IsCountScore = memberCategory.IsCountScore.Equals("Y") ? 1 : 0;
                    memberTypeData.DiscountRate = memberCategory.DiscountRate;
                    memberTypeData.IsBookOpen = memberCategory.IsBookOpen.Equals("Y") ? 1 : 0;
                    data.Add(memberTypeData);
                }

                result.Data = data;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<int> ToComputeMemberPointData(HttpResult _httpResult)
        {
            SQLResult<int> result = new SQLResult<int>();

            try
            {
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    result.ErrMessage = _httpResult.ErrorMessage;
                    return result;
                }

                var jObject = (JObject)JsonConvert.DeserializeObject(_httpResult.Data);
                if (jObject["Code"].ToString() == "1")
                {
                    result.ErrMessage = jObject["Message"].ToString();
                    return result;
                }

                // Points default to 0. TryParse leaves 0 for a non-integer ObjectData, so "37"
                // gives 37 but "12.5" or "" gives 0.
                var point = 0;
                if (jObject["ObjectData"] != null)
                {
                    int.TryParse(jObject["ObjectData"].ToString(), out point);
                }

                result.Data = point;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<TikTokTicket> ToTikTokTicketData(HttpResult _httpResult)
        {
            SQLResult<TikTokTicket> result = new SQLResult<TikTokTicket>();

            // Preset to a blank ticket, so every return path, failures included, gives a non-null
            // Data.
            result.Data = new TikTokTicket();

            try
            {
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    result.ErrMessage = _httpResult.ErrorMessage;
                    return result;
                }

                var jObject = (JObject)JsonConvert.DeserializeObject(_httpResult.Data);
                if (jObject["Code"].ToString() == "1")
                {
                    result.ErrMessage = jObject["Message"].ToString();
                    return result;
                }

                var obj = JsonConvert.DeserializeObject<List<TikTokTicket>>(jObject["ObjectData"].ToString());

                if (obj != null && obj.Any())
                {
                    // Only the first ticket in ObjectData is kept, and any others are dropped.
                    result.Data = obj.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<List<TikTokCashTicketVerifyData>> ToTikTokCashTicketVerifyData(HttpResult _httpResult)
        {
            SQLResult<List<TikTokCashTicketVerifyData>> result = new SQLResult<List<TikTokCashTicketVerifyData>>();

            // Preset to an empty list, so failures and empty replies both return a non-null list.
            result.Data = new List<TikTokCashTicketVerifyData>();

            try
            {
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    result.ErrMessage = _httpResult.ErrorMessage;
                    return result;
                }

                var jObject = (JObject)JsonConvert.DeserializeObject(_httpResult.Data);
                if (jObject["Code"].ToString() == "1")
                {
                    result.ErrMessage = jObject["Message"].ToString();
                    return result;
                }

                var obj = JsonConvert.DeserializeObject<List<TikTokCashTicketVerifyData>>(jObject["ObjectData"].ToString());

                if (obj != null && obj.Any())
                {
                    // The server's list is used only when it has entries. Otherwise the preset
                    // empty list stays.
                    result.Data = obj;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private SQLResult<List<TikTokCashTicketListData>> ToTikTokCashTicketData(HttpResult _httpResult)
        {
            SQLResult<List<TikTokCashTicketListData>> result = new SQLResult<List<TikTokCashTicketListData>>();

            // Preset to an empty list, so the ticket list shown to the operator is never null.
            result.Data = new List<TikTokCashTicketListData>();

            try
            {
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    result.ErrMessage = _httpResult.ErrorMessage;
                    return result;
                }

                var jObject = (JObject)JsonConvert.DeserializeObject(_httpResult.Data);
                if (jObject["Code"].ToString() == "1")
                {
                    result.ErrMessage = jObject["Message"].ToString();
                    return result;
                }

                var obj = JsonConvert.DeserializeObject<List<TikTokCashTicketListData>>(jObject["ObjectData"].ToString());

                if (obj != null && obj.Any())
                {
                    result.Data = obj;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 储值转换
        /// </summary>
        /// <param name="_result"></param>
        /// <returns></returns>
        private SQLResult<bool> ToResponseRecharge(HttpResult _result)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                if (_result.Error != null)
                {
                    result.ErrMessage = _result.Error.Message;
                    return result;
                }

                var jObject = (JObject)JsonConvert.DeserializeObject(_result.Data);
                if (jObject["Code"].ToString().Equals("0"))
                {
                    result.Data = true;
                }
                else
                {
                    result.Data = false;
                    result.ErrMessage = jObject["Message"].ToString();
                    // The server's overflow text is matched as a substring. Any message containing
                    // it is replaced with one saying the balance after recharge would exceed the
                    // storage limit.
                    if (result.ErrMessage.Contains("算术溢出错误")) {
                        // 402 算术溢出错误 表达式的结果为 numeric precision 20, scale 2 的数值溢出。
                        result.ErrMessage = string.Format("充值金额过大,充值后余额超过存储上限！");
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        #endregion 对象转换

        #region 缓存

        /// <summary>
        /// 缓存当前会员数据
        /// </summary>
        /// <param name="_memberQuery"></param>
        /// <param name="_memberData"></param>
        private void InsertMember(MemberQuery _memberQuery, MemberData _memberData)
        {
            // AuxData is replaced with an "update-insert" action before saving, overwriting any
            // AuxData the member carried.
            _memberData.AuxData = new AuxData
            {
                Action = "update-insert"
            };
            var result = new MemberDao().Save(_memberData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                // A failed local save is turned into an exception so the calling lookup's catch
                // reports it in ErrMessage.
                throw new Exception(result.ErrMessage);
            }
            
        }

        #endregion 缓存
    }
}
