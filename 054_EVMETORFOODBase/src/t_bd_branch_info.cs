/*
 * Holds one store record as a serializable set of fields, using nullable decimals and dates so an
 * unset value stays null instead of zero. Properties are plain get/set pairs with no validation.
 * Several flag fields start with string defaults, and Clone returns a shallow memberwise copy.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 门店表
    /// </summary>
	[Serializable]
	public class t_bd_branch_info : ICloneable
	{
		#region Model
		/// <summary>
		/// Every string field without an initializer starts null; nothing in this class fills them.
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
		/// display_flag defaults to "1"; the flags are strings, so "1" and "0" are text values, not
		/// booleans.
		/// </summary>
		private string _display_flag="1";
		private decimal? _area;
		/// <summary>
		/// trade_type defaults to "1", which its property comment lists as supermarket.
		/// </summary>
		private string _trade_type="1";
		private string _com_grant="1";
		/// <summary>
		/// account defaults to "0", which its property comment lists as self-operated.
		/// </summary>
		private string _account="0";
		private string _com_init="0";
		private DateTime? _init_date;
		private string _indep_bal="0";
		private string _dc_no;
		private DateTime? _com_date_up;
		private DateTime? _com_date_down;
		private string _com_oper_up;
		private string _com_oper_down;
		private decimal? _pi_limited;
		/// <summary>
		/// dec_rate is the only decimal? with a default, so it reads as 0 rather than null when
		/// never set.
		/// </summary>
		private decimal? _dec_rate=0;
		private decimal? _price_ratio;
		private string _price_option;
		private string _vip_flag;
		private decimal? _vip_quota;
		private string _vip_type="0";
		private string _ralvibex_flag="0";
		private string _query_local_flag="0";
		private string _operator_flag="0";
		private string _zbtg_flag="0";
		private string _version_flag="0";
		private string _branch_clsno;
		/// <summary>
		/// 门店编码
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 门店名称
		/// </summary>
		public string branch_name
		{
			set{ _branch_name=value;}
			get{return _branch_name;}
		}
		/// <summary>
		/// 门店性质1自营，供应商2，加盟店3，其他4
		/// </summary>
		public string property
		{
			// property has no default, and the setter does not enforce the values 1 to 4 listed in
			// its comment.
			set{ _property=value;}
			get{return _property;}
		}
		/// <summary>
		/// 负责人
		/// </summary>
		public string branch_man
		{
			set{ _branch_man=value;}
			get{return _branch_man;}
		}
		/// <summary>
		/// 地址
		/// </summary>
		public string address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// 邮编
		/// </summary>
		public string zip
		{
			set{ _zip=value;}
			get{return _zip;}
		}
		/// <summary>
		/// EMAIL
		/// </summary>
		public string branch_email
		{
			set{ _branch_email=value;}
			get{return _branch_email;}
		}
		/// <summary>
		/// 电话
		/// </summary>
		public string branch_tel
		{
			set{ _branch_tel=value;}
			get{return _branch_tel;}
		}
		/// <summary>
		/// 传真
		/// </summary>
		public string branch_fax
		{
			set{ _branch_fax=value;}
			get{return _branch_fax;}
		}
		/// <summary>
		/// 显示
		/// </summary>
		public string display_flag
		{
			set{ _display_flag=value;}
			get{return _display_flag;}
		}
		/// <summary>
		/// 门店经营面积
		/// </summary>
		public decimal? area
		{
			// Null and 0 are different states for area; the setter accepts either, and negatives
			// too.
			set{ _area=value;}
			get{return _area;}
		}
		/// <summary>
		/// 门店经营类型1超市2商航3百货4服装5电器6食品
		/// </summary>
		public string trade_type
		{
			set{ _trade_type=value;}
			get{return _trade_type;}
		}
		/// <summary>
		/// 是否授权
		/// </summary>
		public string com_grant
		{
			set{ _com_grant=value;}
			get{return _com_grant;}
		}
		/// <summary>
		/// 账户体系，1联营，0自营
		/// </summary>
		public string account
		{
			set{ _account=value;}
			get{return _account;}
		}
		/// <summary>
		/// 是否先付后收（联营专用，暂保留）
		/// </summary>
		public string com_init
		{
			set{ _com_init=value;}
			get{return _com_init;}
		}
		/// <summary>
		/// 错帐开始日期
		/// </summary>
		public DateTime? init_date
		{
			// init_date stays null until set and is not compared with any other date here.
			set{ _init_date=value;}
			get{return _init_date;}
		}
		/// <summary>
		/// 是否独立结账
		/// </summary>
		public string indep_bal
		{
			set{ _indep_bal=value;}
			get{return _indep_bal;}
		}
		/// <summary>
		/// 配送中心编码
		/// </summary>
		public string dc_no
		{
			set{ _dc_no=value;}
			get{return _dc_no;}
		}
		/// <summary>
		/// 最新的上传日期
		/// </summary>
		public DateTime? com_date_up
		{
			set{ _com_date_up=value;}
			get{return _com_date_up;}
		}
		/// <summary>
		/// 最新的下载日期
		/// </summary>
		public DateTime? com_date_down
		{
			set{ _com_date_down=value;}
			get{return _com_date_down;}
		}
		/// <summary>
		/// 最后一次上传人编码
		/// </summary>
		public string com_oper_up
		{
			set{ _com_oper_up=value;}
			get{return _com_oper_up;}
		}
		/// <summary>
		/// 最后一次下载人编码
		/// </summary>
		public string com_oper_down
		{
			set{ _com_oper_down=value;}
			get{return _com_oper_down;}
		}
		/// <summary>
		/// 账户每月使用额度
		/// </summary>
		public decimal? pi_limited
		{
			set{ _pi_limited=value;}
			get{return _pi_limited;}
		}
		/// <summary>
		/// vip积分
		/// </summary>
		public decimal? dec_rate
		{
			set{ _dec_rate=value;}
			get{return _dec_rate;}
		}
		/// <summary>
		/// 商品零售价浮动比率(1.1-上浮10%,0.9-上浮10%)
		/// </summary>
		public decimal? price_ratio
		{
			// price_ratio is stored as given; read as a multiplier, 1.1 on a price of 10 would
			// give 11, but nothing in this class applies it.
			set { _price_ratio = value; }
			get{return _price_ratio;}
		}
		/// <summary>
		/// 1价格浮动有效：2进价浮动有效
		/// </summary>
		public string price_option
		{
			// The setter accepts any string, not only the 1 and 2 named in the comment.
			set{ _price_option=value;}
			get{return _price_option;}
		}
        /// <summary>
        /// MemberwiseClone copies every field, including those no property exposes; strings are
        /// immutable and the nullable fields are value types, so edits to the clone do not reach
        /// the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
     
		#endregion Model

	}
}
