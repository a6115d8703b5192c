/*
 * Attribute for a field or property, allowed once per target and inheritable. Both GroupName and
 * Name are get-only, so only the constructor sets them, and Name is an empty string when the
 * caller omits it.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes
{
    /// <summary>
    /// 设置可使用属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class SettingEnabledAttribute : Attribute
    {
        /// <param name="groupName">组名</param>
        /// <param name="name">名字</param>
        public SettingEnabledAttribute(string groupName, string name = "")
        {
            GroupName = groupName;
            // Stored exactly as passed; nothing here substitutes another value when it is empty.
            Name = name;
        }

        /// <summary>
        /// 组名
        /// </summary>
        public virtual string GroupName { get; }

        /// <summary>
        /// 名字 显示用不填写就跟SN其一样
        /// </summary>
        public virtual string Name { get; }
    }
}
