using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using EVMETOR.Balance.AIBalance;
using EVMETOR.Balance.AIBalance.Yoyo;
using EVMETOR.Balance.Utils;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Balance
{
    /// <summary>
    /// 034's Yoyo AI scale talking to its recognition service, here a listener on 127.0.0.1.
    /// </summary>
    public class AIScaleTests
    {
        [Fact]
        public void YoyoScaleSyncsPieceItemsToTheServiceWithSignedRequest()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port;
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url + "/");
                listener.Start();
                Task<string[]> served = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    string[] seen = { ctx.Request.Url.AbsolutePath, ctx.Request.Headers["commonParams"], ctx.Request.Headers["Authorization"], body };
                    byte[] reply = Encoding.UTF8.GetBytes("{\"Status\":0,\"Message\":\"ok\"}");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                    return seen;
                });

                YoyoAIBalance scale = new YoyoAIBalance();
                string init = "{\"url1\":\"" + url + "\",\"key1\":\"k1\",\"cdkey\":\"cd\",\"url2\":\"" + url + "\",\"key2\":\"k2\",\"deviceId\":\"D1\",\"versionCode\":\"1.2.0\"}";
                Assert.True(scale.Init(init).IsSuccess);

                var result = scale.SyncItem(new List<ItemInfo>
                {
                    new ItemInfo { itemNo = "1001", name = "Apple", price = "3.5", price_type = "1" },
                    new ItemInfo { itemNo = "1002", name = "Flour", price = "2", price_type = "0" },
                    new ItemInfo { itemNo = "A-3", name = "Bag", price = "1", price_type = "2" },
                });

                Assert.True(result.IsSuccess, result.Message);
                string[] req = served.Result;
                Assert.Equal("/v1/erp/sync", req[0]);
                Assert.Equal(("/v1/erp/sync" + req[1] + req[3] + "k2").GetMD5(), req[2]);
                JArray items = JArray.Parse(req[3]);
                Assert.Single(items);
                Assert.Equal("11001", (string)items[0]["plu_code"]);
                Assert.Equal(350, (int)items[0]["price"]);
                Assert.Equal(0, (int)items[0]["price_type"]);
                Assert.Equal("D1", (string)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(req[1])))["deviceId"]);
            }
        }

        [Fact]
        public void YoyoScaleSyncLeavesTheCallersItemsForTheNextSync()
        {
            YoyoAIBalance scale = new YoyoAIBalance();
            Assert.True(scale.Init("{\"url1\":\"http://127.0.0.1:9\",\"key1\":\"k1\",\"cdkey\":\"cd\",\"url2\":\"http://127.0.0.1:9\",\"key2\":\"k2\",\"deviceId\":\"D1\",\"versionCode\":\"1.2.0\"}").IsSuccess);
            List<ItemInfo> items = new List<ItemInfo> { new ItemInfo { itemNo = "1001", name = "Apple", price = "3.5", price_type = "1" } };
            scale.SyncItem(items);
            Assert.Equal("1", items[0].price_type);
        }
    }
}
