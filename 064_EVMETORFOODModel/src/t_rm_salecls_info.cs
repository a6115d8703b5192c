/*
 * Holds a pos_id, a big class code and a class name, with a shallow Clone; all three start null
 * and are stored unchanged.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// 大类信息
    /// </summary>
    [Serializable]
    public class t_rm_salecls_info : BaseEntity, ICloneable
    {
        /// <summary>
        /// 系统机号
        /// </summary>
        private string _pos_id;
        /// <summary>
        /// 系统机号
        /// </summary>
        public string pos_id
        {
            // No initializer, so an unset pos_id reads null, not an empty string.
            set { _pos_id = value; }
            get { return _pos_id; }
        }
        /// <summary>
        /// 销售大类
        /// </summary>
        private string _big_cls;
        /// <summary>
        /// 销售大类
        /// </summary>
        public string big_cls
        {
            set { _big_cls = value; }
            get { return _big_cls; }
        }
        /// <summary>
        /// 类名
        /// </summary>
        private string _item_clsname;
        /// <summary>
        /// 类名
        /// </summary>
        public string item_clsname
        {
            set { _item_clsname = value; }
            get { return _item_clsname; }
        }

        #region 克隆

        public object Clone()
        {
            // MemberwiseClone copies all fields, those from BaseEntity too; this class has no
            // IsNew field to carry over.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
