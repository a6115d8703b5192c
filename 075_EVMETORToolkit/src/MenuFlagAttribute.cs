using System;

namespace EVMETOR.Toolkit
{
    /// <summary>
    /// 标记菜单处理类对应的菜单编号
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class MenuFlagAttribute : Attribute
    {
        public MenuFlagAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }
}
