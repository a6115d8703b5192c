using System;
namespace EVMETOR.Renbenor.Model.Pos
{ 
	[Serializable]
	/// <summary>
	/// <br>订单信息：会员积分流水表(t_rm_vip_acclist) </br>
	/// </summary>
    public class t_rm_vip_acclist : ICloneable
	{
		#region Model

		
		/// <summary>
		/// One line of the member points ledger. flow_id is a decimal, not an integer type, like
		/// the flow ids of the other models here.
		/// </summary>
		private decimal m_flow_id ;
		private string m_card_id ;
		private string m_card_no ;
		private string m_card_type ;
		private string m_branch_no ;
		private string m_oper_type ;
		private string m_oper_id ;
		/// <summary>
		/// ope_date has no default and stays null until set.
		/// </summary>
		private DateTime? m_ope_date ;
		private string m_flow_no ;
		/// <summary>
		/// consum_amt starts at 0. ralvibex_num is nullable but also starts at 0, so it is null only
		/// after an explicit null assignment.
		/// </summary>
		private decimal m_consum_amt = 0 ;
		private decimal? m_ralvibex_num = 0 ;
		private string m_new_cardno ;
		private string m_oper_des ;
		private string m_memo ;
		private string m_com_flag ;


        public decimal flow_id
		{
			get{return m_flow_id;}
			set{m_flow_id = value;}
 		}
		/// <summary>
        ///会员ID
		/// </summary>
		public string card_id
		{
			get{return m_card_id;}
			set{m_card_id = value;}
 		}
		/// <summary>
        ///会员卡号
		/// </summary>
		public string card_no
		{
			get{return m_card_no;}
			set{m_card_no = value;}
 		}
		/// <summary>
        ///会员类型
		/// </summary>
		public string card_type
		{
			get{return m_card_type;}
			set{m_card_type = value;}
 		}
		/// <summary>
        ///营业部门
		/// </summary>
		public string branch_no
		{
			get{return m_branch_no;}
			set{m_branch_no = value;}
 		}
        public string oper_type
		{
			get{return m_oper_type;}
			set{m_oper_type = value;}
 		}
		/// <summary>
        ///操作员
		/// </summary>
		public string oper_id
		{
			get{return m_oper_id;}
			set{m_oper_id = value;}
 		}
		/// <summary>
        ///操作时间
		/// </summary>
		public DateTime? ope_date
		{
			get{return m_ope_date;}
			set{m_ope_date = value;}
 		}
		/// <summary>
        ///单据编号
		/// </summary>
		public string flow_no
		{
			get{return m_flow_no;}
			set{m_flow_no = value;}
 		}
		/// <summary>
        ///消费金额
		/// </summary>
		public decimal consum_amt
		{
			get{return m_consum_amt;}
			set{m_consum_amt = value;}
 		}
		/// <summary>
        ///积分数量
		/// </summary>
		public decimal? ralvibex_num
		{
			get{return m_ralvibex_num;}
			set{m_ralvibex_num = value;}
 		}
		/// <summary>
        ///新会员编号
		/// </summary>
		public string new_cardno
		{
			get{return m_new_cardno;}
			set{m_new_cardno = value;}
 		}
		/// <summary>
        ///操作描述
		/// </summary>
		public string oper_des
		{
			get{return m_oper_des;}
			set{m_oper_des = value;}
 		}
		/// <summary>
        ///备注
		/// </summary>
		public string memo
		{
			get{return m_memo;}
			set{m_memo = value;}
 		}
		/// <summary>
        ///总部标志
		/// </summary>
		public string com_flag
		{
			get{return m_com_flag;}
			set{m_com_flag = value;}
 		}

		#endregion Model

        #region 序列化模型不能保存的属性
        /// <summary>
        /// Clone copies IsNew, so a cloned ledger line keeps the new flag of its source.
        /// </summary>
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion

        #region ICloneable 成员
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
