/*
 * Base class for validation rules: each subclass override sets IsValid from the value and then
 * calls this base CheckRule, which throws RuleValidationException with ErrorMessage only when the
 * rule failed and ThrowExceptionWhenFail is true; otherwise the result is only left in IsValid.
 */
using EVMETOR.Core.BusinessRules;
using System;

namespace EVMETOR.Food.Branch.Core.BusinessRules
{
    /// <summary>
    /// 暂时只进行验证属性值类型是否正确
    /// </summary>
    [Serializable]
    public abstract class BaseRule
    {
        /// <summary>
        /// Leaves ErrorMessage and PropertyName null; the rule subclasses shown all use this
        /// constructor, so callers set both through the properties.
        /// </summary>
        public BaseRule()
        {
        }

        public BaseRule(String message, String propertyName)
        {
            this.ErrorMessage = message ?? "";
            if(String.IsNullOrWhiteSpace(propertyName))
            {
                throw new ArgumentException("参数无效:propertyName");
            }
            this.PropertyName = propertyName;
        }

        /// <summary>
        /// 验证错误时的输出信息
        /// </summary>
        public String ErrorMessage { get; set; }
        /// <summary>
        /// 验证是否通过
        /// </summary>
        public Boolean IsValid { get; protected set; }
        /// <summary>
        /// 要验证的属性名称
        /// </summary>
        public String PropertyName { get; set; }

        /// <summary>
        /// 如果验证不通过是否抛异常
        /// </summary>
        public Boolean ThrowExceptionWhenFail { get; set; }

        /// <summary>
        /// 验证规则
        /// </summary>
        public virtual void CheckRule(Object value)
        {
            if (!this.IsValid)
            {
                if (this.ThrowExceptionWhenFail)
                {
                    throw new RuleValidationException(this.ErrorMessage);
                }
            }
        }
    }
}
