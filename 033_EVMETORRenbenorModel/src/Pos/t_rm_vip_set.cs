/*
 * Holds one member-settings row as nullable and non-nullable get/set properties, with an IsNew
 * flag and a shallow Clone. The class is [Serializable].
 */
using System;
namespace EVMETOR.Renbenor.Model.Pos
{ 
	[Serializable]
	/// <summary>
	/// <br>订单信息：会员系统参数设定表(t_rm_vip_set) </br>
	/// </summary>
    public class t_rm_vip_set : ICloneable
	{
		#region Model

		
		private string m_vip_type ;
		private string m_jf_type ;
		private string m_vip_item_cls ;
		/// <summary>
		/// low_amt and high_amt are nullable and start null, so readers must handle a null bound.
		/// The class does not check that low_amt is at most high_amt: a low_amt of 500 with a
		/// high_amt of 100 is accepted.
		/// </summary>
		private decimal? m_low_amt ;
		private decimal? m_high_amt ;
		/// <summary>
		/// vip_amt is not nullable and starts at 0, while vip_num is int? and starts null.
		/// </summary>
		private decimal m_vip_amt ;
		private int? m_vip_num ;
		private string m_memo ;


		/// <summary>
        ///会员类型
		/// </summary>
		public string vip_type
		{
			get{return m_vip_type;}
			set{m_vip_type = value;}
 		}
		/// <summary>
        ///积分类型
		/// </summary>
		public string jf_type
		{
			get{return m_jf_type;}
			set{m_jf_type = value;}
 		}
		/// <summary>
        ///积分商品类别
		/// </summary>
		public string vip_item_cls
		{
			get{return m_vip_item_cls;}
			set{m_vip_item_cls = value;}
 		}
		/// <summary>
        ///开始金额
		/// </summary>
		public decimal? low_amt
		{
			get{return m_low_amt;}
			set{m_low_amt = value;}
 		}
		/// <summary>
        ///结束金额
		/// </summary>
		public decimal? high_amt
		{
			get{return m_high_amt;}
			set{m_high_amt = value;}
 		}
		/// <summary>
        ///累计金额
		/// </summary>
		public decimal vip_amt
		{
			get{return m_vip_amt;}
			set{m_vip_amt = value;}
 		}
		/// <summary>
        ///会员次数
		/// </summary>
		public int? vip_num
		{
			get{return m_vip_num;}
			set{m_vip_num = value;}
 		}
		/// <summary>
        ///积分说明
		/// </summary>
		public string memo
		{
			get{return m_memo;}
			set{m_memo = value;}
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
        /// This makes a shallow copy. All fields are strings, decimals, nullables or a bool, so the
        /// copy's values change independently of the source. The result is typed object and must be
        /// cast back.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
