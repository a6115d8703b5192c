/*
 * Adds an Enum extension that reads, through reflection, the EnumRemarkAttribute text attached to
 * an enum member.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Common
{
    public static class EnumProxy
    {
        /// <summary>
        /// 返回枚举项的描述信息。
        /// </summary>
        /// <param name="em">要获取描述信息的枚举项。</param>
        /// <returns></returns>
        public static string GetRemark(this Enum em)
        {
            string description = String.Empty;
            try
            {
                Type enumType = em.GetType();
                // The field is found by the value's ToString. A combined flags value or an
                // undefined number matches no field, so an empty string is returned.
                System.Reflection.FieldInfo fieldInfo = enumType.GetField(em.ToString());
                if (fieldInfo == null)
                    return String.Empty;
                // If several remark attributes are present the last one wins; with none, the
                // result stays empty.
                foreach (var attr in fieldInfo.GetCustomAttributes(typeof(EnumRemarkAttribute), false))
                {
                    description = ((EnumRemarkAttribute)attr).EnumRemark;
                }
            }
            catch (Exception ex)
            {
                // A reflection failure is logged and the caller gets an empty string, not an
                // exception.
                GLog.Instance.WriteLog(String.Format("获取枚举[{0}]备注特性失败,原因:{1}", em.ToString(), ex.Message), GLogEnum.Exception);
            }
            return description;
        }
    }
}
