/*
 * Defines a row that describes a rejected item, whose properties carry display names and column
 * positions through attributes, plus the attribute that stores a property's column order.
 */
using System;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// 无效商品信息
    /// </summary>
    public class InvalidItemDTO
    {

        /// <summary>
        /// The argument order (item code, row number, remark) differs from the column order set on
        /// the properties.
        /// </summary>
        public InvalidItemDTO(string itemNo, int invalidNum, string remark)
        {
            this.item_no = itemNo;
            this.invalid_num = invalidNum;
            this.remark = remark;
        }

        /// <summary>
        /// 行号
        /// </summary>
        [ColumnName("行号")]
        [ColumnOrder(0)]
        public int invalid_num { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        [ColumnName("商品编码")]
        [ColumnOrder(1)]
        public string item_no { get; set; }
        /// <summary>
        /// 原因
        /// </summary>
        [ColumnName("原因")]
        [ColumnOrder(2)]
        public string remark { get; set; }
        public string test { get; set; }


        
    }

    /// <summary>
    /// Applies only to properties, with at most one per property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class ColumnOrderAttribute: Attribute
    {
        /// <summary>
        /// Fixed at construction and read only through OrderNum.
        /// </summary>
        private readonly int orderNum;
        public ColumnOrderAttribute(int orderNum)
        {
            this.orderNum = orderNum;
        }
        public int OrderNum  {  get { return orderNum; }  }

    }
}
