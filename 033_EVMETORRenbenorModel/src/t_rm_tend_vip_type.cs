/*
 * Holds one price row tying a type_id to an item_no with a sale_price, comments and com_flag,
 * stored as private fields behind pass-through properties. sale_price starts at 0 and com_flag at
 * "0", and Clone returns a shallow copy.
 */
using System;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_rm_tend_vip_type:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class t_rm_tend_vip_type : BaseEntity, ICloneable
    {
        private string _type_id;
        /// <summary>
        /// 会员代码
        /// </summary>
        public string type_id
        {
            set { _type_id = value; }
            get { return _type_id; }
        }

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
        /// Nullable but initialized to 0, so a new row reads 0 until a caller explicitly sets null
        /// or another price.
        /// </summary>
        private decimal? _sale_price = 0;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal? sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }

        private string _comments;
        /// <summary>
        /// 备注
        /// </summary>
        public string comments
        {
            set { _comments = value; }
            get { return _comments; }
        }

        private string _com_flag = "0";
        /// <summary>
        /// 送传标志
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        private bool _isNew;
        /// <summary>
        /// 新旧标志
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #region ICloneable 成员

        /// <summary>
        /// Returns a MemberwiseClone as object; all fields declared here are strings or value
        /// types, so edits to the copy leave the source alone.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
