using System;
using System.Reflection;

namespace Evmetor.Client.WinApps.POS.Common
{
    public class EnumRemarkAttribute:Attribute
    {
        private string m_enumremark;
        public EnumRemarkAttribute(string enumremark)
        {
            this.m_enumremark = enumremark;
        }
        public string EnumRemark
        {
            get
            {
                return m_enumremark;
            }
            set
            {
                this.m_enumremark = value;
            }
        }
 
        /// <summary>
        /// Returns the text of the EnumRemark attribute on the enum member, or an empty string when
        /// none is found.
        /// </summary>
        public static string GetEnumRemark(Enum val)
        {

            // A value with no named member, such as a combined or out-of-range number, has no
            // matching field, so fi_ is null. Of several names for one value, ToString may give
            // any; the member declared first, which carries the remark, is read.
            FieldInfo fi_ = Array.Find(val.GetType().GetFields(BindingFlags.Public | BindingFlags.Static), f => val.Equals(f.GetValue(null)));
            if (fi_ == null)
            {
                return string.Empty;
            }
            Object[] attributes_ = fi_.GetCustomAttributes(typeof(EnumRemarkAttribute), false);
            string enumremark_ = string.Empty;

            // If several remarks were present, the last one read would win; with none, the empty
            // string stays.
            foreach (Object myAttribute_ in attributes_)
            {
                enumremark_ = ((EnumRemarkAttribute)myAttribute_).EnumRemark;
            }
            return enumremark_;
        }
    }
    public class IsCharValueAttribute : Attribute
    {

    }
}
