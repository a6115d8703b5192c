// Stand-in for the WCT3 ordering cloud's Web API, on 127.0.0.1 (HttpListener). It signs in the
// accounts of its own accounts file and refuses others with the cloud's reply fields (State
// false, the EnumCode and its name), hands out bearer tokens to those accounts, names its own
// socket server as the one socket server, and keeps the scan-code orders waiting per table that a
// try posts (api/order/CacheConfimOrder) for the PB till's window (094). POST socket/{sign} hands
// a call to the helper with that sign through the socket server and answers the helper's reply.
// Any other address answers 404, as an address the cloud does not know.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Model;
using Newtonsoft.Json;

namespace WCT3CloudStandIn
{
    public class CloudServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<EvmetorMember> _accounts;
        private readonly SocketServer _socket;
        private readonly ConcurrentDictionary<string, string> _tokens = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, string> _orders = new ConcurrentDictionary<string, string>();

        /// <param name="port">HTTP port on 127.0.0.1</param>
        /// <param name="accountsFile">JSON list of accounts (the cloud's EvmetorMember fields, with PassWord)</param>
        /// <param name="socket">the socket server this cloud names in api/Online/SocketServer</param>
        public CloudServer(int port, string accountsFile, SocketServer socket)
        {
            Port = port;
            _socket = socket;
            _accounts = accountsFile == null ? new List<EvmetorMember>()
                : JsonConvert.DeserializeObject<List<EvmetorMember>>(File.ReadAllText(accountsFile, Encoding.UTF8));
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public int Port { get; private set; }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "cloud http" }.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                body = Answer(context.Request, ref status);
            }
            catch (Exception ex)
            {
                status = 500;
                body = ex.Message;
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        private string Answer(HttpListenerRequest request, ref int status)
        {
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string route = string.Join("/", path.Take(3)).ToLowerInvariant();
            string text = "";
            if (request.HasEntityBody)
            {
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    text = reader.ReadToEnd();
            }
            var query = request.QueryString;

            if (route == "token")
            {
                var form = ParseForm(text);
                EvmetorMember member = Find(Get(form, "username"), Get(form, "password"));
                if (member == null)
                {
                    status = 400;
                    return "{\"error\":\"invalid_grant\"}";
                }
                string token = Guid.NewGuid().ToString("N");
                _tokens[token] = member.PhoneNo;
                return JsonConvert.SerializeObject(new { access_token = token, refresh_token = Guid.NewGuid().ToString("N"), token_type = "bearer", expires_in = 7200 });
            }
            if (route == "api/account/login" && path.Length == 5)
            {
                var result = new APIResult<EvmetorMember>();
                EvmetorMember member = _accounts.FirstOrDefault(a => a.PhoneNo == path[3]);
                string password = Encoding.UTF8.GetString(Convert.FromBase64String(path[4]));
                if (member == null || member.PassWord != password)
                {
                    var refused = new APIResult();
                    refused.ErrorToCode(member == null ? EnumCode.用户手机号不存在 : EnumCode.用户密码错误);
                    return JsonConvert.SerializeObject(refused);
                }
                result.State = true;
                result.Data = JsonConvert.DeserializeObject<EvmetorMember>(JsonConvert.SerializeObject(member));
                result.Data.PassWord = null; // the reply names the account, not its password
                return JsonConvert.SerializeObject(result);
            }
            if (route == "api/account/check")
            {
                string auth = request.Headers["Authorization"] ?? "";
                var result = new APIResult();
                if (auth.StartsWith("Bearer ") && _tokens.ContainsKey(auth.Substring(7)))
                    result.Success(null);
                else
                    status = 401;
                return JsonConvert.SerializeObject(result);
            }
            if (route == "api/online/socketserver")
            {
                var result = new APIResult();
                result.Success(new[] { new JalviNo.Dinner.SocketMiddleware.Model.SocketServer { Ip = "127.0.0.1", port = _socket.Port } });
                return JsonConvert.SerializeObject(result);
            }
            if (route == "api/online/check")
            {
                return "\"1\"";
            }
            if (path.Length == 3 && path[0] == "api" && path[1] == "order")
            {
                string table = string.Format("{0}_{1}_{2}", query["evmetor_mno"], query["evmetor_sno"], query["evmetor_tno"]);
                var result = new APIResult();
                string order;
                switch (path[2].ToLowerInvariant())
                {
                    case "cacheconfimorder":
                        _orders[table] = text;
                        result.Success(null);
                        break;
                    case "getcacheconfimorder":
                        result.Success(_orders.TryGetValue(table, out order) ? order : "");
                        break;
                    case "winformconfimorder":
                    case "cancelcacheconfimorder":
                        if (_orders.TryRemove(table, out order))
                            result.Success(null);
                        else
                            result.Msg = "桌台没有待确认的订单";
                        break;
                    case "cleartablecache":
                        result.Success(null);
                        break;
                    default:
                        status = 404;
                        return "";
                }
                return JsonConvert.SerializeObject(result);
            }
            if (path.Length == 2 && path[0] == "socket" && request.HttpMethod == "POST")
            {
                return _socket.Call(path[1], text);
            }
            status = 404;
            return "";
        }

        private EvmetorMember Find(string phoneNo, string password)
        {
            return _accounts.FirstOrDefault(a => a.PhoneNo == phoneNo && a.PassWord == password);
        }

        private static Dictionary<string, string> ParseForm(string text)
        {
            var form = new Dictionary<string, string>();
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = Uri.UnescapeDataString((eq < 0 ? pair : pair.Substring(0, eq)).Replace('+', ' '));
                form[key] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            return form;
        }

        private static string Get(Dictionary<string, string> form, string key)
        {
            string value;
            return form.TryGetValue(key, out value) ? value : null;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
