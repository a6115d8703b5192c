/*
 * Turns a socket request into a call on a locally registered service. At construction, Init scans
 * the service assembly. It registers in a Windsor container each interface that extends
 * ISocketServiceBase, against the class that implements it. A request's Data is a JSON array:
 * interface name, method name, positional arguments, then optional tagged entries.
 * GetServiceResult resolves the interface from the middleware assembly, invokes the method by
 * reflection and returns JSON text or a prefixed error string, recording each outcome through
 * LocalFileStatisticsMgr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.Windsor;
using Castle.Windsor.Installer;
using JalviNo.SocketBase;
using Newtonsoft.Json.Linq;
using Castle.MicroKernel.Registration;
using Newtonsoft.Json;

namespace JalviNo.SocketClient
{
    /// <summary>
    /// 客户端服务容器
    /// </summary>
    public class ClientServiceContainer
    {
        /// <summary>
        /// Filled once in Init; every registration is transient, so each resolve builds a new
        /// instance of the implementing class.
        /// </summary>
        private WindsorContainer windsor = null;

        private bool isDebug = false;

        public ClientServiceContainer(Assembly serviceAssembly,Assembly middlewareAssembly)
        {
            this.ServiceAssembly = serviceAssembly;
            this.MiddlewareAssembly = middlewareAssembly;
            this.Init();
        }

        /// <summary>
        /// 接口服务的程序集
        /// </summary>
        private Assembly ServiceAssembly { get; set; }
        /// <summary>
        /// 提供服务能力的程序集
        /// </summary>
        private Assembly MiddlewareAssembly { get; set; }

        private void Init()
        {
            SocketLogger.Info("助手Socket服务注册");
            windsor = new WindsorContainer();
            
            // With no service assembly given, the assembly holding this class is scanned instead.
            if (ServiceAssembly == null)
                ServiceAssembly = Assembly.GetExecutingAssembly();
            
            try
            {
                // If GetTypes throws, for example when a type cannot be loaded, the outer catch
                // logs it and no service gets registered.
                var types = ServiceAssembly.GetTypes();
                foreach (var t in types)
                {
                    var tis = t.GetInterfaces();

                    // GetInterfaces includes inherited interfaces, so this matches any class
                    // implementing an interface derived from ISocketServiceBase, not only classes
                    // naming ISocketServiceBase directly.
                    if (tis.Contains(typeof(ISocketServiceBase)))
                    {

                        foreach (var ti in tis)
                        {
                            var tis2 = ti.GetInterfaces();
                            // Only interfaces that themselves extend ISocketServiceBase become
                            // contracts: a class implementing IOrderService : ISocketServiceBase
                            // and IDisposable gets IOrderService registered while IDisposable is
                            // skipped.
                            if(tis2.Contains(typeof(ISocketServiceBase)))
                            {
                                SocketLogger.Info("找到Socket接口：" + ti.FullName);
                                try
                                {
                                    // The marker interface itself is never registered; a failed
                                    // registration is logged and the scan moves on to the next
                                    // interface.
                                    if (ti != typeof(ISocketServiceBase))
                                    {
                                        // Transient lifestyle means no service instance is shared
                                        // between calls.
                                        windsor.Register(Component.For(ti).ImplementedBy(t).LifestyleTransient());
                                        SocketLogger.Info("注册Socket服务成功：" + ti.FullName);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    SocketLogger.Info("注册Socket服务失败：" + ti.FullName);
                                    SocketLogger.Info(ex.Message);
                                }
                            }
                        }
                    }
                }
            } 
            catch (Exception ex)
            {
                SocketLogger.Info("Socket服务初始化失败：" + ServiceAssembly.FullName);
                SocketLogger.Info(ex.ToString());
            }
        }
        /// <summary>
        /// 获取对应的服务接口
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetService<T>()
        {
            // Resolves by the registered interface type; Windsor throws if T was never registered.
            T name = windsor.Resolve<T>();
            return name;
        }
        /// <summary>
        /// 根据接口名或服务名获取服务实体对象
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <returns></returns>
        public object GetService(string interfaceName)
        {
            if (string.IsNullOrEmpty(interfaceName))
            {
                throw new ClientServcieException("传入的接口为空!");
            }
            // Names are qualified with the middleware assembly's simple name: with an assembly
            // named Lib, 'IOrderService' becomes 'Lib.IOrderService', while 'Lib.IOrderService' is
            // used as given.
            string dll=MiddlewareAssembly.GetName().Name;
            
            if(!interfaceName.StartsWith(dll))
            {
                interfaceName=  dll + "."+ interfaceName;
            }

            var vtype = MiddlewareAssembly.GetType(interfaceName);
            if (vtype != null)
            {
                var server = windsor.Resolve(vtype);
                if (server == null)
                {
                    throw new ClientServcieException("‘" + interfaceName + "’接口未能在IOC容器中找到对应实现!");
                }
                return server;
            }
            else
            {
                throw new ClientServcieException("未能找到‘" + interfaceName + "’对应接口!");
            }
        }
        /// <summary>
        /// 获取调用请求的结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public string GetServiceResult(CommonPackageInfo request)
        {

            // Data must be a JSON array; a JSON object or malformed text makes DeserializeObject
            // throw to the caller.
            string strData = request.Data;

            var values = Newtonsoft.Json.JsonConvert.DeserializeObject<List<JToken>>(strData);


            return GetServiceResult(values);
        }

        /// <summary>
        /// 获取调用请求的结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public string GetServiceResult(List<JToken> pars)
        {
           
            // Layout of pars: [0] interface name, [1] method name, [2..] positional arguments,
            // optionally followed by tagged entries. Replies are the result as JSON, '[CR_NULL]'
            // for a null result, '[MSG:]' plus a business message, or text starting '[ERR' for
            // other failures.
            if (pars.Count < 2)
                return "[ERR]参数错误，缺少关键参数";

            string parClassName=pars[0].Value<string>();
            string parMethodName = pars[1].Value<string>();

            object server = null;
            try
            {
                // Any lookup failure, whether an empty name, an unknown type or a failed resolve,
                // is returned as an '[ERR:]' string instead of being thrown.
                server = GetService(parClassName);
            }
            catch (Exception ex)
            {
                SocketLogger.Info("线上调用接口" + parClassName + " " + parMethodName + "失败：" + "未获取到对应接口");
                return string.Format("[ERR:]{0}", ex.Message);

            }
            if (server != null)
            {
                MethodInfo method = null;
                try
                {
                    // GetMethod by name alone throws AmbiguousMatchException when the class has
                    // overloads of that name; this is logged and handled like a missing method.
                    method = server.GetType().GetMethod(parMethodName);
                }
                catch (Exception ex) { SocketLogger.Info(ex.Message); }
                if (method == null)
                {
                    SocketLogger.Info("线上调用接口" + parClassName + " " + parMethodName + "失败：" + "未获取到对应方法");
                    return string.Format("[ERR:]未能在接口{0}总找到对应的方法{1}", parClassName, parMethodName);
                }

                object result = null;
                try
                {
                    List<object> parames = new List<object>();
                    var pInfos = method.GetParameters();
                    if (pInfos != null && pInfos.Length > 0)
                    {
                        // Arguments map by position: the method's i-th parameter takes pars[i +
                        // 2]. Fewer supplied values than parameters ends the call here, without
                        // invoking or counting it.
                        if (pInfos.Length > pars.Count -2)
                        {
                            return string.Format("[ERR:]线上传递参数数量不够");
                        }
                       

                        // Extra values past the parameters are read as tags from the end: last
                        // 'oid:', second to last 'uid:', third to last 'appversion:'. For Get(int
                        // id) with [iface, 'Get', 5, 'appversion:X', 'uid:U', 'oid:O'], 1
                        // parameter against 4 values triggers this and sets OperId O, UUID U and
                        // AppVersion X.
                        if (pInfos.Length < pars.Count - 2)
                        {
                            //需要处理在此之后的参数
                            try
                            {
                                // A slot counts only if it carries its prefix, so plain trailing
                                // values are ignored. Value<string> throws on non-scalar tokens;
                                // the empty catch then skips the remaining tags, keeps any already
                                // set, and the call proceeds.
                                var oid_str = pars[pars.Count - 1].Value<string>();

                                if (!string.IsNullOrEmpty(oid_str))
                                {
                                    if (oid_str.StartsWith("oid:"))
                                    {
                                        oid_str = oid_str.Replace("oid:", "");

                                        if (!string.IsNullOrEmpty(oid_str))
                                        {
                                            JalviNoContext.SetOperId(oid_str);
                                        }
                                    }
                                }


                                var uuid_str = pars[pars.Count - 2].Value<string>();

                                if (!string.IsNullOrEmpty(uuid_str))
                                {
                                    if (uuid_str.StartsWith("uid:"))
                                    {
                                        uuid_str = uuid_str.Replace("uid:", "");

                                        if (!string.IsNullOrEmpty(uuid_str))
                                        {
                                            JalviNoContext.SetUUID(uuid_str);
                                        }
                                    }
                                }


                                var version_str = pars[pars.Count - 3].Value<string>();
                                if (!string.IsNullOrEmpty(version_str))
                                {
                                    if (version_str.StartsWith("appversion:"))
                                    {
                                        version_str = version_str.Replace("appversion:", "");

                                        if (!string.IsNullOrEmpty(version_str))
                                        {
                                            JalviNoContext.SetAppVersion(version_str);
                                        }
                                    }
                                }
                            }
                            catch
                            { }
                        }

                        // ToObject converts each token to the declared parameter type, so a JSON
                        // number 5 can feed an int parameter; an incompatible token throws into
                        // the general catch and yields '[ERR:]'.
                        for (int pIndex = 0; pIndex < pInfos.Length; pIndex++)
                        {
                            parames.Add(pars[pIndex + 2].ToObject(pInfos[pIndex].ParameterType));
                        }
                    }

                    // Set on the logical call context just before Invoke, so the service method
                    // and code it calls can read it through JalviNoContext.GetIsWWW.
                    JalviNoContext.SetIsWWW(true);

                    try
                    {
                        result = method.Invoke(server, parames.ToArray());
                    }
                    catch (TargetInvocationException tex) when (tex.InnerException is ClientBusinessException)
                    {
                        // Invoke wraps exceptions from the target in TargetInvocationException;
                        // unwrapping only ClientBusinessException lets the catch below return its
                        // own message as '[MSG:]'. Other failures stay wrapped and reach the
                        // general catch, which logs the inner message separately.
                        throw tex.InnerException;
                    }
                    // A null result, including the one Invoke gives for a void method, returns
                    // this marker and is not counted.
                    if (result == null)
                        return "[CR_NULL]";

                    string class_name = server.GetType().Name;
                    string method_name = method.Name;

                    // Successes are counted under the runtime class name, failures below under the
                    // requested interface name; SaveAPILog appends 'Controller' to either.
                    LocalFileStatisticsMgr.SaveAPILog(class_name, method_name);


                    return JsonConvert.SerializeObject(result);
                }
                catch (ClientBusinessException ex)
                {
                    // Business exceptions go back to the client as '[MSG:]' plus their message and
                    // are counted as errors.
                    SocketLogger.Info("[MSG:]线上调用接口" + parClassName + " " + parMethodName + "失败" + " 错误信息：" + ex.Message);
                    if (ex.InnerException != null)
                    {
                        SocketLogger.Info("[ERR:]" + ex.InnerException.Message + "," + ex.Source);
                    }

                    LocalFileStatisticsMgr.SaveAPILog(parClassName, parMethodName, true);

                    return string.Format("[MSG:]{0}", ex.Message);
                }
                catch (Exception ex)
                {
                    SocketLogger.Info("[ERR:]线上调用接口" + parClassName + " " + parMethodName + "失败" + " 错误信息：" + ex.Message);
                    if (ex.InnerException != null)
                    {
                        SocketLogger.Info("[ERR:]" + ex.InnerException.Message + "," + ex.Source);
                    }

                    LocalFileStatisticsMgr.SaveAPILog(parClassName, parMethodName, true);

                    return string.Format("[ERR:]{0}", ex.Message);
                }
            }
            else
                return "[ERR:]获取客户端服务器失败";
        }

        /// <summary>
        /// Returns the second array element, or an empty string when Data has fewer than two
        /// entries or cannot be parsed; errors are logged rather than thrown.
        /// </summary>
        public string GetRequestMethodName(CommonPackageInfo request)
        {
            try
            {
                string strData = request.Data;

                var values = Newtonsoft.Json.JsonConvert.DeserializeObject<List<JToken>>(strData);

                if (values.Count < 2)
                {
                    return "";
                }
                string parMethodName = values[1].Value<string>();
                return parMethodName;
            }
            catch(Exception ex)
            {
                SocketLogger.Info(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Searches every array element, not fixed slots, for a tagged value. paramName is matched
        /// ignoring case and surrounding spaces; only 'uuid' and 'appversion' are recognised, and
        /// any other name returns an empty string.
        /// </summary>
        public string GetRequestParam(CommonPackageInfo request,string paramName)
        {
            try
            {
                string value = "";
                string strData = request.Data;

                var values = Newtonsoft.Json.JsonConvert.DeserializeObject<List<JToken>>(strData);

                if (values.Count < 2)
                {
                    return "";
                }

                if (string.IsNullOrWhiteSpace(paramName))
                {
                    return "";
                }
                if(paramName.Trim().ToLower()=="uuid")
                {
                    // This loop does not stop on a match, so with several 'uid:' entries the last
                    // one wins; non-string tokens are skipped by the per-item catch.
                    foreach (var v in values)
                    {
                        try
                        {
                            var uuid_str = v.Value<string>();
                            if (!string.IsNullOrEmpty(uuid_str))
                            {
                                if (uuid_str.StartsWith("uid:"))
                                {
                                    value = uuid_str.Replace("uid:", "");
                                   
                                }
                            }
                        }
                        catch { }
                    }
                }

                if (paramName.Trim().ToLower() == "appversion")
                {
                    foreach (var v in values)
                    {
                        try
                        {
                            var appversion_str = v.Value<string>();
                            if (!string.IsNullOrEmpty(appversion_str))
                            {
                                if (appversion_str.StartsWith("appversion:"))
                                {
                                    value = appversion_str.Replace("appversion:", "");
                                    // Here the first 'appversion:' entry wins, because the loop
                                    // breaks on it.
                                    break;
                                }
                            }
                        }
                        catch { }
                    }
                }

                return value;
            }
            catch (Exception ex)
            {
                SocketLogger.Info(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Always reports true; no connection is checked.
        /// </summary>
        public bool CheckServerOnline()
        {
            return true;
        }
    }
}
