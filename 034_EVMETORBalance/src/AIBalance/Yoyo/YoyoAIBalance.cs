using EVMETOR.Balance.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Balance.AIBalance.Yoyo
{
    public class YoyoAIBalance : AIBalanceBase
    {
        #region 私有字段
        private System.Timers.Timer timerRecoItem = null;
        private readonly object timerLock = new object();
        private bool disposed = false;

        private string url1 = string.Empty;
        private string key1 = string.Empty;
        private string cdkey = string.Empty;

        private string url2 = string.Empty;
        private string key2 = string.Empty;

        private string deviceId = string.Empty;

        private string versionCode = string.Empty;

        string iniPath = System.IO.Path.Combine(Application.StartupPath, "aibalance.ini");

        #endregion

        /// <summary>
        /// Shared by every instance and by the timer thread. The timer thread puts a new, whole
        /// result here rather than changing the one a caller already holds.
        /// </summary>
        private static volatile AIBalacnceResult<RecorgnizeItems> recoItemCache = new AIBalacnceResult<RecorgnizeItems>()
                                                                                {
                                                                                    Data = new RecorgnizeItems()
                                                                                };
        public YoyoAIBalance()
        {
            // Zero is treated as unset. Values already set elsewhere are kept.
            if (EvmetorBalanceFatory.CameraWaitInterval == 0)
                EvmetorBalanceFatory.CameraWaitInterval = 50;
            if (EvmetorBalanceFatory.CameraWaitMax == 0)
                EvmetorBalanceFatory.CameraWaitMax = 5000;
        }

        /// <summary>
        /// Removes images in AIPic created before today. Today's images and other folders are left
        /// alone. Nothing happens if the folder is missing.
        /// </summary>
        void DeleteHistoryPic()
        {
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(System.IO.Path.Combine(Application.StartupPath, "AIPic"));
            if (System.IO.Directory.Exists(dir.FullName))
            {
                foreach (var item in dir.GetFiles())
                {
                    if (item.CreationTime.Date < DateTime.Now.Date)
                    {
                        item.Delete();
                    }
                }
            }
        }

        public override AIBalacnceResult<string> Init(string json = "")
        {
            DeleteHistoryPic();
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            try
            {
                // If json is empty, jobj is null. It is only read when json is non-empty, and each
                // setting is then read from the ini file instead.
                Newtonsoft.Json.Linq.JObject jobj = Newtonsoft.Json.JsonConvert.DeserializeObject(json) as Newtonsoft.Json.Linq.JObject;

                // Each required setting is checked in turn. The first blank one ends Init with its
                // own message, and later settings keep their previous values.
                if (!string.IsNullOrEmpty(json))
                    url1 = jobj["url1"].Value<string>();
                else
                    url1 = IniFileHelper.GetLocalSysParam("aibalance", "url1", "", iniPath);

                if (string.IsNullOrWhiteSpace(url1))
                {
                    result.IsSuccess = false;
                    result.Message = "激活接口地址不能为空";
                    return result;
                }

                if (!string.IsNullOrEmpty(json))
                    key1 = jobj["key1"].Value<string>();
                else
                    key1 = IniFileHelper.GetLocalSysParam("aibalance", "key1", "", iniPath);

                if (string.IsNullOrWhiteSpace(key1))
                {
                    result.IsSuccess = false;
                    result.Message = "激活接口key不能为空";
                    return result;
                }

                if (!string.IsNullOrEmpty(json))
                    cdkey = jobj["cdkey"].Value<string>();
                else
                    cdkey = IniFileHelper.GetLocalSysParam("aibalance", "cdkey", "", iniPath);

                if (string.IsNullOrWhiteSpace(cdkey))
                {
                    result.IsSuccess = false;
                    result.Message = "激活码不能为空";
                    return result;
                }

                if (!string.IsNullOrEmpty(json))
                    url2 = jobj["url2"].Value<string>();
                else
                    url2 = IniFileHelper.GetLocalSysParam("aibalance", "url2", "", iniPath);

                if (string.IsNullOrWhiteSpace(url2))
                {
                    result.IsSuccess = false;
                    result.Message = "识别接口地址不能为空";
                    return result;
                }

                if (!string.IsNullOrEmpty(json))
                    key2 = jobj["key2"].Value<string>();
                else
                    key2 = IniFileHelper.GetLocalSysParam("aibalance", "key2", "", iniPath);

                if (string.IsNullOrWhiteSpace(key2))
                {
                    result.IsSuccess = false;
                    result.Message = "识别接口key不能为空";
                    return result;
                }

                if (!string.IsNullOrEmpty(json))
                    deviceId = jobj["deviceId"].Value<string>();
                else
                    deviceId = IniFileHelper.GetLocalSysParam("aibalance", "deviceId", "", iniPath);

                if (string.IsNullOrWhiteSpace(deviceId))
                {
                    result.IsSuccess = false;
                    result.Message = "设备ID不能为空";
                    return result;
                }

                if (!string.IsNullOrEmpty(json))
                    versionCode = jobj["versionCode"].Value<string>();
                else
                    versionCode = IniFileHelper.GetLocalSysParam("aibalance", "versionCode", "1.2.0", iniPath);

                // The camera and recognition timer are only started when settings come from the
                // ini file. A JSON-configured Init only loads the values.
                if (string.IsNullOrEmpty(json))
                {
                    if (EvmetorBalanceFatory.AICamera == null)
                        EvmetorBalanceFatory.AICamera = new Camera();

                    AIBalacnceResult<string> init_result = EvmetorBalanceFatory.AICamera.Init(iniPath);
                    if (init_result.IsSuccess)
                    {
                        if (!EvmetorBalanceFatory.AICamera.IsRunning)
                        {
                            AIBalacnceResult<string> start_result = EvmetorBalanceFatory.AICamera.Start();
                            if (!start_result.IsSuccess)
                            {
                                result.IsSuccess = false;
                                result.Message = start_result.Message;
                                return result;
                            }
                        }
                        //识别定时器
                        if (timerRecoItem == null)
                        {
                            timerRecoItem = new System.Timers.Timer();
                        }
                        timerRecoItem.Interval = 50;
                        // The handler is removed before it is added, so calling Init again does
                        // not attach it twice.
                        timerRecoItem.Elapsed -= new System.Timers.ElapsedEventHandler(timerRecoItem_Tick);
                        timerRecoItem.Elapsed += new System.Timers.ElapsedEventHandler(timerRecoItem_Tick);    //到达时间的时候执行事件；

                        lock (timerLock) { disposed = false; }
                        timerRecoItem.Enabled = true;
                    }
                    else
                    {
                        result.IsSuccess = false;
                        result.Message = init_result.Message;
                        return result;
                    }
                }

                result.IsSuccess = true;
                result.Message = "初始化成功";
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            return result;
        }

        protected void timerRecoItem_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped for the whole tick and restarted at the end unless Dispose was
            // called meanwhile. A capture plus an
            // HTTP call can take far longer than the 50 ms interval, and this keeps ticks from
            // overlapping on the shared cache.
            timerRecoItem.Enabled = false;

            // Weight states: net at or below zero clears the cached result and resets the
            // baseline. A rise of at least 0.02 over the last net triggers a new capture. Any drop
            // or smaller change only moves the baseline. So a new recognition needs a fresh rise,
            // not just a steady load.
            decimal net = EvmetorBalanceFatory.WeightData._net;
            if (net <= 0)
            {
                recoItemCache = new AIBalacnceResult<RecorgnizeItems>() { IsSuccess = false, Message = "", Data = new RecorgnizeItems() };
                EvmetorBalanceFatory.AILastWeightNet = net;
            }
            else if (net >= EvmetorBalanceFatory.AILastWeightNet + (decimal)0.02)
            {
                string msg = string.Format("上称 Net:{0:F4} LastNet:{1:F4}", net, EvmetorBalanceFatory.AILastWeightNet);
                EvmetorBalanceFatory.AILastWeightNet = net;
                WriteLog(msg);

                recoItemCache = new AIBalacnceResult<RecorgnizeItems>() { IsSuccess = false, Message = "", Data = new RecorgnizeItems() };

                if (EvmetorBalanceFatory.AICamera != null && EvmetorBalanceFatory.AICamera.IsRunning)
                {
                    WriteLog("拍照开始");
                    // The scale reports net weight in kilograms and the recognition service is
                    // sent whole grams. For example, 0.350 becomes 350. Convert.ToInt32 rounds
                    // halves to the even value, so 1.2345 kg becomes 1234.
                    int weight = Convert.ToInt32(net * 1000);
                    try
                    {
                        bool blnCapture = false;
                        List<string> last_times_result = new List<string>();
                        // ai_times of 0 accepts the first successful recognition. A positive value
                        // keeps capturing until the last ai_times results are identical, compared
                        // as serialized item lists.
                        int ai_times = SIString.TryInt(IniFileHelper.GetLocalSysParam("scale", "ai_times", "0", EvmetorBalanceFatory.iniPath), 0);
                        // The loop ends only on an accepted result, a failed capture, or a
                        // non-zero service status. With ai_times above 0 and results that keep
                        // changing, it keeps capturing.
                        while (!blnCapture)
                        {
                            AIBalacnceResult<string> take_result = EvmetorBalanceFatory.AICamera.Capture();
                            if (take_result.IsSuccess)
                            {
                                WriteLog("拍照成功，开始识别");
                                //拍照成功，开始识别

                                string json = AIBalanceHelper.SerializeObject(new CommandInfo()
                                {
                                    deviceId = deviceId,
                                    timestamp = ExtendHelper.DateTimeToTimeStamp(DateTime.UtcNow),
                                    versionCode = versionCode,
                                    sytemType = 1,
                                });

                                json = ExtendHelper.GetBase64(json);
                                // The matching signature is the MD5 of the request path, then the
                                // Base64 common parameters, then key2. There is no body part,
                                // because the image is sent as an upload rather than as JSON. The
                                // path here must stay identical to the one appended to url2 below.
                                string md5 = ExtendHelper.GetMD5("/v1/matching" + json + key2);
                                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                                dicHeader.Add("commonParams", json);

                                dicHeader.Add("Authorization", md5);

                                string ret = AIBalanceHelper.UploadImage(url2 + "/v1/matching", dicHeader, take_result.Data, weight);

                                YoyoAIBalacnceResult<YoyoResponse> reco_result = AIBalanceHelper.DeserializeObject<YoyoAIBalacnceResult<YoyoResponse>>(ret);
                                WriteLog(ret);

                                //识别成功返回识别结果
                                if (reco_result.Status == 0)
                                {
                                    last_times_result.Add(Newtonsoft.Json.JsonConvert.SerializeObject(reco_result.Data.items));
                                    //如果要求识别次数达到要求就停止
                                    if (ai_times > 0)
                                    {
                                        if (last_times_result.Count > ai_times)
                                        {
                                            int the_last_index = last_times_result.Count - 1;
                                            int j = 1;
                                            for (int i = the_last_index; i >= 0; i--)
                                            {
                                                if (last_times_result[i] != last_times_result[i - 1])
                                                    break;
                                                if (j == ai_times)
                                                {
                                                    blnCapture = true;
                                                    break;
                                                }
                                                j++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        blnCapture = true;
                                    }

                                    // The result is built whole once it is accepted and only then
                                    // put in the cache. Until then, RecoItem sees IsSuccess false
                                    // and an empty list.
                                    if (blnCapture)
                                    {
                                        AIBalacnceResult<RecorgnizeItems> recoItem = new AIBalacnceResult<RecorgnizeItems>() { Data = new RecorgnizeItems() };
                                        recoItem.IsSuccess = true;
                                        recoItem.Message = string.Empty;
                                        recoItem.Data.uid = reco_result.Data.image_md5;
                                        if (reco_result.Data.items != null && reco_result.Data.items.Count > 0)
                                        {
                                            foreach (var item in reco_result.Data.items)
                                            {
                                                recoItem.Data.itemlist.Add(new ItemInfo()
                                                {
                                                    //识别返回SKU, POS是PLU
                                                    itemNo = item.sku_code.Substring(1)
                                                });
                                            }
                                        }
                                        recoItemCache = recoItem;
                                    }
                                }
                                else
                                {
                                    blnCapture = true;
                                    WriteLog("识别接口调用异常：" + reco_result.Message);
                                }
                            }
                            else
                            {
                                blnCapture = true;
                                WriteLog("拍照失败");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLog("识别过程出现异常：" + ex.Message);
                    }
                }
                else
                {
                    WriteLog("摄像头未初始化成功");
                }
            }
            else if (net < EvmetorBalanceFatory.AILastWeightNet)
            {
                string msg = string.Format("下称 Net:{0:F4} LastNet:{1:F4}", net, EvmetorBalanceFatory.AILastWeightNet);
                EvmetorBalanceFatory.AILastWeightNet = net;
                WriteLog(msg);
            }
            else
            {
                EvmetorBalanceFatory.AILastWeightNet = net;
            }
            //循环执行
            lock (timerLock) { if (!disposed) timerRecoItem.Enabled = true; }
        }

        public AIBalacnceResult<string> Activate()
        {
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            try
            {
                if (string.IsNullOrWhiteSpace(cdkey))
                {
                    result.IsSuccess = false;
                    result.Message = "激活接口cd_key不能为空";
                    return result;
                }

                // The cd_key is inserted into the JSON text without escaping, and the signature is
                // computed over this exact text.
                string json = "{\"cd_key\": \"" + cdkey + "\"}";

                Dictionary<string, string> dicHeader = new Dictionary<string, string>();

                dicHeader.Add("deviceId", deviceId);

                // Activation and shop-info calls are signed with key1 over the body alone, with no
                // path. The matching, sync and select calls use key2 and include the path.
                string md5 = ExtendHelper.GetMD5(json + key1);

                dicHeader.Add("Authorization", md5);

                string ret = AIBalanceHelper.SendData(url1 + "/device/activate", json, dicHeader, true);
                YoyoAIBalacnceResult<object> ai_result = AIBalanceHelper.DeserializeObject<YoyoAIBalacnceResult<object>>(ret);

                // Activation counts as successful only on Status 200. Data is returned as its
                // string form.
                if (ai_result.Status == 200)
                {
                    result.IsSuccess = true;
                    result.Message = ai_result.Message;
                    result.Data = ai_result.Data.ToString();
                }
                else
                {
                    result.IsSuccess = false;
                    result.Message = ai_result.Message;
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            WriteLog(string.Format("激活接口：{0}，消息：{1}", result.IsSuccess, result.Message));
            return result;
        }

        public AIBalacnceResult<string> SetShopInfo()
        {
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            try
            {
                // Missing branch details fall back to fixed placeholder values, so the request
                // always carries all three fields.
                string wb_name = EvmetorBalanceFatory.BranchName ?? "示例测试门店";
                string wb_contact_name = EvmetorBalanceFatory.BranchContactName ?? "联系人姓名";
                string wb_contact_phone = EvmetorBalanceFatory.BranchContactPhone ?? "10000000000";

                // Values are inserted as escaped JSON strings. The body that is logged and signed is
                // exactly this string.
                string json = string.Format("{{\"name\":{0},\"contact\":{1},\"contact_phone\":{2}}}", Newtonsoft.Json.JsonConvert.ToString(wb_name), Newtonsoft.Json.JsonConvert.ToString(wb_contact_name), Newtonsoft.Json.JsonConvert.ToString(wb_contact_phone));
                WriteLog(json);

                Dictionary<string, string> dicHeader = new Dictionary<string, string>();

                dicHeader.Add("deviceId", deviceId);

                string md5 = ExtendHelper.GetMD5(json + key1);

                dicHeader.Add("Authorization", md5);

                string ret = AIBalanceHelper.SendData(url1 + "/device/setshopinfo", json, dicHeader, true);
                YoyoAIBalacnceResult<string> ai_result = AIBalanceHelper.DeserializeObject<YoyoAIBalacnceResult<string>>(ret);
                if (ai_result.Status == 200)
                {
                    result.IsSuccess = true;
                    result.Message = ai_result.Message;
                    result.Data = ai_result.Data;
                }
                else
                {
                    result.IsSuccess = false;
                    result.Message = ai_result.Message;
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            WriteLog(string.Format("设置门店信息接口：{0}，消息：{1}", result.IsSuccess, result.Message));
            return result;
        }

        public override AIBalacnceResult<string> SyncItem(List<ItemInfo> items)
        {
            List<YoyoSyncItem> list_syncitem = new List<YoyoSyncItem>();
            foreach (ItemInfo item in items)
            {
                //排除非法货号
                long itemNo_int;
                // Only item numbers that parse as a long are kept. MarkItem sends the prefixed
                // number as a numeric sku_code, so non-numeric codes could never be matched later.
                if (long.TryParse(item.itemNo, out itemNo_int))
                {
                    // Items whose POS price type is "0" are never synced. Only "1" and "2" are
                    // passed on, after being remapped to the service's codes.
                    if (item.price_type == "0")
                        continue;

                    string yoyo_price_type = item.price_type;
                    switch (item.price_type)
                    {
                        // 0表示重量计价，1表示按件计价
                        case "1":
                            yoyo_price_type = "0";
                            break;
                        // POS中2表示原料菜，按件计价
                        case "2":
                            yoyo_price_type = "1";
                            break;
                    }

                    list_syncitem.Add(new YoyoSyncItem()
                    {
                        plu_code = "1" + item.itemNo,
                        name = item.name,
                        price = int.Parse((SIString.TryDec(item.price) * 100).ToString("F0")),
                        price_type = int.Parse(yoyo_price_type),
                        stock = 10
                    });
                }
            }
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            if (list_syncitem.Count == 0)
            {
                result.IsSuccess = false;
                result.Message = "没有符合条件的待同步商品";
                return result;
            }

            try
            {
                // Lists of fewer than 6000 items go in one request. Larger lists are sent in
                // chunks of 6000. If any chunk fails, the first failed chunk's result is returned,
                // otherwise the last chunk's result.
                int wc_times = 6000;

                if (list_syncitem.Count < wc_times)
                {
                    result = SyncItemInfo(list_syncitem);
                }
                else
                {
                    int wc_count = (list_syncitem.Count + wc_times - 1) / wc_times;  //需要调用wc_count次
                    AIBalacnceResult<string> failed_result = null;
                    for (int i = 0; i < wc_count; i++)
                    {
                        List<YoyoSyncItem> wc_items = list_syncitem.Skip(wc_times * i).Take(wc_times).ToList();

                        result = SyncItemInfo(wc_items);
                        if (!result.IsSuccess && failed_result == null)
                            failed_result = result;
                    }
                    if (failed_result != null)
                        result = failed_result;
                    else
                        result.IsSuccess = true;
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            return result;
        }

        AIBalacnceResult<string> SyncItemInfo(List<YoyoSyncItem> listItemInfo)
        {
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            try
            {
                if (listItemInfo == null || listItemInfo.Count <= 0)
                {
                    result.IsSuccess = false;
                    result.Message = "同步商品接口,商品列表信息为空";
                    return result;
                }

                string json = AIBalanceHelper.SerializeObject(listItemInfo);

                WriteLog("同步商品json：\r\n" + json);

                string common_params = AIBalanceHelper.SerializeObject(new CommonParams()
                {
                    deviceId = deviceId,
                    timestamp = ExtendHelper.DateTimeToTimeStamp(DateTime.UtcNow),
                    versionCode = versionCode,
                    sytemType = 1,
                });
                common_params = ExtendHelper.GetBase64(common_params);

                WriteLog(string.Format("同步商品参数：deviceId：{0} url2：{1}", deviceId, url2));
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("commonParams", common_params);
                // For sync the signature covers the path, then the Base64 common parameters, then
                // the exact JSON body, then key2. The body passed to SendData must be this same
                // json string, or the signature no longer matches.
                string md5 = ExtendHelper.GetMD5("/v1/erp/sync" + common_params + json + key2);
          
                dicHeader.Add("Authorization", md5);
                string ret = AIBalanceHelper.SendData(url2 + "/v1/erp/sync", json, dicHeader, true);
                YoyoAIBalacnceResult<string> ai_result = AIBalanceHelper.DeserializeObject<YoyoAIBalacnceResult<string>>(ret);
                if (ai_result.Status == 0)
                {
                    result.IsSuccess = true;
                    result.Message = ai_result.Message;
                    result.Data = ai_result.Data;
                }
                else
                {
                    result.IsSuccess = false;
                    result.Message = ai_result.Message;
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }
            return result;
        }

        public override AIBalacnceResult<RecorgnizeItems> RecoItem(string json = "")
        {
            // While something is on the scale and no result is ready, the caller is delayed 150 ms
            // once. The cache may still be unfilled when it is returned.
            if (!recoItemCache.IsSuccess && EvmetorBalanceFatory.WeightData._net > (decimal)0.02)
                System.Threading.Thread.Sleep(150);

            // The cached result is returned as it stands. The timer thread replaces it rather than
            // changing it, so the result a caller holds stays as it was returned.
            return recoItemCache;
        }


        public override AIBalacnceResult<string> MarkItem(string uid, ItemInfo item, string json = "")
        {
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();

            // Defaults are used when the JSON is empty, or when a property is missing or empty.
            string choose_result_type = "2";
            string opreator = "1001";

            if (!string.IsNullOrEmpty(json))
            {
                Newtonsoft.Json.Linq.JObject jobj = Newtonsoft.Json.JsonConvert.DeserializeObject(json) as Newtonsoft.Json.Linq.JObject;
                if (jobj.Property("choose_result_type") != null && !string.IsNullOrEmpty(jobj["choose_result_type"].Value<string>()))
                {
                    choose_result_type = jobj["choose_result_type"].Value<string>();
                }
                if (jobj.Property("operator") != null && !string.IsNullOrEmpty(jobj["operator"].Value<string>()))
                {
                    opreator = jobj["operator"].Value<string>();
                }
            }

            //转换成识别接口SKU
            string sku_no = "1" + item.itemNo;

            long sku_code;
            if (!long.TryParse(sku_no, out sku_code))
            {
                result.IsSuccess = false;
                result.Message = string.Format("商品货号转换异常，{0}不能转换成数值型", sku_no);
                return result;
            }

            // sku_code and choose_result_type are written without quotes, so they go out as JSON
            // numbers. uid and operator are quoted. choose_result_type is taken as given from the
            // input JSON and is not checked to be numeric.
            string json_yoyo = string.Format("{{\"sku_code\":{0},\"image_md5\":\"{1}\",\"operator\":\"{2}\",\"choose_result_type\":{3},\"image_md5s\":[]}}", sku_code, uid, opreator, choose_result_type);
            WriteLog(json_yoyo);

            string common_params = AIBalanceHelper.SerializeObject(new CommandInfo()
            {
                deviceId = deviceId,
                timestamp = ExtendHelper.DateTimeToTimeStamp(DateTime.UtcNow),
                versionCode = versionCode,
                sytemType = 1,
            });

            common_params = ExtendHelper.GetBase64(common_params);
            Dictionary<string, string> dicHeader = new Dictionary<string, string>();
            dicHeader.Add("commonParams", common_params);

            // Same signing order as sync. The path, then common_params, then json_yoyo, then key2.
            // json_yoyo must not be rebuilt between signing and sending.
            string md5 = ExtendHelper.GetMD5("/v1/log/select" + common_params + json_yoyo + key2);

            dicHeader.Add("Authorization", md5);

            string ret = AIBalanceHelper.SendData(url2 + "/v1/log/select", json_yoyo, dicHeader, true);
            WriteLog(ret);

            YoyoAIBalacnceResult<string> ai_result = AIBalanceHelper.DeserializeObject<YoyoAIBalacnceResult<string>>(ret);
            if (ai_result.Status == 0)
            {
                result.IsSuccess = true;
                result.Message = ai_result.Message;
            }
            else
            {
                result.IsSuccess = false;
                result.Message = ai_result.Message;
            }

            WriteLog(string.Format("标记商品接口：{0}，消息：{1}", result.IsSuccess, result.Message));
            return result;
        }

        public override AIBalacnceResult<string> Dispose()
        {
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();
            try
            {
                // Stops recognition and releases the camera. If Init never created the timer, this
                // throws, and the failure is reported in the result.
                lock (timerLock) { disposed = true; timerRecoItem.Enabled = false; }
                if (EvmetorBalanceFatory.AICamera != null)
                {
                    EvmetorBalanceFatory.AICamera.Close();
                }
                result.IsSuccess = true;
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.Message = ex.Message;
            }

            WriteLog(string.Format("AI设备资源释放：{0}，消息：{1}", result.IsSuccess, result.Message));
            return result;
        }
    }

    /// <summary>
    /// Adds the service's numeric status code, which decides success for every call here.
    /// </summary>
    public class YoyoAIBalacnceResult<T> : AIBalacnceResult<T>
    {
        public int Status { get; set; }
    }

    public class CommonParams
    {
        public string deviceId { get; set; }
        public long timestamp { get; set; }
        public string versionCode { get; set; }
        public int sytemType { get; set; }
    }

    public class YoyoItemInfo : ItemInfo
    {
        public string sku_code { get; set; }
    }

    public class YoyoSyncItem
    {
        public string plu_code { get; set; }
        public string name { get; set; }
        public int price { get; set; }
        public int price_type { get; set; }
        public decimal stock { get; set; }
    }

    public class YoyoResponse
    {
        public string image_md5 { get; set; }
        public List<YoyoItemInfo> items { get; set; }
    }
}
