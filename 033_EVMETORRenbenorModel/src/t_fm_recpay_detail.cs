/*
 * Describes one receipt or payment detail line against a sheet: the amount in the sheet currency
 * and in the native currency, a discount, an optional other amount, a memo and a selection flag.
 * The properties only store values. Clone returns a copy that shares nothing mutable, because
 * every field is a value type or a string.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_fm_recpay_detailModel实体类
	/// </summary>
	[Serializable]
    public class t_fm_recpay_detail : BaseEntity, ICloneable
	{
		private decimal _flow_id;
		private string _sheet_no;
		private string _voucher_no;
		private decimal _discount;
		private decimal _sheet_amt;
		private string _coin_no;
		private decimal _sheet_amt_native;
		/// <summary>
		/// other_amt starts at 0 rather than null, so a fresh row reads as zero until a caller
		/// explicitly sets null.
		/// </summary>
		private decimal? _other_amt=0;
		private string _memo;
		/// <summary>
		/// chr_selected starts as "0", and its setter takes any string.
		/// </summary>
		private string _chr_selected="0";
        private bool _isNew;

		/// <summary>
		/// 流水号
		/// </summary>		
		public decimal flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		/// <summary>
		/// 单据编号
		/// </summary>		
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 凭证编号
		/// </summary>		
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		/// <summary>
		/// 折扣
		/// </summary>		
		public decimal discount
		{
			set{ _discount=value;}
			get{return _discount;}
		}
		/// <summary>
		/// 收付款金额
		/// </summary>		
		public decimal sheet_amt
		{
			set{ _sheet_amt=value;}
			get{return _sheet_amt;}
		}
		/// <summary>
		/// 币种号
		/// </summary>		
		public string coin_no
		{
			set{ _coin_no=value;}
			get{return _coin_no;}
		}
		/// <summary>
		/// 实收款本位币
		/// </summary>		
		public decimal sheet_amt_native
		{
			// sheet_amt_native is not derived from sheet_amt and coin_no. Setting sheet_amt to 100
			// leaves it at 0 until the caller stores the converted amount.
			set{ _sheet_amt_native=value;}
			get{return _sheet_amt_native;}
		}
		/// <summary>
		/// 其他金额
		/// </summary>		
		public decimal? other_amt
		{
			set{ _other_amt=value;}
			get{return _other_amt;}
		}
		/// <summary>
		/// 备注
		/// </summary>		
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		public string chr_selected
		{
			set{ _chr_selected=value;}
			get{return _chr_selected;}
		}
		/// <summary>
		/// 是否为新增表数据
		/// </summary>
		public bool IsNew
		{
			set{ _isNew=value;}
			get{return _isNew;}
		}

        public object Clone()
        {
            return this.MemberwiseClone();
        }
	}
}
