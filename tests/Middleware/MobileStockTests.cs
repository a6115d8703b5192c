using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.MobileShop.Service;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    // The pad's stock jobs go to the head office through ServiceProxy (JSON to BranchAPI/InvokeService);
    // a listener on this machine answers as the head office does.
    public class MobileStockTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private Func<string, JArray, object[]> answer;

        public MobileStockTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            GlobalConfig.Current.ServerWebAddr = url;
            GlobalConfig.Current.UseWcfTrans = false;
            ClientConfig.Current.ServerAddress = url;
            ClientConfig.Current.BranchNo = "0001";
            ClientConfig.Current.OwnerBranch = new SysCompanyModel { ChBranchno = "0001" };
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                var request = JObject.Parse(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd());
                var args = new JArray();
                foreach (var a in request["Arguments"]) args.Add(JToken.Parse((string)a["ArgumentData"]));
                var reply = answer((string)request["InvokeName"], args);
                var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Data = reply[0], Args = reply[1] }));
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        // Distribution prices: each material of the comma list is priced by the head office.
        [Fact]
        public void DistributionPricesAreAskedPerMaterial()
        {
            answer = (name, args) => new object[] { name == "GetDistributionPrice" && (string)args[1] == "M2" ? 2.5m : 1m, null };

            var result = new StockServices().GetDistributionPrice("M1, M2");

            Assert.True(result.State);
            var rows = JArray.FromObject(result.Data);
            Assert.Equal(2, rows.Count);
            Assert.Equal("M2", (string)rows[1]["MaterialNo"]);
            Assert.Equal(2.5m, (decimal)rows[1]["Price"]);
        }

        // A refund sheet the head office refuses to approve reports its message.
        [Fact]
        public void RefundApprovalReportsTheHeadOfficeMessage()
        {
            answer = (name, args) => new object[] { true, new[] { JsonConvert.SerializeObject("库存不足") } };

            var result = new StockServices().AuthRefundSheet("TH001", "1001");

            Assert.False(result.State);
            Assert.Equal("库存不足", result.Msg);
        }

        // Two selected dishes that use the same material give one row with both dishes' amounts.
        [Fact]
        public void SharedMaterialOfTwoDishesAddsEachDishAmountOnce()
        {
            answer = (name, args) => name == "GetMaterialModelByNo"
                ? new object[] { new[] { new { MaterialNo = "M1", MaterialName = "Flour", outUnitQty = 2m, Qty = 5m } }, null }
                : new object[] { 1m, null };
            var dishes = new List<PosDishModel>
            {
                new PosDishModel { ChDishno = "D1", CheckNum = 1, IntSpecRate = "100" },
                new PosDishModel { ChDishno = "D2", CheckNum = 1, IntSpecRate = "100" }
            };

            var result = new StockServices().GetItemSelectedMaterial(dishes);

            Assert.True(result.State);
            var rows = (List<ChainDetailModel>)result.Data;
            Assert.Single(rows);
            Assert.Equal(4m, rows[0].DistributionQty);
        }
    }
}
