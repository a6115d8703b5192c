/*
 * Fails for null, DBNull, or a value whose ToString is empty or whitespace, so 0 passes but "  "
 * fails.
 */
using EVMETOR.Food.Branch.Core;
using System;

namespace EVMETOR.Food.Branch.Core.BusinessRules
{
    [Serializable]
    public class RequiredRule : BaseRule
    {
        public override void CheckRule(object value)
        {
            Boolean isValid = value != null && !value.Equals(DBNull.Value) && !String.IsNullOrWhiteSpace(value.ToString());
            this.IsValid = isValid;
            base.CheckRule(value);
        }
    }
}
