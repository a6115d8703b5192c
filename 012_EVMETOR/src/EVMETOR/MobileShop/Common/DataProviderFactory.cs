/*
 * Creates IDatabaseHelper instances from process-wide static settings, which must be assigned
 * before CreateDataProvider is called. A delegate in FactoryMethod takes precedence; otherwise
 * ProviderType is instantiated through reflection with the given arguments.
 */
using System;
using EVMETOR.Core.Data;
using System.Reflection;
using System.Data.SqlClient;

namespace EVMETOR.MobileShop.Common
{
    public class DataProviderFactory
    {
        private static Type _providerType;

        /// <summary>
        /// 数据访问提供程序类型
        /// </summary>
        public static Type ProviderType
        {
            get
            {
                return DataProviderFactory._providerType;
            }
            set
            {
                DataProviderFactory._providerType = value;
            }
        }

        private static Func<IDatabaseHelper> _factoryMethod;

        /// <summary>
        /// 数据访问提供程序创建方法
        /// </summary>
        public static Func<IDatabaseHelper> FactoryMethod
        {
            get
            {
                return DataProviderFactory._factoryMethod;
            }
            set
            {
                DataProviderFactory._factoryMethod = value;
            }
        }

        /// <summary>
        /// 创建数据访问提供程序
        /// </summary>
        /// <param name="args">传入创建方法的参数</param>
        /// <returns>数据访问提供程序实例</returns>
        public static IDatabaseHelper CreateDataProvider(params object[] args)
        {
            // When a factory delegate is set, it wins over ProviderType and args are ignored.
            if (FactoryMethod != null)
            {
                return FactoryMethod();
            }
            if (ProviderType == null)
            {
                throw new InvalidOperationException("还没有指定数据访问类型");
            }
            if (!typeof(IDatabaseHelper).IsAssignableFrom(ProviderType))
            {
                throw new InvalidOperationException("指定的providerType不是正确的数据访问类型");
            }
            // Activator picks the public constructor that matches args, so args must fit one of
            // ProviderType's constructors or this throws. The assignability check above means the
            // as-cast does not return null.
            return Activator.CreateInstance(ProviderType, args) as IDatabaseHelper;
        }
    }
}
