using System;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// 标记会改变数据、执行后需清除相关缓存的服务方法
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class CacheRemoveableAttribute : Attribute
    {
    }
}
