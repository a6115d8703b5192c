/*
 * Maps the rows of an IDataReader onto new objects by matching each column to a public writable
 * property with the same name and exactly the same type. ToList creates one instance per row and
 * hands it to Copy, which gets a setter through GetSetDelegate. GetSetDelegate builds that setter
 * with GetExecuteDelegate, which compiles an expression tree that calls the property's set method.
 * Each setter is built once per type and property name and kept in a shared static cache for later
 * rows and calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace EVMETOR.Food.Branch.Core
{
    /// <summary>
    /// 对IDataReader的辅助方法集
    /// </summary>
    public static class ObjectLinqConverter
    {
        /// <summary>
        /// Reads every remaining row of the reader, so an empty reader yields an empty list; this
        /// method does not close the reader.
        /// </summary>
        public static IList<T> ToList<T>(IDataReader reader) where T:new()
        {
            List<T> _coll = new List<T>();
            while (reader.Read())
            {
                T _entity = new T();
                Copy(reader, _entity);
                _coll.Add(_entity);
            }
            return _coll;
        }
        public static void Copy(IDataReader source, object target)
        {
            if (target == null) return;

            // The property list is fetched once per row, not once per column.
            PropertyInfo[] props = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);

            for (int i = 0; i < source.FieldCount; i++)
            {
                object fv = source[i];
                string fn = source.GetName(i);
                Type ftype = source.GetFieldType(i);
                // The name comparison is case-sensitive and the types must be identical. A column
                // of type Int32 does not match a property declared as int? or long, so that column
                // is skipped.
                var targetProp = props.FirstOrDefault(p => p.Name.Equals(fn) && p.PropertyType == ftype);

                if (targetProp != null)
                {
                    if (targetProp.CanWrite)
                    {
                        // Null and DBNull values are not written, so the property keeps the value
                        // the constructor gave it.
                        if (fv != null && !Object.Equals(fv, DBNull.Value))
                        {
                            var setter = GetSetDelegate(target, targetProp.Name);
                            if (setter != null)
                            {
                                setter(target, new object[] { fv });
                            }
                        }
                    }
                }
                else
                {
                    //未知字段或没有相同数据类型的属性
                }
            }
        }
        private static Hashtable _setterCache = new Hashtable();
        private static Func<object, object[], object> GetSetDelegate(object obj, string name)
        {
            if (obj == null)
            {
                throw new ArgumentException("参数obj不能为null");
            }
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("参数name不能为空或null");
            }

            // The key combines the type's GUID with the property name, so the same property name
            // on different types gets separate entries.
            var cacheKey = obj.GetType().GUID.ToString() + "|" + name + "|set";
            if (_setterCache.ContainsKey(cacheKey))
            {
                return _setterCache[cacheKey] as Func<object, object[], object>;
            }
            else
            {
                var ms = obj.GetType().GetProperty(name).GetSetMethod();
                // A property can have a non-public setter, and then GetSetMethod returns null.
                // That result is not cached, so the lookup is repeated on later calls for the same
                // property.
                if (ms == null)
                {
                    System.Diagnostics.Debug.WriteLine("对象{0}属性Set空:" + name, obj.GetType().Name);
                    return null;
                }
                var func = ObjectLinqConverter.GetExecuteDelegate(ms);
                // Only writes take the lock; the lookup above reads the table without it.
                lock (_setterCache.SyncRoot)
                {
                    _setterCache[cacheKey] = func;
                }
                return func;
            }
        }
        /// <summary>
        /// 使用MethodInfo构建委托方法
        /// </summary>
        /// <param name="methodInfo"></param>
        /// <returns></returns>
        public static Func<object, object[], object> GetExecuteDelegate(MethodInfo methodInfo)
        {
            //创建实例参数
            ParameterExpression instanceParameter = Expression.Parameter(typeof(object), "instance");
            //创建方法参数
            ParameterExpression parametersParameter = Expression.Parameter(typeof(object[]), "parameters");
            //创建方法参数转换列表
            List<Expression> parameterPovertyList = new List<Expression>();
            //获取方法参数
            ParameterInfo[] parameterInfos = methodInfo.GetParameters();
            //方法参数转换
            for (int i = 0; i < parameterInfos.Length; i++)
            {
                // Each method parameter is read from the object array by position and converted to
                // its declared type, which unboxes value types. For a setter that takes an int,
                // parameters {5} becomes (int)parameters[0], which is 5.
                BinaryExpression arrayIndex = Expression.ArrayIndex(parametersParameter, Expression.Constant(i));
                UnaryExpression parameterConvert = Expression.Convert(arrayIndex, parameterInfos[i].ParameterType);
                parameterPovertyList.Add(parameterConvert);
            }
            //转换实例类型
            Expression instanceConvert = methodInfo.IsStatic ? null : Expression.Convert(instanceParameter, methodInfo.ReflectedType);
            //执行方法
            MethodCallExpression methodCallExpression = Expression.Call(instanceConvert, methodInfo, parameterPovertyList);

            // Void methods such as property setters compile to an Action. The Action is wrapped so
            // every delegate has the same Func shape and returns null.
            if (methodCallExpression.Type == typeof(void))
            {
                Expression<Action<object, object[]>> lambda = Expression.Lambda<Action<object, object[]>>(methodCallExpression, instanceParameter, parametersParameter);
                Action<object, object[]> execute = lambda.Compile();
                return (instance, parameters) =>
                {
                    execute(instance, parameters);
                    return null;
                };
            }
            else
            {
                // Boxes the return value so that value-type results fit the object return type.
                UnaryExpression castMethodCall = Expression.Convert(methodCallExpression, typeof(object));
                Expression<Func<object, object[], object>> lambda = Expression.Lambda<Func<object, object[], object>>(castMethodCall, instanceParameter, parametersParameter);
                return lambda.Compile();
            }
        }
    }
}
