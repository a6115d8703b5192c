/*
 * Holds one gift-certificate class record: its identifying strings, nullable face and consumption
 * amounts, and two child lists of item and certificate entries that the constructor creates empty.
 * Callers fill the properties and mark new rows through IsNew. Clone copies the object, but the
 * copy shares its child lists with the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EVMETOR.Renbenor.Model.Pos
{
	/// <summary>
	/// 礼券类
	/// </summary>
	[Serializable]
	public class t_rm_gift_cls : BaseEntity, ICloneable
	{
		public t_rm_gift_cls()
		{
			// Both lists exist from construction, so callers can add entries at once without a
			// null check. The public setters still accept any list, including null.
			GiftItems = new List<t_rm_gift_item>();
			GiftCerts = new List<t_rm_gift_certificate>();
		}

        #region Model
        private string _gift_cls_no;
        private string _gift_cls_name;
        private string _gift_cls;
        private string _memo;
        /// <summary>
        /// Nullable, so null means no face value was assigned, which differs from a stored 0.
        /// </summary>
        private decimal? _face_amount;
        private decimal? _consume_amt;
        private bool _isNew;

        /// <summary>
        /// 编号
        /// </summary>
        public string gift_cls_no
        {
            set { _gift_cls_no = value; }
            get { return _gift_cls_no; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string gift_cls_name
        {
            set { _gift_cls_name = value; }
            get { return _gift_cls_name; }
        }
        /// <summary>
        /// 礼券类别
        /// </summary>
        public string gift_cls
        {
            set { _gift_cls = value; }
            get { return _gift_cls; }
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
        /// 面值
        /// </summary>
        public decimal? face_amount
        {
            set { _face_amount = value; }
            get { return _face_amount; }
        }
        /// <summary>
        /// 消费账面金额
        /// </summary>
        public decimal? consume_amt
        {
            set { _consume_amt = value; }
            get { return _consume_amt; }
        }
        /// <summary>
        /// 商品信息
        /// </summary>
        public virtual IList<t_rm_gift_item> GiftItems { get; set; }
        /// <summary>
        /// 抵用券信息
        /// </summary>
        public virtual IList<t_rm_gift_certificate> GiftCerts { get; set; }
        /// <summary>
        /// 是否新增数据
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        public object Clone()
        {
            // MemberwiseClone copies field values only, so the clone and the original point at the
            // same GiftItems and GiftCerts lists. Adding an item to one shows in both unless a new
            // list is assigned. IsNew is copied as well.
            return this.MemberwiseClone();
        }
        #endregion
    }
}
