/*
 * Holds one quick-key entry that links a branch and item code to a plu_key string, with the item
 * name and a memo stored alongside, plus an IsNew marker and a shallow Clone. All strings start
 * null, and setters store values unchanged.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    [Serializable]
    public class t_sys_plukey : BaseEntity, ICloneable
    {
        /// <summary>
        /// 机构号
        /// </summary>
        private string _branch_no;
        /// <summary>
        /// 机构号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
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
        /// 商品名称
        /// </summary>
        private string _item_name;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            // item_name is stored here on its own; nothing in this class ties it to item_no.
            set { _item_name = value; }
            get { return _item_name; }
        }
        /// <summary>
        /// 快捷码
        /// </summary>
        private string _plu_key;
        /// <summary>
        /// 快捷码
        /// </summary>
        public string plu_key
        {
            set { _plu_key = value; }
            get { return _plu_key; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        /// <summary>
        /// Reads false until set; it is a plain field, so nothing in this class changes it on its
        /// own.
        /// </summary>
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #region 克隆

        public object Clone()
        {
            // MemberwiseClone copies every field, inherited ones and _isNew included, into a new
            // object.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
