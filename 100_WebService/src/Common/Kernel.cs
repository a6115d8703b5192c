using System;
using System.Collections.Generic;

namespace WebService.Common
{
    /// <summary>
    /// What the local web service hosts: each service contract bound to the class that answers it,
    /// and the port they listen on. WebService fills it through WebServiceHelper.RegisterServices.
    /// </summary>
    public class Kernel
    {
        private readonly Dictionary<Type, Type> m_bindings = new Dictionary<Type, Type>();

        public KernelConfiguration Configuration { get; } = new KernelConfiguration();

        /// <summary>Contract type to implementation type, in the order they were bound.</summary>
        public IDictionary<Type, Type> Bindings
        {
            get { return m_bindings; }
        }

        /// <summary>Binding a contract again replaces the class that answers it.</summary>
        public void Bind<TContract, TImplementation>() where TImplementation : TContract
        {
            m_bindings[typeof(TContract)] = typeof(TImplementation);
        }
    }

    public class KernelConfiguration
    {
        public int Serverport { get; set; }
    }
}
