/*
 * Lazily creates one process-wide IoC container using double-checked locking. The first caller
 * under the lock builds a WindsorObjectContainer through Activator, and later calls return the
 * cached instance. On a creation failure, the inner exception is rethrown if present, otherwise a
 * generic configuration error.
 */
using System;

namespace SCM.MiddleWare
{
    public static class ObjectContainerManager
    {
        private static IObjectContainer _instanceObjectContainer = null;
        private static object _lockObject = new object();

        public static IObjectContainer GetCurrentObjectContainer()
        {

            if (_instanceObjectContainer == null)
            {
                lock (_lockObject)
                {
                    // This second check inside the lock stops two threads that both saw null from
                    // building two containers.
                    if (_instanceObjectContainer == null)
                    {
                        _instanceObjectContainer = CreateObjectContainer();
                    }
                }
            }
            return _instanceObjectContainer;
        }

        private static IObjectContainer CreateObjectContainer()
        {
            try
            {
                Type factoryType = typeof(WindsorObjectContainer);
                IObjectContainer oc = Activator.CreateInstance(factoryType) as IObjectContainer;

                if (oc == null)
                {
                    throw new Exception("无法实例化IOC对象容器:" + factoryType.Name);
                }

                return oc;
            }
            catch (Exception ex)
            {
                // Activator wraps constructor exceptions in TargetInvocationException, so the
                // inner exception holds the real cause.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw new Exception("IOC容器实例化错误，请检查配置文件是否正确");
            }
        }
    }
}
