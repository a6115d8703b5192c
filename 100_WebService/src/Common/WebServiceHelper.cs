using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace WebService.Common
{
    /// <summary>
    /// Hosts every contract bound in Kernel over HTTP on Kernel.Configuration.Serverport, with the
    /// binding settings WebServiceOld used for ICyService. Each contract gets its own path: its name
    /// without the leading "I" and a trailing "Service", lower case (ICyService at /cy,
    /// IDinnerTableService at /dinnertable).
    /// </summary>
    public static class WebServiceHelper
    {
        private static readonly List<WebServiceHost> m_hosts = new List<WebServiceHost>();

        public static Kernel Kernel { get; } = new Kernel();

        public static void RegisterServices(Action<Kernel> addBindings)
        {
            addBindings(Kernel);
        }

        public static void RegisterParam(Action<Kernel> addParams)
        {
            addParams(Kernel);
        }

        public static string ServicePath(Type contract)
        {
            string name = contract.Name;
            if (contract.IsInterface && name.Length > 1 && name[0] == 'I')
            {
                name = name.Substring(1);
            }
            if (name.EndsWith("Service") && name.Length > "Service".Length)
            {
                name = name.Substring(0, name.Length - "Service".Length);
            }
            return name.ToLowerInvariant();
        }

        /// <summary>Opens one host per bound contract; a second Start closes the first hosts.</summary>
        public static void Start()
        {
            Close();
            foreach (KeyValuePair<Type, Type> binding in Kernel.Bindings)
            {
                Uri baseAddress = new Uri("http://0.0.0.0:" + Kernel.Configuration.Serverport + "/" + ServicePath(binding.Key));
                WebServiceHost host = new WebServiceHost(binding.Value, baseAddress);
                int port = Kernel.Configuration.Serverport;
                host.Opened += (sender, e) => GLog.WriteLocalOperLog("服务已启动:" + port);
                host.Closed += (sender, e) => GLog.WriteLocalOperLog("服务已关闭:" + port);
                var objWebHttpBinding = new WebHttpBinding();
                objWebHttpBinding.Security.Mode = WebHttpSecurityMode.None;
                objWebHttpBinding.MaxReceivedMessageSize = 2147483647L;
                objWebHttpBinding.MaxBufferPoolSize = 2147483647L;
                objWebHttpBinding.MaxBufferSize = 2147483647;
                objWebHttpBinding.ReaderQuotas.MaxArrayLength = 2147483647;
                objWebHttpBinding.ReaderQuotas.MaxBytesPerRead = 2147483647;
                objWebHttpBinding.ReaderQuotas.MaxDepth = 2147483647;
                objWebHttpBinding.ReaderQuotas.MaxNameTableCharCount = 2147483647;
                objWebHttpBinding.ReaderQuotas.MaxStringContentLength = 2147483647;
                objWebHttpBinding.Name = "JALVINO_CY_WebService";
                var endpoint = host.AddServiceEndpoint(binding.Key, objWebHttpBinding, "");
                endpoint.Behaviors.Add(new WebHttpBehavior());
                host.Description.Behaviors.Add(new ServiceThrottlingBehavior
                {
                    MaxConcurrentCalls = 600,
                    MaxConcurrentInstances = 1200,
                    MaxConcurrentSessions = 600,
                });
                host.Open();
                m_hosts.Add(host);
            }
        }

        public static void Close()
        {
            foreach (WebServiceHost host in m_hosts)
            {
                if (host.State == CommunicationState.Opened)
                {
                    host.Close();
                }
            }
            m_hosts.Clear();
        }
    }
}
