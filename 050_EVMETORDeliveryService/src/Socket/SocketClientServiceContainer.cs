/*
 * Acts as the service container handed to the socket client. At construction it scans this
 * assembly and registers, in a Windsor container, each class that implements ISocketServiceBase
 * under its other interfaces. GetServiceResult later resolves a service, binds JSON arguments to a
 * method found by name, and invokes it through reflection. The result is either the method's own
 * return value or a string tagged [ERR:] for failures and [MSG:] for business exceptions. One
 * lazily created instance is exposed through Instance, and SocketConnectManager passes that
 * instance to each ClientSocketManager.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JALVINO.BCP;
using JALVINO.Client;
using JALVINO.Client.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EVMETOR.DeliveryService.Socket
{
    public class SocketClientServiceContainer : IClientServiceContainer
    {
        private WindsorContainer windsor;
        private static SocketClientServiceContainer container;
        public static SocketClientServiceContainer Instance
        {
            get
            {
                // The instance is created on the first read and reused after that.
                if (container == null)
                {
                    container = new SocketClientServiceContainer();
                }
                return container;
            }
        }
        private string middlewareAssembly = "EVMETOR.DeliveryService";
        public SocketClientServiceContainer()
        {
            try
            {
                windsor = new WindsorContainer();

                // A type counts only if ISocketServiceBase is among its interfaces, and it is then
                // registered once for each other interface. So a class implementing
                // ISocketServiceBase and IA is resolvable as IA, but not as ISocketServiceBase.
                foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
                {
                    Type[] pros = type.GetInterfaces();

                    if (pros.Contains(typeof(ISocketServiceBase)))
                    {
                        foreach (Type pro in pros)
                        {
                            if (pro != typeof(ISocketServiceBase))
                            {
                                // With the transient lifestyle, each Resolve builds a new
                                // instance.
                                windsor.Register(Component.For(pro).ImplementedBy(type).LifestyleTransient());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here is only logged, so the container keeps whatever was registered
                // before the exception.
                LogHelper.Error(e, LogHelper.Category.Comon);
            }
        }
        public T GetService<T>()
        {
            // Unlike GetService(string), this overload catches nothing, so Windsor's exception for
            // an unregistered T reaches the caller.
            return windsor.Resolve<T>();
        }

        public object GetService(string interfaceName)
        {
            try
            {
                if (string.IsNullOrEmpty(interfaceName))
                {
                    throw new ClientServcieException("传入的接口为空!");
                }
                // The type looked up is always ITakeAwayOrderPushCallServices in the
                // EVMETOR.DeliveryService assembly; interfaceName is used only in the empty check
                // and in the error text.
                Type type = Assembly.Load(middlewareAssembly).GetType("EVMETOR.DeliveryService.Interface.ITakeAwayOrderPushCallServices");
                if (type != null)
                {
                    // Windsor throws rather than returning null when nothing is registered for the
                    // type; that exception, like every one thrown above, reaches the catch, which
                    // logs it and returns null.
                    object result = windsor.Resolve(type);

                    if (result == null)
                    {
                        throw new ClientServcieException($"‘{interfaceName}’接口未能在IOC容器中找到对应实现!");
                    }

                    return result;
                }
                else
                {
                    throw new ClientServcieException($"未能找到‘{interfaceName}’对应接口!");
                }
            }
            catch (Exception exp)
            {
                LogHelper.Error(exp, LogHelper.Category.Comon);
                return null;
            }
        }

        public bool CheckServerOnline()
        {
            return true;
        }

        public object GetServiceResult(string interfaceName, string methodName, params JToken[] pars)
        {
            try
            {
                object obj = null;
                try
                {
                    obj = GetService(interfaceName);
                }
                catch (Exception e)
                {
                    return $"[ERR:]{e.Message}";
                }

                if (obj != null)
                {
                    // The method is looked up by name among the public methods of the resolved
                    // concrete class. If several overloads share the name, GetMethod throws, and
                    // the outer catch returns an [ERR:] string.
                    MethodInfo mi = obj.GetType().GetMethod(methodName);

                    if (mi ==null)
                    {
                        return $"[ERR:]未能在接口{interfaceName}总找到对应的方法{methodName}";
                    }

                    try
                    {
                        List<object> argList = new List<object>();
                        ParameterInfo[] info = mi.GetParameters();

                        // A method without parameters ignores whatever pars holds; otherwise the
                        // number of tokens must equal the number of parameters.
                        if (info != null && info.Length > 0)
                        {
                            if (info.Length != pars.Length)
                            {
                                return "[ERR:]参数数量不匹配";
                            }

                            for (int i = 0; i < info.Length; i++)
                            {
                                // Each token is converted by position to the declared parameter
                                // type. For example, for Save(string id, int qty) the tokens "A1"
                                // and 2 become the arguments "A1" and 2; a token that cannot
                                // convert throws into the catches below.
                                argList.Add(pars[i].ToObject(info[i].ParameterType));
                            }
                        }

                        // The method's return value is passed straight back, and a void method
                        // yields null.
                        return mi.Invoke(obj, argList.ToArray());
                    }
                    catch (ClientBusinessException e)
                    {
                        return $"[MSG:]{e.Message}";
                    }
                    catch (TargetInvocationException e) when (e.InnerException is ClientBusinessException)
                    {
                        return $"[MSG:]{e.InnerException.Message}";
                    }
                    catch (Exception e)
                    {
                        return $"[ERR:]{e.Message}";
                    }
                }
                else
                {
                    return "[ERR:]获取客户端服务器失败";
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e, LogHelper.Category.Comon);
                return "[ERR:]" + e.Message;
            }
        }
    }
}
