/*
 * Holds one menu entry: id, name, code, type, how and with what parameter it opens,
 * branch-permission and feature flags, and a set of net_ fields. It inherits BaseEntity, is
 * [Serializable], and adds an IsNew flag and a shallow Clone. Setters store strings unchecked, so
 * any of the default flag values can be replaced by anything.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 菜单表
    /// </summary>
    [Serializable]
    public class t_sys_menu : BaseEntity, ICloneable
    {
        #region Model
        private string _menu_id;
        private string _menu_name;
        private string _menu_code;
        private string _menu_type;
        /// <summary>
        /// open_type starts as "S", while menu_id, menu_name, menu_code, menu_type and
        /// open_parameter start null.
        /// </summary>
        private string _open_type = "S";
        private string _open_parameter;
        /// <summary>
        /// branch_flag starts as the six-character string "000000". The class neither interprets it
        /// nor checks its length, so "0001" is accepted as is.
        /// </summary>
        private string _branch_flag = "000000";
        /// <summary>
        /// normal_flag, flag1, flag2 and flag3 each start as "0", so a new menu reads "0" for all
        /// four until they are set.
        /// </summary>
        private string _normal_flag="0";
        private string _flag1 = "0";
        private string _flag2 = "0";
        private string _flag3 = "0";
        private string _memo;
        /// <summary>
        /// net_flag starts as "0", while net_menu_code, net_open_parameter and net_parent_mode
        /// start null.
        /// </summary>
        private string _net_flag="0";
        private string _net_menu_code;
        private string _net_open_parameter;
        private string _net_parent_mode;
        /// <summary>
        /// 菜单编号
        /// </summary>
        public string menu_id
        {
            set { _menu_id = value; }
            get { return _menu_id; }
        }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string menu_name
        {
            set { _menu_name = value; }
            get { return _menu_name; }
        }
        /// <summary>
        /// 菜单代码
        /// </summary>
        public string menu_code
        {
            set { _menu_code = value; }
            get { return _menu_code; }
        }
        /// <summary>
        /// 菜单类型
        /// </summary>
        public string menu_type
        {
            set { _menu_type = value; }
            get { return _menu_type; }
        }
        /// <summary>
        /// 调用方式 E.EXE-TEMPLATE.AP模式 T.-T.Plus模式(方便客户也可以自己设计界面)
        /// </summary>
        public string open_type
        {
            // The setter accepts any string, including the starting "S"; nothing limits it to the
            // modes the summary names.
            set { _open_type = value; }
            get { return _open_type; }
        }
        /// <summary>
        /// 菜单参数
        /// </summary>
        public string open_parameter
        {
            set { _open_parameter = value; }
            get { return _open_parameter; }
        }
        /// <summary>
        /// 按机构控制权限
        /// </summary>
        public string branch_flag
        {
            set { _branch_flag = value; }
            get { return _branch_flag; }
        }
        /// <summary>
        /// 正常菜单标志
        /// </summary>
        public string normal_flag
        {
            set { _normal_flag = value; }
            get { return _normal_flag; }
        }
        /// <summary>
        /// 功能菜单标志1
        /// </summary>
        public string flag1
        {
            set { _flag1 = value; }
            get { return _flag1; }
        }
        /// <summary>
        /// 功能菜单标志2
        /// </summary>
        public string flag2
        {
            set { _flag2 = value; }
            get { return _flag2; }
        }
        /// <summary>
        /// 功能菜单标志3
        /// </summary>
        public string flag3
        {
            set { _flag3 = value; }
            get { return _flag3; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 网络菜单管理 0.无状态 至
        /// </summary>
        public string net_flag
        {
            set { _net_flag = value; }
            get { return _net_flag; }
        }
        /// <summary>
        /// The three net_ properties have no summary and are plain string holders over their
        /// fields.
        /// </summary>
        public string net_menu_code
        {
            set { _net_menu_code = value; }
            get { return _net_menu_code; }
        }
        public string net_open_parameter
        {
            set { _net_open_parameter = value; }
            get { return _net_open_parameter; }
        }
        public string net_parent_mode
        {
            set { _net_parent_mode = value; }
            get { return _net_parent_mode; }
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
        /// MemberwiseClone copies each field shallowly. Since the fields are strings and a bool,
        /// the copy's menu values change independently of the source. The result is returned as
        /// object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
