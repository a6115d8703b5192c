/*
 * Builds one call to the API service through chained calls and then sends it. The constructors set
 * the action and, optionally, the controller and the ws config name. The Add methods fill a string
 * dictionary of parameters, and AddPostData sets a request body; SetTimeout and UseWebService
 * adjust options. A Result method then sends the request. Result<T> posts through service.Post
 * when a controller name is set and otherwise calls WsGet with wsName. The ResultFromString
 * methods and Result() always use Post. Each chained call changes and returns the same instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EVMETOR.ElectronicScale.ApiLib
{
    public class PosServiceBase
    {
        /// <summary>
        /// Parameter names map to values already formatted as strings. For each key only the first
        /// value added is kept.
        /// </summary>
        Dictionary<string, string> dic;
        /// <summary>
        /// This config name is used on the WsGet path unless the constructor or UseWebService
        /// replaces it.
        /// </summary>
        private string wsName = "PosServer";
        private string action;
        private string postData = "";
        /// <summary>
        /// When this stays empty, Result&lt;T&gt; takes the WsGet path instead of Post.
        /// </summary>
        private string controllerName = "";
        private bool useLog = false;
        /// <summary>
        /// The timeout is in milliseconds and is passed to both Post and WsGet. IsSetTimeOut stays
        /// false until SetTimeout is called, and Post receives it as a separate flag.
        /// </summary>
        private int timeout = 10000;
        internal bool IsSetTimeOut;
        ApiService service;

        /// <summary>
        /// 初始化参数对象用来回传参数
        /// </summary>
        /// <param name="apiService">回传对象</param>
        public PosServiceBase(ApiService apiService)
        {
            // This constructor leaves action null and controllerName empty, so an action must come
            // from elsewhere before a Result call is useful.
            dic = new Dictionary<string, string>();
            service = apiService;
        }
        /// <summary>
        /// 初始化请求
        /// </summary>
        /// <param name="apiService">服务对象</param>
        /// <param name="_action">请求的方法名</param>
        /// <param name="_wsname">配置的地址名称</param>
        /// <param name="_controllerName">请求控制器名称</param>
        public PosServiceBase(ApiService apiService, string _action, string _wsname = "", string _controllerName = "")
        {
            dic = new Dictionary<string, string>();
            service = apiService;
            action = _action;
            // Null or empty arguments keep the defaults, "PosServer" and no controller.
            if (!string.IsNullOrEmpty(_controllerName))
            {
                controllerName = _controllerName;
            }
            if (!string.IsNullOrEmpty(_wsname))
            {
                wsName = _wsname;
            }
        }
        /// <summary>
        /// 使用日志记录
        /// </summary>
        /// <returns></returns>
        public PosServiceBase UsingLog()
        {
            // This only sets the flag and returns the same instance so calls can chain.
            useLog = true;
            return this;
        }
        /// <summary>
        /// 添加字符串类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, string value)
        {
            // A repeated key is ignored without notice. AddPrameter("a","1").AddPrameter("a","2")
            // sends a=1. A null key makes ContainsKey throw ArgumentNullException.
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value);
            }
            return this;
        }
        /// <summary>
        /// 添加字符串类型参数并进行编码，将条码转换成英文或数字，避免HTTP请求编码错误
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddEncodePrameter(string key, string value)
        {
            if (!dic.ContainsKey(key))
            {
                // The value is encoded once, when it is added, through service.UrlEncode. The
                // dictionary therefore holds the encoded text.
                dic.Add(key, service.UrlEncode(value));
            }
            return this;
        }
        /// <summary>
        /// 添加bool类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, bool value)
        {
            if (!dic.ContainsKey(key))
            {
                // bool.ToString gives "True" or "False".
                dic.Add(key, value.ToString());
            }
            return this;
        }
        /// <summary>
        /// 添加日期类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, DateTime value)
        {
            if (!dic.ContainsKey(key))
            {
                // The format is 14 digits, from year down to second, with no separators.
                dic.Add(key, value.ToString("yyyyMMddHHmmss"));
            }
            return this;
        }
        /// <summary>
        /// 添加日期类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, DateTime? value)
        {
            if (!dic.ContainsKey(key))
            {
                // A null value still adds the key, with an empty string, so the parameter is sent
                // blank rather than left out.
                dic.Add(key, value == null ? "" : Convert.ToDateTime(value).ToString("yyyyMMddHHmmss"));
            }
            return this;
        }
        /// <summary>
        /// 添加整数类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, int value)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value.ToString());
            }
            return this;
        }
        /// <summary>
        /// 添加整数类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, int? value)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value == null ? "" : value.ToString());
            }
            return this;
        }
        /// <summary>
        /// 添加长整数类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, long value)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value.ToString());
            }
            return this;
        }
        /// <summary>
        /// 添加长整数类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, long? value)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value == null ? "" : value.ToString());
            }
            return this;
        }
        /// <summary>
        /// 添加双精度浮点类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, double value)
        {
            if (!dic.ContainsKey(key))
            {
                // double.ToString uses the current culture, so the decimal separator follows the
                // machine's settings. The same applies to the decimal overloads.
                dic.Add(key, value.ToString());
            }
            return this;
        }
        /// <summary>
        /// 添加双精度浮点类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, double? value)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value == null ? "" : value.ToString());
            }
            return this;
        }
        /// <summary>
        /// 添加精度类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, decimal value)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value.ToString());
            }
            return this;
        }
        /// <summary>
        /// 添加精度类型参数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public PosServiceBase AddPrameter(string key, decimal? value)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value == null ? "" : value.ToString());
            }
            return this;
        }


        /// <summary>
        /// 添加传送实体对象
        /// </summary>
        /// <typeparam name="T">传送的对象类型</typeparam>
        /// <param name="obj">传送的对象</param>
        /// <returns></returns>
        public PosServiceBase AddPostData<T>(T obj) where T : class
        {
            // The body is serialized at once by service.MakePostData; a later call replaces it.
            postData = service.MakePostData<T>(obj);
            return this;
        }
        /// <summary>
        /// 设置超时时间
        /// </summary>
        /// <param name="_timeout">超时时间毫秒</param>
        /// <returns></returns>
        public PosServiceBase SetTimeout(int _timeout = 3000)
        {
            // Called with no argument, this sets 3000 ms, not the field's 10000 ms default, and
            // marks the timeout as set either way.
            IsSetTimeOut = true;
            this.timeout = _timeout;
            return this;
        }
        /// <summary>
        /// 使用ws对象
        /// </summary>
        /// <param name="webServerName">ws配置的对象名称</param>
        /// <returns>服务对象</returns>
        public PosServiceBase UseWebService(string webServerName)
        {
            // This has the same effect as the constructor's _wsname; whichever runs last wins.
            wsName = webServerName;
            return this;
        }
        /// <summary>
        /// 执行服务请求后回传对象
        /// </summary>
        /// <typeparam name="T">回传对象类型</typeparam>
        /// <returns>回传对象实例</returns>
        public T Result<T>()
        {
            // A non-empty controller name selects Post with parameters, body and timeout.
            // Otherwise the request goes through WsGetResult, which sends only action, wsName,
            // parameters and timeout.
            if (!string.IsNullOrEmpty(controllerName))
            {
                return service.Post<T>(action, dic, postData, controllerName, timeout, IsSetTimeOut);
            }
            else
            {
                return WsGetResult<T>();
            }
        }
        /// <summary>
        /// 执行服务请求后回传对象
        /// </summary>
        /// <typeparam name="T">回传对象类型</typeparam>
        /// <returns>回传对象实例</returns>
        public T Result<T>(T defaultT)
        {
            // This is the same dispatch as Result<T>(), but any exception from sending or parsing
            // returns defaultT instead of propagating.
            try
            {
                if (!string.IsNullOrEmpty(controllerName))
                {
                    return service.Post<T>(action, dic, postData, controllerName, timeout, IsSetTimeOut);
                }
                else
                {
                    return WsGetResult<T>();
                }
            }
            catch (Exception)
            {
                return defaultT;
            }
        }
        /// <summary>
        /// 先返回字符串再解析类型
        /// </summary>
        /// <typeparam name="T">要解析的回传对象类型</typeparam>
        /// <returns>当前类型实例对象</returns>
        public T ResultFromString<T>()
        {
            // This posts even when controllerName is empty and gets the raw response text.
            // service.Deserialize then turns the text into T.
            string s = service.Post<string>(action, dic, postData, controllerName, timeout, IsSetTimeOut);
            return service.Deserialize<T>(s);
        }
        /// <summary>
        /// 先返回字符串再解析类型
        /// </summary>
        /// <typeparam name="T">要解析的回传对象类型</typeparam>
        /// <returns>当前类型实例对象</returns>
        public T ResultFromString<T>(T defaultT)
        {
            try
            {
                // Failures in either the post or the deserialize step fall through to defaultT.
                return ResultFromString<T>();
            }
            catch (Exception)
            {
                // 异常后执行回传默认对象
                return defaultT;
            }
        }


        /// <summary>
        /// 执行服务请求
        /// </summary>
        public void Result()
        {
            // The request is posted and the response text is discarded.
            service.Post<string>(action, dic, postData, controllerName, timeout, IsSetTimeOut);
        }
        /// <summary>
        /// 使用ws服务请求后回传对象
        /// </summary>
        /// <typeparam name="T">回传对象类型</typeparam>
        /// <returns>回传对象</returns>
        public T WsGetResult<T>()
        {
            // The body from AddPostData and the IsSetTimeOut flag are not passed on this path.
            return service.WsGet<T>(action, wsName, dic, timeout);
        }
        /// <summary>
        /// 使用ws服务请求后回传字符串
        /// </summary>
        /// <returns>回传对象</returns>
        public string WsGetResult()
        {
            return service.WsGet(action, wsName, dic, timeout);
        }
    }
}
