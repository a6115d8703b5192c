/*
 * Fetches a member's coupon data from a remote API and turns the JSON replies into SQLResult
 * objects for the POS. Each query method builds a JObject with a private request helper, which
 * hands it to RequestService.SetApiRequst, and then posts it with SysHttpHelper.Post to a URL
 * taken from SysConfig. A transport failure ends the call with ErrMessage set; otherwise the reply
 * text goes to a matching Deserialize method, which checks the Code field and maps the payload.
 * The methods that call the API catch exceptions and report them through ErrMessage, so callers
 * should test ErrMessage rather than rely on catching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Coupon
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls in any order.
    /// </summary>
    public  class MemberCouponService
    {
        public MemberCouponService()
        {
        }

        public SQLResult<MemberCoupon> SelectById(MemberCoupon _memberQuery)
        {
            SQLResult<MemberCoupon> _sqlResult = new SQLResult<MemberCoupon>();
            return _sqlResult;
        }

        /// <summary>
        /// Returns one member together with their coupons, packed into a MemberData, for the filter
        /// in _query; on any failure Data is not assigned and ErrMessage holds the reason.
        /// </summary>
        public SQLResult<MemberData> Select(MemberCouponQuery _query)
        {
            SQLResult<MemberData> _sqlResult = new SQLResult<MemberData>();
            try
            {
                string url = SysConfig.API_GET_MEMBER_COUPONS;
                JObject _jbRequest = GetMemberCouponRequestData(_query);
                HttpResult _httpResult = SysHttpHelper.Post(url, _jbRequest.ToString(), true, false);

                // A non-empty error message or an exception object both count as failure. With no
                // error message, the exception's text goes into ErrMessage.
                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage)||_httpResult.Error!=null)
                {
                    _sqlResult.ErrMessage = string.IsNullOrEmpty(_httpResult.ErrorMessage) ? _httpResult.Error.Message : _httpResult.ErrorMessage;
                    return _sqlResult;
                }
                // The whole result object is replaced here, so a reply with Code 1 or a parse
                // failure reaches the caller as the ErrMessage set inside DeserializeMemberCoupon.
                _sqlResult = DeserializeMemberCoupon(_httpResult.Data);
            }
            catch (Exception e)
            {
                // Also catches failures while building the request, such as a null _query, before
                // anything is posted.
                _sqlResult.ErrMessage = "error from MemberCouponService.Selete():" + e.Message;
            }

            return _sqlResult;
        }

        /// <summary>
        /// 查询优惠券状态,已使用,未使用,过期
        /// </summary>
        /// <param name="_query"></param>
        /// <returns></returns>
        public SQLResult<List<MemberCouponStatus>> SelectStatus(MemberCouponQuery _query)
        {
            SQLResult<List<MemberCouponStatus>> _sqlResult = new SQLResult<List<MemberCouponStatus>>();
            try
            {
                string url = SysConfig.API_GET_MEMBER_COUPONS_STATUS;
                // Uses the status request shape, so only TenantId and the MemberCouponId list from
                // _query are sent; MemberId, Status and Keywords are ignored.
                JObject _jbRequest = GetMemberCouponStatusRequestData(_query);
                HttpResult _httpResult = SysHttpHelper.Post(url, _jbRequest.ToString(), true, false);

                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    _sqlResult.ErrMessage = _httpResult.ErrorMessage;
                    return _sqlResult;
                }
                // A reply without a MemberCouponStatus section comes back with no ErrMessage and
                // Data unassigned.
                _sqlResult = DeserializeMemberCouponStatus(_httpResult.Data);
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = "error from MemberCouponService.Selete():" + e.Message;
            }
            return _sqlResult;
        }


        public SQLResult<List<MemberCouponInComeAmount>> SelectIncomeAmount(MemberCouponQuery _query)
        {
            SQLResult<List<MemberCouponInComeAmount>> _sqlResult = new SQLResult<List<MemberCouponInComeAmount>>();
            try
            {
                string url = SysConfig.API_GET_MEMBER_COUPONS_INCOMEAMOUNT;
                // Sends the same TenantId and coupon id list as SelectStatus, only to the income
                // amount URL.
                JObject _jbRequest = GetMemberCouponStatusRequestData(_query);
                HttpResult _httpResult = SysHttpHelper.Post(url, _jbRequest.ToString(), true, false);

                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    _sqlResult.ErrMessage = _httpResult.ErrorMessage;
                    return _sqlResult;
                }
                _sqlResult = DeserializeMemberCouponInComeAmount(_httpResult.Data);
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = "error from MemberCouponService.SelectIncomeAmount():" + e.Message;
            }
            return _sqlResult;
        }

        /// <summary>
        /// 根据自动生成的券号获取优惠券信息
        /// </summary>
        /// <param name="_orderNo"></param>
        /// <returns></returns>
        public SQLResult<MemberCoupon> SelectByNo(string _orderNo)
        {

            SQLResult<MemberCoupon> _sqlResult = new SQLResult<MemberCoupon>();
            try
            {
                string url = SysConfig.API_QUERYBYBILLNO;
                // The order number is sent under the BillNo key.
                JObject _jbRequest = ReqQueryBill(_orderNo);
                HttpResult _httpResult = SysHttpHelper.Post(url, _jbRequest.ToString(), true, false);

                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    // Both texts are joined with no separator, e.g. a message "timeout" and an
                    // exception text "reset" give "timeoutreset".
                    _sqlResult.ErrMessage = _httpResult.ErrorMessage;
                    if (_httpResult.Error != null)
                        _sqlResult.ErrMessage += _httpResult.Error.Message;
                    return _sqlResult;
                }
                _sqlResult.Data = new MemberCoupon();            
            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = "error from SaleOrderService.SelectByNo():" + e.Message;
            }
            return _sqlResult;
        }

        /// <summary>
        /// 根据支付券号获取支付卷信息
        /// </summary>
        /// <param name="_payCardNo"></param>
        /// <returns></returns>
        public SQLResult<bool> SelectByPayCardNo(string _payCardNo)
        {
            SQLResult<bool> _sqlResult = new SQLResult<bool>();
            try
            {
                string url = SysConfig.API_CHECKWRITEOFFBILL;
                // Reuses ReqQueryBill, so the pay card number also goes out under the BillNo key.
                JObject _jbRequest = ReqQueryBill(_payCardNo);
                HttpResult _httpResult = SysHttpHelper.Post(url, _jbRequest.ToString(), true, false);

                if (!string.IsNullOrEmpty(_httpResult.ErrorMessage) || _httpResult.Error != null)
                {
                    _sqlResult.ErrMessage = _httpResult.ErrorMessage;
                    return _sqlResult;
                }

            }
            catch (Exception e)
            {
                _sqlResult.ErrMessage = "error from SaleOrderService.SelectByPayCardNo():" + e.Message;
                return _sqlResult;
            }

            return _sqlResult;
        }

        public SQLResult<MemberCoupon> Update(MemberCoupon _memberData)
        {
            SQLResult<MemberCoupon> _sqlResult = new SQLResult<MemberCoupon>();
            return _sqlResult;
        }


        #region User Define

        /// <summary>
        /// Builds the filter for Select; Status is cast to int so the enum is sent as its number,
        /// not its name.
        /// </summary>
        private JObject GetMemberCouponRequestData(MemberCouponQuery _query)
        {
            JObject _request = new JObject()
            {
                {"MemberId",_query.MemberId },
                {"TenantId",_query.TenantId },
                {"Status",(int)_query.Status },
                {"Keywords",_query.Keywords }
            };
            // Runs on the finished object before it is returned and serialized by the caller, so
            // whatever it adds goes out with the request.
            RequestService.SetApiRequst(_request);
            return _request;
        }

        private JObject GetMemberCouponStatusRequestData(MemberCouponQuery _query)
        {
            JObject _request = new JObject()
            {
                {"TenantId",_query.TenantId },
                {"MemberCouponId",JArray.FromObject(_query.MemberCouponId) }
            };
            RequestService.SetApiRequst(_request);
            return _request;
        }

        
        /// <summary>
        /// Wraps a single number as {"BillNo": value} for both bill lookups.
        /// </summary>
        private JObject ReqQueryBill(string orderNo)
        {
            JObject ComObject = new JObject
            {
                {"BillNo", orderNo}
            };
            RequestService.SetApiRequst(ComObject);
            return ComObject;
        }

        #endregion

        #region Deserialize Methods  

        /// <summary>
        /// Expects a reply object with Code, MemberCoupons, MemberCategory and Member. Code "1"
        /// means the server reported an error and Message is returned as ErrMessage; any other code
        /// is treated as success. A reply that is not a JSON object fails the cast and is caught.
        /// </summary>
        public SQLResult<MemberData> DeserializeMemberCoupon(string _json)
        {
            SQLResult<MemberData> _sqlResult = new SQLResult<MemberData> ();
            try
            {
                JObject _jbResult = (JObject)JsonConvert.DeserializeObject(_json);
                // A missing Code field makes ToString run on null, and the resulting exception is
                // caught below.
                if ((_jbResult["Code"]).ToString() == "1")
                {
                    _sqlResult.ErrMessage = (_jbResult["Message"]).ToString();
                    return _sqlResult;
                }
                // All three sections must be present: a missing one makes ToString run on null,
                // and the whole call fails.
                List<MemberCoupon> _memberCoupons = JsonConvert.DeserializeObject<List<MemberCoupon>>((_jbResult["MemberCoupons"]).ToString());
                MemberCategory _memberCategory = JsonConvert.DeserializeObject<MemberCategory>((_jbResult["MemberCategory"]).ToString());
                ServiveMember _svcMmember = JsonConvert.DeserializeObject<ServiveMember>((_jbResult["Member"]).ToString());
                MemberData _memberData = new MemberData();
                // The tenant comes from the local environment, not from the reply.
                _memberData.TenantId = SysEnvironment.TenantData.TenantId;
                _memberData.MemberId = _svcMmember.Id;
                _memberData.Memo = _svcMmember.Memo;

                // Each amount arrives as Base64 text whose bytes are UTF-32; it is decoded to a
                // string and then parsed by StringTool.TryDec. Invalid or null Base64 throws here
                // and fails the whole member, not just this field.
                _memberData.RemainAmount =  Evmetor.Client.WinApps.POS.Common.Tools.StringTool.TryDec(Encoding.UTF32.GetString(Convert.FromBase64String(_svcMmember.SavingRemainAmt)));
                _memberData.BookUpAmount =  Evmetor.Client.WinApps.POS.Common.Tools.StringTool.TryDec(Encoding.UTF32.GetString(Convert.FromBase64String(_svcMmember.BookUpAmount)));


                _memberData.Stauts = _svcMmember.Status;
                // Missing scores become 0 instead of failing.
                _memberData.RemainScore = _svcMmember.RemainScore == null ? 0 : (int)_svcMmember.RemainScore;
                _memberData.AccountScore = _svcMmember.AccountScore == null ? 0 : (int)_svcMmember.AccountScore;
                _memberData.Email = _svcMmember.Email;
                _memberData.Phone = _svcMmember.Phone;
                _memberData.Birthday = _svcMmember.Birthday;
                // Sex is only mapped when the reply has it; otherwise MemberData.Sex keeps its
                // default.
                if(_svcMmember.Sex!=null)
                    _memberData.Sex = _svcMmember.Sex.Equals("W") ? "男" : "女";

                _memberData.MemberTypeId = _memberCategory.Id;
                // Category flags map "Y" to "1" or 1 and any other value to "0" or 0; IsSaving is
                // stored as a string while IsCountScore is an int. A null flag throws on Equals
                // and fails the whole result.
                _memberData.MemberTypeData = new MemberTypeData()
                {
                    IsSaving = _memberCategory.IsSaving.Equals("Y") ? "1" : "0",
                    MemberTypeName = _memberCategory.Name,
                    IsCountScore = _memberCategory.IsCountScore.Equals("Y") ? 1 : 0,
                    DiscountRate = _memberCategory.DiscountRate,
                    MemberTypeId = _memberCategory.Id,
                    DiscountWay = (DiscountWay)(_memberCategory.DiscountWay).Value
                };
                _memberData.MemberName = _svcMmember.Name;
                _memberData.CardNo = _svcMmember.CardNo;
                _memberData.MemberCode = _svcMmember.Code;
                _memberData.Password = _svcMmember.Password;
                // The coupon list is handed over as deserialized, with no filtering or sorting.
                _memberData.CouponList = _memberCoupons;
                _sqlResult.Data = _memberData;
            }
            catch (Exception _e)
            {
                _sqlResult.ErrMessage = _e.Message;
            }

            return _sqlResult;
        }

        /// <summary>
        /// 反序列化会员使用优惠券状态
        /// </summary>
        /// <param name="_json"></param>
        /// <returns></returns>
        public SQLResult<List<MemberCouponStatus>> DeserializeMemberCouponStatus(string _json)
        {
            // Uses the same Code "1" error rule as DeserializeMemberCoupon.
            SQLResult<List<MemberCouponStatus>> _sqlResult = new SQLResult<List<MemberCouponStatus>>();
            try
            {
                JObject _jbResult = (JObject)JsonConvert.DeserializeObject(_json);
                if ((_jbResult["Code"]).ToString() == "1")
                {
                    _sqlResult.ErrMessage = (_jbResult["Message"]).ToString();
                    return _sqlResult;
                }
                // A missing or empty MemberCouponStatus section is not an error: the result has
                // neither Data nor ErrMessage.
                if (_jbResult["MemberCouponStatus"] != null && !string.IsNullOrEmpty(_jbResult["MemberCouponStatus"].ToString()))
                {
                    List<MemberCouponStatus> _memberCouponStatuss = JsonConvert.DeserializeObject<List<MemberCouponStatus>>((_jbResult["MemberCouponStatus"]).ToString());
                    _sqlResult.Data = _memberCouponStatuss;
                }
            }
            catch (Exception _e)
            {
                _sqlResult.ErrMessage = _e.Message;
            }

            return _sqlResult;
        }

        /// <summary>
        /// 反序列化券已使用金额
        /// </summary>
        /// <param name="_json"></param>
        /// <returns></returns>
        public SQLResult<List<MemberCouponInComeAmount>> DeserializeMemberCouponInComeAmount(string _json)
        {
            // Follows the same Code check and optional-section rule as
            // DeserializeMemberCouponStatus, for the MemberCouponInComeAmount section.
            SQLResult<List<MemberCouponInComeAmount>> _sqlResult = new SQLResult<List<MemberCouponInComeAmount>>();
            try
            {
                JObject _jbResult = (JObject)JsonConvert.DeserializeObject(_json);
                if ((_jbResult["Code"]).ToString() == "1")
                {
                    _sqlResult.ErrMessage = (_jbResult["Message"]).ToString();
                    return _sqlResult;
                }

                // With the section absent or empty, Data stays unassigned and ErrMessage stays
                // empty, so callers must allow for missing Data on success.
                if (_jbResult["MemberCouponInComeAmount"]!=null&& !string.IsNullOrEmpty(_jbResult["MemberCouponInComeAmount"].ToString()))
                {
                    List<MemberCouponInComeAmount> _memberCouponInComeAmounts = JsonConvert.DeserializeObject<List<MemberCouponInComeAmount>>((_jbResult["MemberCouponInComeAmount"]).ToString());
                   
                    _sqlResult.Data = _memberCouponInComeAmounts;
                }
            }
            catch (Exception _e)
            {
                _sqlResult.ErrMessage = _e.Message;
            }

            return _sqlResult;
        }
        #endregion
    }
}
