/*
 * Holds one discount rule for a vip_type: ralvibex_num, a nullable ralvibex_disc and a memo,
 * stored as fields behind pass-through properties, with a shallow Clone.
 */
using System;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_rm_vip_discount:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class t_rm_vip_discount : BaseEntity, ICloneable
    {
        private string _vip_type;
        /// <summary>
        /// 会员类型
        /// </summary>
        public string vip_type
        {
            set { _vip_type = value; }
            get { return _vip_type; }
        }

        /// <summary>
        /// Non-nullable, so an unset rule reads 0, while ralvibex_disc beside it reads null until
        /// set.
        /// </summary>
        private decimal _ralvibex_num;
        /// <summary>
        /// 积分频度
        /// </summary>
        public decimal ralvibex_num
        {
            set { _ralvibex_num = value; }
            get { return _ralvibex_num; }
        }

        private decimal? _ralvibex_disc;
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? ralvibex_disc
        {
            set { _ralvibex_disc = value; }
            get { return _ralvibex_disc; }
        }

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
        /// Starts false; nothing in the class sets it.
        /// </summary>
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
        /// Returns a MemberwiseClone as object, so IsNew and every value are copied together.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
