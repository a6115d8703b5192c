using System;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// 标记需要记录操作日志的服务方法
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public class LogAttribute : Attribute
    {
    }
}
