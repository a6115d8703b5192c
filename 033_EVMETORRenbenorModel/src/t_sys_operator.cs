/*
 * Represents one operator account: identity, password fields, status and type, branch, rate and
 * discount limits, and several grant code strings. The properties store what they are given, with
 * no parsing of the grant strings and no validation of limits. Some fields start with fixed
 * values, so a new operator already carries a status, a type and default grant codes before any
 * assignment. Clone returns a copy that changes independently, because every field is a value type
 * or a string.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_sys_operatorModel实体类
	/// </summary>
	[Serializable]
	public class t_sys_operator : BaseEntity, ICloneable
	{
        #region Model
        private string _oper_id;
        private string _oper_name;
        private string _oper_pw;
        /// <summary>
        /// _oper_status starts as "正常" and _oper_type as "用户", so a record saved without setting
        /// them keeps those values.
        /// </summary>
        private string _oper_status = "正常";
        private string _oper_type = "用户";
        private DateTime? _last_time;
        private decimal? _output_rate;
        private string _branch_no;
        private string _confirm_pw;
        private string _cash_grant;
        /// <summary>
        /// _data_grant and _contral_center start as "0" and _price_grant as "1111". They are stored
        /// and returned as opaque strings, and this class never splits them into characters.
        /// </summary>
        private string _data_grant = "0";
        private decimal? _limit_discount;
        /// <summary>
        /// _save_discount starts at 1, while _limit_discount and _output_rate start null, so only
        /// _save_discount holds a number on a new record.
        /// </summary>
        private decimal? _save_discount = 1;
        private string _contral_center = "0";
        private string _price_grant = "1111";
        private string _group_id;
        private string _oper_flag;
        private string _charge;
        private string _area_manager;
        private string _grant_type;

        private bool _isNew;

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string oper_name
        {
            set { _oper_name = value; }
            get { return _oper_name; }
        }
        /// <summary>
        /// 操作员口令
        /// </summary>
        public string oper_pw
        {
            set { _oper_pw = value; }
            get { return _oper_pw; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public string oper_status
        {
            set { _oper_status = value; }
            get { return _oper_status; }
        }
        /// <summary>
        /// 操作员类别
        /// </summary>
        public string oper_type
        {
            set { _oper_type = value; }
            get { return _oper_type; }
        }
        /// <summary>
        /// 上次操作时间
        /// </summary>
        public DateTime? last_time
        {
            // last_time stays null until it is assigned; no other setter touches it.
            set { _last_time = value; }
            get { return _last_time; }
        }
        /// <summary>
        /// 提成比率
        /// </summary>
        public decimal? output_rate
        {
            set { _output_rate = value; }
            get { return _output_rate; }
        }
        /// <summary>
        /// 所属柜组
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 数据授权
        /// </summary>
        public string data_grant
        {
            // Any string is accepted here, null included, and it replaces the "0" default.
            set { _data_grant = value; }
            get { return _data_grant; }
        }
        /// <summary>
        /// 高级口令
        /// </summary>
        public string confirm_pw
        {
            set { _confirm_pw = value; }
            get { return _confirm_pw; }
        }

        /// <summary>
        /// ERP系统的权限组（老的权限组）
        /// </summary>
        public string cash_grant
        {
            set { _cash_grant = value; }
            get { return _cash_grant; }
        }

        /// <summary>
        /// 限制折扣
        /// </summary>
        public decimal? limit_discount
        {
            set { _limit_discount = value; }
            // limit_discount is not compared with save_discount or checked for range, so a value
            // of 1.5 is stored as given.
            get { return _limit_discount; }
        }

        /// <summary>
        ///  可储入品折扣值
        /// </summary>
        public decimal? save_discount
        {
            set { _save_discount = value; }
            get { return _save_discount; }
        }
        /// <summary>
        /// 中心配送权限
        /// </summary>
        public string contral_center
        {
            set { _contral_center = value; }
            get { return _contral_center; }
        }
        /// <summary>
        /// 价格授权
        /// </summary>
        public string price_grant
        {
            set { _price_grant = value; }
            // The setter checks neither length nor characters, so a value shorter or longer than
            // the four-character default is kept as given.
            get { return _price_grant; }
        }
        /// <summary>
        /// 权限组
        /// </summary>
        public string group_id
        {
            set { _group_id = value; }
            get { return _group_id; }
        }
        /// <summary>
        /// 操作员标志
        /// </summary>
        public string oper_flag
        {
            set { _oper_flag = value; }
            get { return _oper_flag; }
        }
        /// <summary>
        /// 收费小类权限
        /// </summary>
        public string charge
        {
            set { _charge = value; }
            get { return _charge; }
        }
        /// <summary>
        /// 主管操作员代码
        /// </summary>
        public string area_manager
        {
            set { _area_manager = value; }
            // area_manager is plain text. Nothing checks it against oper_id or against any other
            // operator record.
            get { return _area_manager; }
        }
        /// <summary>
        /// 专柜授权
        /// </summary>
        public string grant_type
        {
            set { _grant_type = value; }
            get { return _grant_type; }
        }
        /// <summary>
        /// 是否为新增表数据
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }

        #endregion Model
        public object Clone()
        {
            // All fields are strings, nullable values or a bool, so the shallow copy is fully
            // detached. IsNew is copied too, so reset it if the copy should be saved as a new row.
            return this.MemberwiseClone();
        }
    }
}
