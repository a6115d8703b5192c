// Stand-in for the Web API self-host (System.Web.Http.SelfHost), which no served package holds: a
// configuration that carries the base address, and a server that takes the requests on that
// address's port (any host name) with HttpListener and answers them through the served Web API HttpServer (routes,
// controllers, filters and formatters of the configuration).
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace System.Web.Http.SelfHost
{
    public class HttpSelfHostConfiguration : HttpConfiguration
    {
        public HttpSelfHostConfiguration(string baseAddress) : this(new Uri(baseAddress)) { }

        public HttpSelfHostConfiguration(Uri baseAddress)
        {
            BaseAddress = baseAddress;
        }

        public Uri BaseAddress { get; private set; }
    }

    public class HttpSelfHostServer : HttpServer
    {
        private readonly HttpSelfHostConfiguration config;
        private HttpListener listener;

        public HttpSelfHostServer(HttpSelfHostConfiguration configuration) : base(configuration)
        {
            config = configuration;
        }

        public Task OpenAsync()
        {
            return Task.Run(() =>
            {
                // As the self-host's default host name matching (strong wildcard): every host name
                // on the base address's port and path.
                Uri b = config.BaseAddress;
                string prefix = b.Scheme + "://+:" + b.Port + b.AbsolutePath;
                listener = new HttpListener();
                listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
                listener.Start();
                Task.Run(() => AcceptLoop(listener));
            });
        }

        public Task CloseAsync()
        {
            return Task.Run(() =>
            {
                var l = listener;
                listener = null;
                if (l != null) l.Close();
            });
        }

        private async Task AcceptLoop(HttpListener l)
        {
            var invoker = new HttpMessageInvoker(this, false);
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await l.GetContextAsync(); }
                catch (Exception) { return; }
                var ignored = Task.Run(() => Answer(invoker, ctx));
            }
        }

        private static async Task Answer(HttpMessageInvoker invoker, HttpListenerContext ctx)
        {
            try
            {
                var req = new HttpRequestMessage(new HttpMethod(ctx.Request.HttpMethod), ctx.Request.Url);
                var body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                body.Position = 0;
                req.Content = new StreamContent(body);
                foreach (string name in ctx.Request.Headers)
                {
                    string[] values = ctx.Request.Headers.GetValues(name);
                    if (!req.Headers.TryAddWithoutValidation(name, values))
                        req.Content.Headers.TryAddWithoutValidation(name, values);
                }
                using (var resp = await invoker.SendAsync(req, CancellationToken.None))
                {
                    ctx.Response.StatusCode = (int)resp.StatusCode;
                    foreach (var h in resp.Headers)
                        ctx.Response.Headers[h.Key] = string.Join(",", h.Value);
                    byte[] data = new byte[0];
                    if (resp.Content != null)
                    {
                        foreach (var h in resp.Content.Headers.Where(x => x.Key != "Content-Length"))
                            ctx.Response.Headers[h.Key] = string.Join(",", h.Value);
                        data = await resp.Content.ReadAsByteArrayAsync();
                    }
                    ctx.Response.ContentLength64 = data.Length;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
                ctx.Response.StatusCode = 500;
            }
            finally
            {
                ctx.Response.Close();
            }
        }
    }
}
