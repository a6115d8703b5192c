using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EVMETOR.Core
{
    /// <summary>
    /// 在当前AppDomain已加载的程序集中查找类型(未加载的程序集先从程序目录载入)
    /// </summary>
    public class AppDomainTypeFinder : ITypeFinder
    {
        private static bool _binLoaded;
        private static readonly object _locker = new object();

        /// <summary>
        /// 载入程序目录中尚未加载的dll/exe,使其中的类型也能被找到
        /// </summary>
        private static void LoadBinAssemblies()
        {
            if (_binLoaded) return;
            lock (_locker)
            {
                if (_binLoaded) return;
                var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                foreach (string file in System.IO.Directory.GetFiles(dir, "*.dll").Concat(System.IO.Directory.GetFiles(dir, "*.exe")))
                {
                    try
                    {
                        AssemblyName name = AssemblyName.GetAssemblyName(file);
                        if (!loaded.Contains(name.Name))
                        {
                            AppDomain.CurrentDomain.Load(name);
                            loaded.Add(name.Name);
                        }
                    }
                    catch
                    {
                        // 非托管或无法加载的文件跳过
                    }
                }
                _binLoaded = true;
            }
        }

        public virtual IList<Assembly> GetAssemblies()
        {
            LoadBinAssemblies();
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
        }

        public Type FindClassOfType(string fullName, StringComparison stringComparison)
        {
            if (string.IsNullOrWhiteSpace(fullName)) return null;
            foreach (Assembly assembly in GetAssemblies())
            {
                foreach (Type type in GetTypes(assembly))
                {
                    if (string.Equals(type.FullName, fullName, stringComparison))
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        public IEnumerable<Type> FindClassesOfType<T>(bool onlyConcreteClasses = true)
        {
            return FindClassesOfType(typeof(T), GetAssemblies(), onlyConcreteClasses);
        }

        public IEnumerable<Type> FindClassesOfType<T>(IEnumerable<Assembly> assemblies, bool onlyConcreteClasses = true)
        {
            return FindClassesOfType(typeof(T), assemblies, onlyConcreteClasses);
        }

        public IEnumerable<Type> FindClassesOfType(Type assignTypeFrom, bool onlyConcreteClasses = true)
        {
            return FindClassesOfType(assignTypeFrom, GetAssemblies(), onlyConcreteClasses);
        }

        public IEnumerable<Type> FindClassesOfType(Type assignTypeFrom, IEnumerable<Assembly> assemblies, bool onlyConcreteClasses = true)
        {
            var result = new List<Type>();
            foreach (Assembly assembly in assemblies)
            {
                foreach (Type type in GetTypes(assembly))
                {
                    if (type == assignTypeFrom || !type.IsClass && !type.IsInterface) continue;
                    if (!IsAssignable(type, assignTypeFrom)) continue;
                    if (type.IsInterface) continue;
                    if (onlyConcreteClasses && (type.IsAbstract || type.IsGenericTypeDefinition)) continue;
                    result.Add(type);
                }
            }
            return result;
        }

        /// <summary>
        /// 类型的依赖程序集缺失时(加载其字段类型失败)视为不匹配
        /// </summary>
        private static bool IsAssignable(Type type, Type assignTypeFrom)
        {
            try
            {
                return assignTypeFrom.IsAssignableFrom(type) || DoesTypeImplementOpenGeneric(type, assignTypeFrom);
            }
            catch (TypeLoadException)
            {
                return false;
            }
            catch (System.IO.FileNotFoundException)
            {
                return false;
            }
        }

        private static IEnumerable<Type> GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// 类型是否继承或实现开放泛型(如EntityMappingConfiguration&lt;&gt;)
        /// </summary>
        private static bool DoesTypeImplementOpenGeneric(Type type, Type openGeneric)
        {
            if (!openGeneric.IsGenericTypeDefinition) return false;
            foreach (Type i in type.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == openGeneric) return true;
            }
            for (Type t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == openGeneric) return true;
            }
            return false;
        }
    }
}
