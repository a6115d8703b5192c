/*
 * Rule whose result comes from a caller-supplied delegate; the delegate receives the rule itself
 * rather than the checked value, so it must read whatever it needs from elsewhere or from the
 * rule's properties.
 */
using System;

namespace EVMETOR.Food.Branch.Core.BusinessRules
{
    public class CustomCheckRule : BaseRule
    {
        public Func<CustomCheckRule, Boolean> Validation { get; private set; }

        public CustomCheckRule(Func<CustomCheckRule, Boolean> validation)
        {
            // A null delegate is rejected here, and the property has a private setter.
            if (validation == null)
            {
                throw new ArgumentNullException("参数: validation不能为NULL");
            }
            this.Validation = validation;
        }

        public override void CheckRule(object value)
        {
            if (this.Validation != null)
            {
                this.IsValid = this.Validation(this);
            }
            else
            {
                this.IsValid = true;
            }
            base.CheckRule(value);
        }
    }
}
