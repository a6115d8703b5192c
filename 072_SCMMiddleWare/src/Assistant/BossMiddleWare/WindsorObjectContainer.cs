/*
 * Wraps one Castle Windsor container behind IObjectContainer, so callers register and resolve
 * components without using Windsor directly. The constructor builds the container and adds the WCF
 * facility, and every Regist, Get, Remove and DisposeResouce call works on that same field.
 * Regist, RegistWCF and RegistLifestyleTransient name each registration by the service type's full
 * name and differ mainly in lifestyle: per web request, per WCF operation or transient. A
 * component must be registered before the matching Get, and DisposeResouce ends the container's
 * use.
 */
using Castle.Facilities.WcfIntegration;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Assistant.BossMiddleWare
{
    public class WindsorObjectContainer : IObjectContainer
    {
        #region Private Properities

        /// <summary>
        /// The one container shared by every method of this instance.
        /// </summary>
        private IWindsorContainer _container;

        #endregion

        #region Constructor

        public WindsorObjectContainer()
        {
            _container = new WindsorContainer();
            // The PerWcfOperation lifestyle used by RegistWCF depends on this facility being
            // added.
            _container.AddFacility<WcfFacility>();
        }

        #endregion

        #region Regist

        /// <summary>
        /// 注册类
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        public void Regist<T>(string key)
        {
            // Registers T as its own service with a transient lifestyle, so each Get<T>(key)
            // builds a new instance. The key must be unique among component names.
            _container.Register(Component.For(typeof(T)).LifestyleTransient().Named(key));
        }

        /// <summary>
        /// 注册类
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        public void Regist<T>() where T : class
        {
            // No lifestyle or name is given, so Windsor's defaults apply, and the default
            // lifestyle is singleton.
            _container.Register(Component.For<T>());
        }

        /// <summary>
        /// 注册类(单例)
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        /// <param name="key">键值</param>
        /// <param name="obj">需要保持的对象</param>
        public void RegistSingleton<T>(string key, T obj)
        {
            // This overload is not part of IObjectContainer. Every resolve under key returns the
            // obj passed here.
            _container.Register(Component.For(typeof(T)).Instance(obj).LifeStyle.Singleton.Named(key));
        }

        public void RegistSingleton<I, T>(string key) where I : class where T : I
        {
            // The container builds T on the first resolve of key and then returns that same
            // instance each time.
            var d = Component.For(typeof(I)).ImplementedBy(typeof(T)).Named(key).LifestyleSingleton();
            _container.Register(d);
        }

        public void RegistSingleton<I, T>(string key, I instance) where I : class where T : I
        {
            // T only constrains the call. The registration uses the supplied instance, and T is
            // never constructed.
            var d = Component.For(typeof(I)).Instance(instance).Named(key).LifestyleSingleton();
            _container.Register(d);
        }
        /// <summary>
        /// 注册接口到类(强制检查，要求对应的构造方法参数需要注册，否则会异常)，
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="interceptors">拦截器</param>
        public void Regist<I, T>(params Type[] interceptors)
        {
            Regist(typeof(I), typeof(T), null, null, interceptors);
        }

        /// <summary>
        /// 注册接口到类(强制检查，要求对应的构造方法参数需要注册，否则会异常)，
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="dependencies">特殊构造方法依赖(特殊的参数表)</param>
        /// <param name="interceptors">拦截器</param>
        public void Regist<I, T>(IDictionary<string, Type> dependencies = null, params Type[] interceptors)
            where I : class
            where T : class, I
        {
            Regist(typeof(I), typeof(T), null, dependencies, interceptors);
        }

        /// <summary>
        /// 注册接口到类
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="implentationType"></param>
        /// <param name="args">值类型构造方法参数</param>
        /// <param name="dependencies">引用类型的构造方法参数</param>
        /// <param name="interceptors"></param>
        public void Regist(Type serviceType, Type implentationType, IDictionary<string, object> args = null, IDictionary<string, Type> dependencies = null, Type[] interceptors = null)
        {
            // The same builder object gathers every option below before the single Register call
            // at the end.
            var c = Component.For(serviceType).ImplementedBy(implentationType);
            if (args != null && args.Keys.Count > 0)
            {
                // The lambda runs on every resolve and copies each args entry into the resolution
                // parameters. An entry whose key matches a constructor parameter name supplies
                // that value. Because args is read at resolve time, later changes to the
                // dictionary still take effect.
                c = c.DynamicParameters((kernel, parameters) =>
                {
                    foreach (var k in args.Keys)
                    {
                        parameters.Add(k, args[k]);
                    }
                });
            }
            if (dependencies != null)
            {
                // Each pair maps a constructor parameter name to the component type to inject. For
                // example, {"logger", typeof(FileLogger)} makes the logger parameter receive the
                // FileLogger component.
                var depds = dependencies.Select(d => Dependency.OnComponent(d.Key, d.Value)).ToArray();
                c.DependsOn(depds);
            }
            if (interceptors != null && interceptors.Length > 0)
            {
                c = c.Interceptors(interceptors);
            }
            // The name is the service type's full name. For example, IObjectContainer is
            // registered as "Assistant.BossMiddleWare.IObjectContainer". Registering the same
            // service type again through Regist, RegistWCF or RegistLifestyleTransient reuses that
            // name, and Windsor rejects the duplicate. Each instance lives for one web request.
            c = c.Named(serviceType.FullName).LifestylePerWebRequest();
            _container.Register(c);
        }

        /// <summary>
        /// 只能用接口注册,wcf
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="dependencies"></param>
        /// <param name="interceptors"></param>
        public void RegistWCF<I, T>(IDictionary<string, Type> dependencies = null, params Type[] interceptors)
           where I : class
            where T : class, I
        {
            RegistWCF(typeof(I), typeof(T), null, dependencies, interceptors);
        }

        /// <summary>
        /// 只能用接口注册,wcf
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="interceptors"></param>
        public void RegistWCF<I, T>(params Type[] interceptors)
            where I : class
            where T : class, I
        {
            RegistWCF(typeof(I), typeof(T), null, null, interceptors);
        }
        /// <summary>
        /// 注册接口到类
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="implentationType"></param>
        /// <param name="dependencies"></param>
        /// <param name="interceptors"></param>
        public void RegistWCF(Type serviceType, Type implentationType, IDictionary<string, object> args = null, IDictionary<string, Type> dependencies = null, Type[] interceptors = null)
        {
            // This follows the same steps as Regist. Only the lifestyle set at the end differs.
            var c = Component.For(serviceType).ImplementedBy(implentationType);
            if (args != null && args.Keys.Count > 0)
            {
                c = c.DynamicParameters((kernel, parameters) =>
                {
                    foreach (var k in args.Keys)
                    {
                        parameters.Add(k, args[k]);
                    }
                });
            }
            if (dependencies != null)
            {
                var depds = dependencies.Select(d => Dependency.OnComponent(d.Key, d.Value)).ToArray();
                c.DependsOn(depds);
            }
            if (interceptors != null && interceptors.Length > 0)
            {
                c = c.Interceptors(interceptors);
            }
            // Each WCF operation gets one instance. This relies on the WcfFacility added in the
            // constructor.
            c = c.Named(serviceType.FullName).LifeStyle.PerWcfOperation();
            _container.Register(c);
        }

        #endregion

        #region Remove
        /// <summary>
        /// 从容器中移除一个对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        public void Remove<T>(string key)
        {
            // Resolves an instance through Get and hands it to Release. The registration itself
            // stays, so later Get calls still succeed. For a transient component, the released
            // object is a freshly built one.
            _container.Release(Get<T>(key));
        }

        /// <summary>
        /// 从容器中移除一个对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void Remove<T>()
        {
            // Works the same way as the keyed overload, but resolves by type alone.
            _container.Release(Get<T>());
        }

        #endregion

        #region Get
        /// <summary>
        /// 获取已注册类的实例
        /// </summary>
        /// <param name="type">类别</param> 
        public object Get(Type type)
        {
            // Resolve throws when no component is registered for the type.
            return _container.Resolve(type);
        }

        /// <summary>
        /// 获取已注册类的实例
        /// </summary>
        /// <param name="type">类别</param>
        /// <param name="arguments">参数</param>
        public object Get(Type type, IDictionary arguments)
        {
            // Entries in arguments are matched to constructor parameters by name at this resolve
            // only.
            return _container.Resolve(type, arguments);
        }

        /// <summary>
        /// 获取已注册类的实例
        /// </summary>
        /// <typeparam name="T">类别</typeparam>  
        public T Get<T>()
        {
            return _container.Resolve<T>();
        }

        public T Get<T>(string key)
        {
            return _container.Resolve<T>(key);
        }
        /// <summary>
        /// 获取已注册类的实例
        /// </summary>
        /// <param name="key">键值</param>  
        /// <param name="arguments">参数</param>
        public object Get(string key, IDictionary arguments)
        {
            // Looks up the component by name alone. Resolving as object means any component
            // registered under key is returned.
            return _container.Resolve<object>(key, arguments);
        }

        public T[] GetAll<T>()
        {
            // Returns every component registered for T, or an empty array when there are none.
            return _container.ResolveAll<T>();
        }
        #endregion

        public object Container
        {
            get { return _container; }
        }

        /// <summary>
        /// 注册服务到具体类(具体类不能带构造方法)
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        public void RegistLifestyleTransient<I, T>()
            where I : class
            where T : I
        {

            // The null binds to the params array itself, so interceptors is null and the check
            // below skips interceptors.
            this.RegistLifestyleTransient<I, T>(null);
        }

        /// <summary>
        /// 注册服务到具体类(具体类不能带构造方法)
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="interceptors"></param>
        public void RegistLifestyleTransient<I, T>(params Type[] interceptors)
             where I : class
            where T : I
        {
            var c = Component.For(typeof(I)).ImplementedBy(typeof(T));
            var serviceType = typeof(I);
            if (interceptors != null && interceptors.Length > 0)
            {
                c = c.Interceptors(interceptors);
            }
            // Named by the service type's full name, like Regist, so the same service cannot also
            // be registered through Regist or RegistWCF.
            c = c.Named(serviceType.FullName).LifestyleTransient();
            _container.Register(c);
        }
        public void DisposeResouce()
        {
            // Disposing the container also disposes the components it tracks. The field still
            // refers to the disposed container afterwards, so any later call on this object uses a
            // disposed container.
            if (this._container != null)
                _container.Dispose();
        }
    }
}
