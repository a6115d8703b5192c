/*
 * Checks that a value, converted to T, is at most Max, with the bound itself allowed.
 */
using System;
using System.Linq;

namespace EVMETOR.Core.BusinessRules
{
    /// <summary>
    /// 规则:必须小于或等于指定的值(Max)
    /// </summary>
    [Serializable]
    public class MaxRule<T> : BaseRule
        where T : IComparable
    {
        #region ==属性与字段==

        /// <summary>
        /// 最大值(字段)
        /// </summary>
        private T max;
        /// <summary>
        /// 最大值(属性)
        /// </summary>
        public T Max
        {
            get { return max; }
            // The setter is private, so Max can only change inside this class.
            private set { max = value; }
        }
        #endregion

        #region ==公共函数==
        /// <summary>
        /// 验证参数是否有效
        /// </summary>
        /// <param name="value">要验证的参数</param>
        public override void CheckRule(object value)
        {
            T val = (T)value.TryConvert(typeof(T), true);
            int result = val.CompareTo(this.Max);
            // The upper bound is inclusive: with Max 10, the value 10 gives CompareTo 0 and
            // passes, while 11 gives a positive result and fails.
            this.IsValid = result <= 0;
            base.CheckRule(value);
        }
        #endregion
    }
}
