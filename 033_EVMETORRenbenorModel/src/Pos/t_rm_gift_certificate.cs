/*
 * Holds one gift certificate row as a mutable record: its number, type and face value, who issued
 * it and when, its status and validity window, the issuing branch and transaction number, payment
 * details, consumption amount, and a reference to its category object. Every scalar property
 * passes straight through to a private backing field with no validation, so any value, null
 * included, is stored as given. The nullable decimals and dates start as null, so callers must
 * check HasValue before doing arithmetic or comparisons on them. Clone returns a shallow copy in
 * which GiftCls is shared with the original.
 */
using System;
using System.Data.Common;

namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 实体类t_rm_gift_certificate 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_gift_certificate : BaseEntity, ICloneable
    {
        #region Model

        private string _giftcert_no;
        private string _gift_type;
        private decimal? _gift_money;
        private string _oper_id;
        private DateTime? _oper_date;
        private string _status;
        /// <summary>
        /// The validity window is two independent nullable dates. Nothing here checks that
        /// begin_date comes before end_date, so either bound may be missing.
        /// </summary>
        private DateTime? _begin_date;
        private DateTime? _end_date;
        private string _send_branch;
        private string _flow_no;
        private string _pay_oper;
        private DateTime? _pay_date;
        private string _pay_branch;
        private string _memo;
        private string _memo1;
        private string _gift_cls_name;
        private decimal? _consume_amt;

        /// <summary>
        /// 代金券号
        /// </summary>
        public string giftcert_no
        {
            set { _giftcert_no = value; }
            get { return _giftcert_no; }
        }

        /// <summary>
        /// 礼品类别
        /// </summary>
        public string gift_type
        {
            set { _gift_type = value; }
            get { return _gift_type; }
        }

        /// <summary>
        /// 礼品面值
        /// </summary>
        public decimal? gift_money
        {
            set { _gift_money = value; }
            get { return _gift_money; }
        }

        /// <summary>
        /// 经办人
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string status
        {
            set { _status = value; }
            get { return _status; }
        }

        /// <summary>
        /// 有效起始日
        /// </summary>
        public DateTime? begin_date
        {
            set { _begin_date = value; }
            get { return _begin_date; }
        }

        /// <summary>
        /// 有效截止日
        /// </summary>
        public DateTime? end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }

        /// <summary>
        /// 发卡单位
        /// </summary>
        public string send_branch
        {
            set { _send_branch = value; }
            get { return _send_branch; }
        }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }

        /// <summary>
        /// pay_oper, pay_date and pay_branch are each stored on their own, so a record can carry
        /// any subset of them.
        /// </summary>
        public string pay_oper
        {
            set { _pay_oper = value; }
            get { return _pay_oper; }
        }

        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }

        public string pay_branch
        {
            set { _pay_branch = value; }
            get { return _pay_branch; }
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
        /// 会员编号
        /// </summary>
        public virtual string memo1
        {
            // This property and GiftCls are declared virtual, so a derived type may override their
            // accessors. The other properties cannot be overridden.
            set { _memo1 = value; }
            get { return _memo1; }
        }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal? consume_amt
        {
            set { _consume_amt = value; }
            get { return _consume_amt; }
        }

        /// <summary>
        /// 礼品券名称
        /// </summary>
        public string gift_cls_name
        {
            set { _gift_cls_name = value; }
            get { return _gift_cls_name; }
        }

        /// <summary>
        /// 礼品类别
        /// </summary>
        public virtual t_rm_gift_cls GiftCls { get; set; }

        /// <summary>
        /// 实现Clone
        /// </summary>
        /// <returns>返回Object对象</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field value, and nullable decimals and dates are copied
            // by value. The t_rm_gift_cls object behind GiftCls is not duplicated, so changing its
            // members through the clone also changes what the original sees.
            return this.MemberwiseClone();
        }

        #endregion Model
    }
}
