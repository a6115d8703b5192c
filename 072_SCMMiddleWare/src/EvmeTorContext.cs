/*
 * Holds one process-wide context object. The static constructor stores a new instance in the
 * Singleton holder if none is there, and Current returns that instance or throws. Each instance
 * gets a fresh GUID session id and carries an OAuth token that callers set. It also exposes the
 * lazily built object container and the cache manager resolved from it by key on every access.
 */
using System;
using SCM.MiddleWare.Model;
using EVMETOR.Food.Branch.Core.Caching;
using EVMETOR.Core;
using SCM.MiddleWare.Models;

namespace SCM.MiddleWare
{
    public class EvmeTorContext
    {
        /// <summary>
        /// 当前SiSSContext
        /// </summary>
        public static EvmeTorContext Current
        {
            get
            {
                if (Singleton<EvmeTorContext>.Instance == null)
                {
                    throw new InvalidOperationException("全局实例初始化失败!");
                }

                return Singleton<EvmeTorContext>.Instance;
            }
        }

        static EvmeTorContext()
        {
            if (Singleton<EvmeTorContext>.Instance == null)
            {
                Singleton<EvmeTorContext>.Instance = new EvmeTorContext();
            }
        }

        public EvmeTorContext()
        {
            ClientSessionId = System.Guid.NewGuid().ToString();
        }

        public string ClientSessionId { private set; get; }

        public OAuthToken Token { get; set; }

        public ICacheManager CacheManager { get { return Container.Get<ICacheManager>("app_static_cache_manager"); } }

        public IObjectContainer Container
        {
            get { return ObjectContainerManager.GetCurrentObjectContainer(); }
        }
    }
}
