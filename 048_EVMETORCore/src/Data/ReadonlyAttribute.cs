using System;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// 只读属性:生成UPDATE语句时不写入
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ReadonlyAttribute : Attribute
    {
    }
}
