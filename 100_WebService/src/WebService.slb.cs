/*
 * Two IWebService hosts with the same Start/Close surface, each logging failures through GLog
 * instead of throwing. WebService delegates to WebServiceHelper: its constructor registers the
 * interface-to-implementation bindings and the parameter callback and stores the port in the
 * kernel configuration, all before Start can run. WebServiceOld builds its own WCF WebServiceHost
 * for CyService. It opens that host on Start, closes it on Close, and rebuilds it when a closed
 * host is started again.
 */
using System;
using WebService.Common;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Description;
using WebService.Service.MobileShop;
using WebService.Service.MobileShop.Interface;

namespace WebService
{
    public class WebService:IWebService
    {
        private readonly int m_serverport;

        /// <summary>
        /// AddBindings and AddParams are handed to WebServiceHelper as delegates rather than called
        /// here. The port goes into the kernel configuration now because Start takes no port.
        /// </summary>
        public WebService(int serverPort)
        {
            m_serverport = serverPort;
            WebServiceHelper.RegisterServices(AddBindings);
            WebServiceHelper.RegisterParam(AddParams);
            WebServiceHelper.Kernel.Configuration.Serverport = serverPort;
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        public void Start()
        {
            // Any exception from starting is logged with its message and swallowed, so the call
            // itself does not reveal whether the service came up.
            try
            {
                WebServiceHelper.Start();
            }
            catch (Exception e)
            {
                GLog.WriteLocalOperLog("服务启动失败，原因：" + e.Message);
            }
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        public void Close()
        {
            try
            {
                WebServiceHelper.Close();
            }
            catch (Exception e)
            {
                GLog.WriteLocalOperLog("服务关闭失败，原因：" + e.Message);
            }
        }

        private static void AddBindings(Kernel kernel)
        {
            kernel.Bind<ICyService, CyService>();
            kernel.Bind<IBaseMobileShop, BaseMobileShop>();
            kernel.Bind<IDinnerTableService, DinnerTableService>();
            kernel.Bind<ILB, LB>();
        }

        private static void AddParams(Kernel kernel)
        {
        }
    }

    public class WebServiceOld : IWebService
    {
        private WebServiceHost m_host;
        private readonly int m_serverport;

        public WebServiceOld(int serverPort)
        {
            m_serverport = serverPort;
            InitHost();
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        public void Start()
        {
            try
            {
                // A closed WCF host cannot be opened again, so Start after Close builds a fresh
                // host on the same port before opening it.
                if (m_host.State == CommunicationState.Closed)
                {
                    InitHost();
                }
                m_host.Open();
            }
            catch (Exception e)
            {
                GLog.WriteLocalOperLog("服务启动失败，原因：" + e.Message);
            }
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        public void Close()
        {
            try
            {
                if (m_host != null)
                {
                    m_host.Close();
                }
            }
            catch (Exception e)
            {
                GLog.WriteLocalOperLog("服务关闭失败，原因：" + e.Message);
            }
        }

        private void InitHost()
        {
            // The base address is built from the port with path /cy. The endpoint below uses an
            // empty relative address, so ICyService is served directly under it.
            Uri baseAddress = new Uri("http://0.0.0.0:" + m_serverport.ToString() + "/cy");
            m_host = new WebServiceHost(typeof(CyService), baseAddress);
            m_host.Opened += (sender, e) => GLog.WriteLocalOperLog("服务已启动:" + m_serverport.ToString());
            m_host.Closed += (sender, e) => GLog.WriteLocalOperLog("服务已关闭:" + m_serverport.ToString());
            var objWebHttpBinding = new WebHttpBinding();
            objWebHttpBinding.Security.Mode = WebHttpSecurityMode.None;
            // Every size limit and reader quota is set to Int32.MaxValue (2147483647), and
            // streamed transfer avoids buffering whole messages, so large requests are not
            // rejected by the default limits.
            objWebHttpBinding.MaxReceivedMessageSize = 2147483647L;
            objWebHttpBinding.MaxBufferPoolSize = 2147483647L;
            objWebHttpBinding.MaxBufferSize = 2147483647;
            objWebHttpBinding.ReaderQuotas.MaxArrayLength = 2147483647;
            objWebHttpBinding.ReaderQuotas.MaxBytesPerRead = 2147483647;
            objWebHttpBinding.ReaderQuotas.MaxDepth = 2147483647;
            objWebHttpBinding.ReaderQuotas.MaxNameTableCharCount = 2147483647;
            objWebHttpBinding.ReaderQuotas.MaxStringContentLength = 2147483647;
            objWebHttpBinding.Name = "JALVINO_CY_WebService";
            objWebHttpBinding.TransferMode = TransferMode.Streamed;
            var endpoint = m_host.AddServiceEndpoint(typeof(ICyService), objWebHttpBinding, "");
            // WebHttpBehavior maps plain HTTP requests onto the ICyService operations instead of
            // SOAP messages.
            endpoint.Behaviors.Add(new WebHttpBehavior());
            var stb = new ServiceThrottlingBehavior
            {
                MaxConcurrentCalls = 600,
                MaxConcurrentInstances = 1200,
                MaxConcurrentSessions = 600,

            };
            m_host.Description.Behaviors.Add(stb);
            // Behaviors is keyed by type, so adding a second ServiceMetadataBehavior would throw.
            // Looking it up first lets HTTP GET metadata stay disabled whether or not one already
            // exists.
            var metadataBehavior = m_host.Description.Behaviors.Find<ServiceMetadataBehavior>();
            if (metadataBehavior == null)
            {
                metadataBehavior = new ServiceMetadataBehavior() {HttpGetEnabled = false};
                m_host.Description.Behaviors.Add(metadataBehavior);
            }
            else
            {
                metadataBehavior.HttpGetEnabled = false;
            }
        }
    }
}
