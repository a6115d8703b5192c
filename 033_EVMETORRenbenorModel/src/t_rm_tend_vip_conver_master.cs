/*
 * Holds the header of one member voucher-conversion sheet. It has a sheet number, two card fields,
 * operation and business dates, operator and confirmer, the original voucher item with its
 * original and remaining quantity, a discounted price and total, approval and transfer flags,
 * comments, branch, salesperson, print count, trans_no and an IsNew marker. Properties pass
 * straight through to their fields. sheet_amt and print_num start at 0 and both flags start at
 * "0", while the other nullable values start null. Clone returns a shallow MemberwiseClone.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_rm_tend_vip_conver_master:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public partial class t_rm_tend_vip_conver_master:BaseEntity,ICloneable
	{
         private string   _sheet_no;
         /// <summary>
         /// card_id and card_no share the same summary but are separate fields, and nothing keeps
         /// them in step.
         /// </summary>
         private string   _card_id;
         private string   _card_no;
         private DateTime?   _oper_date;
         private DateTime?   _work_date;
         private string   _oper_id;
         private string   _confirm_man;
         private string   _ori_item_no;
         /// <summary>
         /// ori_qty and remain_qty are separate nullable values, and nothing here keeps remain_qty
         /// at or below ori_qty or derives one from the other.
         /// </summary>
         private decimal?   _ori_qty;
         private decimal? _remain_qty;
         private decimal?   _sale_price;
         /// <summary>
         /// sheet_amt starts at 0 and is not recomputed from sale_price and the quantities. For
         /// example, 3 items at 12.50 would need 37.50 stored explicitly.
         /// </summary>
         private decimal? _sheet_amt = 0;
         /// <summary>
         /// approve_flag and com_flag use the same code list in their summaries but are stored
         /// separately, and both start at "0", which that list calls new and unapproved.
         /// </summary>
         private string _approve_flag = "0";
         private string _com_flag = "0";
         private  string   _comments;
         private  string   _branch_no;
         private  string   _sale_man_id;
         /// <summary>
         /// print_num is nullable but starts at 0, and nothing here increments it.
         /// </summary>
         private int? _print_num = 0;
         private string _trans_no;
        /// <summary>
        /// Defaults to false and is copied along with everything else by Clone.
        /// </summary>
        private bool _isNew;


		/// <summary>
		/// 单号
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 会员卡号
		/// </summary>
		public string card_id
		{
			set{ _card_id=value;}
			get{return _card_id;}
		}
		/// <summary>
		/// 会员卡号
		/// </summary>
		public string card_no
		{
			set{ _card_no=value;}
			get{return _card_no;}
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
		/// 营业日期
		/// </summary>
		public DateTime? work_date
		{
			set{ _work_date=value;}
			get{return _work_date;}
		}
		/// <summary>
		/// 操作员号
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 会员确认人号
		/// </summary>
		public string confirm_man
		{
			set{ _confirm_man=value;}
			get{return _confirm_man;}
		}
		/// <summary>
		/// 原始抵值券商品货号
		/// </summary>
		public string ori_item_no
		{
			set{ _ori_item_no=value;}
			get{return _ori_item_no;}
		}
		/// <summary>
		/// 原始抵值券商品的数量
		/// </summary>
		public decimal? ori_qty
		{
			set{ _ori_qty=value;}
			get{return _ori_qty;}
		}
		/// <summary>
		/// 抵值券剩余商品数量
		/// </summary>
		public decimal? remain_qty
		{
			set{ _remain_qty=value;}
			get{return _remain_qty;}
		}
		/// <summary>
		/// 抵值券商品折扣价
		/// </summary>
		public decimal? sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		/// <summary>
		/// 抵值券金额(折算后商品金额合计)
		/// </summary>
		public decimal? sheet_amt
		{
			set{ _sheet_amt=value;}
			get{return _sheet_amt;}
		}
		/// <summary>
		/// 0:新建，未审核 1:已审核 2:已传到总部 3:废除
		/// </summary>
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		/// <summary>
		/// 0:新建，未审核 1:已审核 2:已传到总部 3:废除
		/// </summary>
		public string com_flag
		{
			set{ _com_flag=value;}
			get{return _com_flag;}
		}
		/// <summary>
		/// 备注信息
		/// </summary>
		public string comments
		{
			set{ _comments=value;}
			get{return _comments;}
		}
		/// <summary>
		/// 分店编号
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 当时销售员
		/// </summary>
		public string sale_man_id
		{
			set{ _sale_man_id=value;}
			get{return _sale_man_id;}
		}
		/// <summary>
		/// 打印次数
		/// </summary>
		public int? print_num
		{
			set{ _print_num=value;}
			get{return _print_num;}
		}
		public string trans_no
		{
			set{ _trans_no=value;}
			get{return _trans_no;}
		}

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }
        /// <summary>
        /// 复制对象方法
        /// </summary>
        /// <returns>对象副本</returns>
        public object Clone()
        {
            // Every field is a value or an immutable string, so edits to the copy do not affect
            // the original.
            return this.MemberwiseClone();
        }

	}
}
