using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JALVINO.BCP;
using JalviNo.Dinner.KB.ClientService.Services;

namespace JalviNo.Dinner.KB.Client
{
    /// <summary>
    /// Start of the Koubei order client: the cloud addresses, the assembly holding the socket
    /// services (types marked ISocketServiceBase) and the check that the store is bound to a
    /// Koubei account before they start.
    /// </summary>
    public static class KBApplictionInitialization
    {
        private static Assembly _serviceAssembly;

        public static string ApiUrl { get; set; }

        public static string AuthUrl { get; set; }

        /// <summary>
        /// The socket services started, by the service interface they serve.
        /// </summary>
        public static Dictionary<Type, object> Services { get; } = new Dictionary<Type, object>();

        public static void SetServiceAssembly(Assembly assembly)
        {
            _serviceAssembly = assembly;
        }

        /// <summary>
        /// True when a Koubei account is stored in kb_helper_cfg.
        /// </summary>
        public static bool CheckUserBaseData()
        {
            return new BasicData().GetKBConfig() != "null";
        }

        /// <summary>
        /// Creates each socket service of the service assembly once and registers it under each
        /// of its service interfaces.
        /// </summary>
        public static void StartSocketServices()
        {
            Services.Clear();
            foreach (var type in (_serviceAssembly ?? Assembly.GetExecutingAssembly()).GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(ISocketServiceBase).IsAssignableFrom(t)))
            {
                object service = Activator.CreateInstance(type);
                foreach (var iface in type.GetInterfaces().Where(i => i != typeof(ISocketServiceBase)))
                {
                    Services[iface] = service;
                }
            }
        }
    }
}
