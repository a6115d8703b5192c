/*
 * Holds one supplier or customer record as a mutable object whose properties pass values straight
 * to and from private fields, with no checks or conversion. Many fields start with preset codes or
 * numbers, so a newly constructed record already carries those values before any setter runs.
 * Clone returns a field-by-field copy of the whole object, including the IsNew marker. The
 * [Serializable] attribute lets runtime serialization write out the same fields.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;
using System.Xml.Serialization;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// 供应商（Supplier）/客户（Customer）资料
    /// </summary>
    [Serializable()]
    public class t_bd_supcust_info : BaseEntity, ICloneable
    {
        #region Model
        /// <summary>
        /// Fields with no initializer start at the language default. That is null for the strings
        /// and for the nullable numbers, so callers must handle a null code, name or contact value
        /// on a fresh record.
        /// </summary>
        private string _supcust_no;
        private string _supcust_flag;
        private string _sup_name;
        private string _region_no;
        private string _sup_type;
        private string _sup_man;
        private string _sup_addr;
        private string _zip;
        private string _sup_email;
        private string _sup_tel;
        private string _sup_fax;
        private string _sup_acct_back;
        private string _sup_acct_no;
        private string _sup_tax_no;
        /// <summary>
        /// Flag-style values are kept as short strings rather than numbers or enums. The
        /// initializers set "1" for display_flag and "0" for check_out_flag, and the setters accept
        /// any other string as well.
        /// </summary>
        private string _display_flag="1";
        private string _check_out_flag="0";
        /// <summary>
        /// Nullable with no initializer, so a fresh record has no settlement date (null), while
        /// check_out_day and credit_amt below start at 0. Code that reads these must tell null
        /// apart from zero.
        /// </summary>
        private decimal? _check_out_date;
        private decimal? _check_out_day=(decimal)0M;
        private decimal? _credit_amt=(decimal)0M;
        private string _sub_no;
        private string _pay_flag="0";
        private string _order_flag="0";
        /// <summary>
        /// Both purchase_day and po_cycle default to 7 but stay nullable, so a caller can still
        /// clear them to null after construction.
        /// </summary>
        private int? _purchase_day=(int)7;
        private int? _po_cycle=(int)7;
        private string _ralvibex_level="0";
        private string _reg_type="0";
        private string _oper_id;
        /// <summary>
        /// Defaults to a string of seven '1' characters, and sale_way defaults to "A". The setters
        /// store whatever string they are given without checking its length or content.
        /// </summary>
        private string _purchase_week = "1111111";
        private string _sale_way = "A";
        private string _shopcard;
        /// <summary>
        /// A plain DateTime, not nullable, so a record whose date was never set reports
        /// DateTime.MinValue here rather than null.
        /// </summary>
        private DateTime _modify_date;
        private string _settle_branch = "0";
        private string _com_flag = "0";
        private string _mobile;
        /// <summary>
        /// Not nullable and not initialized, so discount is 0 until it is set. Unlike the nullable
        /// amounts above, it can never hold null.
        /// </summary>
        private decimal _discount;
        private string _trans_flag ="0";
        private string _vip_card_id;
        private string _memo;
        private string _receive_management = "0";
        private string _mbranch_no;
        private string _use_way = "0";
        /// <summary>
        /// Defaults to false, and only the IsNew setter changes it, so the code that creates or
        /// loads a record decides when to mark it as new.
        /// </summary>
        private bool _isNew = false;

        /// <summary>
        /// 供应商/客户编码
        /// </summary>
        public string supcust_no
        {
            set { _supcust_no = value; }
            get { return _supcust_no; }
        }
        /// <summary>
        /// 供应商/客户类型（0供应商1部门2客户）
        /// </summary>
        public string supcust_flag
        {
            // Any string is stored as given. The codes 0, 1 and 2 named in the summary are not
            // enforced here.
            set { _supcust_flag = value; }
            get { return _supcust_flag; }
        }
        /// <summary>
        /// 供应商/客户名称
        /// </summary>
        public string sup_name
        {
            set { _sup_name = value; }
            get { return _sup_name; }
        }
        /// <summary>
        /// 地区编码
        /// </summary>
        public string region_no
        {
            set { _region_no = value; }
            get { return _region_no; }
        }
        /// <summary>
        /// 性质0有限责任公司1国营企业2私营企业3合资企业4合作企业5部门6客户A加盟商B普通门店F分公司
        /// </summary>
        public string sup_type
        {
            set { _sup_type = value; }
            get { return _sup_type; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string sup_man
        {
            set { _sup_man = value; }
            get { return _sup_man; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string sup_addr
        {
            set { _sup_addr = value; }
            get { return _sup_addr; }
        }
        /// <summary>
        /// 邮编
        /// </summary>
        public string zip
        {
            set { _zip = value; }
            get { return _zip; }
        }
        /// <summary>
        /// E-mail
        /// </summary>
        public string sup_email
        {
            set { _sup_email = value; }
            get { return _sup_email; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string sup_tel
        {
            set { _sup_tel = value; }
            get { return _sup_tel; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        public string sup_fax
        {
            set { _sup_fax = value; }
            get { return _sup_fax; }
        }
        /// <summary>
        /// 银行账号
        /// </summary>
        public string sup_acct_back
        {
            set { _sup_acct_back = value; }
            get { return _sup_acct_back; }
        }
        /// <summary>
        /// 银行户号
        /// </summary>
        public string sup_acct_no
        {
            set { _sup_acct_no = value; }
            get { return _sup_acct_no; }
        }
        /// <summary>
        /// 税号
        /// </summary>
        public string sup_tax_no
        {
            set { _sup_tax_no = value; }
            get { return _sup_tax_no; }
        }
        /// <summary>
        /// 是否有表格
        /// </summary>
        public string display_flag
        {
            set { _display_flag = value; }
            get { return _display_flag; }
        }
        /// <summary>
        /// 是否结帐0否1是
        /// </summary>
        public string check_out_flag
        {
            set { _check_out_flag = value; }
            get { return _check_out_flag; }
        }
        /// <summary>
        /// 结帐日期
        /// </summary>
        public decimal? check_out_date
        {
            // A null passed in is kept as null. No default date is substituted.
            set { _check_out_date = value; }
            get { return _check_out_date; }
        }
        /// <summary>
        /// 结帐天数
        /// </summary>
        public decimal? check_out_day
        {
            set { _check_out_day = value; }
            get { return _check_out_day; }
        }
        /// <summary>
        /// 信用额度
        /// </summary>
        public decimal? credit_amt
        {
            set { _credit_amt = value; }
            get { return _credit_amt; }
        }
        /// <summary>
        /// 供应商大类
        /// </summary>
        public string sub_no
        {
            set { _sub_no = value; }
            get { return _sub_no; }
        }
        /// <summary>
        /// 账款类型0定点结款1依进货天数
        /// </summary>
        public string pay_flag
        {
            set { _pay_flag = value; }
            get { return _pay_flag; }
        }
        /// <summary>
        /// 订货类型0一般订货1定期订货
        /// </summary>
        public string order_flag
        {
            set { _order_flag = value; }
            get { return _order_flag; }
        }
        /// <summary>
        /// 进货天数
        /// </summary>
        public int? purchase_day
        {
            set { _purchase_day = value; }
            get { return _purchase_day; }
        }
        /// <summary>
        /// 订货周期
        /// </summary>
        public int? po_cycle
        {
            set { _po_cycle = value; }
            get { return _po_cycle; }
        }
        /// <summary>
        /// 账款级别0现结1月结2半月结3旬结
        /// </summary>
        public string ralvibex_level
        {
            set { _ralvibex_level = value; }
            get { return _ralvibex_level; }
        }
        /// <summary>
        /// 登记类型0发出POS调整表1发出POS要货表2发出POS采购表3发出POS退货表4发出POS配货表
        /// </summary>
        public string reg_type
        {
            set { _reg_type = value; }
            get { return _reg_type; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 送货期
        /// </summary>
        public string purchase_week
        {
            set { _purchase_week = value; }
            get { return _purchase_week; }
        }
        /// <summary>
        /// 交易方式A自营B联营C代销J经销
        /// </summary>
        public string sale_way
        {
            set { _sale_way = value; }
            get { return _sale_way; }
        }
        /// <summary>
        /// 是否发卡
        /// </summary>
        public string shopcard
        {
            set { _shopcard = value; }
            get { return _shopcard; }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime modify_date
        {
            set { _modify_date = value; }
            get { return _modify_date; }
        }
        /// <summary>
        /// 从属部门
        /// </summary>
        public string settle_branch
        {
            set { _settle_branch = value; }
            get { return _settle_branch; }
        }
        /// <summary>
        /// 是否合并单发货0否1是
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 调运状态(0未调运,1调运中,2已调运,3调运出错)
        /// </summary>
        public string trans_flag
        {
            // Starts at "0" from its field initializer. The setter also accepts codes outside
            // those listed in the summary.
            set { _trans_flag = value; }
            get { return _trans_flag; }
        }
        /// <summary>
        /// Vipc卡号
        /// </summary>
        public string vip_card_id
        {
            set { _vip_card_id = value; }
            get { return _vip_card_id; }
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
        /// 库管员(0没有库管员的概念1有库管员的概念)
        /// </summary>
        public string receive_management
        {
            set { _receive_management = value; }
            get { return _receive_management; }
        }
        /// <summary>
        /// 分公司编码
        /// </summary>
        public string mbranch_no
        {
            set { _mbranch_no = value; }
            get { return _mbranch_no; }
        }
        /// <summary>
        /// 下单方式(0、WEB，1、WAP)
        /// </summary>
        public string use_way
        {
            set { _use_way = value; }
            get { return _use_way; }
        }

        //标识符，当前操作的Model，是否是新加入的
        public bool IsNew
        {
            // The flag is an ordinary field, so Clone copies it along with everything else.
            // Runtime serialization under [Serializable] writes it out too, since it is not
            // excluded.
            set { _isNew = value; }
            get { return _isNew; }
        }

        /// <summary>
        /// Declared to return object to satisfy ICloneable, so callers cast the result back to
        /// t_bd_supcust_info before using its properties.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone creates a new instance and copies each field's value without running
            // constructors or field initializers. The fields declared in this class hold strings,
            // value types and a bool, so afterwards the copy and the original can change these
            // independently. For example, setting sup_name on the copy replaces only the copy's
            // reference, and the original keeps its name.
            return this.MemberwiseClone();
        }

        #endregion Model
    }
}
