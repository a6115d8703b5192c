// Stand-in for Castle's WCF integration facility (not served for Windsor 6), with the members that
// 072's object containers call: the facility itself, the per-WCF-operation and per-web-request
// lifestyles (one instance per OperationContext / per HttpContext, released when it ends) and the
// Resolve overloads that take an IDictionary of arguments, as older Windsor had them.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Web;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Lifestyle.Scoped;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Registration.Lifestyle;
using Castle.Windsor;

namespace Castle.Facilities.WcfIntegration
{
    /// <summary>
    /// The facility; components are registered with the lifestyles below.
    /// </summary>
    public class WcfFacility : AbstractFacility
    {
        protected override void Init()
        {
        }
    }

    public static class WcfIntegrationExtensions
    {
        /// <summary>
        /// One instance per WCF operation.
        /// </summary>
        public static ComponentRegistration<TService> PerWcfOperation<TService>(this LifestyleGroup<TService> group) where TService : class
        {
            return group.Scoped<WcfOperationScopeAccessor>();
        }

        /// <summary>
        /// One instance per web request.
        /// </summary>
        public static ComponentRegistration<TService> LifestylePerWebRequest<TService>(this ComponentRegistration<TService> registration) where TService : class
        {
            return registration.LifeStyle.Scoped<WebRequestScopeAccessor>();
        }

        public static object Resolve(this IWindsorContainer container, Type service, IDictionary arguments)
        {
            return container.Resolve(service, ToArguments(arguments));
        }

        public static T Resolve<T>(this IWindsorContainer container, string key, IDictionary arguments)
        {
            return container.Resolve<T>(key, ToArguments(arguments));
        }

        private static Arguments ToArguments(IDictionary arguments)
        {
            var result = new Arguments();
            if (arguments != null)
            {
                foreach (DictionaryEntry entry in arguments)
                {
                    result.Add(entry.Key, entry.Value);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Scope of the current WCF operation, ended when the operation completes.
    /// </summary>
    public class WcfOperationScopeAccessor : IScopeAccessor
    {
        private static readonly ConditionalWeakTable<OperationContext, ILifetimeScope> Scopes = new ConditionalWeakTable<OperationContext, ILifetimeScope>();

        public ILifetimeScope GetScope(CreationContext context)
        {
            OperationContext operation = OperationContext.Current;
            if (operation == null)
            {
                throw new InvalidOperationException("PerWcfOperation lifestyle used outside of a WCF operation.");
            }
            return Scopes.GetValue(operation, key =>
            {
                var scope = new DefaultLifetimeScope();
                key.OperationCompleted += (sender, e) => scope.Dispose();
                return scope;
            });
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Scope of the current web request, ended when the request completes.
    /// </summary>
    public class WebRequestScopeAccessor : IScopeAccessor
    {
        private static readonly object Key = new object();

        public ILifetimeScope GetScope(CreationContext context)
        {
            HttpContext http = HttpContext.Current;
            if (http == null)
            {
                throw new InvalidOperationException("PerWebRequest lifestyle used outside of a web request.");
            }
            var scope = http.Items[Key] as ILifetimeScope;
            if (scope == null)
            {
                scope = new DefaultLifetimeScope();
                http.Items[Key] = scope;
                http.AddOnRequestCompleted(c => scope.Dispose());
            }
            return scope;
        }

        public void Dispose()
        {
        }
    }
}
