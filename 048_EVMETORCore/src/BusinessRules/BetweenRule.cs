/*
 * Checks that a value, after conversion to T, lies strictly between Min and Max, with both bounds
 * excluded. Min and Max can be set after construction and hold default(T) until they are set.
 */
using System;
using System.Linq;

namespace EVMETOR.Core.BusinessRules
{
    /// <summary>
    /// 规则:必须在指定的范围内
    /// </summary>
    [Serializable]
    public class BetweenRule<T> : BaseRule
       where T : IComparable
    {
        #region ==属性与字段==

        /// <summary>
        /// 最小值(字段)
        /// </summary>
        private T min;
        /// <summary>
        /// 最大值(字段)
        /// </summary>
        private T max;
        /// <summary>
        /// 最小值(属性)
        /// </summary>
        public T Min
        {
            get { return min; }
            set { min = value; }
        }
        /// <summary>
        /// 最大值(属性)
        /// </summary>
        public T Max
        {
            get { return max; }
            set { max = value; }
        }
        #endregion

        #region ==公共函数==
        /// <summary>
        /// 验证参数是否有效
        /// </summary>
        /// <param name="value">要检测的参数</param>
        public override void CheckRule(object value)
        {
            T val = (T)value.TryConvert(typeof(T), true);
            int result = val.CompareTo(this.Min);
            int result2 = val.CompareTo(this.Max);
            // Both comparisons are strict: with Min 1 and Max 10, the value 5 passes but 1 and 10
            // fail. With int bounds left unset (both 0), no value can pass.
            this.IsValid = (result > 0 && result2 < 0);
            base.CheckRule(value);
        }

        #endregion
    }
}
