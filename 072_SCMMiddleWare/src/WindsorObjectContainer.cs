/*
 * Implements IObjectContainer on a Castle Windsor container created with the WCF integration
 * facility. Registration methods map onto Windsor's fluent API with different lifestyles:
 * transient for keyed Regist and RegistLifestyleTransient, Windsor's default for Regist<T>(),
 * singleton for RegistSingleton, per web request for the general Regist, and per WCF operation for
 * RegistWCF. The general and WCF paths add optional dynamic arguments, named dependencies and
 * interceptors, then name the component after the service type's full name. Get, GetAll and Remove
 * resolve or release through the same container.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Castle.Core;
using Castle.Facilities.WcfIntegration;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using System;
using System.ServiceModel;

namespace SCM.MiddleWare
{
    /// <summary>
    /// Windsor开源IOC容器
    /// </summary>
    public class WindsorObjectContainer : IObjectContainer
    {
        /// <summary>
        /// Every registration and resolution goes through this one instance until DisposeResouce
        /// disposes it.
        /// </summary>
        private IWindsorContainer _container;

        public WindsorObjectContainer()
        {
            // The facility is added before any registration, so components later given the
            // per-WCF-operation lifestyle find it in place.
            _container = new WindsorContainer();
            // 注册wcf集成设备
            _container.AddFacility<WcfFacility>();
        }

        /// <summary>
        /// T serves as its own implementation under key, with a new instance for each resolve, so T
        /// must be a concrete type Windsor can construct.
        /// </summary>
        public void Regist<T>(string key)
        {
            _container.Register
            (
                Component.For(typeof(T)).LifestyleTransient().Named(key)
            );
        }

        /// <summary>
        /// No name or lifestyle is set, so Windsor's default lifestyle and a type-derived name
        /// apply.
        /// </summary>
        public void Regist<T>() where T : class
        {
            _container.Register
            (
                Component.For<T>()
            );
        }

        /// <summary>
        /// 根据指定的Key与实例注入到容器,所有获取的服务将返回相同的服务实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="obj"></param>
        public void RegistSingleton<T>(string key, T obj)
        {
            // The supplied object itself is returned for every resolve by key; Windsor never
            // constructs one.
            _container.Register
            (
                Component.For(typeof(T)).Instance(obj).LifeStyle.Singleton.Named(key)
            );
        }

        /// <summary>
        /// 根据类型注入
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        public void RegistSingleton<I, T>(string key) where I : class where T : I
        {
            var reg = Component.For(typeof(I)).ImplementedBy(typeof(T)).Named(key).LifestyleSingleton();
            _container.Register(reg);
        }

        public void RegistSingleton<I, T>(string key, I instance) where I : class where T : I
        {
            // T is only a generic constraint here; the supplied instance is what resolves.
            var reg = Component.For(typeof(I)).Instance(instance).Named(key).LifestyleSingleton();
            _container.Register(reg);
        }

        public void Regist<I, T>(params Type[] interceptors)
        {
            // Passes null args and null dependencies, so only the interceptors are applied.
            this.Regist(typeof(I), typeof(T), null, null, interceptors);
        }

        public void Regist<I, T>(IDictionary<string, Type> dependencies = null, params Type[] interceptors) where I : class where T : class, I
        {
            this.Regist(typeof(I), typeof(T), null, dependencies, interceptors);
        }

        public void Regist(Type serviceType, Type implentationType, IDictionary<string, object> args = null, IDictionary<string, Type> dependencies = null, Type[] interceptors = null)
        {
            // Steps run in a fixed order: dynamic arguments, dependencies, interceptors, name,
            // lifestyle. Because the name is serviceType.FullName, a second registration for the
            // same service type reuses the name, and Windsor rejects duplicate component names.
            var reg = Component.For(serviceType).ImplementedBy(implentationType);

            if (args != null && args.Keys.Count > 0)
            {
                // The lambda runs on each resolve and copies every args entry into that resolve's
                // parameters, reading the dictionary at that moment, so later changes to args are
                // seen.
                reg.DynamicParameters((kernel, parameters) =>
                {
                    foreach (var key in args.Keys)
                    {
                        parameters.Add(key, args[key]);
                    }
                });
            }

            if (dependencies != null)
            {
                // Each entry binds the dependency named by its key to the component identified by
                // the type in its value.
                var services = dependencies.Select(d => Dependency.OnComponent(d.Key, d.Value)).ToArray();
                reg.DependsOn(services);
            }

            // Windsor resolves interceptor types from the container when building the proxy, so
            // each one needs its own registration.
            if (interceptors != null && interceptors.Length > 0 )
            {
                reg = reg.Interceptors(interceptors);
            }

            // Instances live for one web request, so resolving needs an active request.
            reg = reg.Named(serviceType.FullName).LifestylePerWebRequest();

            _container.Register(reg);
        }

        public void RegistWCF<I, T>(IDictionary<string, Type> dependencies = null, params Type[] interceptors) where I : class where T : class, I
        {
            this.RegistWCF(typeof(I), typeof(T), null, dependencies, interceptors);
        }

        public void RegistWCF<I, T>(params Type[] interceptors) where I : class where T : class, I
        {
            this.RegistWCF(typeof(I), typeof(T), null, null, interceptors);
        }

        /// <summary>
        /// 注册WCF服务
        /// </summary>
        /// <param name="serviceType">WCF服务协议</param>
        /// <param name="implentationType">WCF服务实现类型</param>
        /// <param name="args"></param>
        /// <param name="dependencies"></param>
        /// <param name="interceptors"></param>
        public void RegistWCF(Type serviceType, Type implentationType, IDictionary<string, object> args = null, IDictionary<string, Type> dependencies = null, Type[] interceptors = null)
        {
            var reg = Component.For(serviceType).ImplementedBy(implentationType);
            if (args != null && args.Keys.Count > 0)
            {
                reg.DynamicParameters((kernel, parameters) =>
                {
                    foreach (var key in args.Keys)
                    {
                        parameters.Add(key, args[key]);
                    }
                });
            }

            if (dependencies != null)
            {
                var services = dependencies.Select(d => Dependency.OnComponent(d.Key, d.Value)).ToArray();
                reg.DependsOn(services);
            }

            if (interceptors != null && interceptors.Length > 0)
            {
                reg = reg.Interceptors(interceptors);
            }

            // Same steps as the general Regist, except that one instance is kept per WCF
            // operation.
            reg = reg.Named(serviceType.FullName).LifeStyle.PerWcfOperation();

            _container.Register(reg);
        }
        

        public void Remove<T>(string key)
        {
           // Resolves the component by key and releases that instance back to Windsor. The
           // registration stays, so later Get calls still succeed.
           _container.Release(Get<T>(key));
        }

        public void Remove<T>()
        {
            _container.Release(Get<T>());
        }

        public object Get(Type type)
        {
            return _container.Resolve(type);
        }

        public object Get(Type type, IDictionary arguments)
        {
            // The arguments supply constructor values by name for this resolve only.
            return _container.Resolve(type, arguments);
        }

        /// <summary>
        /// 以类型泛型方式获取对象实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Get<T>()
        {
            T type  = _container.Resolve<T>() ;
            return type;
        }

        public T Get<T>(string key)
        {
            // Resolves by component name, which for Regist, RegistWCF and RegistLifestyleTransient
            // is the service type's full name.
            return _container.Resolve<T>(key);
        }

        public object Get(string key, IDictionary arguments)
        {
            return _container.Resolve<object>(key, arguments);
        }
        /// <summary>
        /// 获得所有的实例对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T[] GetAll<T>()
        {
            // Returns every component registered for T, or an empty array when there are none.
            return _container.ResolveAll<T>();
        }

        /// <summary>
        /// IOC容器对象
        /// </summary>
        public object Container
        {
            // Exposes the raw Windsor container as object; callers must cast it to
            // IWindsorContainer to use it.
            get { return this._container; }
        }



        public void RegistLifestyleTransient<I,T>()        
            where I : class
            where T : I
        {
            // The named argument selects the params overload with a null array, so no interceptors
            // are attached.
            this.RegistLifestyleTransient<I, T>(interceptors: null);
        }

        public void RegistLifestyleTransient<I, T>(params Type[] interceptors)
            where I : class
            where T : I
        {
            var reg = Component.For(typeof(I)).ImplementedBy(typeof(T));
            var tp = typeof(I);
            if (interceptors != null && interceptors.Length > 0)
            {
                reg = reg.Interceptors(interceptors);
            }
            // Named by I's full name like Regist, so the same service type cannot be registered
            // through both.
            reg = reg.Named(tp.FullName).LifestyleTransient();
            _container.Register(reg);
        }

        public void DisposeResouce()
        {
            // Disposing the Windsor container also releases the components it tracks.
            _container.Dispose();
        }
    }
}
