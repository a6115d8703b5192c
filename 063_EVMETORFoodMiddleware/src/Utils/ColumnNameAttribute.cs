using System;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// 导出Excel时的列标题;只有标记了此特性的属性才导出
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class ColumnNameAttribute : Attribute
    {
        public ColumnNameAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
