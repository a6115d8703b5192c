/*
 * Provides lookups by Field in a CondictionRule list (both marked obsolete) and
 * VersionConvertString, which rewrites dotted version strings through AppVersion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;


using EVMETOR.Core.Data;
using EVMETOR.Food.Branch.Core;
using System.Data;
using EVMETOR.Core;
using EVMETOR.Food.Middleware.Utils;

namespace EVMETOR.Food.Middleware.Utils
{
    public class UtilityCommon
    {
        /// <summary>
        /// Returns the Value of the first rule whose Field equals field exactly, or an empty string
        /// when none matches; a null list throws.
        /// </summary>
        [System.Obsolete("请使用SISS.Food.Middleware.Models.WebRequestModelExtensions下的扩展方法:GetQueryCondiction。或者直接使用CondictionRule类的实例方法：GetRuleValue")]
        public static string GetRuleValueByField(IList<CondictionRule> rules, string field)
        {
            string ruleValue = string.Empty;
            CondictionRule eRule = rules.Where(p => p.Field == field).FirstOrDefault();
            if (null != eRule) ruleValue = eRule.Value;
            return ruleValue;
        }

        [System.Obsolete("请使用CondictionRule.RuleExists静态方法")]
        public static bool CheckExistRoleByField(IList<CondictionRule> rules, string field)
        {
            bool result = false;

            // Returns true as soon as any rule's Field matches, so duplicate rules make no
            // difference.
            if (null != rules.Where(p => p.Field == field).FirstOrDefault()) return true;

            return result;
        }

        //支持多个.分隔
        public static string VersionConvertString(string versionStr)
        {
            // Strings without a dot, such as "12", come back unchanged; a null versionStr throws
            // here.
            if (!versionStr.Contains("."))
            {
                return versionStr;
            }
            AppVersion version = AppVersion.TryParse(versionStr, true);

            // If AppVersion cannot parse the string, the input is returned as given; otherwise its
            // Version text is returned.
            if (version == null)
            {
                return versionStr;
            }

            return version.Version;
        }
    }
}
