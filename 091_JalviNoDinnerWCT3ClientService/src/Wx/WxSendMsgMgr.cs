/*
 * Fetches pending template messages from ISendMsgClientService, queues only those with an int_id
 * above the last one queued, and posts them over HTTP with a configurable number of parallel
 * workers. DoWork builds the queue under LOCK_ITEM and starts the workers. Each SendNext worker
 * takes items from the queue under the same lock, adjusts a keyword for some message types, sends
 * through SendMessage with up to three attempts, then flags the item. LOCK_ITEM guards both
 * LastIntId and the shared queue.
 */
using log4net;
using Newtonsoft.Json;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace JalviNo.Dinner.WCT3.ClientService.Wx
{
    public  class WxSendMsgMgr
    {
        static ISendMsgClientService service = ServiceContainer.ClientServiceContainer.Instance.GetService<ISendMsgClientService>();
        static object LOCK_ITEM = new object();
        /// <summary>
        /// The highest int_id already queued in this process; items at or below it are skipped by
        /// later DoWork calls.
        /// </summary>
        static int LastIntId = 0;

        public static void DoWork()
        {
            Queue<WxSendMessage> queue = null;
            lock (LOCK_ITEM)
            {
                var list = service.GetSendMessageList();
                if (list != null && list.Count > 0)
                {
                    // Example: with LastIntId 5 and fetched ids 3, 6 and 8, only 6 and 8 are
                    // queued and LastIntId becomes 8; if nothing is newer, the mark stays and the
                    // queue is empty.
                    list = list.Where(p => p.int_id > LastIntId).ToList();
                    var maxIntId = list.Count > 0 ? list.Max(p => p.int_id) : LastIntId;
                    if (maxIntId > LastIntId)
                    {
                        LastIntId = maxIntId;
                    }
                    queue = new Queue<WxSendMessage>(list);
                }
                else
                {
                    queue = new Queue<WxSendMessage>();
                }
            }

            List<Task> tasks = new List<Task>();
            //默认2个发送线程
            var threadCount = ConfigurationManager.AppSettings["SendMsg"];
            int iThreadCount = 2;
            // TryParse writes 0 when the setting is missing or not a number, overwriting the
            // default, so the next line puts 2 back.
            int.TryParse(threadCount, out iThreadCount);
            if (iThreadCount == 0) iThreadCount = 2;
            for (int i = 0; i < iThreadCount; i++)
            {
                Task t = new Task(() =>
                {
                    SendNext(queue, ClientContext.Current.ShopId);
                });
                t.Start();
                tasks.Add(t);
            }
            // Returns as soon as the first worker ends, which happens when that worker finds the
            // queue empty; other workers may still be sending their current item.
            Task.WaitAny(tasks.ToArray());
        }
        static void SendNext(Queue<WxSendMessage> queue, string shopId)
        {
            while (true)
            {
            WxSendMessage item = null;
            // The unlocked count check is only a quick exit; the count is checked again inside the
            // lock because another worker can take the last item in between, and Queue<T> is not
            // thread-safe on its own.
            if (queue.Count > 0)
            {
                lock (LOCK_ITEM)
                {
                    if (queue.Count > 0)
                    {
                        item = queue.Dequeue();
                    }
                    else
                    {
                        return;
                    }
                }

            }
            else
            {
                return;
            }
            if (item.ch_type == "2")
            {
                // Example: if keyword4 decrypts to 100, num_value is 20 and io_flag is -1, the
                // result is 80, which replaces keyword4 and the #curamount placeholder in remark.
                var amount = DESHelper.MemAmountDecrypt(item.keyword4);
                amount = amount + ((decimal)item.num_value) * ((decimal)item.io_flag);
                item.keyword4 = amount.ToString();
                item.remark = item.remark.Replace("#curamount", item.keyword4);
            }
            if (item.ch_type == "3")
            {
                // Same adjustment applied to keyword3, which is parsed as a plain decimal instead
                // of being decrypted.
                var times = Convert.ToDecimal(item.keyword3);
                times = times + ((decimal)item.num_value) * ((decimal)item.io_flag);
                item.keyword3 = times.ToString();
            }
            var wxTemplate = new WxMessageTemplate()
            {
                shopId = shopId,
                jalvinoId = item.openid,
                templateNo = item.ch_type,
                tempno = item.templateNo,
                first = item.vch_first,
                keyword1 = item.keyword1,
                keyword2 = item.keyword2,
                keyword3 = item.keyword3,
                keyword4 = item.keyword4,
                keyword5 = item.keyword5,
                keyword6 = item.keyword6,
                keyword7 = item.keyword7,
                keyword8 = item.keyword8,
                keyword9 = item.keyword9,
                remark = item.remark
            };
            // Up to three attempts in total; a null result from a non-200 reply, or State false,
            // triggers another try.
            var result = SendMessage(wxTemplate);
            if (result == null || !result.State)
            {
                result = SendMessage(wxTemplate);
                if (result == null || !result.State) result = SendMessage(wxTemplate);
            }
            // result can still be null after the last attempt, hence the null-conditional access;
            // the item is flagged whether or not sending succeeded.
            ClientLogger.Info(string.Format("发送微信消息,state:{0},msg:{1},int_id:{2}", result?.State, result?.Msg, item.int_id));
            service.SendMessageFlag(item.int_id);
            // Each worker loops once per item until the queue is empty.
            }
        }

        //发送模板消息
        public static APIResult SendMessage(WxMessageTemplate template)
        {
            // The path is appended directly, so APIUrl must end with a slash.
            var url = ClientContext.Current.APIUrl + $"api/wx/SendMessage";
            try
            {
                using (var httpClient = new HttpClient())
                {
                HttpContent content = new StringContent(JsonConvert.SerializeObject(template));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                content.Headers.ContentType.CharSet = "utf-8";
                // Blocks on .Result. A non-200 status returns null, while any thrown exception
                // becomes a failed APIResult carrying its message.
                using (var response = httpClient.PostAsync(url, content).Result)
                {
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var jsonString = response.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<APIResult>(jsonString);
                    return result;
                }
                else
                {
                    return null;
                }
                }
                }
            }
            catch (Exception ex)
            {
                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
    }
}
