using System.Collections.Generic;
using System.Reflection;

namespace EVMETOR.Core
{
    /// <summary>
    /// Defines a contract that provides information about types in the currently running application.
    /// similar to ASP.NET MVC BuildManager
    /// </summary>
    public interface ITypeFinder
    {
        /// <summary>
        /// Finds a type by the specified full name and string comparison type.
        /// </summary>
        /// <param name="fullName">Full name of the type.</param>
        /// <param name="stringComparison">The string comparison.</param>
        System.Type FindClassOfType(string fullName, System.StringComparison stringComparison);

        /// <summary>
        /// Gets all assemblies.
        /// </summary>
        IList<Assembly> GetAssemblies();

        /// <summary>
        /// Finds the classes of specified type in all assemblies of the current AppDomain (default onlyConcreteClasses is true).
        /// </summary>
        /// <param name="onlyConcreteClasses">if set to <c>true</c> [only concrete classes].</param>
        IEnumerable<System.Type> FindClassesOfType<T>(bool onlyConcreteClasses = true);

        /// <summary>
        /// Finds the classes of specified type in the specified assemblies (default onlyConcreteClasses is true).
        /// </summary>
        /// <param name="assemblies">The assemblies.</param>
        /// <param name="onlyConcreteClasses">if set to <c>true</c> [only concrete classes].</param>
        IEnumerable<System.Type> FindClassesOfType<T>(IEnumerable<Assembly> assemblies, bool onlyConcreteClasses = true);

        /// <summary>
        /// Finds the classes of specified type from type in all assemblies of the current AppDomain assembly 
        /// list (default onlyConcreteClasses is true).
        /// </summary>
        /// <param name="assignTypeFrom">The type to find.</param>
        /// <param name="onlyConcreteClasses">if set to <c>true</c> [only concrete classes].</param>
        IEnumerable<System.Type> FindClassesOfType(System.Type assignTypeFrom, bool onlyConcreteClasses = true);

        /// <summary>
        /// Finds the classes of specified types in specified assemblies.
        /// </summary>
        /// <param name="assignTypeFrom">The type to find.</param>
        /// <param name="assemblies">The assemblies you want to seach with.</param>
        /// <param name="onlyConcreteClasses">if set to <c>true</c> [only concrete classes].</param>
        IEnumerable<System.Type> FindClassesOfType(System.Type assignTypeFrom, IEnumerable<System.Reflection.Assembly> assemblies, bool onlyConcreteClasses = true);
    }
}
