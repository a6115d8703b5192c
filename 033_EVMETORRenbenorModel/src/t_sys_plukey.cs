/*
 * Holds one shortcut-key assignment for an item in a branch: branch_no, item_no, item_name,
 * plu_key and memo, with an IsNew flag and a shallow Clone. It inherits BaseEntity and is
 * [Serializable].
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 商品快捷键设置表
    /// </summary>
    [Serializable]
    public class t_sys_plukey : BaseEntity, ICloneable
    {
        #region Model
        /// <summary>
        /// All five fields are strings that start null. item_name is stored beside item_no rather
        /// than looked up from it, so the two can disagree if only one is updated.
        /// </summary>
        private string _branch_no;
        private string _item_no;
        private string _item_name;
        private string _plu_key;
        private string _memo;
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }
        /// <summary>
        /// 快捷键值
        /// </summary>
        public string plu_key
        {
            set { _plu_key = value; }
            get { return _plu_key; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        #endregion Model

        #region 序列化模型不能保存的属性
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion

        #region ICloneable 成员
        /// <summary>
        /// Returns a shallow copy typed as object; IsNew is copied too.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
