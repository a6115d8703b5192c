/*
 * Runs a call with up to three retries, waiting 1, 2 and 4 seconds, so at most four attempts and
 * seven seconds of waiting. A retry follows an HttpRequestException, an AggregateException holding
 * one (as .Result throws), or a returned response whose status is in the matching list below.
 */
using Polly;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility
{
    public class PollyInvoker
    {
        /// <summary>
        /// Statuses retried when the call returns an HttpResponseMessage.
        /// </summary>
        private static HttpStatusCode[] httpStatusCodesWorthRetrying = {
            HttpStatusCode.RequestTimeout, // 408
            HttpStatusCode.InternalServerError, // 500
            HttpStatusCode.BadGateway, // 502
            HttpStatusCode.ServiceUnavailable, // 503
            HttpStatusCode.GatewayTimeout // 504
        };
        /// <summary>
        /// Statuses retried when the call returns a System.Web HttpResponse; this list has 403 and
        /// lacks 503.
        /// </summary>
        private static int[] ResponsehttpStatusCodesWorthRetrying = {
            408, // 请求超时
            500, // 服务器内部错误
            502, // 错误的网关
            403, // 禁止，token认证不通过
            504 // 网关超时
        };
        public static T Invoke<T>(Func<T> func)
        {
            //对于HttpResponse的情况需要配置响应的retry
            //如：微店客服务器超时不是一个http标准的情况下，返回504
            var pipe = Policy
                .Handle<HttpRequestException>()
                .Or<AggregateException>(e => e.Flatten().InnerExceptions.Any(ie => ie is HttpRequestException))
                .OrResult<T>(r => {
                    // Any other result type, including null, is never retried; once retries run
                    // out, Polly returns the last result or rethrows the last exception.
                    var httpResponse = r as HttpResponseMessage;
                    var httpResponseInWcgateway = r as HttpResponse;
                    if (httpResponse != null)
                    {
                        return httpStatusCodesWorthRetrying.Contains(httpResponse.StatusCode);
                    }
                    else if (httpResponseInWcgateway != null)
                    {
                        return ResponsehttpStatusCodesWorthRetrying.Contains(httpResponseInWcgateway.StatusCode);
                    }
                    else {
                        return false;
                    }
                })
                .WaitAndRetry(new[]
                {
                    TimeSpan.FromSeconds(1),
                    TimeSpan.FromSeconds(2),
                    TimeSpan.FromSeconds(4),
                });
            return pipe.Execute(func);
        }
    }
}
