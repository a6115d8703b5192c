/*
 * Holds one code-table entry as string properties over private fields, and adds an IsNew flag and
 * a shallow Clone. It inherits BaseEntity and is [Serializable].
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 编码表
    /// </summary>
    [Serializable]
    public class t_bd_base_code:BaseEntity,ICloneable
    {
        #region Model
        /// <summary>
        /// All six fields are strings that stay null until assigned.
        /// </summary>
        private string _type_no;
        private string _code_id;
        private string _code_name;
        private string _english_name;
        private string _code_type;
        private string _memo;
        /// <summary>
        /// 类别
        /// </summary>
        public string type_no
        {
            set { _type_no = value; }
            get { return _type_no; }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public string code_id
        {
            set { _code_id = value; }
            get { return _code_id; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string code_name
        {
            set { _code_name = value; }
            get { return _code_name; }
        }
        /// <summary>
        /// 英文名
        /// </summary>
        public string english_name
        {
            set { _english_name = value; }
            get { return _english_name; }
        }
        /// <summary>
        /// 码表类型 0 单层 1 双层
        /// </summary>
        public string code_type
        {
            // The setter takes any string, and nothing limits code_type to the two values listed
            // in the summary.
            set { _code_type = value; }
            get { return _code_type; }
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
        /// <summary>
        /// _isNew starts false and has no [NonSerialized] mark, so serializers that honour
        /// [Serializable] write it along with the other fields.
        /// </summary>
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion

        #region ICloneable 成员
        /// <summary>
        /// MemberwiseClone shallowly copies the fields declared here and any BaseEntity fields. It
        /// returns object, so callers must cast the result.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
