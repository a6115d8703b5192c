/*
 * Reads attributes from enum members to build UI binding lists. ToSelectList pairs each member's
 * DescriptionAttribute text with its integer value. ToShortcutKeyDataList takes each member's
 * SettingEnabledAttribute Name and GroupName together with the member's name. Both helpers find
 * the member through Enum.GetName and then its field. A value that matches no single defined
 * member makes GetName return null, and GetField(null) then throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.ShortcutKey;

namespace Evmetor.Client.WinApps.POS.Common.Extend
{
    public static partial class EnumExtend
    {
        /// <summary>
        /// 将枚举类型转换成绑定用的ComItemData
        /// </summary>
        public static List<ComItemData> ToSelectList(this Type type)
        {
            // Returns null, not an empty list, for non-enum types.
            if (!type.IsEnum)
            {
                return null;
            }
            var array = Enum.GetValues(type);
            var list = new List<ComItemData>();
            foreach (var item in array)
            {
                var data = new ComItemData();
                data.Text = (item as Enum).GetDescription();
                // "NULL" is the marker GetDescription returns for members without a description,
                // so those members are left out. A member whose description is literally "NULL" is
                // dropped too.
                if (data.Text != "NULL")
                {
                    // Convert.ToInt32 throws OverflowException for members of uint or long enums
                    // that exceed the int range.
                    data.Value = Convert.ToInt32(item).ToString();
                    list.Add(data);
                }
            }
            return list;
        }
        /// <summary>
        /// 将枚举类型转换成绑定用的ShortcutKeyData
        /// </summary>
        public static List<ShortcutKeyData> ToShortcutKeyDataList(this Type type)
        {
            if (!type.IsEnum)
            {
                return null;
            }
            var array = Enum.GetValues(type);
            var list = new List<ShortcutKeyData>();
            foreach (var item in array)
            {
                // Only members whose attribute has a non-empty Name are listed. Members without
                // the attribute are skipped.
                var data = (item as Enum).GetSettingEnabledGroupNameList();
                if (data != null && !string.IsNullOrEmpty(data.Name))
                {                                
                    var list_item = new ShortcutKeyData();
                    list_item.Name = data.Name;
                    list_item.Keys = data.GroupName;
                    // Code holds the member's name, e.g. "F1" for a member named F1, not its
                    // numeric value.
                    list_item.Code = item.ToString();
                    list.Add(list_item);
                }
            }
            return list;
        }
       

        /// <summary>
        /// 获取枚举类子项描述信息
        /// </summary>
        /// <param name="obj">枚举子项</param>
        /// <returns>如果子项有描述，则返回子项的描述，否则返回"NULL"。</returns>
        public static string GetDescription(this Enum obj)
        {
            Type objType = obj.GetType();
            // A combined flags value or an undefined cast integer has no name here, so GetField
            // throws ArgumentNullException.
            string name = Enum.GetName(objType, obj);
            object[] objs = objType.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objs == null || objs.Length == 0)    //当描述属性没有时，返回"NULL"
            {
                return "NULL";
            }
            else
            {
                DescriptionAttribute da = (DescriptionAttribute)objs[0];
                return da.Description;
            }
        }

        /// <summary>
        /// 获取枚举类子项的SettingEnabled特性
        /// </summary>
        /// <param name="obj">枚举子项</param>
        /// <returns>如果子项有该特性，则返回该特性，否则返回null。</returns>
        public static SettingEnabledAttribute GetSettingEnabledGroupNameList(this Enum obj)
        {
            Type objType = obj.GetType();
            string name = Enum.GetName(objType, obj);
            // The lookup matches GetDescription, but the first SettingEnabledAttribute itself is
            // returned, or null when the member has none.
            object[] objs = objType.GetField(name).GetCustomAttributes(typeof(SettingEnabledAttribute), false);
            if (objs == null || objs.Length == 0)    //当特性没有时，返回null
            {
                return null;
            }
            else
            {
                SettingEnabledAttribute da = (SettingEnabledAttribute)objs[0];
                return da;
            }
        }




    }
}
