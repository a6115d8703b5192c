/*
 * Converts the value to T and passes when it is at least Min, inclusive; Min is set through the
 * constructor because its setter is private.
 */
using EVMETOR.Core;
using EVMETOR.Food.Branch.Core;
using System;
namespace EVMETOR.Food.Branch.Core.BusinessRules
{
    [Serializable]
    public class MinRule<T> : BaseRule where T : IComparable
    {
        public T Min { get; private set; }

        public MinRule()
        {
        }

        public MinRule(T min)
        {
            this.Min = min;
        }

        public override void CheckRule(object value)
        {
            T selfValue = (T)value.TryConvert(typeof(T), true);
            var isValid = selfValue.CompareTo(this.Min);
            // With Min 5, the value 5 passes and 4 fails.
            this.IsValid = isValid >= 0;
            base.CheckRule(value);
        }
    }
}
