/*
 * Holds one item category: its code and name, a parent code, item, display and transfer flags, and
 * two rates, with an Items list that can carry the category's items. It derives from BaseEntity
 * and adds IsNew and a shallow Clone.
 */
using System.Collections.Generic;

using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class t_bd_item_cls : BaseEntity, ICloneable
    {

        #region Non-PrimaryKey

        /// <summary>
        /// 商品类别编码
        ///</summary>
        private string _item_clsno;
        public string item_clsno
        {
            get { return this._item_clsno; }
            set { this._item_clsno = value; }
        }



        /// <summary>
        /// 商品类别名称
        ///</summary>
        private string _item_clsname;
        public string item_clsname
        {
            get { return this._item_clsname; }
            set { this._item_clsname = value; }
        }

        /// <summary>
        /// ama系统物品级别
        ///</summary>
        private string _item_flag = "0";
        /// <summary>
        /// Starts at "0"; display_flag starts at "1" and trans_flag at "0", so new categories carry
        /// codes rather than null.
        /// </summary>
        public string item_flag
        {
            get { return this._item_flag; }
            set { this._item_flag = value; }
        }



        /// <summary>
        /// 上级编码
        ///</summary>
        private string _cls_parent;
        public string cls_parent
        {
            get { return this._cls_parent; }
            set { this._cls_parent = value; }
        }



        /// <summary>
        /// 是否显示
        ///</summary>
        private string _display_flag = "1";
        public string display_flag
        {
            get { return this._display_flag; }
            set { this._display_flag = value; }
        }



        /// <summary>
        /// 退厂扣点比率
        ///</summary>
        private System.Nullable<decimal> _return_rate = 0;
        /// <summary>
        /// Nullable, but starts at 0, and comp_rate starts at 1, so these rates only become null
        /// when a caller assigns null.
        /// </summary>
        public System.Nullable<decimal> return_rate
        {
            get { return this._return_rate; }
            set { this._return_rate = value; }
        }



        /// <summary>
        /// 进销比比率
        ///</summary>
        private System.Nullable<decimal> _comp_rate = 1;
        public System.Nullable<decimal> comp_rate
        {
            get { return this._comp_rate; }
            set { this._comp_rate = value; }
        }


        /// <summary>
        /// 存储计算数据
        /// </summary>
        public virtual IList<t_bd_item_info> Items
        {
            // Has no initializer, so Items is null until assigned. It is virtual, so a subclass
            // can replace the property.
            get;
            set;
        }
        /// <summary>
        /// 允许商店转入商品标志
        ///</summary>
        private string _trans_flag = "0";
        public string trans_flag
        {
            get { return this._trans_flag; }
            set { this._trans_flag = value; }
        }

        private bool _isNew = false;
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

        #region ICloneable 成员

        /// <summary>
        /// Shallow copy: the clone shares the same Items list, so adding an item through one object
        /// also adds it to the other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        #endregion
    }
}
