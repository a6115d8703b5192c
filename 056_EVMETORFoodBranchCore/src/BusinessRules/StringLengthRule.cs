/*
 * Passes when the ToString length of the value is at most MaxLength, inclusive; with MaxLength
 * left at 0, only an empty string passes.
 */
using EVMETOR.Food.Branch.Core;
using System;

namespace EVMETOR.Food.Branch.Core.BusinessRules
{
    [Serializable]
    public class StringLengthRule :BaseRule
    {
        public Int32 MaxLength{ get; set; }

        public override void CheckRule(object value)
        {
            // Null counts as valid and skips the base call, so it can never throw.
            if (value == null)
            {
                this.IsValid = true;
            }
            else
            {
                Int32 selfValue = value.ToString().Length;
                this.IsValid = selfValue <= this.MaxLength;
                base.CheckRule(value);
            }
        }
    }
}
