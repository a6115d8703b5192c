/*
 * Orders objects of type T by one property, for use in list sorting. The caller sets property and
 * direction, and Compare reads that property from both items by reflection, ranks the two values,
 * and flips the sign for descending order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;



namespace EVMETOR.Renbenor.ExControls.DataGrid
{
    public class ObjectPropertyCompare<T> : IComparer<T>
    {

        private PropertyDescriptor _property;

        public PropertyDescriptor property
        {
            get { return _property; }
            set { _property = value; }
        }

        private ListSortDirection _direction;

        public ListSortDirection direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public ObjectPropertyCompare()
        {
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="prop">排序类型</param>
        /// <param name="direction">排序条件</param>
        public ObjectPropertyCompare(PropertyDescriptor prop, ListSortDirection direction)
        {
            _property = prop;
            _direction = direction;
        }



        /// <summary>
        /// property must be set before use, and only its Name is used. The lookup runs on each
        /// item's runtime type, so x and y must both expose a public property of that name.
        /// </summary>
        public int Compare(T x, T y)
        {
            object xValue = x.GetType().GetProperty(property.Name).GetValue(x, null);
            object yValue = y.GetType().GetProperty(property.Name).GetValue(y, null);

            int returnValue = 0;

            // Determine whether the type being compared implements IComparable.
            // If it does, perform a CompareTo comparison; otherwise, perform
            // an Equals comparison.
            if (xValue == null && yValue == null)
            {
                returnValue = 0;
            }
            else if (xValue == null)
            {
                // Nulls sort first in ascending order: a null x against a non-null y gives -1, and
                // the reverse case gives 1.
                returnValue = -1;
            }
            else if (yValue == null)
            {
                returnValue = 1;
            }
            else if (xValue is IComparable)
            {
                returnValue = ((IComparable)xValue).CompareTo(yValue);
            }
            else if (xValue.Equals(yValue))
            {
                returnValue = 0;
            }
            else
            {
                // Values that are neither comparable nor equal fall back to comparing their text;
                // for example, objects whose ToString gives "B" and "A" yield a positive result.
                returnValue = xValue.ToString().CompareTo(yValue.ToString());
            }

            if (direction == ListSortDirection.Ascending)
            {
                return returnValue;
            }
            else
            {
                // Descending just negates the result, so comparing 3 with 5 is negative in
                // ascending order and positive here.
                return returnValue * (-1);
            }
        }
    }
}
