/*
 * Picks the service implementation for the installed product. It asks the type finder for classes
 * of T and keeps the one whose ProductFlagAttribute matches MobileConfig.Current.SetupProduct. It
 * then creates that class with its parameterless constructor.
 */
using System;
using System.Linq;
using EVMETOR.Core;

namespace EVMETOR.Mobile.Common
{
    /// <summary>
    /// 服务工场类
    /// </summary>
    public class ServiceFactory
    {
        /// <summary>
        /// 为特定的产品模块创建服务
        /// </summary>
        /// <typeparam name="T">服务</typeparam>
        /// <returns>特定产品的服务的实例</returns>
        public static T CreateService<T>() where T : class
        {
            // Fails before any type search when no product has been set.
            if (MobileConfig.Current.SetupProduct == ProductCodes.None)
            {
                throw new InvalidOperationException("还没有设置移动POS功能对接的产品信息");
            }
            else
            {
                // SingleOrDefault throws if two classes carry the same product code for T, and
                // yields null when none does.
                Type serviceType = new Core.AppDomainTypeFinder().FindClassesOfType<T>(true).Where(t =>
                    {
                        return t.GetCustomAttribute<ProductFlagAttribute>(false, false) != null &&
                            t.GetCustomAttribute<ProductFlagAttribute>(false, false).ProductCode == MobileConfig.Current.SetupProduct;
                    }).SingleOrDefault();
                if (serviceType == null)
                {
                    throw new InvalidOperationException(string.Format("没有为此产品：[{0}]实现此功能!", MobileConfig.Current.CurrentProductName));
                }
                else
                {
                    return Activator.CreateInstance(serviceType) as T;
                }
            }
        }
    }
}
