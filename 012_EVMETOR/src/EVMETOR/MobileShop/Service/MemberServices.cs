/*
 * Serves the mobile shop's member features on top of remote service proxies. These cover member
 * lookup by member number, card, NFC data or QR code; balance, point, ticket and record lists;
 * password changes; recharge plans and recharges; ticket queries; and stored-wine deposit,
 * listing, cancel and withdrawal. Each public method returns an APIResult whose State and Msg
 * carry success or a readable failure, and most catch exceptions and turn them into a failed
 * result. GetMember turns its input into a query string (through GetWebInfo_Wct3 for QR codes),
 * passes it to GetVipMember, then drops members whose state or expiry forbids use. Wine operations
 * go through the IStoringWineService created in the constructor and treat the literal reply
 * "sucess" as success.
 */
using Newtonsoft.Json;
using DalreVo;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Utils;
using System;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using EVMETOR.Middleware.Services.Sys;
using System.Collections;
using JalviNo.Dinner.MobileShop.ClientService;
using EVMETOR.Middleware.Services.Vip;
using JalviNo.Dinner.MobileShop.ClientHost;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Core;
using EVMETOR.MobileShop.Common;
using EVMETOR.Middleware.Services.Vip;
using System.Net;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Core.Utils;
using EVMETOR.MobileShop.Model;
using MobileShop.Model;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using EVMETOR.Middleware.Models.StoringWine;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Hardware;
using Castle.Core.Internal;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// Implements IMemberServices; the two service fields are set once in the constructor and
    /// shared by every call on the instance, and no other per-request state is kept on the object.
    /// </summary>
    [ProductFlag(ProductCodes.SaleWine)]
    public class MemberServices : IMemberServices
    {
        /// <summary>
        /// 存酒服务
        /// </summary>
        private IStoringWineService _storingWineService;

        /// <summary>
        /// Reads server-side VIP parameters; GetMember uses it to decide whether card lookups are
        /// exact and how NFC card data is decoded.
        /// </summary>
        private IVipServerParameterService _serverParaService;

        public MemberServices()
        {
            // These proxies are built once per instance; other methods such as GetVipMember,
            // ChangePwd and MemberRecharge create their own proxies on each call instead.
            _storingWineService = ServiceProxy.Create<IStoringWineService>();
            _serverParaService = ServiceProxy.Create<IVipServerParameterService>(ClientConfig.Current.ServerAddress);
        }
        /// <summary>
        /// Resolves memberCode according to type and returns the usable members as anonymous
        /// objects in Data. "qrcode" turns the code into a member code through GetWebInfo_Wct3;
        /// "MemberNo" keeps an exact search; "card" searches loosely unless member_right_query is
        /// "1"; "nfc" decodes card data. Any other or empty type searches exactly with the raw
        /// code. Failures come back as State false with a message rather than as an exception.
        /// </summary>
        public APIResult GetMember(string uuid, string memberCode, string type)
        {
            string memberno = "";
            // Exact matching is the default for every type; only the card branch can turn it off.
            bool isExact = true;//1.会员号 2.卡号
            // Never set to true in this method, so GetVipMember is always called without
            // phone-only matching from here.
            bool isExactPhone = false;// 手机号查询
            APIResult result = new APIResult()
            {
                State = true,
                Msg = "操作成功",
                Code = "Tables",
            };
           
            Logger.WriteMobileShopLog(string.Format("获取会员:{0}{1}{2}", uuid, memberCode, type));
            try
            {
                string queryStr = string.Empty;

                // The comparison ignores case, so "QRCode" and "qrcode" both take this branch.
                if (!string.IsNullOrWhiteSpace(type) && type.Equals("qrcode", StringComparison.CurrentCultureIgnoreCase))
                {//会员编码二维码
                    #region 会员编码二维码
                    // A non-empty WSTestTel value in the local ini file replaces whatever code was
                    // scanned, so every QR lookup then resolves that configured value instead of
                    // the scanned one.
                    string strTestTel = IniFileHelper.GetLocalSysParam("para", "WSTestTel", "", System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
                    if (!string.IsNullOrEmpty(strTestTel))
                    {
                        memberCode = strTestTel;
                    }
                    // GetWebInfo_Wct3 reports every failure as text containing "error", so the
                    // Contains check below is what separates a resolved code from a failure.
                    string s = GetWebInfo_Wct3(memberCode);
                    if (s.Contains("error"))
                    {
                        // The helper's text is passed back as Msg; Data is left unset.
                        return new APIResult() { State = false, Msg = s };
                    }

                    queryStr = s;
                    #endregion
                }
                else
                {
                    // Non-QR types start from the raw code; the nfc branch below may overwrite it
                    // with a decoded number.
                    queryStr = memberCode;
                    if (!string.IsNullOrWhiteSpace(type) && type.Equals("MemberNo", StringComparison.CurrentCultureIgnoreCase))
                        isExact = true;
                    else if (!string.IsNullOrWhiteSpace(type) && type.Equals("card", StringComparison.CurrentCultureIgnoreCase))
                    {
                        isExact = false;
                        // With this parameter set to "1", card lookups stay exact; a missing
                        // parameter or any other value keeps the loose search.
                        VipServerParameterModel curServerPara = _serverParaService.GetSingleServerParameter("member_right_query");
                        if (curServerPara != null && curServerPara.VchValue == "1")
                            isExact = true;
                    }
                    else if (!string.IsNullOrWhiteSpace(type) && type.Equals("nfc", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The card-type parameter picks the decoding: the value "IC卡" sends the
                        // code to SIEncrypt.pbDecrypt, anything else treats it as comma-separated
                        // byte values.
                        var curVipCardType = _serverParaService.GetSingleVipServerParameter("vip_card_type");
                        if (curVipCardType != null && curVipCardType.VchValue == "IC卡")
                        {
                            queryStr = SIEncrypt.pbDecrypt(memberCode);
                        }
                        else
                        {
                            string vipno = "";
                            try
                            {
                                // Expects at least four comma-separated integers and uses only the
                                // first three. Example "16,1,5,0": the values 16, 1 and 5 give
                                // "005" from the third, and 1*256+16 = 272 padded to "00272", so
                                // vipno is "00500272".
                                string[] sectisi = memberCode.Split(',');
                                if (sectisi.Length < 4)
                                {
                                    return new APIResult() { State = false, Msg = "卡号异常" + memberCode };
                                }
                                int[] cardisi = new int[sectisi.Length - 1];
                                //前3个
                                for (int i = 0; i < sectisi.Length - 1; i++)
                                {
                                    int value = int.Parse(sectisi[i]);
                                    // Values may arrive as signed bytes; adding 256 maps, for
                                    // example, -16 to 240 so each part lies in 0..255 before being
                                    // combined.
                                    if (value < 0)
                                    {
                                        value += 256;
                                    }
                                    cardisi[i] = value;
                                }
                                vipno += cardisi[2].ToString().PadLeft(3, '0');
                                // The second value is the high byte and the first the low byte of
                                // a 16-bit number, padded to five digits after the three-digit
                                // prefix taken from the third value.
                                vipno += ((cardisi[1] * 256) + cardisi[0]).ToString().PadLeft(5, '0');
                            }
                            catch (Exception e)
                            {
                                // A non-numeric part makes int.Parse throw; the error is logged
                                // here and returned as a failed result instead of reaching the
                                // outer catch.
                                Logger.WriteMobileShopLog("解析会员卡号", e);
                                return new APIResult() { State = false, Msg = "解析卡号异常" + memberCode };
                            }
                            queryStr = vipno;
                        }

                    }
                }

                Logger.WriteMobileShopLog(string.Format("查找线下会员:{0}", queryStr));
                string tipsMsg = string.Empty;
                string tempTipsMsg = string.Empty;
                // tipsMsg gathers every rejection reason, but only tempTipsMsg, the most recent
                // reason, is shown. GetVipMember sets it when a single match cannot be used at
                // this branch or when none of several matches qualify.
                List<VipMemberModel> vipMembers = GetVipMember(queryStr, isExact, isExactPhone, out tipsMsg, out tempTipsMsg);
                if (!string.IsNullOrEmpty(tempTipsMsg))
                {
                    // A non-empty reason wins over any list that came back, so a single unusable
                    // member is reported rather than shown.
                    return new APIResult { State = false, Msg = tempTipsMsg };
                }
                // Null also comes back when several members matched but none qualified and no
                // reason was recorded, so the generic not-found message covers that case.
                if (vipMembers == null)
                {
                    return new APIResult { State = false, Msg = "未找到会员" };
                }

                if (vipMembers.Count == 0)
                {
                    return new APIResult { State = false, Msg = "未找到会员" };
                }
                List<object> result_data = new List<object>();
                string msg33 = string.Empty;
                // Each member is checked on its own; a rejected one stores its reason in msg33 and
                // is skipped, so if every member is rejected the last reason is the one reported.
                foreach (VipMemberModel member in vipMembers)
                {
                    //是否存在有效会员 否则弹出报错信息
                    if (member.State == "1")
                    {
                        // For state "1" a null dt_Limit makes the lifted comparison false, so such
                        // a member passes; a limit equal to today also passes because the test is
                        // strictly earlier than today.
                        if (member.dt_Limit < DateTime.Now.Date)
                        {
                            msg33 = "会员卡[" + member.Memberno + "]的有效期是:" + member.dt_Limit.Value.ToString("yyyy-MM-dd") + ",已过期!";
                            continue;
                        }
                    }

                    if (member.State == "2")
                    {
                        msg33 = string.Format("当前会员[{0}]状态[{1}]不可用！", member.Memberno, "止付!");
                        continue;
                    }
                    else if (member.State == "3")
                    {
                        msg33 = string.Format("当前会员[{0}]状态[{1}]不可用！", member.Memberno, "挂失!");
                        continue;
                    }
                    else if (member.State == "4")
                    {
                        msg33 = string.Format("当前会员[{0}]状态[{1}]不可用！", member.Memberno, "作废!");
                        continue;
                    }

                    // Many fields are filled with fixed values rather than read from the member,
                    // so the client receives the same shape for every member.
                    result_data.Add(new
                    {
                        memberno = member.Memberno,
                        cardno = member.Cardno,
                        membercardno = member.Cardno, //如果userdata.membercardno为空，则用userdata.cardno替代
                        membertype = member.Typeno,
                        membertypename = member.MemberType,
                        point = member.Point,
                        amount = member.Num_Amount,
                        realamount =member.RealAmount,
                        mgrantpoint = 0,
                        tgrantpoint = 0,
                        feetype = 4,
                        thisvch_cardno = 1,
                        membername =member.Member,
                        certification = "",//new - 证件类型
                        attribute= member.MType == null ? "1" : member.MType.Attribute,//new - 0代表普通卡 1代表会员卡
                        birthday=member.Birthday,//new
                        BthFlag = member.BthFlag,//new - M（月），D（日），Y（阳历年），O（农历年）, A（关历年）, YD（阳历日）,OD（农历日）, AM(按关历的月)
                        bthmultiple= 0, //new -A ide_BirFlag(生日倍数)
                        isRealinit = "N",//new N代表否 Y代表是 在会员修改密码时，需要判断会员密码是否是未初始化的密码
                        BthDisc ="0",//new - I DKZE (生日折扣)
                        creditpoint =0,//new - D QFJF(期返积分)
                        RenewalState =0,//new - I xf_RenewalState(续费状态0：无续费1：续费2：临近续费(还剩续费月数))
                        MonthNum =0,//new - I int_monthnum (续费月数)
                        AdditionalPlan ="",//new - M VCH_ADDITIONALPLAN(附加续费方案)
                        DeadlineTime = member.dt_Limit,//new - D dt_vaild(截至日期)
                        Sex =member.Sex, //new - M vch_sex(性别) 
                        wx_openid =member.wx_openid,//new - M WX_OPENID(微信openid)//new -
                        IsMoiety = member.Typeno == "WU" ? "1" : "0",//new - B  BIT_SBZHYH(是否是全名共享账户)
                        Email = member.Email,//new - M VCH_EMAIL(Email)
                        Liking = member.Liking,//new - M VCH_LIKING(爱好)
                        VchInternalNo = member.Id,//new - M VCH_NO
                        Address = member.Address,//new - M VCH_ADDRESS 会员地址
                        StateName = member.State,//会员状态 1正常 2止付 3挂失 4作废
                        Timeliness = string.IsNullOrEmpty(member.PMID) ? "0" : (member.InvalidTime > DateTime.Now ? "1" : "2"),//资费时效性 0:无法计算(没有时效性) 1性生效(尚已过期) 2无效(已过期)
                        PMID = member.PMID,//消费计划
                        ConsumeCalculateType = "",//计算消费计划消费方式
                        ValidityTime = member.InvalidTime,//资费时效性过期时间
                        PropertyData = "",//持久层属性字符串
                        Vch_Upgrade ="",//升级方案
                        Point_Exchange = "1",//是否支持积分兑换 1是 0否
                        NotClosed = "0",//核算日开账标志 0--允许开账允许开账  1--不能开账不能开账
                        CardConsume = "0",//卡消费笔数
                        LastUpdatecardTime = member.Lastupdatetime,//卡信息最近更新时间
                        Rowpwd =string.IsNullOrEmpty( member.Password)?"":  member.Password,    // 密码
                    });

                    //保存全局会员卡号用于准备消费
                    if (string.IsNullOrWhiteSpace(memberno))
                        memberno = member.Memberno;
                }


                // A failure is reported only when members were found but all were rejected; if at
                // least one passed, Data holds the passing ones and the earlier rejection reasons
                // are dropped.
                if (result_data.Count == 0 && vipMembers.Count > 0 && !string.IsNullOrEmpty(msg33))
                {
                    return new APIResult { State = false, Msg = msg33 };
                }
                result.Data = result_data;
            }
            catch (Exception ex)
            {
                // Any exception in decoding, lookup or building the list ends here, with the
                // exception text in Msg and Data left unset.
                Logger.WriteMobileShopLog("获取会员", ex);
                result.State = false;
                result.Msg = string.Format("获取会员信息失败。原因：{0}", ex.Message);
            }

            // Only State, Msg and Code are logged, not the member data.
            Logger.WriteMobileShopLog("获取会员:" + Newtonsoft.Json.JsonConvert.SerializeObject(new { result.State, result.Msg, result.Code }));
            return result;
        }

        /// <summary>
        /// Turns a scanned QR code into a member code by calling a remote web API with the branch's
        /// shop id from ISystemInfoService. On success it returns the trimmed Data of the reply. A
        /// missing shop id, a State false reply, a reply that cannot be parsed and any exception
        /// all yield a string containing "error".
        /// </summary>
        private string GetWebInfo_Wct3(string memberCode)
        {
            try
            {
                var test = "true";
                string debit_card_code = memberCode.Trim();
                string shopid = string.Empty;
                string weburl = "POST";
                // If the ini file is missing it is created with WSTest set to "true" and the local
                // test value stays "true"; otherwise the stored value is read, defaulting to
                // "true".
                if (!System.IO.File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                {
                    IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                else
                {
                    test = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                ISystemInfoService sysinfoService = ServiceProxy.Create<ISystemInfoService>(ClientConfig.Current.ServerAddress);
                string errmsg = "";
                shopid = sysinfoService.GetWCT3ShopID(ClientConfig.Current.BranchNo,out errmsg);
                // Only an empty shop id stops the lookup here, with a message that starts with
                // "error" so GetMember recognises it.
                if (string.IsNullOrEmpty(shopid))
                {
                    return "error:门店未配置微餐厅3商户";
                }

                string url = string.Empty;
                // The comparison ignores case, so "True" or "TRUE" selects the test endpoint and
                // any other value the production endpoint; both put the trimmed code and shop id
                // in the path.
                if (test.ToLower() == "true")
                {
                    url = string.Format("http://wct3.vendor-test.example/api/vip/MemberCard/{0}/{1}", debit_card_code, shopid.Trim());
                }
                else
                {
                    url = string.Format("http://cy.vendor.example/wct3/api/vip/MemberCard/{0}/{1}", debit_card_code, shopid.Trim());
                }
                // With weburl set to Get, the request is made by HttpClient.CreateGetHttpResponse
                // below and the reply is later parsed as a VipMicorOnlineResponse.
                weburl = "Get";
                var postDataStr = "{'code':'" + debit_card_code + "'}";
                System.IO.Stream results = null;
                byte[] postData = Encoding.Default.GetBytes(postDataStr);
                string postUrl = string.Format(url);

                HttpWebRequest wr = WebRequest.Create(postUrl) as HttpWebRequest;
                wr.Method = weburl;
                wr.KeepAlive = true;
                Logger.LogCheckout("微餐厅3请求地址：" + url);
                if (weburl.ToUpper().Equals("POST"))
                {
                    wr.Headers.Add("ContentLength", postData.Length.ToString());
                    wr.ContentType = "application/text";
                    Stream myRequestStream = wr.GetRequestStream();

                    using (StreamWriter myStreamWriter = new StreamWriter(myRequestStream))
                    {
                        myStreamWriter.Write(postDataStr);
                    }

                    var response = wr.GetResponse() as HttpWebResponse;
                    results = response.GetResponseStream();
                }
                else
                {
                    results = HttpClient.CreateGetHttpResponse(url);
                }
                string res = "";

                // ReadToEnd reads the whole body; disposing the reader also closes the underlying
                // response stream.
                using (StreamReader myStreamReader = new StreamReader(results))
                {
                    res = myStreamReader.ReadToEnd();
                }
                Logger.LogCheckout("微餐厅3请求线上返回结果：" + res);
                #region 解析
                // The reply can arrive as a JSON document wrapped in a JSON string, with escaped
                // quotes and surrounding quotes. Removing every backslash and one leading and one
                // trailing quote turns it back into plain JSON before deserializing; backslashes
                // inside values are removed as well.
                res = res.Replace("\\", "");
                if (res.StartsWith("\""))
                {
                    res = res.Substring(1);
                }
                if (res.EndsWith("\""))
                {
                    res = res.Substring(0, res.Length - 1);
                }

                if (weburl.ToUpper().Equals("POST"))
                {
                    return res;
                }
                // A null result, as from an empty body, falls through to "error"; a State false
                // reply also gives "error", while a successful one yields Data with surrounding
                // spaces trimmed.
                VipMicorOnlineResponse result = JsonConvert.DeserializeObject<VipMicorOnlineResponse>(res);
                if (null != result)
                {
                    if (!result.State)
                    {
                        return "error";
                    }
                    else
                    {
                        return result.Data.Trim();
                    }
                }
                return "error";
                #endregion
            }
            catch (Exception e)
            {
                // The full exception is logged, but the caller only sees "error".
                Logger.WriteMobileShopLog(e.ToString());
                return "error";
            }

        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="filter">条件(卡号或手机号号或会员编号)</param>
        /// <param name="isExact"></param>
        /// <param name="isExactPhone"></param>
        /// <param name="tipsMsg"></param>
        /// <param name="tempTipsMsg"></param>
        /// <returns></returns>
        protected List<VipMemberModel> GetVipMember(string filter, bool isExact, bool isExactPhone, out string tipsMsg, out string tempTipsMsg)
        {
            // Both out values start empty so callers can test them even when nothing is found.
            tipsMsg = "";
            tempTipsMsg = "";

            var vipMemeberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            List<VipMemberModel> resultListData = new List<VipMemberModel>();
            // Searches by filter within the current owner branch; isExact and isExactPhone are
            // passed through unchanged.
            List<VipMemberModel> memberList = vipMemeberService.GetMultMember(filter, ClientConfig.Current.OwnerBranch.ChBranchno, isExact, isExactPhone);
            if (memberList != null && memberList.Count > 0)
            {
                // A single match is always returned, usable or not; when IsTrueUse is false both
                // messages are set and GetMember turns tempTipsMsg into the failure.
                if (memberList.Count == 1)
                {
                    if (!memberList[0].IsTrueUse)
                    {
                        tipsMsg = "此会员不能在当前门店使用！";
                        tempTipsMsg = "此会员不能在当前门店使用！";
                        //会员信息显示当前会员不能在此门店使用
                    }
                    else
                    {
                        tipsMsg = "";
                        tempTipsMsg = "";
                    }

                    return memberList;
                }
                else
                {
                    for (int i = 0; i < memberList.Count; i++)
                    {
                        // With several matches only members whose StateName is "正常", whose
                        // dt_Limit is later than today and which are usable here are kept; a limit
                        // equal to today or a null limit is excluded.
                        if (memberList[i].StateName == "正常" &&
                            memberList[i].dt_Limit > DateTime.Now.Date && memberList[i].IsTrueUse)
                        {
                            resultListData.Add(memberList[i]);
                        }
                    }

                    if (resultListData.Count == 0)
                    {
                        // When none qualify, each member appends its reasons to tipsMsg, each
                        // ending in a newline, while tempTipsMsg keeps only the latest. A member
                        // can add two reasons, one for the branch and one for its state.
                        foreach (VipMemberModel model in memberList)
                        {
                            if (!model.IsTrueUse)
                            {
                                tempTipsMsg = "当前会员[" + model.Memberno + "]不能在本门店使用！" + "\n";
                                tipsMsg = tipsMsg + tempTipsMsg;
                            }

                            // State "1" adds a reason only when expired; states outside "1" to "4"
                            // add nothing, so tempTipsMsg may stay empty.
                            switch (model.State)
                            {
                                case "1":
                                    if (model.dt_Limit < DateTime.Now.Date)
                                    {
                                        tempTipsMsg = "会员卡[" + model.Memberno + "]的有效期是:" + model.dt_Limit.Value.ToString("yyyy-MM-dd") + ",已过期!" + "\n";
                                        tipsMsg = tipsMsg + tempTipsMsg;
                                    }
                                    break;
                                case "2":
                                    tempTipsMsg = string.Format("当前会员[{0}]状态[{1}]不可用！", model.Memberno, "止付!") + "\n";
                                    tipsMsg = tipsMsg + tempTipsMsg;
                                    break;
                                case "3":
                                    tempTipsMsg = string.Format("当前会员[{0}]状态[{1}]不可用！", model.Memberno, "挂失!") + "\n";
                                    tipsMsg = tipsMsg + tempTipsMsg;
                                    break;
                                case "4":
                                    tempTipsMsg = string.Format("当前会员[{0}]状态[{1}]不可用！", model.Memberno, "作废!") + "\n";
                                    tipsMsg = tipsMsg + tempTipsMsg;
                                    break;
                            }
                        }
                        // Returning null rather than an empty list makes GetMember either show
                        // tempTipsMsg or fall back to its not-found message.
                        return null;
                    }

                    return resultListData;
                }
            }

            // No match at all, or a null list from the service, also gives null with empty
            // messages.
            return null;
        }

        #region 积分金额
        /// <summary>
        /// Paging is done by NORVANIXHelper.GetAmountList; the reply is returned as delivered,
        /// without local sorting or paging. An empty reply gives State true with an empty list.
        /// </summary>
        public APIResult GetAmountList(string uuid, string memberNo,int pageIndex, int pageSize)
        {
            APIResult result = new APIResult();
            List<AmountRecord> data = new List<AmountRecord>();
            try
            {
                string mxResult = NORVANIXHelper.GetAmountList.Invoke(uuid, memberNo, pageIndex, pageSize);
                if (!string.IsNullOrEmpty(mxResult))
                {
                    data = JsonConvert.DeserializeObject<List<AmountRecord>>(mxResult);
                }



                result.State = true;
                result.Data = data;



            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
            return result;
        }

        /// <summary>
        /// Paging is passed to NORVANIXHelper.GetPointList, and the returned page is then sorted
        /// newest first by date. An empty reply gives State true with an empty list.
        /// </summary>
        public APIResult GetPointList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            APIResult result = new APIResult();
            List<PointRecord> data = new List<PointRecord>();
            try
            {
                string mxResult = NORVANIXHelper.GetPointList.Invoke(uuid, memberNo, pageIndex, pageSize);
                if (!string.IsNullOrEmpty(mxResult))
                {
                    data = JsonConvert.DeserializeObject<List<PointRecord>>(mxResult);
                }
                data = data.OrderByDescending(o => o.date).ToList();
                result.State = true;
                result.Data = data;

            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
            return result;
        }
        #endregion

        #region 券（抵扣券抵扣金券）
        /// <summary>
        /// Fetches the member's tickets as JSON through NORVANIXHelper.GetTicketList and wraps the
        /// total count and the requested page in a CurrentPageModel.
        /// </summary>
        public APIResult GetTicketList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            APIResult result = new APIResult();
            List<TicketShortInfo> data = new List<TicketShortInfo>();
            try
            {
                string ticket = NORVANIXHelper.GetTicketList.Invoke(uuid, memberNo, pageIndex, pageSize);
                if (!string.IsNullOrEmpty(ticket))
                {
                    data = JsonConvert.DeserializeObject<List<TicketShortInfo>>(ticket);
                }

                // allRow is the total before paging, so the client can work out the page count
                // while Data carries only one page.
                int allRow = data.Count();

                // Paging is done here after sorting by expiredate, latest first. Example:
                // pageIndex 2 and pageSize 10 skip the first 10 and take the next 10. A pageIndex
                // of 0 or less gives a negative skip, which LINQ treats as zero, so the first page
                // is returned.
                data = data.OrderByDescending(o => o.expiredate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

                result.State = true;
                result.Data = new CurrentPageModel<int, List<TicketShortInfo>>(allRow, data);

            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
            return result;
        }
        /// <summary>
        /// Same flow as GetTicketList but reads NORVANIXHelper.GetInvalidTicketList; the same local
        /// sorting and paging apply, so allRow counts only that list.
        /// </summary>
        public APIResult GetInvalidTicketList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            APIResult result = new APIResult();
            List<TicketShortInfo> data = new List<TicketShortInfo>();
            try
            {
                string ticket = NORVANIXHelper.GetInvalidTicketList.Invoke(uuid, memberNo, pageIndex, pageSize);
                if (!string.IsNullOrEmpty(ticket))
                {
                    data = JsonConvert.DeserializeObject<List<TicketShortInfo>>(ticket);
                }

                int allRow = data.Count();

                data = data.OrderByDescending(o => o.expiredate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

                result.State = true;
                result.Data = new CurrentPageModel<int, List<TicketShortInfo>>(allRow, data);

            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
            return result;
        }
        #endregion

        #region 记录
        /// <summary>
        /// Paging is left to NORVANIXHelper.GetOperList; the returned records are only resorted
        /// newest first by date.
        /// </summary>
        public APIResult GetOperList(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            APIResult result = new APIResult();
            List<OperRecord> data = new List<OperRecord>();
            try
            {
                string ticket = NORVANIXHelper.GetOperList.Invoke(uuid, memberNo, pageIndex, pageSize);
                if (!string.IsNullOrEmpty(ticket))
                {
                    data = JsonConvert.DeserializeObject<List<OperRecord>>(ticket);
                }

                data = data.OrderByDescending(o => o.date).ToList();
                result.State = true;
                result.Data = data;

            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
            return result;
        }
        #endregion

        /// <summary>
        /// changeType 0 changes the password using the member's old password; 1 requires an
        /// operator check first; any other value is refused. The VipMemberModel passed to
        /// SetPassWord carries only Memberno, so only the member number identifies the member here.
        /// </summary>
        public APIResult ChangePwd(string uuid, string memberNo, int changeType, string newpassword, string oldpassword, string authcode, string operId)
        {
            try
            {
                var pService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);

                VipMemberModel model = new VipMemberModel();
                model.Memberno = memberNo;
                string errmsg = string.Empty;
                if (changeType == 0)
                {//单号支付(会员修改自己的密码)
                    bool isOk = pService.SetPassWord(true, model, oldpassword, newpassword, ref errmsg);
                    if (isOk)
                    {
                        return new APIResult { State = true, Msg = "修改成功" };
                    }
                    else
                    {
                        return new APIResult { State = false, Msg = errmsg };
                    }
                }
                else if (changeType == 1)
                {//单号支付(POS收银修改会员的密码)
                    var operService = ServiceProxy.Create<IOperatorService>();
                    // A non-empty errmsg after ValidOperatorLogin counts as failure, whatever the
                    // call returns; the same errmsg variable then receives SetPassWord's message.
                    operService.ValidOperatorLogin(operId, authcode, ref errmsg);
                    if (!string.IsNullOrWhiteSpace(errmsg))
                        return new APIResult { State = false, Msg = errmsg };
                    // The first argument is false here and true in the member branch; the rest of
                    // the call is the same.
                    bool isOk = pService.SetPassWord(false, model, oldpassword, newpassword, ref errmsg);
                    if (isOk)
                    {
                        return new APIResult { State = true, Msg = "修改成功" };
                    }
                    else
                    {
                        return new APIResult { State = false, Msg = errmsg };
                    }
                }
                else
                {
                    return new APIResult { State = false, Msg = "暂不支持此方法！" };
                }
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
        }
        /// <summary>
        /// 获取首充列表
        /// </summary>
        public APIResult GetChargeList(string uuid, string memberNo)
        {
            try
            {
                APIResult result = new APIResult();
                List<Charge> listCharge = new List<Charge>();
                List<BasicPlanDetailModel> lstplan = new List<BasicPlanDetailModel>();
                IVipMember vipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);

                lstplan = vipService.GetMarketingPlan2(memberNo, ClientConfig.Current.BranchNo);
                if (lstplan != null)
                {
                    foreach (BasicPlanDetailModel item in lstplan)
                    {
                        // The amounts are copied straight from the plan; for a plan of 100 with 20
                        // presented and 50 points, desc reads "提示：充100元 赠送20元 赠送50积分 赠送券[...]".
                        listCharge.Add(new Charge()
                        {
                            amount = item.RechargeAmount,
                            present = Convert.ToDecimal(item.PresentAmount),
                            point = Convert.ToDecimal(item.PresentScore),
                            planid = item.BasicPlanNo,
                            desc = "提示：充" + item.RechargeAmount.ToString() + "元" + " 赠送" + item.PresentAmount.ToString()
                                    + "元 赠送" + item.PresentScore.ToString() + "积分 " + "赠送券[" + item.other + "]"
                        });
                    }

                    // When item.other is empty the text ends in "赠送券[]", and this turns it into
                    // "[无]"; every "[]" in desc is replaced.
                    listCharge.ForEach(m =>
                    {
                        m.desc = m.desc.Replace("[]", "[无]");
                    });
                }
                result.Data = listCharge;
                result.State = true;
                return result;
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 会员充值接口
        /// </summary>
        public APIResult MemberRecharge(string uuid, string rechargeAmount, string memberNo, string planid, string paymode, string payCode, string operId)
        {
            try
            {
                //权限 3304 会员充值
                var operatorService = ServiceProxy.Create<IOperatorService>();
                // Without the right the method returns before any amount, member or payment work.
                var purview = operatorService.CheckOperatorPurview(operId, "3304", "Y");
                if (!purview)
                {
                    return new APIResult { State = false, Msg = "操作员暂时没有会员充值权限，充值失败！" };
                }
                IVipMember vipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                decimal amount = 0;
                decimal realAmount = 0;

                // Both values start from the same text; when a plan is chosen they are replaced by
                // the plan amount below.
                amount = rechargeAmount.Trim().TryDec();
                realAmount = rechargeAmount.Trim().TryDec();

                //根据是否赠送调用线程
                BasicPlanDetailModel planModel = null;
                if (!string.IsNullOrEmpty(planid))
                {
                    var lstplan = vipService.GetMarketingPlan(memberNo, ClientConfig.Current.BranchNo);
                    // A plan matches on its number, and only if its RechargeAmount is at least the
                    // requested amount as converted by TryInt. Example: a request of "100" matches
                    // a plan of 100 but not one of 80. The plan amount then replaces the requested
                    // one.
                    planModel = lstplan.ToList().FirstOrDefault(o => o.BasicPlanNo == planid && o.RechargeAmount >= rechargeAmount.TryInt());
                    if (planModel == null)
                    {
                        return new APIResult { State = false, Msg = "未找到对应的充值方案，充值失败！" };
                    }

                    amount = planModel.RechargeAmount;
                    realAmount = planModel.RechargeAmount;
                }

                // A null member skips both blocks below and ends at the branch check message, so
                // no payment is attempted.
                VipMemberModel memberinfo = vipService.GetMemberByMemberno(memberNo, ClientConfig.Current.BranchNo);

                if (memberinfo != null)
                {
                    VipMemberCuramountModel curAmountModel = vipService.GetCardCuramount(memberinfo.Memberno.ToString());
                    if (curAmountModel != null)
                    {
                        // A null stored amount is treated as the text "0" before decryption.
                        string MemberBAmount = "0";
                        if (curAmountModel.Amount != null)
                        {
                            MemberBAmount = curAmountModel.Amount;
                        }

                        // The stored balance is decrypted with MdecryptForVip and compared with
                        // the Num_Amount the member was loaded with; any difference stops the
                        // recharge so the cashier re-reads the member.
                        if ((memberinfo.Num_Amount.TryDec() != EVMETOR.Core.Utils.SIEncrypt.MdecryptForVip(MemberBAmount))) //排除数据类型差异造成判断问题
                        {
                            return new APIResult { State = false, Msg = "会员余额信息有更新,请重新查询会员后选择!" };
                        }

                        // After the check passes, the balance fields are refreshed from the stored
                        // values, so the saved recharge starts from the current balance.
                        memberinfo.Vch_Amount = curAmountModel.Amount;
                        memberinfo.Num_Amount = SIEncrypt.MdecryptForVip(curAmountModel.Amount);
                        memberinfo.RealAmount = SIEncrypt.MdecryptForVip(curAmountModel.RealAmount);
                    }



                }

                /***************************↑↑更新会员信息************************************/
                if (memberinfo != null)
                {
                    // A zero amount is rejected before any limit or payment check.
                    if (amount == 0)
                    {
                        return new APIResult { State = false, Msg = "充值金额不能为0" };
                    }

                    // A non-zero Branch_NumLimit caps a single recharge. Below the cap, when row 0
                    // has a non-zero num_amount and its amt is smaller than the amount, the
                    // recharge is refused. Example: amt 500 with amount 600 fails, amt 600 passes.
                    if (memberinfo.Branch_NumLimit != 0)
                    {
                        if (amount > memberinfo.Branch_NumLimit)
                        {
                            return new APIResult { State = false, Msg = string.Format("充值金额超过总部设置的充值最大额度[{0}]，不能充值！", memberinfo.Branch_NumLimit.ToString("0.00")) };
                        }
                        else//检查 赠送金额+充值金额不能超过剩余额度
                        {
                            DataTable curTable = vipService.GetBranchRecharge(ClientConfig.Current.OwnerBranch.ChBranchno);
                            if (curTable != null && curTable.Rows.Count > 0 && curTable.Rows[0]["num_amount"].ToString().TryDec() != 0
                                && (curTable.Rows[0]["amt"].ToString().TryDec() < amount)) //剩余额度小于本次充值金额
                            {
                                return new APIResult { State = false, Msg = string.Format("收款金额已经超过总部设置的最大额度的剩余额度[{0}]，不能充值！", curTable.Rows[0]["amt"].ToString()) };
                            }
                        }
                    }
                    else
                    {
                        // Without a branch limit only a fixed ceiling applies: 9999999 is allowed,
                        // 10000000 is refused.
                        decimal total = amount;
                        if (total > 9999999)
                        {
                            return new APIResult { State = false, Msg = "收款金额过大，请重新输入！" };
                        }
                    }
                    //调用支付

                    string payMoneyMemo = string.Empty;
                    string payResult = string.Empty;
                    bool rechargeOk = false;
                    APIResult result = new APIResult();

                    // "wxali" picks the checkout helper from the first two characters of payCode;
                    // "ZU" and "00" use their own helpers, and the cash helper receives realAmount
                    // twice. Any other mode is refused before any payment is made.
                    if (paymode == "wxali")
                    {
                        if (payCode.Substring(0, 2) == "13")//微信
                        {
                            result = Newtonsoft.Json.JsonConvert.DeserializeObject<APIResult>(NORVANIXHelper.WPCheckout.Invoke(realAmount, payCode));
                        }
                        else if (payCode.Substring(0, 2) == "28")//支付宝
                        {
                            result = Newtonsoft.Json.JsonConvert.DeserializeObject<APIResult>(NORVANIXHelper.AliPayCheckout.Invoke(realAmount, payCode));
                        }
                        else
                        {
                            return new APIResult { State = false, Msg = "未找到支付方式" };
                        }
                    }
                    else if (paymode == "ZU")
                    {
                        result = Newtonsoft.Json.JsonConvert.DeserializeObject<APIResult>(NORVANIXHelper.ZalreNoCheckout.Invoke(realAmount, payCode));
                    }
                    else if (paymode == "00")
                    {
                        result = Newtonsoft.Json.JsonConvert.DeserializeObject<APIResult>(NORVANIXHelper.CashCheckout.Invoke(realAmount, realAmount));
                    }
                    else
                    {
                        return new APIResult { State = false, Msg = "未找到支付方式" };
                    }

                    // A failed payment result is returned as it is, with the helper's own message.
                    if (!result.State)
                    {
                        return result;
                    }

                    // result.Data arrives as an untyped object; serializing and deserializing it
                    // turns it into a CheckoutDetailModel whatever concrete type the helper
                    // produced.
                    CheckoutDetailModel model = Newtonsoft.Json.JsonConvert.DeserializeObject<CheckoutDetailModel>(Newtonsoft.Json.JsonConvert.SerializeObject(result.Data));

                    payMoneyMemo = model.Memo;
                    if (!string.IsNullOrEmpty(payMoneyMemo))
                    {
                        // A non-empty memo gets a leading "&"; an empty memo stays empty.
                        payMoneyMemo = "&" + payMoneyMemo;
                    }

                    memberinfo.Computer = ClientConfig.Current.PosNo;

                    MemberRechargeSubmitModel rechargeData = new MemberRechargeSubmitModel();
                    rechargeData.PayModeNo = model.PayModeNo;
                    rechargeData.Memo = payMoneyMemo.Trim();
                    rechargeData.BranchNo = ClientConfig.Current.BranchNo;
                    rechargeData.Computer = ClientConfig.Current.PosNo;
                    rechargeData.CurrentMember = memberinfo;
                    rechargeData.CurrentPlan = planModel;
                    rechargeData.OperID = operId;

                    // Plan values are added only when a plan was chosen. Example: realAmount 100
                    // and a plan presenting 20 give RechargeMoney 120, PresentMoney 20,
                    // RealPayMoney 100 and Point set to the plan's PresentScore.
                    rechargeData.Point = planModel == null ? 0 : planModel.PresentScore.Value;
                    rechargeData.PresentMoney = (planModel == null ? 0 : planModel.PresentAmount).TryDec();
                    rechargeData.RealPayMoney = realAmount.TryDec();
                    rechargeData.RechargeMoney = (realAmount + (planModel == null ? 0 : planModel.PresentAmount)).TryDec();

                    var operCode = string.Empty;
                    rechargeData.RedOperId = operId;

                    Logger.WriteMobileShopLog(string.Format("会员充值：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(rechargeData)));


                    var sysService = ServiceProxy.Create<IVipMember>();
                    // operCode is filled by the service and, on failure, appended to the message.
                    rechargeOk = sysService.SaveCardRechargeNew(rechargeData, ref operCode);
                    if (rechargeOk)
                    {
                        string userActionWrite = string.Empty;
                        // The log text shows amount plus the presented sum as the total and
                        // realAmount as paid, matching RechargeMoney and RealPayMoney above.
                        userActionWrite = string.Format(" 充值(赠送)金额:{0} 实付金额:{1}  备注:{2}  ",
                            amount + (planModel == null ? 0 : planModel.PresentAmount), realAmount, "移动pos3.0充值");
                        CommonService.SaveSystemLog("前台营业日志", "会员充值", userActionWrite, "", "", operId, operId);
                        return new APIResult { State = true, Msg = "充值成功" };
                    }
                    else
                    {
                        return new APIResult { State = false, Msg = "充值失败：" + operCode };
                    }
                }
                // Reached only when the member could not be loaded for this branch.
                return new APIResult { State = false, Msg = "门店会员信息验证失败，请检查会员是否能在该门店使用" };


            }
            catch (Exception ex)
            {
                // Any exception, from the right check through payment to the save, ends here and
                // is logged with Logger.Error.
                Logger.Error(ex, true);
                return new APIResult { State = false, Msg = "充值失败:" + ex.Message };
            }
        }


        /// <summary>
        /// 根据门店和会员查询券列表
        /// </summary>
        public APIResult GetTikets(string memberno, decimal adecamt)
        {
            try
            {
                IVipMember vipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                string result = vipService.GetMobileShopUseTikets(ClientConfig.Current.BranchNo, memberno, adecamt);
                if (!string.IsNullOrEmpty(result))
                {
                    return new APIResult { State = true, Data = JsonConvert.DeserializeObject<DataTable>(result) };
                }

                return new APIResult { State = true, Data = new List<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Ticket>() };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = "获取券列表错误:" + ex.Message };
            }
        }

        /// <summary>
        /// 赠菜【0914暂时都不赠卷】
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="dishnos"></param>
        /// <returns></returns>
        public APIResult GetDishFavTikets(string memberno, string dishnos)
        {
            try
            {
                IVipMember vipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                string result = vipService.GetMobileShopUseDishFavTikets(ClientConfig.Current.BranchNo, memberno, dishnos);
                if (!string.IsNullOrEmpty(result))
                {
                    return new APIResult { State = true, Data = JsonConvert.DeserializeObject<DataTable>(result) };
                }

                return new APIResult { State = true, Data = new List<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Ticket>() };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = "获取券列表错误:" + ex.Message };
            }
        }

        /// <summary>
        /// Has no try block, so an exception from NORVANIXHelper or from parsing the JSON reaches
        /// the caller. An empty reply still returns State true, with Data null and a failure
        /// message.
        /// </summary>
        public APIResult GetPointChange(string uuid, string memberno)
        {
            string resultStr = NORVANIXHelper.GetPointChange.Invoke(memberno);
            if (!string.IsNullOrEmpty(resultStr))
            {
                List<t_m_type_point_change> data = JsonConvert.DeserializeObject<List<t_m_type_point_change>>(resultStr);
                return new APIResult { State = true, Data = data };
            }
            return new APIResult { State = true, Data = null, Msg = "操作失败" };
        }



        #region 存酒管理

        /// <summary>
        /// 存酒查询
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        public APIResult GetStoringWine(string uuid, string memberNo, int pageIndex, int pageSize)
        {
            List<StoringWineModel> storingWineModels = new List<StoringWineModel>();
            try
            {
                // The cutoff is the last second of today, so deposits made earlier today fall
                // inside it.
                string date = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59";
                // type1 is passed as a ready-quoted list of the two values N and Y; cofferno is
                // passed empty.
                string type1 = "'N','Y'";
                string cofferno = "";

                var masterList = _storingWineService.MobileShopSerachProductMaster(date, type1, cofferno, memberNo);
                if (masterList != null && masterList.Rows.Count > 0)
                {
                    // Details are fetched once for all headers and matched in the loop below, so
                    // each header scans the whole detail table.
                    var resultDetial = _storingWineService.MobileShopSerachProductDetail(date, type1, cofferno, memberNo);

                    foreach (DataRow item in masterList.Rows)
                    {
                        // 主表信息封装新的对象
                        var storingWine = new StoringWineModel()
                        {
                            cofferno = item["vch_cofferno"].ToString(),
                            date = item["dt_operdate"].ToString(),
                            desc = item["vch_deposit"].ToString() + item["vch_tel"].ToString(),
                            memo = item["memo"].ToString(),
                            item = new List<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.StoringWineDetial>()
                        };

                        if (resultDetial != null)
                        {
                            foreach (DataRow itemDetial in resultDetial.Rows)
                            {
                                // Both sides are trimmed, so padded box numbers still pair up; a
                                // detail whose box has no header is not added to any group.
                                if (storingWine.cofferno.Trim() == itemDetial["vch_cofferno"].ToString().Trim())
                                {
                                    // Quantities are parsed as decimal, formatted without decimals
                                    // and parsed as int; for example "2.00" becomes 2. A quantity
                                    // or amount that is empty or not numeric throws, and the whole
                                    // query fails through the catch.
                                    storingWine.item.Add(new JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.StoringWineDetial()
                                    {
                                        IntId = Convert.ToInt32(itemDetial["Int_no"].ToString()),
                                        DishNo = itemDetial["Vch_no"].ToString(),
                                        DishName = itemDetial["vch_dishname"].ToString(),
                                        Spec = itemDetial["ch_unitno"].ToString(),
                                        SaveWineNum = Convert.ToInt32(Convert.ToDecimal(itemDetial["num_num"].ToString()).ToString("0")),//存酒数量
                                        TakeOutNum = Convert.ToInt32(Convert.ToDecimal(itemDetial["num_finish"].ToString()).ToString("0")),//可取
                                        AlreadyWineNum = Convert.ToInt32(Convert.ToDecimal(itemDetial["num_finish"].ToString()).ToString("0")),//已取
                                        ValidityDate = itemDetial["dt_validdate"].ToString(),
                                        ForecastAmount = Convert.ToDecimal(itemDetial["num_amount"].ToString()),//预计价格
                                        ActualFee = Convert.ToDecimal(itemDetial["num_realamount"].ToString()),
                                        ShouldFee = Convert.ToDecimal(itemDetial["num_receivable"].ToString()),
                                        Memo = itemDetial["memo"].ToString()
                                    });
                                }
                            }
                        }
                        storingWineModels.Add(storingWine);
                    }
                }

                //自己的酒类型
                var wineLocal = _storingWineService.GetAllWineLocal();
                //获取本地所有保存的
                ArrayList localTextArry = new ArrayList();
                ArrayList localValueArry = new ArrayList();
                if (wineLocal != null)
                {
                    // The two lists are filled in the same order, so index i gives both the name
                    // and the code of one wine type.
                    wineLocal.ForEach(item =>
                    {
                        localTextArry.Add(item.TypeName.Trim());
                        localValueArry.Add(item.TypeNo.Trim());
                    });
                }


                // date is text, so the sort follows string order; paging then works as in
                // GetTicketList, so page 1 of size 20 returns the first 20 deposits.
                storingWineModels = storingWineModels.OrderByDescending(o => o.date).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

                // Data is an anonymous object with result, textArry and valueArry.
                return new APIResult { State = true, Data = new { result = storingWineModels, textArry = localTextArry, valueArry = localValueArry } };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 取消存酒
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="productNo"></param>
        public APIResult CancelStoringWine(string uuid, string memberNo, string productNo)
        {
            string result = _storingWineService.CancelWine(productNo);
            if (result == "sucess")
            {
                return new APIResult { State = true, Msg = "取消成成功" };
            }
            return new APIResult { State = false, Msg = result };
        }


        /// <summary>
        /// 存酒保存
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="name"></param>
        /// <param name="tel"></param>
        /// <param name="cardId"></param>
        /// <param name="orderNo"></param>
        /// <param name="memo"></param>
        /// <param name="address"></param>
        /// <param name="unitNo"></param>
        /// <param name="detial"></param>
        /// <returns></returns>
        public APIResult AddStoringWine(string uuid, string name, string tel, string cardId, string orderNo, string memo, string address, string unitNo, string memberNo, string operId, List<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.StoringWineDetial> detial)
        {
            try
            {
                WineMasterModel wineMasterModel = new WineMasterModel();
                List<WineDetialModel> wineDetialModelList = new List<WineDetialModel>();

                #region wineMasterModel                                      
                wineMasterModel.vch_deposit = name;
                wineMasterModel.vch_voucherno = orderNo;
                wineMasterModel.vch_cardID = cardId;
                wineMasterModel.vch_other = "";
                wineMasterModel.vch_otherID = "";
                wineMasterModel.vch_address = address;
                wineMasterModel.vch_tel = tel;
                wineMasterModel.vch_operID = operId;
                // The master and each detail read DateTime.Now separately, so their times can
                // differ slightly.
                wineMasterModel.dt_operdate = DateTime.Now;
                wineMasterModel.memo = memo;
                wineMasterModel.vch_cofferno = string.Empty;
                wineMasterModel.ch_safedepositno = unitNo;
                wineMasterModel.memberNo = memberNo;//这个保存就新增的

                #endregion

                #region 保存明细
                // A null detial, or a ValidityDate that Convert.ToDateTime cannot read, throws and
                // is returned through the catch; num_finish is set to 0 on every new line.
                detial.ForEach(item =>
                {
                    wineDetialModelList.Add(new WineDetialModel()
                    {
                        Vch_no = item.DishNo,
                        num_num = item.SaveWineNum.ToString(),
                        num_amount = item.ForecastAmount,
                        num_receivable = item.ShouldFee,
                        num_realamount = item.ActualFee,
                        memo = item.Memo,
                        vch_operID = operId,
                        dt_operdate = DateTime.Now,
                        dt_validdate = Convert.ToDateTime(item.ValidityDate),
                        num_finish = 0,
                        Int_no = Convert.ToInt32(item.IntId),
                        spec = item.Spec
                    });
                });
                #endregion

                string msg = "";
                string result = _storingWineService.SaveWineData(wineMasterModel, wineDetialModelList, out msg);

                if (result == "sucess")
                {
                    return new APIResult { State = true, Msg = "保存成功" };
                }
                return new APIResult { State = false, Msg = result };
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 取酒
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="productNo"></param>
        /// <param name="detial"></param>
        public APIResult TakeOutStoringWine(string uuid, string productNo, string memberNo, string operId, List<JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.StoringWineDetial> detial)
        {
            try
            {
                string intId = "";
                string canNum = "";
                string getNum = "";
                string shouldAmount = "";
                string ShiJiAmount = "";

                foreach (var item in detial)
                {
                    if (item.TakeNum > 0) //找存酒详细信息
                    {
                        // Available quantity is stored minus already taken. Example: SaveWineNum 6
                        // and AlreadyWineNum 2 give 4, so a TakeNum of 3 passes and a TakeNum of 5
                        // is refused.
                        canNum = (item.SaveWineNum - item.AlreadyWineNum).ToString();
                        getNum = item.TakeNum.ToString();

                        // Zero available is checked before the quantity comparison, so an
                        // exhausted line gets its own message.
                        if (Convert.ToDecimal(canNum) == 0)
                        {
                            return new APIResult { State = false, Msg = "可取数量为零不能取酒" };
                        }
                        if (Convert.ToDecimal(getNum) > Convert.ToDecimal(canNum))
                        {
                            return new APIResult { State = false, Msg = "取酒数量不能大于可取酒的数量" };
                        }
                        if (Convert.ToDecimal(getNum) < 0)
                        {
                            return new APIResult { State = false, Msg = "取酒数量不能为负数" };
                        }
                    }
                }

                // canNum stays empty only when no line asked for more than zero, so an all-zero
                // request is refused here.
                if (string.IsNullOrEmpty(canNum))
                {
                    return new APIResult { State = false, Msg = "取酒数量不能为零" };
                }

                foreach (var item in detial.Where(o => o.TakeNum > 0))
                {
                    getNum = item.TakeNum.ToString();
                    shouldAmount = item.ShouldFee.ToString();
                    ShiJiAmount = item.ActualFee.ToString();
                    intId = item.IntId.ToString();

                    // Each call passes the deposit number, line id, quantity, actual fee and
                    // operator; only "sucess" lets the loop go on to the next line.
                    var result = _storingWineService.GetWine(productNo, intId, getNum, ShiJiAmount, operId);
                    if (result != "sucess")
                    {
                        return new APIResult { State = false, Msg = result };
                    }
                }
                return new APIResult { State = true, Msg = "操作成功" };


            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        #endregion
    }
}
