/*
 * Converts the value to T and passes only when it lies strictly between Min and Max, then defers
 * to the base rule for throwing.
 */
using EVMETOR.Core;
using EVMETOR.Food.Branch.Core;
using System;
namespace EVMETOR.Food.Branch.Core.BusinessRules
{
    [Serializable]
    public class BetweenRule<T> : BaseRule where T : IComparable
    {
        public T Min { get; set; }
        public T Max { get; set; }

        public override void CheckRule(object value)
        {
            T selfValue = (T)value.TryConvert(typeof(T), true);
            var isGreaterThanMin = selfValue.CompareTo(this.Min);
            var isLessThanMax = selfValue.CompareTo(this.Max);
            // Both bounds are exclusive: with Min 1 and Max 10, the values 1 and 10 fail while 5
            // passes.
            this.IsValid = isGreaterThanMin > 0 && isLessThanMax < 0;
            base.CheckRule(value);
        }
    }
}
