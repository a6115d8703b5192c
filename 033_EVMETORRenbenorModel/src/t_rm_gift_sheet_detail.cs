/*
 * Represents one line of a gift issue sheet, tied to its sheet by sheet_no. It records where the
 * gifts come from and go to, the gift type and quantity, the face amount, the discount and
 * discount amount, and the sheet amount. Values are stored exactly as set, and no member derives
 * sheet_amt from face_amt, gift_num or the discounts. IsNew is a plain flag that the caller sets
 * and reads, and Clone returns a shallow copy.
 */
using System;
using System.Data.Common;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// 实体类t_rm_gift_sheet_detail 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class t_rm_gift_sheet_detail : BaseEntity, ICloneable
    {
        public t_rm_gift_sheet_detail()
        { }

        #region Model
        private decimal _flow_id;
        private string _sheet_no;
        private string _gift_from;
        private string _gift_to;
        private decimal _discount;
        private decimal _discount_amt;
        private decimal _sheet_amt;
        /// <summary>
        /// gift_num is the only nullable decimal here and starts at 1, so a new line counts one
        /// gift. Assigning null clears it.
        /// </summary>
        private decimal? _gift_num = 1;
        private string _gift_type;
        private decimal _face_amt;
        private string _memo;
        /// <summary>
        /// giftcert_no is a public field, not a property, so it has no accessors. Code that
        /// reflects only over properties will not see it.
        /// </summary>
        public string giftcert_no;
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 礼品领用单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 领出库房
        /// </summary>
        public string gift_from
        {
            set { _gift_from = value; }
            get { return _gift_from; }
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
        /// 折扣金额
        /// </summary>
        public decimal discount_amt
        {
            set { _discount_amt = value; }
            get { return _discount_amt; }
        }
        /// <summary>
        /// 领用金额
        /// </summary>
        public decimal sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        /// <summary>
        /// 礼品数量
        /// </summary>
        public decimal? gift_num
        {
            set { _gift_num = value; }
            get { return _gift_num; }
        }
        /// <summary>
        /// 礼品类别
        /// </summary>
        public string gift_type
        {
            set { _gift_type = value; }
            get { return _gift_type; }
        }
        public decimal face_amt
        {
            set { _face_amt = value; }
            get { return _face_amt; }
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
        /// gift_to
        /// </summary>
        public string gift_to
        {
            set { _gift_to = value; }
            get { return _gift_to; }
        }

        /// <summary>
        /// _isNew starts false. Nothing in this class sets it, so a new instance reports IsNew
        /// false until a caller marks it.
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// 实现Clone
        /// </summary>
        /// <returns>返回Object对象</returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion Model
    }
}
