/*
 * Reflection helpers that create objects and call instance methods on them by name. The
 * CreateInstance overloads build an object from a Type, from the first generic argument of a
 * collection's runtime type, or from a class name inside an assembly file loaded with
 * Assembly.LoadFrom. The Call overloads that take a file path load the assembly, create the class
 * through its parameterless constructor and invoke the named method on that new object. The Call
 * overloads that take an object invoke the method on the object given.
 */
using System;
using System.Reflection;

namespace Microsoft.Common
{
    public class Assemble
    {
        /// <summary>
        /// Returns null for a null type, for any type named "String" and for any non-class type
        /// such as a struct or enum; otherwise it builds the object through the type's own
        /// assembly, which requires a parameterless constructor.
        /// </summary>
        public static object CreateInstance(Type _type)
        {
            if (_type == null)
                return null;
            // This compares only the short name, so a "String" class in any namespace is also
            // skipped.
            if (_type.Name == "String")
                return null;
            if (!_type.IsClass)
                return null;

            Assembly assembly = System.Reflection.Assembly.GetAssembly(_type);
            object obj = assembly.CreateInstance(_type.FullName);
            return obj;
        }

        /// <summary>
        /// 建立泛型集合元素类型的实例
        /// </summary>
        /// <param name="_list">泛型集合</param>
        /// <returns></returns>
        public static object CreateInstance(object _list)
        {
            // Example: for a List<Order> this builds a new Order; a non-generic argument has no
            // element 0 and throws.
            return CreateInstance(_list.GetType().GetGenericArguments()[0]);
        }

        /// <summary>
        /// 建立类的实例
        /// </summary>
        /// <param name="_assemblyFullName">程序集名称</param>
        /// <param name="_classFullName">类全名称</param>
        /// <returns></returns>
        public static object CreateInstance(string _assemblyFullName, string _classFullName)
        {
            // Assembly.CreateInstance returns null when the named class is not found in the loaded
            // file.
            Assembly assembly = Assembly.LoadFrom(_assemblyFullName);
            object obj = assembly.CreateInstance(_classFullName);
            return obj;
        }

        /// <summary>
        /// 动态调用外挂程序中指出的方法
        /// </summary>
        /// <param name="_assemblyFullName">程序集名称</param>
        /// <param name="_classFullName">类全名称</param>
        /// <param name="_methodName">方法名称</param>
        /// <param name="_para">参数</param>
        /// <returns>返回值</returns>
        public static object Call(string _assemblyFullName, string _classFullName, string _methodName, object _para)
        {
            // If the class name is not found, o is null and the GetType call below throws
            // NullReferenceException.
            Assembly recompiled = Assembly.LoadFrom(_assemblyFullName);
            object o = recompiled.CreateInstance(_classFullName);
            // The flags reach public and non-public instance methods but not static ones, because
            // BindingFlags.Static is absent; the single argument is wrapped in a one-element
            // array, so a null _para passes one null argument.
            return o.GetType().InvokeMember(_methodName,
                BindingFlags.Default |
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.InvokeMethod,
                null, o, new object[] { _para });
        }

        /// <summary>
        /// 动态调用外挂程序中指出的方法
        /// </summary>
        /// <param name="_assemblyFullName">程序集名称</param>
        /// <param name="_classFullName">类全名称</param>
        /// <param name="_methodName">方法名称</param>
        /// <param name="_paraList">多个参数</param>
        /// <returns>返回值</returns>
        public static object Call(string _assemblyFullName, string _classFullName, string _methodName, object[] _paraList)
        {
            Assembly recompiled = Assembly.LoadFrom(_assemblyFullName);
            object o = recompiled.CreateInstance(_classFullName);
            // Each call loads the file and creates a fresh instance, so no state carries over
            // between calls; a caller whose argument is statically typed object[] binds here
            // rather than to the single-argument overload.
            return o.GetType().InvokeMember(_methodName,
                BindingFlags.Default |
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.InvokeMethod,
                null, o, _paraList);
        }

        /// <summary>
        /// 动态调用外挂程序中指出的方法
        /// </summary>
        /// <param name="_assemblyFullName">程序集名称</param>
        /// <param name="_classFullName">类全名称</param>
        /// <param name="_methodName">方法名称</param>
        /// <returns>返回值</returns>
        public static object Call(string _assemblyFullName, string _classFullName, string _methodName)
        {
            Assembly recompiled = Assembly.LoadFrom(_assemblyFullName);
            object o = recompiled.CreateInstance(_classFullName);
            // A null argument array makes InvokeMember look for a method that takes no parameters.
            return o.GetType().InvokeMember(_methodName,
                BindingFlags.Default |
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.InvokeMethod,
                null, o, null);
        }

        /// <summary>
        /// 动态调用外挂程序中指出的方法
        /// </summary>
        /// <param name="_object">实例名称</param>
        /// <param name="_methodName">方法名称</param>
        /// <returns>返回值</returns>
        public static object Call(object _object, string _methodName)
        {
            // The method runs on the caller's own object, so any state it changes stays on that
            // object.
            return _object.GetType().InvokeMember(_methodName,
                BindingFlags.Default |
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.InvokeMethod,
                null, _object, null);
        }

        /// <summary>
        /// 动态调用外挂程序中指出的方法
        /// </summary>
        /// <param name="_object">实例名称</param>
        /// <param name="_methodName">方法名称</param>
        /// <param name="_para">参数</param>
        /// <returns>返回值</returns>
        public static object Call(object _object, string _methodName, object _para)
        {
            // Wrapping makes even an array-valued _para arrive as one parameter rather than being
            // spread across several.
            object[] paraList = new object[] { _para };
            return _object.GetType().InvokeMember(_methodName,
                   BindingFlags.Default |
                   BindingFlags.Instance |
                   BindingFlags.Public |
                   BindingFlags.NonPublic |
                   BindingFlags.InvokeMethod,
                   null, _object, paraList);
        }

        /// <summary>
        /// 动态调用外挂程序中指出的方法
        /// </summary>
        /// <param name="_object">实例名称</param>
        /// <param name="_methodName">方法名称</param>
        /// <param name="_paraList">多个参数</param>
        /// <returns>返回值</returns>
        public static object Call(object _object, string _methodName, object[] _paraList)
        {
            // The array's length and element types decide which overload of _methodName
            // InvokeMember binds to.
            return _object.GetType().InvokeMember(_methodName,
                       BindingFlags.Default |
                       BindingFlags.Instance |
                       BindingFlags.Public |
                       BindingFlags.NonPublic |
                       BindingFlags.InvokeMethod,
                       null, _object, _paraList);
        }
    }
}
