/*
 * Runs one scan-to-pay transaction from start to finish. It reads gateway URLs, merchant ids, keys
 * and a store type from bankinfo428.ini and checks them together with the caller's BankParm. It
 * then builds one sub-order, or two when branchid is 2 so the amount is split between two merchant
 * ids. The JSON body is AES-encrypted, signed with MD5 over the ciphertext, timestamp and signkey,
 * and posted to payurl. A reply status of 3 starts a polling loop against queryurl, which builds,
 * encrypts and signs a fresh query each round until a final status arrives or Config.IsCancelPay
 * is set. Each exit path reports through callBackAction, logs via GLog and returns.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RsaDemo;
using EVMETOR.UnionPay.SwiftPass;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {

        #region    大连银联扫码付款
        /// <summary>
        /// 大连银联扫码付款
        /// </summary>
        public void YUNJINGPay_ydpos(BankParm input, Act callBackAction)
        {
            GLog.WriteLog_ydpos("交易开始");
            #region
            //当前启动路径 
            string path = Application.StartupPath + "\\bankinfo428.ini";
            //判断文件是否存在 
            bool exists = File.Exists(path);
            // The file next to the executable is preferred; when it is absent the AppDomain base
            // directory path is used without a second existence check.
            if (exists)
            {
                GLog.WriteLog_ydpos("bankinfo428.ini：" + Application.StartupPath);
            }
            else
            {
                path = System.AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo428.ini";
                GLog.WriteLog_ydpos("bankinfo428.ini：" + path);
            }
            //5、获取分账比例参数
            string payScale = BankIniFileHelper.GetLocalSysParam("info", "payScale", "", path);

            // Everything below runs inside this try, so a missing JSON field, a parse error or an
            // exception from the HTTP call ends up in the catch at the bottom and is reported as a
            // failure.
            try
            {
                #region
                //2、读取payurl参数
                string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", path);
                //3、读取queryurl参数
                string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", path);
                //4、读取refundurl参数
                string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", path);
                //5、读取refundqueryurl参数
                string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", path);
                //6、读取bigPayMchId参数
                string bigPayMchId = BankIniFileHelper.GetLocalSysParam("info", "bigPayMchId", "", path);
                //7、读取payMchId参数
                string payMchId = BankIniFileHelper.GetLocalSysParam("info", "payMchId", "", path);
                //8、读取accountId参数
                string accountId = BankIniFileHelper.GetLocalSysParam("info", "accountId", "", path);
                //9、读取signkey参数
                string signkey = BankIniFileHelper.GetLocalSysParam("info", "signkey", "", path);
                //10、读取aesKey参数
                string aesKey = BankIniFileHelper.GetLocalSysParam("info", "aesKey", "", path);
                //11、读取spbill_create_ip参数
                string spbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", path);
                //11、读取businessTypeId参数  订单来源
                string businessTypeId = BankIniFileHelper.GetLocalSysParam("info", "businessTypeId", "10", path);
                //12、读取branchid参数  门店类型
                string branchid = BankIniFileHelper.GetLocalSysParam("info", "branchid", "", path);



                #endregion


                #region 数据校验
                //分账比例   需要分账金额=总金额*比例

                decimal d = 0;

                // A non-empty MerchantNo from the caller replaces the payMchId read from the ini,
                // so it is what the payMchId check and the sub-order ids below see.
                string MerchantNo = input.MerchantNo;         //商户号
                if (string.IsNullOrEmpty(MerchantNo) == false && MerchantNo != "")
                {
                    payMchId = MerchantNo;
                    GLog.WriteLog_ydpos("input.MerchantNo：" + payMchId);
                }


                //前置地址
                if (string.IsNullOrEmpty(payurl))
                {
                    // Each configuration check in this region fails fast: it reports Fail with the
                    // message plus "|" and the caller's Memo, logs it and returns before any
                    // network call is made.
                    callBackAction(PayResult.Fail, "付款失败，payurl地址为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，payurl地址为空，请检查配置文件bankinfo428.ini");
                    return;
                }
                //前置地址
                if (string.IsNullOrEmpty(queryurl))
                {
                    callBackAction(PayResult.Fail, "付款失败，queryurl为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，queryurl为空，请检查配置文件bankinfo428.ini");
                    return;
                }

                //退款地址
                if (string.IsNullOrEmpty(refundurl))
                {
                    callBackAction(PayResult.Fail, "付款失败，refundurl为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，refundurl为空，请检查配置文件bankinfo428.ini");
                    return;
                }
                //退款查询地址
                if (string.IsNullOrEmpty(refundqueryurl))
                {
                    callBackAction(PayResult.Fail, "付款失败，refundqueryurl为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，refundqueryurl为空，请检查配置文件bankinfo428.ini");
                    return;
                }

                if (string.IsNullOrEmpty(branchid))
                {
                    callBackAction(PayResult.Fail, "付款失败，门店类型branchid为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，门店类型branchid为空，请检查配置文件bankinfo428.ini");
                    return;
                }
                // Only "1", "2" or "3" pass. Only "2" splits the payment; "1" and "3" just choose
                // which merchant id the single sub-order uses.
                if (branchid != "1" && branchid != "2" && branchid != "3")
                {
                    callBackAction(PayResult.Fail, "付款失败，门店类型参数branchid配置不正确，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，门店类型参数branchid配置不正确，请检查配置文件bankinfo428.ini");
                    return;
                }


                if (string.IsNullOrEmpty(businessTypeId))
                {
                    callBackAction(PayResult.Fail, "付款失败，订单来源businessTypeId为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，订单来源businessTypeId为空，请检查配置文件bankinfo428.ini");
                    return;
                }
                //判断是否为数字
                bool iszsBT = Common.IsNumber(businessTypeId);
                // businessTypeId defaults to "10" when the ini lacks it. It must be numeric
                // because every sub-order converts it with int.Parse.
                if (iszsBT == false)
                {
                    callBackAction(PayResult.Fail, "付款失败，订单来源businessTypeId非数字,请检查配置文件bankinfo428.ini！" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，订单来源businessTypeId非数字,请检查配置文件bankinfo428.ini！");
                    return;
                }


                GLog.WriteLog("input.Memo ：" + input.Memo);
                //{123456}/{PayRate:0.85}    
                //input.Memo判断是否包含/
                string PayRateSign = string.Empty;
                string PayMemo = string.Empty;
                string[] strArrayOne;//先用“/”号分割
                string[] strArrayPayRate;//再用：分割
                // Memo may carry a split rate. For example "123456/PayRate:0.85" splits on '/'
                // into "123456" and "PayRate:0.85", and the second part is split on ':' to give
                // PayMemo "0.85". A Memo without '/' leaves PayMemo empty.
                if (input.Memo.Contains("/"))
                {
                    strArrayOne = input.Memo.Split('/');
                    if (strArrayOne.Length >= 2)
                    {
                        PayRateSign = strArrayOne[0];     //订单号
                        PayMemo = strArrayOne[1];        //memo分账比例

                        if (PayMemo.Contains("PayRate:"))
                        {
                            strArrayPayRate = PayMemo.Split(':');
                            PayMemo = strArrayPayRate[1].Trim();

                        }
                    }
                    else
                    {
                        GLog.WriteLog_ydpos("支付订单信息有误！");
                        callBackAction(PayResult.Fail, "支付订单信息有误！" + "|" + input.Memo);
                        return;
                    }

                    // Memo is cut down to the part before the first '/', so later "|" + input.Memo
                    // messages carry only that part, not the rate.
                    input.Memo = PayRateSign;
                }

                ///优先读取bankinfo文件配置的分账比例
                if (string.IsNullOrWhiteSpace(payScale) && branchid == "2")
                {
                    // Reached only for branchid 2 with no payScale in the ini, so the rate parsed
                    // from Memo is used and an empty one aborts. When the ini does hold a value,
                    // it takes precedence over the Memo rate.
                    payScale = PayMemo;//分账比例
                    if (string.IsNullOrWhiteSpace(payScale) && branchid == "2")
                    {
                        callBackAction(PayResult.Fail, "付款失败，请检查产品传的分账比例参数memo" + "|" + input.Memo);
                        GLog.WriteLog_ydpos("付款失败，请检查产品传的分账比例参数memo");
                        return;
                    }
                    GLog.WriteLog_ydpos("产品传的分账比例参数memo ：" + payScale);
                }
                else if (string.IsNullOrWhiteSpace(payScale) == false && branchid == "2")
                {
                    GLog.WriteLog_ydpos("配置文件bankinfo428.ini分账比例参数payScale ：" + payScale);
                }

                ///分账比例参数仅联营门店用  2：联营门店
                if (branchid != "2")
                {
                    // Branch types 1 and 3 clear the rate, so their success callbacks end in
                    // "FlowNo/" with nothing after the slash.
                    payScale = "";
                }

                //支付机构门店参数（custMerchId）
                //1：集团门店（bigPayMchId）
                //2：联营门店（bigPayMchId，payMchId）
                //3：商户门店（payMchId）
                //引入门店类型，用于区分集团商户、联营门店、商户
                //当为联营门店时,需要配置集团门店(bigPayMchId)、商户门店（payMchId）

                //判断分账比例非空
                if (branchid == "2")
                {

                    //判断分账比例是否为数字
                    bool isfzbl = Common.IsNumber(payScale);
                    // The rate must be numeric before decimal.Parse, and the bounds check below is
                    // exclusive. For example 0.85 passes, while 0, 1 and 1.0 are all rejected.
                    if (isfzbl == false)
                    {
                        callBackAction(PayResult.Fail, "付款失败，联营门店，分账比例非数字,请检查！" + "|" + input.Memo);
                        GLog.WriteLog_ydpos("付款失败，联营门店，分账比例非数字,请检查！");
                        return;
                    }

                    //取值0-1之间
                    d = decimal.Parse(payScale);
                    if (d <= 0 || d >= 1)
                    {
                        callBackAction(PayResult.Fail, "付款失败，联营门店，分账比例的值需在0和1之间！" + "|" + input.Memo);
                        GLog.WriteLog_ydpos("付款失败，联营门店，分账比例的值需在0和1之间！");
                        return;
                    }
                }
                //2、accountId 收银员工号
                if (string.IsNullOrEmpty(accountId))
                {
                    callBackAction(PayResult.Fail, "付款失败，accountId为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，accountId为空，请检查配置文件bankinfo428.ini");
                    return;
                }

                // bigPayMchId is required only for types 1 and 2, and payMchId only for types 2
                // and 3, matching which ids the sub-orders use.
                if (string.IsNullOrEmpty(bigPayMchId))
                {
                    if (branchid == "1" || branchid == "2")
                    {
                        callBackAction(PayResult.Fail, "付款失败，bigPayMchId为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                        GLog.WriteLog_ydpos("付款失败，bigPayMchId为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                }
                if (string.IsNullOrEmpty(payMchId))
                {
                    if (branchid == "3" || branchid == "2")
                    {
                        callBackAction(PayResult.Fail, "付款失败，payMchId为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                        GLog.WriteLog_ydpos("付款失败，payMchId为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                }
                //signkey 盐
                if (string.IsNullOrEmpty(signkey))
                {
                    callBackAction(PayResult.Fail, "付款失败，signkey为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，signkey为空，请检查配置文件bankinfo428.ini");
                    return;
                }
                //aesKey 对称密钥
                if (string.IsNullOrEmpty(aesKey))
                {
                    callBackAction(PayResult.Fail, "付款失败，aesKey为空，请检查配置文件bankinfo428.ini" + "|" + input.Memo);
                    GLog.WriteLog_ydpos("付款失败，aesKey为空，请检查配置文件bankinfo428.ini");
                    return;
                }
                #endregion

                #region 生成data明文（已加签），post提交数据给前置处理
                // The list order is kept in the request: the bigPayMchId share comes first and the
                // payMchId share second.
                List<subOrderItemsArraysInfo> subOrderItemsArraysList = new List<subOrderItemsArraysInfo>();

                //branchid=2 时为联营门店 ，需要分账
                if (branchid == "2")
                {
                    //判断  需要分账金额=总金额*比例   需要扣除的金额=总金额- 需要分账金额
                    decimal dpayScaleze = 0;     //支付的分账金额
                    decimal irefoundze = 0;      //入账金额

                    // Worked example: Amount 100.05 and d 0.85 give 85.0425, which formats to
                    // "85.04". The remainder is 100.05 − 85.04 = 15.01, so the sub-orders get 8504
                    // and 1501 cents and add up to the 10005 total sent below. The remainder is
                    // computed by subtraction from the rounded share, so nothing is lost to
                    // rounding when Amount has at most two decimals.
                    dpayScaleze = input.Amount * d;   //需分账金额
                    string SPZF = dpayScaleze.ToString("0.00");
                    //入账金额
                    irefoundze = input.Amount - decimal.Parse(SPZF);
                    // The loop runs for i = 1 and 2 only. Sub-order 1 goes to bigPayMchId with
                    // outTradeNo FlowNo+"1", and sub-order 2 goes to payMchId with FlowNo+"2".
                    for (int i = 1; i < 3; i++)
                    {
                        subOrderItemsArraysInfo subo = new subOrderItemsArraysInfo();
                        if (i == 1)
                        {
                            subo.payMchId = bigPayMchId;
                            // Convert.ToInt32 on a decimal rounds to the nearest integer with ties
                            // to even. Since SPZF already has two decimals, the ×100 value here is
                            // exact.
                            subo.totalFee = System.Convert.ToInt32(decimal.Parse(SPZF) * 100);
                            subo.profitSharing = 0;
                            subo.outTradeNo = input.FlowNo + "1";
                            subo.productName = "jalvino";
                            subo.businessTypeId = int.Parse(businessTypeId);
                        }
                        else
                        {
                            subo.payMchId = payMchId;
                            subo.totalFee = System.Convert.ToInt32(irefoundze * 100);
                            subo.profitSharing = 0;
                            subo.outTradeNo = input.FlowNo + "2";
                            subo.productName = "jalvino";
                            subo.businessTypeId = int.Parse(businessTypeId);
                        }
                        subOrderItemsArraysList.Add(subo);
                    }

                }
                else
                {
                    // Non-split stores send one sub-order for the whole amount under FlowNo+"1".
                    // Type 3 uses payMchId and type 1 uses bigPayMchId.
                    subOrderItemsArraysInfo subo = new subOrderItemsArraysInfo();
                    if (branchid == "3")
                    {
                        subo.payMchId = payMchId;
                    }
                    else
                    {
                        subo.payMchId = bigPayMchId;
                    }
                    subo.totalFee = System.Convert.ToInt32(input.Amount * 100);
                    subo.profitSharing = 0;
                    subo.outTradeNo = input.FlowNo + "1";
                    subo.productName = "jalvino";
                    subo.businessTypeId = int.Parse(businessTypeId);
                    subOrderItemsArraysList.Add(subo);
                }
                //组装上送报文的data明文，再加密（data数据加密需要按照文档给出的AES方法进行加密）
                PayBodyRequest paybody = new PayBodyRequest();
                paybody.qrCode = input.PayCode;
                paybody.combineOutTradeNo = input.FlowNo;
                // The combined totalFee is computed directly from Amount in cents, not summed from
                // the sub-orders.
                paybody.totalFee = System.Convert.ToInt32(input.Amount * 100);
                paybody.subOrderItems = subOrderItemsArraysList;
                // notifyUrl and payChannel are fixed literals; only spbillCreateIp comes from the
                // ini.
                paybody.notifyUrl = "127.0.0.1";
                paybody.payChannel = 3;
                paybody.spbillCreateIp = spbill_create_ip;

                #region  
                string pagetData2 = HttpClient.SerializeObject_new(paybody); //转换为json字符串
                GLog.WriteLog_ydpos("data明文：" + pagetData2);
                #endregion
                #endregion

                #region 银联的DATA数据加密,拼接后进行md5加签
                //生成时间戳
                string timestamp;    //时间戳
                long timestamp2;
                DateTime dtNow = DateTime.Now;
                DateTime dtStart = dtNow.ToUniversalTime();
                // The constant is the .NET tick count at the Unix epoch, and a tick is 100 ns, so
                // dividing by 10^7 gives whole seconds since the epoch in UTC. For example, a tick
                // difference of 17000000000000000 yields 1700000000.
                timestamp2 = (dtStart.Ticks - 621355968000000000) / 10000000;//当然1970的JAVA转.NET要先/10000
                timestamp = timestamp2.ToString();
                GLog.WriteLog_ydpos("时间戳：" + timestamp);



                //加密后的DATA数据（从第2步请求参数data Json格式，字符串加密）
                //W3_AES  128  ecb   ：32_AES_ECB_256_63_PKCS7Padding.txt
                string requestdata2 = Common.AesEncryptECB(pagetData2, aesKey); //素材提供AES密钥结果加密
                // Common.AesEncryptECB encrypts the plain JSON with aesKey. Only this ciphertext,
                // not the JSON, goes into the signature and the request body.
                GLog.WriteLog_ydpos("data密文：" + requestdata2);

                //MD5签名
                string sign_src = requestdata2 + timestamp + signkey;//加密MD5签名
                GLog.WriteLog_ydpos("MD5加签串：" + requestdata2);
                // The signature is the lowercase MD5 hex of ciphertext, timestamp and signkey
                // concatenated in that order. The same timestamp string is passed with it to
                // HttpReqJson.
                string sign = MD5Util.GetMD5(sign_src.ToString(), "utf-8").ToLower();
                GLog.WriteLog_ydpos("sign：" + sign);


                #endregion
                #region 拼接请求：生成http请求的json数据体,通过http接口进行对接
                #region 构建http请求的body体
                // The posted body holds only the encrypted data field. accountId, sign and
                // timestamp travel as separate arguments to HttpReqJson.
                YUNJINGMain RequestParam = new YUNJINGMain();
                RequestParam.data = requestdata2;
                #endregion
                #region 将data转为Json格式并转换为请求输入流传递过去，并post提交，取回应答报文进行验签

                string pagetData = HttpClient.SerializeObject_new(RequestParam); //转换为json字符串

                GLog.WriteLog_ydpos("请求报文：" + pagetData);
                #endregion

                #region 请求地址  url和请求参数融合
                GLog.WriteLog_ydpos("请求地址：" + payurl);
                // The raw response text is checked for emptiness first and then parsed as JSON.
                string ret = HttpClient.HttpReqJson(payurl, pagetData, 30, accountId, sign, timestamp);
                GLog.WriteLog_ydpos("响应报文：" + ret);
                #endregion
                #endregion


                #region //应答信息示  请求成功

                #region 转Json数据类型    判断读取status支付结果状态值   3.返回交易状态为"未知"的时候，需要使用查询接口定时查询 交易最终状态，开始轮询机制
                //转Json数据类型

                if (string.IsNullOrEmpty(ret))        //应答为空
                {
                    // From here on, failure messages carry "|FlowNo/payScale" instead of "|Memo",
                    // which is the same FlowNo/payScale form the success callback uses.
                    callBackAction(PayResult.Fail, "支付接口返回信息为空，付款失败" + "|" + input.FlowNo + "/" + payScale);
                    GLog.WriteLog_ydpos("支付接口返回信息为空，付款失败");
                    return;
                }
                else                   //读取应答信息，转换Json格式，取出需要字段进行判断
                {
                    GLog.WriteLog_ydpos("Json数据转换");
                    // Indexing a JObject with a missing key returns null, so a reply lacking
                    // errorCode, message, data or status throws on ToString and is reported by the
                    // catch.
                    JObject jsonin = (JObject)JsonConvert.DeserializeObject(ret.ToString());
                    //状态码
                    string errorCode = jsonin["errorCode"].ToString();   //实时响应报文状态码
                    string nresMessage = jsonin["message"].ToString();   //实时响应描述

                    //实时
                    if (string.IsNullOrEmpty(errorCode) || errorCode != "00000")
                    {
                        callBackAction(PayResult.Fail, "付款失败,银行接口返回：" + errorCode + nresMessage + "|" + input.FlowNo + "/" + payScale);
                        GLog.WriteLog_ydpos("付款失败,银行接口返回：" + errorCode + nresMessage);
                        return;
                    }


                    //读取data  反序列化
                    string data = jsonin["data"].ToString();
                    // The data field is turned back into text and parsed again as its own JSON
                    // object before status is read.
                    JObject nretdata = (JObject)JsonConvert.DeserializeObject(data.ToString());
                    //判断交易状态
                    string status = nretdata["status"].ToString();       //交易状态

                    // Status 3 starts polling, 5 is reported as success, and any other value is a
                    // failure.
                    if (status == "3")//开始轮询机制
                    {
                        #region  轮询查询交易
                        ///轮询机制（指示当前正在支付，前端需要不停发起查询）
                        long cs = 0;
                        // This loop ends in only two ways: a callback followed by return, or a
                        // break once Config.IsCancelPay is true. It has no round limit.
                        do
                        {
                            // The first query is sent right after the pay reply, and later queries
                            // are spaced 3000 ms apart.
                            if (cs != 0)
                            { Thread.Sleep(3000); }
                            GLog.WriteLog_ydpos("需要进行第" + (cs + 1).ToString() + "次轮询，开始组装查询接口数据");
                            cs = cs + 1;
                            #region  查询交易参数
                            //组装查询交易参数
                            QueryBodyRequest querybody = new QueryBodyRequest();
                            // The query identifies the order only by the same combineOutTradeNo
                            // that the pay request sent.
                            querybody.combineOutTradeNo = input.FlowNo;
                            #region

                            string pagetData2query = HttpClient.SerializeObject_new(querybody); //转换为json字符串
                            GLog.WriteLog_ydpos("data明文：" + pagetData2query);
                            #endregion
                            //生成时间戳
                            DateTime dtNow1 = DateTime.Now;
                            DateTime dtStart1 = dtNow1.ToUniversalTime();
                            // A fresh timestamp is made every round because it is part of the
                            // signed string. It overwrites the outer timestamp variable.
                            long timestamp21 = (dtStart1.Ticks - 621355968000000000) / 10000000;//当然1970的JAVA转.NET要先/10000
                            timestamp = timestamp21.ToString();
                            GLog.WriteLog_ydpos("时间戳：" + timestamp);

                            #endregion

                            #region 订单查询报文组装

                            #region //加密后的DATA数据（从第2步请求参数data Json格式，字符串加密）
                            //W3_AES  128  ecb   ：32_AES_ECB_256_63_PKCS7Padding.txt
                            string requestdataquery = Common.AesEncryptECB(pagetData2query, aesKey); //素材提供AES密钥结果加密
                            GLog.WriteLog_ydpos("data密文：" + requestdataquery);
                            #endregion

                            //MD5签名
                            string sign_srcquery = requestdataquery + timestamp + signkey;//加密MD5签名
                            GLog.WriteLog_ydpos("MD5加签串：" + requestdataquery);
                            // The query uses the same scheme as payment: AES-encrypt the JSON,
                            // then take the lowercase MD5 of ciphertext, timestamp and signkey.
                            string signquery = MD5Util.GetMD5(sign_srcquery.ToString(), "utf-8").ToLower();
                            GLog.WriteLog_ydpos("sign：" + signquery);

                            #region 拼接请求：生成http请求的json数据体,通过http接口进行对接
                            #region 构建http请求的body体
                            //查询交易的Htpp请求体
                            YUNJINGMain RequestParamquery = new YUNJINGMain();
                            RequestParamquery.data = requestdataquery;
                            #endregion
                            #region 将data转为Json格式并转换为请求输入流传递过去，并post提交，取回应答报文进行验签
                            
                            string pagetData3 = HttpClient.SerializeObject_new(RequestParamquery); //转换为json字符串
                            
                            GLog.WriteLog_ydpos("请求报文：" + pagetData3);
                            #endregion

                            #region 请求地址  url和请求参数融合
                            GLog.WriteLog_ydpos("请求地址：" + queryurl);
                            //根据queryurl发起查询+httpHead(httpclient.httpReqJson)
                            string ret2 = HttpClient.HttpReqJson(queryurl, pagetData3, 20, accountId, signquery, timestamp);
                            GLog.WriteLog_ydpos("响应报文：" + ret2);
                            #endregion
                            #endregion




                            // An empty query reply is not a failure; the round ends and the cancel
                            // check decides whether to go on.
                            if (string.IsNullOrEmpty(ret2))        //应答为空
                            {
                                GLog.WriteLog_ydpos("支付查询接口返回信息为空，继续查询");
                            }
                            else                   //读取应答信息，转换Json格式，取出需要字段进行判断
                            {
                                GLog.WriteLog_ydpos("Json数据转换");
                                JObject jsonin2 = (JObject)JsonConvert.DeserializeObject(ret2.ToString());
                                //状态码
                                string errorCodequery = jsonin2["errorCode"].ToString();   //实时响应报文状态码
                                string nresMessagequery = jsonin2["message"].ToString();   //实时响应描述

                                //实时
                                if (string.IsNullOrEmpty(errorCodequery) || errorCodequery != "00000")
                                {
                                    // A non-"00000" query code ends the transaction at once.
                                    // Unlike the other failures, this message has no "|" suffix.
                                    callBackAction(PayResult.Fail, "付款失败,银行查询接口返回：" + errorCodequery + nresMessagequery);
                                    GLog.WriteLog_ydpos("付款失败,银行查询接口返回：" + errorCodequery + nresMessagequery);
                                    return;
                                }
                                //读取data  反序列化
                                string datals = jsonin2["data"].ToString();
                                JObject nretdatals = (JObject)JsonConvert.DeserializeObject(datals.ToString());
                                //判断交易状态
                                string statusls = nretdatals["status"].ToString();       //交易状态


                                //如果如果等于3，循环查询查询状态
                                if (statusls == "3" || statusls == "1")
                                {
                                }
                                else if (statusls == "5")
                                {
                                    // Status 3 or 1 falls through the empty block to the cancel
                                    // check. Status 5 reports success with the same
                                    // FlowNo/payScale string as the direct path.
                                    callBackAction(PayResult.Success, input.FlowNo + "/" + payScale);
                                    GLog.WriteLog_ydpos("付款成功");
                                    return;
                                }
                                else//4、 其他   付款失败
                                {
                                    // Any other query status ends the transaction as a failure.
                                    // This message also has no "|" suffix.
                                    callBackAction(PayResult.Fail, "付款失败,银行接口返回status：" + statusls);
                                    GLog.WriteLog_ydpos("付款失败,银行接口返回status：" + statusls);
                                    return;
                                }
                            }
                            #endregion
                            #endregion
                            // Cancellation is checked only after a full round, so setting the flag
                            // takes effect after the current query finishes and before the next
                            // sleep.
                            if (Config.IsCancelPay)
                            { break; }

                        } while (true);
                        #endregion
                        // Reached only through the break above, after the operator set
                        // IsCancelPay.
                        GLog.WriteLog_ydpos("操作员取消交易.");
                        callBackAction(PayResult.Fail, "操作员取消了付款,请让顾客取消付款！");
                        return;
                    }
                    else if (status == "5")        //付款成功直接退出
                    {
                        callBackAction(PayResult.Success, input.FlowNo + "/" + payScale);
                        GLog.WriteLog_ydpos("付款成功");
                        return;
                    }
                    else//4、 其他   付款失败
                    {
                        // Any status other than 3 or 5 in the first reply is a final failure, and
                        // it carries the FlowNo/payScale suffix.
                        callBackAction(PayResult.Fail, "付款失败,银行接口返回status：" + status + "|" + input.FlowNo + "/" + payScale);
                        GLog.WriteLog_ydpos("付款失败,银行接口返回status：" + status);
                        return;
                    }

                }
                #endregion
                #endregion

            }
            catch (Exception exc)
            {
                // Any exception in the try is reported as Fail with its message and the Memo,
                // which is already cut to the order part if parsing reached that step.
                callBackAction(PayResult.Fail, "付款失败！" + exc.Message + "|" + input.Memo);//付款失败
                GLog.WriteLog_ydpos("执行[YUNJINGPay_ydpos]时出错" + exc.Message);
            }
        }
        #endregion

    }
}
