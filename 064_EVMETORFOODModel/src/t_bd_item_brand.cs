/*
 * Holds one item-brand record as a mutable set of properties, each of which only stores and
 * returns its backing field, with no validation and no field derived from another. Several fields
 * start with non-null defaults, so a newly constructed brand already has values before any setter
 * runs. Clone returns a shallow copy that callers can change without affecting the original.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_bd_item_brand:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_bd_item_brand : BaseEntity,ICloneable
    {
        public t_bd_item_brand()
        { }
        #region Model
        private string _item_brandno;
        private string _item_brandname;

        /// <summary>
        /// Starts as "0" rather than null, so a read before any assignment returns that string.
        /// </summary>
        private string _item_flag = "0";
        public string item_flag
        {
            set { _item_flag = value; }
            get { return _item_flag; }
        }
        private string _brand_parent;

        private string _display_flag = "1";
        public string display_flag
        {
            set { _display_flag = value; }
            get { return _display_flag; }
        }

        /// <summary>
        /// Nullable but initialized to 0, so it is null only when a caller assigns null.
        /// </summary>
        private decimal? _return_rate = 0;
        public decimal? return_rate
        {
            set { _return_rate = value; }
            get { return _return_rate; }
        }

        /// <summary>
        /// Non-nullable, and it defaults to 1 instead of decimal's usual 0.
        /// </summary>
        private decimal _comp_rate = 1;
        public decimal comp_rate
        {
            set { _comp_rate = value; }
            get { return _comp_rate; }
        }

        private string _trans_flag = "0";
        public string trans_flag
        {
            set { _trans_flag = value; }
            get { return _trans_flag; }
        }

        /// <summary>
        /// Defaults to false, and nothing in this class changes it.
        /// </summary>
        private bool _isNew=false;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        public string item_brandno
        {
            set { _item_brandno = value; }
            get { return _item_brandno; }
        }
        public string item_brandname
        {
            set { _item_brandname = value; }
            get { return _item_brandname; }
        }
        public string brand_parent
        {
            set { _brand_parent = value; }
            get { return _brand_parent; }
        }
        #endregion Model

        /// <summary>
        /// 克隆方法
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies each field in one shallow pass. Every field declared here is
            // a string, a decimal, a nullable decimal or a bool, so the copy holds no mutable
            // object in common with the original.
            return this.MemberwiseClone();
        }

    }
}
