/*
 * Marks a value valid only when it carries content.
 */
using System;

namespace EVMETOR.Core.BusinessRules
{
    /// <summary>
    /// 规则:必须有验证.参数允许为NULL
    /// </summary>
    [Serializable]
    public class RequiredRule : BaseRule
    {
        /// <summary>
        /// 验证参数是否有效
        /// </summary>
        /// <param name="value">要验证的参数</param>
        public override void CheckRule(object value)
        {
            // Null, DBNull.Value and any value whose text is empty or whitespace fail. The number
            // 0 passes because its text is "0".
            bool flag = value != null && !value.Equals(DBNull.Value) && !string.IsNullOrWhiteSpace(value.ToString());
            this.IsValid = flag;
            base.CheckRule(value);
        }
    }
}
