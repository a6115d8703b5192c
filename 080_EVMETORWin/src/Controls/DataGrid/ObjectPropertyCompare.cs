//该类用于根据指定的属性进行比较

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EVMETOR.Win.Controls.DataGrid
{
    /// <summary>
    /// Compares two items by reading the property named by property.Name through reflection on each
    /// item's runtime type. Null values sort before non-null ones when ascending.
    /// </summary>
    public class ObjectPropertyCompare<T> :
        IComparer<T>
    {
        //定义属性变量

        PropertyDescriptor _property;

        /// <summary>
        /// The default constructor leaves this Ascending, which is the enum's zero value.
        /// </summary>
        ListSortDirection _direction;

        /// <summary>
        /// Must be set before Compare runs, because Compare reads its Name.
        /// </summary>
        public PropertyDescriptor property
        {
            get { return _property; }
            set { _property = value; }
        }

        public ListSortDirection direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public ObjectPropertyCompare()
        {

        }

        public ObjectPropertyCompare(PropertyDescriptor prop, ListSortDirection direction)
        {
            _property = prop;
            _direction = direction;
        }

        /// <summary>
        /// 比较两个对象的指定属性
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(T x, T y)
        {
            //获取到传进来的两个参数的比较属性的值
            object xValue = x.GetType().GetProperty(property.Name).GetValue(x, null);
            // The property is looked up by name on each object's own type, so x and y may be
            // different types that share the property name.
            object yValue = y.GetType().GetProperty(property.Name).GetValue(y, null);

            // Values that are not IComparable and not equal fall back to comparing their ToString
            // text.
            int retValue = 0;

            //如果两个属性的值都为空那么就返回0
            if (xValue == null && yValue == null)
            {
                retValue = 0;
            }
            else if (xValue == null) //如果第一个属性为空
            {
                retValue = -1;//那比较后的值设置为-1
            }
            else if (yValue == null)//如果第二个值为空
            {
                retValue = 1;//那比较后的值设置为1
            }
            else if (xValue is IComparable)  //如果第一个属性实现了IComparable接口，那么
            {
                retValue = ((IComparable)xValue).CompareTo(yValue);//比较它们的返回值就是比较后的值
            }
            else if (xValue.Equals(yValue))//如果第一个值等于第二个值，那么返回值就为0
            {
                retValue = 0;
            }
            else
            {
                //否则的话使用比较它们的字符串大小
                retValue = xValue.ToString().CompareTo(yValue.ToString());
            }
            //判断比较是升序还是降序
            if (direction == ListSortDirection.Ascending)
            {
                return retValue;
            }
            else//降序
            {
                // Descending negates the result. For example, a null x that gave -1 gives 1 and so
                // sorts last.
                return retValue * -1;//返回的比较值得相反值
            }

        }

    }
}
