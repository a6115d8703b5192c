/*
 * Maps objects to and from string dictionaries by reflection over their public properties. Plain
 * values are keyed by each property's DescriptionAttribute text. Boolean "enabled" flags are
 * grouped by SettingEnabledAttribute.GroupName into one comma-separated list per group.
 * SetDictionaryValue and GetDictionaryValue form one pair, and SetSettingEnabledValue and
 * GetSettingEnabledValue form the other. Each method reads the runtime type of the object, so a
 * null object throws NullReferenceException. A non-class runtime type makes the methods return
 * false, null or an empty dictionary. CloneJson gives a separate deep copy through a JSON round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;

namespace Evmetor.Client.WinApps.POS.Common.Extend
{
    public static class ClassExtend
    {
        /// <summary>
        /// Uses the runtime type rather than T, so a derived instance passed as its base type lists
        /// the derived type's properties too.
        /// </summary>
        public static List<string> GetDescriptionList<T>(this T oriclass)
        {
            return GetDescriptionList(oriclass.GetType());
        }
        /// <summary>
        /// 获取类各属性的attribute描述列表
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetDescriptionList(this Type type)
        {
            // Returns null, not an empty list, for value types and interfaces. Properties without
            // a non-empty description are skipped.
            if (!type.IsClass)
            {
                return null;
            }
            var desList = new List<string>();
            PropertyInfo[] propertys = type.GetProperties();
            foreach (PropertyInfo pi in propertys)
            {
                var des = pi.GetDescription();
                if (!string.IsNullOrEmpty(des))
                {
                    desList.Add(des);
                }
            }
            return desList;
        }

        /// <summary>
        /// 获取Property的description
        /// </summary>
        public static string GetDescription(this PropertyInfo obj)
        {
            // Only attributes declared directly on the property are read, because inherit is
            // false. A missing attribute yields "" rather than null.
            object[] objs = obj.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objs == null || objs.Length == 0)
            {
                return "";
            }
            else
            {
                DescriptionAttribute da = (DescriptionAttribute)objs[0];
                return da.Description;
            }
        }

        /// <summary>
        /// 给Class赋值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oriclass"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static bool SetDictionaryValue<T>(this T oriclass, Dictionary<string, string> dic)
        {
            // Properties whose description is not a key in dic keep their current values. The
            // method returns false only for non-class objects, and a null dic throws inside
            // TryGetValue.
            if (!oriclass.GetType().IsClass)
            {
                return false;
            }
            PropertyInfo[] propertys = oriclass.GetType().GetProperties();
            foreach (PropertyInfo pi in propertys)
            {
                var key = pi.GetDescription();
                if (!string.IsNullOrEmpty(key))
                {
                    // The null default is the "key absent" signal, because a stored value is never
                    // compared to null below.
                    var value = TryGetValue(dic, key, null);
                    if (value != null)
                    {
                        // Only string, bool, decimal and int properties are assigned. Properties
                        // of any other type are ignored even when their key is present.
                        if (pi.PropertyType == typeof(String))
                        {
                            pi.SetValue(oriclass, value, null);
                        }
                        else if (pi.PropertyType == typeof(bool))
                        {
                            // "1" and "Y" match case-sensitively, and "true" in any case also
                            // gives true. So "y" or "yes" set the property to false.
                            pi.SetValue(oriclass, value == "1" || value == "Y" || value.ToLower() == "true", null);
                        }
                        else if (pi.PropertyType == typeof(decimal))
                        {
                            decimal dvalue;
                            // A failed parse is not skipped: dvalue stays 0 and is still assigned.
                            // For example, "abc" overwrites the property with 0.
                            decimal.TryParse(value, out dvalue);
                            pi.SetValue(oriclass, dvalue, null);
                        }
                        else if (pi.PropertyType == typeof(int))
                        {
                            int ivalue;
                            // As with decimal, text that is not an int, such as "1.5" or an
                            // overflowing number, stores 0.
                            int.TryParse(value, out ivalue);
                            pi.SetValue(oriclass, ivalue, null);
                        }
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// 获取字段值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oriclass"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDictionaryValue<T>(this T oriclass)
        {
            // Only bool, string and int properties are written, so decimal properties that
            // SetDictionaryValue can read are not exported.
            var result = new Dictionary<string, string>();
            var type = oriclass.GetType();
            if (!type.IsClass)
            {
                return result;
            }
            string value = string.Empty;
            PropertyInfo[] propertys = type.GetProperties();
            foreach (PropertyInfo pi in propertys)
            {
                var key = pi.GetDescription();
                if (!string.IsNullOrEmpty(key))
                {
                    if (pi.PropertyType == typeof(bool))
                    {
                        // Writes "1"/"0", which SetDictionaryValue reads back as true/false, so
                        // booleans round-trip.
                        value = ((bool)pi.GetValue(oriclass, null)) ? "1" : "0";
                        // Two properties with the same description make Add throw an
                        // ArgumentException.
                        result.Add(key, value);
                    }
                    else if (pi.PropertyType == typeof(String))
                    {
                        // Convert.ToString of a null object gives "", so null strings come back as
                        // empty strings after a round trip.
                        value = Convert.ToString(pi.GetValue(oriclass, null));
                        result.Add(key, value);
                    }
                    else if (pi.PropertyType == typeof(int))
                    {
                        value = pi.GetValue(oriclass, null).ToString();
                        result.Add(key, value);
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// 用字典给对象赋值（字典在前的调用形式）
        /// </summary>
        public static bool SetDictionaryValue<T>(this Dictionary<string, string> dic, T oriclass)
        {
            // Forwards with the arguments swapped so the dictionary can be the receiver. Behaviour
            // is identical.
            return SetDictionaryValue(oriclass, dic);
        }

        /// <summary>
        /// 用字典给对象的启用项赋值（字典在前的调用形式）
        /// </summary>
        public static bool SetSettingEnabledValue<T>(this Dictionary<string, string> dic, T oriclass)
        {
            // Same forwarding as above, for the grouped flags.
            return SetSettingEnabledValue(oriclass, dic);
        }

        /// <summary>
        /// 给Class赋值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oriclass"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static bool SetSettingEnabledValue<T>(T oriclass, Dictionary<string, string> dic)
        {
            // The group's dictionary value is a comma-separated list of enabled names. Each bool
            // property with a non-empty GroupName is set true when its name is in that list.
            var type = oriclass.GetType();
            if (!type.IsClass)
            {
                return false;
            }
            PropertyInfo[] propertys = type.GetProperties();
            foreach (PropertyInfo pi in propertys)
            {
                var item = pi.GetSettingEnabled();
                if (item != null && !string.IsNullOrEmpty(item.GroupName) && pi.PropertyType == typeof(bool))
                {
                    // Matching uses the attribute's Name when given, otherwise the property's own
                    // name, the same choice GetSettingEnabledValue makes.
                    var name = string.IsNullOrEmpty(item.Name) ? pi.Name : item.Name;
                    // A group absent from dic leaves all its properties unchanged. A group that is
                    // present always assigns each of its flags.
                    var value = TryGetValue(dic, item.GroupName, null);
                    if (value != null)
                    {
                        // Padding both sides with commas matches whole items only. "A,B" becomes
                        // ",A,B," and matches "A" but not "AB". The leading comma produced by
                        // GetSettingEnabledValue (",A,B") leaves an empty item that matches
                        // nothing. Spaces are not trimmed, so "A, B" does not match "B".
                        if (("," + value + ",").Contains("," + name + ","))
                        {
                            pi.SetValue(oriclass, true, null);
                        }
                        else
                        {
                            //只有空字符串时，IsTemporaryPay默认为true
                            if (string.IsNullOrWhiteSpace(value))
                            {
                                // The switch tests the attribute's Name, not the property name. A
                                // property relying on its own name "IsTemporaryPay" with an empty
                                // attribute Name still gets false.
                                switch (item.Name)
                                {
                                    case "IsTemporaryPay":
                                        pi.SetValue(oriclass, true, null);
                                        break;
                                    default:
                                        pi.SetValue(oriclass, false, null);
                                        break;
                                }
                            }
                            else
                            {
                                pi.SetValue(oriclass, false, null);
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 获取单选字段值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oriclass"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetSettingEnabledValue<T>(this T oriclass)
        {
            // Builds one entry per group, holding the names of its true flags. Every non-empty
            // value starts with a comma: A(true), B(false), C(true) in group G give ",A,C". A
            // group whose flags are all false gives "", which SetSettingEnabledValue treats as the
            // empty-value case.
            var result = new Dictionary<string, string>();
            var type = oriclass.GetType();
            if (!type.IsClass)
            {
                return result;
            }
            string value = string.Empty;
            PropertyInfo[] propertys = type.GetProperties();
            foreach (PropertyInfo pi in propertys)
            {
                if (pi.PropertyType == typeof(bool))
                {
                    var item = pi.GetSettingEnabled();
                    if (item != null && !string.IsNullOrEmpty(item.GroupName))
                    {
                        //已存在此键处理

                        if (result.TryGetValue(item.GroupName, out value))
                        {
                            if (((bool)pi.GetValue(oriclass, null)))
                            {
                                if (string.IsNullOrEmpty(item.Name))
                                {
                                    value = value + "," + pi.Name;
                                }
                                else
                                {
                                    value = value + "," + item.Name;
                                }
                                result[item.GroupName] = value;
                            }
                        }
                        else
                        {
                            //新节点
                            if (!((bool)pi.GetValue(oriclass, null)))
                            {
                                // A false first flag still creates the key, so later true flags
                                // append to "" and give e.g. ",C".
                                result.Add(item.GroupName, "");
                                continue;
                            }
                            if (string.IsNullOrEmpty(item.Name))
                            {
                                // The leading comma comes from this first entry. Later entries are
                                // appended as "," + name.
                                value = "," + pi.Name;
                            }
                            else
                            {
                                value = "," + item.Name;
                            }
                            result.Add(item.GroupName, value);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取类各属性的GroupName列表
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetSettingEnabledGroupNameList(this Type type)
        {
            // Adds one entry per attributed property, so a group shared by several properties
            // appears that many times. Returns null for non-class types.
            if (!type.IsClass)
            {
                return null;
            }
            var desList = new List<string>();
            PropertyInfo[] propertys = type.GetProperties();
            foreach (PropertyInfo pi in propertys)
            {
                var item = pi.GetSettingEnabled();
                if (item != null && !string.IsNullOrEmpty(item.GroupName))
                {
                    desList.Add(item.GroupName);
                }
                
            }
            return desList;
        }
        /// <summary>
        /// 获取Property的描述Attribute
        /// </summary>
        public static SettingEnabledAttribute GetSettingEnabled(this PropertyInfo obj)
        {
            // Returns only the first attribute found, or null when none is declared directly on
            // the property.
            object[] objs = obj.GetCustomAttributes(typeof(SettingEnabledAttribute), false);
            if (objs == null || objs.Length == 0)
            {
                return null;
            }
            else
            {
                SettingEnabledAttribute da = (SettingEnabledAttribute)objs[0];
                return da;
            }
        }

        /// <summary>
        /// Copies go through Newtonsoft's default settings, so only members it serializes are
        /// carried over. The result is built as T, not as the runtime type.
        /// </summary>
        public static T CloneJson<T>(this T source)
        {
            if (source == null)
                return default(T);

            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }

        /// <summary>
        /// Returns _default when the key is missing. A null dictionary throws
        /// NullReferenceException on ContainsKey.
        /// </summary>
        private static string TryGetValue(Dictionary<string, string> _dic, string _key, String _default)
        {
            if (_dic.ContainsKey(_key))
            {
                return _dic[_key];

            }
            return _default;

        }


    }
}
