/*
 * Wraps the KzMemberPay PaymentMethod for a POS client and exposes most operations twice: a
 * string-and-out-parameter form for PB callers and a model-based form for .NET callers, with
 * logging around the calls. Checkout combines the library with the platform. Order lines are
 * either parsed from delimited strings by AddDish and AddDishMemo (business model "2") or fetched
 * by desk and order number. They are then uploaded to obtain a task number, paid through the
 * library, re-queried by that task number and pushed as the final settlement. ChargeBack runs the
 * reverse-checkout notice and query in the same two-step way. Parsed lines are kept in instance
 * fields between calls, so AddDish and AddDishMemo must run on the same instance before a
 * business-model-"2" StartPay.
 */
using KzMemberPay.Command;
using KzMemberPay.Model;
using Newtonsoft.Json;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.AsyncBusiness;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JalviNo.Dinner.WCT3.KZClientService.OffLineBusiness
{
    public class PaymentMethod
    {
        //调用中间件的 KzMemberPay.dll 
        KzMemberPay.Command.PaymentMethod method;

        /// <summary>
        /// 初始化一个 KeZhiOrderPushBody 对象。
        /// 初始化一个 List&lt;ReturnOrderDetailInfo&gt; 对象，用于存储订单执行结果。
        /// </summary>
        KeZhiOrderPushBody _body;
        /// <summary>
        /// Each AddDish call replaces this list, and StartPay reads it in business model "2". It
        /// stays null until AddDish has run.
        /// </summary>
        List<ReturnOrderDetailInfo> _list;  //订单执行结果
        /// <summary>
        /// Each AddDishMemo call replaces this list, and it is read together with _list when
        /// StartPay builds the order in business model "2".
        /// </summary>
        List<ReturnOrderMemo> _memos;   //订单备注

        public PaymentMethod()
        {
            // Each instance creates its own library object and starts the client logger.
            method = new KzMemberPay.Command.PaymentMethod();
            _body = new KeZhiOrderPushBody();
            ClientLogger.Init();
        }

        #region 初始参数
        #region PB
        /// <summary>
        /// PB参数初始化
        /// </summary>
        /// <param name="fShopCode">客至密钥</param>
        /// <param name="fOptFlag">渠道ID</param>
        /// <param name="ret">调用结果</param>
        public void PayLogin(string fShopCode, string fOptFlag, out string ret)
        {
            ret = string.Empty;
            // A null or empty key returns this message at once, without logging and without
            // calling the library.
            if (string.IsNullOrEmpty(fShopCode))
            {
                ret = "客至密钥不能为空";
                return;
            }
            ClientLogger.Info($"pb PayLogin：fShopCode:{fShopCode} fOptFlag:{fOptFlag}");
            // The library overwrites ret with its own reply, and that reply is what the caller
            // receives.
            method.PayLogin(fShopCode, fOptFlag, out ret);
            ClientLogger.Info($"pb PayLogin返回：ret:{ret} ");
        }
        #endregion

        #region .Net
        /// <summary>
        /// .Net参数初始化
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns></returns>
        public PayLoginRet PayLogin(PayLogin model)
        {
            ClientLogger.Info($".net PayLogin：model:{JsonConvert.SerializeObject(model)} ");
            // The .NET overload has no key check. The model goes straight to the library, and the
            // result is returned unchanged.
            var result = method.PayLogin(model);
            ClientLogger.Info($".net PayLogin返回：result:{JsonConvert.SerializeObject(result)} ");
            return result;
        }
        #endregion
        #endregion

        #region 取桌台信息
        #region PB
        public void PrintDeskNo(string fShopCode, string cusCode, string cusType, string deskName, string fOptFlag, out string ret)
        {
            ClientLogger.Info($"pb PrintDeskNo：fShopCode:{fShopCode} cusCode:{cusCode} cusType:{cusType} deskName:{deskName} fOptFlag:{fOptFlag}");
            ret = string.Empty;
            // There is no validation here. Whatever the library writes to ret is returned to the
            // PB caller.
            method.PrintDeskNo(fShopCode, cusCode, cusType, deskName, fOptFlag, out ret);
            ClientLogger.Info($"pb PrintDeskNo返回：ret:{ret} ");
        }
        #endregion

        #region .net
        /// <summary>
        /// 取桌台信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public PrintdeskResult PrintDeskNo(PrintdeskSend model)
        {
            ClientLogger.Info($".net PrintDeskNo model:{JsonConvert.SerializeObject(model)} ");
            var result = method.PrintDeskNo(model);
            ClientLogger.Info($".net PrintDeskNo返回 result:{JsonConvert.SerializeObject(result)} ");
            return result;
        }
        #endregion
        #endregion

        #region 参数初始化
        /// <summary>
        /// 餐厅信息设置接口
        /// </summary>
        /// <param name="shopId"></param>
        public void InitForPB(string shopId, string DataSource, string InitialCatalog, string UserID, string Password)
        {
            // Only the password is masked in this log. Shop id, data source, catalog and user id
            // are written as given.
            ClientLogger.Info($"pb InitForPB：shopId:{shopId} DataSource:{DataSource} InitialCatalog:{InitialCatalog} UserID:{UserID} Password:***");
            string path = string.Empty;
            try
            {
                string assemblyFileName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                ClientLogger.Info($"获取到当前执行dll路径 :{assemblyFileName}");
                // CodeBase is a file URI. Taking UriBuilder.Path and passing it through
                // UnescapeDataString turns it into a local path, so escaped characters such as
                // spaces come back as themselves.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                var codeBasePath = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
                ClientLogger.Info($"获取到当前执行路径 :{codeBasePath}");

                DirectoryInfo binInfo = new DirectoryInfo(codeBasePath);//指定工作目录
                string curDir = binInfo.Parent.FullName;
                ClientLogger.Info($"获取到上级路径 :{curDir}");
            }
            catch (Exception ex)
            {
                ClientLogger.Info($"删文件报错了：{ex.ToString()}");
                if (File.Exists(path))
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch (Exception ex2)
                    {
                        ClientLogger.Info($"更新名称报错了：{ex2.ToString()}");

                    }
                }
            }
            // This runs after the try/catch, so the shop and database settings are applied even
            // when the path logging above threw.
            ClientHelper.InitForRest8(shopId, DataSource, InitialCatalog, UserID, Password);
        }

        /// <summary>
        /// 添加菜品 strDish:
        /// SELECT DETAILS."ch_billno"
        //         ,DETAILS."ch_tableno"
        //         ,DETAILS."ch_dishno"
        //         ,DETAILS."ch_dishname"
        //         ,' '                                                             "vch_spec"
        //         ,DETAILS."ch_typeno"
        //         ,' '                                                             "vch_typename"
        //         ,DETAILS."num_num"
        //         ,DETAILS."num_price"                                             "num_price2"
        //         ,DETAILS."num_price_add"
        //         ,DETAILS."int_person"
        //         ,' '                                                             "vch_spec_memo"
        //         ,' '                                                             "ch_waiterno"
        // 0~3  ch_billno;ch_tableno;ch_dishno;ch_dishname
        //         ,' '                                                             "ch_typename"    --辣度
        // 4~6  vch_spec;ch_typeno;vch_typename
        //         ,(date_format(DETAILS."last_time", '%Y-%m-%d %h:%i:%S'))         "kd_date"
        // 7~8  num_num;num_price2;
        //         ,A."xw_orderno"                                                  "kzorderno"
        //         ,DETAILS."int_flowid"                                            "kz_flowid"
        // 9~12 num_price_add;int_person;vch_spec_memo;int_flowid;
        //         ,A."feleorderno"                                                 "fTicketSplitMoneyOfPos"
        // 13~16 kd_date;int_flowid:int_id;kzorderno;fTicketSplitMoneyOfPos;
        //         ,DETAILS."item_id"                                               "ch_presentflag"
        //         ,DETAILS."item_id"                                               "fIsOnlineCanMofifyPrice"
        // 17~18;ch_presentflag;fIsOnlineCanMofifyPrice;
        /// </summary>
        /// <param name="strDish">dish||dish||......dish||</param>
        public void AddDish(string strDish)
        {
            ClientLogger.Info($" AddDish  :{strDish}   ");
            // Dishes from earlier calls are discarded. A later StartPay in business model "2" sees
            // only the set from the last call.
            _list = new List<ReturnOrderDetailInfo>();
            // Splitting "a||b||" on a single '|' yields empty entries between and after the
            // records. Those entries have fewer than 20 '^' fields and are skipped below.
            string[] tempArray = strDish.Split(new char[] { '|' });
            if (tempArray.Length == 0)
            {
                return;
            }

            foreach (var item in tempArray)
            {
                string[] temp2Array = item.Split(new char[] { '^' });
                // A record needs at least 20 fields (indexes 0 to 19), and shorter ones are
                // dropped silently. Index 12 is never read, and ch_type is always "2" whatever the
                // input.
                if (temp2Array.Length == 0 || temp2Array.Length < 20)
                {
                    continue;
                }

                var model = new ReturnOrderDetailInfo();
                model.ch_billno = temp2Array[0];
                model.ch_tableno = temp2Array[1];
                model.ch_dishno = temp2Array[2];
                model.ch_dishname = temp2Array[3];
                model.vch_spec = temp2Array[4];
                model.ch_typeno = temp2Array[5];
                model.vch_typename = temp2Array[6];
                // Numeric fields go through Convert, which throws on empty or non-numeric text.
                // There is no catch in this method, so one bad record aborts the call and leaves
                // _list holding only the records parsed before it.
                model.num_num = Convert.ToDecimal(temp2Array[7]);
                model.num_price2 = Convert.ToDecimal(temp2Array[8]);
                model.num_price_add = Convert.ToDecimal(temp2Array[9]);
                model.int_person = Convert.ToInt32(temp2Array[10]);
                model.vch_billmemo = temp2Array[11];
                model.ch_type = "2";
                model.kd_date = temp2Array[13];
                model.kz_flowid = temp2Array[14];
                model.int_id = Convert.ToInt32(temp2Array[15]);
                model.kzorderno = temp2Array[16];
                model.num_price_add_tmp = 0;
                model.ch_presentflag = temp2Array[18];
                model.fIsOnlineCanMofifyPrice = temp2Array[19];
                // Index 17 is the POS split amount, and it is stored negated below.
                decimal dishSplitMoney = Convert.ToDecimal(temp2Array[17]);
                // Example: num 2, price 15.5 and add 3 give 2 × 15.5 + 3 = 34. With ch_presentflag
                // "Y" the line amount is 0 whatever the price.
                model.num_amt = model.ch_presentflag == "Y" ? 0m : model.num_num * model.num_price2 + model.num_price_add;
                model.fTicketSplitMoneyOfPos = -dishSplitMoney;
                // int_flowid is copied from int_id (index 15), so index 14 only feeds kz_flowid.
                model.int_flowid = model.int_id;
                // Field 20 is optional. When present it fills fLineSuitFlag, which marks a
                // sub-dish, and without it the flag keeps its default.
                if (temp2Array.Length >= 21)
                {
                    model.fLineSuitFlag = temp2Array[20];   //是否为子菜
                }
                _list.Add(model);
            }
            return;
        }

        /// <summary>
        ///耗材信息 strMemo:
        ///SELECT a."ch_billno", b."vch_tableno", a."int_flowid", a."memo_no", c."vch_memo"
        //       ,a."honor_flag", a."num_money", a."num_num"
        //       ,(SELECT COUNT(*) FROM table b where b.ch_state = '0' and b.ch_billno = a.ch_billno) "num_all"
        // ignore 7      
        //       ,'s:Order/s:memos/s:MemoItem/s:memo_no'   "memo_no"
        //       ,'s:Order/s:memos/s:MemoItem/s:memo_name' "memo_name"
        // 0~5 ch_billno;vch_tableno;int_flowid;memo_no;vch_memo
        //       ,'s:Order/s:ch_tableno'                  "ch_tableno"
        //       ,'s:Order/s:memos/s:MemoItem/s:int_id'   "int_id"
        // 6 int_id;
        //       ,'s:Order/s:memos/s:MemoItem/s:memo_num'   "memo_num"
        // 7 memo_num;
        //       ,'s:Order/s:memos/s:MemoItem/s:memo_price' "memo_price"
        // 8 memo_price;
        /// </summary>
        /// <param name="strMemo">memo||memo||......memo||</param>
        public void AddDishMemo(string strMemo)
        {
            ClientLogger.Info($" AddDishMemo  :{strMemo} ");
            // Memos from earlier calls are discarded, in the same way as the dish list.
            _memos = new List<ReturnOrderMemo>();
            string[] tempArray = strMemo.Split(new char[] { '|' });
            if (tempArray.Length == 0)
            {
                return;
            }
            foreach (var memoItem in tempArray)
            {
                string[] temp2Array = memoItem.Split(new char[] { '^' });
                // A record needs at least 7 '^' fields, and extra fields are ignored. Index 2
                // fills int_id. As with dishes, a non-numeric number field throws out of the
                // method.
                if (temp2Array.Length == 0 || temp2Array.Length < 7)
                {
                    continue;
                }
                var model = new ReturnOrderMemo();
                model.ch_billno = temp2Array[0];
                model.ch_tableno = temp2Array[1];
                model.int_id = Convert.ToInt32(temp2Array[2]);
                model.memo_no = temp2Array[3];
                model.memo_name = temp2Array[4];
                model.memo_num = Convert.ToDecimal(temp2Array[5]);
                model.memo_price = Convert.ToDecimal(temp2Array[6]);
                // Example: a memo_num parsed as 0 becomes 1, so a memo with no quantity counts
                // once. Negative values are kept as parsed.
                if (model.memo_num == 0)
                {
                    model.memo_num = 1;
                }
                _memos.Add(model);
            }
        }
        #endregion

        #region 发起支付
        #region PB
        public void StartPay(string fOperName, string fOperCode, string fCusCode, string fCusName, string fCusPhone, long fFee, long fFeeAll, string fOrderNum, string fThirdOrderNum, string fShopCode, string fDeskNo, string fOptFlag, string fBusinessModel, out string ret)
        {
            try
            {
                ClientLogger.Info($"pb StartPay  Start ");
                ret = string.Empty;
                ClientLogger.Info($"pb AddOrder：fOperName:{fOperName}\r\n fOperCode:{fOperCode}\r\n fCusCode:{fCusCode}\r\n fCusName:{fCusName}\r\n fCusPhone:{fCusPhone}\r\n fFee:{fFee}\r\n fFeeAll:{fFeeAll}\r\n fOrderNum:{fOrderNum}\r\n fThirdOrderNum:{fThirdOrderNum}\r\n  fShopCode:{fShopCode}\r\n  fDeskNo:{fDeskNo}\r\n  fOptFlag:{fOptFlag}\r\n   fBusinessModel:{fBusinessModel}\r\n   ");
                // A fresh library payment object is set up before any order data is fetched, on
                // every PB payment.
                CreatePaymentMethod();
                string taskId = string.Empty;//获取推送到客至的任务ID
                ClientLogger.Info($"pb CreatePaymentMethod 完成 ");
                var result = new APIResult();

                //结帐订单信息服务
                if (fBusinessModel == "2")//快餐模式 
                {
                    _body = new KeZhiOrderPushBody();
                    result = KZOrderKZClientService.Instance.CreateKezhiPayOrderData(_list, _memos);
                    if (!result.State)
                    {
                        ClientLogger.Info($"pb StartPay 快餐查询订单信息异常 :{JsonConvert.SerializeObject(result)} ");
                        ret = result.Msg;
                        return;
                    }
                    _body = (result.Data) as KeZhiOrderPushBody;
                }
                else
                {
                    result = KZOrderKZClientService.Instance.GetKezhiPayOrderData(fDeskNo, "1", fOrderNum, fThirdOrderNum);
                    if (result == null || !result.State)
                    {
                        ClientLogger.Info($"pb StartPay 查询订单信息异常 :{JsonConvert.SerializeObject(result)} ");
                        ret = result.Msg;
                        return;
                    }
                    ClientLogger.Info($"pb StartPay 查询订单信息 :{JsonConvert.SerializeObject(result)} ");
                    _body = (result.Data) as KeZhiOrderPushBody;
                }


                // The PB path stamps the operator code on the body before upload. The .NET
                // overload stamps the third-party order number instead.
                _body.fOperId = fOperCode;
                result = MiddlerWareService.Instance.UploadPosStartKzPay(_body);

                if (!result.State)
                {
                    ret = result == null ? "上传结帐信息失败" : result.Msg;
                    ClientLogger.Info($"pb StartPay 推送订单明细异常 :{JsonConvert.SerializeObject(result)} ");
                    return;
                }
                ClientLogger.Info($"pb StartPay 上传订单信息 :{JsonConvert.SerializeObject(result)} ");
                // The upload reply is JSON whose baseMapResponse.fTaskNum is the task number that
                // links the later query to this payment. Null Data is deserialized from an empty
                // string.
                BasePlatformResponseOffData temroBody =
                    JsonConvert.DeserializeObject<BasePlatformResponseOffData>(result.Data == null ? "" : result.Data.ToString());
                var taskNum = temroBody == null ? "" : temroBody.baseMapResponse.fTaskNum;
                taskId = taskNum;
                ClientLogger.Info($"pb StartPay 获取到任务编号 :{taskNum} ");

                // The library receives the task number with the order details, then carries out
                // the payment and writes its reply to ret.
                method.AddOrder(fOperName, fOperCode, fCusCode, fCusName, fCusPhone, fFee, fFeeAll, fOrderNum, fThirdOrderNum, fShopCode, fDeskNo, fOptFlag, taskId, fBusinessModel);
                method.StartPay(out ret);
                ClientLogger.Info($"pb StartPay返回：ret:{ret}  ");
                // ret is split on backslash, and only a first segment of exactly "200" continues
                // to settlement. For example, a reply whose first segment is 500 ends the call
                // here, and the library reply is returned to the caller as it stands.
                string[] retSplitArray = ret.Split("\\".ToArray());
                if (retSplitArray.Length < 1) { return; }
                if (retSplitArray[0] != "200") { return; }

                // Re-queries the platform with the same task number to fetch the settled order
                // that is pushed below.
                result = MiddlerWareService.Instance.GetPosQueryOrderMes(taskId);
                ClientLogger.Info($"pb 查询结帐信息返回 result:{JsonConvert.SerializeObject(result)} ");
                if (!result.State)
                {
                    ret = result == null ? "查询结帐信息失败" : result.Msg;
                    return;
                }
                KeZhiOrderPushBody requestBody =
                   JsonConvert.DeserializeObject<KeZhiOrderPushBody>(result.Data == null ? "" : result.Data.ToString());
                // Business model "2" pushes settlement mode "1" with business model "2". Any other
                // value pushes settlement mode "2" with business model "1".
                if (fBusinessModel == "2")
                {
                    requestBody.fSettlementMode = "1";
                    requestBody.fBusinessModel = "2";
                }
                else
                {
                    requestBody.fSettlementMode = "2";
                    requestBody.fBusinessModel = "1";
                }

                result = KZOrderKZClientService.Instance.KezhiPushOrderData(requestBody);

                ClientLogger.Info($"pb 线下结帐返回 result:{JsonConvert.SerializeObject(result)} ");
                // The final ret is "200" on success; otherwise it is the push message, or an empty
                // string if that message is null.
                ret = result.State ? "200" : (result.Msg ?? "");
            }
            catch (Exception ex)
            {
                // Any exception along the way ends the call with its message in ret, so PB callers
                // get a string and never a thrown exception.
                ClientLogger.Info($"pb StartPay Error " + ex.ToString());
                ret = ex.Message;
            }
        }

        public void CreatePaymentMethod()
        {
            ClientLogger.Info($"pb CreatePaymentMethod ");
            // StartPay calls this before each PB payment.
            method.CreatePaymentMethod();
        }
        #endregion

        #region .Net
        /// <summary>
        /// Follows the same flow as the PB overload but returns a PayResultInfo, using resultCode
        /// "0" for most failures. It has no try/catch, so exceptions reach the .NET caller.
        /// </summary>
        public PayResultInfo StartPay(Order model)
        {
            ClientLogger.Info($".net StartPay model:{JsonConvert.SerializeObject(model)} ");
            KzMemberPay.Model.PayResultInfo retResult = new KzMemberPay.Model.PayResultInfo();
            string taskId = string.Empty;//获取推送到客至的任务ID
            var result = new APIResult();

            // In business model "2" the body comes from _list and _memos, so AddDish and
            // AddDishMemo must already have run on this instance.
            if (model.fBusinessModel == "2")//快餐模式 
            {
                _body = new KeZhiOrderPushBody();
                result = KZOrderKZClientService.Instance.CreateKezhiPayOrderData(_list, _memos);
                ClientLogger.Info($".net StartPay 快餐模式生成订单信息 :{JsonConvert.SerializeObject(result)} ");

                if (!result.State)
                {
                    ClientLogger.Info($".net StartPay 快餐查询订单信息异常 :{JsonConvert.SerializeObject(result)} ");
                    retResult = new PayResultInfo
                    {
                        resultCode = result.State ? "200" : "0",
                        resultMsg = result == null ? "" : result.Msg
                    };
                    return retResult;
                }
                _body = (result.Data) as KeZhiOrderPushBody;
            }
            else
            {
                // The third-party order number is passed as an empty string here, whereas the PB
                // path passes the caller's value.
                result = KZOrderKZClientService.Instance.GetKezhiPayOrderData(model.fDeskNo, "1", model.fOrderNum, "");
                if (result == null || !result.State)
                {
                    retResult = new PayResultInfo
                    {
                        resultCode = result != null && result.State ? "200" : "0",
                        resultMsg = result == null ? "" : result.Msg
                    };
                    ClientLogger.Info($".net StartPay 查询订单信息异常 :{JsonConvert.SerializeObject(retResult)} ");
                    return retResult;
                }
                ClientLogger.Info($".net StartPay 查询订单信息 :{JsonConvert.SerializeObject(result)} ");
                _body = (result.Data) as KeZhiOrderPushBody;
            }

            // The caller's third-party order number becomes the body's external order number
            // before upload.
            _body.fExtOrderNumber = model.fThirdOrderNum;
            result = MiddlerWareService.Instance.UploadPosStartKzPay(_body);

            if (!result.State)
            {
                retResult = new PayResultInfo
                {
                    resultCode = result.State ? "200" : "0",
                    resultMsg = result == null ? "" : result.Msg
                };
                ClientLogger.Info($".net StartPay 推送订单明细异常 :{JsonConvert.SerializeObject(retResult)} ");
                return retResult;
            }
            ClientLogger.Info($".net StartPay 上传订单信息 :{JsonConvert.SerializeObject(result)} ");
            BasePlatformResponseOffData temroBody =
                JsonConvert.DeserializeObject<BasePlatformResponseOffData>(result.Data == null ? "" : result.Data.ToString());
            var taskNum = temroBody == null ? "" : temroBody.baseMapResponse.fTaskNum;
            taskId = taskNum;
            // The task number is written into the model so that the library payment carries it.
            model.fTaskNum = taskNum;
            ClientLogger.Info($".net StartPay 获取到任务编号 :{taskNum} ");
            var retResult1 = method.StartPay(model);
            ClientLogger.Info($".net StartPay返回 result:{JsonConvert.SerializeObject(retResult1)} ");
            // Any library resultCode other than "200" is returned to the caller unchanged, and
            // nothing is queried or settled.
            if (retResult1.resultCode != "200")
            {
                return retResult1;
            }


            result = MiddlerWareService.Instance.GetPosQueryOrderMes(taskId);
            ClientLogger.Info($".net 查询结帐信息返回 result:{JsonConvert.SerializeObject(result)} ");
            if (!result.State)
            {
                retResult = new PayResultInfo
                {
                    resultCode = result.State ? "200" : "0",
                    resultMsg = result == null ? "" : result.Msg
                };
                return retResult;
            }
            KeZhiOrderPushBody requestBody =
                JsonConvert.DeserializeObject<KeZhiOrderPushBody>(result.Data == null ? "" : result.Data.ToString());
            // A query that succeeds but carries no order body is reported as failure, with code
            // "0".
            if (requestBody == null)
            {
                retResult = new PayResultInfo
                {
                    resultCode = "0",
                    resultMsg = "查询结帐信息失败"
                };
                return retResult;
            }
            if (model.fBusinessModel == "2")
            {
                requestBody.fSettlementMode = "1";
                requestBody.fBusinessModel = "2";

                // In business model "2" only, sub-lines whose fIsOnlineModifyPrice is set and not
                // "0" get fOtherMoney copied into fOtherBefore before the push. Other lines are
                // untouched.
                if (requestBody.fOrderSubList != null && requestBody.fOrderSubList.Any(x => !string.IsNullOrEmpty(x.fIsOnlineModifyPrice) && x.fIsOnlineModifyPrice != "0"))
                {
                    foreach (var item in requestBody.fOrderSubList.Where(x => !string.IsNullOrEmpty(x.fIsOnlineModifyPrice) && x.fIsOnlineModifyPrice != "0").ToList())
                    {
                        item.fOtherBefore = item.fOtherMoney;
                    }
                }
            }
            else
            {
                requestBody.fSettlementMode = "2";
                requestBody.fBusinessModel = "1";
            }

            result = KZOrderKZClientService.Instance.KezhiPushOrderData(requestBody);

            ClientLogger.Info($".net 线下结帐返回 result:{JsonConvert.SerializeObject(result)} ");
            // The final code is "200" on success. A failed push gives an empty resultCode, not
            // "0", together with the push message.
            retResult = new PayResultInfo
            {
                resultCode = result.State ? "200" : "",
                resultMsg = result == null ? "" : result.Msg
            };
            return retResult;
        }
        #endregion
        #endregion

        #region 取消现金券
        #region PB
        public void CancelCuopon(string fOperName, string fOperCode, string fCusCode, string fCusName, string fCusPhone, string fShopCode, string fOptFlag, out string ret)
        {
            ret = string.Empty;
            // This is a direct pass-through to the library, with no logging and no validation.
            method.CancelCuopon(fOperName, fOperCode, fCusCode, fCusName, fCusPhone, fShopCode, fOptFlag, out ret);
        }
        #endregion

        #region .Net
        /// <summary>
        /// 取消现金券
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public PayResultInfo CancelCuopon(Order model)
        {
            return method.CancelCuopon(model);
        }
        #endregion
        #endregion

        #region 配置初始化
        #region PB
        /// <summary>
        /// 配置设置参数
        /// </summary>
        /// <param name="printName">打印机名称</param>
        /// <param name="fOptFlag">模式 1:线下Local  2:线上Online </param>
        public void initKZConfig(string printName, string fOptFlag)
        {
            // Passes both values straight to the library.
            method.initKZConfig(printName, fOptFlag);
        }
        #endregion
        #endregion

        #region 只做推送反结账消息服务
        /// <summary>
        /// 反结账 在PB服务器上处理数据 调用客至服务
        /// </summary>
        /// <param name="fOrderNumber">订单对应PB的帐单号</param>
        /// <param name="fExtOrderNumber">订单流水号</param>
        /// <param name="fOrderOperType">1:线上订单要推本地推送  2：本地推送线线下+线上</param>
        public string ChargeBack(string fOrderNumber, string fExtOrderNumber, string fOrderOperType, string payType)
        {
            string ret = string.Empty;
            ClientLogger.Info($" ChargeBack  :{fOrderNumber}  {fExtOrderNumber}  {fOrderOperType}  {payType}");
            // The notice carries the caller's order numbers and operation type, with the order
            // type fixed to "4".
            KZReturnCheckout model = new KZReturnCheckout();
            model.fExtOrderNumber = fExtOrderNumber;
            model.fOrderNumber = fOrderNumber;
            model.fOrderOperType = fOrderOperType;
            model.fOrderType = "4";

            // This is a two-step exchange like checkout. The notice reply carries a task number,
            // and that number is then used to query the reverse-checkout order.
            var result = MiddlerWareService.Instance.AntiSettlementKzOrderNotice(model);
            if (!result.State)
            {
                ret = result.Msg;
                ClientLogger.Info($"{ret}");
                return ret;
            }
            BasePlatformResponseOffData returnBody = JsonConvert.DeserializeObject<BasePlatformResponseOffData>(result.Data == null ? "" : result.Data.ToString());
            var taskNum = returnBody == null ? "" : returnBody.baseMapResponse.fTaskNum;
            ClientLogger.Info($" 获取到任务ID  :{taskNum}  ");
            result = MiddlerWareService.Instance.QueryOrderForAntiSettlement(taskNum);
            if (!result.State)
            {
                ret = result == null ? "查询反结帐信息失败" : result.Msg;
                ClientLogger.Info(ret);
                return ret;
            }
            KeZhiOrderPushBody requestBody =
                JsonConvert.DeserializeObject<KeZhiOrderPushBody>(result.Data == null ? "" : result.Data.ToString());
            if (requestBody == null)
            {
                ret = $"拉取线上反结账信息失败！";
                ClientLogger.Info(ret);
                return ret;
            }

            //PB只执行线下反结账
            if (string.IsNullOrEmpty(payType) || payType == "0")//线下支付方式不推送线上
            {
                // A null, empty or "0" payType stops after the query and returns "200|" plus the
                // new order number from the query, for example "200|N1", without pushing anything.
                ClientLogger.Info($"线下反结账通知线上完成，使用线下付款的继续");
                ret = "200|" + requestBody.fNewOrderNumber;
                ClientLogger.Info(ret);
                return ret;
            }



            // Other pay types push the reversed order. The result is "200" or the push message,
            // with no new order number appended, so callers see two different success forms.
            result = KZOrderKZClientService.Instance.KezhiPushOrderData(requestBody);
            ClientLogger.Info($"线下退单/反结帐返回 result:{JsonConvert.SerializeObject(result)} ");
            ret = result.State ? "200" : (result.Msg ?? "");
            return ret;
        }

        /// <summary>
        /// PB和 .net通用的设置配置的方法
        /// </summary>
        /// <param name="fOperName">c收银员名称</param>
        /// <param name="fOperCode">c收银员编码</param>
        /// <param name="shopUniqueId">d店铺客至编码</param>
        /// <param name="fOptFlag1">e是否启用优惠宝 1：开启 0 关闭</param>
        /// <param name="fOptFlag2">f是否开启食味盒 1：开启 0 关闭</param>
        public void ChangeConfig(string fOperName, string fOperCode, string shopUniqueId, string fOptFlag1, string fOptFlag2)
        {
            // Passes all five values straight to the library. Both PB and .NET callers use this
            // one method.
            method.ChangeConfig(fOperName, fOperCode, shopUniqueId, fOptFlag1, fOptFlag2);
        }

        public void Init()
        {
            // Creates a library InitConfig and runs its Init. It does not touch this instance's
            // method field or the parsed order lines.
            KzMemberPay.Init.InitConfig model = new KzMemberPay.Init.InitConfig();
            model.Init();
        }
        #endregion
    }
}
