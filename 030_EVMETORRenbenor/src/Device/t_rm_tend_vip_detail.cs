/*
 * Holds one row of per-card, per-item purchase limits and usage. It carries the card and item
 * keys, limit and already-bought quantities, a limit amount, the sale price, two rates, the used
 * quantity and money, a sale number, and an IsNew flag for newly inserted rows. Every member is a
 * plain get/set wrapper and none checks another; for example, real_qty may exceed limit_qty. Clone
 * returns a shallow copy as object.
 */
using System;
namespace EVMETOR.Renbenor.Device
{
    public class t_rm_tend_vip_detail
    {

        string _card_id;
        /// <summary>
        /// cardid
        /// </summary>
        public string card_id 
	    {
            get { return _card_id; }
            set { _card_id = value;}
        }
        string _card_no;
        /// <summary>
        ///cardno
        /// </summary>
        public string card_no 
	    {
            get { return _card_no; }
            set { _card_no = value;}
        }
        string _item_no;
        public string item_no 
	    {
            get { return _item_no; }
            set { _item_no = value;}
        }

        /// <summary>
        /// 限量数量
        /// </summary>
        private decimal? _limit_qty = 0;

        /// <summary>
        /// Nullable: it starts at 0, but a caller may set null, so readers must handle a missing
        /// limit as well as zero.
        /// </summary>
        public decimal? limit_qty
        {
            get { return _limit_qty; }
            set { _limit_qty = value; }
        }

        /// <summary>
        /// 实际已购买数量
        /// </summary>
        private decimal? _real_qty = 0;

        /// <summary>
        /// 实际已购买数量
        /// </summary>
        public decimal? real_qty
        {
            get { return _real_qty; }
            set { _real_qty = value; }
        }


        /// <summary>
        /// Not nullable, so it reads 0 when never set.
        /// </summary>
        decimal _sale_price;
        public decimal sale_price 
	    {
            get { return _sale_price; }
            set { _sale_price = value;}
        }

        /// <summary>
        /// 折扣金额
        /// </summary>
        private decimal? _limit_amt = 0;

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal? limit_amt
        {
            get { return _limit_amt; }
            set { _limit_amt = value; }
        }

        string _comments;
        public string comments 
	    {
            get { return _comments; }
            set { _comments = value;}
        }

        string _com_flag;
        public string com_flag 
	    {
            get { return _com_flag; }
            set { _com_flag = value;}
        }
        /// <summary>
        /// Null until set; no purchase date is assumed.
        /// </summary>
        private DateTime? _real_operdate;
        public DateTime? real_operdate
        {
            get { return _real_operdate; }
            set { _real_operdate = value; }
        }

        /// <summary>
        /// False by default, and nothing in this class sets it.
        /// </summary>
        bool _isNew;
		/// <summary>
		/// 判断该行是否为新插入的行
		/// </summary>
		public bool IsNew 
		{
			get { return _isNew; } 
			set { _isNew = value; }
		}
        public Object Clone()
        {
            // MemberwiseClone copies each field. The fields are strings, decimals, nullable
            // decimals, a nullable DateTime and a bool, so the copy shares no mutable object with
            // the original. Callers must cast the object result back.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 交易编号
        /// </summary>
        private string sale_id = string.Empty;

        /// <summary>
        /// 交易编号
        /// </summary>
        public string Sale_ID
        {
            // Unlike card_id and the other key strings, which start null, this one starts as
            // string.Empty.
            get { return sale_id; }
            set { sale_id = value; }
        }
        /// <summary>
        /// 返点折扣
        /// </summary>
        private decimal return_rate=0;

        /// <summary>
        /// 返点折扣
        /// </summary>
        public decimal Return_Rate
        {
            // No range is enforced on either rate; both default to 0.
            get { return return_rate; }
            set { return_rate = value; }
        }
        /// <summary>
        /// 销售折扣
        /// </summary>
        private decimal sale_duty_rate=0;

        /// <summary>
        /// 销售折扣
        /// </summary>
        public decimal Sale_Duty_Rate
        {
            get { return sale_duty_rate; }
            set { sale_duty_rate = value; }
        }
        /// <summary>
        /// 已用数量
        /// </summary>
        private decimal _use_qty=0;

        /// <summary>
        /// 已用数量
        /// </summary>
        public decimal use_qty
        {
            // Unlike limit_qty and real_qty, this is not nullable and starts at 0.
            get { return _use_qty; }
            set { _use_qty = value; }
        }
        /// <summary>
        /// 已用金额
        /// </summary>
        private decimal _use_moeny = 0;

        /// <summary>
        /// 已用金额
        /// </summary>
        public decimal Use_Money
        {
            get { return _use_moeny; }
            set { _use_moeny = value; }
        }
    }
}
