/*
 * Converts the value to T and passes when it is at most Max, inclusive: with Max 10, 10 passes and
 * 11 fails.
 */
using EVMETOR.Core;
using EVMETOR.Food.Branch.Core;
using System;

namespace EVMETOR.Food.Branch.Core.BusinessRules
{
    [Serializable]
    public class MaxRule<T> : BaseRule where T : IComparable
    {
        public T Max { get; private set; }

        public override void CheckRule(object value)
        {
            T selfValue = (T)value.TryConvert(typeof(T), true);
            var isValid = selfValue.CompareTo(this.Max);
            this.IsValid = isValid <= 0;
            base.CheckRule(value);
        }
    }
}
