/*
 * Holds one extra-item record for a member: a flow id, the member code, an item code, a memo, and
 * the operator and timestamps. Every member is a plain auto-property and there is no constructor,
 * so Flowid starts at 0 and the other fields at null until set.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.Vip
{
    [Serializable]
    public class VipMemberOtherModel : BaseViewModel
    {
        #region "Attributes"

        /// <summary>
        /// 会员流水号
        /// </summary>
        public virtual Int32 Flowid
        {
            // Flowid is a non-nullable Int32, so an unset instance reads 0 rather than null.
            get;
            set;
        }

        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual String Memberno
        {
            get;
            set;
        }

        /// <summary>
        /// 会员项目(见业务字典表5(B021项目)）
        /// </summary>
        public virtual String Item
        {
            get;
            set;
        }

        /// <summary>
        /// 关联备注：关联字典表(B078) Item='B067'
        /// </summary>
        public virtual String Memo
        {
            get;
            set;
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public virtual String Operid
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate
        {
            get;
            set;
        }

        /// <summary>
        /// 末次更新时间
        /// </summary>
        public virtual DateTime? Lastupdatetime
        {
            get;
            set;
        }

        #endregion
    }
}
