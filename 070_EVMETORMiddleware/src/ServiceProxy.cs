/*
 * Creates interface proxies whose calls go to a remote server through ServiceInvokerInterceptor,
 * or instantiates a local implementation found by type scanning. It holds process-wide state: the
 * four binding timeouts, read once from the executable's config file when the class first loads,
 * the last connection check result, and a switch that turns network error popups on or off. The
 * interceptor reads the timeouts and the popup switch on every call, and Connect runs a remote
 * CheckConnection through a proxy made here.
 */
using Castle.DynamicProxy;
using SCM.MiddleWare;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// 服务代理类，服务代理用于生成透明的直接进行服务调用的本地服务对象 
    /// </summary>
    public static class ServiceProxy
    {
        /// <summary>
        /// 生成器
        /// </summary>
        private static ProxyGenerator _generator = null;

        /// <summary>
        /// The static constructor runs once, before the first use of any member, so the timeouts
        /// are fixed from then on unless code sets the properties.
        /// </summary>
        static ServiceProxy()
        {
            _generator = new ProxyGenerator();

            // Defaults used when the config file has no matching binding or lacks an attribute.
            OpenTime = new TimeSpan(0, 0, 10);
            SendTime = new TimeSpan(0, 0, 30);
            ReceiveTime = new TimeSpan(0, 1, 10);
            CloseTime = new TimeSpan(0, 10, 10);
            //从Config文件读取这几个
            try
            {
                // The config file path is the executable path plus ".config", e.g. App.exe.config.
                string fileName = Application.ExecutablePath;
                string configFile = fileName + ".config";
                XmlDocument doc = new XmlDocument();
                // With no resolver, the XML loader does not fetch external resources named in the
                // file.
                doc.XmlResolver = null;
                doc.Load(configFile);

                // Only a basicHttpBinding entry named "basicbind" is read; any other binding in
                // the file is ignored.
                XmlNode node = doc.SelectSingleNode("//basicHttpBinding/binding[@name='basicbind']");
                if (node != null)
                {
                    //初始值
                    if (node.Attributes["openTimeout"] != null)
                    {
                        try
                        {
                            // Each attribute is parsed on its own. A bad value falls back for that
                            // timeout only, a missing attribute keeps the default above.
                            OpenTime = TimeSpan.Parse(node.Attributes["openTimeout"].Value.ToString());
                        }
                        catch
                        {
                            OpenTime = new TimeSpan(0, 10, 10);
                        }
                    }
                    if (node.Attributes["sendTimeout"] != null)
                    {
                        try
                        {
                            SendTime = TimeSpan.Parse(node.Attributes["sendTimeout"].Value.ToString());
                        }
                        catch
                        {
                            SendTime = new TimeSpan(0, 10, 30);
                        }
                    }
                    if (node.Attributes["receiveTimeout"] != null)
                    {
                        try
                        {
                            ReceiveTime = TimeSpan.Parse(node.Attributes["receiveTimeout"].Value.ToString());
                        }
                        catch
                        {
                            ReceiveTime = new TimeSpan(0, 10, 10);
                        }
                    }
                    if (node.Attributes["closeTimeout"] != null)
                    {
                        try
                        {
                            CloseTime = TimeSpan.Parse(node.Attributes["closeTimeout"].Value.ToString());
                        }
                        catch
                        {
                            CloseTime = new TimeSpan(0, 10, 10);
                        }
                    }
                }
            }
            catch
            {
                // If the file cannot be loaded at all, all four timeouts take these fallback
                // values, which differ from the defaults set at the top.
                OpenTime = new TimeSpan(0, 10, 10);
                SendTime = new TimeSpan(0, 10, 30);
                ReceiveTime = new TimeSpan(0, 10, 10);
                CloseTime = new TimeSpan(0, 10, 10);
            }
        }

        /// <summary>
        /// 超时时间
        /// </summary>
        public static TimeSpan SendTime { get; set; }
        /// <summary>
        /// OpenTime, ReceiveTime and CloseTime feed the matching BasicHttpBinding timeouts in the
        /// interceptor.
        /// </summary>
        public static TimeSpan OpenTime { get; set; }
        public static TimeSpan ReceiveTime { get; set; }
        public static TimeSpan CloseTime { get; set; }

        /// <summary>
        /// 使用指定的服务端地址url创建服务的本地代理
        /// </summary>
        /// 
        /// <typeparam name="T">服务类型</typeparam>
        /// <param name="url">服务端地址</param>
        /// <returns>本地服务代理对象</returns>
        public static T Create<T>(string url) where T : class
        {
            // An empty url gives null rather than a proxy, so callers must check the result.
            if (string.IsNullOrEmpty(url)) return null;

            // Order matters: ServiceInvokerInterceptor runs first, and its invocation.Proceed
            // calls after a failure pass control on to ExceptionInterceptor.
            IInterceptor[] interceptors = new IInterceptor[] { new ServiceInvokerInterceptor(url), new ExceptionInterceptor() };
            // The proxy has no target object, so T must be an interface and every call is served
            // by the interceptors alone.
            T result = _generator.CreateInterfaceProxyWithoutTarget(typeof(T), interceptors) as T;
            if (result == null)
            {
                throw new InvalidOperationException("本地服务代理创建失败!");
            }
            return result;
        }

        //使用约定代替配置：查找非动态程序集中的默认实现类并创建实例
        public static T Create<T>() where T : class
        {
            // Types in dynamic assemblies, such as runtime-generated proxies, are skipped; the
            // first remaining type is created with its parameterless constructor, and null means
            // none was found.
            var type = new AppDomainTypeFinder().FindClassesOfType<T>().Where((t) => !t.Assembly.IsDynamic).FirstOrDefault();

            if (type != null)
                return Activator.CreateInstance(type) as T;

            return null;
        }

        /// <summary>
        /// 总部服务是否可用(最近一次Connect检查的结果,未检查前视为可用)
        /// </summary>
        public static bool IsConnected
        {
            get { return _isConnected; }
        }

        /// <summary>
        /// volatile lets other threads see the latest Connect result without locking.
        /// </summary>
        private static volatile bool _isConnected = true;

        /// <summary>
        /// 重新检查与总部服务的连接(调用总部的CheckConnection)
        /// </summary>
        public static bool Connect()
        {
            try
            {
                var service = Create<Services.ICommonService>(GlobalConfig.Current.ServerWebAddr);
                // CheckConnection goes through the interceptor; when the server is unreachable the
                // empty reply becomes false, so a failed link yields false rather than an
                // exception.
                _isConnected = service != null && service.CheckConnection();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, false);
                _isConnected = false;
            }
            return _isConnected;
        }

        public static bool ShowNetworkError
        {
            get
            {
                // CompareExchange with equal values is an atomic read of the flag; any value above
                // 0 means popups are shown.
                return System.Threading.Interlocked.CompareExchange(ref _showNetworkErrorFlag, 0, 0) > 0;
            }
        }

        /// <summary>
        /// Starts at 1, so network error popups are on until AlertNetworkError(0) or another value
        /// of 0 or below turns them off.
        /// </summary>
        static int _showNetworkErrorFlag = 1;
        public static void AlertNetworkError(int flag)
        {
            System.Threading.Interlocked.Exchange(ref _showNetworkErrorFlag, flag);
        }
    }
}
