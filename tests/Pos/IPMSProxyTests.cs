using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.IPMS;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 043's IPMS room-account proxy: the guest of a room looked up at the hotel system whose
    /// address, key and password the cloud hands the branch (both answered here by a local HTTP
    /// listener).
    /// </summary>
    public class IPMSProxyTests
    {
        public class Till : MarshalByRefObject
        {
            public string[] Lookup(string _host, string _roomNo)
            {
                SysConfig.WebApiHost = _host;
                try
                {
                    CustomerInfom guest = new IPMSProxy().GetCustomerInfom(_roomNo);
                    return guest == null ? new[] { "none" } : new[] { guest.RmNo + " " + guest.Gname + " " + guest.RalvibexId, guest.Balance.ToString("0.##") + " " + guest.PosLimit.ToString("0.##") + " " + guest.Tleft };
                }
                catch (Exception ex)
                {
                    return new[] { ex.Message };
                }
            }
        }

        private static string Answer(string _path, string _body, string _ipmsUrl)
        {
            if (_path.EndsWith("api/IPMSBingSouce/GetIPMSBingSouces"))
                return "{\"Code\":0,\"PartialEntityList\":[{\"RequestUrl\":\"" + _ipmsUrl + "\",\"RequestKey\":\"pos\",\"RequestPassword\":\"secret\",\"OrgUnitNo\":\"H1\"}]}";
            if (_body.Contains("<action>applySecurityToken</action>"))
                return _body.Contains("<value>pos</value>") ? "{\"result\":0,\"securityToken\":\"T1\"}" : "{\"result\":1}";
            if (_body.Contains("<action>queryPostRalvibexList</action>"))
                return _body.Contains("\"rmNo\":\"808\"")
                    ? "{\"errCode\":\"0\",\"resultList\":[{\"rmNo\":\"808\",\"gstname\":\"Li\",\"ralvibexId\":42,\"balance\":120.5}]}"
                    : "{\"errCode\":\"0\",\"resultList\":[]}";
            if (_body.Contains("<action>queryPostLimit</action>") && _body.Contains("\"ralvibexId\":42") && _body.Contains("T1"))
                return "{\"errCode\":\"0\",\"resultList\":[{\"postLimit\":500,\"timesLeft\":3}]}";
            return "{\"errCode\":\"9\",\"errText\":\"bad request\"}";
        }

        private static string[] Run(string _roomNo)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string host = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(host);
            listener.Start();
            var server = new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        byte[] reply = Encoding.UTF8.GetBytes(Answer(context.Request.Url.AbsolutePath, body, host + "ipms"));
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            server.Start();
            AppDomain domain = AppDomain.CreateDomain("till", null, new AppDomainSetup() { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var till = (Till)domain.CreateInstanceAndUnwrap(typeof(Till).Assembly.FullName, typeof(Till).FullName);
                return till.Lookup(host, _roomNo);
            }
            finally
            {
                AppDomain.Unload(domain);
                listener.Close();
            }
        }

        [Fact]
        public void RoomGuestComesWithBalanceAndPostingLimit()
        {
            Assert.Equal(new[] { "808 Li 42", "120.5 500 3" }, Run("808"));
        }

        [Fact]
        public void AnEmptyRoomHasNoGuest()
        {
            Assert.Equal(new[] { "none" }, Run("101"));
        }
    }
}
