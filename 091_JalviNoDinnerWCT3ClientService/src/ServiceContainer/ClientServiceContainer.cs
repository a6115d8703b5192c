/*
 * Builds one shared Castle Windsor container and uses it to run service calls described by an
 * interface name, a method name and JSON arguments. On first use it scans ServiceAssembly and
 * registers each type that implements ISocketServiceBase under every other interface it
 * implements, as transient. GetService resolves a service by generic type, or by a full interface
 * name looked up in the SocketMiddleware assembly. GetServiceResult resolves the service, finds
 * the interface method, converts tokens to its parameter types and invokes it. Failures come back
 * as strings prefixed "[ERR:]" or "[MSG:]" instead of exceptions. A trailing extra token may first
 * be stored in CallContext by BuildContext.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JALVINO.Client;
using JALVINO.Client.Exceptions;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
namespace JalviNo.Dinner.WCT3.ClientService.ServiceContainer
{
    public class ClientServiceContainer : IClientServiceContainer
    {
        private WindsorContainer windsor;

        private bool isDebug;
        private static ClientServiceContainer container;
        private static readonly object containerLock = new object();
        /// <summary>
        /// Read only in the constructor, so it must be set before Instance is first read; otherwise
        /// the executing assembly is scanned.
        /// </summary>
        public static Assembly ServiceAssembly
        {
            get;set;
        }

        /// <summary>
        /// Interfaces named in GetService and GetServiceResult are looked up in this assembly, not
        /// in ServiceAssembly, so a name must be a full type name that exists there.
        /// </summary>
        private string middlewareAssembly = "JalviNo.Dinner.SocketMiddleware";
        private ClientServiceContainer()
        {
            ClientLogger.Info(@"微餐厅3注册服务");
            windsor = new WindsorContainer();
            if(ServiceAssembly==null)
                ServiceAssembly = Assembly.GetExecutingAssembly();

            try
            {
                // If scanning throws, the error is logged and shown in a dialog but the instance
                // is still built, keeping any registrations made before the failure.
                var types = ServiceAssembly.GetTypes();
                foreach (var type in types)
                {
                    var interfaces = type.GetInterfaces();
                    // Example: a type implementing ISocketServiceBase, IA and IB is registered
                    // twice, once for IA and once for IB, each resolving a new instance per call.
                    if (interfaces.Contains(typeof(ISocketServiceBase)))
                    {
                        foreach (var i in interfaces)
                        {
                            if (i != typeof(ISocketServiceBase))
                            {
                                windsor.Register(
                                    Component.For(i)
                                    .ImplementedBy(type)
                                    .LifestyleTransient()
                                    );
                                ClientLogger.Info($@"微餐厅3注册服务：{i.FullName}");
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ClientLogger.Error("微餐厅业务服务初始化失败：" + ServiceAssembly.FullName, ex);
                MessageBox.Show("微餐厅业务服务初始化失败：" + ServiceAssembly.FullName);
            }


            // Only the exact value "1" turns on logging of each resolved service type.
            isDebug = ConfigurationManager.AppSettings["IsDebug"].ToStr("") == "1";
        }

        public T GetService<T>()
        {
            // Windsor throws if T has no registration, so the null check below only guards the
            // debug log line.
            var service = windsor.Resolve<T>();
            if (isDebug)
            {
                if (service != null)
                    ClientLogger.Info(@"获取微餐厅服务：" + service.GetType().FullName);
            }
            return service;
        }



        public object GetService(string interfaceName)
        {
            if (string.IsNullOrEmpty(interfaceName))
            {
                throw new ClientServcieException($@"传入的接口为空!");
            }
            // The middleware assembly is loaded on every call.
            Assembly interfaceAssembly = Assembly.Load(middlewareAssembly);
            var type = interfaceAssembly.GetType(interfaceName);
            if (type != null)
            {
                var service = windsor.Resolve(type);
                if (service == null)
                {
                    throw new ClientServcieException($@"‘{interfaceName}’接口未能在IOC容器中找到对应实现!");
                }
                else
                {
                    return service;
                }
            }
            else
                throw new ClientServcieException($@"未能找到‘{interfaceName}’对应接口!");

        }
       

        public object GetServiceResult(string interfaceName, string methodName, params JToken[] pars)
        {
            object service = null;
            try
            {
                service = GetService(interfaceName);
            }
            catch (Exception ex)
            {
                ClientLogger.Error($@"线上调用接口{interfaceName} {methodName}失败：未获取到对应接口");
                return $@"[ERR:]{ex.Message}";
            }
            if (service != null)
            {
                // GetMethod by name throws when the interface has overloads of that name; the
                // catch logs it and method stays null, giving an "[ERR:]" string.
                MethodInfo method = null;
                try
                {
                    // the contract's method: a service may also hold other forms of the same name
                    method = Assembly.Load(middlewareAssembly).GetType(interfaceName).GetMethod(methodName);
                }
                catch (Exception ex)
                {
                    ClientLogger.Error(ex.Message);
                }
                if (method == null)
                {
                    ClientLogger.Error($@"线上调用接口{interfaceName} {methodName}失败：未获取到对应方法");
                    return $@"[ERR:]未能在接口{interfaceName}总找到对应的方法{methodName}";
                }
                else
                {

                    object result = null;
                    try
                    {
                        List<object> list = new List<object>();
                        ParameterInfo[] methodParams = method.GetParameters();
                        if (methodParams != null)
                        {
                            if (methodParams.Length > 0)
                            {
                                // Tokens map to parameters by position. Example: two parameters
                                // with one token returns an error; two parameters with three
                                // tokens converts the first two and, only when Isplazav5 is set,
                                // passes all three to BuildContext, which reads the third.
                                if (methodParams.Length > pars.Length)
                                {
                                    return $@"[ERR:]线上传递参数数量不够";
                                }
                                else
                                {
                                    if (ClientContext.Current.Isplazav5)
                                    {
                                        if (pars.Length > methodParams.Length)
                                        {
                                            BuildContext(pars);
                                        }



                                    }
                                    for (int i = 0; i < methodParams.Length; i++)
                                    {
                                        // A token that cannot convert to the parameter type throws
                                        // here and ends in the general catch as an "[ERR:]"
                                        // string.
                                        list.Add(pars[i].ToObject(methodParams[i].ParameterType));
                                    }
                                }

                            }
                            else
                            {
                                // For a method with no parameters, any tokens go to BuildContext
                                // whatever Isplazav5 is.
                                if (pars.Length > 0)
                                {
                                    BuildContext(pars);
                                }
                            }
                        }
                        else
                        {
                            if (pars.Length > 0)
                            {
                                BuildContext(pars);
                            }
                        }
                        // Invoke wraps exceptions thrown by the service in
                        // TargetInvocationException, which the filtered catch below unwraps.
                        result = method.Invoke(service, list.ToArray());
                        return result;

                    }
                    catch (ClientBusinessException ex)
                    {
                        ClientLogger.Error($@"[MSG:]线上调用接口{interfaceName} {methodName}失败 错误信息：{ex.Message}");
                        return $@"[MSG:]{ex.Message}";
                    }
                    catch (TargetInvocationException ex) when (ex.InnerException is ClientBusinessException)
                    {
                        ClientLogger.Error($@"[MSG:]线上调用接口{interfaceName} {methodName}失败 错误信息：{ex.InnerException.Message}");
                        return $@"[MSG:]{ex.InnerException.Message}";
                    }

                    catch (Exception ex)
                    {
                        ClientLogger.Error($@"[ERR:]线上调用接口{interfaceName} {methodName}失败 错误信息：{ex.Message}");
                        return $@"[ERR:]{ex.Message}";

                    }
                }
            }
            else
                return $@"[ERR:]获取客户端服务器失败";

        }

        /// <summary>
        /// Reads only the last token. Example: "[evmetor_sno]A1" stores "A1" under key
        /// "evmetor_sno" for the invoked method on the same thread. A token that is not a string,
        /// or has no such prefix, stores nothing; conversion errors are only logged.
        /// </summary>
        private void BuildContext(JToken[] pars)
        {
            if (pars != null)
            {
                if (pars.Length > 0)
                {
                    try
                    {
                        JToken jt = pars[pars.Length - 1];
                        string context = jt.Value<string>();
                        if (context.StartsWith("[evmetor_sno]"))
                        {
                            // Replace removes every occurrence of the marker, not just the leading
                            // one.
                            string evmetor_sno = context.Replace("[evmetor_sno]", "");
                            CallContext.SetData("evmetor_sno", evmetor_sno);
                        }

                    }
                    catch (Exception ex)
                    {
                        ClientLogger.Info($@"BuildContextError{ex.Message}");
                    }
                }
            }
        }

        public bool CheckServerOnline()
        {
            // Delegates the check to the APIUtil singleton.
            return APIUtil.Instance.CheckServerOnline();
        }

        public static ClientServiceContainer Instance
        {
            get
            {
                // Double-checked locking: the unlocked check avoids taking the lock once the
                // container exists, and the second check inside the lock stops two threads that
                // both saw null from building two containers.
                if (container == null)
                {
                    lock (containerLock)
                    {
                        if (container == null)
                            container = new ClientServiceContainer();
                    }
                }
                return container;
            }
        }
    }
}
