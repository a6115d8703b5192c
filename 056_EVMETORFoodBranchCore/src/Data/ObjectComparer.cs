/*
 * Orders objects by one named property read through reflection, for any code that takes an
 * IComparer<T>, such as list sorting. Nulls sort first in ascending order, and descending order
 * negates the result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using System.ComponentModel;

namespace EVMETOR.Food.Branch.Core.Data
{
    public class ObjectComparer<T>:IComparer<T>
    {
        public string PropertyName
        {
            get;
            private set;
        }
        private ListSortDirection _direction = ListSortDirection.Ascending;

        public ObjectComparer(string propertyName,ListSortDirection direction)
        {
            _direction = direction;
            PropertyName = propertyName;
        }

        /// <summary>
        /// 用XX属性比较 x,y对象大小
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>
        /// <para>小于0:x小于y</para>
        /// <para>0:相等</para>
        /// <para>大于0:x大于y</para>
        /// </returns>
        public int Compare(T x,T y)
        {
            PropertyInfo propInfo = typeof(T).GetProperty(PropertyName);
            // If T has no such property, every pair compares as equal.
            if (propInfo == null) return 0;

            // The value is read through each object's runtime type, so x and y must be non-null.
            var xValue = x.GetType()
                .GetProperty(propInfo.Name)
                .GetValue(x,null);
            var yValue = y.GetType()
                .GetProperty(propInfo.Name)
                .GetValue(y,null);

            int result;
            if (xValue == null && yValue == null) result = 0;
            else if (xValue == null) result = -1;
            else if (yValue == null) result = 1;
            else if (xValue is IComparable) result = ((IComparable)xValue).CompareTo(yValue);
            else if (xValue.Equals(yValue)) result = 0;
            else result = xValue.ToString().CompareTo(yValue.ToString());

            if (_direction == ListSortDirection.Ascending)
            {
                return result;
            }
            else
            {
                // Descending order flips the sign: a result of 1 becomes -1.
                return result * -1;
            }
        }

    }
}
