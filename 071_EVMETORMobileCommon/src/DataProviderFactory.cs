/*
 * Creates database helpers from two static settings that every caller shares and that must be set
 * before the first call. A factory delegate takes priority; otherwise the configured type is
 * checked and built by reflection.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Mobile.Common
{
    public class DataProviderFactory
    {
        /// <summary>
        /// 用于确定该类支持的provider
        /// </summary>
        public static Type ProviderType { get; set; }

        /// <summary>
        /// 工厂方法
        /// </summary>
        public static Func<IDatabaseHelper> FactoryMethod { get; set; }

        public static IDatabaseHelper CreateDataProvider(params object[] args)
        {
            // When FactoryMethod is set, args are ignored and ProviderType is never checked.
            if (FactoryMethod != null)
            {
                return FactoryMethod();
            }
            else
            {
                if (ProviderType == null)
                {
                    throw new InvalidOperationException("还没有指定数据访问类型");
                }
                else if (!typeof(IDatabaseHelper).IsAssignableFrom(ProviderType))
                {
                    throw new InvalidOperationException("指定的providerType不是正确的数据访问类型");
                }
                // args must match a constructor of ProviderType, or Activator throws. The earlier
                // check means the cast cannot yield null.
                return Activator.CreateInstance(ProviderType, args) as IDatabaseHelper;
            }

        }
    }
}
