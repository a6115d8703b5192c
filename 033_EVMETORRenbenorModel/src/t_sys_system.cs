/*
 * Holds one system parameter row: id, name, value, changed marker, description, category flag,
 * initialization marker, memo, branch and operator. It derives from BaseEntity, redeclares
 * oper_id, and adds IsNew and a Clone. Values are stored as plain strings with no parsing or
 * checks.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class t_sys_system : BaseEntity, ICloneable
    {

        #region Non-PrimaryKey

        /// <summary>
        /// 系统常数
        ///</summary>
        private string _sys_var_id;
        public string sys_var_id
        {
            get { return this._sys_var_id; }
            set { this._sys_var_id = value; }
        }



        /// <summary>
        /// 参数名值
        ///</summary>
        private string _sys_var_name;
        public string sys_var_name
        {
            get { return this._sys_var_name; }
            set { this._sys_var_name = value; }
        }



        /// <summary>
        /// 下发机器  （如 1,2,3 标示从 001 到 003 这三台机器 ； -1，表示所有机器）
        ///</summary>
        private string _sys_var_value;
        public string sys_var_value
        {
            get { return this._sys_var_value; }
            set { this._sys_var_value = value; }
        }



        /// <summary>
        /// 参数值
        ///</summary>
        private string _is_changed = "否";
        /// <summary>
        /// Starts as the Chinese word "否" rather than a "0" or "1" code, so comparisons must use
        /// that exact text.
        /// </summary>
        public string is_changed
        {
            get { return this._is_changed; }
            set { this._is_changed = value; }
        }



        /// <summary>
        /// 参数扩展值KB:系统版本  OC:时段限制参数
        ///</summary>
        private string _sys_var_desc;
        public string sys_var_desc
        {
            get { return this._sys_var_desc; }
            set { this._sys_var_desc = value; }
        }



        /// <summary>
        /// 参数大类 1:pos机参数 2：后台运行参数
        ///</summary>
        private string _sys_ver_flag = "1";
        /// <summary>
        /// Starts at "1" rather than null.
        /// </summary>
        public string sys_ver_flag
        {
            get { return this._sys_ver_flag; }
            set { this._sys_ver_flag = value; }
        }



        /// <summary>
        /// 系统是否已经初始化过
        ///</summary>
        private string _sys_inited;
        public string sys_inited
        {
            get { return this._sys_inited; }
            set { this._sys_inited = value; }
        }



        /// <summary>
        /// 备注
        ///</summary>
        private string _memo;
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }



        /// <summary>
        /// 商店编码
        ///</summary>
        private string _branch_no = "000";
        /// <summary>
        /// Starts at "000", so rows never given a branch carry that code.
        /// </summary>
        public string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }



        /// <summary>
        /// 经办人
        ///</summary>
        private string _oper_id;
        /// <summary>
        /// Hides BaseEntity.oper_id: the base field and this one are separate values.
        /// </summary>
        public string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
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
        /// Every field is a string or value type, so the MemberwiseClone copy is fully independent
        /// of the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        #endregion
    }
}
