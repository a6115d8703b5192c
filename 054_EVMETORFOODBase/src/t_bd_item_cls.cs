/*
 * A serializable data record for one class row: string codes and names, two rates and a new-record
 * flag, each property a plain get and set over a private field with a default value. Clone returns
 * a shallow copy made by MemberwiseClone.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 品类定义表
    /// </summary>
   [Serializable]
    public class t_bd_item_cls : ICloneable
    {
        /// <summary>
        /// 品类号
        /// </summary>
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        private string _item_clsno;
        /// <summary>
        /// 名称
        /// </summary>
        public string item_clsname
        {
            get { return _item_clsname; }
            set { _item_clsname = value; }
        }
        private string _item_clsname;
        /// <summary>
        /// 类型[1.aa品类,2.品牌,3供应商]
        /// </summary>
        public string item_flag
        {
            get { return _item_flag; }
            set { _item_flag = value; }
        }
        /// <summary>
        /// Starts as 0, so an unset record carries flag 0 rather than null.
        /// </summary>
        private string _item_flag = "0";
        /// <summary>
        /// 上级品类代码
        /// </summary>
        public string cls_parent
        {
            get { return _cls_parent; }
            set { _cls_parent = value; }
        }
        private string _cls_parent;
        /// <summary>
        /// 显示标志[1显示，0隐藏]
        /// </summary>
        public string display_flag
        {
            get { return _display_flag; }
            set { _display_flag = value; }
        }
        /// <summary>
        /// Defaults to 1, which the comment above lists as displayed.
        /// </summary>
        private string _display_flag = "1";
        /// <summary>
        /// 除佣扣率
        /// </summary>
        public Nullable<decimal> return_rate
        {
            get { return _return_rate; }
            set { _return_rate = value; }
        }
        /// <summary>
        /// Nullable, but it starts at 0 rather than null; only an explicit assignment makes it
        /// null.
        /// </summary>
        private Nullable<decimal> _return_rate = 0;
        /// <summary>
        /// 品类角色
        /// </summary>
        public decimal comp_rate
        {
            get { return _comp_rate; }
            set { _comp_rate = value; }
        }
        /// <summary>
        /// Starts at 1 and, unlike return_rate, cannot be null.
        /// </summary>
        private decimal _comp_rate = 1;
        /// <summary>
        /// 卖场类别（0.供应商区合作,1.供应商区),JP.交叉分类
        /// </summary>
        public string trans_flag
        {
            get { return _trans_flag; }
            set { _trans_flag = value; }
        }
        private string _trans_flag = "0";

        /// <summary>
        /// 是否是新增
        /// </summary>
        public bool IsNew
        {
            get
            {
                return _isNew;
            }

            set
            {
                _isNew = value;
            }
        }
        /// <summary>
        /// Defaults to false; nothing in this class sets it, so callers must mark new records
        /// themselves.
        /// </summary>
        private bool _isNew;

        public object Clone()
        {
            // Every field is a string, a decimal, a nullable decimal or a bool, so the shallow
            // copy shares no mutable state with the original.
            return MemberwiseClone();
        }
    }
}
