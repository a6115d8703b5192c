using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using WCT3.PBWebBrowser;
using Xunit;

namespace Enterprise.Tests.SharedLibs
{
    public class PushAndBridgeTests
    {
        private class RecordingProxy : BasePushProxy
        {
            public List<string> Calls = new List<string>();
            protected override void AddItem(List<JObject> items, RabbitClientArgs args = null) { Calls.Add("add:" + items[0]["no"]); }
            protected override void UpdateItem(List<JObject> items, RabbitClientArgs args = null) { Calls.Add("update:" + items[0]["no"]); }
            protected override void DeleteItem(List<JObject> items, RabbitClientArgs args = null) { Calls.Add("delete:" + items[0]["no"]); }
        }

        [Fact]
        public void PushMessagesGoToTheOperationTheyName()
        {
            RecordingProxy proxy = new RecordingProxy();
            Assert.True(proxy.Handle("{\"Operation\":" + (int)OperationType.Add + ",\"Data\":[{\"no\":\"A1\"}]}"));
            Assert.True(proxy.Handle("{\"Operation\":" + (int)OperationType.Delete + ",\"Data\":[{\"no\":\"A2\"}]}"));
            Assert.Equal(new[] { "add:A1", "delete:A2" }, proxy.Calls);
        }

        [Fact]
        public void BadOrEmptyPushMessagesAreRefused()
        {
            RecordingProxy proxy = new RecordingProxy();
            Assert.False(proxy.Handle("{\"Operation\":1}"));
            Assert.False(proxy.Handle("not json"));
            Assert.Empty(proxy.Calls);
        }

        [Fact]
        public void BridgeReadsThePendingOrderOfATable()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener http = new HttpListener();
            http.Prefixes.Add(prefix);
            http.Start();
            string query = null;
            Task server = Task.Run(() =>
            {
                HttpListenerContext ctx = http.GetContext();
                query = ctx.Request.Url.PathAndQuery;
                string order = "{\"orderno\":\"W001\",\"tableno\":\"0101\",\"total_cost\":36.5,\"Details\":[{\"item_name\":\"Tea\",\"ordernum\":2}]}";
                string body = "{\"State\":true,\"Code\":0,\"Msg\":\"\",\"Data\":" + Newtonsoft.Json.JsonConvert.ToString(order) + "}";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });
            try
            {
                APIResult result = new PBWebBrowserProxy().GetCacheConfimOrder(prefix, 60006318, 101, "0101");
                Assert.True(server.Wait(5000));
                Assert.Equal("/api/order/GetCacheConfimOrder?evmetor_mno=60006318&evmetor_sno=101&evmetor_tno=0101", query);
                Assert.True(result.State);
                ScanCodeOrderMasterModel model = Assert.IsType<ScanCodeOrderMasterModel>(result.Data);
                Assert.Equal("W001", model.orderno);
                Assert.Equal(36.5M, model.total_cost);
                Assert.Equal("Tea", model.Details[0].item_name);
            }
            finally
            {
                http.Stop();
            }
        }

        [Fact]
        public void BridgeReportsATableWithoutAPendingOrderWithoutAnError()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener http = new HttpListener();
            http.Prefixes.Add(prefix);
            http.Start();
            Task server = Task.Run(() =>
            {
                HttpListenerContext ctx = http.GetContext();
                byte[] bytes = Encoding.UTF8.GetBytes("{\"State\":true,\"Code\":0,\"Msg\":\"\",\"Data\":null}");
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });
            try
            {
                APIResult result = new PBWebBrowserProxy().GetCacheConfimOrder(prefix, 60006318, 101, "0102");
                Assert.True(server.Wait(5000));
                Assert.True(result.State);
                Assert.True(string.IsNullOrEmpty(result.Msg));
                Assert.Null(result.Data);
            }
            finally
            {
                http.Stop();
            }
        }
    }
}
