/*
 * Wraps the current ASP.NET request so callers can read paging, sorting, filtering and form data
 * in one place. The constructor captures HttpContext.Current once and pre-parses the "json"
 * request value into JsonModel, Action and KeyId. ClientIp and the keyed GetFormModel and
 * GetFormValue use that captured context, while Filter, Sort, Order, PageIndex, PageSize and
 * MenuId read HttpContext.Current afresh on each access. GetFormModel<T>() deserializes JsonModel
 * as a whole, and the keyed overload picks one field out of it. GetFormValue looks in the form,
 * then the query string, then a cached JSON body.
 */
namespace EVMETOR.Food.Middleware.Models
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using EVMETOR.Core;
    using EVMETOR.Core.Data;
    using EVMETOR.Food.Middleware.Models.BaseData;
    using EVMETOR.Food.Middleware.Utils;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Script.Serialization;

    [Serializable]
    public class WebRequestModel
    {
        /// <summary>
        /// 客户端Ip[只读]
        /// </summary>
        public string ClientIp
        {
            get
            {
                // Uses the context captured by the constructor, not HttpContext.Current; when a
                // context is present, the REMOTE_ADDR server variable is returned as given.
                if (Context == null)
                    return "unknown";
                var result = Context.Request.ServerVariables["REMOTE_ADDR"];
                return result;
            }
        }
        /// <summary>
        /// 过滤参数[只读]
        /// </summary>
        public string Filter
        {
            get
            {
                // With a context but no "filter" value, the result is null, not the empty string.
                var context = HttpContext.Current;
                if (context == null) return string.Empty;
                return context.Request["filter"];
            }
        }
        /// <summary>
        /// 页码[只读]
        /// </summary>
        public int PageIndex
        {
            get
            {
                // No range check: a page value of 0 or -3 parses and is returned as is.
                int pageIndex = 1;
                var context = HttpContext.Current;
                if (context == null) return pageIndex;
                // A missing or non-numeric "page" falls back to the default of 1.
                if (!int.TryParse(context.Request["page"], out pageIndex))
                    pageIndex = 1;
                return pageIndex;
            }
        }
        /// <summary>
        /// 每页大小（显示行数）[只读]
        /// </summary>
        public int PageSize
        {
            get
            {
                // Any parsed value, including 0 or a negative number, is returned unchanged.
                int pageContextSize = 20;
                var context = HttpContext.Current;
                if (context == null) return pageContextSize;
                // Likewise a missing or invalid "rows" falls back to 20.
                if (!int.TryParse(context.Request["rows"], out pageContextSize))
                    pageContextSize = 20;
                return pageContextSize;
            }
        }
        /// <summary>
        /// 记录总数[只读]
        /// </summary>
        public int TotalRecordCount
        {
            // Settable only; nothing in this class computes it.
            get;
            set;
        }

        public string[] dishList { get; set; }

        /// <summary>
        /// 排序字段[只读]
        /// </summary>
        public string Sort
        {
            get
            {
                // Like Filter, this is null when the request has no such value and empty only
                // without a context; Order below follows the same rule.
                var context = HttpContext.Current;
                if (context == null) return string.Empty;
                return context.Request["sort"];
            }
        }
        /// <summary>
        /// 排序方式[只读]
        /// </summary>
        public string Order
        {
            get
            {
                var context = HttpContext.Current;
                if (context == null) return string.Empty;
                return context.Request["order"];
            }
        }
        /// <summary>
        /// 获取过滤参数集合[只读]
        /// </summary>
        /// <returns></returns>
        public IList<CondictionRule> GetCondictionRules()
        {
            // Returns null, not an empty list, when there is no filter. Otherwise the filter must
            // be a JSON array of CondictionRule objects, and malformed JSON throws from
            // JsonConvert.
            if (string.IsNullOrEmpty(Filter))
                return null;
            var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

            var result = JsonConvert.DeserializeObject<IList<CondictionRule>>(Filter, setting);
            return result;
        }

        /// <summary>
        /// 是否是导出数据
        /// </summary>
        public bool IsExport
        {
            get
            {
                // Parses the filter again on each access. A missing filter, malformed JSON or any
                // other exception reads as false, and only a returned "isExport" value of exactly
                // "1" gives true.
                try
                {
                    if (string.IsNullOrEmpty(Filter))
                    {
                        return false;
                    }
                    var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                    var result = JsonConvert.DeserializeObject<IList<CondictionRule>>(Filter, setting);
                    return result.GetQueryCondiction<string>("isExport", false) == "1";
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 指定编辑的Key[只读]
        /// </summary>
        public object KeyId { get; set; }
        /// <summary>
        /// 动作[只读]
        /// </summary>
        public FormAction Action { get; set; }
        /// <summary>
        /// Json字符串[只读]
        /// </summary>
        public string JsonModel { get; set; }
        /// <summary>
        /// 保存暂存标志
        /// </summary>
        public string temp { get; set; }
        /// <summary>
        /// body参数
        /// </summary>
        public string InputStreamModel { get; set; }
        /// <summary>
        /// 获取菜单ID
        /// </summary>
        public int MenuId
        {
            get
            {
                int menuid = 0;
                var context = HttpContext.Current;
                if (context == null) return menuid;
                // TryParse leaves menuid at 0 when "menuId" is missing or not an integer.
                int.TryParse(context.Request["menuId"], out menuid);
                return menuid;
            }
        }

        public T GetFormModel<T>()
            where T : class
        {
            // JsonModel is normally filled by the constructor. When it is empty, the "json" value
            // is URL-decoded and parsed again, and its jsonEntity text is stored in JsonModel so
            // that later calls reuse it.
            if (string.IsNullOrEmpty(JsonModel))
            {
                var context = HttpContext.Current;
                if (context == null)
                {
                    // With no JsonModel and no request there is nothing to read, so the result is
                    // null.
                    return default(T);
                }
                var jsonform = context.Request["json"];
                jsonform = HttpUtility.UrlDecode(jsonform);

                var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                var data = JsonConvert.DeserializeObject<JObject>(jsonform, setting);
                // The request JSON must contain a jsonEntity member; it is read as a string that
                // itself holds the model JSON.
                JsonModel = data["jsonEntity"].ToObject<string>();
            }
            try
            {
                // Dates in the model JSON are converted to local time; deserialization errors
                // reach the caller.
                var setting = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DateTimeZoneHandling = DateTimeZoneHandling.Local
                };
                var model = JsonConvert.DeserializeObject<T>(JsonModel, setting);
                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Backing field for Context; it is set once in the constructor through the private setter
        /// and never replaced.
        /// </summary>
        private HttpContext context;
        public HttpContext Context
        {
            get
            {
                return context;
            }
            private set { context = value; }
        }
        public WebRequestModel()
        {
            // Captured once, so an instance keeps pointing at the request it was created in.
            Context = HttpContext.Current;
            if (Context != null)
            {
                // Unlike in GetFormModel<T>(), the value is not URL-decoded here. When present, it
                // must be a JSON object with a jsonEntity member; action and keyid are optional.
                var jsonform = Context.Request["json"];
                if (!string.IsNullOrWhiteSpace(jsonform))
                {
                    var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                    var data = JsonConvert.DeserializeObject<JObject>(jsonform, setting);
                    JsonModel = data["jsonEntity"].ToObject<string>();
                    if (data.Property("action") != null)
                        this.Action = (FormAction)Enum.Parse(typeof(FormAction), data["action"].ToObject<string>());
                    if (data.Property("keyid") != null)
                        this.KeyId = data["keyid"].ToObject<object>();
                }
                // temp stays null unless the request carries a "temp" value.
                if (Context.Request["temp"] != null)
                {
                    temp = Context.Request["temp"];
                }
            }
        }


        public string GetActionName()
        {
            // Maps each of the eight listed actions to its Chinese label; any other value gives
            // "unknown".
            switch (this.Action)
            {
                case FormAction.add:
                    return "添加";
                case FormAction.delete:
                    return "删除";
                case FormAction.update:
                    return "修改";
                case FormAction.audit:
                    return "审核";
                case FormAction.unAudit:
                    return "反审核";
                case FormAction.OnShelves:
                    return "上架";
                case FormAction.OffShelves:
                    return "下架";
                case FormAction.FastSale:
                    return "快速销售";
                default: return "unknown";
            }
        }

        /// <summary>
        /// [Form提交]从HttpRequest对象中获取FormData对象;[GET]先GetInputStreamModel再FormData对象;
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public T GetFormModel<T>(string key)
        {
            // A blank key gives the default without touching the request. Otherwise the captured
            // context must exist and carry a "json" value. That value is HTML-decoded here, not
            // URL-decoded as in the parameterless overload.
            if (string.IsNullOrWhiteSpace(key))
            {
                return default(T);
            }
            var jsonform = this.Context.Request["json"];
            jsonform = HttpUtility.HtmlDecode(jsonform);

            var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            var data = JsonConvert.DeserializeObject<JObject>(jsonform, setting);
            // jsonEntity holds the model as a JSON string, so its text is parsed a second time to
            // reach the individual fields.
            var json = data["jsonEntity"].ToString();
            var data2 = JsonConvert.DeserializeObject<JObject>(json, setting);
            try
            {
                JToken token;
                var json2=data2.TryGetValue(key, out token);
                // Returns the default when the key is absent from jsonEntity.
                if (!json2) return default(T);
                // For T string, the field's text is returned directly: a string field gives its
                // value without quotes and an object field its JSON text. Other types are
                // deserialized from that text, so {"qty":3} with key qty and T int gives 3.
                var kj = data2[key].ToString();
                if (typeof(T) == typeof(string))
                {
                    return (T)Convert.ChangeType(kj, typeof(T));
                }
                var model = JsonConvert.DeserializeObject<T>(kj, new JsonSerializerSettings
                {
                    DateTimeZoneHandling = DateTimeZoneHandling.Local
                });
                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 从HttpRequest对象中获取FormData对象
        /// GET&POST都支持
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public T GetFormValue<T>(string key)
        {
            //特殊序列化日期
            if (Context.Request.Form.AllKeys.Contains(key))
            {
                // Form fields are checked first, then the query string, then the request body; the
                // key test is a case-sensitive Contains over AllKeys.
                var obj = Context.Request.Form[key];
                // A string is returned raw and a DateTime is converted by JavaScriptSerializer.
                // Any other type is parsed as JSON, so "5" gives 5 for int, but a bare word fails
                // and the exception reaches the caller.
                if (typeof(T) == typeof(string))
                {
                    return (T)Convert.ChangeType(obj, typeof(T));
                }
                else if (typeof(T) == typeof(DateTime))
                {
                    var d = new JavaScriptSerializer().ConvertToType<DateTime>(obj);
                    return (T)Convert.ChangeType(d, typeof(T));
                }
                else
                {
                    try
                    {
                        var model = JsonConvert.DeserializeObject<T>(obj
                         , new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });
                        return model;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            else if (Context.Request.QueryString.AllKeys.Contains(key))
            {
                // Same three-way conversion as for form fields, applied to the query-string value.
                var obj = Context.Request.QueryString[key];
                if (typeof(T) == typeof(string))
                {
                    return (T)Convert.ChangeType(obj, typeof(T));
                }
                else if (typeof(T) == typeof(DateTime))
                {
                    var d = new JavaScriptSerializer().ConvertToType<DateTime>(obj);
                    return (T)Convert.ChangeType(d, typeof(T));
                }
                else
                {
                    try
                    {
                        var model = JsonConvert.DeserializeObject<T>(obj
                         , new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });
                        return model;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            else
            {

                #region 放在access_server_client->RestApiClientFactory->AfterCreate处
                // The body is read only once and kept in InputStreamModel. Disposing the
                // StreamReader closes the input stream, so later calls must use the cached text.
                if (string.IsNullOrEmpty(InputStreamModel))
                {
                    if (Context.Request.InputStream != null && Context.Request.InputStream.Length > 0)
                    {
                        using (var jsonReader = new StreamReader(Context.Request.InputStream))
                        {
                            InputStreamModel = jsonReader.ReadToEnd();
                        }
                    }
                }
                #endregion

                if (!string.IsNullOrEmpty(InputStreamModel))
                {
                    try
                    {
                        var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                        // The body must be a JSON object; if parsing fails, the error is logged
                        // through Logger2 and the default is returned.
                        var data = JsonConvert.DeserializeObject<JObject>(InputStreamModel, setting);
                        if (data[key] != null)
                        {
                            try
                            {
                                // A field is first deserialized from its text. For {"name":"abc"}
                                // with T string, the text abc is not valid JSON, so this throws
                                // and the value goes through TryConvert with default(T) instead.
                                return JsonConvert.DeserializeObject<T>(data[key].ToString());
                            }
                            catch (Exception)
                            {
                            }
                            return ((object)data[key].ToString()).TryConvert(default(T));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger2.Error(ex.ToString());
                    }

                }
            }

            // Reached when the key is in none of the three sources, when the body is empty, or
            // when body parsing fails.
            return default(T);
        }
    }
}
