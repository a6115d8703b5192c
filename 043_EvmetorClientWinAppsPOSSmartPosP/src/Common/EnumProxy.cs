/*
 * Reads, through reflection, the EnumRemarkAttribute text attached to an enum member, as an
 * extension method on Enum.
 */
using System;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    /// <summary>
    /// 枚举帮助类
    /// </summary>
    public static class EnumProxy
    {
        /// <summary>
        /// 获取枚举的备注
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static string GetRemark(this Enum em)
        {
            string strReturn = string.Empty;
            try
            {
                // Looks up the field named by ToString, so a value with no matching member, such
                // as an undefined number or combined flags, gets null and an empty result.
                var t = em.GetType().GetField(em.ToString());
                if (t == null)
                    return string.Empty;

                // If several remark attributes are found, the last one wins.
                foreach (var attribute in t.GetCustomAttributes(typeof(EnumRemarkAttribute), false))
                {
                    var cutomAttribute = (EnumRemarkAttribute)attribute;
                    strReturn = cutomAttribute.EnumRemark;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and whatever was read so far, normally empty, is returned.
                GLog.Instance.WriteLog(string.Format("获取枚举[{0}]备注特性失败,原因:{1}", em.ToString(), ex.Message), GLogEnum.Error);
            }
            return strReturn;
        }
    }
}
