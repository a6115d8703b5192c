/*
 * Declares a container interface. The Regist, RegistSingleton and RegistWCF overloads take a
 * service type and an implementation, some with a string key, argument and dependency dictionaries
 * or interceptor types. Get and GetAll take a type or a key, and Remove takes a type and an
 * optional key.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware
{
    /// <summary>
    /// 对象容器
    /// </summary>
    public interface IObjectContainer
    {
        object Container { get; }

        T Get<T>();

        T Get<T>(string key);

        object Get(Type type);

        void RegistSingleton<I, T>(string key) where I : class where T : I;

        void RegistSingleton<I, T>(string key, I instance) where I : class where T : I;

        void Regist<T>(string key);

        void Regist<T>() where T : class;

        /// <summary>
        /// Unlike the overload below, this one puts no constraint tying T to I.
        /// </summary>
        void Regist<I, T>(params Type[] interceptors);

        void Regist<I, T>(IDictionary<string, Type> dependencies = null, params Type[] interceptors) where I : class where T : class, I;

        void Regist(Type serviceType, Type implentationType, IDictionary<string, object> args = null, IDictionary<string, Type> dependencies = null, Type[] interceptors = null);

        void Remove<T>(string key);

        void Remove<T>();

        T[] GetAll<T>();

        void RegistWCF<I, T>(IDictionary<string, Type> dependencies = null, params Type[] interceptors) where I : class where T : class, I;

        void RegistWCF(Type serviceType, Type implentationType, IDictionary<string, object> args = null, IDictionary<string, Type> dependencies = null, Type[] interceptors = null);
    }
}
