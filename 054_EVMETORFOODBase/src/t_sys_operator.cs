/*
 * Serializable operator record in which every public property simply wraps a private field.
 * Several fields are given starting values, so a newly constructed operator already carries a
 * status, a type, grant strings, a control flag and a save discount of 1 instead of nulls. Clone
 * makes a field-by-field copy through MemberwiseClone.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// t_sys_operator:操作员表实体类
    /// </summary>
    [Serializable]
    public class t_sys_operator: System.ICloneable
    {
        private string _oper_id;
        private string _oper_name;
        private string _oper_pw;
        /// <summary>
        /// Defaults to the first status listed on oper_status, so a new operator is not created in
        /// the stopped state.
        /// </summary>
        private string _oper_status = "正常";
        /// <summary>
        /// Defaults to the user type rather than the system type listed on oper_type.
        /// </summary>
        private string _oper_type = "用户";
        private DateTime? _last_time;
        /// <summary>
        /// Nullable with no default, so it stays null until set even though its comment lists the
        /// settings 0, 1 and 2.
        /// </summary>
        private decimal? _output_rate;
        private string _branch_no;
        /// <summary>
        /// This field, contral_center and price_grant start with non-null text, so code reading
        /// them on a fresh object gets a string rather than null.
        /// </summary>
        private string _data_grant = "0";
        private string _confirm_pw;
        private string _cash_grant;
        /// <summary>
        /// Unlike save_discount, the discount limit has no default and is null on a new operator.
        /// </summary>
        private decimal? _limit_discount;
        /// <summary>
        /// A new operator starts with a save discount of 1; the nullable type still lets a caller
        /// set it to null.
        /// </summary>
        private decimal? _save_discount = 1;
        private string _contral_center = "0";
        /// <summary>
        /// The four-character default is stored as given; this class does not interpret it.
        /// </summary>
        private string _price_grant = "1111";
        private string _group_id;
        private string _role_id;
        private string _charge;
        private string _grant_type;
        private string _area_manager;

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 操作员名字
        /// </summary>
        public string oper_name
        {
            set { _oper_name = value; }
            get { return _oper_name; }
        }
        /// <summary>
        /// 操作员密码
        /// </summary>
        public string oper_pw
        {
            set { _oper_pw = value; }
            get { return _oper_pw; }
        }
        /// <summary>
        /// 操作员状态：正常、停用
        /// </summary>
        public string oper_status
        {
            set { _oper_status = value; }
            get { return _oper_status; }
        }
        /// <summary>
        /// 操作员类型：系统、用户
        /// </summary>
        public string oper_type
        {
            set { _oper_type = value; }
            get { return _oper_type; }
        }
        /// <summary>
        /// 使用日期
        /// </summary>
        public DateTime? last_time
        {
            set { _last_time = value; }
            get { return _last_time; }
        }
        /// <summary>
        /// 票号记录标记：0-自动 1-操作员 2-小店号
        /// </summary>
        public decimal? output_rate
        {
            set { _output_rate = value; }
            get { return _output_rate; }
        }
        /// <summary>
        /// 所属单位
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 数据权限码
        /// </summary>
        public string data_grant
        {
            set { _data_grant = value; }
            get { return _data_grant; }
        }
        /// <summary>
        /// 二级密码
        /// </summary>
        public string confirm_pw
        {
            set { _confirm_pw = value; }
            get { return _confirm_pw; }
        }
        /// <summary>
        /// 现金权限
        /// </summary>
        public string cash_grant
        {
            set { _cash_grant = value; }
            get { return _cash_grant; }
        }
        /// <summary>
        /// 折扣额度上限 销售时折扣上限10%
        /// </summary>
        public decimal? limit_discount
        {
            set { _limit_discount = value; }
            get { return _limit_discount; }
        }
        /// <summary>
        /// 折率
        /// </summary>
        public decimal? save_discount
        {
            set { _save_discount = value; }
            get { return _save_discount; }
        }
        /// <summary>
        /// 是否更具总部编号管理
        /// </summary>
        public string contral_center
        {
            set { _contral_center = value; }
            get { return _contral_center; }
        }
        /// <summary>
        /// 实体型价格权限
        /// </summary>
        public string price_grant
        {
            set { _price_grant = value; }
            get { return _price_grant; }
        }
        /// <summary>
        /// 权限组ID
        /// </summary>
        public string group_id
        {
            set { _group_id = value; }
            get { return _group_id; }
        }
        /// <summary>
        /// 角色ID
        /// </summary>
        public string role_id
        {
            set { _role_id = value; }
            get { return _role_id; }
        }
        /// <summary>
        /// 是否为区域经理 0：门店员工 1：区域经理
        /// </summary>
        public string charge
        {
            set { _charge = value; }
            get { return _charge; }
        }
        /// <summary>
        /// 区域管理权限
        /// </summary>
        public string grant_type
        {
            set { _grant_type = value; }
            get { return _grant_type; }
        }
        /// <summary>
        /// 区域管理人员
        /// </summary>
        public string area_manager
        {
            set { _area_manager = value; }
            get { return _area_manager; }
        }
        /// <summary>
        /// 实现继承 ICloneable
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies each field; because every field is a string or a nullable
            // value type, changing a property on the copy never alters the original.
            return this.MemberwiseClone();
        }
    }
}
