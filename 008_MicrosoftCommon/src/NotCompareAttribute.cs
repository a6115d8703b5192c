using System;

namespace Microsoft.Common
{
    /// <summary>
    /// 标记不参与对象比较的属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class NotCompareAttribute : Attribute
    {
    }
}
