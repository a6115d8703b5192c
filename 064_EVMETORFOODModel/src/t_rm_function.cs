/*
 * Holds one function record, keyed in use by branch_no and func_id, as get/set properties over
 * private fields. flag starts at "1", and every other string starts as null. No member checks or
 * transforms values. Clone returns a shallow MemberwiseClone copy.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_rm_function:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_function : BaseEntity, ICloneable
    {
        #region Model

        public t_rm_function()
        { }

        private string _branch_no;

        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        private string _func_id;

        public string func_id
        {
            set { _func_id = value; }
            get { return _func_id; }
        }

        private string _func_name;

        public string func_name
        {
            set { _func_name = value; }
            get { return _func_name; }
        }

        private string _func_udname;

        public string func_udname
        {
            set { _func_udname = value; }
            get { return _func_udname; }
        }

        private string _pos_key;

        public string pos_key
        {
            set { _pos_key = value; }
            get { return _pos_key; }
        }

        /// <summary>
        /// Unlike the "0" defaults in the other records here, this one starts at "1", so a new
        /// function reads flag == "1" before anything is assigned.
        /// </summary>
        private string _flag = "1";//默认为1

        public string flag
        {
            set { _flag = value; }
            get { return _flag; }
        }

        /// <summary>
        /// Stored as any string; no check restricts its value.
        /// </summary>
        private string _type;

        public string type
        {
            set { _type = value; }
            get { return _type; }
        }

        private string _memo;

        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        private string _other1;

        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }

        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False on construction; callers set it when the record is new.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #endregion Model

        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // The copy includes IsNew and flag; because every field declared here is a string or a
            // bool, reassigning a property on the copy never changes the original.
            return this.MemberwiseClone();
        }
    }
}
