/*
 * Calls the member platform's POS endpoints over HTTP and turns their JSON replies into
 * KzYMemberResult objects. The constructor reads the resource, merchant, key, terminal and shop
 * values from the system parameter service, falls back to built-in defaults, may switch requestUrl
 * to a test host based on a local ini file, and stores the base request headers. Each request
 * method copies those headers, adds shopId, logs the masked headers, the body and the reply, and
 * posts to one fixed path under requestUrl; exceptions become a result with RetCode "-1".
 * CompletePay and Retrun read member and trade state that callers must set beforehand on the
 * shared instance returned by Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware.Models.Vip.KzYMember;
using EVMETOR.Middleware;
using System.IO;
using EVMETOR.Core;
using System.Windows.Forms;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Models.Pos;
using Newtonsoft.Json;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// Holds both configuration and payment state in public fields, so one instance carries a
    /// payment from member lookup through to completion or refund.
    /// </summary>
    public class KzYMemberSevices
    {
        //统一资源标识
        public string resource = "ss";
        //平台服务网关分配的商户编号
        public string merchantId = "YOUR_MERCHANT_ID";
        public string keyt = "YOUR_KEY";
        public string terminalNo = "1501";
        public string shopId = "100501";
        /// <summary>
        /// Sent as integralMoney in the CompletePay body; it stays 0 unless a caller assigns it.
        /// </summary>
        public decimal KzPayAmount = 0;
        /// <summary>
        /// Sent unchanged as PayTimeSpan by CompletePay. Retrun does not use it and sends its own
        /// timestamp instead.
        /// </summary>
        public string ConfirmPayTimeSpan = "";//确认支付返回的时间,取消交易要用到
        public string requestUrl = "203.0.113.10:8090";    //生产

        //请求头
        private Dictionary<string, string> headers = new Dictionary<string, string>();
        /// <summary>
        /// Sent as localPrePayId when CompletePay runs; the caller sets it.
        /// </summary>
        public string PaySeq = string.Empty;
        public string KzPaySeq = string.Empty;  //嗨收单后返回的流水号

        //会员信息
        public KzYMemberInfo kzYMemberModel = null;
        //会员交易信息
        public KzYMemberTradResult kzYMemberTradeModel = null;
        //会员确认支付
        public KzYMemberPayConfirmResult kzYMemberPayConfirmResult = null;
       
        
        /// <summary>
        /// Each construction reads the five settings through ISysParameterService, which costs five
        /// service calls; Current limits this to the first access.
        /// </summary>
        public KzYMemberSevices()
        {
            ISysParameterService service = ServiceProxy.Create<ISysParameterService>();
            resource = service.GetSysParmsValue("KzYVipResource");
            merchantId = service.GetSysParmsValue("KzYVipMerchantId");
            keyt = service.GetSysParmsValue("KzYVipKeyt");
            terminalNo = service.GetSysParmsValue("KzYVipTerminalNo");
            shopId = service.GetSysParmsValue("KzYVipShopId");

            // Null and empty values both fall back to the default, so a parameter stored as an
            // empty string behaves the same as a missing one.
            if (string.IsNullOrEmpty(resource)) resource = "ss";
            if (string.IsNullOrEmpty(merchantId)) merchantId = "YOUR_MERCHANT_ID";
            if (string.IsNullOrEmpty(keyt)) keyt = "YOUR_KEY";
            if (string.IsNullOrEmpty(terminalNo)) terminalNo = "1501";
            if (string.IsNullOrEmpty(shopId)) shopId = "100501";


            //配置WS地址
            #region
            if (File.Exists(Application.StartupPath + @"\Data\HidePara.ini"))
            {
            
                // Only a WSTest value of TRUE, in any letter case and with surrounding spaces
                // allowed, selects the test host. A missing key yields the default "false", and
                // without the ini file the production requestUrl is kept.
                string isTestVal = IniFileHelper.GetLocalSysParam("para", "WSTest", "false", Application.StartupPath + @"\Data\HidePara.ini");
                if (isTestVal.ToUpper().Trim() == "TRUE")
                {
                    requestUrl = "203.0.113.11:8088";
                }
            }
            #endregion

            // The headers are filled after the fallbacks so they carry the final values; each key
            // is added once per instance.
            headers.Add("resource",resource);
            headers.Add("merchantId",merchantId);
            headers.Add("keyt",keyt);
        }

        /// <summary>
        /// 日志中隐藏密钥
        /// </summary>
        private string MaskKey(string text)
        {
            // Returning early also avoids calling string.Replace with an empty keyt, which throws.
            // Every occurrence of the key in the text becomes six asterisks. This matters because
            // the CompletePay and Retrun bodies carry the key in their Key property.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(keyt)) return text;
            return text.Replace(keyt, "******");
        }

        /// <summary>
        /// 根据手机号查询会员信息
        /// </summary>
        /// <returns></returns>
        public KzYMemberResult<KzYMemberInfo> QueryMemberInfo(string args)
        {
            // args is the ready-made JSON body and is passed straight through. On RetCode "0", the
            // Name from the reply is copied into MemberName; replies with other codes are returned
            // untouched. A reply that deserializes to null, or a "0" reply without Result, throws
            // inside the try and comes back as RetCode "-1".
            try
            {
                // The same copy-then-add-shopId step opens every request method below. Because the
                // loop iterates over headers.Keys, every TryGetValue lookup succeeds.
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                foreach (string key in headers.Keys)
                {
                    string val = "";
                    headers.TryGetValue(key, out val);
                    dicHeader.Add(key, val);
                }
                dicHeader.Add("shopId", shopId);
                Logger.KzYMemberLogManager("查询会员请求头信息："+MaskKey(JsonConvert.SerializeObject(dicHeader)));
                Logger.KzYMemberLogManager("查询会员请参数："+args);
                string result = WebHelper.PostInovkeByKzYQuery(dicHeader, args,"http://" + requestUrl + "/kzPlatformPos/posManageCtrl/queryMemberInfoByPos");
                Logger.KzYMemberLogManager("查询会员返回结果：" + result);
                KzYMemberResult<KzYMemberInfo> memberResult = JsonConvert.DeserializeObject<KzYMemberResult<KzYMemberInfo>>(result);
                if (memberResult.RetCode == "0")
                {
                    memberResult.Result.MemberName = memberResult.Result.Name;
                }
                return memberResult;
            }
            catch (Exception ex)
            {

                Logger.Error(ex, true);
                return new KzYMemberResult<KzYMemberInfo>() { 
                RetCode="-1",
                ResultMsg = "系统错误:"+ex.Message
                };
            }
        }
      

        /// <summary>
        /// 会员验证码验证
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
      public  KzYMemberResult<KzYMemberCheckPwd> MemberCheckCode(string args)
        {
            // Returns the deserialized reply as is, without checking RetCode; callers must inspect
            // it.
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                foreach (string key in headers.Keys)
                {
                    string val = "";
                    headers.TryGetValue(key, out val);
                    dicHeader.Add(key, val);
                }
                dicHeader.Add("shopId", shopId);
                Logger.KzYMemberLogManager("会员验证码请求头信息：" + MaskKey(JsonConvert.SerializeObject(dicHeader)));
                Logger.KzYMemberLogManager("会员验证码请参数："+args);
                string result = WebHelper.PostInovkeByKzYQuery(dicHeader, args, "http://" + requestUrl + "/kzPlatformPos/posManageCtrl/checkCusPayPassword");
                Logger.KzYMemberLogManager("会员验证码返回："+result);
                KzYMemberResult<KzYMemberCheckPwd> memberCheckPwd = JsonConvert.DeserializeObject<KzYMemberResult<KzYMemberCheckPwd>>(result);
                return memberCheckPwd;
            }
            catch (Exception ex)
            {

                Logger.Error(ex, true);
                return new KzYMemberResult<KzYMemberCheckPwd>()
                {
                    RetCode = "-1",
                    ResultMsg = "系统错误:" + ex.Message
                };
            }
        }

        /// <summary>
        /// 推送交易
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public KzYMemberResult<KzYMemberTradResult> CommitBuyGoodsListByPos(string args)
        {
        
            // Here the header copy sits before the try. Only the logging, the post and the
            // deserialization are covered by the RetCode "-1" fallback.
            Dictionary<string, string> dicHeader = new Dictionary<string, string>();
            foreach (string key in headers.Keys)
            {
                string val = "";
                headers.TryGetValue(key, out val);
                dicHeader.Add(key, val);
            }
            dicHeader.Add("shopId", shopId);
            try
            {
                Logger.KzYMemberLogManager("会员推送交易请求头信息："+MaskKey(JsonConvert.SerializeObject(dicHeader)));
                Logger.KzYMemberLogManager("会员推送交易请参数：" + args);
                string result = WebHelper.PostInovkeByKzYQuery(dicHeader, args, "http://" + requestUrl + "/kzPlatformPos/posManageCtrl/pushBuyGoodsListByPos");
                Logger.KzYMemberLogManager("会员推送交易返回结果：" +result);
                KzYMemberResult<KzYMemberTradResult> memberTradResult = JsonConvert.DeserializeObject<KzYMemberResult<KzYMemberTradResult>>(result);
                return memberTradResult;
            }
            catch (Exception ex)
            {

                Logger.Error(ex, true);
                return new KzYMemberResult<KzYMemberTradResult>()
                {
                    RetCode = "-1",
                    ResultMsg = "系统错误:" + ex.Message
                };
            }
        }


        /// <summary>
        /// 确认支付
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public KzYMemberResult<KzYMemberPayConfirmResult> ConfirmPay(string args)
        {
            // Returns the reply without checking RetCode. Nothing here stores the reply in
            // kzYMemberPayConfirmResult, so a caller must assign that field before calling
            // CompletePay.
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                foreach (string key in headers.Keys)
                {
                    string val = "";
                    headers.TryGetValue(key, out val);
                    dicHeader.Add(key, val);
                }
                dicHeader.Add("shopId", shopId);
                Logger.KzYMemberLogManager("会员确认支付请求头信息："+MaskKey(JsonConvert.SerializeObject(dicHeader)));
                Logger.KzYMemberLogManager("会员确认支付请参数：" + args);
                string result = WebHelper.PostInovkeByKzYQuery(dicHeader, args, "http://" + requestUrl + "/kzPlatformPos/posManageCtrl/comfirmPosPayByPos");
                Logger.KzYMemberLogManager("会员确认支付返回结果：" +result);
                KzYMemberResult<KzYMemberPayConfirmResult> confirmResult = JsonConvert.DeserializeObject<KzYMemberResult<KzYMemberPayConfirmResult>>(result);
                return confirmResult;
            }
            catch (Exception ex)
            {

                Logger.Error(ex, true);
                return new KzYMemberResult<KzYMemberPayConfirmResult>()
                {
                    RetCode = "-1",
                    ResultMsg = "系统错误:" + ex.Message
                };
            }
        }
        /// <summary>
        /// 卡券预核销
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public KzYMemberResult<object> CouponUsePayByPos(string args)
        {
            // The reply's Result is typed as object, so its content is left as whatever Json.NET
            // produces for it.
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                foreach (string key in headers.Keys)
                {
                    string val = "";
                    headers.TryGetValue(key, out val);
                    dicHeader.Add(key, val);
                }
                dicHeader.Add("shopId", shopId);
                Logger.KzYMemberLogManager("会员卡券预核销请求头信息：" + MaskKey(JsonConvert.SerializeObject(dicHeader)));
                Logger.KzYMemberLogManager("会员卡券预核销请参数：" +args);
                string result = WebHelper.PostInovkeByKzYQuery(dicHeader, args, "http://" + requestUrl + "/kzPlatformPos/posManageCtrl/couponUsePayByPos");
                Logger.KzYMemberLogManager("会员卡券预核销返回结果：" +result);
                KzYMemberResult<object> confirmResult = JsonConvert.DeserializeObject<KzYMemberResult<object>>(result);
                return confirmResult;
            }
            catch (Exception ex)
            {

                Logger.Error(ex, true);
                return new KzYMemberResult<object>()
                {
                    RetCode = "-1",
                    ResultMsg = "系统错误:" + ex.Message
                };
            }
        }
      
        /// <summary>
        /// 会员交易完成，传入的参数：payType 0:现金支付  1:微信  2:支付宝  3:中行  4:代金券 5:挂账 6:会员103 7:会员还款  8:厅房消费金额  9:赠送金 /桌台抵扣金额 11:微信会员全额付款  131积分抵扣金额
        /// </summary>
        /// <returns></returns>
      public  KzYMemberResult<object> CompletePay(string payType,OrderMasterModel order)
        {
            // Unlike the other calls, this method builds its own body instead of taking args. It
            // needs kzYMemberModel, kzYMemberTradeModel and kzYMemberPayConfirmResult all set.
            // Otherwise it returns RetCode "2" without sending anything, which keeps that case
            // apart from the "-1" used for exceptions. The pay amount comes from
            // order.CalcuateCostAmount(). payKey and payFlowId come from the trade model, not from
            // the KzPaySeq field.
            try
            {
                // These three stay null, and Json.NET writes them as null properties by default,
                // so the body always carries assistantPercent, sitable and werStationDict.
                object AssistantPercent = null;  //辅助提点
                object werStationDict = null;//服务工位Id
                object siTable = null;

                if (kzYMemberModel != null && kzYMemberTradeModel != null && kzYMemberPayConfirmResult != null)
                {
                    Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                    foreach (string key in headers.Keys)
                    {
                        string val = "";
                        headers.TryGetValue(key, out val);
                        dicHeader.Add(key, val);
                    }
                    dicHeader.Add("shopId", shopId);
                    var KzYMemberArgs = new
                    {
                        payKey = this.kzYMemberTradeModel.PayKey,
                        payFlowId = this.kzYMemberTradeModel.KzPaySeq,
                        payTotalAmount = order.CalcuateCostAmount(),
                        integralMoney = KzPayAmount,
                        payType = payType,
                        localPrePayId = PaySeq,
                        memberId = kzYMemberModel.MemberId,
                        terno = terminalNo,
                        shopId = shopId,
                        appId = this.merchantId,
                        Key = this.keyt,
                        chOperID = Singleton<OperatorModel>.Instance.VchOperID,
                        Cenverted_Flag = "0",    //是否完成积分兑换 0:未完成 1:完成
                        PayTimeSpan = ConfirmPayTimeSpan,  //确认支付返回的时间,取消交易要用到
                        RevenuePoints = "1",      //实收积分
                        assistantPercent = AssistantPercent,
                        sitable = siTable,
                        werStationDict = werStationDict

                    };
                    Logger.KzYMemberLogManager("会员完成交易/取消交易请求头信息："+MaskKey(JsonConvert.SerializeObject(dicHeader)));
                    // The body includes keyt as Key, so it goes through MaskKey before being
                    // logged.
                    Logger.KzYMemberLogManager("会员完成交易/取消交易请参数：" + MaskKey(JsonConvert.SerializeObject(KzYMemberArgs)));
                    string result = WebHelper.PostInovkeByKzYQuery(dicHeader, JsonConvert.SerializeObject(KzYMemberArgs), "http://" + requestUrl + "/kzPlatformPos/posManageCtrl/posPayCompleteByPos");
                    Logger.KzYMemberLogManager("会员完成交易/取消交易返回结果：" +result);
                    KzYMemberResult<object> confirmResult = JsonConvert.DeserializeObject<KzYMemberResult<object>>(result);
                    return confirmResult;
                }
                return new KzYMemberResult<object>()
                {
                    RetCode = "2",
                    ResultMsg = "系统错误:没有找到相关会员信息和交易信息"
                };
            }
            catch (Exception ex)
            {

                Logger.Error(ex, true);
                return new KzYMemberResult<object>()
                {
                    RetCode = "-1",
                    ResultMsg = "系统错误:" + ex.Message
                };
            }
        }

        /// <summary>
        /// 会员退单,paySeq,KzPaySeq,payAmount为原始交易流水
        /// </summary>
        /// <param name="checkOutModel"></param>
        /// <param name="order"></param>
        /// <param name="paySeq"></param>
        /// <param name="kzPaySeq"></param>
        /// <param name="payAmount"></param>
        /// <returns></returns>
       public string Retrun(CheckoutMasterModel checkOutModel, OrderMasterModel order,string paySeq,string kzPaySeq,decimal payAmount)
        {
           // Runs a two-step refund. The first post sends the original sequence numbers, the
           // amount and one goods line. Only a RetCode "0" reply leads to the confirm post, which
           // uses the PayKey from that reply. The literal "Sucess" is returned only when both
           // steps return "0". Otherwise the method returns the failing step's ResultMsg, a
           // missing-member message, or an exception message prefixed with 系统错误, so callers must
           // compare against "Sucess" exactly as spelled.
           try
           {
               if (this.kzYMemberModel != null)
               {
                   // Builds a 14-digit yyyyMMddHHmmss stamp; the same stamp goes into both steps
                   // as PayTimeSpan.
                   string systemDate = DateTime.Now.ToString("yyyyMMdd") + DateTime.Now.ToString("HHmmss");

                   Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                   foreach (string key in headers.Keys)
                   {
                       string val = "";
                       headers.TryGetValue(key, out val);
                       dicHeader.Add(key, val);
                   }
                   dicHeader.Add("shopId", shopId);

                   List<KzYMemberTradGoods> listGoods = new List<KzYMemberTradGoods>();
                   // Only the first dish of the first table is sent, with Num 1, the whole order
                   // cost as AllPrice and checkOutModel.Due as DiscountPrice. An order with no
                   // tables or no dishes throws here, and the exception message is returned.
                   OrderDishModel dish = order.Tables[0].OrderDishes.FirstOrDefault();
                   listGoods.Add(new KzYMemberTradGoods()
                   {
                       GoodsId = dish.ChDishno,
                       Assistant = Singleton<OperatorModel>.Instance.VchOperID,
                       GoodsName = dish.ChDishName,
                       GrandId = dish.Dish.ChSeriesno,
                       ClasssId = dish.Dish.ChTypeno,
                       Num = 1,
                       AllPrice = order.CalcuateCostAmount(),
                       DiscountPrice = checkOutModel.Due,
                       VipPrice = 0,
                       GPrice = 0,
                       Discountflag = "0"

                   });
                   //参数完成第一次退单申请
                   var returenPayArgs = new
                   {
                       OPaySeq = paySeq,
                       OKzPaySeq = kzPaySeq,
                       OPayAmount = payAmount,
                       goodsListRepeal = listGoods,
                       terno = terminalNo,
                       shopId = shopId,
                       appId = this.merchantId,
                       Key = this.keyt,
                       chOperID = Singleton<OperatorModel>.Instance.VchOperID,
                       Cenverted_Flag = "0",    //是否完成积分兑换 0:未完成 1:完成
                       PayTimeSpan = systemDate,  //确认支付返回的时间,取消交易要用到
                       RevenuePoints = "1"      //实收积分
                   };
                   Logger.KzYMemberLogManager("会员提交退款信息请求头信息：" +MaskKey(JsonConvert.SerializeObject(dicHeader)));
                   Logger.KzYMemberLogManager("会员提交退款信息请参数："+MaskKey(JsonConvert.SerializeObject(returenPayArgs)));
                   string result = WebHelper.PostInovkeByKzYQuery(dicHeader, JsonConvert.SerializeObject(returenPayArgs), "http://" + requestUrl + "/kzPlatformPos/posManageCtrl/loadRepealPayListByPos");
                   Logger.KzYMemberLogManager("会员提交退款信息返回结果：" +result);
                   KzYMemberResult<KzYMemberReturnResult> returnResult = JsonConvert.DeserializeObject<KzYMemberResult<KzYMemberReturnResult>>(result);
                    //交易退款二次申请，确认退款
                   if (returnResult.RetCode == "0")
                   {
                       object siTable = null;
                       // The confirm body takes OPaySeq from the first reply's PayKey and keeps
                       // the original local sequence as OLocalPaySeq. payType is fixed at "-2",
                       // and goodsList is sent as an empty array.
                       var returenPayConfirmArgs = new
                       {
                           OPaySeq = returnResult.Result.PayKey,
                           OLocalPaySeq = paySeq,
                           OKzPaySeq = kzPaySeq,
                           OPayAmount = payAmount,
                           payType = "-2",
                           terno = terminalNo,
                           shopId = shopId,
                           appId = this.merchantId,
                           Key = this.keyt,
                           chOperID = Singleton<OperatorModel>.Instance.VchOperID,
                           Cenverted_Flag = "0",    //是否完成积分兑换 0:未完成 1:完成
                           PayTimeSpan = systemDate,  //确认支付返回的时间,取消交易要用到
                           RevenuePoints = "1",      //实收积分
                           sitable = siTable,
                           goodsList = new List<object>()
                       };
                       Logger.KzYMemberLogManager("会员确认退款信息请求头信息："+MaskKey(JsonConvert.SerializeObject(dicHeader)));
                       Logger.KzYMemberLogManager("会员确认退款信息请参数："+MaskKey(JsonConvert.SerializeObject(returenPayConfirmArgs)));
                       string result1 = WebHelper.PostInovkeByKzYQuery(dicHeader, JsonConvert.SerializeObject(returenPayConfirmArgs), "http://" + requestUrl + "/kzPlatformPos/posManageCtrl/posConfirmRepealPayByPos");
                       Logger.KzYMemberLogManager("会员确认退款信息返回结果："+result1);
                       KzYMemberResult<object> returnResult1 = JsonConvert.DeserializeObject<KzYMemberResult<object>>(result1);
                       // Only RetCode "0" counts as success; any other code returns the ResultMsg
                       // of the confirm reply.
                       if (returnResult1.RetCode == "0")
                       {
                           return "Sucess";
                       }
                       else
                       {
                           return returnResult1.ResultMsg;
                       }
                   }
                   else
                   {
                       return returnResult.ResultMsg;
                   }
               }
               // Reached when kzYMemberModel is null; no request is sent.
               return "系统错误:没有找到相关会员信息";

           }
           catch (Exception ex)
           {

               Logger.Error(ex, true);
               return "系统错误:" + ex.Message;
           }
        }


       /// <summary>
       /// Returns one shared instance and creates it on first access, when
       /// Singleton&lt;KzYMemberSevices&gt;.Instance is null. Because the member and trade fields
       /// live on that instance, state set by one caller is seen by every later one.
       /// </summary>
       public static KzYMemberSevices Current
       {

           get
           {
               if (Singleton<KzYMemberSevices>.Instance == null)
                   Singleton<KzYMemberSevices>.Instance = new KzYMemberSevices();
               return Singleton<KzYMemberSevices>.Instance;
           }

       }
    }
}
