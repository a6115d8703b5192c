/*
 * Describes one supplier or customer record as private fields behind pass-through properties, with
 * no validation. Many fields start with defaults: display_flag "1", the other coded flags "0",
 * sale_way "A", purchase_day and po_cycle 7, check_out_day and credit_amt 0. As a result, a new
 * object already holds values for these fields, while names, addresses and numbers start null.
 * Clone returns a shallow copy, and the IsNew bool travels with it.
 */
using System;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_bd_supcust_info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class t_bd_supcust_info : BaseEntity, ICloneable
    {
        /// <summary>
        /// Starts null, like every string field here without an initializer; nothing in the class
        /// checks that it is set.
        /// </summary>
        private string _supcust_no;
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string supcust_no
        {
            set { _supcust_no = value; }
            get { return _supcust_no; }
        }

        /// <summary>
        /// Has no initializer, unlike the other flag fields, so a new record reads null here.
        /// </summary>
        private string _supcust_flag;
        /// <summary>
        /// 标志
        /// </summary>
        public string supcust_flag
        {
            set { _supcust_flag = value; }
            get { return _supcust_flag; }
        }

        private string _sup_name;
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string sup_name
        {
            set { _sup_name = value; }
            get { return _sup_name; }
        }

        private string _region_no;
        /// <summary>
        /// 区域
        /// </summary>
        public string region_no
        {
            set { _region_no = value; }
            get { return _region_no; }
        }

        private string _sup_type;
        /// <summary>
        /// 供应商类型
        /// </summary>
        public string sup_type
        {
            set { _sup_type = value; }
            get { return _sup_type; }
        }

        private string _sup_man;
        /// <summary>
        /// 联系人
        /// </summary>
        public string sup_man
        {
            set { _sup_man = value; }
            get { return _sup_man; }
        }

        private string _sup_addr;
        /// <summary>
        /// 供应商地址
        /// </summary>
        public string sup_addr
        {
            set { _sup_addr = value; }
            get { return _sup_addr; }
        }

        private string _zip;
        /// <summary>
        /// 邮编
        /// </summary>
        public string zip
        {
            set { _zip = value; }
            get { return _zip; }
        }

        private string _sup_email;
        /// <summary>
        /// 电子信箱
        /// </summary>
        public string sup_email
        {
            set { _sup_email = value; }
            get { return _sup_email; }
        }

        private string _sup_tel;
        /// <summary>
        /// 供应商电话
        /// </summary>
        public string sup_tel
        {
            set { _sup_tel = value; }
            get { return _sup_tel; }
        }

        private string _sup_fax;
        /// <summary>
        /// 传真
        /// </summary>
        public string sup_fax
        {
            set { _sup_fax = value; }
            get { return _sup_fax; }
        }

        private string _sup_acct_back;
        /// <summary>
        /// 开户银行
        /// </summary>
        public string sup_acct_back
        {
            set { _sup_acct_back = value; }
            get { return _sup_acct_back; }
        }

        private string _sup_acct_no;
        /// <summary>
        /// 银行帐号
        /// </summary>
        public string sup_acct_no
        {
            set { _sup_acct_no = value; }
            get { return _sup_acct_no; }
        }

        private string _sup_tax_no;
        /// <summary>
        /// 纳税人登记号
        /// </summary>
        public string sup_tax_no
        {
            set { _sup_tax_no = value; }
            get { return _sup_tax_no; }
        }

        /// <summary>
        /// Defaults to "1"; it is the only flag here that starts as "1" instead of "0".
        /// </summary>
        private string _display_flag = "1";
        /// <summary>
        /// 显示标志
        /// </summary>
        public string display_flag
        {
            set { _display_flag = value; }
            get { return _display_flag; }
        }

        /// <summary>
        /// Starts as "0"; the setter accepts any string, not only the two modes its comment names.
        /// </summary>
        private string _check_out_flag = "0";
        /// <summary>
        /// 对账方式（同月/下月）
        /// </summary>
        public string check_out_flag
        {
            set { _check_out_flag = value; }
            get { return _check_out_flag; }
        }

        /// <summary>
        /// Nullable with no initializer, so it reads null until set, while check_out_day and
        /// credit_amt beside it start at 0.
        /// </summary>
        private Nullable<decimal> _check_out_date;
        /// <summary>
        /// 对账日
        /// </summary>
        public Nullable<decimal> check_out_date
        {
            set { _check_out_date = value; }
            get { return _check_out_date; }
        }

        private decimal? _check_out_day = 0;
        /// <summary>
        /// 提前对帐天
        /// </summary>
        public decimal? check_out_day
        {
            set { _check_out_day = value; }
            get { return _check_out_day; }
        }

        /// <summary>
        /// Starts at 0 rather than null, so a new record reports zero credit rather than an unset
        /// value.
        /// </summary>
        private decimal? _credit_amt = 0;
        /// <summary>
        /// 授信额度
        /// </summary>
        public decimal? credit_amt
        {
            set { _credit_amt = value; }
            get { return _credit_amt; }
        }

        private string _sub_no;
        /// <summary>
        /// 付款对象
        /// </summary>
        public string sub_no
        {
            set { _sub_no = value; }
            get { return _sub_no; }
        }

        private string _pay_flag = "0";
        /// <summary>
        /// 支付方式（先款/后款）
        /// </summary>
        public string pay_flag
        {
            set { _pay_flag = value; }
            get { return _pay_flag; }
        }

        private string _order_flag = "0";
        /// <summary>
        /// 订货方式(定量/定期)
        /// </summary>
        public string order_flag
        {
            set { _order_flag = value; }
            get { return _order_flag; }
        }

        /// <summary>
        /// purchase_day and po_cycle both start at 7 but are nullable ints, so a caller can still
        /// clear them to null.
        /// </summary>
        private int? _purchase_day = 7 ;
        /// <summary>
        /// 订货天数
        /// </summary>
        public int? purchase_day
        {
            set { _purchase_day = value; }
            get { return _purchase_day; }
        }

        private int? _po_cycle = 7;
        /// <summary>
        /// 永续订单周期
        /// </summary>
        public int? po_cycle
        {
            set { _po_cycle = value; }
            get { return _po_cycle; }
        }

        private string _ralvibex_level = "0";
        /// <summary>
        /// 账户等级
        /// </summary>
        public string ralvibex_level
        {
            set { _ralvibex_level = value; }
            get { return _ralvibex_level; }
        }

        private string _reg_type = "0";
        /// <summary>
        /// 核算方式：库存核算成本核算
        /// </summary>
        public string reg_type
        {
            set { _reg_type = value; }
            get { return _reg_type; }
        }

        private string _oper_id;
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        /// <summary>
        /// Defaults to a seven-character string of "1"s; the setter keeps any string of any length.
        /// </summary>
        private string _purchase_week = "1111111";
        /// <summary>
        /// 订货星期
        /// </summary>
        public string purchase_week
        {
            set { _purchase_week = value; }
            get { return _purchase_week; }
        }

        /// <summary>
        /// Defaults to "A", a letter where the other coded fields default to digits.
        /// </summary>
        private string _sale_way = "A";
        /// <summary>
        /// 销售渠道（供应商专属）
        /// </summary>
        public string sale_way
        {
            set { _sale_way = value; }
            get { return _sale_way; }
        }

        private string _shopcard;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string shopcard
        {
            set { _shopcard = value; }
            get { return _shopcard; }
        }

        /// <summary>
        /// Non-nullable, so an unset record holds DateTime.MinValue rather than null; a test for
        /// "no date" must compare against that value.
        /// </summary>
        private DateTime _modify_date;
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime modify_date
        {
            set { _modify_date = value; }
            get { return _modify_date; }
        }

        private string _settle_branch = "0";
        /// <summary>
        /// 是否自动导入配送、销售 0 否 1 是
        /// </summary>
        public string settle_branch
        {
            set { _settle_branch = value; }
            get { return _settle_branch; }
        }

        private string _com_flag = "0";
        /// <summary>
        /// 送传标志
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        private string _mobile;
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }

        /// <summary>
        /// Non-nullable decimal with no initializer, so a new record reads 0 and an unset discount
        /// cannot be told apart from a zero one.
        /// </summary>
        private decimal _discount;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal discount
        {
            set { _discount = value; }
            get { return _discount; }
        }

        private string _trans_flag = "0";
        /// <summary>
        /// 送厨标志
        /// </summary>
        public string trans_flag
        {
            set { _trans_flag = value; }
            get { return _trans_flag; }
        }

        private string _receive_management = "0";
        /// <summary>
        /// 验收注释（0 不验收 1 自动验收）
        /// </summary>
        public string receive_management
        {
            set { _receive_management = value; }
            get { return _receive_management; }
        }

        /// <summary>
        /// branch_no and cust_type have no defaults and start null.
        /// </summary>
        private string _branch_no;
        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        private string _cust_type;
        /// <summary>
        /// 门店类型
        /// </summary>
        public string cust_type
        {
            set { _cust_type = value; }
            get { return _cust_type; }
        }

        /// <summary>
        /// Starts as "0"; the setter keeps any string, not only the two codes the comment names.
        /// </summary>
        private string _price_type = "0";
        /// <summary>
        /// 价格方式（0 零售价 1  批发价）
        /// </summary>
        public string price_type
        {
            set { _price_type = value; }
            get { return _price_type; }
        }

        /// <summary>
        /// Starts false and is copied by Clone, so a clone of a new record is also marked new.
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
        /// Returns a MemberwiseClone typed as object, so callers cast it back. Every field declared
        /// here is a string or a value type, so setting a property on the copy leaves the source
        /// unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
