/*
 * Checks that a value, converted to T, is at least Min, with the bound itself allowed. Min can
 * only be fixed through a constructor.
 */
using System;
using System.Linq;

namespace EVMETOR.Core.BusinessRules
{
    /// <summary>
    /// 规则:必须大于或等于指定的值(Min)
    /// </summary>
    [Serializable]
    public class MinRule<T> : BaseRule
        where T : IComparable
    {
        #region ==属性与字段==

        /// <summary>
        /// 最小值(字段)
        /// </summary>
        private T min;
        /// <summary>
        /// 最小值(属性)
        /// </summary>
        public T Min
        {
            get { return min; }
            private set { min = value; }
        }
        #endregion

        /// <summary>
        /// Leaves Min at default(T), which is 0 for int, so any negative int then fails.
        /// </summary>
        public MinRule()
        {
        }

        public MinRule(T min)
        {
            this.Min = min;
        }

        #region ==公共函数==
        /// <summary>
        /// 验证参数是否有效
        /// </summary>
        /// <param name="value">要验证的参数</param>
        public override void CheckRule(object value)
        {
            T val = (T)value.TryConvert(typeof(T), true);
            int result = val.CompareTo(this.Min);
            // The lower bound is inclusive: with Min 5, the value 5 passes (CompareTo returns 0)
            // and 4 fails.
            this.IsValid = result >= 0;
            base.CheckRule(value);
        }
        #endregion

    }
}
