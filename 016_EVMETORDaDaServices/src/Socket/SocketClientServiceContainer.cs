/*
 * Maps service interfaces to their implementations in this assembly and calls service methods by
 * name, with JSON tokens as arguments. The constructor scans the executing assembly once and
 * registers, in a Windsor container, every type that implements ISocketServiceBase under each of
 * its other interfaces. GetService resolves instances from that container. GetServiceResult then
 * finds the requested method by reflection, converts each JToken to the declared parameter type
 * and invokes it, reporting failures as strings that start with "[ERR:]" or "[MSG:]" instead of
 * throwing. One shared instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVINO.Client;
using JALVINO.BCP;
using Castle.Windsor;
using System.Reflection;
using Castle.MicroKernel.Registration;
using Newtonsoft.Json.Linq;
using JALVINO.Client.Exceptions;

namespace EVMETOR.DaDaServices.Socket
{
    public class SocketClientServiceContainer : IClientServiceContainer
    {
        /// <summary>
        /// Filled only by the constructor; every later lookup depends on that single registration
        /// pass.
        /// </summary>
        private WindsorContainer windsor;

        private static SocketClientServiceContainer container = null;
        /// <summary>
        /// 单例对象
        /// </summary>
        public static SocketClientServiceContainer Instance
        {
            // The shared instance is built on first access, so the assembly scan runs then rather
            // than at startup.
            get
            {
                if (container == null)
                {
                    container = new SocketClientServiceContainer();
                }
                return container;
            }
        }

        private string middlewareAssembly = "EVMETOR.DaDaServices";
        public SocketClientServiceContainer()
        {
            try
            {
                //初始化IOC容器
                windsor = new WindsorContainer();
                var type = Assembly.GetExecutingAssembly().GetTypes();
                Type[] interfaces = null;
                foreach (Type t in type)
                {
                    interfaces = t.GetInterfaces();
                    // Only types that list ISocketServiceBase among their interfaces are
                    // registered; the marker itself is skipped, so it never becomes a resolvable
                    // service.
                    if (interfaces.Contains(typeof(ISocketServiceBase)))
                    {
                        foreach (Type item in interfaces)
                        {
                            if (item != typeof(ISocketServiceBase))
                            {
                                // A transient lifestyle means each resolve returns a new instance,
                                // and no service state carries over between calls.
                                windsor.Register(Component.For(item).ImplementedBy(t).LifestyleTransient());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure during the scan is logged and swallowed, so whatever was registered
                // before it stays usable.
                EVMETOR.Middleware.Logger.WriteDaDaLog("Socekt",ex);
            }
            
        }

        public T GetService<T>()
        {
            // Windsor throws when no component is registered for T, and this overload passes that
            // exception on to the caller.
            return windsor.Resolve<T>();
        }

        public object GetService(string interfaceName)
        {
            try
            {
                // An empty name, like every other failure in this method, is logged by the catch
                // below and ends with a null result.
                if (string.IsNullOrEmpty(interfaceName))
                {
                    throw new ClientServcieException("传入的接口为空!");
                }

                Type objType = Assembly.Load(middlewareAssembly).GetType("EVMETOR.DaDaServices.Interface.ITakeAwayOrderPushCallServices");
                if (objType != null)
                {
                    object obj = windsor.Resolve(objType);
                    if (obj == null)
                    {
                        throw new ClientServcieException("‘" + interfaceName + "’接口未能在IOC容器中找到对应实现!");
                    }
                    else
                    {
                        return obj;
                    }
                }
                throw new ClientServcieException("未能找到‘" + interfaceName + "’对应接口!");
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.WriteDaDaLog("Socekt",ex);
                // Callers see null rather than an exception, and GetServiceResult turns that null
                // into its "[ERR:]" reply.
                return null;
            }
           
        }

        /// <summary>
        /// 检查服务器主机是否在线 
        /// </summary>
        /// <returns>True 在线，False 不在线 </returns>
        public bool CheckServerOnline()
        {
            return true;
        }

        /// <summary>
        /// UI层直接调用中间件服务层接口函数传入接口名方法名及相应的参数
        /// </summary>
        /// <param name="interfaceName">接口名:接口名</param>
        /// <param name="methodName">方法名:方法名</param>
        /// <param name="pars">参数:参数的JToken序列(Newtonsoft.Json.Linq.JToken类型)</param>
        /// <returns>如果出现异常，则返回包含异常信息的字符串，异常信息的格式： 客户端异常：以 '[ERR:]'开头，客户端业务异常：以 '[MSG:]'开头</returns>
        public object GetServiceResult(string interfaceName, string methodName, params JToken[] pars)
        {
            try
            {
                object obj = null;
                try
                {
                    obj = this.GetService(interfaceName);
                }
                catch (Exception ex)
                {
                    return string.Format("[ERR:]{0}", ex.Message);
                }

                if (obj != null)
                {
                    // Lookup is by name only; a name matching several overloads makes GetMethod
                    // throw, and the outer catch then returns "[ERR:]" with that message.
                    MethodInfo meth = obj.GetType().GetMethod(methodName);
                    if (meth == null)
                    {
                        //未能在服务器端找到方法
                        return string.Format("[ERR:]未能在接口{0}总找到对应的方法{1}", interfaceName, methodName);
                    }
                    try
                    {
                        List<object> p = new List<object>();
                        ParameterInfo[] paras = meth.GetParameters();
                        // A method without parameters is invoked with an empty array, and any
                        // tokens passed in are ignored.
                        if (paras != null && paras.Length > 0)
                        {
                            // For a method taking (string, int), the tokens "a" and 3 become the
                            // arguments "a" and 3, while three tokens return the count-mismatch
                            // reply without invoking anything.
                            if (paras.Length != pars.Length)
                            {
                                return "[ERR:]参数数量不匹配";
                            }
                            else
                            {
                                for (int i = 0; i < paras.Length; i++)
                                {
                                    // A token that cannot be converted to its parameter type
                                    // throws here and is reported through the generic "[ERR:]"
                                    // catch.
                                    p.Add(pars[i].ToObject(paras[i].ParameterType));
                                }
                            }
                        }
                        // Exceptions thrown inside the invoked method reach these catches wrapped
                        // in TargetInvocationException, so business exceptions are unwrapped
                        // from it.
                        return meth.Invoke(obj, p.ToArray());
                    }
                    catch (TargetInvocationException tie) when (tie.InnerException is ClientBusinessException)
                    {
                        //返回业务性异常信息
                        return string.Format("[MSG:]{0}", tie.InnerException.Message);
                    }
                    catch (ClientBusinessException ce)
                    {
                        //返回业务性异常信息
                        return string.Format("[MSG:]{0}", ce.Message);
                    }
                    catch (Exception wcce)
                    {
                        //返回客户端非业务性异常信息
                        return string.Format("[ERR:]{0}", wcce.Message);
                    }
                }
                else
                {
                    //返回未能获取客户端服务器
                    return "[ERR:]获取客户端服务器失败";
                }
            }
            catch (Exception ex)
            {
                // Anything not handled above is logged and returned with the "[ERR:]" prefix, so
                // this method itself does not throw to its caller.
                EVMETOR.Middleware.Logger.WriteDaDaLog("Socekt",ex);
                return "[ERR:]"+ex.Message;
            }
           
        }

    }
}
