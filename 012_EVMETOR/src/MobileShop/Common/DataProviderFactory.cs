/*
 * Creates IDatabaseHelper instances from global static settings: a set FactoryMethod wins and
 * ignores args, otherwise ProviderType is checked and built by reflection with args as constructor
 * arguments.
 */
using System;
using System.Reflection;

namespace MobileShop.Common
{
    public class DataProviderFactory
    {
        public static Type ProviderType { get; set; }

        public static Func<IDatabaseHelper> FactoryMethod { get; set; }

        public static IDatabaseHelper CreateDataProvider(params object[] args)
        {
            if (FactoryMethod != null)
            {
                return FactoryMethod();
            }
            // Throws InvalidOperationException if neither setting was assigned, or if ProviderType
            // does not implement IDatabaseHelper.
            if (ProviderType == null)
            {
                throw new InvalidOperationException("还没有指定数据访问类型");
            }
            if (!typeof(IDatabaseHelper).IsAssignableFrom(ProviderType))
            {
                throw new InvalidOperationException("指定的providerType不是正确的数据访问类型");
            }
            return Activator.CreateInstance(ProviderType, args) as IDatabaseHelper;
        }
    }
}
