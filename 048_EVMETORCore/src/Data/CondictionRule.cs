using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// Holds one filter condition as plain strings. Operator is a short code that
    /// GetCompareOperator maps to SQL, and Value is converted on demand by GetRuleValue.
    /// </summary>
    [Serializable]
    public class CondictionRule
    {
        #region Property
        /// <summary>
        /// 排序
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 规则所属组
        /// </summary>
        public int Group { get; set; }
        /// <summary>
        /// 目标字段
        /// </summary>
        public string Field { get; set; }
        /// <summary>
        /// 操作符
        /// </summary>
        public string Operator { get; set; }
        /// <summary>
        /// 操作值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 逻辑符号
        /// </summary>
        public string Connector { get; set; }
        #endregion

        /// <summary>
        /// 根据操作符获取比较操作字符串
        /// </summary>
        /// <returns></returns>
        public string GetCompareOperator()
        {
            // A null or empty Operator throws here, so a rule must have a code before any SQL is
            // built from it.
            if (string.IsNullOrEmpty(Operator))
            {
                throw new InvalidOperationException("获取比较操作符失败:操作符类型不能为空!");
            }

            // Codes are matched case-insensitively. li, cn, bw and ew all map to LIKE, so any
            // wildcard placement has to come from the rule's value. nu and nn end with a space and
            // take no right-hand value.
            switch (Operator.ToLower())
            {
                case "eq":
                    return "=";
                case "gt":
                    return ">";
                case "ge":
                    return ">=";
                case "nu":
                    return "IS NULL ";
                case "nn":
                    return "IS NOT NULL ";
                case "lt":
                    return "<";
                case "le":
                    return "<=";
                case "li":
                    return "LIKE";
                case "cn":
                    return "LIKE";
                case "bw":
                    return "LIKE";
                case "ew":
                    return "LIKE";
                case "ne":
                    return "<>";
                case "in":
                    return "IN";
                case "ni":
                    return "NOT IN";
                default:
                    // An unknown code throws instead of falling back to a default comparison. The
                    // message lists every code accepted above.
                    throw new InvalidOperationException(string.Format("获取比较操作符失败:未知的操作符类型: {0}." +
                        "受支持的操作符类型为:[{1}].", Operator, "eq, gt, ge, nu, nn, lt, le, li, cn, bw, ew, ne, in, ni"));
            }
        }

        /// <summary>
        /// 判断值是否已经存在
        /// </summary>
        /// <param name="rules"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static bool RuleExists(IList<CondictionRule> rules, string fieldName)
        {
            // Field names are compared ignoring case under the current culture. A rule with a null
            // Field throws NullReferenceException here.
            bool result = rules.Where(p => p.Field.Equals(fieldName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault() != null;
            return result;
        }

        /// <summary>
        /// 获取过滤操作的服务端值
        /// </summary>
        /// <returns></returns>
        public T GetRuleValue<T>()
        {
            // Converts the raw Value string to T with JavaScriptSerializer type conversion. A
            // Value that cannot become T throws.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            T result = serializer.ConvertToType<T>(this.Value);
            return result;
        }
    }
}
