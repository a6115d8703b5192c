/*
 * Checks that the text form of a value is no longer than MaxLength characters, and treats null as
 * valid.
 */
using System;

namespace EVMETOR.Core.BusinessRules
{
    /// <summary>
    /// 规则:最大长度
    /// </summary>
    [Serializable]
    public class StringLengthRule : BaseRule
    {
        #region ==属性与字段==

        /// <summary>
        /// 字符串的最大长度(字段)
        /// </summary>
        private int maxLength;
        /// <summary>
        /// 字符串的最大长度(属性)
        /// </summary>
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        #endregion

        #region ==公共函数==
        /// <summary>
        /// 验证参数是否有效
        /// </summary>
        /// <param name="value">要检测的参数</param>
        public override void CheckRule(object value)
        {
            if (value == null)
            {
                this.IsValid = true;
                // For null input, the early return skips base.CheckRule.
                return;
            }
            // Any object is measured through ToString, so the int 12345 counts as length 5. With
            // MaxLength left at 0, only an empty text passes.
            this.IsValid = value.ToString().Length <= this.MaxLength;
            base.CheckRule(value);
        }
        #endregion

    }
}
