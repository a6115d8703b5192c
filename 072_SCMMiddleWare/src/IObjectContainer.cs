using System;
using System.Collections;
using System.Collections.Generic;

namespace SCM.MiddleWare
{
    /// <summary>
    /// 对象容器
    /// </summary>
    public interface IObjectContainer
    {
        /// <summary>
        /// 容器
        /// </summary>
        object Container { get; }
        /// <summary>
        /// 获取服务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        T Get<T>();
        /// <summary>
        /// 获取服务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        T Get<T>(string key);
        /// <summary>
        /// 获取服务
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        object Get(System.Type type);
        /// <summary>
        /// 获取服务
        /// </summary>
        /// <param name="type"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        object Get(System.Type type, IDictionary arguments);
        /// <summary>
        /// 获取服务
        /// </summary>
        /// <param name="key"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        object Get(string key, IDictionary arguments);
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam> 
        void RegistLifestyleTransient<I, T>()
            where I : class
            where T : I;
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="interceptors"></param>
        void RegistLifestyleTransient<I, T>(params System.Type[] interceptors)
            where I : class
            where T : I;
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        void RegistSingleton<I, T>(string key)
            where I : class
            where T : I;
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="instance"></param>
        void RegistSingleton<I, T>(string key, I instance)
            where I : class
            where T : I;
        /// <summary>
        /// 注册服务，服务I 和服务实现T
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="interceptors"></param>
        void Regist<I, T>(params System.Type[] interceptors);
        /// <summary>
        /// 注册服务，服务I 和服务实现T
        /// </summary>
        /// <typeparam name="I">服务组件</typeparam>
        /// <typeparam name="T">服务实现</typeparam>
        /// <param name="dependencies">构造函数</param>
        /// <param name="interceptors">拦截器</param>
        void Regist<I, T>(IDictionary<string, System.Type> dependencies = null, params Type[] interceptors)
            where I : class
            where T : class, I;

        /// <summary>
        /// 注册本地服务
        /// </summary>
        /// <param name="serviceType">服务类型</param>
        /// <param name="implentationType">实现类型</param>
        /// <param name="args">构造函数参数</param>
        /// <param name="dependencies">构造函数引用</param>
        /// <param name="interceptors">拦截器</param>
        void Regist(System.Type serviceType, System.Type implentationType,
            IDictionary<string, object> args = null,
            IDictionary<string, System.Type> dependencies = null,
            Type[] interceptors = null);

        /// <param name="key"></param>
        void Regist<T>(string key);
        /// <typeparam name="T"></typeparam>
        void Regist<T>() where T : class;
        /// <summary>
        /// 注册WCF服务
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="dependencies"></param>
        /// <param name="interceptors"></param>
        void RegistWCF<I, T>(IDictionary<string, System.Type> dependencies = null, params Type[] interceptors)
            where I : class
            where T : class, I;
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="interceptors"></param>
        void RegistWCF<I, T>(params Type[] interceptors)
            where I : class
            where T : class, I;
        /// <param name="serviceType"></param>
        /// <param name="implentationType"></param>
        /// <param name="args"></param>
        /// <param name="dependencies"></param>
        /// <param name="interceptors"></param>
        void RegistWCF(Type serviceType, Type implentationType,
            IDictionary<string, object> args = null,
            IDictionary<string, System.Type> dependencies = null,
            Type[] interceptors = null);
        /// <summary>
        /// 销毁
        /// </summary>
        /// <typeparam name="T"></typeparam> 
        void Remove<T>(string key);
        /// <typeparam name="T"></typeparam>
        void Remove<T>();
        /// <summary>
        /// 获取全部服务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns> 
        T[] GetAll<T>();
        /// <summary>
        /// Releases the container and the services it holds; the container should not be used after
        /// this.
        /// </summary>
        void DisposeResouce();
    }
}
