/*
 * RegexCheckRule is a BaseRule that decides validity by matching a value's text against a regular
 * expression. It also carries common patterns as static strings. CheckRule turns the value into a
 * string. It skips matching when that string is empty and IgnoreEmptyInput is set; otherwise it
 * stores the match result in IsValid. Because IgnoreEmptyInput defaults to false, empty input is
 * checked against the pattern like any other text.
 */
using EVMETOR.Core.BusinessRules;
using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 正则式检查规则
    /// </summary>
    [Serializable]
    public class RegexCheckRule : BaseRule
    {
        #region 常用正则式

        /// <summary>
        /// 电子邮件
        /// </summary>
        public static readonly string EmailPattern = @"^(\w-*\.*)+@(\w-?)+(\.\w{2,})+$";
        /// <summary>
        /// 包含数字与英文字符的固定长度编号
        /// </summary>
        public static readonly string FixedCodeNumberFormat = string.Format("^[a-zA-Z0-9]{0}{1}{2}$", "{{{", "0", "}}}");
        public static readonly string ScopedCodeNumberFormat = string.Format("^[a-zA-Z0-9]{{{{{{0}},{{1}}}}}}$", "0", "1");
        /// <summary>
        /// 移动电话号码
        /// 
        /// </summary>
        public static readonly string MobilePhoneFormat = @"^(1[3456789]\d{9})$";
        /// <summary>
        ///  固定电话
        /// </summary>
        public static readonly string PhoneNumFormat = "(^(\\d{3,4}-)?\\d{7,8})$|^(1[0-9]{10})$";
        /// <summary>
        /// 正数
        /// </summary>
        public static readonly string NumberFormat = @"^\d*$";
        /// <summary>
        /// 空,或者一位或多位大写字母构成的字符串
        /// </summary>
        public static readonly string EmptyOrCapitalLettersFormat = @"^$|^[A-Z]+$";

        /// <summary>
        /// 正浮点数
        /// </summary>
        public static readonly string PositiveFloatFormat = @"^([1-9]\d*\.\d*|0\.\d*[1-9]\d*|0?\.0+|0)$";

        /// <summary>
        /// 身份证号码格式
        /// </summary>
        public static readonly string CardIdFormat = @"^(\d{6})(\d{4})(\d{2})(\d{2})(\d{3})([0-9]|X)$";

        /// <summary>
        /// 非负整数
        /// </summary>
        public static readonly string NonnegativeInt = @"^([1-9]\d*|0)$";

        /// <summary>
        /// 密码格式：1-8个字符，字符包括大小写英文字符、数字
        /// </summary>
        public static readonly string PasswordFormat = @"^[a-zA-Z0-9]{1,8}$";

        #endregion
        /// <summary>
        /// 验证输入为空时是否忽略，默认为false
        /// </summary>
        public bool IgnoreEmptyInput { get; set; }

        /// <summary>
        /// 正则式
        /// </summary>
        public string Pattern { get; private set; }

        /// <summary>
        /// 正则式表达式
        /// </summary>
        private System.Text.RegularExpressions.Regex _regex;

        /// <summary>
        /// 检查输入输入
        /// </summary>
        public override void CheckRule(object value)
        {
            // Null becomes an empty string, and any non-string value is checked through its
            // ToString() text; for example, the integer 42 is matched as "42".
            string objValue = value == null ? string.Empty : value.ToString();

            //如果输入为空时，如果忽略空输入，则直接返回真
            if (string.IsNullOrEmpty(objValue) && IgnoreEmptyInput)
            {
                // An empty input counts as valid only when IgnoreEmptyInput is true. The early
                // return keeps the regex from running in that case.
                IsValid = true;
                return;
            }

            // An empty string reaches this line only when IgnoreEmptyInput is false. Patterns that
            // accept empty text, such as NumberFormat or EmptyOrCapitalLettersFormat, then pass
            // it, while anchored patterns that need at least one character fail it.
            IsValid = _regex.IsMatch(objValue);
        }
    }
}
