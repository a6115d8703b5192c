/*
 * Defines the contract for a dependency-injection container that callers use to register service
 * and implementation pairs and to resolve instances. Registration methods choose a lifestyle and
 * can take a key, constructor dependencies or interceptor types. The Get methods resolve those
 * registrations, and Remove and DisposeResouce release instances and the container itself.
 * WindsorObjectContainer implements it on Castle Windsor.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Assistant.BossMiddleWare
{
    public interface IObjectContainer
    {
        /// <summary>
        /// Exposes the underlying container as a plain object, so callers must cast it to reach
        /// features this interface does not cover.
        /// </summary>
        object Container { get; }

        T Get<T>();

        T Get<T>(string key);

        object Get(Type type);

        object Get(Type type, IDictionary arguments);

        object Get(string key, IDictionary arguments);

        void RegistLifestyleTransient<I, T>()
            where I : class
            where T : I;
        void RegistLifestyleTransient<I, T>(params Type[] interceptors)
            where I : class
            where T : I;

        void RegistSingleton<I, T>(string key)
            where I : class
            where T : I;

        void RegistSingleton<I, T>(string key, I instance)
            where I : class
            where T : I;
        void Regist<I, T>(params Type[] interceptors);

        void Regist<I, T>(IDictionary<string, Type> dependencies = null, params Type[] interceptors)
            where I : class
            where T : class, I;

        void Regist(Type serviceType, Type implentationType, IDictionary<string, object> args = null, IDictionary<string, Type> dependencies = null, Type[] interceptors = null);

        void Regist<T>(string key);

        void Regist<T>() where T : class;

        void RegistWCF<I, T>(IDictionary<string, Type> dependencies = null, params Type[] interceptors)
            where I : class
            where T : class, I;

        void RegistWCF<I, T>(params Type[] interceptors)
            where I : class
            where T : class, I;

        void RegistWCF(Type serviceType, Type implentationType, IDictionary<string, object> args = null, IDictionary<string, Type> dependencies = null, Type[] interceptors = null);

        void Remove<T>(string key);
        void Remove<T>();
        /// <summary>
        /// Returns every instance registered for T rather than a single one.
        /// </summary>
        T[] GetAll<T>();
        void DisposeResouce();
    }
}
