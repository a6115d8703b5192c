/*
 * Holds one item code and barcode pair with an optional modify time, an IsNew marker and a shallow
 * Clone; each property stores and returns its value unchanged.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    [Serializable]
    public class t_bd_item_barcode : BaseEntity, ICloneable
    {
        /// <summary>
        /// 商品代码
        /// </summary>
        private string _item_no;
        /// <summary>
        /// 商品代码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 条码（与商品弱关系）
        /// </summary>
        private string _item_barcode;
        /// <summary>
        /// 条码（与商品弱关系）
        /// </summary>
        public string item_barcode
        {
            set { _item_barcode = value; }
            get { return _item_barcode; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime? _modify_date;
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? modify_date
        {
            // Nullable, so a row with no modify time stays null rather than reading
            // DateTime.MinValue.
            set { _modify_date = value; }
            get { return _modify_date; }
        }

        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #region 克隆

        public object Clone()
        {
            // MemberwiseClone copies every field, inherited ones and _isNew included, so the copy
            // keeps the same IsNew value; strings are immutable, so later sets on either object
            // stay separate.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
