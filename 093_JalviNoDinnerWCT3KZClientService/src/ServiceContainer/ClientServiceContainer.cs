/*
 * Builds one process-wide Castle Windsor container that maps service interfaces to the
 * implementations it finds by scanning an assembly. It then resolves a service from an interface
 * name and calls one of its methods by reflection, using JSON arguments. GetService turns the name
 * into a Type from the middleware assembly and asks the container for it. GetServiceResult wraps
 * that lookup and the reflective call, and returns lookup and call failures as strings prefixed
 * "[ERR:]" or "[MSG:]" instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Windsor;
using JALVINO.Client.Exceptions;
using System.Reflection;
using Castle.MicroKernel.Registration;
using JALVINO.Client;
using JALVINO.BCP;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.WCT3.KZClientService.Services;

namespace JalviNo.Dinner.WCT3.KZClientService.ServiceContainer
{
    public class ClientServiceContainer : IClientServiceContainer
    {
        /// <summary>
        /// Filled once by the constructor; because the class is a singleton, every caller resolves
        /// from these same registrations.
        /// </summary>
        WindsorContainer windsor;
        //服务接口的程序集
        public static Assembly ServiceAssembly { get; set; }
        /// <summary>
        /// GetService loads this assembly on each call to turn an interface name into a Type, so
        /// the names passed in must be declared here and not in ServiceAssembly.
        /// </summary>
        private string middlewareAssembly = "JalviNo.Dinner.KZSocketMiddleware";
        private ClientServiceContainer()
        {
            windsor = new WindsorContainer();
            // ServiceAssembly only takes effect if it is set before the first Instance access;
            // once the singleton exists, later changes are never rescanned.
            if (ServiceAssembly == null)
                ServiceAssembly = Assembly.GetExecutingAssembly();
            //将程序集中实现了ISocketServiceBase接口的服务注册到IOC容器中
            foreach (var type in ServiceAssembly.GetTypes())
            {
                Type[] types = type.GetInterfaces();
                // A type implementing ISocketServiceBase is registered under each of its other
                // interfaces, for example UploadDataService under IUploadDataService, as
                // transient, so every Resolve creates a new instance.
                if (types.Contains(typeof(ISocketServiceBase)))
                    foreach (var item in types)
                    {
                        if (item != typeof(ISocketServiceBase))
                            windsor.Register(Component.For(item).ImplementedBy(type).LifestyleTransient());
                    }
            }
        }

        //单例
        private static ClientServiceContainer container;
        private static readonly object containerLock = new object();
        public static ClientServiceContainer Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the container is
                // built, and the inner test stops two threads that both saw null from each
                // building a container.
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

        /// <summary>
        /// 获取接口对应的服务实现
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <returns></returns>
        public object GetService(string interfaceName)
        {
            if (string.IsNullOrEmpty(interfaceName))
                throw new ClientServcieException("传入的接口为空!");
            // This one name skips the container and returns the KZOrderKZClientService singleton,
            // so that service is shared, while the registered services are created anew on each
            // request.
            if (interfaceName == "JalviNo.Dinner.KZSocketMiddleware.IKZOrderKZClientService") {
                return JalviNo.Dinner.WCT3.KZClientService.Services.KZOrderKZClientService.Instance;
            }
            // GetType returns null for a name that is not in the middleware assembly, and the code
            // then falls through to the final exception.
            Type interfaceType = Assembly.Load(middlewareAssembly).GetType(interfaceName);
            if (interfaceType != null)
            {
                var service= windsor.Resolve(interfaceType);
                if (service == null)
                    throw new ClientServcieException("‘" + interfaceName + "’接口未能在IOC容器中找到对应实现!");
                return service;
            }

            throw new ClientServcieException("未能找到‘" + interfaceName + "’对应接口!");
        }

        /// <summary>
        /// Resolves straight from the container, without the special-case name or the middleware
        /// assembly lookup.
        /// </summary>
        public T GetService<T>()
        {
            return windsor.Resolve<T>();
        }
        /// <summary>
        /// 解析服务请求，调用服务接口请求数据
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <param name="methodName"></param>
        /// <param name="pars"></param>
        public object GetServiceResult(string interfaceName, string methodName, params JToken[] pars)
        {
            object service = null;
            try
            {
                // Any exception from GetService becomes an "[ERR:]" string carrying its message.
                service = GetService(interfaceName);
            }
            catch (Exception ex)
            {
                ClientLogger.Error("线上调用接口" + interfaceName + " " + methodName + "失败：未获取到对应接口", null);
                return string.Format("[ERR:]{0}", ex.Message);
            }
            if (service != null)
            {
                // The method is looked up by name alone on the resolved object's concrete type.
                MethodInfo method = service.GetType().GetMethod(methodName);
                if (method == null)
                {
                    ClientLogger.Error("线上调用接口" + interfaceName + " " + methodName + "失败：未获取到对应方法", null);
                    return string.Format("[ERR:]未能在接口{0}总找到对应的方法{1}",interfaceName,methodName);
                }
                try
                {
                    List<object> args = new List<object>();
                    var methodPars = method.GetParameters();
                    if (methodPars != null && methodPars.Length > 0)
                    {
                        // When the method takes parameters, the counts must match exactly; for a
                        // method with no parameters, any supplied pars are ignored.
                        if (methodPars.Length != pars.Length)
                        {
                            return "[ERR:]参数数量不匹配";
                        }
                        for (int i = 0; i < methodPars.Length; i++)
                        {
                            // Each token is converted to the declared type in order; for example,
                            // token 5 for an int parameter becomes 5.
                            args.Add(pars[i].ToObject(methodPars[i].ParameterType));
                        }
                    }
                    try
                    {
                        return method.Invoke(service, args.ToArray());
                    }
                    catch (TargetInvocationException tex)
                    {
                        // Invoke wraps the target's exceptions in TargetInvocationException. A
                        // ClientBusinessException is unwrapped so the next catch returns it as
                        // "[MSG:]". Any other exception is rethrown wrapped and reported as
                        // "[ERR:]" with the wrapper's message.
                        if (tex.InnerException is ClientBusinessException)
                            throw tex.InnerException;
                        throw;
                    }
                }
                catch (ClientBusinessException bex)
                {
                    ClientLogger.Error("[MSG:]线上调用接口" + interfaceName + " " + methodName + "失败 错误信息：" + bex.Message, null);
                    return string.Format("[MSG:]{0}", bex.Message);
                }
                catch (Exception ex)
                {
                    ClientLogger.Error("[ERR:]线上调用接口" + interfaceName + " " + methodName + "失败 错误信息：" + ex.Message, null);
                    return string.Format("[ERR:]{0}", ex.Message);
                }
            }
            else
            {
                return "[ERR:]获取客户端服务器失败";
            }
        }

        public bool CheckServerOnline()
        {
           // Delegates to the APIUtil singleton.
           return  APIUtil.Instance.CheckServerOnline();
        }
    }
}
