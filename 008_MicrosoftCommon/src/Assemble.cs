/*
 * Provides reflection helpers that build objects and invoke instance methods by name. The
 * CreateInstance overloads resolve a type from a Type, from the first generic argument of an
 * object's runtime type, or from an assembly file path plus a class full name. The Call overloads
 * either create a fresh instance from an assembly file or use a given object, then invoke the
 * named method on it.
 */
using System;
using System.Reflection;

namespace Microsoft.Common
{
    public class Assemble
	{
		#region 反射
        /// <summary>
        /// 创建对象
        /// </summary>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static object CreateInstance(Type _type)
        {
            // Interfaces and value types fail IsClass. The check compares only the short name, so
            // any class named String in any namespace also returns null.
            if (_type == null || !_type.IsClass || _type.Name == "String")
            {
                return null;
            }

            // Looks the type up again by FullName in its own assembly, so it needs a parameterless
            // constructor.
            return Assembly.GetAssembly(_type).CreateInstance(_type.FullName);
        }

        /// <summary>
        /// 创建对象
        /// </summary>
        /// <param name="_list"></param>
        /// <returns></returns>
        public static object CreateInstance(object _list)
        {
            // Uses the first generic argument of the runtime type, e.g. a List<Foo> yields a new
            // Foo. A non-generic object has no generic arguments, so indexing element 0 throws.
            return CreateInstance(_list.GetType().GetGenericArguments()[0]);
        }

        /// <summary>
        /// 反射创建对象
        /// </summary>
        /// <param name="_assemblyFullName">程序集全名</param>
        /// <param name="_classFullName">类全名</param>
        /// <returns></returns>
        public static object CreateInstance(string _assemblyFullName, string _classFullName)
        {
            // The first argument is a file path for Assembly.LoadFrom. If the class name is not
            // found, CreateInstance returns null rather than throwing.
            return Assembly.LoadFrom(_assemblyFullName).CreateInstance(_classFullName);
        }

        /// <summary>
        /// 反射调用方法
        /// </summary>
        /// <param name="_assemblyFullName">程序集全名</param>
        /// <param name="_classFullName">类全名</param>
        /// <param name="_methodName">方法名</param>
        /// <param name="_para">参数</param>
        /// <returns></returns>
        public static object Call(string _assemblyFullName, string _classFullName, string _methodName, object _para)
        {
            object _class = Assembly.LoadFrom(_assemblyFullName).CreateInstance(_classFullName);
            // Each call builds a new instance, so no state carries over between calls. The flags
            // cover public and non-public instance methods but not static ones. An unknown class
            // name leaves _class null, and GetType then throws.
            return _class.GetType().InvokeMember(_methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, _class, new object[] { _para });
        }

        /// <summary>
        /// 反射调用方法
        /// </summary>
        /// <param name="_assemblyFullName">程序集全名</param>
        /// <param name="_classFullName">类全名</param>
        /// <param name="_methodName">方法名</param>
        /// <param name="_paraList">参数列表</param>
        /// <returns></returns>
        public static object Call(string _assemblyFullName, string _classFullName, string _methodName, object[] _paraList)
        {
            // An argument typed as object[] binds to this overload, so its elements become
            // separate parameters.
            object _class = Assembly.LoadFrom(_assemblyFullName).CreateInstance(_classFullName);
            return _class.GetType().InvokeMember(_methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, _class, _paraList);
        }

        /// <summary>
        /// 反射调用方法
        /// </summary>
        /// <param name="_assemblyFullName">程序集全名</param>
        /// <param name="_classFullName">类全名</param>
        /// <param name="_methodName">方法名</param>
        /// <returns></returns>
        public static object Call(string _assemblyFullName, string _classFullName, string _methodName)
        {
            object _class = Assembly.LoadFrom(_assemblyFullName).CreateInstance(_classFullName);
            // A null argument array selects a method with no parameters.
            return _class.GetType().InvokeMember(_methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, _class, null);
        }

        /// <summary>
        /// 反射调用方法
        /// </summary>
        /// <param name="_object">对象</param>
        /// <param name="_methodName">方法名</param>
        /// <returns></returns>
        public static object Call(object _object, string _methodName)
        {
            Type _type = _object.GetType();
            return _type.InvokeMember(_methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, _object, null);
        }

        /// <summary>
        /// 反射调用方法
        /// </summary>
        /// <param name="_object">对象</param>
        /// <param name="_methodName">方法名</param>
        /// <param name="_para">参数</param>
        /// <returns></returns>
        public static object Call(object _object, string _methodName, object _para)
        {
            // Wrapping a null _para still gives a one-element array, so a one-parameter method is
            // matched, unlike the null array passed by the two-argument overload.
            object[] _paraList = { _para };

            Type _type = _object.GetType();
            return _type.InvokeMember(_methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, _object, _paraList);
        }

        /// <summary>
        /// 反射调用方法
        /// </summary>
        /// <param name="_object">对象</param>
        /// <param name="_methodName">方法名</param>
        /// <param name="_paraList">参数列表</param>
        /// <returns></returns>
        public static object Call(object _object, string _methodName, object[] _paraList)
        {
            Type _type = _object.GetType();
            return _type.InvokeMember(_methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, _object, _paraList);
        }
		#endregion
	}
}
