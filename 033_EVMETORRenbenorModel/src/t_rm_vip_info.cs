/*
 * Holds one member card record: card identifiers and type, personal and contact details, validity
 * and stored-value dates, point and spending totals, and a block of client-side figures such as
 * balances, discount and delivery settings. Every property is a plain field accessor, so no value
 * is derived from another and no range is checked. Many strings start empty and some start with
 * fixed codes. Nullable numbers and dates keep a missing value apart from zero. Clone copies all
 * fields, and since they are value types or strings, the copy changes independently of the source.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_rm_vip_infoModel实体类
	/// </summary>
	[Serializable]
    public class t_rm_vip_info:BaseEntity,ICloneable
	{
		/// <summary>
		/// Most string fields start as string.Empty, so a new record reads empty text rather than
		/// null. The exceptions start null: _pass, _com_flag, _photo, _source_card_id, the two
		/// address backups, the ten annex properties, _picture_type, the make and issue operator
		/// ids, _is_makecard and the client-side strings.
		/// </summary>
		private string _card_id=string.Empty;
		private string _card_no=string.Empty;
		private string _card_type=string.Empty;
		private string _vip_name=string.Empty;
		/// <summary>
		/// _vip_sex defaults to "女" and _marriage to "未婚". A record saved without setting them
		/// keeps those values rather than empty text.
		/// </summary>
		private string _vip_sex="女";
		private string _vip_add=string.Empty;
		private string _vip_zip=string.Empty;
		private string _vip_tel=string.Empty;
		private string _vip_email=string.Empty;
		private decimal _vip_tax;
		private string _card_status=string.Empty;
		private string _oper_id=string.Empty;
		/// <summary>
		/// _oper_date and _vip_start_date are nullable, but _vip_end_date is not, so an unset end
		/// date reads as DateTime.MinValue instead of null. Code that compares dates has to treat
		/// that value as unset.
		/// </summary>
		private DateTime? _oper_date;
		private DateTime? _vip_start_date;
		private DateTime _vip_end_date;
		/// <summary>
		/// _use_num, _save_amt, _consum_amt, _consum_count and _item_amt start at 0, not null, so a
		/// new card reports zero totals.
		/// </summary>
		private int? _use_num=0;
		private DateTime? _birthday;
		private string _social_id=string.Empty;
		private decimal? _save_amt=0;
		/// <summary>
		/// _residual_amt is a string starting as "0", unlike the decimal totals around it.
		/// Arithmetic on it needs a parse first, and the setter accepts text that is not a number.
		/// </summary>
		private string _residual_amt="0";
		private decimal? _consum_amt=0;
		private int? _consum_count=0;
		private string _company=string.Empty;
		private string _duty=string.Empty;
		private string _degree=string.Empty;
		private string _mobile=string.Empty;
		private string _homeplace=string.Empty;
		private string _reg_place=string.Empty;
		private string _live_place=string.Empty;
		private string _marriage="未婚";
		private string _salary_level=string.Empty;
		private string _nation=string.Empty;
		/// <summary>
		/// _height and _weight start null, so an unset measurement reads null rather than 0.
		/// </summary>
		private decimal? _height;
		private decimal? _weight;
		private string _blood_type=string.Empty;
		private string _favor=string.Empty;
		/// <summary>
		/// These three point counts are plain decimals starting at 0, and each is stored exactly as
		/// assigned. Setting ralvibex_num or dec_num does not change now_ralvibex_num, so callers keep the
		/// three consistent themselves.
		/// </summary>
		private decimal _now_ralvibex_num=0;
		private decimal _ralvibex_num=0;
		private decimal _dec_num=0;
		private string _pass;
		/// <summary>
		/// No setter touches _modify_date. Changing other properties leaves it as it was, so
		/// callers set it when they edit a record.
		/// </summary>
		private DateTime? _modify_date;
		private string _com_flag;
		private string _photo;
		private string _memo=string.Empty;
		/// <summary>
		/// _father_card starts empty, and any value is stored as given, including the card's own
		/// card_id.
		/// </summary>
		private string _father_card=string.Empty;
		private decimal? _item_amt=0;
		private string _branch_no=string.Empty;
		private DateTime? _sav_start_date;
		private DateTime? _sav_end_date;
		private string _source_card_id;
		private string _vip_add1;
		private string _vip_add2;
		private string _annex_property1;
		private string _annex_property2;
		private string _annex_property3;
		private string _annex_property4;
		private string _annex_property5;
		private string _annex_property6;
		private string _annex_property7;
		private string _annex_property8;
		private string _annex_property9;
		private string _annex_property10;
		private string _picture_type;
		private DateTime? _vip_spec_date1;
		private DateTime? _vip_spec_date2;
		private DateTime? _vip_spec_date3;
		/// <summary>
		/// These code strings start with fixed values: _bth_flag "0", _vip_credentials "1",
		/// _vip_work "8" and _vip_intent "2". A record that never sets them keeps those codes.
		/// </summary>
		private string _bth_flag="0";
		private string _vip_credentials="1";
		private string _vip_work="8";
		private string _vip_intent="2";
		private string _pur_hobbies=string.Empty;
		private string _characteristics=string.Empty;
		private string _vip_trade=string.Empty;
		private string _vip_rem=string.Empty;
		private string _oper_id_make;
		private DateTime? _oper_date_make;
		private DateTime? _oper_date_gi;
		private string _oper_id_gi;
		private string _is_makecard;
		/// <summary>
		/// _ralvibex_flag and _saving_flag both start as "0". The class never reads them itself, so
		/// any effect they have lies with callers.
		/// </summary>
		private string _ralvibex_flag="0";
		private string _saving_flag="0";
		/// <summary>
		/// _isNew starts false, so a freshly built record reports IsNew as false until a caller
		/// sets it.
		/// </summary>
		private bool _isNew;
	    /// <summary>
	    /// The client-side fields start at their type defaults: the plain decimals and _price_type
	    /// at 0, and the nullable numbers, nullable dates and strings at null.
	    /// </summary>
	    private decimal _remain_amt;
        private decimal _last_remain_amt;
        private string _type_name;
        private string _sale_way;
        private decimal _discount;
        private decimal _ralvibex_amt;
        private decimal _sale_amt;
        private decimal? _limit_times;
        private string _ic_type;
        private int _price_type;
        private string _item_flag;
        private decimal? _update_ralvibex;
        private decimal? _update_amt;
        private decimal _send_amt;
        private DateTime? _send_start_date;
        private DateTime? _send_end_date;
		
		/// <summary>
		/// 卡号
		/// </summary>		
		public string card_id
		{
			// Any string is stored here, including null, and it replaces the empty default.
			set{ _card_id=value;}
			get{return _card_id;}
		}
		/// <summary>
		/// 卡内码
		/// </summary>		
		public string card_no
		{
			// card_id and card_no are separate strings, and setting one does not update the other.
			set{ _card_no=value;}
			get{return _card_no;}
		}
		/// <summary>
		/// 卡类别
		/// </summary>		
		public string card_type
		{
			set{ _card_type=value;}
			get{return _card_type;}
		}
		/// <summary>
		/// 会员姓名
		/// </summary>		
		public string vip_name
		{
			set{ _vip_name=value;}
			get{return _vip_name;}
		}
		/// <summary>
		/// 性别
		/// </summary>		
		public string vip_sex
		{
			set{ _vip_sex=value;}
			get{return _vip_sex;}
		}
		/// <summary>
		/// 会员地址
		/// </summary>		
		public string vip_add
		{
			set{ _vip_add=value;}
			get{return _vip_add;}
		}
		/// <summary>
		/// 邮政编码
		/// </summary>		
		public string vip_zip
		{
			set{ _vip_zip=value;}
			get{return _vip_zip;}
		}
		/// <summary>
		/// 办公电话
		/// </summary>		
		public string vip_tel
		{
			set{ _vip_tel=value;}
			get{return _vip_tel;}
		}
		/// <summary>
		/// 电子邮件
		/// </summary>		
		public string vip_email
		{
			set{ _vip_email=value;}
			get{return _vip_email;}
		}
		/// <summary>
		/// MSN
		/// </summary>		
		public decimal vip_tax
		{
			set{ _vip_tax=value;}
			get{return _vip_tax;}
		}
		/// <summary>
		/// 卡状态
		/// </summary>		
		public string card_status
		{
			set{ _card_status=value;}
			get{return _card_status;}
		}
		/// <summary>
		/// 操作员
		/// </summary>		
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 操作日期
		/// </summary>		
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 有效日期
		/// </summary>		
		public DateTime? vip_start_date
		{
			set{ _vip_start_date=value;}
			get{return _vip_start_date;}
		}
		/// <summary>
		/// 发卡日期
		/// </summary>		
		public DateTime vip_end_date
		{
			set{ _vip_end_date=value;}
			get{return _vip_end_date;}
		}
		/// <summary>
		/// 使用次数
		/// </summary>		
		public int? use_num
		{
			// use_num is never incremented by this class. Callers raise it themselves, and null is
			// accepted.
			set{ _use_num=value;}
			get{return _use_num;}
		}
		/// <summary>
		/// 出生日期
		/// </summary>		
		public DateTime? birthday
		{
			set{ _birthday=value;}
			get{return _birthday;}
		}
		/// <summary>
		/// 身份证号码
		/// </summary>		
		public string social_id
		{
			set{ _social_id=value;}
			get{return _social_id;}
		}
		/// <summary>
		/// 已储蓄积分
		/// </summary>		
		public decimal? save_amt
		{
			set{ _save_amt=value;}
			get{return _save_amt;}
		}
		/// <summary>
		/// 积分储蓄剩余金额
		/// </summary>		
		public string residual_amt
		{
			// Text is stored as given, so a value such as "12.50" stays a string and is not
			// checked against save_amt.
			set{ _residual_amt=value;}
			get{return _residual_amt;}
		}
		/// <summary>
		/// 消费积分
		/// </summary>		
		public decimal? consum_amt
		{
			set{ _consum_amt=value;}
			get{return _consum_amt;}
		}
		/// <summary>
		/// 消费次数
		/// </summary>		
		public int? consum_count
		{
			// consum_count and consum_amt change only through their own setters; no other property
			// updates them.
			set{ _consum_count=value;}
			get{return _consum_count;}
		}
		/// <summary>
		/// 工作单位
		/// </summary>		
		public string company
		{
			set{ _company=value;}
			get{return _company;}
		}
		/// <summary>
		/// 职业
		/// </summary>		
		public string duty
		{
			set{ _duty=value;}
			get{return _duty;}
		}
		/// <summary>
		/// 文化程度
		/// </summary>		
		public string degree
		{
			set{ _degree=value;}
			get{return _degree;}
		}
		/// <summary>
		/// 手机
		/// </summary>		
		public string mobile
		{
			set{ _mobile=value;}
			get{return _mobile;}
		}
		/// <summary>
		/// 籍贯
		/// </summary>		
		public string homeplace
		{
			set{ _homeplace=value;}
			get{return _homeplace;}
		}
		/// <summary>
		/// 户口所在地
		/// </summary>		
		public string reg_place
		{
			set{ _reg_place=value;}
			get{return _reg_place;}
		}
		/// <summary>
		/// 现行住址
		/// </summary>		
		public string live_place
		{
			set{ _live_place=value;}
			get{return _live_place;}
		}
		/// <summary>
		/// 婚否
		/// </summary>		
		public string marriage
		{
			set{ _marriage=value;}
			get{return _marriage;}
		}
		/// <summary>
		/// 收入等级
		/// </summary>		
		public string salary_level
		{
			set{ _salary_level=value;}
			get{return _salary_level;}
		}
		/// <summary>
		/// 民族
		/// </summary>		
		public string nation
		{
			set{ _nation=value;}
			get{return _nation;}
		}
		/// <summary>
		/// 身高
		/// </summary>		
		public decimal? height
		{
			set{ _height=value;}
			get{return _height;}
		}
		/// <summary>
		/// 体重
		/// </summary>		
		public decimal? weight
		{
			set{ _weight=value;}
			get{return _weight;}
		}
		/// <summary>
		/// 血型
		/// </summary>		
		public string blood_type
		{
			set{ _blood_type=value;}
			get{return _blood_type;}
		}
		/// <summary>
		/// 喜好
		/// </summary>		
		public string favor
		{
			set{ _favor=value;}
			get{return _favor;}
		}
		/// <summary>
		/// 当前积数
		/// </summary>		
		public decimal now_ralvibex_num
		{
			// Assigning 100 here leaves ralvibex_num and dec_num unchanged. A caller moving the
			// current count from 100 to 120 must set ralvibex_num in a separate assignment if that
			// total should change too.
			set{ _now_ralvibex_num=value;}
			get{return _now_ralvibex_num;}
		}
		/// <summary>
		/// 累计积数
		/// </summary>		
		public decimal ralvibex_num
		{
			set{ _ralvibex_num=value;}
			get{return _ralvibex_num;}
		}
		/// <summary>
		/// 使用积数
		/// </summary>		
		public decimal dec_num
		{
			// dec_num is not subtracted from now_ralvibex_num. Setting it to 30 while the current
			// count is 100 leaves the current count at 100.
			set{ _dec_num=value;}
			get{return _dec_num;}
		}
		/// <summary>
		/// 卡密码
		/// </summary>		
		public string pass
		{
			set{ _pass=value;}
			get{return _pass;}
		}
		/// <summary>
		/// 最后操作日期
		/// </summary>		
		public DateTime? modify_date
		{
			set{ _modify_date=value;}
			get{return _modify_date;}
		}
		/// <summary>
		/// 通信表识
		/// </summary>		
		public string com_flag
		{
			// com_flag starts null here, unlike the sale flow line's com_flag, which starts as
			// "0".
			set{ _com_flag=value;}
			get{return _com_flag;}
		}
		/// <summary>
		/// 会员相片
		/// </summary>		
		public string photo
		{
			set{ _photo=value;}
			get{return _photo;}
		}
		/// <summary>
		/// 备注
		/// </summary>		
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		/// <summary>
		/// 父卡卡号
		/// </summary>		
		public string father_card
		{
			set{ _father_card=value;}
			get{return _father_card;}
		}
		/// <summary>
		/// 消费累计金额
		/// </summary>		
		public decimal? item_amt
		{
			// item_amt starts at 0, but assigning null stores null, so readers must handle both.
			set{ _item_amt=value;}
			get{return _item_amt;}
		}
		/// <summary>
		/// 所属柜组
		/// </summary>		
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 储值卡启用日期
		/// </summary>		
		public DateTime? sav_start_date
		{
			// No order is enforced between sav_start_date and sav_end_date, so a start after the
			// end is stored unchanged.
			set{ _sav_start_date=value;}
			get{return _sav_start_date;}
		}
		/// <summary>
		/// 储值卡停用日期
		/// </summary>		
		public DateTime? sav_end_date
		{
			set{ _sav_end_date=value;}
			get{return _sav_end_date;}
		}
		/// <summary>
		/// 会员推荐人
		/// </summary>		
		public string source_card_id
		{
			set{ _source_card_id=value;}
			get{return _source_card_id;}
		}
		/// <summary>
		/// 备份本人地址1
		/// </summary>		
		public string vip_add1
		{
			set{ _vip_add1=value;}
			get{return _vip_add1;}
		}
		/// <summary>
		/// 备份本人地址2
		/// </summary>		
		public string vip_add2
		{
			set{ _vip_add2=value;}
			get{return _vip_add2;}
		}
		/// <summary>
		/// 附加属性1
		/// </summary>		
		public string annex_property1
		{
			// The ten annex properties and the three spec dates have no defaults, so they all read
			// null until assigned.
			set{ _annex_property1=value;}
			get{return _annex_property1;}
		}
		/// <summary>
		/// 附加属性2
		/// </summary>		
		public string annex_property2
		{
			set{ _annex_property2=value;}
			get{return _annex_property2;}
		}
		/// <summary>
		/// 附加属性3
		/// </summary>		
		public string annex_property3
		{
			set{ _annex_property3=value;}
			get{return _annex_property3;}
		}
		/// <summary>
		/// 附加属性4
		/// </summary>		
		public string annex_property4
		{
			set{ _annex_property4=value;}
			get{return _annex_property4;}
		}
		/// <summary>
		/// 附加属性5
		/// </summary>		
		public string annex_property5
		{
			set{ _annex_property5=value;}
			get{return _annex_property5;}
		}
		/// <summary>
		/// 附加属性6
		/// </summary>		
		public string annex_property6
		{
			set{ _annex_property6=value;}
			get{return _annex_property6;}
		}
		/// <summary>
		/// 附加属性7
		/// </summary>		
		public string annex_property7
		{
			set{ _annex_property7=value;}
			get{return _annex_property7;}
		}
		/// <summary>
		/// 附加属性8
		/// </summary>		
		public string annex_property8
		{
			set{ _annex_property8=value;}
			get{return _annex_property8;}
		}
		/// <summary>
		/// 附加属性9
		/// </summary>		
		public string annex_property9
		{
			set{ _annex_property9=value;}
			get{return _annex_property9;}
		}
		/// <summary>
		/// 附加属性10
		/// </summary>		
		public string annex_property10
		{
			set{ _annex_property10=value;}
			get{return _annex_property10;}
		}
		/// <summary>
		/// 图片类型
		/// </summary>		
		public string picture_type
		{
			set{ _picture_type=value;}
			get{return _picture_type;}
		}
		/// <summary>
		/// 附加日期1
		/// </summary>		
		public DateTime? vip_spec_date1
		{
			set{ _vip_spec_date1=value;}
			get{return _vip_spec_date1;}
		}
		/// <summary>
		/// 附加日期2
		/// </summary>		
		public DateTime? vip_spec_date2
		{
			set{ _vip_spec_date2=value;}
			get{return _vip_spec_date2;}
		}
		/// <summary>
		/// 附加日期3
		/// </summary>		
		public DateTime? vip_spec_date3
		{
			set{ _vip_spec_date3=value;}
			get{return _vip_spec_date3;}
		}
		/// <summary>
		/// 期初停用标志
		/// </summary>		
		public string bth_flag
		{
			set{ _bth_flag=value;}
			get{return _bth_flag;}
		}
		/// <summary>
		/// 证件种类
		/// </summary>		
		public string vip_credentials
		{
			set{ _vip_credentials=value;}
			get{return _vip_credentials;}
		}
		/// <summary>
		/// 从事职业
		/// </summary>		
		public string vip_work
		{
			set{ _vip_work=value;}
			get{return _vip_work;}
		}
		/// <summary>
		/// 入会意图
		/// </summary>		
		public string vip_intent
		{
			set{ _vip_intent=value;}
			get{return _vip_intent;}
		}
		/// <summary>
		/// 购物偏好
		/// </summary>		
		public string pur_hobbies
		{
			set{ _pur_hobbies=value;}
			get{return _pur_hobbies;}
		}
		/// <summary>
		/// 人员特征
		/// </summary>		
		public string characteristics
		{
			set{ _characteristics=value;}
			get{return _characteristics;}
		}
		/// <summary>
		/// 交易顾客的类型
		/// </summary>		
		public string vip_trade
		{
			set{ _vip_trade=value;}
			get{return _vip_trade;}
		}
		/// <summary>
		/// 备注说明
		/// </summary>		
		public string vip_rem
		{
			set{ _vip_rem=value;}
			get{return _vip_rem;}
		}
		/// <summary>
		/// 制卡人
		/// </summary>		
		public string oper_id_make
		{
			// The make and issue operator fields and their dates are set independently. Nothing
			// requires is_makecard to agree with whether oper_date_make has a value.
			set{ _oper_id_make=value;}
			get{return _oper_id_make;}
		}
		/// <summary>
		/// 制卡日期
		/// </summary>		
		public DateTime? oper_date_make
		{
			set{ _oper_date_make=value;}
			get{return _oper_date_make;}
		}
		/// <summary>
		/// 发卡日期
		/// </summary>		
		public DateTime? oper_date_gi
		{
			set{ _oper_date_gi=value;}
			get{return _oper_date_gi;}
		}
		/// <summary>
		/// 发卡人
		/// </summary>		
		public string oper_id_gi
		{
			set{ _oper_id_gi=value;}
			get{return _oper_id_gi;}
		}
		/// <summary>
		/// 是否制卡
		/// </summary>		
		public string is_makecard
		{
			set{ _is_makecard=value;}
			get{return _is_makecard;}
		}
		/// <summary>
		/// 是否积数可抵扣
		/// </summary>		
		public string ralvibex_flag
		{
			set{ _ralvibex_flag=value;}
			get{return _ralvibex_flag;}
		}
		/// <summary>
		/// 可否存取标志
		/// </summary>		
		public string saving_flag
		{
			set{ _saving_flag=value;}
			get{return _saving_flag;}
		}

        public bool IsNew
        {
			get{ return _isNew;}
			set{ _isNew=value;}
		}

        #region 扩展的属性(客户端相关)
        /// <summary>
        /// 卡余额(本次消费)
        /// </summary>
        public Decimal remain_amt
        {
            // remain_amt and last_remain_amt are independent. Setting remain_amt does not move the
            // old value into last_remain_amt, so a caller tracking both assigns each one.
            get{ return _remain_amt;}
            set{ _remain_amt = value;}
        }
        /// <summary>
        /// 卡上月金额(上次消费)
        /// </summary>
        public decimal last_remain_amt
        {
            get{ return _last_remain_amt;}
            set{ _last_remain_amt = value;}
        }
        /// <summary>
        /// 卡名
        /// </summary>
        public string type_name
        {
            get{ return _type_name;}
            set{ _type_name = value;}
        }
        /// <summary>
        /// 卡的销售方式
        /// </summary>
        public string sale_way
        {
            get{ return _sale_way;}
            set{ _sale_way = value;}
        }
        /// <summary>
        /// 折扣比例
        /// </summary>
        public decimal discount
        {
            // discount has no range check, so any decimal, including a negative one, is kept.
            get{ return _discount;}
            set{ _discount = value;}
        }
        /// <summary>
        /// 积数(可用积数,可抵扣积数)
        /// </summary>
        public decimal ralvibex_amt
        {
            // ralvibex_amt is separate from now_ralvibex_num, and neither setter updates the
            // other.
            get{ return _ralvibex_amt;}
            set{ _ralvibex_amt = value;}
        }
        /// <summary>
        /// 卡销售金额
        /// </summary>
        public decimal sale_amt
        {
            // sale_amt is independent of discount and remain_amt, and nothing recomputes it when
            // they change.
            get{ return _sale_amt;}
            set{ _sale_amt = value;}
        }
        /// <summary>
        /// 本年度累计积分限额
        /// </summary>
        public decimal? limit_times
        {
            // limit_times starts null, which is distinct from a stored limit of 0.
            get{ return _limit_times;}
            set{ _limit_times = value;}
        }
        /// <summary>
        /// IC卡类型(1:JAVACARD)
        /// </summary>
        public string ic_type
        {
            get{ return _ic_type;}
            set{ _ic_type = value;}
        }
        /// <summary>
        /// MIS专属字段-价格是否分档
        /// </summary>
        public int price_type
        {
            get{ return _price_type;}
            set{ _price_type = value;}
        }
        /// <summary>
        /// 商品指定标记
        /// </summary>
        public string item_flag
        {
            get { return _item_flag; }
            set { _item_flag = value; }
        }

        /// <summary>
		/// 卡的结积累积额数
        /// </summary>
        public decimal? update_ralvibex
        {
            // update_ralvibex and update_amt are nullable and start null, unlike the plain decimal
            // client fields, which start at 0.
            get { return _update_ralvibex; }
            set { _update_ralvibex = value; }
        }

        /// <summary>
		/// 卡上年消费金额
        /// </summary>
        public decimal? update_amt
        {
            get { return _update_amt; }
            set { _update_amt = value; }
        }

        /// <summary>
        /// 送货发生金额
        /// </summary>
        public decimal send_amt
        {
            // send_amt is a non-nullable decimal starting at 0, while its two dates start null. A
            // record can therefore report a 0 amount with no delivery window.
            get { return _send_amt; }
            set { _send_amt = value; }
        }

        /// <summary>
        /// 从何时开始送货
        /// </summary>
        public DateTime? send_start_date
        {
            get { return _send_start_date; }
            set { _send_start_date = value; }
        }

        /// <summary>
        /// 送货何时终止
        /// </summary>
        public DateTime? send_end_date
        {
            // No ordering is enforced between send_start_date and send_end_date.
            get { return _send_end_date; }
            set { _send_end_date = value; }
        }
        #endregion

        public object Clone()
        {
            // All fields are value types or strings, so this shallow copy can be edited without
            // touching the source record. IsNew is copied as well.
            return this.MemberwiseClone();
        }
	}
}
