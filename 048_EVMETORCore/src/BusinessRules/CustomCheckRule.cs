/*
 * Wraps a predicate supplied by the caller as a rule. The constructor stores it, and CheckRule
 * runs it to set IsValid before the base check. The predicate receives the rule object itself, not
 * the value being checked.
 */
using System;

namespace EVMETOR.Core.BusinessRules
{
    /// <summary>
    /// 规则:参数必须满足自定义验证函数时
    /// </summary>
    public class CustomCheckRule : BaseRule
    {
        #region ==属性与字段==

        /// <summary>
        /// 验证函数(字段)
        /// </summary>
        private Func<CustomCheckRule, bool> validation;
        /// <summary>
        /// 验证函数(属性)
        /// </summary>
        public Func<CustomCheckRule, bool> Validation
        {
            get { return validation; }
            private set { validation = value; }
        }
        #endregion

        #region ==构造函数==

        /// <summary>
        /// 构造函数:创建指定的自定义验证函数的规则
        /// </summary>
        /// <param name="validation">验证方法</param>
        public CustomCheckRule(Func<CustomCheckRule, bool> validation)
        {
            // Rejecting null here, together with the private setter, means Validation is assigned
            // once, at construction.
            if (validation == null)
            {
                throw new ArgumentNullException("参数: validation不能为NULL");
            }
            this.Validation = validation;
        }

        #endregion

        #region ==公共函数==

        /// <summary>
        /// 验证参数有效性
        /// </summary>
        /// <param name="value">要检测的参数</param>
        public override void CheckRule(object value)
        {
            if (this.Validation != null)
            {
                // The value argument is not handed to the delegate; the delegate gets only this
                // rule instance.
                this.IsValid = this.Validation(this);
            }
            else
            {
                this.IsValid = true;
            }
            // Runs on both branches, after IsValid has been assigned.
            base.CheckRule(value);
        }
        #endregion

    }
}
