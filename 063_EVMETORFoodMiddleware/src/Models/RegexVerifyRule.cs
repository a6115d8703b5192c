using System;
using System.Text.RegularExpressions;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 正则表达式规则校验类
    /// </summary>
    [Serializable]
    public class RegexVerifyRule
    {
        /// <summary>
        /// 对应的正则表达式
        /// </summary>
        public string Pattern { get; private set; }

        /// <summary>
        /// 是否忽略空输入
        /// </summary>
        public bool IgnoreEmptyInput { get; set; }

        /// <summary>
        /// Only code in this class can assign _regex or Pattern, which CheckRule relies on.
        /// </summary>
        private Regex _regex = null;

        /// <summary>
        /// 是否通过规则校验
        /// </summary>
        public bool IsValid { get; protected set; }

        /// <summary>
        /// 校验输入
        /// </summary>
        /// <param name="value">输入值</param>
        public void CheckRule(object value)
        {
            // null is checked as an empty string, so null and "" always get the same result.
            var str = value == null ? string.Empty : value.ToString();
            // Empty input skips the pattern only when IgnoreEmptyInput is set. Otherwise empty
            // text still goes to the pattern, and patterns ending in * such as NumberFormat accept
            // it.
            if (string.IsNullOrEmpty(str) && IgnoreEmptyInput)
            {
                IsValid = true;
            }
            else
                IsValid = _regex.IsMatch(str);
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public static readonly string EmailPattern = @"^(\w-*\.*)+@(\w-?)+(\.\w{2,})+$";

        /// <summary>
        /// 固定位数的数字或者字母组合
        /// </summary>
        public static readonly string FixedCodeNumberFormat = string.Format(@"^[a-zA-Z0-9]{0}{1}{2}$", "{{{", "0", "}}}");

        /// <summary>
        /// 固定位数范围的数字或者字母组合
        /// </summary>
        public static readonly string ScopedCodeNumberFormat = string.Format(@"^[a-zA-Z0-9]{{{{{{0}},{{1}}}}}}$", "0", "1");

        /// <summary>
        /// 手机号码
        /// </summary>
        public static readonly string MobilePhoneFormat = @"^(1[3456789]\d{9})$";

        /// <summary>
        ///  12位手机[B]
        /// </summary>
        public static readonly string MobilePhoneLengthFormat = @"^(1[123456789]\d{9})$";

        /// <summary>
        /// 固定号和12位手机号
        /// </summary>
        public static readonly string PhoneNumFormat = @"(^(\d{3,4}-)?\d{7,8})$|^(1[0-9]{10})$";

        /// <summary>
        /// 纯字母和数字组合
        /// </summary>
        public static readonly string CodeNumberFormat = @"^[a-zA-Z0-9]*$";

        /// <summary>
        /// 正整数
        /// </summary>
        public static readonly string NumberFormat = @"^\d*$";

        /// <summary>
        /// 空或大写字母
        /// </summary>
        public static readonly string EmptyOrCapitalLettersFormat = @"^$|^[A-Z]+$";

        /// <summary>
        /// 正的浮点数包括小数
        /// </summary>
        public static readonly string PositiveFloatFormat = @"^([1-9]\d*\.\d*|0\.\d*[1-9]\d*|0?\.0+|0)$";
        /// <summary>
        /// 正的浮点数和整数包括小数
        /// </summary>
        public static readonly string PositiveFloatOrIntFormat = @"^([1-9]\d*|[1-9]\d*\.\d*|0\.\d*[1-9]\d*|0?\.0+|0)$";
        /// <summary>
        /// 身份证
        /// </summary>
        public static readonly string CardIdFormat = @"^(\d{6})(\d{4})(\d{2})(\d{2})(\d{3})([0-9]|X)$";

        /// <summary>
        /// 非负整数
        /// </summary>
        public static readonly string NonnegativeInt = @"^([1-9]\d*|0)$";

        /// <summary>
        /// 密码
        /// </summary>
        public static readonly string PasswordFormat = @"^[a-zA-Z0-9]{1,8}$";
    }
}
