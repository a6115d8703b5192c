/*
 * Holds the settings of one store as private fields behind get/set properties, plus an IsNew flag
 * and a shallow Clone. Many string flags start with "0" or "1" instead of null, so a new instance
 * already carries a full set of default options, and the summaries give the meaning of some of
 * these codes. No setter validates its value. All flags are strings, so comparisons are exact text
 * matches.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 门店信息表，主键：branch_no ；
    /// </summary>
    [Serializable]
    public class t_bd_branch_info : BaseEntity, ICloneable
    {
        #region Model

        /// <summary>
        /// String fields without an initializer start null; the decimals and dates here are
        /// nullable and start null, except _dec_rate.
        /// </summary>
        private string _branch_no;
        private string _branch_name;
        private string _property;
        private string _branch_man;
        private string _address;
        private string _zip;
        private string _branch_email;
        private string _branch_tel;
        private string _branch_fax;
        /// <summary>
        /// Starts "1", as do _trade_type and _com_grant; _account, _com_init and _indep_bal start
        /// "0".
        /// </summary>
        private string _display_flag = "1";
        /// <summary>
        /// Nullable, so an unknown store area is null rather than 0.
        /// </summary>
        private decimal? _area;
        private string _trade_type = "1";
        private string _com_grant = "1";
        private string _account = "0";
        private string _com_init = "0";
        private DateTime? _init_date;
        private string _indep_bal = "0";
        private string _dc_no;
        private DateTime? _com_date_up;
        private DateTime? _com_date_down;
        private string _com_oper_up;
        private string _com_oper_down;
        private decimal? _pi_limited;
        /// <summary>
        /// The only nullable decimal with an initial value: dec_rate reads 0 until set, and becomes
        /// null only if a caller assigns null. _area, _pi_limited, _price_ratio and _vip_quota
        /// start null.
        /// </summary>
        private decimal? _dec_rate = 0;
        private decimal? _price_ratio;
        private string _price_option;
        /// <summary>
        /// Has no initial value, unlike vip_type, so an unset vip_flag is null.
        /// </summary>
        private string _vip_flag;
        private decimal? _vip_quota;
        /// <summary>
        /// Per the vip_type summary, the initial "0" means the card number type is not shown.
        /// </summary>
        private string _vip_type = "0";
        private string _ralvibex_flag = "0";
        private string _query_local_flag = "0";
        private string _operator_flag = "0";
        private string _branch_clsno;
        /// <summary>
        /// Per the zbtg_flag summary, the initial "0" means not allowed.
        /// </summary>
        private string _zbtg_flag= "0";
        /// <summary>
        /// The initial "0" is the terminal edition in the version_flag summary.
        /// </summary>
        private string _version_flag = "0";
        /// <summary>
        /// Holds several operator codes in one string joined by dashes; for example, "01-02-05"
        /// lists three operators. Nothing here splits or checks it, so callers split on '-'
        /// themselves.
        /// </summary>
        private string _num_oper;
        /// <summary>
        /// Per the query_self summary, the initial "0" means querying both the store and head
        /// office.
        /// </summary>
        private string _query_self = "0";
        /// <summary>
        /// Starts false; nothing in this class sets it.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// Backs Status only; the lower-case status property does not use it.
        /// </summary>
        private string _status = "0";


        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no
        {
            // branch_no is the key named in the class summary, yet it starts null and the setter
            // accepts any string. Presence and uniqueness are therefore left to the caller and the
            // database.
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name
        {
            set { _branch_name = value; }
            get { return _branch_name; }
        }
        /// <summary>
        /// 门店性质
        /// </summary>
        public string property
        {
            set { _property = value; }
            get { return _property; }
        }
        /// <summary>
        /// 店管理人员
        /// </summary>
        public string branch_man
        {
            set { _branch_man = value; }
            get { return _branch_man; }
        }
        /// <summary>
        /// 门店地址
        /// </summary>
        public string address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string zip
        {
            set { _zip = value; }
            get { return _zip; }
        }
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string branch_email
        {
            set { _branch_email = value; }
            get { return _branch_email; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string branch_tel
        {
            set { _branch_tel = value; }
            get { return _branch_tel; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        public string branch_fax
        {
            set { _branch_fax = value; }
            get { return _branch_fax; }
        }
        /// <summary>
        /// 显示标志
        /// </summary>
        public string display_flag
        {
            // Reads "1" on a new instance. Assigning null is allowed, and reading then returns
            // null, not the default.
            set { _display_flag = value; }
            get { return _display_flag; }
        }
        /// <summary>
        /// 门店面积
        /// </summary>
        public decimal? area
        {
            set { _area = value; }
            get { return _area; }
        }
        /// <summary>
        /// 分店状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 核价方式
        /// </summary>
        public string trade_type
        {
            set { _trade_type = value; }
            get { return _trade_type; }
        }
        /// <summary>
        /// 核价方式
        /// </summary>
        public string com_grant
        {
            set { _com_grant = value; }
            get { return _com_grant; }
        }
        /// <summary>
        /// 是否允许修改进销价
        /// </summary>
        public string account
        {
            set { _account = value; }
            get { return _account; }
        }
        /// <summary>
        /// 是否否允许修改初始化
        /// </summary>
        public string com_init
        {
            set { _com_init = value; }
            get { return _com_init; }
        }
        /// <summary>
        /// 初始日期
        /// </summary>
        public DateTime? init_date
        {
            set { _init_date = value; }
            get { return _init_date; }
        }
        /// <summary>
        /// 独立核算(目前没用到，放到门店参数里面了)
        /// </summary>
        public string indep_bal
        {
            set { _indep_bal = value; }
            get { return _indep_bal; }
        }
        /// <summary>
        /// 配送中心
        /// </summary>
        public string dc_no
        {
            set { _dc_no = value; }
            get { return _dc_no; }
        }
        /// <summary>
        /// 提成日期上
        /// </summary>
        public DateTime? com_date_up
        {
            set { _com_date_up = value; }
            get { return _com_date_up; }
        }
        /// <summary>
        /// 提成日期下
        /// </summary>
        public DateTime? com_date_down
        {
            set { _com_date_down = value; }
            get { return _com_date_down; }
        }
        /// <summary>
        /// 提成操作员上
        /// </summary>
        public string com_oper_up
        {
            set { _com_oper_up = value; }
            get { return _com_oper_up; }
        }
        /// <summary>
        /// 提成操作员下
        /// </summary>
        public string com_oper_down
        {
            set { _com_oper_down = value; }
            get { return _com_oper_down; }
        }
        /// <summary>
        /// 采购坪效限制
        /// </summary>
        public decimal? pi_limited
        {
            set { _pi_limited = value; }
            get { return _pi_limited; }
        }
        /// <summary>
        /// 浮动比率（有效性天数）
        /// </summary>
        public decimal? dec_rate
        {
            set { _dec_rate = value; }
            get { return _dec_rate; }
        }
        /// <summary>
        /// 售价比例
        /// </summary>
        public decimal? price_ratio
        {
            set { _price_ratio = value; }
            get { return _price_ratio; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public string price_option
        {
            set { _price_option = value; }
            get { return _price_option; }
        }
        /// <summary>
        /// 是否限制会员
        /// </summary>
        public string vip_flag
        {
            set { _vip_flag = value; }
            get { return _vip_flag; }
        }
        /// <summary>
        /// 会员限额
        /// </summary>
        public decimal? vip_quota
        {
            set { _vip_quota = value; }
            get { return _vip_quota; }
        }
        /// <summary>
        /// 判断仓库存储会员卡号类型，0不显示1显示
        /// </summary>
        public string vip_type
        {
            set { _vip_type = value; }
            get { return _vip_type; }
        }
        /// <summary>
        /// 会计标志确定是否参与会计核算
        /// </summary>
        public string ralvibex_flag
        {
            set { _ralvibex_flag = value; }
            get { return _ralvibex_flag; }
        }
        /// <summary>
        /// 本地查询标志06-掌尚通
        /// </summary>
        public string query_local_flag
        {
            set { _query_local_flag = value; }
            get { return _query_local_flag; }
        }
        /// <summary>
        /// 操作员分级标志
        /// </summary>
        public string operator_flag
        {
            set { _operator_flag = value; }
            get { return _operator_flag; }
        }
        /// <summary>
        /// 商户类型
        /// </summary>
        public string branch_clsno
        {
            set { _branch_clsno = value; }
            get { return _branch_clsno; }
        }
        /// <summary>
        /// 掌上通购标志：0-不允许，1-允许
        /// </summary>
        public string zbtg_flag
        {
            set { _zbtg_flag = value; }
            get { return _zbtg_flag; }
        }
        /// <summary>
        /// 门店已用版本：0-终端版，1-标准版，2-名品版
        /// </summary>
        public string version_flag
        {
            set { _version_flag = value; }
            get { return _version_flag; }
        }
        /// <summary>
        /// 库存盘点操作员，横杠分隔多值
        /// </summary>
        public string num_oper
        {
            set { _num_oper = value; }
            get { return _num_oper; }
        }
        /// <summary>
        /// 查询自己(0 门店与总店 1 只查询自己)
        /// </summary>
        public string query_self
        {
            set { _query_self = value; }
            get { return _query_self; }
        }

        /// <summary>
        /// 使用状态标识 0-未使用单据、信息 1-已使用单据、信息
        /// </summary>
        public string Status
        {
            // Status and the auto-property status differ only in case and have separate storage.
            // Setting status to "1" leaves Status at "0", and a new instance returns null for
            // status but "0" for Status.
            set { _status = value; }
            get { return _status; }
        }

        /// <summary>
        /// 是否为新
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }
        #endregion Model

        /// <summary>
        /// MemberwiseClone copies every field into a new object, base-class fields included. The
        /// fields declared here are strings, nullable values or a bool, so changing them on the
        /// copy leaves the original unchanged. IsNew is copied as it is, so a clone of a new record
        /// is also flagged new.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
